using System.Collections.Generic;

namespace TalvaLor.Model
{
    /// <summary>
    /// A cup node of the Firebase game list with its games.
    /// </summary>
    public class SportListingFirebaseCups
    {
        public string Cupname { get; set; }
        public List<SportListingFirebaseGames> GamesList { get; set; }
    }
}
