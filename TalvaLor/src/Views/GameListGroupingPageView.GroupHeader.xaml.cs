/*
 * Builds the header row for each group of a grouped list: a horizontal strip with a country image,
 * a bold label showing the group key, and an image that reflects whether the group is expanded.
 * LoadDataTemplate creates the controls, gives two of them names, and binds their look to the
 * group's Key, Level and IsExpand values through converters. It finds those converters with
 * FindResource, which searches parentValues and then the application's resources. Set parentValues
 * before calling LoadDataTemplate, or only application resources are searched.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TalvaLor.Views {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\GameListGroupingPageView.xaml")]
    public partial class GameListGroupingPageView : global::Xamarin.Forms.ContentView {
        private sealed partial class GroupHeaderTemplate {
            // The loader's chain of parents for resource look-up (set by its creator); its declaration was missing.
            internal object[] parentValues;

            /// <summary>
            /// Each call creates a new, separate control tree, so every header row gets its own
            /// cell. Children are added left to right in the order the strip shows them.
            /// </summary>
            internal object LoadDataTemplate() {
                ViewCell cell = new ViewCell();
                StackLayout headerLayout = new StackLayout();
                Image countryImage = new Image();
                Label keyLabel = new Label();
                Image normalImage = new Image();

                NameScope nameScope = new NameScope();
                // The name scope is attached to each cell, so the same names can exist in every
                // row without clashing.
                NameScope.SetNameScope(cell, nameScope);
                ((INameScope)nameScope).RegisterName("countryImage", countryImage);
                // An existing StyleId is kept; the name is only a default.
                if (countryImage.StyleId == null) {
                    countryImage.StyleId = "countryImage";
                }
                ((INameScope)nameScope).RegisterName("NormalImage", normalImage);
                if (normalImage.StyleId == null) {
                    normalImage.StyleId = "NormalImage";
                }

                headerLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                // One converter serves the background, padding, label font size and image
                // visibility. A binding passes the target property's type to its converter, so the
                // converter must return a suitable value for each.
                headerLayout.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("Level", converter: (IValueConverter)FindResource("GroupHeaderConverter")));
                headerLayout.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Level", converter: (IValueConverter)FindResource("StackCupCountryHeightConverter")));
                headerLayout.SetBinding(global::Xamarin.Forms.Layout.PaddingProperty,
                    new Binding("Level", converter: (IValueConverter)FindResource("GroupHeaderConverter")));

                countryImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                countryImage.SetBinding(Image.SourceProperty,
                    new Binding("Key", converter: (IValueConverter)FindResource("CountryImageConverter")));
                // The country image has a fixed 40 by 40 size whatever the picture's own size.
                countryImage.SetValue(VisualElement.WidthRequestProperty, 40.0);
                countryImage.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Level", converter: (IValueConverter)FindResource("GroupHeaderConverter")));
                countryImage.SetValue(VisualElement.HeightRequestProperty, 40.0);
                countryImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                headerLayout.Children.Add(countryImage);

                // Key is shown as it is, with no converter.
                keyLabel.SetBinding(Label.TextProperty, new Binding("Key"));
                keyLabel.SetBinding(Label.FontSizeProperty,
                    new Binding("Level", converter: (IValueConverter)FindResource("GroupHeaderConverter")));
                keyLabel.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                keyLabel.SetValue(View.MarginProperty, new Thickness(3));
                keyLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // StartAndExpand gives the label the spare width, which pushes the expand image to
                // the right edge.
                keyLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
                headerLayout.Children.Add(keyLabel);

                normalImage.SetValue(VisualElement.HeightRequestProperty, 30.0);
                normalImage.SetValue(VisualElement.WidthRequestProperty, 30.0);
                normalImage.SetBinding(Image.SourceProperty,
                    new Binding("IsExpand", converter: (IValueConverter)FindResource("BoolToImageConverter")));
                normalImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                normalImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                headerLayout.Children.Add(normalImage);

                cell.View = headerLayout;
                return cell;
            }

            /// <summary>
            /// Parents are searched in array order and the first match wins. For example, a key
            /// found in the first parent is used even if the application also defines it. Null
            /// entries and entries that are not visual elements are skipped.
            /// </summary>
            private object FindResource(string key) {
                if (parentValues != null) {
                    foreach (object parent in parentValues) {
                        VisualElement element = parent as VisualElement;
                        object value;
                        if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value)) {
                            return value;
                        }
                    }
                }
                Application application = Application.Current;
                object applicationValue;
                if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out applicationValue)) {
                    return applicationValue;
                }
                // The exception message includes the key, so a missing resource can be named
                // directly.
                throw new global::System.InvalidOperationException("StaticResource not found for key " + key);
            }
        }
    }
}
