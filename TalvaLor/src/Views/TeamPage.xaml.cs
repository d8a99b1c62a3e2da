/*
 * Shows one team's page: a header with its name and logo, a games list and a news list filled
 * asynchronously from services, and Follow/Remove buttons that add the team to or delete it from
 * the local favorites table. The constructor starts both list loads, then reads settings,
 * favorites and the full team list, and only then picks which button stays visible. myteams is the
 * in-memory copy of the favorites; both click handlers search it and update it after a database
 * write returns 1. After each local change, the handlers get and store a server id if none is kept
 * yet, then send a save or delete to the server.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TalvaLor.ViewModels;
using TalvaLor.Model;
using System.Collections.ObjectModel;
using TalvaLor.Services;
using System.Linq;
using TalvaLor.Helpers;
using Acr.UserDialogs;
using Syncfusion.ListView.XForms;

namespace TalvaLor.Views
{
    public partial class TeamPage : BackbuttonContentPage
    {
        public string teamname;
        public string teamid;
        public string imglogo;
        public DatabaseManager _sqlmanager;
        public Model.DBModel.AppSettings _appsetting;
        public ObservableCollection<TeamsFavorite> myteams;
        public List<TeamNames> teams_list_ALL;

        /// <summary>
        /// fillGames and fillNews are async void, so each runs only up to its first await and
        /// returns; their lists fill in later, after the rest of the constructor has run. They do
        /// not use _sqlmanager, so they can start before it is assigned.
        /// </summary>
        public TeamPage(string teamname,string teamid, string imglogo,DatabaseManager sqlmanager)
        {
            InitializeComponent();
            this.teamid = teamid;
            this.teamname = teamname;
            this.imglogo = imglogo;

            lstviewnews.ItemsSource = null;
            fillGames(teamid);
            fillNews(teamid);
            


            lblteamname.Text = teamname;
            imgteam.Source = imglogo;

            _sqlmanager = sqlmanager;
            if (_sqlmanager == null)
                _sqlmanager = new DatabaseManager();

            // Settings, favorites and the full team list must be loaded before
            // checkifTeamAlreadyAdded and the click handlers, which read all three.
            _appsetting = _sqlmanager.getAppSettings();
            myteams = getAllFavoritedTeams();
            teams_list_ALL = getAllTeams();

            checkifTeamAlreadyAdded();

        }
        public ObservableCollection<TeamsFavorite> getAllFavoritedTeams()
        {
            return new ObservableCollection<TeamsFavorite>(_sqlmanager.getAllFavoritedTeams());
        }
        public List<TeamNames> getAllTeams()
        {
            return _sqlmanager.getAllTeams();
        }


        /// <summary>
        /// Hides Follow when the team is already a favorite and Remove when it is not. For example,
        /// teamid "42" with a favorite whose teamid is 42 hides Follow. If teamid does not parse as
        /// an integer, neither button is hidden.
        /// </summary>
        public void checkifTeamAlreadyAdded()
        {
            int tmid = 0;
            if (Int32.TryParse(teamid, out tmid))
            {


                var items = myteams.Where(x => x.teamid == tmid);
                // Where never returns null, so the choice rests on the count alone.
                if (items != null && items.Count() == 0)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        btnremove.IsVisible = false;

                    });
                    return;

                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        btnfollow.IsVisible = false;

                    });
                    return;

                }
            }

        }
        /// <summary>
        /// If the service returns null or its first entry is null, the games list gets a null
        /// source. An empty result throws on [0]; the catch then leaves the list as it was.
        /// </summary>
        public async void fillGames(string teamid)
        {
            
                try
                {
                    
                var service=new ServiceFVTTeamGameList();
                var items= await service.getGames(teamid);
                lstviewteamgames.ItemsSource =items?[0]?.Games;


                }
                catch (Exception)
                {
                    
                }

        }

       

        /// <summary>
        /// Follows the page's team only if it is not yet among the favorites and appears in
        /// teams_list_ALL with a nonzero id. Otherwise it does nothing and shows no message.
        /// </summary>
        void Btnfollow_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;

                string selected_id = teamid;

                // Ids are matched as strings, so "42" matches teamid 42 but "042" does not.
                var alreadyfollowed = myteams.Where(c => c.teamid.ToString() == selected_id);
                if (alreadyfollowed != null && alreadyfollowed.Count() == 0)
                {
                    var currentTeamNames = teams_list_ALL.Where(c => c.id.ToString() == selected_id).FirstOrDefault();
                    if (currentTeamNames != null && currentTeamNames.id != 0)
                    {
                        TeamsFavorite teamfavoriteNEW = new TeamsFavorite();
                        teamfavoriteNEW.teamid = currentTeamNames.id;
                        teamfavoriteNEW.active = 1;
                        teamfavoriteNEW.country = currentTeamNames.country;
                        teamfavoriteNEW.imagelogo = currentTeamNames.imagelogo;
                        teamfavoriteNEW.league = "";
                        teamfavoriteNEW.sporttype = currentTeamNames.sporttype;
                        teamfavoriteNEW.teamname = currentTeamNames.teamnamestandard;

                        
                        // A return value of 1 counts as a successful insert. Only then is the
                        // in-memory list updated and the server contacted.
                        if (_sqlmanager.insertintoTeamsFavorite(teamfavoriteNEW) == 1)
                        {
                            myteams.Add(teamfavoriteNEW);

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                // Remove takes Follow's place, as checkifTeamAlreadyAdded shows it
                                // for a followed team.
                                btnfollow.IsVisible = false;
                                btnremove.IsVisible = true;
                            });

                            UserDialogs.Instance.Toast(new ToastConfig(currentTeamNames.teamnamestandard + " " + TranslateExtension.Translate("added")) { Duration = TimeSpan.FromSeconds(2) });

                            //SEND save to server
                            ServerPhpHelper helper = new ServerPhpHelper();
                            // When no server id is stored yet but FBKey is non-empty, the id is
                            // fetched and saved in the settings table so later calls can reuse it.
                            // Reading Result waits for the fetch to finish. A result of 0 ends the
                            // handler, so the favorite stays saved locally but is not sent to the
                            // server.
                            if (_appsetting.sunucuid == 0 && _appsetting.FBKey != "")
                            {
                                var userid = helper.getIDfromServer(_appsetting.FBKey);
                                if (userid.Result == 0)
                                {
                                    return;
                                }
                                _appsetting.sunucuid = userid.Result;
                                _sqlmanager.updateAppSettings(_appsetting);
                            }
                            if(_appsetting.sunucuid!=0)
                            {
                                helper.saveDeleteTeamfromServer(_appsetting.FBKey, _appsetting.sunucuid, teamfavoriteNEW.teamid, "save");
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.Toast(new ToastConfig("Error D744U8") { Duration = TimeSpan.FromSeconds(2), Position = ToastPosition.Bottom });
                            return;
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert(new AlertConfig() {Message= TranslateExtension.Translate("alreadyadded") });
                }

            }
            catch (Exception)
            {
                return;
            }


        }
        /// <summary>
        /// Mirrors Btnfollow_Clicked: it finds the favorite by string-compared id, deletes it from
        /// the database, and only when that returns 1 updates myteams, swaps the buttons and sends
        /// a delete to the server.
        /// </summary>
        void Btnremove_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;

                string selected_id = teamid;
                var fav = myteams.Where(c => c.teamid.ToString() == selected_id).FirstOrDefault();
                if (fav != null && fav.teamid != 0)
                {


                    if (_sqlmanager.deleteFromTeamsFavorite(fav) == 1)
                    {
                        // Follow takes Remove's place, as for a team not followed.
                        myteams.Remove(fav);
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            btnremove.IsVisible = false;
                            btnfollow.IsVisible = true;

                        });

                        // The toast uses the page's own teamname, not the name stored in the
                        // favorite record.
                        UserDialogs.Instance.Toast(new ToastConfig(teamname + " " + TranslateExtension.Translate("removed")) { Duration = TimeSpan.FromSeconds(2) });

                        //SEND delete command to server
                        ServerPhpHelper helper = new ServerPhpHelper();
                        // Same server-id step as in Btnfollow_Clicked. If no id can be obtained,
                        // the local delete stands but no delete is sent to the server.
                        if (_appsetting.sunucuid == 0 && _appsetting.FBKey != "")
                        {
                            var userid = helper.getIDfromServer(_appsetting.FBKey);
                            if (userid.Result == 0)
                            {
                                return;
                            }
                            _appsetting.sunucuid = userid.Result;
                            _sqlmanager.updateAppSettings(_appsetting);
                        }
                        if (_appsetting.sunucuid != 0)
                        {
                            helper.saveDeleteTeamfromServer(_appsetting.FBKey, _appsetting.sunucuid, fav.teamid, "delete");
                        }

                    }
                    else
                    {
                        UserDialogs.Instance.Toast("Error D744U9", TimeSpan.FromSeconds(2));
                        return;
                    }
                }
                else
                {

                    // Reached when no favorite in myteams has this team's id, or when the matching
                    // one has teamid 0.
                    UserDialogs.Instance.Alert("Error rv34904");
                    return;
                }

            }
            catch (Exception)
            {
                return;
            }


        }
        /// <summary>
        /// Asks for this team's news with the fixed arguments "en" and "All". Unlike fillGames, it
        /// has no try/catch around the call.
        /// </summary>
        public async void fillNews(string teamid)
        {
            var service = new ServiceNews();
            var items=await service.getNewsForLeagueTabs(teamid, "en", "All");
            lstviewnews.ItemsSource = items;
        }

		/// <summary>
		/// Reads only the first newly selected item and opens its details page, passing the fixed
		/// sport "Football" and the game id as a string. The page is pushed onto the navigation
		/// stack with a back button and a navigation bar.
		/// </summary>
		public void lstviewteamgames_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
		{
			Model.Games selectedgame = (e.AddedItems as System.Collections.IList)[0] as Model.Games;
			GameDetailsPage page = new GameDetailsPage("Football", selectedgame.Gameid.ToString(), false, _sqlmanager);
			NavigationPage.SetHasBackButton(page, true);
			NavigationPage.SetHasNavigationBar(page, true);
			this.Navigation.PushAsync(page);
		}
    }
}
