/*
 * Builds a list row cell in code that shows its bound item as bold black text above a thin black
 * divider line.
 */
using TalvaLor.Helpers;
using TalvaLor.Services;
using TalvaLor.ViewModels;
using FFImageLoading;
using Syncfusion.DataSource;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameListGroupingPage : BackbuttonContentPage
    {
        /// <summary>
        /// Each call builds a new, unshared view tree, so the method can serve as a per-row cell
        /// factory.
        /// </summary>
        private static ViewCell CreateTextRowCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill
            };
            // One star-sized column gives the label the full row width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 7, 0, 7),
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 16
            };
            Grid.SetColumn(label, 0);
            Grid.SetRow(label, 0);
            // The path "." binds to the cell's whole BindingContext, so the row item itself
            // supplies the text.
            label.SetBinding(Label.TextProperty, new Binding("."));
            grid.Children.Add(label);

            // HeightRequest of 1 makes this a one-unit separator line.
            var divider = new BoxView
            {
                Color = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1
            };

            var stack = new StackLayout();
            stack.Children.Add(grid);
            stack.Children.Add(divider);

            // The vertical StackLayout places the divider directly below the text grid.
            return new ViewCell { View = stack };
        }
    }
}
