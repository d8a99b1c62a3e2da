/*
 * Base page that adds two back-button settings: a bindable flag, EnableBackButtonOverride, which
 * defaults to false, and a CustomBackButtonAction delegate; nothing in this class reads or invokes
 * either one.
 */
using System;
using Xamarin.Forms;

namespace TalvaLor.Views
{
    public class BackbuttonContentPage : ContentPage
    {
        public static readonly BindableProperty EnableBackButtonOverrideProperty = BindableProperty.Create(nameof(EnableBackButtonOverride),
            typeof(bool),
            typeof(BackbuttonContentPage), false);

        public Action CustomBackButtonAction { get; set; }

        public bool EnableBackButtonOverride
        {
            get { return (bool)GetValue(EnableBackButtonOverrideProperty); }
            set { SetValue(EnableBackButtonOverrideProperty, value); }
        }
    }
}
