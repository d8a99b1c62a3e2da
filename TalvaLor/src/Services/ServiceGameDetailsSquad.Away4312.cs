/*
 * Builds a Xamarin.Forms Grid showing eleven away-team players as circular photos with white
 * names, on five rows of 2, 1, 3, 4 and 1 players from top to bottom. The list is read backwards:
 * indices 10 and 9 fill the top row, 8 the second, 7 to 5 the third, 4 to 1 the fourth, and 0 sits
 * alone at the bottom. Rows of one, two or three players are nested grids spanning the full width,
 * so their tiles spread evenly instead of snapping to the outer four columns. Every tile is a
 * centered stack of a cached image above a label.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Model;
using TalvaLor.Model.GameDetailsModel;
using Syncfusion.DataSource.Extensions;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Needs at least eleven entries. With fewer, the first access, awaylinesup[10], throws
        /// ArgumentOutOfRangeException before any view is built, and a null list fails at the same
        /// point. Entries past index 10 are never read. Only a player's position in the list
        /// decides where they appear, so the caller must order the lineup to match the rows built
        /// below.
        /// </summary>
        public Grid getTeam2_4312(List<FootballTeamPlayers> awaylinesup)
        {

            // Five fixed rows of 64 units give the outer grid a height of 5 × 64 = 320 whatever
            // the content. Each tile's 40-unit photo leaves 24 units of its row for the name
            // label.
            Grid mygridtosend = new Grid();
            mygridtosend.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mygridtosend.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mygridtosend.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mygridtosend.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            mygridtosend.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            // Four equal star columns share the full width. Only the fourth row puts players
            // straight into these columns, one per column; every other row spans all four.
            mygridtosend.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mygridtosend.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mygridtosend.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mygridtosend.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // The top row is its own one-row grid with two equal columns, so indices 10 and 9 each
            // get half the width rather than two of the four outer columns.
            Grid row1 = new Grid();
            row1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            row1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Centering the stack keeps the photo and name together in the middle of the cell
            // instead of stretched across it.
            StackLayout stackrow1col1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // The photo is fetched from the remote player-images folder using Playerid with ".png"
            // appended; for example, Playerid 512 ends in "/512.png". It is cached for 30 days,
            // decoded at the 40×40 view size, retried twice with 250 ms between tries, and clipped
            // to a circle. The transparent placeholder shows while loading and after every try
            // fails, so a missing photo leaves an empty space above a name that is still visible.
            CachedImage rw1c1image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[10].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            // The image is added before the label, so in the vertical stack the photo sits above
            // the name.
            stackrow1col1.Children.Add(rw1c1image1);

            // Playername is shown unchanged, white and centered under the photo.
            Label rw1c1label1 = new Label
            {
                Text = awaylinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow1col1.Children.Add(rw1c1label1);

            // This is the second tile of the top row, with the same settings as the first but for
            // index 9.
            StackLayout stackrow1col2 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            CachedImage rw1c2image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[9].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow1col2.Children.Add(rw1c2image1);

            Label rw1c2label1 = new Label
            {
                Text = awaylinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow1col2.Children.Add(rw1c2label1);

            // Children.Add(view, column, row) places each tile: index 10 goes in the left column
            // and index 9 in the right.
            row1.Children.Add(stackrow1col1, 0, 0);
            row1.Children.Add(stackrow1col2, 1, 0);

            // The nested row goes into outer row 0, column 0, and the span set next stretches it
            // across all four columns. Without the span it would be squeezed into a quarter of the
            // width.
            mygridtosend.Children.Add(row1, 0, 0);
            Grid.SetColumnSpan(row1, 4);


            // The second row holds one player, index 8, in a one-column grid so that the tile is
            // centered across the full width.
            Grid row2 = new Grid();
            row2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            row2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            StackLayout stackrow2col1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // This tile uses the same image settings as every other tile, here for index 8.
            CachedImage rw2c1image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[8].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow2col1.Children.Add(rw2c1image1);

            Label rw2c1label1 = new Label
            {
                Text = awaylinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow2col1.Children.Add(rw2c1label1);

            row2.Children.Add(stackrow2col1, 0, 0);

            // The row is placed in outer row 1 and then spanned over the four columns, like the
            // top row.
            mygridtosend.Children.Add(row2, 0, 1);
            Grid.SetColumnSpan(row2, 4);


            // The third row splits the width into three equal parts for indices 7, 6 and 5.
            Grid row3 = new Grid();
            row3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            row3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            StackLayout stackrow3col1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 7, the leftmost of the third row.
            CachedImage rw3c1image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[7].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow3col1.Children.Add(rw3c1image1);

            Label rw3c1label1 = new Label
            {
                Text = awaylinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow3col1.Children.Add(rw3c1label1);


            StackLayout stackrow3col2 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 6, the middle of the third row.
            CachedImage rw3c2image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[6].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow3col2.Children.Add(rw3c2image1);

            Label rw3c2label1 = new Label
            {
                Text = awaylinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow3col2.Children.Add(rw3c2label1);


            StackLayout stackrow3col3 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 5, the right of the third row.
            CachedImage rw3c3image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[5].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow3col3.Children.Add(rw3c3image1);

            Label rw3c3label1 = new Label
            {
                Text = awaylinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow3col3.Children.Add(rw3c3label1);



            // Columns 0, 1 and 2 take indices 7, 6 and 5 in that order, so indices descend from
            // left to right, as in the top row.
            row3.Children.Add(stackrow3col1, 0, 0);
            row3.Children.Add(stackrow3col2, 1, 0);
            row3.Children.Add(stackrow3col3, 2, 0);
            // Outer row 2, spanned across all four columns like the rows above.
            mygridtosend.Children.Add(row3, 0, 2);
            Grid.SetColumnSpan(row3, 4);




            // The fourth row needs no nested grid. Its four tiles, for indices 4, 3, 2 and 1, go
            // straight into the outer grid's four columns.
            StackLayout stackrow4col1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };


            // Tile for index 4, placed later in outer column 0.
            CachedImage rw4c1image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[4].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow4col1.Children.Add(rw4c1image1);

            Label rw4c1label1 = new Label
            {
                Text = awaylinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow4col1.Children.Add(rw4c1label1);



            StackLayout stackrow4col2 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 3, placed later in outer column 1.
            CachedImage rw4c2image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[3].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow4col2.Children.Add(rw4c2image1);

            Label rw4c2label1 = new Label
            {
                Text = awaylinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow4col2.Children.Add(rw4c2label1);


            StackLayout stackrow4col3 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Tile for index 2, placed later in outer column 2.
            CachedImage rw4c3image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[2].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow4col3.Children.Add(rw4c3image1);

            Label rw4c3label1 = new Label
            {
                Text = awaylinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow4col3.Children.Add(rw4c3label1);


            StackLayout stackrow4col4 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 1, placed later in outer column 3.
            CachedImage rw4c4image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[1].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow4col4.Children.Add(rw4c4image1);

            Label rw4c4label1 = new Label
            {
                Text = awaylinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow4col4.Children.Add(rw4c4label1);



            // Each tile sits in outer row 3 with no span, one per star column. These four are the
            // only players aligned to the outer column layout.
            mygridtosend.Children.Add(stackrow4col1, 0, 3);
            mygridtosend.Children.Add(stackrow4col2, 1, 3);
            mygridtosend.Children.Add(stackrow4col3, 2, 3);
            mygridtosend.Children.Add(stackrow4col4, 3, 3);


            // The bottom row holds index 0 alone, with no nested grid.
            StackLayout stackrow5col1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Tile for index 0, built with the same cached, circular image settings as the rest.
            CachedImage rw5c1image1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = Boolean.Parse("false"),
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.sportsapp.example/player-images/" + awaylinesup[0].Playerid.ToString() + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            stackrow5col1.Children.Add(rw5c1image1);

            Label rw5c1label1 = new Label
            {
                Text = awaylinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            stackrow5col1.Children.Add(rw5c1label1);

            // Outer row 4 is the last of the five fixed rows.
            mygridtosend.Children.Add(stackrow5col1, 0, 4);
            // Spanning all four columns centers the single tile across the full width. Without the
            // span it would sit centered in the leftmost quarter only.
            Grid.SetColumnSpan(stackrow5col1, 4);

            // The grid is returned without being attached to any page, and each call builds new
            // views, so one result should not be placed in two layouts.
            return mygridtosend;
        }
    }
}
