// Stand-in for Syncfusion.SfListView.XForms (Syncfusion's SfListView): a plain Xamarin.Forms view that builds
// one row per item from ItemTemplate / a DataTemplateSelector, groups through its DataSource with group headers
// that expand and collapse, and raises ItemTapped / SelectionChanged when a row is tapped (each row carries a
// TapGestureRecognizer, so a host that taps the row view runs it).
using System;
using System.Collections;
using System.Collections.Generic;
using Syncfusion.DataSource;
using SfDataSource = Syncfusion.DataSource.DataSource;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    /// <summary>
    /// Only None and Single are here; Syncfusion's SelectionMode also has Multiple and
    /// SingleDeselect.
    /// </summary>
    public enum SelectionMode
    {
        None,
        Single
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum ItemType
    {
        Record,
        GroupHeader
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public IList<object> AddedItems { get; internal set; }

        public IList<object> RemovedItems { get; internal set; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemType ItemType { get; internal set; }

        public object DataItem { get; internal set; }

        public object ItemData
        {
            get { return DataItem; }
        }

        public int ItemIndex { get; internal set; }
    }

    // One row of the list: a header or an item's view, tappable.
    public class ListViewItem : ContentView
    {
        internal ListViewItem(SfListView owner, object data, ItemType type)
        {
            Data = data;
            Type = type;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => owner.OnRowTapped(this);
            GestureRecognizers.Add(tap);
        }

        internal object Data { get; set; }

        internal ItemType Type { get; }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).DataSource.Source = (IEnumerable)n);

        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(SfDataSource), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnDataSourceChanged((SfDataSource)o, (SfDataSource)n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Remake());

        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Remake());

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay);

        private readonly StackLayout rows;
        private Dictionary<object, ListViewItem> itemRows = new Dictionary<object, ListViewItem>(ReferenceEqualityComparer.Instance);
        private Dictionary<string, ListViewItem> headerRows = new Dictionary<string, ListViewItem>();
        private Thickness itemSpacing;

        public SfListView()
        {
            rows = new StackLayout { Spacing = 0 };
            // Every row is made up front inside a plain ScrollView; Syncfusion's list view creates
            // rows only for the visible area and reuses them.
            Content = new ScrollView { Content = rows };
            DataSource = new SfDataSource();
        }

        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public SfDataSource DataSource
        {
            get { return (SfDataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate GroupHeaderTemplate
        {
            get { return (DataTemplate)GetValue(GroupHeaderTemplateProperty); }
            set { SetValue(GroupHeaderTemplateProperty, value); }
        }

        // Set in code never raises SelectionChanged; only a tap does.
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        public AutoFitMode AutoFitMode { get; set; }

        /// <summary>
        /// Stored only; no row is ever painted with it, whereas Syncfusion's list view colours the
        /// selected item's background.
        /// </summary>
        public Color SelectionBackgroundColor { get; set; }

        // Rows are sized to their content (as with AutoFitMode.Height); the sizes are kept for the callers.
        public double ItemSize { get; set; } = 48;

        public double GroupHeaderSize { get; set; } = 40;

        public Thickness ItemSpacing
        {
            get { return itemSpacing; }
            set
            {
                itemSpacing = value;
                Remake();
            }
        }

        public bool AllowGroupExpandCollapse { get; set; }

        /// <summary>
        /// Stored only; the ScrollView always keeps its default bar, whereas Syncfusion's list view
        /// hides the bar when this is false.
        /// </summary>
        public bool IsScrollBarVisible { get; set; } = true;

        private void OnDataSourceChanged(SfDataSource oldSource, SfDataSource newSource)
        {
            if (oldSource != null)
            {
                oldSource.Changed -= OnGroupsChanged;
                oldSource.Source = null;
            }
            if (newSource != null)
            {
                newSource.Changed += OnGroupsChanged;
                newSource.Source = ItemsSource;
            }
            Rebuild();
        }

        private void OnGroupsChanged(object sender, EventArgs e)
        {
            Rebuild();
        }

        // A template or the spacing changed: every row is made anew.
        private void Remake()
        {
            itemRows.Clear();
            headerRows.Clear();
            Rebuild();
        }

        // Lays the rows out again: headers and the items of expanded groups, or every item when ungrouped.
        // Views already made for an item or a group are kept, so a live collection does not rebuild every row.
        private void Rebuild()
        {
            if (rows == null)
                return;
            var oldItems = itemRows;
            var oldHeaders = headerRows;
            itemRows = new Dictionary<object, ListViewItem>(ReferenceEqualityComparer.Instance);
            headerRows = new Dictionary<string, ListViewItem>();
            var views = new List<View>();
            var dataSource = DataSource;
            if (dataSource != null && dataSource.GroupDescriptors.Count > 0)
            {
                AddGroups(dataSource.Groups, "", views, oldItems, oldHeaders);
            }
            else if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                    views.Add(ItemRow(item, oldItems));
            }
            rows.Children.Clear();
            foreach (var view in views)
                rows.Children.Add(view);
        }

        private void AddGroups(GroupList groups, string path, List<View> views, Dictionary<object, ListViewItem> oldItems, Dictionary<string, ListViewItem> oldHeaders)
        {
            foreach (var group in groups)
            {
                var key = path + "\u0001" + group.Key;
                if (!oldHeaders.TryGetValue(key, out var header))
                {
                    header = new ListViewItem(this, group, ItemType.GroupHeader);
                    header.Content = MakeView(GroupHeaderTemplate, group) ?? new Label { Text = Convert.ToString(group.Key) };
                }
                else
                {
                    header.Data = group;
                    if (header.Content != null)
                        header.Content.BindingContext = group;
                }
                headerRows[key] = header;
                views.Add(header);
                if (!group.IsExpand)
                    continue;
                if (group.SubGroups.Count > 0)
                    AddGroups(group.SubGroups, key, views, oldItems, oldHeaders);
                else
                {
                    foreach (var item in group.Items)
                        views.Add(ItemRow(item, oldItems));
                }
            }
        }

        private ListViewItem ItemRow(object item, Dictionary<object, ListViewItem> oldItems)
        {
            ListViewItem row;
            if (item == null || !oldItems.TryGetValue(item, out row))
            {
                var template = ItemTemplate;
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, this);
                row = new ListViewItem(this, item, ItemType.Record)
                {
                    Content = MakeView(template, item),
                    Margin = itemSpacing
                };
            }
            if (item != null)
                itemRows[item] = row;
            return row;
        }

        // A template gives a ViewCell (XAML templates) or a plain View (code templates); null gives an empty row.
        private static View MakeView(DataTemplate template, object context)
        {
            if (template == null)
                return null;
            var content = template.CreateContent();
            View view;
            if (content is ViewCell cell)
            {
                cell.BindingContext = context;
                view = cell.View;
            }
            else
                view = content as View;
            if (view != null)
                view.BindingContext = context;
            return view;
        }

        internal void OnRowTapped(ListViewItem row)
        {
            var index = rows.Children.IndexOf(row);
            ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemType = row.Type, DataItem = row.Data, ItemIndex = index });
            if (row.Type == ItemType.GroupHeader)
            {
                var group = (GroupResult)row.Data;
                if (AllowGroupExpandCollapse)
                {
                    if (group.IsExpand)
                        group.Collapse();
                    else
                        group.Expand();
                }
                return;
            }
            if (SelectionMode == SelectionMode.None)
                return;
            var old = SelectedItem;
            SelectedItem = row.Data;
            var removed = new List<object>();
            if (old != null && !ReferenceEquals(old, row.Data))
                removed.Add(old);
            SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs
            {
                AddedItems = new List<object> { row.Data },
                RemovedItems = removed
            });
        }
    }
}

namespace Syncfusion.ListView.XForms.Control
{
    // Placeholder: the app only writes `using Syncfusion.ListView.XForms.Control;`.
    internal static class Placeholder
    {
    }
}

namespace Syncfusion.SfListView
{
    internal static class Placeholder
    {
    }
}

namespace Syncfusion.SfListView.XForms
{
    internal static class Placeholder
    {
    }
}
