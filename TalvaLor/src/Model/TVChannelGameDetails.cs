namespace TalvaLor.Model
{
    /// <summary>
    /// One TV channel showing a match: its name and logo URL.
    /// </summary>
    public class TVChannelGameDetails
    {
        public TVChannelGameDetails(string name, string imgSource)
        {
            Name = name;
            ImgSource = imgSource;
        }

        public string Name { get; set; }
        public string ImgSource { get; set; }
    }
}
