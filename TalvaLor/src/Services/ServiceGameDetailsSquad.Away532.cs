/*
 * Builds a Xamarin.Forms grid that shows eleven entries of an away-team lineup as four stacked
 * rows of circular photos with white name labels beneath them. The rows hold two, three, five and
 * one entry from top to bottom. List indices fall as the eye moves down and to the right: 10 and 9
 * sit at the top, 0 sits alone at the bottom. The method keeps no state, and each call returns a
 * new grid. The caller has to place that grid on a background dark enough for white text to be
 * read.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TalvaLor.Model.GameDetailsModel;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Needs a non-null list with at least eleven entries, because indices 0 through 10 are
        /// read directly with no bounds check. A shorter list throws ArgumentOutOfRangeException
        /// partway through the build, and nothing is returned. Entries past index 10 are ignored.
        /// The list order decides the slot, so the caller must sort it: for example, awaylinesup[2]
        /// always lands in the fourth of five slots on the third row.
        /// </summary>
        public Grid getTeam2_532(List<FootballTeamPlayers> awaylinesup)
        {
            // The outer grid has four fixed-height rows. Row 0 holds the top pair, rows 1 and 2
            // each hold a nested grid, and row 3 holds the single bottom entry.
            Grid team2_532 = new Grid();
            team2_532.RowDefinitions.Add(new RowDefinition { Height = 85 });
            team2_532.RowDefinitions.Add(new RowDefinition { Height = 85 });
            team2_532.RowDefinitions.Add(new RowDefinition { Height = 85 });
            // The bottom row is shorter (65) than the others (85), because it holds only one
            // photo-and-label stack. A longer name that wraps may be clipped here first.
            team2_532.RowDefinitions.Add(new RowDefinition { Height = 65 });
            
           

            //Start Team Layout 
            team2_532.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // The four equal star columns split the width into quarters. Only the top row uses
            // them directly. The nested rows and the bottom entry span all four columns and split
            // the width in their own way.
            team2_532.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            team2_532.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            team2_532.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            #region RowCoach Defensive 1

            


            //*************************************************************************/
            StackLayout slTLCOM1 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Each photo URL is the fixed base path plus the entry's Playerid plus ".png", so
            // Playerid must match an image file name on that host. Images are cached for 30 days
            // and retried twice, 250 ms apart. The transparent placeholder is shown while loading
            // and on failure, so a missing image leaves a blank space instead of an error.
            // CircleTransformation crops each 50x50 image to a circle.
            var imTLiviCOM1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            // StackLayout stacks vertically by default, so adding the image before the label puts
            // the photo above the name. The same order is used for every entry below.
            slTLCOM1.Children.Add(imTLiviCOM1);

            // The label shows Playername as given. White text is chosen to contrast with a dark
            // background behind the grid.
            var lTLCOM1 = new Label
            {
                Text = awaylinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slTLCOM1.Children.Add(lTLCOM1);


            //******************************************************************/
            StackLayout slTLLCB1 = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Second entry of the top row, index 9. Its stack is later placed in outer column 2,
            // beside index 10 in column 1. This puts the pair in the two middle quarters, centred
            // as a group.
            var imTLiviLCB1 = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLLCB1.Children.Add(imTLiviLCB1);

            var lTLLCB1 = new Label
            {
                Text = awaylinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            // Both top-row stacks are finished here, but they are not attached to the outer grid
            // until the end of the method. Only the column and row arguments decide where they
            // appear, not the order of adding.
            slTLLCB1.Children.Add(lTLLCB1);

            #endregion

           

            #region Aboveleftplayersr 3,2,1,0
            
            //******************************************************************//
            Grid gRowLeft3 = new Grid();
            // The nested row is 80 high inside an outer row of 85, which leaves a small gap
            // between the rows.
            gRowLeft3.RowDefinitions.Add(new RowDefinition { Height = 80 });
          
            // Three star columns divide this nested grid into thirds for the three middle-row
            // entries, indices 8, 7 and 6.
            gRowLeft3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            StackLayout slTLCB = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 8 goes into the leftmost third of the three-entry row.
            var imTLiviRCB = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLCB.Children.Add(imTLiviRCB);

            var lTLCB = new Label
            {
                Text = awaylinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White

            };
            slTLCB.Children.Add(lTLCB);


            //*******************************************/
            StackLayout slTLCM = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 7 goes into the middle third of the three-entry row.
            var imTLiviCM = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLCM.Children.Add(imTLiviCM);

            var lTLCM = new Label
            {
                Text = awaylinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slTLCM.Children.Add(lTLCM);



            //*******************************************//
            StackLayout slTLLM = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 6 goes into the rightmost third of the three-entry row.
            var imTLiviLM = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLLM.Children.Add(imTLiviLM);

            var lTLLM = new Label
            {
                Text = awaylinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            slTLLM.Children.Add(lTLLM);

            
               // In Grid.Children.Add(view, left, top), the first number is the column and the
               // second is the row. Columns 0, 1 and 2 in row 0 give the left-to-right order 8, 7,
               // 6.
               gRowLeft3.Children.Add(slTLCB, 0, 0);
            gRowLeft3.Children.Add(slTLCM, 1, 0);
            gRowLeft3.Children.Add(slTLLM, 2, 0);

            // The nested grid goes into outer row 1, column 0. Without the span set next, it would
            // be limited to the first quarter of the width.
            team2_532.Children.Add(gRowLeft3, 0, 1);
            // The span is set after adding, which works because Grid reads the attached ColumnSpan
            // property at layout time. The nested grid then stretches across all four outer
            // columns, so its thirds are measured against the full width.
            Grid.SetColumnSpan(gRowLeft3, 4);

            //********************************************************************//
            Grid gRowLeft5 = new Grid();
            // Five star columns give each entry of this row a fifth of the full width. At this
            // photo size, long names may wrap onto extra lines within that narrower space.
            gRowLeft5.RowDefinitions.Add(new RowDefinition { Height = 80 });
            gRowLeft5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gRowLeft5.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            StackLayout slTLRW = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 5 becomes the leftmost of the five slots.
            var imTLiviRW = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLRW.Children.Add(imTLiviRW);

            var lTLRW = new Label
            {
                Text = awaylinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slTLRW.Children.Add(lTLRW);


            //**********************************************/
            StackLayout slTLCAM = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 4 becomes the second of the five slots.
            var imTLiviCAM = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLCAM.Children.Add(imTLiviCAM);

            var lTLCAM = new Label
            {
                Text = awaylinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slTLCAM.Children.Add(lTLCAM);


            //******************************************************/
            StackLayout slTLRM = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 3 becomes the middle of the five slots.
            var imTLiviRM = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLRM.Children.Add(imTLiviRM);

            var lTLRM = new Label
            {
                Text = awaylinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slTLRM.Children.Add(lTLRM);


            //*******************************/
            StackLayout slTLLW = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 2 becomes the fourth of the five slots.
            var imTLiviLW = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLLW.Children.Add(imTLiviLW);

            var lTLLW = new Label
            {
                Text = awaylinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            slTLLW.Children.Add(lTLLW);


            //***********************/
            StackLayout slTLST = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 1 becomes the rightmost of the five slots. It is the last index read before
            // the bottom entry, index 0.
            var imTLiviST = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slTLST.Children.Add(imTLiviST);

            var lTLLST = new Label
            {
                Text = awaylinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            slTLST.Children.Add(lTLLST);

            // Columns 0 to 4 receive indices 5, 4, 3, 2, 1. This row keeps the rule that indices
            // fall from left to right.
            gRowLeft5.Children.Add(slTLRW, 0, 0);
            gRowLeft5.Children.Add(slTLCAM, 1, 0);
            gRowLeft5.Children.Add(slTLRM, 2, 0);
            gRowLeft5.Children.Add(slTLLW, 3, 0);
            gRowLeft5.Children.Add(slTLST, 4, 0);

            // The five-entry grid goes into outer row 2 and gets the same four-column span as the
            // row above, for the same reason.
            team2_532.Children.Add(gRowLeft5, 0, 2);

            //end
            Grid.SetColumnSpan(gRowLeft5, 4);
            //**********************************************************************//
            #endregion
            #region run last goalkeeper
           

            StackLayout slGK = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Index 0 is the only entry shown on its own. Its stack goes into the short bottom
            // row.
            var imGkGimage = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center
                ,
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
                Source = "http://www.media-host.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = {
         new CircleTransformation()
         }
            };
            slGK.Children.Add(imGkGimage);

            var lGK = new Label
            {
                Text = awaylinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            slGK.Children.Add(lGK);


            // The top pair is attached to the outer grid only now, after the nested rows. This
            // changes nothing about placement, because each child carries its own column and row.
            team2_532.Children.Add(slTLCOM1, 1, 0);
            team2_532.Children.Add(slTLLCB1, 2, 0);
            // Index 0 goes into row 3 and spans all four columns. Its stack's Center option then
            // places it in the middle of the full width, not in a single quarter.
            team2_532.Children.Add(slGK, 0, 3);
            Grid.SetColumnSpan(slGK, 4);
            #endregion

            // The caller owns the returned grid. The method keeps no reference to it, so each call
            // builds a fresh tree of views and starts fresh image loads.
            return team2_532;
        }
    }
}
