namespace App3.Models
{
    /// <summary>A student's message to the school.</summary>
    public class EduMessage
    {
        public int StudentID { get; set; }
        public string MsgSubject { get; set; }
        public string MsgText { get; set; }
    }
}
