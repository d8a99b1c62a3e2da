/*
 * Describes one game's detail record as a flat set of string properties, from form lines and
 * lineups to score and timeline, plus two nested objects for TV and cup data. Any structure inside
 * those strings is left to callers to parse.
 */
using TalvaLor.Model;
namespace TalvaLor.Model
{
    public class GameDetailsFirebase
    {
        public string awaylastgames { get; set; }
        public string events { get; set; }
        public string formation1 { get; set; }
        public string formation2 { get; set; }
        public string h2haway { get; set; }
        public string h2hdraw { get; set; }
        public string h2hhome { get; set; }
        public string head2head { get; set; }
        public string homelastgames { get; set; }
        public string logo1 { get; set; }
        public string logo2 { get; set; }
        public string playerofthegame { get; set; }
        public string referee { get; set; }
        public string score { get; set; }
        public string stadium { get; set; }
        public string timeingame { get; set; }
        public string timeline { get; set; }
        public string linesaway { get; set; }
        public string lineshome { get; set; }
        public string substitutesaway { get; set; }
        public string substituteshome { get; set; }

        /// <summary>
        /// These are the only members that are not strings, so their data comes from nested objects
        /// rather than flat values.
        /// </summary>
        public Model.FirebaseModel.TV tv { get; set; }
        public Model.FirebaseModel.CupDetails cupinfo { get; set; }
    }
}
