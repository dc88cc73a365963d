// Stand-in for System.Data.SqlClient.SqlConnection (SQL Server cannot be had here): opens the SQLite
// file $ERP_DADOS/<Initial Catalog>.db through Mono.Data.Sqlite. Connections opened inside one
// System.Transactions transaction, or while a BeginTransaction of this thread is open, share one
// SQLite connection and its transaction (SQLite allows one writer at a time).
using System;
using System.Collections;
using System.IO;
using System.Transactions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        string arquivo;
        internal SqliteConnection Sqlite;
        internal string Chave;      // key of the shared connection this one joined, or null
        internal SqlTransaction Transacao;

        /// <summary>
        /// Only Initial Catalog or Database is read. Every other keyword, known or not, is ignored,
        /// whereas SqlClient rejects unknown keywords with ArgumentException.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            string catalogo = "";
            foreach (string parte in (connectionString ?? "").Split(';'))
            {
                int igual = parte.IndexOf('=');
                if (igual < 0) continue;
                string nome = parte.Substring(0, igual).Trim().ToLowerInvariant();
                if (nome == "initial catalog" || nome == "database") catalogo = parte.Substring(igual + 1).Trim().Trim('"', '\'').Trim();
            }
            string pasta = Environment.GetEnvironmentVariable("ERP_DADOS");
            arquivo = Path.Combine(string.IsNullOrEmpty(pasta) ? Directory.GetCurrentDirectory() : pasta, catalogo + ".db");
        }

        // Shared connections live in the AppDomain, so the copies compiled into Servico and
        // Persistencia find each other's.
        static Hashtable Compartilhadas
        {
            get
            {
                lock (typeof(AppDomain))
                {
                    Hashtable h = (Hashtable)AppDomain.CurrentDomain.GetData("SqlServer.Compartilhadas");
                    if (h == null) { h = Hashtable.Synchronized(new Hashtable()); AppDomain.CurrentDomain.SetData("SqlServer.Compartilhadas", h); }
                    return h;
                }
            }
        }

        static string ChaveThread(string arquivo) { return "B" + System.Threading.Thread.CurrentThread.ManagedThreadId + "|" + arquivo; }

        public void Open()
        {
            // Opening a connection that is already open returns quietly here. SqlClient throws
            // InvalidOperationException instead.
            if (Sqlite != null) return;
            Transaction ambiente = Transaction.Current;
            string chave = ChaveThread(arquivo);
            if (ambiente != null && !Compartilhadas.ContainsKey(chave)) chave = "T" + ambiente.TransactionInformation.LocalIdentifier + "|" + arquivo;
            SqliteConnection compartilhada = (SqliteConnection)Compartilhadas[chave];
            if (compartilhada != null) { Sqlite = compartilhada; Chave = chave; return; }
            Sqlite = Abrir(arquivo);
            if (ambiente != null)
            {
                Executar(Sqlite, "begin");
                Compartilhadas[chave] = Sqlite;
                Chave = chave;
                ambiente.EnlistVolatile(new Alistamento(Sqlite, chave), EnlistmentOptions.None);
            }
        }

        static SqliteConnection Abrir(string arquivo)
        {
            if (!File.Exists(arquivo)) throw new SqlException("Cannot open database \"" + Path.GetFileNameWithoutExtension(arquivo) + "\" requested by the login. (" + arquivo + " does not exist)", 4060);
            SqliteConnection c = new SqliteConnection("Data Source=" + arquivo + ";Enlist=N");
            c.Open();
            Executar(c, "pragma foreign_keys = on; pragma busy_timeout = 10000");
            return c;
        }

        internal static void Executar(SqliteConnection c, string texto)
        {
            using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = texto; cmd.ExecuteNonQuery(); }
        }

        public SqlCommand CreateCommand()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = this;
            return cmd;
        }

        public SqlTransaction BeginTransaction()
        {
            if (Sqlite == null) throw new InvalidOperationException("BeginTransaction requires an open connection.");
            // A second BeginTransaction, or one on a connection that joined a shared transaction,
            // is not refused as parallel, unlike in SqlClient. It returns a transaction with
            // Propria false.
            if (Chave != null) return Transacao = new SqlTransaction(this, false);  // already inside a shared transaction
            Executar(Sqlite, "begin");
            Chave = ChaveThread(arquivo);
            Compartilhadas[Chave] = Sqlite;
            return Transacao = new SqlTransaction(this, true);
        }

        internal void Terminar(string comando)
        {
            try { Executar(Sqlite, comando); }
            finally { Compartilhadas.Remove(Chave); Chave = null; Transacao = null; }
        }

        public void Close()
        {
            if (Sqlite == null) return;
            if (Transacao != null && Transacao.Propria) Terminar("rollback");
            if (Chave == null) Sqlite.Dispose();
            Sqlite = null;
            Chave = null;
        }

        public void Dispose() { Close(); }

        // Ends the shared SQLite transaction with the System.Transactions transaction.
        class Alistamento : IEnlistmentNotification, ISinglePhaseNotification
        {
            SqliteConnection sqlite;
            string chave;
            public Alistamento(SqliteConnection sqlite, string chave) { this.sqlite = sqlite; this.chave = chave; }

            void Fim(string comando)
            {
                try { Executar(sqlite, comando); }
                finally { Compartilhadas.Remove(chave); sqlite.Dispose(); }
            }

            public void Prepare(PreparingEnlistment e)
            {
                try { Fim("commit"); e.Prepared(); }
                catch (Exception x) { e.ForceRollback(x); }
            }
            public void SinglePhaseCommit(SinglePhaseEnlistment e)
            {
                try { Fim("commit"); e.Committed(); }
                catch (Exception x) { e.Aborted(x); }
            }
            public void Commit(Enlistment e) { e.Done(); }
            public void Rollback(Enlistment e)
            {
                if (Compartilhadas.ContainsKey(chave)) { try { Fim("rollback"); } catch (Exception) { } }
                e.Done();
            }
            public void InDoubt(Enlistment e) { e.Done(); }
        }
    }
}
