/*
 * One row of the CountryForTV SQLite table, keyed by Id, with Active and Favorited stored as
 * integers.
 */
using SQLite;

namespace TalvaLor.Model
{
    [Table("CountryForTV")]
    public class CountryForTV
    {

        [PrimaryKey]
        public int Id { get; set; }
        public string Country { get; set; }
        public int Active { get; set; }
        public int Favorited { get; set; }


    }
}
