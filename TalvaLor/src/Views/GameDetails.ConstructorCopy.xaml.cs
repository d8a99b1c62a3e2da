/*
 * Creates the GameDetails page; its parameterless constructor only loads the page's compiled XAML
 * markup.
 */
using TalvaLor.Utils;
using TalvaLor.VO;
using TalvaLor.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Manager;
using Syncfusion.SfTabView.XForms;
using FFImageLoading.Forms;
using Acr.UserDialogs;
using Firebase.Crashlytics;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {
        public GameDetails()
        {
            // Builds the elements declared in the XAML; named elements stay unset until this call
            // runs.
            InitializeComponent();
        }
    }
}
