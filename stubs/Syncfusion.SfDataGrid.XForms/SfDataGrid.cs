// Stand-in for Syncfusion.SfDataGrid.XForms (Syncfusion's SfDataGrid): a plain Xamarin.Forms Grid of labels,
// one row per item of ItemsSource (or of the BindingContext when that is a list), one column per entry of
// Columns, then one per public property that no entry of Columns maps (the grid's auto-generated columns);
// a template column's cell is its CellTemplate bound to the row; QueryCellStyle is raised for every cell.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class GridColumn
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridTemplateColumn : GridColumn
    {
        public DataTemplate CellTemplate { get; set; }
    }

    // Base of the app's column sizer; sizing is left to the layout.
    public class GridColumnSizer
    {
        public GridColumnSizer(SfDataGrid dataGrid)
        {
            DataGrid = dataGrid;
        }

        public SfDataGrid DataGrid { get; }
    }

    // Base of the app's grid style: the colours the grid draws with.
    public class DataGridStyle
    {
        public virtual Color GetHeaderBackgroundColor()
        {
            return Color.LightGray;
        }

        public virtual Color GetHeaderForegroundColor()
        {
            return Color.Black;
        }

        public virtual Color GetRecordBackgroundColor()
        {
            return Color.White;
        }

        public virtual Color GetRecordForegroundColor()
        {
            return Color.Black;
        }
    }

    public class CellStyle
    {
        public Color BackgroundColor { get; set; } = Color.Default;

        public Color ForegroundColor { get; set; } = Color.Default;
    }

    public class QueryCellStyleEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public int RowIndex { get; internal set; }

        public int ColumnIndex { get; internal set; }

        public object RowData { get; internal set; }

        public CellStyle Style { get; internal set; }

        public bool Handled { get; set; }
    }

    [ContentProperty(nameof(Columns))]
    public class SfDataGrid : Grid
    {
        /// <summary>
        /// Only assigning ItemsSource, changing Columns or GridStyle, or a new BindingContext
        /// redraws; changes inside an observable collection already set are not shown, unlike
        /// Syncfusion's grid.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfDataGrid), null,
                propertyChanged: (b, o, n) => ((SfDataGrid)b).Refresh());

        private GridColumnSizer gridColumnSizer;
        private DataGridStyle gridStyle = new DataGridStyle();

        public SfDataGrid()
        {
            Columns = new ObservableCollection<GridColumn>();
            Columns.CollectionChanged += (s, e) => Refresh();
            ColumnSpacing = 1;
            RowSpacing = 1;
        }

        public event EventHandler<QueryCellStyleEventArgs> QueryCellStyle;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ObservableCollection<GridColumn> Columns { get; }

        public GridColumnSizer GridColumnSizer
        {
            get { return gridColumnSizer; }
            set { gridColumnSizer = value; }
        }

        public DataGridStyle GridStyle
        {
            get { return gridStyle; }
            set
            {
                gridStyle = value ?? new DataGridStyle();
                Refresh();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            Refresh();
        }

        // Draws the table again from the items and columns.
        public void Refresh()
        {
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            // Falling back to a list BindingContext is this stub's own; Syncfusion's grid takes
            // its rows only from ItemsSource.
            var items = (ItemsSource ?? BindingContext as IEnumerable)?.Cast<object>().ToList();
            if (items == null || items.Count == 0 && Columns.Count == 0)
                return;
            var columns = Columns.ToList();
            if (items.Count > 0)
            {
                // Columns for unmapped properties are always added here, since there is no
                // AutoGenerateColumns setting to stop them; in Syncfusion's grid that property can
                // turn them off.
                columns.AddRange(items[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetIndexParameters().Length == 0 && !Columns.Any(c => c.MappingName == p.Name))
                    .Select(p => (GridColumn)new GridTextColumn { MappingName = p.Name, HeaderText = p.Name }));
            }
            for (var c = 0; c < columns.Count; c++)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                Children.Add(new Label
                {
                    Text = columns[c].HeaderText ?? columns[c].MappingName,
                    FontAttributes = FontAttributes.Bold,
                    BackgroundColor = gridStyle.GetHeaderBackgroundColor(),
                    TextColor = gridStyle.GetHeaderForegroundColor()
                }, c, 0);
            }
            for (var r = 0; r < items.Count; r++)
            {
                for (var c = 0; c < columns.Count; c++)
                {
                    var property = items[r].GetType().GetProperty(columns[c].MappingName ?? "");
                    var style = new CellStyle();
                    var args = new QueryCellStyleEventArgs { Column = columns[c], RowIndex = r + 1, ColumnIndex = c, RowData = items[r], Style = style };
                    QueryCellStyle?.Invoke(this, args);
                    var template = (columns[c] as GridTemplateColumn)?.CellTemplate;
                    var content = template?.CreateContent();
                    View cell = (content as ViewCell)?.View ?? content as View;
                    if (cell != null)
                    {
                        cell.BindingContext = items[r];
                    }
                    else
                    {
                        cell = new Label
                        {
                            Text = Convert.ToString(property?.GetValue(items[r])),
                            BackgroundColor = gridStyle.GetRecordBackgroundColor(),
                            TextColor = gridStyle.GetRecordForegroundColor()
                        };
                    }
                    if (args.Handled)
                    {
                        if (style.BackgroundColor != Color.Default)
                            cell.BackgroundColor = style.BackgroundColor;
                        if (style.ForegroundColor != Color.Default && cell is Label label)
                            label.TextColor = style.ForegroundColor;
                    }
                    Children.Add(cell, c, r + 1);
                }
            }
        }
    }
}

namespace Syncfusion.GridCommon.ScrollAxis
{
    // Placeholder: the app only writes `using Syncfusion.GridCommon.ScrollAxis;`.
    internal static class Placeholder
    {
    }
}
