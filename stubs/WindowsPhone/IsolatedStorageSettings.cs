// Stand-in of the Windows Phone 7.1 runtime's IsolatedStorageSettings: a dictionary kept in a file
// in the program's folder (DataContractSerializer, each value's type recorded beside it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        /// <summary>
        /// Where the settings are kept; tests point it at a file of their own.
        /// </summary>
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "ApplicationSettings.xml");

        static IsolatedStorageSettings applicationSettings;

        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Read from the file on first use.
        /// </summary>
        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    applicationSettings.Reload();
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Save()
        {
            new XElement("Settings", values.Where(p => p.Value != null).Select(p =>
            {
                var value = new XDocument();
                using (var writer = value.CreateWriter())
                {
                    new DataContractSerializer(p.Value.GetType()).WriteObject(writer, p.Value);
                }
                return new XElement("Setting", new XAttribute("Key", p.Key),
                    new XAttribute("Type", p.Value.GetType().AssemblyQualifiedName), value.Root);
            })).Save(FilePath);
        }

        /// <summary>
        /// Replaces what is held with what the file holds, as after a restart of the phone.
        /// </summary>
        internal void Reload()
        {
            values.Clear();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (XElement setting in XElement.Load(FilePath).Elements())
            {
                using (var reader = setting.Elements().First().CreateReader())
                {
                    values[(string)setting.Attribute("Key")] =
                        new DataContractSerializer(Type.GetType((string)setting.Attribute("Type"))).ReadObject(reader);
                }
            }
        }
    }
}
