// Stands in for SfBorderRenderer of Syncfusion.Core.XForms.Android (namespace Syncfusion.XForms.Android.Border):
// the renderer of a bordered view, which the card renderer extends; it leaves touches unhandled.
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Syncfusion.XForms.Android.Border
{
    public class SfBorderRenderer : ViewRenderer<Xamarin.Forms.View, global::Android.Views.View>
    {
        public SfBorderRenderer(Context context) : base(context)
        {
        }
    }
}
