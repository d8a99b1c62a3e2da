/*
 * Toggles whether the current game's league is stored as a favorite, and starts the timeline tab
 * with repeated Firebase polling. The click handler reads the image's current source to pick a
 * direction. The delete icon means the league is already a favorite, so it is looked up and
 * deleted; any other icon means a new record is inserted. Both branches swap the icon on the main
 * thread, show a translated alert and flip _madeChangedatFavoriteLeague. All database work goes
 * through _sqlmanager, so it must be set before a click.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfTabView.XForms;
using FFImageLoading.Forms;
using Plugin.InAppBilling;
using System.Threading.Tasks;
using Toasts.Forms.Plugin.Abstractions;
using Newtonsoft.Json;
using TalvaLor.Helpers;
using System.Security.Cryptography;
using Acr.UserDialogs;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        public String sporttype { get; set; }
        public GameDetailsObject _gamedetails;
        public DatabaseManager _sqlmanager { get; set; }
        /// <summary>
        /// Flipped on every add or remove, so it is true only after an odd number of toggles. Two
        /// clicks (add, then remove) bring it back to false, meaning no net change.
        /// </summary>
        public bool _madeChangedatFavoriteLeague = false;

        // Page state the other pieces use; the piece that declared it is missing.
        string gameid, _team1id, _team2id;
        int timeleft_;
        System.Timers.Timer aTimer;
        Firebase.Database.FirebaseClient client;
        bool activesquad, activerankng, news_loaded_first_time, linesup_playerlist;
        bool timeline_opened, news_opened, social_opened, ranking_opened, linesup_opened;
        List<string> _tabindexList;
        List<FavoriteCountryCupNames> _favoriteCountryCupNames;
        List<Model.GameDetailsModel.LastGamesWDL> team1_last_wdl_chararacters, team2_last_wdl_chararacters;
        List<Model.GameDetailsModel.LastGamesforTeam> lastgamesteam1, lastgamesteam2;
        List<Model.GameDetailsModel.TimeLineEvents> _timelineevents;
        StatisticsGame _statisticsgame;
        System.Collections.ObjectModel.ObservableCollection<BallPossessionTeams> _ballpossesionteams;
        HtmlWebViewSource html_source1;

        public void onimgAddCupToFavoriteClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                // The icon doubles as state: the delete icon is set only after an add, so checking
                // it tells which way to toggle.
                if ((sender as Xamarin.Forms.Image).Source.ToString().Contains("icon_favorites_delete.png"))
                {
                    FavoriteCountryCupNames favoritecup = new FavoriteCountryCupNames();
                    favoritecup.Country = _gamedetails.Country;
                    favoritecup.Cupname = _gamedetails.Cupname;
                    favoritecup.Sporttype = this.sporttype;
                    favoritecup.Leagueid = 0;
                    // The lookup uses country, cup name and sport type from the game details, and
                    // the record it returns, not the new object, is what gets deleted.
                    favoritecup = _sqlmanager.getFavoriteCountryCupNames(favoritecup);
                    RemoveToFavoriteCountryCupNameList(favoritecup);


                    // Marshalled to the main thread because UI elements must be changed there.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        imgAddCupToFavorite.Source = "favorite_round_128.png";
                    });
                    Acr.UserDialogs.UserDialogs.Instance.Alert(TranslateExtension.Translate("removed_favorite_leagues"));
                    if (this._madeChangedatFavoriteLeague)
                    {
                        this._madeChangedatFavoriteLeague = false;
                    }
                    else
                    {
                        this._madeChangedatFavoriteLeague = true;
                    }

                }
                else
                {
                    FavoriteCountryCupNames favoritecup = new FavoriteCountryCupNames();
                    favoritecup.Country = _gamedetails.Country;
                    favoritecup.Cupname = _gamedetails.Cupname;
                    favoritecup.Sporttype = this.sporttype;
                    favoritecup.Leagueid = 0;
                    // The new row's Id is taken from the database manager before insertion, and
                    // Leagueid stays 0 as in the removal path.
                    favoritecup.Id = _sqlmanager.getMaxFavoriteCountryCupNames();
                    AddToFavoriteCountryCupNameList(favoritecup);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        imgAddCupToFavorite.Source = "icon_favorites_delete.png";
                    });
                    Acr.UserDialogs.UserDialogs.Instance.Alert(TranslateExtension.Translate("added_favorite_leagues"));
                    if (this._madeChangedatFavoriteLeague)
                    {
                        this._madeChangedatFavoriteLeague = false;
                    }
                    else
                    {
                        this._madeChangedatFavoriteLeague = true;
                    }

                }

            }
            catch (Exception ex)
            {
                // A fixed error code is shown first, then the exception is rethrown to the caller.
                Acr.UserDialogs.UserDialogs.Instance.Alert("error 341FV2");
                throw ex;
            }
        }

        public bool AddToFavoriteCountryCupNameList(FavoriteCountryCupNames favoritecup)
        {
            // Returns true once the insert call returns; if the insert throws, the exception
            // propagates instead.
            _sqlmanager.insertFavoriteCountryCupNames(favoritecup);
            return true;
        }

        public bool RemoveToFavoriteCountryCupNameList(FavoriteCountryCupNames favoritecup)
        {
            // Deletion is done by deleteFromTeamsFavorite with the record found in the click
            // handler.
            _sqlmanager.deleteFromTeamsFavorite(favoritecup);
            return true;
        }

        public async Task<bool> start_on_timeline_async()
        {
            // ConfigureAwait(true) resumes on the captured UI context, so the binding step below
            // runs on the main thread.
            await this.LoadTimeLineTabNORMAL().ConfigureAwait(true);

            setBindingContextsAtLaterForTimeline(_gamedetails);

            // Device.StartTimer keeps calling the callback every 20 seconds for as long as it
            // returns true, so stopping the polling is up to TimerElapsedforListeningFirebase.
            Device.StartTimer(TimeSpan.FromMilliseconds(20000), TimerElapsedforListeningFirebase);

            return true;
        }
    }
}
