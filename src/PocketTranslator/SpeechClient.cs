using System;
using System.Net;
using Microsoft.Xna.Framework.Audio;
using TranslatorPro.Translator;
using TranslatorPro.Translator.Service;

namespace PocketTranslator
{
    /// <summary>
    /// Speaks a text through the Microsoft Translator speech service. BeginSpeech fetches the WAV of
    /// the text in the target language and raises ReadyToSpeak; Speak then plays it.
    /// </summary>
    public class SpeechClient
    {
        private const String SpeakAddress = "http://api.microsofttranslator.com/V2/Http.svc/Speak";

        /// <summary>
        /// The language codes that the speech service speaks.
        /// </summary>
        private static readonly String[] SupportedCodes = {
                Language.Catalan.Code, Language.Danish.Code, Language.German.Code, Language.English.Code,
                Language.Spanish.Code, Language.Finnish.Code, Language.French.Code, Language.Italian.Code,
                Language.Japanese.Code, Language.Korean.Code, Language.Dutch.Code, Language.Norwegian.Code,
                Language.Polish.Code, Language.Portuguese.Code, Language.Russian.Code, Language.Swedish.Code,
                Language.ChineseSimplified.Code, Language.ChineseTraditional.Code
            };

        private SoundEffect sound;

        /// <summary>
        /// Raised when the request has finished; Speak plays nothing if it failed.
        /// </summary>
        public event EventHandler ReadyToSpeak;

        public static bool IsLanguageSupported(String code)
        {
            return Array.IndexOf(SupportedCodes, code) >= 0;
        }

        public void BeginSpeech(String text, String from, String to)
        {
            String url = ServiceUrl.Resolve(SpeakAddress) + "?" +
                String.Format("appId={0}&text={1}&language={2}&format=audio/wav", Constants.ApplicationId, HttpUtility.UrlEncode(text), to);

            WebClient client = new WebClient();
            client.OpenReadCompleted += (s, e) =>
            {
                sound = e.Error == null ? SoundEffect.FromStream(e.Result) : null;

                if (ReadyToSpeak != null)
                {
                    ReadyToSpeak(this, EventArgs.Empty);
                }
            };
            client.OpenReadAsync(new Uri(url));
        }

        public void Speak()
        {
            if (sound != null)
            {
                sound.Play();
            }
        }
    }
}
