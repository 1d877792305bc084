// Stand-in for the Android host: starts the app on the bundled database as MainActivity does,
// then goes to each route given on the command line and shows each page as text.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AndroidHost
{
    static class Program
    {
        static async Task Main(string[] args)
        {
            using (var database = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", "germany.db")))
                Platform.Start(Path.Combine(AppContext.BaseDirectory, "data"), database);
            Console.WriteLine(Screen.Render(Screen.Show()));
            foreach (var route in args)
            {
                await Shell.Current.GoToAsync(route);
                Console.WriteLine();
                Console.WriteLine($"> {route}");
                Console.WriteLine(Screen.Render(Screen.Show()));
            }
        }
    }
}
