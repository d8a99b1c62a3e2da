using SQLite;

namespace TalvaLor.Model
{
    /// <summary>
    /// A favourite team. DatabaseManager inserts it positionally, so the table's columns are
    /// exactly these seven, in this order: teamid, teamname, country, sporttype, league, active,
    /// imagelogo.
    /// </summary>
    [Table("TeamsFavorite")]
    public class TeamsFavorite
    {
        public int teamid { get; set; }
        public string teamname { get; set; }
        public string country { get; set; }
        public string sporttype { get; set; }
        public string league { get; set; }
        public int active { get; set; }
        public string imagelogo { get; set; }

        [Ignore]
        public string ImageURL
        {
            get { return TeamNames.LogoUrl + imagelogo; }
        }
    }
}
