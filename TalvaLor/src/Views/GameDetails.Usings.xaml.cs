using TalvaLor.Model;
using TalvaLor.Managers;
using TalvaLor.PopUpPages;
using TalvaLor.ViewModel;
using Plugin.InAppBilling;
using TalvaLor.AppResource;
using TalvaLor.CustomRenderer;
using TalvaLor.Utils;
using CarouselView.FormsPlugin.Abstractions;
using TalvaLor.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {
    }
}
