/*
 * List cell for a news item: tapping its image opens the link stored in that Image's ClassId in a
 * NewsWebview pushed onto the app's navigation stack.
 */
using System;
using TalvaLor.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewsTemplate : ViewCell
    {
		public NewsTemplate()
		{
			InitializeComponent();
		}

		void OnImageNewsClick(object sender, EventArgs args)
        {
            try
            {
				if (sender == null){
					return;
				}
                // A sender that is not an Image yields null here, so the tap is ignored.
                string link = (sender as Image)?.ClassId;
                // Only ClassIds containing "http" anywhere are opened.
                if (link != null && link.Contains("http"))
                {
                    NewsWebview newsWebview = new NewsWebview(link);
                    NavigationPage.SetHasBackButton(newsWebview, true);
                    NavigationPage.SetHasNavigationBar(newsWebview, true);
                    Application.Current.MainPage.Navigation.PushAsync(newsWebview);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
