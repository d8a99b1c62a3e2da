/*
 * Builds the row cell for a live game entirely in code: a ViewCell whose view is a two-row grid,
 * with a four-column game grid above a one-unit separator. LoadDataTemplate assembles the layout
 * and calls three static helpers for the score, logo and team elements, so both teams get the same
 * styling. Every shown value is a binding by property name, so a row fills in only once its
 * binding context has properties with those names. Each call builds and returns a new, independent
 * cell tree.
 */
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Data;
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using CarouselView.FormsPlugin.Abstractions;
using Newtonsoft.Json.Linq;
using FFImageLoading.Forms;


namespace TalvaLor.Views
{
	public partial class GameListGroupingPage : BackbuttonContentPage
	{
        private sealed partial class LiveGameRowTemplate
        {
            /// <summary>
            /// The return type is object, which fits DataTemplate's Func&lt;object&gt; constructor,
            /// but the value returned is always a ViewCell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var matchTimeLabel = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                matchTimeLabel.SetBinding(Label.TextProperty, "Matchtime");

                var timeInGameLabel = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                timeInGameLabel.SetBinding(Label.TextProperty, "Timeingame");
                // The color is bound as well as the text, so the bound object picks the in-game
                // time color for each row.
                timeInGameLabel.SetBinding(Label.TextColorProperty, "TimeingameColor");

                var timeStack = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical
                };
                // These attached properties do nothing until timeStack is added to gameGrid below.
                // Row 0 and column 0 place it in the 40-unit column.
                Grid.SetRow(timeStack, 0);
                Grid.SetColumn(timeStack, 0);
                timeStack.Children.Add(matchTimeLabel);
                timeStack.Children.Add(timeInGameLabel);

                // Each two-item stack adds team 1 before team 2, so the score, logo and name of
                // one team share a line across columns 1 to 3.
                var score1Label = CreateScoreLabel("Score1");
                var score2Label = CreateScoreLabel("Score2");

                var scoreStack = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(scoreStack, 0);
                Grid.SetColumn(scoreStack, 1);
                scoreStack.Children.Add(score1Label);
                scoreStack.Children.Add(score2Label);

                var logoStack = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical
                };
                Grid.SetRow(logoStack, 0);
                Grid.SetColumn(logoStack, 2);
                logoStack.Children.Add(CreateLogoImage("Logo1"));
                logoStack.Children.Add(CreateLogoImage("Logo2"));

                var teamStack = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical
                };
                Grid.SetRow(teamStack, 0);
                Grid.SetColumn(teamStack, 3);
                teamStack.Children.Add(CreateTeamLabel("Team1"));
                teamStack.Children.Add(CreateTeamLabel("Team2"));

                // Column widths are 40, 15 and 20 units, and the star column takes what is left.
                // On a 360-unit-wide row, the team names get 360 minus 75, minus the grid's column
                // spacing.
                var gameGrid = new Grid();
                gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                gameGrid.Children.Add(timeStack);
                gameGrid.Children.Add(scoreStack);
                gameGrid.Children.Add(logoStack);
                gameGrid.Children.Add(teamStack);

                var separator = new Frame
                {
                    OutlineColor = Color.Black,
                    HasShadow = true,
                    HeightRequest = 1
                };
                // Row 1 of the outer grid is the one-unit row, so this Frame draws a thin line
                // under each game.
                Grid.SetRow(separator, 1);

                var rowGrid = new Grid();
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // gameGrid gets no row, so it defaults to row 0, the star row, which takes all
                // height above the separator.
                rowGrid.Children.Add(gameGrid);
                rowGrid.Children.Add(separator);

                var rootStack = new StackLayout();
                rootStack.Children.Add(rowGrid);

                // The layout is wrapped in a ViewCell because list-style controls take cells
                // rather than bare views.
                var cell = new ViewCell();
                cell.View = rootStack;
                return cell;
            }

            /// <summary>
            /// Centers the score both within its slot and as text, so one-digit and two-digit
            /// scores line up in the narrow 15-unit column.
            /// </summary>
            private static Label CreateScoreLabel(string path)
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            /// <summary>
            /// Start alignment keeps both team names flush left against the logos.
            /// </summary>
            private static Label CreateTeamLabel(string path)
            {
                var label = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 14
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            /// <summary>
            /// Uses the same transparent image for the loading and error placeholders, so a slow or
            /// failed logo leaves an empty 20 by 20 slot. RetryCount 2 allows two more tries, and
            /// DownsampleToViewSize decodes the bitmap at the requested view size.
            /// </summary>
            private static CachedImage CreateLogoImage(string path)
            {
                var image = new CachedImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = ImageSource.FromFile("transparent.png"),
                    ErrorPlaceholder = ImageSource.FromFile("transparent.png"),
                    RetryCount = 2,
                    WidthRequest = 20,
                    HeightRequest = 20,
                    BitmapOptimizations = false,
                    DownsampleToViewSize = true
                };
                image.SetBinding(CachedImage.SourceProperty, path);
                return image;
            }
        }
    }
}
