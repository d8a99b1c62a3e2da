/*
 * Builds, in code, the visual tree for one row of a live games list. The row shows the match time
 * and in-game time, both scores, two team logos and two team names, with a thin separator line
 * underneath. All controls are created first, then configured, nested and finally wrapped in a
 * ViewCell. Every value shown comes from a binding by property name against the cell's binding
 * context, so the bound item's property names must match the strings used here.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public partial class GameListGroupingPageView : ContentView
    {
        private sealed partial class LiveGameRowTemplate
        {
            /// <summary>
            /// Returns a new ViewCell on each call, so no control instance is shared between rows.
            /// The return type is object, so callers must cast the result to use it as a cell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // These four rows are split between two grids: the first two go to the outer grid,
                // the last two to the inner grid.
                RowDefinition rowDefinition = new RowDefinition();
                RowDefinition rowDefinition2 = new RowDefinition();
                RowDefinition rowDefinition3 = new RowDefinition();
                RowDefinition rowDefinition4 = new RowDefinition();
                // All four columns belong to the inner grid, which holds the row's visible
                // content.
                ColumnDefinition columnDefinition = new ColumnDefinition();
                ColumnDefinition columnDefinition2 = new ColumnDefinition();
                ColumnDefinition columnDefinition3 = new ColumnDefinition();
                ColumnDefinition columnDefinition4 = new ColumnDefinition();
                Label label = new Label();
                Label label2 = new Label();
                StackLayout stackLayout = new StackLayout();
                Label label3 = new Label();
                Label label4 = new Label();
                StackLayout stackLayout2 = new StackLayout();
                Image image = new Image();
                Image image2 = new Image();
                StackLayout stackLayout3 = new StackLayout();
                Label label5 = new Label();
                Label label6 = new Label();
                StackLayout stackLayout4 = new StackLayout();
                Grid grid = new Grid();
                Frame frame = new Frame();
                Grid grid2 = new Grid();
                StackLayout stackLayout5 = new StackLayout();

                ViewCell viewCell = new ViewCell();

                // The star row lets the content take all height not used by the one-unit separator
                // row below it.
                rowDefinition.Height = GridLength.Star;
                grid2.RowDefinitions.Add(rowDefinition);

                // This one-unit row holds the Frame that draws the separator line.
                rowDefinition2.Height = new GridLength(1);
                grid2.RowDefinitions.Add(rowDefinition2);

                // Fixes the content height at 30 units, so each stacked pair in a column must fit
                // in that height.
                rowDefinition3.Height = new GridLength(30);
                grid.RowDefinitions.Add(rowDefinition3);

                rowDefinition4.Height = new GridLength(1);
                grid.RowDefinitions.Add(rowDefinition4);

                // Three fixed widths total 75 units (40 + 15 + 20), and the star column gets the
                // rest. For example, a 360-unit-wide cell leaves 285 units for the team names.
                columnDefinition.Width = new GridLength(40);
                grid.ColumnDefinitions.Add(columnDefinition);

                columnDefinition2.Width = new GridLength(15);
                grid.ColumnDefinitions.Add(columnDefinition2);

                columnDefinition3.Width = new GridLength(20);
                grid.ColumnDefinitions.Add(columnDefinition3);

                columnDefinition4.Width = GridLength.Star;
                grid.ColumnDefinitions.Add(columnDefinition4);

                // Column 0 stacks the match time above the in-game time.
                stackLayout.SetValue(Grid.RowProperty, 0);
                stackLayout.SetValue(Grid.ColumnProperty, 0);
                // Zero spacing keeps each pair of stacked items close enough to fit the fixed
                // 30-unit row.
                stackLayout.SetValue(StackLayout.SpacingProperty, 0.0);
                stackLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                // Binding paths are resolved by name at run time, so renaming a property on the
                // bound item breaks the binding without a compile error.
                label.SetBinding(Label.TextProperty, "Matchtime");
                label.SetValue(Label.FontSizeProperty, 14.0);
                label.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                stackLayout.Children.Add(label);

                label2.SetBinding(Label.TextProperty, "Timeingame");
                label2.SetValue(Label.FontSizeProperty, 14.0);
                // The text color is bound too, so the item controls how the in-game time is
                // colored.
                label2.SetBinding(Label.TextColorProperty, "TimeingameColor");
                label2.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                stackLayout.Children.Add(label2);
                grid.Children.Add(stackLayout);

                // Column 1 stacks the team 1 score above the team 2 score, so they line up with
                // the logos and names in later columns.
                stackLayout2.SetValue(Grid.RowProperty, 0);
                stackLayout2.SetValue(Grid.ColumnProperty, 1);
                stackLayout2.SetValue(StackLayout.SpacingProperty, 0.0);
                stackLayout2.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                stackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label3.SetBinding(Label.TextProperty, "Score1");
                label3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label3.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                // Centering both the label and its text keeps one- and two-digit scores aligned
                // inside the narrow 15-unit column.
                label3.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                label3.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label3.SetValue(Label.FontSizeProperty, 14.0);
                stackLayout2.Children.Add(label3);

                label4.SetBinding(Label.TextProperty, "Score2");
                label4.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label4.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label4.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                label4.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label4.SetValue(Label.FontSizeProperty, 14.0);
                stackLayout2.Children.Add(label4);
                grid.Children.Add(stackLayout2);

                // Column 2 stacks the two team logos in the same top and bottom order as the
                // scores and names.
                stackLayout3.SetValue(Grid.RowProperty, 0);
                stackLayout3.SetValue(Grid.ColumnProperty, 2);
                stackLayout3.SetValue(StackLayout.SpacingProperty, 0.0);
                stackLayout3.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                image.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                image.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                image.SetBinding(Image.SourceProperty, "Logo1");
                // A fixed 20 by 20 size matches the 20-unit column width, so logo images are sized
                // to the column whatever their source dimensions.
                image.SetValue(VisualElement.WidthRequestProperty, 20.0);
                image.SetValue(VisualElement.HeightRequestProperty, 20.0);
                stackLayout3.Children.Add(image);

                image2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                image2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                image2.SetBinding(Image.SourceProperty, "Logo2");
                image2.SetValue(VisualElement.WidthRequestProperty, 20.0);
                image2.SetValue(VisualElement.HeightRequestProperty, 20.0);
                stackLayout3.Children.Add(image2);
                grid.Children.Add(stackLayout3);

                // Column 3 is the star column, so long team names get whatever width remains.
                stackLayout4.SetValue(Grid.RowProperty, 0);
                stackLayout4.SetValue(Grid.ColumnProperty, 3);
                stackLayout4.SetValue(StackLayout.SpacingProperty, 0.0);
                stackLayout4.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                label5.SetBinding(Label.TextProperty, "Team1");
                label5.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                // Start alignment left-aligns the names, unlike the centered time, score and logo
                // columns.
                label5.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                label5.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label5.SetValue(Label.FontSizeProperty, 14.0);
                stackLayout4.Children.Add(label5);

                label6.SetBinding(Label.TextProperty, "Team2");
                label6.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label6.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                label6.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label6.SetValue(Label.FontSizeProperty, 14.0);
                stackLayout4.Children.Add(label6);
                grid.Children.Add(stackLayout4);
                // No row is set on the inner grid, so it takes the default row 0 of the outer
                // grid, which is the star row.
                grid2.Children.Add(grid);

                // Placing the Frame in row 1 puts it below the content as a separator.
                frame.SetValue(Grid.RowProperty, 1);
                frame.SetValue(Frame.OutlineColorProperty, Color.Black);
                frame.SetValue(Frame.HasShadowProperty, true);
                // A one-unit height request makes the outlined Frame draw as a thin horizontal
                // line.
                frame.SetValue(VisualElement.HeightRequestProperty, 1.0);
                grid2.Children.Add(frame);
                // The outer StackLayout wraps the grid as the cell's single root view.
                stackLayout5.Children.Add(grid2);
                // Assigning the View last attaches the finished tree to the cell in one step.
                viewCell.View = stackLayout5;

                // The caller receives the cell with its bindings set but no binding context;
                // values appear only once a context is supplied.
                return viewCell;
            }
        }
    }
}
