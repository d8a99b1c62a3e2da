/*
 * Picks a template for each game-details entry: ad entries get the ad template, entries with HD TV
 * listings get the TV template, and anything else gets no template.
 */
using Xamarin.Forms;
using TalvaLor.Model;
namespace TalvaLor.UI
{
    public class CustomDataTemplateSelectorGameDetails:DataTemplateSelector
    {
        readonly DataTemplate datatemplategoogle = new DataTemplate(typeof(GoogleAdsTemplate));
        readonly DataTemplate datatemplateTV = new DataTemplate(typeof(TVTemplate));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var data = item as GameDetailsAllInfoObject;
            if (data == null)
            {
                return null;
            }
            if (data?.Ad==true)
            {
                return datatemplategoogle;
            }
            // Ads are checked first, so an ad entry that also has listings still shows as an ad,
            // and Count > 0 keeps empty listings from using the TV template.
            if(data?.Tv_exist==true&&data?.TvListing.Hd_Listing.Tv_hd_Listing.Count>0)
            {
                return datatemplateTV;
            }
            return null;
        }
    }
}
