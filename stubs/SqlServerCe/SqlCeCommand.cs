/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): the command.
 * Text commands are translated from the Compact dialect to SQLite (SqlCeDialect) and run through
 * Mono.Data.Sqlite; TableDirect commands name a table and open it as an insert-only result set.
 * Parameters are bound by @name or by position for '?'.
 */
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 2
    }

    public class SqlCeCommand : DbCommand
    {
        private string commandText;
        private SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            this.commandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override int CommandTimeout { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Does nothing in this stub, unlike SQL Server Compact, which prepares the command for
        /// repeated runs.
        /// </summary>
        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        // A Mono.Data.Sqlite command holding the translated text and the bound parameter values.
        private SqliteCommand Build(string sql)
        {
            SqliteCommand cmd = connection.Inner.CreateCommand();
            cmd.CommandText = sql;
            foreach (SqlCeParameter p in parameters)
            {
                SqliteParameter sp = new SqliteParameter();
                if (p.ParameterName.StartsWith("@"))
                    sp.ParameterName = p.ParameterName;
                sp.Value = SqlCeDialect.ToStorage(p.Value);
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }

        private string Sql
        {
            get
            {
                if (CommandType == CommandType.TableDirect)
                    return "SELECT * FROM " + commandText;
                return SqlCeDialect.Translate(commandText);
            }
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Build(Sql))
                    return cmd.ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override object ExecuteScalar()
        {
            using (SqlCeDataReader r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// The behavior argument is ignored here, so flags such as CloseConnection have no effect,
        /// unlike SQL Server Compact.
        /// </summary>
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Build(Sql);
            try
            {
                return new SqlCeDataReader(connection, cmd, cmd.ExecuteReader());
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw new SqlCeException(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// The options are ignored in this stub: commandText is always opened as a table to insert
        /// into. SQL Server Compact instead honours the options for reading, scrolling and
        /// updating.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            return new SqlCeResultSet(connection, commandText);
        }
    }
}
