// Stand-in for Windows Phone: the controls of Silverlight's System.Windows.Controls that the app, its XAML and the example use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        public override IEnumerable<FrameworkElement> LogicalChildren => Content is FrameworkElement content ? new[] { content } : base.LogicalChildren;
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        public override IEnumerable<FrameworkElement> LogicalChildren => Children;
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// What a tap on the button does.
        /// </summary>
        public void PerformClick()
        {
            Application.Dispatch(() => Click?.Invoke(this, new RoutedEventArgs()));
        }
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public event SelectionChangedEventHandler SelectionChanged;
        int selectedIndex = -1;

        /// <summary>
        /// Setting it, as a tap on an entry does, raises SelectionChanged with that entry (none for -1), but only when
        /// the selection changes: the entry stays selected until it is set again.
        /// </summary>
        public int SelectedIndex
        {
            set
            {
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                object[] added = value < 0 ? new object[0] : new[] { ItemsSource.Cast<object>().ElementAt(value) };
                Application.Dispatch(() => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(added)));
            }
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList addedItems)
        {
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
