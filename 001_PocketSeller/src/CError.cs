/*
 * Shows an exception the forms caught while saving: a database error of SQL Server Compact, or
 * any other.
 */
using System;
using System.Data.SqlServerCe;

namespace Pocket_Seller
{
    public static class CError
    {
        public static void ShowSqlError(SqlCeException e)
        {
            CMessages.MessageError("Błąd bazy danych!\n" + e.Message);
        }

        public static void ShowStdError(Exception e)
        {
            CMessages.MessageError(e.Message);
        }
    }
}
