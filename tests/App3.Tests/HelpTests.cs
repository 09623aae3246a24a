/*
 * Walks the help section reached from the sign-in tab: how it works, the tutorial, FAQs from the
 * server, contact links, store rating, feedback, the legal pages and the install popup. The Help
 * helper puts the two taps that open Help ahead of each test's own commands. Results are read from
 * the screen text, the links the phone opens and the feedback the stub Api records. The install
 * popup test resolves Prism's navigation service and navigates by the popup's registered name on
 * the phone's loop.
 */
using System.Linq;
using DeviceStub;
using Prism.Ioc;
using Prism.Navigation;
using Xunit;

namespace App3.Tests
{
    /// <summary>
    /// The help jobs from the sign-in tab's Help button: how it works, the tutorial and the FAQs, contacting support,
    /// rating the app and sending feedback, the legal texts; the install popup by its registered name; then what they
    /// rest on.
    /// </summary>
    public class HelpTests : PharmacyServer
    {
        /// <summary>Starts the app, opens Help from the sign-in tab and runs the commands.</summary>
        static Phone Help(params string[] commands)
        {
            var phone = Start();
            // The two opening taps run first, then the caller's commands in the order given.
            foreach (var command in new[] { "tap Sign in", "tap Help" }.Concat(commands))
                phone.Run(command);
            return phone;
        }

        [Fact]
        public void HelpShowsHowItWorksTheTutorialAndTheEnabledFaqsFromTheServer()
        {
            var phone = Help();

            Assert.Contains("Search for your medication.", phone.Run("tap How It Works"));
            phone.Run("back");
            // Each tutorial step shows a title, a text and a button. The starred line is the step
            // on show, and only the last step offers Got It.
            Assert.Contains("  * Your card is on the first tab. | Skip\n  - My Account | Manage your account on the last tab. | Skip\n" +
                "  - Drug Price Lookup | Search for a drug to see prices. | Skip\n  - Medicine Cabinet | Save drugs to your medicine cabinet. | Got It\n",
                phone.Run("tap Tutorial"));
            // Got It ends the tutorial and returns to the help home.
            Assert.Contains("HelpHome", phone.Run("tap Got It"));
            var faqs = phone.Run("tap FAQs");
            // Only two FAQs are listed, and the insurance question is absent, so only the enabled
            // FAQs from the server are shown.
            Assert.Contains("List (2):", faqs);
            Assert.DoesNotContain("combined with insurance", faqs);
            var faq = phone.Run("tap Does the card cost anything?");
            Assert.Contains("Label: No. The card is free and can be used as often as you like.", faq);
        }

        [Fact]
        public void ContactUsOpensTheDialerAndTheMailer()
        {
            var phone = Help("tap Contact Us");

            // The displayed number opens as a tel link with the dashes dropped.
            Assert.Contains("Opened: tel:15555550100", phone.Run("tap 1-555-555-0100"));
            Assert.Contains("Opened: mailto:info@support.example?subject=Calsarel mobile App", phone.Run("tap info@support.example"));
        }

        [Fact]
        public void RatingOpensTheStoreAndFilledFeedbackIsSent()
        {
            var phone = Help("tap Feedback");
            Assert.Contains("Opened: https://play.google.com/store/apps/details?id=ANDROID_PACKAGE_ID", phone.Run("tap Rate us on Google Play"));

            // Submit stays disabled until the subject and description are filled.
            Assert.Contains("Button: Submit (disabled)", phone.Run("tap Send us feedback"));
            phone.Run("type SubjectEntry Prices");
            phone.Run("type DescriptionEntry Please add more pharmacies.");
            Assert.Contains("Label: Thank you for your feedback!", phone.Run("tap Submit"));
            // The server records exactly one feedback item, holding the typed description.
            Assert.Equal("Please add more pharmacies.", (string)Assert.Single(Api.Feedback)["Description"]);
            // Back to Help returns to the feedback menu page.
            Assert.Contains("> HelpFeedback \"Feedback\" ==", phone.Run("tap Back to Help"));
        }

        [Fact]
        public void TheTermsPrivacyPolicyAndDisclaimerShowTheirTextsAndTheTermsLinksOpen()
        {
            var phone = Help();

            var terms = phone.Run("tap Terms of Use");
            Assert.Contains("Label: Terms section 12.", terms);
            Assert.Contains("Opened: https://www.calsarel.example/", phone.Run("tap https://www.calsarel.example"));
            Assert.Contains("Opened: mailto:legal@support.example", phone.Run("tap legal@support.example"));
            phone.Run("back");
            Assert.Contains("Label: Privacy section 9.", phone.Run("tap Privacy Policy"));
            phone.Run("back");
            Assert.Contains("Label: Prices are estimates and may change at the pharmacy.", phone.Run("tap Disclaimer"));
        }

        [Fact]
        public void TheInstallPopupOpensByItsNameStaysOnBackAndOpensTheStore()
        {
            var phone = Start();
            // The navigation service is cast to PageNavigationService and given the current page,
            // so navigation starts from where the phone is.
            var navigation = (PageNavigationService)((Prism.PrismApplication)phone.App).Container.Resolve<INavigationService>();
            navigation.Page = phone.CurrentPage;
            // The navigation runs on the phone's loop, and Pump is called before the next command
            // reads the screen.
            phone.Loop.Run(() => navigation.NavigateAsync("InstallZalviDorPopup"));
            phone.Pump();

            // Back leaves the popup in place, still showing its message.
            Assert.Contains("Label: We have joined a new app.", phone.Run("back"));
            Assert.Contains("Opened: https://install.example/app", phone.Run("tap downloadApp.png"));
        }

        [Fact]
        public void FeedbackThatCannotBeSentShowsTheErrorAndStaysOnTheForm()
        {
            var phone = Help("tap Feedback", "tap Send us feedback", "type SubjectEntry Prices", "type DescriptionEntry Hello");
            // After the form is filled, the server's app users and tokens are cleared so the
            // submit fails.
            Api.State.AppUsers.Clear();
            Api.Tokens.Clear();

            var screen = phone.Run("tap Submit");
            // A failed send shows the error, keeps the form open and records no feedback.
            Assert.Contains("Label: Your feedback could not be sent. Please try again.", screen);
            Assert.Contains("HelpFeedbackForm", screen);
            Assert.Empty(Api.Feedback);
        }
    }
}
