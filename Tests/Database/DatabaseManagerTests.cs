/*
 * Gives each test its own temporary data folder: the constructor sets it before the test and
 * Dispose removes it afterwards. The test inserts, looks up and deletes favourite leagues through
 * one DatabaseManager.
 */
using System;
using System.IO;
using FormsHost;
using TalvaLor.Database;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Xamarin.Forms;
using Xunit;

namespace Tests.Database
{
    /// <summary>
    /// DatabaseManager on a livesportphone.db made from the shipped SQL in a fresh folder.
    /// Tests that set the data folder share the "AppDatabase" collection, so they never run at once.
    /// </summary>
    [Collection("AppDatabase")]
    public class DatabaseManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh GUID-named folder
        /// and database.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "talvalor-db-" + Guid.NewGuid().ToString("N"));

        public DatabaseManagerTests()
        {
            Device.PlatformServices = new HostPlatformServices(new UiLoop(), null, Path.Combine(_folder, "isolated"));
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, _folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, null);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void FavouriteLeaguesGetTheNextIdAndAreRemoved()
        {
            var db = new DatabaseManager();
            db.insertFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "England", Cupname = "Premier League", Leagueid = 7 });
            db.insertFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "Spain", Cupname = "Primera Division", Leagueid = 8 });
            // The lookup matches on sport, country and cup name only, and returns the second
            // insert, which has Id 2.
            var spain = db.getFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "Spain", Cupname = "Primera Division" });
            Assert.Equal(2, spain.Id);

            db.deleteFromTeamsFavorite(spain);
            Assert.Equal("England", Assert.Single(db.getAllFavoriteCountryCupNames()).Country);
            // After the delete only England's row is left, yet this still reports 2.
            Assert.Equal(2, db.getMaxFavoriteCountryCupNames());
            // Closes the manager before Dispose deletes the folder that holds the database file.
            db.Dispose();
        }
    }
}
