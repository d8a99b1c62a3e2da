/*
 * Builds a Xamarin.Forms layout that shows eleven players, each as a round photo above a white
 * name, in four 80-unit rows holding 1, 4, 3 and 3 players from top to bottom. The single method
 * reads entries 0 to 10 of the list it is given, in that fixed order, and list position alone
 * decides where a player goes: index 0 fills the top row, 1–4 the second, 5–7 the third and 8–10
 * the bottom. Photos are loaded by the FFImageLoading CachedImage control from an address made of
 * a fixed prefix, the entry's Playerid and ".png", then cropped to a circle. No state is kept
 * between calls, and each call builds and returns a new grid that is not yet attached to any page.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using TalvaLor.Model.GameDetailsModel;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Requires homelinesup to hold at least 11 entries. A shorter list makes the indexer throw
        /// ArgumentOutOfRangeException partway through, and a null list throws
        /// NullReferenceException, so no grid is returned in either case. Entries from index 11
        /// onward are ignored. Because placement depends only on order, callers must arrange the
        /// list in row order before calling.
        /// </summary>
        public Grid getTeam1_433(List<FootballTeamPlayers> homelinesup)
        {
            // The outer grid's four rows are the four lines of players. The top two rows place
            // player views directly in its columns, while each of the bottom two holds a nested
            // three-column grid that spans all four columns.
            Grid grid = new Grid();
            // Fixed 80-unit rows make the whole layout 320 units tall whatever space the parent
            // offers. A 50-unit photo plus a one-line name fits, but a name that wraps to several
            // lines may not fit in its cell.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });

            // Four equal star columns split the width into quarters. For example, at 360 units
            // wide each column is 90, and that is the slot each of the four players in the second
            // row gets.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            /////PLAYER 1 ///////
            StackLayout stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };


            // Every photo uses the same settings: a 50x50 request, decoding downsampled to that
            // view size, 30 days in the image cache, and up to 2 retries 250 ms apart. It shows
            // transparent.png while loading or after all attempts fail, so a missing photo leaves
            // an empty space instead of an error. A null Playerid concatenates as an empty string,
            // so the request becomes the prefix followed directly by ".png".
            CachedImage cachedImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },

            };

            // The image is added before the label, so the vertical StackLayout places the photo
            // above the name. Swapping these two adds would put the name on top.
            stackLayout.Children.Add(cachedImage);

            // Centred text alignment keeps a name that wraps onto several lines centred under the
            // photo. The white text needs a dark background behind the grid, and this method sets
            // no background itself.
            Xamarin.Forms.Label label = new Xamarin.Forms.Label
            {
                Text = homelinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            // Because the stack's HorizontalOptions is Center, it shrinks to the width of its
            // widest child and sits in the middle of whatever cell or span it is placed in.
            stackLayout.Children.Add(label);

            /////PLAYER 2 ///////
            StackLayout stackLayout2 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Indices 1 to 4 repeat the same template as index 0. Any change to the image or label
            // settings has to be copied into all eleven blocks to keep the players looking alike.
            CachedImage cachedImage2 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout2.Children.Add(cachedImage2);

            Xamarin.Forms.Label label2 = new Xamarin.Forms.Label
            {
                Text = homelinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout2.Children.Add(label2);


            /////PLAYER 3 ///////
            StackLayout stackLayout3 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 2 is placed in column 1 of the second row, next to index 1.
            CachedImage cachedImage3 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout3.Children.Add(cachedImage3);

            Xamarin.Forms.Label label3 = new Xamarin.Forms.Label
            {
                Text = homelinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout3.Children.Add(label3);


            /////PLAYER 4 ///////
            StackLayout stackLayout4 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,

            };

            // The trailing comma in the initializer above makes no difference; this stack is
            // configured like the others.
            CachedImage cachedImage4 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout4.Children.Add(cachedImage4);

            Xamarin.Forms.Label label4 = new Xamarin.Forms.Label
            {
                Text = homelinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout4.Children.Add(label4);


            /////PLAYER 5 ///////
            StackLayout stackLayout5 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 4 is the last player of the second row and takes the rightmost quarter, column
            // 3.
            CachedImage cachedImage5 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };


            stackLayout5.Children.Add(cachedImage5);

            Xamarin.Forms.Label label5 = new Xamarin.Forms.Label
            {
                Text = homelinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout5.Children.Add(label5);


            /////PLAYER 6 ///////
            StackLayout stackLayout6 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 5 starts the third row. Its stack is added to the nested row1Grid below, not
            // directly to the outer grid.
            CachedImage cachedImage6 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };


            stackLayout6.Children.Add(cachedImage6);

            Xamarin.Forms.Label label6 = new Xamarin.Forms.Label
            {
                Text = homelinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout6.Children.Add(label6);


            /////PLAYER 7 ///////
            StackLayout stackLayout7 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 6 becomes the middle player of the third row.
            CachedImage cachedImage7 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };


            stackLayout7.Children.Add(cachedImage7);

            Xamarin.Forms.Label label7 = new Xamarin.Forms.Label
            {
                Text = homelinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout7.Children.Add(label7);

            /////PLAYER 8 ///////
            StackLayout stackLayout8 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 7 completes the third row. Without it, the nested grid would not be filled and
            // the indexer would throw before any grid is returned.
            CachedImage cachedImage8 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };


            stackLayout8.Children.Add(cachedImage8);

            Xamarin.Forms.Label label8 = new Xamarin.Forms.Label
            {
                Text = homelinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout8.Children.Add(label8);

            // A nested grid is used because three players cannot be spread evenly over four equal
            // columns. With its own three star columns across the full width, each player gets a
            // third, for example 120 of 360 units, and is centred in it. Despite its name, this
            // grid fills the outer grid's third row, index 2.
            var row1Grid = new Grid();
            // Its single 80-unit row matches the outer row height, so the nested grid fills its
            // outer cell exactly.
            row1Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            row1Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row1Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row1Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Children.Add(view, left, top) takes the column first and the row second, so indices
            // 5, 6 and 7 fill columns 0, 1 and 2 from left to right.
            row1Grid.Children.Add(stackLayout6, 0, 0);
            row1Grid.Children.Add(stackLayout7, 1, 0);
            row1Grid.Children.Add(stackLayout8, 2, 0);


            // The nested grid goes into column 0, row 2 of the outer grid.
            grid.Children.Add(row1Grid, 0, 2);

            // Without a span of 4, the nested grid would be squeezed into the first quarter of the
            // width, and its three players would crowd into about 30 units each at a 360-unit
            // width.
            Grid.SetColumnSpan(row1Grid, 4);




            /////PLAYER 9 ///////
            StackLayout stackLayout9 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };


            // Indices 8 to 10 form the bottom row and follow the same photo-and-name template.
            CachedImage cachedImage9 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout9.Children.Add(cachedImage9);

            Xamarin.Forms.Label label9 = new Xamarin.Forms.Label
            {
                Text = homelinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout9.Children.Add(label9);

            /////PLAYER 10 ///////
            StackLayout stackLayout10 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,

            };

            // Index 9 becomes the middle player of the bottom row.
            CachedImage cachedImage10 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout10.Children.Add(cachedImage10);

            Xamarin.Forms.Label label10 = new Xamarin.Forms.Label
            {
                Text = homelinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout10.Children.Add(label10);


            /////PLAYER 11 ///////
            StackLayout stackLayout11 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };

            // Index 10 is the last entry the method reads; a list with exactly 11 entries is the
            // minimum that gets this far.
            CachedImage cachedImage11 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                CacheDuration = System.TimeSpan.FromDays(30),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png",
                Source = "http://www.playerphotos.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                },
            };

            stackLayout11.Children.Add(cachedImage11);

            Xamarin.Forms.Label label11 = new Xamarin.Forms.Label
            {
                Text = homelinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };

            stackLayout11.Children.Add(label11);



            // Built the same way as row1Grid, with one 80-unit row and three equal columns, but
            // placed in the outer grid's last row.
            var row2Grid = new Grid();
            row2Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            row2Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row2Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row2Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            // Indices 8, 9 and 10 fill the nested columns 0, 1 and 2 from left to right.
            row2Grid.Children.Add(stackLayout9, 0, 0);
            row2Grid.Children.Add(stackLayout10, 1, 0);
            row2Grid.Children.Add(stackLayout11, 2, 0);


            // Row 3 is the fourth and last outer row, so these three players appear at the bottom
            // of the layout.
            grid.Children.Add(row2Grid, 0, 3);

            // Spanning all four columns lets this row's thirds line up with those of the third
            // row, since both nested grids cover the same full width.
            Grid.SetColumnSpan(row2Grid, 4);



            // The top two rows are added last. Grid positions children by their row and column,
            // not by the order they were added, and no cells overlap, so this ordering has no
            // visible effect. Index 0 goes alone into row 0.
            grid.Children.Add(stackLayout, 0, 0);
            // Spanning all four columns lets index 0's centred stack sit in the middle of the full
            // width rather than in the first quarter.
            Grid.SetColumnSpan(stackLayout, 4);
            // Indices 1 to 4 take one outer column each in row 1, from left to right, so each gets
            // a quarter of the width.
            grid.Children.Add(stackLayout2, 0, 1);
            grid.Children.Add(stackLayout3, 1, 1);
            grid.Children.Add(stackLayout4, 2, 1);
            grid.Children.Add(stackLayout5, 3, 1);

            // The returned grid has no parent yet, so the caller must add it to a page or layout.
            // Each call creates fresh views, so calling again produces a separate set rather than
            // updating the previous one.
            return grid;
        }

    }
}
