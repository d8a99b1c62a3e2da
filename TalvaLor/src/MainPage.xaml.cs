/*
 * First-run screen, shown by App when FirstTime is 1. Tapping the start image pushes
 * Startuplanguage onto the surrounding NavigationPage, with a back button and navigation bar, and
 * the push is not awaited.
 */
using TalvaLor.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        void OnImageStartClick(object sender, EventArgs args)
        {
            try
            {
                Startuplanguage goStartuplanguage = new Startuplanguage();
                NavigationPage.SetHasBackButton(goStartuplanguage, true);
                NavigationPage.SetHasNavigationBar(goStartuplanguage, true);
                Navigation.PushAsync(goStartuplanguage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
