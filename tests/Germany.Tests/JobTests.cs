using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using AndroidHost;
using Germany.Controls;
using Germany.Data;
using Xamarin.Forms;
using Xunit;

namespace Germany.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Reads the bytes behind an Image's stream source, blocking on the stream task; each test
        /// picture holds one byte, so the byte tells which picture is shown.
        /// </summary>
        static byte[] Content(Image image)
        {
            var stream = new MemoryStream();
            ((StreamImageSource)image.Source).Stream(CancellationToken.None).Result.CopyTo(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// Draws the page's single list through its template and reports each entry as its place
        /// name, or "(ad)" where the drawn view holds an AdsView.
        /// </summary>
        static string[] Names(Page page) =>
            Screen.ItemViews(Phone.Find<CollectionView>(page).Single()).Select(view => Phone.Find<AdsView>(view).Any() ? "(ad)" : ((Place)view.BindingContext).Name).ToArray();

        [Fact]
        public void HomeBrowsesAndOpensItsPictures()
        {
            Phone.Start();
            var home = Screen.Show();

            // The last picture button on Home opens the second of the home place's two pictures,
            // whose content is 2.
            Phone.Tap(Phone.Find<ImageButton>(home).Last());

            Assert.Equal(new byte[] { 2 }, Content(Phone.Find<Image>(Screen.Show()).Single()));

            Phone.Tap(Phone.Find<Button>(Phone.GoTo("//HomePage")).Single());

            Assert.Equal("Browse", Screen.Show().Title);
        }

        [Fact]
        public void PictureShowsThePictureOfItsIdWithAnAd()
        {
            Phone.Start();

            // The expected byte 4 is the second picture that Phone.Start gives the sixth place,
            // Brandenburg Gate.
            Phone.Tap(Phone.Find<ImageButton>(Phone.GoTo("PlacePage?Id=6")).Last());
            var page = Screen.Show();

            Assert.Equal(new byte[] { 4 }, Content(Phone.Find<Image>(page).Single()));
            Assert.Equal(new[] { "", "(image)", "(ad)" }, Phone.Lines(page));
        }

        [Fact]
        public void BrowseListsThePlacesWithAnAdAfterEachThirdAndRefreshes()
        {
            Phone.Start();

            var page = Phone.GoTo("//PlacesPage");

            Assert.Equal(new[] { "(image)", "9", "Cologne Cathedral", "Gothic" }, Phone.Lines(page).Skip(3).Take(4));
            // An ad follows every third place, and the home place, Germany, is not listed.
            Assert.Equal(new[] { "Cologne Cathedral", "Aachen Cathedral", "Wartburg", "(ad)", "Speyer Cathedral", "Brandenburg Gate", "Zollverein", "(ad)", "Neuschwanstein" }, Names(page));

            DependencyService.Get<SQLite.SQLiteConnection>().Insert(new Place { Name = "Regensburg" });
            // Setting IsRefreshing reloads from the database, and sorting by Id puts the newly
            // inserted row last.
            Phone.Find<RefreshView>(page).Single().IsRefreshing = true;

            Assert.Equal("Regensburg", Names(page).Last());
        }

        [Fact]
        public void SearchFiltersByNameAsEachLetterIsTyped()
        {
            Phone.Start();
            var page = Phone.GoTo("//PlacesPage");
            var searchBar = Phone.Find<SearchBar>(page).Single();

            searchBar.Text = "Cathedra";

            // Three names contain the text, so the ad after the third still appears; clearing the
            // text gives back 7 places plus 2 ads.
            Assert.Equal(new[] { "Cologne Cathedral", "Aachen Cathedral", "Speyer Cathedral", "(ad)" }, Names(page));

            searchBar.Text = "";

            Assert.Equal(9, Names(page).Length);
        }

        [Fact]
        public void SortOrdersByNameOrRatingAndKeepsTheChoice()
        {
            Phone.Start();
            var page = Phone.GoTo("//PlacesPage");

            Phone.Tap(page.ToolbarItems.Single(item => item.Text == "Name"));

            Assert.Equal(new[] { "Aachen Cathedral", "Brandenburg Gate", "Cologne Cathedral", "(ad)", "Neuschwanstein" }, Names(page).Take(5));

            Phone.Tap(page.ToolbarItems.Single(item => item.Text == "Rating"));
            Phone.Find<RefreshView>(page).Single().IsRefreshing = true;

            // The rating order shows after a refresh and runs from the highest rating: 9, 8, 7,
            // the ad, then 6.
            Assert.Equal(new[] { "Cologne Cathedral", "Wartburg", "Aachen Cathedral", "(ad)", "Neuschwanstein" }, Names(page).Take(5));
        }

        [Fact]
        public void SortingThatIsNotWordsFallsBackToId()
        {
            Phone.Start();
            // Set after Start, so the list reads this value; the expected first name is that of
            // the Id order.
            Xamarin.Essentials.Preferences.Set("Sorting", "Name; drop table Places");

            Assert.Equal("Cologne Cathedral", Names(Phone.GoTo("//PlacesPage"))[0]);
        }

        [Fact]
        public void PlaceOpensFromTheListWithItsMapPicturesAndWikipedia()
        {
            Phone.Start();
            Phone.Tap(Phone.GoTo("//PlacesPage"), "Aachen Cathedral");
            var page = Screen.Show();
            var map = Phone.Find<MapView>(page).Single();

            Assert.Equal("Aachen Cathedral", page.Title);
            Assert.Equal(new[] { "Aachen Cathedral" }, map.Pins.Select(pin => pin.Label));
            // The map centres on the place's own position across 0.005 degrees.
            Assert.Equal((50.7, 6.1, 0.005), (map.VisibleRegion.Center.Latitude, map.VisibleRegion.Center.Longitude, map.VisibleRegion.LatitudeDegrees));
            Assert.Equal("(browser) https://example.org/Aachen", Phone.Browser(() => Phone.Tap(Phone.Find<Button>(page).Single())));

            Phone.Tap(Phone.GoTo("//PlacesPage"), "Brandenburg Gate");
            page = Screen.Show();

            Assert.False(Phone.Find<Button>(page).Single().IsVisible);
            // Brandenburg Gate has no Wikipedia address, so its button is hidden; its two
            // pictures, contents 3 and 4, follow the description and the ad.
            Assert.Equal(new[] { "<p>Gate</p>", "(ad)", "(image)", "(image)" }, Phone.Lines(page).Skip(3));
        }

        [Fact]
        public void MapPinsEveryPlaceAroundTheirMeanAndOpensATappedOne()
        {
            Phone.Start();
            var map = Phone.Find<MapView>(Phone.GoTo("//MapPage")).Single();

            Assert.Equal(7, map.Pins.Count);
            // Mean of the seven latitudes is 353.5 / 7 = 50.5 and of the longitudes 62.8 / 7 ≈
            // 8.9714; 7.3 matches the longitude range 13.4 − 6.1, which is wider than the latitude
            // range 52.5 − 47.6 = 4.9.
            Assert.Equal(50.5, map.VisibleRegion.Center.Latitude, 6);
            Assert.Equal(8.97142857, map.VisibleRegion.Center.Longitude, 6);
            Assert.Equal(7.3, map.VisibleRegion.LatitudeDegrees, 6);

            map.Pins.Single(pin => pin.Label == "Wartburg").SendInfoWindowClick();

            Assert.Equal("Wartburg", Screen.Show().Title);

            // Replacing Places redraws the pins from the new collection, and only these two places
            // have Type 1.
            map.Places = new ObservableCollection<Place>(map.Places.Where(place => place.Type == 1));

            Assert.Equal(new[] { "Brandenburg Gate", "Neuschwanstein" }, map.Pins.Select(pin => pin.Label).OrderBy(label => label));
        }

        [Fact]
        public void AboutShowsTitleVersionAndDescription()
        {
            Phone.Start();

            var lines = Phone.Lines(Phone.GoTo("//AboutPage"));

            Assert.Equal(new[] { "About", "(image)", "Germany UNESCO World Heritage Sites Guide", "Version 1.0.1" }, lines.Take(4));
            Assert.StartsWith("With our offline tourist travel guide", lines[4]);
        }
    }
}
