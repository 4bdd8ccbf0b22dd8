using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace PocketTranslator
{
    /// <summary>
    /// Entries run from oldest to newest, with at most one entry per Text.
    /// </summary>
    public class History : List<History.Item>
    {
        public void Add(Item item, int maxCount)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // An earlier entry with the same Text (case-sensitive) is removed, so translating
                // it again moves it to the newest end.
                if (this[i].Text.Equals(item.Text))
                {
                    this.RemoveAt(i);
                    break;
                }
            }

            // Trimming drops the oldest entries from the front before the new one is added, so the
            // list never holds more than maxCount. For example, with 12 entries and maxCount 10,
            // three are removed and the add leaves 10.
            if (this.Count >= maxCount)
            {
                this.RemoveRange(0, this.Count - maxCount + 1);
            }

            this.Add(item);
        }

        public class Item
        {
            public String Text { get; set; }
            public String From { get; set; }
            public String To { get; set; }
            public TranslatorPro.Translator.TranslationResult Translation { get; set; }

            public Item()
            {
                Translation = new TranslatorPro.Translator.TranslationResult();
            }

            /// <summary>
            /// Translated and Languages are read-only values for the history list template.
            /// </summary>
            public String Translated
            {
                get
                {
                    return Translation.Translation;
                }
            }

            public String Languages
            {
                get
                {
                    return From + " to " + To;
                }
            }
        }
    }
}
