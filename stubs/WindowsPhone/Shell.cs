// Stand-in of the Windows Phone 7.1 runtime: the phone shell (application service and its
// lifecycle events, application bar, system tray).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Markup;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The application's lifetime object: the phone raises Launching when it starts the app,
    /// Deactivated and Activated when the user leaves it for a launcher and comes back, and Closing
    /// when the app ends.
    /// </summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();

        public IdleDetectionMode ApplicationIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void RaiseActivated()
        {
            Activated?.Invoke(this, new ActivatedEventArgs());
        }

        internal void RaiseDeactivated()
        {
            Deactivated?.Invoke(this, new DeactivatedEventArgs());
        }

        internal void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    [ContentProperty("Buttons")]
    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();

        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
    }

    public static class SystemTray
    {
        public static bool IsVisible { get; set; }
    }
}
