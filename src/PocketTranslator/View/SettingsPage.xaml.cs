/*
 * Lets the user pick which page opens at launch. On each navigation it checks the box matching
 * ApplicationState.InitialPage, and each Checked handler writes the chosen page back to that
 * property, which ApplicationState.Save later stores under "initialPage". In trial mode only the
 * Menu choice stays enabled and a trial message is shown, and tapping the text below opens the
 * marketplace page to buy the app. An About button leads to the about page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using FlurryWP7SDK;

namespace PocketTranslator.View
{
    public partial class SettingsPage : PhoneApplicationPage
    {
        public SettingsPage()
        {
            InitializeComponent();
            Api.LogEvent("SettingsPage");
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Disabling the controls does not reset InitialPage, so a stored non-Menu choice is
            // still checked below while greyed out.
            if (ApplicationState.IsTrial())
            {
                Translate.IsEnabled = false;
                History.IsEnabled = false;
                Phrases.IsEnabled = false;
                TrialMessage.Visibility = Visibility.Visible;
            }

            // update the check boxes
            switch (ApplicationState.InitialPage)
            {
                case ApplicationState.StartPage.Menu:
                    Menu.IsChecked = true;
                    break;
                case ApplicationState.StartPage.Translate:
                    Translate.IsChecked = true;
                    break;
                case ApplicationState.StartPage.History:
                    History.IsChecked = true;
                    break;
                case ApplicationState.StartPage.Phrase:
                    Phrases.IsChecked = true;
                    break;
            }
        }

        void Menu_Checked(object sender, RoutedEventArgs e)
        {
            ApplicationState.InitialPage = ApplicationState.StartPage.Menu;
        }

        void Translate_Checked(object sender, RoutedEventArgs e)
        {
            ApplicationState.InitialPage = ApplicationState.StartPage.Translate;
        }

        void History_Checked(object sender, RoutedEventArgs e)
        {
            ApplicationState.InitialPage = ApplicationState.StartPage.History;
        }

        void Phrases_Checked(object sender, RoutedEventArgs e)
        {
            ApplicationState.InitialPage = ApplicationState.StartPage.Phrase;
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/View/AboutPage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Sends the user to the app's marketplace detail page, using Constants.ProductId.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utilities.BuyApplication();
        }
    }
}
