// Stand-in of the Windows Phone 7.1 runtime's XAML reader. It builds an embedded XAML file onto its
// component: elements by xmlns, attributes converted to the property's type (attributes that the
// stand-in has no member for, such as layout and brushes, are skipped), x:Name, event handlers of
// the root object, property elements, {StaticResource} and {Binding} evaluated by reflection.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsPhone
{
    internal sealed class Xaml
    {
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] PresentationNamespaces = { "System.Windows.Controls", "System.Windows", "System.Windows.Documents" };
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        readonly object root;
        readonly Dictionary<string, object> names;
        readonly object dataContext;

        internal Xaml(object root, Dictionary<string, object> names, object dataContext)
        {
            this.root = root;
            this.names = names;
            this.dataContext = dataContext;
        }

        /// <summary>
        /// Builds "/Assembly;component/Path.xaml" onto component.
        /// </summary>
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            XElement xaml = Read(Assembly.Load(parts[0]), parts[1])
                ?? throw new IOException("No XAML resource " + resourceLocator);
            var names = new Dictionary<string, object>();
            if (component is FrameworkElement element)
            {
                element.NameScope = names;
            }
            new Xaml(component, names, null).Fill(component, xaml);
        }

        /// <summary>
        /// The type that the x:Class of the XAML at path names, or null.
        /// </summary>
        internal static Type ClassOf(Assembly assembly, string path)
        {
            string name = (string)Read(assembly, path)?.Attribute(X + "Class");
            return name == null ? null : assembly.GetType(name);
        }

        static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path.TrimStart('/')))
            {
                return stream == null ? null : XElement.Load(stream);
            }
        }

        internal object Create(XElement element)
        {
            Type type = TypeOf(element.Name) ?? throw new InvalidOperationException("Unknown XAML element " + element.Name);
            if (type == typeof(DataTemplate))
            {
                return new DataTemplate { Content = element.Elements().Single() };
            }
            object created = Activator.CreateInstance(type);
            Fill(created, element);
            return created;
        }

        static Type TypeOf(XName name)
        {
            string ns = name.Namespace.NamespaceName;
            if (name.Namespace == Presentation)
            {
                // The presentation namespace is looked up only in these three CLR namespaces,
                // while Silverlight maps it to more of them, such as System.Windows.Media.
                return PresentationNamespaces.Select(n => typeof(UIElement).Assembly.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null);
            }
            if (!ns.StartsWith("clr-namespace:"))
            {
                return null;
            }
            string clrName = ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(clrName)).FirstOrDefault(t => t != null);
        }

        void Fill(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                Apply(target, attribute);
            }
            foreach (XElement child in element.Elements())
            {
                string[] property = child.Name.LocalName.Split('.');
                if (property.Length == 2)
                {
                    SetPropertyElement(target, target.GetType().GetProperty(property[1]), child);
                }
                else
                {
                    PropertyInfo content = target.GetType().GetProperty(target.GetType().GetCustomAttribute<ContentPropertyAttribute>().Name);
                    Add(target, content, Create(child));
                }
            }
        }

        void Apply(object target, XAttribute attribute)
        {
            string name = attribute.Name.LocalName;
            if (name == "Name" && (attribute.Name.Namespace == X || attribute.Name.Namespace == XNamespace.None))
            {
                names[attribute.Value] = target;
                if (target is FrameworkElement element)
                {
                    element.Name = attribute.Value;
                }
                return;
            }
            if (attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
            {
                // Attached and prefixed attributes such as Grid.Row are dropped here, where the
                // platform would apply them.
                return;
            }
            EventInfo handled = target.GetType().GetEvent(name);
            if (handled != null)
            {
                MethodInfo handler = root.GetType().GetMethod(attribute.Value, Members)
                    ?? throw new InvalidOperationException("No handler " + attribute.Value + " on " + root.GetType());
                handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root, handler));
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property == null || !property.CanWrite)
            {
                // An attribute with no writable property is skipped without a word, while the
                // platform's parser raises a parse error.
                return;
            }
            object value = Evaluate(attribute.Value);
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value is string text)
                value = Convert(text, type);
            else if (value != null && type == typeof(string))
                value = value.ToString();
            // A value of the wrong type is left unset, so text the stub cannot convert, such as a
            // brush or a margin, gives no error, unlike the platform's type converters.
            if (type.IsInstanceOfType(value))
            {
                property.SetValue(target, value);
            }
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(bool) || type == typeof(double) || type == typeof(int))
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            return null;
        }

        /// <summary>
        /// A markup extension's value; any other text stands. An unknown resource gives null.
        /// </summary>
        object Evaluate(string text)
        {
            if (!text.StartsWith("{"))
            {
                return text;
            }
            string[] words = text.Trim('{', '}').Split(' ', 2);
            if (words[0] == "StaticResource")
            {
                // Only application resources are searched, and a missing key gives null. The
                // platform looks in the element's own resources first and fails on a missing key.
                return Application.Current.Resources.TryGetValue(words[1].Trim(), out object resource) ? resource : null;
            }
            // A binding is read once by reflection while the XAML is built and is never updated,
            // where a platform binding follows change notifications.
            object source = dataContext;
            string path = null;
            foreach (string part in words.Length > 1 ? words[1].Split(',') : new string[0])
            {
                string[] pair = part.Trim().Split('=', 2);
                if (pair.Length == 1)
                    path = pair[0];
                else if (pair[0] == "Path")
                    path = pair[1];
                else if (pair[0] == "Source")
                    source = Evaluate(pair[1]);
            }
            foreach (string step in (path ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries))
            {
                source = source?.GetType().GetProperty(step, Members)?.GetValue(source);
            }
            return source;
        }

        void SetPropertyElement(object target, PropertyInfo property, XElement element)
        {
            if (property == null)
            {
                return;
            }
            foreach (XElement child in element.Elements())
            {
                Add(target, property, Create(child), (string)child.Attribute(X + "Key"));
            }
        }

        static void Add(object target, PropertyInfo property, object child, string key = null)
        {
            object current = property.GetValue(target);
            if (current is IDictionary dictionary)
                dictionary[key] = child;
            else if (current is IList list && !(current is string))
                list.Add(child);
            else
                property.SetValue(target, child);
        }
    }
}
