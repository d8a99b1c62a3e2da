/*
 * Styles grouped-list rows from an integer level bound as the value. The name of the property type
 * being set decides what comes back: a Color, a number, a boolean or a Thickness. Level 1 gets a
 * transparent colour, 15, true and a left margin of 5. Any other level gets light grey, 12, false
 * and a left margin of level × 15. Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public class GroupHeaderConverter: IValueConverter
    {
        #region IValueConverter implementation  

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            // Only targetType.Name is compared, so every target type other than Color, Double and
            // Boolean reaches the final Thickness branch.
            if (targetType.Name == "Color")
            {
                if ((int)value == 1)
                {
                    return Color.Transparent;
                }
                else
                {
                    return Color.FromHex("#D3D3D3");
                }
            }
            else   if (targetType.Name == "Double")
            {
                if ((int)value == 1)
                {
                    return 15;
                }
                else
                {
                    return 12;
                }
            }
            else if (targetType.Name == "Boolean")
            {
                if ((int)value == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else {

                if ((int)value == 1)
                {
                    return new Xamarin.Forms.Thickness(5, 5, 5, 0);
                }
                else
                {
                    // For example, level 2 gives a left margin of 30 and level 3 gives 45, while
                    // top, right and bottom stay 5, 5 and 0.
                    return new Xamarin.Forms.Thickness((Double)((int)value*15), 5, 5, 0);
                }

            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter implementation      
    }
}
