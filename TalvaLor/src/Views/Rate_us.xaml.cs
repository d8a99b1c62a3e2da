/*
 * A rating prompt whose two buttons both move on to a main menu page without back button or
 * navigation bar, although this page stays beneath it on the stack; accepting also stores the
 * rating flag and, on Android, opens the store link.
 */
using TalvaLor.Helpers;
using TalvaLor.Model.DBModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rate_us : BackbuttonContentPage {
        public DatabaseManager _sqlmanager;
        public Rate_us() {
            InitializeComponent();
            _sqlmanager = new DatabaseManager();
        }

        private void Btnaccept_Clicked(object sender, EventArgs e) {
            AppSettings _setting = _sqlmanager.getAppSettings();
            // Only the rated field changes on the settings object read back, then it is written
            // through the same manager.
            _setting.rated = 1;
            _sqlmanager.updateAppSettings(_setting);
            var mainmenuPage = new MainMenuPage();

            NavigationPage.SetHasBackButton(mainmenuPage, false);
            NavigationPage.SetHasNavigationBar(mainmenuPage, false);
            Navigation.PushAsync(mainmenuPage);
            if (Device.RuntimePlatform == "Android") {                
                // OnPlatform returns its second, Android argument, so the empty strings are never
                // used.
                Device.OpenUri(new Uri(Device.OnPlatform<string>( "", Constants.getPlayStoreUrl(), "")));
            }            

        }


        /// <summary>
        /// Cancel leaves the stored settings untouched.
        /// </summary>
        private void Btncancel_Clicked(object sender, EventArgs e) {
            var mainmenuPage = new MainMenuPage();

            NavigationPage.SetHasBackButton(mainmenuPage, false);
            NavigationPage.SetHasNavigationBar(mainmenuPage, false);
            Navigation.PushAsync(mainmenuPage);

        }
    }
}
