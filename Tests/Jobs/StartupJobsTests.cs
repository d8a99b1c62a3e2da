using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using TalvaLor;
using TalvaLor.Helpers;
using TalvaLor.Model.DBModel;
using WebStandIn;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>Start-up and onboarding (J1-J8) beyond what StartupTests covers.</summary>
    public class StartupJobsTests : JobTest
    {
        // The stand-in JobTest started in this process.
        private static Registry Registry
        {
            get { return StandInServer.EnsureStarted().Router.Registry; }
        }

        private static AppSettings Settings(Action<AppSettings> change = null)
        {
            var database = new DatabaseManager();
            AppSettings settings = database.getAppSettings();
            if (change != null)
            {
                change(settings);
                database.updateAppSettings(settings);
            }
            return settings;
        }

        /// <summary>A first start (the host stores its push token), then the device registered at the server.</summary>
        private int FirstStartRegistered()
        {
            Start();
            int id = Registry.Register(Host.PushToken);
            Settings(s => s.sunucuid = id);
            return id;
        }

        // J1: a later start with a stored server id reports the login to the server.
        [Fact]
        public void ALaterStartReportsTheLoginOfAStoredServerId()
        {
            int id = FirstStartRegistered();
            Assert.StartsWith("page MainMenuPage", Start());
            Assert.Equal(1, Registry.Find(id).Logins);
            Assert.Equal(1, Settings().appstartcount);
        }

        // J3: the 8th start shows Rate_us (cancel goes on), the 16th too; accept stores rated and opens the store.
        [Fact]
        public void RateUsOnEveryEighthStartUntilRated()
        {
            Start();
            Settings(s => s.appstartcount = 7);
            Assert.StartsWith("page Rate_us", Start());
            Assert.StartsWith("page MainMenuPage", Do("tap Btncancel"));
            Settings(s => s.appstartcount = 15);
            Assert.StartsWith("page Rate_us", Start());
            Assert.Contains("open " + Constants.getPlayStoreUrl() + "\npage MainMenuPage", Do("tap Btnaccept"));
            Assert.Equal(1, Settings().rated);
            Settings(s => s.appstartcount = 23);
            Assert.StartsWith("page MainMenuPage", Start());
        }

        // J4: a push notification's launch opens the match's details page.
        [Fact]
        public void ANotificationLaunchOpensTheMatch()
        {
            Start("--notification", "Football", "74006");
            Assert.StartsWith("page GameDetailsPage", Screen);
            Assert.Contains("#lblteam1 \"Juventus\"", Screen);
            Assert.Contains("#lblteam2 \"Inter\"", Screen);
        }

        // J5: back from a sleep over a minute the live games are fetched again; after a short one not.
        [Fact]
        public void BackFromALongSleepFetchesTheLiveGamesAgain()
        {
            ToMainMenu();
            string list = "/games/FootballList/" + DateTime.Today.ToString("yyyy-MM-dd");
            var asked = new ConcurrentQueue<string>();
            try
            {
                using (Watch(asked))
                {
                    Do("sleep", "resume", "wait 2");
                    Assert.DoesNotContain(asked, a => a.Contains(list));
                    Do("sleep");
                    // The sleep began two minutes ago, as the app would have stored it then.
                    App._lastoperatedSleep = App._lastoperatedSleep.AddMinutes(-2);
                    Assert.StartsWith("page MainMenuPage", Do("resume", "wait 2"));
                    Assert.Contains(asked, a => a.Contains(list));
                }
            }
            finally
            {
                // The times are static: later tests' starts begin without this sleep.
                App._lastoperatedSleep = App._lastoperatedResume = default(DateTime);
            }
        }

        /// <summary>Notes the path of every web request the app makes.</summary>
        private static IDisposable Watch(ConcurrentQueue<string> asked)
        {
            var subscriptions = new List<IDisposable>();
            subscriptions.Add(DiagnosticListener.AllListeners.Subscribe(Observer.Create<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    subscriptions.Add(listener.Subscribe(Observer.Create<KeyValuePair<string, object>>(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start"
                            && e.Value.GetType().GetProperty("Request")?.GetValue(e.Value) is HttpRequestMessage request)
                        {
                            asked.Enqueue(request.RequestUri.AbsolutePath);
                        }
                    })));
                }
            })));
            return System.Reactive.Disposables.Disposable.Create(() => subscriptions.ForEach(s => s.Dispose()));
        }

        // J6: Turkish is stored and the pages after it, and later starts, speak it.
        [Fact]
        public void TurkishIsStoredAndSpoken()
        {
            Start();
            Assert.Contains("\"Favori takımlarınızı seçin\"", Do("tap 2", "tap 4"));
            Assert.Contains("\"Ülkeler\"", Do("tap imgNextMyTeams"));
            Assert.Contains("\"Maçlar\"", Do("tap imgNextMyTeams1"));
            Assert.Equal("TR", Settings().Language);
            Assert.Contains("\"Takımlarım\"", Start());
        }

        // J7: a search over two letters filters all teams; the star stores the team and registers it at the server.
        [Fact]
        public void AFoundTeamIsStoredAndRegisteredAtTheServer()
        {
            int id = FirstStartRegistered();
            Assert.Contains("#lstviewteams 2 items", Do("tap 2", "tap 3", "type 2 gala"));
            Assert.Contains("\"LA Galaxy added\"", Do("tap imgvrt"));
            Do("answer OK");
            Assert.Equal(new[] { 1752 }, new DatabaseManager().getAllFavoritedTeams().Select(t => t.teamid));
            Assert.Equal(new[] { 1752 }, Registry.Find(id).Teams);
        }

        // A harmless mistake: a two-letter search keeps the popular list, and a team added twice is refused.
        [Fact]
        public void AShortSearchKeepsThePopularTeams()
        {
            Start();
            int popular = new DatabaseManager().getMainPopularTeams().Count;
            Assert.Contains("#lstviewteams " + popular + " items", Do("tap 2", "tap 3", "type 2 ga"));
            Do("tap imgvrt", "answer OK");
            Assert.Contains("\"is already added\"", Do("tap imgvrt"));
            Assert.Single(new DatabaseManager().getAllFavoritedTeams());
        }

        // J8: two TV countries added, one removed from the selected tab; next opens the menu.
        [Fact]
        public void TvCountriesAddedAndRemoved()
        {
            Start();
            Do("tap 2", "tap 3", "tap imgNextMyTeams", "tap imgfvrt", "answer OK", "tap 14", "answer OK", "tap 4");
            Assert.Contains("#lstviewmycountries 2 items", Screen);
            Assert.Contains("\"Denmark removed!\"", Do("tap myimgvrt"));
            Assert.StartsWith("page MainMenuPage", Do("answer OK", "tap imgNextMyTeams2"));
            Assert.Equal(new[] { "England" }, new DatabaseManager().getFavoritedCountryListForTV().Select(c => c.Country));
        }
    }
}
