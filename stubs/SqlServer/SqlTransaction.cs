// Stand-in for System.Data.SqlClient.SqlTransaction: the SQLite transaction that
// SqlConnection.BeginTransaction opened (see SqlConnection.cs).
namespace System.Data.SqlClient
{
    public class SqlTransaction : IDisposable
    {
        SqlConnection conexao;
        internal bool Propria;   // false when the connection already shared an outer transaction

        internal SqlTransaction(SqlConnection conexao, bool propria) { this.conexao = conexao; Propria = propria; }

        public void Commit() { Terminar("commit"); }

        public void Rollback() { Terminar("rollback"); }

        void Terminar(string comando)
        {
            if (conexao == null) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            if (Propria) conexao.Terminar(comando);
            else conexao.Transacao = null;
            conexao = null;
        }

        public void Dispose() { if (conexao != null) Rollback(); }
    }
}
