// Stand-in for Windows Phone: the navigation types of Silverlight's System.Windows.Navigation that the app uses.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationContext
    {
        internal NavigationContext(string query)
        {
            QueryString = query.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split('=', 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
        }

        public IDictionary<string, string> QueryString { get; }
    }

    /// <summary>
    /// Carries no Uri or Content here, unlike Silverlight's NavigationEventArgs, which carries
    /// both.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
