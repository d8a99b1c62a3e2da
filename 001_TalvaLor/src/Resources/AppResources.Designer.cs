using System.Globalization;
using System.Resources;

namespace TalvaLor.Helpers
{
    /// <summary>
    /// Typed access to AppResources*.resx, as the resx designer would generate it. Its
    /// ResourceManager reads the same resources as TranslateExtension; with no Culture set it
    /// follows the app's language (TranslateExtension.Language_for_Text).
    /// </summary>
    public class AppResources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TalvaLor.Resources.AppResources", typeof(AppResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        private static string Get(string name)
        {
            CultureInfo culture = Culture;
            if (culture == null && TranslateExtension.Language_for_Text != null)
            {
                culture = new CultureInfo(TranslateExtension.Language_for_Text);
            }
            return ResourceManager.GetString(name, culture);
        }

        public static string aboutus => Get("aboutus");
        public static string added => Get("added");
        public static string added_favorite_leagues => Get("added_favorite_leagues");
        public static string all_games => Get("all_games");
        public static string allgames => Get("allgames");
        public static string alreadyadded => Get("alreadyadded");
        public static string are_you_sure => Get("are_you_sure");
        public static string cancel => Get("cancel");
        public static string confirmation => Get("confirmation");
        public static string countries => Get("countries");
        public static string download => Get("download");
        public static string download_new_version_text => Get("download_new_version_text");
        public static string favorite_leagues => Get("favorite_leagues");
        public static string favoriteteams => Get("favoriteteams");
        public static string finish_time => Get("finish_time");
        public static string follow => Get("follow");
        public static string games => Get("games");
        public static string goal => Get("goal");
        public static string half_time => Get("half_time");
        public static string language => Get("language");
        public static string lineup => Get("lineup");
        public static string live_games => Get("live_games");
        public static string livegames => Get("livegames");
        public static string more => Get("more");
        public static string myteams => Get("myteams");
        public static string nevermisagame => Get("nevermisagame");
        public static string news => Get("news");
        public static string notification_settings => Get("notification_settings");
        public static string push_notification => Get("push_notification");
        public static string rate => Get("rate");
        public static string rate_long_text => Get("rate_long_text");
        public static string red_card => Get("red_card");
        public static string remove => Get("remove");
        public static string removed => Get("removed");
        public static string removed_favorite_leagues => Get("removed_favorite_leagues");
        public static string searchyourteamname => Get("searchyourteamname");
        public static string select => Get("select");
        public static string selectcntrforTV => Get("selectcntrforTV");
        public static string selectedcountryforTV => Get("selectedcountryforTV");
        public static string selectedcountryforTVInformation => Get("selectedcountryforTVInformation");
        public static string selectfovuriteteam => Get("selectfovuriteteam");
        public static string selectlanguage => Get("selectlanguage");
        public static string settings => Get("settings");
        public static string silent_mode => Get("silent_mode");
        public static string social => Get("social");
        public static string start_time => Get("start_time");
        public static string teams => Get("teams");
        public static string teamwizard => Get("teamwizard");
        public static string time_zone => Get("time_zone");
        public static string TvpackageActive => Get("TvpackageActive");
        public static string TvpackageBasic => Get("TvpackageBasic");
        public static string TvpackagePremium => Get("TvpackagePremium");
        public static string yes => Get("yes");
        public static string youcanvisitsitemoreinfo => Get("youcanvisitsitemoreinfo");
    }
}
