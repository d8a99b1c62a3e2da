using Syncfusion.SfDataGrid.XForms;

namespace TalvaLor.UI
{
    /// <summary>
    /// Column sizer of the league table in the match details.
    /// </summary>
    public class CustomColumnSizerDatagrid : GridColumnSizer
    {
        public CustomColumnSizerDatagrid(SfDataGrid dataGrid) : base(dataGrid)
        {
        }
    }
}
