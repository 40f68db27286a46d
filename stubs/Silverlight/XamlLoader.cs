// Stand-in for the Silverlight plug-in: builds a component from the XAML its assembly embeds.
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string Component = ";component/";
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The resource is named by the URI's path after ";component/"; the XAML's root element is
        /// the component itself.
        /// </summary>
        internal static void Load(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            string resource = path.Substring(path.IndexOf(Component) + Component.Length);
            Fill(component, component, XElement.Load(component.GetType().Assembly.GetManifestResourceStream(resource)));
        }

        /// <summary>
        /// Sets the text attributes that the element has a property for (x:Name among them), joins
        /// event attributes to the component's methods, and makes the child elements. Other
        /// attributes, and property elements such as Application.Resources, are passed over.
        /// </summary>
        private static void Fill(object component, object element, XElement xaml)
        {
            foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string member = attribute.Name.LocalName;
                if (attribute.Name.Namespace == Xaml && member != "Name")
                {
                    continue;
                }
                var property = element.GetType().GetProperty(member);
                var handler = element.GetType().GetEvent(member);
                if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                {
                    property.SetValue(element, attribute.Value);
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                if (member == "Name")
                {
                    ((FrameworkElement)component).Names[attribute.Value] = element;
                }
            }
            foreach (XElement child in xaml.Elements().Where(c => !c.Name.LocalName.Contains(".")))
            {
                var created = (UIElement)Activator.CreateInstance(typeof(Panel).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName));
                var panel = element as Panel;
                if (panel != null)
                {
                    panel.Children.Add(created);
                }
                else
                {
                    ((UserControl)element).Content = created;
                }
                Fill(component, created, child);
            }
        }
    }
}
