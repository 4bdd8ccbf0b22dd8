/*
 * Holds one phrase, serialized as an XML element's text content.
 */
using System.Windows;

namespace PocketTranslator
{
    public class Phrase
    {
        [System.Xml.Serialization.XmlTextAttribute]
        public string Text { get; set; }
    }
}
