namespace App3.Models
{
    /// <summary>One period of the timetable; ClassDay orders the days (1 is Monday).</summary>
    public class ClassSchedule
    {
        public int ClassDay { get; set; }
        public string ClassDayName { get; set; }
        public string SubjectName { get; set; }
        public string TeacherName { get; set; }
        public string FmTime { get; set; }
        public string ToTime { get; set; }
        public string RoomName { get; set; }
    }
}
