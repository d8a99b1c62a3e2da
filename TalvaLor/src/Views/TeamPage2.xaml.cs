/*
 * Shows a team page that loads the team's games and news from two services into list views, and
 * shrinks and fades a header panel as the main scroll view moves. The constructor sets the static
 * team fields, starts both loads without awaiting them, then shows the name and logo and hooks up
 * the scroll handler.
 */
using TalvaLor.Services;
using TalvaLor.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamPage2 : ContentPage
    {
        public static class MathHelper
        {
            public static double ReMap(double oldValue, double oldMin, double oldMax, double newMin, double newMax)
            {
                // Linear remap: 295 in the range 0 to 590 mapped onto 1 to 0 gives 0.5.
                return (((oldValue - oldMin) / (oldMax - oldMin)) * (newMax - newMin)) + newMin;
            }
        }

        public static string teamname;
        public static string teamid;
        public static string imglogo;
        private const int ScrollMinLimit = 0;
        private const int ScrollMaxLimit = 590;

        public TeamPage2()
        {
            InitializeComponent();
            teamid = "666";
            teamname = "Arsenal";
            imglogo = "http://www.teamlogos.example/images-team/666.png";
            lstviewnews.ItemsSource = null;
            fillGames(teamid);
            fillNews(teamid);
            lblteamname.Text = teamname;
            imgteam.Source = imglogo;
            mainScrollView.Scrolled += ScrollView_Scrolled;
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Scroll 0 gives 1 (full size, opaque) and 590 gives 0; scrolling past 590 gives
            // values below 0.
            var x = MathHelper.ReMap(e.ScrollY, ScrollMinLimit, ScrollMaxLimit, 1, 0);
            infoPanel.Scale = x;
            infoPanel.Opacity = x;
        }


        public async void fillGames(string teamid)
        {
            try
            {
                ServiceFVTTeamGameList serviceGames = new ServiceFVTTeamGameList();
                var res = await serviceGames.getGames(teamid);
                // Only the first result's Games are bound; a null result gives a null source, and
                // any exception leaves the list unchanged.
                lstviewteamgames.ItemsSource = res?[0]?.Games;
            }
            catch (System.Exception)
            {
            }
        }


        public async void fillNews(string teamid)
        {
            ServiceNews serviceNews = new ServiceNews();
            var res = await serviceNews.getNews(teamid);
            lstviewnews.ItemsSource = res;
        }
    }
}
