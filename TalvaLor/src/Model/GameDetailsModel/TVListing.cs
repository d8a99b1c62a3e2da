using System.Collections.Generic;

namespace TalvaLor.Model.GameDetailsModel
{
    /// <summary>
    /// A match's TV listing as GameDetailsAllInfoObject holds it: the HD channels.
    /// </summary>
    public class TVListing
    {
        public HDListing Hd_Listing { get; set; }
    }

    public class HDListing
    {
        public List<TVChannelGameDetails> Tv_hd_Listing { get; set; }
    }
}
