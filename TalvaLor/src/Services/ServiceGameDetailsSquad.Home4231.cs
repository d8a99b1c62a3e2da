/*
 * Builds a line-up view for one team from a list of players, laying out eleven player badges in
 * five fixed-height rows. Each badge is a vertical stack of a round, cached photo over a white
 * name label. A player's position in the list alone decides where the badge lands: index 0 sits
 * alone in the first row, 1–4 in the second, 5–6 in the third, 7–9 in the fourth and 10 in the
 * last. Each row after the first is its own nested grid that spans the full width of the outer
 * grid and splits that width evenly among the row's players. The finished grid is only returned to
 * the caller, not attached to any page here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalvaLor.Model.GameDetailsModel;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Reads indexes 0 through 10 directly, so the list must hold at least eleven entries; with
        /// fewer, the first missing index throws ArgumentOutOfRangeException from the List indexer.
        /// A null list or a null entry throws NullReferenceException at its first read. Entries
        /// past index 10 are ignored, and nothing is sorted here, so the caller's order is the
        /// on-screen order.
        /// </summary>
        public Grid getTeam1_4231(List<FootballTeamPlayers> homelinesup)
        {
            // The outer grid has five rows of 64 units each, so the view is 320 units tall
            // whatever the content. It also has four equal star columns, which the first row and
            // every nested row grid fill by spanning all four.
            Grid grid56 = new Grid();
            {
                // Each row is declared on its own with the same absolute height; a sixth row would
                // need another definition here and its own nested grid below.
                grid56.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                grid56.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                grid56.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                grid56.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                grid56.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                // Four star columns of weight 1 share the width equally; the nested row grids
                // cover all four and then define their own columns inside.
                grid56.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid56.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid56.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid56.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // Badge for index 0, added to the top row at the end of the method. The photo is
                // requested at 40 by 40, downsampled to that size, cropped to a circle, cached for
                // 30 days and retried twice with a 250 ms delay. The same transparent image shows
                // while loading and after a failure, so a missing photo leaves an empty gap above
                // the name. The URL is a fixed prefix, then Playerid, then ".png".
                StackLayout stackLayout35 = new StackLayout
                {
                    Children = {
                        new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[0].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                        new Label { Text = homelinesup[0].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                    },
                    HorizontalOptions = LayoutOptions.Center,

                };
                // Second row: a one-row grid with four equal columns holding indexes 1 to 4. With
                // an outer width of 360, for example, each column is 90 wide and each badge
                // centres within its 90.
                Grid grid57 = new Grid();
                {
                    // The inner row height matches the outer row's 64, so the nested grid fills
                    // its cell without adding height.
                    grid57.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                    grid57.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid57.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid57.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid57.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    // Indexes 1, 2, 3 and 4 are built in order here and placed left to right in
                    // columns 0 to 3 below.
                    StackLayout stackLayout36 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[1].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[1].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    StackLayout stackLayout37 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[2].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[2].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    StackLayout stackLayout38 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[3].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[3].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    StackLayout stackLayout39 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[4].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[4].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    // Children.Add(view, left, top) takes the column first and the row second, so
                    // these calls put the four badges in columns 0–3 of the single row.
                    grid57.Children.Add(stackLayout36, 0, 0);
                    grid57.Children.Add(stackLayout37, 1, 0);
                    grid57.Children.Add(stackLayout38, 2, 0);
                    grid57.Children.Add(stackLayout39, 3, 0);
                    // The nested grid goes into outer row 1, column 0. Without the span set next,
                    // it would stay in the first quarter of the width and its four badges would be
                    // squeezed into it.
                    grid56.Children.Add(grid57, 0, 1);
                    Grid.SetColumnSpan(grid57, 4);
                };
                // Badges for indexes 5 to 8 are built at this level before their row grids exist.
                // Indexes 5 and 6 go to the third row, while 7 and 8 are added to the fourth row's
                // grid further down, so they are declared in this enclosing block where that later
                // block can reach them.
                StackLayout stackLayout40 = new StackLayout
                {
                    Children = {
                        new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[5].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                        new Label { Text = homelinesup[5].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                    },
                    HorizontalOptions = LayoutOptions.Center,

                };
                StackLayout stackLayout41 = new StackLayout
                {
                    Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[6].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[6].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                    HorizontalOptions = LayoutOptions.Center,

                };
                StackLayout stackLayout42 = new StackLayout
                {
                    Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[7].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[7].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                    HorizontalOptions = LayoutOptions.Center,

                };
                StackLayout stackLayout43 = new StackLayout
                {
                    Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[8].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[8].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}                        },
                    HorizontalOptions = LayoutOptions.Center,

                };
                // Third row: two equal columns, index 5 on the left and index 6 on the right. At
                // an outer width of 360, each column is 180, so the pair sits centred in the two
                // halves.
                Grid grid58 = new Grid();
                {
                    grid58.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                    grid58.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid58.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid58.Children.Add(stackLayout40, 0, 0);
                    grid58.Children.Add(stackLayout41, 1, 0);
                    // Outer row 2. The four-column span makes the two inner columns halves of the
                    // full width rather than of one quarter.
                    grid56.Children.Add(grid58, 0, 2);
                    Grid.SetColumnSpan(grid58, 4);
                };
                // Fourth row: three equal columns holding indexes 7, 8 and 9 from left to right;
                // at an outer width of 360, each column is 120.
                Grid grid59 = new Grid();
                {
                    grid59.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                    grid59.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid59.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    grid59.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    // Index 9 is built inside the fourth row's own block, unlike 7 and 8, which
                    // were built earlier at the outer level.
                    StackLayout stackLayout44 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[9].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[9].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    // Column arguments fix screen order here: stackLayout42 (index 7) in column 0,
                    // stackLayout43 (index 8) in column 1 and stackLayout44 (index 9) in column 2.
                    grid59.Children.Add(stackLayout42, 0, 0);
                    grid59.Children.Add(stackLayout43, 1, 0);
                    grid59.Children.Add(stackLayout44, 2, 0);
                    // Outer row 3, spanning all four columns like the other row grids.
                    grid56.Children.Add(grid59, 0, 3);
                    Grid.SetColumnSpan(grid59, 4);
                    // Index 10, the only badge in the bottom row.
                    StackLayout stackLayout45 = new StackLayout
                    {
                        Children = {
                            new FFImageLoading.Forms.CachedImage{HorizontalOptions = LayoutOptions.Center,VerticalOptions = LayoutOptions.Center,WidthRequest = 40,HeightRequest = 40,CacheDuration = TimeSpan.FromDays(30),DownsampleToViewSize = true,RetryCount = 2,RetryDelay = 250,BitmapOptimizations = false,LoadingPlaceholder="transparent.png",ErrorPlaceholder="transparent.png",Source=string.Concat("http://www.teamphotos.example/player-images/",homelinesup[10].Playerid,".png"),Transformations=new List<FFImageLoading.Work.ITransformation>{new FFImageLoading.Transformations.CircleTransformation()}},
                            new Label { Text = homelinesup[10].Playername,HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment=TextAlignment.Center,TextColor=Color.White,}
                        },
                        HorizontalOptions = LayoutOptions.Center,

                    };
                    // Single-column grid for the last row. Spanning all four outer columns gives
                    // that one column the full width, so the lone badge is centred across the
                    // view.
                    Grid grid60 = new Grid();
                    {
                        grid60.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64, GridUnitType.Absolute) });
                        grid60.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                        // Column 0, row 0 of a one-by-one grid: the badge fills the only cell.
                        grid60.Children.Add(stackLayout45, 0, 0);
                        grid56.Children.Add(grid60, 0, 4);
                        Grid.SetColumnSpan(grid60, 4);
                    };
                    // The top badge is added last but still lands in row 0, because placement
                    // comes from the row and column arguments, not from insertion order. Spanning
                    // four columns lets its centred stack sit in the middle of the full width,
                    // matching the bottom row.
                    grid56.Children.Add(stackLayout35, 0, 0);
                    Grid.SetColumnSpan(stackLayout35, 4);
                }
            }
            // Each call builds a fresh set of views, and with them fresh image loads through the
            // cache, so the caller gets a new outer grid with all five rows filled.
            return grid56;
        }
    }

}
