/*
 * Checks start-up: an older database and another file are cleared, the shell gets its four
 * sections and Home shows the home place; a later start keeps the first copy.
 */
using System.IO;
using System.Linq;
using AndroidHost;
using Xamarin.Forms;
using Xunit;

namespace Germany.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCopiesTheDatabaseOnceAndOpensTheShellOnHome()
        {
            var data = Phone.NewData();
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "1.0.0.db"), "older");
            File.WriteAllText(Path.Combine(data, "notes.txt"), "other");

            var app = Phone.Start(data);

            Assert.Equal(new[] { Phone.DatabaseName }, Directory.GetFiles(data).Select(Path.GetFileName));
            var shell = (Shell)app.MainPage;
            Assert.Equal(new[] { "Home", "Browse", "Map", "About" }, shell.Items.Select(item => item.Title));
            Assert.Equal(new[] { "Home", "Germany", "<p>World heritage</p>", "[Browse]", "(image)", "(image)" }, Phone.Lines(Screen.Show()));

            var places = Phone.Places();
            places[0].Name = "Deutschland";
            // The home place is renamed in the new source, yet the title line still reads Germany,
            // so the copied database is kept.
            Phone.Start(data, places);

            Assert.Equal("Germany", Phone.Lines(Screen.Show())[1]);
        }
    }
}
