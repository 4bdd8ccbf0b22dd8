/*
 * Checks the pronounce button after real translations. The length of the sound, read as the third
 * word of the "sound played" log line, must grow with the text. Latin gets a message instead of
 * sound.
 */
using System.Globalization;
using System.Linq;
using TranslatorPro.Translator;
using Xunit;

namespace PocketTranslator.Tests
{
    public class PronounceTests : PhoneTest
    {
        readonly LocalService service = new LocalService();

        /// <summary>
        /// Stops the service before the base class quits the phone and checks the log.
        /// </summary>
        public override void Dispose()
        {
            service.Dispose();
            base.Dispose();
        }

        double PronounceTranslationOf(string text)
        {
            phone.Type("toTranslate", text);
            phone.Tap("translate");
            phone.Tap("pronounce");
            string played = phone.Log.Last();
            Assert.StartsWith("sound played: ", played);
            // "sound played: 1.5" splits into "sound", "played:", "1.5", so index 2 is the length,
            // parsed with "." as the decimal point.
            return double.Parse(played.Split(' ')[2], CultureInfo.InvariantCulture);
        }

        [Fact]
        public void PronounceSpeaksTheTranslationOnlyInASpokenLanguage()
        {
            Launch();
            phone.Tap("Continue");
            phone.Tap("Translate");

            double word = PronounceTranslationOf("book");
            double sentence = PronounceTranslationOf("Today is good. Where is my friend?");
            Assert.True(word > 0);
            Assert.True(sentence > word);

            phone.Tap("toLanguage");
            // Pick takes a position, so Latin's index in TranslatableList is looked up.
            phone.Pick("languages", Language.TranslatableList.ToList().IndexOf(Language.Latin));
            phone.Tap("pronounce");
            Assert.Equal("MessageBox: Speech for Latin is not supported.", phone.Log.Last());
        }
    }
}
