namespace TalvaLor.Model
{
    /// <summary>
    /// One news item as the news endpoints return it. An item with Ad set is shown as an ad
    /// banner instead of a story.
    /// </summary>
    public class NewsTeam
    {
        public NewsTeam() { }

        /// <summary>
        /// Date, short text and language are taken for the call's shape only; nothing shows them.
        /// </summary>
        public NewsTeam(string headline, string sourcename, string previewimage, string date, string shorttext, string sourcelink, int id, bool ad, string language)
        {
            Headline = headline;
            Sourcename = sourcename;
            Previewimage = previewimage;
            Sourcelink = sourcelink;
            ID = id;
            Ad = ad;
        }

        public string Headline { get; set; }
        public string Sourcename { get; set; }
        public string Previewimage { get; set; }
        public string Sourcelink { get; set; }
        public int ID { get; set; }
        public bool Ad { get; set; }
    }
}
