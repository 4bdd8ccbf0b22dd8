/*
 * Runs a phone app's main translation screen. The text box and the two language buttons are sent
 * through an ITranslateService, and the result is shown in a text block with optional noun, verb
 * and adjective sections. Page state lives in a TranslateModel and ApplicationState: OnNavigatedTo
 * restores it, or loads a phrase or history item that another page left in PhoneApplicationService
 * state, and OnNavigatedFrom writes it back. Service callbacks and speech events go through the
 * Dispatcher before they touch controls. Other handlers swap the languages, speak the translation,
 * share it by SMS, email or search, and open the language, phrase, history and fullscreen pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PocketTranslator.ViewModel;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using PocketTranslator;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TranslatorPro.Translator;

namespace PocketTranslator
{
    public partial class TranslatePage : PhoneApplicationPage
    {
        /// <summary>
        /// Holds the source text and the last TranslationResult, loaded by GetState and saved by
        /// SaveState. Most handlers read TranslationData from here instead of parsing the displayed
        /// text.
        /// </summary>
        private TranslateModel model;
        private ITranslateService translationClient;
        /// <summary>
        /// Speech is two steps: BeginSpeech starts the work, and the ReadyToSpeak event signals
        /// that Speak can be called.
        /// </summary>
        private SpeechClient speech;

        #region Constructor

        public TranslatePage()
        {
            InitializeComponent();

            // Logs an analytics event each time a page instance is built.
            FlurryWP7SDK.Api.LogEvent("TranslatePage");

            this.model = new TranslateModel();
            this.translationClient = new GoogleTranslateService("YOUR_GOOGLE_API_KEY");
            this.speech = new SpeechClient();
            // Subscribed once per page instance, so each ReadyToSpeak runs speech_ReadyToSpeak
            // once.
            this.speech.ReadyToSpeak += speech_ReadyToSpeak;
        }

        #endregion

        #region Navigation operations

        /// <summary>
        /// Rerieve state and display data
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Runs first so that model.Text and model.TranslationData are loaded before the
            // default branch reads them.
            model.GetState();

            // from saved phrases
            if (PhoneApplicationService.Current.State.ContainsKey("phrase"))
            {
                // A phrase always comes in with English as the source language, and it is
                // translated straight away instead of showing a stored result.
                var phrase = (Phrase)PhoneApplicationService.Current.State["phrase"];

                if (phrase != null)
                {
                    toTranslate.Text = phrase.Text;
                    translated.Text = string.Empty;
                    fromLanguage.Content = "English";
                    toLanguage.Content = ApplicationState.To;
                    // Resets the model before Translate, so a stale result is not kept if the
                    // request fails.
                    model.TranslationData = new TranslationResult();
                    Translate();
                }

                // The key is removed even when its value is null, so the phrase is not applied
                // again on a later return to this page.
                PhoneApplicationService.Current.State.Remove("phrase");
            }
            // from history
            else if (PhoneApplicationService.Current.State.ContainsKey("historyItem"))
            {
                var historyItem = (History.Item)PhoneApplicationService.Current.State["historyItem"];

                if (historyItem != null)
                {
                    toTranslate.Text = historyItem.Text;
                    // A history item already carries its translation, so it is shown without
                    // calling the service.
                    DisplayTranslation(historyItem.Translation);
                    model.TranslationData = historyItem.Translation;
                    fromLanguage.Content = historyItem.From;
                    toLanguage.Content = historyItem.To;
                }

                // Consumed like the phrase key, so going back to the page does not reload the same
                // item.
                PhoneApplicationService.Current.State.Remove("historyItem");
            }
            // otherwise
            else
            {
                toTranslate.Text = model.Text;
                DisplayTranslation(model.TranslationData);
                fromLanguage.Content = ApplicationState.From;
                toLanguage.Content = ApplicationState.To;                
            }

            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // Hides the share overlay, so it is closed when the user comes back to the page.
            UseTranslationScreen.Visibility = Visibility.Collapsed;

            model.Text = toTranslate.Text;
            // The button contents are cast with as, so non-string content is stored as null.
            ApplicationState.From = fromLanguage.Content as string;
            ApplicationState.To = toLanguage.Content as string;
            model.SaveState();
        }

        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            SupportLandscapeMode(e.Orientation);
        }

        // Hide the titlebar when in landscape mode
        private void SupportLandscapeMode(PageOrientation orientation)
        {
            // Any of the three landscape values hides the title bar; every other orientation shows
            // it.
            if ((orientation == PageOrientation.Landscape) || 
                (orientation == PageOrientation.LandscapeLeft) || 
                (orientation == PageOrientation.LandscapeRight))
            {
                TitlePanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                TitlePanel.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Translation

        private void OnTranslate(object sender, EventArgs e)
        {
            // Takes focus off the text box before the request, so toTranslate_LostFocus clears its
            // selection.
            Focus();
            Translate();
        }

        private void Translate()
        {
            // When the model reports trial mode, no request is made; OK on the prompt starts the
            // purchase flow and Cancel does nothing.
            if (model.IsTrial)
            {
                MessageBoxResult result = MessageBox.Show("You have now exceeded the number of translations allowed in the trial version. To continue using Pocket Translator please purchase the full version.\n\nBuy now?", "Trial expired", MessageBoxButton.OKCancel);

                if (result == MessageBoxResult.OK)
                    Utilities.BuyApplication();
            }
            else
            {
                if (!string.IsNullOrEmpty(toTranslate.Text))
                {
                    // The progress indicator stays visible until OnTranslationFinished or
                    // ShowErrorMessage hides it.
                    translationProgress.Visibility = Visibility.Visible;
                    // The service gets language codes, which Utilities.GetLanguageCode derives
                    // from the display names on the buttons.
                    Translate(toTranslate.Text, Utilities.GetLanguageCode(fromLanguage.Content as string),
                        Utilities.GetLanguageCode(toLanguage.Content as string));
                }
                else
                {
                    //Clear translation
                    toTranslate.Text = string.Empty;
                    // With no input, the output and the stored result are cleared instead of
                    // calling the service.
                    translated.Text = string.Empty;
                    model.TranslationData = new TranslationResult();
                }
            }
        }

        /// <summary>
        /// Check if there is only one word in the text
        /// </summary>
        /// <param name="text">Text to split to words</param>
        /// <returns>True if the text is only one word</returns>
        private bool IsSingleWord(string text)
        {
            return text.Split(' ', '.', ',', '!', '?').Count() == 1;
        }

        private void Translate(string text, string from, string to)
        {
            // The outer catch handles an exception thrown while starting the request. The inner
            // catch handles one thrown while reading the completed result. Both end in
            // ShowErrorMessage.
            try
            {
                translationClient.TranslateAsync(from, to, text,  (object s, TranslationCompletedEventArgs e) =>
                {
                    try
                    {
                        // Success needs both no Error and a non-null Translation; any other
                        // outcome shows the error message.
                        if (e.Error == null && e.Translation != null)
                        {
                            // Copies the four fields into a new TranslationResult, so the model
                            // holds its own object and not the service's result.
                            model.TranslationData = new TranslationResult()
                            {
                                Translation = e.Translation.Translation,
                                Adjective = e.Translation.Adjective,
                                Noun = e.Translation.Noun,
                                Verb = e.Translation.Verb
                            };

                            // The controls are only updated inside this Dispatcher call, after the
                            // model has already been set.
                            this.Dispatcher.BeginInvoke(() =>
                            {
                                OnTranslationFinished();
                            });
                        }
                        else
                        {
                            ShowErrorMessage();
                        }
                    }
                    catch
                    {
                        ShowErrorMessage();
                    }
                });
            }
            catch
            {
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Event ocured when the translation is finished
        /// </summary>
        private void OnTranslationFinished()
        {
            DisplayTranslation(model.TranslationData);
            translationProgress.Visibility = Visibility.Collapsed;
            // Counts only finished translations; failed requests never reach this method.
            ApplicationState.TranslationsUsed++;

            // Each completed translation adds one entry, and the history keeps at most
            // MaximumHistoryItems of them.
            ApplicationState.History.Add(new History.Item
                {
                    From = fromLanguage.Content as string, 
                    To = toLanguage.Content as string, 
                    Text = toTranslate.Text,
                    Translation = model.TranslationData
                }, Constants.MaximumHistoryItems);
        }

        /// <summary>
        /// Show a error message
        /// </summary>
        private void ShowErrorMessage()
        {
            // Dispatched so that the method can be called from the service callback as well as the
            // UI thread.
            this.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show("Translation service unavailable. Please try again later.");
                translationProgress.Visibility = Visibility.Collapsed;
            });
        }

        /// <summary>
        /// Display a translation to the text box
        /// </summary>
        /// <param name="translation">Translate word data</param>
        private void DisplayTranslation(TranslationResult translation)
        {
            // Clears both Text and Inlines so that no earlier content or sections remain before
            // the new ones are added.
            translated.Text = string.Empty;
            translated.Inlines.Clear();
            // The main translation comes first. Each non-empty list then adds a blank line, an
            // italic label and its items joined by commas. For example, "casa" with nouns house
            // and home shows "casa", a blank line, then "noun: house, home".
            translated.Inlines.Add(translation.Translation);

            // Reads Count straight away, so the result and its Noun, Verb and Adjective lists must
            // not be null here.
            if (translation.Noun.Count > 0)
            {
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new Run() { Text = "noun: ", FontStyle = FontStyles.Italic });
                translated.Inlines.Add(string.Join(", ", translation.Noun.ToArray()));
            }

            if (translation.Verb.Count > 0)
            {
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new Run() { Text = "verb: ", FontStyle = FontStyles.Italic });
                translated.Inlines.Add(string.Join(", ", translation.Verb.ToArray()));
            }

            if (translation.Adjective.Count > 0)
            {
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new LineBreak());
                translated.Inlines.Add(new Run() { Text = "adjective: ", FontStyle = FontStyles.Italic });
                translated.Inlines.Add(string.Join(", ", translation.Adjective.ToArray()));
            }
        }

        private void OnHistory(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/HistoryPage.xaml?onSelect=back", UriKind.Relative));
        }

        private void OnSwap(object sender, EventArgs e)
        {
            // The language buttons are always swapped. What happens to the texts depends on which
            // branch below applies.
            SwapButtonContents(fromLanguage, toLanguage);

            if (model.IsSentenceTranslated())
            {
                // Sentence case: the displayed texts swap places, and the old source text becomes
                // the stored translation.
                string swap = toTranslate.Text;
                toTranslate.Text = translated.Text;
                translated.Text = swap;

                model.TranslationData = new TranslationResult();
                model.TranslationData.Translation = translated.Text;
            }
            else if (model.TranslationData != null &&
                     !string.IsNullOrEmpty(model.TranslationData.Translation))
            {
                // Here the source box takes TranslationData.Translation and not translated.Text,
                // so the noun, verb and adjective sections are not copied. Inlines are cleared
                // first so only the old source text is shown.
                translated.Inlines.Clear();
                translated.Text = toTranslate.Text;
                toTranslate.Text = model.TranslationData.Translation;

                model.TranslationData = new TranslationResult();
                model.TranslationData.Translation = translated.Text;
            }
            else
            {
                // With no translation to swap, both sides and the stored result are cleared.
                toTranslate.Text = string.Empty;
                translated.Text = string.Empty;
                translated.Inlines.Clear();
                model.TranslationData = new TranslationResult();
            }
        }

        private void SwapButtonContents(Button first, Button second)
        {
            // Content that is not a string becomes null on the other button.
            var temp = first.Content as string;
            first.Content = second.Content as string;
            second.Content = temp;
        }

        #endregion

        #region TextBoxEvents

        private void toTranslate_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting everything on focus lets new typing replace the old text.
            toTranslate.SelectAll();
        }

        private void toTranslate_LostFocus(object sender, RoutedEventArgs e)
        {
            toTranslate.Select(0, 0);
        }

        #endregion

        #region Text to speach

        private void Pronounce_Click(object sender, EventArgs e)
        {
            // Support is checked for the target language only; an unsupported one shows a message
            // and nothing is spoken.
            if (SpeechClient.IsLanguageSupported(Utilities.GetLanguageCode(toLanguage.Content as string)) == false)
            {
                MessageBox.Show("Speech for " + toLanguage.Content + " is not supported.");             
            }
            else if (!string.IsNullOrEmpty(model.TranslationData.Translation))
            {
                // Progress stays visible until speech_ReadyToSpeak hides it.
                translationProgress.Visibility = Visibility.Visible;   
                speech.BeginSpeech(model.TranslationData.Translation, 
                    Utilities.GetLanguageCode(fromLanguage.Content as string),
                    Utilities.GetLanguageCode(toLanguage.Content as string));
            }
        }

        private void speech_ReadyToSpeak(object sender, EventArgs e)
        {
            // The event may not come on the UI thread, so hiding progress and calling Speak go
            // through the Dispatcher.
            this.Dispatcher.BeginInvoke(() =>
            {
                translationProgress.Visibility = Visibility.Collapsed;
                speech.Speak();
            });
        }

        #endregion

        #region Navigations events

        private void fromLanguage_Click(object sender, RoutedEventArgs e)
        {
            // The query has a from or to flag and the current language name in lang.
            NavigationService.Navigate(new Uri("/View/LanguagePage.xaml?from&lang=" + fromLanguage.Content, UriKind.Relative));
        }

        private void toLanguage_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/LanguagePage.xaml?to&lang=" + toLanguage.Content, UriKind.Relative));
        }

        private void Phrases_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/PhrasesPage.xaml?onSelect=back", UriKind.Relative));
        }

        #endregion

        #region Use translation events

        private void UseTranslation_Click(object sender, EventArgs e)
        {
            // Moves focus off the text box before showing the overlay.
            Focus();
            UseTranslationScreen.Visibility = Visibility.Visible;
        }

        private void Sms_Click(object sender, RoutedEventArgs e)
        {
            UseTranslationScreen.Visibility = Visibility.Collapsed;

            // SMS and email send translated.Text, the whole displayed text; search uses only the
            // stored main translation.
            if (string.IsNullOrEmpty(translated.Text) == false)
            {
                Microsoft.Phone.Tasks.SmsComposeTask composeMessageTask = new Microsoft.Phone.Tasks.SmsComposeTask();
                composeMessageTask.Body = translated.Text;
                composeMessageTask.Show();
            }
            else
            {
                MessageBox.Show("Please translate something before sending a message.");
            }
        }

        private void Email_Click(object sender, RoutedEventArgs e)
        {
            UseTranslationScreen.Visibility = Visibility.Collapsed;


            if (string.IsNullOrEmpty(translated.Text) == false)
            {
                Microsoft.Phone.Tasks.EmailComposeTask emailComposeTask = new Microsoft.Phone.Tasks.EmailComposeTask();
                emailComposeTask.Body = translated.Text;
                emailComposeTask.Show();
            }
            else
            {
                MessageBox.Show("Please translate something before sending a message.");
            }
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            UseTranslationScreen.Visibility = Visibility.Collapsed;

            if (string.IsNullOrEmpty(model.TranslationData.Translation) == false)
            {
                Microsoft.Phone.Tasks.SearchTask searchTask = new Microsoft.Phone.Tasks.SearchTask();
                searchTask.SearchQuery = model.TranslationData.Translation;
                searchTask.Show();
            }
            else
            {
                MessageBox.Show("Please translate something before searching.");
            }
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            if (UseTranslationScreen.Visibility == Visibility.Visible)
            {
                UseTranslationScreen.Visibility = Visibility.Collapsed;
                // While the overlay is open, Back only closes it and the navigation is cancelled.
                e.Cancel = true;
            }

            base.OnBackKeyPress(e);
        }

        #endregion

        #region Fullscreen

        private void Fullscreen_Click(object sender, EventArgs e)
        {
            // Unlike Search_Click, this checks TranslationData for null before reading it.
            if (model.TranslationData == null || string.IsNullOrEmpty(model.TranslationData.Translation))
            {
                MessageBox.Show("Please translate something before going to full screen mode.");
            }
            else
            {
                // The text goes to the next page through application settings under this key, not
                // in the query string.
                IsolatedStorageSettings.ApplicationSettings["FullScreenViewText"] = model.TranslationData.Translation;
                NavigationService.Navigate(new Uri("/View/FullscreenViewPage.xaml", UriKind.Relative));
            }
        }

        #endregion
    }
}
