// Stand-in for the Android side of Xamarin.Essentials: only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Keeps the values for the life of the process, where the phone keeps them on its storage.
    /// </summary>
    public static class Preferences
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string Get(string key, string defaultValue) =>
            values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void Set(string key, string value) => values[key] = value;
    }

    /// <summary>
    /// The phone's browser: writes the address that it would open to standard output.
    /// </summary>
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"(browser) {uri}");
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri) => Browser.OpenAsync(uri);
    }
}
