/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): the forward-only reader.
 * Reads an SQLite result through Mono.Data.Sqlite and hands each value over as SQL Compact would:
 * int columns and integer expressions as Int32, numeric columns and real expressions as Decimal,
 * datetime as DateTime, nvarchar as String, image as byte[], NULL as DBNull. The declared column
 * type decides; an expression without one goes by the value SQLite produced.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqlCeConnection connection;
        private readonly SqliteCommand command;
        private SqliteDataReader inner;
        private readonly string[] declared;
        private bool onRow;

        internal SqlCeDataReader(SqlCeConnection connection, SqliteCommand command, SqliteDataReader inner)
        {
            this.connection = connection;
            this.command = command;
            this.inner = inner;
            declared = new string[inner.FieldCount];
            for (int i = 0; i < declared.Length; i++)
                declared[i] = inner.GetDataTypeName(i).ToLowerInvariant();
            connection.Readers.Add(this);
        }

        public override bool Read()
        {
            try
            {
                return onRow = inner.Read();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override void Close()
        {
            if (inner == null)
                return;
            inner.Close();
            command.Dispose();
            inner = null;
            connection.Readers.Remove(this);
        }

        public override object GetValue(int ordinal)
        {
            return SqlCeDialect.FromStorage(inner.GetValue(ordinal), declared[ordinal]);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type t = SqlCeDialect.TypeOf(declared[ordinal]);
            if (t != null)
                return t;
            object v = onRow ? GetValue(ordinal) : DBNull.Value;
            return v == DBNull.Value ? typeof(object) : v.GetType();
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        /// <summary>
        /// Only four schema columns are built, and AllowDBNull is always true, whereas the real
        /// SqlCeDataReader's schema table carries many more (size, precision, key flags and so on)
        /// and real nullability.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            for (int i = 0; i < FieldCount; i++)
                t.Rows.Add(GetName(i), i, GetFieldType(i), true);
            return t;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int FieldCount { get { return declared.Length; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner == null; } }
        public override int RecordsAffected { get { return -1; } }
        public override int Depth { get { return 0; } }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        /// <summary>
        /// Gives the lowercased SQLite declared type, so a column created as numeric(10,2) reports
        /// "numeric_real(10,2)" rather than the SQL Compact type name the real reader returns.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return declared[ordinal]; }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) == DBNull.Value; }
        public override bool NextResult() { return false; }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        /// <summary>
        /// These typed getters convert whatever GetValue yields through Convert, so GetInt32 on a
        /// Decimal 2.5 returns 2 (banker's rounding); the real reader throws InvalidCastException
        /// when the column is not of the requested type.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])GetValue(ordinal);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null)
                return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }
}
