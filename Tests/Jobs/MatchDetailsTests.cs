using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using TalvaLor.Helpers;
using Tests.Web;
using WebStandIn;
using Xamarin.Forms;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// J14–J23: a match's details page, opened as a notification's launch opens it. The tab headers are
    /// 16 Info, 18 Timeline, 20 News, then 22, 24, 26 for the tabs the match keeps.
    /// </summary>
    public class MatchDetailsTests : JobTest
    {
        private static FirebaseStore Store
        {
            get { return StandInServer.EnsureStarted(new Uri(Environment.GetEnvironmentVariable("HTTPS_PROXY")).Port).Store; }
        }

        private string Open(string gameid)
        {
            // The launch arguments name the sport and the game, and the wait lets the page finish
            // loading.
            Start("--notification", "Football", gameid);
            return Do("wait 2.5");
        }

        /// <summary>The screen from the first line that holds the text on.</summary>
        private string From(string text)
        {
            // If the text is missing, IndexOf gives -1 and Substring throws, so a missing marker
            // fails the test.
            return Screen.Substring(Screen.IndexOf(text, StringComparison.Ordinal));
        }

        /// <summary>Runs the steps, then puts the game's node at the server back as it was.</summary>
        private static void Restoring(string gameid, Action steps)
        {
            var saved = Store.Get("games/Football/" + gameid);
            try
            {
                steps();
            }
            finally
            {
                // The saved node is written back even when the steps throw.
                Store.Put("games/Football/" + gameid, saved);
            }
        }

        [Fact]
        public void J14HeaderAndInfoWithCountdownLastGamesAndTv()
        {
            Open("74003");
            // The countdown starts two seconds after the load and ticks each second, to the kick-off that
            // today's list shows (at the server's UTC+1: the next one from now on).
            Do("wait 2");
            // Time is taken at the server's UTC+1. A kick-off already passed today moves to
            // tomorrow: at 21:00 with Matchtime "20:00", kick-off is tomorrow at 20:00, 23 hours
            // on. The shown HH:MM:SS must be within 5 seconds of that.
            var now = DateTime.UtcNow.AddHours(1);
            var kickoff = now.Date + TimeSpan.Parse((string)Store.Get("games/FootballList/" + WebSetup.Day(0) + "/England/Premier League/74003/Matchtime"));
            kickoff = kickoff < now ? kickoff.AddDays(1) : kickoff;
            var shown = TimeSpan.Parse(Regex.Match(Screen, "#lbltimer \"(\\d\\d:\\d\\d:\\d\\d)\"").Groups[1].Value);
            Assert.InRange((kickoff - now - shown).TotalSeconds, -5, 5);
            Assert.Contains("#lblteam1 \"Manchester United\"", Screen);
            Assert.Contains("#lblstadium \"Old Trafford\"", Screen);
            Assert.Contains("\"lose\"", From("#listviewLastGamesTeam1"));
            Assert.Contains("\"Sky Sports\"", From("#listviewTVListingHD"));
            Assert.Contains("\"TV3 Sport\"", From("#listviewTVListingSD"));
            // This match has no line-ups, so no line-up header appears.
            Assert.DoesNotContain("\"Linesup\"", Screen);
        }

        [Fact]
        public void J15TimelineHeadToHeadAndStatistics()
        {
            Open("73021");
            // Header 18 is the Timeline tab.
            Do("tap 18", "wait 1");
            Assert.Contains("\"L\"", From("#listviewLastFormsTeam1"));
            Assert.Contains("\"Asist:F. Kaiser\"", From("#listviewTimeLine"));
            Assert.Contains("\"61: 61 (61 %)\"", From("SfChart"));
            Assert.Contains("#lbltotalshotsteam1 \"18\"", Screen);
            Assert.Contains("\"Borussia Dortmund\"", From("#listviewhead2headgames"));
        }

        [Fact]
        public void J16LiveScoreClockAndEvents()
        {
            Restoring("74002", () =>
            {
                Open("74002");
                // A game in play today shows its status, not a countdown.
                Assert.Contains("#lbltimer \"HT\"", Screen);
                // The page listens 20 seconds after the timeline opens.
                Do("tap 18", "wait 21");
                // The patch changes score, clock, events and the timeline field at once, after the
                // 21-second wait has passed the page's 20-second start of listening.
                Store.Patch("games/Football/74002", JObject.Parse("{score:'2 - 0',timeingame:\"52'\",events:'{home;goal;50;K. Walsh}',timeline:'1'}"));
                Do("wait 2");
                // The home score label carries a trailing space, so the expected text is "2 ".
                Assert.Contains("#lblscore1 \"2 \"", Screen);
                Assert.Contains("#lbltimer \"52'\"", Screen);
                Assert.Contains("\"K. Walsh\"", From("#listviewTimeLine"));
            });
        }

        [Fact]
        public void J17NewsOfBothTeams()
        {
            Open("73021");
            Do("tap 20", "wait 2");
            Assert.Contains("\"Bayern gewinnt den Klassiker\"", Screen);
            // The first team's news comes first; tap 33 brings the other team's.
            Do("tap 33", "wait 2");
            Assert.Contains("\"BVB verliert in München\"", Screen);
        }

        [Fact]
        public void J18LineupsInTheirFormationsWithSubstitutes()
        {
            Open("73021");
            // Header 22 is the first kept tab, here the line-ups.
            Do("tap 22", "wait 1");
            var pitch = From("#stackteamssquadX");
            Assert.Contains("\"4-1-4-1\"", pitch);
            Assert.Contains("\"5-3-2\"", pitch);
            Assert.Contains("\"H. Roth\"", pitch);
            Assert.Contains("\"E. Lehmann\"", pitch);
            Assert.Contains("\"B. Frank\"", From("#stackteam1subX"));
            // After a refresh the tab draws them again in place of the first drawing.
            Do("tap imgrefresh", "wait 2", "tap 16", "tap 22", "wait 1");
            // Single matches show the refresh replaced the first drawing instead of adding a
            // second one.
            Assert.Single(Regex.Matches(Screen, "\"4-1-4-1\""));
            Assert.Single(Regex.Matches(Screen, "\"B. Frank\""));
        }

        [Fact]
        public void J19StandingsOfTheLeague()
        {
            // No line-ups for this match: the ranking tab moves to the fourth header.
            Open("74003");
            // With no line-ups, header 22 opens the ranking.
            Do("tap 22", "wait 2");
            var table = From("#datagridranking");
            Assert.Contains("\"Team\"", table);
            Assert.Contains("#lblscore2 \"1\"", table);
            Assert.Contains("\"Manchester United\"", table);
        }

        [Fact]
        public void J20TweetsOfBothTeams()
        {
            Open("74001");
            Do("tap 26", "wait 2");
            // Tweets are read from the web view's HTML, not from the screen text; the cast fails
            // if the source is not HtmlWebViewSource.
            var html = ((HtmlWebViewSource)Host.CurrentPage.FindByName<WebView>("webView_social1").Source).Html;
            Assert.Contains("E. Sandoval makes it 2-1", html);
            Assert.Contains("L. Farrow levels it", html);
        }

        [Fact]
        public void J21FavouriteLeagueAddedRemovedAndShownOnTop()
        {
            Open("74007");
            // Adding and then removing the league leaves no favourites; a third tap adds it back.
            Do("tap imgAddCupToFavorite", "answer OK", "tap imgAddCupToFavorite", "answer OK");
            Assert.Empty(new DatabaseManager().getAllFavoriteCountryCupNames());
            Do("tap imgAddCupToFavorite", "answer OK");
            Assert.Equal("Italy Serie A", new DatabaseManager().getAllFavoriteCountryCupNames().Select(f => f.Country + " " + f.Cupname).Single());
            Do("tap imgbackmanual", "wait 2");
            Assert.StartsWith("page MainMenuPage", Screen);
            // The league must sit on the fourth line from the favourites heading, so on top of the
            // list.
            Assert.Contains("\"Serie A\"", From("\"Favourite leagues\"").Split('\n')[3]);
        }

        [Fact]
        public void J22OpensEitherTeamsPage()
        {
            Open("73021");
            Assert.StartsWith("page TeamPage", Do("tap imgteam2", "wait 1"));
            Assert.Contains("Borussia Dortmund", Screen);
            // "back" must return to the details page before the other team is opened.
            Assert.StartsWith("page GameDetailsPage", Do("back"));
            Assert.StartsWith("page TeamPage", Do("tap imgteam1", "wait 1"));
            Assert.Contains("Bayern München", Screen);
        }

        [Fact]
        public void J23RefreshShowsTheServersScoreThenBackToTheMenu()
        {
            Restoring("73021", () =>
            {
                Open("73021");
                // The score changes only at the server; the refresh must load it.
                Store.Put("games/Football/73021/score", "4 - 1");
                Do("tap imgrefresh", "wait 2");
                Assert.Contains("#lblscore1 \"4 \"", Screen);
                Assert.StartsWith("page MainMenuPage", Do("tap imgbackmanual", "wait 1"));
            });
        }

        // The code checks a match that has not started: no statistics on the timeline, no events.
        // Once it has kicked off, a refresh brings its statistics to the timeline.
        [Fact]
        public void TimelineOfAMatchNotStartedHasNoStatistics()
        {
            // Restoring covers only the game node, so the statistics node is saved and put back on
            // its own.
            var statistics = Store.Get("statistics/Football/76001");
            Restoring("76001", () =>
            {
                try
                {
                    Open("76001");
                    Do("tap 18", "wait 1");
                    Assert.DoesNotContain("#stacklayoutStatistics", Screen);
                    Assert.DoesNotContain("ListViewItem", From("#listviewTimeLine"));
                    // A kick-off the day before marks the match as started. Copying the statistics
                    // of 73021 makes the expected 18 shots the same as in J15.
                    Store.Put("games/Football/76001/cupinfo/dt", WebSetup.Day(-1) + " 17:30");
                    Store.Put("statistics/Football/76001", Store.Get("statistics/Football/73021"));
                    // After the refresh, the Info tab and then the Timeline tab are opened to
                    // redraw the timeline.
                    Do("tap imgrefresh", "wait 2", "tap 16", "tap 18", "wait 1");
                    Assert.Contains("#stacklayoutStatistics", Screen);
                    Assert.Contains("#lbltotalshotsteam1 \"18\"", Screen);
                }
                finally
                {
                    Store.Put("statistics/Football/76001", statistics);
                }
            });
        }
    }
}
