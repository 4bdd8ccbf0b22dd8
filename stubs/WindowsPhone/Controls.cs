// Stand-in of the Windows Phone 7.1 runtime: the Silverlight controls that the app uses. They hold
// their values and raise their events; nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// The XAML of an item template, built for each item with the item as the bindings' source.
    /// </summary>
    public class DataTemplate : DependencyObject
    {
        internal XElement Content;

        internal UIElement LoadContent(object item)
        {
            return (UIElement)new WindowsPhone.Xaml(null, null, item).Create(Content);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        static Control focused;

        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Silverlight's Focus returns false when the control cannot take focus, for example when
        /// it is disabled or collapsed. This one always takes focus and returns true.
        /// </summary>
        public bool Focus()
        {
            if (focused != this)
            {
                Control previous = focused;
                focused = this;
                previous?.RaiseFocus(false);
                RaiseFocus(true);
            }
            return true;
        }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        object content;

        public object Content
        {
            get { return content; }
            set { content = Adopt(value); }
        }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { content = Adopt(value); }
        }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, owner.Adopt(item));
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ProgressBar : Control
    {
    }

    public class TextBlock : FrameworkElement
    {
        public InlineCollection Inlines { get; } = new InlineCollection();

        /// <summary>
        /// Setting replaces the inlines; reading gives the text of all of them, a line break as a
        /// new line.
        /// </summary>
        public string Text
        {
            get { return string.Concat(Inlines.Select(i => i is Run run ? run.Text : "\n")); }
            set
            {
                Inlines.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    Inlines.Add(value);
                }
            }
        }
    }

    /// <summary>
    /// The stand-in has no caret, so selecting changes nothing that can be seen.
    /// </summary>
    public class TextBox : Control
    {
        public string Text { get; set; } = string.Empty;

        public void SelectAll()
        {
        }

        public void Select(int start, int length)
        {
        }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    /// <summary>
    /// Checking one unchecks the other radio buttons of its panel.
    /// </summary>
    public class RadioButton : ButtonBase
    {
        bool? isChecked = false;

        public event RoutedEventHandler Checked;

        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                if (value == true)
                {
                    // Grouping here is only by a parent Panel, unlike Silverlight: there is no
                    // GroupName, radio buttons under any other parent never uncheck each other,
                    // and no Unchecked event is raised.
                    if (Parent is Panel panel)
                    {
                        foreach (RadioButton other in panel.Children.OfType<RadioButton>().Where(r => r != this))
                        {
                            other.IsChecked = false;
                        }
                    }
                    Checked?.Invoke(this, new RoutedEventArgs());
                }
            }
        }

        internal override void OnClick()
        {
            IsChecked = true;
            base.OnClick();
        }
    }

    /// <summary>
    /// Silverlight's SelectionChangedEventArgs carries AddedItems and RemovedItems; these arguments
    /// carry nothing, so handlers must read SelectedIndex or SelectedItem.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// Items reflects ItemsSource. A new ItemsSource clears the selection; changing the selection
    /// raises SelectionChanged.
    /// </summary>
    public class ListBox : Control
    {
        IEnumerable itemsSource;
        int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public IList<object> Items { get; } = new List<object>();

        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                Items.Clear();
                // Items is a copy taken here. Silverlight follows an ItemsSource that raises
                // collection-change notifications, but here later changes to the source show only
                // after ItemsSource is set again.
                foreach (object item in value ?? new object[0])
                {
                    Items.Add(item);
                }
                SelectedIndex = -1;
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex < 0 ? null : Items[selectedIndex]; }
            set { SelectedIndex = Items.IndexOf(value); }
        }

        public void ScrollIntoView(object item)
        {
        }
    }
}

namespace System.Windows.Documents
{
    public abstract class Inline : DependencyObject
    {
    }

    public class Run : Inline
    {
        public string Text { get; set; }

        public FontStyle FontStyle { get; set; }
    }

    public class LineBreak : Inline
    {
    }

    public class InlineCollection : Collection<Inline>
    {
        public void Add(string text)
        {
            Add(new Run { Text = text });
        }
    }
}
