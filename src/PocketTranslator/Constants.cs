/*
 * Names the settings keys, defaults, limits and identifiers shared across the app.
 * ApplicationState uses the three Settings keys to store languages and history, falling back to
 * the two defaults when a key is absent. Utilities passes ProductId, SupportEmail, ApplicationName
 * and ApplicationVersion to the phone's marketplace and email tasks.
 */
using System;

namespace PocketTranslator
{
    public static class Constants
    {
        public const String ApplicationName = "Pocket Translator";
        public const String ApplicationVersion = "2.0.0";
        public const String ProductId = "YOUR_MARKETPLACE_PRODUCT_ID";
        public const String SupportEmail = "support@pocket-translator.example";
        public const String SettingsFromLanguage = "FromLanguage";
        public const String SettingsToLanguage = "ToLanguage";
        public const String SettingsHistory = "History";
        public const String DefaultFromLanguage = "English";
        public const String DefaultToLanguage = "French";
        public const String ApplicationId = "YOUR_APPLICATION_ID";
        public const int MaximumHistoryItems = 100;
        public const int MaxTranslationsForTrialVersion = 10;
        public const string GoogleTranslatorApiKey = "YOUR_GOOGLE_TRANSLATOR_API_KEY";
    }
}
