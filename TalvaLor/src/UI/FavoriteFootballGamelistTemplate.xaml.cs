/*
 * A Xamarin.Forms list cell whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteFootballGamelistTemplate : ViewCell
    {
        public FavoriteFootballGamelistTemplate()
        {
            // Builds the XAML-declared views; without this call the cell stays empty.
            InitializeComponent();
        }
    }
}
