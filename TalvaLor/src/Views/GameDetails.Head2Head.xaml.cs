/*
 * Builds the visual layout for one list row showing a single game: a header line with the
 * tournament name and date, a line with the first team, the score and the second team, and a
 * one-unit black rule underneath. Every text comes from a string binding path, so it resolves
 * against whatever object becomes the cell's BindingContext. That object needs properties with
 * these exact names.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public partial class GameDetails : BackbuttonContentPage
    {
        private sealed class GameRowTemplate
        {
            /// <summary>
            /// Each call creates a brand-new set of controls, so no two cells share a view.
            /// Returning object rather than ViewCell fits a factory delegate signature of
            /// Func&lt;object&gt;. If a binding path does not match a property, Xamarin.Forms
            /// leaves the label empty and raises no exception.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var tournamentLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    TextDecorations = TextDecorations.Underline,
                    Margin = new Thickness(5, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(tournamentLabel, 0);
                tournamentLabel.SetBinding(Label.TextProperty, "Tournament_name");

                var dateLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(dateLabel, 1);
                dateLabel.SetBinding(Label.TextProperty, "Dateofgame");

                // Spans all three row columns but splits its own width 4:1. With 290 units of
                // usable width, the tournament name gets 232 and the date 58, independent of the
                // score column below.
                var headerGrid = new Grid();
                Grid.SetRow(headerGrid, 0);
                Grid.SetColumn(headerGrid, 0);
                Grid.SetColumnSpan(headerGrid, 3);
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                headerGrid.Children.Add(tournamentLabel);
                headerGrid.Children.Add(dateLabel);

                // StartAndExpand and EndAndExpand, on this label and on the second team's label,
                // push the two names toward the outer edges of their columns, away from the
                // centred score.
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

                // The middle column gets one of nine star units. At 290 units of width that is
                // about 32 units, so long score strings can be clipped or wrapped.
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

                // Sits in row 2, whose absolute height of 1 matches HeightRequest. Taller content
                // here would still be held to one unit.
                var separator = new BoxView
                {
                    BackgroundColor = Color.Black,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(separator, 2);
                Grid.SetColumn(separator, 0);
                Grid.SetColumnSpan(separator, 3);

                // Zero row and column spacing keeps the three rows flush. The 5-unit bottom
                // padding leaves a gap below the separator before the next cell.
                var rowGrid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(5, 0, 5, 5)
                };
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                rowGrid.Children.Add(headerGrid);
                rowGrid.Children.Add(team1Label);
                rowGrid.Children.Add(scoreLabel);
                rowGrid.Children.Add(team2Label);
                rowGrid.Children.Add(separator);

                // The grid is wrapped in a ViewCell because a ViewCell is the Cell type that hosts
                // an arbitrary View.
                return new ViewCell { View = rowGrid };
            }
        }
    }
}
