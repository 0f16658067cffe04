// The phone's part, from the console: launches the app, taps and types as told, and prints what each page shows.
// Usage: (nothing) | N income [deduction] | about
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneTaxation.Example
{
    public static class Program
    {
        /// <summary>
        /// With no arguments only the launch page is printed; "about" taps the first
        /// application-bar menu item; any other first argument is read as a 1-based entry of the
        /// first visible list.
        /// </summary>
        public static void Main(string[] args)
        {
            var app = new App();
            // The frame fills its Content before Navigate returns, so the new page can be read on
            // the very next line.
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            var page = (PhoneApplicationPage)app.RootFrame.Content;
            Show(page);
            if (args.Length == 0)
                return;
            if (args[0] == "about")
                ((ApplicationBarMenuItem)page.ApplicationBar.MenuItems[0]).PerformClick();
            else
            {
                // Subtracting one turns the 1-based entry into the list's index, e.g. "2" selects
                // index 1; the selection's handler can replace the frame's content, so the page is
                // read again afterwards.
                Visible(page).OfType<ListBox>().First().SelectedIndex = int.Parse(args[0]) - 1;
                page = (PhoneApplicationPage)app.RootFrame.Content;
                // Collapsed boxes are left out by Visible, so for an entry whose deduction row is
                // collapsed the second value has no box to go into.
                List<TextBox> boxes = Visible(page).OfType<TextBox>().ToList();
                // Remaining arguments fill the visible boxes in order; any extras on either side
                // are ignored, so "1 10000" leaves the deduction box as it was.
                for (int i = 0; i < boxes.Count && i + 1 < args.Length; i++)
                    boxes[i].Text = args[i + 1];
                Visible(page).OfType<Button>().First().PerformClick();
            }
            Show((PhoneApplicationPage)app.RootFrame.Content);
        }

        /// <summary>
        /// Walks the tree depth first, parent before children; a collapsed element hides its whole
        /// subtree, so hidden rows neither print nor take typed text.
        /// </summary>
        static IEnumerable<FrameworkElement> Visible(FrameworkElement element)
        {
            if (element.Visibility != Visibility.Visible)
                return Enumerable.Empty<FrameworkElement>();
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Visible));
        }

        static void Show(PhoneApplicationPage page)
        {
            Console.WriteLine("== " + page.GetType().Name + " ==");
            foreach (FrameworkElement element in Visible(page))
            {
                // Empty text blocks are skipped, and "\r\n" becomes "\n" so a result prints
                // without carriage returns.
                if (element is TextBlock block && block.Text != "")
                    Console.WriteLine(block.Text.Replace("\r\n", "\n"));
                else if (element is TextBox box)
                    Console.WriteLine("[" + box.Text + "]");
                else if (element is Button button)
                    Console.WriteLine("(" + button.Content + ")");
                else if (element is ListBox list)
                {
                    int n = 0;
                    // Entries are numbered from 1, matching the N argument; each shows the
                    // property named by DisplayMemberPath, read by reflection.
                    foreach (object item in list.ItemsSource)
                        Console.WriteLine(++n + ". " + item.GetType().GetProperty(list.DisplayMemberPath).GetValue(item));
                }
            }
            // A page with no application bar prints no menu lines.
            foreach (ApplicationBarMenuItem item in page.ApplicationBar?.MenuItems ?? new ApplicationBarMenuItem[0])
                Console.WriteLine("... " + item.Text);
        }
    }
}
