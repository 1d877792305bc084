/*
 * Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Germany.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            // Builds the controls declared in that XAML.
            InitializeComponent();
        }
    }
}
