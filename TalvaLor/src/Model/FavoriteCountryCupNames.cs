/*
 * One row of the FavoriteCountryCupNames SQLite table: a cup, keyed by Id, with its sport type,
 * country, cup name and integer league id.
 */
using System;
using SQLite;

namespace TalvaLor.Model
{

    [Table("FavoriteCountryCupNames")]
    public class FavoriteCountryCupNames
    {
        private int id;
        [PrimaryKey]
        public int Id { get; set; }
        public String Sporttype { get; set; }
        public String Country { get; set; }
        public String Cupname { get; set; }
        public int Leagueid { get; set; }

    }
}
