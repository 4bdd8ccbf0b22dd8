using System.Collections.Generic;

namespace TranslatorPro.Translator
{
    /// <summary>
    /// Contains a translation result with and optional dictionary information.
    /// </summary>
    public class TranslationResult
    {
        /// <summary>
        /// Gets or sets the translation text.
        /// </summary>
        /// <value>The translation.</value>
        public string Translation { get; set; }

        /// <summary>
        /// Gets or sets a collection of noun translation options.
        /// </summary>
        /// <value>The noun options.</value>
        public IList<string> Noun { get; set; }

        /// <summary>
        /// Gets or sets a collection of adjective translation options.
        /// </summary>
        /// <value>The adjective options.</value>
        public IList<string> Adjective { get; set; }

        /// <summary>
        /// Gets or sets a collection of verb translation options.
        /// </summary>
        /// <value>The verb options.</value>
        public IList<string> Verb { get; set; }

        /// <summary>
        /// Gets a value indicating if any dictionary data is available for this translation.
        /// </summary>
        public bool HasDictionary
        {
            // Relies on all three lists being non-null. The constructor ensures that, but setting
            // any of them to null makes this throw.
            get { return Noun.Count > 0 || Adjective.Count > 0 || Verb.Count > 0; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationResult"/> class.
        /// </summary>
        public TranslationResult()
        {
            // Defaults mean a result without dictionary data has an empty Translation and
            // HasDictionary false, never null.
            Translation = string.Empty;
            Noun = new List<string>();
            Adjective = new List<string>();
            Verb = new List<string>();
        }
    }
}
