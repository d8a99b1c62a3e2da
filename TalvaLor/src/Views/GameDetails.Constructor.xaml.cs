/*
 * Constructs the GameDetails page by loading its compiled XAML layout and doing nothing else.
 */
using TalvaLor.ViewModel;
using TalvaLor.Model;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.TabView;
using Acr.UserDialogs;
using Plugin.InAppBilling;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {
        public GameDetails()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
