/*
 * Shows a list of teams and lets the user add teams to a local list of favourites, or remove them,
 * with the favourites grouped by sport. The constructor loads the app settings, the popular and
 * full team lists and the stored favourites through DatabaseManager, then binds the popular list
 * and the grouped favourites. An image tap changes the database first. Only when that call returns
 * 1 does it change the in-memory collection, rebuild the grouped binding and send the change to
 * the server through ServerPhpHelper. Before that server call, a server id (sunucuid) is fetched
 * and stored if none is saved yet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Utility;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using System.Net.Http.Headers;
using System.Net.Http;
using TalvaLor.Model.DBModel;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyTeamsView : ContentView
    {
        /// <summary>
        /// Favourites held in memory. The add and delete handlers keep them in step with the
        /// database, and they are reloaded when the second tab is selected.
        /// </summary>
        public ObservableCollection<TeamsFavorite> myteams;
        /// <summary>
        /// Shown while the search box has fewer than three characters.
        /// </summary>
        public List<TeamNames> teams_list_popular;
        /// <summary>
        /// Searched by the text box, and used to find the full record of a team being added.
        /// </summary>
        public List<TeamNames> teams_list_ALL;

        public DatabaseManager _sqlmanager;

        /// <summary>
        /// The settings row whose sunucuid is filled in and saved back after a server lookup.
        /// </summary>
        public AppSettings _appsetting;

        public MyTeamsView()
        {
            InitializeComponent();
            // Must exist before the loaders below, which all read through it.
            _sqlmanager = new DatabaseManager();
            _appsetting = _sqlmanager.getAppSettings();
            teams_list_popular = getMainPopularTeams();
            teams_list_ALL = getAllTeams();
            myteams = getAllFavoritedTeams();

            lstviewteams.ItemsSource = teams_list_popular;
            // The grouped favourites are bound through BindingContext, so a change to myteams
            // shows only after a new grouped collection is built and assigned here.
            lstviewmyteams.BindingContext = bindingwithGrouping();
        }


        public List<TeamNames> getMainPopularTeams()
        {
            return _sqlmanager.getMainPopularTeams();
        }
        public List<TeamNames> getAllTeams()
        {
            return _sqlmanager.getAllTeams();
        }

        public ObservableCollection<TeamsFavorite> getAllFavoritedTeams()
        {
            return new ObservableCollection<TeamsFavorite>(_sqlmanager.getAllFavoritedTeams());
        }
        /// <summary>
        /// Sorts favourites by team name, then groups them by sporttype as text. Groups follow the
        /// order in which their first member appears in the sorted sequence. For example, Arsenal
        /// (football), Bulls (basketball) and Chelsea (football) give a football group [Arsenal,
        /// Chelsea] followed by a basketball group [Bulls].
        /// </summary>
        public ObservableCollection<GroupingTeams<string, TeamsFavorite>> bindingwithGrouping()
        {
            var _sortedteams = myteams.OrderBy(c => c.teamname);
            var _groupedTeams = from c in _sortedteams
                                   group c by c.sporttype.ToString() into k
                                   select new GroupingTeams<string, TeamsFavorite>(k.Key, k);

            return new
                    ObservableCollection<GroupingTeams<string, TeamsFavorite>>(_groupedTeams);
        }

        /// <summary>
        /// Clears the selection at once so the row does not stay highlighted. Clearing it raises
        /// the event again with a null item, which the check below ignores.
        /// </summary>
        public void onSelectedTeams(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
            {
                return;
            }


            ((ListView)sender).SelectedItem = null;
        }
        /// <summary>
        /// Same selection reset as onSelectedTeams, for the favourites list.
        /// </summary>
        public void onSelectedMyTeams(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
            {
                return;
            }


            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// The tapped image's ClassId holds the team id as text, so ids are compared as strings
        /// against it.
        /// </summary>
        void OnImageAddtoFavoriteClick(object sender, System.EventArgs e)
        {
            try
            {
                if (sender == null) return;
                var _IMG = sender as Image;
                string selected_id = _IMG.ClassId.ToString();

                var _contains = myteams.Where(c => c.teamid.ToString() == selected_id);
                // Adds the team only if it is not in myteams yet. Otherwise the already-added
                // alert is shown.
                if (_contains!=null && _contains.Count() == 0)
                {

                    // Single throws unless exactly one team in the full list has this id.
                    var _teamtoadd = teams_list_ALL.Where(c => c.id.ToString() == selected_id).Single();
                    if (_teamtoadd != null && _teamtoadd.id != 0)
                    {
                        TeamsFavorite t = new TeamsFavorite();
                        t.teamid = _teamtoadd.id;
                        t.active = 1;
                        t.country = _teamtoadd.country;
                        t.imagelogo = _teamtoadd.imagelogo;
                        t.league = "";
                        t.sporttype = _teamtoadd.sporttype;
                        t.teamname = _teamtoadd.teamnamestandard;
                        // A result of 1 counts as success. Any other value leaves memory and the
                        // server untouched and shows an error toast.
                        if (_sqlmanager.insertintoTeamsFavorite(t) == 1)
                        {
                            myteams.Add(t);
                            lstviewmyteams.BindingContext = bindingwithGrouping();
                            UserDialogs.Instance.Toast(new ToastConfig(_teamtoadd.teamnamestandard + " " + TranslateExtension.Translate("added")) { Duration = TimeSpan.FromSeconds(1) });



                            ServerPhpHelper serverHelper = new ServerPhpHelper();
                            // If no server id is stored and FBKey is not empty, the id is fetched,
                            // waiting on the result, and saved so later taps skip the lookup. A
                            // zero id ends the handler with no server sync, but the local add
                            // stays in place.
                            if (_appsetting.sunucuid == 0 && _appsetting.FBKey != "")
                            {
                                var _sunucuid = serverHelper.getIDfromServer(_appsetting.FBKey).Result;
                                if (_sunucuid != 0)
                                {
                                    _appsetting.sunucuid = _sunucuid;
                                    _sqlmanager.updateAppSettings(_appsetting);
                                }
                                else
                                {
                                    return;
                                }

                            }
                            // Also reached with an empty FBKey if an id was already stored. With
                            // no id, nothing is sent.
                            if (_appsetting.sunucuid != 0)
                            {
                                // The action text "save" tells the shared server call to add the
                                // team, and the delete handler passes "delete".
                                serverHelper.saveDeleteTeamfromServer(_appsetting.FBKey, _appsetting.sunucuid, t.teamid, "save");
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.Toast(new ToastConfig("Error D744U8") { Duration = TimeSpan.FromSeconds(2) });
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert(new AlertConfig() { Message = TranslateExtension.Translate("alreadyadded") });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mirrors the add handler in reverse. It finds the favourite by ClassId and deletes it
        /// from the database. Only on a result of 1 does it remove the favourite from myteams,
        /// rebuild the grouping and send a "delete" to the server.
        /// </summary>
        void OnImageClickDeletefromMyTeam(object sender, System.EventArgs e)
        {
            try
            {
                if (sender == null) return;
                var _IMG = sender as Image;


                string selected_id = _IMG.ClassId.ToString();
                // Single throws unless exactly one favourite has this id.
                TeamsFavorite t = myteams.Where(c => c.teamid.ToString() == selected_id).Single();
                if (t != null && t.teamid != 0)
                {

                    if (_sqlmanager.deleteFromTeamsFavorite(t) == 1)
                    {
                        myteams.Remove(t);
                        lstviewmyteams.BindingContext = bindingwithGrouping();

                        UserDialogs.Instance.Toast(t.teamname.ToString() + " " + TranslateExtension.Translate("removed"), TimeSpan.FromSeconds(1));


                        ServerPhpHelper serverHelper = new ServerPhpHelper();
                        // Same server id lookup and save as in the add handler. A zero id skips
                        // the server delete, but the local removal stays.
                        if (_appsetting.sunucuid == 0 && _appsetting.FBKey != "")
                        {
                            var _sunucuid = serverHelper.getIDfromServer(_appsetting.FBKey).Result;
                            if (_sunucuid != 0)
                            {
                                _appsetting.sunucuid = _sunucuid;
                                _sqlmanager.updateAppSettings(_appsetting);
                            }
                            else
                            {
                                return;
                            }

                        }
                        if (_appsetting.sunucuid != 0)
                        {
                            serverHelper.saveDeleteTeamfromServer(_appsetting.FBKey, _appsetting.sunucuid, t.teamid, "delete");
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("Error D744U9", TimeSpan.FromSeconds(2));
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert("Error rv34904");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public void addtoFavoriteClicked(object sender, SelectedItemChangedEventArgs avg)
        {

        }

        /// <summary>
        /// Pull-to-refresh reloads nothing and just stops the refresh indicator.
        /// </summary>
        void onRefreshingMyTeams(object sender, System.EventArgs e)
        {
            lstviewmyteams.IsRefreshing = false;
        }

        void ontextChangedSearchTeam(object sender, TextChangedEventArgs e)
        {
            // Search starts at three characters. For example, "ars" filters the full list by a
            // case-insensitive substring match on teamnamestandard, while "ar" or an empty box
            // puts the popular list back.
            if (!String.IsNullOrEmpty(e.NewTextValue) && e.NewTextValue.Length > 2)
            {
                lstviewteams.ItemsSource = teams_list_ALL.Where(c => c.teamnamestandard.ToString().ToLower().Contains(e.NewTextValue.ToLower())).ToList();
                return;

            }

            lstviewteams.ItemsSource = teams_list_popular;
        }

        void Sf_tabview_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 1)
            {
                // Reloads favourites from the database when the second tab opens (a team page may
                // have followed one) and shows them.
                myteams = getAllFavoritedTeams();
                lstviewmyteams.BindingContext = bindingwithGrouping();
            }
        }


    }


}
