/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): the error raised by the engine.
 * Wraps the SQLite error with its message; NativeError is the SQLite result code.
 */
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }

        internal SqlCeException(SqliteException inner) : base(inner.Message, inner)
        {
            NativeError = (int)inner.ErrorCode;
        }

        public int NativeError { get; private set; }
    }
}
