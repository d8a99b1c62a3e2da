/*
 * A Xamarin.Forms view that carries a single bindable string, AdUnitId, which defaults to empty;
 * this class does no drawing and loads no ads.
 */
using Xamarin.Forms;

namespace TalvaLor.Views
{
	public class AdMobView : View
	{
		public static readonly BindableProperty AdUnitIdProperty =
BindableProperty.Create (propertyName: "AdUnitId",
							   returnType: typeof(string),
							   declaringType: typeof(AdMobView),
												defaultValue: string.Empty);

		public string AdUnitId
		{
			get { return (string)GetValue (AdUnitIdProperty); }
			set { SetValue (AdUnitIdProperty, value); }
		}
	}
}
