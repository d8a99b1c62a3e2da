/*
 * Builds this page from its compiled XAML markup, inheriting behaviour from BackbuttonContentPage.
 */
using TalvaLor.Helpers;
using TalvaLor.Models.Region;
using TalvaLor.ViewModels;
using Plugin.InAppBilling;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GameListGroupingPage : BackbuttonContentPage
	{
		public GameListGroupingPage()
		{
			// Named XAML elements stay null until this generated call assigns them.
			InitializeComponent();
		}
	}
}
