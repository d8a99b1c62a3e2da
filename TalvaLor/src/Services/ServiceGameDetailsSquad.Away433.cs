/*
 * Builds a Xamarin.Forms Grid that lays out eleven entries of a player list in four rows. Each
 * entry appears as a circular cached photo above a white name label. The list is read from index
 * 10 down to 0. Entries 10 to 8 fill the top row, 7 to 5 the second, 4 to 1 the third, and entry 0
 * sits alone in the bottom row. Rows with three players get their own three-column grid stretched
 * over the outer four columns, so their cells come out evenly spaced. Every cell is built the same
 * way, photo then name in a centered StackLayout, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TalvaLor.Model.GameDetailsModel;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Reads indices 0 through 10 of awaylinesup and ignores any later entries. The list needs
        /// at least eleven items, and its order alone decides where each player is drawn. With
        /// fewer items the List indexer throws ArgumentOutOfRangeException at the first access,
        /// awaylinesup[10], so the method returns nothing. A null list throws
        /// NullReferenceException at that same access.
        /// </summary>
        public Grid getTeam2_433(List<FootballTeamPlayers> awaylinesup)
        {
            // Outer grid has four rows and four equal columns, and its rows add up to 85 + 85 + 85
            // + 65 = 320 units of height.
            Grid lay = new Grid();

            // The three 85-unit rows hold the three upper lines of players. The last, shorter row
            // holds only entry 0.
            lay.RowDefinitions.Add(new RowDefinition { Height = 85 });
            lay.RowDefinitions.Add(new RowDefinition { Height = 85 });
            lay.RowDefinitions.Add(new RowDefinition { Height = 85 });
            lay.RowDefinitions.Add(new RowDefinition { Height = 65 });


            // Star columns split the available width equally, so on a 360-wide grid each column
            // gets 90. The third line of players uses these four columns directly.
            lay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Three cells cannot sit evenly in four equal columns, so the top line gets its own
            // grid with three star columns. Once it spans the four outer columns, each player gets
            // a third of the width, for example 120 of 360.
            var layrow = new Grid();
            layrow.RowDefinitions.Add(new RowDefinition { Height = 80 });
            layrow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            layrow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            layrow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Each player cell is a horizontally centered StackLayout with the photo first and the
            // name below it. The same pattern repeats for all eleven cells, so a change to the
            // look of one cell has to be repeated in the other ten.
            var layrowStack1 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // The source is a fixed base address followed by the entry's Playerid and ".png", so a
            // Playerid of 17 gives a path ending in "/17.png". FFImageLoading keeps the image
            // cached for 30 days and retries a failed download twice, waiting 250 ms between
            // tries. It downsamples to the 50 by 50 view and crops to a circle. While the image
            // loads, and after a failure, the transparent placeholder is shown, so only the name
            // stays visible.
            var layrowImage1 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack1.Children.Add(layrowImage1);
            // The name label is centered as a view and its text is centered within its own bounds,
            // so a name that wraps onto two lines stays centered under the photo.
            var layrowStack1sub = new Label
            {
                Text = awaylinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack1.Children.Add(layrowStack1sub);
            var layrowStack2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage2 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack2.Children.Add(layrowImage2);
            var layrowStack2sub = new Label
            {
                Text = awaylinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack2.Children.Add(layrowStack2sub);
            var layrowStack3 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage3 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack3.Children.Add(layrowImage3);
            var layrowStack3sub = new Label
            {
                Text = awaylinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack3.Children.Add(layrowStack3sub);

            // Grid.Children.Add(view, left, top) takes the column before the row. Entries 10, 9
            // and 8 therefore land left to right in columns 0, 1 and 2 of the inner grid's only
            // row.
            layrow.Children.Add(layrowStack1, 0, 0);
            layrow.Children.Add(layrowStack2, 1, 0);
            layrow.Children.Add(layrowStack3, 2, 0);

            // The inner grid for the top line goes into outer row 0, column 0.
            lay.Children.Add(layrow, 0, 0);
            // Without this span the inner grid would be confined to the first quarter of the
            // width. Setting it after the add works because ColumnSpan is an attached property
            // that the grid reads at layout time.
            Grid.SetColumnSpan(layrow, 4);


            // The second line repeats the top-line construction with entries 7, 6 and 5, again in
            // its own three-column grid.
            var layrow2 = new Grid();
            layrow2.RowDefinitions.Add(new RowDefinition { Height = 80 });
            layrow2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            layrow2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            layrow2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Entry 7 becomes the leftmost cell of the second line.
            var layrowStack4 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage4 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack4.Children.Add(layrowImage4);
            var layrowStack4sub = new Label
            {
                Text = awaylinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack4.Children.Add(layrowStack4sub);
            var layrowStack5 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage5 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack5.Children.Add(layrowImage5);
            var layrowStack5sub = new Label
            {
                Text = awaylinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack5.Children.Add(layrowStack5sub);
            var layrowStack6 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage6 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack6.Children.Add(layrowImage6);
            var layrowStack6sub = new Label
            {
                Text = awaylinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack6.Children.Add(layrowStack6sub);

            // Same column-then-row argument order as the top line: entry 7 goes left, 6 in the
            // middle, 5 on the right.
            layrow2.Children.Add(layrowStack4, 0, 0);
            layrow2.Children.Add(layrowStack5, 1, 0);
            layrow2.Children.Add(layrowStack6, 2, 0);

            // Placed in outer row 1. Like the top line, it has to span all four outer columns to
            // divide the width into thirds.
            lay.Children.Add(layrow2, 0, 1);

            // The span is set after the add, as it is for the top line. Removing it would squeeze
            // all three players into column 0.
            Grid.SetColumnSpan(layrow2, 4);

            // The cells built from here on go straight into the outer grid, because four players
            // match its four columns. Entries 4, 3, 2 and 1 are used, in that order.
            var layrowStack7 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage7 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack7.Children.Add(layrowImage7);
            var layrowStack7sub = new Label
            {
                Text = awaylinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack7.Children.Add(layrowStack7sub);


            // Entry 3 becomes the second cell from the left in row 2.
            var layrowStack8 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage8 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack8.Children.Add(layrowImage8);
            var layrowStack8sub = new Label
            {
                Text = awaylinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack8.Children.Add(layrowStack8sub);


            // Entry 2 becomes the third cell from the left in row 2.
            var layrowStack9 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage9 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack9.Children.Add(layrowImage9);
            var layrowStack9sub = new Label
            {
                Text = awaylinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            layrowStack9.Children.Add(layrowStack9sub);

            // Entry 1 becomes the rightmost cell of row 2.
            var layrowStack10 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage10 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack10.Children.Add(layrowImage10);
            var layrowStack10Sub = new Label
            {
                Text = awaylinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack10.Children.Add(layrowStack10Sub);


            // Entry 0 is built last and is the only entry placed in the bottom row.
            var layrowStack11 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var layrowImage11 = new FFImageLoading.Forms.CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CacheDuration = TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                WidthRequest = 50,
                HeightRequest = 50,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.players-cdn.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                         new FFImageLoading.Transformations.CircleTransformation()
                     }
            };
            layrowStack11.Children.Add(layrowImage11);
            var layrowStack11sub = new Label
            {
                Text = awaylinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            layrowStack11.Children.Add(layrowStack11sub);



            // Row 2 of the outer grid, columns 0 to 3 from left to right: entry 4 is leftmost and
            // entry 1 is rightmost.
            lay.Children.Add(layrowStack7, 0, 2);
            lay.Children.Add(layrowStack8, 1, 2);
            lay.Children.Add(layrowStack9, 2, 2);
            lay.Children.Add(layrowStack10, 3, 2);
            // Entry 0 is added to column 0 of the 65-unit row 3.
            lay.Children.Add(layrowStack11, 0, 3);
            // Spanning all four columns, together with the StackLayout's centered horizontal
            // option, puts entry 0 in the middle of the width rather than in the left quarter.
            Grid.SetColumnSpan(layrowStack11, 4);


            // The returned grid holds all eleven cells. A new tree of views is created on every
            // call, and nothing else in this method keeps a reference to it.
            return lay;
        }
    }
}
