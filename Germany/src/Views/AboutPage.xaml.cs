/*
 * Code-behind for a Xamarin.Forms page defined entirely in its XAML.
 */
using Germany.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
