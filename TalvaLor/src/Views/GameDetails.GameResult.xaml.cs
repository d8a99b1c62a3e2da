/*
 * Builds in code the visual for one game-result list item: a white four-column grid with a grey
 * rounded badge holding the win/draw/loss text, a header row with tournament name and date, a row
 * with the two teams around the score, and a thin black rule as the bottom separator. Each label
 * is bound by property name to the item's binding context, so the cell shows whatever object the
 * list assigns to it. Each call to LoadDataTemplate creates a fresh set of controls and returns
 * them inside a new ViewCell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using TalvaLor.Models;
using TalvaLor.ViewModels;
using TalvaLor.UI;
using TalvaLor.DTL;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using TalvaLor.Helpers;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {   
        private sealed class GameResultTemplate
        {
            /// <summary>
            /// Returns object, which matches the Func&lt;object&gt; a Xamarin.Forms DataTemplate
            /// can be built from.
            /// </summary>
            internal object LoadDataTemplate()
            {
                RowDefinition row1 = new RowDefinition() { Height = GridLength.Auto };
                RowDefinition row2 = new RowDefinition() { Height = GridLength.Auto };
                // The third row is exactly one unit tall and holds only the separator line.
                RowDefinition row3 = new RowDefinition() { Height = new GridLength(1) };
                // Star columns split the width 1:4:1:4, so 300 units of width left after padding
                // become 30, 120, 30 and 120.
                ColumnDefinition col1 = new ColumnDefinition() { Width = GridLength.Star };
                ColumnDefinition col2 = new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) };
                ColumnDefinition col3 = new ColumnDefinition() { Width = GridLength.Star };
                ColumnDefinition col4 = new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) };

                Grid grid = new Grid()
                {
                    BackgroundColor = Color.White,
                    Margin = 0.0,
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(5, 0, 5, 5),

                    RowDefinitions =
                    {
                        row1,row2,row3

                    },
                    ColumnDefinitions =
                    {
                        col1,col2,col3,col4
                    }
                };

                Frame frame = new Frame()
                {
                    CornerRadius = 5.0f,
                    BackgroundColor = Color.Gray,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = 0.0,
                    Padding = 0.0
                   
                };
                // Spanning rows 0 and 1 keeps the badge in the narrow first column beside both the
                // header and the team row.
                Grid.SetRowSpan(frame, 2);

                Label W_D_L = new Label()
                {
                    Margin = new Thickness(5, 0, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center

                };
                // Binding paths are plain strings and must match the item's property names; a
                // misspelled path leaves the label blank rather than throwing.
                W_D_L.SetBinding(Label.TextProperty, "W_d_l_result");
                frame.Content = W_D_L;
                // Places the frame at column 0, row 0; together with the row span set above, it
                // covers the first two rows.
                grid.Children.Add(frame,0,0);

                ColumnDefinition headerCol1 = new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) };
                ColumnDefinition headerCol2 = new ColumnDefinition() { Width = GridLength.Star };

                Grid header = new Grid()
                {
                    ColumnDefinitions =
                    {
                        headerCol1,headerCol2
                    }
                };
                // The header sits in row 0 and spans columns 1 to 3, which is 9/10 of the width;
                // its own 4:1 split then gives the tournament name 4/5 of that width and the date
                // 1/5.
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 1);
                Grid.SetColumnSpan(header, 3);

                Label tournamentname = new Label()
                {
                    FontAttributes= FontAttributes.Bold,
                    FontSize=10,
                    TextDecorations= TextDecorations.Underline,
                    Margin=new Thickness(5,0,0,0),
                    VerticalOptions= LayoutOptions.Center,
                    HorizontalOptions= LayoutOptions.Start
                };
                Grid.SetColumn(tournamentname, 0);
                tournamentname.SetBinding(Label.TextProperty, "Tournament_name");
                header.Children.Add(tournamentname);

                Label Dateofgame = new Label()
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions=LayoutOptions.Center,
                };
                Grid.SetColumn(Dateofgame, 1);
                Dateofgame.SetBinding(Label.TextProperty, "Dateofgame");
                header.Children.Add(Dateofgame);

                // No position is passed here, because the row and column were already set as
                // attached properties on the header.
                grid.Children.Add(header);

                Label Team1 = new Label
                {
                    FontAttributes= FontAttributes.Bold,
                    FontSize=11,
                    VerticalOptions=LayoutOptions.Center,
                    HorizontalOptions=LayoutOptions.StartAndExpand,
                    Margin=new Thickness(0,5,0,0)

                };
                Grid.SetColumn(Team1, 1);
                Grid.SetRow(Team1, 1);
                Team1.SetBinding(Label.TextProperty, "Team1");
                grid.Children.Add(Team1);

                // Despite its name, this label is bound to Score and sits in the narrow column 2,
                // between the two teams.
                Label Venue = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(Venue, 2);
                Grid.SetRow(Venue, 1);
                Venue.SetBinding(Label.TextProperty, "Score");
                Venue.TextColor = Color.Black;

                grid.Children.Add(Venue);

                // Team2 mirrors Team1 but is end-aligned in column 3, so the two names sit at
                // opposite sides around the score.
                Label Team2 = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize=11,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0, 5, 0, 0)

                };
                Grid.SetColumn(Team2, 3);
                Grid.SetRow(Team2, 1);
                Team2.SetBinding(Label.TextProperty, "Team2");

                grid.Children.Add(Team2);

                // HeightRequest of 1 matches the one-unit third row, and VerticalOptions End pins
                // the line to the bottom of the cell.
                BoxView endOfList = new BoxView()
                {
                    BackgroundColor = Color.Black,
                    HeightRequest = 1.0,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(endOfList, 2);
                Grid.SetColumn(endOfList, 0);
                // Spanning all four columns draws the separator under the badge as well as under
                // the text.
                Grid.SetColumnSpan(endOfList, 4);

                grid.Children.Add(endOfList);


                // The grid is wrapped in a ViewCell so it can be used as a list cell.
                return new ViewCell { View = grid };
            }
        }

    }
}
