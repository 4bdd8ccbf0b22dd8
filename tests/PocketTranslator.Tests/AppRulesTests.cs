/*
 * Checks the app's own rules through its view models, licence and utility classes rather than
 * through any page. The licence and the translation count are static and shared by all tests, so
 * the trial test puts the licence back to the stub's default trial once it is done.
 */
using System.Linq;
using System.Windows;
using Microsoft.Phone.Marketplace;
using PocketTranslator.ViewModel;
using Xunit;

namespace PocketTranslator.Tests
{
    public class AppRulesTests
    {
        static History.Item Entry(string text)
        {
            return new History.Item { Text = text };
        }

        [Fact]
        public void HistoryMovesARepeatedTextToTheNewestEnd()
        {
            var history = new History();
            history.Add(Entry("a"), 10);
            history.Add(Entry("b"), 10);
            // Adding "a" a second time takes out its older entry instead of keeping both.
            history.Add(Entry("a"), 10);

            Assert.Equal(new[] { "b", "a" }, history.Select(i => i.Text));
        }

        [Fact]
        public void HistoryNeverHoldsMoreThanItsCap()
        {
            var history = new History();
            for (int i = 0; i < 12; i++)
            {
                history.Add(Entry("old " + i));
            }

            // Twelve entries plus this one against a cap of 10 leave only the newest ten, so "old
            // 0" to "old 2" are dropped and "old 3" comes first.
            history.Add(Entry("new"), 10);

            Assert.Equal(10, history.Count);
            Assert.Equal("old 3", history[0].Text);
            Assert.Equal("new", history[9].Text);
        }

        /// <summary>
        /// Expiry needs a trial licence and a count of ten: 9 used is not expired, 10 is, and a
        /// paid licence at 10 is not.
        /// </summary>
        [Theory]
        [InlineData(true, 9, false)]
        [InlineData(true, 10, true)]
        [InlineData(false, 10, false)]
        public void TrialEndsAtTenTranslationsOnlyInTheTrial(bool trial, int used, bool expired)
        {
            LicenseInformation.SetTrialForTest(trial);
            try
            {
                ApplicationState.TranslationsUsed = used;
                Assert.Equal(expired, new TranslateModel().IsTrial);
            }
            finally
            {
                LicenseInformation.SetTrialForTest(true);
            }
        }

        [Fact]
        public void OnlyATranslationWithoutPartsOfSpeechIsASentence()
        {
            var model = new TranslateModel();
            Assert.False(model.IsSentenceTranslated());

            model.TranslationData.Translation = "bonjour";
            Assert.True(model.IsSentenceTranslated());

            model.TranslationData.Noun.Add("livre");
            Assert.False(model.IsSentenceTranslated());
        }

        [Fact]
        public void AnUncaughtExceptionIsLeftToEndTheApp()
        {
            new App();

            // False here makes the dispatcher's RunUntilIdle rethrow the exception instead of
            // going on with the queue.
            Assert.False(Application.Current.Handle());
        }

        [Fact]
        public void LanguageCodeComesFromItsNameAndIsEmptyForAnUnknownName()
        {
            Assert.Equal("fr", Utilities.GetLanguageCode("French"));
            Assert.Equal(string.Empty, Utilities.GetLanguageCode("Klingon"));
        }
    }
}
