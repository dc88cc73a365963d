/*
 * Reads and maintains rows of the Queries table, each holding a numeric Seq and a text Corpo.
 * Incluir, Alterar and Excluir follow one pattern. Incluir and Alterar validate with Consistir
 * first. All three then check existence with the count query in Ler(decimal) and run one statement
 * plus a LogDAL.Incluir entry inside a 60-second ReadCommitted TransactionScope, which is
 * completed only after both calls succeed. They return an empty string on success or a message
 * saying why nothing was done, and they rethrow database failures as Exception with the inner
 * message. GetTable and GetCombo list every row ordered by Seq, either as model objects or as a
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class QueryDAL
    {  

        #region Ler

        /// <summary>
        /// Fills the given Query in place from the row with its Seq. It returns an empty string
        /// when the row is found and a message when it is not; on a miss the object keeps its
        /// earlier values.
        /// </summary>
        public static string Ler(Modelo.Cadastro.Query local)
        {
            string retorno = "";
            
            SqlDataReader leitor = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Seq, ";
                    sql += " Corpo ";
                    sql += " from Queries ";
                    sql += " where Seq = @Seq ";

                    cmd.CommandText = sql;

                    cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    leitor = cmd.ExecuteReader();
                    bool existe = false;
                    // With top 1 on the key, this loop runs at most once, and existe records
                    // whether it ran.
                    while (leitor.Read())
                    {
                        existe = true;
                        
                        // Seq is parsed back from the column's text form rather than read as a
                        // typed value.
                        local.Seq = Decimal.Parse(leitor["Seq"].ToString());
                        local.Corpo = leitor["Corpo"].ToString();
                    }
                    if (!existe)
                    {
                        retorno = "Não existe Query ";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("QueryDAL - Falha na leitura de Query. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null) { leitor.Close(); }
                    if (conn != null) { conn.Close(); }
                }
                return retorno;
            }
        }

        #endregion

        #region Ler Rapido

        /// <summary>
        /// Existence check shared by the write methods. An empty string means at least one row has
        /// this Seq, and the message means none does.
        /// </summary>
        public static string Ler(Decimal codigo)
        {
            string retorno = "";
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from Queries where Seq = @Seq ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", codigo));
                    // Any count above zero counts as existing.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        retorno = "Não existe a query.";
                    }
                    
                }
                catch (Exception ex)
                {
                    throw new Exception("QueryDAL - Falha na leitura rápida de Query. \n" + ex.Message);
                }
                finally
                {
                    if (conn != null) { conn.Close(); }
                }
                return retorno;
            }
        }

        #endregion

        #region Incluir

        /// <summary>
        /// Inserts a new query. It returns an empty string, the validation text, or a message when
        /// local.Seq already exists. The Seq written comes from the database, not from local.Seq,
        /// and local is not updated with the new value.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.Query local)
        {

            // Consistir

            string retorno = Consistir(local);
            if (!retorno.Equals("")) { return retorno; }

            // Verificar se já existe

            retorno = Ler(local.Seq);
            // The sense is inverted here: an empty answer from Ler means the row is present, so
            // the insert is refused.
            if (retorno.Equals("")) return "Já existe a query a ser incluída.";

            // Persistir
            
            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60.0)
            };
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into Queries ( ";
                            sql += " OperadorGrupo,  ";
                            sql += " Corpo, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            // output inserted.Seq makes the insert return the generated key as a
                            // single value, which ExecuteScalar reads below.
                            sql += " ) output inserted.Seq Values ( ";
                            // OperadorGrupo is always written with this fixed literal.
                            sql += " '131313', ";
                            sql += " @Corpo, ";
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " )";
                            cmd.CommandText = sql;

                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Corpo", local.Corpo));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));

                            // The generated Seq serves as both the key and the detail text of the
                            // log entry. If the log call throws, Complete is never reached, so the
                            // scope does not commit the insert.
                            string seqGerado = cmd.ExecuteScalar().ToString();

                            // Insere log

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Query", seqGerado, "INCL", seqGerado);

                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("QueryDAL - Falha na inclusão de Query. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        #endregion

        #region Alterar

        /// <summary>
        /// Replaces Corpo of an existing query and refreshes Edicao and Operador. It returns the
        /// validation text, a not-found message, or an empty string. The update and its ALTE log
        /// entry are completed together through the scope.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.Query local)
        {

            // Consistir

            string retorno = Consistir(local);
            if (!retorno.Equals("")) { return retorno; }

            // Verificar se já existe

            retorno = Ler(local.Seq);
            if (!retorno.Equals("")) return "Não existe a query.";

            // Persistir
            
            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60.0)
            };
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {

                            string sql = "";
                            sql += " update Queries set ";
                            sql += " Corpo = @Corpo, ";
                            // Edicao is rewritten with the current local time on every change, in
                            // the same 16-digit format used on insert.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador ";
                            sql += " where Seq = @Seq ";
                            cmd.CommandText = sql;

                            cmd.Connection = conn;
                            // No Parameters.Clear is needed because the command was just created.
                            cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            cmd.Parameters.Add(new SqlParameter("@Corpo", local.Corpo));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                            cmd.ExecuteNonQuery();

                            // Insere log

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Query", local.Seq.ToString(), "ALTE", local.Seq.ToString());

                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("QueryDAL - Falha na alteração de Query. \n" + ex.Message);
                        }
                        // retorno is empty at this point, because the existence check passed.
                        return retorno;
                    }
                }
            }
        }

        #endregion

        #region Excluir

        /// <summary>
        /// Deletes a query by Seq without running Consistir; only existence is checked. It returns
        /// a not-found message or an empty string, and writes an EXCL log entry in the same scope.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.Query local)
        {
            string retorno = "";

            // Verificar se já existe

            retorno = Ler(local.Seq);
            if (!retorno.Equals("")) return "Não existe a query.";

            // Persistir
            
            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60.0)
            };
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {

                            cmd.CommandText = " delete from Queries where Seq = @Seq ";

                            cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));

                            cmd.ExecuteNonQuery();

                            // Insere log

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Query", local.Seq.ToString(), "EXCL", local.Seq.ToString());

                            tran.Complete();
                        }
                        catch (SqlException ex)
                        {
                            // SQL Server error 547 is a constraint conflict, such as a foreign key
                            // still referring to this row. That is why this message says the code
                            // has already been used.
                            if (ex.Number == 547)
                            {
                                throw new Exception("QueryDAL - Falha na exclusão do Query com código " + local.Seq.ToString().Trim() + " que já foi usado em outra ocasião. \n " + ex.Number + " " + ex.Message);
                            }
                            else
                            {
                                throw new Exception("QueryDAL - Falha na exclusão do Query com código " + local.Seq.ToString().Trim() + "\n " + ex.Number + " " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exceptions thrown inside the SqlException handler above are not
                            // caught here, since a sibling catch clause does not see them. This
                            // handler only wraps failures that are not SqlException.
                            throw new Exception("QueryDAL - Falha na exclusão de Query com código " + local.Seq.ToString().Trim() + "\n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        #endregion

        #region Consistir

        /// <summary>
        /// Validates Seq through its text form, then Corpo. The messages are joined, each ending in
        /// a line break, and an empty result means valid.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.Query local)
        {
            string erro = "";

            erro += ConsistirNumero(local.Seq.ToString());
            erro += ConsistirCorpo(local.Corpo);
            
            return erro;
        }

        public static string ConsistirNumero(string codigo)
        {
            string ret = "";
            // Servico.Util.ConsistirNum receives the code and 0; any non-empty reply is replaced
            // by this message.
            if (!Servico.Util.ConsistirNum(codigo, 0).Equals("")) ret = "Número da query inválido inválido. " + codigo + Environment.NewLine;
            return ret;
        }

        public static string ConsistirCorpo(string x)
        {
            string ret = "";
            // Corpo is checked by Servico.Util.ConsistirAlfa with 6000 as the second argument. The
            // rejected text is echoed back in the message.
            if (!Servico.Util.ConsistirAlfa(x,6000).Equals("")) ret = "Corpo da query inválido. " + x + Environment.NewLine;
            return ret;
        }

        #endregion
        
        #region TABLE-METHOD

        /// <summary>
        /// Returns every row as a new Query, ordered by Seq. An empty table gives an empty list
        /// rather than null.
        /// </summary>
        public static IList<Modelo.Cadastro.Query> GetTable()
        {
            IList<Modelo.Cadastro.Query> tabela = new List<Modelo.Cadastro.Query>();
            SqlDataReader leitor = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select  ";
                    sql += " Seq,  ";
                    sql += " Corpo  ";
                    sql += " from Queries ";
                    sql += " order by Seq ";

                    cmd.CommandText = sql;
                    
                    leitor = cmd.ExecuteReader();
                    while (leitor.Read())
                    {
                        // Carregar valores
                        Modelo.Cadastro.Query local = new Modelo.Cadastro.Query();
                        local.Seq = Decimal.Parse(leitor["Seq"].ToString());
                        local.Corpo = leitor["Corpo"].ToString();
                        
                        tabela.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("QueryDAL - Falha na coleta de Queries. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null) { leitor.Close(); }
                    if (conn != null) { conn.Close(); }
                }
                return tabela;
            }
        }

        #endregion

        #region Combo-Method

        /// <summary>
        /// Aliasing Corpo as Nome and Seq as Codigo gives the result those column names. The SQL
        /// and the new DataSet are handed to PesquisaDAL.Pesquisar, and that same DataSet is
        /// returned.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet dataSetCombo = new DataSet();
            string sql = " select";
            sql += "    Corpo as Nome,";
            sql += "    Seq as Codigo";
            sql += "  from Queries";
            sql += "  order by Seq ";
            PesquisaDAL.Pesquisar(sql, dataSetCombo);
            return dataSetCombo;
        }
        #endregion
    }
}
