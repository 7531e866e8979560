/*
 * The database helper: one shared SQL Server Compact connection on COptions.AppFile and the
 * few ways the forms run SQL through it. Scalar helpers give 0 or "" when the query returns no
 * row or NULL, so that callers can add to a MAX() or test a look-up without checks of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

namespace Pocket_Seller
{
    public static class CBase
    {
        public static SqlCeConnection cnn;
        public static SqlCeDataReader rdr;

        internal static string DBFile
        {
            get { return COptions.AppFile.Replace('\\', Path.DirectorySeparatorChar); }
        }

        public static bool DBExists()
        {
            return File.Exists(DBFile);
        }

        internal static string ConnectionString
        {
            get { return "Data Source=" + COptions.AppFile; }
        }

        public static void Open()
        {
            cnn = new SqlCeConnection(ConnectionString);
            cnn.Open();
        }

        public static void Close()
        {
            if (cnn != null)
                cnn.Close();
        }

        // Compacts the database in place; the connection is closed for it and opened again, when
        // there is a database to open (before the first one is made, compacting just fails).
        public static bool DBCompact(string path)
        {
            Close();
            try
            {
                using (SqlCeEngine engine = new SqlCeEngine(ConnectionString))
                    engine.Compact(null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (DBExists())
                    Open();
            }
        }

        public static void ExecuteSql(string sql)
        {
            using (SqlCeCommand cmd = GetCommand(sql))
                cmd.ExecuteNonQuery();
        }

        private static object ExecuteScalar(string sql)
        {
            using (SqlCeCommand cmd = GetCommand(sql))
            {
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public static int ExecuteInteger(string sql)
        {
            object value = ExecuteScalar(sql);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static decimal ExecuteDecimal(string sql)
        {
            object value = ExecuteScalar(sql);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public static string ExecuteString(string sql)
        {
            object value = ExecuteScalar(sql);
            return value == null ? "" : value.ToString();
        }

        public static byte[] ExecuteStream(string sql)
        {
            return ExecuteScalar(sql) as byte[];
        }

        // Runs an INSERT or UPDATE whose one '?' takes the bytes of an image column.
        public static void ExecuteStream(string sql, string paramName, byte[] data)
        {
            using (SqlCeCommand cmd = GetCommand(sql))
            {
                cmd.Parameters.Add(new SqlCeParameter(paramName, SqlDbType.Image)).Value = data;
                cmd.ExecuteNonQuery();
            }
        }

        public static SqlCeDataReader GetReader(string sql)
        {
            return GetCommand(sql).ExecuteReader();
        }

        public static SqlCeDataReader ExecuteReader(string sql)
        {
            return GetReader(sql);
        }

        public static SqlCeCommand GetCommand(string sql)
        {
            return new SqlCeCommand(sql, cnn);
        }

        public static int GetRecordCount(string sql)
        {
            int count = 0;
            using (SqlCeDataReader r = GetReader(sql))
                while (r.Read())
                    count++;
            return count;
        }

        public static void TruncateTable(string tableName)
        {
            ExecuteSql("DELETE FROM " + tableName);
        }

        // Fills the table with the rows of the query; a missing column is added with the type of
        // its database column, or for an expression with the type of its first value.
        public static void FillTable(DataTable table, string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (SqlCeDataReader r = GetReader(sql))
            {
                while (r.Read())
                {
                    object[] values = new object[r.FieldCount];
                    r.GetValues(values);
                    rows.Add(values);
                }
                for (int i = 0; i < r.FieldCount; i++)
                {
                    if (table.Columns.Contains(r.GetName(i)))
                        continue;
                    Type type = r.GetFieldType(i);
                    foreach (object[] values in rows)
                        if (type == typeof(object) && values[i] != DBNull.Value)
                            type = values[i].GetType();
                    table.Columns.Add(r.GetName(i), type);
                }
            }
            foreach (object[] values in rows)
                table.Rows.Add(values);
        }
    }
}
