/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): database file maintenance.
 * CreateDatabase makes a new empty SQLite file; Compact rewrites the database in place (VACUUM)
 * and needs the file to be closed by every other connection, as on the device.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(new SqlCeConnection(connectionString).DataSource);
        }

        // Only compacting in place is done here: the destination argument is not used.
        public void Compact(string destination)
        {
            using (SqlCeConnection cnn = new SqlCeConnection(connectionString))
            {
                cnn.Open();
                new SqlCeCommand("VACUUM", cnn).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }
}
