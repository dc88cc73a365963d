/*
 * Reads, checks, inserts, updates and deletes production-reason rows in the PcpMotivos table, and
 * lists them for grids and combo boxes. Each public method opens its own SqlConnection from
 * Modelo.Cadastro.Parametro.Conexao. The write methods follow one sequence: Consistir validates
 * the fields, the single-string Ler checks whether the code is present, and then a
 * TransactionScope wraps the SQL statement together with an audit entry through Cadastro.LogDAL.
 * Status is reported as strings, where "" means success or found and "Não Existe" means no row has
 * the code. Failures are thrown as plain Exception objects whose message starts with the class
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo;

namespace Persistencia.Producao
{
    /// <summary>
    /// Has only static methods and no fields, so nothing carries over between calls and each call
    /// sees the current table contents.
    /// </summary>
    public class ProdMotivoDAL
    {
        #region Metodos Staticos
        /// <summary>
        /// Loads one reason by local.Codigo into the same object and returns "" when it is found or
        /// "Não Existe" when it is not. Codigo and Nome are blanked before reading, so a miss
        /// leaves them as "" while Texto keeps whatever the caller put there. A hit copies the
        /// columns as returned, without trimming.
        /// </summary>
        public static string Ler(Modelo.Producao.ProdMotivo local)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    string strSQL = "";
                    strSQL += " select top 1  ";
                    strSQL += " Codigo, ";
                    strSQL += " Nome, ";
                    strSQL += " Texto ";
                    strSQL += "   from PcpMotivos ";
                    strSQL += "  where Codigo = @Codigo ";
                    comm.CommandText = strSQL;
                    // The code is bound as a parameter before local.Codigo is cleared below, so
                    // the lookup uses the caller's value.
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = comm.ExecuteReader();
                    local.Codigo = "";
                    local.Nome = "";
                    while (reader.Read())
                    {
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Texto = reader["Texto"].ToString();
                    }
                    // An empty result set never enters the loop, which leaves Codigo as the "" set
                    // above.
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    // conn.Open runs outside this try, so only errors from the query and the
                    // reading get the class prefix. They are rethrown as a new Exception carrying
                    // the message text only.
                    throw new Exception("ProdMotivoDAL - Falha na leitura de motivo de produção. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (conn != null)
                        conn.Close();
                }
                return retorno;
            }
        }
        /// <summary>
        /// Checks only whether the code exists: it counts matching rows and returns "" when at
        /// least one exists, or "Não Existe" when the count is zero. Incluir, Alterar and Excluir
        /// all rely on this, so "" here means "present", whereas "" from Consistir means "no
        /// errors".
        /// </summary>
        public static string Ler(string x)
        {
            string retorno = "";
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    comm.CommandText = "select count(*) from PcpMotivos where Codigo = @Codigo ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // SQL Server returns count(*) as an int, so the cast holds; an existing code
                    // gives 1 and leaves retorno as "".
                    int nItens = (int)comm.ExecuteScalar();
                    if (nItens == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProdMotivoDAL - Falha na leitura rápida de motivo de produção. \n" + e.Message);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                }
                return retorno;
            }
        }
        public static string Incluir(Modelo.Producao.ProdMotivo local)
        {
            // Consistir adds one message line per failed field, so any non-empty result rejects
            // the record before the database is touched.
            string strRetorno = Consistir(local);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("ProdMotivoDAL - Erros detectados.\n" + strRetorno);
            }
            // "" from Ler means the code already has a row, so insertion stops here.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdMotivoDAL - Já existe o motivo.");
            }
            // Uses ReadCommitted with a 60-second timeout. TransactionScopeOption.Required joins a
            // caller's ambient transaction if one exists instead of starting a new one.
            TransactionOptions myTransactionOptions = new TransactionOptions();
            myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            myTransactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, myTransactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it enlists in the
                        // transaction. The insert and the log entry then commit or roll back
                        // together.
                        conn.Open();
                        try
                        {
                            string strSQL = "";
                            strSQL += " insert into PcpMotivos ( ";
                            strSQL += " Empresa,  ";
                            strSQL += " Codigo, ";
                            strSQL += " Nome, ";
                            strSQL += " Texto, ";
                            strSQL += " Edicao, ";
                            strSQL += " Operador ";
                            strSQL += " ) values ( ";
                            strSQL += " '001', ";
                            strSQL += " @Codigo, ";
                            strSQL += " @Nome, ";
                            strSQL += " @Texto, ";
                            // Edicao is a 16-character local-clock stamp: four-digit year, then
                            // month, day, hour, minute, second and hundredths, each two digits. It
                            // is written as a literal into the SQL text; the other fields go in as
                            // parameters, apart from the fixed Empresa '001'.
                            strSQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            strSQL += " @Operador ";
                            strSQL += " ) ";
                            comm.CommandText = strSQL;
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Texto", local.Texto.Trim()));
                            // Prefixing "" turns CodOperador into a string and gives "" if it is
                            // null.
                            comm.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            comm.ExecuteNonQuery();
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador,"ProdMotivo", local.Codigo, "INCL", local.Codigo);
                            // Complete is reached only after both the insert and the log call
                            // succeed. If either throws, the scope is disposed without completing
                            // and the transaction is rolled back.
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdMotivoDAL - Falha na inclusão de motivo de produção. \n" + e.Message);
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Rewrites Nome and Texto of an existing reason and leaves Codigo as the key. Validation
        /// and the existence check run first, so a missing code throws before any transaction is
        /// opened.
        /// </summary>
        public static string Alterar(Modelo.Producao.ProdMotivo local)
        {
            string strRetorno = Consistir(local);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("ProdMotivoDAL - Erros detectados.\n" + strRetorno);
            }
            // A non-empty result from Ler means no row has this code.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdMotivoDAL - Não existe o motivo.");
            }
            TransactionOptions myTransactionOptions = new TransactionOptions();
            myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            myTransactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, myTransactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string strSQL = "";
                            strSQL += " update PcpMotivos set ";
                            strSQL += " Nome = @Nome, ";
                            strSQL += " Texto = @Texto ";
                            strSQL += " where Codigo = @Codigo ";
                            comm.CommandText = strSQL;
                            comm.Connection = conn;
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Texto", local.Texto.Trim()));
                            comm.ExecuteNonQuery();
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdMotivo", local.Codigo, "ALTE", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdMotivoDAL - Falha na atualização de motivo de produção. \n" + e.Message);
                        }
                    }
                }
            }
            // This line runs only when Consistir returned "", so the result is always "".
            return strRetorno;
        }
        /// <summary>
        /// Deletes a reason by code after confirming that it exists. No field validation runs, and
        /// the method returns "" whenever it does not throw.
        /// </summary>
        public static string Excluir(Modelo.Producao.ProdMotivo local)
        {
            string retorno = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdMotivoDAL - Não existe o motivo.");
            }
            TransactionOptions myTransactionOptions = new TransactionOptions();
            myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            myTransactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, myTransactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            comm.CommandText = " delete from PcpMotivos where Codigo = @Codigo ";
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.ExecuteNonQuery();
                            // The "EXCL" log entry shares the transaction, so a failed log write
                            // also undoes the delete.
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdMotivo", local.Codigo, "EXCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdMotivoDAL - Falha na exclusão de motivo de produção. \n" + e.Message);
                        }
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// Runs all three field checks and joins their messages, so "" means the record is valid.
        /// An empty code and a bad name give two lines, one starting "Código inválido." and one
        /// starting "Nome inválido.".
        /// </summary>
        public static string Consistir(Modelo.Producao.ProdMotivo local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirTexto(local.Texto);
            return retorno;
        }
        /// <summary>
        /// Rejects a code that, after Servico.Util.LimparCaracteres, is empty, is a single space,
        /// is longer than four characters, or sorts after "z" under the culture-sensitive
        /// string.CompareTo. "ABCDE" fails on length, while "A12" passes every test. The message
        /// shows the cleaned code.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (codigo.Equals("") || codigo.Equals(" ") || (codigo.Length > 4) || (codigo.Length < 1) || codigo.CompareTo("z") > 0)
            {
                retorno = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return retorno;
        }
        /// <summary>
        /// The name fails whenever Servico.Util.ConsistirAlfa with the limit 30 returns anything
        /// other than "". ConsistirTexto below applies the same rule to Texto with the limit 80.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 30).Equals(""))
                retorno = "Nome inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }
        public static string ConsistirTexto(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 80).Equals(""))
                retorno = "Texto inválido.  " + x + System.Environment.NewLine;

            return retorno;
        }
        /// <summary>
        /// Returns every reason ordered by Codigo, with each column trimmed, unlike Ler(local). An
        /// empty table gives an empty list, not null.
        /// </summary>
        public static IList<Modelo.Producao.ProdMotivo> GetTable()
        {
            IList<Modelo.Producao.ProdMotivo> tabela = new List<Modelo.Producao.ProdMotivo>();
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    string strSQL = "";
                    strSQL += " select  ";
                    strSQL += " Codigo,  ";
                    strSQL += " Nome,  ";
                    strSQL += " Texto ";
                    strSQL += " from PcpMotivos ";
                    strSQL += " order by Codigo ";

                    comm.CommandText = strSQL;
                    reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        Modelo.Producao.ProdMotivo local = new Modelo.Producao.ProdMotivo();
                        local.Codigo = reader["Codigo"].ToString().Trim();
                        local.Nome = reader["Nome"].ToString().Trim();
                        local.Texto = reader["Texto"].ToString().Trim();
                        tabela.Add(local);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProdMotivoDAL - Falha na coleta de ProdMotivos. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (conn != null)
                        conn.Close();
                }
                return tabela;
            }
        }
        /// <summary>
        /// Builds a combo source of all reasons plus one extra row with Nome "Nenhum" and code
        /// "ND". UNION drops duplicate Nome/Codigo pairs, and "order by 2" sorts by the second
        /// column, Codigo, so "ND" sorts among the real codes instead of staying first.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet dataSet = new DataSet();
            string strSQL = "";
            strSQL += " select ";
            strSQL += " PcpMotivos.Nome as Nome, ";
            strSQL += " PcpMotivos.Codigo as Codigo ";
            strSQL += " from PcpMotivos ";
            strSQL += " union ";
            strSQL += " select ";
            strSQL += " 'Nenhum' as Nome, ";
            strSQL += " 'ND' as Codigo ";
            strSQL += " order by 2  ";
            // PesquisaDAL.Pesquisar receives the SQL and the DataSet, and that same DataSet
            // instance is returned.
            Cadastro.PesquisaDAL.Pesquisar(strSQL, dataSet);
            return dataSet;
        }
        #endregion
    }
}
