// Stands in for Xamarin.Forms, which is not served here: the attribute that MainPage carries, and the loading
// of a page's embedded .xaml into the stand-in's elements at run time.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Skip = 1,
        Compile = 2
    }

    // Nothing is compiled ahead here: every page is loaded by LoadFromXaml, whatever the option.
    public class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    public static class Extensions
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var assembly = callingType.Assembly;
            var root = assembly.GetManifestResourceNames().Where(name => name.EndsWith(".xaml"))
                .Select(name => XElement.Load(assembly.GetManifestResourceStream(name)))
                .First(xaml => (string)xaml.Attribute(X + "Class") == callingType.FullName);
            var page = (Element)(object)view;
            Build(root, page, page);
            return view;
        }

        // Sets the attributes that name a property or an event of the element's type, records its x:Name, and
        // adds its child elements; layout, colours, fonts and property elements such as Grid.RowDefinitions are passed over.
        static void Build(XElement node, Element element, Element page)
        {
            var type = element.GetType();
            foreach (var attribute in node.Attributes())
            {
                var property = type.GetProperty(attribute.Name.LocalName);
                var handler = type.GetEvent(attribute.Name.LocalName);
                if (attribute.Name == X + "Name")
                {
                    page.NameScope[attribute.Value] = element;
                }
                else if (property != null)
                {
                    // Values stay strings except ImageSource, which is always a file here;
                    // Xamarin.Forms converts by property type and makes an absolute URL a
                    // UriImageSource.
                    property.SetValue(element, property.PropertyType == typeof(ImageSource) ? ImageSource.FromFile(attribute.Value) : (object)attribute.Value);
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, page, attribute.Value));
                }
            }

            foreach (var childNode in node.Elements().Where(item => !item.Name.LocalName.Contains(".")))
            {
                var child = (Element)Activator.CreateInstance(typeof(Element).Assembly.GetType("Xamarin.Forms." + childNode.Name.LocalName));
                Build(childNode, child, page);
                if (element is ContentPage contentPage)
                {
                    contentPage.Content = child;
                }
                else
                {
                    ((Layout)element).Children.Add(child);
                }
            }
        }
    }
}
