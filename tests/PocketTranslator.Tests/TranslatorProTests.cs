/*
 * Calls the translation service class directly against a LocalService, without the phone. It
 * checks a single word with its parts of speech, a sentence, a target language whose sentences
 * take another route, and the error when nothing answers. Translate turns the callback into a task
 * and waits up to 20 seconds, so a callback that never comes fails the assertion instead of
 * hanging the run.
 */
using System;
using System.Threading.Tasks;
using TranslatorPro.Translator;
using Xunit;

namespace PocketTranslator.Tests
{
    public class TranslatorProTests : IDisposable
    {
        readonly LocalService service = new LocalService();

        public void Dispose()
        {
            service.Dispose();
        }

        static TranslationCompletedEventArgs Translate(string from, string to, string text)
        {
            var done = new TaskCompletionSource<TranslationCompletedEventArgs>();
            new GoogleTranslateService("key").TranslateAsync(from, to, text, (s, e) => done.SetResult(e));
            // Wait returns false on timeout, which fails the test here before Result is read.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(20)));
            return done.Task.Result;
        }

        [Fact]
        public void SingleWordComesBackWithItsPartsOfSpeech()
        {
            var e = Translate("en", "fr", "book");

            Assert.Null(e.Error);
            Assert.Equal("livre", e.Translation.Translation);
            Assert.Equal(new[] { "livre", "bouquin" }, e.Translation.Noun);
            Assert.Equal(new[] { "réserver" }, e.Translation.Verb);
            Assert.Empty(e.Translation.Adjective);

            // Parsed straight from JSON that has a dict entry but no sentences: Translation comes
            // back empty while Noun is still filled.
            var withoutSentences = new GoogleTranslateService.GoogleTranslateV1Response("{\"dict\":[{\"pos\":\"noun\",\"terms\":[\"livre\"]}]}");
            Assert.Equal("", withoutSentences.Translation);
            Assert.Equal(new[] { "livre" }, withoutSentences.Noun);
        }

        [Fact]
        public void SentenceComesBackThroughV2WithEntitiesDecoded()
        {
            var e = Translate("en", "fr", "Today is good");

            Assert.Null(e.Error);
            Assert.Equal("Aujourd'hui est bon", e.Translation.Translation);
            Assert.False(e.Translation.HasDictionary);
        }

        [Fact]
        public void SentencesIntoALanguageThatV2ExcludesComeBackWholeThroughV1()
        {
            // For Latin the whole multi-sentence text comes back in one string, including the
            // untranslated "the".
            var e = Translate("en", "la", "Hello my friend. Where is the dog?");

            Assert.Null(e.Error);
            Assert.Equal("Salve meus amicus. Ubi est the canis?", e.Translation.Translation);
        }

        [Fact]
        public void MissingServiceGivesAnErrorAndNoTranslation()
        {
            LocalService.PointAtNothing();

            var e = Translate("en", "fr", "Today is good");

            // On failure Error is set and Translation is null.
            Assert.NotNull(e.Error);
            Assert.Null(e.Translation);
        }
    }
}
