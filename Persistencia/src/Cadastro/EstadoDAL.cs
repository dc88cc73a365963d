/*
 * Reads and writes rows of the Estados table, one SqlConnection from Parametro.Conexao per call.
 * Incluir, Alterar and Excluir first call Ler(string) as an existence gate; Incluir and Alterar
 * also call Consistir before it. Each write then runs its SQL plus a LogDAL.Incluir entry inside a
 * ReadCommitted TransactionScope with a 60 second timeout. Database errors are rethrown as a plain
 * Exception whose text is an "EstadoDAL -" prefix plus the inner message. GetCombo goes through
 * PesquisaDAL.Pesquisar instead of its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;


using Servico;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static except the five getters at the end, which return constants and need
    /// an instance.
    /// </summary>
    public class EstadoDAL
    {
        /// <summary>
        /// Fills Sigla, Nome and AliquotaPadraoICMS from the row matching local.Sigla; Pais is
        /// selected but never copied back.
        /// </summary>
        public static string Ler(Modelo.Cadastro.Estado local)
        {
            // The return value carries the outcome: empty when a row was found, otherwise the "Não
            // existe estado" text. A missing row does not throw.
            string msg = "";
            SqlDataReader dr = null;
            // The using block disposes the connection even if Open or the query throws; the Close
            // in finally runs first on the normal path.
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    // Because of top 1, the while loop below runs at most once. If Sigla were
                    // duplicated, which row is read is left to the server, since there is no order
                    // by.
                    sql += " select top 1 ";
                    sql += " Pais, ";
                    sql += " Sigla, ";
                    sql += " Nome,  ";
                    sql += " AliquotaPadraoICMS ";
                    sql += "   from Estados ";
                    sql += "  where Sigla = @Codigo ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Sigla));
                    dr = cmd.ExecuteReader();
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;
                        // Sigla is overwritten with the text as stored, so the object ends up
                        // holding the database's form of the code, not the caller's.
                        local.Sigla = dr["Sigla"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        // The rate goes through ToString and decimal.Parse, so a NULL column, or a
                        // culture whose decimal separator differs from the server's text, throws
                        // here.
                        local.AliquotaPadraoICMS = decimal.Parse(dr["AliquotaPadraoICMS"].ToString());
                    }
                    if (!achou)
                    {
                        // No row was read, so local.Sigla still holds the caller's value and the
                        // message echoes exactly what was searched for.
                        msg = "Não existe estado " + local.Sigla;
                    }
                }
                catch (Exception excecao)
                {
                    // Only the inner message survives, so callers lose the original exception type
                    // and stack, and must match on text if they need to tell causes apart.
                    throw new Exception("EstadoDAL - Falha na leitura de estado. \n"  + excecao.Message);
                }
                finally
                {
                    if (dr != null)  dr.Close();
                    if (conn != null)  conn.Close();
                }

                return msg;
             }
        }

        /// <summary>
        /// Empty string means the sigla exists; "Não Existe" means it does not.
        /// </summary>
        public static string Ler(string codigo)
        {
            string msg = "";
            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {

                    // count(*) makes this cheaper than the full Ler: no reader and no decimal
                    // parsing. A count of 2 or more is treated the same as 1.
                    cmd.CommandText = "select count(*) from Estados where Sigla = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // SQL Server returns count(*) as int, so unboxing the scalar with (int)
                    // matches its type.
                    int contar = (int)cmd.ExecuteScalar();
                    if (contar == 0)
                    {
                        // This sentinel is the opposite polarity from what a caller might expect:
                        // Incluir needs it non-empty, while Alterar and Excluir need it empty.
                        msg = "Não Existe";
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("EstadoDAL - Falha na leitura rápida de estado. \n" + excecao.Message);
                }
                finally
                {
                    if (dr != null)  dr.Close();
                    if (conn != null)  conn.Close();
                }

                return msg;
            }
        }

        /// <summary>
        /// Validates, then refuses an existing sigla; Pais is always stored as 'BRASIL', whatever
        /// local.Pais holds.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.Estado local)
        {
            // Validation errors throw rather than return, so the string result of Incluir is only
            // ever "" on success.
            string msg = Consistir(local);
            if (!msg.Equals("")) throw new Exception("EstadoDAL - Erros detectados. \n" + msg);
            msg = Ler(local.Sigla);
            // An empty reply from Ler means the estado exists, so empty is the failure case.
            if (msg.Equals("")) throw new Exception("EstadoDAL - Já existe o estado.");

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // Insert and log entry commit together or not at all.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        // Opening inside the TransactionScope is what enlists this connection in
                        // the ambient transaction. Opening it before the scope was created would
                        // leave the insert outside it.
                        conn.Open();
                        try
                        {
                            cmd.CommandText =
                                " insert into Estados " +
                                " (Empresa, Pais, Sigla, Nome, Edicao, Operador, AliquotaPadraoIcms) " +
                                " Values ('001', 'BRASIL', " +
                                "@Sigla, " +
                                "@Nome, " +
                                "@Edicao," +
                                "@Operador, " +
                                " @Aliquota)";
                            cmd.Parameters.Add(new SqlParameter("@Sigla", local.Sigla));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // Edicao is a 16-character local-time stamp: 4 digits of year, then 2
                            // each for month, day, hour, minute, second and hundredths of a
                            // second.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // A SqlParameter whose Value is null is treated as not supplied, so a
                            // missing operator is sent as DBNull to store SQL NULL.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.Parameters.Add(new SqlParameter("@Aliquota", local.AliquotaPadraoICMS));
                            cmd.ExecuteNonQuery();
                            // The action code "INCL" marks an insert. Alterar and Excluir use
                            // "ALTE" and "EXCL" with the same other arguments.
                            LogDAL.Incluir(Comum.CodOperador, "Estado", local.Sigla, "INCL", local.Sigla);
                            // Complete is reached only if both the insert and the log call
                            // succeed. Any exception skips it, and disposing the scope then rolls
                            // both back.
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("EstadoDAL - Falha na inclusão de estado. \n"  + excecao.Message);
                        }

                        // The return sits inside the using blocks, so the scope is disposed (and,
                        // after Complete, committed) as the method exits.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// The sigla must already exist; Pais is never updated.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.Estado local)
        {
            string msg = Consistir(local);
            if (!msg.Equals("")) throw new Exception("EstadoDAL - Erros detectados. \n" + msg);
            msg = Ler(local.Sigla);
            // Here a non-empty reply from Ler means the sigla is absent, the reverse of the check
            // in Incluir.
            if (!msg.Equals("")) throw new Exception("EstadoDAL - Não existe o estado.");

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // The where clause matches on Sigla alone, so every row with that
                            // sigla is updated. Sigla itself cannot be changed through this
                            // method.
                            cmd.CommandText =
                                " update Estados set " +
                                " Nome = @Nome, " +
                                " AliquotaPadraoICMS = @Aliquota, " +
                                " Edicao = @Edicao, " +
                                " Operador = @Operador " +
                                " where Sigla = @Sigla ";
                            cmd.Connection = conn;
                            cmd.Parameters.Add(new SqlParameter("@Sigla", local.Sigla));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Aliquota", local.AliquotaPadraoICMS));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Estado", local.Sigla, "ALTE", local.Sigla);
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                             throw new Exception("EstadoDAL - Falha na alteração de estado. \n"  + excecao.Message);
                        }

                        // msg is necessarily "" at this point, since Ler's reply had to be empty
                        // to get past the earlier check.
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike MunicipioDAL.Excluir, a missing sigla throws rather than returning a message.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.Estado local)
        {
            // Deletion skips Consistir: only existence is checked, so an object holding just a
            // valid Sigla is enough.
            string msg = "";
            msg = Ler(local.Sigla);
            if (!msg.Equals("")) throw new Exception("EstadoDAL - Não existe o estado.");

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // The delete and its log row commit together; a failure in either
                            // rolls back both.
                            cmd.CommandText =" delete from Estados where Sigla = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Sigla));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Estado", local.Sigla, "EXCL", local.Sigla);
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                             throw new Exception("EstadoDAL - Falha na exclusão de estado. \n" + excecao.Message);
                        }

                        // As in Alterar, msg is "" here because the existence check required an
                        // empty reply.
                        return msg;
                    }
                }
            }
        }

       /// <summary>
       /// Checks Pais, Sigla, Nome and rate in turn and joins their messages; empty means valid.
       /// </summary>
       public static string Consistir(Modelo.Cadastro.Estado local)
        {
            string msg = "";
            // All four checks always run and their messages are concatenated, each ending in a
            // newline. For example, a bad Pais and a bad Nome give "País inválido. X" and "Nome
            // inválido. Y" on two lines.
            msg += ConsistirPais(local.Pais);
            msg += ConsistirSigla(local.Sigla);
            msg += ConsistirNome(local.Nome);
            // The rate is checked as text, so its format depends on the current culture.
            msg += ConsistirAliquota(local.AliquotaPadraoICMS.ToString());
            return msg;
        }

        public static string ConsistirPais(string x)
        {
            string msg = "";
            // Any non-empty result from Util.ConsistirAlfa counts as failure. Its own text is
            // discarded, and the raw input is echoed instead.
            if (!Servico.Util.ConsistirAlfa(x, 6).Equals("")) msg = "País inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirSigla(string x)
        {
            string msg = "";
            // Trim is called before validation, so a null sigla throws NullReferenceException here
            // instead of producing a message.
            if (!Util.IsEstado(x.Trim())) msg = "Erro sigla. " + x + Environment.NewLine;
            return msg;
        }

         public static string ConsistirNome(string x)
        {
            string msg = "";
            // Same pattern as ConsistirPais, with 20 passed to ConsistirAlfa instead of 6.
            if (!Util.ConsistirAlfa(x, 20).Equals("")) msg = "Nome inválido. " + x + Environment.NewLine;
            return msg;
        }


        public static string ConsistirAliquota(string x)
        {
            string msg = "";
            // The rate must pass ConsistirNum with 6 and range 0 to 100.
            if (!Util.ConsistirNum(x, 6, 0, 100).Equals("")) msg = "Alíquota ICMS inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Returns every estado ordered by Sigla; Pais is left unset on each item.
        /// </summary>
        public static IList<Modelo.Cadastro.Estado> GetTable()
        {
            // The list is created up front, so an empty table yields an empty list, never null.
            IList<Modelo.Cadastro.Estado> ret = new List<Modelo.Cadastro.Estado>();
            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select  ";
                    sql += " Sigla,  ";
                    sql += " Nome,  ";
                    sql += " AliquotaPadraoICMS  ";
                    sql += " from Estados ";
                    sql += " order by Sigla ";
                    cmd.CommandText = sql;
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        Modelo.Cadastro.Estado obj = new Modelo.Cadastro.Estado();
                        obj.Sigla = dr["Sigla"].ToString();
                        obj.Nome = dr["Nome"].ToString();
                        // The rate is parsed as in Ler, and one unparsable row aborts the whole
                        // list through the wrapped exception below.
                        obj.AliquotaPadraoICMS = decimal.Parse(dr["AliquotaPadraoICMS"].ToString());
                        ret.Add(obj);
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("EstadoDAL - Falha na coleta de Estados. \n" + excecao.Message);
                }
                finally
                {
                    if (dr != null)  dr.Close();
                    if (conn != null)  conn.Close();
                }

                return ret;
             }
        }

        /// <summary>
        /// Exposes Sigla as column Codigo so the combo has the same column names as
        /// MunicipioDAL.GetCombo.
        /// </summary>
        public static DataSet GetCombo()
        {
            // Rows arrive in a table named "Pesquisa" inside this DataSet, because
            // PesquisaDAL.Pesquisar fills that name. Its string result is ignored here.
            DataSet ret = new DataSet();
            // The text begins with a single space before "select", which passes Pesquisar's check
            // through its " SELECT" branch.
            PesquisaDAL.Pesquisar(
                " select " +
                "   Nome as Nome, " +
                "   Sigla as Codigo " +
                " from Estados " +
                " order by Sigla ", ret);
            return ret;
        }
        /// <summary>
        /// GetQuery puts Codigo before Nome, the reverse of GetCombo's column order, and has no
        /// order by, so row order is up to the server.
        /// </summary>
        public string GetQuery() { return " select Sigla as Codigo, Nome from Estados "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Estados"; }
    }
}
