using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPageView : ContentView
    {
    }

}
