// Stand-in of the Windows Phone 7.1 runtime: pages, the frame and navigation between them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;


namespace System.Windows.Navigation
{
    /// <summary>
    /// Silverlight's NavigationEventArgs carries the Uri and the Content navigated to; these carry
    /// neither, so a page's handlers get the query only from NavigationContext.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigatingCancelEventArgs : CancelEventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public sealed class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public sealed class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }
}

namespace Microsoft.Phone.Controls
{
    [Flags]
    public enum PageOrientation
    {
        None = 0,
        Portrait = 1,
        Landscape = 2,
        PortraitUp = 5,
        PortraitDown = 9,
        LandscapeLeft = 18,
        LandscapeRight = 34,
    }

    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(PageOrientation orientation)
        {
            Orientation = orientation;
        }

        public PageOrientation Orientation { get; }
    }

    public class PhoneApplicationPage : UserControl
    {
        public ApplicationBar ApplicationBar { get; set; }

        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }

        public PageOrientation Orientation { get; set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
        }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);

        internal void NavigatingFrom(NavigatingCancelEventArgs e) => OnNavigatingFrom(e);

        internal void NavigatedFrom(NavigationEventArgs e) => OnNavigatedFrom(e);

        internal void BackKeyPress(CancelEventArgs e) => OnBackKeyPress(e);

        internal void Rotate(PageOrientation orientation)
        {
            Orientation = orientation;
            OnOrientationChanged(new OrientationChangedEventArgs(orientation));
        }
    }

    /// <summary>
    /// Shows one page at a time. Navigation runs after the current handler returns; the pages
    /// left behind stay on the back stack, and GoBack shows the same instance again.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        /// <summary>
        /// The frame that the running application made; the phone navigates it at launch.
        /// </summary>
        internal static PhoneApplicationFrame Current;

        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public PhoneApplicationFrame()
        {
            Current = this;
        }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        public bool Navigate(Uri source)
        {
            Dispatcher.BeginInvoke(() => Open(source));
            return true;
        }

        public void GoBack()
        {
            Dispatcher.BeginInvoke(() => Show(backStack.Pop(), false));
        }

        void Open(Uri source)
        {
            string[] parts = source.OriginalString.Split('?', 2);
            Type type = WindowsPhone.Xaml.ClassOf(Application.Current.GetType().Assembly, parts[0]);
            if (type == null)
            {
                WindowsPhone.Phone.Write("navigation failed: " + source);
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationContext = new NavigationContext();
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] keyValue = pair.Split('=', 2);
                page.NavigationContext.QueryString[Uri.UnescapeDataString(keyValue[0])] =
                    keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : string.Empty;
            }
            Show(page, true);
        }

        void Show(PhoneApplicationPage page, bool forward)
        {
            var args = new NavigationEventArgs();
            if (Content is PhoneApplicationPage previous)
            {
                // Setting Cancel in OnNavigatingFrom stops a cancellable navigation on the phone.
                // Here the arguments are never read, so navigation, forward or back, goes ahead
                // regardless.
                previous.NavigatingFrom(new NavigatingCancelEventArgs());
                previous.NavigatedFrom(args);
                if (forward)
                {
                    backStack.Push(previous);
                }
            }
            page.NavigationService = new NavigationService(this);
            Content = page;
            page.NavigatedTo(args);
            Navigated?.Invoke(this, args);
            page.RaiseLoaded();
        }
    }

    /// <summary>
    /// The toolkit's frame with page transitions; the stand-in has no transitions.
    /// </summary>
    public class TransitionFrame : PhoneApplicationFrame
    {
    }
}
