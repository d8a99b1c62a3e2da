namespace TalvaLor.Model.FirebaseModel
{
    /// <summary>
    /// The "cupinfo" node of a match. Names are the JSON keys: country, cup, date "yyyy-MM-dd
    /// HH:mm", line-ups flag, stadium, team ids, tab codes and team names.
    /// </summary>
    public class CupDetails
    {
        public string cnt { get; set; }
        public string cp { get; set; }
        public string cupid { get; set; }
        public string cuptype { get; set; }
        public string dt { get; set; }
        public string lnp { get; set; }
        public string std { get; set; }
        public string t1id { get; set; }
        public string t2id { get; set; }
        public string tabs { get; set; }
        public string tm1 { get; set; }
        public string tm2 { get; set; }
    }
}
