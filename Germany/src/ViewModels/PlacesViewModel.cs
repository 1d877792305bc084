/*
 * Builds the list of non-home places, filtered by name and ordered by a saved sort column, and
 * inserts an ad slot after every third place. Search text and sort choice each trigger a fresh
 * load. Choosing a place opens its page.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Germany.Data;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Germany.ViewModels
{
    public class PlacesViewModel : BaseViewModel
    {
        public string Search { get; set; }
        public ObservableCollection<Place> Places { get; }

        public Command LoadPlacesCommand { get; }
        public Command<Place> PlaceSelectedCommand { get; }
        public Command<string> SortingCommand { get; }
        public Command<string> SearchCommand { get; }

        public PlacesViewModel()
        {
            Places = new ObservableCollection<Place>();
            LoadPlacesCommand = new Command(async () => await OnLoadPlacesAsync());
            PlaceSelectedCommand = new Command<Place>(async (Place place) => 
            { 
                // A null selection is ignored.
                if (place != null)
                    await Shell.Current.GoToAsync($"PlacePage?{nameof(PlaceViewModel.Id)}={place.Id}"); 
            });
            SortingCommand = new Command<string>(async (string sorting) => 
            {
                // The sort choice is saved in Preferences, so it is still used by later loads.
                Preferences.Set("Sorting", sorting);
                await OnLoadPlacesAsync();
            });
            SearchCommand = new Command<string>(async (string search) => 
            { 
                // Search is stored before loading, because OnLoadPlacesAsync reads it.
                Search = search;
                await OnLoadPlacesAsync(); 
            });
        }

        public async Task OnLoadPlacesAsync()
        {
            IsBusy = true;
            try
            {
                Places.Clear();

                // counter counts real places since the last ad slot.
                var counter = 0;

                // The saved sort defaults to "Id".
                var sorting = Preferences.Get("Sorting", "Id");
                // The sort text is placed straight into the SQL, so only word characters,
                // whitespace and commas are allowed, as in "Name, Id"; anything else falls back to
                // "Id".
                if (!Regex.IsMatch(sorting ?? string.Empty, @"^[\w\s,]+$"))
                    sorting = "Id";

                // The name filter is passed as a parameter wrapped in %, so "ber" matches any Name
                // containing "ber", and a null Search gives "%%", which matches every non-null
                // Name.
                foreach (var place in Database.Query<Place>("select * from Places where Home = 0 and Name like ?" + $" order by {sorting}", $"%{Search}%"))
                {
                    Places.Add(place);

                    // With 7 places, ad slots follow the 3rd and 6th places, giving 9 entries;
                    // none follows the 7th.
                    if (++counter == 3)
                    {
                        // An entry with Id 0 is what PlaceDataTemplateSelector shows as an ad.
                        Places.Add(new Place { Id = 0 });
                        counter = 0;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Query errors are caught and dropped, so IsBusy is always reset here and the list
                // may be partly filled.
                IsBusy = false;
            }

            await Task.FromResult(0);
        }

        public void OnAppearing()
        {
            // Only sets IsBusy; OnLoadPlacesAsync is what sets it back to false.
            IsBusy = true;
        }
    }
}
