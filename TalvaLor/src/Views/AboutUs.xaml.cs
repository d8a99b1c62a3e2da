/*
 * About page that hides its rate button on iOS; tapping that button saves rated = 1 to the stored
 * app settings and, on Android, opens the Play Store address from Constants.
 */
using FFImageLoading.Forms;
using TalvaLor.Helpers;
using TalvaLor.Model.DBModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUs : BackbuttonContentPage
    {
        public DatabaseManager _sqlmanager;

        public AboutUs()
        {
            InitializeComponent();
            _sqlmanager = new DatabaseManager();

            if (Device.RuntimePlatform == Device.iOS)
                btn_rateus.IsVisible = false;
        }
        void Btn_rateus_Clicked(object sender, EventArgs e)
        {
            // The settings are read, changed and written back in that order, so the flag is saved
            // before the store page opens.
            AppSettings appsettings = _sqlmanager.getAppSettings();
            appsettings.rated = 1;
            _sqlmanager.updateAppSettings(appsettings);

            if (Device.RuntimePlatform == Device.Android)
                Device.OpenUri(new System.Uri(Device.OnPlatform("", Constants.getPlayStoreUrl(), "")));

        }
    }
}
