/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): an updatable TableDirect result set.
 * Only inserting is done here: a record holds one value per column of the table, set by position,
 * and Insert writes it as a row. The inserts of one result set run in one SQLite transaction,
 * begun when the result set opens and committed when it closes.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly string insertSql;
        private readonly int columns;
        private bool open;

        internal SqlCeResultSet(SqlCeConnection connection, string table)
        {
            this.connection = connection;
            using (SqliteCommand info = connection.Inner.CreateCommand())
            {
                info.CommandText = "PRAGMA table_info(" + table + ")";
                using (SqliteDataReader r = info.ExecuteReader())
                    while (r.Read())
                        columns++;
            }
            if (columns == 0)
                throw new SqlCeException("The specified table does not exist. [ " + table + " ]");
            string marks = "?" + new string(',', columns - 1).Replace(",", ",?");
            insertSql = "INSERT INTO " + table + " VALUES (" + marks + ")";
            Run("BEGIN");
            open = true;
        }

        private void Run(string sql, object[] values = null)
        {
            try
            {
                using (SqliteCommand cmd = connection.Inner.CreateCommand())
                {
                    cmd.CommandText = sql;
                    if (values != null)
                        foreach (object v in values)
                            cmd.Parameters.Add(new SqliteParameter { Value = SqlCeDialect.ToStorage(v) });
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(columns);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            Run(insertSql, record.Values);
        }

        public void Close()
        {
            if (open)
            {
                open = false;
                Run("COMMIT");
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class SqlCeUpdatableRecord
    {
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(int columns)
        {
            Values = new object[columns];
            for (int i = 0; i < columns; i++)
                Values[i] = DBNull.Value;
        }

        public void SetInt32(int ordinal, int value) { Values[ordinal] = value; }
        public void SetString(int ordinal, string value) { Values[ordinal] = value; }
        public void SetDecimal(int ordinal, decimal value) { Values[ordinal] = value; }
        public void SetDateTime(int ordinal, DateTime value) { Values[ordinal] = value; }
    }
}
