/*
 * Builds list rows for a game details page. Each template property returns a new DataTemplate
 * whose factory calls CreateImageNameCell, which makes a one-row grid holding an image bound to
 * ImgSource and a bold label bound to Name. A given height is applied to both the cell and the
 * grid row.
 */
using System;
using System.Net.Http;
using Acr.UserDialogs;
using FFImageLoading.Cache;
using TalvaLor.ViewModels;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        [Obsolete]
        public GameDetailsPage()
        {
            InitializeComponent();
        }

        // Row with a logo in a 50-wide column and a bold name beside it.
        private DataTemplate ImageNameCellTemplate => new DataTemplate(() => CreateImageNameCell(null));

        // Same row, fixed to a height of 40.
        private DataTemplate FixedImageNameCellTemplate => new DataTemplate(() => CreateImageNameCell(40));

        // Same row, fixed to a height of 40, for a second list.
        private DataTemplate SecondFixedImageNameCellTemplate => new DataTemplate(() => CreateImageNameCell(40));

        /// <summary>
        /// A null height leaves the cell and the grid row at their default sizing, while 40 sets
        /// both to 40 so that the cell and its content agree.
        /// </summary>
        private static ViewCell CreateImageNameCell(double? rowHeight)
        {
            var cell = new ViewCell();
            if (rowHeight.HasValue)
            {
                cell.Height = rowHeight.Value;
            }

            var grid = new Grid { BackgroundColor = Color.White };

            var row = new RowDefinition();
            if (rowHeight.HasValue)
            {
                row.Height = new GridLength(rowHeight.Value);
            }
            grid.RowDefinitions.Add(row);
            // The image goes in the 50-wide first column, and the second column takes the
            // remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            var image = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(image, 0);
            // Bindings resolve against each row's BindingContext, so the list items need ImgSource
            // and Name properties.
            image.SetBinding(Image.SourceProperty, "ImgSource");
            grid.Children.Add(image);

            var label = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, "Name");
            grid.Children.Add(label);

            cell.View = grid;
            return cell;
        }
    }
}
