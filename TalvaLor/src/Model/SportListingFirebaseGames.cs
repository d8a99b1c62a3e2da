using System.Collections.Generic;

namespace TalvaLor.Model
{
    /// <summary>
    /// One game as read from the Firebase game list; Hd, Sd and Ip are true for "1". Tv holds the
    /// raw per-country channel JSON, or one country's channel text once chosen.
    /// </summary>
    public class SportListingFirebaseGames
    {
        public int Gameid { get; set; }
        public bool Hd { get; set; }
        public bool Sd { get; set; }
        public bool Ip { get; set; }
        public string Logo1 { get; set; }
        public string Logo2 { get; set; }
        public string Matchtime { get; set; }
        public string Score1 { get; set; }
        public string Score2 { get; set; }
        public string Team1 { get; set; }
        public string Team2 { get; set; }
        public string Timeingame { get; set; }
        public string TimeingameColor { get; set; }
        public string Tv { get; set; }
        public List<string> TvList { get; set; }
        public bool LeftrightImage { get; set; }
        public string Country { get; set; }
        public string Cupname { get; set; }
    }
}
