/*
 * Builds a Xamarin.Forms grid that shows a lineup of eleven players in a 1-4-4-2 shape. The method
 * reads entries 0 to 10 of the list in order. For each one it makes a centred vertical stack
 * holding a round cached photo and a white name label, then places that stack in a fixed cell of a
 * four-row, four-column grid. No state is shared and nothing is attached to a page here. The new
 * grid is simply returned for the caller to place.
 */
using System;
using System.Collections.Generic;
using Firebase.Database.Query;
using System.Reactive.Subjects;
using FFImageLoading.Transformations;
using FFImageLoading;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Helpers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TalvaLor.Model.GameDetailsModel;
using Plugin.Toasts;
using TalvaLor.Model;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// The list must hold at least eleven entries, or the first missing index throws
        /// ArgumentOutOfRangeException before any grid is returned. Entries past index 10 are
        /// ignored. Position depends only on list order, never on anything inside an entry: index 0
        /// sits alone on the top row, 1–4 fill the second row, 5–8 the third, and 9–10 the bottom
        /// row.
        /// </summary>
        public Grid getTeam1_442(List<FootballTeamPlayers> homelinesup)
        {

            // There are four rows of a fixed 80 units, so the grid asks for 320 units of height
            // whatever the screen size. Each row has to fit a 50-unit photo plus one line of name
            // text.
            Grid lineup_all = new Grid();
            lineup_all.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            lineup_all.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            lineup_all.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            lineup_all.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });

            // Four equal star columns each take a quarter of the available width. The two-player
            // bottom row uses the middle two, and the top row spans all four.
            lineup_all.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lineup_all.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lineup_all.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            lineup_all.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Each player gets one of these stacks, which stays centred in its grid cell. The
            // photo is added before the label, so the photo sits above the name.
            StackLayout h11 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // The photo is requested at 50 by 50, cached for 30 days and downsampled to the view
            // size. A failed load is retried twice, 250 ms apart. The transparent image fills the
            // space while loading and after a failure. The source is the player-images path plus
            // Playerid plus ".png", so a Playerid of 123 loads ".../123.png". CircleTransformation
            // crops the picture to a circle.
            CachedImage h11_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            // The photo is added to the stack first, which puts it above the name label.
            h11.Children.Add(h11_img);
            // The label shows Playername centred under the photo. The same white, centred label
            // style is repeated for every player below.
            Label h11_lb = new Label { Text = homelinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h11.Children.Add(h11_lb);

            // Second player, list index 1. This stack ends up in the left column of the second
            // row.
            StackLayout h7 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h7_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h7.Children.Add(h7_img);
            Label h7_lb = new Label { Text = homelinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h7.Children.Add(h7_lb);

            // List index 2, placed in the second row, second column.
            StackLayout h5 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h5_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h5.Children.Add(h5_img);
            Label h5_lb = new Label { Text = homelinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h5.Children.Add(h5_lb);

            // List index 3, placed in the second row, third column.
            StackLayout h3 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h3_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h3.Children.Add(h3_img);


            Label h3_lb = new Label { Text = homelinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h3.Children.Add(h3_lb);

            // List index 4, placed in the right column of the second row. It is the last of the
            // four on that row.
            StackLayout h14 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h14_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h14.Children.Add(h14_img);
            Label h14_lb = new Label { Text = homelinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h14.Children.Add(h14_lb);

            // List index 5 opens the third row in the left column. Indices 5 to 8 fill that row
            // left to right.
            StackLayout h4 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h4_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h4.Children.Add(h4_img);


            Label h4_lb = new Label { Text = homelinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h4.Children.Add(h4_lb);

            // List index 6, placed in the third row, second column.
            StackLayout h6 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h6_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h6.Children.Add(h6_img);


            Label h6_lb = new Label { Text = homelinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h6.Children.Add(h6_lb);

            // List index 7, placed in the third row, third column.
            StackLayout h8 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h8_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h8.Children.Add(h8_img);


            Label h8_lb = new Label { Text = homelinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h8.Children.Add(h8_lb);

            // List index 8, placed in the right column of the third row.
            StackLayout h10 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h10_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h10.Children.Add(h10_img);
            Label h10_lb = new Label { Text = homelinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h10.Children.Add(h10_lb);

            // List index 9, one of the two players on the bottom row, placed in the second column.
            StackLayout h9 = new StackLayout { HorizontalOptions = LayoutOptions.Center };

            CachedImage h9_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h9.Children.Add(h9_img);
            Label h9_lb = new Label { Text = homelinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h9.Children.Add(h9_lb);

            // List index 10 is the last entry read from the list. It is placed beside index 9 in
            // the third column of the bottom row.
            StackLayout h13 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            CachedImage h13_img = new CachedImage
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
                Source = "http://www.teamphotos.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            h13.Children.Add(h13_img);
            Label h13_lb = new Label { Text = homelinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            h13.Children.Add(h13_lb);

            // Grid.Children.Add takes the column first and then the row. So (0, 0) is column 0 of
            // the top row, and every call below follows the same column-then-row order.
            lineup_all.Children.Add(h11, 0, 0);
            // Spanning all four columns, together with the stack's Center option, puts the index 0
            // player in the horizontal middle of the grid. Without the span they would sit in the
            // left quarter.
            Grid.SetColumnSpan(h11, 4);

            // These four calls fill the second row with indices 1, 2, 3 and 4, from column 0 to
            // column 3.
            lineup_all.Children.Add(h7, 0, 1);
            lineup_all.Children.Add(h5, 1, 1);
            lineup_all.Children.Add(h3, 2, 1);
            lineup_all.Children.Add(h14, 3, 1);

            // These four calls fill the third row with indices 5, 6, 7 and 8, from column 0 to
            // column 3.
            lineup_all.Children.Add(h4, 0, 2);
            lineup_all.Children.Add(h6, 1, 2);
            lineup_all.Children.Add(h8, 2, 2);
            lineup_all.Children.Add(h10, 3, 2);

            // Only columns 1 and 2 are used here and columns 0 and 3 stay empty, so the two bottom
            // players sit together in the middle half of the width.
            lineup_all.Children.Add(h9, 1, 3);
            lineup_all.Children.Add(h13, 2, 3);

            // The grid is returned without a parent. It takes its width from whatever layout the
            // caller adds it to, and its height is already fixed by the four 80-unit rows.
            return lineup_all;

        }
    }
}
