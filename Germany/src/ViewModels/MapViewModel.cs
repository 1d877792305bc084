/*
 * Fills an observable list of every non-home place from the database for the map to show, and
 * tracks IsBusy during the load.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Germany.Data;
using Xamarin.Forms;

namespace Germany.ViewModels
{
    public class MapViewModel : BaseViewModel
    {
        public ObservableCollection<Place> Places { get; }

        public Command LoadPlacesCommand { get; }

        public MapViewModel()
        {
            Places = new ObservableCollection<Place>();
            LoadPlacesCommand = new Command(async () => await OnLoadPlacesAsync());
        }

        public async Task OnLoadPlacesAsync()
        {
            // IsBusy is set back to false in finally, even if the query fails.
            IsBusy = true;
            try
            {
                // Clearing first means a reload replaces the list instead of adding to it.
                Places.Clear();
                
                foreach (var place in Database.Query<Place>("select * from Places where Home = 0"))
                {
                    Places.Add(place);
                }
            }
            catch
            {
            }
            finally
            {
                // Exceptions from the query are caught and dropped, so a failed load leaves
                // whatever places were added before it.
                IsBusy = false;
            }

            // The load itself runs synchronously; awaiting a completed task only gives the method
            // an await.
            await Task.FromResult(0);
        }

        public void OnAppearing()
        {
            // Only sets IsBusy; OnLoadPlacesAsync is what sets it back to false.
            IsBusy = true;
        }
    }
}
