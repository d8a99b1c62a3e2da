/*
 * Contract that hands shared code a SQLiteConnection to the database.
 */
using SQLite;

namespace TalvaLor.Helpers
{
    public interface IDBInterface
    {
        SQLiteConnection CreateConnection();
    }
}
