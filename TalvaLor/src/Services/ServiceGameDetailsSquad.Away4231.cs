/*
 * Builds the away side's lineup as a Xamarin.Forms Grid of five fixed 64-unit rows over four
 * equal-width columns. It fills the grid with eleven circular player photos and white name labels
 * taken from the list passed in. Players are placed from the top row down in index order 10 to 0,
 * giving rows of 1, 3, 2, 4 and 1 players; read from the bottom up that is 1, 4, 2, 3, 1. A row
 * whose player count differs from four gets its own nested grid spanning all four outer columns,
 * so its players spread evenly across the width. The method keeps no state: every call creates
 * fresh views and returns the grid without attaching it anywhere.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Forms;
using TalvaLor.Model.GameDetailsModel;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Expects at least eleven entries because indices 0 through 10 are read directly. A
        /// shorter list throws ArgumentOutOfRangeException partway through building, and a null
        /// list or null entry throws NullReferenceException. Entries past index 10 are ignored.
        /// Only Playerid and Playername of each entry are used.
        /// </summary>
        public Grid getTeam2_4231(List<FootballTeamPlayers> awaylinesup)
        {

            // Outer grid with five rows fixed at 64, so the lineup is 320 units tall whatever its
            // content. Its four star columns split the available width equally, for example 90
            // each on a 360-wide parent. Row 3 uses these columns directly; every other row either
            // spans them or nests its own grid.
            Grid layoutGrid3 = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition{Height = new GridLength(64)},
                        new RowDefinition{Height = new GridLength(64)},
                        new RowDefinition{Height = new GridLength(64)},
                        new RowDefinition{Height = new GridLength(64)},
                        new RowDefinition{Height = new GridLength(64)}
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = new GridLength(1,  GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,  GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,  GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,  GridUnitType.Star)}
                    }
            };

            // Single-column grid for the top row. Its one star column takes all the width the span
            // gives it, so the lone player is centered across the full row.
            Grid grid1 = new Grid
            {

                RowDefinitions =
                    {
                        new RowDefinition{Height = new GridLength(64)},
                    },
               ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)},
                    }
            };

            // Each player cell is a centered vertical stack with the photo above the name. The
            // same stack, image and label pattern is repeated for all eleven entries, so a change
            // to the look must be made in every copy.
            StackLayout stack110 = new StackLayout{ HorizontalOptions = LayoutOptions.Center };
            // Photo settings shared by every copy: requested at 40 by 40, downsampled to that
            // size, cached for 30 days, retried twice 250 ms apart on failure, and cropped to a
            // circle. The transparent placeholder shows both while loading and on error, so a
            // missing photo leaves an empty space above the name rather than a broken-image icon.
            // The URL is the fixed base path followed by the entry's Playerid and .png.
            CachedImage Picture110 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack110.Children.Add(Picture110);
            // White text relies on a dark background behind the returned grid. The label is
            // centered both as a view and in its text alignment, so a name that wraps onto two
            // lines stays centered.
            Label Text110 = new Label { Text = awaylinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack110.Children.Add(Text110);
            grid1.Children.Add(stack110, 0, 0);
            // The nested grid goes into outer row 0, column 0; the next line widens it.
            layoutGrid3.Children.Add(grid1, 0, 0);
            // Children.Add(view, column, row) sets only the cell, so the span must be set
            // separately. Without it the nested grid would be squeezed into column 0, a quarter of
            // the width, and the top player would sit off center on the left.
            Grid.SetColumnSpan(grid1, 4);



            // Three equal columns for the row holding indices 9, 8 and 7. Because this grid spans
            // all four outer columns, each player gets a third of the width: on a 360-wide parent
            // the centers fall at 60, 180 and 300 rather than on quarter positions.
            Grid grid2 = new Grid

            {
                RowDefinitions =
                    {
                        new RowDefinition{Height = new GridLength(64)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)}
                    }
            };
            StackLayout stack109 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage Picture109 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack109.Children.Add(Picture109);
            Label Text109 = new Label { Text = awaylinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack109.Children.Add(Text109);
            // Index 9 goes leftmost. Within every row a higher index sits further left, so index 7
            // ends up in column 2.
            grid2.Children.Add(stack109, 0, 0);
            StackLayout stack108 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture108 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack108.Children.Add(Picture108);
            Label Text108 = new Label { Text = awaylinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack108.Children.Add(Text108);
            // Index 8 takes the middle of the three columns, so it lines up with the top player at
            // the center of the width.
            grid2.Children.Add(stack108, 1, 0);
            StackLayout stack107 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture107 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack107.Children.Add(Picture107);
            Label Text107 = new Label { Text = awaylinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack107.Children.Add(Text107);
            grid2.Children.Add(stack107, 2, 0);
            // Placed in outer row 1 and, like the top row, stretched over all four columns so its
            // thirds cover the full width.
            layoutGrid3.Children.Add(grid2, 0, 1);
            Grid.SetColumnSpan(grid2, 4);


            // Two equal columns for indices 6 and 5, each taking half the width; on a 360-wide
            // parent the centers fall at 90 and 270.
            Grid grid3 = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition{Height = new GridLength(64)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1,
                        GridUnitType.Star)}
                    }
            };
            StackLayout stack106 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture106 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack106.Children.Add(Picture106);
            Label Text106 = new Label { Text = awaylinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack106.Children.Add(Text106);
            // Index 6 goes in the left half.
            grid3.Children.Add(stack106, 0, 0);
            StackLayout stack105 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture105 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack105.Children.Add(Picture105);
            Label Text105 = new Label { Text = awaylinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack105.Children.Add(Text105);
            // Index 5 goes in the right half.
            grid3.Children.Add(stack105, 1, 0);
            // Outer row 2, spanning all four columns so the two halves split the full width rather
            // than the first column alone.
            layoutGrid3.Children.Add(grid3, 0, 2);
            Grid.SetColumnSpan(grid3, 4);


            // Row 3 holds four players, which matches the outer column count. These stacks
            // therefore go straight into the outer grid with no nested grid or span: index 4 in
            // column 0 through index 1 in column 3.
            StackLayout stack104 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture104 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack104.Children.Add(Picture104);
            Label Text104 = new Label { Text = awaylinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack104.Children.Add(Text104);
            // Outer column 0 of row 3; each of the next three stacks moves one column to the
            // right.
            layoutGrid3.Children.Add(stack104, 0, 3);
            StackLayout stack103 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture103 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack103.Children.Add(Picture103);
            Label Text103 = new Label { Text = awaylinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack103.Children.Add(Text103);
            // Index 3 goes in column 1, the second quarter of the width.
            layoutGrid3.Children.Add(stack103, 1, 3);
            StackLayout stack102 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture102 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack102.Children.Add(Picture102);
            Label Text102 = new Label { Text = awaylinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack102.Children.Add(Text102);
            // Index 2 goes in column 2.
            layoutGrid3.Children.Add(stack102, 2, 3);
            StackLayout stack101 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture101 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack101.Children.Add(Picture101);
            Label Text101 = new Label { Text = awaylinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack101.Children.Add(Text101);
            // Index 1 takes the last outer column, which completes the four-player row.
            layoutGrid3.Children.Add(stack101, 3, 3);

            // Index 0 is the only player in the bottom row.
            StackLayout stack100 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage Picture100 = new CachedImage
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
                Source = "http://www.media.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>()
                {
                new FFImageLoading.Transformations.CircleTransformation()
                }
            };
            stack100.Children.Add(Picture100);
            Label Text100 = new Label { Text = awaylinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            stack100.Children.Add(Text100);
            // The stack goes straight into the outer grid, with no nested grid for this single
            // player.
            layoutGrid3.Children.Add(stack100, 0, 4);
            // The stack itself spans all four columns, and its Center horizontal option keeps the
            // player in the middle of the full width. Without the span it would be centered only
            // within column 0.
            Grid.SetColumnSpan(stack100, 4);

            // All eleven cells are now in place; the caller decides where the returned grid is
            // shown.
            return layoutGrid3;
        }

    }
}
