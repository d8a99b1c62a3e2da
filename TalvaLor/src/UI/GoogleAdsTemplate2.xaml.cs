/*
 * Banner-ad list cell like GoogleAdsTemplate; iOS gets the same banner id, but Android takes a
 * different unit id from Constants.
 */
using TalvaLor.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GoogleAdsTemplate2 : ViewCell
    {
        public GoogleAdsTemplate2()
		{
			// InitializeComponent must run first, because it creates admbViewtemplate from the
			// XAML.
			InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                admbViewtemplate.AdUnitId = Constants.GetAdmobiOSBannerid();
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                admbViewtemplate.AdUnitId = Constants.GetAdmobAndroidBannerTVSocial1id();
            }
		}
    }
}
