/*
 * Tests the group-header converters through real bindings. Header binds a single Level value to
 * four StackLayout properties, so each binding asks the converter for a different target type, and
 * the tests read back colour, height, padding and visibility. The image converters are called
 * directly with a key or a flag.
 */
using System;
using TalvaLor.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The game list's group headers bind their Level, Key and IsExpand through these converters;
    /// the bound property's type chooses what a converter gives.
    /// </summary>
    public class ConverterTests
    {
        private class Group
        {
            public int Level { get; set; }
        }

        /// <summary>
        /// The binding context is set before the bindings, so each SetBinding applies the converted
        /// value at once and the properties can be read without a layout pass.
        /// </summary>
        private static StackLayout Header(int level, IValueConverter converter)
        {
            var header = new StackLayout { BindingContext = new Group { Level = level } };
            header.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Level", converter: converter));
            header.SetBinding(VisualElement.HeightRequestProperty, new Binding("Level", converter: converter));
            header.SetBinding(Layout.PaddingProperty, new Binding("Level", converter: converter));
            header.SetBinding(VisualElement.IsVisibleProperty, new Binding("Level", converter: converter));
            return header;
        }

        [Fact]
        public void GroupHeaderStylesACountryApartFromItsCups()
        {
            var country = Header(1, new GroupHeaderConverter());
            Assert.Equal(Color.Transparent, country.BackgroundColor);
            Assert.Equal(15, country.HeightRequest);
            Assert.Equal(new Thickness(5, 5, 5, 0), country.Padding);
            Assert.True(country.IsVisible);

            // Level 3 gives the cup style: grey, 12 high, padded 40 further in than the level-1
            // country, and hidden.
            var cup = Header(3, new GroupHeaderConverter());
            Assert.Equal(Color.FromHex("#D3D3D3"), cup.BackgroundColor);
            Assert.Equal(12, cup.HeightRequest);
            Assert.Equal(new Thickness(45, 5, 5, 0), cup.Padding);
            Assert.False(cup.IsVisible);
        }

        /// <summary>
        /// The converter is created by reflection with nonPublic set to true, which also allows a
        /// non-public constructor.
        /// </summary>
        [Fact]
        public void CountryRowsAreTallerAndShownCupRowsHidden()
        {
            // Internal to the app; its XAML names it as a resource.
            var converter = (IValueConverter)Activator.CreateInstance(typeof(GroupHeaderConverter).Assembly.GetType("TalvaLor.Helpers.StackCupCountryHeightConverter"), true);
            var country = Header(1, converter);
            Assert.Equal(50, country.HeightRequest);
            Assert.True(country.IsVisible);
            var cup = Header(2, converter);
            Assert.Equal(30, cup.HeightRequest);
            Assert.False(cup.IsVisible);
        }

        [Fact]
        public void ImagesForKeysAndExpandState()
        {
            // Spaces in the key become underscores and .png is added after a fixed logo address.
            // The result comes back as a string, not an ImageSource.
            var logo = new CountryImageConverter();
            Assert.Equal("http://www.teamlogos.example/images-team/Real_Madrid.png", logo.Convert("Real Madrid", typeof(ImageSource), null, null));
            Assert.Equal("http://www.teamlogos.example/images-team/England.png", logo.Convert("England", typeof(ImageSource), null, null));

            // The converter returns a FileImageSource; the cast throws if any other source type
            // comes back.
            var arrow = new BoolToImageConverter();
            Assert.Equal("arrow_up_round.png", ((FileImageSource)arrow.Convert(true, typeof(ImageSource), null, null)).File);
            Assert.Equal("arrow_down_round.png", ((FileImageSource)arrow.Convert(false, typeof(ImageSource), null, null)).File);
        }
    }
}
