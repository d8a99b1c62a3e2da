/*
 * Builds in code the list cell for a team row, with the team's logo and its bold name side by
 * side. The template factory calls the cell builder once for each cell the list makes. The flag
 * picks between a fixed 40-high row and one that takes its height from its content.
 */
using TalvaLor.Models;
using TalvaLor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Helpers;
using Newtonsoft.Json.Linq;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.DataSource;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {
        // Row with a logo in a 50-wide column and the bold name beside it.
        // With fixedRowHeight the cell and its row are 40 high; otherwise the logo is 37 high.
        private static DataTemplate CreateTeamCellTemplate(bool fixedRowHeight)
        {
            // The lambda runs for each cell the list creates, so rows never share controls.
            return new DataTemplate(() => CreateTeamCell(fixedRowHeight));
        }

        private static ViewCell CreateTeamCell(bool fixedRowHeight)
        {
            var grid = new Grid { BackgroundColor = Color.White };
            // Without a fixed height the row is star-sized, so it fills whatever height the cell
            // gets.
            grid.RowDefinitions.Add(fixedRowHeight ? new RowDefinition { Height = 40 } : new RowDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 50 });
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            var image = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            // Only the content-sized row caps the logo, because the fixed row already bounds it.
            if (!fixedRowHeight)
                image.HeightRequest = 37;
            // ImgSource and Name are looked up on each row's binding context.
            image.SetBinding(Image.SourceProperty, "ImgSource");
            Grid.SetColumn(image, 0);
            grid.Children.Add(image);

            var label = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            label.SetBinding(Label.TextProperty, "Name");
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);

            var cell = new ViewCell { View = grid };
            if (fixedRowHeight)
                cell.Height = 40;
            return cell;
        }
    }
}
