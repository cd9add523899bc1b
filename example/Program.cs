// Does the host's part: on a phone, Xamarin.Forms starts App, shows App.MainPage and hands it the user's taps.
// Here each command-line argument is one tap, and the screen is printed before the first and after each.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace GalriTro.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The cast throws unless App's MainPage is a ContentPage, which Tap and Print both
            // need.
            var page = (ContentPage)new App().MainPage;
            Print(page);
            foreach (var arg in args)
            {
                if (!Tap(page, arg))
                {
                    Console.WriteLine(arg + ": no key, image button or switch of that name");
                    // Taps before the unknown name stay applied and printed; the names after it
                    // are never tapped.
                    return 1;
                }
                Console.WriteLine("> " + arg);
                Print(page);
            }
            return 0;
        }

        // Taps a control as a person would: a key by its text, an image button by its image, a switch by its name.
        public static bool Tap(ContentPage page, string name)
        {
            var controls = Controls(page.Content).ToList();
            var button = controls.OfType<Button>().FirstOrDefault(key => key.Text == name);
            // x:Name is tried first so the switches are reached as dip_N; otherwise an image
            // button matches by its image's file name.
            var imageButton = page.FindByName<Element>(name) as ImageButton
                ?? controls.OfType<ImageButton>().FirstOrDefault(control => ((FileImageSource)control.Source).File == name);
            // A name that is both a key's text and an image button's file taps both.
            button?.SendClicked();
            imageButton?.SendClicked();
            return button != null || imageButton != null;
        }

        static IEnumerable<Element> Controls(Element element)
        {
            var children = element is Layout layout ? layout.Children : Enumerable.Empty<Element>();
            // Each parent comes before its children, depth first; only the children of a Layout
            // are walked.
            return children.SelectMany(Controls).Prepend(element);
        }

        static void Print(ContentPage page)
        {
            Console.WriteLine(page.FindByName<Label>("resultText").Text);
            for (var n = 1; n <= 10; n++)
            {
                Console.WriteLine("  dip_" + n + ": " + ((FileImageSource)page.FindByName<ImageButton>("dip_" + n).Source).File);
            }
        }
    }
}
