using System.Collections.Generic;

namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// A team's last games together with their form letters.
    /// </summary>
    public class LastGamesForTeamInfo
    {
        public List<LastGamesWDL> lastgames_wdl;
        public List<LastGamesforTeam> lastgameslist;
    }
}
