using System;
using System.Linq;
using System.Threading.Tasks;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Tests.Web;
using WebStandIn;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// J9–J12: the games tab (GameListGroupingPageView). Its tab headers are 25 All games and 27 Live games.
    /// </summary>
    public class GamesTabTests : JobTest
    {
        private static FirebaseStore Store
        {
            get { return StandInServer.EnsureStarted(new Uri(Environment.GetEnvironmentVariable("HTTPS_PROXY")).Port).Store; }
        }

        /// <summary>The screen from the first line that holds the text on.</summary>
        private string From(string text)
        {
            return Screen.Substring(Screen.IndexOf(text, StringComparison.Ordinal));
        }

        /// <summary>The number of the list row that shows the label.</summary>
        private string Row(string label)
        {
            var lines = Screen.Split('\n');
            int at = Array.FindIndex(lines, l => l.EndsWith("Label \"" + label + "\""));
            return lines.Take(at).Last(l => l.EndsWith("ListViewItem (tap)")).Trim().Split(' ')[0];
        }

        /// <summary>A Premier League game's kick-off in today's list at the server (UTC+1), shown at GMT.</summary>
        private static string AtGmt(string gameid)
        {
            var listed = (string)Store.Get("games/FootballList/" + WebSetup.Day(0) + "/England/Premier League/" + gameid + "/Matchtime");
            return DateTime.ParseExact(listed, "HH:mm", null).AddHours(-1).ToString("HH:mm");
        }

        [Fact]
        public void J9GroupedByCountryAndLeagueFavouritesOnTopInTheUsersZoneLanguageAndTv()
        {
            Start();
            new DatabaseManager().insertFavoriteCountryCupNames(new FavoriteCountryCupNames { Sporttype = "Football", Country = "England", Cupname = "Premier League" });
            // The start image, Turkish, the first popular team, Turkey for TV listings, next.
            Do("tap 2", "tap 4", "tap imgvrt", "answer OK", "tap imgNextMyTeams", "tap 29", "answer OK", "tap imgNextMyTeams1", "wait 1");
            // Favourites are inserted one by one at the top; the server's kick-offs (UTC+1) at GMT show an hour earlier;
            // HT reads "DA" in Turkish; only Turkey's channel of the three countries that show Arsenal's game.
            Assert.Matches("(?s)\"Favori ligler\".*\"Premier League\".*\"" + AtGmt("74002") + "\"\\s+\\d+ Label \"DA\".*\"" + AtGmt("74001")
                + "\"\\s+\\d+ Label \"67'\".*\"Arsenal\".*/ssport\\.png.*\"England\".*\"Spain\"", From("#listView"));
            Assert.DoesNotContain("skysports.png", Screen);
            Assert.DoesNotContain("tv3sport.png", Screen);
        }

        [Fact]
        public void J10AnotherDatesGames()
        {
            ToMainMenu();
            Do("tap imgdateselector", "answer " + WebSetup.Day(1), "wait 1");
            Assert.Contains("#lbldateSelectedshower \"" + DateTime.Today.AddDays(1).Day + "\"", Screen);
            Assert.Matches("(?s)\"Germany\".*\"Bundesliga\".*\"RB Leipzig\".*\"France\".*\"USA\"", From("#listView"));
            Assert.DoesNotContain("\"Arsenal\"", Screen);
        }

        [Fact]
        public void J10ADateBeforeThePromptsMinimumKeepsTodaysGames()
        {
            ToMainMenu();
            Do("tap imgdateselector", "answer " + WebSetup.Day(-3), "wait 1");
            Assert.Contains("#lbldateSelectedshower \"" + DateTime.Today.Day + "\"", Screen);
            Assert.Contains("\"67'\"", Screen);
            Assert.DoesNotContain("\"FT\"", Screen);
        }

        [Fact]
        public async Task J11LiveGamesFollowAScoreChangedAtTheServer()
        {
            var path = "games/FootballList/" + WebSetup.Day(0) + "/England/Premier League/74001/Score1";
            var finished = "games/FootballList/" + WebSetup.Day(0) + "/Turkey/Super Lig/74008/Timeingame";
            var saved = Store.Get(path);
            try
            {
                ToMainMenu();
                Do("tap 27", "wait 1");
                Assert.Matches("(?s)\"England\".*\"67'\"\\s+\\d+ Label \"2\".*\"HT\".*\"Italy\".*\"34'\".*\"Turkey\".*\"81'\"", From("#listView_live"));
                Assert.DoesNotContain("\"Manchester United\"", From("#listView_live"));
                await WebSetup.Put("https://sports-listings.example/" + path.Replace(" ", "%20") + ".json", "\"3\"");
                Do("wait 2");
                Assert.Matches("\"67'\"\\s+\\d+ Label \"3\"", From("#listView_live"));
                // A game that finishes leaves the live list.
                Store.Put(finished, "FT");
                Do("wait 2");
                Assert.DoesNotContain("\"Fenerbahçe\"", From("#listView_live"));
            }
            finally
            {
                Store.Put(path, saved);
                Store.Put(finished, "81'");
            }
        }

        [Fact]
        public void J12TapAGameOpensItsDetails()
        {
            ToMainMenu();
            Do("tap " + Row("Chelsea"), "wait 1");
            Assert.StartsWith("page GameDetailsPage", Screen);
            Assert.Contains("#lblteam1 \"Arsenal\"", Screen);
            Assert.Contains("#lblteam2 \"Chelsea\"", Screen);
        }
    }
}
