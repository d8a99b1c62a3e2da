using System.Collections.Generic;

namespace TalvaLor.Model
{
    /// <summary>
    /// A country node of the Firebase game list for one date and sport, with its cups.
    /// </summary>
    public class SportListingFirebaseCountry
    {
        public string Country { get; set; }
        public int Priority { get; set; }
        public string DateofGame { get; set; }
        public string Sporttype { get; set; }
        public List<SportListingFirebaseCups> CupsList { get; set; }
    }
}
