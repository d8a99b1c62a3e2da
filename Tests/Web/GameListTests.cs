using System;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database;
using TalvaLor.Services;
using TalvaLor.ViewModels;
using Xunit;

namespace Tests.Web
{
    /// <summary>The games tab's lists, read from the stand-in's Firebase through the app's service and view model.</summary>
    [Collection("AppDatabase")]
    public class GameListTests
    {
        [Fact]
        public async Task ADaysGamesComeGroupedByCountryAndLeague()
        {
            using (new WebSetup())
            {
                var service = new ServiceGameListGroupingPage();
                var games = await service.getGamesFromFirebase(WebSetup.Day(0));

                Assert.Equal(9, games.Count);
                Assert.Equal(new[] { "England", "Spain", "Italy", "Turkey", "Denmark" }, games.Select(g => g.Country).Distinct());
                Assert.All(games.Where(g => g.Country == "England"), g => Assert.Equal("Premier League", g.Cupname));
                var derby = games.Single(g => g.Gameid == 74001);
                Assert.Equal(("Arsenal", "Chelsea", "2", "1", "Red"), (derby.Team1, derby.Team2, derby.Score1, derby.Score2, derby.TimeingameColor));

                Assert.Empty(await service.getGamesFromFirebase(WebSetup.Day(10)));
            }
        }

        [Fact]
        public async Task LiveListKeepsGamesInPlayAndFollowsScoresPut()
        {
            using (new WebSetup())
            {
                var vm = new GameListGroupingPageViewModel();
                string day = WebSetup.Day(0);
                await vm.getOnlyLiveGamesFromFirebase(day, "Football");
                var live = vm.GamesLive.Select(g => g.Gameid).ToList();
                Assert.Contains(74001, live);
                Assert.Contains(74007, live);
                Assert.Contains(74008, live);
                Assert.DoesNotContain(74004, live);
                Assert.DoesNotContain(74003, live);
                Assert.All(vm.GamesLive, g => Assert.Equal("Red", g.TimeingameColor));

                string game = "https://sports-listings.example/games/FootballList/" + day + "/Turkey/Super Lig/74008/";
                // The view model's listener (ListenChangesFromFirebaseOnlyLiveGamesINHERE), less its hop to the UI
                // thread: another test may leave Device.PlatformServices on a loop that nothing runs here.
                var listener = new FirebaseClient("https://your-firebase-project.firebaseio.com/games/FootballList/").Child(day)
                    .AsObservable<string>(null, day).Subscribe(t => vm.getGamesFromFirebaseOnlyForLiveUPDATEOlnyLiveGames(day));
                try
                {
                    await WebSetup.Put(game + "Score1.json", "\"3\"");
                    await WebSetup.WaitUntil(() => vm.GamesLive.Any(g => g.Gameid == 74008 && g.Score1 == "3"), "the new score reaches the live list");
                    await WebSetup.Put(game + "Timeingame.json", "\"FT\"");
                    await WebSetup.WaitUntil(() => vm.GamesLive.All(g => g.Gameid != 74008), "the finished game leaves the live list");
                }
                finally
                {
                    listener.Dispose();
                    await WebSetup.Put(game + "Score1.json", "\"2\"");
                    await WebSetup.Put(game + "Timeingame.json", "\"81'\"");
                }
            }
        }
    }
}
