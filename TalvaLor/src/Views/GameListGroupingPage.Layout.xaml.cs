/*
 * Builds the games page in code: it registers the header converters as page resources, makes a new
 * GameListGroupingPageViewModel the binding context, and nests the popup layout around the
 * navigation drawer, whose content grid stacks the header, the two-tab view and the ad banner.
 * Each tab holds a grouped SfListView from CreateGamesListView, bound by path to the view model.
 * The fields keep the built controls so the handlers wired here (hamburger, calendar tap, date
 * choice, tab change, menu selection) can reach them.
 */
using System;
using System.Reactive.Linq;
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using Syncfusion.DataSource.Extensions;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TabView;
using Plugin.InAppBilling;
using Toasts.Forms.Plugin;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
	public partial class GameListGroupingPage : BackbuttonContentPage
	{
		/// <summary>
		/// The header, the tab selection indicator and the drawer all use this colour, so changing
		/// it here recolours all three.
		/// </summary>
		private static readonly Color AccentColor = Color.FromHex("#FAD32B");

		private SfPopupLayout popupLayout;
		private SfNavigationDrawer navigationDrawer;
		private Grid mainContentView;
		private ImageButton hamburgerButton;
		private Label lblpagetitle;
		private Image imgdateselector;
		/// <summary>
		/// Starts hidden and shares the header column with the calendar icon.
		/// </summary>
		private DatePicker date_picker;
		private SfTabView sf_tabview;
		private SfTabItem tabview_one;
		private SfListView listView;
		private SfTabItem sftabview_livegames;
		private SfListView listView_live;
		private AdMobView admbView;
		private Xamarin.Forms.ListView listView_menu;
		private Label lbl_appversion;

		/// <summary>
		/// Builds the page in code; the popup layout wraps the drawer, which wraps the header, tabs
		/// and ad rows.
		/// </summary>
		private void InitializeComponent()
		{
			Resources = new ResourceDictionary
			{
				{ "BoolToImageConverter", new BoolToImageConverter() },
				{ "GroupHeaderConverter", new GroupHeaderConverter() },
				{ "StackCupCountryHeightConverter", new StackCupCountryHeightConverter() },
				{ "CountryImageConverter", new CountryImageConverter() }
			};

			SetValue(BackbuttonContentPage.EnableBackButtonOverrideProperty, false);
			NavigationPage.SetHasNavigationBar(this, false);
			Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 20, 0, 0) : default(Thickness);
			BindingContext = new GameListGroupingPageViewModel();

			// Popup
			popupLayout = new SfPopupLayout();
			var popupView = new PopupView
			{
				ShowCloseButton = false,
				AnimationMode = Syncfusion.XForms.PopupLayout.AnimationMode.Fade,
				AutoSizeMode = Syncfusion.XForms.PopupLayout.AutoSizeMode.Height,
				AppearanceMode = Syncfusion.XForms.PopupLayout.AppearanceMode.TwoButton,
				HeaderTemplate = new DataTemplate(LoadPopupHeaderTemplate),
				ContentTemplate = new DataTemplate(LoadPopupContentTemplate),
				FooterTemplate = new DataTemplate(LoadPopupFooterTemplate)
			};
			popupLayout.PopupView = popupView;

			// Navigation drawer
			navigationDrawer = new SfNavigationDrawer
			{
				DrawerWidth = 200f,
				DrawerHeaderHeight = 160f
			};

			// Main content
			mainContentView = new Grid { BackgroundColor = Color.White };
			mainContentView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainContentView.RowDefinitions.Add(new RowDefinition());
			mainContentView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var headerGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 1,
				Padding = new Thickness(0),
				BackgroundColor = AccentColor
			};
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });

			hamburgerButton = new ImageButton
			{
				HeightRequest = 30,
				WidthRequest = 30,
				Source = "hamburgericon.png",
				BackgroundColor = AccentColor,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			hamburgerButton.Clicked += hamburgerButton_Clicked;
			headerGrid.Children.Add(hamburgerButton);

			lblpagetitle = new Label
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = 15,
				TextColor = Color.Black,
				Margin = new Thickness(10, 0, 0, 0),
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(lblpagetitle, 1);
			headerGrid.Children.Add(lblpagetitle);

			imgdateselector = new Image
			{
				Source = "icon_calendar_normal.png",
				HeightRequest = 40,
				WidthRequest = 40,
				Margin = new Thickness(5),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetColumn(imgdateselector, 2);
			var dateSelectorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			dateSelectorTap.Tapped += OnImageDateSelectionClick;
			imgdateselector.GestureRecognizers.Add(dateSelectorTap);
			headerGrid.Children.Add(imgdateselector);

			date_picker = new DatePicker
			{
				IsVisible = false,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(date_picker, 2);
			date_picker.DateSelected += Date_picker_DateSelected;
			headerGrid.Children.Add(date_picker);

			mainContentView.Children.Add(headerGrid);

			// Tabs
			sf_tabview = new SfTabView
			{
				BackgroundColor = Color.White,
				VisibleHeaderCount = 2,
				VerticalOptions = LayoutOptions.FillAndExpand,
				EnableSwiping = false,
				DisplayMode = TabDisplayMode.Text,
				SelectionIndicatorSettings = new SelectionIndicatorSettings
				{
					Color = AccentColor,
					Position = SelectionIndicatorPosition.Fill,
					StrokeThickness = 10
				}
			};
			Grid.SetRow(sf_tabview, 1);
			sf_tabview.SelectionChanged += Handle_SelectionChangedTabItem;

			// All games tab
			tabview_one = new SfTabItem
			{
				StyleId = "1",
				Title = (string)new TranslateExtension { Text = "all_games" }.ProvideValue(null),
				TitleFontAttributes = FontAttributes.Bold
			};
			var allGamesStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.White
			};
			listView = CreateGamesListView("Games", LoadDataTemplate, new GameItemTemplate().LoadDataTemplate);
			allGamesStack.Children.Add(listView);
			tabview_one.Content = allGamesStack;
			sf_tabview.Items.Add(tabview_one);

			// Live games tab
			sftabview_livegames = new SfTabItem
			{
				Title = (string)new TranslateExtension { Text = "live_games" }.ProvideValue(null),
				TitleFontAttributes = FontAttributes.Bold
			};
			var liveGamesStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.White
			};
			listView_live = CreateGamesListView("GamesLive", LoadDataTemplate, new LiveGameRowTemplate().LoadDataTemplate);
			liveGamesStack.Children.Add(listView_live);
			sftabview_livegames.Content = liveGamesStack;
			sf_tabview.Items.Add(sftabview_livegames);

			mainContentView.Children.Add(sf_tabview);

			// Ad banner
			admbView = new AdMobView
			{
				WidthRequest = 320,
				HeightRequest = 50
			};
			Grid.SetRow(admbView, 2);
			mainContentView.Children.Add(admbView);

			navigationDrawer.ContentView = mainContentView;

			// Drawer header
			var drawerHeader = new Grid { BackgroundColor = AccentColor };
			drawerHeader.RowDefinitions.Add(new RowDefinition { Height = new GridLength(120) });
			drawerHeader.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

			var drawerLogo = new Image
			{
				Source = "navigation_drawer_header_logo.png",
				HeightRequest = 110,
				BackgroundColor = Color.FromHex("#1AA1D6"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			drawerHeader.Children.Add(drawerLogo);

			var drawerTitle = new Label
			{
				Text = "TalvaLor",
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				FontSize = 20,
				TextColor = Color.White
			};
			Grid.SetRow(drawerTitle, 1);
			drawerHeader.Children.Add(drawerTitle);

			navigationDrawer.DrawerHeaderView = drawerHeader;

			// Drawer content
			var drawerContent = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				BackgroundColor = AccentColor
			};

			listView_menu = new Xamarin.Forms.ListView
			{
				BackgroundColor = AccentColor,
				HasUnevenRows = true,
				Margin = new Thickness(0, 40, 0, 0),
				ItemTemplate = new DataTemplate(CreateTextRowCell)
			};
			listView_menu.ItemSelected += listView_menu_ItemSelected;
			drawerContent.Children.Add(listView_menu);

			lbl_appversion = new Label
			{
				FontSize = 5,
				Margin = new Thickness(0, 0, 10, 0),
				HorizontalOptions = LayoutOptions.End
			};
			drawerContent.Children.Add(lbl_appversion);

			navigationDrawer.DrawerContentView = drawerContent;

			popupLayout.Content = navigationDrawer;
			Content = popupLayout;
		}

		/// <summary>
		/// Builds one grouped games list; the all-games and live tabs differ only in the bound
		/// collection path and the two template factories.
		/// </summary>
		private SfListView CreateGamesListView(string itemsPath, Func<object> groupHeaderTemplate, Func<object> itemTemplate)
		{
			var gamesList = new SfListView
			{
				ItemSize = 80,
				AllowGroupExpandCollapse = true,
				SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
				AutoFitMode = AutoFitMode.Height,
				ItemSpacing = new Thickness(2)
			};
			// The items path is resolved against the page's binding context, so it must name a
			// collection property on the view model.
			gamesList.SetBinding(SfListView.ItemsSourceProperty, new Binding(itemsPath));

			// Grouping is nested in descriptor order: first by Country, then by Cupname within
			// each country, so swapping these two lines swaps the outer and inner headers.
			var dataSource = new Syncfusion.DataSource.DataSource();
			dataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = "Country" });
			dataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = "Cupname" });
			gamesList.SetValue(SfListView.DataSourceProperty, dataSource);

			// Each DataTemplate calls its factory for every header or row it realises, so each one
			// gets its own view tree. Both lists share the page's header factory but get separate
			// item template objects.
			gamesList.GroupHeaderTemplate = new DataTemplate(groupHeaderTemplate);
			gamesList.ItemTemplate = new DataTemplate(itemTemplate);
			return gamesList;
		}
	}
}
