using Xamarin.Forms;

namespace TalvaLor.UI
{
    /// <summary>
    /// Row template of a TV listing in the match details.
    /// </summary>
    public class TVTemplate : ViewCell
    {
    }
}
