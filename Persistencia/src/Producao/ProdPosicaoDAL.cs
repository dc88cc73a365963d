/*
 * Manages production-position records in PcpPosicoes with the same pattern as ProdMotivoDAL: a
 * read by code, an existence count, validated insert and update, and a delete. Each write runs
 * inside a TransactionScope together with an audit row through Cadastro.LogDAL, and list and combo
 * queries complete the set. Rows carry only Codigo and Nome, so validation covers just those two
 * fields, and the write methods call the two-argument Consistir overload. "" signals success or
 * presence, "Não Existe" signals absence, and errors are thrown as Exceptions prefixed with the
 * class name.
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
    /// Holds only static methods and no fields; every call opens and closes its own connection.
    /// </summary>
    public class ProdPosicaoDAL
    {
        #region Metodos Staticos
        /// <summary>
        /// Fills the given object from the first row that matches its Codigo. Returns "" when found
        /// or "Não Existe" otherwise, and a miss leaves both Codigo and Nome as "".
        /// </summary>
        public static string Ler(Modelo.Producao.ProdPosicao local)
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
                    strSQL += " select top 1 Codigo, Nome ";
                    strSQL += "   from PcpPosicoes ";
                    strSQL += "  where Codigo = @Codigo ";
                    comm.CommandText = strSQL;
                    // The caller's code is bound before it is reset to "" below, so the parameter
                    // keeps the value being searched for.
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = comm.ExecuteReader();
                    local.Codigo = "";
                    local.Nome = "";
                    while (reader.Read())
                    {
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                    }
                    // An empty Codigo after the loop means Read never returned a row.
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    // conn.Open is outside the try, so a failure to open passes through unwrapped;
                    // only errors after it get this prefix and lose their original type.
                    throw new Exception("ProdPosicaoDAL - Falha na leitura de posição de produção. \n" + e.Message);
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
        /// Faster presence test used by the write methods: it counts rows for the code and returns
        /// "" when the count is above zero, or "Não Existe" when it is zero.
        /// </summary>
        public static string Ler(string x)
        {
            string retorno = "";
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand(); comm.Connection = conn;
                try
                {
                    comm.CommandText = "select count(*) from PcpPosicoes where Codigo = @Codigo ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // count(*) comes back as an int, so an unknown code gives 0 and retorno
                    // becomes "Não Existe".
                    int nItens = (int)comm.ExecuteScalar();
                    if (nItens == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProdPosicaoDAL - Falha na leitura rápida de posição de produção. \n" + e.Message);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                }
                return retorno;
            }
        }
        /// <summary>
        /// Copies Codigo and Nome into locals and validates them, then refuses a code that already
        /// has a row. Only then does it insert and log inside one transaction, returning "" on
        /// success.
        /// </summary>
        public static string Incluir(Modelo.Producao.ProdPosicao local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string strRetorno = Consistir(codigo, nome);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("ProdPosicaoDAL - Erros detectados.\n" + strRetorno);
            }
            // "" from Ler means the code exists, so a second position with the same code is
            // rejected before the insert.
            if (Ler(codigo).Equals(""))
            {
                throw new Exception("ProdPosicaoDAL - Já existe a posição.");
            }
            TransactionOptions myTransactionOptions = new TransactionOptions();
            myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            myTransactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // The scope is Required, with ReadCommitted and a 60-second limit. The connection
            // opened inside it enlists, so the insert and the log entry form one unit.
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
                            strSQL += " insert into PcpPosicoes ";
                            strSQL += " (Empresa, Codigo, Nome, Edicao, Operador) ";
                            strSQL += " values ( ";
                            // Empresa is fixed at '001', and Edicao is the current local time as a
                            // 16-digit yyyyMMddHHmmssff string placed directly in the SQL text.
                            // Codigo, Nome and Operador go in as parameters.
                            strSQL += " '001', ";
                            strSQL += " @Codigo, ";
                            strSQL += " @Nome, ";
                            strSQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            strSQL += " @Operador ";
                            strSQL += ") ";
                            comm.CommandText = strSQL;
                            comm.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            // Concatenating with "" converts CodOperador to a string and gives ""
                            // for null.
                            comm.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            comm.ExecuteNonQuery();
                            // The log receives the untrimmed codigo, while the inserted row holds
                            // the trimmed one.
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdPosicao", codigo, "INCL", codigo);
                            // Without this call, disposing the scope rolls back both the insert
                            // and the log entry, which is what happens when any statement above
                            // throws.
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdPosicaoDAL - Falha na inclusão de posição de produção. \n" + e.Message);
                        }
                        finally
                        {
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Updates only Nome for an existing code. Validation and the existence check both run
        /// before the transaction, and the returned string is always "" because any validation
        /// message throws first.
        /// </summary>
        public static string Alterar(Modelo.Producao.ProdPosicao local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string strRetorno = Consistir(codigo, nome);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("ProdPosicaoDAL - Erros detectados.\n" + strRetorno);
            }
            // A non-empty answer from Ler means the code is missing, so the update is refused.
            if (!Ler(codigo).Equals(""))
            {
                throw new Exception("ProdPosicaoDAL - Não existe a posição.");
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
                            string strSQL = " update PcpPosicoes set " +
                                            " Nome = @Nome " +
                                            " where Codigo = @Codigo ";
                            comm.CommandText = strSQL;
                            comm.Connection = conn;
                            comm.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            comm.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            // The number of affected rows is not inspected; success means only
                            // that no exception was raised.
                            comm.ExecuteNonQuery();
                            // "ALTE" marks an update in the audit log and is written in the same
                            // transaction as the update.
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdPosicao", codigo, "ALTE", codigo);
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdPosicaoDAL - Falha na alteração de posição de produção. \n" + e.Message);
                        }
                        finally
                        {
                        }
                    }
                }
            }
            return strRetorno;
        }
        /// <summary>
        /// Deletes by code after an existence check, without calling Consistir, and returns ""
        /// whenever it does not throw.
        /// </summary>
        public static string Excluir(Modelo.Producao.ProdPosicao local)
        {
            string retorno = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdPosicaoDAL - Não existe a posiç~]ao.");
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
                            comm.CommandText = " delete from PcpPosicoes where Codigo = @Codigo ";
                            // The raw local.Codigo is used here and in the check above; Incluir
                            // and Alterar trim it first.
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.ExecuteNonQuery();
                            // The "EXCL" audit entry is part of the transaction, so the delete is
                            // undone if logging fails.
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdPosicao", local.Codigo, "EXCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ProdPosicaoDAL - Falha na exclusão de posição de produção. \n" + e.Message);
                        }
                        finally
                        {
                        }
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// Checks loose values for Incluir and Alterar and joins the code and name messages, so ""
        /// means both pass.
        /// </summary>
        public static string Consistir(string codigo, string nome)
        {
            string retorno = "";
            retorno += ConsistirCodigo(codigo);
            retorno += ConsistirNome(nome);
            return retorno;
        }
        /// <summary>
        /// Runs the same checks as the two-string overload, taking the fields from a ProdPosicao.
        /// </summary>
        public static string Consistir(Modelo.Producao.ProdPosicao local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            return retorno;
        }
        /// <summary>
        /// Applies the same rule as ProdMotivoDAL.ConsistirCodigo: after LimparCaracteres the code
        /// must be one to four characters long, must not be a lone space, and must not sort after
        /// "z" by the culture-sensitive CompareTo. "P01" passes every test, while "POS123" fails on
        /// length.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (codigo.Equals("") || codigo.Equals(" ") || (codigo.Length > 4) || (codigo.Length < 1) || codigo.CompareTo("z") > 0)
            {
                // The message has no space between "Erro Código" and the cleaned code, for example
                // "Erro CódigoPOS123".
                retorno = "Erro Código" + codigo + System.Environment.NewLine;
            }
            return retorno;
        }
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Position names use the limit 60, where reason names in ProdMotivoDAL use 30.
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals(""))
                retorno = "Nome inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }
        /// <summary>
        /// Supplies a combo with the Nome and Codigo of every position, ordered by code. Unlike the
        /// reason combo, it adds no "Nenhum" row, and the filled DataSet is returned as is.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet dataSet = new DataSet();
            Cadastro.PesquisaDAL.Pesquisar(" select " +
                                            " PcpPosicoes.Nome as Nome, " +
                                            " PcpPosicoes.Codigo as Codigo " +
                                            " from PcpPosicoes " +
                                            " order by PcpPosicoes.Codigo ",
                                            dataSet);
            return dataSet;
        }
        /// <summary>
        /// Lists all positions ordered by Codigo. The columns are copied without trimming, unlike
        /// ProdMotivoDAL.GetTable, and an empty table gives an empty list.
        /// </summary>
        public static IList<Modelo.Producao.ProdPosicao> GetTable()
        {
            IList<Modelo.Producao.ProdPosicao> tabela = new List<Modelo.Producao.ProdPosicao>();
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
                    strSQL += " Nome  ";
                    strSQL += " from PcpPosicoes ";
                    strSQL += " order by Codigo ";

                    comm.CommandText = strSQL;
                    reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        Modelo.Producao.ProdPosicao local = new Modelo.Producao.ProdPosicao();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        tabela.Add(local);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProdPosicaoDAL - Falha na coleta de posições. \n" + e.Message);
                }
                finally
                {
                    // The reader is closed before the connection, and the enclosing using disposes
                    // conn again afterwards, which is harmless.
                    if (reader != null)
                        reader.Close();
                    if (conn != null)
                        conn.Close();
                }
                return tabela;
            }
        }
        #endregion
    }
}
