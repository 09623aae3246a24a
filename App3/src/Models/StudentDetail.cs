namespace App3.Models
{
    /// <summary>A student's record as the portal shows it (dashboard header, My Detail).</summary>
    public class StudentDetail
    {
        public string FirstName { get; set; }
        public string EmailSelf { get; set; }
        public string HouseName { get; set; }
        public string ClassName { get; set; }
        public string ManualID { get; set; }
    }
}
