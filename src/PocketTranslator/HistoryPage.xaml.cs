/*
 * Shows the saved translation history newest-first and lets the user reopen an entry. When an
 * entry is picked, it is put in the phone application state under "historyItem", and the page then
 * either goes back or opens the translate page, depending on the "onSelect" query value read on
 * arrival. While the list's source is being replaced, isLoading is set so that selection events
 * raised by the rebinding are ignored.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Phone.Controls;
using FlurryWP7SDK;
using Microsoft.Phone.Shell;

namespace PocketTranslator
{
    public partial class HistoryPage : PhoneApplicationPage
    {
        private String onSelectAction;
        private bool isLoading = false;

        public HistoryPage()
        {
            InitializeComponent();

            Api.LogEvent("HistoryPage");
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            isLoading = true;

            // History.Add appends new entries at the end, so reversing the list puts the newest
            // entry at the top.
            history.ItemsSource = Enumerable.Reverse(ApplicationState.History);

            // Navigation to this page must carry an onSelect value; history_SelectionChanged
            // compares it with "back".
            onSelectAction = NavigationContext.QueryString["onSelect"];

            base.OnNavigatedTo(e);

            isLoading = false;
        }

        protected override void OnOrientationChanged(Microsoft.Phone.Controls.OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
        }

        private void ClearHisotry_Click(object sender, EventArgs e)
        {
            isLoading = true;

            // A fresh empty History replaces the shared one, and the list is rebound so the
            // cleared state shows at once.
            ApplicationState.History = new History();
            history.ItemsSource = Enumerable.Reverse(ApplicationState.History);

            isLoading = false;
        }

        private void history_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (isLoading) return;

            // The as cast yields null when the selection is cleared, and that null is still stored
            // below.
            History.Item item = (history.SelectedItem as History.Item);

            PhoneApplicationService.Current.State["historyItem"] = item;

            // "back" returns to the previous page with the item left in state; any other value
            // opens the translate page instead.
            if (onSelectAction.Equals("back"))
            {
                NavigationService.GoBack();
            }
            else
            {
                NavigationService.Navigate(new Uri("/View/TranslatePage.xaml", UriKind.Relative));
            }
        }
    }
}
