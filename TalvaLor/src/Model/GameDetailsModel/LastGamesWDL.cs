namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// One form letter (W, D or L) of a team's last games.
    /// </summary>
    public class LastGamesWDL
    {
        public string LastgameCharacter { get; set; }
    }
}
