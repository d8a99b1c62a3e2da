/*
 * Builds a five-row football formation view for one team's lineup from the first eleven entries of
 * the player list. It uses nested Xamarin.Forms grids, and each player is a circular photo above a
 * white name label. Row 0 holds index 0 alone, row 1 holds indices 1 to 4, row 2 holds indices 5
 * to 7, row 3 holds index 8 alone and row 4 holds indices 9 and 10, which gives a 1-4-3-1-2
 * layout. Every row except row 0 is its own inner grid spanning all four outer columns, so each
 * row divides the full width evenly among its own players. Nothing is shared between calls, and
 * each call returns a new grid.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Transformations;
using TalvaLor.Model.GameDetailsModel;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Reads indices 0 through 10 directly, so the list must hold at least eleven non-null
        /// players. A shorter list makes the List indexer throw ArgumentOutOfRangeException partway
        /// through building, a null list or null entry throws NullReferenceException, and entries
        /// past index 10 are ignored. The returned grid is not attached to any page, so the caller
        /// must place it.
        /// </summary>
        public Grid getTeam1_4312(List<FootballTeamPlayers> homelinesup)
        {
            // The outer grid has five fixed 64-unit rows, one per line of the formation, so its
            // height is 320 plus row spacing no matter how many players sit in a row.
            Grid mainGrid = new Grid();
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            // These four equal columns only serve as a full-width span target: row 0's stack and
            // every inner grid are given a column span of 4, so none of them sits in a single
            // quarter.
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });



            // This inner grid is row 1 with four equal star columns. On a 360-wide container it
            // gives each of indices 1 to 4 about 90 units before column spacing.
            Grid primoblocco = new Grid();
            primoblocco.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            primoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            primoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            primoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            primoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Index 0's stack is built first but added to the outer grid last, at row 0. The order
            // of Children.Add only changes z-order, and since no two rows overlap, the result
            // looks the same either way.
            StackLayout player_a1_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            // The photo URL is the remote player-images path plus Playerid plus ".png".
            // FFImageLoading keeps each image cached for 30 days and retries a failed download
            // twice, 250 ms apart. It downsamples to the 40x40 request and crops the image to a
            // circle. The transparent placeholder shows while loading and on error, so a missing
            // photo leaves an empty gap rather than a broken icon. Every player below uses these
            // same settings.
            var a1_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            // The image is added before the label, so the vertical StackLayout shows the photo
            // above the name.
            player_a1_stack.Children.Add(a1_img);
            // The name is centred both as a view and as text, so long names that wrap stay centred
            // under the photo.
            Label player_a1_txt = new Label { Text = homelinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a1_stack.Children.Add(player_a1_txt);

            // Indices 1 to 4 follow the same image-plus-label pattern as index 0. Only the list
            // index and the stack they land in differ.
            StackLayout player_a2_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            

            var a2_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a2_stack.Children.Add(a2_img);
            Label player_a2_txt = new Label { Text = homelinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a2_stack.Children.Add(player_a2_txt);

            StackLayout player_a3_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            

            var a3_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a3_stack.Children.Add(a3_img);
            Label player_a3_txt = new Label { Text = homelinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a3_stack.Children.Add(player_a3_txt);

            StackLayout player_a4_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a4_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };

            player_a4_stack.Children.Add(a4_img);
            Label player_a4_txt = new Label { Text = homelinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a4_stack.Children.Add(player_a4_txt);

            StackLayout player_a5_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a5_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a5_stack.Children.Add(a5_img);
            Label player_a5_txt = new Label { Text = homelinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a5_stack.Children.Add(player_a5_txt);


            // Children.Add(view, left, top) takes the column first and the row second, so these
            // place indices 1, 2, 3 and 4 from left to right in the single row of this block.
            primoblocco.Children.Add(player_a2_stack, 0, 0);
            primoblocco.Children.Add(player_a3_stack, 1, 0);
            primoblocco.Children.Add(player_a4_stack, 2, 0);
            primoblocco.Children.Add(player_a5_stack, 3, 0);

            // Places the block at column 0, row 1 of the outer grid. SetColumnSpan then widens it
            // to all four outer columns. Without the span, the block would be squeezed into the
            // first quarter of the width.
            mainGrid.Children.Add(primoblocco, 0, 1);
            Grid.SetColumnSpan(primoblocco, 4);



            //adesso inizio secondo blocco



            Grid secondoblocco = new Grid();
            // Row 2 uses three equal columns. At 360 units wide, each of indices 5 to 7 gets about
            // 120.
            secondoblocco.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            secondoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            secondoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            secondoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Indices 5 to 8 are built in this section, but only 5 to 7 are added to this block.
            // Index 8 (player_a9_stack) is placed alone in the third block.
            StackLayout player_a6_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a6_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a6_stack.Children.Add(a6_img);
            Label player_a6_txt = new Label { Text = homelinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a6_stack.Children.Add(player_a6_txt);

            StackLayout player_a7_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a7_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a7_stack.Children.Add(a7_img);
            Label player_a7_txt = new Label { Text = homelinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a7_stack.Children.Add(player_a7_txt);

            StackLayout player_a8_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a8_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a8_stack.Children.Add(a8_img);
            Label player_a8_txt = new Label { Text = homelinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a8_stack.Children.Add(player_a8_txt);

            StackLayout player_a9_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a9_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a9_stack.Children.Add(a9_img);
            Label player_a9_txt = new Label { Text = homelinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a9_stack.Children.Add(player_a9_txt);


            // Indices 5, 6 and 7 go left to right into columns 0, 1 and 2.
            secondoblocco.Children.Add(player_a6_stack, 0, 0);
            secondoblocco.Children.Add(player_a7_stack, 1, 0);
            secondoblocco.Children.Add(player_a8_stack, 2, 0);

            // Row 2 of the outer grid, spanning all four columns like row 1.
            mainGrid.Children.Add(secondoblocco, 0, 2);
            Grid.SetColumnSpan(secondoblocco, 4);

            //adesso inizio terzo blocco

            Grid terzoblocco = new Grid();
            // A single star column makes the one player in this row centred across the full width.
            terzoblocco.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            terzoblocco.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Index 9 is built here, but it goes into mainGridSixt at row 4, not into this block.
            StackLayout player_a10_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a10_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a10_stack.Children.Add(a10_img);
            Label player_a10_txt = new Label { Text = homelinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a10_stack.Children.Add(player_a10_txt);


            // Index 8 is the only view in row 3, so it appears centred on its own line.
            terzoblocco.Children.Add(player_a9_stack, 0, 0);
           
            // Row 3 of the outer grid. The span of 4 is what lets the single column cover the
            // whole width.
            mainGrid.Children.Add(terzoblocco, 0, 3);
            Grid.SetColumnSpan(terzoblocco, 4);


            // Index 10 is the last player read from the list and shares row 4 with index 9.
            StackLayout player_a11_stack = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            var a11_img = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsfeed.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            player_a11_stack.Children.Add(a11_img);
            Label player_a11_txt = new Label { Text = homelinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            player_a11_stack.Children.Add(player_a11_txt);

            // The last row uses two equal columns, about 180 each at 360 wide.
            Grid mainGridSixt = new Grid();
            mainGridSixt.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            mainGridSixt.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mainGridSixt.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            
            // Index 9 takes the left half and index 10 the right half.
            mainGridSixt.Children.Add(player_a10_stack, 0, 0);
            mainGridSixt.Children.Add(player_a11_stack, 1, 0);


            // Row 4 of the outer grid, spanning all four columns.
            mainGrid.Children.Add(mainGridSixt, 0, 4);
            Grid.SetColumnSpan(mainGridSixt, 4);



            // Index 0 goes straight into the outer grid at row 0 with no inner grid. Spanning four
            // columns combined with the stack's centre alignment puts it in the middle of the full
            // width.
            mainGrid.Children.Add(player_a1_stack, 0, 0);
            Grid.SetColumnSpan(player_a1_stack, 4);

            // The caller receives the grid with all eleven stacks nested inside it. The image
            // downloads start once the images are displayed.
            return mainGrid;

        }





    }
}
