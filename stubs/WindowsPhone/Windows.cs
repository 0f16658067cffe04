// Stand-in for Windows Phone: the parts of Silverlight's System.Windows that the app, its XAML and the example use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        /// <summary>
        /// Only stored in this stub; on the phone the element set here is what the screen shows.
        /// </summary>
        public FrameworkElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Loads the XAML built into an assembly, named as "/Assembly;component/Path.xaml", into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            XamlReader.Load(component, Xaml(Assembly.Load(parts[0]), parts[1]));
        }

        internal static XElement Xaml(Assembly assembly, string path)
        {
            using Stream stream = assembly.GetManifestResourceStream(path);
            return stream == null ? null : XDocument.Load(stream).Root;
        }

        /// <summary>
        /// Runs a handler of the user's input; what it throws goes to UnhandledException, and on unless handled there.
        /// </summary>
        internal static void Dispatch(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception)
            {
                var e = new ApplicationUnhandledExceptionEventArgs();
                Current.UnhandledException?.Invoke(Current, e);
                // Unlike the phone, where an unhandled exception ends the app, here it is rethrown
                // to whoever performed the tap.
                if (!e.Handled)
                    throw;
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// Has no effect in this stub, unlike the phone, where setting it true draws frame-rate
        /// counters over the app.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public readonly record struct Thickness(double Left, double Top, double Right, double Bottom);

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class FrameworkElement
    {
        object dataContext;
        public string Name { get; set; }
        public Visibility Visibility { get; set; }
        public Thickness Margin { get; set; }
        public FrameworkElement Parent { get; internal set; }

        /// <summary>
        /// Inherited from the parent unless set here.
        /// </summary>
        public object DataContext
        {
            get { return dataContext ?? Parent?.DataContext; }
            set { dataContext = value; }
        }

        public virtual IEnumerable<FrameworkElement> LogicalChildren => Enumerable.Empty<FrameworkElement>();

        public object FindName(string name)
        {
            return LogicalChildren.Select(child => child.Name == name ? child : child.FindName(name)).FirstOrDefault(found => found != null);
        }
    }
}
