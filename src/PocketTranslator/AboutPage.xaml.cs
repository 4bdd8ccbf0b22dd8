/*
 * Code-behind for the about page: the constructor loads the layout and logs an event named after
 * the page through the FlurryWP7SDK Api, and each button handler either opens the phone's web
 * browser on a fixed address or passes the tap to the shared Utilities helpers for contacting
 * support or rating.
 */
using System;
using System.Windows;
using FlurryWP7SDK;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace PocketTranslator
{
    public partial class AboutPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutPage"/> class.
        /// </summary>
        public AboutPage()
        {
            InitializeComponent();

            Api.LogEvent("AboutPage");
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }

        private void Twitter_Click(object sender, RoutedEventArgs e)
        {
            // A new WebBrowserTask is built on every tap, and Show hands control to the browser
            // outside the app.
            var task = new WebBrowserTask();
            task.Uri = new Uri("http://social.example/sample-developer");
            task.Show();
        }

        private void Facebook_Click(object sender, RoutedEventArgs e)
        {
            var task = new WebBrowserTask();
            task.Uri = new Uri("http://social.example/pages/sample-app-page");
            task.Show();
        }

        private void Contact_Click(object sender, RoutedEventArgs e)
        {
            Utilities.ContactSupport();
        }

        private void Rate_Click(object sender, RoutedEventArgs e)
        {
            Utilities.RateApplication();
        }
    }
}
