/*
 * Builds a Xamarin.Forms grid that shows eleven away-side players as pitch rows of one, four, one,
 * four and one, from top to bottom. The list is read in reverse: index 10 goes in the top row and
 * index 0 in the bottom row. Each player becomes a centred StackLayout holding a round cached
 * photo above a white name label. The photo URL is built from Playerid and the label text comes
 * from Playername. The first three rows are nested grids spanning all four outer columns, while
 * the last two rows place their players straight into the outer grid's cells.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Transformations;
using TalvaLor.Model.GameDetailsModel;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Creates and returns a new grid on each call and keeps no state between calls. The list
        /// needs at least eleven entries. The first access is awaylinesup[10], so a shorter list
        /// throws ArgumentOutOfRangeException before any view is returned. A null list or a null
        /// element throws NullReferenceException. Entries past index 10 are ignored. The first
        /// eleven must already be in display order, because their positions come only from their
        /// index.
        /// </summary>
        public Grid getTeam2_4141(List<FootballTeamPlayers> awaylinesup)
        {
            // Outer grid with five fixed 64-unit rows, 320 units tall in all, and four equal star
            // columns. Each column gets a quarter of the width the caller gives it, for example 90
            // units each at a width of 360. The players in row 3 rely on these four columns lining
            // up with the four columns of the nested grid used in row 1.
            Grid grdSquad2Team = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height=64 },
                        new RowDefinition {Height=64 },
                        new RowDefinition {Height=64 },
                        new RowDefinition {Height=64 },
                        new RowDefinition {Height=64 }
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    }

            };

            // Single-cell grid for the lone top-row player. Once it spans all four outer columns,
            // its one star column stretches across the full width, so the centred StackLayout sits
            // in the middle of the pitch rather than in the leftmost quarter.
            Grid g1 = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height =64 },
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                    }
            };

            // Centring the StackLayout horizontally keeps the photo and the name grouped in the
            // middle of its cell. The StackLayout stacks its children vertically by default, so
            // the first child added appears on top.
            StackLayout slscorer10 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Every player image uses the same settings: a 40x40 request, a 30-day cache,
            // downsampling to the view size so the full-size file is not kept in memory, two
            // retries 250 ms apart, and a circular crop. A transparent placeholder is used both
            // while loading and on error, so a missing photo leaves a blank space instead of a
            // broken-image icon. If Playerid is null, string concatenation treats it as empty, and
            // the path ends in "/.png".
            FFImageLoading.Forms.CachedImage img10 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            // The image is added before the label, so it sits above the name.
            slscorer10.Children.Add(img10);

            // A null Playername gives an empty label, but the photo slot stays in place.
            // HorizontalTextAlignment centres wrapped lines of a long name, while
            // HorizontalOptions centres the label itself inside the StackLayout.
            Label lbltxt10 = new Label
            {
                Text = awaylinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer10.Children.Add(lbltxt10);
            // Places the top-row player in the only cell of g1.
            g1.Children.Add(slscorer10, 0, 0);
            // g1 goes into row 0, column 0 of the outer grid. By itself it would fill only the
            // first quarter of the width.
            grdSquad2Team.Children.Add(g1, 0, 0);
            // Sets the span after adding. Grid.SetColumnSpan is an attached property, so it also
            // takes effect on a child that is already in the grid. Without it, the top player
            // would be drawn in the left column.
            Grid.SetColumnSpan(g1, 4);


            // Four equal columns inside a full-width nested grid, matching the outer grid's
            // columns, so this row's four players line up with the row-3 players placed directly
            // in the outer grid.
            Grid g2 = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = 64 }

                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                    }
            };

            // The four players in this row are built in descending index order, 9, 8, 7, 6. Each
            // follows the same image-over-label pattern as the top-row player.
            StackLayout slscorer9 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img9 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            // Image first, then label, as in every slot.
            slscorer9.Children.Add(img9);

            Label lbltxt9 = new Label
            {
                Text = awaylinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer9.Children.Add(lbltxt9);

            // Index 8, later placed in column 1 of g2.
            StackLayout slscorer8 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img8 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer8.Children.Add(img8);

            Label lbltxt8 = new Label
            {
                Text = awaylinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer8.Children.Add(lbltxt8);

            // Index 7, later placed in column 2 of g2.
            StackLayout slscorer7 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img7 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer7.Children.Add(img7);

            Label lbltxt7 = new Label
            {
                Text = awaylinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer7.Children.Add(lbltxt7);

            // Index 6, later placed in column 3, the rightmost cell of this row.
            StackLayout slscorer6 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img6 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer6.Children.Add(img6);

            Label lbltxt6 = new Label
            {
                Text = awaylinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer6.Children.Add(lbltxt6);
            // Left to right, the columns hold indices 9, 8, 7, 6, so the higher index is on the
            // left. Reordering the list or these column numbers moves players across the row.
            g2.Children.Add(slscorer9, 0, 0);
            g2.Children.Add(slscorer8, 1, 0);
            g2.Children.Add(slscorer7, 2, 0);
            g2.Children.Add(slscorer6, 3, 0);
            // g2 becomes row 1 of the outer grid.
            grdSquad2Team.Children.Add(g2, 0, 1);
            // Without this span, all four players would be squeezed into the outer grid's first
            // quarter.
            Grid.SetColumnSpan(g2, 4);



            // Single-column grid for the lone player in the middle row. It works the same way as
            // g1.
            Grid g3 = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = 64 }

                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                    }
            };
            // Index 5 is the only player in row 2.
            StackLayout slscorer5 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img5 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer5.Children.Add(img5);

            Label lbltxt5 = new Label
            {
                Text = awaylinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer5.Children.Add(lbltxt5);
            // Sits in the only cell of g3.
            g3.Children.Add(slscorer5, 0, 0);
            // g3 goes into outer row 2.
            grdSquad2Team.Children.Add(g3, 0, 2);
            // Spanning all four columns centres index 5 across the full width.
            Grid.SetColumnSpan(g3, 4);

            // Indices 4 down to 1 get no nested grid. Their StackLayouts are placed straight into
            // the outer grid's row 3, one per column. Because the outer columns match g2's
            // columns, this row still lines up with row 1.
            StackLayout slscorer4 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Same image settings as the other slots. Changing one slot's settings does not change
            // the others.
            FFImageLoading.Forms.CachedImage img4 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer4.Children.Add(img4);

            Label lbltxt4 = new Label
            {
                Text = awaylinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer4.Children.Add(lbltxt4);

            // Index 3, later placed in outer column 1.
            StackLayout slscorer3 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img3 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer3.Children.Add(img3);

            Label lbltxt3 = new Label
            {
                Text = awaylinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer3.Children.Add(lbltxt3);

            // Index 2, later placed in outer column 2.
            StackLayout slscorer2 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img2 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer2.Children.Add(img2);

            Label lbltxt2 = new Label
            {
                Text = awaylinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer2.Children.Add(lbltxt2);

            // Index 1, later placed in outer column 3.
            StackLayout slscorer1 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            FFImageLoading.Forms.CachedImage img1 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer1.Children.Add(img1);

            Label lbltxt1 = new Label
            {
                Text = awaylinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer1.Children.Add(lbltxt1);


            // Index 0 is the only player in the bottom row.
            StackLayout slscorer0 = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Built last, but index 0 is still read from the list, so the whole eleven-entry
            // requirement is checked earlier, at index 10.
            FFImageLoading.Forms.CachedImage img0 = new FFImageLoading.Forms.CachedImage()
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
                Source = "http://www.images.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = { new CircleTransformation()  }
            };

            slscorer0.Children.Add(img0);

            Label lbltxt0 = new Label
            {
                Text = awaylinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            slscorer0.Children.Add(lbltxt0);


            // Left to right, row 3 holds indices 4, 3, 2, 1, the same descending pattern as row 1.
            grdSquad2Team.Children.Add(slscorer4, 0, 3);
            grdSquad2Team.Children.Add(slscorer3, 1, 3);
            grdSquad2Team.Children.Add(slscorer2, 2, 3);
            grdSquad2Team.Children.Add(slscorer1, 3, 3);
            // Index 0 goes into outer row 4, column 0.
            grdSquad2Team.Children.Add(slscorer0, 0, 4);
            // The span is set directly on the StackLayout, with no wrapper grid. With its
            // horizontal centring, this gives the same centred result as the g1 and g3 approach.
            // Without the span, the bottom player would sit in the left column.
            Grid.SetColumnSpan(slscorer0, 4);

            // The grid is returned fully built, with no event handlers attached. Image downloads
            // happen as the views load, after the caller adds the grid to a page.
            return grdSquad2Team;
        }

    }
}
