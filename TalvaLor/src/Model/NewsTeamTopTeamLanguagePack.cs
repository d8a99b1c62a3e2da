using System.Collections.Generic;

namespace TalvaLor.Model
{
    /// <summary>
    /// The news languages offered for one team.
    /// </summary>
    public class NewsTeamTopTeamLanguagePack
    {
        public string Teamid { get; set; }
        public List<string> LanguageSets { get; set; }
    }
}
