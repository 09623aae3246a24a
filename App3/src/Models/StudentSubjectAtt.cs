/*
 * Per-subject day counts and a percentage; AttPer is stored as given, not derived here.
 */
namespace App3.Models
{
    /// <summary>Attendance in one subject's lessons.</summary>
    public class StudentSubjectAtt
    {
        public string SubjectName { get; set; }
        public int DaysPresent { get; set; }
        public int DaysAbsent { get; set; }
        public int DaysLate { get; set; }
        public double AttPer { get; set; }
    }
}
