/*
 * Builds a template for a ranking position: a gray, rounded frame holding a bold white label bound
 * to the item's Position value. Each time the template makes content, it creates a new label and
 * frame. It also gives each frame its own name scope, so the label can be looked up as "lblscore2"
 * within that cell.
 */
using FFImageLoading;
using FFImageLoading.Forms;
using TalvaLor.Helpers;
using TalvaLor.Services;
using TalvaLor.ViewModels;
using Newtonsoft.Json;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    public partial class GameDetailsPage : BackbuttonContentPage
    {

        DataTemplate CreatePositionTemplate()
        {
            // The factory runs once per generated cell, so no two cells share controls.
            return new DataTemplate(() =>
            {
                var lblscore2 = new Label
                {
                    StyleId = "lblscore2",
                    Margin = new Thickness(5, 0, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    FontSize = 14,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The path is resolved against each item's BindingContext.
                lblscore2.SetBinding(Label.TextProperty, "Position");

                var frame = new Frame
                {
                    CornerRadius = 5,
                    BackgroundColor = Color.Gray,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Content = lblscore2
                };

                // A fresh scope per frame keeps "lblscore2" unique to one cell, where one shared
                // scope would hold that name once per created cell.
                var nameScope = new NameScope();
                NameScope.SetNameScope(frame, nameScope);
                ((INameScope)nameScope).RegisterName("lblscore2", lblscore2);

                // The frame is the template's root view.
                return frame;
            });
        }
    }
}
