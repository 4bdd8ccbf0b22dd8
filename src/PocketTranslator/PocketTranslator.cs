/*
 * Binds the XAML of the app, its pages and the trial overlay to their partial classes. Each
 * InitializeComponent loads its markup from a component URI in this assembly, then looks up each
 * named element with FindName and casts it into an internal field. Code-behind files reach
 * controls through these fields, so each constructor must call InitializeComponent before any
 * field is touched. A name missing from the markup leaves its field null, and a control of another
 * type makes the cast throw.
 */
namespace PocketTranslator {
    
    /// <summary>
    /// A general information overlay shown on top of controls.
    /// </summary>
    public partial class TrialOveraly : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// TranslationsLeft name.
        /// </summary>
        internal System.Windows.Controls.TextBlock TranslationsLeft;
        
        /// <summary>
        /// Buy name.
        /// </summary>
        internal System.Windows.Controls.Button Buy;
        
        /// <summary>
        /// Continue name.
        /// </summary>
        internal System.Windows.Controls.Button Continue;
        
        /// <summary>
        /// The flag is set before LoadComponent runs, so a second call returns at once and a load
        /// that throws is not tried again. The TrialOveraly constructor calls Refresh right after
        /// InitializeComponent, and Refresh writes TranslationsLeft.Text, so the lookup of
        /// TranslationsLeft below must succeed or the constructor fails.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/TrialOveraly.xaml", System.UriKind.Relative));
            this.TranslationsLeft = ((System.Windows.Controls.TextBlock)(this.FindName("TranslationsLeft")));
            this.Buy = ((System.Windows.Controls.Button)(this.FindName("Buy")));
            this.Continue = ((System.Windows.Controls.Button)(this.FindName("Continue")));
        }
    }
    
    /// <summary>
    /// Application main page.
    /// </summary>
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;
        
        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;
        
        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;
        
        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;
        
        /// <summary>
        /// PageTitle2 name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle2;
        
        /// <summary>
        /// ContentPanel name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentPanel;
        
        /// <summary>
        /// AboutSmall name.
        /// </summary>
        internal System.Windows.Controls.HyperlinkButton AboutSmall;
        
        /// <summary>
        /// TrialOveraly name.
        /// </summary>
        internal TrialOveraly TrialOveraly;
        
        /// <summary>
        /// RateApplication name.
        /// </summary>
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem RateApplication;
        
        /// <summary>
        /// ContactSupport name.
        /// </summary>
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem ContactSupport;
        
        /// <summary>
        /// About name.
        /// </summary>
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem About;
        
        /// <summary>
        /// Buy name.
        /// </summary>
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem Buy;
        
        /// <summary>
        /// Guards MainPage.InitializeComponent in the same way. The TrialOveraly element is bound
        /// to a field of the overlay class itself, and MainPage.OnNavigatedTo sets its Visibility
        /// and calls Refresh on it, so both the element name and its type in MainPage.xaml have to
        /// match. OnNavigatedTo edits ApplicationBar.MenuItems by position rather than through the
        /// four menu-item fields bound here.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.PageTitle2 = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle2")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.AboutSmall = ((System.Windows.Controls.HyperlinkButton)(this.FindName("AboutSmall")));
            this.TrialOveraly = ((TrialOveraly)(this.FindName("TrialOveraly")));
            this.RateApplication = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("RateApplication")));
            this.ContactSupport = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("ContactSupport")));
            this.About = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("About")));
            this.Buy = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("Buy")));
        }
    }
}

namespace PocketTranslator {

    public partial class PhrasesPage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;

        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;

        /// <summary>
        /// ContentGrid name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentGrid;

        /// <summary>
        /// _phrasesListbox name.
        /// </summary>
        internal System.Windows.Controls.ListBox _phrasesListbox;

        /// <summary>
        /// PhrasesPage code works on _phrasesListbox alone: it sets ItemsSource and SelectedIndex
        /// and reads SelectedItem. OnNavigatedTo sets SelectedIndex on every visit, so renaming the
        /// list element in PhrasesPage.xaml would leave this field null and make each navigation to
        /// the page throw.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/PhrasesPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentGrid = ((System.Windows.Controls.Grid)(this.FindName("ContentGrid")));
            this._phrasesListbox = ((System.Windows.Controls.ListBox)(this.FindName("_phrasesListbox")));
        }
    }
}

namespace PocketTranslator {

    public partial class AboutPage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;

        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;

        /// <summary>
        /// ContentPanel name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentPanel;

        /// <summary>
        /// Rate name.
        /// </summary>
        internal System.Windows.Controls.Button Rate;

        /// <summary>
        /// Twitter name.
        /// </summary>
        internal System.Windows.Controls.Button Twitter;

        /// <summary>
        /// Facebook name.
        /// </summary>
        internal System.Windows.Controls.Button Facebook;

        /// <summary>
        /// Contact name.
        /// </summary>
        internal System.Windows.Controls.Button Contact;

        /// <summary>
        /// The component path lies under View, which matches the /View/AboutPage.xaml address
        /// MainPage navigates to, even though the class is declared in the root namespace. Page
        /// navigation resolves the XAML file path, not the class namespace, so moving the file
        /// would break those navigations.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/AboutPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.Rate = ((System.Windows.Controls.Button)(this.FindName("Rate")));
            this.Twitter = ((System.Windows.Controls.Button)(this.FindName("Twitter")));
            this.Facebook = ((System.Windows.Controls.Button)(this.FindName("Facebook")));
            this.Contact = ((System.Windows.Controls.Button)(this.FindName("Contact")));
        }
    }
}

namespace PocketTranslator {

    /// <summary>
    /// Provides application specific behavior.
    /// </summary>
    public partial class App : System.Windows.Application {

        /// <summary>
        /// App.xaml names no elements, so this method only loads the markup. The App constructor
        /// calls it before InitializePhoneApplication, so App.xaml is loaded before the RootFrame
        /// is created and before any page is shown.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/App.xaml", System.UriKind.Relative));
        }
    }
}

namespace PocketTranslator {

    public partial class TranslatePage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// toTranslate name.
        /// </summary>
        internal System.Windows.Controls.TextBox toTranslate;

        /// <summary>
        /// translated name.
        /// </summary>
        internal System.Windows.Controls.TextBlock translated;

        /// <summary>
        /// fromLanguage name.
        /// </summary>
        internal System.Windows.Controls.Button fromLanguage;

        /// <summary>
        /// toLanguage name.
        /// </summary>
        internal System.Windows.Controls.Button toLanguage;

        /// <summary>
        /// translationProgress name.
        /// </summary>
        internal System.Windows.Controls.ProgressBar translationProgress;

        /// <summary>
        /// UseTranslationScreen name.
        /// </summary>
        internal System.Windows.Controls.Grid UseTranslationScreen;

        /// <summary>
        /// Unlike the other pages bound here, TranslatePage gets no LayoutRoot, PoweredBy or
        /// PageTitle field, so its code can reach only the seven controls listed. MainPage and
        /// PhrasesPage both navigate to /View/TranslatePage.xaml, and that path loads this markup.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/TranslatePage.xaml", System.UriKind.Relative));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.toTranslate = ((System.Windows.Controls.TextBox)(this.FindName("toTranslate")));
            this.translated = ((System.Windows.Controls.TextBlock)(this.FindName("translated")));
            this.fromLanguage = ((System.Windows.Controls.Button)(this.FindName("fromLanguage")));
            this.toLanguage = ((System.Windows.Controls.Button)(this.FindName("toLanguage")));
            this.translationProgress = ((System.Windows.Controls.ProgressBar)(this.FindName("translationProgress")));
            this.UseTranslationScreen = ((System.Windows.Controls.Grid)(this.FindName("UseTranslationScreen")));
        }
    }
}

namespace PocketTranslator {

    public partial class HistoryPage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;

        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;

        /// <summary>
        /// ContentPanel name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentPanel;

        /// <summary>
        /// history name.
        /// </summary>
        internal System.Windows.Controls.ListBox history;

        /// <summary>
        /// ClearHistory name.
        /// </summary>
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem ClearHistory;

        /// <summary>
        /// MainPage opens this page with onSelect=translate in the query string. The history list
        /// and the ClearHistory menu item are bound to fields here, and they stay null if their
        /// names in HistoryPage.xaml change.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/HistoryPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.history = ((System.Windows.Controls.ListBox)(this.FindName("history")));
            this.ClearHistory = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("ClearHistory")));
        }
    }
}

namespace PocketTranslator {

    public partial class LanguagePage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;

        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;

        /// <summary>
        /// ContentPanel name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentPanel;

        /// <summary>
        /// languages name.
        /// </summary>
        internal System.Windows.Controls.ListBox languages;

        /// <summary>
        /// Loads LanguagePage.xaml and binds its languages list. The guard flag makes repeated
        /// calls harmless, so a constructor can call this method without checking whether the
        /// markup is already loaded.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/LanguagePage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.languages = ((System.Windows.Controls.ListBox)(this.FindName("languages")));
        }
    }
}

namespace PocketTranslator.View {

    public partial class SettingsPage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// TitlePanel name.
        /// </summary>
        internal System.Windows.Controls.StackPanel TitlePanel;

        /// <summary>
        /// PoweredBy name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PoweredBy;

        /// <summary>
        /// PageTitle name.
        /// </summary>
        internal System.Windows.Controls.TextBlock PageTitle;

        /// <summary>
        /// ContentPanel name.
        /// </summary>
        internal System.Windows.Controls.Grid ContentPanel;

        /// <summary>
        /// Menu name.
        /// </summary>
        internal System.Windows.Controls.RadioButton Menu;

        /// <summary>
        /// Translate name.
        /// </summary>
        internal System.Windows.Controls.RadioButton Translate;

        /// <summary>
        /// History name.
        /// </summary>
        internal System.Windows.Controls.RadioButton History;

        /// <summary>
        /// Phrases name.
        /// </summary>
        internal System.Windows.Controls.RadioButton Phrases;

        /// <summary>
        /// About name.
        /// </summary>
        internal System.Windows.Controls.Button About;

        /// <summary>
        /// TrialMessage name.
        /// </summary>
        internal System.Windows.Controls.TextBlock TrialMessage;

        /// <summary>
        /// SettingsPage is declared in the PocketTranslator.View namespace, unlike most pages here.
        /// MainPage reaches it through the /View/SettingsPage.xaml path, which this component URI
        /// matches, so the namespace has no effect on navigation. Its four radio buttons and the
        /// TrialMessage text are bound below.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/SettingsPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.PoweredBy = ((System.Windows.Controls.TextBlock)(this.FindName("PoweredBy")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.Menu = ((System.Windows.Controls.RadioButton)(this.FindName("Menu")));
            this.Translate = ((System.Windows.Controls.RadioButton)(this.FindName("Translate")));
            this.History = ((System.Windows.Controls.RadioButton)(this.FindName("History")));
            this.Phrases = ((System.Windows.Controls.RadioButton)(this.FindName("Phrases")));
            this.About = ((System.Windows.Controls.Button)(this.FindName("About")));
            this.TrialMessage = ((System.Windows.Controls.TextBlock)(this.FindName("TrialMessage")));
        }
    }
}

namespace PocketTranslator.View {

    public partial class FullscreenViewPage : Microsoft.Phone.Controls.PhoneApplicationPage {

        /// <summary>
        /// LayoutRoot name.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// Translation name.
        /// </summary>
        internal System.Windows.Controls.TextBlock Translation;

        /// <summary>
        /// Only two elements are named in FullscreenViewPage.xaml. Translation is a TextBlock, so
        /// code that shows a result on this page sets its Text property.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PocketTranslator;component/View/FullscreenViewPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.Translation = ((System.Windows.Controls.TextBlock)(this.FindName("Translation")));
        }
    }
}
