namespace App3.ViewModels
{
    /// <summary>
    /// District list item.
    /// </summary>
    public class DistritoItem
    {
        public int IdDistrito { get; set; }

        public string NmDistrito { get; set; }
    }
}
