using System.Collections.ObjectModel;

namespace TalvaLor.Model
{
    /// <summary>
    /// A country of the game list with its leagues, ordered by Priority.
    /// </summary>
    public class GameListCountry
    {
        public string CountryName { get; set; }
        public string CountryLogo { get; set; }
        public string Dateofgame { get; set; }
        public string Sporttype { get; set; }
        public int Priority { get; set; }
        public ObservableCollection<GameListLeague> Leagues { get; set; } = new ObservableCollection<GameListLeague>();
    }
}
