/*
 * Builds a Xamarin.Forms view of a team line-up. Eleven players are drawn in five horizontal bands
 * of one, four, one, four and one players, from top to bottom. The single method reads entries 0
 * to 10 of the given list in order. Each entry becomes a centered stack holding a round cached
 * photo above a white name label. Every band except the top one is its own grid spanning all four
 * columns of an outer five-row grid, while the top player goes straight into the outer grid as the
 * final step.
 */
using System;

using System.Collections.Generic;

using Firebase;
using Firebase.Database;
using TalvaLor.Model.GameDetailsModel;
using Acr.UserDialogs;
using Syncfusion.ListView.XForms;

using TalvaLor.Model;

using Syncfusion.XForms.TabView;

using Xamarin.Forms;

using System.Security.Cryptography;
namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Returns a new grid 320 units high (five rows of 64), with slots filled from homelinesup
        /// by fixed index: 0 in row 0, 1 to 4 in row 1, 5 in row 2, 6 to 9 in row 3 and 10 in row
        /// 4. The list needs at least eleven entries because index 10 is read directly. A shorter
        /// list throws ArgumentOutOfRangeException from the indexer. Entries past index 10 are
        /// ignored, and a null list throws at the first indexer read.
        /// </summary>
        public Grid getTeam1_4141(List<FootballTeamPlayers> homelinesup)
        {


            // Outer container with five fixed 64-unit rows, one per band, and four equal star
            // columns. Each column takes a quarter of the width given to the grid. Every child
            // placed here gets a column span of 4 so it covers the full width.
            Grid listnew = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(64)},
                        new RowDefinition {Height = new GridLength(64)},
                        new RowDefinition {Height = new GridLength(64)},
                        new RowDefinition {Height = new GridLength(64)},
                        new RowDefinition {Height = new GridLength(64)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                    }
            };

            // Row-1 band with its own four equal star columns. Because it spans all four outer
            // columns, its quarters line up with the outer grid's quarters. It is one 64-unit row
            // high, matching the outer row it sits in.
            Grid forword = new Grid
            {
                RowDefinitions =
                    {
                    new RowDefinition {Height = new GridLength(64)}
                    },
                ColumnDefinitions =
                    {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                }
            };

            // Cell for entry 0, the top player. It is built here but only placed at the end of the
            // method, in row 0 of the outer grid, and uses the same image-over-label stack as
            // every other player.
            StackLayout nstacklayoutfirstforword = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Photo settings shared by all eleven players: a 40 by 40 image cropped to a
                    // circle, cached for 30 days and decoded at view size. A failed load is
                    // retried twice with 250 ms between tries, and transparent.png shows while
                    // loading or after failure. The source is a fixed prefix plus Playerid plus
                    // ".png"; a null Playerid concatenates as empty text.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[0].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[0].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };

            // Entry 1 goes in column 0 of the row-1 band, the leftmost of its four slots.
            StackLayout nstacklayoutsecondforword = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings as entry 0; only the list index in the source and the
                    // label differs.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[1].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[1].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Entry 2 goes in column 1 of the row-1 band.
            StackLayout nstacklayoutthirdforword = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Identical image setup. Any change to these values must be copied into all
                    // eleven blocks, or the photos will look inconsistent.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[2].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[2].Playername, HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };

            // Entry 3 goes in column 2 of the row-1 band.
            StackLayout nstacklayoutfourthforword = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo parameters, read from index 3.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[3].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }
                },
                new Label{ Text = homelinesup[3].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Entry 4 goes in column 3, the rightmost slot of the row-1 band.
            StackLayout nstacklayoutfifthforword = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 4.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[4].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }


                },
                new Label{ Text = homelinesup[4].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // The column and row arguments are positions inside the band grid, not the outer grid.
            // Entries 1 to 4 fill band columns 0 to 3 from left to right.
            forword.Children.Add(nstacklayoutsecondforword, 0, 0);
            forword.Children.Add(nstacklayoutthirdforword, 1, 0);
            forword.Children.Add(nstacklayoutfourthforword, 2, 0);
            forword.Children.Add(nstacklayoutfifthforword, 3, 0);
            // The band sits in row 1 of the outer grid, directly below the single player in row 0.
            listnew.Children.Add(forword, 0, 1);
            // Without a span of 4, the band would be squeezed into the outer grid's first quarter.
            // Setting the attached span after the Add call still takes effect at layout.
            Grid.SetColumnSpan(forword, 4);

            // Entry 5, the only player in row 2.
            StackLayout nstacklayoutfirstmid = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 5.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[5].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[5].Playername, HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // One-row, one-column grid holding only entry 5. Its single star column takes the full
            // width, so the centered stack sits in the middle of the band.
            Grid listtwomid = new Grid
            {
                RowDefinitions =
                    {
                new RowDefinition {Height = new GridLength(64)}
                    },
                ColumnDefinitions =
                    {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},

                    }
            };
            listtwomid.Children.Add(nstacklayoutfirstmid, 0, 0);
            // Placed in row 2 of the outer grid, between the two four-player bands.
            listnew.Children.Add(listtwomid, 0, 2);
            // The span of 4 gives this one-player band the full width, so its centering matches
            // the single players in rows 0 and 4.
            Grid.SetColumnSpan(listtwomid, 4);

            // Row-3 band, laid out like the row-1 band, with four equal columns aligned to the
            // outer quarters.
            Grid back = new Grid
            {
                RowDefinitions =
                    {
                new RowDefinition {Height = new GridLength(64)}
                    },
                ColumnDefinitions =
                    {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    }
            };
            // Entry 6, the leftmost player of the row-3 band.
            StackLayout nstacklayoutfirst = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 6.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[6].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                     new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[6].Playername, HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };

            // Entry 7 goes in column 1 of the row-3 band.
            StackLayout nstacklayoutsecond = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 7.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[7].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }


                },
                new Label{ Text = homelinesup[7].Playername, HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Entry 8 goes in column 2 of the row-3 band.
            StackLayout nstacklayoutthird = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 8.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[8].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[8].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Entry 9, the rightmost player of row 3.
            StackLayout nstacklayoutfourth = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 9.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[9].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[9].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Entries 6 to 9 fill band columns 0 to 3 from left to right, mirroring entries 1 to 4
            // in row 1.
            back.Children.Add(nstacklayoutfirst, 0, 0);
            back.Children.Add(nstacklayoutsecond, 1, 0);
            back.Children.Add(nstacklayoutthird, 2, 0);
            back.Children.Add(nstacklayoutfourth, 3, 0);
            // Row 3 of the outer grid. With the span of 4 set on the next line, the band takes the
            // full width.
            listnew.Children.Add(back, 0, 3);
            Grid.SetColumnSpan(back, 4);

            // Entry 10, the last index read and the only player in row 4, the bottom band.
            StackLayout nstacklayoutlast = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = {
                new FFImageLoading.Forms.CachedImage
                {
                    // Same photo settings, read from index 10.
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
                    Source ="http://www.playerpictures.example/player-images/"+homelinesup[10].Playerid+".png",
                    Transformations = new List<FFImageLoading.Work.ITransformation> {
                    new FFImageLoading.Transformations.CircleTransformation(),
                    }

                },
                new Label{ Text = homelinesup[10].Playername,HorizontalOptions=LayoutOptions.Center,  HorizontalTextAlignment=TextAlignment.Center, TextColor=Color.White,}
                    }
            };
            // Same single-column wrapper as the row-2 band, so entry 10 is centered horizontally
            // in the bottom row.
            Grid listlast = new Grid
            {
                RowDefinitions =
                    {
                new RowDefinition {Height = new GridLength(64)}
                    },
                ColumnDefinitions =
                    {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},

                    }
            };
            // Position 0,0 is the wrapper's only cell.
            listlast.Children.Add(nstacklayoutlast, 0, 0);
            // Row 4 is the last of the five outer rows, so nothing sits below this band.
            listnew.Children.Add(listlast, 0, 4);
            Grid.SetColumnSpan(listlast, 4);

            // Entry 0 is added last, but its row index of 0 puts it at the top. Grid position
            // depends on the row argument, not on the order of Add calls. It is added directly,
            // without a one-column wrapper band.
            listnew.Children.Add(nstacklayoutfirstforword, 0, 0);
            // Spanning all four columns, together with the stack's Center option, puts entry 0 in
            // the horizontal middle. This lines it up with entries 5 and 10.
            Grid.SetColumnSpan(nstacklayoutfirstforword, 4);

            // None of the created views is stored on the class, so each call returns an
            // independent view tree.
            return listnew;
        }

    }
}
