/*
 * Reads football listings for one date from a Firebase Realtime Database and turns them into
 * ObservableCollections for display. Under a date, each child is a country whose object holds a
 * "Priority" number plus one property per cup, and each cup holds game objects keyed by id.
 * getGamesListWithoutGamesForDate reads the short list and builds countries whose leagues carry
 * names only. getGamesForDate reads the full list and fills leagues with games through
 * extractFirebaseforGames and convertFirebaseGame. getONLYGamesForDateLIVEUPDATE walks the same
 * tree but returns one flat list of games. Each method makes its own FirebaseClient, and no state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Firebase.Database;
using Firebase.Database.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Linq;
using TalvaLor.Model;

namespace TalvaLor.Services
{
    public class ServiceGameList
    {
        /// <summary>
        /// ONLY ONE TIME !!! - GET THE LIST OF COUNTRIES without games
        /// </summary>
        /// <param name="datetouse"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<GameListCountry>> getGamesListFromFirebasewithoutGames(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballListShort/");
            ObservableCollection<GameListCountry> list_of_countries = new ObservableCollection<GameListCountry>();
            // Fixes the sport to "Football"; the result lists every country of the date, with
            // league names but no games.
            list_of_countries = await getGamesListWithoutGamesForDate("Football", datetouse);
            return list_of_countries;
        }

        /// <summary>
        /// GET GAMES AND FILL BOTH, COUNTRIES AND GAMES
        /// </summary>
        /// <param name="datetouse"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<GameListCountry>> getGamesFromFirebase(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballList/");
            List<GameListFirebase> list_of_all_countries = new List<GameListFirebase>();
            ObservableCollection<GameListCountry> list_of_countries = new ObservableCollection<GameListCountry>();
            // Passes "Football" as sport and "Germany" as the key picked out of each game's Tv
            // object.
            list_of_countries = await getGamesForDate("Football", datetouse, "Germany");
            return list_of_countries;
        }




        /// <summary>
        /// GET ONLY THE GAMES FOR A LIVE UPDATE
        /// </summary>
        /// <param name="datetouse"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<GameListGame>> getGamesFromFirebaseForRealUpdate(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballList/");
            ObservableCollection<GameListGame> list_of_games = new ObservableCollection<GameListGame>();
            // Same fixed arguments as getGamesFromFirebase, but the games come back as one flat
            // list rather than nested under countries and leagues.
            list_of_games = await getONLYGamesForDateLIVEUPDATE("Football", datetouse, "Germany");
            return list_of_games;
        }


        /// <summary>
        /// ONLY ONE TIME !!! - GET THE LIST OF COUNTRIES without games
        /// </summary>
        /// <param name="sporttype"></param>
        /// <param name="datatouse"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<GameListCountry>> getGamesListWithoutGamesForDate(string sporttype, string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballListShort/");
            List<SportListingFirebaseCountry> list_of_all_games = new List<SportListingFirebaseCountry>();
            ObservableCollection<GameListCountry> list_of_countries = new ObservableCollection<GameListCountry>();

            //  AND NOW -> GET GAMES FROM THE SERVER globally - countries with rivalcups and then the games
            //  with the recently selected TIME                                                                    
            var all_countries = await firebaseClient.Child(datetouse).OnceAsync<object>();
            // OnceAsync returns one entry per child of the date node, so each pass handles one
            // country. Key is the country name and Object is the country's JSON.
            foreach (var item in all_countries) {
                // COUNTRY
                string local_country_one = item.Key;
                // COUNTRY RIVALS
                JObject country_filling = JObject.Parse(item.Object.ToString());

                // SPORT COUNTRY PARENT
                int orderofelement = 0;
                // Priority must be present and numeric. A missing key makes the indexer yield null
                // so ToString throws, and text such as "" or "x" makes Convert.ToInt32 throw.
                // Either way the whole load fails; "3" simply gives 3.
                string priority_text = country_filling["Priority"].ToString();
                orderofelement = Convert.ToInt32(priority_text);
                // Two records are built side by side: the SportListingFirebaseCountry kept in
                // list_of_all_games, and the GameListCountry that is the only one returned.
                SportListingFirebaseCountry sportListingFirebaseCountry = new SportListingFirebaseCountry();
                GameListCountry gameListCountry = new GameListCountry();
                sportListingFirebaseCountry.Country = local_country_one;
                sportListingFirebaseCountry.Priority = orderofelement;
                sportListingFirebaseCountry.DateofGame = datetouse;
                sportListingFirebaseCountry.Sporttype = sporttype;

                gameListCountry.CountryName = local_country_one;
                // CountryLogo receives the country name itself, not an image path.
                gameListCountry.CountryLogo = local_country_one;
                gameListCountry.Priority = orderofelement;
                gameListCountry.Dateofgame = datetouse;
                gameListCountry.Sporttype = sporttype;

                if (priority_text != null && priority_text != "") {
                    List<SportListingFirebaseCups> list_of_all_cups = new List<SportListingFirebaseCups>();
                    ObservableCollection<GameListLeague> list_of_all_leagues = new ObservableCollection<GameListLeague>();

                    // Every property except Priority is treated as a cup. The name test ignores
                    // case, so "priority" is skipped too, and here only the name is used, whatever
                    // the value holds.
                    foreach (JProperty property in country_filling.Properties()) {
                        string cup_name = property.Name.ToString();
                        string cup_raw_string = property.Value.ToString();
                        if (cup_name.ToLower() != "priority") {
                            SportListingFirebaseCups sportListingFirebaseCups = new SportListingFirebaseCups();
                            GameListLeague gameListLeague = new GameListLeague();
                            sportListingFirebaseCups.Cupname = cup_name;
                            gameListLeague.LeagueName = cup_name;
                            list_of_all_cups.Add(sportListingFirebaseCups);
                            list_of_all_leagues.Add(gameListLeague);
                        }
                    }

                    // Leagues is assigned only when at least one cup exists. A country holding
                    // just Priority keeps whatever default Leagues GameListCountry gives it.
                    if (list_of_all_cups.Count > 0) {
                        sportListingFirebaseCountry.CupsList = list_of_all_cups;
                        gameListCountry.Leagues = list_of_all_leagues;
                    }
                }
                list_of_all_games.Add(sportListingFirebaseCountry);
                // Every country is added, even one without leagues, in the order OnceAsync
                // returned them. Priority is stored but not used for sorting here.
                list_of_countries.Add(gameListCountry);


            }
            return list_of_countries;
        }



        /// <summary>
        /// GET THE LIST OF COUNTRIES WITH THEIR LEAGUES AND GAMES
        /// </summary>
        /// <param name="sporttype"></param>
        /// <param name="datatouse"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<GameListCountry>> getGamesForDate(string sporttype, string datetouse, string country_for_TV)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballList/");
            List<SportListingFirebaseCountry> list_of_all_games = new List<SportListingFirebaseCountry>();
            ObservableCollection<GameListCountry> list_of_countries = new ObservableCollection<GameListCountry>();

            //  AND NOW -> GET GAMES FROM THE SERVER globally - countries with rivalcups and then the games
            //  with the recently selected TIME                                                                    

            var all_countries = await firebaseClient.Child(datetouse).OnceAsync<object>();
            // Same country walk as getGamesListWithoutGamesForDate, except that each cup's value
            // is also parsed into games.
            foreach (var item in all_countries) {
                // COUNTRY
                string local_country_one = item.Key;
                // COUNTRY RIVALS
                JObject country_filling = JObject.Parse(item.Object.ToString());

                // SPORT COUNTRY PARENT
                int orderofelement = 0;
                // As in the short-list loader, a missing or non-numeric Priority throws and ends
                // the whole call.
                string priority_text = country_filling["Priority"].ToString();
                orderofelement = Convert.ToInt32(priority_text);
                SportListingFirebaseCountry sportListingFirebaseCountry = new SportListingFirebaseCountry();
                GameListCountry gameListCountry = new GameListCountry();
                sportListingFirebaseCountry.Country = local_country_one;
                sportListingFirebaseCountry.Priority = orderofelement;
                sportListingFirebaseCountry.DateofGame = datetouse;
                sportListingFirebaseCountry.Sporttype = sporttype;

                gameListCountry.CountryName = local_country_one;
                gameListCountry.CountryLogo = local_country_one;
                gameListCountry.Priority = orderofelement;
                gameListCountry.Dateofgame = datetouse;
                gameListCountry.Sporttype = sporttype;

                if (priority_text != null && priority_text != "") {
                    List<SportListingFirebaseCups> list_of_all_cups = new List<SportListingFirebaseCups>();
                    ObservableCollection<GameListLeague> list_of_all_leagues = new ObservableCollection<GameListLeague>();

                    foreach (JProperty property in country_filling.Properties()) {
                        string cup_name = property.Name.ToString();
                        string cup_raw_string = property.Value.ToString();
                        // Priority is skipped regardless of case; every other property must hold a
                        // cup object.
                        if (cup_name.ToLower() != "priority") {
                            SportListingFirebaseCups sportListingFirebaseCups = new SportListingFirebaseCups();
                            GameListLeague gameListLeague = new GameListLeague();
                            sportListingFirebaseCups.Cupname = cup_name;

                            gameListLeague.LeagueName = cup_name;
                            // The cup value must be JSON object text keyed by game id, or
                            // JObject.Parse throws and aborts the load.
                            var joGameString = JObject.Parse(cup_raw_string);
                            List<SportListingFirebaseGames> list_of_firebase_games = new List<SportListingFirebaseGames>();
                            ObservableCollection<GameListGame> list_of_league_games = new ObservableCollection<GameListGame>();
                            // The first Children() yields the id properties and the second their
                            // values. So {"999": {...}, "1000": {...}} gives two game objects, and
                            // the id keys themselves are dropped.
                            List<JToken> category_list = joGameString.Children().Children().ToList();
                            foreach (var game_token in category_list) {
                                // each children item - 999999999: {\"Gameid\":\"999999999\",\"Hd\":\"0\",\"Sd\":\"1\",\"Ip\":\"0\",\"Logo1\":\"http://vipleague.lv/images/og-bl-sl-5initialsws1-e6c270a7.png\",\"Logo2\":\"http://vipleague.lv/images/og-bl-sl-5fzariaercc-c868d51d.png\",\"Matchtime\":\"07:55\",\"Placement\":\"\",\"Score1\":null,\"Score2\":null,\"Team1\":\"TEST-2\",\"Team2\":\"TEST-1\",\"Timeingame\":\"00:00\"}
                                // get single game from here
                                string gmm_raw_string = game_token.ToString();
                                // extractFirebaseforGames does not throw on bad input. A malformed
                                // game comes back with only the fields read before the failure.
                                SportListingFirebaseGames sportListingFirebaseGames = extractFirebaseforGames(gmm_raw_string);
                                GameListGame gamelistgame = convertFirebaseGame(sportListingFirebaseGames);
                                // Country and Cupname are set after conversion because
                                // convertFirebaseGame copies them from the Firebase record, which
                                // extractFirebaseforGames never fills.
                                gamelistgame.Country = local_country_one;
                                gamelistgame.Cupname = cup_name;
                                
                                // Tv must hold JSON object text here, or JObject.Parse throws.
                                // When the object has a country_for_TV key, Tv is replaced by that
                                // entry's text. This changes only the SportListingFirebaseGames
                                // record: gamelistgame was copied before, and convertFirebaseGame
                                // copies no Tv field.
                                if (sportListingFirebaseGames.Tv != null) {
                                    var joTVString = JObject.Parse(sportListingFirebaseGames.Tv.ToString());
                                    if (joTVString[country_for_TV] != null) {
                                        sportListingFirebaseGames.Tv = joTVString[country_for_TV].ToString();
                                    }
                                }
                                
                                // A game is kept only when both team fields were set. A JSON null
                                // team becomes an empty string, not null, and still passes; only
                                // an absent property or an early parse failure drops the game.
                                if (sportListingFirebaseGames.Team1 != null && sportListingFirebaseGames.Team2 != null) {
                                    list_of_firebase_games.Add(sportListingFirebaseGames);
                                    list_of_league_games.Add(gamelistgame);
                                }
                            }
                            sportListingFirebaseCups.GamesList = list_of_firebase_games;
                            gameListLeague.Games = list_of_league_games;
                            // Cups with no kept game are left out, so a returned league never has
                            // an empty Games list.
                            if (sportListingFirebaseCups.GamesList.Count > 0) {
                                list_of_all_cups.Add(sportListingFirebaseCups);
                                list_of_all_leagues.Add(gameListLeague);
                            }
                        }
                        
                    }
                    // A country whose cups all came out empty is still added below, just without
                    // Leagues assigned.
                    if (list_of_all_cups.Count > 0) {
                        sportListingFirebaseCountry.CupsList = list_of_all_cups;
                        gameListCountry.Leagues = list_of_all_leagues;
                    }
                }
                list_of_all_games.Add(sportListingFirebaseCountry);
                list_of_countries.Add(gameListCountry);

            }
            return list_of_countries;
        }


        /// <summary>
        /// Walks the same country, cup and game tree as getGamesForDate but returns a flat list of
        /// games across all countries and cups. Each game is tagged with its Country and Cupname,
        /// and the order is country, then cup, then game.
        /// </summary>
        public async Task<ObservableCollection<GameListGame>> getONLYGamesForDateLIVEUPDATE(string sporttype, string datetouse, string country_for_TV)
        {
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/FootballList/");
            List<SportListingFirebaseCountry> list_of_all_games = new List<SportListingFirebaseCountry>();
            ObservableCollection<GameListGame> list_of_games = new ObservableCollection<GameListGame>();

            //  AND NOW -> GET GAMES FROM THE SERVER globally - countries with rivalcups and then the games
            //  with the recently selected TIME                                                                    

            var all_countries = await firebaseClient.Child(datetouse).OnceAsync<object>();
            foreach (var item in all_countries) {
                // COUNTRY
                string local_country_one = item.Key;
                // COUNTRY RIVALS
                JObject country_filling = JObject.Parse(item.Object.ToString());

                // SPORT COUNTRY PARENT
                int orderofelement = 0;
                string priority_text = country_filling["Priority"].ToString();
                // orderofelement is not used further in this method, but the conversion still
                // throws on a missing or non-numeric Priority, ending the call.
                orderofelement = Convert.ToInt32(priority_text);

                if (priority_text != null && priority_text != "") {
                    foreach (JProperty property in country_filling.Properties()) {
                        string cup_name = property.Name.ToString();
                        string cup_raw_string = property.Value.ToString();
                        if (cup_name.ToLower() != "priority") {
                            // As in getGamesForDate, a cup value that is not object text makes
                            // this parse throw.
                            var joGameString = JObject.Parse(cup_raw_string);
                            List<JToken> category_list = joGameString.Children().Children().ToList();
                            foreach (var game_token in category_list) {
                                // each children item - 999999999: {\"Gameid\":\"999999999\",\"Hd\":\"0\",\"Sd\":\"1\",\"Ip\":\"0\",\"Logo1\":\"http://vipleague.lv/images/og-bl-sl-5initialsws1-e6c270a7.png\",\"Logo2\":\"http://vipleague.lv/images/og-bl-sl-5fzariaercc-c868d51d.png\",\"Matchtime\":\"07:55\",\"Placement\":\"\",\"Score1\":null,\"Score2\":null,\"Team1\":\"TEST-2\",\"Team2\":\"TEST-1\",\"Timeingame\":\"00:00\"}
                                // get single game from here
                                string gmm_raw_string = game_token.ToString();
                                SportListingFirebaseGames sportListingFirebaseGames = extractFirebaseforGames(gmm_raw_string);
                                GameListGame gamelistgame = convertFirebaseGame(sportListingFirebaseGames);
                                gamelistgame.Country = local_country_one;
                                gamelistgame.Cupname = cup_name;

                                if (sportListingFirebaseGames.Tv != null) {
                                    // The narrowed Tv value is written only to the Firebase
                                    // record, which is not added to the returned list.
                                    var joTVString = JObject.Parse(sportListingFirebaseGames.Tv.ToString());
                                    if (joTVString[country_for_TV] != null) {
                                        sportListingFirebaseGames.Tv = joTVString[country_for_TV].ToString();
                                    }
                                }

                                // The same team test as getGamesForDate decides whether a game is
                                // returned.
                                if (sportListingFirebaseGames.Team1 != null && sportListingFirebaseGames.Team2 != null) {
                                    list_of_games.Add(gamelistgame);
                                }
                            }
                        }
                    }
                }
            }
            return list_of_games;
        }





        /// <summary>
        /// CONVERTING STRING TO FIREBASEGAME
        /// </summary>
        /// <param name="gmm_raw_string"></param>
        /// <returns></returns>
        public SportListingFirebaseGames extractFirebaseforGames(string gmm_raw_string)
        {
            // Starts from a default record, so the caller gets an object even when parsing fails
            // at once.
            SportListingFirebaseGames sportListingFirebaseGames = new SportListingFirebaseGames();
            try {
                JObject joGame = JObject.Parse(gmm_raw_string);
                foreach (JProperty property in joGame.Properties()) {
                    string name = property.Name.ToString();
                    // Property names match regardless of case; unknown names such as Placement are
                    // ignored.
                    switch (name.ToLower()) {
                        case "gameid":
                            // A non-numeric id makes Convert.ToInt32 throw, which jumps to the
                            // catch and leaves every later property unread. Property order in the
                            // JSON therefore decides which fields survive.
                            sportListingFirebaseGames.Gameid = Convert.ToInt32(property.Value.ToString());
                            break;
                        case "hd":
                            // Hd, Sd and Ip are true only for the exact text "1"; "0", "true" or
                            // an empty string give false.
                            sportListingFirebaseGames.Hd = property.Value.ToString().Equals("1");
                            break;
                        case "sd":
                            sportListingFirebaseGames.Sd = property.Value.ToString().Equals("1");
                            break;
                        case "ip":
                            sportListingFirebaseGames.Ip = property.Value.ToString().Equals("1");
                            break;
                        case "logo1":
                            sportListingFirebaseGames.Logo1 = property.Value.ToString();
                            break;
                        case "logo2":
                            sportListingFirebaseGames.Logo2 = property.Value.ToString();
                            break;
                        case "matchtime":
                            sportListingFirebaseGames.Matchtime = property.Value.ToString();
                            break;
                        case "score1":
                            // A JSON null becomes an empty string through ToString, so unscored
                            // games get "" rather than null.
                            sportListingFirebaseGames.Score1 = property.Value.ToString();
                            break;
                        case "score2":
                            sportListingFirebaseGames.Score2 = property.Value.ToString();
                            break;
                        case "team1":
                            sportListingFirebaseGames.Team1 = property.Value.ToString();
                            break;
                        case "team2":
                            sportListingFirebaseGames.Team2 = property.Value.ToString();
                            break;
                        case "timeingame":
                            sportListingFirebaseGames.Timeingame = property.Value.ToString();
                            break;
                        case "tv":
                            // Tv keeps the value's JSON text; getGamesForDate later reparses it as
                            // an object keyed by country.
                            sportListingFirebaseGames.Tv = property.Value.ToString();
                            break;
                    }
                   
                   
                }
            } catch (Exception ex) {
                // Any parse or conversion error is swallowed, and the record is returned with
                // whatever fields were set before it.
                ex.ToString();
            }
            return sportListingFirebaseGames;
        }



        /// <summary>
        /// CONVERTING FIREBAE GAMES TO GAMELISTGAME
        /// </summary>
        /// <param name="game"></param>
        /// <returns></returns>
        public GameListGame convertFirebaseGame(SportListingFirebaseGames game)
        {
            // Copies the display fields only; Hd, Sd, Ip and Tv are not carried over to
            // GameListGame.
            GameListGame gameListGame = new GameListGame();
            gameListGame.Gameid = game.Gameid;
            gameListGame.Logo1 = game.Logo1;
            gameListGame.Logo2 = game.Logo2;
            gameListGame.Matchtime = game.Matchtime;
            gameListGame.Score1 = game.Score1;
            gameListGame.Score2 = game.Score2;
            gameListGame.Team1 = game.Team1;
            gameListGame.Team2 = game.Team2;
            gameListGame.Timeingame = game.Timeingame;
            gameListGame.Country = game.Country;
            gameListGame.Cupname = game.Cupname;
            return gameListGame;
        }



        /// <summary>
        /// LISTEN TO CHANGES OF THE GAMES OF A DATE
        /// </summary>
        /// <param name="sporttype"></param>
        /// <param name="str_date"></param>
        public void StartToListenChangesFromFirebaseINHERE(string sporttype, string str_date)
        {
            GameDetailsFirebase selectedGame = new GameDetailsFirebase();

            // The node path is built from sporttype. For example, "Football" gives
            // .../games/FootballList/, the same node the loaders read.
            var firebaseClient = new FirebaseClient("https://your-project-id.firebaseio.com/games/" + sporttype + "List/");
            string raw_texT = "";
            // AsObservable pushes an event for changes under the date node, and each event
            // overwrites raw_texT with the latest object's text. The subscription held in observed
            // is never disposed in this method.
            var observed = firebaseClient.Child(str_date).AsObservable<string>(null, str_date).Subscribe(t => {
                string testkey = t.Key;
                raw_texT = t.Object.ToString();
            });
            // Runs immediately after subscribing, before any event has set raw_texT, so the parse
            // is skipped while the string is still empty.
            if (!string.IsNullOrEmpty(raw_texT))
            {
                var joDateGames = JObject.Parse(raw_texT);
                // When reached, "$..Gameid" gathers every Gameid token at any depth of the date's
                // JSON.
                var categories = joDateGames.SelectTokens("$..Gameid").ToList();
            }
            
        }
    }
}
