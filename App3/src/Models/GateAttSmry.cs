namespace App3.Models
{
    /// <summary>Attendance at the school gate over the school days so far.</summary>
    public class GateAttSmry
    {
        public int TotSchoolDays { get; set; }
        public int DaysPresent { get; set; }
        public int DaysAbsent { get; set; }
        public int DaysLate { get; set; }
        public double AttPerCalc { get; set; }
    }
}
