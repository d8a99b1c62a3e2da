// Stand-in for Syncfusion.SfTabView.XForms (Syncfusion's SfTabView / SfTabItem): a plain Xamarin.Forms view with
// a row of tappable headers (HeaderContent, or the Title) and the selected tab's content; a header tap or a
// SelectedIndex change switches the tab and raises SelectionChanged.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum SelectionIndicatorPosition
    {
        Top,
        Bottom,
        Fill
    }

    public enum TabDisplayMode
    {
        Text,
        Image,
        ImageWithText
    }

    public enum TabHeaderPosition
    {
        Top,
        Bottom
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public int Index { get; internal set; }
    }

    public class SelectionIndicatorSettings
    {
        public Color Color { get; set; } = Color.Accent;

        public SelectionIndicatorPosition Position { get; set; } = SelectionIndicatorPosition.Bottom;

        public double StrokeThickness { get; set; } = 3;
    }

    public class TabItemCollection : ObservableCollection<SfTabItem>
    {
    }

    // A tab: its own Content is what the tab shows; Title or HeaderContent is its header.
    public class SfTabItem : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(SfTabItem), null);

        public static readonly BindableProperty HeaderContentProperty =
            BindableProperty.Create(nameof(HeaderContent), typeof(View), typeof(SfTabItem), null);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public FontAttributes TitleFontAttributes { get; set; }

        public View HeaderContent
        {
            get { return (View)GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }
    }

    // The header of one tab: tapping it selects the tab.
    public class TabHeader : ContentView
    {
        internal TabHeader(SfTabView owner, SfTabItem item)
        {
            Item = item;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => owner.SelectedIndex = owner.Items.IndexOf(item);
            GestureRecognizers.Add(tap);
            SetBinding(IsVisibleProperty, new Binding(nameof(IsVisible), source: item));
            Refresh();
            item.PropertyChanged += (s, e) =>
            {
                // A header left over from before the tabs changed (no parent any more) stays as it is.
                if (Parent != null && (e.PropertyName == SfTabItem.TitleProperty.PropertyName || e.PropertyName == SfTabItem.HeaderContentProperty.PropertyName))
                    Refresh();
            };
        }

        internal SfTabItem Item { get; }

        private void Refresh()
        {
            Content = Item.HeaderContent ?? new Label
            {
                Text = Item.Title,
                FontAttributes = Item.TitleFontAttributes,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
        }
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        private readonly Grid layout;
        private readonly Grid headers;
        private readonly Grid pages;
        private int selectedIndex;
        private TabHeaderPosition tabHeaderPosition;
        private double tabHeight = 48;

        public SfTabView()
        {
            Items = new TabItemCollection();
            Items.CollectionChanged += (s, e) => Rebuild();
            headers = new Grid { ColumnSpacing = 0, HeightRequest = tabHeight };
            pages = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            layout = new Grid { RowSpacing = 0 };
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            layout.Children.Add(headers, 0, 0);
            layout.Children.Add(pages, 0, 1);
            Content = layout;
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public TabItemCollection Items { get; }

        /// <summary>
        /// VisibleHeaderCount is only stored: every header always gets an equal share of the width,
        /// while Syncfusion shows that many headers and scrolls the rest.
        /// </summary>
        public double VisibleHeaderCount { get; set; } = -1;

        /// <summary>
        /// EnableSwiping is only stored: no swipe on the content changes the tab here, unlike
        /// Syncfusion, where swiping switches tabs.
        /// </summary>
        public bool EnableSwiping { get; set; } = true;

        public TabDisplayMode DisplayMode { get; set; }

        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; } = new SelectionIndicatorSettings();

        public TabHeaderPosition TabHeaderPosition
        {
            get { return tabHeaderPosition; }
            set
            {
                tabHeaderPosition = value;
                var bottom = value == TabHeaderPosition.Bottom;
                layout.RowDefinitions[0].Height = bottom ? GridLength.Star : GridLength.Auto;
                layout.RowDefinitions[1].Height = bottom ? GridLength.Auto : GridLength.Star;
                Grid.SetRow(headers, bottom ? 1 : 0);
                Grid.SetRow(pages, bottom ? 0 : 1);
            }
        }

        public double TabHeight
        {
            get { return tabHeight; }
            set
            {
                tabHeight = value;
                headers.HeightRequest = value;
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= Items.Count || value == selectedIndex)
                    return;
                selectedIndex = value;
                ShowSelected();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { Index = value });
            }
        }

        // Headers and pages follow Items; every tab stays a real child (hidden unless selected), so named
        // elements inside any tab exist and bindings reach them.
        private void Rebuild()
        {
            headers.Children.Clear();
            headers.ColumnDefinitions.Clear();
            pages.Children.Clear();
            for (var i = 0; i < Items.Count; i++)
            {
                headers.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                headers.Children.Add(new TabHeader(this, Items[i]), i, 0);
                pages.Children.Add(new ContentView { Content = Items[i] });
            }
            if (selectedIndex >= Items.Count)
                selectedIndex = Math.Max(0, Items.Count - 1);
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (var i = 0; i < pages.Children.Count; i++)
            {
                pages.Children[i].IsVisible = i == selectedIndex;
                var header = headers.Children[i];
                // Only the Fill position shows the selection, as a header background; Top and
                // Bottom draw no indicator strip here, unlike Syncfusion, which draws one
                // StrokeThickness thick.
                header.BackgroundColor = i == selectedIndex && SelectionIndicatorSettings.Position == SelectionIndicatorPosition.Fill
                    ? SelectionIndicatorSettings.Color
                    : Color.Default;
            }
        }
    }
}

namespace Syncfusion.SfTabView.XForms
{
    // Placeholder: the app only writes `using Syncfusion.SfTabView.XForms;`.
    internal static class Placeholder
    {
    }
}
