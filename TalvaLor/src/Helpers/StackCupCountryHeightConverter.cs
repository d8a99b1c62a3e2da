/*
 * Maps an integer level to a height or a flag. For a Double target, level 1 gives 50 and any other
 * level 30. For a Boolean or any other target, only level 1 gives true. The value is unboxed
 * directly, so it must be an int, and converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    class StackCupCountryHeightConverter: IValueConverter
    {
        #region IValueConverter implementation  

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {

            // Only Double gets numbers; the Boolean branch and the fallback branch return the same
            // flag.
            if (targetType.Name == "Double")
            {
                if ((int)value == 1)
                {
                    return 50;
                }
                else
                {
                    return 30;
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
            else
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
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter implementation      
    }
}
