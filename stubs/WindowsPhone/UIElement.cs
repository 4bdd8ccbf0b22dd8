// Stand-in of the Windows Phone 7.1 runtime: Silverlight's element base classes, input events,
// transforms and the UI thread's dispatcher. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WindowsPhone;

namespace System.Windows
{
    public class DependencyObject
    {
        public Dispatcher Dispatcher
        {
            get { return Dispatcher.Ui; }
        }
    }

    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public enum FontStyle { Normal, Italic }

    public static class FontStyles
    {
        public static FontStyle Italic
        {
            get { return FontStyle.Italic; }
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }

        public Transform RenderTransform { get; set; }

        public Point RenderTransformOrigin { get; set; }

        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseLeave;
        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// Does nothing in this stub, while Silverlight's UpdateLayout runs a layout pass at once
        /// and can raise LayoutUpdated.
        /// </summary>
        public void UpdateLayout()
        {
        }

        /// <summary>
        /// A finger's tap: button down, up, then leave, each bubbling from here to the root.
        /// </summary>
        internal void RaiseTap()
        {
            var args = new MouseButtonEventArgs();
            // Every handler on the path runs in this stub, since these args carry no Handled flag
            // to stop the bubbling. MouseLeave bubbles here too, though in Silverlight it is
            // raised only on the element the pointer leaves.
            for (UIElement e = this; e != null; e = (e as FrameworkElement)?.Parent as UIElement)
                e.MouseLeftButtonDown?.Invoke(e, args);
            for (UIElement e = this; e != null; e = (e as FrameworkElement)?.Parent as UIElement)
                e.MouseLeftButtonUp?.Invoke(e, args);
            for (UIElement e = this; e != null; e = (e as FrameworkElement)?.Parent as UIElement)
                e.MouseLeave?.Invoke(e, args);
        }

        internal void RaiseFocus(bool got)
        {
            (got ? GotFocus : LostFocus)?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        public DependencyObject Parent { get; internal set; }

        /// <summary>
        /// The x:Name entries of the XAML whose root this is.
        /// </summary>
        internal Dictionary<string, object> NameScope;

        public event RoutedEventHandler Loaded;

        public event EventHandler LayoutUpdated;

        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent as FrameworkElement)
            {
                if (e.NameScope != null)
                {
                    return e.NameScope.TryGetValue(name, out object found) ? found : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes this the parent of a child element; returns the child.
        /// </summary>
        internal T Adopt<T>(T child)
        {
            if (child is FrameworkElement element)
            {
                element.Parent = this;
            }
            return child;
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
            // LayoutUpdated fires here once, straight after Loaded and only through this call,
            // whereas Silverlight raises it after every layout pass.
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Markup
{
    /// <summary>
    /// Names the property that a XAML element's child elements go to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Media
{
    public class Transform : DependencyObject
    {
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;

        public double ScaleY { get; set; } = 1;
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The one UI thread's queue. Work runs when the phone runs the queue; its synchronization
    /// context posts into the queue and counts the asynchronous operations it is told of, so the
    /// phone knows when all work is done.
    /// </summary>
    public class Dispatcher
    {
        internal static readonly Dispatcher Ui = new Dispatcher();

        readonly Queue<Action> queue = new Queue<Action>();
        readonly Context context;
        int pending;

        Dispatcher()
        {
            context = new Context(this);
        }

        /// <summary>
        /// Silverlight returns a DispatcherOperation and runs the delegate by itself once the UI
        /// thread is free. This stub returns nothing, and the action waits until RunUntilIdle
        /// empties the queue.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
            {
                queue.Enqueue(a);
                Monitor.PulseAll(queue);
            }
        }

        internal void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Runs the queue until it is empty and no operation is outstanding. An exception that a
        /// handler lets through goes to Application.UnhandledException, as on the phone.
        /// </summary>
        internal void RunUntilIdle()
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                while (true)
                {
                    Action next;
                    lock (queue)
                    {
                        while (queue.Count == 0 && pending > 0)
                        {
                            if (!Monitor.Wait(queue, TimeSpan.FromSeconds(60)))
                            {
                                Phone.Write("timed out waiting for " + pending + " operation(s)");
                                return;
                            }
                        }
                        if (queue.Count == 0)
                        {
                            return;
                        }
                        next = queue.Dequeue();
                    }
                    try
                    {
                        next();
                    }
                    catch (Exception e)
                    {
                        Phone.Write("unhandled exception: " + e);
                        if (Application.Current == null || !Application.Current.Handle())
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        sealed class Context : SynchronizationContext
        {
            readonly Dispatcher dispatcher;

            public Context(Dispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                dispatcher.BeginInvoke(() => d(state));
            }

            public override void OperationStarted()
            {
                lock (dispatcher.queue)
                {
                    dispatcher.pending++;
                }
            }

            public override void OperationCompleted()
            {
                lock (dispatcher.queue)
                {
                    dispatcher.pending--;
                    Monitor.PulseAll(dispatcher.queue);
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
