namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// One earlier game of a team (or of both teams, for head to head) as a list row.
    /// </summary>
    public class LastGamesforTeam
    {
        public LastGamesforTeam(string tournament_name, string dateofgame, string team1, string score, string team2, string w_d_l_result)
        {
            Tournament_name = tournament_name;
            Dateofgame = dateofgame;
            Team1 = team1;
            Score = score;
            Team2 = team2;
            W_d_l_result = w_d_l_result;
        }

        public string Tournament_name { get; set; }
        public string Dateofgame { get; set; }
        public string Team1 { get; set; }
        public string Score { get; set; }
        public string Team2 { get; set; }
        public string W_d_l_result { get; set; }
    }
}
