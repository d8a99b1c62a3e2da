/*
 * Builds the away side's line-up as a Xamarin.Forms grid, with players in rows of two, four, four
 * and one from top to bottom. Each player is shown as a circular cached photo above a white name.
 * The single method reads eleven fixed list positions and makes one photo-over-name stack per
 * player. It places each stack in a cell of a four-column grid, and the lone bottom stack spans
 * the full width. Photos are fetched by FFImageLoading from an address built from each player's
 * id. No state is kept between calls, so every call returns a newly built grid.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model.GameDetailsModel;
using Firebase.Database;
using Firebase.Database.Query;
using Newtonsoft.Json;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Builds the away side as a 4-4-2 grid of eleven photo-and-name cells. The list must hold
        /// at least eleven entries, because indexes 0 to 10 are read directly; fewer throws
        /// ArgumentOutOfRangeException before any grid is returned, and a null list throws on the
        /// first access. Entries past index 10 are ignored. The list is taken to be ordered with
        /// index 0 as the goalkeeper, who goes on the bottom row.
        /// </summary>
        public Grid getTeam2_442(List<FootballTeamPlayers> awaylinesup)
        {
                // Four rows of three 85-unit heights and one 65-unit height give a fixed total
                // height of 320 units. The shorter last row holds only the goalkeeper, and its
                // 50-unit photo plus name label must fit in 65 units.
                var ios = new Grid();
                // RowDefinitions are indexed in the order they are added, so this first 85-unit
                // row is row 0, where the two front stacks are placed.
                ios.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(85) });
                // Row 1 holds the four stacks built from awaylinesup[8] down to awaylinesup[5].
                ios.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(85) });
                // Row 2 holds the stacks for awaylinesup[4] to [1]; adding or removing a row here
                // shifts every row index used in the placement calls below.
                ios.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(85) });
                ios.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(65) });
                // Four equal star columns split the available width into quarters, so each cell is
                // a quarter of the grid's width whatever the screen size.
                ios.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                ios.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                ios.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                ios.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            #region RosterRow1
            // Each player is a vertical stack of photo over name, centred horizontally within its
            // grid cell.
            var rostercolumn1 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                // Every photo after this one uses the same settings and differs only in the list
                // index it reads. A change to size, cache or placeholder settings has to be
                // repeated in all eleven blocks, or the circles will differ in size or behaviour.
                var pic1 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[10].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                // The photo is added before the name, so in each stack the label sits below its
                // picture; all eleven stacks keep this order.
                rostercolumn1.Children.Add(pic1);
                // The name is read straight from awaylinesup[10].Playername with no translation or
                // trimming, and a null name leaves the label blank.
                var name1 = new Label()
                {
                    Text = awaylinesup[10].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                // rostercolumn1, holding awaylinesup[10], is complete here and is later placed in
                // column 1 of the top row.
                rostercolumn1.Children.Add(name1);

                // rostercolumn2 holds awaylinesup[9] and goes to column 2 of the top row, beside
                // rostercolumn1.
                var rostercolumn2 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                // Each CachedImage keeps a downloaded photo for 30 days and decodes it at the 50
                // by 50 view size rather than at full resolution. It retries a failed load twice
                // with 250 milliseconds between tries, shows transparent.png while loading and on
                // error, and crops the result to a circle.
                var pic2 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[9].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn2.Children.Add(pic2);
                // The label uses awaylinesup[9].Playername, the same entry whose Playerid built
                // pic2's address, so the photo and the name describe one player.
                var name2 = new Label()
                {
                    Text = awaylinesup[9].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn2.Children.Add(name2);

                // rostercolumn3 holds awaylinesup[8] and is placed in column 0 of row 1, the
                // leftmost cell of that row.
                var rostercolumn3 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                // The photo address is the fixed prefix, then the entry's Playerid, then .png; a
                // null Playerid adds nothing to the address, so that request names no player.
                var pic3 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[8].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn3.Children.Add(pic3);
                // HorizontalTextAlignment centres each line of a name that wraps, while
                // HorizontalOptions centres the label within its stack; both are needed for a
                // wrapped name to stay centred.
                var name3 = new Label()
                {
                    Text = awaylinesup[8].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn3.Children.Add(name3);

                // rostercolumn4 holds awaylinesup[7] and goes to column 1 of row 1.
                var rostercolumn4 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic4 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[7].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn4.Children.Add(pic4);
                // The grid and the stacks set no background of their own, so the white text is
                // readable only over a darker background supplied by whatever contains the grid.
                var name4 = new Label()
                {
                    Text = awaylinesup[7].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn4.Children.Add(name4);

                // rostercolumn5 holds awaylinesup[6] and is placed in column 2 of row 1.
                var rostercolumn5 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic5 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[6].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn5.Children.Add(pic5);
                // pic5 and name5 both read awaylinesup[6], and every photo and name pair here
                // shares one index; changing the index in one place but not the other pairs a
                // photo with the wrong name.
                var name5 = new Label()
                {
                    Text = awaylinesup[6].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn5.Children.Add(name5);

                // rostercolumn6 holds awaylinesup[5], the rightmost cell at column 3 of row 1;
                // with [8] at the left, this row runs right to left through the list.
                var rostercolumn6 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic6 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[5].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                // Each stack holds only its photo and label, so a cell's content height is the
                // 50-unit photo plus the label's line height and the stack's spacing.
                rostercolumn6.Children.Add(pic6);
                var name6 = new Label()
                {
                    Text = awaylinesup[5].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn6.Children.Add(name6);

                // rostercolumn7 holds awaylinesup[4] and starts row 2 in column 0.
                var rostercolumn7 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic7 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[4].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn7.Children.Add(pic7);
                var name7 = new Label()
                {
                    Text = awaylinesup[4].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn7.Children.Add(name7);

                // rostercolumn8 holds awaylinesup[3] and is placed in column 1 of row 2.
                var rostercolumn8 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic8 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[3].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn8.Children.Add(pic8);
                var name8 = new Label()
                {
                    Text = awaylinesup[3].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn8.Children.Add(name8);

                // rostercolumn9 holds awaylinesup[2] and is placed in column 2 of row 2.
                var rostercolumn9 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic9 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[2].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn9.Children.Add(pic9);
                var name9 = new Label()
                {
                    Text = awaylinesup[2].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn9.Children.Add(name9);

                // rostercolumn10 holds awaylinesup[1], the last entry placed in an ordinary cell,
                // at column 3 of row 2.
                var rostercolumn10 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                var pic10 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[1].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn10.Children.Add(pic10);
                var name10 = new Label()
                {
                    Text = awaylinesup[1].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn10.Children.Add(name10);

                // rostercolumn11 holds awaylinesup[0] and is the only stack given a column span
                // after it is placed.
                var rostercolumn11 = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                // This photo shares the 65-unit bottom row with its label, so its 50-unit height
                // leaves about 15 units for the name and the stack spacing.
                var pic11 = new FFImageLoading.Forms.CachedImage()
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
                    Source = "http://www.sportsphotos.example/player-images/" + awaylinesup[0].Playerid + ".png",
                    Transformations = {
                                      new FFImageLoading.Transformations.CircleTransformation()
                                     }
                };
                rostercolumn11.Children.Add(pic11);
                var name11 = new Label()
                {
                    Text = awaylinesup[0].Playername,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                rostercolumn11.Children.Add(name11);
                #endregion

                // Grid.Children.Add takes (view, left, top), so the first number is the column and
                // the second the row. Players are placed in reverse list order: awaylinesup[10]
                // and [9] fill columns 1 and 2 of the top row, [8] to [5] the second row, [4] to
                // [1] the third, and awaylinesup[0] alone on the bottom row.
                ios.Children.Add(rostercolumn1, 1, 0);
                // Columns 0 and 3 of row 0 stay empty, so the two front stacks fill the middle two
                // quarters; on a 400-unit-wide grid, their cells run from 100 to 200 and from 200
                // to 300.
                ios.Children.Add(rostercolumn2, 2, 0);
                // Second row: four players across all four columns for the midfield line.
                ios.Children.Add(rostercolumn3, 0, 1);
                // Row 1 reads the list backwards, with awaylinesup[8] at column 0 and
                // awaylinesup[5] at column 3, so reversing the list order swaps the sides on
                // screen.
                ios.Children.Add(rostercolumn4, 1, 1);
                ios.Children.Add(rostercolumn5, 2, 1);
                ios.Children.Add(rostercolumn6, 3, 1);
                // Third row: four players across all four columns for the defensive line.
                ios.Children.Add(rostercolumn7, 0, 2);
                // Row 2 likewise runs from awaylinesup[4] at column 0 to awaylinesup[1] at column
                // 3.
                ios.Children.Add(rostercolumn8, 1, 2);
                ios.Children.Add(rostercolumn9, 2, 2);
                ios.Children.Add(rostercolumn10, 3, 2);
                // Bottom row: the goalkeeper, who is the first entry in the list.
                ios.Children.Add(rostercolumn11, 0, 3);
                // Spanning all four columns makes the single bottom entry sit centred across the
                // full width instead of in column 0; the span must match the four column
                // definitions above.
                Grid.SetColumnSpan(rostercolumn11, 4);
                // The grid is returned with all cells filled and image loads already started; the
                // caller is responsible for placing it in a page.
                return ios;
        }
    }
}
