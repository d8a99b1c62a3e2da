/*
 * Builds the home side's line-up as a Xamarin.Forms grid, with each player shown as a circular
 * cached photo above a white name. An outer grid of four 80-unit rows and four star columns holds
 * the single top player and the bottom pair directly. The five-player and three-player rows each
 * live in a nested grid with its own column count, spread across the full outer width. Photos load
 * through FFImageLoading from an address built from each Playerid. The method keeps no state, and
 * list positions alone decide rows and columns.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using TalvaLor.Services;

using TalvaLor.Model.GameDetailsModel;

using TalvaLor.Model;

using FFImageLoading.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {


        /// <summary>
        /// Lays out eleven players as rows of 1, 5, 3 and 2 from top to bottom, reading homelinesup
        /// in that order: index 0 is the top row, 1–5 the second, 6–8 the third, 9–10 the bottom.
        /// The list must hold at least eleven entries, because indexes 0 to 10 are read directly; a
        /// shorter list throws ArgumentOutOfRangeException and a null list throws
        /// NullReferenceException. Entries past index 10 are ignored.
        /// </summary>
        public Grid getTeam1_532(List<FootballTeamPlayers> homelinesup)
        {
            // The outer grid has four fixed 80-unit rows and four equal star columns, so the whole
            // line-up is 320 units tall. Every row's content must fit in 80 units: a 50-unit photo
            // plus one line of name text.
            Grid squadgrid = new Grid();

            // Rows are indexed in the order they are added: row 0 takes homelinesup[0], row 1 the
            // five-player grid, row 2 the three-player grid and row 3 the bottom pair.
            squadgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });
            squadgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });
            squadgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });
            squadgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });
                                                     


            // Only rows 0 and 3 place players in these four columns directly; the nested rows span
            // all of them and divide the width themselves.
            squadgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            squadgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            squadgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            squadgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });



            // Each position in this row takes one fifth of the width. Columns 0–4 map to list
            // indexes 1–5 in order.
            Grid tblayout1 = new Grid();
            // The nested row is 80 units tall like outer row 1, which it fills; changing one
            // height without the other puts the two out of step.
            tblayout1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });


            // Five star columns give each player a fifth of the width; on a 400-unit-wide grid,
            // each cell is 80 units wide, against 100 for the outer quarters.
            tblayout1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            // column1 holds homelinesup[0] and is placed directly in the outer grid, not in a
            // nested one.
            StackLayout column1 = new StackLayout();
            // Centering the stack inside its cell keeps the photo and the name aligned on the same
            // vertical axis as the other players in the row.
            column1.HorizontalOptions = LayoutOptions.Center;
            // Each photo is cached for 30 days and decoded at its 50 by 50 view size. A failed
            // load is retried twice, 250 milliseconds apart. transparent.png shows while loading
            // or on error, and the result is cropped to a circle. All eleven photos here repeat
            // these settings, so a change must be made in every block.
            CachedImage homephoto1 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };



            // The name comes from the same list entry as the photo's Playerid, which keeps each
            // picture paired with its name; a null Playername leaves the label empty.
            Label hometeam1 = new Label
            {
                Text = homelinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            // The photo is added before the name, so the name always appears below the picture.
            column1.Children.Add(homephoto1);

            // The stack now holds exactly two children, the photo and then the label, which is the
            // shape of every player cell in this method.
            column1.Children.Add(hometeam1);



            // column2 holds homelinesup[1] and goes to column 0 of the five-column nested grid,
            // the leftmost cell of that row.
            StackLayout column2 = new StackLayout();
            column2.HorizontalOptions = LayoutOptions.Center;
            // This address prefix differs from the one getTeam2_442 uses, so moving the photos to
            // another host means editing both partial files.
            CachedImage homephoto2 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };


            Label hometeam2 = new Label
            {
                Text = homelinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column2.Children.Add(homephoto2);

            column2.Children.Add(hometeam2);






            // column3 holds homelinesup[2] and goes to nested column 1.
            StackLayout column3 = new StackLayout();
            column3.HorizontalOptions = LayoutOptions.Center;
            // The address is the prefix, then Playerid, then .png; a null Playerid adds nothing,
            // so that request names no player, while the label still shows the name.
            CachedImage homephoto3 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };



            Label hometeam3 = new Label
            {
                Text = homelinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column3.Children.Add(homephoto3);

            column3.Children.Add(hometeam3);








            // column4 holds homelinesup[3] in nested column 2, the centre of five, which lines it
            // up under the full-width top player.
            StackLayout column4 = new StackLayout();
            column4.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto4 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };


            Label hometeam4 = new Label
            {
                Text = homelinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column4.Children.Add(homephoto4);

            column4.Children.Add(hometeam4);






            // column5 holds homelinesup[4] and goes to nested column 3.
            StackLayout column5 = new StackLayout();
            column5.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto5 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };


            Label hometeam5 = new Label
            {
                Text = homelinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column5.Children.Add(homephoto5);

            column5.Children.Add(hometeam5);






            // column6 holds homelinesup[5] in nested column 4, the rightmost cell of the
            // five-player row.
            StackLayout column6 = new StackLayout();
            column6.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto6 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };


            Label hometeam6 = new Label
            {
                Text = homelinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column6.Children.Add(homephoto6);

            column6.Children.Add(hometeam6);




            // Each stack is placed in row 0 of the nested grid, which has only that single row.
            tblayout1.Children.Add(column2, 0, 0);
            tblayout1.Children.Add(column3, 1, 0);
            tblayout1.Children.Add(column4, 2, 0);
            tblayout1.Children.Add(column5, 3, 0);
            tblayout1.Children.Add(column6, 4, 0);
            // The five-player row has more players than the outer grid has columns, so it gets its
            // own five-column grid in outer row 1. That grid spans all four outer columns so its
            // five star columns share the full width.
            squadgrid.Children.Add(tblayout1, 0, 1);
            Grid.SetColumnSpan(tblayout1, 4);




            // The three-player row uses its own three equal columns so the players spread evenly
            // rather than fitting into the outer four. Columns 0–2 map to list indexes 6–8.
            Grid tblayout2 = new Grid();
            // This height again matches the 80-unit outer row that the nested grid fills.
            tblayout2.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });

              


            // Three star columns make each cell a third of the width; on a 400-unit-wide grid,
            // that is about 133 units per player.
            tblayout2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tblayout2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            // column7 holds homelinesup[6] and goes to column 0 of the three-column nested grid.
            StackLayout column7 = new StackLayout();
            column7.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto7 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };



            Label hometeam7 = new Label
            {
                Text = homelinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column7.Children.Add(homephoto7);

            column7.Children.Add(hometeam7);



            // column8 holds homelinesup[7] in the centre of the three, lined up with the top
            // player and the middle of the five-player row.
            StackLayout column8 = new StackLayout();
            column8.HorizontalOptions = LayoutOptions.Center;

            CachedImage homephoto8 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };

            // Neither the stacks nor the grids set a background, so the white text relies on
            // whatever the returned grid is placed over.
            Label hometeam8 = new Label
            {
                Text = homelinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column8.Children.Add(homephoto8);

            column8.Children.Add(hometeam8);







            // column9 holds homelinesup[8] in nested column 2, the rightmost cell of its row.
            StackLayout column9 = new StackLayout();
            column9.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto9 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };

            // HorizontalTextAlignment centres each line of a wrapped name, and HorizontalOptions
            // centres the label itself within the stack.
            Label hometeam9 = new Label
            {
                Text = homelinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column9.Children.Add(homephoto9);

            column9.Children.Add(hometeam9);



            tblayout2.Children.Add(column7, 0, 0);
            tblayout2.Children.Add(column8, 1, 0);
            tblayout2.Children.Add(column9, 2, 0);
            // This row spans all four outer columns, like the five-player row, so its thirds are
            // measured against the full width.
            squadgrid.Children.Add(tblayout2, 0, 2);
            Grid.SetColumnSpan(tblayout2, 4);





            // column10 holds homelinesup[9] and goes straight into outer row 3, column 1.
            StackLayout column10 = new StackLayout();
            column10.HorizontalOptions = LayoutOptions.Center;
            CachedImage homephoto10 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };

            Label hometeam10 = new Label
            {
                Text = homelinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column10.Children.Add(homephoto10);

            column10.Children.Add(hometeam10);






            // column11 holds homelinesup[10], the last entry read, and is placed at outer row 3,
            // column 2.
            StackLayout column11 = new StackLayout();
            column11.HorizontalOptions = LayoutOptions.Center;


            CachedImage homephoto11 = new CachedImage()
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
                Source = "http://media.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = {
                    new FFImageLoading.Transformations.CircleTransformation()
                },
            };

   
            Label hometeam11 = new Label
            {
                Text = homelinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            column11.Children.Add(homephoto11);

            column11.Children.Add(hometeam11);




            // The top player is added after the nested grids, but its cell, not the order of
            // insertion, decides where it appears, because no two children share a cell.
            squadgrid.Children.Add(column1, 0, 0);
            // Spanning all four columns centres the single top player across the pitch. Because
            // the span is set after the child is added, the cell is (0, 0) with span 4.
            Grid.SetColumnSpan(column1, 4);


            // The bottom pair sits in outer columns 1 and 2, the middle two of four equal columns,
            // so the two players are centred under the rows above without a nested grid.
            squadgrid.Children.Add(column10, 1, 3);
            // Outer columns 0 and 3 of row 3 stay empty; on a 400-unit-wide grid, the pair's cells
            // cover 100 to 300, centred like the rows above.
            squadgrid.Children.Add(column11, 2, 3);

            // The caller receives a new grid on every call. Nothing is cached or shared between
            // calls, so each call downloads or reuses cached photos independently.
            return squadgrid;

        }


    }
}
