namespace App3.Models
{
    /// <summary>
    /// The field help that the popup shows.
    /// </summary>
    public class HelpViewModel
    {
        public string Titulo { get; set; }

        public string Description { get; set; }
    }
}
