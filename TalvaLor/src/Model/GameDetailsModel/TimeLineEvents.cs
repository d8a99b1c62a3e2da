using Xamarin.Forms;

namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// One row of the match timeline: the home side fills Img1/Minute1, the away side
    /// Minute2/Img2. The extra line (assist, player out, ...) shows only when it has text.
    /// </summary>
    public class TimeLineEvents
    {
        public TimeLineEvents(string img1, string minute1, string player, string extra, string minute2, string img2, TextAlignment textplayerHorizantelOption)
        {
            Img1 = img1;
            Minute1 = minute1;
            Player = player;
            Extra = extra;
            Minute2 = minute2;
            Img2 = img2;
            TextplayerHorizantelOption = textplayerHorizantelOption;
        }

        public string Img1 { get; set; }
        public string Minute1 { get; set; }
        public string Player { get; set; }
        public string Extra { get; set; }
        public string Minute2 { get; set; }
        public string Img2 { get; set; }
        public TextAlignment TextplayerHorizantelOption { get; set; }
        public bool PlayerExtraVisibility { get { return !string.IsNullOrEmpty(Extra); } }
        public double PlayerExtraHeight { get { return PlayerExtraVisibility ? 14 : 0; } }
    }
}
