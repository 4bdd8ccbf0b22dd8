/*
 * Shows one translation full screen, reading its text from application settings under the Tag key
 * rather than from navigation parameters. The key is public so that the page writing the text can
 * use the same one, and a placeholder is shown when it is absent.
 */
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;
using FlurryWP7SDK;

namespace PocketTranslator.View
{
    public partial class FullscreenViewPage : PhoneApplicationPage
    {
        public const string Tag = "FullScreenViewText";

        public FullscreenViewPage()
        {
            InitializeComponent();
            Api.LogEvent("FullscreenPage");
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            var isolatedStorage = IsolatedStorageSettings.ApplicationSettings;

            if(isolatedStorage.Contains(Tag))
            {
                // The as cast gives null when the stored value is not a string, which leaves the
                // text empty.
                Translation.Text = isolatedStorage[Tag] as string;
            }
            else
            {
                Translation.Text = "(nothing to show here)";
            }
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
        }
    }
}
