using System;
using System.IO;
using System.Reflection;
using SQLite;
using TalvaLor.Helpers;
using Xamarin.Forms;

[assembly: Dependency(typeof(TalvaLor.Database.SQLiteDB))]

namespace TalvaLor.Database
{
    /// <summary>
    /// The app's IDBInterface: opens livesportphone.db in the data folder, creating it from the
    /// embedded livesportphone.sql (schema and seed rows) when the file is missing.
    /// The data folder is the TALVALOR_DATA environment variable when set, else "TalvaLor" under
    /// the user's local application data folder.
    /// </summary>
    public class SQLiteDB : IDBInterface
    {
        public const string DBFileName = "livesportphone.db";
        public const string DataFolderVariable = "TALVALOR_DATA";
        private const string SchemaResource = "TalvaLor.Database.livesportphone.sql";

        public static string GetDataFolder()
        {
            string fromenv = Environment.GetEnvironmentVariable(DataFolderVariable);
            if (!string.IsNullOrEmpty(fromenv))
            {
                return fromenv;
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), "TalvaLor");
        }

        public static string GetDatabasePath()
        {
            return Path.Combine(GetDataFolder(), DBFileName);
        }

        public SQLiteConnection CreateConnection()
        {
            string path = GetDatabasePath();
            if (!File.Exists(path))
            {
                CreateDatabase(path);
            }
            return new SQLiteConnection(path);
        }

        /// <summary>
        /// Builds the database in a temporary file and moves it into place, so a failed or
        /// concurrent creation never leaves a half-made livesportphone.db behind.
        /// </summary>
        private static void CreateDatabase(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string temppath = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            try
            {
                using (var connection = new SQLiteConnection(temppath))
                {
                    string errmsg;
                    int result = SQLitePCL.raw.sqlite3_exec(connection.Handle,
                        "BEGIN;" + ReadSchema() + "\nCOMMIT;", out errmsg);
                    if (result != SQLitePCL.raw.SQLITE_OK)
                    {
                        throw SQLiteException.New((SQLite3.Result)result, "livesportphone.sql: " + errmsg);
                    }
                }
                try
                {
                    File.Move(temppath, path);
                }
                catch (IOException) when (File.Exists(path))
                {
                    // Another connection created it first; keep that one.
                }
            }
            finally
            {
                File.Delete(temppath);
            }
        }

        private static string ReadSchema()
        {
            Assembly assembly = typeof(SQLiteDB).GetTypeInfo().Assembly;
            using (Stream stream = assembly.GetManifestResourceStream(SchemaResource))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("Missing embedded resource " + SchemaResource);
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
