/*
 * Subclasses ListView without adding members, so it behaves like the base control.
 */
using Xamarin.Forms;

namespace TalvaLor.UI
{
    public class CustomListView: ListView
    {
        public CustomListView()
        {
        }
    }
}
