// Stand-in for Syncfusion.SfChart.XForms (Syncfusion's SfChart and its series): a plain Xamarin.Forms view that
// shows each series' points as labels ("x: y (share %)"), read from ItemsSource by XBindingPath / YBindingPath.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartSeries : BindableObject
    {
        /// <summary>
        /// Only assigning a new ItemsSource redraws; items added to or removed from a collection
        /// already set change no label, whereas Syncfusion's chart follows collection changes.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null,
                propertyChanged: (b, o, n) => ((ChartSeries)b).OnChanged());

        private string xBindingPath;

        internal event EventHandler Changed;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string XBindingPath
        {
            get { return xBindingPath; }
            set
            {
                xBindingPath = value;
                OnChanged();
            }
        }

        internal void SetContext(object context)
        {
            SetInheritedBindingContext(this, context);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal abstract string YPath { get; }
    }

    public abstract class AccumulationSeries : ChartSeries
    {
        private string yBindingPath;

        public string YBindingPath
        {
            get { return yBindingPath; }
            set
            {
                yBindingPath = value;
                OnChanged();
            }
        }

        internal override string YPath
        {
            get { return yBindingPath; }
        }
    }

    public class DoughnutSeries : AccumulationSeries
    {
    }

    public class LineSeries : ChartSeries
    {
        /// <summary>
        /// Unlike AccumulationSeries.YBindingPath, this raises no Changed, so setting it after
        /// ItemsSource leaves the labels as they were; Syncfusion's LineSeries redraws with the new
        /// path.
        /// </summary>
        public string YBindingPath { get; set; }

        internal override string YPath
        {
            get { return YBindingPath; }
        }
    }

    [ContentProperty(nameof(Series))]
    public class SfChart : ContentView
    {
        private readonly StackLayout points = new StackLayout();

        public SfChart()
        {
            Series = new ObservableCollection<ChartSeries>();
            Series.CollectionChanged += (s, e) =>
            {
                foreach (var series in Series)
                {
                    series.Changed -= OnSeriesChanged;
                    series.Changed += OnSeriesChanged;
                    series.SetContext(BindingContext);
                }
                Draw();
            };
            Content = points;
        }

        public ObservableCollection<ChartSeries> Series { get; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                series.SetContext(BindingContext);
        }

        private void OnSeriesChanged(object sender, EventArgs e)
        {
            Draw();
        }

        private void Draw()
        {
            points.Children.Clear();
            foreach (var series in Series)
            {
                var items = series.ItemsSource?.Cast<object>().ToList();
                if (items == null)
                    continue;
                var values = items.Select(i => ToDouble(Read(i, series.YPath))).ToList();
                var total = values.Sum();
                for (var i = 0; i < items.Count; i++)
                {
                    var share = total > 0 ? " (" + Math.Round(values[i] * 100 / total) + " %)" : "";
                    points.Children.Add(new Label { Text = Convert.ToString(Read(items[i], series.XBindingPath)) + ": " + values[i] + share });
                }
            }
        }

        private static object Read(object item, string path)
        {
            return path == null ? null : item?.GetType().GetProperty(path)?.GetValue(item);
        }

        private static double ToDouble(object value)
        {
            double result;
            return value != null && double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
