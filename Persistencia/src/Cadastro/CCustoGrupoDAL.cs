/*
 * Reads, inserts, updates and deletes cost-centre group rows (a code plus a name) in the
 * CCustosGrupos table, and lists them for display. Each method opens its own connection from
 * Modelo.Cadastro.Parametro.Conexao, and every query passes its values as SQL parameters. The
 * write methods share one sequence: validate with Consistir where applicable, check existence
 * through the quick Ler(string), then run the statement and a LogDAL.Incluir entry inside one
 * TransactionScope. Failures are caught and rethrown as a plain Exception whose message starts
 * with the class name and ends with the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using Servico;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public class CCustoGrupoDAL
    {
        /// <summary>
        /// Looks up the group whose code is in local.Codigo and fills local in place. It returns ""
        /// when a row is found and "Não Existe" otherwise; in the not-found case the caller's
        /// object comes back with Codigo and Nome both emptied.
        /// </summary>
        public static string Ler(Modelo.Cadastro.CCustoGrupo local)
        {
            string retorno = "";
            SqlDataReader dr = null;

            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;

                try
                {
                    cmd.CommandText = " select top 1 Codigo, Nome" +
                                        " from CCustosGrupos" +
                                        " where Codigo = @Codigo";

                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    dr = cmd.ExecuteReader();
                    // Both fields are blanked only after the reader is open, because the parameter
                    // above was built from local.Codigo. The blanking is what lets the empty-code
                    // test below detect a missing row.
                    local.Codigo = "";
                    local.Nome = "";

                    // "top 1" limits the result to at most one row, so this loop runs zero or one
                    // times.
                    while (dr.Read())
                    {
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }

                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("CCustoGrupoDAL - Falha na leitura de grupo de Centro de Custo. \n"
                       + ex.Message);
                }
                finally
                {
                    // The finally block closes the reader before the connection, and it does so
                    // even when the catch rethrows; the enclosing using then disposes the
                    // connection again.
                    if (dr != null)
                        dr.Close();
                    if (conn != null)
                        conn.Close();
                }

                return retorno;
            }

        } // fim do ler

        /// <summary>
        /// Ler Rápido
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns>Retorna "" se encontrou o item. Se não encontrou retorna "Não Existe"</returns>
        public static string Ler(string codigo)
        {
            string retorno = "";
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;

                try
                {

                    // count(*) comes back from ExecuteScalar as an int, so the cast holds; no row
                    // is materialised. For example, an existing code gives total 1 and the method
                    // returns "", while an unknown code gives 0 and it returns "Não Existe".
                    cmd.CommandText = "select count(*)" +
                                        " from CCustosGrupos" +
                                        " where Codigo = @Codigo ";

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    int total = (int)cmd.ExecuteScalar();

                    if (total == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CCustoGrupoDAL - Falha na leitura rápida de grupo de centro de custo. \n"
                    + ex.Message);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                }

                return retorno;
            }
        } // fim do Ler Rápido

        /// <summary>
        /// Inserts a new group and returns "" on success. Any validation message, or an existing
        /// code, throws before a transaction or connection is opened.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.CCustoGrupo grupo)
        {
            string strRetorno = Consistir(grupo);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CCustoGrupoDAL - Erros detectados.\n" + strRetorno);
            }

            // Ler(string) returns "" when the code is found, so "" here means the group already
            // exists and the insert is refused. This check runs outside the transaction below.
            if ((Ler(grupo.Codigo)).Equals(""))
            {
                throw new Exception("CCustoGrupoDAL - Já existe o grupo.");
            }

            // The same options appear in Alterar and Excluir: ReadCommitted isolation and a
            // 60-second limit on the ambient transaction that the connection opened inside the
            // scope joins.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection con = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        con.Open();

                        try
                        {
                            string strSql = "";

                            strSql += " insert into CCustosGrupos (";

                            strSql += " Empresa, ";
                            strSql += " Codigo, ";
                            strSql += " Nome, ";
                            strSql += (" Edicao, ");
                            strSql += " Operador ";

                            strSql += " ) Values ( ";

                            // The Empresa column always receives the literal '001' here; it is not
                            // taken from the model.
                            strSql += " '001',  ";
                            strSql += " @Codigo, ";
                            strSql += " @Nome, ";

                            strSql += " @Edicao, ";
                            strSql += " @Operador ";

                            strSql += " ) ";

                            cmd.CommandText = strSql;

                            cmd.Parameters.Clear();
                            // Consistir already requires uppercase letters and digits, so ToUpper
                            // leaves any code that reached this point unchanged.
                            cmd.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo.ToUpper()));
                            cmd.Parameters.Add(new SqlParameter("@Nome", grupo.Nome));
                            // Edicao is stored as a 16-character string: four-digit year, then
                            // month, day, hour, minute and second at two digits each, then two
                            // digits of hundredths of a second. Alterar writes the same format.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // When no operator code is set, a null would give the parameter no
                            // value, so it is replaced by DBNull.Value to store an SQL NULL
                            // instead.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));

                            cmd.ExecuteNonQuery();

                            // The log call sits before scope.Complete, so an exception here skips
                            // Complete and the scope is disposed without committing the insert.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador,
                                                    "CCustoGrupo",
                                                    grupo.Codigo,
                                                    "INCL",
                                                    grupo.Nome);

                            // Complete only marks the transaction for commit; the commit happens
                            // when the using block disposes the scope.
                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new System.Exception("CCustoGrupoDAL -  Falha na inclusão de grupo de c custo. \n"
                                + ex.Message);
                        }
                    }
                    return "";
                }
            }
        } // fim incluir 

        /// <summary>
        /// Updates the name of an existing group, stamps Edicao and Operador, and returns
        /// strRetorno, which can only be "" here because any message has already thrown.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.CCustoGrupo grupo)
        {
            string strRetorno = Consistir(grupo);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CCustoGrupoDAL - Erros detectados.\n" + strRetorno);
            }

            // The negation is the reverse of Incluir: a non-empty result ("Não Existe") means
            // there is no row to update.
            if (!(Ler(grupo.Codigo)).Equals(""))
            {
                throw new Exception("CCustoGrupoDAL - Não existe o grupo.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection con = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            cmd.CommandText = " update CCustosGrupos set" +
                                        " Nome = @Nome, " +
                                        " Edicao = @Edicao, " +
                                        " Operador = @Operador " +
                                        " where Codigo = @Codigo ";

                            cmd.Connection = con;

                            // The code is matched as given, with no ToUpper, and it has passed the
                            // same uppercase-only validation as Incluir.
                            cmd.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", grupo.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));

                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador,
                                        "GrupoCCusto",
                                        grupo.Codigo,
                                        "ALTE",
                                        grupo.Codigo);

                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new System.Exception("CCustoGrupoDAL -  Falha na alteração de grupo de c custo. \n"
                                + ex.Message);
                        }
                    }
                    return strRetorno;
                }
            }
        } // fim do alterar

        /// <summary>
        /// Deletes a group by code after confirming it exists. Unlike Incluir and Alterar it skips
        /// Consistir, so an invalid code that has no row fails at the existence check instead.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.CCustoGrupo grupo)
        {
            string strRetorno = "";

            if (!(Ler(grupo.Codigo)).Equals(""))
            {
                throw new Exception("CCustoGrupoDAL - Não existe o grupo.");
            }


            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection con = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            cmd.CommandText = " delete from CCustosGrupos" +
                                                " where Codigo = @Codigo; ";

                            cmd.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo));

                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador,
                                        "CCustoGrupo",
                                        grupo.Codigo,
                                        "EXCL",
                                        grupo.Codigo);
                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new System.Exception("CCustoGrupoDAL - Falha na exclusão de grupo de c de custo. \n"
                                + ex.Message);
                        }
                    }
                    return strRetorno;
                }
            }
        } // fim do excluir

        /// <summary>
        /// Consistir
        /// </summary>
        /// <param name="grupo"></param>
        /// <returns>Retorna "" se OK. Se não retorna as mensagens</returns>
        public static String Consistir(CCustoGrupo grupo)
        {
            string retorno = "";

            retorno += (ConsistirCodigo(grupo.Codigo));
            retorno += (ConsistirNome(grupo.Nome));

            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // The pattern accepts 1 to 4 characters, each a digit or an uppercase A–Z letter. For
            // example, "A1" and "0042" pass, while "a1" (lowercase), "ABCDE" (five characters) and
            // "" fail. A null code makes Regex.IsMatch throw ArgumentNullException instead of
            // returning a message.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,4}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Servico.Util.ConsistirAlfa is called with 20 as its second argument. Any non-empty
            // text it returns is replaced by a fixed message that quotes the name.
            retorno = Servico.Util.ConsistirAlfa(x, 20);
            if (!retorno.Equals(""))
            {
                retorno = "Nome inválodo. " + x + Environment.NewLine;
            }
            return retorno;
        }

        public static DataSet GetCombo()
        {
            // PesquisaDAL.Pesquisar fills the supplied DataSet, with Nome as the first column and
            // Codigo as the second, ordered by code.
            DataSet ds = new DataSet();

            PesquisaDAL.Pesquisar(
                                    " select" +
                                    "    Nome as Nome," +
                                    "    Codigo as Codigo" +
                                    " from CCustosGrupos" +
                                    " order by CCustosGrupos.Codigo ", ds);

            return ds;
        }

        /// <summary>
        /// Returns every group ordered by code as new model objects; an empty table gives an empty
        /// list, not null. The reader and connection are closed in finally as in Ler.
        /// </summary>
        public static IList<Modelo.Cadastro.CCustoGrupo> GetTable()
        {
            IList<Modelo.Cadastro.CCustoGrupo> lista = new List<Modelo.Cadastro.CCustoGrupo>();
            SqlDataReader dr = null;

            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;

                try
                {
                    string strSql = "";
                    strSql += " select ";
                    strSql += " Codigo, ";
                    strSql += " Nome ";
                    strSql += " from CCustosGrupos";
                    strSql += " order by Codigo";

                    cmd.CommandText = strSql;

                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        Modelo.Cadastro.CCustoGrupo grupo = new Modelo.Cadastro.CCustoGrupo();
                        // Because ToString is applied to each column, a database NULL becomes an
                        // empty string rather than an exception.
                        grupo.Codigo = dr["Codigo"].ToString();
                        grupo.Nome = dr["Nome"].ToString();
                        lista.Add(grupo);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("CCustoGrupoDAL - Falha na coleta de CCustosGrupos. \n"
                       + ex.Message);
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    if (conn != null)
                        conn.Close();
                }

                return lista;
            }
        }
        /// <summary>
        /// Unlike the rest of the class, these five members are instance methods returning fixed
        /// values. GetQuery selects the same two columns as GetTable, but without any ordering or
        /// filter.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from CCustosGrupos "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Grupos de Centros de Custo"; }
    } // fim da classe
} // fim do namespace
