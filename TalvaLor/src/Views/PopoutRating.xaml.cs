/*
 * Code-behind for a page built on BackbuttonContentPage, whose XAML is compiled at build time and
 * loaded by the constructor.
 */
using System.ComponentModel.Design;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopoutRating : BackbuttonContentPage
    {
        public PopoutRating()
        {
            // Builds the XAML-declared content; any code using named XAML elements must come after
            // this call.
            InitializeComponent();

            
        }
    }
}
