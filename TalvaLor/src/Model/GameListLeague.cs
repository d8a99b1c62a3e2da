using System.Collections.ObjectModel;

namespace TalvaLor.Model
{
    /// <summary>
    /// A league of a country in the game list, with its games.
    /// </summary>
    public class GameListLeague
    {
        public string LeagueName { get; set; }
        public ObservableCollection<GameListGame> Games { get; set; }
    }
}
