// Stand-in for the Silverlight runtime's elements and controls (not on these machines, not
// served): only those that SeldeNia's XAML declares and its code uses. Layout has no model; the
// elements keep their values and the elements they hold.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public class UIElement
    {
        /// <summary>
        /// Name and Loaded sit on UIElement in this stub; in Silverlight they belong to
        /// FrameworkElement.
        /// </summary>
        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// This element and all that it holds, depth first.
        /// </summary>
        public IEnumerable<UIElement> Walk()
        {
            return new[] { this }.Concat(Held().Where(e => e != null).SelectMany(e => e.Walk()));
        }

        internal virtual IEnumerable<UIElement> Held()
        {
            return Enumerable.Empty<UIElement>();
        }

        internal virtual void Add(UIElement child)
        {
            throw new NotSupportedException(GetType().Name + " holds no element");
        }

        internal void RaiseLoaded()
        {
            foreach (UIElement e in Walk())
                e.Loaded?.Invoke(e, new RoutedEventArgs());
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the text to the console and returns nothing, unlike Silverlight, whose
        /// MessageBox.Show opens a modal dialog and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[MessageBox] " + messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }

        internal override IEnumerable<UIElement> Held() { return new[] { Content }; }

        internal override void Add(UIElement child) { Content = child; }
    }

    public class Border : UIElement
    {
        public UIElement Child { get; set; }

        internal override IEnumerable<UIElement> Held() { return new[] { Child }; }

        internal override void Add(UIElement child) { Child = child; }
    }

    public class Panel : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> Held() { return Children; }

        internal override void Add(UIElement child) { Children.Add(child); }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : UIElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : UIElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : UIElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>
        /// What the plug-in does when the user presses the button.
        /// </summary>
        public void Press()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Slider : UIElement
    {
        private double value;

        public double Minimum { get; set; }
        public double Maximum { get; set; } = 10;

        /// <summary>
        /// Kept between Minimum and Maximum; a change raises ValueChanged.
        /// </summary>
        public double Value
        {
            get { return value; }
            set
            {
                double old = this.value;
                this.value = Math.Max(Minimum, Math.Min(Maximum, value));
                if (this.value != old)
                    ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>(old, this.value));
            }
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }
}
