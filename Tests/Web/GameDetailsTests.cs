using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database;
using TalvaLor.Model;
using TalvaLor.Services;
using Xunit;

namespace Tests.Web
{
    /// <summary>A match's details, statistics, live updates and league table from the stand-in.</summary>
    [Collection("AppDatabase")]
    public class GameDetailsTests
    {
        [Fact]
        public async Task DetailsAndStatisticsOfAFinishedGame()
        {
            using (new WebSetup())
            {
                var details = await ServiceGameDetailsFirebase.getGameDetailsINHERE("Football", "74006");
                Assert.Equal(("Juventus", "Inter", "2 ", "1"), (details.Team1, details.Team2, details.Score1, details.Score2));
                Assert.Equal(("Italy", "Serie A", "384"), (details.Country, details.Cupname, details.Cupid));
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), details.Dateofevent);
                Assert.Equal("3-5-2", details.Formation1);
                Assert.Equal(16, ServiceGameDetails.getLinesUp(details.Lineshome, details.Substituteshome).Count);
                Assert.Equal(5, ServiceGameDetails.convertTimeLineEvents(details.Events).Count);

                var stats = await ServiceGameDetailsFirebase.getGameStatiscitsINHERE("Football", "74006");
                Assert.Equal((48, 52), (stats.Ballposteam1, stats.Ballposteam2));
                Assert.Equal(("4", "6"), (stats.Cornersteam1, stats.Cornersteam2));
            }
        }

        [Fact]
        public async Task AScorePutReachesTheDetailsSubscriber()
        {
            using (new WebSetup())
            {
                var seen = new List<string>();
                // As the details page listens (GameDetails.2.xaml.cs).
                var subscription = new FirebaseClient("https://gamefeed.example/games/Football/").Child("74002")
                    .AsObservable<GameDetailsFirebase>(null, "74002")
                    .Subscribe(t => { lock (seen) { seen.Add(t.Object?.score); } });
                try
                {
                    await WebSetup.WaitUntil(() => { lock (seen) { return seen.Contains("1 - 0"); } }, "the node arrives");
                    await WebSetup.Put("https://sportsfeed-db.example/games/Football/74002/score.json", "\"2 - 0\"");
                    await WebSetup.WaitUntil(() => { lock (seen) { return seen.Contains("2 - 0"); } }, "the new score arrives");
                }
                finally
                {
                    subscription.Dispose();
                    await WebSetup.Put("https://sportsfeed-db.example/games/Football/74002/score.json", "\"1 - 0\"");
                }
            }
        }

        [Fact]
        public async Task StandingsOfALeagueCountItsFinishedGames()
        {
            using (new WebSetup())
            {
                var table = await new ServiceGameDetails().getRankingForLeague("8");
                Assert.Equal(6, table.Count);
                Assert.Equal(("1", "40"), (table[0].Position, table[0].Points));
                Assert.Equal(table.Select(r => int.Parse(r.Points)).OrderByDescending(p => p), table.Select(r => int.Parse(r.Points)));
                Assert.Empty(await new ServiceGameDetails().getRankingForLeague("99999"));
            }
        }
    }
}
