/*
 * Decides which tabs a game page shows, fills those tabs with news, tweets, rankings, line-ups,
 * head-to-head games and match statistics, and keeps the page current through realtime database
 * subscriptions. GetGameDetailsFromFirebase loads _gamedetails and timeleft_. The
 * activateTabsForGame methods read its Tabs and Lnp values to set activesquad and activerankng and
 * to trim sf_tabview. GameDetailsLoadinginTimerAsync reads those flags, so rankings and squads are
 * filled only after one of those methods has set them. TimerElapsedforListeningFirebase opens game
 * and tweet subscriptions whose handles live in three fields, so DisposeListeners can close them
 * when the page disappears. Every change to a view is queued through
 * Device.BeginInvokeOnMainThread.
 */
using Syncfusion.ListView.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.TabView;
using TalvaLor.Model;
using TalvaLor.Services;
using TalvaLor.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.AbsoluteLayout;
using static Xamarin.Forms.ImageSource;
using Firebase.Database;
using Firebase.Database.Streaming;
using Firebase.Database.Query;
using Color = Xamarin.Forms.Color;
using LineSeries = Syncfusion.SfChart.XForms.LineSeries;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : TalvaLor.Views.BackbuttonContentPage
    {

        /// <summary>
        /// Rebuilds _tabindexList and removes unwanted tabs from sf_tabview. For Football the list
        /// always gets Info, Timeline, News, Linesup and Ranking, then Social at the end, whichever
        /// tabs are removed. _gmm.Tabs must not be null, because Contains is called on it directly.
        /// Worked case with six tabs and neither squad nor ranking data: index 3 (Linesup) is
        /// queued for removal, then index 3 again, which by then holds Ranking. With squad data but
        /// no ranking, only index 4 (Ranking) is removed.
        /// </summary>
        public GameDetailsObject activateTabsForGame(GameDetailsObject _gmm)
        {
            _tabindexList.Clear();
            if (this.sporttype == "Football")
            {
                //always exists so no need to check if exists      
                this._tabindexList.Add("Info");
                this._tabindexList.Add("Timeline");
                this._tabindexList.Add("News");
                this._tabindexList.Add("Linesup");
                this._tabindexList.Add("Ranking");
            }
            //existing tab team squad,linesup lnp is 1
            bool ifsquaddeleted = false;


            // The squad tab counts as present when the tabs string holds ",5" or ",7", or when Lnp
            // is exactly "1".
            if (_gmm.Tabs.Contains(",5") || _gmm.Tabs.Contains(",7") || (_gmm.Lnp != null && _gmm.Lnp == "1"))
            {
                this.activesquad = true;
            }
            else
            {
                // Removals are queued, not run at once, so the inner check reads the tab count at
                // the moment the queued work runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (this.sf_tabview.Items.Count > 3)
                    {
                        this.sf_tabview.Items.RemoveAt(3);
                    }
                });

                // Records the first removal so the ranking step knows the Ranking tab has shifted
                // down to index 3.
                ifsquaddeleted = true;
            }

            //existing tab ranking
            if (_gmm.Tabs.Contains(",3"))
            {
                // activerankng is set inside the queued work, so it turns true only once the main
                // thread runs this block, not when this method returns.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.activerankng = true;

                    // Each time ranking data is present, the grid gets a new sizer and style and
                    // the cell-style handler is subscribed once more.
                    datagridranking.GridColumnSizer = new CustomColumnSizerDatagrid(datagridranking);
                    datagridranking.GridStyle = new CustomStyleDatagrid();
                    datagridranking.QueryCellStyle += DataGrid_QueryCellStyle;
                });
            }
            else
            {
                // The counts checked here are read before the queued removal above has run, so a
                // removal that already happened is still counted. The inner checks repeat the test
                // at the time the removal runs.
                if (ifsquaddeleted && this.sf_tabview.Items.Count >= 4)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (this.sf_tabview.Items.Count > 3)
                        {
                            this.sf_tabview.Items.RemoveAt(3);
                        }
                    });
                }
                else
                {
                    // With the squad tab kept, Ranking is still at index 4, so only a view with at
                    // least five tabs has it removed.
                    if (this.sf_tabview.Items.Count >= 5)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (this.sf_tabview.Items.Count > 4)
                            {
                                this.sf_tabview.Items.RemoveAt(4);
                            }
                        });
                    }
                }
            }

            //existing tab social
            if (this.sporttype == "Football")
            {
                this._tabindexList.Add("Social");
            }

            return _gmm;
        }

        /// <summary>
        /// Same trimming as activateTabsForGame, but _tabindexList names only the tabs that stay.
        /// Linesup is added only with squad data and Ranking only with ranking data, so the list
        /// order follows the tabs left in the view. Example: a Football game with ranking but no
        /// squad yields Info, Timeline, News, Ranking, Social.
        /// </summary>
        public GameDetailsObject activateTabsForGame2(GameDetailsObject _gmm)
        {
            _tabindexList.Clear();
            if (this.sporttype == "Football")
            {
                //always exists so no need to check if exists      
                this._tabindexList.Add("Info");
                this._tabindexList.Add("Timeline");
                this._tabindexList.Add("News");
            }
            //existing tab team squad,linesup lnp is 1
            bool ifsquaddeleted = false;


            if (_gmm.Tabs.Contains(",5") || _gmm.Tabs.Contains(",7") || (_gmm.Lnp != null && _gmm.Lnp == "1"))
            {
                this.activesquad = true;
                // Added right after News, matching the position of the squad tab in the view.
                this._tabindexList.Add("Linesup");
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (this.sf_tabview.Items.Count > 3)
                    {
                        this.sf_tabview.Items.RemoveAt(3);
                    }
                });

                ifsquaddeleted = true;
            }

            //existing tab ranking
            if (_gmm.Tabs.Contains(",3"))
            {
                // activerankng becomes true only when this queued block runs, even though Ranking
                // is added to the list at once below.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.activerankng = true;

                    datagridranking.GridColumnSizer = new CustomColumnSizerDatagrid(datagridranking);
                    datagridranking.GridStyle = new CustomStyleDatagrid();
                    datagridranking.QueryCellStyle += DataGrid_QueryCellStyle;
                });
                // Added before Social, so the list order stays Info, Timeline, News, then Linesup
                // and Ranking if present, then Social.
                this._tabindexList.Add("Ranking");
            }
            else
            {
                // The counts read here may not yet reflect the queued removal above, so the inner
                // check tests the count again before it removes anything.
                if (ifsquaddeleted && this.sf_tabview.Items.Count >= 4)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (this.sf_tabview.Items.Count > 3)
                        {
                            this.sf_tabview.Items.RemoveAt(3);
                        }
                    });
                }
                else
                {
                    if (this.sf_tabview.Items.Count >= 5)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (this.sf_tabview.Items.Count > 4)
                            {
                                this.sf_tabview.Items.RemoveAt(4);
                            }
                        });
                    }
                }
            }

            //existing tab social
            if (this.sporttype == "Football")
            {
                this._tabindexList.Add("Social");
            }

            return _gmm;
        }


        /// <summary>
        /// Nothing is awaited, so the whole body runs before the returned task completes. The work
        /// depends on the flags set by the activateTabs methods.
        /// </summary>
        public async Task GameDetailsLoadinginTimerAsync()
        {
            if (this.sporttype == "Football")
            {
                // Set before fillNews is called, so the news tab is treated as already loaded.
                this.news_loaded_first_time = true;
                fillNews(_team1id, _team2id);

                // Schedules a tweet load through a one-shot timer and does not wait for it.
                TweeterPart();
            }

            // Rankings are filled from the game's Cupid only when the ranking tab was found
            // present.
            if (this.activerankng)
            {
                fillRankings(this._gamedetails.Cupid);
            }

            // Both formations must be non-null and non-empty. The four line strings are only
            // compared against the empty string.
            if (this.activesquad && this._gamedetails.Formation1 != null && this._gamedetails.Formation2 != null && this._gamedetails.Formation1 != "" && this._gamedetails.Formation2 != ""
                && this._gamedetails.Linesaway != "" && this._gamedetails.Lineshome != "" && this._gamedetails.Substitutesaway != "" && this._gamedetails.Substituteshome != "")
            {
                // Home and away lists are each built from their starting line string plus their
                // substitutes string before fillSquad reads _gamedetails.
                this._gamedetails.HomePlayerList = ServiceGameDetails.getLinesUp(this._gamedetails.Lineshome, this._gamedetails.Substituteshome);
                this._gamedetails.AwayPlayerList = ServiceGameDetails.getLinesUp(this._gamedetails.Linesaway, this._gamedetails.Substitutesaway);

                fillSquad(this.sporttype, _gamedetails);
            }
        }



        /// <summary>
        /// With ConfigureAwait(false), setStatisticsDetails can resume off the UI thread, which is
        /// why it queues all of its view work. Being async void, any exception it raises is not
        /// returned to the caller.
        /// </summary>
        public async void getStatisticsfortheGame()
        {
            // The result may be null. setStatisticsDetails then hides the whole statistics block.
            this._statisticsgame = await ServiceGameDetailsFirebase.getGameStatiscitsINHERE(this.sporttype, this.gameid).ConfigureAwait(false);
            setStatisticsDetails();
        }

        /// <summary>
        /// Shows the statistics block only when _statisticsgame exists and both possession values
        /// are non-zero. Each pair of stat rows is shown only when both teams' strings are non-null
        /// and non-empty. Example: Savesteam1 "3" with Savesteam2 "" hides the saves row, while the
        /// other rows stay visible.
        /// </summary>
        public void setStatisticsDetails()
        {
            // Cleared first, so the chart receives exactly two possession entries on success and
            // none on the hidden path.
            this._ballpossesionteams.Clear();

            if (this._statisticsgame != null && this._statisticsgame.Ballposteam1 != 0 && this._statisticsgame.Ballposteam2 != 0)
            {
                //all exists  - ballposteam1  && ballposteam2
                bool totalshots = true, shotsongoal = true, shotsofgoal = true, blockedshots = true, saves = true, fouls = true, yellow = true, red = true, corners = true, offsides = true;


                // Team 1 is added before team 2, so the chart's first slice belongs to team 1.
                BallPossessionTeams _ballteam1 = new BallPossessionTeams(this._statisticsgame.Ballposteam1);
                BallPossessionTeams _ballteam2 = new BallPossessionTeams(this._statisticsgame.Ballposteam2);
                this._ballpossesionteams.Add(_ballteam1);
                this._ballpossesionteams.Add(_ballteam2);

                // Each flag below is worked out on the calling thread and captured by the queued
                // UI block.
                if (this._statisticsgame.Totalshotsteam1 == null || this._statisticsgame.Totalshotsteam2 == null || this._statisticsgame.Totalshotsteam1 == "" || this._statisticsgame.Totalshotsteam2 == "")
                {
                    totalshots = false;
                }
                if (this._statisticsgame.Shotsongoalteam1 == null || this._statisticsgame.Shotsongoalteam2 == null || this._statisticsgame.Shotsongoalteam1 == "" || this._statisticsgame.Shotsongoalteam2 == "")
                {
                    shotsongoal = false;
                }
                if (this._statisticsgame.Shotsoffgoalteam1 == null || this._statisticsgame.Shotsoffgoalteam2 == null || this._statisticsgame.Shotsoffgoalteam1 == "" || this._statisticsgame.Shotsoffgoalteam2 == "")
                {
                    shotsofgoal = false;
                }
                if (this._statisticsgame.Blockedshotsteam1 == null || this._statisticsgame.Blockedshotsteam2 == null || this._statisticsgame.Blockedshotsteam1 == "" || this._statisticsgame.Blockedshotsteam2 == "")
                {
                    blockedshots = false;
                }
                if (this._statisticsgame.Savesteam1 == null || this._statisticsgame.Savesteam2 == null || this._statisticsgame.Savesteam1 == "" || this._statisticsgame.Savesteam2 == "")
                {
                    saves = false;
                }
                if (this._statisticsgame.Foulsteam1 == null || this._statisticsgame.Foulsteam2 == null || this._statisticsgame.Foulsteam1 == "" || this._statisticsgame.Foulsteam2 == "")
                {
                    fouls = false;
                }

                if (this._statisticsgame.Yellowteam1 == null || this._statisticsgame.Yellowteam2 == null || this._statisticsgame.Yellowteam1 == "" || this._statisticsgame.Yellowteam2 == "")
                {
                    yellow = false;
                }
                if (this._statisticsgame.Redteam1 == null || this._statisticsgame.Redteam2 == null || this._statisticsgame.Redteam1 == "" || this._statisticsgame.Redteam2 == "")
                {
                    red = false;
                }
                if (this._statisticsgame.Cornersteam1 == null || this._statisticsgame.Cornersteam2 == null || this._statisticsgame.Cornersteam1 == "" || this._statisticsgame.Cornersteam2 == "")
                {
                    corners = false;
                }
                if (this._statisticsgame.Offsidesteam1 == null || this._statisticsgame.Offsidesteam2 == null || this._statisticsgame.Offsidesteam1 == "" || this._statisticsgame.Offsidesteam2 == "")
                {
                    offsides = false;
                }

                // All binding and visibility changes run on the main thread, because this method
                // may be reached from a background continuation.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Both the X and Y bindings use the Possesion property of BallPossessionTeams.
                    // The cast requires chart_ to be an AccumulationSeries.
                    this.chart_.ItemsSource = this._ballpossesionteams;
                    this.chart_.XBindingPath = "Possesion";
                    ((AccumulationSeries)this.chart_).YBindingPath = "Possesion";

                    // Every label shares the same statistics object as its binding context. Each
                    // label's own binding in the page markup picks its field.
                    lblballpossteam1.BindingContext = this._statisticsgame;
                    lblballpossteam2.BindingContext = this._statisticsgame;

                    lbltotalshotsteam1.BindingContext = this._statisticsgame;
                    lbltotalshotsteam2.BindingContext = this._statisticsgame;

                    lblshotsongoalteam1.BindingContext = this._statisticsgame;
                    lblshotsongoalteam2.BindingContext = this._statisticsgame;

                    lblshotsofgoalteam1.BindingContext = this._statisticsgame;
                    lblshotsofgoalteam2.BindingContext = this._statisticsgame;

                    lblblockedshotsteam1.BindingContext = this._statisticsgame;
                    lblblockedshotsteam2.BindingContext = this._statisticsgame;

                    lblsavesteam1.BindingContext = this._statisticsgame;
                    lblsavesteam2.BindingContext = this._statisticsgame;

                    lblfoulsteam1.BindingContext = this._statisticsgame;
                    lblfoulsteam2.BindingContext = this._statisticsgame;

                    lblyellowteam1.BindingContext = this._statisticsgame;
                    lblyellowteam2.BindingContext = this._statisticsgame;

                    lblredteam1.BindingContext = this._statisticsgame;
                    lblredteam2.BindingContext = this._statisticsgame;

                    lblcornersteam1.BindingContext = this._statisticsgame;
                    lblcornersteam2.BindingContext = this._statisticsgame;

                    lbloffsidesteam1.BindingContext = this._statisticsgame;
                    lbloffsidesteam2.BindingContext = this._statisticsgame;

                    // Every row is made visible first and hidden again when its data is missing, so
                    // a row or block hidden on an earlier load is shown once later data fills it in.
                    this.stacklayoutStatistics.IsVisible = true;
                    this.stacktotalshots.IsVisible = true;
                    this.stackshotsongoal.IsVisible = true;
                    this.stackshotsofgoal.IsVisible = true;
                    this.stackblockshots.IsVisible = true;
                    this.stacksaves.IsVisible = true;
                    this.stackfouls.IsVisible = true;
                    this.stackyellow.IsVisible = true;
                    this.stackred.IsVisible = true;
                    this.stackcorners.IsVisible = true;
                    this.stackoffsides.IsVisible = true;
                    // Each row is hidden only when the flag for that pair was cleared above.
                    if (!totalshots)
                    {
                        this.stacktotalshots.IsVisible = false;
                    }
                    if (!shotsongoal)
                    {
                        this.stackshotsongoal.IsVisible = false;
                    }
                    if (!shotsofgoal)
                    {
                        this.stackshotsofgoal.IsVisible = false;
                    }
                    if (!blockedshots)
                    {
                        this.stackblockshots.IsVisible = false;
                    }
                    if (!saves)
                    {
                        this.stacksaves.IsVisible = false;

                    }
                    if (!fouls)
                    {
                        this.stackfouls.IsVisible = false;

                    }
                    if (!yellow)
                    {
                        this.stackyellow.IsVisible = false;
                    }
                    if (!red)
                    {
                        this.stackred.IsVisible = false;
                    }
                    if (!corners)
                    {
                        this.stackcorners.IsVisible = false;
                    }
                    if (!offsides)
                    {
                        this.stackoffsides.IsVisible = false;
                    }
                });
            }
            else
            {
                // Reached when the statistics object is null or either team's possession is zero.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.stacklayoutStatistics.IsVisible = false;

                });
            }
        }

        /// <summary>
        /// Returning false makes a Device.StartTimer callback run once. Each call opens new
        /// realtime subscriptions in place of the earlier ones.
        /// </summary>
        public bool TimerElapsedforListeningFirebase()
        {
            // Closes any earlier subscriptions first, so a repeated call leaves only one set of
            // listeners delivering updates.
            DisposeListeners();
            // Only the first call attaches the page handlers. Later calls return early inside it.
            HookListenerLifecycle();
            ListenChangesFromFirebaseINHERE(this.sporttype, this.gameid);

            // Tweet listeners are opened only for Football, matching where TweeterPart is used.
            if (this.sporttype == "Football")
            {

                ListenTweeterchanges();

            }

            return false;
        }

        /// <summary>
        /// Holds the game subscription handle. It is null when no subscription is open.
        /// </summary>
        private IDisposable _gameListener;
        /// <summary>
        /// Handles for the two teams' tweet subscriptions, replaced by ListenTweeterchanges and
        /// cleared by DisposeListeners.
        /// </summary>
        private IDisposable _team1TweetListener;
        private IDisposable _team2TweetListener;
        /// <summary>
        /// Prevents the Appearing and Disappearing handlers from being added more than once. Each
        /// extra pair would resubscribe and dispose again on every appearance.
        /// </summary>
        private bool _listenerLifecycleHooked;

        /// <summary>
        /// The listeners are disposed when the page disappears and opened again when it appears.
        /// </summary>
        private void HookListenerLifecycle()
        {
            // Returning here keeps repeated calls from TimerElapsedforListeningFirebase, including
            // those made by the Appearing handler, from stacking handlers.
            if (_listenerLifecycleHooked)
            {
                return;
            }
            _listenerLifecycleHooked = true;
            Disappearing += (s, e) => DisposeListeners();
            // Reappearing runs the full re-listen path, which first disposes whatever is still
            // open.
            Appearing += (s, e) => TimerElapsedforListeningFirebase();
        }

        /// <summary>
        /// Can be called when nothing is open. Setting each handle to null after disposing it keeps
        /// a later call from disposing the same subscription twice.
        /// </summary>
        private void DisposeListeners()
        {
            _gameListener?.Dispose();
            _gameListener = null;
            _team1TweetListener?.Dispose();
            _team1TweetListener = null;
            _team2TweetListener?.Dispose();
            _team2TweetListener = null;
        }

        /// <summary>
        /// Fills the head-to-head list and the timeline events from _gamedetails. Nothing is
        /// awaited, and the method returns true whether or not the details are present.
        /// </summary>
        public async Task<bool> LoadTimeLineTabNORMAL()
        {
            if (this._gamedetails != null)
            {
                // The converted result's lastgameslist may be null. The head-to-head section is
                // then left untouched.
                Model.GameDetailsModel.LastGamesForTeamInfo _headtoheads = ServiceGameDetails.ConvertLastGamesForGameDetails(this._gamedetails.Head2head);
                this._gamedetails.Head2headgames = _headtoheads.lastgameslist;
                if (this._gamedetails.Head2headgames != null)
                {
                    var hd2hd = this._gamedetails.Head2headgames;
                    // More than six games shows only the first five, and zero games hides the
                    // section. One to six games shows them all. Example: seven games bind five,
                    // six games bind six.
                    if(hd2hd.Count>6)
                    {
                        listviewhead2headgames.BindingContext = hd2hd.Take(5);
                    }
                    else if(hd2hd.Count==0)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            this.stacklayoutHead2Head.IsVisible = false;
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            listviewhead2headgames.BindingContext = hd2hd;
                        });
                    }
                }
                if (this._gamedetails.Events != null)
                {
                    // _timelineevents is rebuilt only when an Events string is present. Otherwise
                    // it keeps its previous value.
                    this._timelineevents = ServiceGameDetails.convertTimeLineEvents(this._gamedetails.Events);
                }
            }
            return true;
        }


        //######################           TWEETER PART                               #####################################################
        public void TweeterPart()
        {
            // TimerElapsedTweeterLoading returns false, so each call schedules exactly one load
            // 300 ms later. Every tweet update from the listeners schedules another load.
            Device.StartTimer(TimeSpan.FromMilliseconds(300), new Func<bool>(TimerElapsedTweeterLoading));
        }

        private bool TimerElapsedTweeterLoading()
        {
            // A new service is created on each load, and the tweet HTML is fetched through its
            // synchronous method.
            ServiceTweeter _tweet = new ServiceTweeter();
            var result = _tweet.setSocial_TweetsNonAsync(this._team1id, this._team2id);

            // Only a result holding exactly one entry replaces the HTML. Any other result leaves
            // the previous content in html_source1.
            if (result != null && result.Count == 1)
            {
                html_source1.Html = result[0];
            }

            // The source is set again even when its HTML did not change, so the web view reloads
            // whatever html_source1 holds.
            if (this.html_source1 != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    webView_social1.Source = html_source1;
                });
            }
            // Returning false stops the timer after this single run.
            return false;
        } 

        /// <summary>
        /// Opens one realtime subscription per team, each on that team's node under the tweet path.
        /// Every non-null update reloads the tweets on the main thread. The handles are stored so
        /// DisposeListeners can close them.
        /// </summary>
        public void ListenTweeterchanges()
        {
            Model.FirebaseModel.TweeterLastTweetUpdate _lastupdatetweeter_team1 = new Model.FirebaseModel.TweeterLastTweetUpdate();
            var _tweetsubscription1 = new FirebaseClient("https://scores-db.example/tweet/")
                                        .Child(this._team1id)
                                        .AsObservable<Model.FirebaseModel.TweeterLastTweetUpdate>(null, _team1id)
                                        .Subscribe((t) =>
                                        {
                                            // The local is written only inside this callback, and
                                            // only the callback reads it.
                                            _lastupdatetweeter_team1 = t.Object;
                                            if (_lastupdatetweeter_team1 != null)
                                            {
                                                Console.WriteLine("OFXXXFFF1" + _lastupdatetweeter_team1.lastupdate.ToString());
                                                Device.BeginInvokeOnMainThread(() =>
                                                {
                                                    // Each non-null update schedules a fresh tweet load,
                                                    // so rapid updates can queue several loads.
                                                    this.TweeterPart();
                                                });
                                            }
                                        });

            Model.FirebaseModel.TweeterLastTweetUpdate _lastupdatetweeter_team2 = new Model.FirebaseModel.TweeterLastTweetUpdate();
            var _tweetsubscription2 = new FirebaseClient("https://scores-db.example/tweet/")
                                       .Child(this._team2id)
                                       .AsObservable<Model.FirebaseModel.TweeterLastTweetUpdate>(null, _team2id)
                                       .Subscribe((t) =>
                                       {
                                           _lastupdatetweeter_team2 = t.Object;
                                           if (_lastupdatetweeter_team2 != null)
                                           {
                                               Console.WriteLine("OFXXXFFF2" + _lastupdatetweeter_team2.lastupdate.ToString());
                                               Device.BeginInvokeOnMainThread(() =>
                                               {
                                                   this.TweeterPart();
                                               });
                                           }
                                       });
            // Stored after both subscriptions are open. The previous handles were already disposed
            // by TimerElapsedforListeningFirebase.
            _team1TweetListener = _tweetsubscription1;
            _team2TweetListener = _tweetsubscription2;


        }
        private void WebView_social1_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Cancels every navigation request that raises this event for the web view.
            e.Cancel = true;
        }


        //######################           FIREBASE PART                               #####################################################

        public async Task<bool> GetGameDetailsFromFirebase(string sporttype, string gameid)
        {
            // Replaces _gamedetails with the fetched details before the start time is worked out.
            this._gamedetails = await ServiceGameDetailsFirebase.getGameDetailsINHERE(sporttype, gameid);

            // Any failure while reading or parsing the date is swallowed, and timeleft_ then keeps
            // its previous value.
            try
            {
                if (this._gamedetails.Dateofevent.Length > 0)
                {
                    DateTime dt1 = DateTime.Now;
                    // The date and start time are joined with a space and must match "yyyy-MM-dd
                    // HH:mm" exactly under the invariant culture, or ParseExact throws.
                    DateTime dt2 = DateTime.ParseExact(this._gamedetails.Dateofevent + " " + this._gamedetails.TimeofEvetnStart, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

                    TimeSpan diff = dt2.Subtract(dt1);
                    // Whole seconds from now until the start, truncated toward zero and negative
                    // once the start has passed. Example: a start 90 minutes away gives 5400.
                    timeleft_ = (int)diff.TotalSeconds;
                }

            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Turns a team's recent results into W, D and L markers. At most the first five entries
        /// are read, matched case-insensitively, and any other value is skipped, so the output can
        /// be shorter than five. Example: w, D, x, l, w, d gives W, D, L, W. A null or empty list
        /// gives an empty list.
        /// </summary>
        public List<Model.GameDetailsModel.LastGamesWDL> convertFromLastGamestoWDLChars(List<Model.GameDetailsModel.LastGamesforTeam> list)
        {
            List<Model.GameDetailsModel.LastGamesWDL> _charlist = new List<Model.GameDetailsModel.LastGamesWDL>();
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Stops after index 4, so at most five entries are read.
                    if (i >= 5)
                    {
                        break;
                    }

                    if (list[i].W_d_l_result.ToLower() == "w")
                    {
                        Model.GameDetailsModel.LastGamesWDL _c = new Model.GameDetailsModel.LastGamesWDL();
                        _c.LastgameCharacter = "W";
                        _charlist.Add(_c);
                    }
                    else if (list[i].W_d_l_result.ToLower() == "l")
                    {
                        Model.GameDetailsModel.LastGamesWDL _c = new Model.GameDetailsModel.LastGamesWDL();
                        _c.LastgameCharacter = "L";
                        _charlist.Add(_c);
                    }
                    else if (list[i].W_d_l_result.ToLower() == "d")
                    {
                        Model.GameDetailsModel.LastGamesWDL _c = new Model.GameDetailsModel.LastGamesWDL();
                        _c.LastgameCharacter = "D";
                        _charlist.Add(_c);
                    }

                }
            }

            return _charlist;
        }


        /// <summary>
        /// Subscribes to the game's node under the sport's path. Each snapshot is converted to a
        /// GameDetailsObject and handed to setBindingContextsLiveUpdate, together with timeline
        /// events rebuilt only when the Events string differs from the loaded details.
        /// </summary>
        public void ListenChangesFromFirebaseINHERE(string sporttype, string gameid)
        {
            GameDetailsFirebase _gamedetfirebase = new GameDetailsFirebase();
            var _gamesubscription = new FirebaseClient("https://scores-db.example/games/" + sporttype + "/")
                                          .Child(gameid)
                                          .AsObservable<GameDetailsFirebase>(null, gameid)
                                          .Subscribe((t) =>
                                          {
                                              _gamedetfirebase = t.Object;
                                              GameDetailsObject _gmm = changeFGameDetailsFirebaseTOGameDetailsObject(_gamedetfirebase);
                                              List<Model.GameDetailsModel.TimeLineEvents> _timelinetemp = new List<Model.GameDetailsModel.TimeLineEvents>();
                                              // String inequality compares values, so the timeline
                                              // is converted again only when its text has changed.
                                              // Otherwise an empty list is passed on.
                                              if (_gmm.Events != this._gamedetails.Events)
                                              {
                                                  _timelinetemp = ServiceGameDetails.convertTimeLineEvents(_gmm.Events);
                                              }
                                              Console.WriteLine("OFFFFF" + _gamedetfirebase.referee?.ToString());
                                              setBindingContextsLiveUpdate(_gmm, _timelinetemp);
                                          });
            // Stored so DisposeListeners can end this subscription when the page disappears or
            // when the listeners are reopened.
            _gameListener = _gamesubscription;

            // Reads the local as it stands when Subscribe returns. Snapshots that arrive later
            // update it only inside the callback.
            if (_gamedetfirebase != null && _gamedetfirebase.stadium != null)
            {
                Console.WriteLine(_gamedetfirebase.stadium.ToString());
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies a realtime snapshot into a GameDetailsObject. cupinfo is dereferenced directly,
        /// so it must be present. The date keeps only the text before the first space. Without a
        /// space, Dateofevent is left unset.
        /// </summary>
        public GameDetailsObject changeFGameDetailsFirebaseTOGameDetailsObject(GameDetailsFirebase gmm)
        {
            GameDetailsObject _gamed = new GameDetailsObject();
            _gamed.Playerofthegame = gmm.playerofthegame;
            _gamed.Head2head = gmm.head2head;
            _gamed.H2haway = gmm.h2haway;
            _gamed.H2hdraw = gmm.h2hdraw;
            _gamed.H2hhome = gmm.h2hhome;
            _gamed.Logo1 = gmm.logo1;
            _gamed.Logo2 = gmm.logo2;
            _gamed.Awaylastgames = gmm.awaylastgames;
            _gamed.Country = gmm.cupinfo.cnt;
            _gamed.Cupid = gmm.cupinfo.cupid;
            _gamed.Cupname = gmm.cupinfo.cp;
            _gamed.Cuptype = gmm.cupinfo.cuptype;
            string dttemp = gmm.cupinfo.dt;

            if (dttemp != null && dttemp.Length > 0 && dttemp.Contains(" "))
            {
                dttemp = dttemp.Substring(0, dttemp.IndexOf(" "));
                _gamed.Dateofevent = dttemp;
            }
            _gamed.Events = gmm.events;
            _gamed.Formation1 = gmm.formation1;
            _gamed.Formation2 = gmm.formation2;
            _gamed.Homelastgames = gmm.homelastgames;
            _gamed.Referee = gmm.referee;
            _gamed.Score = gmm.score;
            string scoretemp = gmm.score;
            // Splits the score at the first dash. Example: "2 - 1" gives Score1 "2 " with its
            // trailing space kept, and Score2 "1" trimmed. Without a dash, both stay unset.
            if (scoretemp != null && scoretemp.Length > 0 && scoretemp.Contains("-"))
            {
                _gamed.Score1 = scoretemp.Substring(0, scoretemp.IndexOf("-"));
                _gamed.Score2 = scoretemp.Substring(scoretemp.IndexOf("-") + 1).Trim();
            }
            _gamed.Stadium = gmm.stadium;
            _gamed.Timeingame = gmm.timeingame;
            _gamed.Tabs = gmm.cupinfo.tabs;
            _gamed.Team1 = gmm.cupinfo.tm1;
            _gamed.Team1id = gmm.cupinfo.t1id;
            _gamed.Team2 = gmm.cupinfo.tm2;
            _gamed.Team2id = gmm.cupinfo.t2id;
            _gamed.Timeline = gmm.timeline;
            // Each TV field defaults to an empty string when tv or that entry is null, so readers
            // never see null there.
            _gamed.Tvinfo_all = "";
            if (gmm.tv != null && gmm.tv.all != null)
                _gamed.Tvinfo_all = gmm.tv.all;
            _gamed.Tvinfo_hd = "";
            if (gmm.tv != null && gmm.tv.hd != null) _gamed.Tvinfo_hd = gmm.tv.hd;
            _gamed.Tvinfo_ip = "";
            if (gmm.tv != null && gmm.tv.ip != null) _gamed.Tvinfo_ip = gmm.tv.ip;
            _gamed.Tvinfo_sd = "";
            if (gmm.tv != null && gmm.tv.sd != null) _gamed.Tvinfo_sd = gmm.tv.sd;

            return _gamed;
        }

        public void Lstviewnewsteam1_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            var setlectedobj = e.AddedItems[0] as NewsTeam;
            if (setlectedobj != null)
            {
                var sourcelink = setlectedobj.Sourcelink;
            }
        }
        public void Lstviewnewsteam2_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            var setlectedobj = e.AddedItems[0] as NewsTeam;
            if (setlectedobj != null)
            {
                var sourcelink = setlectedobj.Sourcelink;
            }
        }
    }
}
