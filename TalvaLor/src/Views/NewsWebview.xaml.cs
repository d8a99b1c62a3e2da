/*
 * Displays a news web page by loading the URL given to the constructor into the web view declared
 * in the page's XAML.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsWebview : ContentPage
    {
        #region---Constructor ---
        /// <summary>
        /// Initializes a new instance of the <see cref="NewsWebview"/> class.
        /// </summary>
        public NewsWebview(string url)
        {
            // Must run before setting the source, because it creates webView from the XAML.
            InitializeComponent();
            try
            {
                // The string converts implicitly to a URL web source; any exception is ignored, so
                // the page still opens.
                webView.Source = url;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
