/*
 * Xamarin.Forms page that owns a MapViewModel and passes each appearance of the page on to it.
 */
using Germany.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapPage : ContentPage
    {
        protected MapViewModel ViewModel { get; set; }

        public MapPage()
        {
            InitializeComponent();
            // The same instance is both the binding source and the receiver of OnAppearing calls.
            BindingContext = this.ViewModel = new MapViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel.OnAppearing();
        }
    }
}
