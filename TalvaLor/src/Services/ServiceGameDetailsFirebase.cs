/*
 * Reads one game's details and one game's statistics from a Firebase Realtime Database and
 * flattens them into objects the app can show. Each static method builds a FirebaseClient rooted
 * at a per-sport node, reads the child named by the game id once, and walks that child's key/value
 * pairs through a switch. Keys the switch doesn't list are skipped. Most values are copied as
 * strings, but some are reshaped: logos get a fixed image base address in front, the score and the
 * per-team statistics are split at a separator into two sides, and the nested cup and TV nodes are
 * re-parsed as JSON. The two methods share no state, so they can be called in either order.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Firebase.Database;
using Firebase.Database.Query;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    /// <summary>
    /// Holds only the two static loaders and has no fields. The empty constructor exists, but
    /// nothing here needs an instance.
    /// </summary>
    public class ServiceGameDetailsFirebase
    {
        public ServiceGameDetailsFirebase()
        {
                
        }

        /// <summary>
        /// Loads the node games/{sporttype}/{gameid} and returns a GameDetailsObject filled from
        /// whichever known keys that node has. Each value is also mirrored into a
        /// GameDetailsFirebase model, but only the GameDetailsObject is returned. If the node has
        /// no children, the result keeps only the default blank scores set below.
        /// </summary>
        public static async Task<GameDetailsObject> getGameDetailsINHERE(string sporttype, string gameid)
        {

            // A new client is made on every call, and sporttype is joined into the base path as a
            // plain string. The game id is added later as a child segment.
            var firebase = new FirebaseClient($"https://sportsfeed-db.example/games/" + sporttype + "/");

            GameDetailsFirebase _gamedetails = new GameDetailsFirebase();

            

            GameDetailsObject _gamedetailsobject = new GameDetailsObject();

            // Score1 and Score2 start as a single space rather than null. They keep that value
            // when there is no "score" key or when the score has no dash.
            _gamedetailsobject.Score1 = " ";
            _gamedetailsobject.Score2 = " ";

            // OnceAsync reads the children a single time and does not subscribe to changes. Each
            // item carries the child name in Key and its value in Object, and the switch below
            // works from these.
            var items = await firebase
                .Child(gameid)
                .OnceAsync<object>();

            
            foreach (var item in items)
            {
                // Keys must match exactly, including case. There is no default branch, so extra
                // children in the node are ignored.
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
                        _gamedetailsobject.Formation1 = item.Object.ToString(); ;
                        break;
                   case "formation2":
                        _gamedetails.formation2 = item.Object.ToString();
                        _gamedetailsobject.Formation2 = item.Object.ToString(); ;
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
                   case "linesaway":
                        _gamedetails.linesaway = item.Object.ToString();
                        _gamedetailsobject.Linesaway = item.Object.ToString();
                        break;
                    case "lineshome":
                        _gamedetails.lineshome = item.Object.ToString();
                        _gamedetailsobject.Lineshome = item.Object.ToString();
                        break;
                   case "substitutesaway":
                        _gamedetails.substitutesaway = item.Object.ToString();
                        _gamedetailsobject.Substitutesaway = item.Object.ToString();
                        break;
                   case "substituteshome":
                        _gamedetails.substituteshome = item.Object.ToString();
                        _gamedetailsobject.Substituteshome = item.Object.ToString();
                        break;
                    // The stored logo value is treated as a file name and appended to a fixed
                    // image base address. The same full address goes into both models.
                    case "logo1":
                        _gamedetails.logo1 = "http://www.sportsfeed.example/images-team/"+ item.Object.ToString();
                        _gamedetailsobject.Logo1 = "http://www.sportsfeed.example/images-team/" + item.Object.ToString();
                        break;
                    // Uses the same prefixing as logo1, here for the second team's logo.
                    case "logo2":
                        _gamedetails.logo2 = "http://www.sportsfeed.example/images-team/" + item.Object.ToString();
                        _gamedetailsobject.Logo2 = "http://www.sportsfeed.example/images-team/" + item.Object.ToString();
                                break;
                    case "playerofthegame":
                        _gamedetails.playerofthegame = item.Object.ToString();
                        _gamedetailsobject.Playerofthegame = item.Object.ToString();
                                break;
                    case "referee":
                        _gamedetails.referee = item.Object.ToString();
                        _gamedetailsobject.Referee = item.Object.ToString();
                                break;
                    // Splits a score such as "2 - 1" at its first dash. IndexOf gives 2, so Score1
                    // becomes "2 " with its trailing space kept, and Score2 becomes " 1" trimmed
                    // to "1". A score with no dash leaves both halves as single spaces.
                    case "score":
                        _gamedetails.score = item.Object.ToString();
                        _gamedetailsobject.Score = item.Object.ToString();
                        string _sc = _gamedetailsobject.Score;
                        if (_sc != null && _sc.Length > 0 && _sc.Contains("-"))
                        {
                            _gamedetailsobject.Score1 = _sc.Substring(0, _sc.IndexOf("-"));
                            _gamedetailsobject.Score2 = _sc.Substring(_sc.IndexOf("-") + 1).Trim();
                        }
                      
                        break;
                    // Stadium can also be set from the "std" field inside cupinfo. Whichever of
                    // the two keys is handled later in the loop decides the final value.
                    case "stadium":
                        _gamedetails.stadium = item.Object.ToString();
                        _gamedetailsobject.Stadium = item.Object.ToString();
                                break;
                    case "timeingame":
                        // The raw match time is passed once through the translation helper. The
                        // same translated string is stored in both models.
                        var _timeingame = CustomTranslations.TranslationsForMatchTimeGameDetails(item.Object.ToString());
                        _gamedetails.timeingame = _timeingame;
                        _gamedetailsobject.Timeingame = _timeingame;
                                break;
                    case "timeline":
                        _gamedetails.timeline = item.Object.ToString();
                        _gamedetailsobject.Timeline = item.Object.ToString();
                                break;
                    // The cupinfo child is a nested object. Its text form is parsed again as a
                    // JObject so that single fields can be read by name.
                    case "cupinfo":

                        JObject _obhect = JObject.Parse(item.Object.ToString());
                        if (_obhect != null)
                        {

                            var _cupinfo = new Model.FirebaseModel.CupDetails();
                            // The JObject indexer returns null for a missing name. Each field is
                            // therefore copied only if present, and absent ones leave the matching
                            // properties unset.
                            if (_obhect["cnt"] != null)
                            {
                                _cupinfo.cnt = _obhect["cnt"].ToString();
                                _gamedetailsobject.Country = _obhect["cnt"].ToString();
                            }

                            if (_obhect["cp"] != null)
                            {
                                _cupinfo.cp = _obhect["cp"].ToString();
                                _gamedetailsobject.Cupname = _obhect["cp"].ToString();
                            }

                            if (_obhect["cupid"] != null)
                            {
                                _cupinfo.cupid = _obhect["cupid"].ToString();
                                _gamedetailsobject.Cupid = _obhect["cupid"].ToString();
                            }

                            if (_obhect["cuptype"] != null)
                            {
                                _cupinfo.cuptype = _obhect["cuptype"].ToString();
                                _gamedetailsobject.Cuptype = _obhect["cuptype"].ToString();
                            }

                            // dt holds a date part and a time part separated by a space. For a
                            // value "X Y", Dateofevent becomes "X" and TimeofEvetnStart becomes
                            // what remains after "X " is removed, which is "Y". An empty dt, or
                            // one with no space, sets neither property.
                            if (_obhect["dt"] != null)
                            {
                                var _dt = _obhect["dt"].ToString();
                                if (_dt.Length > 0)
                                {
                                    if (_dt.Contains(" "))
                                    {
                                        var dt_split = _dt.Substring(0, _dt.IndexOf(" "));
                                        _cupinfo.dt = dt_split;
                                        _gamedetailsobject.Dateofevent = dt_split;
                                        _gamedetailsobject.TimeofEvetnStart = _dt.Replace(dt_split + " ", "");
                                    }
                                }
                            }

                            if (_obhect["lnp"] != null)
                            {
                                _cupinfo.lnp = _obhect["lnp"].ToString();
                                _gamedetailsobject.Lnp = _obhect["lnp"].ToString();
                            }

                            // This writes the same Stadium property as the top-level "stadium"
                            // key, so the order of the keys decides which value stays.
                            if (_obhect["std"] != null)
                            {
                                _cupinfo.std = _obhect["std"].ToString();
                                _gamedetailsobject.Stadium = _obhect["std"].ToString();
                            }




                            // t1id, tm1 and Team1/Team1id describe the first team, and t2id and
                            // tm2 the second. This matches the home/team1 and away/team2 pairing
                            // used for the statistics.
                            if (_obhect["t1id"] != null)
                            {
                                _cupinfo.t1id = _obhect["t1id"].ToString();
                                _gamedetailsobject.Team1id = _obhect["t1id"].ToString();
                            }

                            if (_obhect["t2id"] != null)
                            {
                                _cupinfo.t2id = _obhect["t2id"].ToString();
                                _gamedetailsobject.Team2id = _obhect["t2id"].ToString();
                            }

                            if (_obhect["tabs"] != null)
                            {
                                _cupinfo.tabs = _obhect["tabs"].ToString();
                                _gamedetailsobject.Tabs = _obhect["tabs"].ToString();
                            }


                            if (_obhect["tm1"] != null)
                            {
                                _cupinfo.tm1 = _obhect["tm1"].ToString();
                                _gamedetailsobject.Team1 = _obhect["tm1"].ToString();
                            }

                            if (_obhect["tm2"] != null)
                            {
                                _cupinfo.tm2 = _obhect["tm2"].ToString();
                                _gamedetailsobject.Team2 = _obhect["tm2"].ToString();
                            }




                            // The cup model is attached only after all of its fields are read. The
                            // flat object, by contrast, was filled field by field as each one was
                            // found.
                            _gamedetails.cupinfo = _cupinfo;
                        }

                        break;
                    // TV info is also a nested object, parsed again the same way as cupinfo. Its
                    // four fields (all, hd, ip, sd) are copied one for one into Tvinfo_* when
                    // present.
                    case "tv":
                        JObject _obhectTV = JObject.Parse(item.Object.ToString());
                        if (_obhectTV != null)
                        {
                            var _tvinfo = new Model.FirebaseModel.TV();
                            if (_obhectTV["all"] != null)
                            {
                                _tvinfo.all = _obhectTV["all"].ToString();
                                _gamedetailsobject.Tvinfo_all = _obhectTV["all"].ToString();
                            }

                            if (_obhectTV["hd"] != null)
                            {
                                _tvinfo.hd = _obhectTV["hd"].ToString();
                                _gamedetailsobject.Tvinfo_hd = _obhectTV["hd"].ToString();
                            }

                            if (_obhectTV["ip"] != null)
                            {
                                _tvinfo.ip = _obhectTV["ip"].ToString();
                                _gamedetailsobject.Tvinfo_ip = _obhectTV["ip"].ToString();
                            }

                            if (_obhectTV["sd"] != null)
                            {
                                _tvinfo.sd = _obhectTV["sd"].ToString();
                                _gamedetailsobject.Tvinfo_sd = _obhectTV["sd"].ToString();
                            }

                            _gamedetails.tv = _tvinfo;
                        }
                        break;
                }
                

            }
            
            // The flat object is returned no matter which keys were found. Callers should expect
            // fields that no matching key filled.
            return _gamedetailsobject;
        }

        /// <summary>
        /// Loads the node statistics/{sporttype}/{gameid} and returns a StatisticsGame. Most
        /// statistics arrive as one string with the home value and the away value joined by ";",
        /// and each is split into a team1 field and a team2 field. Values without a ";" are stored
        /// in the raw model only and leave the split fields unset.
        /// </summary>
        public static async Task<StatisticsGame> getGameStatiscitsINHERE(string sporttype, string gameid)
        {

            var firebase = new FirebaseClient($"https://sportsfeed-db.example/statistics/" + sporttype + "/");

            // The raw model keeps each unsplit string and the returned object holds the split
            // values. Only the returned object reaches the caller.
            GameDetailsStatisticsFirebase _statistics = new GameDetailsStatisticsFirebase();
            StatisticsGame _statisticsobject = new StatisticsGame();

            var items = await firebase
                .Child(gameid)
                .OnceAsync<object>();


            foreach (var item in items)
            {
                switch (item.Key)
                {

                    // DuelsWon is stored only in the raw model. The returned object gets no field
                    // for it.
                    case "DuelsWon":
                        _statistics.DuelsWon = item.Object.ToString();
                        break;
                    // The win/draw/loss string is copied as is with no splitting. Away maps to
                    // team2.
                    case "away wdl":
                        _statistics.awaywdl = item.Object.ToString();
                        _statisticsobject.Wdlteam2 = item.Object.ToString();
                        break;
                    // Ball possession is the only statistic turned into integers. It accepts both
                    // "55%;45%" and "55;45".
                    case "ball possession":

                        _statistics.ballpossession = item.Object.ToString();
                        if (_statistics.ballpossession != "")
                        {
                            if (_statistics.ballpossession.Contains(";"))
                            {
                                if (_statistics.ballpossession.Contains("%"))
                                {
                                    // Both sides are reset to 0 before parsing. If the home part
                                    // is not a valid integer, the caller sees 0 and 0 instead of
                                    // values from elsewhere.
                                    _statisticsobject.Ballposteam1 = 0;
                                    _statisticsobject.Ballposteam2 = 0;
                                    // For "55%;45%", the text before ";" is "55%", which becomes
                                    // "55" once the percent sign is removed, and this parses to
                                    // 55.
                                    var _ball = _statistics.ballpossession.Substring(0, _statistics.ballpossession.IndexOf(";")).Replace("%","");
                                    int _ball1 = 0;
                                    if (Int32.TryParse(_ball, out _ball1))
                                    {
                                        _statisticsobject.Ballposteam1 = _ball1;
                                        // The away side is found by removing "55%;" (built from
                                        // the parsed number) and then any "%" left over. "55%;45%"
                                        // becomes "45%", then "45", which converts to 45.
                                        _statisticsobject.Ballposteam2 = Convert.ToInt32(_statistics.ballpossession.Replace(_ball1 + "%;", "").Replace("%", ""));
                                    }

                                }
                                else
                                {
                                    _statisticsobject.Ballposteam1 = 0;
                                    _statisticsobject.Ballposteam2 = 0;
                                    // This branch handles input without a percent sign. "60;40"
                                    // gives 60 for the home side, and removing "60;" leaves "40"
                                    // for the away side.
                                    var _ball = _statistics.ballpossession.Substring(0, _statistics.ballpossession.IndexOf(";"));
                                    int _ball1 = 0;
                                    if (Int32.TryParse(_ball, out _ball1))
                                    {
                                        _statisticsobject.Ballposteam1 = _ball1;
                                        _statisticsobject.Ballposteam2 = Convert.ToInt32(_statistics.ballpossession.Replace(_ball1 + ";", ""));
                                    }
                                }
                            }
                        }
                        break;
                    // This is the pattern shared by the counted statistics below. For "7;3", team1
                    // is the text before the first ";" ("7"), and team2 is the whole string with
                    // "7;" removed ("3"). Both halves stay strings.
                    case "blocked shots":
                        _statistics.blockedshots = item.Object.ToString();
                        if (_statistics.blockedshots != "")
                        {
                            if (_statistics.blockedshots.Contains(";"))
                            {
                                _statisticsobject.Blockedshotsteam1 = _statistics.blockedshots.Substring(0, _statistics.blockedshots.IndexOf(";"));
                                _statisticsobject.Blockedshotsteam2 = _statistics.blockedshots.Replace(_statisticsobject.Blockedshotsteam1 + ";", "");
                            }
                        }
                        break;
                    // Corners use the same ";" split. "5;2" gives "5" for team1 and "2" for team2.
                    case "corners":
                        _statistics.corners = item.Object.ToString();
                        if (_statistics.corners != "")
                        {
                            if (_statistics.corners.Contains(";"))
                            {
                                _statisticsobject.Cornersteam1 = _statistics.corners.Substring(0, _statistics.corners.IndexOf(";"));
                                _statisticsobject.Cornersteam2 = _statistics.corners.Replace(_statisticsobject.Cornersteam1 + ";", "");
                            }
                        }
                        break;
                    // Fouls use the same split. An empty string, or one without ";", leaves both
                    // team fields unset.
                    case "fouls":
                        _statistics.fouls = item.Object.ToString();
                        if (_statistics.fouls != "")
                        {
                            if (_statistics.fouls.Contains(";"))
                            {
                                _statisticsobject.Foulsteam1 = _statistics.fouls.Substring(0, _statistics.fouls.IndexOf(";"));
                                _statisticsobject.Foulsteam2 = _statistics.fouls.Replace(_statisticsobject.Foulsteam1 + ";", "");
                            }
                        }
                        break;
                    // Home maps to team1, which matches the home-first order of the ";" pairs.
                    case "home wdl":
                        _statistics.homewdl = item.Object.ToString();
                        _statisticsobject.Wdlteam1 = item.Object.ToString();
                        break;
                    // Offsides are split at the first ";" in the same way. The text before it is
                    // the home side.
                    case "offsides":
                        _statistics.offsides = item.Object.ToString();
                        if (_statistics.offsides != "")
                        {
                            if (_statistics.offsides.Contains(";"))
                            {
                                _statisticsobject.Offsidesteam1 = _statistics.offsides.Substring(0, _statistics.offsides.IndexOf(";"));
                                _statisticsobject.Offsidesteam2 = _statistics.offsides.Replace(_statisticsobject.Offsidesteam1 + ";", "");
                            }
                        }
                        break;
                    // Red cards use the same split. "0;1" gives "0" for team1 and "1" for team2.
                    case "red":
                        _statistics.red = item.Object.ToString();
                        if (_statistics.red != "")
                        {
                            if (_statistics.red.Contains(";"))
                            {
                                _statisticsobject.Redteam1 = _statistics.red.Substring(0, _statistics.red.IndexOf(";"));
                                _statisticsobject.Redteam2 = _statistics.red.Replace(_statisticsobject.Redteam1 + ";", "");
                            }
                        }
                        break;
                    // Saves use the same split. The away side is whatever is left once the home
                    // value and its ";" are removed.
                    case "saves":
                        _statistics.saves = item.Object.ToString();
                        if (_statistics.saves != "")
                        {
                            if (_statistics.saves.Contains(";"))
                            {
                                _statisticsobject.Savesteam1 = _statistics.saves.Substring(0, _statistics.saves.IndexOf(";"));
                                _statisticsobject.Savesteam2 = _statistics.saves.Replace(_statisticsobject.Savesteam1 + ";", "");
                            }
                        }
                        break;
                    // Shots off goal use the same split into two string fields.
                    case "shots off goal":
                        _statistics.shotsoffgoal = item.Object.ToString();
                        if (_statistics.shotsoffgoal != "")
                        {
                            if (_statistics.shotsoffgoal.Contains(";"))
                            {
                                _statisticsobject.Shotsoffgoalteam1 = _statistics.shotsoffgoal.Substring(0, _statistics.shotsoffgoal.IndexOf(";"));
                                _statisticsobject.Shotsoffgoalteam2 = _statistics.shotsoffgoal.Replace(_statisticsobject.Shotsoffgoalteam1 + ";", "");
                            }
                        }
                        break;
                    // Shots on goal use the same split. "4;4" gives "4" for both sides, because
                    // Replace removes only the "4;" text.
                    case "shots on goal":
                        _statistics.shotsongoal = item.Object.ToString();
                        if (_statistics.shotsongoal != "")
                        {
                            if (_statistics.shotsongoal.Contains(";"))
                            {
                                _statisticsobject.Shotsongoalteam1 = _statistics.shotsongoal.Substring(0, _statistics.shotsongoal.IndexOf(";"));
                                _statisticsobject.Shotsongoalteam2 = _statistics.shotsongoal.Replace(_statisticsobject.Shotsongoalteam1 + ";", "");
                            }
                        }
                        break;
                    // Total shots use the same split. "12;9" gives team1 "12" and team2 "9".
                    case "total shots":
                        _statistics.totalshots = item.Object.ToString();
                        if (_statistics.totalshots != "")
                        {
                            if (_statistics.totalshots.Contains(";"))
                            {
                                _statisticsobject.Totalshotsteam1 = _statistics.totalshots.Substring(0, _statistics.totalshots.IndexOf(";"));
                                _statisticsobject.Totalshotsteam2 = _statistics.totalshots.Replace(_statisticsobject.Totalshotsteam1 + ";", "");
                            }
                        }
                        break;
                    // Yellow cards are the last statistic handled. They are split like the others
                    // into two string fields.
                    case "yellow":
                        _statistics.yellow = item.Object.ToString();
                        if (_statistics.yellow != "")
                        {
                            if (_statistics.yellow.Contains(";"))
                            {
                                _statisticsobject.Yellowteam1 = _statistics.yellow.Substring(0, _statistics.yellow.IndexOf(";"));
                                _statisticsobject.Yellowteam2 = _statistics.yellow.Replace(_statisticsobject.Yellowteam1 + ";", "");
                            }
                        }
                        break;

                }
            }

            // Returns the split values. A field stays at its default if its key was missing or its
            // value had no ";".
            return _statisticsobject;
        
        }
    }
}
