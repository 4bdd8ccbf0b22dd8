/*
 * Lists the stored phrases and hands the picked one to another page through
 * PhoneApplicationService state under the key "phrase". On navigation the page records the
 * onSelect query value and clears the selection. The first layout pass after that fills the list
 * once on the dispatcher. A pick then either goes back, when onSelect is "back", or opens the
 * translate page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using FlurryWP7SDK;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PocketTranslator
{
    public partial class PhrasesPage
    {
        private bool _onNavigatedToCalled;
        private string onSelectAction;
        private bool isLoading;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhrasesPage"/> class.
        /// </summary>
        public PhrasesPage()
        {
            InitializeComponent();

            LayoutUpdated += PhrasesPage_LayoutUpdated;

            Api.LogEvent("PhrasesPage");
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            isLoading = true;
            _onNavigatedToCalled = true;

            // The QueryString indexer throws if onSelect is missing, so every caller must pass it;
            // MainPage always passes onSelect=translate.
            onSelectAction = NavigationContext.QueryString["onSelect"];

            // Coming back from the translate page, the last pick is cleared so that the same
            // phrase can be picked again.
            _phrasesListbox.SelectedIndex = -1;

            // isLoading is true while the selection is reset, so the SelectionChanged that
            // SelectedIndex = -1 raises returns early instead of storing null and navigating.
            isLoading = false;
        }

        void PhrasesPage_LayoutUpdated(object sender, EventArgs e)
        {
            if (_onNavigatedToCalled)
            {
                // The handler unsubscribes itself, so the list source is set only once per page
                // instance; BeginInvoke runs the load after the current layout pass ends.
                LayoutUpdated -= PhrasesPage_LayoutUpdated;
                Dispatcher.BeginInvoke(() =>
                {
                    IndicateVisiblePhrases();
                });
            }
        }

        private void IndicateVisiblePhrases()
        {
            // The query is deferred, so the ListBox enumerates ApplicationState.Phrases.Items when
            // it reads the source.
            _phrasesListbox.ItemsSource = from Phrase phrase in ApplicationState.Phrases.Items
                                          select phrase;

        }

        void OnPhrasesListboxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            var selected = _phrasesListbox.SelectedItem as Phrase;
            PhoneApplicationService.Current.State["phrase"] = selected;

            // Any onSelect value other than "back" navigates forward to the translate page.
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
