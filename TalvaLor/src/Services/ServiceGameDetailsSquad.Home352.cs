/*
 * Builds a Xamarin.Forms layout that shows one team's starting eleven in a 3-5-2 shape. Each
 * player gets one cell: a round, cached photo with a white name label beneath it. The method reads
 * list items by position only. Index 0 sits alone in the top row, indices 1 to 3 fill a
 * three-column row, 4 to 8 fill a five-column row, and 9 and 10 fill the bottom row. The two
 * middle rows are nested grids that span all four columns of the outer grid, so each can split the
 * width into its own number of equal parts. No state is kept between calls: every call creates new
 * views and returns the outer grid for the caller to place.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model;
using Newtonsoft.Json;
using Xamarin.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Model.GameDetailsModel;
using FFImageLoading.Work;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Returns a new grid of four rows and four equal columns, with the players laid out
        /// 1-3-5-2 from top to bottom. The list must hold at least eleven items in formation order,
        /// because items 0 to 10 are read by fixed index with no count check. A shorter list makes
        /// the List indexer throw ArgumentOutOfRangeException, and a null list throws
        /// NullReferenceException. Items past index 10 are ignored. Every row is a fixed 80 units,
        /// so the block is always 4 × 80 = 320 units tall, whatever the screen size.
        /// </summary>
        public Grid getTeam1_352(List<FootballTeamPlayers> homelinesup)
        {
            //first Grid
            Grid maingrid = new Grid
            {
                RowDefinitions =
                {

                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) },
                     new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) }

                },
                ColumnDefinitions =
                {

                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            //first row

            Grid headergrid = new Grid
            {
                RowDefinitions =
                {

                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) }

                },
                ColumnDefinitions =
                {

                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Cell for item 0, the lone player in the top row. Every player cell below repeats
            // this pattern: a StackLayout centered in its column, holding a 50 by 50 photo with
            // the name under it. To change the look of one cell, change all eleven copies in this
            // method.
            var col1 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // The photo source is the Playerid inserted between a fixed path and ".png".
            // FFImageLoading keeps the image cached for 30 days, retries a failed load twice with
            // 250 ms between tries, and downsamples it to the 50 by 50 view. The transparent
            // placeholder shows both while loading and after a failed load, so a missing photo
            // leaves blank space above the name. CircleTransformation crops the square image to a
            // circle.
            col1.Children.Add(
               new FFImageLoading.Forms.CachedImage
               {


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
                   Source = "http://www.playerphotos.example/player-images/" + homelinesup[0].Playerid + ".png",
                   Transformations = {

                         new CircleTransformation()

                     }
               }
                );
            // The label is added after the image, and a StackLayout stacks its children vertically
            // in the order they are added, so the name appears under the photo. Centering both the
            // view and its text keeps a name that wraps onto two lines centered under the photo.
            col1.Children.Add(new Label
            {
                Text = homelinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Items 1 to 3 go into the second row, from left to right. col1 is built before them
            // but is only placed into the outer grid near the end of the method.
            var col2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col2.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[1].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col2.Children.Add(new Label
            {
                Text = homelinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Middle cell of the three-player row, for item 2.
            var col3 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col3.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[2].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col3.Children.Add(new Label
            {
                Text = homelinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Right-hand cell of the three-player row, for item 3.
            var col4 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col4.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[3].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col4.Children.Add(new Label
            {
                Text = homelinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // headergrid splits its single 80-unit row into three equal star columns. Because it
            // spans the full outer width, each of these players gets a third of it. For example,
            // on a grid 360 units wide each cell is 120 units wide.
            headergrid.Children.Add(col2, 0, 0);
            headergrid.Children.Add(col3, 1, 0);
            headergrid.Children.Add(col4, 2, 0);
            // headergrid goes into row 1 of the outer grid. Row 0 is left for item 0, which is
            // placed at the end of the method.
            maingrid.Children.Add(headergrid, 0, 1);
            // Without this span, the nested grid would stay in column 0, one quarter of the width,
            // and its three cells would be squeezed into 90 units on a 360-unit grid. Setting the
            // span after the Add call still works, because it is an attached property read during
            // layout.
            Grid.SetColumnSpan(headergrid, 4);

            //Second Row
            Grid secondgrid = new Grid
            {
                RowDefinitions =
                {

                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) }

                },
                ColumnDefinitions =
                {

                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Items 4 to 8 make up the five-player row. This is the widest row: with five equal
            // columns, each cell gets one fifth of the width, for example 72 units on a 360-unit
            // grid. Long names are therefore the most likely to wrap here.
            var col21 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col21.Children.Add(
               new FFImageLoading.Forms.CachedImage
               {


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
                   Source = "http://www.playerphotos.example/player-images/" + homelinesup[4].Playerid + ".png",
                   Transformations = {

                         new CircleTransformation()

                     }
               }
                );
            // Name for item 4, shown at the far left of the five-player row.
            col21.Children.Add(new Label
            {
                Text = homelinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Cell for item 5, second from the left.
            var col22 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col22.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[5].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col22.Children.Add(new Label
            {
                Text = homelinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Cell for item 6, the center of the five-player row, in column 2 of secondgrid.
            var col23 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col23.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[6].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col23.Children.Add(new Label
            {
                Text = homelinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Cell for item 7, second from the right.
            var col24 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col24.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[7].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col24.Children.Add(new Label
            {
                Text = homelinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Cell for item 8, at the far right of the five-player row.
            var col25 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col25.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[8].Playerid + ".png",
                    Transformations = {

                          new CircleTransformation()

                      }
                }
                 );
            col25.Children.Add(new Label
            {
                Text = homelinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Columns 0 to 4 take items 4 to 8 in list order, so the order of the incoming list
            // alone decides who appears on which side.
            secondgrid.Children.Add(col21, 0, 0);
            secondgrid.Children.Add(col22, 1, 0);
            secondgrid.Children.Add(col23, 2, 0);
            secondgrid.Children.Add(col24, 3, 0);
            secondgrid.Children.Add(col25, 4, 0);
            // secondgrid goes into row 2 of the outer grid. As with headergrid, the span set on
            // the next line lets its five columns use the full width rather than only the first
            // quarter.
            maingrid.Children.Add(secondgrid, 0, 2);
            Grid.SetColumnSpan(secondgrid, 4);

            //third Row

            var col35 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Items 9 and 10 are the two players of the bottom row. Unlike the middle rows, they
            // go straight into the outer grid's own columns, so no nested grid is needed for this
            // row.
            col35.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[9].Playerid + ".png",
                    Transformations = {

                      new CircleTransformation()

                  }
                }
                 );
            // Name for item 9, the left player of the bottom pair.
            col35.Children.Add(new Label
            {
                Text = homelinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // Cell for item 10, the right player of the bottom pair and the last list item this
            // method reads.
            var col36 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            col36.Children.Add(
                new FFImageLoading.Forms.CachedImage
                {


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
                    Source = "http://www.playerphotos.example/player-images/" + homelinesup[10].Playerid + ".png",
                    Transformations = {

                      new CircleTransformation()

                  }
                }
                 );
            col36.Children.Add(new Label
            {
                Text = homelinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            });
            // col1 is placed last, but a Grid positions children by their row and column
            // arguments, not by the order of the Add calls. Item 0 therefore still appears in the
            // top row.
            maingrid.Children.Add(col1, 0, 0);
            // Spanning all four columns centers the single player across the full width instead of
            // inside the leftmost quarter.
            Grid.SetColumnSpan(col1, 4);
            // Columns 1 and 2 are the middle two of the four equal columns. The bottom pair
            // therefore sits centered, each in a quarter of the width, with columns 0 and 3 left
            // empty. For example, on a 360-unit grid the two cells cover 90 to 180 and 180 to 270.
            maingrid.Children.Add(col35, 1, 3);
            maingrid.Children.Add(col36, 2, 3);

            // The returned grid already has all eleven cells attached. The photos are filled in by
            // FFImageLoading, and the transparent placeholder shows in each cell until its photo
            // arrives.
            return maingrid;
        }
    }
}
