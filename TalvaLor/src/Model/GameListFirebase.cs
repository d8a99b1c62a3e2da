/*
 * One game-list entry in which every value is a string, including Gameid, the scores, the match
 * time and the Hd, Sd and Ip flags. Games takes an int game id, so Gameid must be parsed to build
 * one.
 */
namespace TalvaLor.Model
{
    public class GameListFirebase
    {
        public string country { get; set; }
        public string Priority { get; set; }
        public string cupname { get; set; }
        public string Gameid { get; set; }
        public string Hd { get; set; }
        public string Ip { get; set; }
        public string Logo1 { get; set; }
        public string Logo2 { get; set; }
        public string Matchtime { get; set; }
        public string Score1 { get; set; }
        public string Score2 { get; set; }
        public string Sd { get; set; }
        public string Team1 { get; set; }
        public string Team2 { get; set; }
        public string Timeingame { get; set; }
    }
}
