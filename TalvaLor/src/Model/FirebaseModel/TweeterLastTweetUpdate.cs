namespace TalvaLor.Model.FirebaseModel
{
    /// <summary>
    /// The "tweet/{teamid}" node: when the team's feed last changed.
    /// </summary>
    public class TweeterLastTweetUpdate
    {
        public string lastupdate { get; set; }
    }
}
