using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;

namespace TalvaLor.UI
{
    /// <summary>
    /// League table colours: the app's dark blue header with white text over white rows.
    /// </summary>
    public class CustomStyleDatagrid : DataGridStyle
    {
        public override Color GetHeaderBackgroundColor()
        {
            return Color.FromHex("#353D5D");
        }

        public override Color GetHeaderForegroundColor()
        {
            return Color.White;
        }

        public override Color GetRecordForegroundColor()
        {
            return Color.FromHex("#353D5D");
        }
    }
}
