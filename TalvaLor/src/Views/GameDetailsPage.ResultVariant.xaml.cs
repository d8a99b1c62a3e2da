/*
 * Builds, in code, the list cell that shows one game result: a gray rounded badge with the result
 * on the left, the tournament name and date on the first row, the two teams with the score between
 * them on the second, and a thin black rule underneath. Each label binds by property name to the
 * cell's binding context, so the cell shows whatever item the list gives it. Every call creates a
 * new set of controls, so no cell shares views with another.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        private ViewCell LoadDataTemplate()
        {
            Grid grid = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(5, 0, 5, 5)
            };
            // The first two rows size to their content. The third is fixed at one unit so it holds
            // only the divider line.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            // Column widths are in the ratio 1:4:1:4. For example, a 300-unit-wide cell loses 10
            // units to the left and right padding, leaving 290. Split into 10 shares of 29, the
            // columns are 29, 116, 29 and 116 units wide.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });

            Frame resultFrame = new Frame
            {
                CornerRadius = 5,
                BackgroundColor = Color.Gray,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            Grid.SetColumn(resultFrame, 0);
            Grid.SetRow(resultFrame, 0);
            // The badge spans both content rows, so it stays vertically centred beside both the
            // header row and the team row.
            Grid.SetRowSpan(resultFrame, 2);

            Label labelResult = new Label();
            // The binding path must match the bound item's property name exactly, including
            // underscores and letter case. If it does not match, the label stays empty.
            labelResult.SetBinding(Label.TextProperty, new Binding("W_d_l_result"));
            labelResult.Margin = new Thickness(5, 0, 5, 0);
            labelResult.FontAttributes = FontAttributes.Bold;
            labelResult.TextColor = Color.White;
            labelResult.FontSize = 16;
            labelResult.VerticalOptions = LayoutOptions.Center;
            labelResult.VerticalTextAlignment = TextAlignment.Center;
            resultFrame.Content = labelResult;
            grid.Children.Add(resultFrame);

            Label labelTournament = new Label();
            Grid.SetColumn(labelTournament, 1);
            Grid.SetRow(labelTournament, 0);
            labelTournament.SetBinding(Label.TextProperty, new Binding("Tournament_name"));
            labelTournament.FontAttributes = FontAttributes.Bold;
            labelTournament.TextDecorations = TextDecorations.Underline;
            labelTournament.FontSize = 10;
            labelTournament.Margin = new Thickness(10, 0, 0, 0);
            labelTournament.VerticalOptions = LayoutOptions.Center;
            labelTournament.HorizontalOptions = LayoutOptions.Start;
            grid.Children.Add(labelTournament);

            Label labelDate = new Label();
            // The date shares column 3 with the second team but sits on row 0. End alignment keeps
            // it flush right above that team name.
            Grid.SetColumn(labelDate, 3);
            Grid.SetRow(labelDate, 0);
            labelDate.SetBinding(Label.TextProperty, new Binding("Dateofgame"));
            labelDate.FontAttributes = FontAttributes.Bold;
            labelDate.FontSize = 10;
            labelDate.Margin = new Thickness(0, 0, 10, 0);
            labelDate.VerticalOptions = LayoutOptions.Center;
            labelDate.HorizontalOptions = LayoutOptions.End;
            grid.Children.Add(labelDate);

            Label labelName = new Label();
            Grid.SetColumn(labelName, 1);
            Grid.SetRow(labelName, 1);
            labelName.SetBinding(Label.TextProperty, new Binding("Team1"));
            labelName.FontAttributes = FontAttributes.Bold;
            labelName.FontSize = 11;
            labelName.VerticalOptions = LayoutOptions.Center;
            labelName.HorizontalOptions = LayoutOptions.StartAndExpand;
            grid.Children.Add(labelName);

            Label scoreLabel = new Label();
            // The score takes the narrow column 2 between the two team columns. Team1 is aligned
            // to the start and Team2 to the end, so the names sit outward from the score.
            Grid.SetColumn(scoreLabel, 2);
            Grid.SetRow(scoreLabel, 1);
            scoreLabel.SetBinding(Label.TextProperty, new Binding("Score"));
            scoreLabel.FontAttributes = FontAttributes.Bold;
            scoreLabel.FontSize = 14;
            scoreLabel.TextColor = Color.Black;
            scoreLabel.VerticalOptions = LayoutOptions.Center;
            scoreLabel.HorizontalOptions = LayoutOptions.Center;
            grid.Children.Add(scoreLabel);

            Label labelName1 = new Label();
            Grid.SetColumn(labelName1, 3);
            Grid.SetRow(labelName1, 1);
            labelName1.SetBinding(Label.TextProperty, new Binding("Team2"));
            labelName1.FontAttributes = FontAttributes.Bold;
            labelName1.FontSize = 11;
            labelName1.VerticalOptions = LayoutOptions.Center;
            labelName1.HorizontalOptions = LayoutOptions.EndAndExpand;
            grid.Children.Add(labelName1);

            BoxView line = new BoxView
            {
                BackgroundColor = Color.Black,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(line, 2);
            Grid.SetColumn(line, 0);
            // Spanning all four columns makes the line run the full width inside the grid's
            // padding.
            Grid.SetColumnSpan(line, 4);
            grid.Children.Add(line);

            // Wrapping the grid in a ViewCell lets it serve as a list row.
            return new ViewCell { View = grid };
        }
    }
}
