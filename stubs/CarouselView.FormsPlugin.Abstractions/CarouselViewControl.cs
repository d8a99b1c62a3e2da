// Stand-in for CarouselView.FormsPlugin.Abstractions (CarouselViewControl): a plain Xamarin.Forms view paging
// through ItemsSource one item at a time, each page made from ItemTemplate with the item as BindingContext;
// a tap moves to the next page.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null,
                propertyChanged: (b, o, n) => ((CarouselViewControl)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null,
                propertyChanged: (b, o, n) => ((CarouselViewControl)b).ShowPosition());

        private int position;

        public CarouselViewControl()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                var count = ItemsSource?.Cast<object>().Count() ?? 0;
                if (count > 0)
                {
                    position = (position + 1) % count;
                    ShowPosition();
                }
            };
            GestureRecognizers.Add(tap);
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnItemsChanged;
            if (newItems is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnItemsChanged;
            // A new ItemsSource always goes back to the first item, and the page is a private
            // field changed only by taps; the plugin's control keeps it in its bindable Position
            // property and pages by swiping.
            position = 0;
            ShowPosition();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowPosition();
        }

        private void ShowPosition()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items == null || items.Count == 0 || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            if (position >= items.Count)
                position = 0;
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(items[position], this) : ItemTemplate;
            var made = template?.CreateContent();
            var view = made is ViewCell cell ? cell.View : made as View;
            if (view != null)
                view.BindingContext = items[position];
            Content = view;
        }
    }
}
