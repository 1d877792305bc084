/*
 * Code-behind for a XAML page that creates one view model, binds the page to it, and passes each
 * appearance of the page on to it.
 */
using Germany.ViewModels;
using Germany.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlacesPage : ContentPage
    {
        protected PlacesViewModel ViewModel { get; set; }
        
        public PlacesPage()
        {
            InitializeComponent();

            // One instance serves as both the binding source and ViewModel, so bindings and the
            // OnAppearing call reach the same object.
            BindingContext = ViewModel = new PlacesViewModel();
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.ViewModel.OnAppearing();
        }
    }
}
