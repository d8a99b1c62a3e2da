using System;
using System.IO;
using System.Linq;
using TalvaLor.Database;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Xunit;

namespace Tests.Database
{
    /// <summary>
    /// DatabaseManager on a livesportphone.db made from the shipped SQL in a fresh folder.
    /// Tests that set SQLiteDB.DataFolder share the "AppDatabase" collection, so they never run at once.
    /// </summary>
    [Collection("AppDatabase")]
    public class DatabaseManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "talvalor-db-" + Guid.NewGuid().ToString("N"));

        public DatabaseManagerTests()
        {
            FormsPlatform.Ensure();
            SQLiteDB.DataFolder = _folder;
        }

        public void Dispose()
        {
            SQLiteDB.DataFolder = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SettingsAreSeededAndUpdatesPersist()
        {
            var db = new DatabaseManager();
            Assert.True(File.Exists(Path.Combine(_folder, "livesportphone.db")));
            var settings = db.getAppSettings();
            Assert.Equal(1, settings.FirstTime);
            Assert.Equal("EN", settings.Language);
            settings.FirstTime = 0;
            settings.Language = "TR";
            settings.TimeZone = "+2";
            settings.sunucuid = 42;
            db.updateAppSettings(settings);
            var notifications = db.getNotificationSettingsDetails();
            notifications.footballGoal = 1 - notifications.footballGoal;
            db.updateNotificationSettingsDetails(notifications);
            db.Dispose();

            var again = new DatabaseManager();
            var stored = again.getAppSettings();
            Assert.Equal(new object[] { 0, "TR", "+2", 42 }, new object[] { stored.FirstTime, stored.Language, stored.TimeZone, stored.sunucuid });
            Assert.Equal(notifications.footballGoal, again.getNotificationSettingsDetails().footballGoal);
            again.Dispose();
        }

        [Fact]
        public void PopularTeamsAreTheFiveLeaguesAndFavouritesAreAddedAndRemoved()
        {
            var db = new DatabaseManager();
            var popular = db.getMainPopularTeams();
            Assert.Equal(new[] { "England", "France", "Germany", "Italy", "Spain" }, popular.Select(t => t.country).Distinct().OrderBy(c => c));
            Assert.True(db.getAllTeams().Count > popular.Count);

            TeamNames arsenal = popular.Single(t => t.teamnamestandard == "Arsenal");
            var favourite = new TeamsFavorite { teamid = arsenal.id, teamname = arsenal.teamnamestandard, country = arsenal.country,
                sporttype = arsenal.sporttype, league = "", active = 1, imagelogo = arsenal.imagelogo };
            db.insertintoTeamsFavorite(favourite);
            var stored = Assert.Single(db.getAllFavoritedTeamsFootball());
            Assert.Equal(666, stored.teamid);
            Assert.EndsWith("/666.png", stored.ImageURL);

            db.deleteFromTeamsFavorite(stored);
            Assert.Empty(db.getAllFavoritedTeams());
            db.Dispose();
        }

        [Fact]
        public void FavouriteLeaguesGetTheNextIdAndAreRemoved()
        {
            var db = new DatabaseManager();
            db.insertFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "England", Cupname = "Premier League", Leagueid = 7 });
            db.insertFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "Spain", Cupname = "Primera Division", Leagueid = 8 });
            var spain = db.getFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "Spain", Cupname = "Primera Division" });
            Assert.Equal(2, spain.Id);

            db.deleteFromTeamsFavorite(spain);
            Assert.Equal("England", Assert.Single(db.getAllFavoriteCountryCupNames()).Country);
            Assert.Equal(2, db.getMaxFavoriteCountryCupNames());
            db.Dispose();
        }

        [Fact]
        public void TvCountriesAreChosenAndDropped()
        {
            var db = new DatabaseManager();
            Assert.Empty(db.getFavoritedCountryListForTV());
            var denmark = db.getALLCountryForTV().Single(c => c.Country == "Denmark");
            denmark.Favorited = 1;
            db.updateCountryForTV(denmark);
            Assert.Equal("Denmark", Assert.Single(db.getFavoritedCountryListForTV()).Country);

            denmark.Favorited = 0;
            db.updateCountryForTV(denmark);
            Assert.Empty(db.getFavoritedCountryListForTV());
            db.Dispose();
        }

        [Fact]
        public void EnvironmentVariableMovesTheDataFolder()
        {
            SQLiteDB.DataFolder = null;
            string before = Environment.GetEnvironmentVariable(SQLiteDB.DataFolderVariable);
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, _folder);
            try
            {
                new SQLiteDB().CreateConnection().Dispose();
                Assert.True(File.Exists(Path.Combine(_folder, SQLiteDB.DBFileName)));
            }
            finally
            {
                Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, before);
            }
        }
    }
}
