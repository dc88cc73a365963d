// Stand-in for System.Data.SqlClient.SqlException: carries SQLite's message; Number is 547 when a
// foreign key refuses the statement (as SQL Server numbers it), else SQLite's error code.
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlException : Exception
    {
        public int Number { get; private set; }

        internal SqlException(string mensagem, int numero) : base(mensagem) { Number = numero; }

        internal static SqlException De(SqliteException e)
        {
            return new SqlException(e.Message, e.Message.Contains("FOREIGN KEY constraint failed") ? 547 : (int)e.ErrorCode);
        }
    }
}
