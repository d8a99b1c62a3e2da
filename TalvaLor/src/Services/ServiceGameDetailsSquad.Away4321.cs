/*
 * Builds a Xamarin.Forms grid that lays out eleven away-team players as circular photos with
 * names, in rows of one, two, three and four players, then one more. The list is read from the
 * back: element 10 goes in the top row and element 0 in the bottom row. Each player cell is a
 * centred StackLayout holding a 40×40 CachedImage over a white Label. The first three rows are
 * nested grids spanning all four outer columns, so they can split the width differently. The
 * four-player row sits directly in the outer grid's columns.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model.GameDetailsModel;
using Xamarin.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Syncfusion.GridCommon.ScrollAxis;
using FFImageLoading.Config;
using Syncfusion.ListView.XForms;
using Syncfusion.SfDataGrid.XForms;


namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad

    {

        /// <summary>
        /// Indexes the list directly from 10 down to 0 with no count check. A list with fewer than
        /// eleven entries throws ArgumentOutOfRangeException at the first access, awaylinesup[10],
        /// before any cell is built. Entries past index 10 are ignored. The method builds and
        /// returns a new grid on each call and keeps no state in the class.
        /// </summary>
        public Grid getTeam2_4321(List<FootballTeamPlayers> awaylinesup)
        {
            // The outer grid has five fixed 64-unit rows, for a total height of 5 × 64 = 320
            // whatever the container offers. Each row has to fit a 40-unit photo plus one line of
            // label text, so a larger image or font would be clipped unless these heights grow
            // with it.
            var squad = new Grid();
            squad.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            squad.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            squad.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            squad.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            squad.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            // Four equal star columns each take a quarter of the available width. The four-player
            // row uses them directly, and every other row is a nested grid or cell spanning all
            // four.
            squad.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            squad.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            squad.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            squad.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });

            // The top row is its own one-column grid, so its single player is centred across the
            // full width rather than sitting in the first quarter column.
            var line5 = new Grid();
            line5.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            line5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            var Bw_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Every photo in this method uses the same settings. Changing one cell's look means
            // repeating the change in all eleven cell blocks below.
            var Bu_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            // Loaded photos stay in the FFImageLoading cache for 30 days, so a changed photo on
            // the server may not show until that cache entry expires or is cleared.
            // DownsampleToViewSize decodes the bitmap at the 40×40 request size instead of its
            // full size.
            Bu_fot.CacheDuration = TimeSpan.FromDays(30);
            Bu_fot.DownsampleToViewSize = true;
            // A failed download is retried twice, 250 ms apart, before the error placeholder is
            // used.
            Bu_fot.RetryCount = 2;
            Bu_fot.RetryDelay = 250;
            Bu_fot.BitmapOptimizations = false;
            // The same transparent image is used while loading and after failure. A missing photo
            // therefore leaves an empty 40×40 gap above the name instead of an error graphic.
            Bu_fot.LoadingPlaceholder = "transparent.png";
            Bu_fot.ErrorPlaceholder = "transparent.png";
            // The URL is the fixed prefix, then the player id, then ".png". For example, an id of
            // 1234 gives ".../player-images/1234.png". The id is concatenated unescaped, so it has
            // to be a plain path segment.
            Bu_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[10].Playerid + ".png";
            // CircleTransformation crops the square image to a circle after loading. The
            // transformation is applied to the cached result, not just the on-screen view.
            Bu_fot.Transformations.Add(new CircleTransformation());
            Bw_fot.Children.Add(Bu_fot);
            var Bv_fot = new Label { Text = awaylinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            Bw_fot.Children.Add(Bv_fot);
            // The cell goes in the only column of the nested row grid. Its centring comes from the
            // StackLayout's HorizontalOptions, because the column itself is full width.
            line5.Children.Add(Bw_fot, 0, 0);

            squad.Children.Add(line5, 0, 0);
            // Without this four-column span, the nested row grid would stay in outer column 0 and
            // take only a quarter of the width. The same span is set on each nested row below.
            Grid.SetColumnSpan(line5, 4);


            // The second row is a two-column nested grid, so its two players sit at the centres of
            // the left and right halves. They would not line up with the four quarter columns.
            var line4 = new Grid();
            line4.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            line4.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            line4.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            var B1_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var B2_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            B2_fot.CacheDuration = TimeSpan.FromDays(30);
            B2_fot.DownsampleToViewSize = true;
            B2_fot.RetryCount = 2;
            B2_fot.RetryDelay = 250;
            B2_fot.BitmapOptimizations = false;
            B2_fot.LoadingPlaceholder = "transparent.png";
            B2_fot.ErrorPlaceholder = "transparent.png";
            B2_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[9].Playerid + ".png";
            B2_fot.Transformations.Add(new CircleTransformation());
            B1_fot.Children.Add(B2_fot);
            var B3_fot = new Label { Text = awaylinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            B1_fot.Children.Add(B3_fot);
            var B5_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var B6_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            B6_fot.CacheDuration = TimeSpan.FromDays(30);
            B6_fot.DownsampleToViewSize = true;
            B6_fot.RetryCount = 2;
            B6_fot.RetryDelay = 250;
            B6_fot.BitmapOptimizations = false;
            B6_fot.LoadingPlaceholder = "transparent.png";
            B6_fot.ErrorPlaceholder = "transparent.png";
            B6_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[8].Playerid + ".png";
            B6_fot.Transformations.Add(new CircleTransformation());
            B5_fot.Children.Add(B6_fot);
            var B7_fot = new Label { Text = awaylinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            B5_fot.Children.Add(B7_fot);
            // Element 9 goes on the left and element 8 on the right, continuing the reverse walk
            // through the list.
            line4.Children.Add(B1_fot, 0, 0);
            line4.Children.Add(B5_fot, 1, 0);

            squad.Children.Add(line4, 0, 1);
            Grid.SetColumnSpan(line4, 4);


            // The third row uses a three-column nested grid, so each of its three players gets a
            // third of the full width.
            var line3 = new Grid();
            line3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64.0, GridUnitType.Absolute) });
            line3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            line3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            line3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            var C1_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var C2_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            C2_fot.CacheDuration = TimeSpan.FromDays(30);
            C2_fot.DownsampleToViewSize = true;
            C2_fot.RetryCount = 2;
            C2_fot.RetryDelay = 250;
            C2_fot.BitmapOptimizations = false;
            C2_fot.LoadingPlaceholder = "transparent.png";
            C2_fot.ErrorPlaceholder = "transparent.png";
            C2_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[7].Playerid + ".png";
            C2_fot.Transformations.Add(new CircleTransformation());
            var C3_fot = new Label { Text = awaylinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            C1_fot.Children.Add(C2_fot);
            C1_fot.Children.Add(C3_fot);
            var C4_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var C5_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            C5_fot.CacheDuration = TimeSpan.FromDays(30);
            C5_fot.DownsampleToViewSize = true;
            C5_fot.RetryCount = 2;
            C5_fot.RetryDelay = 250;
            C5_fot.BitmapOptimizations = false;
            C5_fot.LoadingPlaceholder = "transparent.png";
            C5_fot.ErrorPlaceholder = "transparent.png";
            C5_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[6].Playerid + ".png";
            C5_fot.Transformations.Add(new CircleTransformation());
            var C6_fot = new Label { Text = awaylinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            C4_fot.Children.Add(C5_fot);
            C4_fot.Children.Add(C6_fot);
            // From left to right this row shows elements 7, 6 and 5. Each StackLayout is filled
            // with image then label before placement, so the photo always sits above the name.
            line3.Children.Add(C1_fot, 0, 0);
            line3.Children.Add(C4_fot, 1, 0);
            var C7_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var C8_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            C8_fot.CacheDuration = TimeSpan.FromDays(30);
            C8_fot.DownsampleToViewSize = true;
            C8_fot.RetryCount = 2;
            C8_fot.RetryDelay = 250;
            C8_fot.BitmapOptimizations = false;
            C8_fot.LoadingPlaceholder = "transparent.png";
            C8_fot.ErrorPlaceholder = "transparent.png";
            C8_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[5].Playerid + ".png";
            C8_fot.Transformations.Add(new CircleTransformation());
            var C9_fot = new Label { Text = awaylinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            C7_fot.Children.Add(C8_fot);
            C7_fot.Children.Add(C9_fot);
            line3.Children.Add(C7_fot, 2, 0);
            // Outer row 2 holds the three-player grid. Its span is set after insertion, which
            // Grid.SetColumnSpan allows because it is an attached property read at layout time.
            squad.Children.Add(line3, 0, 2);
            Grid.SetColumnSpan(line3, 4);


            // The last five cells are not wrapped in a nested row grid. Four of them go straight
            // into the outer grid's quarter columns, and one is centred in the bottom row.
            var D1_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var D2_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            D2_fot.CacheDuration = TimeSpan.FromDays(30);
            D2_fot.DownsampleToViewSize = true;
            D2_fot.RetryCount = 2;
            D2_fot.RetryDelay = 250;
            D2_fot.BitmapOptimizations = false;
            D2_fot.LoadingPlaceholder = "transparent.png";
            D2_fot.ErrorPlaceholder = "transparent.png";
            D2_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[4].Playerid + ".png";
            D2_fot.Transformations.Add(new CircleTransformation());
            var D3_fot = new Label { Text = awaylinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            D1_fot.Children.Add(D2_fot);
            D1_fot.Children.Add(D3_fot);
            var D4_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var D5_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            D5_fot.CacheDuration = TimeSpan.FromDays(30);
            D5_fot.DownsampleToViewSize = true;
            D5_fot.RetryCount = 2;
            D5_fot.RetryDelay = 250;
            D5_fot.BitmapOptimizations = false;
            D5_fot.LoadingPlaceholder = "transparent.png";
            D5_fot.ErrorPlaceholder = "transparent.png";
            D5_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[3].Playerid + ".png";
            D5_fot.Transformations.Add(new CircleTransformation());
            var D6_fot = new Label { Text = awaylinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            D4_fot.Children.Add(D5_fot);
            D4_fot.Children.Add(D6_fot);
            var D7_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var D8_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            D8_fot.CacheDuration = TimeSpan.FromDays(30);
            D8_fot.DownsampleToViewSize = true;
            D8_fot.RetryCount = 2;
            D8_fot.RetryDelay = 250;
            D8_fot.BitmapOptimizations = false;
            D8_fot.LoadingPlaceholder = "transparent.png";
            D8_fot.ErrorPlaceholder = "transparent.png";
            D8_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[2].Playerid + ".png";
            D8_fot.Transformations.Add(new CircleTransformation());
            var D9_fot = new Label { Text = awaylinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            D7_fot.Children.Add(D8_fot);
            D7_fot.Children.Add(D9_fot);
            var D10_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var D11_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            D11_fot.CacheDuration = TimeSpan.FromDays(30);
            D11_fot.DownsampleToViewSize = true;
            D11_fot.RetryCount = 2;
            D11_fot.RetryDelay = 250;
            D11_fot.BitmapOptimizations = false;
            D11_fot.LoadingPlaceholder = "transparent.png";
            D11_fot.ErrorPlaceholder = "transparent.png";
            D11_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[1].Playerid + ".png";
            D11_fot.Transformations.Add(new CircleTransformation());
            var D12_fot = new Label { Text = awaylinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            D10_fot.Children.Add(D11_fot);
            D10_fot.Children.Add(D12_fot);
            var D13_fot = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var D14_fot = new CachedImage { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 40, HeightRequest = 40 };
            D14_fot.CacheDuration = TimeSpan.FromDays(30);
            D14_fot.DownsampleToViewSize = true;
            D14_fot.RetryCount = 2;
            D14_fot.RetryDelay = 250;
            D14_fot.BitmapOptimizations = false;
            D14_fot.LoadingPlaceholder = "transparent.png";
            D14_fot.ErrorPlaceholder = "transparent.png";
            // Element 0 is the only player in the bottom row. In the list order this method
            // assumes, the first entry is shown alone under the row of four.
            D14_fot.Source = "http://www.stats-host.example/player-images/" + awaylinesup[0].Playerid + ".png";
            D14_fot.Transformations.Add(new CircleTransformation());
            var D15_fot = new Label { Text = awaylinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            D13_fot.Children.Add(D14_fot);
            D13_fot.Children.Add(D15_fot);


            // From left to right in outer row 3, the four cells are elements 4, 3, 2 and 1, one
            // per quarter column.
            squad.Children.Add(D1_fot, 0, 3);
            squad.Children.Add(D4_fot, 1, 3);
            squad.Children.Add(D7_fot, 2, 3);
            squad.Children.Add(D10_fot, 3, 3);
            // Element 0's cell is placed in outer row 4, column 0. The span set on the next line
            // stretches it across all four columns, and the StackLayout's centre option keeps the
            // photo and name in the middle of the pitch width.
            squad.Children.Add(D13_fot, 0, 4);
            Grid.SetColumnSpan(D13_fot, 4);


            // The caller receives a grid built only from fixed sizes and the given list. Nothing
            // here binds to the list, so the grid must be rebuilt if the list changes.
            return squad;

        }
    }
}
