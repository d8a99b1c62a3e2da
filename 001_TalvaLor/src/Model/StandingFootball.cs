namespace TalvaLor.Model
{
    /// <summary>
    /// One row of a league table as the standings endpoint returns it.
    /// </summary>
    public class StandingFootball
    {
        public string Position { get; set; }
        public string Points { get; set; }
    }
}
