namespace App3.Models
{
    /// <summary>A title of the library's catalogue and its category.</summary>
    public class LibraryBook
    {
        public string Stock_type_Name { get; set; }
        public string Stock_Name { get; set; }
    }
}
