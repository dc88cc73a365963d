/*
 * Reads, validates, inserts, updates and deletes rows of the NaturezasGrupos table, and lists them
 * for grids and combo boxes. Ler(string) is the existence check used by the writes here and by the
 * group check of the natureza validation; it returns an empty string when the code is found.
 * Incluir and Alterar first run Consistir, which joins the code and name checks, and then run the
 * existence check, while Excluir runs only the existence check. Each write opens its own
 * connection inside a ReadCommitted TransactionScope with a 60-second timeout, logs through
 * LogDAL.Incluir, and calls Complete only after both succeed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    public class NaturezaGrupoDAL
    {
        #region Inclusão, Alteração, Exclusão, Leitura, Consistir

        //Lê o grupo de natureza com todos os campos por meio do código.
        public static string Ler(NaturezaGrupo local)
        {
            // Empty when the group is found, "Não Existe" when no row matches.
            string retorno = "";
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = " select top 1 Codigo, Nome " +
                                      "   from NaturezasGrupos " +
                                      "   where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));


                    rs = cmd.ExecuteReader();

                    // Both fields are cleared before reading, so a miss returns the object blank,
                    // and the empty Codigo is what signals the miss below.
                    local.Codigo = "";
                    local.Nome = "";
                    while (rs.Read())
                    {
                        local.Codigo = rs["Codigo"].ToString();
                        local.Nome = rs["Nome"].ToString();
                    }
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw (new Exception("NaturezaGrupoDAL - Falha na leitura de grupo de natureza. \n" + ex.Message));
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }

        /// <summary>
        /// Count-based existence check: returns an empty string when the code exists and "Não
        /// Existe" when the count is zero. It reads no fields, so it fits callers that only need to
        /// know whether the code is present.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = @"select count(*) from NaturezasGrupos where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    var count = (int)cmd.ExecuteScalar();
                    if (count == 0)
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw (new Exception("NaturezaGrupoDAL - Falha na leitura rápida de grupo de natureza. \n" + ex.Message));
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }
        //Faz a inclusão do grupo de natureza.
        public static string Incluir(NaturezaGrupo local)
        {
            var retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("NaturezaGrupoDAL - Erros detectados. \n" + retorno);
            }
            // An empty result means the code is already taken, so the insert is refused.
            if (Ler(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaGrupoDAL - Já existe o grupo."));
            }
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope =
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {


                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Empresa is always written as '001'. Edicao gets the local time as a
                            // 16-digit yyyyMMddHHmmssff string, and Operador gets the current
                            // operator code.
                            cmd.CommandText = " insert into NaturezasGrupos " +
                                              " (Empresa, Codigo, Nome, Edicao, Operador) " +
                                              " Values ('001', @Codigo, @Nome, " +
                                              "@Edicao" + "," +
                                              "@Operador" + ")";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            cmd.ExecuteNonQuery();

                            // Logged as INCL. An exception here skips Complete, so the insert is
                            // rolled back with it.
                            LogDAL.Incluir(Comum.CodOperador, "NaturezaGrupo", local.Codigo, "INCL", local.Codigo);

                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw (new Exception("NaturezaGrupoDAL - Falha na inclusão de grupo de natureza. \n" + ex.Message));
                        }
                        return "";
                    }
                }
            }
        }

        //Faz a alteração do grupo de natureza.
        public static string Alterar(NaturezaGrupo local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("NaturezaGrupoDAL - Erros detectados. \n" + retorno);
            }
            // A non-empty result means no row has this code, so there is nothing to update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaGrupoDAL - Não existe o grupo"));
            }
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope =
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {


                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Unlike the natureza update, this one also restamps Edicao and
                            // Operador, so the row records who last changed it and when.
                            cmd.CommandText =
                                " update NaturezasGrupos" +
                                " set" +
                                " Nome = @Nome," +
                                " Edicao = @Edicao," +
                                " Operador = @Operador" +
                                " where Codigo = @Codigo ";
                            cmd.Connection = conn;

                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.ToString()));

                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "NaturezaGrupo", local.Codigo, "ALTE", local.Codigo);

                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            throw (new Exception("NaturezaGrupoDAL - Falha na alteração de grupo de natureza. \n" + ex.Message));
                        }
                        return retorno;
                    }
                }
            }
        }


        //Faz a exclusão do grupo de natureza.
        public static string Excluir(NaturezaGrupo local)
        {
            string retorno = "";
            // Only presence is checked; Nome is not validated before deleting.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaGrupoDAL - Não existe o grupo."));
            }
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope =
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {


                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {

                            // Deletes every row with the code, inside the same scope as the EXCL
                            // log entry that follows.
                            cmd.CommandText = " delete from NaturezasGrupos where Codigo = @Codigo; ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "NaturezaGrupo", local.Codigo, "EXCL", local.Codigo);
                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw (new Exception("NaturezaGrupoDAL - Falha na exclusão de grupo de natureza. \n" + ex.Message));
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the code and name messages, so an empty result means both passed. No
        /// database access is involved, unlike the natureza validation.
        /// </summary>
        public static string Consistir(NaturezaGrupo local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string r = "";
            // Same rule as the natureza code: one to four ASCII digits or uppercase letters, so
            // "01" passes and "1a" fails.
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,4}$)"))
            {
                r = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return r;
        }


        public static string ConsistirNome(string x)
        {
            string r = "";
            // Names are checked against 20 rather than the 40 used for natureza names, and without
            // the character cleaning done there. A non-empty result from Util.ConsistirAlfa means
            // the name is rejected.
            if (!Util.ConsistirAlfa(x, 20).Equals(""))
                r = "Nome inválido. " + x + System.Environment.NewLine;
            return r;
        }


        #endregion Inclusão, Alteração, Exclusão

        #region GetTable

        /// <summary>
        /// Loads every group, ordered by code, into new objects carrying only Codigo and Nome.
        /// </summary>
        public static IList<NaturezaGrupo> GetTable()
        {
            IList<NaturezaGrupo> lista = new List<NaturezaGrupo>();
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string x = "";
                    x += " select  ";
                    x += " Codigo,  ";
                    x += " Nome  ";
                    x += " from NaturezasGrupos ";
                    x += " order by Codigo ";
                    cmd.CommandText = x;

                    rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        NaturezaGrupo local = new NaturezaGrupo();
                        local.Codigo = rs["Codigo"].ToString();
                        local.Nome = rs["Nome"].ToString();

                        lista.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw (new Exception("NaturezaGrupoDAL - Falha na coleta de Naturezas Grupos. \n" + ex.Message));
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return lista;
            }
        }
        #endregion

        #region get


        /// <summary>
        /// Name and code pairs ordered by name, filled into a new DataSet through
        /// PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet d = new DataSet();
            string sql = "";
            sql += " select ";
            sql += " NaturezasGrupos.Nome as Nome, ";
            sql += " NaturezasGrupos.Codigo as Codigo";
            sql += " from NaturezasGrupos ";
            sql += " order by NaturezasGrupos.Nome ";

            PesquisaDAL.Pesquisar(sql, d);
            return d;
        }

        /// <summary>
        /// Static here, unlike NaturezaDAL.GetQuery; returns a select of Codigo and Nome with no
        /// filter or order.
        /// </summary>
        public static string GetQuery()
        {

            string x = "";
            x = " select Codigo, Nome " +
                " from NaturezasGrupos " +
                " ";
            return x;
        }


        /// <summary>
        /// GetLargura and GetAltura are instance members while the other getters here are static,
        /// so only the size needs an object.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            return "!";
        }

        public static string GetNome()
        {
            return "Grupos de Naturezas";
        }
        #endregion
    }
}
