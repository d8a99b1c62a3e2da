/*
 * A date picker that sets its own background to green when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.CustomRenderers
{
    public class MyDatePicker : Xamarin.Forms.DatePicker
    {
        public MyDatePicker()
        {
            BackgroundColor = Color.Green;
        }
    }

}
