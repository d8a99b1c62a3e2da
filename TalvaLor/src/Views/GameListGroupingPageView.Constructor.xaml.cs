/*
 * Constructs a Xamarin.Forms content view whose layout is defined in XAML compiled with the
 * assembly.
 */
using FFImageLoading;
using FFImageLoading.Transformations;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using System.Net.Http;
using System.Reactive.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPageView : ContentView
    {
        public GameListGroupingPageView()
        {
            
            // Builds the XAML-declared elements; named fields stay null until this returns.
            InitializeComponent();
                       
        }

    }
}
