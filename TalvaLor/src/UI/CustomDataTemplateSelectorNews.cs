/*
 * Picks a template for each news row: NewsTeam entries flagged as ads get the ad template, and
 * other NewsTeam entries get the news template.
 */
using Xamarin.Forms;
using TalvaLor.Model;
namespace TalvaLor.UI
{
    public class CustomDataTemplateSelectorNews:DataTemplateSelector
    {
        readonly DataTemplate datatemplategoogle = new DataTemplate(typeof(GoogleAdsTemplate));
        readonly DataTemplate datatemplatenews = new DataTemplate(typeof(NewsTemplate));
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var data = item as NewsTeam;
            // Null items and items that are not NewsTeam get no template rather than the news one.
            if (data == null)
            {
                return null;
            }

            if (data?.Ad == true)
            {
                return datatemplategoogle;
            }
            return datatemplatenews;
        }
    }
}
