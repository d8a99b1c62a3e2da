/*
 * Builds, in code, one row cell for a game timeline: a horizontal stack holding a single grid with
 * five proportional columns, each child bound to a property of the row's data item. An image and a
 * minute fill columns 0 and 1, a vertical stack with the player name and extra info fills column
 * 2, and a second minute and image mirror the first pair in columns 3 and 4. None of the bindings
 * names a source, so they resolve against whatever binding context is set on the cell.
 */
using System.Net.Http;

using Xamarin.Forms;

using TalvaLor.Helpers;
using Xamarin.Forms.Xaml;
using Syncfusion.SfDataGrid.XForms;
using TalvaLor.ViewModels;
using Acr.UserDialogs;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.ListView.XForms;
using Newtonsoft.Json;
using TalvaLor.UI;
using FFImageLoading.Forms;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        /// <summary>
        /// Every call builds a fresh set of controls and returns a new cell, so cells share no view
        /// state and differ only through the data item bound to them.
        /// </summary>
        private ViewCell LoadDataTemplate()
        {
            ViewCell cell = new ViewCell();
            StackLayout layout = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid grid = new Grid();
            StackLayout stk = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 0 };

            // The single Auto row takes the height of its tallest child. The five star columns 2*,
            // 3*, 24*, 3*, 2* add up to 34 units, so a 340-unit-wide grid gives them 20, 30, 240,
            // 30 and 20 units.
            grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("2*") });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("3*") });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("24*") });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("3*") });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("2*") });

            // Left image for column 0, bound to Img1 and requested at 30 by 30 units, centred in
            // both directions.
            Image imgtimelineclmn1 = new Image();
            Grid.SetColumn(imgtimelineclmn1, 0);
            Grid.SetRow(imgtimelineclmn1, 0);
            imgtimelineclmn1.SetBinding(Image.SourceProperty, new Binding("Img1", converter: null, converterParameter: null, source: null));
            imgtimelineclmn1.VerticalOptions = LayoutOptions.Center;
            imgtimelineclmn1.HorizontalOptions = LayoutOptions.Center;
            imgtimelineclmn1.WidthRequest = 30;
            imgtimelineclmn1.HeightRequest = 30;
            grid.Children.Add(imgtimelineclmn1);
            // StyleId is only assigned when it is still null, so any id already set is kept.
            if (imgtimelineclmn1.StyleId == null) imgtimelineclmn1.StyleId = "imgtimelineclmn1";

            // Left minute for column 1, bound to Minute1 and drawn in bold green at size 14.
            Label lbltimelineclmn1 = new Label();
            lbltimelineclmn1.SetBinding(Label.TextProperty, new Binding("Minute1", converter: null, converterParameter: null, source: null));
            lbltimelineclmn1.Margin = new Thickness(0, 0, 0, 0);
            Grid.SetColumn(lbltimelineclmn1, 1);
            Grid.SetRow(lbltimelineclmn1, 0);
            lbltimelineclmn1.TextColor = Color.Green;
            lbltimelineclmn1.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
            lbltimelineclmn1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("14");
            lbltimelineclmn1.VerticalOptions = LayoutOptions.Center;
            lbltimelineclmn1.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center");
            grid.Children.Add(lbltimelineclmn1);

            // The column and row are attached to stk now, but stk only joins the grid at the end
            // of this block, after both of its labels have been added.
            Grid.SetColumn(stk, 2);
            Grid.SetRow(stk, 0);

            // Player name label, held at a fixed height of 22 with a white background.
            Label lbltimelineclmn3_1 = new Label();
            lbltimelineclmn3_1.SetBinding(Label.TextProperty, new Binding("Player", converter: null, converterParameter: null, source: null));
            lbltimelineclmn3_1.Margin = new Thickness(5, 0, 0, 0);
            lbltimelineclmn3_1.TextColor = Color.Black;
            lbltimelineclmn3_1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("16");
            lbltimelineclmn3_1.BackgroundColor = Color.White;
            lbltimelineclmn3_1.VerticalOptions = LayoutOptions.Center;
            lbltimelineclmn3_1.HeightRequest = 22;
            // Horizontal alignment comes from the item's TextplayerHorizantelOption. The extra
            // info label binds the same property, so both lines in the stack always share one
            // alignment.
            lbltimelineclmn3_1.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding("TextplayerHorizantelOption"));
            lbltimelineclmn3_1.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center");

            stk.Children.Add(lbltimelineclmn3_1);

            // Extra info label in smaller red text under the player name, bound to Extra.
            Label lbltimelineextrainfo = new Label();
            lbltimelineextrainfo.SetBinding(Label.TextProperty, new Binding("Extra", converter: null, converterParameter: null, source: null));
            lbltimelineextrainfo.BackgroundColor = Color.White;
            lbltimelineextrainfo.Margin = new Thickness(5, 0, 0, 0);
            // Visibility and height are both bound, so an item can hide this line and also control
            // the space it takes up.
            lbltimelineextrainfo.SetBinding(Label.IsVisibleProperty, new Binding("PlayerExtraVisibility"));
            lbltimelineextrainfo.SetBinding(Label.HeightRequestProperty, new Binding("PlayerExtraHeight"));
            lbltimelineextrainfo.TextColor = Color.Red;
            lbltimelineextrainfo.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("10");
            lbltimelineextrainfo.VerticalOptions = LayoutOptions.Center;
            lbltimelineextrainfo.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding("TextplayerHorizantelOption"));
            lbltimelineextrainfo.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center");
            stk.Children.Add(lbltimelineextrainfo);
            if (lbltimelineextrainfo.StyleId == null) lbltimelineextrainfo.StyleId = "lbltimelineextrainfo";
            grid.Children.Add(stk);

            // Right minute for column 3, styled like Minute1 but bound to Minute2.
            Label lbltimelineclmn3_2 = new Label();
            lbltimelineclmn3_2.SetBinding(Label.TextProperty, new Binding("Minute2", converter: null, converterParameter: null, source: null));
            lbltimelineclmn3_2.Margin = new Thickness(0, 0, 0, 0);
            Grid.SetColumn(lbltimelineclmn3_2, 3); Grid.SetRow(lbltimelineclmn3_2, 0); lbltimelineclmn3_2.TextColor = Color.Green;
            lbltimelineclmn3_2.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
            lbltimelineclmn3_2.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("14");
            lbltimelineclmn3_2.VerticalOptions = LayoutOptions.Center;
            lbltimelineclmn3_2.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center");
            grid.Children.Add(lbltimelineclmn3_2);
            // Right image for column 4, bound to Img2 with the same 30 by 30 size and centring as
            // the left image.
            Image imgtimelineclmn5 = new Image();
            Grid.SetColumn(imgtimelineclmn5, 4);
            Grid.SetRow(imgtimelineclmn5, 0);
            imgtimelineclmn5.SetBinding(Image.SourceProperty, new Binding("Img2", converter: null, converterParameter: null, source: null));
            imgtimelineclmn5.VerticalOptions = LayoutOptions.Center;
            imgtimelineclmn5.HorizontalOptions = LayoutOptions.Center;
            imgtimelineclmn5.WidthRequest = 30;
            imgtimelineclmn5.HeightRequest = 30;

            grid.Children.Add(imgtimelineclmn5);
            if (imgtimelineclmn5.StyleId == null) imgtimelineclmn5.StyleId = "imgtimelineclmn5";
            // The grid is wrapped in the horizontal stack, and that stack becomes the cell's view.
            layout.Children.Add(grid);
            cell.View = layout;
            return cell;
        }
    }
}
