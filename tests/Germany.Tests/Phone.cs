using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidHost;
using Germany;
using Germany.Data;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Germany.Tests
{
    /// <summary>
    /// Starts the app on the host's platform with a test's own database, in a data folder of its
    /// own, and finds and taps what is on screen as the Android renderers do.
    /// </summary>
    public static class Phone
    {
        public static string NewData() => Path.Combine(Path.GetTempPath(), "germany-tests", Guid.NewGuid().ToString(), "data");

        public static string DatabaseName
        {
            get
            {
                var version = typeof(App).Assembly.GetName().Version;
                return $"{version.Major}.{version.Minor}.{version.Build}.db";
            }
        }

        /// <summary>
        /// The home place with two pictures, then seven places; the fifth has no Wikipedia address
        /// and two pictures.
        /// </summary>
        public static List<Place> Places() => new List<Place>
        {
            new Place { Home = true, Name = "Germany", Description = "<p>World heritage</p>", Latitude = 51, Longitude = 10 },
            new Place { Name = "Cologne Cathedral", Short = "Gothic", Rating = 9, Latitude = 50.9, Longitude = 6.9, Wikipedia = "https://example.org/Cologne" },
            new Place { Name = "Aachen Cathedral", Short = "Chapel", Rating = 7, Latitude = 50.7, Longitude = 6.1, Wikipedia = "https://example.org/Aachen" },
            new Place { Name = "Wartburg", Short = "Castle", Rating = 8, Latitude = 51.0, Longitude = 10.3, Wikipedia = "https://example.org/Wartburg" },
            new Place { Name = "Speyer Cathedral", Short = "Romanesque", Rating = 4, Latitude = 49.3, Longitude = 8.4, Wikipedia = "https://example.org/Speyer" },
            new Place { Name = "Brandenburg Gate", Short = "Gate", Type = 1, Rating = 5, Latitude = 52.5, Longitude = 13.4, Description = "<p>Gate</p>" },
            new Place { Name = "Zollverein", Short = "Mine", Rating = 2, Latitude = 51.5, Longitude = 7.0, Wikipedia = "https://example.org/Zollverein" },
            new Place { Name = "Neuschwanstein", Short = "Fairy tale", Type = 1, Rating = 6, Latitude = 47.6, Longitude = 10.7, Wikipedia = "https://example.org/Neuschwanstein" },
        };

        /// <summary>
        /// Writes the places and their pictures, whose contents are 1 to 4, to a new database and
        /// starts the app from it in the data folder (a new one by default), sorting by Id.
        /// </summary>
        public static App Start(string data = null, List<Place> places = null)
        {
            data = data ?? NewData();
            places = places ?? Places();
            var pictures = new (int place, byte content)[] { (0, 1), (0, 2), (5, 3), (5, 4) };
            var source = Path.Combine(Path.GetDirectoryName(data), Guid.NewGuid() + ".db");
            Directory.CreateDirectory(Path.GetDirectoryName(data));
            using (var database = new SQLiteConnection(source))
            {
                database.CreateTable<Place>();
                database.CreateTable<Picture>();
                database.InsertAll(places);
                database.InsertAll(pictures.Select(picture => new Picture { PlaceId = places[picture.place].Id, Content = new[] { picture.content } }));
            }
            Preferences.Set("Sorting", "Id");
            using (var stream = File.OpenRead(source))
                return Platform.Start(data, stream);
        }

        public static Page GoTo(string route)
        {
            Shell.Current.GoToAsync(route).Wait();
            return Screen.Show();
        }

        public static List<string> Lines(Page page) => Screen.Render(page).Split('\n').ToList();

        public static IEnumerable<T> Find<T>(Element element) where T : Element
        {
            if (element is T found)
                yield return found;
            IEnumerable<Element> children = element is ItemsView itemsView ? Screen.ItemViews(itemsView) : ((IElementController)element).LogicalChildren;
            foreach (var child in children.ToList())
                foreach (var descendant in Find<T>(child))
                    yield return descendant;
        }

        public static void Tap(Button button) => ((IButtonController)button).SendClicked();

        public static void Tap(ImageButton button) => ((IButtonController)button).SendClicked();

        public static void Tap(ToolbarItem item) => ((IMenuItemController)item).Activate();

        /// <summary>
        /// Taps the list item of the named place, drawn through the list's template.
        /// </summary>
        public static void Tap(Page page, string name)
        {
            var item = Screen.ItemViews(Find<CollectionView>(page).Single()).Single(view => (view.BindingContext as Place)?.Name == name);
            item.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(item);
        }

        public static string Browser(Action action)
        {
            var output = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(output);
            }
            return writer.ToString().Trim();
        }
    }
}
