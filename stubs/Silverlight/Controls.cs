// Stand-in for the Silverlight plug-in: the controls that the app's XAML names.
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        private string text;

        /// <summary>
        /// The host's screen is text: each change is shown as "name: text".
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                if (value != text)
                {
                    text = value;
                    Console.WriteLine(Name + ": " + text);
                }
            }
        }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}
