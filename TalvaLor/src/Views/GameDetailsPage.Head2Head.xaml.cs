/*
 * Builds, in code, the list cell that shows one past game result. It returns a view cell holding a
 * white grid with three rows and three columns: tournament name and date on top, the two team
 * names around the score in the middle, and a black divider at the bottom. Each label gets its
 * text by binding to a named property of the cell's binding context, so the texts are empty until
 * the hosting list supplies an item.
 */
using TalvaLor.UI;
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        private sealed partial class GameResultCellTemplate
        {
            /// <summary>
            /// Every call builds new labels, grid and cell, so no view is shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(5, 0, 5, 5)
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // This fixed one-unit row holds only the divider, so the separator adds no height
                // beyond its own line.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // The 4:1:4 star widths split the width into nine parts. For example, a 360-unit
                // row minus 5 units of padding on each side leaves 350, giving about 155.6 units
                // to each team column and 38.9 to the score column. Zero column spacing means
                // nothing else is subtracted.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });

                var tournamentLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    TextDecorations = TextDecorations.Underline,
                    Margin = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(tournamentLabel, 0);
                Grid.SetRow(tournamentLabel, 0);
                // The binding path is a property name looked up at run time on the binding
                // context. If no property matches, the text stays empty and no exception is
                // raised.
                tournamentLabel.SetBinding(Label.TextProperty, "Tournament_name");
                grid.Children.Add(tournamentLabel);

                var dateLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    Margin = new Thickness(0, 0, 10, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                // The right-hand margin of 10 mirrors the tournament label's left margin.
                Grid.SetColumn(dateLabel, 2);
                Grid.SetRow(dateLabel, 0);
                dateLabel.SetBinding(Label.TextProperty, "Dateofgame");
                grid.Children.Add(dateLabel);

                var team1Label = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 11,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                Grid.SetColumn(team1Label, 0);
                Grid.SetRow(team1Label, 1);
                team1Label.SetBinding(Label.TextProperty, "Team1");
                grid.Children.Add(team1Label);

                var scoreLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(scoreLabel, 1);
                Grid.SetRow(scoreLabel, 1);
                scoreLabel.SetBinding(Label.TextProperty, "Score");
                grid.Children.Add(scoreLabel);

                var team2Label = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 11,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(team2Label, 2);
                Grid.SetRow(team2Label, 1);
                team2Label.SetBinding(Label.TextProperty, "Team2");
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
                // Without the span of three, the line would cover only the left column.
                Grid.SetColumnSpan(divider, 3);
                grid.Children.Add(divider);

                // Wrapping the grid in a view cell lets it serve as a list row.
                var cell = new ViewCell();
                cell.View = grid;
                return cell;
            }
        }
    }
}
