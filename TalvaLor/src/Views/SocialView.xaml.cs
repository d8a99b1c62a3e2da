/*
 * Shows a team-specific social feed in a web view for the user's favorited football teams. The
 * constructor fills a picker with favorites from the local database and renders the default HTML
 * template. Picking a team fetches a string from a remote PHP endpoint and substitutes it for each
 * occurrence of the text UEFA in that template. Navigations within the web view are cancelled
 * unless their URL contains the streamhub host and not twitter.com.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialView : ContentView
    {
        public List<TeamsFavorite> teams_list;
        public DatabaseManager _sqlmanager;
        public String team_id;
 
        public SocialView()
        {
            InitializeComponent();
            // Holds "0" until a team is picked.
            team_id = "0";
            _sqlmanager = new DatabaseManager();
            teams_list = new List<TeamsFavorite>();
            // The list created on the previous line is replaced by the database result.
            teams_list = _sqlmanager.getAllFavoritedTeamsFootball();
            pickerteams.ItemsSource = teams_list;
          
            String source_teamOne = Constants.getTwitterTeamHtmlSource();
            var htmlSource = new HtmlWebViewSource { Html = source_teamOne };
            webView_social1.Source = htmlSource;
        }

        private async void OnPickerSelectedIndexChangedAsync(object sender, EventArgs arg)
        {
            var picker = sender as Picker;
            // With no selection, the page already shown stays as it is.
            if (picker.SelectedItem == null)
            {
                return;
            }
            TeamsFavorite selectedTeam = (TeamsFavorite)picker.SelectedItem;
            team_id = selectedTeam.teamid.ToString();
            var res_sorucecode = await getSourceCodeFromServer(team_id);
            string fresultlink = "";
            // An empty result from a failed, unsuccessful or empty response keeps the previous
            // page.
            if (!string.IsNullOrEmpty(res_sorucecode))
            {
                fresultlink = Constants.getTwitterTeamHtmlSource().Replace("UEFA", res_sorucecode);
                var htmlSource = new HtmlWebViewSource { Html = fresultlink };

                // The page is assigned on the main thread because it updates a UI control.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    webView_social1.Source = htmlSource;
                });
            }
        }

        public async Task<string> getSourceCodeFromServer(String team_id)
        {
            // Stays empty unless a successful response with content is read, so any exception also
            // yields "".
            string res_ = "";
            try
            {
                using (var handler = new HttpClientHandler())
                using (var httpclient = new HttpClient(handler))
                {
                    httpclient.BaseAddress = new Uri("https://www.streamhub.example/sfscr/");
                    var res = await httpclient.GetAsync("twit_team.php?teamid=" + team_id);
                    if (res != null && res.IsSuccessStatusCode)
                        if (res.Content != null)
                        {
                            res_ = res.Content.ReadAsStringAsync().Result;

                        }
                    return res_;

                }
            }
            catch (Exception)
            {
                return res_;
            }
        }

        private void Pickerteams_Focused(object sender, FocusEventArgs e)
        {
            // Reloads favorites on each focus, so changes made since construction appear in the
            // picker.
            teams_list = _sqlmanager.getAllFavoritedTeamsFootball();
            pickerteams.ItemsSource = teams_list;
        }

        private void WebView_social1_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // For example, any twitter.com URL is blocked even if it also contains the streamhub
            // host.
            if (!e.Url.Contains("streamhub.example") || e.Url.Contains("twitter.com"))
            {
                e.Cancel = true;
            }
        }
 
    }
}
