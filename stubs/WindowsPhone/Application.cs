// Stand-in of the Windows Phone 7.1 runtime: the Silverlight application, its resources and the
// message box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Resources;
using WindowsPhone;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public SilverlightHost Host { get; } = new SilverlightHost();

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        /// <summary>
        /// The application assembly's embedded resource of that path, or null.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            // The path, with leading slashes trimmed, is looked up among the embedded manifest
            // resources of the application assembly, whereas Silverlight reads it from the
            // application package.
            Stream stream = Current.GetType().Assembly.GetManifestResourceStream(uriResource.OriginalString.TrimStart('/'));
            return stream == null ? null : new StreamResourceInfo(stream);
        }

        /// <summary>
        /// Raises UnhandledException for an exception that a handler let through; true when handled.
        /// </summary>
        internal bool Handle()
        {
            var args = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// Setting this shows nothing in this stub, unlike the phone, which draws the frame rate
        /// counters on screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    /// <summary>
    /// Writes each message to the phone's log; the user always answers OK.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            Phone.Write("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Phone.Write("MessageBox \"" + caption + "\" (" + button + "): " + messageBoxText + " -> OK");
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }
    }
}
