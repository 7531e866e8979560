/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): the connection.
 * Opens the database file named by "Data Source=" as an SQLite database through Mono.Data.Sqlite;
 * backslashes in the path become '/'. The file must exist (SqlCeEngine.CreateDatabase makes it).
 * Other keywords of the CE connection string are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        private string connectionString = "";
        private SqliteConnection inner;
        // Readers still open on this connection; closed with it, so that the file is free afterwards.
        internal readonly List<SqlCeDataReader> Readers = new List<SqlCeDataReader>();

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string DataSource
        {
            get
            {
                foreach (string part in connectionString.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return part.Substring(eq + 1).Trim().Trim('"').Replace('\\', '/');
                }
                return "";
            }
        }

        public override string Database
        {
            get { return DataSource; }
        }

        public override string ServerVersion
        {
            // Gives the version of the SQLite library, not a SQL Server Compact version string as
            // the real class does.
            get { return SqliteConnection.SQLiteVersion; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : inner.State; }
        }

        internal SqliteConnection Inner
        {
            get
            {
                if (State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is not open.");
                return inner;
            }
        }

        public override void Open()
        {
            try
            {
                inner = new SqliteConnection("Data Source=" + DataSource + ";Version=3;FailIfMissing=True");
                inner.Open();
            }
            catch (SqliteException e)
            {
                inner = null;
                throw new SqlCeException(e);
            }
        }

        public override void Close()
        {
            foreach (SqlCeDataReader r in Readers.ToArray())
                r.Close();
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(null, this);
        }

        /// <summary>
        /// Starting a transaction always throws NotSupportedException in this stub, while the real
        /// SqlCeConnection gives a SqlCeTransaction; callers here cannot use explicit transactions.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
