/*
 * Builds, in code, the visual tree for one row of a grouped game list: a ViewCell whose controls
 * are bound by property name to the row's item, showing match time, scores, team logos, team names
 * and a scrollable strip of channel logos. LoadDataTemplate creates every control anew on each
 * call, sets fixed layout and style values, wires the bindings, nests the controls in an outer and
 * an inner grid, and returns the finished cell. The two arrow images are created first so they can
 * be registered by name in a name scope attached to the cell. The method uses only locals, so no
 * state is shared between calls and each returned cell is independent.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace TalvaLor.Views
{
	public partial class GameListGroupingPage : BackbuttonContentPage
    {	
	 private sealed partial class GameItemTemplate
        {
            /// <summary>
            /// Factory for one row cell, returned as object. A caller that needs a ViewCell must
            /// cast it. Every call builds a complete new tree, so cells never share controls. The
            /// bound paths (Matchtime, Score1, Logo1, Tv_logo_list and so on) resolve against
            /// whatever binding context the cell receives, because child controls inherit it. A
            /// missing property leaves that control at its default value.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // All locals are declared up front and assigned further down. Only the cell, the
                // two arrow images and the two grids are created before the name scope setup. The
                // other controls are created just before they are configured.
                global::Xamarin.Forms.RowDefinition __rd1;
                
                global::Xamarin.Forms.RowDefinition __rd2;
                
                global::Xamarin.Forms.RowDefinition __rd3;
                
                global::Xamarin.Forms.RowDefinition __rd4;
                
                global::Xamarin.Forms.ColumnDefinition __cd1;
                
                global::Xamarin.Forms.ColumnDefinition __cd2;
                
                global::Xamarin.Forms.ColumnDefinition __cd3;
                
                global::Xamarin.Forms.ColumnDefinition __cd4;
                
                global::Xamarin.Forms.ColumnDefinition __cd5;
                
                global::Xamarin.Forms.Label __Label1;
                
                global::Xamarin.Forms.Label __Label2;
                
                global::Xamarin.Forms.StackLayout __StackLayout1;
                
                global::Xamarin.Forms.Label __Label3;
                
                global::Xamarin.Forms.Label __Label4;
                
                global::Xamarin.Forms.StackLayout __StackLayout2;
                
                global::FFImageLoading.Forms.CachedImage __CachedImage1;
                
                global::FFImageLoading.Forms.CachedImage __CachedImage2;
                
                global::Xamarin.Forms.StackLayout __StackLayout3;
                
                global::Xamarin.Forms.Label __Label5;
                
                global::Xamarin.Forms.Label __Label6;
                
                global::Xamarin.Forms.StackLayout __StackLayout4;
                
                global::Xamarin.Forms.Image __Image1;
                
                global::Xamarin.Forms.DataTemplate __DataTemplate1;
                
                global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl __CarouselViewControl1;
                
                global::Xamarin.Forms.Image __Image2;
                
                global::Xamarin.Forms.StackLayout __StackLayout5;
                
                global::Xamarin.Forms.Grid __Grid1;
                
                global::Xamarin.Forms.Frame __Frame1;
                
                global::Xamarin.Forms.Grid __Grid2;
                
                global::Xamarin.Forms.StackLayout __StackLayout6;
                
                global::Xamarin.Forms.ViewCell __ViewCell1;
                
                // The cell is created first because the name scope below is attached to it, and
                // the registered images must exist before they can be registered.
                __ViewCell1 = new global::Xamarin.Forms.ViewCell();
                __Image1 = new global::Xamarin.Forms.Image();
                __Image2 = new global::Xamarin.Forms.Image();
                __Grid1 = new global::Xamarin.Forms.Grid();
                __Grid2 = new global::Xamarin.Forms.Grid();
                // A fresh name scope per cell keeps the names in each cell separate. Registering
                // "tv_left_gray" in one cell therefore never clashes with the same name in another
                // cell built by a later call.
                INameScope __nameScope__ = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(__ViewCell1, __nameScope__);
                // Both arrows go into the scope under fixed names, so code holding the cell can
                // find them by name instead of walking the tree.
                __nameScope__.RegisterName ("tv_left_gray", __Image1);
                // StyleId is filled with the same name only when it is null or empty. A StyleId
                // that is already set is kept as it is.
                if (String.IsNullOrEmpty(__Image1.StyleId)) {
                    __Image1.StyleId = "tv_left_gray";
                }
                __nameScope__.RegisterName ("tv_right_gray", __Image2);
                if (String.IsNullOrEmpty(__Image2.StyleId)) {
                    __Image2.StyleId = "tv_right_gray";
                }
                // The outer grid Grid2 has two rows. Row 0 is star-sized and holds the content
                // grid. Row 1 is exactly 1 unit high and holds the separator frame.
                __rd1 = new global::Xamarin.Forms.RowDefinition();
                // GridLengthTypeConverter turns "*" into a star length, which takes the remaining
                // space, and turns plain numbers such as "1" or "40" into absolute lengths in
                // device-independent units.
                __rd1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                __Grid2.RowDefinitions.Add (__rd1);
                __rd2 = new global::Xamarin.Forms.RowDefinition();
                __rd2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1"));
                __Grid2.RowDefinitions.Add (__rd2);
                __rd3 = new global::Xamarin.Forms.RowDefinition();
                // The inner grid Grid1 starts with a fixed 40-unit row. Every content column below
                // sets Grid.Row to 0, so all visible content sits in this 40-unit band.
                __rd3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
                __Grid1.RowDefinitions.Add (__rd3);
                __rd4 = new global::Xamarin.Forms.RowDefinition();
                __rd4.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1"));
                __Grid1.RowDefinitions.Add (__rd4);
                // Five columns from left to right: time (40), score (15), team logo (20), team
                // name (star) and channel strip (70). The fixed widths add up to 40+15+20+70 =
                // 145. On a 360-unit-wide row, the name column gets the remaining 215.
                __cd1 = new global::Xamarin.Forms.ColumnDefinition();
                __cd1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
                __Grid1.ColumnDefinitions.Add (__cd1);
                __cd2 = new global::Xamarin.Forms.ColumnDefinition();
                __cd2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("15"));
                __Grid1.ColumnDefinitions.Add (__cd2);
                __cd3 = new global::Xamarin.Forms.ColumnDefinition();
                __cd3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20"));
                __Grid1.ColumnDefinitions.Add (__cd3);
                __cd4 = new global::Xamarin.Forms.ColumnDefinition();
                __cd4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                __Grid1.ColumnDefinitions.Add (__cd4);
                __cd5 = new global::Xamarin.Forms.ColumnDefinition();
                // The 70-unit last column matches the channel strip's requested widths: arrow 10 +
                // carousel 50 + arrow 10 = 70, with zero spacing between them.
                __cd5.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("70"));
                __Grid1.ColumnDefinitions.Add (__cd5);
                // Column 0 stacks two labels vertically with zero spacing: the match time on top
                // and the in-game time beneath.
                __StackLayout1 = new global::Xamarin.Forms.StackLayout();
                __StackLayout1.SetValue(Grid.RowProperty, 0);
                __StackLayout1.SetValue(Grid.ColumnProperty, 0);
                // The spacing is set as 0d because the bindable property is a double. Passing an
                // int literal to SetValue would not match the property's type.
                __StackLayout1.SetValue(StackLayout.SpacingProperty, 0d);
                __StackLayout1.SetValue(StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                __Label1 = new global::Xamarin.Forms.Label();
                // The label text comes from the item's Matchtime property through a one-path
                // binding. A converter turns the font size "14" and the font attribute "Bold" from
                // their string forms.
                __Label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Matchtime");
                __Label1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                __Label1.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                __Label1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                __Label1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                __StackLayout1.Children.Add (__Label1);
                __Label2 = new global::Xamarin.Forms.Label();
                __Label2.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Timeingame");
                __Label2.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                // The in-game time label also takes its text color from the item, through
                // TimeingameColor. The item can recolor this label independently of the bold
                // black-on-default styling of the others.
                __Label2.SetBinding(global::Xamarin.Forms.Label.TextColorProperty, "TimeingameColor");
                __Label2.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                __Label2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                __Label2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                __StackLayout1.Children.Add (__Label2);
                __Grid1.Children.Add (__StackLayout1);
                // Column 1 is narrow (15 units) and holds the two scores one above the other.
                // VerticalOptions Center keeps the pair vertically centred in the 40-unit row.
                __StackLayout2 = new global::Xamarin.Forms.StackLayout();
                __StackLayout2.SetValue(Grid.RowProperty, 0);
                __StackLayout2.SetValue(Grid.ColumnProperty, 1);
                __StackLayout2.SetValue(StackLayout.SpacingProperty, 0d);
                __StackLayout2.SetValue(StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                __StackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __Label3 = new global::Xamarin.Forms.Label();
                // Score1 and Score2 line up vertically with Team1 and Team2 in column 3 and with
                // Logo1 and Logo2 in column 2, so each horizontal line of the row reads as one
                // side of the match.
                __Label3.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Score1");
                __Label3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __Label3.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __Label3.SetValue(Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
                __Label3.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                __Label3.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                __StackLayout2.Children.Add (__Label3);
                __Label4 = new global::Xamarin.Forms.Label();
                __Label4.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Score2");
                __Label4.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __Label4.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __Label4.SetValue(Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
                __Label4.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                __Label4.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                __StackLayout2.Children.Add (__Label4);
                __Grid1.Children.Add (__StackLayout2);
                // Column 2 holds the two team logos, each requested at 20 by 20, which matches the
                // column's 20-unit width.
                __StackLayout3 = new global::Xamarin.Forms.StackLayout();
                __StackLayout3.SetValue(Grid.RowProperty, 0);
                __StackLayout3.SetValue(Grid.ColumnProperty, 2);
                __StackLayout3.SetValue(StackLayout.SpacingProperty, 0d);
                __StackLayout3.SetValue(StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                // CachedImage is the FFImageLoading control. It loads the bound Logo1 source and
                // shows transparent.png both while loading and when loading fails, so a slow or
                // broken logo leaves an empty space instead of a broken-image icon.
                __CachedImage1 = new global::FFImageLoading.Forms.CachedImage();
                __CachedImage1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __CachedImage1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __CachedImage1.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, "Logo1");
                __CachedImage1.SetValue(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                __CachedImage1.SetValue(global::FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                // A failed logo load is retried up to 2 more times before the error placeholder
                // stays in place.
                __CachedImage1.SetValue(global::FFImageLoading.Forms.CachedImage.RetryCountProperty, 2);
                __CachedImage1.SetValue(VisualElement.WidthRequestProperty, 20d);
                __CachedImage1.SetValue(VisualElement.HeightRequestProperty, 20d);
                __CachedImage1.SetValue(global::FFImageLoading.Forms.CachedImage.BitmapOptimizationsProperty, false);
                // Downsampling to the view size decodes the logo at roughly the 20-unit requested
                // size instead of full resolution. With bitmap optimizations turned off, the
                // library skips its own extra bitmap tuning for this image.
                __CachedImage1.SetValue(global::FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
                __StackLayout3.Children.Add (__CachedImage1);
                __CachedImage2 = new global::FFImageLoading.Forms.CachedImage();
                __CachedImage2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __CachedImage2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __CachedImage2.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, "Logo2");
                __CachedImage2.SetValue(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                __CachedImage2.SetValue(global::FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                __CachedImage2.SetValue(global::FFImageLoading.Forms.CachedImage.RetryCountProperty, 2);
                __CachedImage2.SetValue(VisualElement.WidthRequestProperty, 20d);
                __CachedImage2.SetValue(VisualElement.HeightRequestProperty, 20d);
                __CachedImage2.SetValue(global::FFImageLoading.Forms.CachedImage.BitmapOptimizationsProperty, false);
                __CachedImage2.SetValue(global::FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
                __StackLayout3.Children.Add (__CachedImage2);
                __Grid1.Children.Add (__StackLayout3);
                // Column 3 is the only star-sized column, so the team names get all the width left
                // after the fixed columns.
                __StackLayout4 = new global::Xamarin.Forms.StackLayout();
                __StackLayout4.SetValue(Grid.RowProperty, 0);
                __StackLayout4.SetValue(Grid.ColumnProperty, 3);
                __StackLayout4.SetValue(StackLayout.SpacingProperty, 0d);
                __StackLayout4.SetValue(StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                __Label5 = new global::Xamarin.Forms.Label();
                __Label5.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Team1");
                __Label5.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                __Label5.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                // Team names are start-aligned so that both names begin at the same left edge
                // regardless of their length. The labels in the other columns are centred.
                __Label5.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                __Label5.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __StackLayout4.Children.Add (__Label5);
                __Label6 = new global::Xamarin.Forms.Label();
                __Label6.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Team2");
                __Label6.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                __Label6.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                __Label6.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                __Label6.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __StackLayout4.Children.Add (__Label6);
                __Grid1.Children.Add (__StackLayout4);
                // Column 4 lays out left arrow, channel carousel and right arrow in one horizontal
                // line, centred in the column, with 5 units of right margin keeping the strip off
                // the cell's right edge.
                __StackLayout5 = new global::Xamarin.Forms.StackLayout();
                __StackLayout5.SetValue(Grid.RowProperty, 0);
                __StackLayout5.SetValue(Grid.ColumnProperty, 4);
                __StackLayout5.SetValue(StackLayout.SpacingProperty, 0d);
                __StackLayout5.SetValue(StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                __StackLayout5.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __StackLayout5.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                // Thickness takes left, top, right and bottom in that order, so (0,0,5,0) pads
                // only the right side.
                __StackLayout5.SetValue(View.MarginProperty, new global::Xamarin.Forms.Thickness(0,0,5,0));
                // The left arrow image is configured here, after the earlier name registration.
                // Its source is the bundled left_gray.png, fitted without cropping into a 10-wide
                // by 15-high box.
                __Image1.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("left_gray.png"));
                __Image1.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                __Image1.SetValue(VisualElement.HeightRequestProperty, 15d);
                __Image1.SetValue(VisualElement.WidthRequestProperty, 10d);
                // Visibility is bound to the item's LeftrightImage. Because the right arrow binds
                // to the same property, both arrows always appear or disappear together.
                __Image1.SetBinding(VisualElement.IsVisibleProperty, "LeftrightImage");
                __Image1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __Image1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __StackLayout5.Children.Add (__Image1);
                // The carousel is requested at 50 by 40 units. Its height equals the 40-unit
                // content row, and its width fills the space between the two 10-unit arrows.
                __CarouselViewControl1 = new global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl();
                __CarouselViewControl1.SetValue(VisualElement.WidthRequestProperty, 50d);
                __CarouselViewControl1.SetValue(VisualElement.HeightRequestProperty, 40d);
                __CarouselViewControl1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // The carousel's items come from the row item's Tv_logo_list collection. Each
                // element of that list becomes one carousel page rendered by the template below.
                __CarouselViewControl1.SetBinding(global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl.ItemsSourceProperty, "Tv_logo_list");
                // The item template makes a new CachedImage for each channel. Its Source is bound
                // to the page's binding context, so each page shows its own list entry's logo.
                __DataTemplate1 = new global::Xamarin.Forms.DataTemplate (() => {
                    // The template lambda runs once per carousel page and builds a separate image
                    // each time. Settings placed here therefore apply to every logo in the strip.
                    var __CachedImage3 = new global::FFImageLoading.Forms.CachedImage();
                    // Only minimum sizes (35 by 35) are requested, with no fixed width or height.
                    // The image takes its size from the carousel page, which is at most 50 by 40
                    // here.
                    __CachedImage3.SetValue(VisualElement.MinimumHeightRequestProperty, 35d);
                    __CachedImage3.SetValue(VisualElement.MinimumWidthRequestProperty, 35d);
                    __CachedImage3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                    __CachedImage3.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    // The "." path binds Source to the list element itself. The elements of
                    // Tv_logo_list must therefore be values that CachedImage can use as a source.
                    __CachedImage3.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, ".");
                    __CachedImage3.SetValue(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                    __CachedImage3.SetValue(global::FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("transparent.png"));
                    // The channel logos share the two-retry and transparent-placeholder behaviour
                    // of the team logos, so a failed channel logo leaves its carousel page blank.
                    __CachedImage3.SetValue(global::FFImageLoading.Forms.CachedImage.RetryCountProperty, 2);
                    return __CachedImage3;
                }
);
                // The template is attached only after the lambda is defined. The carousel calls it
                // later, when it creates its pages, not at this point.
                __CarouselViewControl1.SetValue(global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl.ItemTemplateProperty, __DataTemplate1);
                __StackLayout5.Children.Add (__CarouselViewControl1);
                // The right arrow mirrors the left one: right_gray.png with the same aspect fit,
                // the same 10 by 15 size and the same centring.
                __Image2.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("right_gray.png"));
                __Image2.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                __Image2.SetValue(VisualElement.HeightRequestProperty, 15d);
                __Image2.SetValue(VisualElement.WidthRequestProperty, 10d);
                // This uses the same LeftrightImage path as the left arrow, keeping the pair's
                // visibility in step.
                __Image2.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "LeftrightImage");
                __Image2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                __Image2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                __StackLayout5.Children.Add (__Image2);
                // The channel strip is the last child of the inner grid. After this line, Grid1
                // holds five stacks, one in each column of row 0.
                __Grid1.Children.Add (__StackLayout5);
                // The inner grid is added to Grid2 without a Grid.Row value, so it takes the
                // default row 0, the star-sized row.
                __Grid2.Children.Add (__Grid1);
                // The frame in Grid2's 1-unit row acts as a thin black rule under each game. Its
                // height request of 1 matches that row's height.
                __Frame1 = new global::Xamarin.Forms.Frame();
                __Frame1.SetValue(Grid.RowProperty, 1);
                __Frame1.SetValue(Frame.OutlineColorProperty, Color.Black);
                // HasShadow is turned on for the rule. How the shadow looks depends on the
                // platform renderer for Frame.
                __Frame1.SetValue(Frame.HasShadowProperty, true);
                __Frame1.SetValue(VisualElement.HeightRequestProperty, 1d);
                __Grid2.Children.Add (__Frame1);
                // The outer grid is wrapped in a plain StackLayout, which becomes the cell's
                // single root view.
                __StackLayout6 = new global::Xamarin.Forms.StackLayout();
                __StackLayout6.Children.Add (__Grid2);
                // Assigning View is what gives the cell its content. Because the name scope is
                // attached to the cell, names registered earlier are found through it once this
                // tree is in place.
                __ViewCell1.View = __StackLayout6;
                // The finished cell is returned without a binding context. Until a context is
                // supplied, every bound control shows its default value.
                return __ViewCell1;
            }
        }
    }
}
