/*
 * Drives the student portal from its start against the `School` stub, using `PortalPhone` helpers.
 * `SignIn` logs a student in and returns the phone. `See` runs a command, and its last argument is
 * the text the resulting screen must hold; it returns that screen. `Show` opens a page built by
 * the given factory. Assertions read the rendered screen text, the app's `Settings` session values
 * and the stub's recorded state (`Tokens`, `Messages`, `State.Students`), so each job is checked
 * both on the screen and at the service. Environment variables set here switch connectivity and
 * the phone's location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App3.Helpers;
using App3.Views;
using DeviceStub;
using Xamarin.Forms;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>The student portal's jobs, from its start, against the school services' stub.</summary>
    public class PortalTests : PortalPhone
    {
        [Fact]
        public void ThePortalStartsOnItsLoginPageInsideANavigationPage()
        {
            // The portal is the app named `portal`, and it must open without recording any errors.
            var phone = Phone.Start("portal");

            Assert.IsType<NavigationPage>(phone.App.MainPage);
            Assert.IsType<LoginPage>(phone.CurrentPage);
            Assert.Contains("Button btnLogin: Log in", phone.Screen());
            Assert.Empty(phone.Errors);
        }

        [Fact]
        public void LoggingInKeepsTheSessionAndTheDashboardShowsTheStudentsNameClassAndPhoto()
        {
            // `SignIn()` with no arguments signs in the student whose id is 101, as the token and
            // settings checks below show.
            var screen = SignIn().Screen();

            Assert.Contains("== NavigationPage > DashBoardPage \"DASHBOARD\" ==", screen);
            Assert.Contains("Label StudentName: Ayesha Khan\nLabel StudentClass: O2 Blue\n", screen);
            Assert.Contains("admin.school.example/Photos/Student/101.jpg", screen);
            Assert.Equal(101, School.Tokens[Settings.AccessToken]);
            // The stored password is blank, so only the token, id and username identify the
            // session.
            Assert.Equal(("101", "ayesha@school.example", ""), (Settings.StudentID, Settings.Username, Settings.Password));
        }

        [Fact]
        public void AWrongPasswordShowsInvalidLoginAndKeepsNoSession()
        {
            // The `shows` argument is the text expected after the attempt; here it is the failure
            // message.
            var phone = SignIn(password: "wrong", shows: "Label txtMessage: Invalid Login");

            Assert.IsType<LoginPage>(phone.CurrentPage);
            Assert.Empty(School.Tokens);
        }

        [Fact]
        public void RegisteringGivesTheStudentAPasswordToLogInWith()
        {
            var phone = Phone.Start("portal");
            phone.Run("tap Register");
            phone.Run("type Enter Email sana@school.example");
            phone.Run("type Password sana2026");
            phone.Run("type Confirm Password sana2026");

            See(phone, "tap Register", "Alert \"Info\": Registered! Log in now.");
            phone.Run("answer OK");

            Assert.IsType<LoginPage>(phone.CurrentPage);
            // Registering stores the password on the existing student record with id 103 rather
            // than creating one; that student then signs in under the name shown.
            Assert.Equal("sana2026", School.State.Students.Single(s => s.StudentID == 103).Password);
            SignIn("sana@school.example", "sana2026", "Label StudentName: Sana Malik");
        }

        [Fact]
        public void RegisteringAnEmailThatHasAPasswordFails()
        {
            var phone = Phone.Start("portal");
            phone.Run("tap Register");
            phone.Run("type Enter Email ayesha@school.example");
            phone.Run("type Password another1");
            phone.Run("type Confirm Password another1");

            See(phone, "tap Register", "Label txtMessage: Registration failed");
            // An email whose student already has a password is refused, and the stored password is
            // left unchanged.
            Assert.Equal("sceptre101", School.State.Students.Single(s => s.StudentID == 101).Password);
        }

        [Fact]
        public void LoggingOutClearsTheSessionAndGoesBackToTheLoginPage()
        {
            var phone = SignIn();

            phone.Run("tap Logout");

            Assert.IsType<LoginPage>(phone.CurrentPage);
            Assert.Single(phone.App.MainPage.Navigation.NavigationStack);
            // Log out blanks all four settings and leaves only the login page on the navigation
            // stack, so `back` cannot return to the dashboard.
            Assert.Equal(new[] { "", "", "", "" }, new[] { Settings.AccessToken, Settings.StudentID, Settings.Username, Settings.Password });
        }

        [Fact]
        public void MyInfoShowsTheStudentsDetails()
        {
            See(SignIn(), "tap My Info", "Label EmailSelf: ayesha@school.example\nLabel HouseName: Iqbal\nLabel ClassName: O2 Blue\nLabel ManualID: S-2963\n");
        }

        [Fact]
        public void AttendanceSummarisesTheGateLogOverTheSchoolDays()
        {
            See(SignIn(), "tap Attendance", "  - 5 | 3 | 1 | 1 | 80\n");
        }

        [Fact]
        public void TheTimetableIsGroupedByDayInTheWeeksOrder()
        {
            // Monday's group must come before Tuesday's, and within a day the periods keep their
            // time order.
            See(SignIn(), "tap Schedule",
                "  [Monday]\n  - Physics | Mr. Ali | 08:00 | 08:40 | Lab 1\n  - English | Mrs. Shah | 08:40 | 09:20 | Room 12\n  [Tuesday]\n  - Chemistry");
        }

        [Fact]
        public void ExamResultsAreGroupedBySubjectWithTheirPercentages()
        {
            // The last column is the marks as a percentage of the total: for example 38 of 50
            // gives 76.
            See(SignIn(), "tap Exams",
                "  [Chemistry]\n  - 13-10-26 | Mid Term | 50 | 38 | 76\n  [English]\n  - 14-10-26 | Mid Term | 50 | 44 | 88\n  [Physics]\n  - 25-09-26 | Monthly Test | 25 | 20 | 80\n");
        }

        [Fact]
        public void FeesListTheStudentsVouchers()
        {
            // Only one of the student's three vouchers is matched here; the count check below
            // covers the rest.
            var screen = See(SignIn(), "tap Fee", "  - FV-101-11 | 01-11-26 | 10-11-26 | 18500 | Unpaid\n");

            Assert.Contains("List ListData (3):", screen);
        }

        [Fact]
        public void GradesComeOldestYearFirst()
        {
            // The 2025 grade row must come before the 2026 row.
            See(SignIn(), "tap Grades", "  - O1 Blue | Islamiyat | 2025 | A\n  - O1 Blue | Urdu | 2026 | A*\n");
        }

        [Fact]
        public void CashUsageTotalsTheDepositsAndUsesIntoTheBalance()
        {
            // The balance is the deposits less the uses: 500 − 320 = 180.
            var screen = See(SignIn(), "tap Cash Usage", "Label TDeposit: 500\nLabel TPaid: 320\nLabel: Balance\nLabel TBalance: 180\n");

            Assert.Contains("List ListData (3):", screen);
        }

        [Fact]
        public void AStudentWithNoVouchersSeesAnEmptyListAndZeroTotals()
        {
            // With no records, the totals show 0 rather than staying blank, and the list is empty.
            var cash = See(SignIn("bilal@school.example", "wolf102"), "tap Cash Usage", "Label TDeposit: 0\nLabel TPaid: 0\nLabel: Balance\nLabel TBalance: 0\n");

            Assert.Contains("List ListData (0):", cash);
        }

        [Fact]
        public void AMessageIsSentToTheSchoolAndTheFormCleared()
        {
            var phone = SignIn();
            phone.Run("tap Write Message");
            phone.Run("type Enter subject Bus");
            phone.Run("type Enter you message The bus was late today.");

            See(phone, "tap Send", "Alert \"Info\": Message Sent!");

            // The message reaches the stub tagged with the signed-in student's id.
            var message = Assert.Single(School.Messages);
            Assert.Equal((101, "Bus", "The bus was late today."), (message.StudentID, message.MsgSubject, message.MsgText));
            // Dismissing the confirmation clears the form, so the subject entry is empty again.
            Assert.Contains("Entry txtMessageSubject \"Enter subject\": \n", phone.Run("answer OK"));
        }

        [Fact]
        public void AMessageWithoutSubjectIsNotSent()
        {
            var phone = SignIn();
            phone.Run("tap Write Message");
            phone.Run("type Enter you message Hello");

            // A missing subject is caught before anything is sent; the stub records no message.
            Assert.Contains("Alert \"Enter subject and message\": Alert [OK]", phone.Run("tap Send"));
            Assert.Empty(School.Messages);
        }

        [Fact]
        public void NewArrivalsAreTheNewestBooksAndATapShowsItsReview()
        {
            var phone = SignIn();
            phone.Run("tap Library");
            // Only three titles appear, and the excluded book below must not be among them.
            var arrivals = See(phone, "tap New Arrivals", "List (3):\n  - The Silk Roads | London | 2015 |");
            Assert.DoesNotContain("A Brief History of Time", arrivals);

            var review = phone.Run("tap Pure Mathematics 1");

            Assert.Contains("LibBookReviewPage \"Book Review\"", review);
            Assert.Contains("Label: 2nd edition", review);
            Assert.Contains("Label: Worked examples for the AS syllabus.", review);
        }

        [Fact]
        public void TheLibrarySearchFiltersTheCatalogueByTitle()
        {
            var phone = SignIn();
            phone.Run("tap Library");
            See(phone, "tap Search Books", "List ListData (5):");

            // The filter ignores case: upper-case `SILK` still matches the title.
            Assert.Contains("List ListData (1):", phone.Run("type SearchText SILK"));
            // The list's item source is read directly to confirm that the one remaining row is
            // that book, not only that the count is one.
            var books = (IEnumerable<Models.LibraryBook>)((LibraryBookPage)phone.CurrentPage).FindByName<ListView>("ListData").ItemsSource;
            Assert.Equal("The Silk Roads", Assert.Single(books).Stock_Name);
            // Clearing the search text brings back the whole catalogue of five.
            Assert.Contains("List ListData (5):", phone.Run("type SearchText"));
        }

        [Fact]
        public void TheMainMenuOpensResultsAndSubjectAttendanceModally()
        {
            var phone = SignIn();
            // `MainMenuPage` is not reached by navigation in these tests, so it is shown directly.
            Show(phone, () => new MainMenuPage(), "Button: Subject Att");

            // Results open as a modal page; `back` closes it before subject attendance is opened.
            var results = See(phone, "tap Result", "  - Physics | Mid Term | 50 | 41 | 82\n");
            Assert.Contains("== modal: StudentResultPage \"My Results\" ==", results);
            phone.Run("back");
            var attendance = See(phone, "tap Subject Att", "  - Physics | 2 | 1 | 1 | 75\n");
            Assert.Contains("  - English | 2 | 0 | 0 | 100\n", attendance);
        }

        [Fact]
        public void OfflineTheDashboardTilesAndTheLoginSayThereIsNoInternet()
        {
            var phone = SignIn();
            // Connectivity is switched off after signing in, so the dashboard tiles and the login
            // see the offline state.
            Environment.SetEnvironmentVariable("APP3_OFFLINE", "1");

            Assert.Contains("Alert \"No Internet\":", phone.Run("tap Fee"));
            Assert.IsType<DashBoardPage>(phone.CurrentPage);
            phone.Run("answer OK");
            phone.Run("tap Logout");
            // After log out, the login reports the missing connection instead of trying the
            // service.
            Assert.Contains("Alert \"No Internet Connection\": Info [OK]", phone.Run("tap Log in"));
        }

        [Fact]
        public void TheMapPageOpensTheCoordinatesForDriving()
        {
            var phone = Phone.Start("portal");
            Show(phone, () => new MapPage(), "Button ButtonOpenCords: Open Coordinate");
            phone.Run("type Enter Place School");

            phone.Run("tap Open Coordinate");

            // Only one URI is opened: the fixed coordinates with the typed place name as the
            // label, and driving mode.
            Assert.Equal("geo:24.826775,67.03855?q=24.826775,67.03855(School)&mode=driving", Assert.Single(phone.Opened));
        }

        [Fact]
        public void TheGeoPageShowsThePhonesPosition()
        {
            // The phone's position is taken from this variable.
            Environment.SetEnvironmentVariable("APP3_LOCATION", "24.8607,67.0011");
            try
            {
                var phone = Phone.Start("portal");
                Show(phone, () => new GeoPage(), "Button BtnLocation: Get Location");

                var screen = phone.Run("tap Get Location");

                Assert.Contains("Label LabelLatitude: 24.8607\nLabel LabelLongitude: 67.0011\nLabel LabelOne: ", screen);
                Assert.Contains("Label LabelTwo: 0\nLabel LabelThree: 0\n", screen);
            }
            finally
            {
                // The variable is cleared even if an assertion fails, so later tests do not
                // inherit this position.
                Environment.SetEnvironmentVariable("APP3_LOCATION", null);
            }
        }

        [Fact]
        public void TheCityPageListsTheCities()
        {
            // The city page needs no sign-in; it lists three cities.
            Show(Phone.Start("portal"), () => new AllCityPage(), "List CitiesListView (3):\n  - 1 | Hello | Karachi\n");
        }
    }
}
