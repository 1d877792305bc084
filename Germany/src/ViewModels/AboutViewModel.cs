/*
 * A view model that adds nothing to BaseViewModel.
 */
namespace Germany.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            
        }
    }
}
