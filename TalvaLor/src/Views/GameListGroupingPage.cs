/*
 * Builds the header row for a grouped list: a horizontal row with a country image and a bold
 * label, both bound to the group's Key, plus an expand indicator bound to IsExpand. The row's
 * colour, height, padding, font size and image visibility all come from the group's Level through
 * value converters. GetConverter finds each converter by key, looking in the page's resources
 * before the application's.
 */
using FFImageLoading.Forms;
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml; 
namespace TalvaLor.Views
{
	public partial class GameListGroupingPage : BackbuttonContentPage
	{
		/// <summary>
		/// Builds a fresh ViewCell on every call, so each header row gets its own controls and
		/// bindings; the binding context is whatever group object the list assigns.
		/// </summary>
		object LoadDataTemplate ()
		{
			var __rootElement = new global::Xamarin.Forms.ViewCell ();
			// A name scope on the cell lets the two images be looked up by name within this row.
			global::Xamarin.Forms.Internals.INameScope __namescope = new global::Xamarin.Forms.Internals.NameScope ();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope (__rootElement, __namescope);
			var countryImage = new global::FFImageLoading.Forms.CachedImage ();
			__namescope.RegisterName ("countryImage", countryImage);
			// StyleId takes the registered name only when nothing has set it yet.
			if (countryImage.StyleId == null)
				countryImage.StyleId = "countryImage";
			var NormalImage = new global::Xamarin.Forms.Image ();
			__namescope.RegisterName ("NormalImage", NormalImage);
			if (NormalImage.StyleId == null)
				NormalImage.StyleId = "NormalImage";
			var __this = new global::Xamarin.Forms.StackLayout ();
			__this.SetValue (global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);

			// The single GroupHeaderConverter key feeds background colour, padding, image
			// visibility and font size, so whatever it returns must fit each of those target
			// types.
			__this.SetBinding (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Binding ("Level", converter: GetConverter ("GroupHeaderConverter")));
			__this.SetBinding (global::Xamarin.Forms.VisualElement.HeightRequestProperty, new global::Xamarin.Forms.Binding ("Level", converter: GetConverter ("StackCupCountryHeightConverter")));
			__this.SetBinding (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Binding ("Level", converter: GetConverter ("GroupHeaderConverter")));

			countryImage.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			// The group Key becomes the image source through CountryImageConverter.
			countryImage.SetBinding (global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding ("Key", converter: GetConverter ("CountryImageConverter")));
			// The same transparent image is used while loading and on error, so a missing flag
			// leaves a blank 40-unit slot instead of a broken image.
			countryImage.SetValue (global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter ().ConvertFromInvariantString ("transparent.png"));
			countryImage.SetValue (global::FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter ().ConvertFromInvariantString ("transparent.png"));
			// The load is retried up to 2 times before the error placeholder is shown.
			countryImage.SetValue (global::FFImageLoading.Forms.CachedImage.RetryCountProperty, 2);
			countryImage.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 40d);
			countryImage.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("Level", converter: GetConverter ("GroupHeaderConverter")));
			countryImage.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40d);
			countryImage.SetValue (global::FFImageLoading.Forms.CachedImage.BitmapOptimizationsProperty, new bool? (false));
			// Decodes the bitmap at the 40x40 view size instead of its full size.
			countryImage.SetValue (global::FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
			countryImage.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__this.Children.Add (countryImage);

			var __item11 = new global::Xamarin.Forms.Label ();
			__item11.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("Key"));
			__item11.SetBinding (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.Binding ("Level", converter: GetConverter ("GroupHeaderConverter")));
			__item11.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter ().ConvertFromInvariantString ("Bold"));
			__item11.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (3d));
			__item11.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			// StartAndExpand lets the label take the leftover width, which pushes the indicator
			// image to the right edge.
			__item11.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
			__this.Children.Add (__item11);

			NormalImage.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
			NormalImage.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 30d);
			// IsExpand picks the open or closed indicator through BoolToImageConverter, so the
			// icon changes when the group is toggled.
			NormalImage.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("IsExpand", converter: GetConverter ("BoolToImageConverter")));
			NormalImage.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			NormalImage.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__this.Children.Add (NormalImage);

			__rootElement.View = __this;
			return __rootElement;
		}

		/// <summary>
		/// Returns the converter stored under key, or null when neither resource dictionary has it.
		/// </summary>
		global::Xamarin.Forms.IValueConverter GetConverter (string key)
		{
			object value;
			// Page resources come first, so a page-level key hides an application-level key with
			// the same name.
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value as global::Xamarin.Forms.IValueConverter;
			if (global::Xamarin.Forms.Application.Current != null
				&& global::Xamarin.Forms.Application.Current.Resources != null
				&& global::Xamarin.Forms.Application.Current.Resources.TryGetValue (key, out value))
				return value as global::Xamarin.Forms.IValueConverter;
			// A null converter leaves the binding to pass the raw Level, Key or IsExpand value
			// straight through.
			return null;
		}
	}
}
