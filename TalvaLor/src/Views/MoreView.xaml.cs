/*
 * A menu view whose button handlers each build a page, turn on its back button and navigation bar,
 * and push it onto the navigation stack. The constructor creates one DatabaseManager, reads
 * AppSettings through it, and hides the imgthick image if FBKey or sunucuid is unset. The
 * TV-country and settings pages receive that same manager, so they share it.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Model.DBModel;
using TalvaLor.Helpers;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreView : ContentView
    {
        public AppSettings _appsetting;
        public DatabaseManager _sqlmanager;
        public MoreView()
        {
            InitializeComponent();
            _sqlmanager = new DatabaseManager();
            _appsetting = _sqlmanager.getAppSettings();
            // The image stays visible only when both values are set; a null FBKey is not equal to
            // "" and does not hide it.
            if (_appsetting.FBKey == "" || _appsetting.sunucuid == 0)
            {
                imgthick.IsVisible = false;
            }
        }
        void Btnaboutus_Clicked(object sender, EventArgs e)
        {
            AboutUs about = new AboutUs();
            NavigationPage.SetHasBackButton(about, true);
            NavigationPage.SetHasNavigationBar(about, true);
            // PushAsync is not awaited, so the handler returns before the navigation finishes.
            Navigation.PushAsync(about);
        }

        void Btntvchannels_Clicked(object sender, EventArgs e)
        {
            MyCountriesForTV mycountriesfortv = new MyCountriesForTV(_sqlmanager);
            NavigationPage.SetHasBackButton(mycountriesfortv, true);
            NavigationPage.SetHasNavigationBar(mycountriesfortv, true);
            Navigation.PushAsync(mycountriesfortv);

        }

        void Btnsettings_Clicked(object sender, EventArgs e)
        {
            // The settings page gets the AppSettings row as it is stored now, loaded here, together
            // with the shared manager.
            _appsetting = _sqlmanager.getAppSettings();
            // Only the field is refreshed here; the imgthick visibility set in the constructor is
            // not recalculated.
            Settings settings = new Settings(_appsetting,_sqlmanager);
            NavigationPage.SetHasBackButton(settings, true);
            NavigationPage.SetHasNavigationBar(settings, true);
            Navigation.PushAsync(settings);
        }


        void Btnremoveads_Clicked(object sender, EventArgs e)
        {
            RemoveAds removeads = new RemoveAds();
            NavigationPage.SetHasBackButton(removeads, true);
            NavigationPage.SetHasNavigationBar(removeads, true);
            Navigation.PushAsync(removeads);
        }

    }
}
