/*
 * Builds a small gray, rounded frame in code, holding a centered bold white label that shows the
 * Position value of whatever the frame is bound to, and returns it as a plain object.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TalvaLor.Views
{
    public partial class GameDetails : BackbuttonContentPage
    {
        private static object LoadPositionTemplate()
        {
            Label lblscore2 = new Label();
            Frame frame = new Frame();
            INameScope nameScope = new NameScope();
            // The name scope is attached to the frame so the label can be looked up as "lblscore2"
            // within this frame.
            NameScope.SetNameScope(frame, nameScope);
            nameScope.RegisterName("lblscore2", lblscore2);
            if (lblscore2.StyleId == null)
                lblscore2.StyleId = "lblscore2";
            frame.CornerRadius = 5f;
            frame.BackgroundColor = Color.Gray;
            frame.HorizontalOptions = LayoutOptions.Center;
            frame.VerticalOptions = LayoutOptions.Center;
            frame.Margin = new Thickness(0);
            // Zero padding leaves the label's 5-unit side margins as the only space around the
            // number.
            frame.Padding = new Thickness(0);
            // No source is given, so the path resolves against the BindingContext the frame
            // inherits.
            lblscore2.SetBinding(Label.TextProperty, "Position");
            lblscore2.Margin = new Thickness(5, 0, 5, 0);
            lblscore2.FontAttributes = FontAttributes.Bold;
            lblscore2.TextColor = Color.White;
            lblscore2.FontSize = 14;
            lblscore2.HorizontalTextAlignment = TextAlignment.Center;
            lblscore2.VerticalOptions = LayoutOptions.Center;
            lblscore2.VerticalTextAlignment = TextAlignment.Center;
            frame.Content = lblscore2;
            return frame;
        }
    }
}
