// Stand-in of the translation services that PocketTranslator calls: Google Translate V1
// (/translate_a/t) and V2 (/language/translate/v2), and Microsoft Translator's speech
// (/V2/Http.svc/Speak). It serves them on 127.0.0.1 and computes each answer from the request:
// translations word by word through dictionary.json beside it, speech by Debian's espeak-ng.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace TranslatorService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Translator service stand-in on http://127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves on 127.0.0.1:port until the returned listener is stopped.
        /// </summary>
        public static HttpListener Start(int port)
        {
            var vocabulary = new Vocabulary(Path.Combine(AppContext.BaseDirectory, "dictionary.json"));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Answer(vocabulary, context));
                }
            });
            return listener;
        }

        static void Answer(Vocabulary vocabulary, HttpListenerContext context)
        {
            var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            object answer = null;
            byte[] wav = null;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/translate_a/t":
                    answer = vocabulary.TranslateV1(query["sl"], query["tl"], query["text"] ?? "");
                    break;
                case "/language/translate/v2":
                    // Google's v2 API refuses a request without a key parameter and detects the
                    // source language when source is left out. Here no key is read, and a missing
                    // source fails Knows, so the request gets 400.
                    answer = vocabulary.TranslateV2(query["source"], query["target"], query["q"] ?? "");
                    break;
                case "/V2/Http.svc/Speak":
                    wav = Speak(query["text"] ?? "", query["language"] ?? "");
                    break;
                default:
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
            }
            if (answer == null && wav == null)
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
                return;
            }
            context.Response.ContentType = wav != null ? "audio/wav" : "application/json; charset=utf-8";
            context.Response.Close(wav ?? Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer)), false);
        }

        /// <summary>
        /// The text spoken by espeak-ng as a WAV, in the voice that the language code names, else
        /// the part before '-'; null where espeak-ng has no such voice.
        /// </summary>
        static byte[] Speak(string text, string language)
        {
            string file = Path.GetTempFileName();
            try
            {
                foreach (string voice in new[] { language, language.Split('-')[0] }.Distinct())
                {
                    var start = new ProcessStartInfo("espeak-ng") { RedirectStandardError = true };
                    foreach (string argument in new[] { "-v", voice, "-w", file, "--", text })
                    {
                        start.ArgumentList.Add(argument);
                    }
                    using (Process espeak = Process.Start(start))
                    {
                        espeak.StandardError.ReadToEnd();
                        espeak.WaitForExit();
                        if (espeak.ExitCode == 0)
                        {
                            return File.ReadAllBytes(file);
                        }
                    }
                }
                return null;
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Word pairs between English and a few languages ("words"), and parts of speech of some
    /// English words ("dict"). Other pairs go through English. Unknown words stay as they are.
    /// </summary>
    sealed class Vocabulary
    {
        static readonly Regex Word = new Regex(@"[\p{L}\p{M}'’]+");
        static readonly Regex Sentence = new Regex(@"[^.!?]+[.!?]*\s*|[.!?]+\s*");
        readonly JsonObject languages;

        public Vocabulary(string path)
        {
            languages = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        }

        bool Knows(string code)
        {
            return code == "en" || (code != null && languages.ContainsKey(code));
        }

        string TranslateWord(string word, string from, string to)
        {
            string lower = word.ToLowerInvariant();
            string english = from == "en" ? lower
                : languages[from]["words"].AsObject().FirstOrDefault(p => ((string)p.Value).ToLowerInvariant() == lower).Key;
            string result = english == null || to == "en" ? english : (string)languages[to]["words"][english];
            if (result == null)
            {
                return word;
            }
            return char.IsUpper(word[0]) ? char.ToUpperInvariant(result[0]) + result.Substring(1) : result;
        }

        string TranslateText(string text, string from, string to)
        {
            return Word.Replace(text, m => TranslateWord(m.Value, from, to));
        }

        public object TranslateV1(string from, string to, string text)
        {
            if (!Knows(from) || !Knows(to))
            {
                return null;
            }
            var answer = new Dictionary<string, object>
            {
                ["sentences"] = Sentence.Matches(text).Select(m => new { trans = TranslateText(m.Value, from, to), orig = m.Value }).ToArray()
            };
            JsonNode entry = from == "en" ? languages[to]?["dict"]?[text.Trim().ToLowerInvariant()] : null;
            if (entry != null)
            {
                answer["dict"] = entry.AsObject().Select(p => new { pos = p.Key, terms = p.Value }).ToArray();
            }
            return answer;
        }

        public object TranslateV2(string from, string to, string text)
        {
            if (!Knows(from) || !Knows(to))
            {
                return null;
            }
            // Google's v2 returns one entry in translations for each q parameter. Here query["q"]
            // joins repeated q values with commas, so the answer always holds exactly one entry.
            return new { data = new { translations = new[] { new { translatedText = WebUtility.HtmlEncode(TranslateText(text, from, to)) } } } };
        }
    }
}
