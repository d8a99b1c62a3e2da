/*
 * Maps the NotificationSettings table through sqlite-net attributes, with one int column per
 * switch.
 */
using SQLite;

namespace TalvaLor.Model.DBModel
{
    /// <summary>
    /// The one row of push-notification switches (1 on, 0 off) of livesportphone.db.
    /// </summary>
    [Table("NotificationSettings")]
    public class NotificationSettings
    {
        /// <summary>
        /// id has no AutoIncrement attribute, so rows are told apart only by the value the caller
        /// assigns to it.
        /// </summary>
        [PrimaryKey]
        public int id { get; set; }
        public int footballStartTime { get; set; }
        public int footballFinishTime { get; set; }
        public int footballHalfTime { get; set; }
        public int footballGoal { get; set; }
        public int footballRedCard { get; set; }
        public int footballLineup { get; set; }
        public int footballNews { get; set; }
        public int basketballStartTime { get; set; }
    }
}
