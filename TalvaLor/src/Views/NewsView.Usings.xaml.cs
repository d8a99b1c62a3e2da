using TalvaLor.Business_Components;
using TalvaLor.Shared;
using TalvaLor.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsView : ContentView
    {
    }
}
