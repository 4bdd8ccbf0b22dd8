/*
 * Represents languages for translation: each value pairs a code with a fallback display name, and
 * the class exposes a fixed set of named instances plus Unknown. Only Code and IsDefault are
 * serialized. Name is worked out on every read through LanguageInformation and falls back to the
 * stored name. IsTranslatable checks membership in TranslatableList, and because Equals is not
 * overridden that check compares references, so only the static instances pass it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TranslatorPro.Translator
{
    /// <summary>
    /// A language code used by <see cref="TranslatorService"/>.
    /// </summary>
    [DataContract]
    public sealed class Language
    {
        /// <summary>
        /// Unknown language.
        /// </summary>
        public static readonly Language Unknown = new Language(string.Empty, true);

        /// <summary>
        /// The two-argument constructor chains to the private one with isDefault false, so among
        /// the static instances only Unknown is marked default, and Unknown has no fallback name.
        /// </summary>
        public static readonly Language Afrikaans = new Language("af", "Afrikaans");
        public static readonly Language Albanian = new Language("sq", "Albanian");
        public static readonly Language Arabic = new Language("ar", "Arabic");
        public static readonly Language Armenian = new Language("hy", "Armenian");
        public static readonly Language Azerbaijani = new Language("az", "Azerbaijan");
        public static readonly Language Basque = new Language("eu", "Basque");
        public static readonly Language Belarusian = new Language("be", "Belarusian");
        public static readonly Language Bengali = new Language("bn", "Bengali");
        public static readonly Language Bulgarian = new Language("bg", "Bulgarian");
        public static readonly Language Catalan = new Language("ca", "Catalan");
        /// <summary>
        /// Codes are stored exactly as given, region suffix included, and Name passes them
        /// unchanged to LanguageInformation.
        /// </summary>
        public static readonly Language ChineseSimplified = new Language("zh-CN", "Chinese Simplified");
        public static readonly Language ChineseTraditional = new Language("zh-TW", "Chinese Traditional");
        public static readonly Language Croatian = new Language("hr", "Croatian");
        public static readonly Language Czech = new Language("cs", "Czech");
        public static readonly Language Danish = new Language("da", "Danish");
        public static readonly Language Dutch = new Language("nl", "Dutch");
        public static readonly Language English = new Language("en", "English");
        public static readonly Language Estonian = new Language("et", "Estonian");
        public static readonly Language Filipino = new Language("tl", "Filipino");
        public static readonly Language Finnish = new Language("fi", "Finnish");
        public static readonly Language French = new Language("fr", "French");
        public static readonly Language Galician = new Language("gl", "Galician");
        public static readonly Language Georgian = new Language("ka", "Georgian");
        public static readonly Language German = new Language("de", "German");
        public static readonly Language Greek = new Language("el", "Greek");
        public static readonly Language Gujarati = new Language("gu", "Gujarati");
        public static readonly Language HaitianCreole = new Language("ht", "Haitian Creole");
        public static readonly Language Hebrew = new Language("iw", "Hebrew");
        public static readonly Language Hindi = new Language("hi", "Hindi");
        public static readonly Language Hungarian = new Language("hu", "Hungarian");
        public static readonly Language Icelandic = new Language("is", "Icelandic");
        public static readonly Language Indonesian = new Language("id", "Indonesian");
        public static readonly Language Irish = new Language("ga", "Irish");
        public static readonly Language Italian = new Language("it", "Italian");
        public static readonly Language Japanese = new Language("ja", "Japanese");
        public static readonly Language Kannada = new Language("kn", "Kannada");
        public static readonly Language Korean = new Language("ko", "Korean");
        public static readonly Language Latin = new Language("la", "Latin");
        public static readonly Language Latvian = new Language("lv", "Latvian");
        public static readonly Language Lithuanian = new Language("lt", "Lithuanian");
        public static readonly Language Macedonian = new Language("mk", "Macedonian");
        public static readonly Language Malay = new Language("ms", "Malay");
        public static readonly Language Maltese = new Language("mt", "Maltese");
        public static readonly Language Norwegian = new Language("no", "Norwegian");
        public static readonly Language Persian = new Language("fa", "Persian");
        public static readonly Language Polish = new Language("pl", "Polish");
        public static readonly Language Portuguese = new Language("pt-PT", "Portuguese");
        public static readonly Language Romanian = new Language("ro", "Romanian");
        public static readonly Language Russian = new Language("ru", "Russian");
        public static readonly Language Serbian = new Language("sr", "Serbian");
        public static readonly Language Slovak = new Language("sk", "Slovak");
        public static readonly Language Slovenian = new Language("sl", "Slovenian");
        public static readonly Language Spanish = new Language("es", "Spanish");
        public static readonly Language Swahili = new Language("sw", "Swahili");
        public static readonly Language Swedish = new Language("sv", "Swedish");
        public static readonly Language Tamil = new Language("ta", "Tamil");
        public static readonly Language Telugu = new Language("te", "Telugu");
        public static readonly Language Thai = new Language("th", "Thai");
        public static readonly Language Turkish = new Language("tr", "Turkish");
        public static readonly Language Ukrainian = new Language("uk", "Ukrainian");
        public static readonly Language Urdu = new Language("ur", "Urdu");
        public static readonly Language Vietnamese = new Language("vi", "Vietnamese");
        public static readonly Language Welsh = new Language("cy", "Welsh");
        /// <summary>
        /// Static fields are initialized in the order they appear in the source, so
        /// TranslatableList must stay below these fields, or its slots would be filled with null.
        /// The list holds all 64 named instances and leaves out Unknown, so Unknown.IsTranslatable
        /// is false.
        /// </summary>
        public static readonly Language Yiddish = new Language("yi", "Yiddish");

        /// <summary>
        /// Contains all known language codes that can be translated.
        /// </summary>
        public static readonly ICollection<Language> TranslatableList = new Language[] {
            Afrikaans, Albanian, Arabic, Armenian, Azerbaijani, Basque, Belarusian, Bengali, Bulgarian, 
            ChineseSimplified, ChineseTraditional, Catalan, Croatian, Czech, Danish, Dutch, English, Estonian,
            Filipino, Finnish, French, Galician, Georgian, German, Greek, Gujarati, HaitianCreole, Hebrew,
            Hindi, Hungarian, Icelandic, Indonesian, Irish, Italian, Japanese, Kannada, Korean, Latin, Latvian,
            Lithuanian, Macedonian, Malay, Maltese, Norwegian, Persian, Polish, Portuguese, Romanian, Russian,
            Spanish, Serbian, Slovak, Slovenian, Swahili, Swedish, Tamil, Telugu, Thai, Turkish, Ukrainian,
            Urdu, Vietnamese, Welsh, Yiddish
        };

        /// <summary>
        /// The setter is public so that data-contract deserialization can restore the code.
        /// </summary>
        private string _code;

        private bool _isDefault;

        /// <summary>
        /// Not a DataMember, so a deserialized instance has null here, as do instances built with
        /// the one-argument constructor and Unknown.
        /// </summary>
        private string _defaultName;

        /// <summary>
        /// Gets the language code.
        /// </summary>
        /// <value>The language code.</value>
        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this language is a program default value.
        /// </summary>
        [DataMember]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>
        /// Gets the native name of the language.
        /// </summary>
        /// <value>The native name of this language.</value>
        [IgnoreDataMember]
        public string Name
        {
            get
            {
                // A new LanguageInformation is built on every read, ToString included. An empty
                // ShortNativeName, or any exception while it is built, falls back to _defaultName.
                // For example, German with code "de" shows the native name when one is found and
                // "German" otherwise.
                try
                {
                    var information = new TranslatorPro.Model.LanguageInformation(Code);
                    return string.IsNullOrEmpty(information.ShortNativeName) ? _defaultName : information.ShortNativeName;
                }
                catch
                {
                    // The catch takes every exception type, so an invalid or empty code never
                    // escapes from Name and yields _defaultName, which can be null.
                    return _defaultName;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Language"/> class.
        /// </summary>
        /// <param name="value">The language code.</param>
        public Language(string value) : this (value, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Language"/> class.
        /// </summary>
        /// <param name="value">The language code</param>
        /// <param name="name">The language name</param>
        public Language(string value, string name) : this(value, false)
        {
            // This runs after the chained constructor has set the code and the default flag to
            // false.
            _defaultName = name;
        }

        /// <summary>
        /// This is the only constructor that takes a default flag. Since it is private, code
        /// outside the class can mark an instance as default only through the public IsDefault
        /// setter.
        /// </summary>
        private Language(string value, bool isDefault)
        {
            _code = value;
            _isDefault = isDefault;
        }

        /// <summary>
        /// Gets a value indicating whether this language is translatable.
        /// </summary>
        /// <value>If <c>true</c>, the <see cref="Language"/> can be used by
        /// the <see cref="TranslatorService"/>, otherwise <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsTranslatable
        {
            // Array Contains uses Equals, which this class leaves as reference equality. For
            // example, new Language("en", "English").IsTranslatable is false even though English
            // has the same code, and a deserialized copy is likewise not translatable. The lookup
            // is a linear scan of the 64 entries.
            get { return TranslatableList.Contains(this); }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns Name, so it repeats the LanguageInformation lookup and can be null when no
            // native name is found and no fallback name was given.
            return Name;
        }
    }
}
