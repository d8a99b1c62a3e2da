/*
 * Builds the header, body and footer of the page's update popup in code and hands each one to
 * popupLayout.PopupView as a DataTemplate. Each loader runs whenever its template is instantiated,
 * so every call returns a new view tree rather than a shared instance. The body label and the
 * footer button are registered by name in their own NameScope. The footer button routes its clicks
 * to Btnpopoutdownload_Clicked.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using TalvaLor.Helpers;

namespace TalvaLor.Views
{
    public partial class GameListGroupingPage : BackbuttonContentPage
    {
        private void InitializePopupTemplates()
        {
            // Passing method groups defers building the views until the popup creates them from
            // these templates.
            this.popupLayout.PopupView.HeaderTemplate = new DataTemplate(LoadPopupHeaderTemplate);
            this.popupLayout.PopupView.ContentTemplate = new DataTemplate(LoadPopupContentTemplate);
            this.popupLayout.PopupView.FooterTemplate = new DataTemplate(LoadPopupFooterTemplate);
        }

        private object LoadPopupHeaderTemplate()
        {
            Label label = new Label
            {
                Text = "TalvaLor",
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };

            // A yellow bar sits behind the bold title, and the 10-unit left padding keeps the
            // title off the edge.
            StackLayout stackLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 0, 0),
                BackgroundColor = Color.FromRgb(250, 211, 43),
                Children = {
                        label
                     },
            };
            return stackLayout;
        }

        private object LoadPopupContentTemplate()
        {
            Label templateLabel = new Label()
            {
                StyleId = "lblpopupcontentText",
                Text = TranslateExtension.Translate("download_new_version_text"),
                BackgroundColor = Color.SkyBlue,
                FontSize = 22,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = 20,
                FontAttributes = FontAttributes.Bold
            };
            // A fresh scope on each instantiation keeps the registered name unique within each
            // created label.
            NameScope nameScope = new NameScope();
            NameScope.SetNameScope(templateLabel, nameScope);
            ((INameScope)nameScope).RegisterName("lblpopupcontentText", templateLabel);
            return templateLabel;
        }

        private object LoadPopupFooterTemplate()
        {
            Button btnpopoutdownload = new Button()
            {
                StyleId = "btnpopoutdownload",
                WidthRequest = 100,
                Text = TranslateExtension.Translate("download"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // Each footer instance gets its own subscription, because the button is created anew
            // every time the template loads.
            btnpopoutdownload.Clicked += Btnpopoutdownload_Clicked;

            Grid mainGrid = new Grid();
            NameScope nameScope = new NameScope();
            NameScope.SetNameScope(mainGrid, nameScope);
            ((INameScope)nameScope).RegisterName("btnpopoutdownload", btnpopoutdownload);

            ColumnDefinition col1 = new ColumnDefinition();
            // A single star column spans the full footer width, and the button's CenterAndExpand
            // centers it within that column.
            col1.Width = new GridLength(1, GridUnitType.Star);
            mainGrid.ColumnDefinitions.Add(col1);
            Grid.SetColumn(btnpopoutdownload, 0);
            mainGrid.Children.Add(btnpopoutdownload);
            return mainGrid;
        }
    }
}
