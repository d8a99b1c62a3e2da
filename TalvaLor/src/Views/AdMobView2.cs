/*
 * Same shape as AdMobView but a separate type: one bindable string, AdUnitId, registered against
 * AdMobView2 and defaulting to empty, with no other logic.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
	public class AdMobView2 : View
	{
		public static readonly BindableProperty AdUnitIdProperty =
BindableProperty.Create (propertyName: "AdUnitId",
							   returnType: typeof(string),
							   declaringType: typeof(AdMobView2),
												defaultValue: string.Empty);

		public string AdUnitId
		{
			get { return (string)GetValue (AdUnitIdProperty); }
			set { SetValue (AdUnitIdProperty, value); }
		}
	}
}
