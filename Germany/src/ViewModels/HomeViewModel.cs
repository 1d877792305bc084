/*
 * Loads the home place and its pictures when constructed, and gives commands to open the places
 * list or one picture.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Germany.Data;
using Xamarin.Forms;

namespace Germany.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        public Place Place { get; set; }
        public ObservableCollection<Picture> Pictures { get; set; }

        public Command BrowseCommand { get; }
        public Command<Picture> PictureCommand { get; }

        public HomeViewModel()
        {
            // Expects exactly one row with Home = 1: with more, SingleOrDefault throws, and with
            // none, Place is null when the next line reads Place.Id.
            Place = Database.Query<Place>("select * from Places where Home = 1").SingleOrDefault();
            Pictures = new ObservableCollection<Picture>(Database.Query<Picture>($"select * from Pictures where PlaceId = {Place.Id}"));
            BrowseCommand = new Command(OnBrowseCommand);
            // Sends the picture Id as the Id query value that PictureViewModel reads.
            PictureCommand = new Command<Picture>(async (Picture picture) => await Shell.Current.GoToAsync($"PicturePage?{nameof(PictureViewModel.Id)}={picture.Id}"));
        }

        async void OnBrowseCommand(object obj)
        {
            // The leading "//" makes this an absolute Shell route.
            await Shell.Current.GoToAsync("//PlacesPage");
        }
    }
}
