/*
 * Drives the translate page end to end against a LocalService. It covers translating words and
 * sentences, the count of uses and history, a failing request, the trial limit, the language
 * pickers and swap, reuse from history, phrases, the use menu, full screen and orientation. Each
 * test gets its own service and settings file. Dispose stops the service before the base class
 * quits the phone and checks the log for unhandled exceptions. Translate types into the source box
 * and taps translate, and Text reads the named control as a string.
 */
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using TranslatorPro.Translator;
using Xunit;

namespace PocketTranslator.Tests
{
    public class TranslateTests : PhoneTest
    {
        /// <summary>
        /// Expected display for "book": the main translation, a blank line, then each part of
        /// speech with its terms joined by ", ".
        /// </summary>
        const string Book = "livre\n\nnoun: livre, bouquin\n\nverb: réserver";
        readonly LocalService service = new LocalService();

        public override void Dispose()
        {
            service.Dispose();
            base.Dispose();
        }

        void OpenTranslatePage()
        {
            Launch();
            phone.Tap("Continue");
            phone.Tap("Translate");
        }

        void Translate(string text)
        {
            phone.Type("toTranslate", text);
            phone.Tap("translate");
        }

        string Text(string name)
        {
            // TextBlock and TextBox give their Text, and anything else is cast to a Button whose
            // Content is a string; any other control type throws on that cast.
            object element = phone.Find(name);
            return element is TextBlock block ? block.Text
                : element is TextBox box ? box.Text
                : (string)((Button)element).Content;
        }

        static int IndexOf(string language)
        {
            // The position Pick expects for a language name, or -1 if no entry has that name.
            return Language.TranslatableList.ToList().FindIndex(l => l.Name == language);
        }

        [Fact]
        public void WordAndSentenceTranslateCountAndGoToHistoryAndEmptyTextClears()
        {
            OpenTranslatePage();

            Translate("book");
            Assert.Equal(Book, Text("translated"));
            Translate("Today is good");
            Assert.Equal("Aujourd'hui est bon", Text("translated"));
            Assert.Equal(2, ApplicationState.TranslationsUsed);
            Assert.Equal(new[] { "book", "Today is good" }, ApplicationState.History.Select(i => i.Text));

            // Empty text clears the result, and the count staying at 2 shows it was not counted as
            // a use.
            Translate("");
            Assert.Equal("", Text("translated"));
            Assert.Equal(2, ApplicationState.TranslationsUsed);
        }

        [Fact]
        public void FailedRequestShowsServiceUnavailableAndDoesNotCount()
        {
            OpenTranslatePage();
            // Points the app at a port where nothing answers, so the translation that follows
            // fails.
            LocalService.PointAtNothing();

            Translate("book");

            Assert.Contains("MessageBox: Translation service unavailable. Please try again later.", phone.Log);
            Assert.Equal(0, ApplicationState.TranslationsUsed);
            Assert.Empty(ApplicationState.History);
            // No busy marker may be left on screen after the failure.
            Assert.DoesNotContain("(working...)", Screen);
        }

        [Fact]
        public void TrialEndsAfterTenTranslationsAndOffersTheStore()
        {
            OpenTranslatePage();
            // Ten translations use up the ten trial uses; the last one shows "eau 9".
            for (int i = 0; i < 10; i++)
            {
                Translate("water " + i);
            }
            Assert.Equal("eau 9", Text("translated"));

            // The eleventh is refused: the previous result stays and an OK/Cancel trial box is
            // shown.
            Translate("book");

            Assert.Equal("eau 9", Text("translated"));
            Assert.Contains(phone.Log, line => line.StartsWith("MessageBox \"Trial expired\" (OKCancel)"));
            // The store task is expected between the analytics session ending and starting again,
            // as the last three log lines.
            Assert.Equal(new[]
            {
                "analytics: session ended",
                "MarketplaceDetailTask: ContentType=Applications, ContentIdentifier=YOUR_MARKETPLACE_PRODUCT_ID",
                "analytics: session started",
            }, phone.Log.TakeLast(3));
        }

        [Fact]
        public void LanguageButtonsPickFromTheListAndSwapExchangesLanguagesAndTexts()
        {
            OpenTranslatePage();

            phone.Tap("fromLanguage");
            // The picker marks the current language with "> "; the defaults are English to French.
            Assert.Contains("> English", Screen);
            phone.Pick("languages", IndexOf("German"));
            phone.Tap("toLanguage");
            Assert.Contains("> French", Screen);
            phone.Pick("languages", IndexOf("Spanish"));
            Assert.Equal("German", Text("fromLanguage"));
            Assert.Equal("Spanish", Text("toLanguage"));

            Translate("Heute ist gut");
            Assert.Equal("Hoy es bueno", Text("translated"));
            // Swap must exchange both the languages and the two texts.
            phone.Tap("swap");

            Assert.Equal("Spanish", Text("fromLanguage"));
            Assert.Equal("German", Text("toLanguage"));
            Assert.Equal("Hoy es bueno", Text("toTranslate"));
            Assert.Equal("Heute ist gut", Text("translated"));
        }

        [Fact]
        public void HistoryListsNewestFirstShowsAPickWithoutARequestAndClears()
        {
            OpenTranslatePage();
            Translate("book");
            Translate("water");

            phone.Tap("history");
            // Newest first, and each row reads text | translation | source to target.
            Assert.Contains("- water | eau | English to French\n- book | livre | English to French", Screen);
            // Index 1 is the older "book". It is shown from history, and the count staying at 2
            // shows no request was made.
            phone.Pick("history", 1);
            Assert.Equal("book", Text("toTranslate"));
            Assert.Equal(Book, Text("translated"));
            Assert.Equal(2, ApplicationState.TranslationsUsed);

            phone.Tap("history");
            phone.Tap("clear history");
            Assert.Contains("(empty list)", Screen);
            Assert.Empty(ApplicationState.History);
        }

        [Fact]
        public void PickedPhraseIsTranslatedFromEnglishAndCanBePickedAgain()
        {
            Launch();
            // The source is set to German so the test can show that a picked phrase switches it to
            // English.
            ApplicationState.From = "German";
            phone.Tap("Continue");
            phone.Tap("Phrases");
            Assert.Contains("- Where is the station?", Screen);

            phone.Pick("_phrasesListbox", 6);

            Assert.StartsWith("== TranslatePage ==", Screen);
            Assert.Equal("English", Text("fromLanguage"));
            Assert.Equal("Où est le gare?", Text("translated"));

            phone.Back();
            // Picking the same index again after Back must still open the translate page.
            phone.Pick("_phrasesListbox", 6);
            Assert.StartsWith("== TranslatePage ==", Screen);
        }

        [Fact]
        public void UseSendsTheShownTextAndSearchesTheTranslation()
        {
            OpenTranslatePage();
            // With nothing translated, each use gives a message instead of a task.
            foreach (string use in new[] { "sms", "email", "search" })
            {
                phone.Tap("use");
                phone.Tap(use);
            }
            phone.Tap("use");
            // Back closes the open use menu while staying on the translate page.
            phone.Back();
            Assert.DoesNotContain("[sms]", Screen);
            Assert.StartsWith("== TranslatePage ==", Screen);

            Translate("book");
            foreach (string use in new[] { "sms", "email", "search" })
            {
                phone.Tap("use");
                phone.Tap(use);
            }

            // The SMS and email tasks carry the whole shown text, but the search uses only the
            // main translation "livre".
            Assert.Equal(new[]
            {
                "MessageBox: Please translate something before sending a message.",
                "MessageBox: Please translate something before sending a message.",
                "MessageBox: Please translate something before searching.",
                "SmsComposeTask: Body=" + Book,
                "EmailComposeTask: To=, Subject=, Body=" + Book,
                "SearchTask: SearchQuery=livre",
            }, phone.Log.Where(line => line.StartsWith("MessageBox") || line.Contains("Task:")));
        }

        [Fact]
        public void FullScreenShowsTheTranslation()
        {
            OpenTranslatePage();
            phone.Tap("full screen");
            Assert.Contains("MessageBox: Please translate something before going to full screen mode.", phone.Log);

            Translate("water");
            phone.Tap("full screen");

            // Full screen shows only the main translation.
            Assert.Equal("== FullscreenViewPage ==\neau", Screen);
        }

        [Fact]
        public void LandscapeHidesTheTitle()
        {
            OpenTranslatePage();

            // Landscape hides the title, and portrait brings it back.
            phone.Rotate(PageOrientation.LandscapeLeft);
            Assert.DoesNotContain("Pocket Translator", Screen);

            phone.Rotate(PageOrientation.PortraitUp);
            Assert.Contains("Pocket Translator", Screen);
        }
    }
}
