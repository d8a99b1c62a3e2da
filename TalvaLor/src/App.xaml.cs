/*
 * Picks the app's first page at startup from the settings row that DatabaseManager returns, and
 * records start, sleep and resume times in static fields. A launch from a notification with a
 * non-empty sport type and game id opens GameDetailsPage directly. Otherwise FirstTime 1 clears
 * the flag and shows MainPage. FirstTime 0 shows the main menu, or on Android, for users who have
 * not rated, a rating page on every eighth launch. If no settings row is found, only an alert is
 * shown and no MainPage is assigned.
 */
using TalvaLor.Helpers;
using TalvaLor.Model.DBModel;
using TalvaLor.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Syncfusion.Licensing;

namespace TalvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class App : Application
    {
        /// <summary>
        /// Full database file name. The next two properties hold its base name and extension as
        /// separate values, and nothing here keeps the three in agreement.
        /// </summary>
        public static string MyDBName { get; set; } = "livesportphone.db";
        public static string MyDBOnlyName { get; set; } = "livesportphone";
        public static string MyDBExtension { get; set; } = "db";

        public DatabaseManager _sqlmanager;
        /// <summary>
        /// Set here and in OnStart. Together with the sleep and resume stamps below, these statics
        /// are written in this file but not read here.
        /// </summary>
        public static DateTime _lastoperated;
        public static DateTime _lastoperatedSleep;
        public static DateTime _lastoperatedResume;
        public App(bool shouldNavigateFromNotification, string sporttype, string gameid)
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();

           
            _lastoperated = DateTime.Now;
            
            _sqlmanager = new DatabaseManager();

            // A null result skips all page selection and falls through to the alert at the end of
            // the constructor.
            var uygulamasettings = _sqlmanager.getAppSettings();

            if (uygulamasettings != null)
            {
                var eski_fbkey_bu = uygulamasettings.FBKey;

                TranslateExtension.setLanguage(uygulamasettings.Language);

                // The notification path is tested before FirstTime, so it wins even on a first
                // launch. The game id and sport type are compared only with "", so a null value
                // passes this check.
                if (shouldNavigateFromNotification && sporttype != "" && gameid != "")
                {
                    // An empty NavigationPage becomes the root and the detail page is pushed onto
                    // it without awaiting, so the detail page appears with a back button and a
                    // navigation bar.
                    MainPage = new NavigationPage();
                    GameDetailsPage goGameDetailsPage = new GameDetailsPage(sporttype, gameid, true, _sqlmanager);
                    NavigationPage.SetHasBackButton(goGameDetailsPage, true);
                    NavigationPage.SetHasNavigationBar(goGameDetailsPage, true);
                    MainPage.Navigation.PushAsync(goGameDetailsPage);
                }
                else
                if (uygulamasettings.FirstTime == 0)
                {
                    if (uygulamasettings.sunucuid != 0)
                    {
                        if (Device.RuntimePlatform == "Android")
                        {
                            // On Android the request runs on a thread-pool thread, so the
                            // constructor does not wait for it. The .Result call blocks only that
                            // worker thread, the response body is never read, and any exception is
                            // discarded.
                            Task.Run(() =>
                            {
                                var client = new HttpClient();
                                try
                                {
                                    var url = Constants.getUpdateUserLoginAndroid() + uygulamasettings.sunucuid;
                                    using (var response = client.GetAsync(url).Result)
                                    {
                                        using (var content = response.Content)
                                        {
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                finally
                                {
                                    client.Dispose();
                                }
                            });
                        }
                    }


                    //once rated degilse rated ekranini gosteriyoruz
                    if (uygulamasettings.rated == 0 && Device.RuntimePlatform == "Android")
                    {
                        // The count is incremented and saved before the check, so it includes the
                        // current launch. Launches 1 to 7 open the main menu, launch 8 opens
                        // Rate_us, and launch 16 opens it again.
                        uygulamasettings.appstartcount = uygulamasettings.appstartcount + 1;
                        _sqlmanager.updateAppSettings(uygulamasettings);
                        MainPage = new NavigationPage();
                        if (uygulamasettings.appstartcount != 0 && uygulamasettings.appstartcount % 8 == 0)
                        {
                            Rate_us goRatePage = new Rate_us();
                            NavigationPage.SetHasBackButton(goRatePage, false);
                            NavigationPage.SetHasNavigationBar(goRatePage, false);
                            MainPage.Navigation.PushAsync(goRatePage);
                        }
                        else
                        {
                            MainMenuPage goMainpage = new MainMenuPage();
                            NavigationPage.SetHasBackButton(goMainpage, false);
                            NavigationPage.SetHasNavigationBar(goMainpage, false);
                            MainPage.Navigation.PushAsync(goMainpage);
                        }

                    }
                    else
                    {
                        // Reached on non-Android platforms, or when rated is nonzero.
                        MainPage = new NavigationPage();
                        MainMenuPage goMainpage = new MainMenuPage();
                        NavigationPage.SetHasBackButton(goMainpage, false);
                        NavigationPage.SetHasNavigationBar(goMainpage, false);
                        MainPage.Navigation.PushAsync(goMainpage);
                    }

                }
                else if (uygulamasettings.FirstTime == 1)
                {
                    // The flag is cleared and saved before the page is shown, so the next launch
                    // takes the FirstTime 0 path.
                    uygulamasettings.FirstTime = 0;
                    _sqlmanager.updateAppSettings(uygulamasettings);

                    MainPage = new NavigationPage(new MainPage());
                }
            }
            else
            {
                UserDialogs.Instance.Alert("Error DB3113");
            }

        }



        protected override void OnStart()
        {
            _lastoperated = DateTime.Now;
        }


        void SetMessageText(string text)
        {
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            Console.WriteLine("on sleep yapti");
            // Records when the app goes to the background. OnResume stamps the return separately.
            _lastoperatedSleep = DateTime.Now;
        }

       

        protected override void OnResume()
        {
            base.OnResume();
            _lastoperatedResume = DateTime.Now;
            Console.WriteLine("on resume yapti");
        }
    }
}
