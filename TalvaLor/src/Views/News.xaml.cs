/*
 * Shows news for one of the user's favorited teams: the constructor fills a picker with favorites
 * read from the local database, and choosing a team clears the list and loads that team's news
 * into it asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Model;
using TalvaLor.Services;
using TalvaLor.Helpers;
using Xamarin.Forms.Internals;

namespace TalvaLor.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class News : BackbuttonContentPage
	{
        public List<TeamsFavorite> teams_list;
        public DatabaseManager _sqlmanager;

        public News ()
        {
            InitializeComponent();
            _sqlmanager = new Helpers.DatabaseManager();

            teams_list = new List<TeamsFavorite>();
            // The list created just above is replaced by the database result.
            teams_list = _sqlmanager.getAllFavoritedTeams();

            pickerteams.ItemsSource = teams_list;
            
        }

        void OnPickerSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;
            if (picker.SelectedItem == null) return;

            String teamid = ((TeamsFavorite)picker.SelectedItem).teamid.ToString();

            // Clearing first hides the previous team's news while the new request is awaited.
            lstviewnews1.ItemsSource = null;
            fillNews(teamid);
        }

        /// <summary>
        /// The caller does not await this; the list view is filled only when the service call
        /// completes.
        /// </summary>
        public async void fillNews(String teamid)
        {
            ServiceNews s = new ServiceNews();

            ObservableCollection<NewsTeam> news = await s.getNews(teamid);

            lstviewnews1.ItemsSource = news;
        }


    }
}
