/*
 * Builds a lineup picture for one match: a Xamarin.Forms grid with a pitch image behind it. The
 * home team's eleven are arranged downward from the top in a one–four–four–two shape, and the away
 * team's eleven are arranged upward from the bottom in the same shape. Each player becomes a small
 * stack holding a round, cached photo fetched by the player's id, above a centred name label. The
 * two formation strings are only shown as text at the top and bottom edges and never drive
 * placement, so the layout is the same whatever they say. The method keeps no state between calls
 * and returns a fresh grid every time.
 */
using System;
using System.Collections.Generic;

using FFImageLoading.Transformations;

using TalvaLor.Model.GameDetailsModel;

using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;

using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {

        /// <summary>
        /// Takes the two starting lists and the two caption strings and returns a grid ready to
        /// insert into a page. Both lists must hold at least eleven entries, because indices 0
        /// through 10 are read directly. A shorter list makes the List indexer throw
        /// ArgumentOutOfRangeException partway through building, and a null list throws
        /// NullReferenceException at its first access. Entries past index 10 are ignored. Index
        /// order decides position: for each side, index 0 sits alone on the row nearest that side's
        /// edge, and indices 1–4, 5–8 and 9–10 fill the next three rows toward the middle.
        /// </summary>
        public static Grid getSquad442(List<FootballTeamPlayers> homelinesup, List<FootballTeamPlayers> awaylinesup, string formation1, string formation2)
        {
            // Ten rows by four columns. Rows 0 and 9 hold the formation captions, rows 1–4 hold
            // the home side, and rows 5–8 hold the away side. The away rows are mirrored so that
            // the two index-0 players sit at opposite edges.
            var grid = new Grid();
            // Caption rows are 30 units tall and each of the eight player rows is 80, so the grid
            // asks for 30 + 8 × 80 + 30 = 700 units of height regardless of the screen. Each
            // 80-unit row has to fit a 50-unit photo plus a name label, so longer names that wrap
            // can crowd the row.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            // Bottom caption row, the same 30-unit height as the top one, reserved for the second
            // formation string.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            // Four equal star columns split the available width evenly; at a width of 360 each
            // column gets 90 units. Rows of four players use one column each, the pair rows use
            // only the middle columns 1 and 2, and the single-player rows span all four columns.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Pitch background. It is added to the grid before any player, so it is drawn
            // underneath them, and later it is stretched over all 10 rows and all 4 columns.
            var imagefield = new Image { Source = "field3.jpg", VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
            // Top caption, start-aligned with 30 units of left inset and 15 of top inset
            // (Thickness takes left, top, right, bottom). The insets keep the text off the very
            // edge of the pitch image.
            var formation1label = new Label { Text = formation1, HorizontalOptions = LayoutOptions.Start, TextColor = Color.White, Margin = new Thickness(30, 15, 0, 0) };
            // Bottom caption, end-aligned with a 30-unit right inset, so the two captions sit in
            // opposite corners of the grid.
            var formation2label = new Label { Text = formation2, HorizontalOptions = LayoutOptions.End, TextColor = Color.White, Margin = new Thickness(0, 0, 30, 0) };

            // Every player cell follows the same pattern: a horizontally centred StackLayout whose
            // first child is the photo and whose second is the name, so the photo always sits
            // above the name. This cell is home index 0, later placed alone in row 1 across all
            // four columns.
            var stacklayoutone = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            // Photo settings shared by all 22 images. Each image is kept in FFImageLoading's cache
            // for 30 days, decoded at about the 50 × 50 view size rather than at full resolution,
            // retried twice with 250 ms between tries, and clipped to a circle by
            // CircleTransformation. The same placeholder file is used while loading and on error,
            // so a failed download looks the same as one still pending. The URL is the fixed
            // prefix, then the string form of Playerid, then ".png"; changing how ids are
            // formatted changes which file is requested.
            var imageone = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stacklayoutone.Children.Add(imageone);

            // Centred both as a view and as text, so a name that wraps onto two lines stays
            // centred under the photo.
            var nameone = new Label { Text = homelinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stacklayoutone.Children.Add(nameone);

            // Home index 1. Together with indices 2, 3 and 4 it fills row 2 from column 0 to
            // column 3 in index order.
            var stacklayouttwo = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagetwo = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stacklayouttwo.Children.Add(imagetwo);

            var nametwo = new Label { Text = homelinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stacklayouttwo.Children.Add(nametwo);

            // Home index 2, placed in column 1 of row 2.
            var stackLayoutThree = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageThree = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutThree.Children.Add(imageThree);

            var nameThree = new Label { Text = homelinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutThree.Children.Add(nameThree);

            // Home index 3, placed in column 2 of row 2.
            var stackLayoutfour = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagefour = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutfour.Children.Add(imagefour);

            var namefour = new Label { Text = homelinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutfour.Children.Add(namefour);

            // Home index 4, the rightmost cell (column 3) of row 2.
            var stackLayoutfive = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagefive = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutfive.Children.Add(imagefive);

            var namefive = new Label { Text = homelinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutfive.Children.Add(namefive);

            // Home index 5 starts the second row of four, row 3, at column 0; indices 6, 7 and 8
            // follow left to right.
            var stackLayoutsix = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagesix = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutsix.Children.Add(imagesix);

            var namesix = new Label { Text = homelinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutsix.Children.Add(namesix);

            // Home index 6, placed in column 1 of row 3.
            var stackLayoutseven = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageseven = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutseven.Children.Add(imageseven);

            var nameseven = new Label { Text = homelinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutseven.Children.Add(nameseven);

            // Home index 7, placed in column 2 of row 3.
            var stackLayouteight = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageeight = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayouteight.Children.Add(imageeight);

            var nameeight = new Label { Text = homelinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayouteight.Children.Add(nameeight);

            // Home index 8, the rightmost cell (column 3) of row 3.
            var stackLayoutnine = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagenine = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutnine.Children.Add(imagenine);

            var namenine = new Label { Text = homelinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutnine.Children.Add(namenine);

            // Home index 9. With index 10 it forms the pair in row 4, columns 1 and 2, which is
            // the home row closest to the middle of the pitch.
            var stackLayoutten = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageten = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutten.Children.Add(imageten);

            var nameten = new Label { Text = homelinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutten.Children.Add(nameten);

            // Home index 10, the last home entry read, placed in row 4, column 2. After this cell
            // only awaylinesup is read.
            var stackLayouteleven = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageeleven = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + homelinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayouteleven.Children.Add(imageeleven);

            var nameeleven = new Label { Text = homelinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayouteleven.Children.Add(nameeleven);

            // The away side starts here and is built from index 10 down to index 0. In these away
            // variable names the number matches the list index, while in the home names above the
            // number is one higher than the index. This cell is away index 10, placed in row 5,
            // column 1, the away row nearest the middle.
            var stackLayouttenrev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagetenrev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[10].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayouttenrev.Children.Add(imagetenrev);

            var nametenrev = new Label { Text = awaylinesup[10].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayouttenrev.Children.Add(nametenrev);

            // Away index 9, placed in row 5, column 2. Home index 9 sits left of home index 10,
            // but here the away pair is reversed, so the away side reads as a mirror image of the
            // home side.
            var stackLayoutninerev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageninerev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[9].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutninerev.Children.Add(imageninerev);

            var nameninerev = new Label { Text = awaylinesup[9].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutninerev.Children.Add(nameninerev);

            // Away index 8, placed in row 6, column 0. Away rows of four run from high index on
            // the left to low index on the right, so away index 5 ends up at column 3, whereas
            // home index 5 sits at column 0.
            var stackLayouteightrev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageeightrev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[8].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayouteightrev.Children.Add(imageeightrev);

            var nameeightrev = new Label { Text = awaylinesup[8].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayouteightrev.Children.Add(nameeightrev);

            // Away index 7, placed in row 6, column 1.
            var stackLayoutsevenrev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagesevenrev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[7].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutsevenrev.Children.Add(imagesevenrev);

            var namesevenrev = new Label { Text = awaylinesup[7].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutsevenrev.Children.Add(namesevenrev);




            // Away index 6, placed in row 6, column 2.
            var stackLayoutsixrev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagesixrev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[6].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutsixrev.Children.Add(imagesixrev);

            var namesixrev = new Label { Text = awaylinesup[6].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutsixrev.Children.Add(namesixrev);


            // Away index 5, the rightmost cell of row 6.
            var stackLayoutfiverev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagefiverev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[5].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutfiverev.Children.Add(imagefiverev);

            var namefiverev = new Label { Text = awaylinesup[5].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutfiverev.Children.Add(namefiverev);

            // Away index 4, placed in row 7, column 0. This row again runs from the higher index
            // on the left down to index 1 on the right.
            var stackLayoutfourrev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagefourrev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[4].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutfourrev.Children.Add(imagefourrev);

            var namefourrev = new Label { Text = awaylinesup[4].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutfourrev.Children.Add(namefourrev);


            // Away index 3, placed in row 7, column 1.
            var stackLayoutthreerev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagethreerev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[3].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutthreerev.Children.Add(imagethreerev);

            var namethreerev = new Label { Text = awaylinesup[3].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutthreerev.Children.Add(namethreerev);

            // Away index 2, placed in row 7, column 2.
            var stackLayouttworev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagetworev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[2].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayouttworev.Children.Add(imagetworev);

            var nametworev = new Label { Text = awaylinesup[2].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayouttworev.Children.Add(nametworev);

            // Away index 1, the rightmost cell of row 7.
            var stackLayoutonerev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imageonerev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[1].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutonerev.Children.Add(imageonerev);

            var nameonerev = new Label { Text = awaylinesup[1].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutonerev.Children.Add(nameonerev);

            // Away index 0, the last cell built. It is placed alone in row 8 across all four
            // columns, mirroring home index 0 in row 1.
            var stackLayoutzerorev = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            var imagezerorev = new FFImageLoading.Forms.CachedImage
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
                Source = "http://players.example/player-images/" + awaylinesup[0].Playerid + ".png",
                Transformations = new List<FFImageLoading.Work.ITransformation> {
                       new CircleTransformation()
                   }
            };
            stackLayoutzerorev.Children.Add(imagezerorev);

            var namezerorev = new Label { Text = awaylinesup[0].Playername, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            stackLayoutzerorev.Children.Add(namezerorev);

            // Placement happens only after all cells exist. Children.Add(view, left, top) takes
            // the column first and the row second, so (0, 1) means column 0, row 1. The pitch goes
            // in first so that every later child is drawn above it.
            grid.Children.Add(imagefield, 0, 0);
            // Spans are set after adding the view. Without them the pitch image would fill only
            // the top-left cell instead of the whole grid.
            Grid.SetRowSpan(imagefield, 10);
            Grid.SetColumnSpan(imagefield, 4);
            // The caption shares row 0 with the pitch. It spans all columns so that its Start
            // alignment is measured against the full grid width, not one quarter of it.
            grid.Children.Add(formation1label, 0, 0);
            Grid.SetColumnSpan(formation1label, 4);
            // Spanning all four columns while the stack itself is centred is what puts a single
            // player in the horizontal middle. Without the span the player would sit centred
            // inside column 0 only.
            grid.Children.Add(stacklayoutone, 0, 1);
            Grid.SetColumnSpan(stacklayoutone, 4);

            // Row 2: home indices 1 to 4, left to right, one per column.
            grid.Children.Add(stacklayouttwo, 0, 2);
            grid.Children.Add(stackLayoutThree, 1, 2);
            grid.Children.Add(stackLayoutfour, 2, 2);
            grid.Children.Add(stackLayoutfive, 3, 2);

            // Row 3: home indices 5 to 8, left to right, one per column.
            grid.Children.Add(stackLayoutsix, 0, 3);
            grid.Children.Add(stackLayoutseven, 1, 3);
            grid.Children.Add(stackLayouteight, 2, 3);
            grid.Children.Add(stackLayoutnine, 3, 3);

            // Row 4: home indices 9 and 10 in the two middle columns. Columns 0 and 3 stay empty
            // and show the pitch through them.
            grid.Children.Add(stackLayoutten, 1, 4);
            grid.Children.Add(stackLayouteleven, 2, 4);

            // Row 5: away indices 10 and 9 in the middle columns, mirroring row 4 across the
            // centre line between rows 4 and 5.
            grid.Children.Add(stackLayouttenrev, 1, 5);
            grid.Children.Add(stackLayoutninerev, 2, 5);

            // Row 6: away indices 8 down to 5, left to right, mirroring row 3.
            grid.Children.Add(stackLayouteightrev, 0, 6);
            grid.Children.Add(stackLayoutsevenrev, 1, 6);
            grid.Children.Add(stackLayoutsixrev, 2, 6);
            grid.Children.Add(stackLayoutfiverev, 3, 6);

            // Row 7: away indices 4 down to 1, left to right, mirroring row 2.
            grid.Children.Add(stackLayoutfourrev, 0, 7);
            grid.Children.Add(stackLayoutthreerev, 1, 7);
            grid.Children.Add(stackLayouttworev, 2, 7);
            grid.Children.Add(stackLayoutonerev, 3, 7);

            // Away index 0 in row 8, spanned and centred the same way as home index 0 in row 1.
            grid.Children.Add(stackLayoutzerorev, 0, 8);
            Grid.SetColumnSpan(stackLayoutzerorev, 4);
            // The second caption goes in the last row. Its End alignment together with the
            // full-width span puts it at the grid's right edge, opposite the first caption.
            grid.Children.Add(formation2label, 0, 9);
            Grid.SetColumnSpan(formation2label, 4);

            // The grid is returned without being attached to any page; the caller decides where it
            // goes.
            return grid;
        }

    }
}
