/*
 * Builds in code the row view for a game list inside the GameDetails page: a white grid with a
 * grey result badge on the left, a header with tournament name and date, the two team names around
 * the score, and a thin black divider underneath. All text comes from bindings, so the values are
 * taken by property name from whatever item becomes the cell's binding context. Nothing is stored
 * between calls, and each call produces a separate view tree.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public partial class GameDetails : BackbuttonContentPage
    {
        private sealed partial class LastGameRowTemplate
        {
            /// <summary>
            /// Returns object, the shape of the Func&lt;object&gt; factory that a Xamarin.Forms
            /// DataTemplate accepts. A fresh ViewCell and child views are built on every call, so
            /// no view is shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                var grid = new Grid();
                grid.BackgroundColor = Color.White;
                grid.Margin = new Thickness(0.0);
                grid.RowSpacing = 0.0;
                grid.ColumnSpacing = 0.0;
                grid.Padding = new Thickness(5.0, 0.0, 5.0, 5.0);
                // The first two rows size to their content (header, then teams and score). The
                // third row is fixed at 1 unit to hold the divider.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0) });
                // The star widths split the space 1:4:1:4. For example, with 310 units of width
                // minus 10 units of left and right padding, one star is 30, giving columns of 30,
                // 120, 30 and 120.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.0, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.0, GridUnitType.Star) });

                var resultFrame = new Frame();
                resultFrame.SetValue(Grid.ColumnProperty, 0);
                resultFrame.SetValue(Grid.RowProperty, 0);
                // Spanning rows 0 and 1 lets the badge, centred in column 0, sit level with both
                // the header and the team line.
                resultFrame.SetValue(Grid.RowSpanProperty, 2);
                resultFrame.CornerRadius = 5f;
                resultFrame.BackgroundColor = Color.Gray;
                resultFrame.HorizontalOptions = LayoutOptions.Center;
                resultFrame.VerticalOptions = LayoutOptions.Center;
                resultFrame.Margin = new Thickness(0.0);
                resultFrame.Padding = new Thickness(0.0);

                var resultLabel = new Label();
                // The binding path is matched by name against the bound item's properties, so a
                // renamed model property must be renamed here too.
                resultLabel.SetBinding(Label.TextProperty, "W_d_l_result");
                resultLabel.Margin = new Thickness(5.0, 0.0, 5.0, 0.0);
                resultLabel.FontAttributes = FontAttributes.Bold;
                resultLabel.TextColor = Color.White;
                resultLabel.FontSize = 16.0;
                resultLabel.VerticalOptions = LayoutOptions.Center;
                resultLabel.VerticalTextAlignment = TextAlignment.Center;
                resultFrame.Content = resultLabel;
                grid.Children.Add(resultFrame);

                // The header occupies row 0 across columns 1–3 (9 of the 10 stars). Its own 4:1
                // split gives the event name four fifths of that width and the date one fifth.
                var headerGrid = new Grid();
                headerGrid.SetValue(Grid.RowProperty, 0);
                headerGrid.SetValue(Grid.ColumnProperty, 1);
                headerGrid.SetValue(Grid.ColumnSpanProperty, 3);
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.0, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });

                var eventLabel = new Label();
                eventLabel.SetValue(Grid.ColumnProperty, 0);
                eventLabel.SetBinding(Label.TextProperty, "Tournament_name");
                eventLabel.FontAttributes = FontAttributes.Bold;
                eventLabel.FontSize = 10.0;
                eventLabel.TextDecorations = TextDecorations.Underline;
                eventLabel.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                eventLabel.VerticalOptions = LayoutOptions.Center;
                eventLabel.HorizontalOptions = LayoutOptions.Start;
                headerGrid.Children.Add(eventLabel);

                var dateofEvent = new Label();
                dateofEvent.SetValue(Grid.ColumnProperty, 1);
                dateofEvent.SetBinding(Label.TextProperty, "Dateofgame");
                dateofEvent.FontAttributes = FontAttributes.Bold;
                dateofEvent.FontSize = 10.0;
                dateofEvent.VerticalOptions = LayoutOptions.Center;
                dateofEvent.HorizontalOptions = LayoutOptions.Center;
                headerGrid.Children.Add(dateofEvent);
                grid.Children.Add(headerGrid);

                // Row 1 mirrors the header's columns. Team 1 sits in the wide column 1, the score
                // in the narrow column 2 and team 2 in column 3.
                var team1Name = new Label();
                team1Name.SetValue(Grid.ColumnProperty, 1);
                team1Name.SetValue(Grid.RowProperty, 1);
                team1Name.SetBinding(Label.TextProperty, "Team1");
                team1Name.FontAttributes = FontAttributes.Bold;
                team1Name.FontSize = 11.0;
                team1Name.Margin = new Thickness(0.0, 5.0, 0.0, 0.0);
                team1Name.VerticalOptions = LayoutOptions.Center;
                // With StartAndExpand here and EndAndExpand on team 2, the names are pushed toward
                // the outer edges, away from the centred score.
                team1Name.HorizontalOptions = LayoutOptions.StartAndExpand;
                grid.Children.Add(team1Name);

                var scoreLabel = new Label();
                scoreLabel.SetValue(Grid.ColumnProperty, 2);
                scoreLabel.SetValue(Grid.RowProperty, 1);
                scoreLabel.SetBinding(Label.TextProperty, "Score");
                scoreLabel.FontAttributes = FontAttributes.Bold;
                scoreLabel.FontSize = 14.0;
                scoreLabel.VerticalOptions = LayoutOptions.Center;
                scoreLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(scoreLabel);

                var team2Name = new Label();
                team2Name.SetValue(Grid.ColumnProperty, 3);
                team2Name.SetValue(Grid.RowProperty, 1);
                team2Name.SetBinding(Label.TextProperty, "Team2");
                team2Name.FontAttributes = FontAttributes.Bold;
                team2Name.FontSize = 11.0;
                team2Name.Margin = new Thickness(0.0, 5.0, 0.0, 0.0);
                team2Name.VerticalOptions = LayoutOptions.Center;
                team2Name.HorizontalOptions = LayoutOptions.EndAndExpand;
                grid.Children.Add(team2Name);

                // The divider spans all four columns in the fixed 1-unit row. A HeightRequest of 1
                // therefore fills that row exactly, and End alignment keeps it on the bottom edge.
                var line = new BoxView();
                line.SetValue(Grid.RowProperty, 2);
                line.SetValue(Grid.ColumnProperty, 0);
                line.SetValue(Grid.ColumnSpanProperty, 4);
                line.BackgroundColor = Color.Black;
                line.HeightRequest = 1.0;
                line.VerticalOptions = LayoutOptions.End;
                line.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.Children.Add(line);

                // The grid becomes the cell's only view. Everything added above is reachable only
                // through it.
                cell.View = grid;
                return cell;
            }
        }
    }
}
