// The Android part of the library hands Xamarin.Forms its renderers and its animation service; the card
// controls reach the service through DependencyService.
using Syncfusion.XForms.Android.Cards;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(SfCardView), typeof(SfCardViewRenderer))]
[assembly: ExportRenderer(typeof(SfCardLayout), typeof(SfCardLayoutRenderer))]
[assembly: Dependency(typeof(AnimationExtension))]
