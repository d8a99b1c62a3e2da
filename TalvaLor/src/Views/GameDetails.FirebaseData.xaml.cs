/*
 * Fills a match details page from Firebase data and keeps it current while the page is shown.
 * GetGameDetailsFromFirebase loads the game into _gamedetails and computes the countdown.
 * start_on_timeline_async builds the head-to-head list and timeline from it, binds them, and ten
 * seconds later TimerElapsedforListeningFirebase opens realtime subscriptions. Each game update is
 * converted by changeFGameDetailsFirebaseTOGameDetailsObject and handed to
 * setBindingContextsLiveUpdate, and each team feed update schedules a reload of the HTML in
 * webView_social1. The subscriptions live in fields so they can be disposed on Disappearing and
 * reopened on Appearing, and the favorite icon adds or removes the game's league in local storage.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
using Firebase.Database;
using Firebase.Database.Query;
using Firebase.Database.Streaming;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameDetails : BackbuttonContentPage
    {
        /// <summary>
        /// Rebuilds the statistics section from _statisticsgame: the two possession values feed the
        /// chart, and each other statistic row is shown only when both teams have a non-empty
        /// value. The flags are worked out on the calling thread; all view changes are queued to
        /// the main thread.
        /// </summary>
        public void setStatisticsDetails()
        {
            // Cleared on every call so repeated updates never stack more than the two possession
            // entries in the chart source.
            _ballpossesionteams.Clear();
            // The whole section needs both possession values to be non-zero, so 55/45 shows it
            // while 100/0 or a missing record hides it entirely through the else branch.
            if (_statisticsgame != null
                && _statisticsgame.Ballposteam1 != 0
                && _statisticsgame.Ballposteam2 != 0)
            {
                // One flag per statistic row; each starts true and is cleared below when either
                // team's text is null or empty.
                bool totalshots = true;
                bool shotsongoal = true;
                bool shotsofgoal = true;
                bool blockedshots = true;
                bool saves = true;
                bool fouls = true;
                bool yellow = true;
                bool red = true;
                bool corners = true;
                bool offsides = true;

                // The chart gets exactly two items, team 1 first, e.g. possession 55 and 45.
                BallPossessionTeams _bpt_1 = new BallPossessionTeams(_statisticsgame.Ballposteam1);
                BallPossessionTeams _bpt_2 = new BallPossessionTeams(_statisticsgame.Ballposteam2);
                _ballpossesionteams.Add(_bpt_1);
                _ballpossesionteams.Add(_bpt_2);

              
                // A row needs both sides: "7" for team 1 and "" for team 2 hides the total shots
                // row.
                if (_statisticsgame.Totalshotsteam1 == null
                    || _statisticsgame.Totalshotsteam2 == null
                    || _statisticsgame.Totalshotsteam1 == ""
                    || _statisticsgame.Totalshotsteam2 == "")
                {
                    totalshots = false;
                }

                if (_statisticsgame.Shotsongoalteam1 == null
                    || _statisticsgame.Shotsongoalteam2 == null
                    || _statisticsgame.Shotsongoalteam1 == ""
                    || _statisticsgame.Shotsongoalteam2 == "")
                {
                    shotsongoal = false;
                }

                if (_statisticsgame.Shotsoffgoalteam1 == null
                    || _statisticsgame.Shotsoffgoalteam2 == null
                    || _statisticsgame.Shotsoffgoalteam1 == ""
                    || _statisticsgame.Shotsoffgoalteam2 == "")
                {
                    shotsofgoal = false;
                }

                if (_statisticsgame.Blockedshotsteam1 == null
                    || _statisticsgame.Blockedshotsteam2 == null
                    || _statisticsgame.Blockedshotsteam1 == ""
                    || _statisticsgame.Blockedshotsteam2 == "")
                {
                    blockedshots = false;
                }

                if (_statisticsgame.Savesteam1 == null
                    || _statisticsgame.Savesteam2 == null
                    || _statisticsgame.Savesteam1 == ""
                    || _statisticsgame.Savesteam2 == "")
                {
                    saves = false;
                }

                if (_statisticsgame.Foulsteam1 == null
                    || _statisticsgame.Foulsteam2 == null
                    || _statisticsgame.Foulsteam1 == ""
                    || _statisticsgame.Foulsteam2 == "")
                {
                    fouls = false;
                }
                

                if (_statisticsgame.Yellowteam1 == null
                    || _statisticsgame.Yellowteam2 == null
                    || _statisticsgame.Yellowteam1 == ""
                    || _statisticsgame.Yellowteam2 == "")
                {
                    yellow = false;
                }



                if (_statisticsgame.Redteam1 == null
                    || _statisticsgame.Redteam2 == null
                    || _statisticsgame.Redteam1 == ""
                    || _statisticsgame.Redteam2 == "")
                {
                    red = false;
                }


                if (_statisticsgame.Cornersteam1 == null
                    || _statisticsgame.Cornersteam2 == null
                    || _statisticsgame.Cornersteam1 == ""
                    || _statisticsgame.Cornersteam2 == "")
                {
                    corners = false;
                }
                if (_statisticsgame.Offsidesteam1 == null
                    || _statisticsgame.Offsidesteam2 == null
                    || _statisticsgame.Offsidesteam1 == ""
                    || _statisticsgame.Offsidesteam2 == "")
                {
                    offsides = false;
                }


                // The flags are captured by this closure, so the visibility decided here is the
                // one applied when the main thread runs it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Both axis paths point at the same property, so each item's possession value
                    // serves as its own category and its own value.
                    chart_.ItemsSource = _ballpossesionteams;
                    chart_.XBindingPath = "Possesion";
                    chart_.YBindingPath = "Possesion";

                    // Every label is bound to the same statistics object; the property each one
                    // shows is set in its own binding.
                    lblballpossteam1.BindingContext = _statisticsgame;
                    lblballpossteam2.BindingContext = _statisticsgame;

                    lbltotalshotsteam1.BindingContext = _statisticsgame;
                    lbltotalshotsteam2.BindingContext = _statisticsgame;

                    lblshotsongoalteam1.BindingContext = _statisticsgame;
                    lblshotsongoalteam2.BindingContext = _statisticsgame;

                    lblshotsofgoalteam1.BindingContext = _statisticsgame;
                    lblshotsofgoalteam2.BindingContext = _statisticsgame;

                    lblblockedshotsteam1.BindingContext = _statisticsgame;
                    lblblockedshotsteam2.BindingContext = _statisticsgame;

                    lblsavesteam1.BindingContext = _statisticsgame;
                    lblsavesteam2.BindingContext = _statisticsgame;

                    lblfoulsteam1.BindingContext = _statisticsgame;
                    lblfoulsteam2.BindingContext = _statisticsgame;

                    lblyellowteam1.BindingContext = _statisticsgame;
                    lblyellowteam2.BindingContext = _statisticsgame;

                    lblredteam1.BindingContext = _statisticsgame;
                    lblredteam2.BindingContext = _statisticsgame;

                    lblcornersteam1.BindingContext = _statisticsgame;
                    lblcornersteam2.BindingContext = _statisticsgame;

                    lbloffsidesteam1.BindingContext = _statisticsgame;
                    lbloffsidesteam2.BindingContext = _statisticsgame;

                    // Every row is made visible first and hidden again when its data is missing, so
                    // a row hidden on an earlier update is shown once later data fills it in.
                    stacklayoutStatistics.IsVisible = true;
                    stacktotalshots.IsVisible = true;
                    stackshotsongoal.IsVisible = true;
                    stackshotsofgoal.IsVisible = true;
                    stackblockshots.IsVisible = true;
                    stacksaves.IsVisible = true;
                    stackfouls.IsVisible = true;
                    stackyellow.IsVisible = true;
                    stackred.IsVisible = true;
                    stackcorners.IsVisible = true;
                    stackoffsides.IsVisible = true;
                    if (!totalshots)
                    {
                        stacktotalshots.IsVisible = false;
                    }

                    if (!shotsongoal)
                    {
                        stackshotsongoal.IsVisible = false;
                    }

                    if (!shotsofgoal)
                    {
                        stackshotsofgoal.IsVisible = false;
                    }

                    if (!blockedshots)
                    {
                        stackblockshots.IsVisible = false;
                    }

                    if (!saves)
                    {
                        stacksaves.IsVisible = false;
                    }

                    if (!fouls)
                    {
                        stackfouls.IsVisible = false;
                    }
                    if (!yellow)
                    {
                        stackyellow.IsVisible = false;
                    }
                    if (!red)
                    {
                        stackred.IsVisible = false;
                    }
                    if (!corners)
                    {
                        stackcorners.IsVisible = false;
                    }
                    if (!offsides)
                    {
                        stackoffsides.IsVisible = false;
                    }
                });
            }
            else
            {
                // Without valid possession data no row is shown, including rows whose other values
                // are present.
                Device.BeginInvokeOnMainThread(() =>
                {
                    stacklayoutStatistics.IsVisible = false;
                });
            }
        }

        /// <summary>
        /// Timer callback for the start-up delay; returning false makes Device.StartTimer run it
        /// only once, so the timer attaches the Firebase listeners a single time.
        /// </summary>
        public bool TimerElapsedforListeningFirebase()
        {
            // Existing subscriptions are disposed first, so running this again from Appearing
            // replaces them instead of adding a second set.
            DisposeListeners();
            // Hooking only once matters because this method is itself attached to Appearing;
            // hooking on every run would add another handler each time the page appears.
            HookListenerLifecycle();
            ListenChangesFromFirebaseINHERE(Sporttype, Gameid);

            // The team feed listeners are opened only for the "Football" sport type; other sports
            // get the game listener alone.
            if (Sporttype == "Football")
            {
                ListenTweeterchanges();
            }

            return false;
        }

        /// <summary>
        /// Subscription handles for the game record and the two team feeds; null while not
        /// listening.
        /// </summary>
        private IDisposable _gameListener;
        private IDisposable _team1TweetListener;
        private IDisposable _team2TweetListener;
        /// <summary>
        /// Set once the Appearing and Disappearing handlers are attached, so they are attached a
        /// single time per page instance.
        /// </summary>
        private bool _listenerLifecycleHooked;

        /// <summary>
        /// Ties the listeners to page visibility: leaving the page ends them, and coming back runs
        /// the full attach sequence again.
        /// </summary>
        private void HookListenerLifecycle()
        {
            if (_listenerLifecycleHooked)
            {
                return;
            }
            _listenerLifecycleHooked = true;
            Disappearing += (s, e) => DisposeListeners();
            Appearing += (s, e) => TimerElapsedforListeningFirebase();
        }

        /// <summary>
        /// Each handle is nulled after disposal so a second call, or a later call before any
        /// listener was opened, does nothing.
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
        /// Fills the head-to-head list and the timeline events from _gamedetails; with no details
        /// loaded it only returns true.
        /// </summary>
        public async Task<bool> LoadTimeLineTabNORMAL()
        {
            if (_gamedetails != null)
            {
                // The raw Head2head value is converted into a list and stored back on
                // _gamedetails, replacing whatever list it held.
                GameDetailsModel.LastGamesForTeamInfo _lsgamesforteam =  ServiceGameDetails.ConvertLastGamesForGameDetails(_gamedetails.Head2head);
                _gamedetails.Head2headgames
                 = _lsgamesforteam.lastgameslist;

                if (_gamedetails.Head2headgames != null)
                {
                    List<GameDetailsModel.LastGamesforTeam> hd2hd = _gamedetails.Head2headgames;
                    // More than six games binds the first five; one to six games binds them all,
                    // and an empty list hides the head-to-head section.
                    if (hd2hd.Count > 6)
                    {
                        listviewhead2headgames.BindingContext = hd2hd.Take(5);
                    }
                    else
                    {
                        if(hd2hd.Count == 0)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                stacklayoutHead2Head.IsVisible = false;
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
                }
                

                // Timeline events are converted only when present, so without events
                // _timelineevents keeps its previous value.
                if (_gamedetails.Events != null)
                {
                    _timelineevents = ServiceGameDetails.convertTimeLineEvents(_gamedetails.Events);
                }
            }

            return true;
        }

        /// <summary>
        /// Delays the feed load by 300 ms through a one-shot timer, since the callback returns
        /// false.
        /// </summary>
        public void TweeterPart()
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(300), TimerElapsedTweeterLoading);

        }
        /// <summary>
        /// Asks the service for both teams' feed HTML and shows it in the first web view; the
        /// result is used only when the list holds exactly one entry.
        /// </summary>
        private bool TimerElapsedTweeterLoading()
        {
            ServiceTweeter stw = new ServiceTweeter();
            List<string> result_socials = stw.setSocial_TweetsNonAsync(_team1id, _team2id);
            // With zero or several entries the Html is left unchanged, so the web view shows its
            // previous content again.
            if (result_socials != null && result_socials.Count == 1)
            {
                html_source1.Html = result_socials[0];
            }

            if (html_source1 != null)
            {
              
                Device.BeginInvokeOnMainThread(() => {
                    webView_social1.Source = html_source1;
                });
            }

            return false;
        }

        /// <summary>
        /// Opens one realtime subscription per team; every non-null update schedules a full feed
        /// reload. The subscriptions are kept in fields and disposed when the page disappears.
        /// </summary>
        public void ListenTweeterchanges()
        {
            // The per-team subscriptions differ only in the team id; both schedule the same
            // TweeterPart reload, so an update for either team refreshes the same view.
            Model.FirebaseModel.TweeterLastTweetUpdate result_team1 = new Model.FirebaseModel.TweeterLastTweetUpdate();
            var firebaseTweeter_team1 = new FirebaseClient("https://gamefeed.example/tweet/");
            var observerforlistening_team1 = firebaseTweeter_team1.Child(_team1id).AsObservable<Model.FirebaseModel.TweeterLastTweetUpdate>(null, _team1id)
                .Subscribe((t => {

                    result_team1 = t.Object;
                    // Updates with no object are ignored; any other update triggers a reload of
                    // the feed.
                    if (result_team1 != null)
                    {
                        Console.WriteLine("OFXXXFFF1" + result_team1.lastupdate.ToString());
                    Device.BeginInvokeOnMainThread(() => {
                        TweeterPart();
                    });
                    }
                    }

                ));
            // Stored so DisposeListeners can end this subscription when the page disappears.
            _team1TweetListener = observerforlistening_team1;


            Model.FirebaseModel.TweeterLastTweetUpdate result_team2 = new Model.FirebaseModel.TweeterLastTweetUpdate();
            var firebaseTweeter_team2 = new FirebaseClient("https://gamefeed.example/tweet/");
            var observerforlistening_team2 = firebaseTweeter_team2.Child(_team2id).AsObservable<Model.FirebaseModel.TweeterLastTweetUpdate>(null, _team2id)
                .Subscribe((t => {

                    result_team2 = t.Object;
                    if (result_team2 != null)
                    {
                        Console.WriteLine("OFXXXFFF2" + result_team2.lastupdate.ToString());

                    Device.BeginInvokeOnMainThread(() => {
                        TweeterPart();
                    });
                    }
                }
                ));
            _team2TweetListener = observerforlistening_team2;
        }

        /// <summary>
        /// Every navigation inside the social web view is cancelled, so links in the loaded HTML
        /// never move the view away from that HTML.
        /// </summary>
        private void WebView_social1_Navigating(object sender, WebNavigatingEventArgs e)
        {


            var url = e.Url;

            e.Cancel = true;
        }


        /// <summary>
        /// Loads the game for the given sport and id into _gamedetails, then sets timeleft_ to the
        /// seconds until kickoff.
        /// </summary>
        public async Task<bool> GetGameDetailsFromFirebase(string sporttype, string gameid)
        {
            _gamedetails = await ServiceGameDetailsFirebase.getGameDetailsINHERE(sporttype, gameid);

            try
            {
                // Any exception in this block, such as a null _gamedetails, a missing date or a
                // time that does not match "yyyy-MM-dd HH:mm", is caught and leaves timeleft_
                // unchanged.
                if (_gamedetails.Dateofevent.Length>0)
                {
                    // Current time is taken as UTC plus one hour, and the start text is parsed
                    // against it with no zone conversion.
                    DateTime dt_ = DateTime.UtcNow.AddHours(1);

                    DateTime start_dt = DateTime.ParseExact(_gamedetails.Dateofevent + " " + _gamedetails.TimeofEvetnStart,
"yyyy-MM-dd HH:mm",
System.Globalization.CultureInfo.InvariantCulture);

                    // A start 90 minutes after that clock gives 5400 seconds; after kickoff the
                    // value is negative.
                    TimeSpan difference = start_dt.Subtract(dt_);

                    timeleft_= (int)difference.TotalSeconds;
                }
            }
            catch(Exception vv)
            {
            }

             

            return true;
        }

        /// <summary>
        /// Maps the first five recent results to single letters, case-insensitively:
        /// ["w","X","D","l","d","w"] gives W, D, L, D, since unknown values are skipped and the
        /// sixth entry is never read.
        /// </summary>
        public List<GameDetailsModel.LastGamesWDL> convertFromLastGamestoWDLChars(List<GameDetailsModel.LastGamesforTeam> list)
        {
            List<GameDetailsModel.LastGamesWDL> returnlist = new List<GameDetailsModel.LastGamesWDL>();
            if(list != null && list.Count > 0)
            {
                // Stops at five entries or the list's end, whichever comes first; a null or empty
                // list returns an empty list.
                for(int ff=0;ff< list.Count && ff < 5; ff++)
                {
                    if(list[ff].W_d_l_result.ToLower() == "w")
                    {
                        GameDetailsModel.LastGamesWDL _w = new GameDetailsModel.LastGamesWDL();
                        _w.LastgameCharacter = "W";
                        returnlist.Add(_w);
                    }else if (list[ff].W_d_l_result.ToLower() == "l")
                    {

                        GameDetailsModel.LastGamesWDL _w = new GameDetailsModel.LastGamesWDL();
                        _w.LastgameCharacter = "L";
                        returnlist.Add(_w);
                    }
                    else if (list[ff].W_d_l_result.ToLower() == "d")
                    {

                        GameDetailsModel.LastGamesWDL _w = new GameDetailsModel.LastGamesWDL();
                        _w.LastgameCharacter = "D";
                        returnlist.Add(_w);
                    }
                }
            }
            return returnlist;
        }

        /// <summary>
        /// Subscribes to one game's record under its sport type; each update is converted and
        /// pushed to the page together with any newly converted timeline events.
        /// </summary>
        public void ListenChangesFromFirebaseINHERE(string sporttype, string gameid)
        {
            GameDetailsFirebase result = new GameDetailsFirebase();

            var firebase = new FirebaseClient("https://gamefeed.example/games/" + sporttype + "/");

            // The subscription callback writes into the local result, so the check after Subscribe
            // sees the initial empty object unless an update has already arrived.
            var observerforlistening = firebase.Child(gameid).AsObservable<GameDetailsFirebase>(null,gameid)
                .Subscribe((t => {

                     
                    result = t.Object;

                    GameDetailsObject _gmmm = changeFGameDetailsFirebaseTOGameDetailsObject(result);
                    List<GameDetailsModel.TimeLineEvents> tltemp = new List<GameDetailsModel.TimeLineEvents>();
                    // Timeline events are converted only when the incoming events differ from
                    // those already held in _gamedetails; otherwise an empty list is passed on.
                    if (_gmmm.Events != _gamedetails.Events)
                    {
                        tltemp = ServiceGameDetails.convertTimeLineEvents(_gmmm.Events);
                    }
                    

                    Console.WriteLine("OFFFFF" + result.referee);

                    setBindingContextsLiveUpdate(_gmmm, tltemp);
                    

                }

            ));
            // Stored so DisposeListeners can end the game subscription when the page disappears or
            // the listeners are reopened.
            _gameListener = observerforlistening;

            if(result !=null && result.stadium != null)
            {
                System.Console.WriteLine(result.stadium.ToString());
            }



        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies a Firebase game record into the page's model, splitting the date and score and
        /// defaulting missing TV fields to empty strings. The record must have cupinfo, since
        /// several fields are read from it without a null check.
        /// </summary>
        public GameDetailsObject changeFGameDetailsFirebaseTOGameDetailsObject(GameDetailsFirebase gmm)
        {
            GameDetailsObject gmo = new GameDetailsObject();

            gmo.Playerofthegame = gmm.playerofthegame;
            gmo.Head2head = gmm.head2head;
            gmo.H2haway = gmm.h2haway;
            gmo.H2hdraw = gmm.h2hdraw;
            gmo.H2hhome = gmm.h2hhome;
            gmo.Logo1 = gmm.logo1;
            gmo.Logo2 = gmm.logo2;

            gmo.Awaylastgames = gmm.awaylastgames;
            gmo.Country = gmm.cupinfo.cnt;
            gmo.Cupid = gmm.cupinfo.cupid;
            gmo.Cupname = gmm.cupinfo.cp;
            gmo.Cuptype = gmm.cupinfo.cuptype;

            // The date keeps only the text before the first space, so "yyyy-MM-dd HH:mm" becomes
            // the date part; with no space Dateofevent stays unset.
            string dateofevent = gmm.cupinfo.dt;
            if (dateofevent != null && dateofevent.Length > 0 && dateofevent.Contains(" "))
            {
                dateofevent = dateofevent.Substring(0, dateofevent.IndexOf(" "));
                gmo.Dateofevent = dateofevent;
            }

            gmo.Events = gmm.events;
            gmo.Formation1 = gmm.formation1;
            gmo.Formation2 = gmm.formation2;
            gmo.Homelastgames = gmm.homelastgames;
            gmo.Referee = gmm.referee;
            gmo.Score = gmm.score;

            // Splits at the first dash: "2 - 1" gives Score1 "2 " and Score2 "1", and a score
            // without a dash leaves both unset.
            string getfinalscores = gmm.score;
            if (getfinalscores != null && getfinalscores.Length > 0 && getfinalscores.Contains("-"))
            {
                gmo.Score1 = getfinalscores.Substring(0, getfinalscores.IndexOf("-"));
                gmo.Score2 = getfinalscores.Substring(getfinalscores.IndexOf("-") + 1).Trim();
            }

            gmo.Stadium = gmm.stadium;
            gmo.Timeingame = gmm.timeingame;
            gmo.Tabs = gmm.cupinfo.tabs;


            gmo.Team1 = gmm.cupinfo.tm1;
            gmo.Team1id = gmm.cupinfo.t1id;

            gmo.Team2 = gmm.cupinfo.tm2;
            gmo.Team2id = gmm.cupinfo.t2id;
            gmo.Timeline = gmm.timeline;
            // Each TV field starts as an empty string and is replaced only when tv and that field
            // are both non-null.
            gmo.Tvinfo_all = "";
            if (gmm.tv != null && gmm.tv.all != null)
            {
                gmo.Tvinfo_all = gmm.tv.all;
            }

            gmo.Tvinfo_hd = "";
            if (gmm.tv != null && gmm.tv.hd != null)
            {
                gmo.Tvinfo_hd = gmm.tv.hd;
            }

            gmo.Tvinfo_ip = "";
            if (gmm.tv != null && gmm.tv.ip != null)
            {
                gmo.Tvinfo_ip = gmm.tv.ip;
            }

            gmo.Tvinfo_sd = "";
            if (gmm.tv != null && gmm.tv.sd != null)
            {
                gmo.Tvinfo_sd = gmm.tv.sd;
            }
            return gmo;
        }

        /// <summary>
        /// Expects at least one added item and that it is a NewsTeam; an empty selection or another
        /// item type throws.
        /// </summary>
        public void Lstviewnewsteam1_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            var url = (e.AddedItems[0] as NewsTeam).Sourcelink;
        }

        public void Lstviewnewsteam2_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            var url = (e.AddedItems[0] as NewsTeam).Sourcelink;
        }

        
         
        
         /// <summary>
         /// Toggles the game's league as a favorite, choosing the direction from the icon currently
         /// shown: the delete icon means it is already a favorite and is removed, any other icon
         /// means it is added.
         /// </summary>
         public void onimgAddCupToFavoriteClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                // A sender that is not an Image throws here and reaches the catch below, which
                // shows an alert and rethrows.
                if ((sender as Image).Source.ToString().Contains("icon_favorites_delete.png"))
                {
                    FavoriteCountryCupNames fcc = new FavoriteCountryCupNames();
                    fcc.Country = _gamedetails.Country;
                    fcc.Cupname = _gamedetails.Cupname;
                    fcc.Sporttype = Sporttype;
                    fcc.Leagueid = 0;

                    // The stored record is looked up by country, cup name and sport type, so the
                    // removal works on the saved entry with its own id.
                    fcc = _sqlmanager.getFavoriteCountryCupNames(fcc);

                    RemoveToFavoriteCountryCupNameList(fcc);


                    Device.BeginInvokeOnMainThread(() =>
                    {
                        imgAddCupToFavorite.Source = "favorite_round_128.png";
                    });

                    UserDialogs.Instance.Alert(TranslateExtension.Translate("removed_favorite_leagues"), null, null);

                    // Flipped rather than set, so an add followed by a remove leaves the flag back
                    // at its earlier value.
                    if (_madeChangedatFavoriteLeague)
                    {
                        _madeChangedatFavoriteLeague = false;
                    }
                    else
                    {
                        _madeChangedatFavoriteLeague = true;
                    }
                }
                else
                {
                    FavoriteCountryCupNames fcc = new FavoriteCountryCupNames();
                    fcc.Country = _gamedetails.Country;
                    fcc.Cupname = _gamedetails.Cupname;
                    fcc.Sporttype = Sporttype;
                    fcc.Leagueid = 0;
                    // The new entry's Id is whatever getMaxFavoriteCountryCupNames returns.
                    fcc.Id = _sqlmanager.getMaxFavoriteCountryCupNames();

                    AddToFavoriteCountryCupNameList(fcc);


                    Device.BeginInvokeOnMainThread(() =>
                    {
                        imgAddCupToFavorite.Source = "icon_favorites_delete.png";
                    });

                    UserDialogs.Instance.Alert(TranslateExtension.Translate("added_favorite_leagues"), null, null);

                    if (_madeChangedatFavoriteLeague)
                    {
                        _madeChangedatFavoriteLeague = false;
                    }
                    else
                    {
                        _madeChangedatFavoriteLeague = true;
                    }
                }



            }
            catch (Exception exp)
            {
                UserDialogs.Instance.Alert("error 341FV2", null, null);
                throw exp;
            }
        }

        /// <summary>
        /// Inserts the entry into local storage and always reports true.
        /// </summary>
        public bool AddToFavoriteCountryCupNameList(FavoriteCountryCupNames favoritecup)
        {

            _sqlmanager.insertFavoriteCountryCupNames(favoritecup);

            return true;
        }

        /// <summary>
        /// Passes the entry to deleteFromTeamsFavorite and always reports true.
        /// </summary>
        public bool RemoveToFavoriteCountryCupNameList(FavoriteCountryCupNames favoritecup)
        {
            _sqlmanager.deleteFromTeamsFavorite(favoritecup);
            return true;
        }



        /// <summary>
        /// The order is required: the timeline data must be loaded before it is bound, and the
        /// listeners start only after a ten-second one-shot delay.
        /// </summary>
        public async Task<bool> start_on_timeline_async()
        {
         
            await LoadTimeLineTabNORMAL();
            setBindingContextsAtLaterForTimeline(_gamedetails);
            Device.StartTimer(TimeSpan.FromSeconds(10), TimerElapsedforListeningFirebase);    
           
            
            return true;
        }
    }
}
