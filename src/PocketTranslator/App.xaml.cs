using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using FlurryWP7SDK;

namespace PocketTranslator
{
    /// <summary>
    /// Provides application specific behavior.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Passed to StartSession on both launch and activation.
        /// </summary>
        private const string APP_ID = "YOUR_FLURRY_API_KEY";

        private bool phoneApplicationInitialized;

        /// <summary>
        /// Gets the <see cref="PhoneApplicationFrame"/> holding the application Visual Tree.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PocketTranslator.App"/> class.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();
        }

        // Code to execute when an unhandled exception is caught.
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Break first under a debugger so the exception can be inspected.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }

            // Left unhandled, the exception ends the app instead of leaving it running in a broken
            // state.
            e.Handled = false;
        }

        // Initialize the phone application.
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
            {
                return;
            }

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new TransitionFrame();
            // RootVisual is set only after the first navigation, which keeps the splash screen up
            // until a page is ready.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures.
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again.
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method.
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render.
            if (RootVisual != RootFrame)
            {
                // Assigning once. The handler then detaches, so later navigations never reset the
                // root.
                RootVisual = RootFrame;
            }

            // Remove this handler since it is no longer needed.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Launching and Activated both start a session and load state, while Deactivated and
            // Closing both end it and save. This way every entry path is paired with an exit.
            FlurryWP7SDK.Api.StartSession(APP_ID);

            // allow always on
            PhoneApplicationService.Current.ApplicationIdleDetectionMode = IdleDetectionMode.Disabled;

            // Load the persistent state of the application.
            ApplicationState.Load();
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Resuming may follow tombstoning, so state is reloaded just as on a fresh launch.
            FlurryWP7SDK.Api.StartSession(APP_ID);

            // Load the persistent state of the application.
            ApplicationState.Load();
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            FlurryWP7SDK.Api.EndSession();

            // Save any persistent state, we're leaving.
            ApplicationState.Save();
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            FlurryWP7SDK.Api.EndSession();

            // Not much to do except saving the state.
            ApplicationState.Save();
        }

        /// <summary>
        /// Without a debugger nothing is done here.
        /// </summary>
        void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger.
                Debugger.Break();
            }
        }
    }
}
