/*
 * Builds a Xamarin.Forms layout that places eleven lineup entries on a five-row grid. Each entry
 * appears as a round cached photo above a white name label. The single method reads the list by
 * fixed index. Entry 0 fills the top row alone, entries 1 to 4 and 5 to 8 fill the next two rows
 * four abreast, and entries 9 and 10 each get a centered row of their own. Every row is a nested
 * Grid stretched across all four outer columns, and nothing is kept on the class between calls.
 */
using System;
using System.Collections.Generic;

using TalvaLor.Model.GameDetailsModel;

using Xamarin.Forms;


namespace TalvaLor.Services
{   
        public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Expects at least eleven entries, because indexes 0 through 10 are read directly. With
        /// only nine entries, reading index 9 throws ArgumentOutOfRangeException and no grid is
        /// returned. A null list throws on the first index. Entries after index 10 are ignored, so
        /// list order alone decides where each player is drawn.
        /// </summary>
        public Grid getTeam1_4411(List<FootballTeamPlayers> homelinesup)
        {
            // The outer grid has five fixed 64-unit rows, 320 units tall in total. Each row holds
            // exactly one child: a StackLayout for row 0 and nested grids for rows 1 to 4.
            var gridlines = new Grid();
            gridlines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            gridlines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            gridlines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            gridlines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            gridlines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            // Four equal star columns split the width evenly: at 360 units wide, each column is
            // 90. Every child spans all four, so these columns mainly act as the span target.
            gridlines.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridlines.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridlines.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridlines.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            /*start first line*/
            Grid g1 = new Grid();
            // The inner row uses the same 64-unit height as the outer row it sits in, so the photo
            // and label get the same vertical room in every line.
            g1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            // Four star columns give each of entries 1 to 4 a quarter of the row width.
            g1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // This cell is built here but never goes into g1. It is attached to row 0 of the outer
            // grid at the end of the method.
            StackLayout stda7 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Every photo in this method uses the same settings; only the list index changes from
            // one block to the next. A 40-unit image plus a label must fit inside the 64-unit row.
            var imagesquad1 = new FFImageLoading.Forms.CachedImage();
            imagesquad1.HorizontalOptions = LayoutOptions.Center;
            imagesquad1.VerticalOptions = LayoutOptions.Center;
            imagesquad1.WidthRequest = 40;
            imagesquad1.HeightRequest = 40;
            // Downloaded photos stay in the image cache for 30 days, so repeat views of the same
            // player skip the network.
            imagesquad1.CacheDuration = TimeSpan.FromDays(30);
            // Downsampling decodes each photo at its 40-unit display size instead of full
            // resolution, which keeps memory small with eleven images on screen.
            imagesquad1.DownsampleToViewSize = true;
            // A failed load is retried twice, with a 250 millisecond pause between attempts,
            // before the error placeholder is shown.
            imagesquad1.RetryCount = 2;
            imagesquad1.RetryDelay = 250;
            imagesquad1.BitmapOptimizations = false;
            // The same transparent image serves as both the loading and the error placeholder, so
            // a missing photo leaves blank space rather than a broken-image icon.
            imagesquad1.LoadingPlaceholder = "transparent.png";
            imagesquad1.ErrorPlaceholder = "transparent.png";
            // The URL is formed by appending Playerid and ".png" to a fixed base path; a Playerid
            // of 1234 gives the path ending in player-images/1234.png.
            imagesquad1.Source = "http://www.matchcentre.example/player-images/" + homelinesup[0].Playerid + ".png";
            // The circle crop is applied to the loaded bitmap, so a square photo is shown as a
            // round badge.
            imagesquad1.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda7.Children.Add(imagesquad1);

            // Centering both the view and its text keeps a wrapped two-line name aligned under the
            // photo.
            Label lbl_player_shortLine1 = new Label
            {
                Text = homelinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda7.Children.Add(lbl_player_shortLine1);
            // Entry 1 starts the four-wide line: first column of g1.
            StackLayout stda8 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Same photo recipe as above, reading index 1.
            var imagesquad2 = new FFImageLoading.Forms.CachedImage();
            imagesquad2.HorizontalOptions = LayoutOptions.Center;
            imagesquad2.VerticalOptions = LayoutOptions.Center;
            imagesquad2.WidthRequest = 40;
            imagesquad2.HeightRequest = 40;
            imagesquad2.CacheDuration = TimeSpan.FromDays(30);
            imagesquad2.DownsampleToViewSize = true;
            imagesquad2.RetryCount = 2;
            imagesquad2.RetryDelay = 250;
            imagesquad2.BitmapOptimizations = false;
            imagesquad2.LoadingPlaceholder = "transparent.png";
            imagesquad2.ErrorPlaceholder = "transparent.png";
            imagesquad2.Source = "http://www.matchcentre.example/player-images/" + homelinesup[1].Playerid + ".png";
            imagesquad2.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda8.Children.Add(imagesquad2);
         
            Label lbl_player_shortLine2 = new Label
            {
                Text = homelinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda8.Children.Add(lbl_player_shortLine2);
            // Entry 2, second column of g1.
            StackLayout stda9 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad3 = new FFImageLoading.Forms.CachedImage();
            imagesquad3.HorizontalOptions = LayoutOptions.Center;
            imagesquad3.VerticalOptions = LayoutOptions.Center;
            imagesquad3.WidthRequest = 40;
            imagesquad3.HeightRequest = 40;
            imagesquad3.CacheDuration = TimeSpan.FromDays(30);
            imagesquad3.DownsampleToViewSize = true;
            imagesquad3.RetryCount = 2;
            imagesquad3.RetryDelay = 250;
            imagesquad3.BitmapOptimizations = false;
            imagesquad3.LoadingPlaceholder = "transparent.png";
            imagesquad3.ErrorPlaceholder = "transparent.png";
            imagesquad3.Source = "http://www.matchcentre.example/player-images/" + homelinesup[2].Playerid + ".png";
            imagesquad3.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda9.Children.Add(imagesquad3);

            Label lbl_player_shortLine3 = new Label
            {
                Text = homelinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda9.Children.Add(lbl_player_shortLine3);
            // Entry 3, third column of g1.
            StackLayout stda10 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad4 = new FFImageLoading.Forms.CachedImage();
            imagesquad4.HorizontalOptions = LayoutOptions.Center;
            imagesquad4.VerticalOptions = LayoutOptions.Center;
            imagesquad4.WidthRequest = 40;
            imagesquad4.HeightRequest = 40;
            imagesquad4.CacheDuration = TimeSpan.FromDays(30);
            imagesquad4.DownsampleToViewSize = true;
            imagesquad4.RetryCount = 2;
            imagesquad4.RetryDelay = 250;
            imagesquad4.BitmapOptimizations = false;
            imagesquad4.LoadingPlaceholder = "transparent.png";
            imagesquad4.ErrorPlaceholder = "transparent.png";
            imagesquad4.Source = "http://www.matchcentre.example/player-images/" + homelinesup[3].Playerid + ".png";
            imagesquad4.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda10.Children.Add(imagesquad4);
           
            Label lbl_player_shortLine4 = new Label
            {
                Text = homelinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda10.Children.Add(lbl_player_shortLine4);
            // Entry 4, fourth column of g1.
            StackLayout stda11 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad5 = new FFImageLoading.Forms.CachedImage();
            imagesquad5.HorizontalOptions = LayoutOptions.Center;
            imagesquad5.VerticalOptions = LayoutOptions.Center;
            imagesquad5.WidthRequest = 40;
            imagesquad5.HeightRequest = 40;
            imagesquad5.CacheDuration = TimeSpan.FromDays(30);
            imagesquad5.DownsampleToViewSize = true;
            imagesquad5.RetryCount = 2;
            imagesquad5.RetryDelay = 250;
            imagesquad5.BitmapOptimizations = false;
            imagesquad5.LoadingPlaceholder = "transparent.png";
            imagesquad5.ErrorPlaceholder = "transparent.png";
            imagesquad5.Source = "http://www.matchcentre.example/player-images/" + homelinesup[4].Playerid + ".png";
            imagesquad5.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda11.Children.Add(imagesquad5);

            Label lbl_player_shortLine5 = new Label
            {
                Text = homelinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda11.Children.Add(lbl_player_shortLine5);

            // Grid.Children.Add takes the view, then the column, then the row. Entries 1 to 4
            // therefore fill columns 0 to 3 of g1's only row, left to right.
            g1.Children.Add(stda8, 0, 0);
            g1.Children.Add(stda9, 1, 0);
            g1.Children.Add(stda10, 2, 0);
            g1.Children.Add(stda11, 3, 0);
            // g1 goes into outer row 1, column 0. The span set next stretches it across all four
            // columns; without the span, the whole line would be squeezed into a quarter of the
            // width.
            gridlines.Children.Add(g1, 0, 1);
            Grid.SetColumnSpan(g1, 4);

            /*start line 2*/
            StackLayout stda12 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            // Entry 5 opens the second four-wide line, which is laid out exactly like the first.
            var imagesquad6 = new FFImageLoading.Forms.CachedImage();
            imagesquad6.HorizontalOptions = LayoutOptions.Center;
            imagesquad6.VerticalOptions = LayoutOptions.Center;
            imagesquad6.WidthRequest = 40;
            imagesquad6.HeightRequest = 40;
            imagesquad6.CacheDuration = TimeSpan.FromDays(30);
            imagesquad6.DownsampleToViewSize = true;
            imagesquad6.RetryCount = 2;
            imagesquad6.RetryDelay = 250;
            imagesquad6.BitmapOptimizations = false;
            imagesquad6.LoadingPlaceholder = "transparent.png";
            imagesquad6.ErrorPlaceholder = "transparent.png";
            imagesquad6.Source = "http://www.matchcentre.example/player-images/" + homelinesup[5].Playerid + ".png";
            imagesquad6.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda12.Children.Add(imagesquad6);

            Label lbl_player_shortLine6 = new Label
            {
                Text = homelinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda12.Children.Add(lbl_player_shortLine6);
            // Entry 6, second column of g2.
            StackLayout stda13 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad7 = new FFImageLoading.Forms.CachedImage();
            imagesquad7.HorizontalOptions = LayoutOptions.Center;
            imagesquad7.VerticalOptions = LayoutOptions.Center;
            imagesquad7.WidthRequest = 40;
            imagesquad7.HeightRequest = 40;
            imagesquad7.CacheDuration = TimeSpan.FromDays(30);
            imagesquad7.DownsampleToViewSize = true;
            imagesquad7.RetryCount = 2;
            imagesquad7.RetryDelay = 250;
            imagesquad7.BitmapOptimizations = false;
            imagesquad7.LoadingPlaceholder = "transparent.png";
            imagesquad7.ErrorPlaceholder = "transparent.png";
            imagesquad7.Source = "http://www.matchcentre.example/player-images/" + homelinesup[6].Playerid + ".png";
            imagesquad7.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda13.Children.Add(imagesquad7);

            Label lbl_player_shortLine7 = new Label
            {
                Text = homelinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda13.Children.Add(lbl_player_shortLine7);
            // Entry 7, third column of g2.
            StackLayout stda14 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad8 = new FFImageLoading.Forms.CachedImage();
            imagesquad8.HorizontalOptions = LayoutOptions.Center;
            imagesquad8.VerticalOptions = LayoutOptions.Center;
            imagesquad8.WidthRequest = 40;
            imagesquad8.HeightRequest = 40;
            imagesquad8.CacheDuration = TimeSpan.FromDays(30);
            imagesquad8.DownsampleToViewSize = true;
            imagesquad8.RetryCount = 2;
            imagesquad8.RetryDelay = 250;
            imagesquad8.BitmapOptimizations = false;
            imagesquad8.LoadingPlaceholder = "transparent.png";
            imagesquad8.ErrorPlaceholder = "transparent.png";
            imagesquad8.Source = "http://www.matchcentre.example/player-images/" + homelinesup[7].Playerid + ".png";
            imagesquad8.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda14.Children.Add(imagesquad8);

            Label lbl_player_shortLine8 = new Label
            {
                Text = homelinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda14.Children.Add(lbl_player_shortLine8);
            // Entry 8, fourth column of g2.
            StackLayout stda15 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad9 = new FFImageLoading.Forms.CachedImage();
            imagesquad9.HorizontalOptions = LayoutOptions.Center;
            imagesquad9.VerticalOptions = LayoutOptions.Center;
            imagesquad9.WidthRequest = 40;
            imagesquad9.HeightRequest = 40;
            imagesquad9.CacheDuration = TimeSpan.FromDays(30);
            imagesquad9.DownsampleToViewSize = true;
            imagesquad9.RetryCount = 2;
            imagesquad9.RetryDelay = 250;
            imagesquad9.BitmapOptimizations = false;
            imagesquad9.LoadingPlaceholder = "transparent.png";
            imagesquad9.ErrorPlaceholder = "transparent.png";
            imagesquad9.Source = "http://www.matchcentre.example/player-images/" + homelinesup[8].Playerid + ".png";
            imagesquad9.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda15.Children.Add(imagesquad9);

            Label lbl_player_shortLine9 = new Label
            {
                Text = homelinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda15.Children.Add(lbl_player_shortLine9);

            // Unlike g1, this grid is created after its cells. The order does not matter, because
            // the cells are only placed once the grid exists.
            var g2 = new Grid();
            g2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Column then row again: entries 5 to 8 go left to right across g2.
            g2.Children.Add(stda12, 0, 0);
            g2.Children.Add(stda13, 1, 0);
            g2.Children.Add(stda14, 2, 0);
            g2.Children.Add(stda15, 3, 0);


            // Row 2 of the outer grid; spanning four columns gives g2 the full width, as with g1.
            gridlines.Children.Add(g2, 0, 2);
            Grid.SetColumnSpan(g2, 4);

            // A single star column covers the whole row, so entry 9 sits centered across the full
            // width instead of in one quarter.
            var g3 = new Grid();
            g3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            g3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Entry 9 is the only cell in g3.
            StackLayout stda16 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad10 = new FFImageLoading.Forms.CachedImage();
            imagesquad10.HorizontalOptions = LayoutOptions.Center;
            imagesquad10.VerticalOptions = LayoutOptions.Center;
            imagesquad10.WidthRequest = 40;
            imagesquad10.HeightRequest = 40;
            imagesquad10.CacheDuration = TimeSpan.FromDays(30);
            imagesquad10.DownsampleToViewSize = true;
            imagesquad10.RetryCount = 2;
            imagesquad10.RetryDelay = 250;
            imagesquad10.BitmapOptimizations = false;
            imagesquad10.LoadingPlaceholder = "transparent.png";
            imagesquad10.ErrorPlaceholder = "transparent.png";
            // Index 9 is the tenth list entry; a list of nine or fewer entries fails at this read.
            imagesquad10.Source = "http://www.matchcentre.example/player-images/" + homelinesup[9].Playerid + ".png";
            imagesquad10.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda16.Children.Add(imagesquad10);

            Label lbl_player_shortLine10 = new Label
            {
                Text = homelinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda16.Children.Add(lbl_player_shortLine10);
            g3.Children.Add(stda16, 0, 0);

            // Row 3 of the outer grid, stretched across all four columns so the single cell
            // centers on the full width.
            gridlines.Children.Add(g3, 0, 3);
            Grid.SetColumnSpan(g3, 4);
            // g4 repeats g3's one-column layout for entry 10, the last index read.
            var g4 = new Grid();
            g4.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
            g4.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            StackLayout stda17 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            var imagesquad11 = new FFImageLoading.Forms.CachedImage();
            imagesquad11.HorizontalOptions = LayoutOptions.Center;
            imagesquad11.VerticalOptions = LayoutOptions.Center;
            imagesquad11.WidthRequest = 40;
            imagesquad11.HeightRequest = 40;
            imagesquad11.CacheDuration = TimeSpan.FromDays(30);
            imagesquad11.DownsampleToViewSize = true;
            imagesquad11.RetryCount = 2;
            imagesquad11.RetryDelay = 250;
            imagesquad11.BitmapOptimizations = false;
            imagesquad11.LoadingPlaceholder = "transparent.png";
            imagesquad11.ErrorPlaceholder = "transparent.png";
            // Index 10 is the highest index read, which is why at least eleven entries are needed.
            imagesquad11.Source = "http://www.matchcentre.example/player-images/" + homelinesup[10].Playerid + ".png";
            imagesquad11.Transformations.Add(new FFImageLoading.Transformations.CircleTransformation());
            stda17.Children.Add(imagesquad11);

            Label lbl_player_shortLine11 = new Label
            {
                Text = homelinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stda17.Children.Add(lbl_player_shortLine11);
            g4.Children.Add(stda17, 0, 0);
            // Row 4 is the last outer row, so the five rows are now filled with one, four, four,
            // one and one players.
            gridlines.Children.Add(g4, 0, 4);
            Grid.SetColumnSpan(g4, 4);

            // Entry 0's cell is attached last, but its row argument puts it in the top row
            // whatever the insertion order. The span lets its centered layout center across the
            // full width.
            gridlines.Children.Add(stda7, 0, 0);
            Grid.SetColumnSpan(stda7, 4);

            // Each call builds a fresh view tree. Because a Xamarin.Forms view can have only one
            // parent, the returned grid should be added to a single container.
            return gridlines;

        }
     
    }
}
