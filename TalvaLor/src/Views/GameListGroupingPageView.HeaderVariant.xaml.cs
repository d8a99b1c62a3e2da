/*
 * Builds in code the header cell template for a grouped list: a horizontal row holding an image
 * chosen from the group's Key, the Key as bold text, and an image chosen from IsExpand. The row's
 * colour, height, padding, font size and image visibility all come from the group's Level through
 * converters taken from the view's Resources.
 */
using TalvaLor.Helpers;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameListGroupingPageView : ContentView
    {
        private object LoadDataTemplate()
        {
            // The factory runs once per created cell, so the Resources lookups below happen then;
            // a missing key throws from the ResourceDictionary indexer, and a wrong type gives a
            // null converter through "as".
            return new DataTemplate (() =>
            {    
                var countryImage = new Xamarin.Forms.Image();
                countryImage.StyleId = "countryImage";
                var NormalImage = new Xamarin.Forms.Image();
                NormalImage.StyleId = "NormalImage";
                var viewCell = new Xamarin.Forms.ViewCell();

                var Group2Template = new Xamarin.Forms.StackLayout() { Orientation = Xamarin.Forms.StackOrientation.Horizontal };  
                // The same GroupHeaderConverter feeds BackgroundColor here and Padding, IsVisible
                // and FontSize below, so its output for a given Level has to suit each target
                // property's type.
                Group2Template.SetBinding(Xamarin.Forms.StackLayout.BackgroundColorProperty, new Xamarin.Forms.Binding() { Converter = (Resources["GroupHeaderConverter"] as GroupHeaderConverter), Path = "Level" });  
                Group2Template.SetBinding(Xamarin.Forms.StackLayout.HeightRequestProperty, new Xamarin.Forms.Binding() { Converter = (Resources["StackCupCountryHeightConverter"] as StackCupCountryHeightConverter), Path = "Level" }); 
                Group2Template.SetBinding(Xamarin.Forms.Layout.PaddingProperty, new Binding() { Converter = (Resources["GroupHeaderConverter"] as GroupHeaderConverter), Path = "Level" });

                countryImage.VerticalOptions = LayoutOptions.Center;
                countryImage.SetBinding(Image.SourceProperty, new Binding() { Converter = (Resources["CountryImageConverter"] as CountryImageConverter), Path = "Key" });
                // The country image keeps a fixed 40 by 40 size whatever source the converter
                // returns.
                countryImage.SetValue(Xamarin.Forms.Image.WidthRequestProperty, 40.0);
                countryImage.SetBinding(Xamarin.Forms.Image.IsVisibleProperty, new Binding() { Converter = (Resources["GroupHeaderConverter"] as GroupHeaderConverter), Path = "Level" });
                countryImage.SetValue(Xamarin.Forms.Image.HeightRequestProperty, 40.0);
                countryImage.SetValue(Xamarin.Forms.Image.HorizontalOptionsProperty, LayoutOptions.Start);

                Group2Template.Children.Add(countryImage); 

                var label = new Xamarin.Forms.Label();       
                label.SetBinding(Xamarin.Forms.Label.TextProperty, "Key");
                label.SetBinding(Xamarin.Forms.Label.FontSizeProperty, new Xamarin.Forms.Binding() { Converter = (Resources["GroupHeaderConverter"] as GroupHeaderConverter), Path = "Level" });
                label.SetValue(Xamarin.Forms.Label.FontAttributesProperty, new Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                label.SetValue(Xamarin.Forms.Label.MarginProperty, new Xamarin.Forms.Thickness(3));
                label.SetValue(Xamarin.Forms.Label.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                // StartAndExpand lets the label take the row's spare width, which pushes the
                // indicator image to the right edge.
                label.SetValue(Xamarin.Forms.Label.HorizontalOptionsProperty, Xamarin.Forms.LayoutOptions.StartAndExpand);

                Group2Template.Children.Add(label);

                NormalImage.HeightRequest=30;
                NormalImage.WidthRequest=30;
                // The indicator's source is bound to IsExpand, so it changes when that value
                // changes on the bound group.
                NormalImage.SetBinding(Xamarin.Forms.Image.SourceProperty, new Xamarin.Forms.Binding() { Converter = (Resources["BoolToImageConverter"] as BoolToImageConverter), Path = "IsExpand" });
                NormalImage.VerticalOptions=LayoutOptions.Center;
                NormalImage.HorizontalOptions=LayoutOptions.End;

                Group2Template.Children.Add(NormalImage);

                viewCell.View = Group2Template;
                return viewCell;
            });
        }
    }
}
