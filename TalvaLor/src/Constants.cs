namespace TalvaLor
{
    /// <summary>
    /// Server addresses, ad unit ids, store link and version of the app. The PHP endpoints live on
    /// the listings host that CloudData/Connection.cs names; callers append their own query.
    /// </summary>
    public static class Constants
    {
        private const string Server = "http://www.listings-server.example/";

        public static double GetAppVersion() { return 1.1; }

        // The user's server id is appended straight after "usd=".
        public static string getUpdateUserLoginAndroid() { return Server + "users/mb_user_login.php?device=android&usd="; }
        public static string getServerSaveUserUrl() { return Server + "users/mb_save_user.php"; }
        public static string getServerUpdateUserTokenUrl() { return Server + "users/mb_update_user_token.php"; }
        public static string getServerDeleteSaveUserTeamUrl() { return Server + "users/mb_save_delete_user_team.php"; }
        public static string getactivatedeactivateUserNTFUrl() { return Server + "users/mb_user_notification.php"; }
        public static string getInnerNTFSettingsUrl() { return Server + "users/mb_user_notification_settings.php"; }
        public static string getAndroidMinimumVersionCheckUrl() { return Server + "app/mb_android_minimum_version.php"; }

        public static string GetAdmobiOSBannerid() { return "ca-app-pub-0000000000000000/1000000001"; }
        public static string GetAdmobAndroidBannerid() { return "ca-app-pub-0000000000000000/1000000002"; }
        public static string GetAdmobAndroidBannerTVSocial1id() { return "ca-app-pub-0000000000000000/1000000003"; }

        public static string getPlayStoreUrl() { return "https://play.google.com/store/apps/details?id=com.talvalor.livesport"; }

        /// <summary>
        /// The social page: "UEFA" marks the place of a team's embed code from twit_team.php and
        /// is the default feed until a team is picked.
        /// </summary>
        public static string getTwitterTeamHtmlSource()
        {
            return "<html><head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"/></head><body>UEFA</body></html>";
        }
    }
}
