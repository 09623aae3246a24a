namespace App.Common.ZalviDor.BusinessModels
{
    /// <summary>
    /// Compact drug record; RequestedNDC and IsSuccessful tell a batch lookup which NDC it answers.
    /// </summary>
    public class DrugInfoBM
    {
        public string Name { get; set; }
        public string NDC { get; set; }
        public string GPI { get; set; }
        public string SeoName { get; set; }
        public string DoseForm { get; set; }
        public string Strength { get; set; }
        public string RequestedNDC { get; set; }
        public bool IsSuccessful { get; set; }
    }
}
