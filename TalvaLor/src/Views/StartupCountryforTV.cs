/*
 * Lets the user choose countries for TV. All countries are loaded into one list, and the favorited
 * ones into a second list that is kept as an ObservableCollection. Tapping a row's image adds or
 * removes that country as a favorite: the handler sets Favorited and writes the country through
 * DatabaseManager. The favorites collection is changed only when that write returns 1. Selection
 * handlers clear every selection, and the Next image moves on to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Syncfusion.Licensing;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.TabView;


namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartupCountryforTV : BackbuttonContentPage
    {

        /// <summary>
        /// Favorites bound to lstviewmycountries; because it is observable, Add and Remove refresh
        /// that list without a new ItemsSource.
        /// </summary>
        public ObservableCollection<CountryForTV> mycountries;
        /// <summary>
        /// Every country from the database, bound to lstviewcountries and searched by Id when a
        /// favorite is added.
        /// </summary>
        public List<CountryForTV> country_list;
        public DatabaseManager sqlitemanager;
        public StartupCountryforTV()
        {
            // Must run before the list views are used, since it creates the XAML-named controls.
            InitializeComponent();

            sqlitemanager = new DatabaseManager();
            

            //Countries
            country_list = sqlitemanager.getALLCountryForTV();
            lstviewcountries.ItemsSource = country_list;

            //MyCountries
            var mlist = sqlitemanager.getFavoritedCountryListForTV();
            mycountries = new ObservableCollection<CountryForTV>(mlist);
            lstviewmycountries.ItemsSource = mycountries;
        }

        /// <summary>
        /// Clearing the selection re-raises this event with a null item, which the guard ignores,
        /// so taps leave no highlighted row.
        /// </summary>
        public void onSelectedCountry(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Same selection-clearing behaviour as onSelectedCountry, used by the other list.
        /// </summary>
        public void onSelectedCountries(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;

            ((ListView)sender).SelectedItem = null;
        }

        private void OnImageAddtoFavoriteClick(object sender, EventArgs e)
        {
            try
            {
                if(sender == null)
                {
                    return;
                }
                Image image = sender as Image;
                // The tapped image's ClassId is compared with each country's Id as a string; for
                // example ClassId "7" matches the country whose Id is 7.
                var selected_id = image.ClassId.ToString();

                var alreadyfavorited = mycountries.Where(c => c.Id.ToString() == selected_id);
                // An empty match means the country is not yet a favorite; otherwise the translated
                // "alreadyadded" alert is shown.
                if(alreadyfavorited != null && alreadyfavorited.Count() == 0)
                {
                    // Single throws if no country, or more than one, has this Id, and the catch
                    // rethrows it.
                    CountryForTV cnt = country_list.Where(c => c.Id.ToString() == selected_id).Single();
                    cnt.Favorited = 1;
                    if (cnt != null && cnt.Country.ToString() != "")
                    {
                        int result = sqlitemanager.updateCountryForTV(cnt);
                        // The database write is treated as successful only when it returns 1; only
                        // then is the in-memory collection changed.
                        if (result == 1)
                        {
                            mycountries.Add(cnt);
                            lstviewmycountries.BindingContext = mycountries;
                            UserDialogs.Instance.Toast(new ToastConfig(cnt.Country.ToString() + " " + TranslateExtension.Translate("added")) { Duration = TimeSpan.FromSeconds(2), Position = ToastPosition.Bottom });

                        }
                        else
                        {
                            UserDialogs.Instance.Toast(new ToastConfig("Error DB35337") { Duration = TimeSpan.FromSeconds(2), Position = ToastPosition.Bottom });
                        }
                    }

                }
                else
                {
                    UserDialogs.Instance.Alert(new AlertConfig() { Message = TranslateExtension.Translate("alreadyadded") });
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors the add handler, but searches the favorites collection and sets Favorited to 0.
        /// </summary>
        private void OnImageClickDeletefromMyCountry(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                Image image = sender as Image;
                var selected_id = image.ClassId.ToString();

                // The country must be in mycountries exactly once, or Single throws.
                CountryForTV selectedCountry = mycountries.Where(c => c.Id.ToString() == selected_id).Single();
                selectedCountry.Favorited = 0;
                if (selectedCountry != null && selectedCountry.Country.ToString() != "")
                {
                    
                    int result = sqlitemanager.updateCountryForTV(selectedCountry);
                    if (result == 1)
                    {
                        // Removing from the observable collection drops the row from
                        // lstviewmycountries.
                        mycountries.Remove(selectedCountry);
                        lstviewmycountries.BindingContext = mycountries;
                        UserDialogs.Instance.Toast(selectedCountry.Country.ToString() + " " + TranslateExtension.Translate("removed") + "!", TimeSpan.FromSeconds(2));
                    }
                    else
                    {
                        UserDialogs.Instance.Alert(TranslateExtension.Translate("Error DB34437"), null, null);
                    }
                }
                else
                {
                    // Reached when the matched country has an empty name.
                    UserDialogs.Instance.Alert("Error rv34904", null, null);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pushes the main menu; exceptions from building or pushing the page are shown in an
        /// alert.
        /// </summary>
        private void OnImageClickNext(object sender, EventArgs e)
        {
            try
            {
                MainMenuPage mmp = new MainMenuPage();
                // Hides the back button and navigation bar so the main menu shows no way back to
                // this page.
                NavigationPage.SetHasBackButton(mmp, false);
                NavigationPage.SetHasNavigationBar(mmp, false);
                this.Navigation.PushAsync(mmp);
            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.ToString(), "OK");
            }
        }
    }
}
