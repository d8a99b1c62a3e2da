/*
 * Picks one of two bundled arrow images from a boolean binding value, an up arrow for true and a
 * down arrow for false. Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public class BoolToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so the binding must supply a bool.
            if ((bool)value)
                return ImageSource.FromFile("arrow_up_round.png");
            else
                return ImageSource.FromFile("arrow_down_round.png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
