// Stands in for Xamarin.Forms, which is not served here. MainPage.xaml.cs imports these two namespaces and uses
// nothing from them; a namespace is seen in a referenced assembly only when a type is declared in it.
namespace Xamarin.Forms.PlatformConfiguration
{
    internal class Platform
    {
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    internal class Platform
    {
    }
}
