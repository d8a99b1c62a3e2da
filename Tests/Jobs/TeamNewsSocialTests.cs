using System.Linq;
using TalvaLor.Helpers;
using WebStandIn;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>J24–J29: the team page, the news and social tabs, the in-app browser and my teams.</summary>
    public class TeamNewsSocialTests : JobTest
    {
        private static Registry Registry
        {
            get { return StandInServer.EnsureStarted().Router.Registry; }
        }

        private static bool Follows(int teamid)
        {
            var db = new DatabaseManager();
            var user = Registry.Find(db.getAppSettings().sunucuid);
            bool stored = db.getAllFavoritedTeams().Any(t => t.teamid == teamid);
            Assert.Equal(stored, user != null && user.Teams.Contains(teamid));
            return stored;
        }

        // J24: Arsenal's page from a match: games newest first, follow and unfollow (stored and at the server), open a game.
        [Fact]
        public void TeamPageFollowsUnfollowsAndOpensItsGames()
        {
            Start("--notification", "Football", "74001");
            Do("wait 1", "tap imgteam1", "wait 1");
            Assert.StartsWith("page TeamPage", Screen);
            // The newest game first: Manchester City - Arsenal in two days.
            Assert.Contains("12 Label \"" + System.DateTime.Today.AddDays(2).ToString("dd-MM-yyyy"), Screen);
            // An ad row stands after the first three games.
            Assert.Matches("35 ListViewItem \\(tap\\)\\s+36 AdMobView", Screen);
            Do("tap btnfollow", "answer OK");
            Assert.True(Follows(666));
            Assert.Contains("#btnremove", Screen);
            Do("tap btnremove", "answer OK");
            Assert.False(Follows(666));
            Assert.Contains("#btnfollow", Screen);
            Do("tap 11", "wait 1");
            Assert.StartsWith("page GameDetailsPage", Screen);
            Assert.Contains("#lblteam1 \"Manchester City\"", Screen);
        }

        // J25 (and J26 in English): a favourite team's news, in English first, then in a language of its language pack; pull to refresh keeps it.
        [Fact]
        public void FavouriteTeamNewsInItsLanguages()
        {
            ToMainMenu();
            Do("tap 5", "pick pickerteams 0", "wait 1");
            Assert.Contains("\"United ready for the derby under the lights\"", Screen);
            Assert.DoesNotContain("Süper Lig", Screen); // the Turkish league's tab only in Turkish
            Do("pick pickerlangall 2", "refresh lstviewnewsAllNews", "wait 1");
            Assert.Contains("#pickerlangall \"Language\" = \"French\"", Screen);
            Assert.Contains("\"Manchester United prépare le derby\"", Screen);
            Assert.DoesNotContain("United ready", Screen);
        }

        // J26: in Turkish the Süper Lig tab is there (Turkish news); a league tab's picker changes its language.
        [Fact]
        public void LeagueNewsTabsWithTheirLanguages()
        {
            Start();
            Do("tap 2", "tap 4", "tap imgNextMyTeams", "tap imgfvrt", "answer OK", "tap imgNextMyTeams1", "tap 5");
            Do("tap 32", "refresh lstviewnewsTurkeySuperLig", "wait 1");
            Assert.Contains("\"Fenerbahçe üç puana yakın\"", Screen);
            // A harmless mistake: the Beşiktaş item has no link, so tapping it opens nothing.
            Assert.Contains("43 Image #imgnewsimg http://www.newsimages.example/news/22.jpg", Screen);
            Assert.StartsWith("page MainMenuPage", Do("tap 43"));
            Do("tap 22", "pick pickerlangEPL 1", "wait 1");
            Assert.Contains("#lstviewnewsEnglandPremierLg 1 items", Screen);
            Assert.Contains("\"Arsenal: Lindqvist trifft wieder\"", Screen);
        }

        // J27: tapping a news item's picture opens its article in the in-app browser; back returns.
        [Fact]
        public void NewsArticleOpensInTheInAppBrowser()
        {
            ToMainMenu();
            Do("tap 5", "pick pickerteams 0", "wait 1", "tap imgnewsimg");
            Assert.StartsWith("page NewsWebview", Screen);
            Assert.Contains("WebView #webView http://www.newsimages.example/articles/7", Screen);
            Assert.StartsWith("page MainMenuPage", Do("back"));
        }

        // J28 (and J29's add): a team added on my teams is in the social tab's picker; its feed shows its tweets.
        [Fact]
        public void SocialFeedOfAFavouriteTeam()
        {
            ToMainMenu();
            Do("tap 11", "type 25 ars", "tap imgvrt", "answer OK", "tap 8", "pick pickerteams 1", "wait 1");
            Assert.Contains("= \"Arsenal\" of [0:Manchester United | 1:Arsenal]", Screen);
            Assert.Contains("data-account=\"Arsenal\"", Screen);
        }

        // J29: search, add a favourite (stored, registered at the server), see it on the favourites tab, remove it.
        [Fact]
        public void MyTeamsSearchAddAndRemove()
        {
            ToMainMenu();
            Do("tap 11", "type 25 bay", "tap imgvrt", "answer OK");
            Assert.Contains("#lstviewteams 2 items", Screen);
            Assert.True(Follows(833));
            Do("tap 22");
            Assert.Contains("#mylblteamname \"Bayer Leverkusen\"", Screen);
            Do("tap myimgvrt", "answer OK");
            Assert.False(Follows(833));
            Assert.DoesNotContain("Bayer Leverkusen", Screen);
        }

        // A harmless mistake: no favourite team on the news tab; a pull to refresh shows the news of every team.
        [Fact]
        public void NewsTabWithoutAFavouriteTeam()
        {
            Start();
            Do("tap 2", "tap 3", "tap imgNextMyTeams", "tap imgfvrt", "answer OK", "tap imgNextMyTeams1", "tap 5", "pick pickerteams 0");
            Assert.Contains("#pickerteams \"Select your favourite teams\" = (none) of []", Screen);
            Do("refresh lstviewnewsAllNews", "wait 1");
            Assert.Contains("#lstviewnewsAllNews 10 items", Screen);
        }
    }
}
