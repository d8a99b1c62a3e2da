using SQLite;

namespace TalvaLor.Model.DBModel
{
    /// <summary>
    /// The one settings row of livesportphone.db. DatabaseManager reads it with SELECT * and
    /// writes every column back with one UPDATE ... WHERE Id=?.
    /// </summary>
    [Table("AppSettings")]
    public class AppSettings
    {
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>The push (Firebase messaging) token; "" until the platform hands one over.</summary>
        public string FBKey { get; set; } = "";
        /// <summary>1 until the first run's wizard is done (App shows MainPage), then 0.</summary>
        public int FirstTime { get; set; }
        public string Emailaddress { get; set; } = "";
        public string Password { get; set; } = "";
        /// <summary>"EN", "DK", "TR" or "RU" (TranslateExtension.setLanguage).</summary>
        public string Language { get; set; } = "EN";
        /// <summary>Hours added to the listed kick-off times: "0", "+1", "+2" or "+3".</summary>
        public string TimeZone { get; set; } = "0";
        public int SilentMode { get; set; }
        public int Notifications { get; set; }
        public int News { get; set; }
        public int Odds { get; set; }
        public string LastOpenedSport { get; set; } = "Football";
        /// <summary>The user's id at the server; 0 while not registered.</summary>
        public int sunucuid { get; set; }
        public int appstartcount { get; set; }
        public int rated { get; set; }
    }
}
