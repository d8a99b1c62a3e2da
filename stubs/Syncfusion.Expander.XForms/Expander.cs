// Stand-in for Syncfusion.Expander.XForms (Syncfusion's SfAccordion / AccordionItem and SfExpander): plain
// Xamarin.Forms views whose header, when tapped, shows or hides the content.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.Accordion
{
    public enum ExpandMode
    {
        Multiple,
        SingleOrNone,
        Single
    }

    public class ExpandedAndCollapsedEventArgs : EventArgs
    {
        public int Index { get; internal set; }
    }

    // One item: an expander whose header tap is left to its accordion.
    [ContentProperty(nameof(Content))]
    public class AccordionItem : Syncfusion.XForms.Expander.SfExpander
    {
        internal event EventHandler HeaderTapped;

        public Color HeaderBackgroundColor
        {
            get { return HeaderHost.BackgroundColor; }
            set { HeaderHost.BackgroundColor = value; }
        }

        internal override void OnHeaderTapped()
        {
            HeaderTapped?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SfAccordion : ContentView
    {
        private readonly StackLayout stack = new StackLayout { Spacing = 0 };

        public SfAccordion()
        {
            Items = new ObservableCollection<AccordionItem>();
            Items.CollectionChanged += (s, e) =>
            {
                stack.Children.Clear();
                foreach (var item in Items)
                {
                    item.HeaderTapped -= OnHeaderTapped;
                    item.HeaderTapped += OnHeaderTapped;
                    stack.Children.Add(item);
                }
            };
            Content = stack;
        }

        public event EventHandler<ExpandedAndCollapsedEventArgs> Expanded;

        public event EventHandler<ExpandedAndCollapsedEventArgs> Collapsed;

        public ExpandMode ExpandMode { get; set; }

        public ObservableCollection<AccordionItem> Items { get; }

        // Expanding raises Expanded before the content shows, so a handler can put the content in first.
        private void OnHeaderTapped(object sender, EventArgs e)
        {
            var item = (AccordionItem)sender;
            var index = Items.IndexOf(item);
            if (item.IsExpanded)
            {
                if (ExpandMode == ExpandMode.Single)
                    return;
                item.IsExpanded = false;
                Collapsed?.Invoke(this, new ExpandedAndCollapsedEventArgs { Index = index });
                return;
            }
            if (ExpandMode != ExpandMode.Multiple)
            {
                foreach (var other in Items)
                {
                    if (other != item && other.IsExpanded)
                    {
                        other.IsExpanded = false;
                        Collapsed?.Invoke(this, new ExpandedAndCollapsedEventArgs { Index = Items.IndexOf(other) });
                    }
                }
            }
            // Syncfusion's accordion raises Expanded only after the item has expanded, with an
            // Expanding event before it; here Expanded comes first and there is no Expanding
            // event.
            Expanded?.Invoke(this, new ExpandedAndCollapsedEventArgs { Index = index });
            item.IsExpanded = true;
        }
    }
}

namespace Syncfusion.XForms.Expander
{
    // A single expander: a tappable Header above a Content shown while IsExpanded.
    [ContentProperty(nameof(Content))]
    public class SfExpander : StackLayout
    {
        private readonly ContentView headerHost;
        private readonly ContentView contentHost;

        public SfExpander()
        {
            headerHost = new ContentView();
            contentHost = new ContentView { IsVisible = false };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => OnHeaderTapped();
            headerHost.GestureRecognizers.Add(tap);
            Spacing = 0;
            Children.Add(headerHost);
            Children.Add(contentHost);
        }

        internal ContentView HeaderHost
        {
            get { return headerHost; }
        }

        public View Header
        {
            get { return headerHost.Content; }
            set { headerHost.Content = value; }
        }

        public View Content
        {
            get { return contentHost.Content; }
            set { contentHost.Content = value; }
        }

        public bool IsExpanded
        {
            get { return contentHost.IsVisible; }
            set { contentHost.IsVisible = value; }
        }

        // A header tap shows or hides the content.
        internal virtual void OnHeaderTapped()
        {
            // The content shows or hides at once, with no animation and no Expanded or Collapsed
            // event, unlike Syncfusion's SfExpander.
            IsExpanded = !IsExpanded;
        }
    }
}
