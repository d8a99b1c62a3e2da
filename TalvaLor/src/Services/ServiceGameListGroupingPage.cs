/*
 * Loads one day's football listings from a Firebase realtime database and turns each game record
 * into a GameListGame for list pages. The fetch methods read the date node once, walk its country,
 * cup and game levels, skip cups named "priority", and pass each game object to
 * extractFirebaseforGames. That method maps the fields, shifts the match time by the user's stored
 * time zone and builds TV logo URLs. The constructor loads the settings from the local database,
 * but only getGamesForDate refreshes the favorited TV countries, so the other fetchers use
 * whatever list that method last left, which is empty at first. A separate method keeps one live
 * subscription on a date node and disposes the previous one before subscribing again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using TalvaLor.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Firebase.Database;
using Firebase.Database.Query;
using TalvaLor.Model.DBModel;
using TalvaLor.Helpers;

namespace TalvaLor.Services
{
    /// <summary>
    /// Holds the local database handle, the settings and the TV-country list that the parsing
    /// methods read, so TV logos only appear when the same instance has already run
    /// getGamesForDate.
    /// </summary>
    public class ServiceGameListGroupingPage
    {

        /// <summary>
        /// Local database used for the app settings in the constructor and for the favorited TV
        /// countries in getGamesForDate.
        /// </summary>
        public DatabaseManager sqlitemanager;
        /// <summary>
        /// Read by returnFormatedGMT_Time_forGame for its TimeZone string; stays a default
        /// AppSettings if loading fails.
        /// </summary>
        public AppSettings app_setting;
        /// <summary>
        /// Countries whose channel entries become logo URLs in the "tv" case; replaced on every
        /// getGamesForDate call and empty until then.
        /// </summary>
        public List<CountryForTV> _countryForTVList;
        /// <summary>
        /// Handle for the current realtime subscription, kept so the next subscribe can dispose it
        /// first.
        /// </summary>
        private IDisposable _gamesSubscription;

        public ServiceGameListGroupingPage()
        {
            // Defaults are built before the load so the fields are non-null even when
            // getAppSettings throws, in which case only an alert is shown.
            sqlitemanager = new DatabaseManager();
            _countryForTVList = new List<CountryForTV>();
            app_setting = new AppSettings();
            try
            {
                app_setting = sqlitemanager.getAppSettings();
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Error MJH786TY1");
            }
        }

        public async Task<ObservableCollection<GameListGame>> getGamesFromFirebase(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");
            // Full list for the date with no live filter; it also refreshes the TV countries
            // before parsing.
            return await getGamesForDate("Football", datetouse);
        }

        public async Task<ObservableCollection<GameListGame>> getOnlyLiveGamesFromFirebase(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");
            // Keeps only games whose translated time colour is "Red".
            return await getOnlyLiveGamesForDate("Football", datetouse);
        }

        public async Task<ObservableCollection<GameListGame>> getGamesFromFirebaseForRealUpdate(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");
            // Same parse as getGamesForDate, but it keeps the current TV-country list and shows no
            // dialog on errors.
            return await getONLYGamesForDateLIVEUPDATE("Football", datetouse);
        }





        public async Task<ObservableCollection<GameListGame>> getGamesFromFirebaseForRealUpdateOnlyLiveGames(string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");
            // Delegates to the variant whose only filter is the team-name check.
            return await getONLYGamesForDateLIVEUPDATEOnlyLiveGames("Football", datetouse);
        }

        /// <summary>
        /// Reads the date node once and flattens it: each child key is a country, each of its
        /// properties is a cup, and each value inside a cup is one game. For example,
        /// {"Spain":{"LaLiga":{"g1":{...},"g2":{...}},"priority":...}} yields two games tagged
        /// Country "Spain" and Cupname "LaLiga".
        /// </summary>
        public async Task<ObservableCollection<GameListGame>> getGamesForDate(string sporttype, string datetouse)
        {
            // Must run before parsing, because extractFirebaseforGames reads _countryForTVList
            // when it handles the "tv" field.
            _countryForTVList = sqlitemanager.getFavoritedCountryListForTV();

            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");


            List<SportListingFirebaseCountry> countrylist = new List<SportListingFirebaseCountry>();

            var GameList_ORG = new ObservableCollection<GameListGame>();


            try
            {
                // OnceAsync returns a single snapshot rather than a stream, and each entry's Key
                // is the country node name.
                var all_countries = await firebaseClient
                  .Child(datetouse)
                  .OnceAsync<object>();

                foreach (var country in all_countries)
                {

                    string CurrentCountryname = country.Key;
                    var cups = JObject.Parse(country.Object.ToString()).Properties();

                    foreach (JProperty cup in cups)
                    {
                        if (cup != null)
                        {
                            if (cup.Name != null && cup.Value != null)
                            {

                                string cup_name = cup.Name.ToString();

                                string cup_raw_string = cup.Value.ToString();
                                // The lowercase comparison means "Priority" or "PRIORITY" is
                                // skipped as well, so that property is never parsed as a cup.
                                if (cup_name.ToLower() != "priority")
                                {
                                    // Children() of a JObject yields its properties, and the
                                    // second Children() yields each property's value, so the game
                                    // keys are dropped and only the game objects remain.
                                    List<JToken> game_tokens = JObject.Parse(cup_raw_string).Children().Children().ToList();


                                    foreach (Newtonsoft.Json.Linq.JToken game_token in game_tokens)
                                    {
                                        GameListGame gmm_obj = extractFirebaseforGames(game_token.ToString());
                                        // Country and cup come from the enclosing keys, not from
                                        // the game JSON itself.
                                        gmm_obj.Country = CurrentCountryname;
                                        gmm_obj.Cupname = cup_name;
                                        //Ignore bad json objects..

                                        if (gmm_obj != null)
                                        {
                                            // Games without both team names are dropped;
                                            // extractFirebaseforGames blanks both names when the
                                            // match time is unusable, so this check also removes
                                            // those games.
                                            if (gmm_obj.Team1 != null && gmm_obj.Team2 != null && gmm_obj.Team1 != "" && gmm_obj.Team2 != "")
                                            {
                                                GameList_ORG.Add(gmm_obj);
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any parse or network error ends the whole walk, but the games added before the
                // failure are still returned.
                Console.WriteLine(ex.ToString());
                Acr.UserDialogs.UserDialogs.Instance.Alert("Error JBO8441");
            }

            return GameList_ORG;

        }

        /// <summary>
        /// Same walk as getGamesForDate but without reloading TV countries, and it keeps a game
        /// only if it passes the team check and its TimeingameColor is "Red".
        /// </summary>
        public async Task<ObservableCollection<GameListGame>> getOnlyLiveGamesForDate(string sporttype, string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");


            var GameList_ORG = new ObservableCollection<GameListGame>();
            try
            {
                var all_countries = await firebaseClient
                  .Child(datetouse)
                  .OnceAsync<object>();

                foreach (var country in all_countries)
                {

                    string CurrentCountryname = country.Key;
                    var cups = JObject.Parse(country.Object.ToString()).Properties();

                    foreach (JProperty cup in cups)
                    {
                        if (cup != null)
                        {
                            if (cup.Name != null && cup.Value != null)
                            {

                                string cup_name = cup.Name.ToString();

                                string cup_raw_string = cup.Value.ToString();
                                if (cup_name.ToLower() != "priority")
                                {
                                    List<JToken> game_tokens = JObject.Parse(cup_raw_string).Children().Children().ToList();


                                    foreach (Newtonsoft.Json.Linq.JToken game_token in game_tokens)
                                    {
                                        GameListGame gmm_obj = extractFirebaseforGames(game_token.ToString());
                                        gmm_obj.Country = CurrentCountryname;
                                        gmm_obj.Cupname = cup_name;
                                        //Ignore bad json objects..

                                        if (gmm_obj != null)
                                        {
                                            if (gmm_obj.Team1 != null && gmm_obj.Team2 != null && gmm_obj.Team1 != "" && gmm_obj.Team2 != "")
                                            {
                                                // The colour is set by
                                                // CustomTranslations.TranslationsForMatchTimeinColor
                                                // in extractFirebaseforGames, so that mapping
                                                // decides which games count as live here.
                                                if (gmm_obj.TimeingameColor != null && gmm_obj.TimeingameColor == "Red")
                                                {
                                                    GameList_ORG.Add(gmm_obj);
                                                }
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Acr.UserDialogs.UserDialogs.Instance.Alert("Error JBO8427");
            }

            return GameList_ORG;

        }










        /// <summary>
        /// Same walk with only the team-name filter; errors go to the console only, so no dialog
        /// interrupts the caller.
        /// </summary>
        public async Task<ObservableCollection<GameListGame>> getONLYGamesForDateLIVEUPDATE(string sporttype, string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");


            var GameList_ORG = new ObservableCollection<GameListGame>();
            try
            {
                var all_countries = await firebaseClient
                  .Child(datetouse)
                  .OnceAsync<object>();

                foreach (var country in all_countries)
                {

                    string CurrentCountryname = country.Key;
                    var cups = JObject.Parse(country.Object.ToString()).Properties();

                    foreach (JProperty cup in cups)
                    {
                        if (cup != null)
                        {
                            if (cup.Name != null && cup.Value != null)
                            {

                                string cup_name = cup.Name.ToString();

                                string cup_raw_string = cup.Value.ToString();
                                if (cup_name.ToLower() != "priority")
                                {
                                    List<JToken> game_tokens = JObject.Parse(cup_raw_string).Children().Children().ToList();


                                    foreach (Newtonsoft.Json.Linq.JToken game_token in game_tokens)
                                    {
                                        GameListGame gmm_obj = extractFirebaseforGames(game_token.ToString());
                                        gmm_obj.Country = CurrentCountryname;
                                        gmm_obj.Cupname = cup_name;
                                        //Ignore bad json objects..

                                        if (gmm_obj != null)
                                        {
                                            if (gmm_obj.Team1 != null && gmm_obj.Team2 != null && gmm_obj.Team1 != "" && gmm_obj.Team2 != "")
                                            {

                                                GameList_ORG.Add(gmm_obj);

                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // No alert here; the caller receives whatever was gathered before the failure.
                Console.WriteLine(ex.ToString());

            }

            return GameList_ORG;

        }

        /// <summary>
        /// Applies the same team-name check as getONLYGamesForDateLIVEUPDATE and no colour check,
        /// and likewise logs errors without a dialog.
        /// </summary>
        public async Task<ObservableCollection<GameListGame>> getONLYGamesForDateLIVEUPDATEOnlyLiveGames(string sporttype, string datetouse)
        {
            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/FootballList/");


            var GameList_ORG = new ObservableCollection<GameListGame>();
            try
            {
                var all_countries = await firebaseClient
                  .Child(datetouse)
                  .OnceAsync<object>();

                foreach (var country in all_countries)
                {

                    string CurrentCountryname = country.Key;
                    var cups = JObject.Parse(country.Object.ToString()).Properties();

                    foreach (JProperty cup in cups)
                    {
                        if (cup != null)
                        {
                            if (cup.Name != null && cup.Value != null)
                            {

                                string cup_name = cup.Name.ToString();

                                string cup_raw_string = cup.Value.ToString();
                                if (cup_name.ToLower() != "priority")
                                {
                                    List<JToken> game_tokens = JObject.Parse(cup_raw_string).Children().Children().ToList();


                                    foreach (Newtonsoft.Json.Linq.JToken game_token in game_tokens)
                                    {
                                        GameListGame gmm_obj = extractFirebaseforGames(game_token.ToString());
                                        gmm_obj.Country = CurrentCountryname;
                                        gmm_obj.Cupname = cup_name;
                                        //Ignore bad json objects..

                                        if (gmm_obj != null)
                                        {
                                            if (gmm_obj.Team1 != null && gmm_obj.Team2 != null && gmm_obj.Team1 != "" && gmm_obj.Team2 != "")
                                            {


                                                GameList_ORG.Add(gmm_obj);

                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());

            }

            return GameList_ORG;

        }





        /// <summary>
        /// Maps one game JSON object to a GameListGame by its lowercased property names and ignores
        /// unknown keys. If a value throws while being converted, an alert is shown and the object
        /// is returned filled only up to the failing property.
        /// </summary>
        public GameListGame extractFirebaseforGames(string gmm_raw_string)
        {


            GameListGame new_obj = new GameListGame();

            bool corrupted_object = false;

            try
            {

                var properties = JObject.Parse(gmm_raw_string).Properties();
                foreach (JProperty property in properties)
                {
                    // Lowercasing lets "Gameid", "GameID" and "gameid" all reach the same case.
                    string DataName = property.Name.ToString().ToLower();

                    switch (DataName)
                    {
                        case "gameid":
                            // A non-numeric id throws here, which ends the loop through the catch,
                            // so the later properties stay unset.
                            new_obj.Gameid = Convert.ToInt32(property.Value.ToString());
                            break;
                        case "logo1":
                            new_obj.Logo1 = property.Value.ToString();
                            break;
                        case "logo2":
                            new_obj.Logo2 = property.Value.ToString();
                            break;
                        case "matchtime":
                            // An empty result means the time text had no ':', which marks the
                            // object as corrupted.
                            string gmm_time_formated = returnFormatedGMT_Time_forGame(property.Value.ToString());
                            if (gmm_time_formated != "")
                            {
                                new_obj.Matchtime = gmm_time_formated;
                            }
                            else
                            {
                                // Shouldn't happend really, but if the time is invalid (cant be normally) just ignore the object.. Comparisions will soon crash..
                                corrupted_object = true;
                            }
                           
                            break;

                        case "score1":
                            new_obj.Score1 = property.Value.ToString();
                            break;
                        case "score2":
                            new_obj.Score2 = property.Value.ToString();
                            break;
                        case "team1":
                            new_obj.Team1 = property.Value.ToString();
                            // Long names are cut; a 30-character name keeps only its first 27
                            // characters.
                            if (new_obj.Team1.Length > 27)
                            {
                                new_obj.Team1 = property.Value.ToString().Substring(0, 27);
                            }
                            break;
                        case "team2":
                            new_obj.Team2 = property.Value.ToString();
                            if (new_obj.Team2.Length > 27)
                            {
                                new_obj.Team2 = property.Value.ToString().Substring(0, 27);
                            }
                            break;


                        case "timeingame":
                            // Both the display text and the colour are derived from the same raw
                            // status value.
                            new_obj.Timeingame = CustomTranslations.TranslationsForMatchTime(property.Value.ToString());
                            new_obj.TimeingameColor = CustomTranslations.TranslationsForMatchTimeinColor(property.Value.ToString());

                            // Longer translated text gets the smaller font: a 3-character text
                            // gets 14 and a 6-character text gets 8.
                            if (new_obj.Timeingame.Length > 4)
                            {
                                new_obj.TimeingameFont = 8;
                            }
                            else
                            {
                                new_obj.TimeingameFont = 14;
                            }
                           
                            break;


                        case "tv":
                            var channels_list = new List<string>();
              
                            
                            // With no favorited countries, the tv value is not parsed at all and
                            // Tv_logo_list keeps its default.
                            if (_countryForTVList.Count > 0)
                            {
                                
                                // The tv value is an object keyed by country name, holding either
                                // one image name or a comma-separated list of names.
                                JObject obj_tvs = JObject.Parse(property.Value.ToString());
                                for (int ic = 0; ic < _countryForTVList.Count ; ic++)
                                {
                                    // Only countries present both in the favorites and in this
                                    // game's tv object contribute, and logos are added in the
                                    // order of _countryForTVList.
                                    if (_countryForTVList[ic] != null && _countryForTVList[ic].Country != null && obj_tvs[_countryForTVList[ic].Country.ToString()] !=null)
                                    {
                                      string current_tv_images_data_in_search = obj_tvs[_countryForTVList[ic].Country.ToString()].ToString();
                                        if (current_tv_images_data_in_search.Contains(","))
                                        { // here we check, if we could get multiple images in one" tag, like:  getty.png,getty.png
                                            // Pieces shorter than two characters are dropped, so
                                            // "a.png,b.png," gives two logos and the trailing
                                            // empty piece is ignored.
                                            string[] multiImages = current_tv_images_data_in_search.Split(',').Where(s => s.Length > 1).ToArray();
                                            
                                            for (int imageindex = 0 ; imageindex < multiImages.Length; imageindex++ )
                                            {
                                                // Each image name is appended to a fixed logo base
                                                // path to form the URL.
                                                channels_list.Add("http://www.tvlogos.example/images-tv-40/" + multiImages[imageindex].ToString());
                                            }
                                         
                                        }
                                        else
                                        {
                                            // here we actually add simple single image to the list..
                                            channels_list.Add("http://www.tvlogos.example/images-tv-40/" + obj_tvs[_countryForTVList[ic].Country.ToString()].ToString());
                                        }
                                    
                                    }

                                }
                                
                                
                                // Assigned only when favorited countries exist, even if no country
                                // matched and the list is empty.
                                new_obj.Tv_logo_list = channels_list;
                                // More than one logo sets LeftrightImage; a single logo leaves it
                                // at its default.
                                if (channels_list.Count > 1)
                                {
                                    new_obj.LeftrightImage = true;
                                } 
                            }
                            
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                Acr.UserDialogs.UserDialogs.Instance.Alert("Error JBO8834");
            }



            // Blanking both teams makes the callers' team-name check drop this game instead of
            // comparing an unset match time.
            if (corrupted_object)
            {
                new_obj.Team1 = "";
                new_obj.Team2 = "";
            }

            return new_obj;
        }



        /// <summary>
        /// Returns "" when the text has no ':'. Otherwise the stored TimeZone picks an offset for
        /// MixHelper.change_timeformat, for example "+3" gives change_timeformat(text, 2), while
        /// "+1" returns the text unchanged.
        /// </summary>
        public string returnFormatedGMT_Time_forGame(string text_time)
        {
            string converted_time = "";
            if (text_time.Contains(":"))
            {
                int time_move = 666;
                if (app_setting.TimeZone == "0")
                {
                    time_move = -1; //+1-1
                }
                else if (app_setting.TimeZone == "+2")
                {
                    time_move = 1;//+1+1
                }
                else if (app_setting.TimeZone == "+3")
                {
                    time_move = 2;// +1 +2
                }

                // Each offset is the target zone minus one, as the inline notes show, so only "+1"
                // skips conversion.
                if (app_setting.TimeZone != "+1")
                {
                    converted_time = MixHelper.change_timeformat(text_time, time_move);

                }
                else
                {
                    converted_time = text_time;
                }

            }
            return converted_time;
        }


        /// <summary>
        /// Copies a typed game record into a GameListGame, mapping TvList to Tv_logo_list.
        /// Favorited always starts false, so marking favorites is left to the caller.
        /// </summary>
        public GameListGame convertFirebaseGame(SportListingFirebaseGames game)
        {



            return new GameListGame
            {
                Gameid = game.Gameid,
                Logo1 = game.Logo1,
                Logo2 = game.Logo2,
                Matchtime = game.Matchtime,
                Score1 = game.Score1,
                Score2 = game.Score2,
                Team1 = game.Team1,
                Team2 = game.Team2,
                Timeingame = game.Timeingame,
                TimeingameColor = game.TimeingameColor,
                Country = game.Country,
                Cupname = game.Cupname,
              
                Favorited = false,
                Tv_logo_list = game.TvList,
                LeftrightImage = game.LeftrightImage,
            };




        }




        /// <summary>
        /// Opens a realtime subscription on the date node, with the path built from sporttype
        /// followed by "List/", unlike the fetchers, which always read the football path.
        /// </summary>
        public void StartToListenChangesFromFirebaseINHERE(string sporttype, string str_date)
        {
            GameDetailsFirebase gmm_obj = new GameDetailsFirebase();


            var firebaseClient = new FirebaseClient("https://sports-listings.example/games/" + sporttype + "List/");
            try
            {
                string raw_texT = "";

                // Disposing first keeps at most one active listener; the null-conditional operator
                // makes the first call a no-op.
                _gamesSubscription?.Dispose();
                var observable = firebaseClient
                        .Child(str_date)
                        .AsObservable<string>(null, str_date)
                        .Subscribe(t =>
                        {
                            var key = t.Key;
                            // Each update overwrites raw_texT with the text of the changed child.
                            raw_texT = t.Object.ToString();
                        });
                // Stored so that the next call, or the owner, can end this subscription.
                _gamesSubscription = observable;

                if (raw_texT != "")
                {
                    var gameids = JObject.Parse(raw_texT).SelectTokens("$..Gameid").ToList();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // Errors while setting up the subscription show an alert; the previous
                // subscription has already been disposed by then.
                Acr.UserDialogs.UserDialogs.Instance.Alert("Error JBO8209");
            }

            

        }
    }
}
