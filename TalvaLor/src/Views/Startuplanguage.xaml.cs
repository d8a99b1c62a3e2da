/*
 * Startup page where the user picks the app's language. The constructor loads the stored
 * AppSettings and the main popular team list through one DatabaseManager. It then shows imgthick
 * only when sunucuid is nonzero. Each of the four tap handlers passes a language code to
 * TranslateExtension, writes the same code into the shared settings and saves them. It then pushes
 * Startupfavoriteteams with that settings object and the team list, with its back button and
 * navigation bar hidden.
 */
using TalvaLor.Data;
using TalvaLor.Helpers;
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Startuplanguage : BackbuttonContentPage
    {
        /// <summary>
        /// Loaded once in the constructor; every language handler changes and saves this same
        /// instance, then hands it to the next page.
        /// </summary>
        public AppSettings _appsetting;
        public DatabaseManager _sqlmanager;
        /// <summary>
        /// Fetched once at construction, so each handler passes the same list onward rather than
        /// querying the database again.
        /// </summary>
        public List<TeamNames> teams_list_popular;
        public Startuplanguage()
        {
            InitializeComponent();
            _sqlmanager = new DatabaseManager();
            // FireaseTokensWork reads this object, so it has to be loaded before that call.
            _appsetting = _sqlmanager.getAppSettings();
            teams_list_popular = getMainPopularTeams();
            FireaseTokensWork();
        }

        public List<TeamNames> getMainPopularTeams()
        {
            return  _sqlmanager.getMainPopularTeams();
        }

        public void FireaseTokensWork()
        {
            // Hidden by default and shown only for a nonzero sunucuid: 0 keeps it hidden, 5 shows
            // it.
            imgthick.IsVisible = false;
            if(_appsetting.sunucuid != 0)
            {
                imgthick.IsVisible = true;
            }
        }

        private void OnImageDanishClick(object sender, EventArgs args)
        {
            try
            {
                // The code is applied to translation and stored in the settings before saving, so
                // the next page is built after the new language is already persisted.
                TranslateExtension.setLanguage("DK");
                _appsetting.Language = "DK";
                _sqlmanager.updateAppSettings(_appsetting);
                var favoriteteamspage = new Startupfavoriteteams(_appsetting, teams_list_popular);
                // Without a back button or navigation bar, the favorite teams page gives no
                // navigation-bar route back to this page.
                NavigationPage.SetHasBackButton(favoriteteamspage, false);
                NavigationPage.SetHasNavigationBar(favoriteteamspage, false);
                Navigation.PushAsync(favoriteteamspage);
            }
            catch (Exception e)
            {
                throw e;
            }
          
        }
        private void OnImageEnglishClick(object sender, EventArgs args)
        {
            try
            {
                // Same sequence as the Danish handler, with the code EN.
                TranslateExtension.setLanguage("EN");
                _appsetting.Language = "EN";
                _sqlmanager.updateAppSettings(_appsetting);
                var favoriteteamspage = new Startupfavoriteteams(_appsetting, teams_list_popular);
                NavigationPage.SetHasBackButton(favoriteteamspage, false);
                NavigationPage.SetHasNavigationBar(favoriteteamspage, false);
                Navigation.PushAsync(favoriteteamspage);
            }
            catch (Exception e)
            {
                throw e;
            }

          
        }
        private void OnImageRussianClick(object sender, EventArgs args)
        {
            try
            {
                // Same sequence as the Danish handler, with the code RU.
                TranslateExtension.setLanguage("RU");
                _appsetting.Language = "RU";
                _sqlmanager.updateAppSettings(_appsetting);
                var favoriteteamspage = new Startupfavoriteteams(_appsetting, teams_list_popular);
                NavigationPage.SetHasBackButton(favoriteteamspage, false);
                NavigationPage.SetHasNavigationBar(favoriteteamspage, false);
                Navigation.PushAsync(favoriteteamspage);
            }
            catch (Exception e)
            {
                throw e;
            }

           
        }
        private void OnImageTurkishClick(object sender, EventArgs args)
        {
            try
            {
                // Same sequence as the Danish handler, with the code TR.
                TranslateExtension.setLanguage("TR");
                _appsetting.Language = "TR";
                _sqlmanager.updateAppSettings(_appsetting);
                var favoriteteamspage = new Startupfavoriteteams(_appsetting, teams_list_popular);
                NavigationPage.SetHasBackButton(favoriteteamspage, false);
                NavigationPage.SetHasNavigationBar(favoriteteamspage, false);
                Navigation.PushAsync(favoriteteamspage);
            }
            catch (Exception e)
            {
                throw e;
            }

           
        }
    }
}
