// Stand-in of the phone itself: it launches the app, passes on a user's taps, typing, picks, Back
// and rotation, shows the visible page as text, and keeps the log of what the app asked of the
// phone (tasks, message boxes, sounds, analytics). Its shell reads those as commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace WindowsPhone
{
    public sealed class Phone
    {
        static readonly List<string> log = new List<string>();

        readonly int logStart = log.Count;
        PhoneApplicationFrame frame;

        internal static void Write(string line)
        {
            lock (log)
            {
                log.Add(line);
            }
        }

        /// <summary>
        /// What the app asked of the phone since this phone was made.
        /// </summary>
        public IReadOnlyList<string> Log
        {
            get { lock (log) return log.Skip(logStart).ToList(); }
        }

        /// <summary>
        /// The page on the screen; null once the app has closed.
        /// </summary>
        public PhoneApplicationPage Page
        {
            get { return frame?.Content as PhoneApplicationPage; }
        }

        /// <summary>
        /// Starts the app as after a restart of the phone: settings read back from their file,
        /// Launching raised, then the start page shown.
        /// </summary>
        public void Launch(Application app, string startUri)
        {
            Dispatcher.Ui.Clear();
            IsolatedStorageSettings.ApplicationSettings.Reload();
            frame = PhoneApplicationFrame.Current;
            Do(() =>
            {
                PhoneApplicationService.Current.RaiseLaunching();
                frame.Navigate(new Uri(startUri, UriKind.Relative));
            });
        }

        /// <summary>
        /// Runs the app's work until it is idle. An exception the app leaves unhandled ends it at
        /// once, with no Closing.
        /// </summary>
        public void RunUntilIdle()
        {
            try
            {
                Dispatcher.Ui.RunUntilIdle();
            }
            catch (Exception)
            {
                Dispatcher.Ui.Clear();
                frame = null;
                Write("app ended by an unhandled exception");
            }
        }

        void Do(Action action)
        {
            Dispatcher.Ui.BeginInvoke(action);
            RunUntilIdle();
        }

        /// <summary>
        /// Taps the visible element of that x:Name or text, or the app bar item of that name or text.
        /// </summary>
        public void Tap(string nameOrText)
        {
            object target = Find(nameOrText) ?? throw new ArgumentException("Nothing to tap: " + nameOrText);
            Do(() =>
            {
                if (target is ApplicationBarMenuItem item)
                    item.RaiseClick();
                else if (target is Control control && !control.IsEnabled)
                    Write(nameOrText + " is disabled");
                else if (target is ButtonBase button)
                    button.OnClick();
                else if (target is TextBox box)
                    box.Focus();
                else
                    ((UIElement)target).RaiseTap();
            });
        }

        public void Type(string name, string text)
        {
            var box = (TextBox)Find(name);
            Do(() =>
            {
                box.Focus();
                box.Text = text;
            });
        }

        public void Pick(string listName, int index)
        {
            if (!(Find(listName) is ListBox list) || index < 0 || index >= list.Items.Count)
            {
                throw new ArgumentException("Nothing to pick: " + listName + " " + index);
            }
            Do(() => list.SelectedIndex = index);
        }

        /// <summary>
        /// The Back key: the page may cancel it; else the previous page, or on the first page the
        /// app closes.
        /// </summary>
        public void Back()
        {
            Do(() =>
            {
                var args = new CancelEventArgs();
                Page.BackKeyPress(args);
                if (args.Cancel)
                    return;
                if (frame.CanGoBack)
                    frame.GoBack();
                else
                    Close();
            });
        }

        public void Rotate(PageOrientation orientation)
        {
            Do(() => Page.Rotate(orientation));
        }

        /// <summary>
        /// Closes the app: the page left, Closing raised, settings saved to their file.
        /// </summary>
        public void Quit()
        {
            if (frame != null)
            {
                Do(Close);
            }
        }

        void Close()
        {
            Page?.NavigatedFrom(new NavigationEventArgs());
            PhoneApplicationService.Current.RaiseClosing();
            IsolatedStorageSettings.ApplicationSettings.Save();
            frame = null;
            Write("app closed");
        }

        /// <summary>
        /// The user leaves the app for a launcher and comes straight back: the page left,
        /// Deactivated raised, settings saved, the launcher logged, Activated raised, the same
        /// page shown again.
        /// </summary>
        internal static void Leave(string launcher)
        {
            var page = PhoneApplicationFrame.Current.Content as PhoneApplicationPage;
            page?.NavigatedFrom(new NavigationEventArgs());
            PhoneApplicationService.Current.RaiseDeactivated();
            IsolatedStorageSettings.ApplicationSettings.Save();
            Write(launcher);
            PhoneApplicationService.Current.RaiseActivated();
            page?.NavigatedTo(new NavigationEventArgs());
        }

        public object Find(string nameOrText)
        {
            PhoneApplicationPage page = Page;
            ApplicationBar bar = page.ApplicationBar;
            return (object)Visible(page).FirstOrDefault(e => (e as FrameworkElement)?.Name == nameOrText)
                ?? Visible(page).FirstOrDefault(e => TextOf(e) == nameOrText)
                ?? (object)bar?.Buttons.Cast<ApplicationBarMenuItem>().Concat(bar.MenuItems.Cast<ApplicationBarMenuItem>())
                    .FirstOrDefault(i => i.Text == nameOrText || page.FindName(nameOrText) == i);
        }

        static IEnumerable<UIElement> Visible(UIElement element)
        {
            if (element == null || element.Visibility == Visibility.Collapsed)
            {
                yield break;
            }
            yield return element;
            IEnumerable<UIElement> children = element is Panel panel ? panel.Children
                : element is UserControl user ? new[] { user.Content }
                : new[] { (element as ContentControl)?.Content as UIElement };
            foreach (UIElement descendant in children.SelectMany(Visible))
            {
                yield return descendant;
            }
        }

        static string TextOf(UIElement element)
        {
            return element is TextBlock block ? block.Text : (element as ContentControl)?.Content as string;
        }

        /// <summary>
        /// The visible page as text: texts, [buttons], (o)/( ) radio buttons, text boxes, list items
        /// through their template, and the app bar.
        /// </summary>
        public string Screen()
        {
            if (Page == null)
            {
                return "(the app is closed)";
            }
            var lines = new List<string> { "== " + Page.GetType().Name + " ==" };
            lines.AddRange(Visible(Page).Select(Describe).Where(line => line != null));
            ApplicationBar bar = Page.ApplicationBar;
            if (bar != null && bar.Buttons.Count > 0)
                lines.Add("app bar: " + string.Join(" ", bar.Buttons.Cast<ApplicationBarMenuItem>().Select(b => "[" + b.Text + "]")));
            if (bar != null && bar.MenuItems.Count > 0)
                lines.Add("menu: " + string.Join(" | ", bar.MenuItems.Cast<ApplicationBarMenuItem>().Select(i => i.Text)));
            return string.Join(Environment.NewLine, lines);
        }

        static string Describe(UIElement element)
        {
            string disabled = element is Control control && !control.IsEnabled ? " (disabled)" : "";
            switch (element)
            {
                case TextBlock block:
                    return block.Text == "" ? null : block.Text;
                case TextBox box:
                    return box.Name + ": \"" + box.Text + "\"";
                case RadioButton radio:
                    return (radio.IsChecked == true ? "(o) " : "( ) ") + radio.Content + disabled;
                case ButtonBase button:
                    return button.Content is string text ? "[" + text + "]" + disabled : null;
                case ProgressBar _:
                    return "(working...)";
                case ListBox list:
                    return list.Items.Count == 0 ? "(empty list)" : string.Join(Environment.NewLine,
                        list.Items.Select((item, i) => (i == list.SelectedIndex ? "> " : "- ") + ItemText(list, item)));
            }
            return null;
        }

        static string ItemText(ListBox list, object item)
        {
            return list.ItemTemplate == null ? item?.ToString()
                : string.Join(" | ", Visible(list.ItemTemplate.LoadContent(item)).Select(Describe).Where(line => line != null));
        }

        /// <summary>
        /// Reads commands (tap, type, pick, back, rotate, screen, quit) until quit or the end of
        /// input; after each, waits until the app is idle and prints the screen and the new log lines.
        /// </summary>
        public void Shell(TextReader input, TextWriter output)
        {
            int shown = logStart;
            void Show()
            {
                output.WriteLine(Screen());
                lock (log)
                {
                    log.Skip(shown).ToList().ForEach(line => output.WriteLine("log: " + line));
                    shown = log.Count;
                }
                output.WriteLine();
            }
            Show();
            string command;
            while (Page != null && (command = input.ReadLine()?.Trim()) != null && command != "quit")
            {
                output.WriteLine("> " + command);
                string[] words = command.Split(' ', 3);
                try
                {
                    switch (words[0])
                    {
                        case "tap": Tap(command.Substring(4)); break;
                        case "type": Type(words[1], words.Length > 2 ? words[2] : ""); break;
                        case "pick": Pick(words[1], int.Parse(words[2])); break;
                        case "back": Back(); break;
                        case "rotate": Rotate(Enum.Parse<PageOrientation>(words[1], true)); break;
                        case "screen": break;
                        default: output.WriteLine("commands: tap <name or text>, type <name> <text>, pick <list> <index>, back, rotate <orientation>, screen, quit"); break;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException || e is NullReferenceException)
                {
                    output.WriteLine("? " + e.Message);
                }
                Show();
            }
            Quit();
            Show();
        }
    }
}
