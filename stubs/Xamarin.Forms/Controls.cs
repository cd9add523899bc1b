// Stands in for Xamarin.Forms, which is not served here: only the types and members that GalriTro's page
// and its XAML use. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public class Application
    {
        public Page MainPage { get; set; }
    }

    public class Element
    {
        /// <summary>
        /// Unlike Xamarin.Forms, which looks a name up in the nearest enclosing name scope, this
        /// stub keeps names only in the page's own dictionary, filled by the XAML loader.
        /// </summary>
        internal readonly Dictionary<string, object> NameScope = new Dictionary<string, object>();
    }

    public class Page : Element
    {
    }

    public class ContentPage : Page
    {
        public Element Content { get; set; }
    }

    public class Layout : Element
    {
        public IList<Element> Children { get; } = new List<Element>();
    }

    public class AbsoluteLayout : Layout
    {
    }

    public class Grid : Layout
    {
    }

    public class Label : Element
    {
        public string Text { get; set; }
    }

    public class Button : Element
    {
        public string Text { get; set; }

        public event EventHandler Clicked;

        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ImageButton : Element
    {
        public ImageSource Source { get; set; }

        public event EventHandler Clicked;

        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Image : Element
    {
        public ImageSource Source { get; set; }
    }

    public abstract class ImageSource
    {
        public static ImageSource FromFile(string file)
        {
            return new FileImageSource { File = file };
        }
    }

    public class FileImageSource : ImageSource
    {
        public string File { get; set; }
    }

    public static class NameScopeExtensions
    {
        /// <summary>
        /// Looking a name up from a child element therefore finds nothing and gives default.
        /// </summary>
        public static T FindByName<T>(this Element element, string name)
        {
            return element.NameScope.TryGetValue(name, out var found) ? (T)found : default(T);
        }
    }
}
