/*
 * Builds a Xamarin.Forms Grid that draws one side's lineup as rows of circular player photos with
 * white name labels. It reads eleven entries from the passed list by fixed index. The list is
 * consumed in reverse: entry 10 sits alone on the top row, entries 9 to 5 fill a five-slot row,
 * entries 4 to 1 fill a four-slot row, and entry 0 sits alone at the bottom, so the rows hold 1,
 * 5, 4 and 1 players. Every slot is built the same way: a centered StackLayout holding a cached,
 * circle-cropped image whose URL comes from the player's Playerid, followed by a label showing
 * Playername. Nothing is stored on the class; each call builds a new tree of views and returns it.
 */
using System;
using System.Collections.Generic;
using TalvaLor.Model;
using Xamarin.Forms;
using TalvaLor.CustomRenderers;
using TalvaLor.Model.GameDetailsModel;
using Xamarin.Forms.Xaml;
using String = Syncfusion.DataSource.Extensions.String;
using Xamarin.Forms.Shapes;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {

        /// <summary>
        /// The list must hold at least eleven entries, because indices 0 through 10 are read
        /// directly with no count check. A shorter list makes the List indexer throw
        /// ArgumentOutOfRangeException partway through building, and a null list throws on the
        /// first access. Entries past index 10 are ignored. Placement depends only on position in
        /// the list, so index 0 always lands on the bottom row and index 10 on the top row.
        /// </summary>
        public Grid getTeam2_451(List<FootballTeamPlayers> awaylinesup)
        {
             // The outer grid has three 85-unit rows for the player lines, a shorter 65-unit
             // bottom row, and four equal star columns. With a 400-unit wide parent, each column
             // gets 100 units. Only the third row puts one player in each of these cells; every
             // other row places a single child that spans all four columns.
             Grid formation = new Grid
            {
                RowDefinitions = //define rows
                 {
                 new RowDefinition { Height = 85 },
                 new RowDefinition { Height = 85 },
                  new RowDefinition { Height = 85 },

                 new RowDefinition { Height = 65 }

             },

                ColumnDefinitions = //define columns
                {
                 new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                 new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                 new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
             },

            };


            ////striker
            
            var firstGrid_centerfrwd1_row = new Grid
            {
                RowDefinitions = //define rows
            {
                new RowDefinition { Height = 80 }
            },

                ColumnDefinitions = //define columns
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
            }
            };

            // Each player slot is a horizontally centered StackLayout. The image sits above the
            // name, and the pair stays centered in its cell whatever the length of the name.
            var firstStack_player1 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            // The image is requested at 50 by 50 and downsampled to that size. It stays in the
            // FFImageLoading cache for 30 days, is retried up to twice with 250 ms between
            // attempts, and is cropped to a circle. The transparent placeholder is shown while
            // loading and on error, so a photo that fails to load leaves an empty gap above the
            // name. The URL appends Playerid and ".png"; a null Playerid concatenates as empty,
            // giving a URL that ends in "/.png".
            firstStack_player1.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            // The label has white text and no background of its own, so its legibility depends on
            // the surface the returned grid is placed over.
            firstStack_player1.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[10].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,

            });
            // The top-row inner grid has a single star column, so this one slot fills the whole
            // width of that grid, and the StackLayout's Center option puts the player in the
            // middle.
            firstGrid_centerfrwd1_row.Children.Add(firstStack_player1, 0, 0);
           

            // The inner grid goes in outer row 0, column 0. Without the span set next, it would be
            // confined to the first quarter of the width.
            formation.Children.Add(firstGrid_centerfrwd1_row, 0, 0);
            // Spanning all four outer columns lets the inner grid's single column stretch across
            // the full width, which centers the top player horizontally. Without the span, this
            // player would sit over the leftmost column.
            Grid.SetColumnSpan(firstGrid_centerfrwd1_row, 4);

            //forwardspasses

            var secondGrid_forwt2passes_row = new Grid
            {
                RowDefinitions = //define rows
            {
                new RowDefinition { Height = 80 }
            },

                ColumnDefinitions = //define columns
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
            }
            };

            // Row 1 has its own five-column inner grid because five slots cannot be split evenly
            // across the outer four columns. Each slot gets one fifth of the width, for example 80
            // units out of 400.
            var forwardspasses1 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            // The image settings match every other slot; only the list index differs, here 9.
            forwardspasses1.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            forwardspasses1.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[9].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // Within this row, list order runs against screen order: index 9 goes in column 0,
            // then indices 8, 7, 6 and 5 fill columns 1 to 4.
            secondGrid_forwt2passes_row.Children.Add(forwardspasses1, 0, 0);



            // This slot holds index 8, shown in column 1 of the five-slot row.
            var forwardspasses2 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            forwardspasses2.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            forwardspasses2.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[8].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // This places index 8 second from the left.
            secondGrid_forwt2passes_row.Children.Add(forwardspasses2, 1, 0);




            // This slot holds index 7, which lands in the middle of the five slots.
            var forwardspasses3 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            forwardspasses3.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            forwardspasses3.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[7].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // Column 2 is the center of the five inner columns.
            secondGrid_forwt2passes_row.Children.Add(forwardspasses3, 2, 0);


            // This slot holds index 6, shown in column 3.
            var forwardspasses4 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            forwardspasses4.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            forwardspasses4.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[6].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // This places index 6 second from the right.
            secondGrid_forwt2passes_row.Children.Add(forwardspasses4, 3, 0);


            // This slot holds index 5, the last entry of the five-slot row.
            var forwardspasses6 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            forwardspasses6.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            forwardspasses6.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[5].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // Column 4 is the last of the five inner ColumnDefinitions above. A higher column
            // index would need another definition in that list.
            secondGrid_forwt2passes_row.Children.Add(forwardspasses6, 4, 0);


            // The inner grid goes in outer row 1. Like the top row, it is spanned across all four
            // outer columns below, so its five columns share the full width.
            formation.Children.Add(secondGrid_forwt2passes_row, 0, 1);
            // Without this span, the five slots would be squeezed into one quarter of the width,
            // about 20 units each at a 400-unit parent width.
            Grid.SetColumnSpan(secondGrid_forwt2passes_row, 4);
            

            //defenders

            var defmid1 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            // Row 2 uses the outer grid's own four columns directly, with no inner grid, because
            // four slots match the four outer columns. Index 4 comes first here.
            defmid1.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            // The name label is built the same way as in the other slots, reading Playername from
            // index 4.
            defmid1.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[4].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // The slot goes in outer column 0 of row 2. It has no span, so each of the four slots
            // in this row is exactly one quarter of the width.
            formation.Children.Add(defmid1, 0, 2);


            // This slot holds index 3, shown in column 1 of row 2.
            var defmid2 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            defmid2.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            defmid2.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[3].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // This places index 3 second from the left in the four-slot row.
            formation.Children.Add(defmid2, 1, 2);



            // This slot holds index 2, shown in column 2 of row 2.
            var defmid3 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            defmid3.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            defmid3.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[2].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // This places index 2 second from the right.
            formation.Children.Add(defmid3, 2, 2);



            // This slot holds index 1, the last entry placed in the four-slot row.
            var defmid4 = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            defmid4.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            defmid4.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[1].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });
            // Column 3 is the rightmost outer column, so index 1 appears on the far right of row
            // 2.
            formation.Children.Add(defmid4, 3, 2);

            //goalkeeper

            var goalkeeper = new Xamarin.Forms.StackLayout { HorizontalOptions = Xamarin.Forms.LayoutOptions.Center };
            // Index 0 is the last entry built and the only one in the bottom row.
            goalkeeper.Children.Add(new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.playerpics.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                                     {
                                       new FFImageLoading.Transformations.CircleTransformation()
                                     }

            });


            // Like every other slot, the name comes straight from the list entry with no fallback,
            // so an empty Playername shows as a blank label.
            goalkeeper.Children.Add(new Xamarin.Forms.Label
            {

                Text = awaylinesup[0].Playername,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White,
            });

            // Row 3 is 65 units tall, while each slot stacks a 50-unit image above a label. The
            // name in this row therefore has less vertical room than in the 85-unit rows above.
            formation.Children.Add(goalkeeper, 0, 3);
            // Spanning all four columns, combined with the centered StackLayout, puts this player
            // in the middle of the full width, matching the top row.
            Grid.SetColumnSpan(goalkeeper, 4);

            // The grid is returned without being attached to any page or layout, so the caller
            // decides where it is shown.
            return formation;


        }

    }
}
