// Stands in for the app's Android project (MainActivity and the push messaging service): the start,
// the push token and the back button's page override.
using System;
using TalvaLor;
using TalvaLor.Helpers;
using TalvaLor.Views;
using Xamarin.Forms;

namespace FormsHost
{
    public sealed partial class Host
    {
        /// <summary>The token the push service stand-in hands this device.</summary>
        public string PushToken { get; } = "standin-" + Guid.NewGuid().ToString("N");

        /// <summary>The push service hands over its token; it is stored when none is stored yet.</summary>
        private void HandTokenToDevice()
        {
            var database = new DatabaseManager();
            var settings = database.getAppSettings();
            if (string.IsNullOrEmpty(settings.FBKey))
            {
                settings.FBKey = PushToken;
                database.updateAppSettings(settings);
            }
        }

        private static Application CreateApp(bool fromNotification, string sport, string gameid)
        {
            return new App(fromNotification, sport, gameid);
        }

        /// <summary>MainActivity.OnBackPressed: a page that overrides the back button gets its own action.</summary>
        private static bool CustomBack(Page page)
        {
            if (page is BackbuttonContentPage custom && custom.EnableBackButtonOverride)
            {
                custom.CustomBackButtonAction?.Invoke();
                return true;
            }
            return false;
        }
    }
}
