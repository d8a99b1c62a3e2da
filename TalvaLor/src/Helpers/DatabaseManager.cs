/*
 * Wraps one SQLite connection, obtained from the platform's IDBInterface through
 * DependencyService, with read and write helpers for app settings, notification settings,
 * favourite cups and teams, team names and TV countries. Every query runs on the shared
 * _sqliteconnection field, so the constructor must have obtained it before any method is used, and
 * Dispose ends its use. Most single-row readers return the first row, or a new default object when
 * nothing matches. Writers build parameterised statements whose arguments must follow the order of
 * the ? placeholders, and each returns the constant 1.
 */
using TalvaLor.Model;
using TalvaLor.Model.DBModel;
using Acr.UserDialogs;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using System.Linq;

namespace TalvaLor.Helpers
{
    public class DatabaseManager
    {
        /// <summary>
        /// The one connection used by every method; it stays null when creation in the constructor
        /// fails.
        /// </summary>
        private SQLite.SQLiteConnection _sqliteconnection;

        public DatabaseManager()
        {
            try
            {
                // The connection comes from whatever IDBInterface implementation DependencyService
                // resolves for the running platform.
                this._sqliteconnection = DependencyService.Get<IDBInterface>().CreateConnection();

            }
            catch (Exception e)
            {
                // A failure is shown to the user as an alert with the exception text, and the
                // constructor itself does not rethrow.
                UserDialogs.Instance.Alert("Error 45TN4 " + e.ToString(), null, null);
            }
        }

        /// <summary>
        /// Writes each settings row's Id and Language to the console, then returns every row from a
        /// fresh query.
        /// </summary>
        public List<AppSettings> GetAllSettingsTestX()
        {
            _sqliteconnection.Query<AppSettings>("SELECT * FROM [AppSettings]");
            foreach (var item in _sqliteconnection.Table<AppSettings>())
            {
                Console.WriteLine(item.Id + " " + item.Language);
            }
            return (_sqliteconnection.Query<AppSettings>("Select * From [AppSettings]"));

        }

        /// <summary>
        /// Reads through the typed Table&lt;&gt; API instead of raw SQL; returns the first row, or
        /// a new default AppSettings.
        /// </summary>
        public AppSettings GetAllSettingsTest2()
        {
            AppSettings _aps = new AppSettings();

            var table = _sqliteconnection.Table<AppSettings>();
            var _allsettings = table.ToList();
            // ToList on an empty table returns an empty list, so the count is checked before
            // indexing [0] and the fallback is returned.
            if (_allsettings.Count != 0 && _allsettings[0] != null)
            {
                return _allsettings[0];
            }
            return _aps;

        }

        /// <summary>
        /// Same result as getAppSettings, read with a raw SELECT.
        /// </summary>
        public AppSettings GetAllSettingsTestWORKING()
        {
            AppSettings _aps = new AppSettings();

            List<AppSettings> _lst = new List<AppSettings>();

            _lst = _sqliteconnection.Query<AppSettings>("Select * From [AppSettings]");
            if (_lst.Count != 0)
            {
                if (_lst[0] != null)
                {
                    return _lst[0];
                }
            }

            return _aps;
        }

        /// <summary>
        /// Logs each row's id and footballFinishTime, then returns all notification settings rows.
        /// </summary>
        public List<NotificationSettings> GetAllNotificationSettingsTest()
        {
            _sqliteconnection.Query<NotificationSettings>("SELECT * FROM [NotificationSettings]");
            foreach (var item in _sqliteconnection.Table<NotificationSettings>())
            {
                Console.WriteLine(item.id + " " + item.footballFinishTime);
            }
            return (_sqliteconnection.Query<NotificationSettings>("Select * From [NotificationSettings]"));

        }



        /// <summary>
        /// Logs each row's Id and Country, then returns the same rows as getALLCountryForTV.
        /// </summary>
        public List<CountryForTV> GetAllTVChanneldatabaseForPhone()
        {
            _sqliteconnection.Query<CountryForTV>("SELECT * FROM [CountryForTV]");
           
            foreach (var item in _sqliteconnection.Table<CountryForTV>())
            {
                Console.WriteLine(item.Id + " " + item.Country);
            }

            return (_sqliteconnection.Query<CountryForTV>("Select * From [CountryForTV]"));

        }


        /// <summary>
        /// Only the first row is used. When the table is empty, a new NotificationSettings with
        /// default values is returned.
        /// </summary>
        public NotificationSettings getNotificationSettingsDetails()
        {
            NotificationSettings nsett = new NotificationSettings();

            List<NotificationSettings> _sett = new List<NotificationSettings>();

            _sett = _sqliteconnection.Query<NotificationSettings>("Select * From [NotificationSettings]");
            if (_sett.Count != 0)
            {
                if (_sett[0] != null)
                {
                    return _sett[0];
                }
            }

            return nsett;
        }
        /// <summary>
        /// Eight column values followed by ssett.id fill the nine placeholders in order. If no row
        /// has that id, nothing changes and 1 is still returned.
        /// </summary>
        public int updateNotificationSettingsDetails(NotificationSettings ssett)
        {
            string sqlstr = "footballStartTime=?,footballFinishTime=?,footballHalfTime=?" +
                ",footballGoal=?,footballRedCard=?,footballLineup=?" +
                ",footballNews=?,basketballStartTime=? WHERE id=?";
            _sqliteconnection.Query<NotificationSettings>("update [NotificationSettings] SET " + sqlstr,
                ssett.footballStartTime, ssett.footballFinishTime, ssett.footballHalfTime,
                ssett.footballGoal, ssett.footballRedCard, ssett.footballLineup,
                ssett.footballNews, ssett.basketballStartTime, ssett.id);
            return 1;
        }


        /// <summary>
        /// Delegates to getALLCountryForTV, so both return the full country list.
        /// </summary>
        public List<CountryForTV> getAllCountryListForTVSelection()
        {


            return getALLCountryForTV();

        }


        /// <summary>
        /// Looks the name up in sqlite_master, SQLite's catalogue of the open database. Any
        /// returned row means the table exists.
        /// </summary>
        public bool checkifTableExist(string tablename, SQLite.SQLiteConnection con)
        {
            bool tblespresent = false;

            var x = _sqliteconnection.Query<Object>("SELECT name FROM sqlite_master WHERE type='table' AND name=?;", tablename);
            if (x.Count > 0)
            {
                tblespresent = true;
            }


            return tblespresent;
        }

        /// <summary>
        /// Fourteen column values followed by app.Id fill the fifteen placeholders. A new column
        /// needs both a "=?" entry and an argument at the same position, or values land in the
        /// wrong columns.
        /// </summary>
        public int updateAppSettings(AppSettings app)
        {

            string sqlstr = "FBKey=?,FirstTime=?,Emailaddress=?,Password=?" +
                ",Language=?,TimeZone=?,SilentMode=?,Notifications=?" +
                ",News=?,Odds=?,LastOpenedSport=?,sunucuid=?,appstartcount=?"
                + ",rated=? WHERE Id=?";

            _sqliteconnection.Query<AppSettings>("update [AppSettings] SET " + sqlstr,
                app.FBKey, app.FirstTime, app.Emailaddress, app.Password,
                app.Language, app.TimeZone, app.SilentMode, app.Notifications,
                app.News, app.Odds, app.LastOpenedSport, app.sunucuid, app.appstartcount,
                app.rated, app.Id);
            return 1;

        }

        /// <summary>
        /// Returns the first settings row, or a new AppSettings with default values when the table
        /// is empty.
        /// </summary>
        public AppSettings getAppSettings()
        {
            AppSettings _aps = new AppSettings();
            
            List<AppSettings> _sett = new List<AppSettings>();

            _sett=_sqliteconnection.Query<AppSettings>("Select * From [AppSettings]");
            if (_sett.Count != 0)
            {
                if (_sett[0] != null)
                {
                    return _sett[0];
                }
            }

            return _aps;
        }

        /// <summary>
        /// The new id is one above the current highest Id, computed just before the insert. VALUES
        /// has no column list, so the five arguments are taken in the table's own column order.
        /// </summary>
        public int insertFavoriteCountryCupNames(FavoriteCountryCupNames _fvt)
        {

            int _maxid = getMaxFavoriteCountryCupNames();
            string sqlstr = "?,?,?,?,?";
            _sqliteconnection.Query<FavoriteCountryCupNames>("INSERT INTO [FavoriteCountryCupNames] VALUES (" + sqlstr + ")",
                _maxid, _fvt.Sporttype, _fvt.Country, _fvt.Cupname, _fvt.Leagueid);

            return 1;
        }


        public int deleteFromTeamsFavorite(FavoriteCountryCupNames _fvt)
        {
            _sqliteconnection.Query<FavoriteCountryCupNames>("Delete From [FavoriteCountryCupNames] where Id=?;", _fvt.Id);
            return 1;
        }


        /// <summary>
        /// Matches on Country, Cupname and Sporttype. When no row matches, the passed object itself
        /// is returned rather than a new one.
        /// </summary>
        public FavoriteCountryCupNames getFavoriteCountryCupNames(FavoriteCountryCupNames _fvt)
        {
            List<FavoriteCountryCupNames> _sett = new List<FavoriteCountryCupNames>();

            _sett = _sqliteconnection.Query<FavoriteCountryCupNames>("Select * From [FavoriteCountryCupNames] WHERE Country=? AND Cupname=? AND Sporttype=?;",
                _fvt.Country, _fvt.Cupname, _fvt.Sporttype);
            if (_sett.Count != 0)
            {
                if (_sett[0] != null)
                {
                    return _sett[0];
                }
            }

            return _fvt;
        }

        /// <summary>
        /// Worked example: if the highest Id is 7, the result is 8. An empty table, or a null first
        /// row, gives 1.
        /// </summary>
        public int getMaxFavoriteCountryCupNames()
        {
            int returnnumber = 0;
            List<FavoriteCountryCupNames> maxfvt = _sqliteconnection.Query<FavoriteCountryCupNames>("SELECT * FROM [FavoriteCountryCupNames] ORDER BY id DESC LIMIT 1"); 
            if (maxfvt.Count != 0)
            {
                if (maxfvt[0] != null)
                {
                    returnnumber = maxfvt[0].Id + 1;
                }
                else
                {
                    returnnumber = 1;
                }
            }
            else
            {
                returnnumber = 1;
            }

            return returnnumber;
        }


        public List<FavoriteCountryCupNames> getAllFavoriteCountryCupNames()
        {

            return _sqliteconnection.Query<FavoriteCountryCupNames>("Select * From [FavoriteCountryCupNames]");

        }
        /// <summary>
        /// The id is bound as a parameter. A missing team yields a new TeamNames with default
        /// values.
        /// </summary>
        public TeamNames getTeam(string id)
        {
            TeamNames nsett = new TeamNames();

            List<TeamNames> _sett = new List<TeamNames>();

            _sett = _sqliteconnection.Query<TeamNames>("Select * From [TeamNames] where id=?", id);
            if (_sett.Count != 0)
            {
                if (_sett[0] != null)
                {
                    return _sett[0];
                }
            }

            return nsett;
        }

        public List<TeamNames> getAllTeams()
        {

            return _sqliteconnection.Query<TeamNames>("Select * From [TeamNames]");

        }


        /// <summary>
        /// Returns football teams from five fixed country and league pairs, joined with OR.
        /// </summary>
        public List<TeamNames> getMainPopularTeams()
        {
            return _sqliteconnection.Query<TeamNames>("Select * from [TeamNames] where (country='England' and league='Premier League' and sporttype='Football') OR" +
                "(country='Spain' and league='Primera Division' and sporttype='Football') OR " +
                "(country='Germany' and league='Bundesliga' and sporttype='Football') OR " +
                "(country='France' and league='Ligue 1' and sporttype='Football')  OR " +
                "(country='Italy' and league='Serie A' and sporttype='Football')");

        }


        public List<TeamsFavorite> getAllFavoritedTeams()
        {
            return _sqliteconnection.Query<TeamsFavorite>("Select * From [TeamsFavorite]");
        }

        public List<TeamsFavorite> getAllFavoritedTeamsFootball()
        {
            return _sqliteconnection.Query<TeamsFavorite>("Select * From [TeamsFavorite] where sporttype='Football'");
        }

        /// <summary>
        /// Seven values are inserted without a column list, in the table's order. Any exception
        /// from the insert is caught and ignored, so 1 is returned either way.
        /// </summary>
        public int insertintoTeamsFavorite(TeamsFavorite team)
        {
            try {
                string sqlstr = "?,?,?,?,?,?,?";
                _sqliteconnection.Query<TeamsFavorite>("INSERT INTO [TeamsFavorite] VALUES (" + sqlstr + ")",
                    team.teamid, team.teamname, team.country, team.sporttype, team.league, team.active, team.imagelogo);
            }
            catch (Exception _ex) {
            
            }
            


            return 1;
        }

        /// <summary>
        /// This overload deletes by teamid, while the other overload deletes a
        /// FavoriteCountryCupNames row by Id.
        /// </summary>
        public int deleteFromTeamsFavorite(TeamsFavorite team)
        {
            _sqliteconnection.Query<TeamsFavorite>("Delete From [TeamsFavorite] where teamid=?;", team.teamid);
            return 1;
        }


        public List<CountryForTV> getALLCountryForTV()
        {
            return _sqliteconnection.Query<CountryForTV>("Select * From [CountryForTV]");
        }
        public List<CountryForTV> getFavoritedCountryListForTV()
        {
            // The value 1 is written into the SQL text rather than bound as a parameter.
            return _sqliteconnection.Query<CountryForTV>("Select * From [CountryForTV] WHERE Favorited=" + 1 + "");
        }


        /// <summary>
        /// Rewrites Country, Active and Favorited of the row whose Id equals cntr.Id.
        /// </summary>
        public int updateCountryForTV(CountryForTV cntr)
        {

            string sqlstr = "Country=?,Active=?,Favorited=?  WHERE Id=?";

            _sqliteconnection.Query<CountryForTV>("update [CountryForTV] SET " + sqlstr, cntr.Country, cntr.Active, cntr.Favorited, cntr.Id);
            return 1;

        }


        /// <summary>
        /// Releases the shared connection, so it belongs after the last query.
        /// </summary>
        public void Dispose()
        {
            _sqliteconnection.Dispose();
        }


    }
}
