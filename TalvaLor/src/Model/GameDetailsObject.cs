/*
 * Holds everything known about one game. It has raw string fields like those of
 * GameDetailsFirebase, TV and cup data flattened into plain strings, team names and scores, and
 * lists of past games and players. Each property reads and writes its matching public field, so
 * either route changes the same value. There is no constructor, so every member starts null, the
 * lists included. No member is kept in step with any other.
 */
using TalvaLor.Model;
using System.Collections.Generic;

namespace TalvaLor.Model
{
    public class GameDetailsObject
    {
        /// <summary>
        /// Form, events, formations, head-to-head counts, lineups and timeline are kept as text,
        /// and this class never parses them.
        /// </summary>
        public string awaylastgames;
        public string events;
        public string formation1;
        public string formation2;
        public string h2haway;
        public string h2hdraw;
        public string h2hhome;
        public string head2head;
        public string homelastgames;
        public string linesaway;
        public string lineshome;
        public string logo1;
        public string logo2;
        public string playerofthegame;
        public string referee;
        public string score;
        public string stadium;
        public string timeingame;
        public string timeline;

        /// <summary>
        /// TV data is held as four separate strings (all, sd, hd, ip) rather than one nested
        /// object, and setting one leaves the others untouched.
        /// </summary>
        public string tvinfo_all;
        public string tvinfo_sd;
        public string tvinfo_hd;
        public string tvinfo_ip;

        /// <summary>
        /// Cup and event data are flat strings. cupid, team1id and team2id are text here, so
        /// comparing them with integer ids needs a conversion first.
        /// </summary>
        public string country;
        public string cupname;
        public string cupid;
        public string cuptype;
        public string dateofevent;
        public string team1id;
        public string team2id;


        /// <summary>
        /// The substitute strings are kept apart from the player lists below, and neither one
        /// updates the other.
        /// </summary>
        public string substitutesaway;
        public string substituteshome;
        public string tabs;
        public string team1;
        public string team2;
        /// <summary>
        /// score1 and score2 sit beside the single score string. Setting either one leaves score
        /// unchanged, so code that updates one form must also update the other.
        /// </summary>
        public string score1;
        public string score2;
        public string lnp;
        public string timeofEvetnStart;


        /// <summary>
        /// The lists start null, not empty, so check them before iterating. Setting a raw string
        /// such as awaylastgames or head2head does not refill any of them.
        /// </summary>
        public List<Model.GameDetailsModel.LastGamesforTeam> team2_lastgames;
        public List<Model.GameDetailsModel.LastGamesforTeam> team1_lastgames;
        public List<Model.GameDetailsModel.LastGamesforTeam> head2headgames;
        public List<Model.GameDetailsModel.FootballTeamPlayers> homePlayerList;
        public List<Model.GameDetailsModel.FootballTeamPlayers> awayPlayerList;



        /// <summary>
        /// Every property below passes straight through to its field with no validation, so null,
        /// empty or any text is accepted.
        /// </summary>
        public string Awaylastgames
        {
            get
            {
                return awaylastgames;
            }
            set { awaylastgames = value; }

        }

        public string Lnp
        {
            get
            {
                return lnp;
            }
            set { lnp = value; }

        }

        /// <summary>
        /// The start time is its own string beside Dateofevent and Timeingame, and the class
        /// neither combines nor checks them.
        /// </summary>
        public string TimeofEvetnStart
        {
            get
            {
                return timeofEvetnStart;
            }
            set { timeofEvetnStart = value; }

        }

        public string Linesaway
        {
            get
            {
                return linesaway;
            }
            set { linesaway = value; }

        }

        public string Lineshome
        {
            get
            {
                return lineshome;
            }
            set { lineshome = value; }

        }

        public string Substitutesaway
        {
            get
            {
                return substitutesaway;
            }
            set { substitutesaway = value; }

        }
        public string Substituteshome
        {
            get
            {
                return substituteshome;
            }
            set { substituteshome = value; }

        }

        /// <summary>
        /// Events and Timeline are separate strings, and writing one does not touch the other.
        /// </summary>
        public string Events
        {
            get
            {
                return events;
            }
            set { events = value; }

        }

        public string Formation1
        {
            get
            {
                return formation1;
            }
            set { formation1 = value; }

        }

        public string Formation2
        {
            get
            {
                return formation2;
            }
            set { formation2 = value; }

        }

        public string H2haway
        {
            get
            {
                return h2haway;
            }
            set { h2haway = value; }

        }

        public string H2hdraw
        {
            get
            {
                return h2hdraw;
            }
            set { h2hdraw = value; }

        }

        public string H2hhome
        {
            get
            {
                return h2hhome;
            }
            set { h2hhome = value; }

        }

        public string Head2head
        {
            get
            {
                return head2head;
            }
            set { head2head = value; }

        }

        public string Homelastgames
        {
            get
            {
                return homelastgames;
            }
            set { homelastgames = value; }

        }

        public string Logo1
        {
            get
            {
                return logo1;
            }
            set { logo1 = value; }

        }

        public string Logo2
        {
            get
            {
                return logo2;
            }
            set { logo2 = value; }

        }

        public string Playerofthegame
        {
            get
            {
                return playerofthegame;
            }
            set { playerofthegame = value; }

        }

        public string Referee
        {
            get
            {
                return referee;
            }
            set { referee = value; }

        }

        public string Score
        {
            get
            {
                return score;
            }
            set { score = value; }

        }

        public string Score1
        {
            get
            {
                return score1;
            }
            set { score1 = value; }

        }

        public string Score2
        {
            get
            {
                return score2;
            }
            set { score2 = value; }

        }

        public string Stadium
        {
            get
            {
                return stadium;
            }
            set { stadium = value; }

        }

        public string Timeingame
        {
            get
            {
                return timeingame;
            }
            set { timeingame = value; }

        }

        public string Timeline
        {
            get
            {
                return timeline;
            }
            set { timeline = value; }

        }

        /// <summary>
        /// The Tvinfo properties return the stored string unchanged; unlike Games, no icon name is
        /// derived from them here.
        /// </summary>
        public string Tvinfo_all
        {
            get
            {
                return tvinfo_all;
            }
            set { tvinfo_all = value; }

        }

        public string Tvinfo_sd
        {
            get
            {
                return tvinfo_sd;
            }
            set { tvinfo_sd = value; }

        }

        public string Tvinfo_hd
        {
            get
            {
                return tvinfo_hd;
            }
            set { tvinfo_hd = value; }

        }

        public string Tvinfo_ip
        {
            get
            {
                return tvinfo_ip;
            }
            set { tvinfo_ip = value; }

        }


        /// <summary>
        /// Dateofevent is text, so comparing two values compares characters, not points in time.
        /// </summary>
        public string Country
        {
            get
            {
                return country;
            }
            set { country = value; }
        }
        public string Cupname
        {
            get
            {
                return cupname;
            }
            set { cupname = value; }
        }
        public string Cupid
        {
            get
            {
                return cupid;
            }
            set { cupid = value; }
        }
        public string Cuptype
        {
            get
            {
                return cuptype;
            }
            set { cuptype = value; }
        }
        public string Dateofevent
        {
            get
            {
                return dateofevent;
            }
            set { dateofevent = value; }
        }
        public string Team1id
        {
            get
            {
                return team1id;
            }
            set { team1id = value; }
        }
        public string Team2id
        {
            get
            {
                return team2id;
            }
            set { team2id = value; }
        }




        /// <summary>
        /// Tabs is free text, and nothing here limits it to particular values.
        /// </summary>
        public string Tabs
        {
            get
            {
                return tabs;
            }
            set { tabs = value; }
        }

        /// <summary>
        /// Team1 and Team2 hold names while Team1id and Team2id hold ids, so changing a name does
        /// not change its id.
        /// </summary>
        public string Team1
        {
            get
            {
                return team1;
            }
            set { team1 = value; }
        }

        public string Team2
        {
            get
            {
                return team2;
            }
            set { team2 = value; }
        }




        /// <summary>
        /// The list properties hand out the stored list itself, so a caller that adds to the
        /// returned list changes this object's data.
        /// </summary>
        public List<Model.GameDetailsModel.LastGamesforTeam> Team1_lastgames
        {
            get
            {
                return team1_lastgames;
            }
            set { team1_lastgames = value; }
        }
        public List<Model.GameDetailsModel.LastGamesforTeam> Team2_lastgames
        {
            get
            {
                return team2_lastgames;
            }
            set { team2_lastgames = value; }
        }
        public List<Model.GameDetailsModel.LastGamesforTeam> Head2headgames
        {
            get
            {
                return head2headgames;
            }
            set { head2headgames = value; }
        }
        /// <summary>
        /// The home and away player lists are independent, and nothing checks them against
        /// lineshome, linesaway or the formation strings.
        /// </summary>
        public List<Model.GameDetailsModel.FootballTeamPlayers> HomePlayerList
        {
            get
            {
                return homePlayerList;
            }
            set { homePlayerList = value; }
        }
        public List<Model.GameDetailsModel.FootballTeamPlayers> AwayPlayerList
        {
            get
            {
                return awayPlayerList;
            }
            set { awayPlayerList = value; }
        }

    }


}
