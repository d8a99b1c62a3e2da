/*
 * Builds the three DataTemplates for an update popup: a yellow header with the app name, a label
 * showing translated download text, and a footer with one download button whose Clicked event goes
 * to Btnpopoutdownload_Clicked. Each factory lambda runs whenever its template is instantiated, so
 * every created view is new and each footer button gets its own handler subscription. All popup
 * text passes through Translate, which evaluates a TranslateExtension in code rather than in XAML.
 */
using TalvaLor.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
	public partial class GameListGroupingPageView : ContentView
	{
		private DataTemplate CreatePopupHeaderTemplate()
		{
			return new DataTemplate(() =>
			{
				var headerLayout = new StackLayout
				{
					Padding = new Thickness(10, 0, 0, 0),
					BackgroundColor = Color.FromHex("#FAD32B")
				};
				headerLayout.Children.Add(new Label
				{
					Text = "TalvaLor",
					FontAttributes = FontAttributes.Bold,
					FontSize = 16,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start
				});
				return headerLayout;
			});
		}

		private DataTemplate CreatePopupContentTemplate()
		{
			return new DataTemplate(() =>
			{
				return new Label
				{
					StyleId = "lblpopupcontentText",
					Text = Translate("download_new_version_text"),
					BackgroundColor = Color.SkyBlue,
					FontSize = 22,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = new Thickness(20),
					FontAttributes = FontAttributes.Bold
				};
			});
		}

		private DataTemplate CreatePopupFooterTemplate()
		{
			return new DataTemplate(() =>
			{
				var footerGrid = new Grid();
				// A single star column takes the full footer width, so the button's
				// CenterAndExpand option centers it.
				footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				var btnpopoutdownload = new Button
				{
					StyleId = "btnpopoutdownload",
					WidthRequest = 100,
					Text = Translate("download"),
					HorizontalOptions = LayoutOptions.CenterAndExpand
				};
				Grid.SetColumn(btnpopoutdownload, 0);
				btnpopoutdownload.Clicked += Btnpopoutdownload_Clicked;

				footerGrid.Children.Add(btnpopoutdownload);
				return footerGrid;
			});
		}

		private static string Translate(string key)
		{
			var extension = new TranslateExtension { Text = key };
			// ProvideValue returns object, so the explicit cast throws if the extension yields a
			// non-string value.
			return (string)((IMarkupExtension)extension).ProvideValue(null);
		}
	}
}
