/*
 * Shows two lists of TV countries from the database manager: all countries, and the favorited
 * subset. The user moves countries between them by tapping images. The constructor loads both
 * lists once. The full list is a plain List, while favorites sit in an ObservableCollection, so
 * adds and removes show up in the second ListView without reloading. Each image handler finds the
 * country whose Id matches the image's ClassId, sets Favorited, and writes it back with
 * updateCountryForTV. It changes the favorites collection only when that call returns 1, then
 * shows a toast or alert.
 */
using TalvaLor.Helpers;
using TalvaLor.Model;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCountriesForTV : BackbuttonContentPage
    {

        /// <summary>
        /// Backs lstviewmycountries and is the only list the tap handlers add to or remove from, so
        /// it decides whether a country counts as already added.
        /// </summary>
        public ObservableCollection<CountryForTV> mycountries;
        public List<CountryForTV> country_list;
        public DatabaseManager sqlitemanager;

        public MyCountriesForTV(DatabaseManager sqlmanager)
        {
            InitializeComponent();
            sqlitemanager = sqlmanager;


            // Bound as a plain List, so setting Favorited on its items adds or removes no rows in
            // this view.
            country_list = sqlitemanager.getALLCountryForTV();
            this.lstviewcountries.ItemsSource = country_list;



            var countrylist = sqlitemanager.getFavoritedCountryListForTV();

            mycountries = new ObservableCollection<CountryForTV>(countrylist);
            this.lstviewmycountries.ItemsSource = mycountries;

        }

        public void onSelectedCountry(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null) return;  // has been set to null, do not 'process' tapped event
            var itemstr = (string)e.SelectedItem;
            var itemlist = (ListView)sender;

            // Clearing the selection raises this handler again with a null item, which the early
            // return absorbs; clearing it lets the same row be selected again.
            itemlist.SelectedItem = null;
        }
        public void onSelectedCountries(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null) return;  // has been set to null, do not 'process' tapped event
            var itemstr = (string)e.SelectedItem;
            var itemlist = (ListView)sender;

            itemlist.SelectedItem = null;
        }

        private void OnImageAddtoFavoriteClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                var s = sender as Image;
                var selected_id = s.ClassId.ToString();
                // Ids are compared as strings because ClassId is a string; for example, ClassId
                // "7" against favorites with Ids 3 and 5 matches nothing, so the add proceeds.
                var search_check = mycountries.Where(c => c.Id.ToString() == selected_id);
                if (search_check != null && search_check.Count() == 0)
                {
                    // Single expects exactly one country with that Id in the full list and throws
                    // otherwise, and the catch below rethrows.
                    var country = country_list.Where(c => c.Id.ToString() == selected_id).Single();
                    country.Favorited = 1;
                    if (country != null && country.Country != "")
                    {
                        // Only a result of 1 updates the in-memory favorites, which keeps that
                        // collection in step with the stored rows.
                        if (sqlitemanager.updateCountryForTV(country) == 1)
                        {
                            mycountries.Add(country);
                            lstviewmycountries.BindingContext = mycountries;
                            UserDialogs.Instance.Toast(new ToastConfig(country.Country.ToString() + " " +
                                                                        "added".Translate())
                            {
                                Duration = TimeSpan.FromSeconds(2),
                                Position = ToastPosition.Bottom,

                            });
                        }
                        else
                        {
                            UserDialogs.Instance.Toast(new ToastConfig("Error DB3535")
                            {
                                Duration = TimeSpan.FromSeconds(2),
                                Position = ToastPosition.Bottom,

                            });
                        }
                    }


                }
                else
                {
                    // A match means the Id is already among the favorites, so nothing is written.
                    UserDialogs.Instance.Alert(new AlertConfig()
                    {
                        Message = "alreadyadded".Translate()
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void OnImageClickDeletefromMyCountry(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                var s = sender as Image;
                var selected_id = s.ClassId.ToString();
                // Looks up in the favorites rather than the full list; Single throws if the Id is
                // not there.
                var country = mycountries.Where(c => c.Id.ToString() == selected_id).Single();
                country.Favorited = 0;
                if (country != null && country.Country != "")
                {
                    if (sqlitemanager.updateCountryForTV(country) == 1)
                    {
                        // The same object stays in country_list with Favorited now 0, so it can be
                        // added again later.
                        mycountries.Remove(country);
                        lstviewmycountries.BindingContext = mycountries;
                        UserDialogs.Instance.Toast(country.Country.ToString() + " " + "removed".Translate() + "!", TimeSpan.FromSeconds(2));
                    }
                    else
                    {
                        UserDialogs.Instance.Alert("Error DB35344".Translate());
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert("Error rv34904");
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
    }
}
