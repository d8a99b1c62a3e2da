namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// One player of a line-up. The constructor takes position (the feed's fourth field), name,
    /// id and shirt number, the order ServiceGameDetails.getLinesUp passes them.
    /// </summary>
    public class FootballTeamPlayers
    {
        public FootballTeamPlayers(string playerposition, string playername, string playerid, string playernumber)
        {
            Playerposition = playerposition;
            Playername = playername;
            Playerid = playerid;
            Playernumber = playernumber;
        }

        public string Playerid { get; set; }
        public string Playername { get; set; }
        public string Playernumber { get; set; }
        public string Playerposition { get; set; }
    }
}
