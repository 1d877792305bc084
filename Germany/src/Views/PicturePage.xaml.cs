/*
 * Xamarin.Forms page whose constructor only loads its compiled XAML layout and sets no binding
 * context.
 */
using Germany.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Germany.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PicturePage : ContentPage
    {
        public PicturePage()
        {
            InitializeComponent();
        }
    }
}
