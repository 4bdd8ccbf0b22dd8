/*
 * Translates text through two Google Translate endpoints and reports each result once through a
 * callback carrying TranslationCompletedEventArgs. TranslateAsync sends single words, and any
 * language in the V2 exclusion list, to the V1 endpoint, whose loosely parsed reply also fills
 * noun, adjective and verb lists. All other requests go to the keyed V2 endpoint. Each request
 * uses its own WebClient. On a download error the callback still runs, with a null translation and
 * the error in the args.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using TranslatorPro.Translator.Service;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TranslatorPro.Translator
{
    public class TranslationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private TranslationResult _translation;
        public TranslationResult Translation
        {
            get { return _translation; }
        }

        /// <summary>
        /// The download's error, cancellation flag and user state are carried over, so callers see
        /// one args object holding both the outcome and the result.
        /// </summary>
        public TranslationCompletedEventArgs(AsyncCompletedEventArgs e, TranslationResult result) :
            base(e.Error, e.Cancelled, e.UserState)
        {
            _translation = result;
        }
    }

    public class GoogleTranslateService : ITranslateService
    {
        private String apiKey;
        private readonly DateTime ApiV1ExpireDate = new DateTime(2011, 11, 30);

        public GoogleTranslateService(String apiKey)
        {
            this.apiKey = apiKey;
        }

        /// <summary>
        /// Splitting on space and . , ! ? gives one piece only when none of those characters
        /// occurs. So "hello" is a single word, while "hello!" splits into "hello" and "" and is
        /// not. An empty string also counts as a single word.
        /// </summary>
        private bool IsSingleWord(String text)
        {
            return text.Split(new char[] { ' ', '.', ',', '!', '?' }).Length == 1;
        }

        public void TranslateAsync(String from, String to, String text, EventHandler<TranslationCompletedEventArgs> callback)
        {
            // For example, "hello" from en to fr goes to V1, "good morning" from en to fr goes to
            // V2, and "good morning" to Urdu goes to V1 because Urdu is in the exclusion list.
            if (IsSingleWord(text) || !IsLanguageSupportedV2(from) || !IsLanguageSupportedV2(to))
            {
                TranslateAsyncV1(from, to, text, callback);
            }
            else
            {
                TranslateAsyncV2(from, to, text, callback);
            }
        }

        /// <summary>
        /// These are the language codes that are always routed to V1; the list copy below provides
        /// Contains.
        /// </summary>
        private static String[] V2NotSupportedCodes = {
                Language.Urdu.Code,
                Language.Armenian.Code,
                Language.Azerbaijani.Code,
                Language.Basque.Code,
                Language.Bengali.Code,
                Language.Georgian.Code,
                Language.Kannada.Code,
                Language.Latin.Code,
                Language.Tamil.Code,
                Language.Telugu.Code,
            };
        private static List<String> V2NotSupportedCodesList = new List<string>(V2NotSupportedCodes);

        private bool IsLanguageSupportedV2(String code)
        {
            return ! V2NotSupportedCodesList.Contains(code);
        }

        public class GoogleTranslateV1Response
        {
            public String Translation { get; set; }
            public IList<String> Noun { get; set; }
            public IList<String> Adjective { get; set; }
            public IList<String> Verb { get; set; }

            public GoogleTranslateV1Response()
            {
                Translation = String.Empty;
                Noun = new List<String>();
                Adjective = new List<String>();
                Verb = new List<String>();
            }

            /// <summary>
            /// The V1 reply is read as a loose JObject rather than bound to a typed class, and
            /// missing sections leave the constructor defaults.
            /// </summary>
            public GoogleTranslateV1Response(String data)
                : this()
            {
                JObject nonStrictJsonContainer = JObject.Parse(data);

                // Each sentence of the text has its own entry in "sentences"; their "trans" parts
                // are joined, so a text of several sentences comes back whole. "sentences" may be
                // absent, leaving the translation empty.
                JArray sentences = (JArray)nonStrictJsonContainer["sentences"];

                if (sentences != null)
                {
                    foreach (JObject sentenceJsonObject in sentences)
                    {
                        this.Translation += (String)sentenceJsonObject["trans"];
                    }
                }

                // Each "dict" entry has a "pos" label and its "terms". Only "noun", "adjective"
                // and "verb" are kept, matched exactly and case-sensitively. A repeated label
                // appends to the same list.
                JArray wordDictionary = (JArray)nonStrictJsonContainer["dict"];

                if (wordDictionary != null)
                {
                    for (int i = 0; i < wordDictionary.Count; i++)
                    {
                        JObject element = wordDictionary[i].Value<JObject>();

                        if (element["pos"].Value<String>().Equals("noun"))
                        {
                            JArray terms = (JArray)element["terms"];
                            copyToArray(this.Noun, terms);
                        }
                        else if (element["pos"].Value<String>().Equals("adjective"))
                        {
                            JArray terms = (JArray)element["terms"];
                            copyToArray(this.Adjective, terms);
                        }
                        else if (element["pos"].Value<String>().Equals("verb"))
                        {
                            JArray terms = (JArray)element["terms"];
                            copyToArray(this.Verb, terms);
                        }
                    }
                }
            }

            /// <summary>
            /// Terms are appended to the given list, so items already there are kept.
            /// </summary>
            private void copyToArray(IList<String> array, JArray elements)
            {
                for (int j = 0; j < elements.Count; j++)
                {
                    array.Add(elements[j].Value<String>());
                }
            }
        }

        /// <summary>
        /// V2 replies are bound by Json.NET to the shape data.translations[].translatedText.
        /// </summary>
        [JsonObject]
        public class GoogleTranslateV2Response
        {
            [JsonProperty(PropertyName = "data")]
            public DataObject Data { get; set; }

            [JsonObject]
            public class DataObject
            {
                [JsonProperty(PropertyName = "translations")]
                public Translation[] Translations { get; set; }
            
                [JsonObject]
                public class Translation
                {
                    private String _translatedText;
                    [JsonProperty(PropertyName = "translatedText")]
                    public String TranslatedText
                    {
                        get { return _translatedText; }
                        // The service returns entity-escaped text (e.g. &#39; for an apostrophe),
                        // so it is decoded when assigned.
                        set { _translatedText = HttpUtility.HtmlDecode(value); }
                    }
                }
            }
        }

        /// <summary>
        /// This header value is sent with both V1 and V2 requests.
        /// </summary>
        private const String UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.2.9) Gecko/20100824 Firefox/3.6.9";
        private const String BaseAddressV1 = "http://translate.google.com/translate_a/t";
        private const String BaseAddressV2 = "https://www.googleapis.com/language/translate/v2";

        private void TranslateAsyncV1(String from, String to, String text, EventHandler<TranslationCompletedEventArgs> callback)
        {
            // Only the text is URL-encoded; the from and to codes are inserted as given.
            String url = ServiceUrl.Resolve(BaseAddressV1) + "?" +
                String.Format("client={0}&text={1}&sl={2}&tl={3}&pc=0&sc=1", "client", HttpUtility.UrlEncode(text), from, to);

            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = UserAgent;
            // The handler reads e.Result only when there is no error, since reading Result on a
            // failed download throws. The callback fires whether or not the download succeeded.
            client.DownloadStringCompleted += (s, e) =>
            {
                TranslationResult translation = null;
                GoogleTranslateV1Response googleTranslateResponse;

                if (e.Error == null)
                {
                    googleTranslateResponse = new GoogleTranslateV1Response(e.Result);
                    translation = new TranslationResult();
                    translation.Translation = googleTranslateResponse.Translation;
                    translation.Adjective = googleTranslateResponse.Adjective;
                    translation.Noun = googleTranslateResponse.Noun;
                    translation.Verb = googleTranslateResponse.Verb;
                }

                TranslationCompletedEventArgs args = new TranslationCompletedEventArgs(e, translation);
                callback(this, args);
            };
            client.DownloadStringAsync(new Uri(url));
        }

        private void TranslateAsyncV2(String from, String to, String text, EventHandler<TranslationCompletedEventArgs> callback)
        {
            // The API key and language codes go in unencoded; only the text in q is URL-encoded.
            String url = ServiceUrl.Resolve(BaseAddressV2) + "?" +
                String.Format("key={0}&source={1}&target={2}&q={3}", apiKey, from, to, HttpUtility.UrlEncode(text));


            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = UserAgent;
            client.DownloadStringCompleted += (s, e) =>
            {
                TranslationResult translation = null;
                GoogleTranslateV2Response googleTranslateResponse;

                if (e.Error == null)
                {
                    // Only the first translation is used. A successful reply without one still
                    // yields a TranslationResult, left with its default Translation, rather than
                    // null.
                    googleTranslateResponse = JsonConvert.DeserializeObject<GoogleTranslateV2Response>(e.Result);
                    translation = new TranslationResult();

                    if (googleTranslateResponse.Data != null &&
                        googleTranslateResponse.Data.Translations != null &&
                        googleTranslateResponse.Data.Translations.Length > 0 &&
                        googleTranslateResponse.Data.Translations[0] != null)
                    {
                        translation.Translation = googleTranslateResponse.Data.Translations[0].TranslatedText;
                    }
                }

                TranslationCompletedEventArgs args = new TranslationCompletedEventArgs(e, translation);
                callback(this, args);
            };
            client.DownloadStringAsync(new Uri(url));
        }
    }
}
