/*
 * Drives the real App on the test phone from its main page and checks the screen text, the tile
 * press animation, the trial overlay and the tasks the menu starts. Each test begins with Launch,
 * which uses the settings file PhoneTest gave that test. Results are read from the Screen text and
 * from the lines in phone.Log. The restart test runs inside a LocalService so its translation is
 * answered locally, and its second Launch reads back what the first run saved.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Xunit;

namespace PocketTranslator.Tests
{
    public class MainMenuTests : PhoneTest
    {
        [Fact]
        public void LaunchShowsTheMainPageWithTheTrialOverlay()
        {
            Launch();

            Assert.StartsWith("== MainPage ==", Screen);
            Assert.Contains("Translations left: 10", Screen);
        }

        [Fact]
        public void TappingATileShrinksItWhilePressedThenOpensItsPage()
        {
            Launch();
            // The label named "Settings" is a TextBlock inside the Grid that forms the tile, and
            // that Grid carries the transform.
            var tile = (Grid)((TextBlock)phone.Find("Settings")).Parent;
            double pressedScale = 1;
            // Records ScaleX at the moment of the press, because once Tap returns the transform is
            // already gone and the shrunken size can no longer be seen.
            tile.MouseLeftButtonDown += (s, e) => pressedScale = ((ScaleTransform)tile.RenderTransform).ScaleX;

            phone.Tap("Settings");

            Assert.Equal(0.95, pressedScale);
            Assert.Null(tile.RenderTransform);
            Assert.StartsWith("== SettingsPage ==", Screen);
        }

        [Fact]
        public void ContinueHidesTheOverlayUntilTheMainPageIsShownAgain()
        {
            Launch();

            phone.Tap("Continue");
            Assert.DoesNotContain("Translations left", Screen);

            // Leaving for History and coming back shows the main page again, which is what brings
            // the overlay back.
            phone.Tap("History");
            phone.Back();
            Assert.Contains("Translations left: 10", Screen);
        }

        [Fact]
        public void OverlayAndMenuGiveTheirTasks()
        {
            Launch();

            phone.Tap("Buy");
            phone.Tap("Continue");
            phone.Tap("RateApplication");
            phone.Tap("ContactSupport");
            phone.Tap("Buy");

            // The store line is expected twice: first from Buy on the overlay, then from Buy in
            // the menu once Continue has closed the overlay.
            const string Store = "MarketplaceDetailTask: ContentType=Applications, ContentIdentifier=YOUR_MARKETPLACE_PRODUCT_ID";
            Assert.Equal(new[]
            {
                Store,
                "MarketplaceReviewTask: ",
                "EmailComposeTask: To=support@pocket-translator.example, Subject=Pocket Translator 2.0.0, Body=",
                Store,
            }, phone.Log.Where(line => line.Contains("Task:")));
        }

        [Fact]
        public void LanguagesAndTranslationCountSurviveARestart()
        {
            using (new LocalService())
            {
                Launch();
                ApplicationState.From = "English";
                ApplicationState.To = "Spanish";
                // Three uses are set directly and one translation follows, so after the restart 10
                // - (3 + 1) = 6 are left.
                ApplicationState.TranslationsUsed = 3;
                phone.Tap("Continue");
                phone.Tap("Translate");
                phone.Type("toTranslate", "My friend");
                phone.Tap("translate");
                phone.Quit();

                // The same settings file is still in use, so this launch reads the languages,
                // count and last text saved by the run that quit.
                Launch();
            }

            Assert.Equal("English", ApplicationState.From);
            Assert.Equal("Spanish", ApplicationState.To);
            Assert.Contains("Translations left: 6", Screen);
            phone.Tap("Continue");
            phone.Tap("Translate");
            // Carriage returns are removed so the match does not depend on the line endings in the
            // rendered text.
            Assert.Contains("toTranslate: \"My friend\"\nMi amigo", Screen.Replace("\r", ""));
        }
    }
}
