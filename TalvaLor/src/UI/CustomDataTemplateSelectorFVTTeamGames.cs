/*
 * Picks a row template for each list item: entries flagged as ads use the ad template, and every
 * other entry uses the game row template.
 */
using Xamarin.Forms;
using TalvaLor.Model;

namespace TalvaLor.UI
{
    class CustomDataTemplateSelectorFVTTeamGames:DataTemplateSelector
    {
        private DataTemplate datatemplategoogle = new DataTemplate(typeof(GoogleAdsTemplate));
        private DataTemplate datatemplategames = new DataTemplate(typeof(FavoriteFootballGamelistTemplate));
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item or one that is not Games makes this false, so it gets the game template.
            if ((item as Games)?.Ad == true)
            {
                return datatemplategoogle;
            }
            return datatemplategames;
        }
    }
}
