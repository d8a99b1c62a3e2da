/*
 * Builds the visual tree for a single game row of a grouped game list and returns it as a
 * ViewCell, so a list can create one cell per item. The layout is an outer grid with a stretching
 * content row over a 1-unit row holding a thin Frame. The content row holds an inner grid with
 * five columns: match time, scores, team logos, team names, and a horizontal strip of arrow images
 * around a logo carousel. Every value shown comes from bindings on the row's data item, resolved
 * against the cell's BindingContext. The two arrow images are registered by name in a scope
 * created for this cell alone.
 */
#pragma warning disable 1591
namespace TalvaLor.Views
{
	public partial class GameListGroupingPageView : global::Xamarin.Forms.ContentView
	{
		
		private sealed partial class GameRowTemplate
		{
			/// <summary>
			/// Creates a fresh ViewCell tree on each call and returns it typed as object. Nothing
			/// is cached between calls, so each row gets its own controls, bindings and name scope.
			/// The name scope is attached to the cell before any name is registered in it.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// viewCell_0_0 is the returned cell, stackLayout_0_0 is its single View, grid_0_0
				// is the outer two-row grid, and grid_0_1 is the inner grid that carries all the
				// row content.
				global::Xamarin.Forms.ViewCell viewCell_0_0 = new global::Xamarin.Forms.ViewCell ();
				global::Xamarin.Forms.StackLayout stackLayout_0_0 = new global::Xamarin.Forms.StackLayout ();
				global::Xamarin.Forms.Grid grid_0_0 = new global::Xamarin.Forms.Grid ();
				global::Xamarin.Forms.Grid grid_0_1 = new global::Xamarin.Forms.Grid ();
				// A new scope per cell keeps the names tv_left_gray and tv_right_gray local to
				// this cell, so FindByName on one row cannot reach another row's images.
				global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(viewCell_0_0, nameScope);
				global::Xamarin.Forms.RowDefinition row_0_0 = new global::Xamarin.Forms.RowDefinition ();
				// The star row takes whatever height is left after the fixed 1-unit row below it,
				// so the content grid fills the cell.
				row_0_0.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
				grid_0_0.RowDefinitions.Add (row_0_0);
				global::Xamarin.Forms.RowDefinition row_1_0 = new global::Xamarin.Forms.RowDefinition ();
				// This 1-unit row holds the Frame added near the end of the method, which draws a
				// thin line under the content.
				row_1_0.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1"));
				grid_0_0.RowDefinitions.Add (row_1_0);
				global::Xamarin.Forms.RowDefinition row_0_1 = new global::Xamarin.Forms.RowDefinition ();
				// Content row height 40 matches the 40 HeightRequest of the carousel in column 4,
				// so the tallest fixed element fits exactly.
				row_0_1.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
				grid_0_1.RowDefinitions.Add (row_0_1);
				global::Xamarin.Forms.RowDefinition row_1_1 = new global::Xamarin.Forms.RowDefinition ();
				row_1_1.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1"));
				grid_0_1.RowDefinitions.Add (row_1_1);
				global::Xamarin.Forms.ColumnDefinition col_0 = new global::Xamarin.Forms.ColumnDefinition ();
				// Columns 0, 1, 2 and 4 are fixed at 40, 15, 20 and 70, and column 3 takes the
				// rest. For a 360-unit wide cell, for example, the team-name column gets 360 - 40
				// - 15 - 20 - 70 = 215.
				col_0.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
				grid_0_1.ColumnDefinitions.Add (col_0);
				global::Xamarin.Forms.ColumnDefinition col_1 = new global::Xamarin.Forms.ColumnDefinition ();
				col_1.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("15"));
				grid_0_1.ColumnDefinitions.Add (col_1);
				global::Xamarin.Forms.ColumnDefinition col_2 = new global::Xamarin.Forms.ColumnDefinition ();
				col_2.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20"));
				grid_0_1.ColumnDefinitions.Add (col_2);
				global::Xamarin.Forms.ColumnDefinition col_3 = new global::Xamarin.Forms.ColumnDefinition ();
				col_3.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
				grid_0_1.ColumnDefinitions.Add (col_3);
				global::Xamarin.Forms.ColumnDefinition col_4 = new global::Xamarin.Forms.ColumnDefinition ();
				col_4.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("70"));
				grid_0_1.ColumnDefinitions.Add (col_4);
				// Column 0 stacks the match time above the in-game time with no spacing between
				// them.
				global::Xamarin.Forms.StackLayout stack_0_0 = new global::Xamarin.Forms.StackLayout {Spacing = 0, Orientation = global::Xamarin.Forms.StackOrientation.Vertical};
				global::Xamarin.Forms.Grid.SetRow(stack_0_0, 0);
				global::Xamarin.Forms.Grid.SetColumn(stack_0_0, 0);
				global::Xamarin.Forms.Label label_0_0_0 = new global::Xamarin.Forms.Label ();
				// Match time uses a fixed size 14 bold style, like the score and team labels.
				label_0_0_0.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Matchtime"));
				label_0_0_0.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
				label_0_0_0.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_0_0.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_0_0.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				stack_0_0.Children.Add (label_0_0_0);
				global::Xamarin.Forms.Label label_0_0_1 = new global::Xamarin.Forms.Label ();
				// Unlike the other labels, this one takes its text, font size and text color all
				// from the item, through Timeingame, TimeingameFont and TimeingameColor. The item
				// can therefore restyle it per row, while its bold weight and centring stay fixed.
				label_0_0_1.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Timeingame"));
				label_0_0_1.SetBinding (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.Binding("TimeingameFont"));
				label_0_0_1.SetBinding (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Binding("TimeingameColor"));
				label_0_0_1.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_0_1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_0_1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_0_1.SetValue (global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
				stack_0_0.Children.Add (label_0_0_1);
				grid_0_1.Children.Add (stack_0_0);
				// Column 1, only 15 wide, shows Score1 above Score2, each centred both as a view
				// and as text.
				global::Xamarin.Forms.StackLayout stack_0_1 = new global::Xamarin.Forms.StackLayout {Spacing = 0, Orientation = global::Xamarin.Forms.StackOrientation.Vertical};
				global::Xamarin.Forms.Grid.SetRow(stack_0_1, 0);
				global::Xamarin.Forms.Grid.SetColumn(stack_0_1, 1);
				stack_0_1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				global::Xamarin.Forms.Label label_0_1_0 = new global::Xamarin.Forms.Label ();
				label_0_1_0.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Score1"));
				label_0_1_0.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_1_0.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_1_0.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
				label_0_1_0.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_1_0.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
				stack_0_1.Children.Add (label_0_1_0);
				global::Xamarin.Forms.Label label_0_1_1 = new global::Xamarin.Forms.Label ();
				label_0_1_1.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Score2"));
				label_0_1_1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_1_1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_1_1.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
				label_0_1_1.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_1_1.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
				stack_0_1.Children.Add (label_0_1_1);
				grid_0_1.Children.Add (stack_0_1);
				// Column 2 shows Logo1 above Logo2, each sized 20 by 20 to match the column width
				// of 20.
				global::Xamarin.Forms.StackLayout stack_0_2 = new global::Xamarin.Forms.StackLayout {Spacing = 0, Orientation = global::Xamarin.Forms.StackOrientation.Vertical};
				global::Xamarin.Forms.Grid.SetRow(stack_0_2, 0);
				global::Xamarin.Forms.Grid.SetColumn(stack_0_2, 2);
				global::Xamarin.Forms.Image img_0_2_0 = new global::Xamarin.Forms.Image ();
				img_0_2_0.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				img_0_2_0.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				img_0_2_0.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding("Logo1"));
				// The width and height requests are set as doubles (20d) because these bindable
				// properties hold double values.
				img_0_2_0.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20d);
				img_0_2_0.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
				stack_0_2.Children.Add (img_0_2_0);
				global::Xamarin.Forms.Image img_0_2_1 = new global::Xamarin.Forms.Image ();
				img_0_2_1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				img_0_2_1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				img_0_2_1.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding("Logo2"));
				img_0_2_1.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20d);
				img_0_2_1.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
				stack_0_2.Children.Add (img_0_2_1);
				grid_0_1.Children.Add (stack_0_2);
				// Column 3 is the star column, so team names get the widest space. They are
				// aligned to Start so long names begin at the column's left edge.
				global::Xamarin.Forms.StackLayout stack_0_3 = new global::Xamarin.Forms.StackLayout {Spacing = 0, Orientation = global::Xamarin.Forms.StackOrientation.Vertical};
				global::Xamarin.Forms.Grid.SetRow(stack_0_3, 0);
				global::Xamarin.Forms.Grid.SetColumn(stack_0_3, 3);
				global::Xamarin.Forms.Label label_0_3_0 = new global::Xamarin.Forms.Label ();
				label_0_3_0.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Team1"));
				label_0_3_0.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_3_0.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label_0_3_0.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_3_0.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
				stack_0_3.Children.Add (label_0_3_0);
				global::Xamarin.Forms.Label label_0_3_1 = new global::Xamarin.Forms.Label ();
				label_0_3_1.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Team2"));
				label_0_3_1.SetValue (global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				label_0_3_1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label_0_3_1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label_0_3_1.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
				stack_0_3.Children.Add (label_0_3_1);
				grid_0_1.Children.Add (stack_0_3);
				// Column 4 lays the left arrow, the carousel and the right arrow side by side.
				// Their requested widths are 10 + 50 + 10 = 70, equal to the column width.
				global::Xamarin.Forms.StackLayout stack_0_4 = new global::Xamarin.Forms.StackLayout {Spacing = 0, Orientation = global::Xamarin.Forms.StackOrientation.Horizontal};
				global::Xamarin.Forms.Grid.SetRow(stack_0_4, 0);
				global::Xamarin.Forms.Grid.SetColumn(stack_0_4, 4);
				stack_0_4.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				stack_0_4.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				// The margin leaves 5 units of space on the right side of the strip.
				stack_0_4.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 5, 0));
				// AspectFit scales the arrow image to fit inside its 10 by 15 request without
				// cropping.
				global::Xamarin.Forms.Image img_0_4_0 = new global::Xamarin.Forms.Image {Aspect = global::Xamarin.Forms.Aspect.AspectFit, HeightRequest = 15d, WidthRequest = 10d};
				img_0_4_0.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("left_gray.png"));
				// Registering the image lets code holding this cell's scope find it by the name
				// tv_left_gray.
				nameScope.RegisterName("tv_left_gray", img_0_4_0);
				// The registered name is copied into StyleId only when no StyleId has been set
				// yet, so an existing value is kept.
				if (img_0_4_0.StyleId == null)
				{
					img_0_4_0.StyleId = "tv_left_gray";
				}
				// Both arrows bind IsVisible to the same LeftrightImage property, so they always
				// appear and disappear together for a given item.
				img_0_4_0.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("LeftrightImage"));
				img_0_4_0.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				img_0_4_0.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				stack_0_4.Children.Add (img_0_4_0);
				// The carousel pages through the Tv_logo_list collection of the item inside a 50
				// by 40 box, centred vertically in the strip.
				global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl t_4_1 = new global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl {WidthRequest = 50d, HeightRequest = 40d, VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center};
				t_4_1.SetBinding (global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl.ItemsSourceProperty, new global::Xamarin.Forms.Binding("Tv_logo_list"));
				// Each carousel page is built by CreateImageItemTemplate (TvLogo), which draws one item of Tv_logo_list;
				// the loader this row called ("ej", with its parent chain) is that template under another name.
				global::Xamarin.Forms.DataTemplate template_4_1 = CreateImageItemTemplate ();
				// The template is applied through SetValue on ItemTemplateProperty. Every page the
				// carousel creates is built from template_4_1.
				t_4_1.SetValue (global::CarouselView.FormsPlugin.Abstractions.CarouselViewControl.ItemTemplateProperty, template_4_1);
				stack_0_4.Children.Add (t_4_1);
				// The right arrow mirrors the left one: same size and aspect, its own image file,
				// and registration under tv_right_gray.
				global::Xamarin.Forms.Image tv_right_gray_0_5 = new global::Xamarin.Forms.Image {Aspect = global::Xamarin.Forms.Aspect.AspectFit, HeightRequest = 15d, WidthRequest = 10d};
				tv_right_gray_0_5.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("right_gray.png"));
				nameScope.RegisterName("tv_right_gray", tv_right_gray_0_5);
				if (tv_right_gray_0_5.StyleId == null)
				{
					tv_right_gray_0_5.StyleId = "tv_right_gray";
				}
				tv_right_gray_0_5.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("LeftrightImage"));
				tv_right_gray_0_5.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				tv_right_gray_0_5.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				stack_0_4.Children.Add (tv_right_gray_0_5);
				grid_0_1.Children.Add (stack_0_4);
				// grid_0_1 is given no row, so it falls into row 0 of the outer grid, the star
				// row.
				grid_0_0.Children.Add (grid_0_1);
				// A Frame with HeightRequest 1 in the 1-unit row acts as a horizontal divider
				// between rows. It has a black outline and a shadow.
				global::Xamarin.Forms.Frame frame_0_1 = new global::Xamarin.Forms.Frame {OutlineColor = global::Xamarin.Forms.Color.Black, HasShadow = true, HeightRequest = 1d};
				global::Xamarin.Forms.Grid.SetRow(frame_0_1, 1);
				grid_0_0.Children.Add (frame_0_1);
				// The outer grid is wrapped in a StackLayout, which becomes the cell's single View
				// before the cell is returned.
				stackLayout_0_0.Children.Add (grid_0_0);
				viewCell_0_0.View = stackLayout_0_0;
				return viewCell_0_0;
			}
		}
	}
}
#pragma warning restore 1591
