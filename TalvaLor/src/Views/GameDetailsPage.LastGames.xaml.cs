/*
 * Builds, entirely in code, one list row showing a game's result, tournament, date, both teams and
 * score inside a ViewCell. LoadDataTemplate creates a fresh Grid and labels on every call, so no
 * view is shared between cells. Every label binds by property name to the cell's BindingContext.
 * The bound item therefore needs W_d_l_result, Tournament_name, Dateofgame, Team1, Score and
 * Team2, and a missing property leaves that label blank instead of throwing.
 */
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using System.Net.NetworkInformation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
 
 
 


using FFImageLoading.Forms;

using Acr.UserDialogs;
 

 

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        
       



        //07070707070707070707070707070707070 DATA TEMPLATE CALLBACK
        private sealed partial class ResultRowTemplate
        {
            /// <summary>
            /// Returns object rather than ViewCell, which is the shape of the factory delegate a
            /// DataTemplate can call once for each row it creates.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Padding is left 5, top 0, right 5, bottom 5, so the columns share the cell width
                // minus 10; a 370-wide cell leaves 360 to divide.
                var grid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(5, 0, 5, 5)
                };
                // The two auto-height rows hold the header line and the teams line, and the third
                // row is fixed at one unit so the divider adds only a hairline.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // Star widths 1:4:1:4 split the width into tenths: with 360 available the columns
                // get 36, 144, 36 and 144, giving narrow slots for the badge and score between
                // wide text slots.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });

                var resultLabel = new Label
                {
                    Margin = new Thickness(5, 0, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The result text is white, so it is readable only against the gray Frame that
                // holds it.
                resultLabel.SetBinding(Label.TextProperty, "W_d_l_result");

                var resultFrame = new Frame
                {
                    CornerRadius = 5,
                    BackgroundColor = Color.Gray,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Content = resultLabel
                };
                Grid.SetColumn(resultFrame, 0);
                Grid.SetRow(resultFrame, 0);
                // Spanning rows 0 and 1 keeps the result badge centred beside both the header line
                // and the teams line in column 0.
                Grid.SetRowSpan(resultFrame, 2);
                grid.Children.Add(resultFrame);

                var tournamentLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    TextDecorations = TextDecorations.Underline,
                    Margin = new Thickness(5, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                // Column 1, row 0 places the tournament name directly above Team1.
                tournamentLabel.SetBinding(Label.TextProperty, "Tournament_name");
                Grid.SetColumn(tournamentLabel, 1);
                Grid.SetRow(tournamentLabel, 0);
                grid.Children.Add(tournamentLabel);

                var dateLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    Margin = new Thickness(0, 0, 10, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                // Shares column 3 with Team2, and the End alignment plus a 10-unit right margin
                // pins the date to the right edge of the header line.
                dateLabel.SetBinding(Label.TextProperty, "Dateofgame");
                Grid.SetColumn(dateLabel, 3);
                Grid.SetRow(dateLabel, 0);
                grid.Children.Add(dateLabel);

                var team1Label = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 11,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // Team1 is left-aligned in column 1 and Team2 right-aligned in column 3, so the
                // two names sit on either side of the score.
                team1Label.SetBinding(Label.TextProperty, "Team1");
                Grid.SetColumn(team1Label, 1);
                Grid.SetRow(team1Label, 1);
                grid.Children.Add(team1Label);

                var scoreLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The score sits alone in narrow column 2 at size 14, larger than the size-11 team
                // names beside it.
                scoreLabel.SetBinding(Label.TextProperty, "Score");
                Grid.SetColumn(scoreLabel, 2);
                Grid.SetRow(scoreLabel, 1);
                grid.Children.Add(scoreLabel);

                var team2Label = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 11,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                team2Label.SetBinding(Label.TextProperty, "Team2");
                Grid.SetColumn(team2Label, 3);
                Grid.SetRow(team2Label, 1);
                grid.Children.Add(team2Label);

                var divider = new BoxView
                {
                    BackgroundColor = Color.Black,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(divider, 2);
                Grid.SetColumn(divider, 0);
                // Row 2 plus a span of all four columns runs the black line under the whole row,
                // and End alignment keeps it at the row's bottom.
                Grid.SetColumnSpan(divider, 4);
                grid.Children.Add(divider);

                var cell = new ViewCell
                {
                    View = grid
                };
                // The grid is the cell's View, so the BindingContext set on the cell flows down to
                // every label bound above.
                return cell;
            }
        }

    }
}
