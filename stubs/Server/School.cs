// Stand-in for the student portal's school services: sign-in and registration, the student's record and
// photo (a blank placeholder), fees, exam results, CAIE grades, timetable, gate and lesson attendance, cash
// vouchers, the library, messages to the school and the city list; every answer is computed from the state in
// data/school.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StubServer
{
    public class School
    {
        public class Student { public int StudentID { get; set; } public string FirstName { get; set; } public string EmailSelf { get; set; } public string Password { get; set; } public string HouseName { get; set; } public string ClassName { get; set; } public string ManualID { get; set; } }
        public class Fee { public int StudentID { get; set; } public string GenBarcode { get; set; } public DateTime IssuedDate { get; set; } public DateTime LastPayDate { get; set; } public decimal FeeAmount { get; set; } public string PayStatus { get; set; } }
        public class Result { public int StudentID { get; set; } public string SubjectName { get; set; } public string TestName { get; set; } public DateTime TestDate { get; set; } public double MaxMarks { get; set; } public double MarkObtain { get; set; } }
        public class CaieGrade { public int StudentID { get; set; } public string ClassName { get; set; } public string SubjectName { get; set; } public DateTime GradeYear { get; set; } public string Grade { get; set; } }
        public class Period { public string ClassName { get; set; } public int ClassDay { get; set; } public string SubjectName { get; set; } public string TeacherName { get; set; } public string FmTime { get; set; } public string ToTime { get; set; } public string RoomName { get; set; } }
        /// <summary>A student passing the gate; a school day is a day on which anyone did.</summary>
        public class Arrival { public int StudentID { get; set; } public DateTime Date { get; set; } public string Time { get; set; } }
        /// <summary>A student's mark in one lesson's register: P, L or A.</summary>
        public class Lesson { public int StudentID { get; set; } public string SubjectName { get; set; } public string Status { get; set; } }
        public class Voucher { public int StudentID { get; set; } public string DocID { get; set; } public DateTime DocDate { get; set; } public double Credit { get; set; } public double Debit { get; set; } }
        public class Book { public string Stock_type_Name { get; set; } public string Stock_Name { get; set; } public string PublicationPlace { get; set; } public string PublicationYear { get; set; } public string Edition { get; set; } public string Review { get; set; } public string Img_Url { get; set; } public DateTime ArrivalDate { get; set; } }
        public class Message { public int StudentID { get; set; } public string MsgSubject { get; set; } public string MsgText { get; set; } public DateTime Sent { get; set; } }
        public class City { public int City_ID { get; set; } public string City_Name { get; set; } }
        public class Registration { public string Email { get; set; } public string Password { get; set; } public string ConfirmPassword { get; set; } }
        public class Data
        {
            public string GateCloses { get; set; }
            public List<Student> Students { get; set; } public List<Fee> Fees { get; set; } public List<Result> Results { get; set; } public List<CaieGrade> Grades { get; set; }
            public List<Period> Timetable { get; set; } public List<Arrival> Gate { get; set; } public List<Lesson> Lessons { get; set; } public List<Voucher> Cash { get; set; }
            public List<Book> Books { get; set; } public List<City> Cities { get; set; }
        }

        /// <summary>A 1x1 blank PNG, every student's photo.</summary>
        static readonly byte[] BlankPhoto = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        public Data State { get; }
        /// <summary>Access token -> student id.</summary>
        public Dictionary<string, int> Tokens { get; } = new Dictionary<string, int>();
        public List<Message> Messages { get; } = new List<Message>();

        public School()
        {
            State = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(Server.DataFolder, "school.json")), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public static void Map(WebApplication app, School s)
        {
            app.MapPost("/api.school.example/Token", async (HttpRequest r) =>
            {
                var f = await r.ReadFormAsync();
                lock (s) return s.Token(f["grant_type"], f["username"], f["password"]);
            });
            app.MapPost("/api.school.example/api/Account/Register", (Registration r) => { lock (s) return s.Register(r); });
            app.MapGet("/api.school.example/api/Account/StudentID", (HttpRequest r, string email) => s.Signed(r, () =>
                s.Find(email) is Student st ? Results.Json(st.StudentID.ToString()) : Results.NotFound()));
            app.MapGet("/api.school.example/api/StudentDetail/{id:int}", (HttpRequest r, int id) => s.Signed(r, () =>
                Results.Ok(s.State.Students.Where(x => x.StudentID == id).Select(x => new { x.FirstName, x.EmailSelf, x.HouseName, x.ClassName, x.ManualID }))));
            app.MapGet("/admin.school.example/Photos/Student/{id:int}.jpg", (int id) =>
                s.State.Students.Any(x => x.StudentID == id) ? Results.Bytes(BlankPhoto, "image/png") : Results.NotFound());
            app.MapGet("/api.school.example/api/StudentFee", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.State.Fees.Where(x => x.StudentID == studentid))));
            app.MapGet("/api.school.example/api/StudentResult", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.State.Results.Where(x => x.StudentID == studentid)
                .Select(x => new { x.SubjectName, x.TestName, x.TestDate, x.MaxMarks, x.MarkObtain, Perc = Math.Round(x.MarkObtain * 100 / x.MaxMarks, 1) }))));
            app.MapGet("/gradesapi.example/api/EduStudentGrades", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.State.Grades.Where(x => x.StudentID == studentid))));
            app.MapGet("/schoolapi.example/api/StudentSchedule", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.Schedule(studentid))));
            app.MapGet("/attendance-api.example/api/GateAttSmry", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.GateSummary(studentid))));
            app.MapGet("/api.example/api/StudentSubjectAtt", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.State.Lessons.Where(x => x.StudentID == studentid)
                .GroupBy(x => x.SubjectName).Select(g => new
                {
                    SubjectName = g.Key, DaysPresent = g.Count(x => x.Status == "P"), DaysAbsent = g.Count(x => x.Status == "A"), DaysLate = g.Count(x => x.Status == "L"),
                    AttPer = Math.Round(g.Count(x => x.Status != "A") * 100.0 / g.Count(), 1)
                }))));
            app.MapGet("/api.studentportal.example/api/StudentCashUsage", (HttpRequest r, int studentid) => s.Signed(r, () => Results.Ok(s.State.Cash.Where(x => x.StudentID == studentid))));
            app.MapGet("/schoolapi.example/api/LibraryBook", (HttpRequest r) => s.Signed(r, () => Results.Ok(s.State.Books)));
            app.MapGet("/libraryapi.example/api/LibraryBook/GetStockNewArrival", (HttpRequest r) => s.Signed(r, () => Results.Ok(s.State.Books.OrderByDescending(b => b.ArrivalDate).Take(3))));
            app.MapPost("/school-messages.example/api/EduMessages", (Message m) => { lock (s) return s.Send(m); });
            app.MapGet("/cityservice.example/api/Cities", () => s.State.Cities);
        }

        Student Find(string email) => State.Students.FirstOrDefault(x => string.Equals(x.EmailSelf, email, StringComparison.OrdinalIgnoreCase));

        /// <summary>The answer for a request that carries a token the server gave out, else 401.</summary>
        IResult Signed(HttpRequest r, Func<IResult> answer)
        {
            bool signed;
            lock (this) signed = Tokens.ContainsKey(Server.Bearer(r));
            return signed ? answer() : Results.Unauthorized();
        }

        /// <summary>The password grant: a new bearer token for a registered student's e-mail and password.</summary>
        public IResult Token(string grantType, string userName, string password)
        {
            var student = Find(userName);
            if (grantType != "password" || student?.Password == null || student.Password != password)
                return Results.BadRequest(new { error = "invalid_grant", error_description = "The user name or password is incorrect." });
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = student.StudentID;
            return Results.Ok(new { access_token = token, token_type = "bearer", userName = student.EmailSelf });
        }

        /// <summary>Gives a password to a student of the school who has none yet.</summary>
        public IResult Register(Registration r)
        {
            var student = Find(r.Email);
            string error = student == null ? "No student has this e-mail."
                : student.Password != null ? "This e-mail is already registered."
                : string.IsNullOrEmpty(r.Password) || r.Password.Length < 6 ? "The password must have at least 6 characters."
                : r.Password != r.ConfirmPassword ? "The passwords do not match." : null;
            if (error != null)
                return Results.BadRequest(new { Message = error });
            student.Password = r.Password;
            return Results.Ok();
        }

        /// <summary>The periods of the student's class, each with its day's name (day 1 is Monday).</summary>
        public IEnumerable<object> Schedule(int studentId)
        {
            var className = State.Students.FirstOrDefault(x => x.StudentID == studentId)?.ClassName;
            return State.Timetable.Where(p => p.ClassName == className).Select(p => new
            {
                p.ClassDay, ClassDayName = ((DayOfWeek)(p.ClassDay % 7)).ToString(), p.SubjectName, p.TeacherName, p.FmTime, p.ToTime, p.RoomName
            });
        }

        /// <summary>Over the school days: on time, late (after the gate closes) and absent (no arrival).</summary>
        public IEnumerable<object> GateSummary(int studentId)
        {
            if (!State.Students.Any(x => x.StudentID == studentId))
                return new object[0];
            var days = State.Gate.Select(a => a.Date).Distinct().Count();
            var mine = State.Gate.Where(a => a.StudentID == studentId).ToList();
            var late = mine.Count(a => string.CompareOrdinal(a.Time, State.GateCloses) > 0);
            return new[]
            {
                new { TotSchoolDays = days, DaysPresent = mine.Count - late, DaysAbsent = days - mine.Count, DaysLate = late, AttPerCalc = Math.Round(mine.Count * 100.0 / days, 1) }
            };
        }

        /// <summary>Keeps a student's message with its time; 400 for an unknown student or an empty message.</summary>
        public IResult Send(Message m)
        {
            if (!State.Students.Any(x => x.StudentID == m.StudentID) || string.IsNullOrEmpty(m.MsgSubject) || string.IsNullOrEmpty(m.MsgText))
                return Results.BadRequest();
            m.Sent = DateTime.Now;
            Messages.Add(m);
            return Results.Created("/school-messages.example/api/EduMessages/" + Messages.Count, m);
        }
    }
}
