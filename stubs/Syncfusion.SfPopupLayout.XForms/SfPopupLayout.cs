// Stand-in for Syncfusion.SfPopupLayout.XForms (Syncfusion's SfPopupLayout / PopupView): a plain Xamarin.Forms
// layout showing its Content; Show() or IsOpen = true lays a modal popup made from the PopupView's header,
// content and footer templates over it until IsOpen = false (a tap outside closes it unless StaysOpen).
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public enum AnimationMode
    {
        Zoom,
        Fade,
        None
    }

    public enum AutoSizeMode
    {
        None,
        Height,
        Width,
        Both
    }

    public enum AppearanceMode
    {
        OneButton,
        TwoButton
    }

    public class PopupView
    {
        public bool ShowCloseButton { get; set; } = true;

        public AnimationMode AnimationMode { get; set; }

        public AutoSizeMode AutoSizeMode { get; set; }

        public AppearanceMode AppearanceMode { get; set; }

        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate ContentTemplate { get; set; }

        public DataTemplate FooterTemplate { get; set; }
    }

    [ContentProperty(nameof(Content))]
    public class SfPopupLayout : Grid
    {
        private View content;
        private View overlay;

        public PopupView PopupView { get; set; } = new PopupView();

        public bool StaysOpen { get; set; }

        public View Content
        {
            get { return content; }
            set
            {
                if (content != null)
                    Children.Remove(content);
                content = value;
                if (content != null)
                    Children.Insert(0, content);
            }
        }

        public bool IsOpen
        {
            get { return overlay != null; }
            set
            {
                if (value == IsOpen)
                    return;
                if (value)
                {
                    // The popup appears at once whatever AnimationMode says, unlike Syncfusion's
                    // popup, which animates in and out.
                    overlay = MakeOverlay();
                    Children.Add(overlay);
                }
                else
                {
                    Children.Remove(overlay);
                    overlay = null;
                }
            }
        }

        public void Show()
        {
            IsOpen = true;
        }

        private View MakeOverlay()
        {
            var popup = new StackLayout { Spacing = 0, BackgroundColor = Color.White };
            if (PopupView.ShowCloseButton)
            {
                var close = new Button { Text = "X", HorizontalOptions = LayoutOptions.End };
                close.Clicked += (s, e) => IsOpen = false;
                popup.Children.Add(close);
            }
            AddPart(popup, PopupView.HeaderTemplate);
            AddPart(popup, PopupView.ContentTemplate);
            AddPart(popup, PopupView.FooterTemplate);
            var shade = new BoxView { Color = Color.FromRgba(0, 0, 0, 0.4) };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                if (!StaysOpen)
                    IsOpen = false;
            };
            shade.GestureRecognizers.Add(tap);
            var frame = new Frame
            {
                Padding = 0,
                Content = popup,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 300
            };
            return new Grid { Children = { shade, frame } };
        }

        private static void AddPart(StackLayout popup, DataTemplate template)
        {
            var made = template?.CreateContent();
            var view = made is ViewCell cell ? cell.View : made as View;
            if (view != null)
                popup.Children.Add(view);
        }
    }
}
