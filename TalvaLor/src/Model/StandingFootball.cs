namespace TalvaLor.Model
{
    /// <summary>
    /// One row of a league table as the standings endpoint returns it.
    /// </summary>
    public class StandingFootball
    {
        public string Position { get; set; }
        public string Team { get; set; }
        public string Played { get; set; }
        public string Won { get; set; }
        public string Drawn { get; set; }
        public string Lost { get; set; }
        public string Goals { get; set; }
        public string Points { get; set; }
    }
}
