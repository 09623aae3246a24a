using System;

namespace App3.Models
{
    /// <summary>A CAIE grade; GradeYear is the session's date.</summary>
    public class StudentGrade
    {
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        public DateTime GradeYear { get; set; }
        public string Grade { get; set; }
    }
}
