using System.Linq;
using System.Threading.Tasks;
using TalvaLor.Helpers;
using TalvaLor.Services;
using Xunit;

namespace Tests.Web
{
    /// <summary>A team's games, decrypted news and the user's server registrations, through the app's services.</summary>
    [Collection("AppDatabase")]
    public class TeamNewsAndUserTests
    {
        [Fact]
        public async Task ATeamsGamesComeNewestFirstWithAnAdAfterThree()
        {
            using (new WebSetup())
            {
                var games = (await new ServiceFVTTeamGameList().getGames("666")).Single().Games;
                Assert.Equal(new[] { 76001, 74001, 73011, 0, 73001 }, games.Select(g => g.gameid));
                Assert.True(games[3].ad);
                Assert.Equal("http://www.sportsfeed.example/images-team/666.png", games[1].logo1);
            }
        }

        [Fact]
        public async Task NewsIsDecryptedForATeamAndForALeague()
        {
            using (new WebSetup())
            {
                var news = new ServiceNews();
                var team = await news.getNewsForLeagueTabs("666", "en", "All");
                Assert.Equal(2, team.Count);
                Assert.StartsWith("Arsenal keep", team[0].Headline);

                var league = await news.getNewsForLeagueTabs("0", "de", "Germany Bundesliga");
                Assert.Equal(new[] { "Kicker", "Ruhr Nachrichten" }, league.Select(n => n.Sourcename));
                Assert.Empty(await news.getNewsForLeagueTabs("0", "tr", "Germany Bundesliga"));
            }
        }

        [Fact]
        public async Task UserTeamAndNotificationsAreRegisteredAtTheServer()
        {
            using (var web = new WebSetup())
            {
                var php = new ServerPhpHelper();
                int id = await php.getIDfromServer("device-token-1");
                Assert.True(id > 0);
                Assert.Equal(id, await php.getIDfromServer("device-token-1"));
                var user = web.Server.Router.Registry.Find(id);

                Assert.Equal(1, php.saveDeleteTeamfromServer("device-token-1", id, 666, "save"));
                Assert.Equal(1, php.saveDeleteTeamfromServer("device-token-1", id, 835, "save"));
                Assert.Equal(1, php.saveDeleteTeamfromServer("device-token-1", id, 666, "delete"));
                Assert.Equal(new[] { 835 }, user.Teams);
                Assert.Equal(0, php.saveDeleteTeamfromServer("other-token", id, 992, "save"));

                Assert.Equal(1, php.activatedeactivateNotificationForUserAtServer("device-token-1", id, "deactivate"));
                Assert.False(user.Notifications);
                Assert.Equal(1, php.runChangesForNotificationAtServer("device-token-1", id, "deactivategoal"));
                Assert.False(user.Settings["goal"]);
                Assert.True(user.Settings["redcard"]);
            }
        }
    }
}
