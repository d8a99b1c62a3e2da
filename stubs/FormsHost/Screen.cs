// Stands in for the renderers of Xamarin.Forms' Android platform: draws the shown page as text, one
// numbered line per visible element, and keeps what a tap on each line does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    /// <summary>One numbered line of the screen.</summary>
    public sealed class ScreenItem
    {
        public int Number;
        public Element Element;
        public string Name;
        public string Line;
    }

    public sealed class Screen
    {
        private const int MaxRows = 100;
        private const int MaxText = 160;
        private static readonly string[] GenericProperties =
            { "Title", "HeaderText", "Text", "Source", "Value", "IsToggled", "IsChecked", "IsExpanded", "IsOpen", "SelectedIndex" };

        private readonly StringBuilder _text = new StringBuilder();
        private readonly Dictionary<object, string> _names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<Element, Action> _taps = new Dictionary<Element, Action>();

        private Assembly _app;

        public List<ScreenItem> Items { get; } = new List<ScreenItem>();

        public string Text
        {
            get { return _text.ToString(); }
        }

        /// <summary>The pages shown, from the application's page down to the one in front.</summary>
        public static List<Page> Chain(Application app)
        {
            var chain = new List<Page>();
            Page page = app?.MainPage;
            if (page != null && page.Navigation.ModalStack.Count > 0)
            {
                page = page.Navigation.ModalStack[page.Navigation.ModalStack.Count - 1];
            }
            while (page != null)
            {
                chain.Add(page);
                if (page is NavigationPage np)
                {
                    page = np.CurrentPage;
                }
                else if (page is FlyoutPage fp)
                {
                    // A presented flyout is taken as the front page and the detail is left out of
                    // the chain, though on Android the detail stays drawn behind the open flyout.
                    page = fp.IsPresented ? fp.Flyout : fp.Detail;
                }
                else if (page is MasterDetailPage mp)
                {
                    page = mp.IsPresented ? mp.Master : mp.Detail;
                }
                else if (page is IPageContainer<Page> container)
                {
                    page = container.CurrentPage;
                }
                else
                {
                    page = null;
                }
            }
            return chain;
        }

        public static Screen Draw(Application app)
        {
            var screen = new Screen { _app = app?.GetType().Assembly };
            List<Page> chain = Chain(app);
            if (chain.Count == 0)
            {
                screen._text.AppendLine("(no page)");
                return screen;
            }
            Page leaf = chain[chain.Count - 1];
            screen._text.Append("page ").Append(leaf.GetType().Name);
            if (!string.IsNullOrEmpty(leaf.Title))
            {
                screen._text.Append(' ').Append(Quote(leaf.Title));
            }
            if (leaf.IsBusy)
            {
                screen._text.Append(" (loading)");
            }
            if (chain.Count > 1)
            {
                screen._text.Append("  (").Append(string.Join(" > ", chain.Select(p => p.GetType().Name))).Append(')');
            }
            screen._text.AppendLine();
            foreach (Page page in chain)
            {
                screen.PageControls(page);
            }
            screen.Walk(leaf, 0);
            return screen;
        }

        /// <summary>What a container page shows around its current page: tabs, the flyout button, toolbar items.</summary>
        private void PageControls(Page page)
        {
            if (page is MultiPage<Page> multi)
            {
                foreach (Page child in multi.Children)
                {
                    Add(child, 0, "Tab " + Quote(child.Title) + (multi.CurrentPage == child ? " (selected)" : ""), () => multi.CurrentPage = child);
                }
            }
            else if (page is FlyoutPage fp)
            {
                Add(fp, 0, "FlyoutButton" + (fp.IsPresented ? " (open)" : ""), () => fp.IsPresented = !fp.IsPresented);
            }
            else if (page is MasterDetailPage mp)
            {
                Add(mp, 0, "MasterButton" + (mp.IsPresented ? " (open)" : ""), () => mp.IsPresented = !mp.IsPresented);
            }
            if (page is NavigationPage)
            {
                return;
            }
            foreach (ToolbarItem item in page.ToolbarItems)
            {
                Add(item, 0, "ToolbarItem " + Quote(item.Text) + (item.IsEnabled ? "" : " (disabled)"), () => ((IMenuItemController)item).Activate());
            }
        }

        private void Walk(Element element, int depth)
        {
            if (element is VisualElement ve && !ve.IsVisible)
            {
                return;
            }
            Names(element);
            int inner = depth;
            if (element is View view && Shown(view))
            {
                Add(view, depth, Describe(view), null);
                inner = depth + 1;
            }
            if (element is ListView list)
            {
                Rows(list, inner);
                return;
            }
            if (element is ViewCell cell)
            {
                if (cell.View != null)
                {
                    Walk(cell.View, depth);
                }
                return;
            }
            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
            {
                if (!(element is Page) || child is View)
                {
                    Walk(child, inner);
                }
            }
        }

        private void Rows(ListView list, int depth)
        {
            var controller = (IListViewController)list;
            if (controller.HeaderElement != null)
            {
                Walk(controller.HeaderElement, depth);
            }
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            int shown = 0;
            if (list.IsGroupingEnabled)
            {
                // At most MaxRows (100) rows are read, whatever the list's height, while Android's
                // ListView creates cells only for the rows that scroll into view.
                for (int g = 0; g < items.Count && shown < MaxRows; g++)
                {
                    var group = items.GetGroup(g);
                    Cell header = group.HeaderContent;
                    if (header != null)
                    {
                        Add(header, depth, "Group" + CellText(header, controller.GetDisplayTextFromGroup(group.BindingContext)), null);
                        WalkCell(header, depth + 1);
                    }
                    for (int i = 0; i < group.Count && shown < MaxRows; i++, shown++)
                    {
                        int gi = g;
                        int ii = i;
                        Cell cell = group[i];
                        Row(cell, depth + 1, () => controller.NotifyRowTapped(gi, ii, cell));
                    }
                }
            }
            else
            {
                for (int i = 0; i < items.Count && shown < MaxRows; i++, shown++)
                {
                    int ii = i;
                    Cell cell = items[i];
                    Row(cell, depth, () => controller.NotifyRowTapped(ii, cell));
                }
            }
            int total = list.ItemsSource == null ? 0 : list.ItemsSource.Cast<object>().Count();
            if (shown < total && !list.IsGroupingEnabled)
            {
                _text.Append(' ', depth * 2).Append("(+").Append(total - shown).AppendLine(" more rows)");
            }
            if (controller.FooterElement != null)
            {
                Walk(controller.FooterElement, depth);
            }
        }

        private void Row(Cell cell, int depth, Action tap)
        {
            Add(cell, depth, "Row" + CellText(cell, null), tap);
            WalkCell(cell, depth + 1);
        }

        private void WalkCell(Cell cell, int depth)
        {
            if (cell is ViewCell vc && vc.View != null)
            {
                Names(cell);
                Walk(vc.View, depth);
            }
        }

        private static string CellText(Cell cell, string fallback)
        {
            switch (cell)
            {
                case TextCell tc:
                    return " " + Quote(tc.Text) + (string.IsNullOrEmpty(tc.Detail) ? "" : " " + Quote(tc.Detail));
                case SwitchCell sc:
                    return " " + Quote(sc.Text) + (sc.On ? " on" : " off");
                case EntryCell ec:
                    return " " + Quote(ec.Label) + " " + Quote(ec.Text);
                default:
                    return string.IsNullOrEmpty(fallback) ? "" : " " + Quote(fallback);
            }
        }

        /// <summary>Plain layouts of Xamarin.Forms draw nothing of their own: shown only when named or tappable.</summary>
        private bool Shown(View view)
        {
            if (view.GestureRecognizers.Count > 0 || _names.ContainsKey(view))
            {
                return true;
            }
            bool plain = view.GetType().Assembly == typeof(View).Assembly;
            return !(plain && (view is Layout || view is BoxView));
        }

        private void Add(Element element, int depth, string line, Action tap)
        {
            string name;
            _names.TryGetValue(element, out name);
            if (name != null && element is View)
            {
                int space = line.IndexOf(' ');
                line = space < 0 ? line + " #" + name : line.Substring(0, space) + " #" + name + line.Substring(space);
            }
            var item = new ScreenItem { Number = Items.Count + 1, Element = element, Name = name, Line = line };
            Items.Add(item);
            if (tap != null)
            {
                _taps[element] = tap;
            }
            _text.Append(' ', depth * 2).Append(item.Number).Append(' ').AppendLine(line);
        }

        /// <summary>What tapping the element does: its own action, else that of the nearest ancestor that takes taps.</summary>
        public Action TapOf(Element element)
        {
            for (Element e = element; e != null; e = e.Parent)
            {
                Action tap;
                if (_taps.TryGetValue(e, out tap))
                {
                    return tap;
                }
                if (e is VisualElement ve && !ve.IsEnabled)
                {
                    return null;
                }
                // A tap goes straight to the button's click, without the Pressed and Released that
                // a touch raises first on Android.
                if (e is IButtonController button)
                {
                    return button.SendClicked;
                }
                if (e is Switch sw)
                {
                    return () => sw.IsToggled = !sw.IsToggled;
                }
                if (e is View view)
                {
                    var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    var clicks = view.GestureRecognizers.OfType<ClickGestureRecognizer>().ToList();
                    if (taps.Count + clicks.Count > 0)
                    {
                        // Every tap and click recognizer of the view fires on one tap, with no
                        // check of NumberOfTapsRequired, which Android counts before a tap
                        // recognizer fires.
                        return () =>
                        {
                            taps.ForEach(t => t.SendTapped(view));
                            clicks.ForEach(c => c.SendClicked(view, ButtonsMask.Primary));
                        };
                    }
                }
            }
            return null;
        }

        private static string Describe(View view)
        {
            string type = view.GetType().Name;
            string value;
            switch (view)
            {
                case Label l:
                    value = Quote(l.FormattedText != null ? l.FormattedText.ToString() : l.Text);
                    break;
                case Button b:
                    value = Quote(b.Text) + (b.ImageSource != null ? " " + Source(b.ImageSource) : "");
                    break;
                case Image i:
                    value = Source(i.Source);
                    break;
                case ImageButton ib:
                    value = Source(ib.Source);
                    break;
                case SearchBar s:
                    value = Quote(s.Text) + Placeholder(s.Text, s.Placeholder);
                    break;
                case InputView input:
                    value = Quote(input.Text) + Placeholder(input.Text, input.Placeholder);
                    break;
                case Picker p:
                    // Android's picker shows only the chosen item, or its title when none is
                    // chosen; here every item is listed with its index as well.
                    value = (string.IsNullOrEmpty(p.Title) ? "" : Quote(p.Title) + " ")
                        + "= " + (p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? Quote(p.Items[p.SelectedIndex]) : "(none)")
                        + " of [" + string.Join(" | ", p.Items.Select((t, n) => n + ":" + t)) + "]";
                    break;
                case DatePicker d:
                    // Always writes the date as yyyy-MM-dd, while Android's renderer shows it in
                    // the picker's Format.
                    value = d.Date.ToString("yyyy-MM-dd");
                    break;
                case Switch sw:
                    value = sw.IsToggled ? "on" : "off";
                    break;
                case WebView w:
                    // Nothing is loaded: only the URL or the HTML text is written, where Android
                    // renders the page.
                    value = w.Source is UrlWebViewSource url ? url.Url
                        : w.Source is HtmlWebViewSource html ? "html " + Quote(html.Html) : "(empty)";
                    break;
                case ListView lv:
                    value = lv.ItemsSource == null ? "(no items)" : lv.ItemsSource.Cast<object>().Count() + " items";
                    break;
                default:
                    value = Generic(view);
                    break;
            }
            string flags = "";
            if (view.GestureRecognizers.Count > 0)
            {
                flags += " (tap)";
            }
            if (!view.IsEnabled)
            {
                flags += " (disabled)";
            }
            return type + (string.IsNullOrEmpty(value) ? "" : " " + value) + flags;
        }

        /// <summary>Controls from outside Xamarin.Forms: their title, text, source or value, when they have one.</summary>
        private static string Generic(View view)
        {
            if (view.GetType().Assembly == typeof(View).Assembly)
            {
                return "";
            }
            var parts = new List<string>();
            foreach (string name in GenericProperties)
            {
                PropertyInfo property = view.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                object value = property.GetValue(view);
                if (value is string s)
                {
                    if (s.Length > 0)
                    {
                        parts.Add(name + "=" + Quote(s));
                    }
                }
                else if (value is ImageSource src)
                {
                    parts.Add(name + "=" + Source(src));
                }
                else if (value is bool || value is int || value is double || value is float)
                {
                    parts.Add(name + "=" + value);
                }
            }
            return string.Join(" ", parts);
        }

        private static string Placeholder(string text, string placeholder)
        {
            return string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(placeholder) ? " (placeholder " + Quote(placeholder) + ")" : "";
        }

        public static string Source(ImageSource source)
        {
            switch (source)
            {
                case null: return "(no image)";
                case FileImageSource f: return f.File;
                case UriImageSource u: return u.Uri?.ToString();
                case FontImageSource g: return "glyph " + Quote(g.Glyph);
                default: return "(" + source.GetType().Name + ")";
            }
        }

        public static string Quote(string text)
        {
            if (text == null)
            {
                return "\"\"";
            }
            text = text.Replace("\r", "").Replace("\n", "\\n");
            // Long text is cut at MaxText (160) characters with "..." appended; Android's Label
            // shows all of it, wrapped or cut as its LineBreakMode says.
            if (text.Length > MaxText)
            {
                text = text.Substring(0, MaxText) + "...";
            }
            return "\"" + text + "\"";
        }

        /// <summary>
        /// The x:Names: those of a XAML namescope (pages, views and template roots register there), and
        /// the fields of the app's own classes (some build their views in code).
        /// </summary>
        private void Names(Element element)
        {
            if (NameScope.GetNameScope(element) is NameScope scope)
            {
                FieldInfo field = typeof(NameScope).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .FirstOrDefault(f => typeof(IDictionary<string, object>).IsAssignableFrom(f.FieldType));
                if (field?.GetValue(scope) is IDictionary<string, object> names)
                {
                    foreach (KeyValuePair<string, object> pair in names)
                    {
                        if (pair.Value != null && !_names.ContainsKey(pair.Value))
                        {
                            _names[pair.Value] = pair.Key;
                        }
                    }
                }
            }
            for (Type type = element.GetType(); type != null && type.Assembly == _app; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && !field.Name.StartsWith("<")
                        && field.GetValue(element) is Element value && value != element && !_names.ContainsKey(value))
                    {
                        _names[value] = field.Name;
                    }
                }
            }
        }
    }
}
