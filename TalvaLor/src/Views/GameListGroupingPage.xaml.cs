/*
 * Shows one day's football games in a grouped list and today's live games in a second tab, both
 * loaded from Firebase through GameListGroupingPageViewModel. A date can come from the date picker
 * or from a dialog prompt. Both paths update date_selected, clear the view model's Games and call
 * startonDateChangeEvent, which selects the first tab and reloads. Live games load once during
 * construction, then again from the tab handler when the calendar day changes or when more than 30
 * minutes have passed. Tapping a game in either list opens its details page, and a side drawer
 * menu pushes the other pages.
 */
using System;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using fb = Firebase.Database;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Linq;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using TalvaLor.ViewModels;
using Toasts.Forms.Plugin.Abstractions;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPage : BackbuttonContentPage
    {
        /// <summary>
        /// Drawer labels, in the order whose positions listView_menu_ItemSelected maps to pages;
        /// index 0 is the current page.
        /// </summary>
        public List<string> list_menu = new List<string>();
        public GameListGroupingPageViewModel gameListGroupingPageViewModel_;
        /// <summary>
        /// Date whose games are shown. It starts as DateTime.MinValue, so the constructor's first
        /// Date_picker_DateSelected call always sees a change and loads today.
        /// </summary>
        public DateTime date_selected;
        public string sportType_;
        public int autometion_delete;
        public AppSettings _appsetting;
        public DatabaseManager _sqlmanager;
        public bool _first_click_checker_for_MinimumVersion;

        /// <summary>
        /// Live-list bookkeeping: whether the first live load has run, the day it was for, and when
        /// it last ran. The tab handler compares these to decide whether to reload.
        /// </summary>
        public bool _first_loadingTodayLiveGames;
        public DateTime _TodayLiveGamesDate;
        public DateTime _LiveGamesLastLoadedTime;


        public GameListGroupingPage()
        {

            try
            {
                InitializeComponent();
                _first_loadingTodayLiveGames = false;
                _TodayLiveGamesDate = DateTime.Today;
                _LiveGamesLastLoadedTime = DateTime.Now;
                list_menu.Add(CustomTranslations.translateMenuItems("Live score"));
                list_menu.Add(CustomTranslations.translateMenuItems("News"));
                list_menu.Add(CustomTranslations.translateMenuItems("My Teams Wizard"));
                list_menu.Add(CustomTranslations.translateMenuItems("My Channels Wizard"));
                list_menu.Add(CustomTranslations.translateMenuItems("Settings"));
                list_menu.Add(CustomTranslations.translateMenuItems("About Us"));
                listView_menu.ItemsSource = list_menu;

                lbl_appversion.Text = Constants.GetAppVersion().ToString();
                _first_click_checker_for_MinimumVersion = false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }

            autometion_delete = autometion_delete + 1;
            sportType_ = "Football";
            date_selected = new DateTime();
            // The picker must hold today and the view model must exist before the handler runs,
            // because the handler reads the picker and clears the view model's Games.
            date_picker.Date = DateTime.Today;
            gameListGroupingPageViewModel_ = new GameListGroupingPageViewModel();
            // Invoked directly to do the initial load of today's games and the first live-games
            // load, since setting the picker alone is not relied on to raise the event here.
            Date_picker_DateSelected(date_picker, null);
            // The picker allows yesterday at the earliest, while the dialog in
            // OnImageDateSelectionClick allows two days back.
            date_picker.MinimumDate = DateTime.Today.AddDays(-1);



            listView.SelectionBackgroundColor = Color.White;
            listView.SelectionChanged += listView_SelectionChanged;
            listView_live.SelectionBackgroundColor = Color.White;
            listView_live.SelectionChanged += listView_SelectionChanged;
            lblpagetitle.Text = CustomTranslations.translateMenuItems(sportType_);


            _sqlmanager = new DatabaseManager();
            _appsetting = _sqlmanager.getAppSettings();




            // The ad unit is set only for iOS and Android; on any other platform it is left
            // unassigned.
            if (Device.RuntimePlatform == "iOS")
            {
                admbView.AdUnitId = Constants.GetAdmobiOSBannerid();
            }
            else if (Device.RuntimePlatform == "Android")
            {
                admbView.AdUnitId = Constants.GetAdmobAndroidBannerid();
            }


        }


        void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            this.navigationDrawer.ToggleDrawer();
        }

        void listView_menu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The index follows list_menu. Index 0 leaves _menupage null and the guard below skips
            // navigation, so choosing the current page or restoring the selection at the end only
            // closes the drawer.
            int selectedIndex = e.SelectedItemIndex;
            Xamarin.Forms.Page _menupage = null;
            switch (selectedIndex)
            {
                case 1:
                    _menupage = new News();
                    break;
                case 2:
                    _menupage = new MyTeams(_sqlmanager, _appsetting);
                    break;
                case 3:
                    _menupage = new MyCountriesForTV(_sqlmanager);
                    break;
                case 4:
                    _menupage = new Settings(_appsetting, _sqlmanager);
                    break;
                case 5:
                    _menupage = new AboutUs();
                    break;

            }
            try
            {
                if (selectedIndex != 0)
                {
                    NavigationPage.SetHasBackButton(_menupage, true);
                    NavigationPage.SetHasNavigationBar(_menupage, true);
                    Navigation.PushAsync(_menupage);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            this.navigationDrawer.IsOpen = false;
            // Resets the highlight to the first entry so that a later tap on any other entry is a
            // fresh selection.
            listView_menu.SelectedItem = list_menu[0];
        }

        void listView_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {

            bool _first = this._first_click_checker_for_MinimumVersion;

            var listView_2 = sender as SfListView;

            // Clearing SelectedItem at the end can raise this handler again with no selection, so
            // null is ignored. Clearing it also lets the same game be tapped twice. The same
            // handler serves both the day list and the live list.
            if (listView_2.SelectedItem != null)
            {
                GameListGame g_d = listView_2.SelectedItem as GameListGame;
                try
                {
                    // The sport is passed as the fixed "Football" string and the game id as text.
                    GameDetailsPage gamedetailspage = new GameDetailsPage("Football", g_d.Gameid.ToString(), false, _sqlmanager);
                    NavigationPage.SetHasBackButton(gamedetailspage, true);
                    NavigationPage.SetHasNavigationBar(gamedetailspage, true);
                    Navigation.PushAsync(gamedetailspage);
                    listView_2.SelectedItem = null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void Btnpopoutdownload_Clicked(object sender, EventArgs e)
        {
            // The rated flag is stored before the store is opened, and this happens on every
            // platform, though only Android opens a link.
            _appsetting.rated = 1;
            _sqlmanager.updateAppSettings(_appsetting);

            if (Device.RuntimePlatform == "Android")
            {
                // Device.OnPlatform takes (iOS, Android, WinPhone) values, so on Android this
                // resolves to the Play Store URL.
                Device.OpenUri(new Uri(Device.OnPlatform("", Constants.getPlayStoreUrl(), "")));
            }
        }

        private void OnImageDateSelectionClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;


                UserDialogs.Instance.DatePrompt(new DatePromptConfig
                {
                    SelectedDate = date_selected,
                    MinimumDate = DateTime.Today.AddDays(-2),
                    OnAction = result =>
                    {
                        // Cancelling still calls back, but with Ok false, which the handler
                        // ignores.
                        Date_picker_DateSelectedDialogueAsync(result);
                    },
                    IsCancellable = true
                });

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        async void Handle_SelectionChangedTabItem(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int index = e.Index;

            // Reloads live games when the stored day is not today, or when the live tab (index 1)
            // opens before any live load has run. Opening the live tab never reloads the day list.
            if (_TodayLiveGamesDate != DateTime.Today || (index == 1 && _first_loadingTodayLiveGames == false))
            {
                this._LiveGamesLastLoadedTime = DateTime.Now;
                this._TodayLiveGamesDate = DateTime.Today;
                _first_loadingTodayLiveGames = true;

                string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await CallTOFireBOnlyLiveGames(sportType_, str_date);
                });
            }
            else
            {
                // Otherwise both lists are reloaded only after more than 30 minutes have passed.
                // For example, last load 10:00, tab change 10:31 gives 31 and reloads. A change at
                // 10:30 gives exactly 30, which does not exceed the limit, so nothing reloads.
                double totaltimepassed = (DateTime.Now - this._LiveGamesLastLoadedTime).TotalMinutes;
                if (totaltimepassed > 30)
                {
                    this._LiveGamesLastLoadedTime = DateTime.Now;
                    this._TodayLiveGamesDate = DateTime.Today;

                    string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string date_selected_str = this.date_selected.ToString("yyyy-MM-dd");
                        // The day list is reloaded for the selected date, while the live list is
                        // always for today.
                        gameListGroupingPageViewModel_.Games.Clear();
                        await CallTOFireB(sportType_, date_selected_str);

                        await CallTOFireBOnlyLiveGames(sportType_, str_date);
                    });
                }

            }



        }
        private void Date_picker_DateSelectedDialogueAsync(DatePromptResult result)
        {

            // Ignores a cancelled dialog and a re-pick of the date already shown, so no needless
            // reload happens.
            if (result.Ok && this.date_selected != result.SelectedDate)
            {

                date_selected = result.SelectedDate;
                string datetouse = date_selected.ToString("yyyy-MM-dd");
                gameListGroupingPageViewModel_.Games.Clear();
                startonDateChangeEvent(datetouse);
            }

        }
        private void Date_picker_DateSelected(object sender, DateChangedEventArgs e)
        {
            if (date_selected != date_picker.Date)
            {
                date_selected = date_picker.Date;
                string datetouse = date_selected.ToString("yyyy-MM-dd");
                gameListGroupingPageViewModel_.Games.Clear();
                startonDateChangeEvent(datetouse);
            }

            // Runs only once per page instance. The first call comes from the constructor, which
            // is how live games load on first display.
            if (_first_loadingTodayLiveGames == false)
            {
                _first_loadingTodayLiveGames = true;
                string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await CallTOFireBOnlyLiveGames(sportType_, str_date);
                });
            }
        }



        public void startonDateChangeEvent(string datetouse)
        {

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Returns to the day-list tab so the freshly loaded date is what the user sees.
                this.sf_tabview.SelectedIndex = 0;
                await CallTOFireB(sportType_, datetouse);

            });
        }

        async Task CallTOFireB(string sportType_, string str_date)
        {
            await makeCalltoFirebase(str_date);
        }
        async Task CallTOFireBOnlyLiveGames(string sportType_, string str_date)
        {
            await makeCalltoFirebaseOlnyLiveGame(str_date);
            // Subscribes to live updates through the view model only after the initial fetch
            // completes. Each call subscribes again for the given date.
            ListenchangesFromFirebaseOnlyLiveGames(sportType_, str_date);
        }
        public async Task<bool> makeCalltoFirebase(string str_date)
        {
            // The loading overlay is hidden in finally, so it closes even if the fetch throws.
            // Exceptions are swallowed and the method then returns false.
            UserDialogs.Instance.ShowLoading(null, null);
            bool not_empty = false;
            try
            {
                not_empty = await gameListGroupingPageViewModel_.getGamesFromFirebase(str_date, sportType_);

                // ItemsSource is rebound only when the view model reports games. On an empty
                // result the list keeps its current source, which for the day list was cleared
                // beforehand.
                if (not_empty == true)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listView.ItemsSource = gameListGroupingPageViewModel_.Games;
                        Syncfusion.DataSource.GroupList groupList = this.listView.DataSource.Groups;
                        // Starting at 1 keeps the first group expanded and collapses every later
                        // one. With groups A, B and C, only A stays open.
                        for (int i = 1; i < groupList.Count; i++)
                        {
                            if (groupList[i] != null)
                            {
                                groupList[i].Collapse();
                            }
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
            return not_empty;
        }
        public async Task<bool> makeCalltoFirebaseOlnyLiveGame(string str_date)
        {
            UserDialogs.Instance.ShowLoading(null, null);
            bool not_empty = false;
            try
            {
                not_empty = await gameListGroupingPageViewModel_.getOnlyLiveGamesFromFirebase(str_date, sportType_);

                if (not_empty == true)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Unlike the day list, live groups are left in their default expansion
                        // state.
                        listView_live.ItemsSource = gameListGroupingPageViewModel_.GamesLive;
                        Syncfusion.DataSource.GroupList groupList = this.listView_live.DataSource.Groups;
                    });
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
            return not_empty;
        }
        public void ListenchangesFromFirebaseOnlyLiveGames(string sporttype, string str_date)
        {
            // Subscription and change handling are done entirely inside the view model for this
            // sport and date.
            gameListGroupingPageViewModel_.ListenChangesFromFirebaseOnlyLiveGamesINHERE(sporttype, str_date);
        }
    }
}
