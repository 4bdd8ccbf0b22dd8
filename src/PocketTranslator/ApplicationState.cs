using System;
using System.IO.IsolatedStorage;

namespace PocketTranslator
{
    /// <summary>
    /// Static application state, read from isolated storage by Load and written back by Save.
    /// </summary>
    public class ApplicationState
    {
        public enum StartPage
        {
            /// <summary>The main page of the application.</summary>
            Menu,

            /// <summary>The page that allows the user to translate an expression.</summary>
            Translate,

            /// <summary>The page that contains all previously entered expressions.</summary>
            History,

            /// <summary>The page that contains commonly used expressions.</summary>
            Phrase,
        }

        // The last screen, which the user accessed prior to the application exiting.
        public static StartPage InitialPage { get; set; }

        // The expressions that the user has translated up to the current point. 
        public static History History { get; set; }

        // The language that the user is translating from.
        public static String From { get; set; }

        // The language that the user is translating to. 
        public static String To { get; set; }

        // The commonly used expressions.
        public static Phrases Phrases { get; set; }
        
        // How many translationes total user made in trial mode
        public static int TranslationsUsed { get; set; }

        /// <summary>
        /// Save only writes into this dictionary and never calls settings.Save() itself.
        /// </summary>
        static IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

        /// <summary>
        /// Loads the application state from isolated storage and sets the properties.
        /// </summary>
        public static void Load()
        {
            // The literal keys "initialPage" and "TranslationsUsed" must match the ones Save
            // writes, or the values reset to their defaults on each load.
            InitialPage = GetValue<StartPage>("initialPage", StartPage.Menu);
            History = GetValue<History>(Constants.SettingsHistory, new History());
            From = GetValue<string>(Constants.SettingsFromLanguage, Constants.DefaultFromLanguage);
            To = GetValue<string>(Constants.SettingsToLanguage, Constants.DefaultToLanguage);
            // Phrases is rebuilt from the packaged resource on every load, so Save never stores
            // it.
            Phrases = PocketTranslator.Phrases.GetPhrases();
            TranslationsUsed = GetValue<int>("TranslationsUsed", 0);
        }

        /// <summary>
        /// Persists the application state to isolated storage.
        /// </summary>
        public static void Save()
        {
            settings["initialPage"] = InitialPage;
            settings[Constants.SettingsHistory] = History;
            settings[Constants.SettingsFromLanguage] = From;
            settings[Constants.SettingsToLanguage] = To;
            settings["TranslationsUsed"] = TranslationsUsed;
        }

        /// <summary>
        /// Gets the specified key from the persistent settings. 
        /// If the value is null, the default is returned.
        /// </summary>
        /// <typeparam name="T">The type to get.</typeparam>
        /// <param name="key">The key value to get.</param>
        /// <param name="default">The default value to use.</param>
        /// <returns>The setting if not null, otherwise the default.</returns>
        static T GetValue<T>(string key, T @default)
        {
            if (settings.Contains(key))
            {
                // If a stored value has a different type than T, this cast throws instead of
                // returning the default.
                return (T)settings[key];
            }
            
            return @default;
        }

        //Returns true if the application is in trial mode.
        public static bool IsTrial()
        {
            return GetLicense().IsTrial();
        }

        static Microsoft.Phone.Marketplace.LicenseInformation license = null;

        /// <summary>
        /// Creates the license object on first use and reuses the same instance afterwards.
        /// </summary>
        static Microsoft.Phone.Marketplace.LicenseInformation GetLicense()
        {
            if (license == null)
            {
                license = new Microsoft.Phone.Marketplace.LicenseInformation();
            }

            return license;
        }
    }
}
