// Stand-in for Syncfusion.SfNavigationDrawer.XForms (Syncfusion's SfNavigationDrawer): a plain Xamarin.Forms
// layout showing ContentView; ToggleDrawer() lays a DrawerWidth-wide panel (DrawerHeaderView above
// DrawerContentView) over its left side, or takes it away again.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public class SfNavigationDrawer : Grid
    {
        private readonly ContentView contentHost = new ContentView();
        private readonly ContentView headerHost = new ContentView();
        private readonly ContentView drawerContentHost = new ContentView();
        private readonly StackLayout drawer;

        public SfNavigationDrawer()
        {
            drawer = new StackLayout
            {
                Spacing = 0,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                WidthRequest = 200,
                Children = { headerHost, drawerContentHost }
            };
            Children.Add(contentHost);
            Children.Add(drawer);
        }

        public double DrawerWidth
        {
            get { return drawer.WidthRequest; }
            set { drawer.WidthRequest = value; }
        }

        public double DrawerHeaderHeight
        {
            get { return headerHost.HeightRequest; }
            set { headerHost.HeightRequest = value; }
        }

        public View ContentView
        {
            get { return contentHost.Content; }
            set { contentHost.Content = value; }
        }

        public View DrawerHeaderView
        {
            get { return headerHost.Content; }
            set { headerHost.Content = value; }
        }

        public View DrawerContentView
        {
            get { return drawerContentHost.Content; }
            set { drawerContentHost.Content = value; }
        }

        public bool IsOpen
        {
            get { return drawer.IsVisible; }
            set { drawer.IsVisible = value; }
        }

        /// <summary>
        /// The drawer simply appears or disappears, with no slide animation and no edge swipe to
        /// open it, unlike Syncfusion's drawer, which animates in and can be opened by swiping.
        /// </summary>
        public void ToggleDrawer()
        {
            IsOpen = !IsOpen;
        }
    }
}
