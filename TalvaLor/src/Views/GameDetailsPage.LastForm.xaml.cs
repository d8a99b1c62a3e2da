/*
 * Builds a list-cell template that shows each item's last-game character as bold white text in a
 * small gray frame. Each item's binding context supplies the text.
 */
using TalvaLor.Helpers;
using TalvaLor.ViewModels;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        private static DataTemplate CreateLastGameCharacterTemplate()
        {
            // The factory lambda runs once for each cell the list creates, so every cell gets its
            // own label, frame and layout instead of sharing view instances.
            return new DataTemplate(() =>
            {
                var characterLabel = new Label
                {
                    Margin = new Thickness(5, 0, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The path is a string resolved at runtime against the cell's BindingContext, so
                // renaming that property is not caught at compile time.
                characterLabel.SetBinding(Label.TextProperty, "LastgameCharacter");

                var characterFrame = new Frame
                {
                    BackgroundColor = Color.Gray,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0),
                    Padding = new Thickness(2),
                    Content = characterLabel
                };
                Grid.SetColumn(characterFrame, 0);
                Grid.SetRow(characterFrame, 0);

                var cellLayout = new StackLayout
                {
                    Padding = new Thickness(1)
                };
                cellLayout.Children.Add(characterFrame);

                // Returns a ViewCell because list item templates must produce a Cell, not a bare
                // View.
                return new ViewCell
                {
                    View = cellLayout
                };
            });
        }
    }
}
