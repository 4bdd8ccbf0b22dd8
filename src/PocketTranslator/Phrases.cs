/*
 * Builds the list of common phrases by deserializing the Phrases.xml resource packaged with the
 * app. ApplicationState.Load calls GetPhrases once at startup, and an empty instance is returned
 * if the resource cannot be opened or read.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Resources;
using System.Xml.Serialization;

namespace PocketTranslator
{
    public class Phrases
    {
        public ObservableCollection<Phrase> Items { get; set; }

        public static Phrases GetPhrases()
        {
            Phrases result = null;

            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            Stream source = null;
            // Application.GetResourceStream returns null when no resource matches the relative
            // URI, so both null checks below are needed before the stream is read.
            StreamResourceInfo resource = Application.GetResourceStream(new System.Uri(@"Phrases.xml", System.UriKind.Relative));
            if (resource != null)
            {
                source = resource.Stream;
            }

            if (source != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Phrases));
                // The XML root must match the Phrases type, with its Items holding Phrase
                // elements.
                result = (Phrases)serializer.Deserialize(source);
                source.Close();
            }

            if (result == null)
            {
                // This fallback leaves Items null, because the property has no initializer, so
                // callers must handle a null collection.
                result = new Phrases();
            }

            return result;
        }
    }
}
