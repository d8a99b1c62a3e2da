/*
 * Builds a Xamarin.Forms grid that lays out eleven players from a list as circular photos with
 * names, in rows of one, four, five and one from top to bottom. getTeam1_451 reads entries 0 to 10
 * by fixed index and wraps each one in a centered StackLayout holding a CachedImage above a Label.
 * It places those stacks into a four-column outer grid. Where a row's count does not fit four
 * equal columns, it uses a nested grid or a column span so that row's players spread evenly across
 * the full width. The method keeps no state between calls and returns a new, unattached grid each
 * time.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Model.GameDetailsModel;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Needs homelinesup to hold at least eleven entries: a missing index from 0 to 10 throws
        /// ArgumentOutOfRangeException from the List indexer, and a null list throws
        /// NullReferenceException at the first access. Entries past index 10 are ignored. List
        /// order alone decides placement: index 0 sits alone in the top row, 1 to 4 fill the second
        /// row, 5 to 9 the third, and 10 sits alone in the bottom row.
        /// </summary>
        public Grid getTeam1_451(List<FootballTeamPlayers> homelinesup)
        {
            // Outer grid with four rows fixed at 80 units each, so the result is always 320 units
            // tall, and four equal star columns that share whatever width the parent gives. Only
            // the second row uses these columns directly; the other rows either span all four
            // columns or hold a nested grid that spans them.
            var myGrid4 = new Grid
            {

                RowDefinitions =
                 {
                       new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)},
            new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)},
            new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)},
            new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)}
                 },
                ColumnDefinitions =
                 {
                     new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                     new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                   new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                   new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                        }
            };

            // Each player cell is a StackLayout, vertical by default, with the photo above the
            // name. Centering it horizontally keeps the pair in the middle of whatever cell or
            // span it is placed in.
            var myStackh0c31 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Photo for player 0. The URL is the fixed prefix plus Playerid plus ".png", so the
            // server must hold one PNG per player id. FFImageLoading caches it for 30 days and
            // retries a failed download twice, 250 ms apart. It shows transparent.png while
            // loading and on error, so a missing photo leaves an empty 50 by 50 space.
            // DownsampleToViewSize decodes the image at the view's size, and CircleTransformation
            // crops it to a circle.
            var myImagen0c31 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            // Adding the image before the label is what puts the photo above the name in the
            // vertical stack.
            myStackh0c31.Children.Add(myImagen0c31);

            // Name under the photo, centered both as a view and as text so long names wrap around
            // the middle. The text is white and this method sets no background, so the contrast
            // depends on what the caller places behind the grid.
            var myh0c31 = new Label
            {
                Text = homelinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c31.Children.Add(myh0c31);





            // Players 1 to 4 repeat the stack, image and label pattern of player 0 and go into the
            // second outer row, one per outer column. Each of the eleven blocks sets its own
            // values, so any change to image size, caching or label style must be made in every
            // block.
            var myStackh0c32 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Photo for player 1, with the same settings as player 0's photo; only the index into
            // homelinesup differs.
            var myImagen0c32 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            // Same order as player 0: photo first, then name.
            myStackh0c32.Children.Add(myImagen0c32);

            var myh0c32 = new Label
            {
                Text = homelinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c32.Children.Add(myh0c32);

            // Player 2, the second of the four in the second row.
            var myStackh0c33 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c33 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c33.Children.Add(myImagen0c33);

            var myh0c33 = new Label
            {
                Text = homelinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c33.Children.Add(myh0c33);

            // Player 3, the third of the four in the second row.
            var myStackh0c34 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c34 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c34.Children.Add(myImagen0c34);

            var myh0c34 = new Label
            {
                Text = homelinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c34.Children.Add(myh0c34);

            // Player 4 ends the second row in outer column 3, the last of the four outer columns.
            var myStackh0c35 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c35 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c35.Children.Add(myImagen0c35);

            var myh0c35 = new Label
            {
                Text = homelinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c35.Children.Add(myh0c35);

            // The third row needs five equal slots, which four outer columns cannot give. This
            // nested grid therefore has its own five star columns and one 80-unit row matching the
            // outer row height. Because it is later spanned across all four outer columns, each of
            // players 5 to 9 gets one fifth of the full width.
            var myGrid41 = new Grid
            {

                RowDefinitions =
                 {
                       new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)}
                 },
                ColumnDefinitions =
                 {
                     new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                     new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                   new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                   new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                   new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                 }
            };


            // Player 5, the leftmost of the five in the nested grid.
            var myStackh0c36 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Photo for player 5. It keeps the same 50 by 50 request as in the wider four-column
            // row above, even though each slot here is only a fifth of the width.
            var myImagen0c36 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c36.Children.Add(myImagen0c36);

            var myh0c36 = new Label
            {
                Text = homelinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c36.Children.Add(myh0c36);

            var myStackh0c37 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c37 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c37.Children.Add(myImagen0c37);

            var myh0c37 = new Label
            {
                Text = homelinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c37.Children.Add(myh0c37);

            // Player 7 sits in nested column 2, the middle of five, so it lines up with the
            // horizontal center of the whole grid.
            var myStackh0c38 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c38 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c38.Children.Add(myImagen0c38);

            var myh0c38 = new Label
            {
                Text = homelinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c38.Children.Add(myh0c38);

            var myStackh0c39 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c39 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c39.Children.Add(myImagen0c39);

            var myh0c39 = new Label
            {
                Text = homelinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c39.Children.Add(myh0c39);

            // Player 9, the last of the five, in nested column 4.
            var myStackh0c40 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c40 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c40.Children.Add(myImagen0c40);

            var myh0c40 = new Label
            {
                Text = homelinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c40.Children.Add(myh0c40);

            // The bottom row holds a single player. A one-column grid spanned over the four outer
            // columns gives that player the full width, so the stack's Center option puts it in
            // the horizontal middle. Row 0 gets the same effect differently, by spanning the stack
            // itself.
            var myGrid42 = new Grid
            {

                RowDefinitions =
                 {
                       new RowDefinition{Height = new GridLength(80, GridUnitType.Absolute)}
                 },
                ColumnDefinitions =
                 {
                     new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                 }
            };

            // Player 10, the only entry in the bottom row.
            var myStackh0c41 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var myImagen0c41 = new CachedImage()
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
                Source = "http://www.matchcenter.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = new List<ITransformation>
                                      {
                                          new CircleTransformation(),
                                      }
            };
            myStackh0c41.Children.Add(myImagen0c41);

            var myh0c41 = new Label
            {
                Text = homelinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            myStackh0c41.Children.Add(myh0c41);








            // Grid.Children.Add(view, left, top) takes the column first and the row second. So
            // (myStackh0c36, 0, 0) is column 0, row 0 of the nested grid, and the next four calls
            // step through columns 1 to 4.
            myGrid41.Children.Add(myStackh0c36, 0, 0);
            myGrid41.Children.Add(myStackh0c37, 1, 0);
            myGrid41.Children.Add(myStackh0c38, 2, 0);
            myGrid41.Children.Add(myStackh0c39, 3, 0);
            myGrid41.Children.Add(myStackh0c40, 4, 0);
            // Places the five-player grid in outer column 0, row 2. Without the span that follows,
            // it would be squeezed into one quarter of the width, leaving each of those players a
            // twentieth of it.
            myGrid4.Children.Add(myGrid41, 0, 2);
            Grid.SetColumnSpan(myGrid41, 4);

            // The nested grid for player 10 goes into outer row 3 and is likewise spanned to all
            // four columns.
            myGrid42.Children.Add(myStackh0c41, 0, 0);
            myGrid4.Children.Add(myGrid42, 0, 3);
            Grid.SetColumnSpan(myGrid42, 4);

            // Player 0 is placed straight into outer row 0 and spanned over the four columns, so
            // its centered stack sits in the middle of the full width. The outer rows are filled
            // after the nested grids, but children are positioned by their row and column values
            // rather than by insertion order. Since no cells overlap here, this order does not
            // change the layout.
            myGrid4.Children.Add(myStackh0c31, 0, 0);
            Grid.SetColumnSpan(myStackh0c31, 4);
            // Players 1 to 4 take outer columns 0 to 3 of row 1, each getting one quarter of the
            // width.
            myGrid4.Children.Add(myStackh0c32, 0, 1);
            myGrid4.Children.Add(myStackh0c33, 1, 1);
            myGrid4.Children.Add(myStackh0c34, 2, 1);
            myGrid4.Children.Add(myStackh0c35, 3, 1);



            // Returns the outer grid; the caller must add it to a page or layout for it to render.
            // Each call builds a fresh set of views and reissues the image requests, which the
            // 30-day cache may serve locally.
            return myGrid4;
        }







    }
    
}
