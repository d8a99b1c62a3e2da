// Stand-in for Syncfusion.DataSource.Portable (Syncfusion's grouping data source used by SfListView):
// a flat list grouped by its GroupDescriptors, nested in descriptor order, groups in order of first appearance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        /// <summary>
        /// Only a property path groups here; Syncfusion's GroupDescriptor can also take a
        /// KeySelector, which this stub has no member for.
        /// </summary>
        public string PropertyName { get; set; }
    }

    public class DataSource
    {
        private IEnumerable source;

        public DataSource()
        {
            GroupDescriptors = new ObservableCollection<GroupDescriptor>();
            GroupDescriptors.CollectionChanged += (s, e) => Refresh();
            Groups = new GroupList();
        }

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; }

        public GroupList Groups { get; }

        // Raised after the groups were rebuilt (the list redraws) or a group expanded or collapsed.
        public event EventHandler Changed;

        // The items the groups are made from; the list view hands its ItemsSource over.
        public IEnumerable Source
        {
            get { return source; }
            set
            {
                if (source is INotifyCollectionChanged oldSource)
                    oldSource.CollectionChanged -= OnSourceChanged;
                source = value;
                if (source is INotifyCollectionChanged newSource)
                    newSource.CollectionChanged += OnSourceChanged;
                Refresh();
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refresh();
        }

        // Rebuilds the groups; a group that existed before (same key path) keeps its expanded state.
        public void Refresh()
        {
            var expanded = new Dictionary<string, bool>();
            Remember(Groups, "", expanded);
            Groups.Clear();
            if (source != null && GroupDescriptors.Count > 0)
            {
                var items = new List<object>();
                foreach (var item in source)
                    items.Add(item);
                Build(Groups, items, 0, null, "", expanded);
            }
            OnChanged();
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private static void Remember(GroupList groups, string path, Dictionary<string, bool> expanded)
        {
            foreach (var group in groups)
            {
                var key = path + "\u0001" + group.Key;
                expanded[key] = group.IsExpand;
                Remember(group.SubGroups, key, expanded);
            }
        }

        private void Build(GroupList target, List<object> items, int level, GroupResult parent, string path, Dictionary<string, bool> expanded)
        {
            var propertyName = GroupDescriptors[level].PropertyName;
            var byKey = new Dictionary<string, GroupResult>();
            foreach (var item in items)
            {
                var key = ReadPath(item, propertyName);
                var keyText = key == null ? "" : key.ToString();
                if (!byKey.TryGetValue(keyText, out var group))
                {
                    group = new GroupResult(this, key, level + 1, parent);
                    bool wasExpanded;
                    if (expanded.TryGetValue(path + "\u0001" + key, out wasExpanded))
                        group.SetExpand(wasExpanded);
                    byKey[keyText] = group;
                    target.Add(group);
                }
                group.Items.Add(item);
            }
            if (level + 1 < GroupDescriptors.Count)
            {
                foreach (var group in target)
                    Build(group.SubGroups, group.Items, level + 1, group, path + "\u0001" + group.Key, expanded);
            }
        }

        private static object ReadPath(object item, string path)
        {
            var value = item;
            foreach (var part in (path ?? "").Split('.'))
            {
                if (value == null)
                    return null;
                var property = value.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    value = property.GetValue(value);
                    continue;
                }
                var field = value.GetType().GetField(part, BindingFlags.Public | BindingFlags.Instance);
                value = field?.GetValue(value);
            }
            return value;
        }
    }

    public class GroupList : List<GroupResult>
    {
    }

    public class GroupResult : INotifyPropertyChanged
    {
        private readonly DataSource owner;
        private bool isExpand = true;

        internal GroupResult(DataSource owner, object key, int level, GroupResult parent)
        {
            this.owner = owner;
            Key = key;
            Level = level;
            Parent = parent;
            Items = new List<object>();
            SubGroups = new GroupList();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Key { get; }

        // 1 for the top level.
        public int Level { get; }

        public GroupResult Parent { get; }

        // Every item under this group, subgroups included.
        public List<object> Items { get; }

        public GroupList SubGroups { get; }

        public bool IsExpand
        {
            get { return isExpand; }
        }

        public void Expand()
        {
            if (SetExpand(true))
                owner.OnChanged();
        }

        public void Collapse()
        {
            if (SetExpand(false))
                owner.OnChanged();
        }

        internal bool SetExpand(bool value)
        {
            if (isExpand == value)
                return false;
            isExpand = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpand)));
            return true;
        }
    }
}

namespace Syncfusion.DataSource.Extensions
{
    // Placeholder: the app only writes `using Syncfusion.DataSource.Extensions;`.
    internal static class Placeholder
    {
    }
}

namespace Syncfusion.DataSource.Extensions.String
{
    // Placeholder: the app's `using String = Syncfusion.DataSource.Extensions.String;` must resolve.
    internal static class Placeholder
    {
    }
}
