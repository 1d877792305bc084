/*
 * Loads the Shell's XAML layout, then registers two pages for navigation by route name.
 */
using Xamarin.Forms;

namespace Germany
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            InitializeComponent();
            // Route names let Shell.GoToAsync push these pages by string.
            Routing.RegisterRoute("PlacePage", typeof(Views.PlacePage));
            Routing.RegisterRoute("PicturePage", typeof(Views.PicturePage));
        }
    }
}
