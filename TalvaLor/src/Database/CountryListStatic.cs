/*
 * Reads the TV-selection country list through a short-lived DatabaseManager and disposes the
 * manager before handing the list back.
 */
using TalvaLor.Helpers;
using TalvaLor.Model;
using System.Collections.Generic;

namespace TalvaLor.Database
{
    public class CountryListStatic
    {

        public static List<CountryForTV> getAllCountries() {
            DatabaseManager _manager = new DatabaseManager();
            List<CountryForTV> _countriesList = _manager.getAllCountryListForTVSelection();
            _manager.Dispose();
            return _countriesList;
        }
    }
}
