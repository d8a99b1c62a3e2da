using System.Collections.ObjectModel;

namespace TalvaLor.Model
{
    /// <summary>
    /// The games already fetched for one date and sport, kept so a date is not fetched twice.
    /// </summary>
    public class GameListGameFastLoadingList
    {
        public string Dateoflist_ { get; set; }
        public string Sporttype { get; set; }
        public ObservableCollection<GameListGame> Listofgames { get; set; }
    }
}
