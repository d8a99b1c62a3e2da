using System;
using System.Collections.Generic;
using Syncfusion.ListView.XForms;
using System.Threading.Tasks;
using TalvaLor.Model;
using CarouselView.FormsPlugin.Abstractions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using TalvaLor.Model.DBModel;
using Acr.UserDialogs;
using TalvaLor.CustomRenderers;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPageView : ContentView
    {
        public List<string> list_menu = new List<string>();
        public GameListGroupingPageViewModel gameListGroupingPageViewModel_ = null;
        public DateTime date_selected = new DateTime();
        public string sportType_ = "Football";
        public int autometion_delete = 0;
        public AppSettings _appsetting;
        public DatabaseManager _sqlmanager;
        public bool _first_click_checker_for_MinimumVersion;
        public bool _first_loadingTodayLiveGames;
        public DateTime _TodayLiveGamesDate;
        public DateTime _LiveGamesLastLoadedTime;
        public GameListGroupingPageView()
        {
            try
            {
                InitializeComponent();
                _first_loadingTodayLiveGames = false;
                _TodayLiveGamesDate = DateTime.Today;
                _LiveGamesLastLoadedTime = DateTime.Now;
                _first_click_checker_for_MinimumVersion = false;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
            autometion_delete++;
            sportType_ = "Football";
            date_selected = new DateTime();
            date_picker.Date = DateTime.Today;
            gameListGroupingPageViewModel_ = new GameListGroupingPageViewModel();

            Date_picker_DateSelected(date_picker, null);

            date_picker.MinimumDate = DateTime.Today.AddDays(-1);
            listView.SelectionBackgroundColor = Color.White;
            listView.SelectionChanged += listView_SelectionChanged;

            listView_live.SelectionBackgroundColor = Color.White;
            listView_live.SelectionChanged += listView_SelectionChanged;
            lblpagetitle.Text = CustomTranslations.translateMenuItems(sportType_);
            _sqlmanager = new DatabaseManager();
            _appsetting = _sqlmanager.getAppSettings();

            if (Device.RuntimePlatform == "iOS")
            {
                admbView.AdUnitId = Constants.GetAdmobiOSBannerid();
            }
            else if (Device.RuntimePlatform == "Android")
            {
                admbView.AdUnitId = Constants.GetAdmobAndroidBannerid();
            }


            date_picker.DateSelected += (object o2, Xamarin.Forms.DateChangedEventArgs e2) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    date_picker.BackgroundColor = Color.Yellow;
                    date_picker.TextColor = Color.Blue;
                });
            };

            Device.BeginInvokeOnMainThread(() =>
            {
                date_picker.BackgroundColor = Color.Cyan;
            });
        }



        private void listView_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            var listview = sender as Syncfusion.ListView.XForms.SfListView;
            if (listview.SelectedItem != null)
            {
                var selected = listview.SelectedItem as GameListGame;
                try
                {
                    GameDetailsPage gamedetailspage = new GameDetailsPage("Football", selected.Gameid.ToString(), false, _sqlmanager);
                    NavigationPage.SetHasBackButton(gamedetailspage, true);
                    NavigationPage.SetHasNavigationBar(gamedetailspage, true);
                    Navigation.PushAsync(gamedetailspage);
                    listview.SelectedItem = null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }


        public void setGameDetailsInfos(string sport, string gmmid, bool comingfromPushNotification, DatabaseManager sqlmanager)
        {
        }
        private void Btnpopoutdownload_Clicked(object sender, EventArgs e)
        {
            _appsetting.rated = 1;
            _sqlmanager.updateAppSettings(_appsetting);
            if (Device.RuntimePlatform == Device.Android)
            {

                Device.OpenUri(new Uri(Device.OnPlatform<string>("", Constants.getPlayStoreUrl(), "")));
            }
        }
        private void OnImageDateSelectionClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                UserDialogs.Instance.DatePrompt(new DatePromptConfig
                {
                    SelectedDate = date_selected,
                    MinimumDate = DateTime.Today.AddDays(-2),
                    OnAction = result => Date_picker_DateSelectedDialogueAsync(result),
                    IsCancellable = true
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private async void Handle_SelectionChangedTabItem(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            var index = e.Index;
            if (_TodayLiveGamesDate != DateTime.Today || (index == 1 && _first_loadingTodayLiveGames == false))
            {
                _LiveGamesLastLoadedTime = DateTime.Now;
                _TodayLiveGamesDate = DateTime.Today;
                _first_loadingTodayLiveGames = true;
                string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                Device.BeginInvokeOnMainThread(async () => {
                    await CallTOFireBOnlyLiveGames(sportType_, str_date);
                });
            }
            else if ((DateTime.Now).Day != _LiveGamesLastLoadedTime.Day)
            {
                _LiveGamesLastLoadedTime = DateTime.Now;
                _TodayLiveGamesDate = DateTime.Today;
                string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                string datetouse = date_selected.ToString("yyyy-MM-dd");
                Device.BeginInvokeOnMainThread(async () => {
                    gameListGroupingPageViewModel_.Games.Clear();
                    await CallTOFireB(sportType_, datetouse);
                    await CallTOFireBOnlyLiveGames(sportType_, str_date);
                });

            }
        }
        private void Date_picker_DateSelectedDialogueAsync(DatePromptResult result)
        {
            if (result.Ok && date_selected != result.SelectedDate)
            {
                date_selected = result.SelectedDate;
                lbldateSelectedshower.Text = date_selected.Day.ToString();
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
                lbldateSelectedshower.Text = date_selected.Day.ToString();
                string datetouse = date_selected.ToString("yyyy-MM-dd");
                gameListGroupingPageViewModel_.Games.Clear();
                startonDateChangeEvent(datetouse);
            }

            if (_first_loadingTodayLiveGames == false)
            {
                _first_loadingTodayLiveGames = true;
                string str_date = DateTime.Today.ToString("yyyy-MM-dd");
                Device.BeginInvokeOnMainThread(async () => {
                    await CallTOFireBOnlyLiveGames(sportType_, str_date);
                });

            }
        }

        public void startonDateChangeEvent(String datetouse)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                sf_tabview.SelectedIndex = 0;
                await CallTOFireB(sportType_, datetouse);
            });


        }
        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.XForms.PopupLayout.SfPopupLayout popupLayout;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Xamarin.Forms.Grid mainContentView;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Xamarin.Forms.Label lblpagetitle;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Xamarin.Forms.Label lbldateSelectedshower;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Xamarin.Forms.Image imgdateselector;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private TalvaLor.CustomRenderers.MyDatePicker date_picker;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.XForms.TabView.SfTabView sf_tabview;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.XForms.TabView.SfTabItem tabview_one;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.ListView.XForms.SfListView listView;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.XForms.TabView.SfTabItem sftabview_livegames;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Syncfusion.ListView.XForms.SfListView listView_live;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private AdMobView admbView;

        public async Task CallTOFireB(String sportType_, string str_date)
        {
            await makeCalltoFirebase(str_date);
        }
        public async Task CallTOFireBOnlyLiveGames(String sportType_, string str_date)
        {
            await makeCalltoFirebaseOlnyLiveGame(str_date);
            ListenchangesFromFirebaseOnlyLiveGames(sportType_, str_date);
        }

        public async Task<bool> makeCalltoFirebase(string str_date)
        {
            UserDialogs.Instance.ShowLoading();
            bool not_empty = false;
            try
            {
                not_empty = await gameListGroupingPageViewModel_.getGamesFromFirebase(str_date, sportType_);
                if (not_empty)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listView.ItemsSource = gameListGroupingPageViewModel_.Games;
                        var groups = listView.DataSource.Groups;
                        for (int i = 1; i < groups.Count; i++)
                        {
                            if (groups[i] != null)
                            {
                                groups[i].Collapse();
                            }
                        }
                    });
                }
                return not_empty;

            }
            catch (Exception)
            {
                return not_empty;
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        public async Task<bool> makeCalltoFirebaseOlnyLiveGame(string str_date)
        {
            bool not_empty = false;
            try
            {
                not_empty = await gameListGroupingPageViewModel_.getOnlyLiveGamesFromFirebase(str_date, sportType_);
                if (not_empty)
                {

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listView_live.ItemsSource = gameListGroupingPageViewModel_.GamesLive;
                        var groups = listView_live.DataSource.Groups;
                    });
                }
                return not_empty;

            }
            catch (Exception)
            {
                return not_empty;
            }
        }

        public void ListenchangesFromFirebaseOnlyLiveGames(String sporttype, string str_date)
        {
            gameListGroupingPageViewModel_.ListenChangesFromFirebaseOnlyLiveGamesINHERE(sporttype, str_date);
        }

    }
}
