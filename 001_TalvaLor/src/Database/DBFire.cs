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
        private FirebaseClient client;
        private IDisposable subscription;

        public DBFire()
        {
            client = new FirebaseClient("https://YOUR_FIREBASE_PROJECT.firebaseio.com/games/FootballList/2019-05-18");
        }

        public String SubscribeDbChanges(String sporttype, String gameid)
        {
            GameDetailsFirebase _gamedetails = new GameDetailsFirebase();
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

        public async Task<GameDetailsObject> getGameDetails(String sporttype, String gameid)
        {
            client = new FirebaseClient("https://YOUR_FIREBASE_PROJECT.firebaseio.com/games/" + sporttype + "/");
            GameDetailsFirebase _gamedetails = new GameDetailsFirebase();
            GameDetailsObject _gamedetailsobject = new GameDetailsObject();
            string p = client.Child(gameid).AsObservable<GameDetailsFirebase>(null, "").ToString();

            var dinos = await client.Child(gameid).OnceAsync<Object>();
            foreach (var dino in dinos)
            {
                switch (dino.Key)
                {
                    case "awaylastgames":
                        _gamedetails.awaylastgames = dino.Object.ToString();
                        _gamedetailsobject.Awaylastgames = dino.Object.ToString();
                        break;
                    case "events":
                        _gamedetails.events = dino.Object.ToString();
                        _gamedetailsobject.Events = dino.Object.ToString();
                        break;
                    case "formation1":
                        _gamedetails.formation1 = dino.Object.ToString();
                        _gamedetailsobject.Formation1 = dino.Object.ToString();
                        break;
                    case "formation2":
                        _gamedetails.formation2 = dino.Object.ToString();
                        _gamedetailsobject.Formation2 = dino.Object.ToString();
                        break;
                    case "h2haway":
                        _gamedetails.h2haway = dino.Object.ToString();
                        _gamedetailsobject.H2haway = dino.Object.ToString();
                        break;

                    case "h2hdraw":
                        _gamedetails.h2hdraw = dino.Object.ToString();
                        _gamedetailsobject.H2hdraw = dino.Object.ToString();
                        break;

                    case "h2hhome":
                        _gamedetails.h2hhome = dino.Object.ToString();
                        _gamedetailsobject.H2hhome = dino.Object.ToString();
                        break;

                    case "head2head":
                        _gamedetails.head2head = dino.Object.ToString();
                        _gamedetailsobject.Head2head = dino.Object.ToString();
                        break;

                    case "homelastgames":
                        _gamedetails.homelastgames = dino.Object.ToString();
                        _gamedetailsobject.Homelastgames = dino.Object.ToString();
                        break;

                    case "logo1":
                        _gamedetails.logo1 = dino.Object.ToString();
                        _gamedetailsobject.Logo1 = dino.Object.ToString();
                        break;

                    case "logo2":
                        _gamedetails.logo2 = dino.Object.ToString();
                        _gamedetailsobject.Logo2 = dino.Object.ToString();
                        break;

                    case "playerofthegame":
                        _gamedetails.playerofthegame = dino.Object.ToString();
                        _gamedetailsobject.Playerofthegame = dino.Object.ToString();
                        break;

                    case "referee":
                        _gamedetails.referee = dino.Object.ToString();
                        break;

                    case "score":
                        _gamedetails.score = dino.Object.ToString();
                        break;

                    case "stadium":
                        _gamedetails.stadium = dino.Object.ToString();
                        break;

                    case "timeingame":
                        _gamedetails.timeingame = dino.Object.ToString();
                        break;

                    case "timeline":
                        _gamedetails.timeline = dino.Object.ToString();
                        break;

                    case "cupinfo":
                            var cc = JObject.Parse(dino.Object.ToString());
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
                            var tv = JObject.Parse(dino.Object.ToString());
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
            SubscribeDbChanges(sporttype, gameid);
            return _gamedetailsobject;
        }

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
