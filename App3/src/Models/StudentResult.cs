/*
 * Holds one test's subject, name, date and marks; Perc is stored as given, not computed from the
 * marks here.
 */
using System;

namespace App3.Models
{
    /// <summary>The marks of one paper.</summary>
    public class StudentResult
    {
        public string SubjectName { get; set; }
        public string TestName { get; set; }
        public DateTime TestDate { get; set; }
        public double MaxMarks { get; set; }
        public double MarkObtain { get; set; }
        public double Perc { get; set; }
    }
}
