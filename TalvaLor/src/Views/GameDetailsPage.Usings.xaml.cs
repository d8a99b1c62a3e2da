using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Helpers;
using TalvaLor.Models;
using Plugin.Toasts;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetailsPage : BackbuttonContentPage
    {
    }
}
