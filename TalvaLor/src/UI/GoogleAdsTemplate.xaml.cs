/*
 * List cell that shows a banner ad; after loading its XAML, it gives the ad view the iOS or
 * Android banner unit id from Constants.
 */
using TalvaLor.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GoogleAdsTemplate : ViewCell
    {
        public GoogleAdsTemplate()
		{
			InitializeComponent();

            // On any other platform no unit id is assigned here.
            if (Device.RuntimePlatform == Device.iOS)
            {
                admbViewtemplate.AdUnitId = Constants.GetAdmobiOSBannerid();
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                admbViewtemplate.AdUnitId = Constants.GetAdmobAndroidBannerid();
            }
		}
    }
}
