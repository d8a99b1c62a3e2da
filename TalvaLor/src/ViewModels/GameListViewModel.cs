/*
 * Loads a day's games grouped by country and league, orders the countries by Priority behind extra
 * favourite entries, and flattens every league's games into Games. A Firebase listener refetches
 * the whole date on each change and rebuilds both collections on the main thread.
 * GamesForListViewSelectionLeague is filtered from Games, so it reflects a rebuild only once
 * setGamesForSelectionInListview is called again.
 */
using Firebase.Database;
using Firebase.Database.Query;
using TalvaLor.Model;
using TalvaLor.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TalvaLor.ViewModels
{
    public class GameListViewModel 
    {
        public int counter;
        /// <summary>
        /// Built once in the constructor from getUserFavoriteLeagues, not from stored user data.
        /// </summary>
        List<GameListCountry> favorite_leagues;
        private IDisposable firebaseSubscription;
        public ObservableCollection<GameListCountry> Countries { get; set; }
        public ObservableCollection<GameListGame> Games { get; set; }
        public ObservableCollection<GameListGame> GamesForListViewSelectionLeague { get; set; }
        
        public GameListViewModel()
        {
            counter = 0;         
            Countries = new ObservableCollection<GameListCountry>();
            Games = new ObservableCollection<GameListGame>();
            GamesForListViewSelectionLeague = new ObservableCollection<GameListGame>();
            favorite_leagues = new List<GameListCountry>();
            favorite_leagues = getUserFavoriteLeagues();
        }

        /// <summary>
        /// Clears and refills the existing collection rather than replacing it, so a view bound to
        /// it keeps the same instance. A game is kept only when both its cup name and its country
        /// match.
        /// </summary>
        public void setGamesForSelectionInListview(string cupnametouse, string countrytouse)
        {
            GamesForListViewSelectionLeague.Clear();
           List<GameListGame> gamesList_new= Games.Where(x => x.Cupname == cupnametouse && x.Country == countrytouse).ToList();
            for(int i=0;i< gamesList_new.Count; i++)
            {
                GamesForListViewSelectionLeague.Add(gamesList_new[i]);
            }
        }

        /// <summary>
        /// Returns a list with one entry, Serbia with the league Prva Liga. Each entry carries one
        /// league, which SetFavoriteLeaguesintoList reads at index 0.
        /// </summary>
        public List<GameListCountry> getUserFavoriteLeagues()
        {
            List<GameListCountry> _favoriteleagues = new List<GameListCountry>();

            GameListCountry famgame1 = new GameListCountry();
            famgame1.CountryLogo = "England";
            famgame1.CountryName = "England";
            famgame1.Sporttype = "Football";
            GameListLeague _englandleague = new GameListLeague();
            _englandleague.LeagueName = "Premier League";
            famgame1.Leagues.Add(_englandleague);

            GameListCountry famgame2 = new GameListCountry()
            {
                CountryLogo = "Serbia",
                CountryName = "Serbia",
                Sporttype = "Football"
            };
            GameListLeague _serbialeague = new GameListLeague();
            _serbialeague.LeagueName = "Prva Liga";
            famgame2.Leagues.Add(_serbialeague);

            _favoriteleagues.Add(famgame2);

            return _favoriteleagues;
        }


        /// <summary>
        /// Returns false when the fetch yields no countries, but the view model is rebuilt either
        /// way.
        /// </summary>
        public async Task<bool> getGamesFromFirebase(string datetouse)
        {
            ServiceGameList service_ = new ServiceGameList();
            ObservableCollection<GameListCountry> fetched_countries = await service_.getGamesFromFirebase(datetouse);

            setIntoViewModelVariables(fetched_countries);
            
            if (fetched_countries.Count == 0)
                return false;
            return true;
        }

       

        /// <summary>
        /// Disposes the earlier subscription so that only one listener stays active. Each change
        /// under the date triggers a full refetch.
        /// </summary>
        public void ListenChangesFromFirebaseINHERE(string sporttype,string str_date)
        {
            firebaseSubscription?.Dispose();
            firebaseSubscription = new FirebaseClient("https://your-firebase-project.firebaseio.com/games/" + sporttype + "List/").Child(str_date).AsObservable<string>(null, str_date).Subscribe(t => {
                 callToFirebaseForListenChangesAsync(sporttype, str_date);
            });
        }

        public void callToFirebaseForListenChangesAsync(string sporttype, string str_date)
        {
            getGamesFromFirebaseOnlyForLiveUPDATE(str_date);
        }

        /// <summary>
        /// The rebuild is posted to the main thread because the listener callback, and so the code
        /// after the await, may run off it, and Countries and Games are bound collections.
        /// </summary>
        public async void getGamesFromFirebaseOnlyForLiveUPDATE(string datetouse)
        {
            ServiceGameList service_ = new ServiceGameList();
            ObservableCollection<GameListCountry> fetched_countries = await service_.getGamesFromFirebase(datetouse);
            Device.BeginInvokeOnMainThread(() => setIntoViewModelVariables(fetched_countries));
        }


        /// <summary>
        /// Favourites are added to Countries before the sorted countries, so they appear first.
        /// fetched_countries is cleared and refilled in Priority order as a side effect on the caller's
        /// collection.
        /// </summary>
        public void setIntoViewModelVariables(ObservableCollection<GameListCountry> fetched_countries)
        {
            Countries.Clear();
            Games.Clear();
            
            // Example: countries with priorities 3, 1, 2 come out as 1, 2, 3 after the favourite
            // entries. OrderBy is stable, so equal priorities keep their fetch order.
            int countries_indexer = 0;
            // The sorted copy is taken before fetched_countries is cleared. Without it, the loop below
            // would have nothing to re-add.
            List<GameListCountry> sortedcountries= fetched_countries.OrderBy(x => x.Priority).ToList();
            fetched_countries.Clear();
            SetFavoriteLeaguesintoList();
            foreach(GameListCountry gl in sortedcountries)
            {
                 fetched_countries.Add(gl);
            }

            // Favourite entries only go into Countries, not into fetched_countries, so their leagues
            // add no games to Games.
            while (countries_indexer < fetched_countries.Count)
            {
                Countries.Add(fetched_countries[countries_indexer]);
                // Games is flattened country by country and league by league, keeping each
                // league's game order.
                for (int leagueindexer = 0; leagueindexer < fetched_countries[countries_indexer].Leagues.Count; leagueindexer++)
                {
                    ObservableCollection<GameListGame> Gamess = new ObservableCollection<GameListGame>();
                    Gamess = fetched_countries[countries_indexer].Leagues[leagueindexer].Games;

                    for (int i = 0; i < Gamess.Count; i++)
                    {
                        Games.Add(Gamess[i]);
                    }
                }
                countries_indexer++;
            }
        }

        /// <summary>
        /// Adds one extra country per favourite, named "Favorites" with the logo "star". It holds a
        /// single league whose name joins country and league with "#", for example "Serbia#Prva
        /// Liga". These entries carry no games.
        /// </summary>
        public void SetFavoriteLeaguesintoList()
        {

            for (int i = 0; i < favorite_leagues.Count; i++)
            {
                GameListCountry favoritecountry_ = new GameListCountry();
                favoritecountry_.CountryName = "Favorites";
                favoritecountry_.CountryLogo = "star";

                // The null checks do not cover an empty Leagues list, where Leagues[0] throws, so
                // each favourite needs at least one league.
                if (favorite_leagues[i].Leagues != null && favorite_leagues[i].Leagues[0] != null)
                {
                    GameListLeague _favoriteleague = new GameListLeague();
                    _favoriteleague.LeagueName = favorite_leagues[i].CountryName + "#" + favorite_leagues[i].Leagues[0].LeagueName;
                    favoritecountry_.Leagues.Add(_favoriteleague);
                    Countries.Add(favoritecountry_);
                }
            }
        }


        /// <summary>
        /// Increments counter, posts an empty action to the main thread, and sets Priority to 31 on
        /// the sixteenth to eighteenth countries before returning true. Countries must hold at
        /// least 18 entries, or the indexer throws.
        /// </summary>
        private bool TimerElapsed()
        {
            counter = counter + 1;

            Device.BeginInvokeOnMainThread(() => 
            {

            });
            Countries[15].Priority = 31;
            Countries[16].Priority = 31;
            Countries[17].Priority = 31;
            return true;
        }
    }
}
