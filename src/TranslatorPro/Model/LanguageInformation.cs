/*
 * Wraps a CultureInfo built from a culture name and shows its display name without any bracketed
 * part, for example "German (Germany)" becomes "German". An unrecognised name makes the
 * CultureInfo constructor throw.
 */
using System;
using System.Globalization;

namespace TranslatorPro.Model
{
    public class LanguageInformation
    {
        CultureInfo _cultureInfo;
        string _nativeName;

        public string ShortNativeName 
        { 
            get { return _nativeName; }
        }

        public string TwoLetterISOLanguageName
        {
            get { return _cultureInfo.TwoLetterISOLanguageName; }
        }

        public LanguageInformation(string language)
        {
            _cultureInfo = new CultureInfo(language);
            _nativeName = _cultureInfo.DisplayName;
            string[] names = _nativeName.Split(new char[] { '(' }, StringSplitOptions.RemoveEmptyEntries);

            // If DisplayName is empty, no parts remain and the empty name is kept as it is.
            if (names.Length > 0)
            {
                _nativeName = names[0].Trim();
            }
        }
    }
}
