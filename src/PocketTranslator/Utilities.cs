/*
 * Static helpers for the pages: launching the phone's marketplace review, marketplace detail and
 * email-compose tasks, mapping between language names and codes, and showing or hiding the system
 * tray by orientation. The two language lookups scan Language.TranslatableList and differ only in
 * what they compare and what they return when nothing matches.
 */
using System;
using System.Linq;
using TranslatorPro.Translator;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace PocketTranslator
{
    public class Utilities
    {
        public static void RateApplication()
        {
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
            marketplaceReviewTask.Show();
        }

        public static void BuyApplication()
        {
            MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask
            {
                ContentType = MarketplaceContentType.Applications,
                ContentIdentifier = Constants.ProductId
            };
            marketplaceDetailTask.Show();
        }

        public static void ContactSupport()
        {
            EmailComposeTask emailComposeTask = new EmailComposeTask();
            emailComposeTask.To = Constants.SupportEmail;
            // The subject carries the name and version, for example "Pocket Translator 2.0.0".
            emailComposeTask.Subject = Constants.ApplicationName + " " + Constants.ApplicationVersion;
            emailComposeTask.Show();
        }

        public static string GetLanguageCode(string name)
        {
            // A linear scan that returns the first entry whose Name matches exactly and
            // case-sensitively.
            for (int i = 0; i < Language.TranslatableList.Count; i++)
            {
                Language language = Language.TranslatableList.ElementAt(i);
                if (language.Name.Equals(name))
                {
                    return language.Code;
                }
            }
            // An unknown name yields an empty string, while GetLanguageName yields "Unknown" for
            // an unknown code.
            return string.Empty;
        }

        public static string GetLanguageName(string code)
        {
            for (int i = 0; i < Language.TranslatableList.Count; i++)
            {
                Language language = Language.TranslatableList.ElementAt(i);
                if (language.Code.Equals(code))
                {
                    return language.Name;
                }
            }
            return "Unknown";
        }

        public static void SupportLandscapeMode(PageOrientation orientation)
        {
            // The test is a flag test, so LandscapeLeft and LandscapeRight, which both include the
            // Landscape bit, also hide the tray.
            if ((orientation & PageOrientation.Landscape) == PageOrientation.Landscape)
            {
                SystemTray.IsVisible = false;
            }
            else
            {
                SystemTray.IsVisible = true;
            }
        }
    }
}
