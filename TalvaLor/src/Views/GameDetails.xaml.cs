/*
 * Builds and fills a game-details page with Xamarin.Forms and Syncfusion controls, reading its
 * data from the shared _gamedetails object and page fields. tabInfoPart prepares the last-games
 * and TV channel data, and setBindingContextsAtStart later binds it to the info section.
 * Handle_SelectionChangedTabItem fills each Football tab only the first time it is selected, with
 * one *_opened flag per tab, while GameDetailsLoadinginTimerAsync can preload the same content. A
 * System.Timers timer counts timeleft_ down to kickoff, and live updates rebind the score, timer
 * and timeline. Work that resumes after ConfigureAwait(false), or runs on the timer thread,
 * reaches the controls through Device.BeginInvokeOnMainThread.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Database;
using TalvaLor.Model;
using TalvaLor.Services;
using TalvaLor.UI;
using SQLite;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfListView.XForms;
using Syncfusion.XForms.TabView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameDetails : BackbuttonContentPage
    {
 
       
        /// <summary>
        /// Stores the converted last-games lists both on _gamedetails and in the page fields
        /// lastgamesteam1, lastgamesteam2 and the W/D/L character fields. setBindingContextsAtStart
        /// reads those fields, so this method has to run first for the last-games lists to be
        /// bound. It then handles the HD, SD and IP channel lists the same way and always returns
        /// true. It awaits nothing, so it completes synchronously.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> tabInfoPart()
        {
            // ConvertLastGamesForGameDetails returns the list of games and the W/D/L characters
            // together, and the two are split into separate fields here.
            GameDetailsModel.LastGamesForTeamInfo result_team1 = ServiceGameDetails.ConvertLastGamesForGameDetails(_gamedetails.Homelastgames);
            _gamedetails.Team1_lastgames = result_team1.lastgameslist;
            team1_last_wdl_chararacters = result_team1.lastgames_wdl;

            GameDetailsModel.LastGamesForTeamInfo result_team2 = ServiceGameDetails.ConvertLastGamesForGameDetails(_gamedetails.Awaylastgames);
            _gamedetails.Team2_lastgames = result_team2.lastgameslist;
            team2_last_wdl_chararacters = result_team2.lastgames_wdl;

            lastgamesteam1 = _gamedetails.Team1_lastgames;
            lastgamesteam2 = _gamedetails.Team2_lastgames;
            // This becomes true if at least one of the three channel lists has entries. It decides
            // below whether the whole TV section stays visible.
            bool result_colored = false;
            List<TVChannelGameDetails> result_tv_list_hd = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_hd);
            if (result_tv_list_hd != null && result_tv_list_hd.Count > 0)
            {
                result_colored = true;
                // The height is worked out from the entry count before the call is marshalled, and
                // the captured local is what the main-thread lambda applies.
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_hd.Count);
                Device.BeginInvokeOnMainThread(() =>
                {
                    listviewTVListingHD.BindingContext = result_tv_list_hd;
                    listviewTVListingHD.HeightRequest = _listsize;
                });
            }
            else
            {
                // A null or empty HD list hides only its own expander, so the SD and IP lists can
                // still show.
                Device.BeginInvokeOnMainThread(() =>
                {
                    sfexpanderTVListingHD.IsVisible = false;
                });
            }

            // The same steps as for HD: bind the list and size it when it has entries, otherwise
            // hide the SD expander.
            List<TVChannelGameDetails> result_tv_list_sd = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_sd);
            if (result_tv_list_sd != null && result_tv_list_sd.Count > 0)
            {
                result_colored = true;
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_sd.Count);
                Device.BeginInvokeOnMainThread(() =>
                {
                    listviewTVListingSD.BindingContext = result_tv_list_sd;
                    listviewTVListingSD.HeightRequest = _listsize;
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    sfexpanderTVListingSD.IsVisible = false;
                });
            }
            // The same steps again for the IP channel list and its expander.
            List<TVChannelGameDetails> result_tv_list_ip = ServiceGameDetailsTVChannels.ConvertTVChannelsForGameDetails(_gamedetails.Tvinfo_ip);
            if (result_tv_list_ip != null && result_tv_list_ip.Count > 0)
            {
                result_colored = true;
                int _listsize = ServiceGameDetails.calculateTVListingHeight(result_tv_list_ip.Count);
                Device.BeginInvokeOnMainThread(() =>
                {
                    listviewTVListingIP.BindingContext = result_tv_list_ip;
                    listviewTVListingIP.HeightRequest = _listsize;
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    sfexpanderTVListingIP.IsVisible = false;
                });
            }

            // This is reached only when all three lists were null or empty. Hiding the outer stack
            // removes the whole TV listing section.
            if (result_colored == false)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    stacklayoutTVListing.IsVisible = false;
                });

            }


            // For Football only, a static loading page is put into html_source1 and set as the
            // source of the social web view.
            if (Sporttype == "Football")
            {
                html_source1.Html = "<!DOCTYPE html><html><head><title>Loading...</title></head><body><center><img src=\"https://www.pricedekho.com/images/loading_large.gif\" alt=\"Loading\" width =\"200\" height=\"200\" /></center></body></html>";
                Device.BeginInvokeOnMainThread(() =>
                {
                    webView_social1.Source = html_source1;
                });
            }
            return true;
        }

        /// <summary>
        /// Loads every stored favorite league and stops at the first one whose sport type, country
        /// and cup name all match this game. A match switches the favorite icon to the delete icon.
        /// With no match, the icon is left as it was.
        /// </summary>
        public void ImgAddToFavoriteCupVisibility()
        {
            _favoriteCountryCupNames = getUserFavoriteLeagues();

            foreach (var item in _favoriteCountryCupNames)
            {
                if ((item.Sporttype == Sporttype) && (item.Country == _gamedetails.Country) && (item.Cupname == _gamedetails.Cupname))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        imgAddCupToFavorite.Source = "icon_favorites_delete.png";

                    });
                    break;
                }

            }
        }

        /// <summary>
        /// Returns all stored favorite leagues from _sqlmanager without any filter. Matching
        /// against the game is left to the caller.
        /// </summary>
        public List<FavoriteCountryCupNames> getUserFavoriteLeagues()
        {
            return _sqlmanager.getAllFavoriteCountryCupNames();
        }

        /// <summary>
        /// Handles tabs only for Football. Index -1 (no selection) and index 0 (the info tab,
        /// filled up front) are ignored. Indexes 1 to 5 are timeline, news, squad, ranking and
        /// social, and each one is built only once because its flag is set before any work starts.
        /// </summary>
        private async void Handle_SelectionChangedTabItem(object sender, global::Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {

            var index_ = e.Index;
            if (Sporttype == "Football")
            {
                if (index_ != -1 && index_ != 0)
                {
                    if (index_ == 1)
                    {
                        // On the first visit to the timeline tab, statistics are requested only
                        // when the countdown has gone below zero. The timeline is then loaded
                        // asynchronously.
                        if (timeline_opened == false)
                        {
                            timeline_opened = true;
                            // For example, timeleft_ = -30 fetches the statistics, while timeleft_
                            // = 600 or exactly 0 hides the statistics section instead.
                            if (timeleft_ < 0 && Sporttype == "Football")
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
                    else if (index_ == 2) ///fill the News part when newspart is opened
                    {
                        // fillNews is async void and returns before any news arrives. The team
                        // labels are bound right away, and the news lists fill in later on the
                        // main thread.
                        if (news_opened == false)
                        {
                            news_opened = true;
                            fillNews(_team1id, _team2id);
                            if (_gamedetails != null)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    lblnewsteam1X.BindingContext = _gamedetails;
                                    lblnewsteam2X.BindingContext = _gamedetails;
                                });
                            }

                            // The player lists are built here as well, so a later visit to the
                            // squad tab finds HomePlayerList and AwayPlayerList ready. The
                            // linesup_playerlist flag stops them being parsed twice.
                            if (linesup_playerlist == false)
                            {
                                setLinesupPlayerListfortheTeams();
                            }
                        }
                    }
                    else if (index_ == 3) ///fill the squad part when squadpart is opened
                    {
                        if (linesup_opened == false)
                        {
                            linesup_opened = true;
                            // The squad is drawn only when both formations are non-null and
                            // non-empty. The four lines and substitutes strings are compared only
                            // with the empty string.
                            if (_gamedetails.Formation1 != null && _gamedetails.Formation2 != null && _gamedetails.Formation1 != "" && _gamedetails.Formation2 != ""
                                && _gamedetails.Linesaway != "" && _gamedetails.Lineshome != "" && _gamedetails.Substitutesaway != ""
                                && _gamedetails.Substituteshome != "")
                            {
                                if (linesup_playerlist == false)
                                {
                                    setLinesupPlayerListfortheTeams();
                                }
                                fillSquad(Sporttype,_gamedetails);
                            }
                            // The squad team-name labels are bound even when the lineup data check
                            // failed and no squad was drawn.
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
                    else if (index_ == 4)
                    {
                        if (ranking_opened == false)
                        {
                            ranking_opened = true;
                            // Rankings are requested by the game's cup id. The grid stays unbound
                            // if the service returns null.
                            fillRankings(_gamedetails.Cupid);
                        }
                    }
                    else if (index_ == 5)
                    {
                        if (social_opened == false)
                        {
                            social_opened = true;
                            // The social part is built only on the first visit to tab 5.
                            TweeterPart();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets linesup_playerlist before checking the data, so lists that fail the check are not
        /// tried again on later calls. When the data passes, getLinesUp combines each team's lines
        /// and substitutes into the player lists that fillSquad requires to be non-null.
        /// </summary>
        public void setLinesupPlayerListfortheTeams()
        {
            linesup_playerlist = true;
            if (_gamedetails.Formation1 != null && _gamedetails.Formation2 != null && _gamedetails.Formation1 != "" && _gamedetails.Formation2 != ""
                && _gamedetails.Linesaway != "" && _gamedetails.Lineshome != "" && _gamedetails.Substitutesaway != ""
                && _gamedetails.Substituteshome != "")
            {
                _gamedetails.HomePlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Lineshome, _gamedetails.Substituteshome);
                _gamedetails.AwayPlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Linesaway, _gamedetails.Substitutesaway);
            } //end if statement
        }



        /// <summary>
        /// Starts the one-second countdown only while timeleft_ is positive. With an Interval of
        /// 1000 ms, each Elapsed event stands for one second. The method returns false in both
        /// branches.
        /// </summary>
        private bool TimerElapsed()
        {
            if (timeleft_ > 0)
            {
                aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                aTimer.Interval = 1000;
                aTimer.Enabled = true;
                aTimer.Start();
                 return false;
            }
            return false;
        }

        

        /// <summary>
        /// Runs on a timer thread, so the decrement and the label update are queued onto the main
        /// thread. For example, timeleft_ = 3726 becomes 3725 and shows 01:02:05. When timeleft_ is
        /// no longer positive, the timer is stopped.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            if (timeleft_ > 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    timeleft_ --;
                    TimeSpan t = TimeSpan.FromSeconds(timeleft_);
                    // A span of a day or more, such as 90000 s (1 day 1 h), stops the timer and
                    // leaves the label unchanged. The hh:mm:ss format below has no days part.
                    if(t.Days > 0)
                     {
                        aTimer.Stop();
                        return;
                    }
                    lbltimer.Text = t.ToString(@"hh\:mm\:ss");
                });
            }
            else
            {
                aTimer.Stop();
            }

        } ///end onTimedEvent for timer

     
        /// <summary>
        /// Gives cells in the "Points" column a light yellow background and gray text. Handled is
        /// set for every cell, not only for Points cells.
        /// </summary>
        private void DataGrid_QueryCellStyle(object sender, QueryCellStyleEventArgs e)
        {
            if (e.Column.MappingName == "Points")
            {
                //Condition to change the CellStyle
                e.Style.BackgroundColor = Color.LightYellow;
                e.Style.ForegroundColor = Color.Gray;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Does nothing unless the sport is Football and both player lists exist. It adds the
        /// formation view built from both teams, then each team's substitutes. The squad tab view
        /// is sized to the taller of the two substitute stacks.
        /// </summary>
        public void fillSquad(string sporttpe, GameDetailsObject gamedetailsobject)
        {
            if (sporttpe != null && sporttpe == "Football" && gamedetailsobject != null
                                && gamedetailsobject.HomePlayerList != null && gamedetailsobject.AwayPlayerList != null)
            {
                List<GameDetailsModel.FootballTeamPlayers> _homePlayerList = gamedetailsobject.HomePlayerList;
                List<GameDetailsModel.FootballTeamPlayers> _awayPlayerList = gamedetailsobject.AwayPlayerList;
                
                // getSquad builds a single view from both player lists and both formation strings,
                // and it is added to the squad stack directly.
                stackteamssquadX.Children.Add(ServiceGameDetails.getSquad(_homePlayerList, _awayPlayerList, gamedetailsobject.Formation1, gamedetailsobject.Formation2));
                StackLayout teamsubs1 = ServiceGameDetails.getSubsTeam(_homePlayerList, gamedetailsobject.Team1id);
                StackLayout teamsubs2 = ServiceGameDetails.getSubsTeam(_awayPlayerList,gamedetailsobject.Team2id);
                Device.BeginInvokeOnMainThread(() =>
                    {
                        // For example, substitute heights of 300 and 420 give the tab view a
                        // height of 420. When the heights are equal, the team 2 value is used,
                        // which is the same number.
                        if (teamsubs2.HeightRequest >= teamsubs1.HeightRequest)
                        {
                            sftabview_squadsTeams.HeightRequest = teamsubs2.HeightRequest;
                        }
                        else
                        {
                            sftabview_squadsTeams.HeightRequest = teamsubs1.HeightRequest;
                        }
                        stackteam1subX.Children.Add(teamsubs1);
                        stackteam2subX.Children.Add(teamsubs2);

                        // ForceLayout makes the page lay itself out again after the substitute
                        // stacks and the new tab height have been added.
                        ForceLayout();
                    });
            } //end if sporttype football
        }

        /// <summary>
        /// Async void, so callers cannot await it or see its errors. After ConfigureAwait(false)
        /// the code can resume off the main thread, which is why the grid binding is marshalled.
        /// </summary>
        public async void fillRankings(string leagueid)
        {
            ServiceGameDetails servicegamedetailss = new ServiceGameDetails();
            var result = await servicegamedetailss.getRankingForLeague(leagueid).ConfigureAwait(false);
            var _list = result;
            if (_list != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    datagridranking.BindingContext = _list;
                });
            }

        }

        /// <summary>
        /// Fetches team 1 news and then team 2 news one after the other. The second request starts
        /// only after the first completes, and each list view is filled on its own if its result is
        /// not null.
        /// </summary>
        public async void fillNews(string team1id, string team2id)
        {
            ServiceNews service_news = new ServiceNews();
            var result1 = await service_news.getNewsForGameDetailsAzure(team1id).ConfigureAwait(false);
            var _listNews1 = result1;
            if (_listNews1 != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    lstviewnewsteam1.ItemsSource = _listNews1;
                });
            }

            // set binding for news

            var result2 = await service_news.getNewsForGameDetailsAzure(team2id).ConfigureAwait(false);
            var _listNews2 = result2;
            if (_listNews2 != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    lstviewnewsteam2.ItemsSource = _listNews2;
                });

            }
        }

        /// <summary>
        /// Binds the info section once. Rows for an empty referee or stadium are hidden instead of
        /// bound. The page title is the country and cup name joined by a space. The last-games
        /// lists come from the fields that tabInfoPart fills.
        /// </summary>
        public void setBindingContextsAtStart(GameDetailsObject _gamedetailsobject)
        {
            if (_gamedetailsobject != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ////info section
                    lblscore1.BindingContext = _gamedetailsobject;
                    lblscore2.BindingContext = _gamedetailsobject;
                    lbltimer.BindingContext = _gamedetailsobject;
                    lblteam1.BindingContext = _gamedetailsobject;
                    lblteam2.BindingContext = _gamedetailsobject;
                    lbldateoftgame.BindingContext = _gamedetailsobject;
                    // The referee row is hidden only when Referee equals the empty string. Any
                    // other value, null included, is bound.
                    if (_gamedetailsobject.Referee != "")
                    {
                        lblreferee.BindingContext = _gamedetailsobject;
                    }
                    else
                    {
                        stacklayoutReferee.IsVisible = false;
                    }
                    if (_gamedetailsobject.Stadium != "")
                    {
                        lblstadium.BindingContext = _gamedetailsobject;
                    }
                    else
                    {
                        stacklayourstadium.IsVisible = false;
                    }
                    lblstadium.BindingContext = _gamedetailsobject;
                    lblpagetitle.Text = _gamedetailsobject.Country + " " + _gamedetailsobject.Cupname;
                    ///last games
                    lblteam1_lastgameX.BindingContext = _gamedetailsobject;
                    lblteam2_lastgameX.BindingContext = _gamedetailsobject;
                    imgteam1lstgameswdl.BindingContext = _gamedetailsobject;
                    imgteam2lstgameswdl.BindingContext = _gamedetailsobject;
                    imgteam1.BindingContext = _gamedetailsobject;
                    imgteam2.BindingContext = _gamedetailsobject;
                    listviewLastFormsTeam1.BindingContext = team1_last_wdl_chararacters;
                    listviewLastFormsTeam2.BindingContext = team2_last_wdl_chararacters;
                    listviewLastGamesTeam1.BindingContext = lastgamesteam1;
                    listviewLastGamesTeam2.BindingContext = lastgamesteam2;
                    /// end last games

                });
            }
        }

        /// <summary>
        /// Binds the news and squad team-name labels in one main-thread call. It awaits nothing, so
        /// it runs synchronously.
        /// </summary>
        public async void setBindingContextsAtLater(GameDetailsObject _gamedetailsobject)
        {
            if (_gamedetailsobject != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    //news
                    lblnewsteam1X.BindingContext = _gamedetailsobject;
                    lblnewsteam2X.BindingContext = _gamedetailsobject;
                    //linesup
                    lbl_sqaud_team1_name.BindingContext = _gamedetailsobject;
                    lbl_sqaud_team2_name.BindingContext = _gamedetailsobject;
                });
            }
        }

        /// <summary>
        /// The parameter is used only for the null check. The visibility decision and the bindings
        /// read _gamedetails and the _timelineevents field, and the timeline height is worked out
        /// from that same list.
        /// </summary>
        public async void setBindingContextsAtLaterForTimeline(GameDetailsObject _gamedetailsobject)
        {
            if (_gamedetailsobject != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Team images are bound and the timeline section shown only when the Events
                    // string is non-null and non-empty. Otherwise the section is hidden.
                    if (_gamedetails.Events != null && _gamedetails.Events != "")
                    {
                        imgteam1timeline.BindingContext = _gamedetails;
                        imgteam2timeline.BindingContext = _gamedetails;
                        // This inner call queues the visibility change to run after the current
                        // main-thread lambda has finished.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            stacklayouttimeline.IsVisible = true;
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            stacklayouttimeline.IsVisible = false;
                        });
                    }

                    listviewTimeLine.BindingContext = _timelineevents;
                    listviewTimeLine.HeightRequest = ServiceGameDetails.calculateTimeLineHeight(_timelineevents);
                });
            }
        }

        ///Used for setting the live timer and score + events

        public void setBindingContextsLiveUpdate(GameDetailsObject _gamedetailsobject, List<GameDetailsModel.TimeLineEvents> _newtimelineevents)
        {
            
            // Rebinds the timer and score labels on every update. The timeline is replaced only
            // when the new event list is non-empty and the incoming Events string differs from the
            // stored one.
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
                    // _newtimelineevents is dereferenced without a null check, so callers must pass a
                    // list, even an empty one.
                    if (_newtimelineevents.Count >0)
                    {
                        // Storing the new Events string means the same update is not applied
                        // twice. For example, stored "a" and incoming "a" leave the timeline as it
                        // is.
                        if (_gamedetails.Events != _gamedetailsobject.Events)
                        {                            
                            _gamedetails.Events = _gamedetailsobject.Events;
                            _timelineevents = _newtimelineevents;
                            listviewTimeLine.BindingContext = _newtimelineevents;
                            listviewTimeLine.HeightRequest = ServiceGameDetails.calculateTimeLineHeight(_newtimelineevents);
                        }
                    }
                });
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            DBFire DBFirebaseX = new DBFire();

            test.Name = "Jimmy";
        }

        public void OnImageTeamPageClickTeam1(object sender, EventArgs arg)
        {
            try
            {

                // Opens the team page for the home team with its name, id and logo, and passes the
                // page's own _sqlmanager to it. The back button and navigation bar are switched on
                // first. PushAsync is not awaited.
                TeamPage teamPage = new TeamPage(_gamedetails.Team1, _gamedetails.Team1id, _gamedetails.Logo1, _sqlmanager);
                NavigationPage.SetHasBackButton(teamPage, true);
                NavigationPage.SetHasNavigationBar(teamPage, true);
                Navigation.PushAsync(teamPage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void OnImageTeamPageClickTeam2(object sender, EventArgs arg)
        {
            try
            {
                // Does the same as the home-team handler, using the away team's name, id and logo.
                TeamPage teamPage4 = new TeamPage(_gamedetails.Team2, _gamedetails.Team2id, _gamedetails.Logo2, _sqlmanager);
                NavigationPage.SetHasBackButton(teamPage4, true);
                NavigationPage.SetHasNavigationBar(teamPage4, true);
                Navigation.PushAsync(teamPage4);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the Tabs string with substring tests, and Tabs must not be null. The lineups tab
        /// stays enabled when Tabs contains ",5" or ",7", or when Lnp is "1"; otherwise it is
        /// hidden. The ranking tab needs ",3". For example, ",1,3,5" enables both tabs. The same
        /// object is returned.
        /// </summary>
        public GameDetailsObject activateTabsForGame(GameDetailsObject _gmm)
        {
            //TAB LINEUPS  Lnp=1 
            if ((_gmm.Tabs.Contains(",5") || _gmm.Tabs.Contains(",7") || (_gmm.Lnp != null && _gmm.Lnp == "1")))
            {

                activesquad = true;
            } //////// end tab Lineups
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    tabview_squad.IsVisible = false;
                });
            }

            //TAB RANKINGS
            if (_gmm.Tabs.Contains(",3"))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // activerankng becomes true only when this queued lambda runs on the main
                    // thread, not when the method returns. GameDetailsLoadinginTimerAsync reads
                    // this flag.
                    activerankng = true;
                    // The custom column sizer, the grid style and the Points cell-style handler
                    // are attached once here, before any ranking data is bound.
                    datagridranking.GridColumnSizer = new CustomColumnSizerDatagrid(datagridranking);
                    datagridranking.GridStyle = new CustomStyleDatagrid();
                    datagridranking.QueryCellStyle += new EventHandler<QueryCellStyleEventArgs>(DataGrid_QueryCellStyle);
                });

            }////////////// end tab rankings
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    tabview_ranking.IsVisible = false;
                });
            }

            return _gmm;
        }

        /// <summary>
        /// Preloads news, social, rankings and squad without waiting for a tab to be selected. It
        /// does not set the other *_opened flags, except that news_loaded_first_time is set and
        /// linesup_opened is set once the squad is drawn, so a later tab selection can fill the
        /// others again.
        /// </summary>
        public async System.Threading.Tasks.Task GameDetailsLoadinginTimerAsync()
        {
            // fillNews and TweeterPart are started without being awaited, and nothing in the
            // method awaits. It completes synchronously and the loaded content appears later.
            if (Sporttype == "Football")
            {
                news_loaded_first_time = true;
                fillNews(_team1id, _team2id);
                TweeterPart(); 
            }
            if (activerankng)
            {
                fillRankings(_gamedetails.Cupid);
            }
            // Uses the same lineup data check as the squad tab, plus activesquad from
            // activateTabsForGame. The player lists are rebuilt directly here, without the
            // linesup_playerlist guard.
            if (activesquad && _gamedetails.Formation1 != null && _gamedetails.Formation2 != null && _gamedetails.Formation1 != "" && _gamedetails.Formation2 != ""
                && _gamedetails.Linesaway != "" && _gamedetails.Lineshome != "" && _gamedetails.Substitutesaway != ""
                && _gamedetails.Substituteshome != "")
            {
                _gamedetails.HomePlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Lineshome, _gamedetails.Substituteshome);
                _gamedetails.AwayPlayerList = ServiceGameDetails.getLinesUp(_gamedetails.Linesaway, _gamedetails.Substitutesaway);
                fillSquad(Sporttype, _gamedetails);
                linesup_opened = true;
                Device.BeginInvokeOnMainThread(() =>
                {
                    lbl_sqaud_team1_name.BindingContext = _gamedetails;
                    lbl_sqaud_team2_name.BindingContext = _gamedetails;
                });
            } //end if statement
        }

        /// <summary>
        /// Fetches statistics by sport type and game id, and stores them in _statisticsgame before
        /// setStatisticsDetails reads that field. After ConfigureAwait(false), both steps can run
        /// off the main thread.
        /// </summary>
        public async void getStatisticsfortheGame()
        {
            StatisticsGame _statistics = await ServiceGameDetailsFirebase.getGameStatiscitsINHERE(Sporttype, Gameid).ConfigureAwait(false); 
            _statisticsgame = _statistics;            
            setStatisticsDetails();
        }
    }
} ///end game details class
