/*
 * Xamarin.Forms page whose layout is defined in its XAML, compiled at build time.
 */
using Germany.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlacePage : ContentPage
    {
        public PlacePage()
        {
            // Builds the controls declared in XAML, so code that uses them must come after this
            // call.
            InitializeComponent();
        }
    }
}
