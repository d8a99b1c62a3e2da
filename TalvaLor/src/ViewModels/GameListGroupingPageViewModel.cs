/*
 * Loads a day's game list for a sport, keeps it in a per-date cache, and puts copies of games from
 * the user's favourite leagues at the top of Games. GamesLive holds only games whose
 * TimeingameColor is "Red". A Firebase listener refetches the date on every change and merges time
 * and score into GamesLive and Games by Gameid. Games, GamesLive and the cache entries share game
 * objects and collection instances, so an in-place edit made through one is seen through the
 * others. Fetches go through ServiceGameListGroupingPage, and favourites come from the local
 * database via DatabaseManager.
 */
using Firebase.Database;
using Firebase.Database.Query;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TalvaLor.ViewModels
{
    public class GameListGroupingPageViewModel 
    {
        public int counter;
        /// <summary>
        /// Favourite country and cup pairs from the local database. They are loaded in the
        /// constructor and reloaded each time favourite copies are built for Games.
        /// </summary>
        public List<FavoriteCountryCupNames> _FavoriteCountryCupNames;
        public ServiceGameListGroupingPage service_;

        /// <summary>
        /// Cache of fetched lists keyed by date and sport type. An entry is appended on each miss
        /// and none is ever removed.
        /// </summary>
        public ObservableCollection<GameListGameFastLoadingList> _gamelistfordates;

        public DatabaseManager _sqlmanager;
        /// <summary>
        /// Current Firebase subscription, kept so the next listen call can dispose it before
        /// opening another.
        /// </summary>
        private IDisposable liveGamesSubscription;
        

        public GameListGroupingPageViewModel()
        {
            _sqlmanager = new DatabaseManager();
            counter = 0;
            Games = new ObservableCollection<GameListGame>();
            GamesLive = new ObservableCollection<GameListGame>();
            _FavoriteCountryCupNames = new List<FavoriteCountryCupNames>();
            // Reads through _sqlmanager, so it has to run after the DatabaseManager is created
            // above.
            _FavoriteCountryCupNames = getUserFavoriteLeagues();
            service_ = new ServiceGameListGroupingPage();
            _gamelistfordates = new ObservableCollection<GameListGameFastLoadingList>();
        }

        public ObservableCollection<GameListGame> Games { get; set; }
        public ObservableCollection<GameListGame> GamesLive { get; set; }


        public List<FavoriteCountryCupNames> getUserFavoriteLeagues()
        {
            return _sqlmanager.getAllFavoriteCountryCupNames();
        }


        /// <summary>
        /// Linear search of the cache on both date and sport. A hit returns the cached collection
        /// itself, not a copy. A miss returns a new empty collection, so callers read Count 0 as
        /// "not cached"; a cached list that is empty therefore also counts as a miss.
        /// </summary>
        public ObservableCollection<GameListGame> checkifWehaveTheListAlreadyForTheDate(string datetocheck,string sportType_)
        {
            ObservableCollection<GameListGame> games_ = new ObservableCollection<GameListGame>();
            foreach(GameListGameFastLoadingList cachedlist in _gamelistfordates)
            {
                if(cachedlist.Dateoflist_ == datetocheck && cachedlist.Sporttype == sportType_)
                {
                    return cachedlist.Listofgames;
                }
            }
            return games_;
        }

        /// <summary>
        /// Tries the cache first and otherwise fetches by date alone, since sporttype_ only forms
        /// part of the cache key. Returns true when the resulting list holds at least one game.
        /// </summary>
        public async Task<bool> getGamesFromFirebase(string datetouse,string sporttype_)
        {
            // Empties the collection Games currently refers to before the reference is replaced
            // below.
            Games.Clear();
            ObservableCollection<GameListGame> fetched_games = new ObservableCollection<GameListGame>();
            fetched_games = checkifWehaveTheListAlreadyForTheDate(datetouse,sporttype_);

            if (fetched_games.Count==0)
            {
                fetched_games = await service_.getGamesFromFirebase(datetouse);
                // The fetched collection itself becomes the cache entry, and it is stored even
                // when empty.
                _gamelistfordates.Add(new GameListGameFastLoadingList()
                {
                    Dateoflist_ = datetouse,
                    Listofgames = fetched_games,
                    Sporttype = sporttype_
                });
            }
                
            // After this call Games is the same instance as the cache entry, so favourite copies
            // inserted into Games also appear in the cached list.
            setIntoViewModelVariables(fetched_games);
            if (fetched_games.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Fetches live games for the date; sporttype_ is not used. GamesLive is taken from the
        /// fetch only while it is empty, so later calls just report whether the fetch had games and
        /// leave GamesLive to the listener's merge.
        /// </summary>
        public async Task<bool> getOnlyLiveGamesFromFirebase(string datetouse, string sporttype_)
        {
            ObservableCollection<GameListGame> fetched_games = new ObservableCollection<GameListGame>();
            fetched_games = await service_.getOnlyLiveGamesFromFirebase(datetouse);
            if (GamesLive.Count==0)
            {
                setOnlyLiveGamesIntoViewModelVariables(fetched_games);
            }
           
            if (fetched_games.Count == 0)
                return false;
            return true;
        }

        public void setOnlyLiveGamesIntoViewModelVariables(ObservableCollection<GameListGame> fetched_games)
        {
            GamesLive = fetched_games;
        }

        public void setIntoViewModelVariables(ObservableCollection<GameListGame> fetched_games)
        {
            Games = fetched_games;
             setFVRT(fetched_games);
        }

        /// <summary>
        /// There is no await inside, so the copies are built synchronously on the calling thread.
        /// Only the inserts are posted to the main thread, where a bound ObservableCollection has
        /// to be changed.
        /// </summary>
        public async void setFVRT(ObservableCollection<GameListGame> fetched_games)
        {
            ObservableCollection<GameListGame> fvrt_ = SetFavoriteLeaguesintoGamesList(fetched_games);
            Device.BeginInvokeOnMainThread(() =>
            {
                // Each copy goes to index 0, which reverses their order. Favourites built as A, B,
                // C end up as C, B, A at the top of Games, ahead of every fetched game.
                foreach(GameListGame fv_x in fvrt_.ToList<GameListGame>())
                {
                    Games.Insert(0, fv_x);
                }
                             
            });
        }

        public void ListenChangesFromFirebaseOnlyLiveGamesINHERE(string sporttype,string str_date)
        {
            // Every call opens a new subscription in place of the earlier one. Each change under
            // games/{sport}List/{date} triggers a full re-fetch for that date.
            liveGamesSubscription?.Dispose();
            liveGamesSubscription = new FirebaseClient("https://your-firebase-project.firebaseio.com/games/" + sporttype + "List/").Child(str_date).AsObservable<string>(null, str_date).Subscribe(t => {
                 callToFirebaseForListenChangesOnlyLiveGamesAsync(sporttype, str_date);
            });
        }

        /// <summary>
        /// The subscriber may run off the UI thread. Starting the async fetch on the main thread
        /// means the code after its await, which edits GamesLive and Games, resumes there as well.
        /// </summary>
        public void callToFirebaseForListenChangesOnlyLiveGamesAsync(string sporttype, string str_date)
        {
           
            Device.BeginInvokeOnMainThread(() => {
                getGamesFromFirebaseOnlyForLiveUPDATEOlnyLiveGames(str_date);  
            });
        }

        /// <summary>
        /// Refetches the whole date and merges it. Nothing awaits this call, so control returns to
        /// the caller at the first await.
        /// </summary>
        public async void getGamesFromFirebaseOnlyForLiveUPDATEOlnyLiveGames(string datetouse)
        {
            ObservableCollection<GameListGame> fetched_games = new ObservableCollection<GameListGame>();
            fetched_games = await service_.getGamesFromFirebaseForRealUpdateOnlyLiveGames(datetouse);
            setInto_Games_ListForRealUpdateOnlyLiveGames(fetched_games);
        }
        /// <summary>
        /// Runs the same two GamesLive passes as the method below, but its first pass copies
        /// nothing into Games; a third pass updates Games instead.
        /// </summary>
        public void setInto_Games_ListForRealUpdateOnlyLiveGamesMarch9_2020(ObservableCollection<GameListGame> fetched_games)
        {
            int _indexgameslive = 0;
            while (_indexgameslive < GamesLive.Count)
            {
                bool _shouldstaytolive = false;
                // Matches by Gameid, and FirstOrDefault takes the first fetched entry with that
                // id.
                GameListGame cc_live = fetched_games.Where(x => x.Gameid == GamesLive[_indexgameslive].Gameid).FirstOrDefault();
                if (cc_live != null)
                {
                    _shouldstaytolive = true;
                    if (cc_live.Timeingame != GamesLive[_indexgameslive].Timeingame ||
                      cc_live.Score1 != GamesLive[_indexgameslive].Score1 ||
                      cc_live.Score2 != GamesLive[_indexgameslive].Score2)
                    {
                        foreach (GameListGame cc in GamesLive.Where(u => u.Gameid == GamesLive[_indexgameslive].Gameid))
                        {
                            cc.Timeingame = cc_live.Timeingame;
                            cc.TimeingameColor = cc_live.TimeingameColor;
                            cc.Score1 = cc_live.Score1;
                            cc.Score2 = cc_live.Score2;
                            if (cc_live.TimeingameColor != "Red")
                                _shouldstaytolive = false;
                        }
                    }
                }

                // The index advances only when the game stays, because RemoveAt shifts the next
                // game into the current slot.
                if (_shouldstaytolive == false)
                    GamesLive.RemoveAt(_indexgameslive);
                else
                    _indexgameslive++;
            }

            int _indexgamesfetched = 0;
            while (_indexgamesfetched < fetched_games.Count)
            {
                if (fetched_games[_indexgamesfetched] != null)
                {
                    if (fetched_games[_indexgamesfetched].TimeingameColor == "Red")
                    {
                        if (GamesLive.Where(x => x.Gameid == fetched_games[_indexgamesfetched].Gameid).FirstOrDefault() == null)
                            GamesLive.Add(fetched_games[_indexgamesfetched]);
                    }
                }

                _indexgamesfetched++;
            }


            // Walks the fetched games in order and stops at the first one not found in Games.
            // Example: if fetched holds g1, g2, g3 and g2 is absent from Games, only g1 is
            // updated. Each match by Gameid also reaches the favourite copy of that game.
            int index_in = 0;
            while (index_in < fetched_games.Count)
            {
                List<GameListGame> game_check = Games.Where(x => x.Gameid == fetched_games[index_in].Gameid).ToList();
                var cc = game_check.Count();
                if (cc == 0)
                {
                    // Setting the index to Count and the break both end the loop.
                    index_in = fetched_games.Count;
                    break;
                }
                else
                {
                    for (int inx = 0; inx < cc; inx++)
                    {
                        if (
                        game_check[inx].Timeingame != fetched_games[index_in].Timeingame ||
                        game_check[inx].Score1 != fetched_games[index_in].Score1 ||
                        game_check[inx].Score2 != fetched_games[index_in].Score2)
                        {
                            foreach (GameListGame c in Games.Where(u => u.Gameid == fetched_games[index_in].Gameid))
                            {
                                c.Timeingame = fetched_games[index_in].Timeingame;
                                c.TimeingameColor = fetched_games[index_in].TimeingameColor;
                                c.Score1 = fetched_games[index_in].Score1;
                                c.Score2 = fetched_games[index_in].Score2;
                            }
                        }
                    }


                    index_in++;
                }
            }


        }

        /// <summary>
        /// Merges a fresh fetch into GamesLive and Games in two passes. The first pass keeps,
        /// updates or drops each live game. The second pass adds fetched games that have just gone
        /// live.
        /// </summary>
        public void setInto_Games_ListForRealUpdateOnlyLiveGames(ObservableCollection<GameListGame> fetched_games)
        {
            int _indexgameslive = 0;
            while (_indexgameslive < GamesLive.Count)
            {
                // A live game is dropped when it is missing from the fetch, or when its time or
                // score changed and the new TimeingameColor is not "Red". A game whose time and
                // score are unchanged stays even if its colour changed, because colour is read
                // only when something else changed.
                bool _shouldstaytolive = false;
                bool _update_the_fucking_GamesList = false;
                GameListGame cc_live = fetched_games.Where(x => x.Gameid == GamesLive[_indexgameslive].Gameid).FirstOrDefault();

                if (cc_live != null)
                {
                    _shouldstaytolive = true;
                    if (cc_live.Timeingame != GamesLive[_indexgameslive].Timeingame ||
                      cc_live.Score1 != GamesLive[_indexgameslive].Score1 ||
                      cc_live.Score2 != GamesLive[_indexgameslive].Score2)
                    {
                        _update_the_fucking_GamesList = true;
                        // Updates every GamesLive entry with this Gameid, so duplicate entries
                        // stay in step.
                        foreach (GameListGame cc in GamesLive.Where(u => u.Gameid == GamesLive[_indexgameslive].Gameid))
                        {
                            cc.Timeingame = cc_live.Timeingame;
                            cc.TimeingameColor = cc_live.TimeingameColor;
                            cc.Score1 = cc_live.Score1;
                            cc.Score2 = cc_live.Score2;
                            if (cc_live.TimeingameColor != "Red")
                                _shouldstaytolive = false;
                        }
                    }

                    if (_update_the_fucking_GamesList)
                    {
                        // Mirrors the change into Games by Gameid, which reaches both the original
                        // game and its favourite copy. Example: Score1 going from 0 to 1 in game
                        // 42 updates game 42 in GamesLive and both entries with Gameid 42 in
                        // Games.
                        List<GameListGame> _fvrts_ = Games.Where(x => x.Gameid == cc_live.Gameid).ToList();
                        if(_fvrts_.Count() != 0)
                        {
                            for (int fvrtindex = 0; fvrtindex < _fvrts_.Count(); fvrtindex++)
                            {
                                foreach (GameListGame c in Games.Where(u => u.Gameid == cc_live.Gameid))
                                {
                                    c.Timeingame = cc_live.Timeingame;
                                    c.TimeingameColor = cc_live.TimeingameColor;
                                    c.Score1 = cc_live.Score1;
                                    c.Score2 = cc_live.Score2;
                                }
                            }
                        }
                    }

                }

                // The index advances only when the game stays, since after RemoveAt the next game
                // has moved into this slot.
                if (_shouldstaytolive == false)
                    GamesLive.RemoveAt(_indexgameslive);
                else
                    _indexgameslive++;


            }

            // Adds each fetched "Red" game not already present by Gameid, so a game that has just
            // gone live joins GamesLive. Null fetched entries are skipped.
            int _indexgamesfetched = 0;
            while (_indexgamesfetched < fetched_games.Count)
            {
                if (fetched_games[_indexgamesfetched] != null)
                {
                    if (fetched_games[_indexgamesfetched].TimeingameColor == "Red")
                    {
                        if (GamesLive.Where(x => x.Gameid == fetched_games[_indexgamesfetched].Gameid).FirstOrDefault() == null)
                            GamesLive.Add(fetched_games[_indexgamesfetched]);
                    }
                }

                _indexgamesfetched++;
            }
        }

        /// <summary>
        /// Appends favourite copies straight to the end of Games under the fixed country
        /// "Favorites". It uses the favourites loaded in the constructor rather than reloading
        /// them.
        /// </summary>
        public void SetFavoriteLeaguesintoList(ObservableCollection<GameListGame> fetched_games)
        {
            for (int i = 0; i < _FavoriteCountryCupNames.Count; i++)
            {
                // A game matching a pair that appears twice in the favourites list is copied
                // twice.
                foreach (GameListGame g in fetched_games.Where(p => p.Country == _FavoriteCountryCupNames[i].Country && p.Cupname == _FavoriteCountryCupNames[i].Cupname))
                {
                    Games.Add(new GameListGame()
                    {
                        Country = "Favorites",
                        Cupname = g.Cupname,
                        Favorited = false,
                        Gameid = g.Gameid,
                        Logo1 = g.Logo1.Replace("http://www.sportsite.example/images-team-20/", ""),
                        Logo2 = g.Logo2.Replace("http://www.sportsite.example/images-team-20/", ""),
                        Matchtime = g.Matchtime,
                        Score1 = g.Score1,
                        Score2 = g.Score2,
                        Team1 = g.Team1,
                        Team2 = g.Team2,
                        Timeingame = g.Timeingame,
                        TimeingameColor = g.TimeingameColor,
                        TimeingameFont = g.TimeingameFont,
                        Tv_logo_list = g.Tv_logo_list,
                        LeftrightImage = g.LeftrightImage
                    });
                }
            }
        }

        /// <summary>
        /// Builds favourite copies without touching Games and leaves their placement to the caller.
        /// Favourites are reloaded from the database on every call, so a league favourited since
        /// the last call is picked up.
        /// </summary>
        public ObservableCollection<GameListGame> SetFavoriteLeaguesintoGamesList(ObservableCollection<GameListGame> fetched_games)
        {
            ObservableCollection<GameListGame> favoritegames = new ObservableCollection<GameListGame>();
            _FavoriteCountryCupNames = _sqlmanager.getAllFavoriteCountryCupNames();
            String _favouriteLeagues = TranslateExtension.Translate("favorite_leagues");
            for (int i = 0; i < _FavoriteCountryCupNames.Count; i++)
            {
                foreach (GameListGame g in fetched_games.Where(p => p.Country == _FavoriteCountryCupNames[i].Country && p.Cupname == _FavoriteCountryCupNames[i].Cupname))
                {
                    // Each copy is a new object that keeps the original's Gameid, so later merges
                    // by Gameid reach it. Country is set to the translated label so the copy
                    // groups apart from its league. A fixed URL prefix is removed from both logos,
                    // and a null logo throws here.
                    favoritegames.Add(new GameListGame()
                    {
                        Country = _favouriteLeagues,
                        Cupname = g.Cupname,
                        Favorited = false,
                        Gameid = g.Gameid,
                        Logo1 = g.Logo1.Replace("http://www.sportsite.example/images-team-20/", ""),
                        Logo2 = g.Logo2.Replace("http://www.sportsite.example/images-team-20/", ""),
                        Matchtime = g.Matchtime,
                        Score1 = g.Score1,
                        Score2 = g.Score2,
                        Team1 = g.Team1,
                        Team2 = g.Team2,
                        Timeingame = g.Timeingame,
                        TimeingameColor = g.TimeingameColor,
                        TimeingameFont = g.TimeingameFont,
                        Tv_logo_list = g.Tv_logo_list,
                        LeftrightImage = g.LeftrightImage

                    });
                }
            }
            return favoritegames;
        }
    }
}
