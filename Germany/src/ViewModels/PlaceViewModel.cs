/*
 * Loads a place and its pictures when Shell passes an Id query value, and gives commands to open
 * the place's Wikipedia link and to open a picture.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Germany.Data;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Germany.ViewModels
{
    [QueryProperty(nameof(Id), nameof(Id))]
    public class PlaceViewModel : BaseViewModel
    {
        public Place Place { get; set; }
        public ObservableCollection<Picture> Pictures { get; set; }

        public Command OpenWikipediaCommand { get; }
        public Command<Picture> PictureCommand { get; }

        public string Id
        {
            set
            {
                // Place is loaded before Pictures because the Pictures query uses Place.Id.
                Place = Database.Get<Place>(Convert.ToInt32(value));
                Pictures = new ObservableCollection<Picture>(Database.Query<Picture>($"select * from Pictures where PlaceId = {Place.Id}"));
                // Both auto-properties are announced by hand after loading.
                OnPropertyChanged(nameof(Place));
                OnPropertyChanged(nameof(Pictures));
            }
        }

        public async Task OnOpenWikipediaCommandAsync(string uri)
        {
            // Opens the given URI through the platform launcher.
            await Launcher.OpenAsync(uri);
        }

        public PlaceViewModel()
        {
            // The command's parameter is ignored; it opens Place.Wikipedia in the browser.
            OpenWikipediaCommand = new Command(async (uri) => await Browser.OpenAsync(Place.Wikipedia));
            PictureCommand = new Command<Picture>(async (Picture picture) => await Shell.Current.GoToAsync($"PicturePage?{nameof(PictureViewModel.Id)}={picture.Id}"));
        }
    }
}
