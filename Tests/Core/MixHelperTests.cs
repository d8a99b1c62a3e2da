/*
 * Tests the kick-off time shift. MixHelper.change_timeformat adds whole hours to an HH:mm string.
 * The service shifts feed times from +1 into the user's time zone, which it reads from a temporary
 * database when it is built and which can then be changed in memory.
 */
using System;
using System.IO;
using FormsHost;
using TalvaLor.Database;
using TalvaLor.Helpers;
using TalvaLor.Services;
using Xamarin.Forms;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Kick-off times: the feed's "HH:mm" (stored at +1) moved into the user's time zone.
    /// </summary>
    [Collection("AppDatabase")]
    public class MixHelperTests
    {
        [Fact]
        public void HoursShiftAndWrapAroundMidnight()
        {
            // 23 + 3 = 26 wraps to 02 and 1 - 3 = -2 wraps to 22. A one-digit or non-numeric hour
            // gives an empty string.
            Assert.Equal("02:30", MixHelper.change_timeformat("23:30", 3));
            Assert.Equal("22:15", MixHelper.change_timeformat("01:15", -3));
            Assert.Equal("", MixHelper.change_timeformat("9:30", 1));
            Assert.Equal("", MixHelper.change_timeformat("ab:30", 1));
        }

        [Fact]
        public void GameTimesFollowTheStoredTimeZone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talvalor-tz-" + Guid.NewGuid().ToString("N"));
            // Points platform storage and the SQLite data folder at a fresh temp folder, so the
            // settings row is written there.
            Device.PlatformServices = new HostPlatformServices(new UiLoop(), null, Path.Combine(folder, "isolated"));
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, folder);
            try
            {
                var db = new DatabaseManager();
                var settings = db.getAppSettings();
                settings.TimeZone = "+3";
                db.updateAppSettings(settings);
                db.Dispose();
                // With +3 stored, 23:30 moves by 3 - 1 = 2 hours to 01:30.
                Assert.Equal("01:30", new ServiceGameListGroupingPage().returnFormatedGMT_Time_forGame("23:30"));

                var games = new ServiceGameListGroupingPage();
                // Changing app_setting after construction changes the shift without touching the
                // database: 0 moves the time back one hour and +1 leaves it unchanged.
                games.app_setting.TimeZone = "0";
                Assert.Equal("22:30", games.returnFormatedGMT_Time_forGame("23:30"));
                games.app_setting.TimeZone = "+1";
                Assert.Equal("23:30", games.returnFormatedGMT_Time_forGame("23:30"));
                Assert.Equal("", games.returnFormatedGMT_Time_forGame("2330"));
            }
            finally
            {
                Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, null);
                Directory.Delete(folder, true);
            }
        }
    }
}
