using System;
using System.Net;

namespace TranslatorPro.Translator.Service
{
    /// <summary>
    /// URL and HTML encoding for the service requests and answers.
    /// </summary>
    public static class HttpUtility
    {
        public static String UrlEncode(String text)
        {
            return WebUtility.UrlEncode(text);
        }

        public static String HtmlDecode(String text)
        {
            return WebUtility.HtmlDecode(text);
        }
    }
}
