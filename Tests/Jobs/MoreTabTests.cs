using System.Linq;
using System.Text.RegularExpressions;
using TalvaLor;
using TalvaLor.Helpers;
using TalvaLor.Model.DBModel;
using WebStandIn;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>The More tab (J30-J36): settings, notifications, TV countries, about us, remove ads.</summary>
    public class MoreTabTests : JobTest
    {
        private static Registry Registry
        {
            get { return StandInServer.EnsureStarted().Router.Registry; }
        }

        private static AppSettings Stored
        {
            get { return new DatabaseManager().getAppSettings(); }
        }

        /// <summary>The onboarding, then the More tab and the page behind one of its rows.</summary>
        private string ToMore(string row)
        {
            ToMainMenu();
            return Do("tap imgmenumore", "tap " + row);
        }

        /// <summary>The number of the element shown on the line after the label with this text.</summary>
        private string After(string text)
        {
            var match = Regex.Match(Screen, "\"" + text + "\"\\n *(\\d+) ");
            Assert.True(match.Success, text + " is not on the screen");
            return match.Groups[1].Value;
        }

        // J30: a cancelled language change keeps English; an accepted time zone and language are stored and rebuild the menu.
        [Fact]
        public void LanguageAndTimeZoneChangeThroughTheConfirmation()
        {
            ToMore("btnsettings");
            Assert.Contains("#popupLayout IsOpen=True", Do("pick pickerlanguages 1"));
            Assert.Contains("#pickerlanguages \"Select\" = \"English\"", Do("tap btnpopoutcancel"));
            Do("pick pickertimezones 2");
            Assert.StartsWith("page MainMenuPage", Do("tap btnpopoutaccept"));
            Assert.Equal("+2", Stored.TimeZone);
            try
            {
                Do("tap imgmenumore", "tap btnsettings", "pick pickerlanguages 1", "tap btnpopoutaccept");
                Assert.Equal("DK", Stored.Language);
                Assert.Contains("\"Fjern reklamer\"", Do("tap imgmenumore"));
            }
            finally
            {
                // The app's language is static: later tests get it back in English.
                TranslateExtension.setLanguage("EN");
            }
        }

        // J31: the silent mode switch is stored, on Settings opened again after Notification settings registered
        // the device: the server id stored meanwhile stays.
        [Fact]
        public void SilentModeIsStored()
        {
            ToMore("btnsettings");
            Do("tap 10", "toggle switch_goal", "back", "back", "tap btnsettings");
            int id = Stored.sunucuid;
            Assert.NotEqual(0, id);
            Assert.Contains("#switch_silent_mode on", Do("toggle switch_silent_mode"));
            Assert.Equal(1, Stored.SilentMode);
            Assert.Equal(id, Stored.sunucuid);
        }

        // J32: off on a new install, where nothing registered the device; on registers and activates, off deactivates.
        [Fact]
        public void PushSwitchRegistersTheDeviceAndSwitchesItsNotifications()
        {
            Assert.Contains("#switch_push_notification off", ToMore("btnsettings"));
            Assert.DoesNotContain("[alert]", Do("toggle switch_push_notification"));
            AppSettings stored = Stored;
            Assert.Equal(1, stored.Notifications);
            Assert.Equal(stored.FBKey, Registry.Find(stored.sunucuid).Token);
            Assert.True(Registry.Find(stored.sunucuid).Notifications);
            Assert.DoesNotContain("[alert]", Do("toggle switch_push_notification"));
            Assert.False(Registry.Find(stored.sunucuid).Notifications);
            Assert.Equal(0, Stored.Notifications);
        }

        // J33: each event switch is stored and sent to the server, which registers the device first.
        [Fact]
        public void EventNotificationsAreStoredAndSentToTheServer()
        {
            ToMore("btnsettings");
            Assert.StartsWith("page NotificationSettings", Do("tap 10"));
            Do("toggle switch_start_time", "toggle switch_half_time");
            NotificationSettings local = new DatabaseManager().getNotificationSettingsDetails();
            Assert.Equal(0, local.footballStartTime);
            Assert.Equal(1, local.footballHalfTime);
            var user = Registry.Find(Stored.sunucuid);
            Assert.False(user.Settings["starttime"]);
            Assert.True(user.Settings["halftime"]);
        }

        // J34: a country added to and one removed from the TV countries, both stored.
        [Fact]
        public void TvCountriesAreAddedAndRemoved()
        {
            ToMore("btntvchannels");
            Do("tap " + After("England"), "answer OK", "tap 4");
            Assert.Contains("#lstviewmycountries 2 items", Screen);
            Do("tap " + After("Denmark"), "answer OK");
            Assert.Equal(new[] { "England" }, new DatabaseManager().getFavoritedCountryListForTV().Select(c => c.Country));
        }

        // J34: adding a country that is already chosen only says so.
        [Fact]
        public void AnAlreadyChosenTvCountryIsNotAddedTwice()
        {
            ToMore("btntvchannels");
            Assert.Contains("\"is already added\"", Do("tap " + After("Denmark")));
            Assert.Single(new DatabaseManager().getFavoritedCountryListForTV());
        }

        // J35: about us, rate us: stored as rated, the store opens; a later change on Settings keeps it.
        [Fact]
        public void RateUsFromAboutUs()
        {
            Assert.StartsWith("page AboutUs", ToMore("btnaboutus"));
            Assert.Contains("open " + Constants.getPlayStoreUrl(), Do("tap btn_rateus"));
            Assert.Equal(1, Stored.rated);
            Do("back", "tap btnsettings", "toggle switch_silent_mode");
            Assert.Equal(1, Stored.rated);
        }

        // J36: the buy button goes through the billing stand-in, which answers "not purchased".
        [Fact]
        public void RemoveAdsIsNotPurchased()
        {
            Assert.StartsWith("page RemoveAds", ToMore("btnremoveads"));
            Assert.Contains("\"NOT Purchased\"", Do("tap btnBuy"));
        }
    }
}
