// Stand-in for System.Data.SqlClient.SqlCommand, SqlParameter and SqlParameterCollection: runs the
// command text on the connection's SQLite database after TSql.Reescrever turns the T-SQL forms the
// code uses into SQLite's (see TSql.cs).
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlParameter
    {
        public string ParameterName;
        public object Value;
        public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
    }

    public class SqlParameterCollection
    {
        internal List<SqlParameter> Lista = new List<SqlParameter>();
        public SqlParameter Add(SqlParameter value) { Lista.Add(value); return value; }
        public void Clear() { Lista.Clear(); }
    }

    public class SqlCommand : IDisposable
    {
        public string CommandText { get; set; }
        public SqlConnection Connection { get; set; }
        /// <summary>
        /// Transaction is never read here: commands run on the connection's SQLite database
        /// whatever it holds, and nothing throws when the connection has a pending transaction the
        /// command was not given, where SqlClient throws InvalidOperationException.
        /// </summary>
        public SqlTransaction Transaction { get; set; }
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlCommand() { }

        SqliteCommand Preparar(out TSql.Comando comando)
        {
            if (Connection == null || Connection.Sqlite == null) throw new InvalidOperationException("The command requires an open and available Connection.");
            comando = TSql.Reescrever(CommandText ?? "", Connection.Sqlite);
            SqliteCommand cmd = Connection.Sqlite.CreateCommand();
            cmd.CommandText = comando.Texto;
            foreach (SqlParameter p in Parameters.Lista)
            {
                object valor = p.Value ?? DBNull.Value;
                DateTime data;
                if (valor is string && comando.ParametrosData.Contains(p.ParameterName.ToLowerInvariant())
                    && (DateTime.TryParse((string)valor, out data)   // in the user's culture, as the login's date format
                    || DateTime.TryParseExact((string)valor, "yyyyMMdd", Globalization.CultureInfo.InvariantCulture, Globalization.DateTimeStyles.None, out data))) valor = data;   // or SQL Server's yyyyMMdd
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, valor));
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            TSql.Comando comando;
            using (SqliteCommand cmd = Preparar(out comando))
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw SqlException.De(e); }
            }
        }

        public SqlDataReader ExecuteReader()
        {
            TSql.Comando comando;
            SqliteCommand cmd = Preparar(out comando);
            try { return new SqlDataReader(cmd.ExecuteReader(), comando); }
            catch (SqliteException e) { cmd.Dispose(); throw SqlException.De(e); }
        }

        public object ExecuteScalar()
        {
            using (SqlDataReader dr = ExecuteReader())
                return dr.Read() && dr.FieldCount > 0 ? dr[0] : null;
        }

        public void Dispose() { }
    }
}
