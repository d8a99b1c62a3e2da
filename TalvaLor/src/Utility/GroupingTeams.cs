using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TalvaLor.Utility
{
    /// <summary>
    /// One group of a grouped list: its items and the Key its header shows.
    /// </summary>
    public class GroupingTeams<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public GroupingTeams(K key, IEnumerable<T> items) : base(items)
        {
            Key = key;
        }
    }
}
