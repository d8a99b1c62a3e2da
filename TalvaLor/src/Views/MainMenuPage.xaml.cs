/*
 * Builds the main menu page, loads app settings into static fields, and on appearing decides
 * whether to refresh live games after a resume. The refresh runs only when the app resumed less
 * than 5 seconds ago after a sleep of more than 60 seconds. It then asks the grouping view model
 * to listen for today's Football live games from Firebase.
 */
using FFImageLoading.Forms;
using Firebase.Database;
using Firebase.Database.Query;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static TalvaLor.App;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuPage : BackbuttonContentPage
    {
        /// <summary>
        /// Static, so each new page instance replaces the manager and settings seen by every other
        /// user of these fields.
        /// </summary>
        public static DatabaseManager _sqlmanager;
        public static AppSettings _appsetting;
        public MainMenuPage()
        {
            InitializeComponent();
            _sqlmanager = new DatabaseManager();
            _appsetting = _sqlmanager.getAppSettings();

        }
        private void Sf_tabviewMain_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
        }

        protected override void OnAppearing()
        {
            DateTime _laststep = App._lastoperatedResume;
            // The resume time is normally earlier than now, so Ts is zero or positive. TotalSeconds
            // covers the whole span.
            var Ts = DateTime.Now.Subtract(_laststep);
            // With a resume at 12:00:00 and this call at 12:00:03, Ts is 3 seconds, so the sleep
            // gap gets checked.
            if (Ts.TotalSeconds < 5)
            {
                TimeSpan _sleepgap = App._lastoperatedResume.Subtract(App._lastoperatedSleep);
                // A sleep at 11:58:00 and a resume at 12:00:00 give 120 seconds, so live games are
                // refreshed.
                if (_sleepgap.TotalSeconds > 60)
                {
                    UpdateLiveGamesAfterSleepResume();
                }
            }

            System.Console.WriteLine("OnAppearing yapti");
        }
        public async void UpdateLiveGamesAfterSleepResume()
        {
            // The local date is formatted as zero-padded year-month-day, the key passed along with
            // the sport.
            string _today = DateTime.Today.ToString("yyyy-MM-dd");
            tgb.gameListGroupingPageViewModel_.ListenChangesFromFirebaseOnlyLiveGamesINHERE("Football", _today);
        }
    }
}
