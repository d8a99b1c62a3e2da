using SQLite;

// The pages that list teams import only TalvaLor.Model, so the two team tables live there.
namespace TalvaLor.Model
{
    /// <summary>
    /// A team the app knows (read-only lookup table of livesportphone.db).
    /// </summary>
    [Table("TeamNames")]
    public class TeamNames
    {
        public const string LogoUrl = "http://www.sportsfeed.example/images-team/";

        [PrimaryKey]
        public int id { get; set; }
        public string teamnamestandard { get; set; }
        public string country { get; set; }
        public string league { get; set; }
        public string sporttype { get; set; }
        /// <summary>Logo file name, e.g. "666.png".</summary>
        public string imagelogo { get; set; }

        [Ignore]
        public string ImageURL
        {
            get { return LogoUrl + imagelogo; }
        }
    }
}
