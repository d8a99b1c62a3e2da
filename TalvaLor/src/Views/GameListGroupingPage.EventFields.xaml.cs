/*
 * Declares page state shared across the partial class: two event item collections, created empty
 * with each page instance, plus an accordion control and event settings reference that stay null
 * until assigned.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FFImageLoading.Forms;
using TalvaLor.Models;
using TalvaLor.Utility;
using TalvaLor.ViewModels;
using Newtonsoft.Json;
using Syncfusion.XForms.Accordion;
using Syncfusion.XForms.Buttons;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.InAppBilling;

using Acr.UserDialogs;
using TalvaLor.Helpers;


namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPage : BackbuttonContentPage
    {


        List<EventItem> items = new List<EventItem>();


        /// <summary>
        /// Unlike the plain list above, an ObservableCollection raises change notifications when
        /// items are added or removed.
        /// </summary>
        ObservableCollection<EventItem> oitems = new ObservableCollection<EventItem>();

            SfAccordion ac;
            EventSettings es;

    }
}
