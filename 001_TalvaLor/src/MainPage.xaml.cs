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

        /// <summary>
        /// Pushes language selection with a back button, so the user can return to this start
        /// screen.
        /// </summary>
        void OnImageStartClick(object sender, EventArgs args)
        {
            try
            {
                Startuplanguage goMainmenu = new Startuplanguage();
                NavigationPage.SetHasBackButton(goMainmenu, true);
                NavigationPage.SetHasNavigationBar(goMainmenu, true);
                Navigation.PushAsync(goMainmenu);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
