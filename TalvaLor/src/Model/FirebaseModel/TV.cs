namespace TalvaLor.Model.FirebaseModel
{
    /// <summary>
    /// The "tv" node of a match: raw channel lists, all and per kind (HD, web, SD).
    /// </summary>
    public class TV
    {
        public string all { get; set; }
        public string hd { get; set; }
        public string ip { get; set; }
        public string sd { get; set; }
    }
}
