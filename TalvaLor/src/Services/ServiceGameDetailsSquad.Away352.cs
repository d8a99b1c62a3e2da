/*
 * Builds the away side's lineup as a nested Xamarin.Forms Grid of eleven player tiles, each a
 * circular cached headshot above a white name label. The single method reads awaylinesup by fixed
 * index from 10 down to 0 and places those players in four rows holding 2, 5, 3 and 1 tiles from
 * top to bottom. The rows of five and three are built as inner grids that span all four outer
 * columns, because four equal columns cannot centre an odd count. Each call creates fresh views
 * and reads no fields, so the returned Grid belongs to the caller.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TalvaLor.Model.GameDetailsModel;
using FFImageLoading.Transformations;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Needs at least eleven entries. Index 10 is read first, so a shorter list throws
        /// ArgumentOutOfRangeException before any tile is built, and a null list throws
        /// NullReferenceException. Entries after index 10 are ignored. Placement depends only on
        /// list position: index 0 sits alone in the bottom row and indices 10 and 9 share the top
        /// row, so the caller's ordering decides which line each player appears in.
        /// </summary>
        public Grid getTeam2_352(List<FootballTeamPlayers> awaylinesup)
        {
            // Outer frame of four equal star columns, each taking a quarter of the available
            // width, for example 100 points each at 400 wide. Rows 0 to 2 are 85 high for the tile
            // rows and row 3 is 65, so the rows total 320 points before any row spacing is added.
            Grid gridmanager = new Grid
            {
                RowDefinitions = {
                    new RowDefinition { Height = 85 },
                    new RowDefinition { Height = 85 },
                    new RowDefinition { Height = 85 },
                    new RowDefinition { Height = 65 },
                },
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                }
            };

            // Tile for awaylinesup[10], later placed at outer column 1 of the top row. Every tile
            // is a horizontally centred vertical stack with the image first and the name second,
            // so the label always sits under the picture.
            StackLayout stack1 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // These image settings repeat unchanged in all eleven tiles,
                                    // so a change here must be copied to each. The view is
                                    // requested at 50 by 50, and DownsampleToViewSize has
                                    // FFImageLoading decode at that size. CircleTransformation
                                    // then crops the square to a circle. The Source address is a
                                    // fixed prefix, the player's Playerid and ".png", so the id
                                    // has to match the file name on the image host.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[10].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[10].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                            }
                }
            };

            // Tile for awaylinesup[9], the second of the top pair, later put at outer column 2.
            // With columns 1 and 2 used and columns 0 and 3 left empty, the pair sits in the
            // middle half of the width.
            StackLayout stack2 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new  FFImageLoading.Forms.CachedImage()
                                {
                                    // A failed download is retried up to twice with a 250
                                    // millisecond delay between tries, then transparent.png is
                                    // shown. That leaves an empty slot above a name that is still
                                    // visible. The same transparent image fills the slot while
                                    // loading.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[9].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[9].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Inner grid for the row of five, indices 8 down to 4. Its five star columns split
            // whatever width it gets into fifths, for example 80 points each at 400 wide, which
            // the outer quarter columns cannot do. Its single row is 80 high, inside the 85-point
            // outer row that holds it.
            Grid gridmanager2 = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = 80 } },
                ColumnDefinitions =
                                    {
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                                    }
            };

            // Tile for awaylinesup[8], the leftmost of the five, placed in inner column 0.
            StackLayout stack3 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Configured like every other tile image. Only the index in
                                    // Source differs, here 8.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[8].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[8].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[7], placed in inner column 1 of the row of five.
            StackLayout stack4 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Same image setup. The cache keeps a fetched image for 30
                                    // days, so later calls for the same Playerid can be served
                                    // without a new download.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[7].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[7].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[6], the middle of the five at inner column 2, so it lines up
            // with the centre of the full width.
            StackLayout stack5 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 6, configured as in the other tiles.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[6].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }

                                },
                                new Label {
                                Text = awaylinesup[6].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[5], placed in inner column 3.
            StackLayout stack6 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 5. BitmapOptimizations is off here, as in
                                    // every tile.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[5].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[5].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[4], the rightmost of the five, placed in inner column 4.
            StackLayout stack7 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 4, with the same size, cache, retry and
                                    // circle crop as the rest.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[4].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[4].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Children.Add(view, left, top) takes the column before the row. These five calls
            // therefore fill columns 0 to 4 of the inner grid's only row, moving from index 8 down
            // to index 4 as they go right.
            gridmanager2.Children.Add(stack3, 0, 0);
            gridmanager2.Children.Add(stack4, 1, 0);
            gridmanager2.Children.Add(stack5, 2, 0);
            gridmanager2.Children.Add(stack6, 3, 0);
            gridmanager2.Children.Add(stack7, 4, 0);


            // The row-of-five grid goes into outer column 0, row 1, directly under the top pair.
            gridmanager.Children.Add(gridmanager2, 0, 1);
            // Without this span, the inner grid would be confined to the first quarter column and
            // its five tiles squeezed into that quarter. The span is an attached property, so
            // setting it after Add still takes effect at layout.
            Grid.SetColumnSpan(gridmanager2, 4);

            // Inner grid for indices 3 down to 1, with three star columns of a third each, about
            // 133 points apiece at 400 wide. Its row is 80 high, like the row of five.
            Grid gridmanager3 = new Grid
            {

                RowDefinitions = { new RowDefinition { Height = 80 } },
                ColumnDefinitions =
                                    {
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                                    }
            };

            // Tile for awaylinesup[3], the left of three, placed in inner column 0.
            StackLayout stack8 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 3, configured like the others.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[3].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[3].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[2], placed in the centre column 1.
            StackLayout stack9 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 2, with the same settings.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[2].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[2].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Tile for awaylinesup[1], placed in the right column 2.
            StackLayout stack10 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 1, with the same settings.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[1].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[1].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };

            // Columns 0, 1 and 2 of the only row receive indices 3, 2 and 1. As in the row of
            // five, lower list indices land further right.
            gridmanager3.Children.Add(stack8, 0, 0);
            gridmanager3.Children.Add(stack9, 1, 0);
            gridmanager3.Children.Add(stack10, 2, 0);


            // Placed in outer row 2, below the row of five.
            gridmanager.Children.Add(gridmanager3, 0, 2);
            // Spans all four outer columns, so the three inner columns divide the full width
            // rather than one quarter.
            Grid.SetColumnSpan(gridmanager3, 4);

            // Tile for awaylinesup[0], the only player in the bottom row. It is added straight to
            // the outer grid with no inner grid, because a single tile only needs a full-width
            // span to be centred.
            StackLayout stack11 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                                new FFImageLoading.Forms.CachedImage()
                                {
                                    // Image for index 0, configured exactly like the other ten.
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = 50,
                                    HeightRequest = 50,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    DownsampleToViewSize = true,
                                    RetryCount = 2,
                                    RetryDelay = 250,
                                    BitmapOptimizations = false,
                                    LoadingPlaceholder = "transparent.png",
                                    ErrorPlaceholder = "transparent.png",
                                    Source = "http://www.sportsfeed.example/player-images/" + awaylinesup[0].Playerid + ".png",
                                    Transformations = new List<FFImageLoading.Work.ITransformation>() { new CircleTransformation() }
                                },
                                new Label {
                                Text = awaylinesup[0].Playername,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White
                                }

                }
            };


            // The top pair and the bottom tile are attached last. The order of these Add calls
            // does not affect placement, since each call names its own column and row. stack1 goes
            // to column 1 of row 0.
            gridmanager.Children.Add(stack1, 1, 0);
            // stack2 goes to column 2 of row 0, beside stack1, with the empty columns 0 and 3 on
            // either side keeping the pair centred.
            gridmanager.Children.Add(stack2, 2, 0);
            // stack11 starts at column 0 of the shorter, 65-high row 3.
            gridmanager.Children.Add(stack11, 0, 3);
            // The span of four makes the cell the full width, and the stack's centred
            // HorizontalOptions puts the tile in the middle of it. Without the span, the tile
            // would be centred within the first quarter only.
            Grid.SetColumnSpan(stack11, 4);

            // Returns the filled outer grid. Nothing is kept between calls, so each call builds
            // eleven new tiles, whose images FFImageLoading may serve from its cache.
            return gridmanager;
        }
    }
}
