/*
 * Builds a Xamarin.Forms view of one side's line-up as rows of circular player photos, each with a
 * white name below, laid out 1-4-3-2-1 from top to bottom by list position. A single method reads
 * the first eleven entries of the given player list by fixed index. It turns each entry into a
 * StackLayout holding a CachedImage and a Label, then places those into nested grids that each
 * fill one 64-unit row of an outer grid. The shown code keeps no state on the class: every call
 * builds and returns a new Grid for the caller to put on a page.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using TalvaLor.Model.GameDetailsModel;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Expects homelinesup to hold at least eleven players in display order: index 0 goes to
        /// the top row, 1 to 4 to the second, 5 to 7 to the third, 8 and 9 to the fourth and 10 to
        /// the last. A list shorter than eleven throws ArgumentOutOfRangeException at the first
        /// missing index, a null list or null entry throws NullReferenceException, and entries
        /// after index 10 are ignored. Playerid builds the photo URL and Playername is the caption.
        /// </summary>
        public Grid getTeam1_4321(List<FootballTeamPlayers> homelinesup)
        {
            // Outer grid with five fixed 64-unit rows, 320 units in total, and four equal star
            // columns. Each row is filled by one child spanning all four columns, so the columns
            // serve only as the span target.
            Grid imageTeam1 = new Grid();
            imageTeam1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            imageTeam1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            imageTeam1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            imageTeam1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Despite its name this grid holds the second row, the four players at indices 1 to 4.
            // The goalkeeper at index 0 is placed directly in the outer grid's first row instead.
            Grid ImageGk1 = new Grid();
            ImageGk1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            // Four equal star columns give each of the four players in this row a quarter of the
            // width, ordered left to right as indices 1, 2, 3, 4.
            ImageGk1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ImageGk1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ImageGk1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ImageGk1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            //IMG GK
            StackLayout team1_gk = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Every player cell repeats this setup: a 40x40 photo decoded at view size, cached for
            // 30 days, retried twice with 250 ms between attempts and cropped to a circle. It
            // shows transparent.png while loading and after a failed load, so a missing photo
            // leaves blank space. The URL is the fixed base path, then the player's Playerid, then
            // .png; a Playerid of 123 gives .../player-images/123.png.
            CachedImage imgClub1_gk = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            // The image is added before the label, so the StackLayout's default vertical
            // orientation puts the name under the photo.
            team1_gk.Children.Add(imgClub1_gk);

            // The caption comes straight from Playername. Centered layout options plus centered
            // text alignment keep the name centered under the 40-unit photo whether it is narrower
            // or wider than the image.
            Label labelteam1_gk = new Label { Text = homelinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_gk.Children.Add(labelteam1_gk);

            //IMG BACK RIGHT
            StackLayout team1_Back_RIGHT = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 1, the leftmost cell of the second row, built the same way as the goalkeeper
            // cell.
            CachedImage imgClub1_Back_RIGHT = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_Back_RIGHT.Children.Add(imgClub1_Back_RIGHT);
            // The label for index 1 is added after its image, keeping the same photo-over-name
            // order as every other cell.
            Label labelteam1__Back_RIGHT = new Label { Text = homelinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_Back_RIGHT.Children.Add(labelteam1__Back_RIGHT);

            //IMG BACK LEFT
            StackLayout team1_Back_LEFT = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 2, the second cell of the second row.
            CachedImage imgClub1_Back_LEFT = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_Back_LEFT.Children.Add(imgClub1_Back_LEFT);
            Label labelteam1__Back_LEFT = new Label { Text = homelinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_Back_LEFT.Children.Add(labelteam1__Back_LEFT);

            //IMG BACK LEFT2
            StackLayout team1_Back_LEFT2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 3, the third cell of the second row.
            CachedImage imgClub1_Back_LEFT2 = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_Back_LEFT2.Children.Add(imgClub1_Back_LEFT2);
            Label labelteam1__Back_LEFT2 = new Label { Text = homelinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_Back_LEFT2.Children.Add(labelteam1__Back_LEFT2);

            //IMG BACK RIGHT2
            StackLayout team1_Back_RIGHT2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 4, the fourth and rightmost cell of the second row, which completes the
            // four-player line.
            CachedImage imgClub1_Back_RIGHT2 = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_Back_RIGHT2.Children.Add(imgClub1_Back_RIGHT2);
            Label labelteam1__Back_RIGHT2 = new Label { Text = homelinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_Back_RIGHT2.Children.Add(labelteam1__Back_RIGHT2);

            //addImegeFirstLine
            ImageGk1.Children.Add(team1_Back_RIGHT, 0, 0);
            // Children.Add(view, left, top) takes the column first and the row second, so these
            // calls put indices 2, 3 and 4 in columns 1, 2 and 3 of the single row.
            ImageGk1.Children.Add(team1_Back_LEFT, 1, 0);
            ImageGk1.Children.Add(team1_Back_LEFT2, 2, 0);
            ImageGk1.Children.Add(team1_Back_RIGHT2, 3, 0);

            // The four-player grid goes into row 1 of the outer grid, directly under the
            // goalkeeper's row 0.
            imageTeam1.Children.Add(ImageGk1, 0, 1);
            // Without this span the nested grid would occupy only outer column 0, squeezing all
            // four players into a quarter of the width.
            Grid.SetColumnSpan(ImageGk1, 4);

            // Third-row container with three equal star columns, for the players at indices 5, 6
            // and 7.
            Grid ImageHalfBack1 = new Grid();
            ImageHalfBack1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            ImageHalfBack1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ImageHalfBack1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ImageHalfBack1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            //IMG MID LEFT
            StackLayout team1_MID_Left = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 5, the leftmost of the three cells in the third row.
            CachedImage imgClub1_MID_Left = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_MID_Left.Children.Add(imgClub1_MID_Left);
            Label labelteam1__MID_Left = new Label { Text = homelinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_MID_Left.Children.Add(labelteam1__MID_Left);

            //IMG MITD MIDDLE
            StackLayout team1_MID_MIDDLE = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 6, the middle cell of the third row.
            CachedImage imgClub1_MID_MIDDLE = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_MID_MIDDLE.Children.Add(imgClub1_MID_MIDDLE);
            Label labelteam1__MID_MIDDLE = new Label { Text = homelinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_MID_MIDDLE.Children.Add(labelteam1__MID_MIDDLE);
            //IMG MID RIGHT
            StackLayout team1_MID_RIGHT = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 7, the rightmost cell of the third row.
            CachedImage imgClub1_MID_RIGHT = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_MID_RIGHT.Children.Add(imgClub1_MID_RIGHT);
            Label labelteam1__MID_RIGHT = new Label { Text = homelinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_MID_RIGHT.Children.Add(labelteam1__MID_RIGHT);
            //IMG MID RIGHT2
            StackLayout team1_MID_RIGHT2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 8 is built next to the third-row players, but it is added to the fourth row's
            // grid in its left column, not to ImageHalfBack1.
            CachedImage imgClub1_MID_RIGHT2 = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_MID_RIGHT2.Children.Add(imgClub1_MID_RIGHT2);
            Label labelteam1__MID_RIGHT2 = new Label { Text = homelinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_MID_RIGHT2.Children.Add(labelteam1__MID_RIGHT2);

            //addImegeSecondLine
            ImageHalfBack1.Children.Add(team1_MID_Left, 0, 0);
            // Column arguments 0, 1 and 2 place indices 5, 6 and 7 left to right. ImageHalfBack1
            // has exactly three columns, so every column is filled.
            ImageHalfBack1.Children.Add(team1_MID_MIDDLE, 1, 0);
            ImageHalfBack1.Children.Add(team1_MID_RIGHT, 2, 0);
            // Goes into outer row 2 and, like the row above, spans all four outer columns, so its
            // three columns divide the full width.
            imageTeam1.Children.Add(ImageHalfBack1, 0, 2);
            Grid.SetColumnSpan(ImageHalfBack1, 4);

            // Fourth-row container with two equal star columns, for indices 8 and 9.
            Grid imageAttacker1 = new Grid();
            imageAttacker1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageAttacker1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            imageAttacker1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            //IMG ATTACKER RIGHT
            StackLayout team1_ATTACKER_RIGHT = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 9, the right column of the fourth row.
            CachedImage imgClub1_ATTACKER_RIGHT = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_ATTACKER_RIGHT.Children.Add(imgClub1_ATTACKER_RIGHT);
            Label labelteam1__ATTACKER_RIGHT = new Label { Text = homelinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_ATTACKER_RIGHT.Children.Add(labelteam1__ATTACKER_RIGHT);

            //addImegeThirdLine
            imageAttacker1.Children.Add(team1_MID_RIGHT2, 0, 0);
            // Index 8 goes in column 0 and index 9 in column 1, so each takes half the width.
            imageAttacker1.Children.Add(team1_ATTACKER_RIGHT, 1, 0);
            // The fourth-row grid is added to outer row 3 before index 10 is even built. The order
            // of these Add calls does not affect placement, because every child gets an explicit
            // row and column.
            imageTeam1.Children.Add(imageAttacker1, 0, 3);
            Grid.SetColumnSpan(imageAttacker1, 4);

            //IMG ATTACKER RIGHT2
            StackLayout team1_ATTACKER_RIGHT2 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 10, the only player in the bottom row.
            CachedImage imgClub1_ATTACKER_RIGHT2 = new CachedImage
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
                Source = "http://media.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = { new CircleTransformation() }
            };
            team1_ATTACKER_RIGHT2.Children.Add(imgClub1_ATTACKER_RIGHT2);
            Label labelteam1__ATTACKER_RIGHT2 = new Label { Text = homelinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White };
            team1_ATTACKER_RIGHT2.Children.Add(labelteam1__ATTACKER_RIGHT2);

            // Bottom-row container with a single star column, so the lone player at index 10 is
            // centered across the full width once the grid spans all outer columns.
            Grid imageTeam1_Subs = new Grid();
            imageTeam1_Subs.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            imageTeam1_Subs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            imageTeam1_Subs.Children.Add(team1_ATTACKER_RIGHT2, 0, 0);
            // Outer row 4 is the last of the five rows defined at the top, so every outer row now
            // has its child.
            imageTeam1.Children.Add(imageTeam1_Subs, 0, 4);
            Grid.SetColumnSpan(imageTeam1_Subs, 4);
            // The goalkeeper cell is built first but attached last. It still lands in row 0, the
            // top of the layout, because position comes from the row argument, not the call order.
            imageTeam1.Children.Add(team1_gk, 0, 0);
            // Spanning four columns lets the single top-row cell center across the full width,
            // since its StackLayout uses HorizontalOptions Center.
            Grid.SetColumnSpan(team1_gk, 4);

            // Each call creates new views, so building the line-up again creates new views rather
            // than reusing earlier ones.
            return imageTeam1;
        }
    }
}
