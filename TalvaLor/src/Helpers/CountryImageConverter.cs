/*
 * Turns a bound name into the address of a PNG logo image under a fixed base path, with spaces
 * replaced by underscores. Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public class CountryImageConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string value1= value.ToString();
            // Spaces are the only characters rewritten: "Real Madrid" ends the address in
            // "Real_Madrid.png", while "Ajax" is used as is and gives "Ajax.png".
            if (value1.Contains(" "))
            {
                return "http://www.teamlogos.example/images-team/" + ((string)value).Replace(" ","_") + ".png";
            }
            else
            {
                return "http://www.teamlogos.example/images-team/" + (string)value + ".png";
            }
        

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
