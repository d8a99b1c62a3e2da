/*
 * Describes a game statistics record in which every value, from possession to cards, is a string.
 * Keys that contain spaces are mapped to C# names through Newtonsoft's JsonProperty.
 */
using Newtonsoft.Json;
namespace TalvaLor.Model
{
    public class GameDetailsStatisticsFirebase
    {
        /// <summary>
        /// DuelsWon has no attribute, so it is matched by its own name.
        /// </summary>
        public string DuelsWon { get; set; }

        /// <summary>
        /// A key like "away wdl" cannot be a C# identifier. The attribute ties it to this property,
        /// and without it the property would stay unfilled.
        /// </summary>
        [JsonProperty(PropertyName = "away wdl")]
        public string awaywdl { get; set; }
        [JsonProperty(PropertyName = "ball possession")]
        public string ballpossession { get; set; }

        [JsonProperty(PropertyName = "blocked shots")]
        public string blockedshots { get; set; }

        public string corners { get; set; }
        public string fouls { get; set; }

        [JsonProperty(PropertyName = "home wdl")]
        public string homewdl { get; set; }
        public string logo1 { get; set; }
        public string logo2 { get; set; }
        public string offsides { get; set; }
        public string red { get; set; }
        public string saves { get; set; }

        [JsonProperty(PropertyName = "shots off goal")]
        public string shotsoffgoal { get; set; }

        [JsonProperty(PropertyName = "shots on goal")]
        public string shotsongoal { get; set; }

        [JsonProperty(PropertyName = "total shots")]
        public string totalshots { get; set; }
        public string yellow { get; set; }
    }
}
