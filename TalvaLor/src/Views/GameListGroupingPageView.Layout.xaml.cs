using System;
using System.Globalization;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using TalvaLor.ViewModels;
using TalvaLor.CustomRenderers;
using Acr.UserDialogs;
using TalvaLor.Helpers;
using TalvaLor.Services;
using System.Linq;
using System.Timers;
using Xamarin.Forms.Internals;
using Syncfusion.XForms.TabView;
using Syncfusion.XForms.PopupLayout;
using FFImageLoading.Forms;
using System.Xml.Serialization;


namespace TalvaLor.Views
{
    /// <summary>
    /// Game list grouping page view.
    /// </summary>
    public partial class GameListGroupingPageView : ContentView
    {
#if OLDER_COPY // fields, constructor and handlers of an older GameListGroupingPageView.xaml.cs: repeats; only InitializeComponent below is used
        SfPopupLayout popupLayout;
        Grid mainContentView;
        Label lblpagetitle;
        Label lbldateSelectedshower;
        Image imgdateselector;
        MyDatePicker date_picker;
        SfTabView sf_tabview;
        SfTabItem tabview_one;
        SfListView listView;
        SfTabItem sftabview_livegames;
        SfListView listView_live;
        AdMobView admbView;

        GameListGroupingPageViewModel currModel;
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TalvaLor.Views.GameListGroupingPageView"/> class.
        /// </summary>
        public GameListGroupingPageView ()
        {
            InitializeComponent ();
            // BindingContext is assigned inside InitializeComponent, so this cast only finds the
            // view model because InitializeComponent runs first; calling them in the other order
            // leaves currModel null and every handler that reads counts or sets club ids throws.
            currModel = BindingContext as GameListGroupingPageViewModel;
        }
        void OnImageDateSelectionClick (object sender, EventArgs e)
        {
            // Focusing the hidden picker is what opens the platform date dialog.
            date_picker.Focus ();
        }

        /// <summary>
        /// Called when on overflow tap.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void OnOverflowTap (object sender, EventArgs e)
        {
            // Toggles the popup, so a second tap on the overflow control closes it.
            popupLayout.IsOpen = !popupLayout.IsOpen;

        }

        /// <summary>
        /// Date_picker_ date selected.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        async void Date_picker_DateSelected (object sender, DateChangedEventArgs e)
        {
            // Comparison is on the full DateTime, so it matches only when the picker date carries
            // no time part, as DateTime.Today does.
            if (date_picker.Date == DateTime.Today) {
                lbldateSelectedshower.Text = "Today";
            } else if (date_picker.Date == DateTime.Today.AddDays (-1)) {
                lbldateSelectedshower.Text = "Yesterday";
            } else {
                var supportedCultureInfo = CultureInfo.GetCultures (CultureTypes.AllCultures)
                                                      .Where (x => x.Name == Settings.Language);

                // Falls back to a created culture when Settings.Language matches no known culture
                // name; on Android the language code itself is tried, elsewhere "en" is used.
                var systemCulture = supportedCultureInfo.FirstOrDefault () ?? CultureInfo.CreateSpecificCulture (Device.RuntimePlatform == Device.Android ? Settings.Language : "en");
                var dtfi = systemCulture.DateTimeFormat;

                //Assign custom format.
                dtfi.DateSeparator = "/";
                dtfi.ShortDatePattern = "dd/MM/yyyy";
                if (systemCulture != null) {
                    dtfi.LongDatePattern = "dd MMMM yyyy";
                }


                // The display text below passes its own pattern, so only the culture's month names
                // matter for the label, e.g. "05 March 2024" in English.
                systemCulture.DateTimeFormat = dtfi;
                
                lbldateSelectedshower.Text = date_picker.Date.ToString ("dd MMMM yyyy", systemCulture);
            }
            // The server key uses the current culture's calendar with a fixed pattern, e.g. 5
            // March 2024 gives "2024-03-05", independent of the display culture chosen above.
            String server_date = date_picker.Date.ToString ("yyyy-MM-dd");
            sftabview_livegames.Title = AppResources.livegames;
            tabview_one.Title = AppResources.allgames;
            // The counts are read before the new day is loaded, so these titles show the previous
            // day's totals until the tab selection handler rewrites them.
            sftabview_livegames.Title = sftabview_livegames.Title + " (" + currModel.GamesLive.Count.ToString () + ")";
            tabview_one.Title = tabview_one.Title + " (" + currModel.Games.Count.ToString () + ")";
            // The loading dialog is shown and hidden within the same synchronous path; nothing is
            // awaited between the two calls, so it never waits for the fetch it surrounds.
            UserDialogs.Instance.ShowLoading ("Please wait...");

            // Only today's date skips the server call: the data already loaded is kept by setting
            // NotResetData and replaying the update handler, while any other day fetches its list
            // by the "yyyy-MM-dd" key built above.
            if (server_date.Equals (DateTime.Now.ToString ("yyyy-MM-dd"))) {
                currModel.NotResetData = true;
                updateReceived(this,null);
            } else
                currModel.ExecuteGetGameListCommand (server_date, true);

            UserDialogs.Instance.HideLoading ();
        }

        /// <summary>
        /// Raises the on tabview selected.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        async void Handle_SelectionChangedTabItem(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            
            // Tab 0 is all games, tab 1 is live games; the date controls only apply to the day's
            // full list and are hidden on the live tab.
            if (e.Index == 0) 
            {
                imgdateselector.IsVisible = true;
                lbldateSelectedshower.IsVisible = true;
                sftabview_livegames.Title = AppResources.livegames;
                tabview_one.Title = AppResources.allgames;
                sftabview_livegames.Title = sftabview_livegames.Title + " (" + currModel.GamesLive.Count.ToString () + ")";
                tabview_one.Title = tabview_one.Title + " (" + currModel.Games.Count.ToString () + ")";

            } 
            else if (e.Index == 1) 
            {
                imgdateselector.IsVisible = false;
                lbldateSelectedshower.IsVisible = false;
                sftabview_livegames.Title = AppResources.livegames;
                tabview_one.Title = AppResources.allgames;
                sftabview_livegames.Title = sftabview_livegames.Title + " (" + currModel.GamesLive.Count.ToString () + ")";
                tabview_one.Title = tabview_one.Title + " (" + currModel.Games.Count.ToString () + ")"; 
                imgdateselector.IsVisible = false;
                lbldateSelectedshower.IsVisible = false;
                listView.SelectedItem = null;
            }
            
        }

        /// <summary>
        /// Raises the on item tapped event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        async void OnItemTapped (object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var viewModel = this.BindingContext as GameListGroupingPageViewModel;
            try {
            if (e.ItemType == ItemType.Record)
            {
                var gData = (Game)e.DataItem;
                viewModel.NotResetData = true; 

                // Both scores at -1 mark a match that has not started; such a tap opens the club
                // info popup instead of the match details.
                if (gData.Gest==-1 && gData.Vest==-1)
                {
                    // ItemIndex is the row's position in the list, so index 0 clears the all-games
                    // selection and any other index clears the live list, regardless of which tab
                    // was tapped.
                    if (e.ItemIndex == 0)
                        listView.SelectedItem = null;
                    else
                        listView_live.SelectedItem = null;

                    // Ospite (sinistra)
                    currModel.IdClub = (int)gData.Away;
                    currModel.IdRival = (int)gData.Home;

                    // country
                    currModel.CountryId = gData.Country;

                    // Competition (For logo)
                    currModel.Cupped = gData.CupLeague.Id;
                    await viewModel.PushInfoClubPopUpAsync ();
                    return;
                }


                viewModel.EventDetailCommand.Execute (gData);

                if (e.ItemIndex == 0)
                    listView.SelectedItem = null;
                else
                    listView_live.SelectedItem = null;
            }
            } catch (Exception exx) { }
        }

#endif

        /// <summary>
        /// Builds the whole page in code: a header row with title and date controls, the two-tab
        /// list area and the ad row, all wrapped in the popup layout so the overflow popup can
        /// cover them.
        /// </summary>
        void InitializeComponent ()
        {
            Resources = new ResourceDictionary ();
            Resources.Add ("BoolToImageConverter", new BoolToImageConverter ());
            Resources.Add ("GroupHeaderConverter", new GroupHeaderConverter ());
            Resources.Add ("StackCupCountryHeightConverter", new StackCupCountryHeightConverter ());
            Resources.Add ("CountryImageConverter", new CountryImageConverter ());
            SetValue (NavigationPage.HasNavigationBarProperty, false);
            // The 20-unit top padding on iOS keeps the header clear of the status bar.
            Padding = Device.RuntimePlatform == Device.iOS ? new Thickness (0, 20, 0, 0) : new Thickness (0);
            // The view model is created here and shared by both list bindings and by the handlers
            // through currModel.
            BindingContext = new GameListGroupingPageViewModel ();

            popupLayout = new SfPopupLayout ();
            popupLayout.PopupView = new PopupView {
                ShowCloseButton = false,
                AnimationMode = AnimationMode.Fade,
                AutoSizeMode = AutoSizeMode.Width,
                AppearanceMode = AppearanceMode.TwoButton,
                HeaderTemplate = CreatePopupHeaderTemplate (),
                ContentTemplate = CreatePopupContentTemplate (),
                FooterTemplate = CreatePopupFooterTemplate ()
            };

            mainContentView = new Grid { BackgroundColor = Color.White };
            mainContentView.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
            // The middle row takes all remaining height so the tab view fills the space between
            // header and banner.
            mainContentView.RowDefinitions.Add (new RowDefinition ());
            mainContentView.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

            var headerGrid = new Grid {
                RowSpacing = 0,
                ColumnSpacing = 1,
                Padding = new Thickness (0),
                BackgroundColor = Color.FromHex ("#FAD32B")
            };
            headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (40) });
            headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (5) });

            lblpagetitle = new Label {
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                TextColor = Color.Black,
                Margin = new Thickness (20, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn (lblpagetitle, 0);
            headerGrid.Children.Add (lblpagetitle);

            var dateGrid = new Grid ();
            Grid.SetColumn (dateGrid, 1);
            dateGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
            dateGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

            lbldateSelectedshower = new Label {
                FontSize = 14,
                TextColor = Color.White,
                Margin = new Thickness (0, 5, 0, 0),
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "12"
            };
            Grid.SetColumn (lbldateSelectedshower, 0);
            dateGrid.Children.Add (lbldateSelectedshower);

            imgdateselector = new Image {
                Source = "calendar_gray.png",
                HeightRequest = 40,
                WidthRequest = 40,
                Margin = new Thickness (5),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn (imgdateselector, 0);
            var dateSelectionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            dateSelectionTap.Tapped += OnImageDateSelectionClick;
            imgdateselector.GestureRecognizers.Add (dateSelectionTap);
            dateGrid.Children.Add (imgdateselector);

            // The picker stays hidden; the calendar image focuses it to open the native date
            // dialog, and its DateSelected event drives reloading.
            date_picker = new MyDatePicker {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn (date_picker, 0);
            date_picker.DateSelected += Date_picker_DateSelected;
            dateGrid.Children.Add (date_picker);

            headerGrid.Children.Add (dateGrid);
            mainContentView.Children.Add (headerGrid);

            sf_tabview = new SfTabView {
                BackgroundColor = Color.FromHex ("#D3DCE3"),
                VisibleHeaderCount = 2,
                VerticalOptions = LayoutOptions.FillAndExpand,
                EnableSwiping = false
            };
            Grid.SetRow (sf_tabview, 1);
            sf_tabview.SelectionChanged += Handle_SelectionChangedTabItem;
            sf_tabview.DisplayMode = TabDisplayMode.Text;
            sf_tabview.SelectionIndicatorSettings = new SelectionIndicatorSettings {
                Color = Color.FromHex ("#FAD32B"),
                Position = SelectionIndicatorPosition.Fill,
                StrokeThickness = 10
            };

            tabview_one = new SfTabItem {
                StyleId = "1",
                Title = (string)new TranslateExtension { Text = "all_games" }.ProvideValue (null),
                TitleFontAttributes = FontAttributes.Bold
            };
            listView = new SfListView {
                ItemSize = 80,
                AllowGroupExpandCollapse = true,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                AutoFitMode = AutoFitMode.Height,
                ItemSpacing = new Thickness (2)
            };
            listView.SetBinding (SfListView.ItemsSourceProperty, "Games");
            var gamesDataSource = new Syncfusion.DataSource.DataSource ();
            // Grouping is two-level, country then competition name; each list has its own
            // DataSource so the two tabs group independently.
            gamesDataSource.GroupDescriptors.Add (new Syncfusion.DataSource.GroupDescriptor { PropertyName = "Country" });
            gamesDataSource.GroupDescriptors.Add (new Syncfusion.DataSource.GroupDescriptor { PropertyName = "Cupname" });
            listView.DataSource = gamesDataSource;
            listView.GroupHeaderTemplate = new DataTemplate (new GroupHeaderTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            listView.ItemTemplate = new DataTemplate (new GameRowTemplate ().LoadDataTemplate);
            tabview_one.Content = new StackLayout {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Children = { listView }
            };
            sf_tabview.Items.Add (tabview_one);

            sftabview_livegames = new SfTabItem {
                Title = (string)new TranslateExtension { Text = "live_games" }.ProvideValue (null),
                TitleFontAttributes = FontAttributes.Bold
            };
            listView_live = new SfListView {
                ItemSize = 80,
                AllowGroupExpandCollapse = true,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                AutoFitMode = AutoFitMode.Height,
                ItemSpacing = new Thickness (2)
            };
            listView_live.SetBinding (SfListView.ItemsSourceProperty, "GamesLive");
            var liveGamesDataSource = new Syncfusion.DataSource.DataSource ();
            liveGamesDataSource.GroupDescriptors.Add (new Syncfusion.DataSource.GroupDescriptor { PropertyName = "Country" });
            liveGamesDataSource.GroupDescriptors.Add (new Syncfusion.DataSource.GroupDescriptor { PropertyName = "Cupname" });
            listView_live.DataSource = liveGamesDataSource;
            listView_live.GroupHeaderTemplate = new DataTemplate (new GroupHeaderTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            listView_live.ItemTemplate = new DataTemplate (new LiveGameRowTemplate ().LoadDataTemplate);
            sftabview_livegames.Content = new StackLayout {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Children = { listView_live }
            };
            sf_tabview.Items.Add (sftabview_livegames);

            mainContentView.Children.Add (sf_tabview);

            // 320 by 50 is the standard banner size, placed in the auto-height bottom row.
            admbView = new AdMobView {
                WidthRequest = 320,
                HeightRequest = 50
            };
            Grid.SetRow (admbView, 2);
            mainContentView.Children.Add (admbView);

            popupLayout.Content = mainContentView;
            Content = popupLayout;
        }
    }
}
