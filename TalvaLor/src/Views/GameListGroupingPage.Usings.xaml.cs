using TalvaLor.Models;
using TalvaLor.ViewModels;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.SfListView;
using Syncfusion.SfListView.XForms;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPage : BackbuttonContentPage
    {

    }
}
