// Stand-in for Windows Phone: builds the element tree of a XAML file into its component, as Application.LoadComponent does on the phone.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Fills the component (the page or application of the root's x:Class) from the root's attributes and children;
        /// events are hooked to the component's handlers, and {Binding Path} is read once the tree is whole.
        /// </summary>
        internal static void Load(object component, XElement root)
        {
            var bindings = new List<Action>();
            Fill(component, root, component, bindings);
            bindings.ForEach(bind => bind());
        }

        static object Create(XElement element, object component, List<Action> bindings)
        {
            string ns = element.Name.NamespaceName;
            string[] clr = ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(";assembly=") : new[] { "System.Windows.Controls", typeof(XamlReader).Assembly.GetName().Name };
            Assembly assembly = clr.Length > 1 ? Assembly.Load(clr[1]) : component.GetType().Assembly;
            object created = Activator.CreateInstance(assembly.GetType(clr[0] + "." + element.Name.LocalName, true));
            Fill(created, element, component, bindings);
            return created;
        }

        static void Fill(object target, XElement element, object component, List<Action> bindings)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                string name = attribute.Name == X + "Name" ? "Name" : attribute.Name.LocalName;
                string value = attribute.Value;
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, value));
                else if (value.StartsWith("{Binding "))
                    bindings.Add(() =>
                    {
                        // The value is copied once, after the whole tree is built so that
                        // DataContext can be inherited; unlike Silverlight, later changes to the
                        // source never reach the target, and only the bare {Binding Path} form is
                        // read.
                        object source = ((FrameworkElement)target).DataContext;
                        property.SetValue(target, source.GetType().GetProperty(value.Substring(9).TrimEnd('}').Trim()).GetValue(source));
                    });
                else if (property.PropertyType == typeof(Thickness))
                {
                    // Exactly four comma-separated sides are read here, while XAML also accepts
                    // one value for all sides or two for horizontal and vertical.
                    double[] sides = value.Split(',').Select(side => double.Parse(side, CultureInfo.InvariantCulture)).ToArray();
                    property.SetValue(target, new Thickness(sides[0], sides[1], sides[2], sides[3]));
                }
                else
                    property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] owner = child.Name.LocalName.Split('.');
                if (owner.Length > 1)
                {
                    PropertyInfo property = target.GetType().GetProperty(owner[1]);
                    if (property.GetValue(target) is IList list)
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, component, bindings));
                    else
                        property.SetValue(target, Create(child.Elements().Single(), component, bindings));
                }
                else
                {
                    var created = (FrameworkElement)Create(child, component, bindings);
                    created.Parent = (FrameworkElement)target;
                    if (target is Grid grid)
                        grid.Children.Add(created);
                    else
                        ((ContentControl)target).Content = created;
                }
            }
        }
    }
}
