/*
 * Main menu page: tile taps navigate to the translate, phrases, history and settings pages, while
 * a tile press shrinks it and a release restores it. On the first navigation in a page instance it
 * redirects once to the start page stored in ApplicationState.InitialPage, and it records that in
 * the page State so coming back here does not redirect again. In trial mode it shows the overlay
 * with a fresh count; otherwise it drops the last menu item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FlurryWP7SDK;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace PocketTranslator
{
    /// <summary>
    /// Application main page.
    /// </summary>
    public partial class MainPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainPage"/> class.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            Api.LogEvent("MainPage");
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The Count > 3 test keeps a later visit from removing a second item: with four menu
            // items the first visit removes the last one and leaves three, so the test fails from
            // then on.
            if (!ApplicationState.IsTrial() && this.ApplicationBar.MenuItems.Count > 3)
            {
                this.ApplicationBar.MenuItems.RemoveAt(this.ApplicationBar.MenuItems.Count - 1);
            }

            // Initial navigation has not been handled yet
            if (!State.ContainsKey("InitialPageShown"))
            {
                // Any InitialPage value other than these three cases navigates nowhere and leaves
                // this page shown.
                switch (ApplicationState.InitialPage)
                {
                    case ApplicationState.StartPage.Translate:
                        NavigationService.Navigate(new Uri("/View/TranslatePage.xaml", UriKind.Relative));
                        break;
                    case ApplicationState.StartPage.History:
                        NavigationService.Navigate(new Uri("/View/HistoryPage.xaml?onSelect=translate", UriKind.Relative));
                        break;
                    case ApplicationState.StartPage.Phrase:
                        NavigationService.Navigate(new Uri("/View/PhrasesPage.xaml?onSelect=translate", UriKind.Relative));
                        break;
                }

                // The key is set after the switch, so it is recorded even when no redirect
                // happened.
                State["InitialPageShown"] = true;
            }

            if (ApplicationState.IsTrial())
            {
                TrialOveraly.Visibility = System.Windows.Visibility.Visible;
                // Refresh recomputes the remaining count from ApplicationState.TranslationsUsed
                // each time, so translations used on other pages show up on return.
                TrialOveraly.Refresh();
            }
        }

        void OnTranslate(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/TranslatePage.xaml", UriKind.Relative));
        }

        void OnPlay(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/PhrasesPage.xaml?onSelect=translate", UriKind.Relative));
        }

        void OnHistory(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/HistoryPage.xaml?onSelect=translate", UriKind.Relative));
        }

        void OnTileDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The handler expects a Grid as sender; any other sender gives null here.
            var tile = sender as Grid;

            var scale = new ScaleTransform();
            scale.ScaleX = 0.95;
            scale.ScaleY = 0.95;
            tile.RenderTransform = scale;
            // The origin (0.5, 0.5) is relative, so the 0.95 scale shrinks the tile by 5% about
            // its centre rather than toward its top-left corner.
            tile.RenderTransformOrigin = new Point(0.5, 0.5);
        }

        void OnTileUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var tile = sender as Grid;
            // Clearing the transform restores the tile to full size, whichever way the press
            // ended.
            tile.RenderTransform = null;
        }

        private void RateApplication_Click(object sender, EventArgs e)
        {
            Utilities.RateApplication();
        }

        private void ContactSupport_Click(object sender, EventArgs e)
        {
            Utilities.ContactSupport();
        }

        private void Buy_Click(object sender, EventArgs e)
        {
            Utilities.BuyApplication();
        }

        private void About_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/AboutPage.xaml", UriKind.Relative));
        }

        void OnSettings(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/View/SettingsPage.xaml", UriKind.Relative));
        }

        private void AboutSmall_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/AboutPage.xaml", UriKind.Relative));
        }
    }
}
