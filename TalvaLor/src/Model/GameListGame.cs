using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TalvaLor.Model
{
    /// <summary>
    /// One match row of the game lists. Score and time change in place during live updates, so
    /// those four raise PropertyChanged for the rows already on screen.
    /// </summary>
    public class GameListGame : INotifyPropertyChanged
    {
        private string score1, score2, timeingame, timeingameColor;

        public int Gameid { get; set; }
        public string Logo1 { get; set; }
        public string Logo2 { get; set; }
        public string Matchtime { get; set; }
        public string Team1 { get; set; }
        public string Team2 { get; set; }
        public string Country { get; set; }
        public string Cupname { get; set; }
        public double TimeingameFont { get; set; }
        public bool Favorited { get; set; }
        public List<string> Tv_logo_list { get; set; }
        public bool LeftrightImage { get; set; }

        public string Score1 { get { return score1; } set { score1 = value; OnPropertyChanged(); } }
        public string Score2 { get { return score2; } set { score2 = value; OnPropertyChanged(); } }
        public string Timeingame { get { return timeingame; } set { timeingame = value; OnPropertyChanged(); } }
        // "Red" while the match is live.
        public string TimeingameColor { get { return timeingameColor; } set { timeingameColor = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
