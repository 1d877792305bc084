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

            // XAML bindings and the OnAppearing call must share this single instance; creating
            // separate ones would split their state.
            BindingContext = ViewModel = new PlacesViewModel();
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Called each time the page shows, not only once after construction.
            this.ViewModel.OnAppearing();
        }
    }
}
