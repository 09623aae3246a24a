/*
 * One drug suggestion for autocomplete, with its display name, SEO name and NDC.
 */
namespace App.Common.ZalviDor.BusinessModels
{
    public class DrugAutoCompleteBM
    {
        public string DisplayName { get; set; }
        public string SEOName { get; set; }
        public string NDC { get; set; }
    }
}
