/*
 * Shows one game's details page: score, countdown, team form and last games, TV listings,
 * timeline, news, line-ups, ranking and a social feed. The constructor and the refresh button
 * reset the page state and call StartProcessWork. StartProcessWork fetches the game, builds the
 * Info tab data and binds the header. The other tabs load lazily: Handle_SelectionChangedTabItem
 * maps the selected index to a tab name, and a per-tab "opened" flag makes each tab fetch only
 * once until the next refresh. Work resumes off the UI thread after ConfigureAwait(false), so
 * every control update is marshalled through Device.BeginInvokeOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using TalvaLor.Database;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.GameDetailsModel;
using TalvaLor.Services;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        /// <summary>
        /// Builds the page for one sport and game id. An empty sport or id falls back to defaults.
        /// When sqlmanager is null, the page creates its own DatabaseManager; otherwise the
        /// caller's instance is shared with any TeamPage opened from here.
        /// </summary>
        public GameDetailsPage(string sport, string gmmid, bool comingfromPushNotification, DatabaseManager sqlmanager)
        {
            // Errors in this first block are only alerted and logged, not rethrown, so
            // construction carries on with whatever was set before the failure.
            try
            {
                InitializeComponent();
                // The lists' item templates are the code pieces; nothing else hands them to the lists.
                listviewLastGamesTeam1.ItemTemplate = listviewLastGamesTeam2.ItemTemplate = new DataTemplate(new ResultRowTemplate().LoadDataTemplate);
                listviewhead2headgames.ItemTemplate = new DataTemplate(new GameResultCellTemplate().LoadDataTemplate);
                listviewTimeLine.ItemTemplate = new DataTemplate(LoadDataTemplate);
                listviewLastFormsTeam1.ItemTemplate = listviewLastFormsTeam2.ItemTemplate = CreateLastGameCharacterTemplate();
                listviewTVListingHD.ItemTemplate = ImageNameCellTemplate;
                listviewTVListingSD.ItemTemplate = FixedImageNameCellTemplate;
                listviewTVListingIP.ItemTemplate = SecondFixedImageNameCellTemplate;
                datagridranking.Columns.Add(new GridTemplateColumn { MappingName = "Position", CellTemplate = CreatePositionTemplate() });
                // The manual back image is only needed when the page is opened from a push
                // notification. Otherwise it is hidden and the first toolbar column collapses to
                // zero width, so the remaining columns take its space.
                if (!comingfromPushNotification)
                {
                    imgbackmanual.IsVisible = false;

                    gridnavToolbar.ColumnDefinitions[0].Width = 0; //set column
                }
                    _sqlmanager = sqlmanager;
                    if (_sqlmanager == null)
                    {
                        _sqlmanager = new DatabaseManager();
                    }
              
                
                _favoriteCountryCupNames = new List<FavoriteCountryCupNames>();

                _madeChangedatFavoriteLeague = false;
             }
            catch (Exception ex)
            {
             UserDialogs.Instance.Alert("error GMMMJU: " + ex.ToString()); Console.WriteLine("dfdfdf" + ex.ToString());
            }


            // Errors in this second block are alerted and rethrown, so a failure here aborts page
            // creation.
            try
            {
                _tabindexList = new List<string>();

                ((NavigationPage)Application.Current.MainPage).BarBackgroundColor = Color.FromHex("#FAD32B");

                // Only the empty string triggers the default, so "" becomes "Football" while any
                // other value is used as given.
                if (sport == "")
                {
                    sporttype = "Football";
                }
                else
                {
                    sporttype = sport;
                }

                if (gmmid == "")
                {
                    gameid = "62747";
                }
                else {
                    gameid = gmmid;
                }

                // A new timer object is created here; it is only wired up and started later by
                // TimerElapsed, and only if the countdown is positive.
                aTimer = new System.Timers.Timer();


                news_loaded_first_time = false;
                activesquad = false;
                activerankng = false;

                team1_last_wdl_chararacters = new List<LastGamesWDL>();
                team2_last_wdl_chararacters = new List<LastGamesWDL>();
                lastgamesteam1 = new List<LastGamesforTeam>();
                lastgamesteam2 = new List<LastGamesforTeam>();
                _timelineevents = new List<TimeLineEvents>();

                 client = new Firebase.Database.FirebaseClient("https://sportdb.firebaseio.example/");
               

                _gamedetails = new GameDetailsObject();
                _statisticsgame = new StatisticsGame();

                _ballpossesionteams = new System.Collections.ObjectModel.ObservableCollection<BallPossessionTeams>();


                // Lazy-load flags: each tab handler fetches its data once while its flag is false
                // and then sets it.
                timeline_opened = false;
                news_opened = false;
                social_opened = false;
                ranking_opened = false;
                linesup_opened = false;

                linesup_playerlist = false;

                html_source1 = new HtmlWebViewSource();


                // StartProcessWork is async void and is not awaited, so the constructor goes on to
                // set the ad ids while the game is still being fetched.
                StartProcessWork(true);

                
                //---------------------------------------------BannerAd View set id------------------------------------------------


                if (Device.RuntimePlatform == Device.iOS)
                {
                    // iOS uses one banner id for all four ad views. On Android the news banner
                    // uses a separate id getter from the other three.
                    admbViewinInfo.AdUnitId = Constants.GetAdmobiOSBannerid();
                    admbViewbottom.AdUnitId = Constants.GetAdmobiOSBannerid();
                    admbViewtimeline.AdUnitId= Constants.GetAdmobiOSBannerid();
                    admbViewinNews.AdUnitId= Constants.GetAdmobiOSBannerid();
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    admbViewinInfo.AdUnitId = Constants.GetAdmobAndroidBannerid();
                    admbViewbottom.AdUnitId = Constants.GetAdmobAndroidBannerid();
                    admbViewtimeline.AdUnitId= Constants.GetAdmobAndroidBannerid();
                    admbViewinNews.AdUnitId = Constants.GetAdmobAndroidBannerTVSocial1id();
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert("error GMKL5J9: " + ex.ToString()); throw ex;
            }



            // The custom back action returns to a fresh main menu (with no back button or
            // navigation bar) when the favourite league changed; otherwise it pops this page with
            // animation.
            if (EnableBackButtonOverride)
            {
                CustomBackButtonAction = async () =>
                {
                    if (_madeChangedatFavoriteLeague)
                    {
                        var home = new MainMenuPage();
                        NavigationPage.SetHasBackButton(home, false);
                        NavigationPage.SetHasNavigationBar(home, false);
                        await Navigation.PushAsync(home);
                    }
                    else
                    {
                        await Navigation.PopAsync(true);
                    }
                };
            }
        }

        /// <summary>
        /// Refresh repeats the constructor's state reset and reloads the game with atStart false.
        /// Tab activation and the countdown setup are skipped. Clearing the opened flags makes
        /// every lazily loaded tab fetch again the next time it is selected.
        /// </summary>
        public void onimgrefreshclick(object sender, EventArgs e)
        {
            try
            {
                aTimer = new System.Timers.Timer();

                news_loaded_first_time = false;
                activesquad = false;
                activerankng = false;

                team1_last_wdl_chararacters = new List<LastGamesWDL>();
                team2_last_wdl_chararacters = new List<LastGamesWDL>();
                lastgamesteam1 = new List<LastGamesforTeam>();
                lastgamesteam2 = new List<LastGamesforTeam>();
                _timelineevents = new List<TimeLineEvents>();

                client = new Firebase.Database.FirebaseClient("https://sportdb.firebaseio.example/");


                _gamedetails = new GameDetailsObject();
                _statisticsgame = new StatisticsGame();

                _ballpossesionteams = new System.Collections.ObjectModel.ObservableCollection<BallPossessionTeams>();


                timeline_opened = false;
                news_opened = false;
                social_opened = false;
                ranking_opened = false;
                linesup_opened = false;

                linesup_playerlist = false;

                html_source1 = new HtmlWebViewSource();


                StartProcessWork(false);


            }
            catch (Exception ex)
            {

                UserDialogs.Instance.Alert("error 4677FV2"); throw ex;
            }
        }

        /// <summary>
        /// Leaves the page by pushing a new main menu without back button or navigation bar,
        /// instead of popping.
        /// </summary>
        public void onimgbackbuttonclick(object sender, EventArgs e)
        {

            try
            {
                var home = new MainMenuPage();
                NavigationPage.SetHasBackButton(home, false);
                NavigationPage.SetHasNavigationBar(home, false);
                Navigation.PushAsync(home);
            }
            catch (Exception ex)
            {

                UserDialogs.Instance.Alert("error 46GGH2"); throw ex;
            }
        }

        /// <summary>
        /// Order matters: the game must be fetched first, because the team ids, tab activation,
        /// Info tab data, favourite icon and header bindings all read _gamedetails. Because of
        /// ConfigureAwait(false), the steps after the await may run off the UI thread.
        /// </summary>
        public async void StartProcessWork(bool atStart)
        {

            await GetGameDetailsFromFirebase(sporttype, gameid).ConfigureAwait(false);

            // The team ids are cached as strings for the News tab's per-team news requests.
            _team1id = _gamedetails.Team1id.ToString();
            _team2id = _gamedetails.Team2id.ToString();

            if (atStart)
            {


                // activateTabsForGame2 names only the tabs that stay, so a tab's index finds its name.
                _gamedetails = activateTabsForGame2(_gamedetails);

                //start timer for the request
                Device.StartTimer(TimeSpan.FromMilliseconds(2000), TimerElapsed);

            }

            // tabInfoPart fills lastgamesteam1/2 and the WDL lists before
            // setBindingContextsAtStart binds them. Reversing these calls would bind the empty
            // lists created during the reset.
            await tabInfoPart().ConfigureAwait(false);



            ImgAddToFavoriteCupVisibility();

            setBindingContextsAtStart(_gamedetails);

        }



        /// <summary>
        /// Builds the Info tab. It converts each team's last games into a result list plus a
        /// win/draw/loss character list. It then shows each of the HD, SD and IP TV listings that
        /// has entries and hides each one that is null or empty. If all three are missing, the
        /// whole TV section is hidden. For football it also loads a placeholder page into the
        /// social web view. The method always returns true.
        /// </summary>
        public async Task<bool> tabInfoPart()
        {

            //-------------lastgames---------------

            LastGamesForTeamInfo lastgamesinfo_team1 = ServiceGameDetails.ConvertLastGamesForGameDetails(_gamedetails.Homelastgames);
            _gamedetails.Team1_lastgames = lastgamesinfo_team1.lastgameslist;
            team1_last_wdl_chararacters = lastgamesinfo_team1.lastgames_wdl;
            //last games team 2

            LastGamesForTeamInfo lastgamesinfo_team2 = ServiceGameDetails.ConvertLastGamesForGameDetails(_gamedetails.Awaylastgames);
            _gamedetails.Team2_lastgames = lastgamesinfo_team2.lastgameslist;
            team2_last_wdl_chararacters = lastgamesinfo_team2.lastgames_wdl;

          

            // These fields are what setBindingContextsAtStart binds to the last-games lists.
            lastgamesteam1 = _gamedetails.Team1_lastgames;
            lastgamesteam2 = _gamedetails.Team2_lastgames;

            //---------TVListing----------------------------

            bool containsList = false;


            //----------------------------HD TV Listing-------------------------------------------------------------

            List<TVChannelGameDetails> result_tv_list_hd = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_hd);
            // The list height is computed from the entry count before the UI call, so the list
            // gets an explicit size instead of its default.
            if (result_tv_list_hd != null && result_tv_list_hd.Count > 0) //there is a tvlist
            {
                containsList = true;
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_hd.Count);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listviewTVListingHD.BindingContext = result_tv_list_hd;
                    listviewTVListingHD.HeightRequest = _listsize;
                    });


            }
            else
            {//there is no tvlist for hd
                Device.BeginInvokeOnMainThread(() =>
                {//there is no listings 
                    sfexpanderTVListingHD.SetValue(VisualElement.IsVisibleProperty, false);
                });


            }



            //----------------------------SD TV Listing-------------------------------------------------------------

            List<TVChannelGameDetails> result_tv_list_sd = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_sd);
            if (result_tv_list_sd != null && result_tv_list_sd.Count > 0) //there is a tvlist
            {
                containsList = true;
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_sd.Count);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listviewTVListingSD.BindingContext = result_tv_list_sd;
                    listviewTVListingSD.HeightRequest = _listsize;
                    });

            }
            else
            {//there is no tvlist for sd
                Device.BeginInvokeOnMainThread(() =>
                {//there is no listings 
                    sfexpanderTVListingSD.SetValue(VisualElement.IsVisibleProperty, false);
                });

            }



            //----------------------------IP TV Listing-------------------------------------------------------------

            List<TVChannelGameDetails> result_tv_list_ip = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_ip);
            if (result_tv_list_ip != null && result_tv_list_ip.Count > 0) //there is a tvlist
            {
                containsList = true;
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_ip.Count);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        listviewTVListingIP.BindingContext = result_tv_list_ip;
                    listviewTVListingIP.HeightRequest = _listsize;
                    });

            }
            else
            {//there is no tvlist for ip
                Device.BeginInvokeOnMainThread(() =>
                {//there is no listings 
                    sfexpanderTVListingIP.SetValue(VisualElement.IsVisibleProperty, false);
                });



            }


            // containsList is set only by a non-empty listing, so three empty or null listings
            // hide the whole TV block as well as each expander.
            if (!containsList)
            {//there is no list at all
                Device.BeginInvokeOnMainThread(() =>
                {//there is no listings 
                    stacklayoutTVListing.SetValue(VisualElement.IsVisibleProperty, false);
                });

            }

            //--------------------- Social - x--------------------------------

            if (sporttype == "Football")
            {
                // A loading placeholder page is shown in the social web view at start.
                string html_content = "<!DOCTYPE html><html><head><title>Loading...</title></head><body><center><img src=\"https://www.pricedekho.com/images/loading_large.gif\" alt=\"Loading\" width =\"200\" height=\"200\" /></center></body></html>";

                html_source1.Html = html_content;
                
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        webView_social1.Source = html_source1;
                    });

            }

            return true;
        }

    
        /// <summary>
        /// Swaps the favourite icon to the delete icon when the stored favourites contain this
        /// game's sport, country and cup name; all three must match. It stops at the first match.
        /// With no match, the icon keeps whatever the XAML sets.
        /// </summary>
        public void ImgAddToFavoriteCupVisibility()
        {
            _favoriteCountryCupNames = getUserFavoriteLeagues();


            foreach (FavoriteCountryCupNames _favoritecountrycupnames in _favoriteCountryCupNames)
            {
                if (_favoritecountrycupnames.Sporttype == sporttype && _favoritecountrycupnames.Country == _gamedetails.Country && _favoritecountrycupnames.Cupname == _gamedetails.Cupname)
                {

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            imgAddCupToFavorite.Source = "icon_favorites_delete.png"; 
                        });
                    

                    return; //favorite cup found
                }
            }
        }


        /// <summary>
        /// Reads every stored favourite from the local database on each call; nothing is cached.
        /// </summary>
        public List<FavoriteCountryCupNames> getUserFavoriteLeagues()
        {

            return _sqlmanager.getAllFavoriteCountryCupNames();
        }



        /// <summary>
        /// Tab switches only load data for football. A tab name of "" or "Info" does nothing
        /// because Info is filled at start. Every other tab loads once, guarded by its opened flag,
        /// which is set before the load so a quick reselect does not start a second fetch.
        /// </summary>
        async void Handle_SelectionChangedTabItem(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int selectedindex = e.Index;
            string _tabname = getSelectedTabNameFromList(selectedindex);

              if (sporttype == "Football")
            {
                if (_tabname != "" && _tabname != "Info")
                {
                    if (_tabname == "Timeline")
                    {//timeline
                        if (!timeline_opened)
                        {
                            timeline_opened = true;

                            // Statistics are fetched only when timeleft_ is negative. At zero or
                            // above, the statistics block is hidden.
                            if (timeleft_ < 0 && sporttype == "Football")
                            {
                                getStatisticsfortheGame();

                            }
                            else
                            {
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        stacklayoutStatistics.IsVisible = false;
                                    });
                                    
                            }

                            await start_on_timeline_async();



                        }


                    }
                    else if (_tabname == "News")
                    {//news

                        if (!news_opened)
                        {

                            news_opened = true;
                            // fillNews is async void and is not awaited, so the team-name labels
                            // are bound while the news requests are still running.
                            fillNews(_team1id, _team2id);
                                if (_gamedetails != null)
                                {
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        lblnewsteam1X.BindingContext = _gamedetails;
                                        lblnewsteam2X.BindingContext = _gamedetails;
                                    });
                                }

                                // The player lists are built here as well as in the Line-up tab.
                                // The shared linesup_playerlist flag ensures they are built once,
                                // whichever tab opens first.
                                if (!linesup_playerlist)
                            {
                                setLinesupPlayerListfortheTeams();
                            }

                        }
                    }

                    else if (_tabname == "Linesup")
                    {//linesup

                        // The squad is drawn only when both formations are non-null and non-empty
                        // and the line and substitute strings are not empty. Otherwise only the
                        // team-name labels are bound.
                        if (!linesup_opened)
                        {

                            linesup_opened = true;
                            //one time
                            if (_gamedetails.Formation1 != null && _gamedetails.Formation2 != null && _gamedetails.Formation1 != "" && _gamedetails.Formation2 != "" && _gamedetails.Linesaway != "" && _gamedetails.Lineshome != "" && _gamedetails.Substitutesaway != "" && _gamedetails.Substituteshome != "")
                            {
                                if (!linesup_playerlist)
                                {
                                    setLinesupPlayerListfortheTeams();
                                }
                                fillSquad(sporttype, _gamedetails);



                            }
                            


                            if (_gamedetails != null)
                            {
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        lbl_sqaud_team1_name.BindingContext = _gamedetails;
                                    });
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        lbl_sqaud_team2_name.BindingContext = _gamedetails;
                                    });
                            }
                        }
                    }

                    else if (_tabname == "Ranking")
                    {//ranking

                        if (!ranking_opened)
                        {

                            ranking_opened = true;
                            // Rankings are requested by the game's cup id, so the table shows the
                            // league of this game.
                            fillRankings(_gamedetails.Cupid); 
                        }
                    }

                    else if (_tabname == "Social")
                    {//social

                        if (!social_opened)
                        {



                            social_opened = true;

                            TweeterPart();


                        }

                    }
                }


            }
        }





        /// <summary>
        /// The flag is set before the data check, so when formations or lines are missing the
        /// parsing is not retried on later tab opens. When the check passes, each team's player
        /// list is parsed from its line-up string plus its substitutes string.
        /// </summary>
        public void setLinesupPlayerListfortheTeams()
        {
            linesup_playerlist = true;
            if (_gamedetails.Formation1 != null && _gamedetails.Formation2 != null && _gamedetails.Formation1 != "" && _gamedetails.Formation2 != "" && _gamedetails.Linesaway != "" && _gamedetails.Lineshome != "" && _gamedetails.Substitutesaway != "" && _gamedetails.Substituteshome != "")
            {

                _gamedetails.HomePlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Lineshome, _gamedetails.Substituteshome);
                _gamedetails.AwayPlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Linesaway, _gamedetails.Substitutesaway);



            }





        }



        /// <summary>
        /// Callback for Device.StartTimer, scheduled once 2000 ms after start. Returning false
        /// stops the device timer, so this runs a single time. When time is left, it hands the
        /// per-second countdown to aTimer.
        /// </summary>
        private bool TimerElapsed()
        {


            if (timeleft_ > 0)
            {

                // Each call adds another Elapsed handler, which is why this must run only once per
                // timer. The start path passes atStart true only from the constructor.
                aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                aTimer.Interval = 1000
                ;
                aTimer.Enabled = true;
                aTimer.Start();
                
                
                

                return false;
            }

            return false;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the decrement and the
        /// label update are queued to the main thread. When timeleft_ reaches zero or below, the
        /// next tick stops the timer.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {

            if (timeleft_ > 0)
            {

               Device.BeginInvokeOnMainThread(() =>
                                                          {

                timeleft_--;

                TimeSpan t = TimeSpan.FromSeconds(timeleft_);

                // The "hh" format shows only the 0–23 hour part. For example, 90000 s is 1 day
                // 01:00:00, so the timer stops and the label is not updated. 3725 s decremented to
                // 3724 shows "01:02:04".
                if (t.Days > 0)
                {
                    aTimer.Stop();
                }
                else
                {
                    lbltimer.Text = t.ToString(@"hh\:mm\:ss");

                }

            });
            }
            else
            {
                aTimer.Stop();
            }
        }



        /// <summary>
        /// Colours only the Points column. Marking every cell as handled applies the style set here
        /// in place of the grid's default cell style.
        /// </summary>
        private void DataGrid_QueryCellStyle(object sender, QueryCellStyleEventArgs e)
        {

            if (e.Column.MappingName == "Points")
            {
                e.Style.BackgroundColor = Color.LightYellow;
                e.Style.ForegroundColor = Color.Gray;
            }



            e.Handled = true;
        }



        /// <summary>
        /// The index must lie within _tabindexList, which starts empty and holds the active tab
        /// names in display order. A null entry yields "", which the tab handler ignores.
        /// </summary>
        public string getSelectedTabNameFromList(int tabindex)
        {
            string selectedtabname = "";
            if (_tabindexList[tabindex] != null)
            {
                selectedtabname = _tabindexList[tabindex].ToString();

            }
            return selectedtabname;
        }


        //linesup

        public void fillSquad(string sporttpe, GameDetailsObject gamedetailsobject)
        {

            // Both player lists must be non-null, so setLinesupPlayerListfortheTeams has to run
            // first. For any sport other than "Football" nothing is drawn.
            if (sporttpe != null && sporttpe == "Football" && gamedetailsobject != null && gamedetailsobject.HomePlayerList != null && gamedetailsobject.AwayPlayerList != null)
            {
                //squad
                List<FootballTeamPlayers> team1playerlist = gamedetailsobject.HomePlayerList;
                List<FootballTeamPlayers> team2playerlist = gamedetailsobject.AwayPlayerList;

                    stackteamssquadX.Children.Clear();
                    // The pitch view is rebuilt from scratch, so reopening after a refresh does
                    // not stack a second squad.
                    stackteamssquadX.Children.Add(ServiceGameDetails.getSquad(team1playerlist, team2playerlist, gamedetailsobject.Formation1, gamedetailsobject.Formation2)); //finally , formations for teams are setted
                

                StackLayout teamsubs1 = ServiceGameDetails.getSubsTeam(team1playerlist, gamedetailsobject.Team1id);
                StackLayout teamsubs2 = ServiceGameDetails.getSubsTeam(team2playerlist, gamedetailsobject.Team2id);

                    Device.BeginInvokeOnMainThread(() =>
                    {

                        // The squads tab view takes the taller of the two substitute lists so
                        // neither is clipped. For example, heights 300 and 420 give 420, and a tie
                        // takes team 2's height.
                        if (teamsubs2.HeightRequest >= teamsubs1.HeightRequest)
                        {
                            sftabview_squadsTeams.HeightRequest = teamsubs2.HeightRequest;
                        }
                        else
                        {

                            sftabview_squadsTeams.HeightRequest = teamsubs1.HeightRequest;
                        }


                        stackteam1subX.Children.Clear();
                        stackteam2subX.Children.Clear();
                        stackteam1subX.Children.Add(teamsubs1);
                        stackteam2subX.Children.Add(teamsubs2);

                        // ForceLayout makes the page re-measure after the children and the height
                        // request change.
                        ForceLayout();
                    });
                    


            }
        }


        /// <summary>
        /// Async void, so callers cannot await it. A null result leaves the grid unbound, with no
        /// error shown.
        /// </summary>
        public async void fillRankings(string leagueid)
        {

            ServiceGameDetails serviceGameDetails = new ServiceGameDetails();
            ObservableCollection<StandingFootball> _list = await serviceGameDetails.getRankingForLeague(leagueid).ConfigureAwait(false);

            if (_list != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                    datagridranking.BindingContext = _list;
                });

            }
        }

        /// <summary>
        /// The two teams' news are fetched one after the other: team 2's request starts only after
        /// team 1's finishes. A null result leaves that team's list unchanged.
        /// </summary>
        public async void fillNews(string team1id, string team2id)
        {

            ServiceNews serviceNews = new ServiceNews();
            ObservableCollection<NewsTeam> _newstotal1 = await serviceNews.getNewsForGameDetails(team1id).ConfigureAwait(false);

            if (_newstotal1 != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                    lstviewnewsteam1.ItemsSource = _newstotal1;
                });

            }

            //======================================================================
            ObservableCollection<NewsTeam> _newstotal2 = await serviceNews.getNewsForGameDetails(team2id).ConfigureAwait(false);

            if (_newstotal2 != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                    lstviewnewsteam2.ItemsSource = _newstotal2;
                });

            }
        }



        /// <summary>
        /// Binds the header and Info tab controls to the game object in one main-thread pass. An
        /// empty referee or stadium string hides its row instead of showing a blank label. The page
        /// title joins country and cup name with a space, so "A" and "B" give "A B".
        /// </summary>
        public void setBindingContextsAtStart(GameDetailsObject _gamedetailsobject)
        {

            //-----------initial sets---------------------
            if (_gamedetailsobject != null)
            {
               Device.BeginInvokeOnMainThread(() =>
                {
                    lblscore1.BindingContext = _gamedetailsobject;
                    lblscore2.BindingContext = _gamedetailsobject;
                    lbltimer.BindingContext = _gamedetailsobject;
                    lblteam1.BindingContext = _gamedetailsobject;
                    lblteam2.BindingContext = _gamedetailsobject;
                    lbldateoftgame.BindingContext = _gamedetailsobject;
                    if (_gamedetailsobject.Referee != "")
                    {
                        lblreferee.BindingContext = _gamedetailsobject;
                    }
                    else
                    {
                        stacklayoutReferee.SetValue(VisualElement.IsVisibleProperty, false);
                    }

                    if (_gamedetailsobject.Stadium != "")
                    {
                        lblstadium.BindingContext = _gamedetailsobject;
                    }
                    else
                    {
                        stacklayourstadium.SetValue(VisualElement.IsVisibleProperty, false);

                    }
                    lblstadium.BindingContext = _gamedetailsobject;

                    lblpagetitle.Text = _gamedetailsobject.Country + " " + _gamedetailsobject.Cupname;

                    lblteam1_lastgameX.BindingContext = _gamedetailsobject;
                    lblteam2_lastgameX.BindingContext = _gamedetailsobject;

                    imgteam1lstgameswdl.BindingContext = _gamedetailsobject;
                    imgteam2lstgameswdl.BindingContext = _gamedetailsobject;

                    imgteam1.BindingContext = _gamedetailsobject;
                    imgteam2.BindingContext = _gamedetailsobject;

                    // The form and last-games lists bind to the fields filled by tabInfoPart, not
                    // to properties of the game object.
                    listviewLastFormsTeam1.BindingContext = team1_last_wdl_chararacters;
                    listviewLastFormsTeam2.BindingContext = team2_last_wdl_chararacters;

                    listviewLastGamesTeam1.BindingContext = lastgamesteam1;
                    listviewLastGamesTeam2.BindingContext = lastgamesteam2;
                });
            }
        }


        /// <summary>
        /// Binds the news and squad team-name labels to the given game in one main-thread call. A
        /// null game leaves them unchanged.
        /// </summary>
        public async void setBindingContextsAtLater(GameDetailsObject _gamedetailsobject)
        {

            //-----------initial sets---------------------
            if (_gamedetailsobject != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    lblnewsteam1X.BindingContext = _gamedetailsobject;
                    lblnewsteam2X.BindingContext = _gamedetailsobject;

                    lbl_sqaud_team1_name.BindingContext = _gamedetailsobject;
                    lbl_sqaud_team2_name.BindingContext = _gamedetailsobject;


                });

                      

            }
        }


        /// <summary>
        /// The parameter only gates the null check; the bindings use the _gamedetails field and the
        /// _timelineevents list. An empty or null Timeline string hides the timeline header, but
        /// the events list is always bound and sized from its event count.
        /// </summary>
        public async void setBindingContextsAtLaterForTimeline(GameDetailsObject _gamedetailsobject)
        {

            //-----------initial sets---------------------
            if (_gamedetailsobject != null)
        { Device.BeginInvokeOnMainThread(() =>
            {
                if (_gamedetails.Timeline != null && _gamedetails.Timeline != "")
                {
                    imgteam1timeline.BindingContext = _gamedetails;
                    imgteam2timeline.BindingContext = _gamedetails;
                }
                else
                {
                    stacklayouttimeline.SetValue(VisualElement.IsVisibleProperty, false);
                }
                listviewTimeLine.BindingContext = _timelineevents;
                listviewTimeLine.HeightRequest = ServiceGameDetails.calculateTimeLineHeight(_timelineevents);
            });

              
            }
        }

        /// <summary>
        /// Applies a live update: timer and score labels are rebound to the new game object. The
        /// timeline is swapped only when there are new events and the Timeline string differs from
        /// the stored one. Storing the new string means an identical update later does not rebind
        /// the list.
        /// </summary>
        public void setBindingContextsLiveUpdate(GameDetailsObject _gamedetailsobject, List<TimeLineEvents> _newtimelineevents)
        {

            //-----------initial sets---------------------
            if (_gamedetailsobject != null)
            {

                Device.BeginInvokeOnMainThread(() =>
                {

                    lbltimer.BindingContext = _gamedetailsobject;

                    lblscore1.BindingContext = _gamedetailsobject;
                    lblscore2.BindingContext = _gamedetailsobject;

                    lblnewsteam1X.BindingContext = _gamedetailsobject;
                    lblnewsteam2X.BindingContext = _gamedetailsobject;


                    lblscore1.BindingContext = _gamedetailsobject;
                    lblscore2.BindingContext = _gamedetailsobject;


                    if (_newtimelineevents.Count > 0 && _gamedetails.Timeline != _gamedetailsobject.Timeline)
                    {
                        _gamedetails.Timeline = _gamedetailsobject.Timeline;

                        listviewTimeLine.BindingContext = _newtimelineevents;
                        listviewTimeLine.HeightRequest = ServiceGameDetails.calculateTimeLineHeight(_newtimelineevents);


                    }




                });
            }
        }



        void Button_Clicked(object sender, EventArgs e)
        {
            DBFire dbfire = new DBFire();
            // test.Name = "Alex";  (debug leftover: nothing declares test, and nothing wires this handler)
        }





        /// <summary>
        /// Opens the home team's page with its name, id and logo, and passes on the shared
        /// DatabaseManager. Back button and navigation bar stay visible so the user can return
        /// here.
        /// </summary>
        public void OnImageTeamPageClickTeam1(object sender, EventArgs arg)
        {
            try
            {
                TeamPage _TeamPage = new TeamPage(_gamedetails.Team1, _gamedetails.Team1id, _gamedetails.Logo1,_sqlmanager);
                NavigationPage.SetHasBackButton(_TeamPage, true);
                NavigationPage.SetHasNavigationBar(_TeamPage, true);
                Navigation.PushAsync(_TeamPage);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Same as the team 1 handler, for the away team.
        /// </summary>
        public void OnImageTeamPageClickTeam2(object sender, EventArgs arg)
        {
            try
            {

                TeamPage Team2Page = new TeamPage(_gamedetails.Team2, _gamedetails.Team2id, _gamedetails.Logo2,_sqlmanager);
                NavigationPage.SetHasBackButton(Team2Page, true); 
                NavigationPage.SetHasNavigationBar(Team2Page, true);
                Navigation.PushAsync(Team2Page);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
