/*
 * Creates the game details page from its compiled XAML, hiding the navigation bar whenever a
 * NavigationPage hosts it.
 */
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        public GameDetailsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
