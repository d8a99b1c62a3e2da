/*
 * Builds a data template that shows each bound item as one centered image, up to 40 by 40 units,
 * inside a vertically centered stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace TalvaLor.Views
{
	public partial class GameListGroupingPageView : ContentView
	{
		private static DataTemplate CreateImageItemTemplate()
		{
			// The factory runs once for each item, so every item gets its own layout and image.
			return new DataTemplate(() =>
			{
				var layout = new StackLayout
				{
					VerticalOptions = LayoutOptions.Center
				};

				var image = new Image
				{
					Aspect = Aspect.AspectFit,
					HeightRequest = 40d,
					WidthRequest = 40d,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				// The path "." binds the whole item, not one of its properties, as the image
				// source.
				image.SetBinding(Image.SourceProperty, ".");

				layout.Children.Add(image);
				return layout;
			});
		}
	}
}
