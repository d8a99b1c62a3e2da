/*
 * Turns a raw TV channel string into a list of TVChannelGameDetails, each built from a braced
 * entry with three semicolon-separated parts.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model;

namespace TalvaLor.Services
{
    public class ServiceGameDetailsTVChannels
    {
        
        public static List<TVChannelGameDetails> ConvertTVChannelsForGameDetails(string rawtvchannelstring)
        {
            List<TVChannelGameDetails> new_converted_list = new List<TVChannelGameDetails>();
            if (rawtvchannelstring != null && rawtvchannelstring.Length > 0) {
                // Quotes are removed before splitting on commas, so a comma inside an entry would
                // split it in two. For example, "{a;Sky;sky.png},{b;Tv2;tv2.png}" gives two
                // pieces.
                string[] array_tv_channels = rawtvchannelstring.Replace("\"", "").Split(',');
                if (array_tv_channels.Length > 0) {
                    foreach (string channel_text in array_tv_channels) {
                        // A piece without an opening brace is skipped, so stray text between
                        // entries produces nothing.
                        if (channel_text != null && channel_text.Contains("{")) {
                            string local_channel_string_original = channel_text.Replace("{", "").Replace("}", "");
                            if (local_channel_string_original.Contains(";")) {
                                string[] local_array = local_channel_string_original.Split(';');
                                // Only entries with exactly three parts are kept. For example,
                                // "a;Sky;sky.png" passes the second part "Sky" and the URL ending
                                // in images-tv/sky.png, while two or four parts are dropped.
                                if (local_array != null && local_array.Length == 3) {
                                    TVChannelGameDetails channelGameDetails = new TVChannelGameDetails(local_array[1].ToString(), "http://www.sportlistings.example/images-tv/" + local_array[2].ToString());
                                    new_converted_list.Add(channelGameDetails);
                                }
                            }
                        }
                    }
                }
            }
            // An empty, null or unmatched input gives an empty list, never null.
            return new_converted_list;
        }

    }
}
