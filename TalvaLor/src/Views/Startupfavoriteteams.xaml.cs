/*
 * Runs a startup page where the user picks favorite teams from a list. The list starts with a
 * supplied popular subset and switches to search results from the full local team table. Tapping a
 * team image looks up its id among the loaded favorites. If the team is not there, the tap builds
 * a favorite record from the full list, stores it through DatabaseManager and adds it to the
 * in-memory collection. When server credentials are set, it also sends a "save" call to the
 * server. The constructor loads the full team list and the favorites before any handler runs,
 * because the handlers read both.
 */
using Acr.UserDialogs;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using Newtonsoft.Json;
using Plugin.Toasts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Views;
using FFImageLoading.Forms;
using System.Net.Http;
using System.Net.Http.Headers;


namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Startupfavoriteteams : BackbuttonContentPage
    {
        /// <summary>
        /// In-memory copy of the stored favorites, loaded once in the constructor. Duplicate checks
        /// read this collection and not the database, so each successful insert is also added here.
        /// </summary>
        public ObservableCollection<TeamsFavorite> myteams;

        public List<TeamNames> teams_list_popular;
        /// <summary>
        /// Every team from the local database, used both for search and to turn a tapped id into
        /// full team data.
        /// </summary>
        public List<TeamNames> teams_list_ALL;

        public DatabaseManager _sqlmanager;
        public AppSettings _appsetting;

        public Startupfavoriteteams(AppSettings appsetting, List<TeamNames> popularteams)
        {
            InitializeComponent();

            _appsetting = appsetting;
            _sqlmanager = new DatabaseManager();

            teams_list_popular = popularteams;

            // These calls rely on _sqlmanager, so they must come after it is created.
            teams_list_ALL = getALLTeams();

            myteams= getAllFavoritedTeams();

            // The list starts on the popular teams, and the search handler swaps its source back
            // and forth.
            lstviewteams.ItemsSource = teams_list_popular;
            
        }

        public List<TeamNames> getALLTeams()
        {
            return  _sqlmanager.getAllTeams();
        }
        public ObservableCollection<TeamsFavorite> getAllFavoritedTeams()
        {
            return new ObservableCollection<TeamsFavorite>(_sqlmanager.getAllFavoritedTeams());
        }

        public void onSelectedTeams(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return; //ItemSelected is called on deselection, which results in SelectedItem being set to null
            ((ListView)sender).SelectedItem = null;
        }

        private void OnImageAddtoFavoriteClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                Image myimage = (sender as Image);

                // The image's ClassId carries the team id as text, so ids are compared as strings:
                // id 42 matches ClassId "42".
                var selected_id = myimage.ClassId.ToString();

                var teamfound_infavorite = myteams.Where(c => c.teamid.ToString() == selected_id).FirstOrDefault();


                if (teamfound_infavorite==null)
                {
                   var mydata = teams_list_ALL.Where(c => c.id.ToString() == selected_id).FirstOrDefault();

                    // A team with id 0 is treated as not found, and nothing is stored.
                    if (mydata!=null && mydata.id!=0)
                    {
                        TeamsFavorite _favorite = new TeamsFavorite();
                        _favorite.teamid = mydata.id;
                        _favorite.active = 1;
                        _favorite.country = mydata.country;
                        _favorite.imagelogo = mydata.imagelogo;
                        // The league is not taken from the team data and is stored empty.
                        _favorite.league = "";
                        _favorite.sporttype = mydata.sporttype;
                        _favorite.teamname = mydata.teamnamestandard;

                        // Only a return value of 1 counts as success. Otherwise myteams stays
                        // unchanged and a later tap can try again.
                        if (_sqlmanager.insertintoTeamsFavorite(_favorite) == 1)
                        {
                            myteams.Add(_favorite);
                            ServerPhpHelper _phphelper = new ServerPhpHelper();

                            // The server call needs both a non-empty FBKey and a non-zero
                            // sunucuid. The local favorite is kept either way.
                            if(_appsetting.FBKey != "" && _appsetting.sunucuid != 0)
                            {
                                _phphelper.saveDeleteTeamfromServer(_appsetting.FBKey, _appsetting.sunucuid, _favorite.teamid, "save");
                            }

                            UserDialogs.Instance.Toast(new ToastConfig(mydata.teamnamestandard + " " + "added".Translate())
                            {
                                Duration = TimeSpan.FromSeconds(2),
                                Position = ToastPosition.Bottom
                            });
                        }
                        else
                        {
                            UserDialogs.Instance.Toast(new ToastConfig("Error D744U7")
                            {
                                Duration = TimeSpan.FromSeconds(2),
                                Position = ToastPosition.Bottom
                            });
                        }                       

                    }
                }
                else
                {
                    // A team already in myteams gets an alert and is not inserted twice.
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
                        Message = "alreadyadded".Translate()
                    });
                }

               
             
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows a platform notification through IToastNotificator with fixed Windows and Android
        /// styling. Being async void, callers cannot await it.
        /// </summary>
        public async void showToastMessage(string title, string message)
        {
            var notificator = DependencyService.Get<IToastNotificator>();

            var options = new NotificationOptions()
            {
                Title = title,
                Description = message,
                IsClickable = false,

                WindowsOptions = new WindowsOptions()
                {
                    LogoUri = "big_logo_32.png"
                },
                ClearFromHistory = true,
                AllowTapInNotificationCenter = false,
                AndroidOptions = new AndroidOptions()
                {
                    HexColor = "#F99D1C",
                    ForceOpenAppOnNotificationTap = true
                },
            };
            await notificator.Notify(options);

            // notification sent
        }

        private void OnImageClickNext(object sender, EventArgs e)
        {
            try
            {
                StartupCountryforTV _StartupCountryforTV = new StartupCountryforTV();
                // The next page hides the back button and navigation bar, so the user moves
                // forward from here rather than returning through the bar.
                NavigationPage.SetHasBackButton(_StartupCountryforTV, false);
                NavigationPage.SetHasNavigationBar(_StartupCountryforTV, false);
                Navigation.PushAsync(_StartupCountryforTV);
            }
            catch(Exception ex)
            {
                DisplayAlert(ex.ToString(), "Error", "OK");
            }         
        }

        private void ontextChangedSearchTeam(object sender, TextChangedEventArgs e)
        {
            // Searching starts at three characters. Shorter or empty text restores the popular
            // list.
            if (!string.IsNullOrEmpty(e.NewTextValue) && e.NewTextValue.Length > 2)
            {
               // The match is a case-insensitive substring test on the standard team name, so
               // "bar" matches "FC Barcelona". Results come from the full team list, not just the
               // popular one.
               var  filtered_data = teams_list_ALL.Where(c => c.teamnamestandard.ToString().ToLower().Contains(e.NewTextValue.ToLower())).ToList();
                lstviewteams.ItemsSource = filtered_data;
            }
            else
            {
                lstviewteams.ItemsSource = teams_list_popular;
            }
        }
    }
}
