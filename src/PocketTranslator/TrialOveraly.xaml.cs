using System.Windows;
using Microsoft.Phone.Controls;

namespace PocketTranslator
{
    /// <summary>
    /// A general information overlay shown on top of controls.
    /// </summary>
    public partial class TrialOveraly
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrialOveraly"/> class.
        /// </summary>
        public TrialOveraly()
        {
            InitializeComponent();
            // Fills the text at construction, before the page makes its own Refresh call.
            Refresh();
        }

        /// <summary>
        /// refresh
        /// </summary>
        public void Refresh()
        {
            // The trial allows a fixed 10 translations. For example, 3 used gives 7 left. Nothing
            // clamps the value, so a count above 10 shows a negative number.
            int left = 10 - ApplicationState.TranslationsUsed;

            TranslationsLeft.Text = "Translations left: " + left;
        }

        void Buy_Click(object sender, RoutedEventArgs e)
        {
            Utilities.BuyApplication();
        }

        void Continue_Click(object sender, RoutedEventArgs e)
        {
            // This only hides the overlay. MainPage makes it visible again on every later
            // navigation while in trial mode.
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
