// Stand-in for System.Data.SqlClient.SqlDataReader: reads the SQLite rows and hands each value
// back typed as SQL Server would (int, decimal, DateTime, bool, string), see TSql.Tipar.
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlDataReader : IDisposable
    {
        SqliteDataReader leitor;
        TSql.Comando comando;
        object[] linha;

        internal SqlDataReader(SqliteDataReader leitor, TSql.Comando comando)
        {
            this.leitor = leitor; this.comando = comando;
        }

        public int FieldCount { get { return leitor.FieldCount; } }

        /// <summary>
        /// Internal here, but public in SqlClient. Only code in this assembly, such as
        /// SqlDataAdapter.Fill, can call it.
        /// </summary>
        internal string GetName(int i) { return leitor.GetName(i); }

        public bool Read()
        {
            try
            {
                if (!leitor.Read()) { linha = null; return false; }
                linha = new object[leitor.FieldCount];
                for (int i = 0; i < linha.Length; i++) linha[i] = TSql.Tipar(leitor, i, comando);
                return true;
            }
            catch (SqliteException e) { throw SqlException.De(e); }
        }

        public object this[int i]
        {
            get
            {
                if (linha == null) throw new InvalidOperationException("Invalid attempt to read when no data is present.");
                return linha[i];
            }
        }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < leitor.FieldCount; i++)
                    if (string.Equals(leitor.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return this[i];
                throw new IndexOutOfRangeException(name);
            }
        }

        public string GetString(int i) { return (string)this[i]; }

        public void Close()
        {
            if (leitor == null) return;
            try { while (leitor.NextResult()) { } }   // runs the statements left in the text, as SQL Server does
            catch (SqliteException e) { throw SqlException.De(e); }
            finally { leitor.Dispose(); leitor = null; }
        }

        public void Dispose() { Close(); }
    }
}
