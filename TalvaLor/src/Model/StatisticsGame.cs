/*
 * Holds one match's statistics as home and away property pairs for display, with no logic of its
 * own.
 */
namespace TalvaLor.Model
{
    /// <summary>
    /// A match's statistics split per side (team1 is home). Ball possession is a percentage;
    /// the rest keep the feed's text.
    /// </summary>
    public class StatisticsGame
    {
        /// <summary>
        /// Possession alone is an int, so it can be used as a number without parsing; an unset
        /// value reads as 0.
        /// </summary>
        public int Ballposteam1 { get; set; }
        public int Ballposteam2 { get; set; }
        /// <summary>
        /// The string pairs keep whatever text the feed sent, including null or empty, because the
        /// setters do no checking or conversion.
        /// </summary>
        public string Wdlteam1 { get; set; }
        public string Wdlteam2 { get; set; }
        public string Blockedshotsteam1 { get; set; }
        public string Blockedshotsteam2 { get; set; }
        public string Cornersteam1 { get; set; }
        public string Cornersteam2 { get; set; }
        public string Foulsteam1 { get; set; }
        public string Foulsteam2 { get; set; }
        public string Offsidesteam1 { get; set; }
        public string Offsidesteam2 { get; set; }
        public string Redteam1 { get; set; }
        public string Redteam2 { get; set; }
        public string Savesteam1 { get; set; }
        public string Savesteam2 { get; set; }
        public string Shotsoffgoalteam1 { get; set; }
        public string Shotsoffgoalteam2 { get; set; }
        public string Shotsongoalteam1 { get; set; }
        public string Shotsongoalteam2 { get; set; }
        public string Totalshotsteam1 { get; set; }
        public string Totalshotsteam2 { get; set; }
        public string Yellowteam1 { get; set; }
        public string Yellowteam2 { get; set; }
    }
}
