/*
 * Builds one Xamarin.Forms Grid that shows eleven players from an away line-up as round photos
 * with white names, in five rows holding one, one, four, four and one player from top to bottom.
 * getTeam2_4411 reads the list only by fixed index and wraps each player in a centred StackLayout.
 * It places those stacks either in small nested grids or straight into the outer grid, then
 * returns the outer grid without touching any field of the partial class. Index 0 lands in the
 * bottom row and index 10 in the top row, so the caller must pass eleven entries already in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Net.Http;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
        /// <summary>
        /// Returns a new 5-row by 4-column Grid on each call, and nothing is kept between calls.
        /// The list must hold at least eleven items. The first lookup is awaylinesup[10], so a
        /// shorter list throws ArgumentOutOfRangeException before any view is returned, and a null
        /// list or null entry throws NullReferenceException. Items past index 10 are ignored.
        /// Traced placement: row 0 gets 10, row 1 gets 9, row 2 columns 0 to 3 get 8, 7, 6, 5, row
        /// 3 columns 0 to 3 get 4, 3, 2, 1, and row 4 gets 0.
        /// </summary>
        public Grid getTeam2_4411(List<TalvaLor.Model.GameDetailsModel.FootballTeamPlayers> awaylinesup)
        {
            // Outer grid: its rows have fixed heights, while its columns share out the available
            // width.
            var pitch1 = new Grid();
            // Five absolute 64-unit rows make the returned grid 5 × 64 = 320 units tall whatever
            // the names are. Each row must fit a 40-unit photo with its label stacked beneath it.
            pitch1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });
            pitch1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });
            pitch1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });
            pitch1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });
            pitch1.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });

            // Four equal star columns: on a 320-unit-wide view each column gets 80 units. Row 3
            // places its players straight into these columns.
            pitch1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            pitch1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            pitch1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            pitch1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Single-cell wrapper for the top row; spanning it across all four outer columns lets
            // its one stack sit in the middle of the full width.
            var attack = new Grid();
            attack.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });


            // One star column fills the whole spanned width, so the Center option on the child
            // stack is what centres the player.
            attack.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Vertical stack, the StackLayout default, holding the photo and then the name; Center
            // keeps it from stretching to the cell width.
            var attackers = new StackLayout();
            attackers.HorizontalOptions = LayoutOptions.Center;


            // Photo for index 10. Each CachedImage here uses the same settings: a 40×40 request, a
            // 30-day cache, decoding at view size, and two retries 250 ms apart. It shows the
            // bundled transparent.png while loading and on failure, and a CircleTransformation
            // crops it round. The address is a fixed base plus Playerid plus ".png", so two
            // entries with the same Playerid show the same picture.
            var attackers_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            // The image is added before the label, so the photo sits above the name.
            attackers.Children.Add(attackers_image1);

            // The name label has white text and no background of its own, so it draws over
            // whatever the caller puts behind the grid.
            var attackers_label1 = new Label()
            {
                Text = awaylinesup[10].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            attackers.Children.Add(attackers_label1);

            // Stack for index 9, built here but placed into the second row only later, through
            // midfield2.
            var midfield = new StackLayout();
            midfield.HorizontalOptions = LayoutOptions.Center;


            var midfield_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield.Children.Add(midfield_image1);

            var midfield_label1 = new Label()
            {
                Text = awaylinesup[9].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                 TextColor = Color.White,
            };
            midfield.Children.Add(midfield_label1);
            // The column and row arguments are zero-based; (0, 0) is the single cell of attack.
            attack.Children.Add(attackers, 0, 0);
            // Top row of the outer grid.
            pitch1.Children.Add(attack, 0, 0);
            // The span is set after the add, which works because it is an attached property read
            // at layout time. Without it the wrapper would fill only the first 80-unit column and
            // the player would sit left of centre.
            Grid.SetColumnSpan(attack, 4);

            // Same single-cell wrapper pattern as attack, used for row 1.
            var midfield2 = new Grid();
            midfield2.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });

            midfield2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            // This stack is the leftmost of the four players in the third row
            // (index 8). It is attached to midfield_line, not to midfield2.
            var midfield_left = new StackLayout();
            midfield_left.HorizontalOptions = LayoutOptions.Center;


            // Photo for index 8, the leftmost player of row 2.
            var midfield_left_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield_left.Children.Add(midfield_left_image1);

            var midfield_left_label1 = new Label()
            {
                Text = awaylinesup[8].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            midfield_left.Children.Add(midfield_left_label1);
            // The second row shows the index 9 player. The midfield_left stack built just above belongs
            // to the next row.
            midfield2.Children.Add(midfield, 0, 0);
            // Second row of the outer grid.
            pitch1.Children.Add(midfield2, 0, 1);
            Grid.SetColumnSpan(midfield2, 4);

            // Nested grid for row 2 with its own four equal columns. Because it spans all four
            // outer columns, its columns line up with the outer ones used by row 3.
            var midfield_line = new Grid();
            midfield_line.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(64) });

            midfield_line.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            midfield_line.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            midfield_line.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            midfield_line.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Index 7, second from the left in row 2. Indices fall from left to right in this row:
            // 8, 7, 6, 5.
            var central = new StackLayout();
            central.HorizontalOptions = LayoutOptions.Center;


            var central0_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            central.Children.Add(central0_image1);

            var central0_label1 = new Label()
            {
                Text = awaylinesup[7].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            central.Children.Add(central0_label1);

            // Index 6, third column of row 2.
            var central1 = new StackLayout();
            central1.HorizontalOptions = LayoutOptions.Center;


            var central2_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            central1.Children.Add(central2_image1);

            var central2_label1 = new Label()
            {
                Text = awaylinesup[6].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            central1.Children.Add(central2_label1);

            // Index 5, rightmost column of row 2.
            var central2 = new StackLayout();
            central2.HorizontalOptions = LayoutOptions.Center;


            var central3_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            central2.Children.Add(central3_image1);

            var central3_label1 = new Label()
            {
                Text = awaylinesup[5].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            central2.Children.Add(central3_label1);
            // The column arguments decide left-to-right placement. Changing them moves players
            // between cells without changing which list index each stack reads.
            midfield_line.Children.Add(midfield_left, 0, 0);
            midfield_line.Children.Add(central, 1, 0);
            midfield_line.Children.Add(central1, 2, 0);
            midfield_line.Children.Add(central2, 3, 0);
            // Row 2 of the outer grid, between the single player of row 1 and the four of row 3.
            pitch1.Children.Add(midfield_line, 0, 2);
            // Without the span, the nested four-column grid would be squeezed into one 80-unit
            // outer column.
            Grid.SetColumnSpan(midfield_line, 4);

            // Stacks for row 3 go directly into pitch1 rather than into a nested grid; index 4
            // ends up in column 0.
            var midfield3 = new StackLayout();
            midfield3.HorizontalOptions = LayoutOptions.Center;


            var midfield3_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield3.Children.Add(midfield3_image1);

            var midfield3_label1 = new Label()
            {
                Text = awaylinesup[4].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            midfield3.Children.Add(midfield3_label1);

            // Index 3, column 1 of row 3.
            var midfield4 = new StackLayout();
            midfield4.HorizontalOptions = LayoutOptions.Center;


            var midfield4_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield4.Children.Add(midfield4_image1);

            var midfield4_label1 = new Label()
            {
                Text = awaylinesup[3].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            midfield4.Children.Add(midfield4_label1);

            // Index 2, column 2 of row 3.
            var midfield5 = new StackLayout();
            midfield5.HorizontalOptions = LayoutOptions.Center;


            var midfield5_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield5.Children.Add(midfield5_image1);

            var midfield5_label1 = new Label()
            {
                Text = awaylinesup[2].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            midfield5.Children.Add(midfield5_label1);

            // Index 1, rightmost column of row 3, so this row also counts down from left to right:
            // 4, 3, 2, 1.
            var midfield6 = new StackLayout();
            midfield6.HorizontalOptions = LayoutOptions.Center;


            var midfield6_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            midfield6.Children.Add(midfield6_image1);

            var midfield6_label1 = new Label()
            {
                Text = awaylinesup[1].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            midfield6.Children.Add(midfield6_label1);

            // Index 0, alone in the bottom row.
            var goalie = new StackLayout();
            goalie.HorizontalOptions = LayoutOptions.Center;


            var goalie_image1 = new CachedImage()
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
                Source = "http://www.playerphotos.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new CircleTransformation()
                }
            };
            goalie.Children.Add(goalie_image1);

            var goalie_label1 = new Label()
            {
                Text = awaylinesup[0].Playername,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            };
            goalie.Children.Add(goalie_label1);

            // Each call puts one stack into one cell of row 3 of pitch1. These outer columns have
            // the same widths as midfield_line above, so the two four-player rows stay aligned.
            pitch1.Children.Add(midfield3, 0, 3);
            pitch1.Children.Add(midfield4, 1, 3);
            pitch1.Children.Add(midfield5, 2, 3);
            pitch1.Children.Add(midfield6, 3, 3);
            // Bottom row, added directly with no wrapper grid. Spanning all four columns centres
            // the single player, as the wrappers do for the two top rows.
            pitch1.Children.Add(goalie, 0, 4);
            Grid.SetColumnSpan(goalie, 4);



            // The caller gets a view with no parent yet and decides where to place it. Each call
            // creates new CachedImage and Label instances, so a returned grid shares no views with
            // earlier ones.
            return pitch1;
        }

        
    }
}
