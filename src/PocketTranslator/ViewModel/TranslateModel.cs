/*
 * Keeps the text being translated and its latest TranslationResult. GetState and SaveState load
 * and store both values in isolated-storage application settings under the keys "Text" and
 * "TranslationData". The model also answers whether the trial limit has been reached and whether a
 * result is a plain sentence translation.
 */
using System;
using System.Linq;
using System.IO.IsolatedStorage;
using TranslatorPro.Translator;

namespace PocketTranslator.ViewModel
{
    public class TranslateModel
    {
        public TranslateModel()
        {
            Text = String.Empty;
            TranslationData = new TranslationResult();
        }

        public String Text { get; set; }
        public TranslationResult TranslationData { get; set; }

        public bool IsTrial
        {
            get
            {
                // This is true only in trial mode once at least 10 translations are used. For
                // example, 9 used gives false and 10 gives true.
                return ApplicationState.IsTrial() && ApplicationState.TranslationsUsed >= 10;
            }
        }

        /// <summary>
        /// A result counts as a sentence translation when it has text but no noun, adjective or
        /// verb entries. Single-word lookups can fill those lists.
        /// </summary>
        public bool IsSentenceTranslated()
        {
            if (TranslationData != null)
            {
                if (!String.IsNullOrEmpty(TranslationData.Translation))
                {
                    if (TranslationData.Noun.Count == 0 &&
                        TranslationData.Adjective.Count == 0 &&
                        TranslationData.Verb.Count == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #region State

        /// <summary>
        /// A missing key keeps the current value, such as the constructor's empty text or new
        /// result. A stored value of another type makes the cast throw.
        /// </summary>
        public void GetState()
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains("Text"))
            {
                Text = (String)IsolatedStorageSettings.ApplicationSettings["Text"];
            }

            if (IsolatedStorageSettings.ApplicationSettings.Contains("TranslationData"))
            {
                TranslationData = (TranslationResult)IsolatedStorageSettings.ApplicationSettings["TranslationData"];
            }
        }

        /// <summary>
        /// Both values are written to the settings dictionary. IsolatedStorageSettings persists
        /// them to storage when Save is called or the application exits.
        /// </summary>
        public void SaveState()
        {
            IsolatedStorageSettings.ApplicationSettings["Text"] = Text;
            IsolatedStorageSettings.ApplicationSettings["TranslationData"] = TranslationData;
        }

        #endregion
    }
}
