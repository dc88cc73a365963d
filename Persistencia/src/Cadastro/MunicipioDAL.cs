/*
 * Reads, validates, inserts, updates and deletes rows of the Municipios table for a Municipio
 * object. A missing code or a failed field check is reported as a message string, while database
 * failures are wrapped in exceptions. Incluir and Alterar first run Consistir and then the count
 * lookup Ler(string), whose empty result means the code exists. Only then do they open a
 * ReadCommitted TransactionScope with a 60-second timeout. Every write runs in such a scope
 * together with its LogDAL.Incluir entry, and Complete is reached only when both succeed. GetCombo
 * hands a fixed select to PesquisaDAL.Pesquisar to build a name and code list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using Servico;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public class MunicipioDAL
    {
        /// <summary>
        /// Looks up local.Codigo and, when a row exists, overwrites Codigo, Nome and Estado on the
        /// same object from the columns. The returned string is empty on success and names the
        /// missing code otherwise, so callers test the result rather than catch.
        /// </summary>
        public static string Ler(Municipio local)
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
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo,  ";
                    sql += " Nome, ";
                    sql += " Estado ";
                    sql += "   from Municipios ";
                    sql += "  where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    // Stays false when the reader yields no row; with top 1 the loop body runs at
                    // most once.
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;
                        local.Codigo =  dr["Codigo"].ToString();
                        local.Nome =  dr["Nome"].ToString();
                        local.Estado = dr["Estado"].ToString();
                    }
                    if (!achou)
                    {
                        msg = "Não existe município " + local.Codigo;
                    }
                }
                catch (Exception excecao)
                {
                    // Only failures after Open reach this handler; the new exception keeps the
                    // original message after the prefix but not the original exception itself.
                    throw new Exception("MunicípioDA - Falha na leitura de município. \n"  + excecao.Message);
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
        /// Returns an empty string when at least one row has this code and "Não Existe" when the
        /// count is zero, so an empty result means the code is present; the three write methods
        /// rely on that sense.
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
                    cmd.CommandText = "select count(*) from Municipios where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    int contar = (int)cmd.ExecuteScalar();
                    if (contar == 0)
                    {
                        msg = "Não Existe";
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("MunicipioDAL - Falha na leitura rápida de municipio. \n" + excecao.Message);
                }
                finally
                {
                    if (dr != null)  dr.Close();
                    if (conn != null)  conn.Close();
                }

                return msg;
            }
        }

        public static string Incluir(Municipio local)
        {
            // Messages from all three field checks are joined, so any nonempty text aborts before
            // the database is touched.
            string msg = Consistir(local);
            if (!msg.Equals("")) throw new Exception("MunicipioDAL - Erros detectados. \n" + msg);
            msg = Ler(local.Codigo);
            // An empty lookup result means the code already exists, so a duplicate insert is
            // refused here.
            if (msg.Equals("")) throw new Exception("MunicipioDAL - Já existe o município.");

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // Required joins an ambient transaction if the caller already has one; otherwise a new
            // one is created with the options above.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Empresa is written as the literal '001' for every inserted row.
                            cmd.CommandText =
                                " insert into Municipios " +
                                " (Empresa, Codigo, Nome, Estado, Edicao, Operador) " +
                                " Values ('001', " +
                                "@Codigo, " +
                                "@Nome, " +
                                "@Estado, " +
                                "@Edicao, " +
                                "@Operador)";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Estado", local.Estado));
                            // Edicao stores the local time as a 16-character string: a four-digit
                            // year, then month, day, hour, minute, second and hundredths, two
                            // digits each.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // A null operator code is sent as DBNull.Value, because a parameter
                            // whose value is null is not sent to the server at all.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.ExecuteNonQuery();
                            // The log call comes before Complete, so if it throws, the scope is
                            // disposed without Complete and the insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Municipio", local.Codigo, "INCL", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("MunicípioDA - Falha na inclusão de município. \n"  + excecao.Message);
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates Nome, Estado, Edicao and Operador for an existing code; Codigo serves only as
        /// the key and is never changed. On success msg still holds the empty lookup result, so an
        /// empty string is returned.
        /// </summary>
        public static string Alterar(Municipio local)
        {
            string msg = Consistir(local);
            if (!msg.Equals("")) throw new Exception("MunicipioDAL - Erros detectados. \n" + msg);
            msg = Ler(local.Codigo);
            // A nonempty lookup result here means the count was zero.
            if (!msg.Equals("")) throw new Exception("MunicipioDAL - Não existe o município.");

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
                            cmd.CommandText =
                                " update Municipios set " +
                                " Nome = @Nome, " +
                                " Estado = @Estado, " +
                                " Edicao = @Edicao, " +
                                " Operador = @Operador " +
                                " where Codigo = @Codigo ";
                            cmd.Connection = conn;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Estado", local.Estado));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Municipio", local.Codigo, "ALTE", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                             throw new Exception("MunicípioDAL - Falha na alteração de município. \n"  + excecao.Message);
                        }

                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Incluir and Alterar, a missing code is reported by returning "Não existe."
        /// instead of throwing. No field validation runs, so Codigo is the only field of local that
        /// is used.
        /// </summary>
        public static string Excluir(Municipio local)
        {
            string msg = "";
            msg = Ler(local.Codigo);
            if (!msg.Equals("")) return "Não existe.";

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
                            cmd.CommandText =" delete from Municipios where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // The EXCL entry shares the scope with the delete, so a failure in
                            // either one leaves both undone.
                            LogDAL.Incluir(Comum.CodOperador, "Municipio", local.Codigo, "EXCL", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception excecao)
                        {
                             throw new Exception("MunicípioDAL - Falha na exclusão de minicípio. \n" + excecao.Message);
                        }

                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the field messages in code, name and state order. The code and name
        /// messages end with a newline, so a record failing both yields two lines. An empty result
        /// means every check passed.
        /// </summary>
        public static string Consistir(Municipio local)
        {
            string msg = "";
            msg += ConsistirCodigo(local.Codigo);
            msg += ConsistirNome(local.Nome);
            msg += ConsistirEstado(local.Estado);
            return msg;
        }

        public static string ConsistirCodigo(string x)
        {
            string msg = "";
            // Any nonempty answer from Util.ConsistirAlfa with limit 7 is replaced by a fixed
            // message that echoes the input value.
            if(!Util.ConsistirAlfa(x, 7).Equals("")) msg = "Código inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirEstado(string x)
        {
            // Unlike the code and name checks, the ConsistirAlfa text itself is returned when the
            // sigla passes IsEstado; a failing IsEstado replaces it with the fixed message.
            string msg = Util.ConsistirAlfa(x, 2);
            // x must be non-null here because Trim is called on it; surrounding spaces are ignored
            // for the state test.
            if (!Util.IsEstado(x.Trim())) msg = "Erro sigla." + x + Environment.NewLine;
            return msg;
        }

         public static string ConsistirNome(string x)
        {
            string msg = "";
            // Same pattern as the code check, with a limit of 20.
            if (!Util.ConsistirAlfa(x, 20).Equals("")) msg = "Nome inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The rows land in a table named Pesquisa with columns Nome and Codigo, sorted by code.
        /// The text begins with a space before select, which the " SELECT" prefix test in Pesquisar
        /// accepts.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ret = new DataSet();
            PesquisaDAL.Pesquisar(
                " select " +
                "   Nome as Nome, " +
                "   Codigo as Codigo " +
                " from Municipios " +
                " order by Codigo ", ret);
            return ret;
        }
    }
}
