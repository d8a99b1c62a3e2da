/*
 * Shows football news in a tabbed view: an "All" tab filtered by a favorited team, plus one tab
 * per league, each backed by a ListView filled through ServiceNews. The constructor reads app
 * settings and favorited teams from DatabaseManager, sets the banner ad unit for the platform,
 * hides the Turkish tab unless the app language is "TR", and gives each league's language picker
 * its list. Pull-to-refresh handlers and picker change handlers turn a language display name into
 * a server code and call fillNewsForTabsAsync. That method routes the fetched collection to the
 * ListView matching the league name. The team_id field carries the chosen team from the team
 * picker to the All tab's refresh and language handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using TalvaLor.Services;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)] // carried by NewsView.Usings, which stays out
    public partial class NewsView : ContentView
    {
        /// <summary>
        /// Favorited football teams from the local database, bound to pickerteams and reloaded
        /// whenever that picker gains focus.
        /// </summary>
        public List<TeamsFavorite> teams_list;
        public DatabaseManager _sqlmanager;
        public AppSettings _appsetting;

        /// <summary>
        /// Team filter for the All tab, kept as a string; it is "0" until a team is picked in
        /// pickerteams, and the league tabs always pass "0" instead of it.
        /// </summary>
        string team_id = "0";
        /// <summary>
        /// Server language code used by the All tab refresh when no team language is selected; it
        /// is already a short code, so it is sent without conversion.
        /// </summary>
        string news_language = "en";
        /// <summary>
        /// Static, so one value is shared by every NewsView; the constructor resets it to false so
        /// CreateTabViewNewsItemsForSelectedCountry runs its body once for each new view.
        /// </summary>
        public static bool  _newstabLeaguesHelper;

        /// <summary>
        /// Created in the constructor and used for the team language pack lookup;
        /// fillNewsForTabsAsync makes its own local instance instead.
        /// </summary>
        public ServiceNews _servicenews;

        public NewsView()
        {
            // Must run first, because every control touched below (pickerteams, admbView, the
            // tabs, pickers and lists) is created by it.
            InitializeComponent();

            team_id = "0";
            news_language = "en";
            _sqlmanager = new DatabaseManager();
            // Settings are read once here, and CreateTabViewNewsItemsForSelectedCountry reads
            // Language from this object, so it has to be set before that call.
            _appsetting = _sqlmanager.getAppSettings();          
            teams_list = new List<TeamsFavorite>();
            teams_list = _sqlmanager.getAllFavoritedTeamsFootball();
            pickerteams.ItemsSource = teams_list;

            // Only iOS and Android get an ad unit id here; on any other platform admbView keeps
            // its existing AdUnitId.
            if(Device.RuntimePlatform == "iOS")
            {
                admbView.AdUnitId = Constants.GetAdmobiOSBannerid();
            }
            else if (Device.RuntimePlatform == "Android")
            {
                admbView.AdUnitId = Constants.GetAdmobAndroidBannerTVSocial1id();
            }

            // Reset before the call so the guard inside CreateTabViewNewsItemsForSelectedCountry
            // lets its body run for this view.
            _newstabLeaguesHelper = false;
            CreateTabViewNewsItemsForSelectedCountry();
            SetLanguagesForPickers();
            _servicenews = new ServiceNews();

        }

        public void CreateTabViewNewsItemsForSelectedCountry()
        {
            // Once the flag is set, later calls do nothing until the constructor resets it.
            if(!_newstabLeaguesHelper)
            {
                _newstabLeaguesHelper = true;

                // This only hides: with Language "TR" the tab keeps its declared visibility, and
                // nothing in this class makes a hidden tab visible again.
                if (_appsetting.Language != "TR")
                {
                    newstabTurkeySuperligNews.IsVisible = false;
                }
            }
        }


        public void SetLanguagesForPickers()
        {
            // Each league picker gets its own language list from ServiceNews, looked up by league
            // name.
            pickerlangEPL.ItemsSource = ServiceNews.getPickerLanguageToSet("England Premier League");
            pickerlangmls.ItemsSource = ServiceNews.getPickerLanguageToSet("USA MLSe");

            pickerlangligue1.ItemsSource = ServiceNews.getPickerLanguageToSet("France Ligue 1");
            pickerlangseriea.ItemsSource = ServiceNews.getPickerLanguageToSet("Italy Serie A");
            pickerlangbundesliga.ItemsSource = ServiceNews.getPickerLanguageToSet("Germany Bundesliga");
            pickerlangLaLiga.ItemsSource = ServiceNews.getPickerLanguageToSet("Spain La Liga");
            pickerlangmls.ItemsSource = ServiceNews.getPickerLanguageToSet("USA MLS");
        }

        protected async void ListNewsAllNews_Refreshing(object sender, EventArgs e)
        {
            try
            {              
                // The team's language arrives as a display name and is converted to a server code.
                // With nothing selected, for example right after the team picker cleared
                // pickerlangall, the default news_language code is sent as is.
                if (pickerlangall.SelectedItem != null && pickerlangall.SelectedItem.ToString() != "")
                {
                    await fillNewsForTabsAsync(team_id, ServiceNews.getShortLanguageNameForSendingServer(pickerlangall.SelectedItem.ToString()), "All");
                }
                else
                {
                    await fillNewsForTabsAsync(team_id, news_language, "All");
                }
            }
            catch(Exception ex)
            {

            }
            finally
            {
                // In finally so the pull-to-refresh spinner stops even when the fetch throws; the
                // exception is swallowed and the list keeps its old items.
                lstviewnewsAllNews.EndRefresh();               
            }
        }

        protected async void ListNewsEnglandPrLeague_Refreshing(object sender, EventArgs e)
        {
            try
            {
                // Falls back to "English" when no language has been chosen, so the server code is
                // always derived from a display name; league tabs always request team "0".
                string thelang = "English";
                var picker = pickerlangEPL;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }

                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "England Premier League");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsEnglandPremierLg.EndRefresh();               
            }           
        }

        protected async void ListNewsSpainLaLiga_Refreshing(object sender, EventArgs e)
        {
            try
            {
                string thelang = "English";
                var picker = pickerlangLaLiga;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "Spain La Liga");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsSpainLaLiga.EndRefresh();
            }
        }

        protected async void ListNewsGermanBundesliga_Refreshing(object sender, EventArgs e)
        {
            try
            {
                string thelang = "English";
                var picker = pickerlangbundesliga;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "Germany Bundesliga");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsGermanBundesliga.EndRefresh();
            }

        } 

        protected async void ListNewsItalySerieA_Refreshing(object sender, EventArgs e)
        {
            try
            {
                string thelang = "English";
                var picker = pickerlangseriea;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "Italy Serie A");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsItalySerieA.EndRefresh();
            }

        }    

        protected async void ListNewsFranceLigue1_Refreshing(object sender, EventArgs e)
        {
            try
            {
                string thelang = "English";
                var picker = pickerlangligue1;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "France Ligue 1");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsFranceLigue1.EndRefresh();

            }
        }   

        protected async void ListNewsTurkeySuperLig_Refreshing(object sender, EventArgs e)
        {
            try
            {
                // The Turkish tab reads no language picker and always requests the "tr" code.
                await fillNewsForTabsAsync("0", "tr", "Turkey Super Lig");
             }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsTurkeySuperLig.EndRefresh();
            }
        } 

        protected async void ListNewsUSAMLS_Refreshing(object sender, EventArgs e)
        {
            try
            {
                string thelang = "English";
                var picker = pickerlangmls;
                if (picker.SelectedItem != null)
                {
                    thelang = picker.SelectedItem.ToString();
                }

                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(thelang), "USA MLS");
            }
            catch(Exception ex)
            {

            }
            finally
            {
                lstviewnewsUSAMLS.EndRefresh();
            }
        }


        /**************************Pickers***************************/

        public async void OnPickerSelectedIndexChanged(object sender, EventArgs arg)
        {
            // Clearing the team language list first means the All tab's refresh falls back to
            // news_language, not the previous team's language, until the new team's languages are
            // loaded.
            pickerlangall.ItemsSource = null;

            Picker picker = sender as Picker;          

            if (picker.SelectedItem != null)
            {
                var teams_fav = picker.SelectedItem;
                // SelectedItem is a TeamsFavorite from teams_list; its id is kept as a string so
                // every handler can pass it straight to fillNewsForTabsAsync.
                team_id = ((TeamsFavorite)teams_fav).teamid.ToString();

                lstviewnewsAllNews.ItemsSource = null;

                // The first load for a newly chosen team is always requested in English ("en"),
                // before the team's own language sets are known.
                await fillNewsForTabsAsync(team_id, "en","All");

                NewsTeamTopTeamLanguagePack newteampack = _servicenews.getnewsTeamTopTeamLanguagePack(team_id);
                // The language picker is shown only when the team has two or more language sets.
                // For example, Count 3 shows it with three entries, while Count 1, an empty list
                // or a null pack hides it because there is nothing to choose.
                if( newteampack != null && newteampack.LanguageSets != null && newteampack.LanguageSets.Count > 1)
                {
                    stacklanguageall2.IsVisible = true;
                    pickerlangall.ItemsSource = newteampack.LanguageSets;
                }
                else
                {
                    stacklanguageall2.IsVisible = false;
                }

            }
            return;
        }

        public async void OnPickerAllTeamLangSelectedIndexChanged(object sender , EventArgs arg)
        {
            Picker picker = sender as Picker;

            if(picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();

                // team_id starts as "0", so before any team is chosen this loads All news for team
                // "0" in the chosen language.
                if (team_id != null && team_id.ToString() != "")
                {
                    // Cleared before the await so the previous language's items are not shown
                    // while the new ones load.
                    lstviewnewsAllNews.ItemsSource = null;
                    await fillNewsForTabsAsync(team_id, ServiceNews.getShortLanguageNameForSendingServer(language), "All");
                }
            }           
        }

        public async void OnPickerEPLSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();       

                // Same fetch as this league's pull-to-refresh, but triggered by choosing a
                // language; the team is always "0" for league tabs.
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "England Premier League");
            }
        }

        public async void OnPickerLaLigaSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();    
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "Spain La Liga");
            }
        }

        public async void OnPickerBundesligaSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();        

                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "Germany Bundesliga");
            }
        }

        public async void OnPickerSerieASelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();       

                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "Italy Serie A");
            }
        }

        public async void OnPickerLigue1SelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();     
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "France Ligue 1");
            }
        }

        public async void OnPickerMLSSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;

            if (picker.SelectedItem != null)
            {
                string language = picker.SelectedItem.ToString();           
                await fillNewsForTabsAsync("0", ServiceNews.getShortLanguageNameForSendingServer(language), "USA MLS");
            }
        }


        public async void fillNews(string teamid)
        {

        }

        public async Task fillNewsForTabsAsync(string teamid, string language , string leaguename)
        {
            ServiceNews _servicenews = new ServiceNews();
            ObservableCollection<NewsTeam> newsitems = await _servicenews.getNewsForLeagueTabs(teamid, language, leaguename);
            // A null result leaves every list untouched, so the tab keeps whatever it showed
            // before.
            if (newsitems != null)
            {
                // Routing is by exact league name. A name that matches no branch is still fetched
                // but shown nowhere, so callers must pass one of these strings.
                if (leaguename == "All")
                {
                    // ItemsSource is set to null first so the old binding is dropped before the
                    // new collection is assigned.
                    lstviewnewsAllNews.ItemsSource = null;
                    lstviewnewsAllNews.ItemsSource = newsitems;
                }
                else if (leaguename == "England Premier League")
                {
                    lstviewnewsEnglandPremierLg.ItemsSource = null;
                    lstviewnewsEnglandPremierLg.ItemsSource = newsitems;
                }
                else if (leaguename == "Spain La Liga")
                {
                    lstviewnewsSpainLaLiga.ItemsSource = null;
                    lstviewnewsSpainLaLiga.ItemsSource = newsitems;
                }
                else if (leaguename == "Germany Bundesliga")
                {
                    lstviewnewsGermanBundesliga.ItemsSource = null;
                    lstviewnewsGermanBundesliga.ItemsSource = newsitems;
                }
                else if (leaguename == "Italy Serie A")
                {
                    lstviewnewsItalySerieA.ItemsSource = null;
                    lstviewnewsItalySerieA.ItemsSource = newsitems;
                }
                else if (leaguename == "France Ligue 1")
                {
                    lstviewnewsFranceLigue1.ItemsSource = null;
                    lstviewnewsFranceLigue1.ItemsSource = newsitems;
                }
                else if (leaguename == "Turkey Super Lig")
                {
                    lstviewnewsTurkeySuperLig.ItemsSource = null;
                    lstviewnewsTurkeySuperLig.ItemsSource = newsitems;
                }
                else if (leaguename == "USA MLS")
                {
                    lstviewnewsUSAMLS.ItemsSource = null;
                    lstviewnewsUSAMLS.ItemsSource = newsitems;
                }
            }

        }


        /***Helpers****/

        void Pickerteams_Focused(object sender, FocusEventArgs e)
        {
            // Reloaded on every focus so that teams favorited elsewhere after this view was built
            // appear in the picker.
            teams_list = _sqlmanager.getAllFavoritedTeamsFootball();
            pickerteams.ItemsSource = teams_list;
        }
    }
}
