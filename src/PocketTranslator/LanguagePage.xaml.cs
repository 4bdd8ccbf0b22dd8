/*
 * Lets the user pick a source or target language from Language.TranslatableList. The presence of a
 * "from" query key means the source side is being edited; otherwise the target side is. The "lang"
 * value preselects the current language. Picking a language goes straight back, and
 * OnNavigatingFrom then writes the selection into ApplicationState.From or ApplicationState.To.
 */
using System;
using System.Linq;
using System.Windows;
using TranslatorPro.Translator;
using Microsoft.Phone.Controls;
using FlurryWP7SDK;

namespace PocketTranslator
{
    public partial class LanguagePage : PhoneApplicationPage
    {
        private string direction;

        public LanguagePage()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(LanguagePage_Loaded);

            Api.LogEvent("LanguagePage");
        }

        private void LanguagePage_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the presence of the key matters here, not its value.
            if (NavigationContext.QueryString.ContainsKey("from"))
            {
                PageTitle.Text = "translate from";
                direction = "from";
            }
            else
            {
                PageTitle.Text = "translate to";
                direction = "to";
            }

            languages.ItemsSource = Language.TranslatableList;

            // Layout is updated before SelectLanguage runs, so the list holds its items when the
            // index is set and scrolled to.
            languages.UpdateLayout();

            this.SelectLanguage(NavigationContext.QueryString["lang"]);

            // The handler is attached after the preselection, so setting SelectedIndex in
            // SelectLanguage does not trigger an immediate GoBack.
            languages.SelectionChanged += OnLanguageChanged;
        }

        private void AddLanguages()
        {
            var translatableList = Language.TranslatableList;
            for (var i = 0; i < translatableList.Count; i++)
            {
                languages.Items.Add(translatableList.ElementAt(i));
            }
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Items are matched by their ToString text, and the first match wins. If nothing matches,
        /// the list stays unselected and nothing is saved on leaving.
        /// </summary>
        private void SelectLanguage(String language)
        {
            for (int i = 0; i < languages.Items.Count; i++)
            {
                if (languages.Items[i].ToString().Equals(language))
                {
                    languages.SelectedIndex = i;
                    languages.ScrollIntoView(languages.Items[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// This runs on every departure, including the hardware back button. Leaving without a new
        /// choice writes back the preselected language, so the stored value is unchanged.
        /// </summary>
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            SaveSettings();
            base.OnNavigatingFrom(e);
        }

        private void SaveSettings()
        {
            // With no selection, neither ApplicationState.From nor ApplicationState.To is touched.
            if (languages.SelectedItem != null)
            {
                if (direction == "from")
                {
                    ApplicationState.From = languages.SelectedItem.ToString();
                }
                else if (direction == "to")
                {
                    ApplicationState.To = languages.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Choosing a language leaves the page; OnNavigatingFrom then saves the choice.
        /// </summary>
        private void OnLanguageChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            NavigationService.GoBack();
        }

        protected override void OnOrientationChanged(Microsoft.Phone.Controls.OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
        }
    }
}
