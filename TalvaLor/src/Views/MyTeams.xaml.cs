/*
 * Shows two team lists: a searchable list of teams and the user's favorites grouped by sport type.
 * The constructor loads popular teams, all teams and favorites through the database manager, then
 * binds them. Tapping a team's image adds or removes a favorite in the local database first, then
 * reports the change to the server through ServerPhpHelper. The favorites collection myteams is
 * the shared state: successful adds and deletes change it, and the grouped view is rebuilt from it
 * rather than tracking it live. A server id kept in the app settings is fetched once, when it is
 * zero, and saved back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Utility;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyTeams : BackbuttonContentPage
    {
        /// <summary>
        /// Favorites loaded from the database; the add and delete handlers keep it in step with
        /// their database changes.
        /// </summary>
        public ObservableCollection<TeamsFavorite> myteams;
        public List<TeamNames> teams_list_popular;
        /// <summary>
        /// Every known team; the add handler and the search filter read from it.
        /// </summary>
        public List<TeamNames> teams_list_ALL;
        public DatabaseManager _sqlmanager;
        public TalvaLor.Model.DBModel.AppSettings _appsetting;

        public MyTeams(DatabaseManager sqlmanager, TalvaLor.Model.DBModel.AppSettings appsetting)
        {
            // _sqlmanager must be assigned before the loads below, and myteams must be filled
            // before bindingwithGrouping reads it.
            InitializeComponent ();
            _sqlmanager = sqlmanager;
            this._appsetting = appsetting;

            teams_list_popular = getMainPopularTeams();
            teams_list_ALL = getAllTeams();
            myteams = getAllFavoritedTeams();
            lstviewteams.ItemsSource = teams_list_popular;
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
        /// Sorting by teamname happens before grouping, so each sport group lists its teams
        /// alphabetically, and groups appear in the order their first team occurs. For example,
        /// Ajax and Chelsea (football) and Bulls (basketball) give football [Ajax, Chelsea], then
        /// basketball [Bulls].
        /// </summary>
        public ObservableCollection<GroupingTeams<string, TeamsFavorite>> bindingwithGrouping()
        {
            var groups = from c in myteams
                         orderby c.teamname
                         group c by c.sporttype.ToString() into k
                         select new GroupingTeams<string, TeamsFavorite>(k.Key, k);
            return new ObservableCollection<GroupingTeams<string, TeamsFavorite>>(groups);
        }

        public void onSelectedTeams(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item; this check
            // ends that second call.
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }

        public void onSelectedMyTeams(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }

        void OnImageAddtoFavoriteClick(object sender, EventArgs e)
        {
            try
            {
                if(sender==null)
                return;
            var tmp = sender as Image;
            // The tapped image's ClassId holds the team id, compared as a string against each
            // team's id.
            string selected_id = tmp.ClassId.ToString();
            
            IEnumerable<TeamsFavorite> single = myteams.Where(c => c.teamid.ToString()==selected_id);
            // Only a team not already in myteams is added; otherwise the already-added alert is
            // shown.
            if(single!=null && single.Count()==0){
                // Single expects exactly one team with this id in the full list.
                TeamNames addteam =  teams_list_ALL.Where(c => c.id.ToString()==selected_id).Single();
                if(addteam!=null && addteam.id!=0){
                     TeamsFavorite insteam = new TeamsFavorite();
                                insteam.teamid = addteam.id;
                                insteam.active =1;
                                insteam.country = addteam.country;
                                insteam.imagelogo = addteam.imagelogo;
                                insteam.league = "";
                                insteam.sporttype = addteam.sporttype;
                                insteam.teamname = addteam.teamnamestandard;

                                // A return value of 1 from the insert is treated as success; the
                                // in-memory list is updated only after it.
                                if(_sqlmanager.insertintoTeamsFavorite(insteam)==1){
                                    myteams.Add(insteam);
                                    // save on the server
                                    var serverphp = new  ServerPhpHelper();
                                    // A sunucuid of 0 means no server id is stored yet. Once
                                    // fetched, it is written to the settings so later taps skip
                                    // this call.
                                    if(_appsetting.sunucuid==0){
                                         var sunucuidx =  serverphp.getIDfromServer(_appsetting.FBKey).Result;
                                        if(sunucuidx==0){
                                            // Returning here leaves the local insert and the
                                            // myteams entry in place, but skips the server save,
                                            // the toast and the list rebuild.
                                            return;
                                            
                                        }else{
                                            _appsetting.sunucuid = sunucuidx;
                                            _sqlmanager.updateAppSettings(_appsetting);
                                                                             }
                                    }
                                     // The same server call handles both directions, chosen by the
                                     // "save" or "delete" action string.
                                     serverphp.saveDeleteTeamfromServer(_appsetting.FBKey,_appsetting.sunucuid,insteam.teamid,"save");
                                    Acr.UserDialogs.UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig(addteam.teamnamestandard + " " + TranslateExtension.Translate("added")) { Duration = new TimeSpan(0, 0, 2), Position= Acr.UserDialogs.ToastPosition.Bottom });
                                    // The grouped collection is a snapshot of myteams, so it must
                                    // be rebuilt to show the new team.
                                    lstviewmyteams.BindingContext = bindingwithGrouping();
                                }else{
                                    Acr.UserDialogs.UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig("Error D744U8") { Duration = new TimeSpan(0, 0, 2), Position= Acr.UserDialogs.ToastPosition.Bottom });
                                }
                }
                
            }else{
                Acr.UserDialogs.UserDialogs.Instance.Alert(new Acr.UserDialogs.AlertConfig
                {
                    Message = TranslateExtension.Translate("alreadyadded"),
                });
            }


            }catch(Exception ex){
                throw ex;
            }
        }

        void OnImageClickDeletefromMyTeam(object sender, EventArgs e)
        {
            try{

            if(sender==null)
                return;
            var tmp = sender as Image;
            string selected_id = tmp.ClassId.ToString();
            
            // Single expects exactly one favorite with this id.
            TeamsFavorite single = myteams.Where(c => c.teamid.ToString()==selected_id).Single();
            if(single!=null && single.teamid!=0){
                // Only when the database delete returns 1 is the team removed from myteams and
                // reported to the server.
                if(_sqlmanager.deleteFromTeamsFavorite(single)==1){
                    myteams.Remove(single);
                     var serverphp = new  ServerPhpHelper();
                                    if(_appsetting.sunucuid==0){
                                         var sunucuidx =  serverphp.getIDfromServer(_appsetting.FBKey).Result;
                                        if(sunucuidx==0){
                                            // When no server id can be obtained, the local delete
                                            // stands and the grouped list is rebuilt without the team.
                                            lstviewmyteams.BindingContext = bindingwithGrouping();
                                            return;
                                            
                                        }else{
                                            _appsetting.sunucuid = sunucuidx;
                                            _sqlmanager.updateAppSettings(_appsetting);
                                                                             }
                                    }
                                     // The same call as in the add handler, with the "delete"
                                     // action string.
                                     serverphp.saveDeleteTeamfromServer(_appsetting.FBKey,_appsetting.sunucuid,single.teamid,"delete");
                    Acr.UserDialogs.UserDialogs.Instance.Toast(single.teamname.ToString() + " " + TranslateExtension.Translate("removed"), TimeSpan.FromSeconds(2));
                    // Rebuilds the grouped snapshot so the removed team disappears from the view.
                    lstviewmyteams.BindingContext = bindingwithGrouping();
                }else{
                     Acr.UserDialogs.UserDialogs.Instance.Toast("Error D744U9", TimeSpan.FromSeconds(2));
                }
            }else{
                 Acr.UserDialogs.UserDialogs.Instance.Alert("Error rv34904");
            }
          }catch(Exception ex){
              throw ex;
          }

        }

        public void addtoFavoriteClicked(object sender, SelectedItemChangedEventArgs avg)
        {

        }

        void onRefreshingMyTeams(object sender, EventArgs e)
        {
            // Pull-to-refresh only stops the indicator; no data is reloaded.
            lstviewmyteams.IsRefreshing = false;
        }

        void ontextChangedSearchTeam(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {

            // Filtering starts at three characters. For example, "ars" matches "Arsenal" because
            // both sides are lower-cased. Shorter or empty text restores the popular list.
            if (!string.IsNullOrEmpty(e.NewTextValue) && e.NewTextValue.Length > 2)
            {
                List<TeamNames> singleTeamName = teams_list_ALL.Where(s => s.teamnamestandard.ToString().ToLower().Contains(e.NewTextValue.ToLower())).ToList();
                lstviewteams.ItemsSource = singleTeamName;
            }
            else
            {
                lstviewteams.ItemsSource = teams_list_popular;
            }
        }
    }
}
