/*
 * Checks the Settings and About pages. In the trial, only the main menu can be chosen as start
 * page, and the trial note opens the store. In the full version, the chosen start page opens on
 * launch with the main page behind it. The About links start their tasks in tap order.
 */
using System.Linq;
using Microsoft.Phone.Marketplace;
using Xunit;

namespace PocketTranslator.Tests
{
    public class SettingsAboutTests : PhoneTest
    {
        [Fact]
        public void SettingsInTheTrialOfferOnlyTheMainMenuAndLeadToTheStore()
        {
            Launch();
            phone.Tap("Continue");
            phone.Tap("Settings");

            Assert.Contains("(o) Main menu", Screen);
            Assert.Contains("( ) Translate (disabled)", Screen);
            Assert.Contains("( ) History (disabled)", Screen);
            Assert.Contains("( ) Phrases (disabled)", Screen);

            // Tapping a disabled option must leave the start page at Menu.
            phone.Tap("History");
            Assert.Equal(ApplicationState.StartPage.Menu, ApplicationState.InitialPage);

            phone.Tap("The trial version allows 10 uses. Please buy full version for unlimited translation!");
            Assert.Contains("MarketplaceDetailTask: ContentType=Applications, ContentIdentifier=YOUR_MARKETPLACE_PRODUCT_ID", phone.Log);

            phone.Tap("About");
            Assert.StartsWith("== AboutPage ==", Screen);
        }

        [Fact]
        public void FullVersionOpensTheChosenStartPageFirstWithoutBuy()
        {
            // PhoneTest.Dispose sets trial back to true, so later tests start in the trial again.
            LicenseInformation.SetTrialForTest(false);
            Launch();
            Assert.DoesNotContain("Translations left", Screen);
            // Without the trial the menu ends with these three entries and has no Buy.
            Assert.EndsWith("menu: Rate | Contact | About", Screen);

            phone.Tap("Settings");
            phone.Tap("History");
            phone.Quit();
            Launch();

            Assert.StartsWith("== HistoryPage ==", Screen);
            // Back from the start page lands on the main page, so the main page lies beneath it.
            phone.Back();
            Assert.StartsWith("== MainPage ==", Screen);
        }

        [Fact]
        public void AboutLinksOpenTheBrowserMailAndReview()
        {
            Launch();
            phone.Tap("Continue");
            phone.Tap("AboutSmall");

            phone.Tap("Twitter");
            phone.Tap("Facebook");
            phone.Tap("Contact");
            phone.Tap("Rate");

            // Only task lines are compared, in the order the links were tapped.
            Assert.Equal(new[]
            {
                "WebBrowserTask: Uri=http://social.example/sample-developer",
                "WebBrowserTask: Uri=http://social.example/pages/sample-app-page",
                "EmailComposeTask: To=support@pocket-translator.example, Subject=Pocket Translator 2.0.0, Body=",
                "MarketplaceReviewTask: ",
            }, phone.Log.Where(line => line.Contains("Task:")));
        }
    }
}
