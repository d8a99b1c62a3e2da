/*
 * Turns raw match-detail data into display models for a football game page. Delimiter-packed
 * strings are split into last-game form rows, line-ups and timeline events, and league standings
 * are fetched over HTTP and deserialized from JSON. The parsers are static and keep no state
 * between calls; each returns a fresh list and drops malformed entries instead of throwing.
 * Timeline parsing calls TimeLineTranslate for localized labels, and calculateTimeLineHeight then
 * sizes the view from the resulting event count. The only shared state is the static
 * _gameDetailsObject, which getGameDetailsFromFirebase writes.
 */
using TalvaLor.CloudData;
using TalvaLor.Database;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.GameDetailsModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TalvaLor.Services {
    /// <summary>
    /// The constructor does nothing, so instances carry no state of their own. The async fetch
    /// methods are instance methods, and the parsing and sizing helpers are static and can be
    /// called without an instance.
    /// </summary>
    public class ServiceGameDetails {
        /// <summary>
        /// This field is shared by every instance and is overwritten on each fetch that completes.
        /// If the fetch throws, the assignment never runs and the previous value stays, so readers
        /// must await getGameDetailsFromFirebase before reading it and cannot tell a failed call
        /// from an unchanged result.
        /// </summary>
        public static GameDetailsObject _gameDetailsObject;
        public ServiceGameDetails() {

        }

        /// <summary>
        /// Always returns the freshly constructed empty object; the fetched details go only into
        /// the static _gameDetailsObject field.
        /// </summary>
        public async Task<GameDetailsObject> getGameDetailsFromFirebase(string sporttype, string gameid) {
            GameDetailsObject _GameDetailsObject = new GameDetailsObject();
            // Any exception from creating DBFire or from awaiting getGameDetails is caught and
            // discarded, so this method never throws to its caller.
            try {
                DBFire _dbFire = new DBFire();
               

                // The awaited result is stored in the static field, not in the local object that
                // is returned.
                _gameDetailsObject = await _dbFire.getGameDetails(sporttype, gameid);

            }
            catch (Exception)
            {
            }
            return _GameDetailsObject;
        }
        /// <summary>
        /// Parses "{a&lt;b&lt;c&lt;d&lt;e&lt;f};{...}" into last-game rows; quotes and braces are
        /// stripped first, and entries without exactly six '&lt;' parts are skipped.
        /// </summary>
        public static LastGamesForTeamInfo ConvertLastGamesForGameDetails(string rawlastgamesstring) {
            // This container is built up front so that the same object is returned whether the
            // input parses, partly parses or is null.
            LastGamesForTeamInfo _lastgamesfortheaminfo = new LastGamesForTeamInfo();
            List<LastGamesforTeam> lastGamesTeam = new List<LastGamesforTeam>();
            List<LastGamesWDL> lastGamesTeamCharacter = new List<LastGamesWDL>();
            
            // A null or zero-length input skips all parsing, and the method falls through to
            // assign two empty lists.
            if (rawlastgamesstring != null && rawlastgamesstring.Length > 0) {

                // Quotes are removed before splitting, so quoted fields keep their text but lose
                // the quote marks.
                string[] data = rawlastgamesstring.Replace("\"", "").Split(';');

                if(data.Length != 0) {
                    foreach (var item in data) {
                        // Consecutive or trailing ';' separators produce empty items, which are
                        // skipped here. For example, "{a<b<c<d<e<f};" splits into two items, and
                        // the second one is empty.
                        if (item != null && item != "")
                        {
                            // Braces are removed wherever they occur in the item, not only at its
                            // ends, so a '{' or '}' inside a field is lost as well.
                            string lastgamestring = item.Replace("{", "").Replace("}", "");

                            // An item with no '<' at all, such as a stray word between separators,
                            // is silently ignored.
                            if (lastgamestring.Contains("<"))
                            {
                                string[] lastgamedata = lastgamestring.Split('<');
                                // Only exactly six parts are accepted. "a<b<c<d<e" (five parts)
                                // and "a<b<c<d<e<f<g" (seven parts) are both dropped without
                                // adding a row.
                                if (lastgamedata != null && lastgamedata.Length == 6)
                                {
                                    // Field order maps to the constructor as 0, 5, 1, 2, 3, 4, so
                                    // the sixth part is the second argument.
                                    LastGamesforTeam _lastgame = new LastGamesforTeam(lastgamedata[0].ToString(), lastgamedata[5].ToString(), lastgamedata[1].ToString(), lastgamedata[2].ToString(), lastgamedata[3].ToString(), lastgamedata[4].ToString());
                                    // Rows keep the input order, so the first entry in the raw
                                    // string is the first game in the list.
                                    lastGamesTeam.Add(_lastgame);

                                    // Only results with at least two characters produce a form
                                    // letter, so a one-letter fifth field adds a game row but no
                                    // W/D/L entry; e.g. "win" gives "W".
                                    if (lastgamedata[4].ToString().Length > 1)
                                    {
                                        // Upper-casing uses the current culture. Because short
                                        // results add a game row but no letter, lastgames_wdl can
                                        // be shorter than lastgameslist, and the two lists must
                                        // not be matched up by index.
                                        lastGamesTeamCharacter.Add(new LastGamesWDL { LastgameCharacter = lastgamedata[4].ToString().Substring(0, 1).ToString().ToUpper() });
                                    }


                                }
                            }

                        }

                    }
                }

            }
            // Both lists are always set, empty when the input is null or empty, so callers never
            // see null lists.
            _lastgamesfortheaminfo.lastgames_wdl = lastGamesTeamCharacter;
            _lastgamesfortheaminfo.lastgameslist = lastGamesTeam;
            // The returned object is new on each call, so changing its lists does not affect later
            // calls.
            return _lastgamesfortheaminfo;

        }

        /// <summary>
        /// Players are separated by ',' and fields by ';' as id;name;number;rating, and the
        /// constructor takes them as rating, name, id, number. first11 and subs must not be null.
        /// </summary>
        public static List<FootballTeamPlayers> getLinesUp(string first11, string subs) {
            // Starters are added first and substitutes after them, in one list.
            List<FootballTeamPlayers> _lineup = new List<FootballTeamPlayers>();

            // An empty first11 splits into one empty entry, which has a single field and is
            // dropped, so the line-up ends up empty.
            string[] data = first11.Split(',');

            if (data.Length != 0)
            {
                for (int i = 0; i < data.Length; i++)
                {

                    // The entries from Split are already strings. Each one is handled on its own,
                    // so one bad entry does not stop the rest from parsing.
                    var item = data[i].ToString();


                    if (item != null)
                    {
                        // As a worked example, "{7;Name;10;6.5}" becomes id "7", name "Name",
                        // number "10" and rating "6.5", and the constructor is called with ("6.5",
                        // "Name", "7", "10").
                        string[] playerdata = item.Replace("{", "").Replace("}", "").Split(';');
                        // An entry whose name contains a ';' splits into five fields and is
                        // dropped. Such a dropped starter can push the count below eleven.
                        if (playerdata != null && playerdata.Length == 4)
                        {
                            //0 id
                            //1 name
                            //2 number
                            //3 rating
                            FootballTeamPlayers _teamplayers = new FootballTeamPlayers(playerdata[3].ToString(), playerdata[1].ToString(), playerdata[0].ToString(), playerdata[2].ToString());
                            // The threshold below counts only starters that parsed successfully,
                            // not the raw entries in first11.
                            _lineup.Add(_teamplayers);
                        }


                    }



                }
            }
            // Substitutes are added only when at least eleven starters parsed; otherwise the whole
            // line-up is returned empty, so a partial XI is never shown.
            if (_lineup.Count >= 11)
            {
                // subs is split only on this branch, so a null subs is tolerated when fewer than
                // eleven starters parse. More than eleven starters are all kept, because eleven is
                // a minimum, not an exact count.
                string[] datasubs = subs.Split(',');

                if (datasubs.Length != 0)
                {
                    for (int i = 0; i < datasubs.Length; i++)
                    {

                        var item = datasubs[i].ToString();


                        if (item != null)
                        {
                            string[] playerdata = item.Replace("{", "").Replace("}", "").Split(';');
                            if (playerdata != null && playerdata.Length == 4)
                            {
                                //0 id
                                //1 name
                                //2 number
                                //3 rating
                                FootballTeamPlayers _teamplayers = new FootballTeamPlayers(playerdata[3].ToString(), playerdata[1].ToString(), playerdata[0].ToString(), playerdata[2].ToString());
                                // The list carries no marker between starters and substitutes, so
                                // the split point is the number of starters that parsed.
                                _lineup.Add(_teamplayers);
                            }


                        }



                    }
                }
            }
            else
            {
                // This also discards the starters parsed so far. For example, ten valid starters
                // and one malformed entry give an empty list, and the substitutes are never read.
                _lineup.Clear();
            }
            // The returned list is never null. It is either empty or holds at least eleven
            // starters followed by any substitutes.
            return _lineup;
        }
        /// <summary>
        /// Events are separated by ',' and fields by ';' as side;type;minute;player;extra. Entries
        /// with fewer than four fields are dropped.
        /// </summary>
        public static List<TimeLineEvents> convertTimeLineEvents(string timelinestring) {
            // A null or empty input returns this empty list unchanged.
            List<TimeLineEvents> _timelineevents = new List<TimeLineEvents>();
            if (timelinestring != null && timelinestring!="")
            {

                // A comma inside a player name would split that event into two entries, and each
                // piece is parsed separately.
                string[] data = timelinestring.Split(',');

                if (data.Length != 0)
                {
                    for (int i = 0; i < data.Length; i++)
                    {

                        var item = data[i].ToString();


                        if (item != null)
                        {
                            // The fifth field is optional; it holds the assist for a goal or the
                            // outgoing player for a substitution.
                            string[] eventsdata = item.Replace("{", "").Replace("}", "").Split(';');
                            // Four or more fields are accepted. Fields after the fifth are
                            // ignored, and events with three or fewer fields add no row.
                            if (eventsdata != null && eventsdata.Length>3)
                            {
                                //home
                                //goal
                                //3
                                //player
                                //penalty

                                string iconimage, iconimage_away, minutes, timelineevent, minutes_away;

                                // The extra text starts empty, and only the event types that carry
                                // a label or fifth-field text overwrite it.
                                string extrainfo = "";
                                // The fourth field is the player shown on the row for every event
                                // type, including substitutions.
                                string playername = eventsdata[3].ToString();
                                // The alignment is passed to the row so that home events sit at
                                // the start and away events at the end of the line.
                                TextAlignment _homeaway;
                                // Any side other than "home", case-insensitive, is treated as away
                                // and right-aligned.
                                if (eventsdata[0].ToString().ToLower() == "home")
                                {
                                    extrainfo = "";
                                    _homeaway = TextAlignment.Start;
                                    // Event types are matched case-insensitively; an unknown type
                                    // still adds a row, with a null icon and no extra text.
                                    if (eventsdata[1].ToString().ToLower() == "yellow card")
                                    {
                                        iconimage = "yellow_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "red card")
                                    {
                                        iconimage = "red_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "goal")
                                    {
                                        iconimage = "goal.png";

                                        // The home goal check keeps a whitespace-only assist,
                                        // while the away branch trims and drops it.
                                        if (eventsdata.Length > 4 && eventsdata[4] != null && eventsdata[4].ToString() != "")
                                        {
                                            // Unlike the other labels, the "Asist:" prefix does
                                            // not go through TimeLineTranslate, so it stays the
                                            // same in every language.
                                            extrainfo = "Asist:" + eventsdata[4].ToString();
                                        }
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution")
                                    {
                                        iconimage = "substitution.png";
                                        // A substitution with an empty fifth field still shows the
                                        // localized "out" prefix with no name after it.
                                        if (eventsdata.Length > 4 && eventsdata[4] != null)
                                        {
                                            // The player who comes on is the fourth field and is
                                            // shown as the row's player. The player who goes off
                                            // follows the localized prefix in the extra text, e.g.
                                            // "Out:" plus the name under en-US.
                                            extrainfo = (TimeLineTranslate("substitution_out") + eventsdata[4].ToString());
                                        }
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "own goal")
                                    {
                                        iconimage = "goal.png";
                                        // For own goals, penalties, second yellows and misses, the
                                        // extra text is only the translated label, and any fifth
                                        // field is ignored.
                                        extrainfo = TimeLineTranslate("own goal");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "penalty")
                                    {
                                        iconimage = "penalty.png";
                                        extrainfo = TimeLineTranslate("penalty");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "2yellow")
                                    {
                                        iconimage = "red_yellow_card.png";
                                        extrainfo = TimeLineTranslate("2nd yellow");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "missed")
                                    {
                                        iconimage = "missed_penalty.png";
                                        extrainfo = TimeLineTranslate("missed penalty");
                                    }
                                    else
                                    {
                                        // An unknown type leaves the home icon null but still
                                        // fills in the minute, so the row shows the minute and
                                        // player without an icon.
                                        iconimage = null;
                                    }
                                    // The minute gets an apostrophe, e.g. "45" becomes "45'"; the
                                    // other side's minute and icon stay empty so each row fills
                                    // one column.
                                    minutes = eventsdata[2].ToString() + "'";
                                    // The away slots are cleared so that a home row leaves the
                                    // away column blank.
                                    iconimage_away = null;
                                    minutes_away = "";
                                }
                                else
                                {
                                    // The away branch repeats the home mapping but writes to the
                                    // away icon. The minute goes in the away column and the home
                                    // slots are cleared.
                                    _homeaway = TextAlignment.End;
                                    if (eventsdata[1].ToString().ToLower() == "yellow card")
                                    {
                                        iconimage_away = "yellow_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "red card")
                                    {
                                        iconimage_away = "red_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "goal")
                                    {
                                        iconimage_away = "goal.png";
                                        if (eventsdata.Length > 4 && eventsdata[4] != null && eventsdata[4].ToString().Trim() != "")
                                        {
                                            // Only the check uses the trimmed value. The stored
                                            // assist keeps any spaces around the name.
                                            extrainfo = "Asist:" + eventsdata[4].ToString();
                                        }

                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution")
                                    {
                                        iconimage_away = "substitution.png";
                                        if (eventsdata.Length > 4 && eventsdata[4] != null)
                                        {
                                            // As on the home side, an empty fifth field still
                                            // gives the translated prefix with nothing after it.
                                            extrainfo = (TimeLineTranslate("substitution_out") + eventsdata[4].ToString());
                                        }
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "own goal")
                                    {
                                        iconimage_away = "goal.png";
                                        extrainfo = TimeLineTranslate("own goal");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "penalty")
                                    {
                                        iconimage_away = "penalty.png";
                                        extrainfo = TimeLineTranslate("penalty");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "2yellow")
                                    {
                                        iconimage_away = "red_yellow_card.png";
                                        extrainfo = TimeLineTranslate("2nd yellow");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "missed")
                                    {
                                        iconimage_away = "missed_penalty.png";
                                        extrainfo = TimeLineTranslate("missed penalty");
                                    }
                                    else
                                    {
                                        // An unknown away type leaves the away icon null but still
                                        // adds the row with its minute and player.
                                        iconimage_away = null;
                                    }
                                    // The minute is taken as it comes, so a value like "90+2"
                                    // becomes "90+2'" without any check that it is a number.
                                    minutes_away = eventsdata[2].ToString() + "'";
                                    iconimage = null;
                                    minutes = "";

                                }

                                // Argument order is home icon, home minute, player, extra text,
                                // away minute, away icon, alignment.
                                TimeLineEvents timeline = new TimeLineEvents(iconimage, minutes, playername, extrainfo, minutes_away, iconimage_away, _homeaway);

                                // Rows are added in input order and are not sorted by minute, so
                                // the source must already be in time order.
                                _timelineevents.Add(timeline);

                            }


                        }



                    }
                }



            }
            return _timelineevents;
        }

        /// <summary>
        /// Takes exactly four fields per event and pairs substitution_in with the following
        /// substitution_out into one row.
        /// </summary>
        public static List<TimeLineEvents> convertTimeLineEventsOLD(string timelinestring)
        {
            // This variant returns an empty list for null or empty input, like
            // convertTimeLineEvents.
            List<TimeLineEvents> _timelineevents = new List<TimeLineEvents>();
            if (timelinestring != null && timelinestring != "")
            {

                string[] data = timelinestring.Split(',');

                if (data.Length != 0)
                {
                    // The index, skip flag and carried name are declared outside the loop, so
                    // their state passes from one event to the next.
                    int i = 0;
                    bool skip = false; 
                    string substitutionPlayerName = "";
                    for (; i < data.Length; i++)
                    {

                        var item = data[i].ToString();


                        if (item != null)
                        {
                            string[] eventsdata = item.Replace("{", "").Replace("}", "").Split(';');
                            // Exactly four fields are required, so a five-field event that
                            // convertTimeLineEvents would accept is dropped here.
                            if (eventsdata != null && eventsdata.Length == 4)
                            {
                                //home
                                //goal
                                //3
                                //player
                                string iconimage, iconimage_away, minutes, timelineevent, minutes_away;

                                string extrainfo = "";
                                string playername = eventsdata[3].ToString();
                                TextAlignment _homeaway;
                                // As in the newer parser, any side other than "home" goes to the
                                // away branch.
                                if (eventsdata[0].ToString().ToLower() == "home")
                                {
                                    extrainfo = "";
                                    _homeaway = TextAlignment.Start;
                                    if (eventsdata[1].ToString().ToLower() == "yellow card")
                                    {
                                        iconimage = "yellow_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "red card")
                                    {
                                        iconimage = "red_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "goal")
                                    {
                                        iconimage = "goal.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution_in")
                                    {
                                        iconimage = "substitution.png";
                                        // A substitution_in row is held back; its player name is
                                        // carried until the next substitution_out of either side.
                                        skip = true;
                                        // A second substitution_in before any substitution_out
                                        // replaces the stored name, so only the most recent
                                        // incoming player is shown.
                                        substitutionPlayerName = eventsdata[3].ToString();


                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution_out")
                                    {
                                        iconimage = "substitution.png";
                                        // Clearing skip here lets this out row be emitted. The
                                        // pairing does not check side, so a home in followed by an
                                        // away out still joins into one row.
                                        skip = false;

                                        // The out row shows the out player with the carried
                                        // in-player after the localized prefix; the name is then
                                        // cleared so it is not reused.
                                        extrainfo = (TimeLineTranslate("substitution_out") + substitutionPlayerName);
                                        // Clearing the name means an out without a preceding in
                                        // shows only the prefix.
                                        substitutionPlayerName = "";


                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "own goal")
                                    {
                                        iconimage = "goal.png";
                                        extrainfo = TimeLineTranslate("own goal");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "penalty")
                                    {
                                        iconimage = "penalty.png";
                                        extrainfo = TimeLineTranslate("penalty");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "2yellow" || eventsdata[1].ToString().ToLower() =="2nd yellow card (red)" || eventsdata[1].ToString().ToLower() == "2nd yellow card(red)")
                                    {
                                        // The home side accepts three spellings of the second
                                        // yellow. The away side has no "2yellow" case, so that
                                        // code gets a null icon when the team is away.
                                        iconimage = "red_yellow_card.png";
                                        extrainfo =  TimeLineTranslate("2nd yellow");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "missed penalty")
                                    {
                                        iconimage = "missed_penalty.png";
                                        extrainfo = TimeLineTranslate("missed penalty");
                                    }

                                    else
                                    {
                                        iconimage = null;
                                    }
                                    // The minute of the out event is shown. The minute of the
                                    // held-back in event is dropped.
                                    minutes = eventsdata[2].ToString() + "'";
                                    iconimage_away = null;
                                    minutes_away = "";
                                }
                                else
                                {
                                    _homeaway = TextAlignment.End;
                                    if (eventsdata[1].ToString().ToLower() == "yellow card")
                                    {
                                        iconimage_away = "yellow_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "red card")
                                    {
                                        iconimage_away = "red_card.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "goal")
                                    {
                                        iconimage_away = "goal.png";
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution_in")
                                    {
                                        // Away substitutions use their own icon,
                                        // substitution_away.png, unlike the shared
                                        // substitution.png in convertTimeLineEvents.
                                        iconimage_away = "substitution_away.png";
                                        skip = true;
                                        substitutionPlayerName = eventsdata[3].ToString();

                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "substitution_out")
                                    {
                                        iconimage_away = "substitution_away.png";
                                        skip = false;
                                        // Under en-US, the events "home;substitution_in;60;A" and
                                        // "home;substitution_out;60;B" give one row with player B
                                        // and the extra text "Out:A". The in event adds no row of
                                        // its own.
                                        extrainfo = (TimeLineTranslate("substitution_out") + substitutionPlayerName);
                                        substitutionPlayerName = "";

                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "own goal")
                                    {
                                        iconimage_away = "goal.png";
                                        extrainfo = TimeLineTranslate("own goal");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "penalty")
                                    {
                                        iconimage_away = "penalty.png";
                                        extrainfo = TimeLineTranslate("penalty");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "2nd yellow card(red)" || eventsdata[1].ToString().ToLower() == "2nd yellow card (red)")
                                    {
                                        iconimage_away = "red_yellow_card.png";
                                        extrainfo = TimeLineTranslate("2nd yellow");
                                    }
                                    else if (eventsdata[1].ToString().ToLower() == "missed penalty")
                                    {
                                        iconimage_away = "missed_penalty.png";
                                        extrainfo = TimeLineTranslate("missed penalty");
                                    }

                                    else
                                    {
                                        iconimage_away = null;
                                    }
                                    minutes_away = eventsdata[2].ToString() + "'";
                                    iconimage = null;
                                    minutes = "";
                                }

                                // While skip is set, every event is suppressed, not only the
                                // substitution_in, until a substitution_out clears it.
                                if (!skip)
                                {
                                    // If the string ends after a substitution_in, skip is still
                                    // set at the end and that event adds no row.
                                    TimeLineEvents timeline = new TimeLineEvents(iconimage, minutes, playername, extrainfo, minutes_away, iconimage_away, _homeaway);

                                    _timelineevents.Add(timeline);
                                }


                            }


                        }


                    }
                }


            }
            // Because events can be held back or paired, the count here can be lower than the
            // number of events in the input.
            return _timelineevents;
        }

        /// <summary>
        /// Returns an empty collection on any failure or non-success status; unlike the team list,
        /// no loading dialog is shown.
        /// </summary>
        public async Task<ObservableCollection<StandingFootball>> getRankingForLeague(string leagueid)
        {
            // This collection is returned on every path except a successful response, so callers
            // get an empty collection instead of null in those cases.
            ObservableCollection<StandingFootball> success = new ObservableCollection<StandingFootball>();
            // This client is replaced by the one from Connection. If creating the Connection or
            // calling getConnection throws, finally disposes this initial client instead.
            HttpClient client = new HttpClient();
            try
            {
                Connection connection = new Connection();
                // The client is disposed in finally, so the instance returned by getConnection
                // must not be reused after this call.
                client = connection.getConnection();
                // The URL is relative, so the client from Connection must carry the base address.
                // leagueid is appended as it is and must already be safe to use in a query string.
                string url = "sog/mb_get_standing_football.php?leagueid=" + leagueid;

                // The using block disposes the response even when the return inside it is taken.
                using (HttpResponseMessage response = await client.GetAsync(url))

                {
                    if (response.IsSuccessStatusCode)
                    {
                        // .Result blocks on reading the body inside this async method. A JSON body
                        // of null deserializes to null, and the method returns that null instead
                        // of the empty collection. The finally block still runs after this return.
                        return JsonConvert.DeserializeObject<ObservableCollection<StandingFootball>>(response.Content.ReadAsStringAsync().Result);

                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                client.Dispose();
            }

            // This is reached on a non-success status or after a swallowed exception.
            return success;
        }
        /// <summary>
        /// Picks text by TranslateExtension.Language_for_Text; an unknown language or key returns
        /// an empty string, so callers may get no label.
        /// </summary>
        public static string TimeLineTranslate(string text_for_translate)
        {
            // This is the fallback result for an unknown language or an unknown key.
            string success = "";
            // The language is read on every call, so a change takes effect the next time a
            // timeline is parsed.
            string language = TranslateExtension.Language_for_Text;

            // Language codes must match exactly. For example, "en-GB" matches no case and gets an
            // empty label.
            switch (language)
            {
                case "da-DK":
                    switch (text_for_translate)
                    {
                        case "substitution_out":
                            return "Ud:" + "";
                        case "penalty":
                            return "Straf" + "";
                        case "own goal":
                            return "Eget mål" + "";
                        case "2nd yellow":
                            return "Anden gul kort" + "";
                        case "missed penalty":
                            return "Mistet straf" + "";
                    }
                    // A key missing from the inner switch breaks out here and returns the empty
                    // fallback. For example, "goal" under da-DK returns "".
                    break;
                // Under en-US, "own goal" gives "Own goal" and "substitution_out" gives "Out:",
                // which the timeline parsers join directly to the player name.
                case "en-US":
                    switch (text_for_translate)
                    {
                        case "substitution_out":
                            return "Out:" + "";
                        case "penalty":
                            return "Penalty:" + "";
                        case "own goal":
                            return "Own goal" + "";
                        case "2nd yellow":
                            return "Second yellow card"+ "";
                        case "missed penalty":
                            return "Missed penalty" + "";
                    }
                    break;
                case "tr-TR":
                    switch (text_for_translate)
                    {
                        case "substitution_out":
                            return "Cikan:" + "";
                        case "penalty":
                            return "Penaltıdan gol" + "";
                        case "own goal":
                            return "Kendi kalesine" + "";
                        case "2nd yellow":
                            return "Ikinci sarı kartdan kırmızı" + "";
                        case "missed penalty":
                            return "Kaçan penaltı" + "";
                    }
                    break;
                // The ru-RU entries follow the same keys as the other languages. The substitution
                // prefix here is the same text as in en-US.
                case "ru-RU":
                    switch (text_for_translate)
                    {
                        case "substitution_out":
                            return "Out:" + "";
                        case "penalty":
                            return "штраф:" + "";
                        case "own goal":
                            return "Собственная цель" + "";
                        case "2nd yellow":
                            return "Вторая желтая карточка" + "";
                        case "missed penalty":
                            return "Пропущенный штраф" + "";
                    }
                    break;
            }

            return success;

        }
        /// <summary>
        /// Fixed pixel heights by event count; zero or more than 40 events falls back to 200. The
        /// values do not always increase, e.g. 21 gives 710 but 22 gives 660. timelineevents must not be null.
        /// </summary>
        public static int calculateTimeLineHeight(List<TimeLineEvents> timelineevents)
        {
            // This default is used when the count is zero or above forty.
            int result = 200;

            // Each count maps to a fixed height, so adding one event can change the height by a
            // different amount each time.
            switch (timelineevents.Count)
            {
                case 1:
                    // One and two events share the same height of 75.
                    return 75;
                case 2:
                    return 75;
                case 3:
                    return 105;
                case 4:
                    return 155;
                case 5:
                    return 175;
                case 6:
                    return 220;
                case 7:
                    return 260;
                case 8:
                    return 280;
                case 9:
                    return 300;
                case 10:
                    return 350;
                case 11:
                    return 370;
                case 12:
                    return 400;
                case 13:
                    return 440;
                case 14:
                    return 470;
                case 15:
                    return 500;
                case 16:
                    return 550;
                case 17:
                    return 580;
                case 18:
                    return 610;
                case 19:
                    return 650;
                case 20:
                    return 680;
                case 21:
                    return 710;
                case 22:
                    return 660;
                case 23:
                    return 690;
                case 24:
                    return 820;
                case 25:
                    return 860;
                case 26:
                    return 890;
                case 27:
                    return 920;
                case 28:
                case 29:
                case 30:
                    // Counts of 28 to 30 share one height, so 28 events get the same space as 30.
                    return 1050;
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                    // Counts of 31 to 40 all give 1500, and the next count, 41, drops back to the
                    // 200 default.
                    return 1500;
                default:
                    return result;
            }
        }



        /// <summary>
        /// Each listing row is 37 units high, so for example 5 rows give 185.
        /// </summary>
        public static int calculateTVListingHeight(int size)
        {

                // No bound is applied, so 0 gives 0 and a negative size gives a negative height.
                int rowheigt = 37;
                // The multiplication is unchecked, so a very large size would wrap around instead
                // of throwing.
                return size * rowheigt;



        }

        /// <summary>
        /// This is a static entry point, so callers need no ServiceGameDetailsSquad instance. A new
        /// one is created on each call, and its result is passed straight back.
        /// </summary>
        public static Grid getSquad(List<FootballTeamPlayers> homelinesup, List<FootballTeamPlayers> awaylinesup, string formation1, string formation2) {
            
            Grid map = new Grid();
            ServiceGameDetailsSquad _servicegamedetailssquad = new ServiceGameDetailsSquad();
            // The Grid created above is unused; the layout comes from ServiceGameDetailsSquad,
            // with formations passed before line-ups.
            return _servicegamedetailssquad.getSquad(formation1, formation2, homelinesup, awaylinesup);
        }


        /// <summary>
        /// Unlike getSquad, this calls a static method, so no ServiceGameDetailsSquad instance is
        /// created. The line-up and teamid are passed on unchanged.
        /// </summary>
        public static StackLayout getSubsTeam(List<FootballTeamPlayers> linesup, string teamid) {
            
            StackLayout subsplayers = new StackLayout();
            // The result comes from the static ServiceGameDetailsSquad.getSubTeam; the local
            // StackLayout is never returned.
            return ServiceGameDetailsSquad.getSubTeam(linesup, teamid);
        }
    }
}
