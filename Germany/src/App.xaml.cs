/*
 * Opens the app's SQLite database, named after the assembly's major.minor.build version in the
 * local application data folder. When a seed stream is given, every other file in that folder is
 * deleted, and the stream is copied in only if the versioned file is missing. The connection is
 * then registered as a singleton before the shell page is created.
 */
using SQLite;
using System;
using System.IO;
using System.Reflection;
using Xamarin.Forms;

namespace Germany {
    public partial class App : Application {
        public App(Stream stream) {
            InitializeComponent();
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string databaseName = string.Format("{0}.{1}.{2}.db", version.Major, version.Minor, version.Build);
            string databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), databaseName);
            if (stream != null) {
                // This removes every file in the folder except the current database, not only
                // older .db files.
                foreach (string file in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))) {
                    if (Path.GetFileName(file) != databaseName) {
                        File.Delete(file);
                    }
                }
                // An existing file for this version is kept, so its data survives restarts.
                if (!File.Exists(databasePath)) {
                    using (FileStream fileStream = new FileStream(databasePath, FileMode.Create)) {
                        stream.CopyTo(fileStream);
                    }
                }
            }
            // The connection is registered before AppShell is constructed, so it already exists
            // when the shell is built.
            DependencyService.RegisterSingleton<SQLiteConnection>(new SQLiteConnection(databasePath, true));
            MainPage = new AppShell();
        }

        protected override void OnStart() {
        }

        protected override void OnSleep() {
        }

        protected override void OnResume() {
        }
    }
}
