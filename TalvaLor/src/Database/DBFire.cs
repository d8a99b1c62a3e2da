/*
 * Fetches game data from Firebase Realtime Database and turns it into app model objects.
 * getGameDetails swaps the shared client for one rooted at the given sport type, reads every child
 * of the game node once, copies each known key into a GameDetailsFirebase and a GameDetailsObject,
 * and returns the latter. It then calls SubscribeDbChanges, which keeps one live subscription on
 * the same node in the subscription field and disposes any earlier one first.
 * extractFirebaseforGames parses a listing entry from raw JSON text and does not use the client.
 */
using System;
using Firebase.Database.Query;
using Firebase.Database;
using System.Reactive.Linq;
using TalvaLor.Helpers;
using Firebase.Database.Streaming;
using System.Threading.Tasks;
using TalvaLor.Model;
using Newtonsoft.Json.Linq;
using TalvaLor.Model.FirebaseModel;

namespace TalvaLor.Database
{
    public class DBFire
    {
        public GameDetailsFirebase fffff;
        /// <summary>
        /// Reassigned by every getGameDetails call to a root for that sport type.
        /// </summary>
        private FirebaseClient client;
        /// <summary>
        /// Holds the single live change subscription; SubscribeDbChanges disposes the old one
        /// before storing a new one, and nothing in this class disposes the last one.
        /// </summary>
        private IDisposable subscription;

        public DBFire()
        {
            client = new FirebaseClient("https://YOUR_FIREBASE_PROJECT.firebaseio.com/games/FootballList/2019-05-18");
        }

        /// <summary>
        /// Starts a change feed on games/&lt;sporttype&gt;/&lt;gameid&gt; and prints the referee of
        /// each snapshot. The callback writes the captured local _gamedetails whenever an event
        /// arrives, so the check after Subscribe sees only what has arrived by then. The return
        /// value is the subscription object's ToString, not game data.
        /// </summary>
        public String SubscribeDbChanges(String sporttype, String gameid)
        {
            GameDetailsFirebase _gamedetails = new GameDetailsFirebase();
            // Disposing first means repeated calls, one per getGameDetails, never leave an earlier
            // feed running.
            subscription?.Dispose();
            var f1 = new FirebaseClient("https://YOUR_FIREBASE_PROJECT.firebaseio.com/games/" + sporttype + "/")
                 .Child(gameid)
                 .AsObservable<GameDetailsFirebase>(null, gameid)
                 .Subscribe(t =>
                 {
                     _gamedetails = t.Object;
                     System.Console.WriteLine("PICCC" + _gamedetails?.referee?.ToString());
                     }            
                 );

            subscription = f1;
            if (_gamedetails != null && _gamedetails.awaylastgames != null)
            {
                System.Console.WriteLine(_gamedetails.awaylastgames.ToString());
            }
            return f1.ToString();
        }

        /// <summary>
        /// Copies seven fields only; events, formations, last games and the rest stay at
        /// GameDetailsObject's defaults. A null gmm throws NullReferenceException.
        /// </summary>
        public GameDetailsObject changeFGameDetailsFirebaseTOGameDetailsObject(GameDetailsFirebase gmm)
        {
            var gg = new GameDetailsObject();
            gg.Playerofthegame = gmm.playerofthegame;
            gg.Head2head = gmm.head2head;
            gg.H2haway = gmm.h2haway;
            gg.H2hdraw = gmm.h2hdraw;
            gg.H2hhome = gmm.h2hhome;
            gg.Logo1 = gmm.logo1;
            gg.Logo2 = gmm.logo2;

            return gg;
        }

        /// <summary>
        /// Returns a one-time snapshot as a GameDetailsObject. If the read throws, the exception
        /// propagates and no subscription is started. An empty or missing node yields an object
        /// whose fields are all at their defaults.
        /// </summary>
        public async Task<GameDetailsObject> getGameDetails(String sporttype, String gameid)
        {
            client = new FirebaseClient("https://YOUR_FIREBASE_PROJECT.firebaseio.com/games/" + sporttype + "/");
            GameDetailsFirebase _gamedetails = new GameDetailsFirebase();
            GameDetailsObject _gamedetailsobject = new GameDetailsObject();
            string p = client.Child(gameid).AsObservable<GameDetailsFirebase>(null, "").ToString();

            // OnceAsync lists the node's direct children as key/object pairs. The switch matches
            // keys exactly and case-sensitively, and ignores unknown ones. Each value is stored as
            // its ToString text, so nested data arrives as JSON text.
            var items = await client.Child(gameid).OnceAsync<Object>();
            foreach (var item in items)
            {
                switch (item.Key)
                {
                    case "awaylastgames":
                        _gamedetails.awaylastgames = item.Object.ToString();
                        _gamedetailsobject.Awaylastgames = item.Object.ToString();
                        break;
                    case "events":
                        _gamedetails.events = item.Object.ToString();
                        _gamedetailsobject.Events = item.Object.ToString();
                        break;
                    case "formation1":
                        _gamedetails.formation1 = item.Object.ToString();
                        _gamedetailsobject.Formation1 = item.Object.ToString();
                        break;
                    case "formation2":
                        _gamedetails.formation2 = item.Object.ToString();
                        _gamedetailsobject.Formation2 = item.Object.ToString();
                        break;
                    case "h2haway":
                        _gamedetails.h2haway = item.Object.ToString();
                        _gamedetailsobject.H2haway = item.Object.ToString();
                        break;

                    case "h2hdraw":
                        _gamedetails.h2hdraw = item.Object.ToString();
                        _gamedetailsobject.H2hdraw = item.Object.ToString();
                        break;

                    case "h2hhome":
                        _gamedetails.h2hhome = item.Object.ToString();
                        _gamedetailsobject.H2hhome = item.Object.ToString();
                        break;

                    case "head2head":
                        _gamedetails.head2head = item.Object.ToString();
                        _gamedetailsobject.Head2head = item.Object.ToString();
                        break;

                    case "homelastgames":
                        _gamedetails.homelastgames = item.Object.ToString();
                        _gamedetailsobject.Homelastgames = item.Object.ToString();
                        break;

                    case "logo1":
                        _gamedetails.logo1 = item.Object.ToString();
                        _gamedetailsobject.Logo1 = item.Object.ToString();
                        break;

                    case "logo2":
                        _gamedetails.logo2 = item.Object.ToString();
                        _gamedetailsobject.Logo2 = item.Object.ToString();
                        break;

                    case "playerofthegame":
                        _gamedetails.playerofthegame = item.Object.ToString();
                        _gamedetailsobject.Playerofthegame = item.Object.ToString();
                        break;

                    // From here on values go only into the local GameDetailsFirebase, which is not
                    // returned, so the caller never receives referee, score, stadium, time,
                    // timeline, cup or TV data.
                    case "referee":
                        _gamedetails.referee = item.Object.ToString();
                        break;

                    case "score":
                        _gamedetails.score = item.Object.ToString();
                        break;

                    case "stadium":
                        _gamedetails.stadium = item.Object.ToString();
                        break;

                    case "timeingame":
                        _gamedetails.timeingame = item.Object.ToString();
                        break;

                    case "timeline":
                        _gamedetails.timeline = item.Object.ToString();
                        break;

                    case "cupinfo":
                            // JObject.Parse throws if the text is not a JSON object, for example a
                            // plain string. Nothing here catches it, so getGameDetails fails. Keys
                            // absent from cupinfo leave the matching CupDetails field unset.
                            var cc = JObject.Parse(item.Object.ToString());
                            if (cc != null)
                            {
                            var _cupdetails = new CupDetails();
                                if (cc["cnt"] != null) { _cupdetails.cnt = cc["cnt"].ToString(); }
                                if (cc["cp"] != null) { _cupdetails.cp = cc["cp"].ToString(); }
                                if (cc["cupid"] != null) { _cupdetails.cupid = cc["cupid"].ToString(); }
                                if (cc["cuptype"] != null) { _cupdetails.cuptype = cc["cuptype"].ToString(); }
                                if (cc["dt"] != null) { _cupdetails.dt = cc["dt"].ToString(); }
                                if (cc["std"] != null) { _cupdetails.std = cc["std"].ToString(); }
                                if (cc["t1id"] != null) { _cupdetails.t1id = cc["t1id"].ToString(); }
                                if (cc["t2id"] != null) { _cupdetails.t2id = cc["t2id"].ToString(); }
                                if (cc["tabs"] != null) { _cupdetails.tabs = cc["tabs"].ToString(); }
                                if (cc["tm1"] != null) { _cupdetails.tm1 = cc["tm1"].ToString(); }
                                if (cc["tm2"] != null) { _cupdetails.tm2 = cc["tm2"].ToString(); }
                                
                                _gamedetails.cupinfo = _cupdetails;
                            }
                            break;

                    case "tv":
                            // Same parsing rule as cupinfo; absent TV keys stay unset.
                            var tv = JObject.Parse(item.Object.ToString());
                            if (tv != null)
                            {
                                var _tv = new TV();

                                if (tv["all"] != null) { _tv.all = tv["all"].ToString(); }
                                if (tv["hd"] != null) { _tv.hd = tv["hd"].ToString(); }
                                if (tv["ip"] != null) { _tv.ip = tv["ip"].ToString(); }
                                if (tv["sd"] != null) { _tv.sd = tv["sd"].ToString(); }

                                _gamedetails.tv = _tv;
                            }
                            break;

                }
            }
            // Runs after the snapshot so the node also gets a live feed, replacing any feed from
            // an earlier game.
            SubscribeDbChanges(sporttype, gameid);
            return _gamedetailsobject;
        }

        /// <summary>
        /// Parses one listing game from JSON text into SportListingFirebaseGames. Property names
        /// are lowercased first, so "GameId" and "gameid" both match. Properties are read in
        /// document order. On invalid JSON or a non-numeric gameid, the catch swallows the
        /// exception and returns whatever was filled before the failure.
        /// </summary>
        public SportListingFirebaseGames extractFirebaseforGames(string gmm_raw_string)
        {
            var _SportListingFirebaseGames = new SportListingFirebaseGames();
            try
            {
                var o = JObject.Parse(gmm_raw_string);

                foreach (var p in o.Properties())
                {
                    switch (p.Name.ToString().ToLower())
                    {
                        case "gameid":
                            _SportListingFirebaseGames.Gameid = Convert.ToInt32(p.Value.ToString());
                            break;
                        case "hd":
                            // Only the exact text "1" sets true; "0" or "true" give false.
                            // Example: {"gameid":"17","hd":"1","sd":0} yields Gameid 17, Hd true,
                            // Sd false.
                            _SportListingFirebaseGames.Hd = p.Value.ToString().Equals("1") ? true : false;
                            break;
                        case "sd":
                            _SportListingFirebaseGames.Sd = p.Value.ToString().Equals("1") ? true : false;
                            break;
                        case "ip":
                            _SportListingFirebaseGames.Ip = p.Value.ToString().Equals("1") ? true : false;
                            break;
                        case "logo1":
                            _SportListingFirebaseGames.Logo1 = p.Value.ToString();
                            break;
                        case "logo2":
                            _SportListingFirebaseGames.Logo2 = p.Value.ToString();
                            break;
                        case "matchtime":
                            _SportListingFirebaseGames.Matchtime = p.Value.ToString();
                            break;
                        case "score1":
                            _SportListingFirebaseGames.Score1 = p.Value.ToString();
                            break;
                        case "score2":
                            _SportListingFirebaseGames.Score2 = p.Value.ToString();
                            break;
                        case "team1":
                            _SportListingFirebaseGames.Team1 = p.Value.ToString();
                            break;
                        case "team2":
                            _SportListingFirebaseGames.Team2 = p.Value.ToString();
                            break;
                        case "timeingame":
                            _SportListingFirebaseGames.Timeingame = p.Value.ToString();
                            break;
                        case "tv":
                            _SportListingFirebaseGames.Tv = p.Value.ToString();                            
                            break;
                    }
                }
            }catch(Exception tt)
            {
                tt.ToString();
            }

            return _SportListingFirebaseGames;
        }
    }
}
