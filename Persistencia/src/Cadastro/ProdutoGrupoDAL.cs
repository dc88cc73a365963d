/*
 * Data access for product groups, kept in the Grupos table and limited throughout to rows whose
 * Finalidade is 'PR'. Each read opens its own connection from Parametro.Conexao and closes it
 * before returning. Inclusion, change and deletion run in the same order: check the fields with
 * Consistir(ProdutoGrupo) where the method needs it, then check existence with Consistir(string),
 * then write the row and its LogDAL audit entry inside one TransactionScope. The two Consistir
 * overloads do different jobs, format checks on the object and an existence query on the code, and
 * both return "" for success. Failures reach callers as exceptions whose message starts with the
 * class name.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static System.Environment;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static except the five screen getters at the end, which need an instance to
    /// be called.
    /// </summary>
    public class ProdutoGrupoDAL
    {
        /// <summary>
        /// Only groups with Finalidade 'PR' count as product groups. A row with the same code but a
        /// different Finalidade reads as not found.
        /// </summary>
        public static string Ler(ProdutoGrupo local)
        {
            string retorno = "";
            // Declared before the try so the finally block can close it; it stays null if the
            // query fails before ExecuteReader returns.
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                // Open runs before the try, so a failed open reaches the caller as the raw
                // SqlException rather than the wrapped message below.
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string cmdText = " select top 1 Grupo, Nome ";
                    cmdText += "   from Grupos ";
                    cmdText += "  where Grupo = @Codigo ";
                    cmdText += "    and Finalidade = 'PR' ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    bool existe = false;
                    // With top 1 this loop runs at most once, and existe tells "no row" apart from
                    // a row with empty columns.
                    while (dr.Read())
                    {
                        existe = true;
                        // The caller's object is overwritten in place with the stored values; on a
                        // miss it keeps what was passed in.
                        local.Codigo = dr["Grupo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }
                    if (!existe)
                    {
                        // The message repeats the code as the caller passed it, since nothing was
                        // read back.
                        retorno = "Não existe grupo de produto " + local.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // Only the inner message survives the rethrow, so the original exception type
                    // and stack trace are lost.
                    throw new Exception(
                        "ProdutoGrupoDAL - Falha na leitura grupo de produto. \n" + e.Message
                    );
                }
                finally
                {
                    // The reader is closed before the connection. The using block disposes the
                    // connection again afterwards, which does no harm.
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Checks that the code exists, not its format. It returns "" when a 'PR' group with this
        /// code exists, and a message otherwise.
        /// </summary>
        public static string Consistir(string codigo)
        {
            // Stays "" when at least one 'PR' group has the code, so "" means found.
            string mensagem = "";
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string cmdText = "select count(*) from Grupos where Grupo = @Codigo and Finalidade = 'PR' ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from SQL Server as an int, so the cast holds. For
                    // example, one matching row gives i = 1 and the empty result.
                    int i = (int)cmd.ExecuteScalar();
                    if (i == 0)
                    {
                        // This message has no trailing NewLine, unlike the format messages.
                        // ProdutoFamiliaDAL.ConsistirGrupo only tests it against "" and builds its
                        // own text.
                        mensagem = "Não existe o grupo de produto. ";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "ProdutoGrupoDAL - Falha na consistência de grupo de produto. \n" + e.Message
                    );
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Format and name errors are thrown. The existence check reuses Consistir(string), so an
        /// empty result means the code is already taken.
        /// </summary>
        public static string Incluir(ProdutoGrupo local)
        {
            // This overload checks format only and makes no database call, so a bad code or name
            // is refused before any connection opens.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception(
                    "ProdutoGrupoDAL - Erros detectados. \n" + retorno
                );
            }

            // An empty result here means a 'PR' group already has this code, so inclusion stops.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoGrupoDAL - Já existe o grupo.");
            }

            TransactionOptions txOpts = new TransactionOptions();
            // ReadCommitted lets the statements see only committed rows from other sessions.
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // If the scope runs past 60 seconds the transaction aborts and nothing is committed.
            txOpts.Timeout = TimeSpan.FromSeconds(60);

            // Required lets the insert and LogDAL.Incluir share one transaction, so the group and
            // its audit row commit together or not at all.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOpts))
            {
                // The connection is opened inside the scope, so it enlists in the ambient
                // transaction that LogDAL.Incluir also joins.
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            string cmdText = "";
                            cmdText += " insert into Grupos ( ";
                            cmdText += " Empresa, ";
                            cmdText += " Grupo, ";
                            cmdText += " Nome, ";
                            cmdText += " Finalidade, ";
                            cmdText += " Edicao, ";
                            cmdText += " Operador ";
                            cmdText += " ) values ( ";
                            cmdText += " '001', ";
                            cmdText += " @Codigo, ";
                            cmdText += " @Nome, ";
                            // Finalidade is fixed at 'PR' so the new row is visible to every read
                            // here, all of which filter on it.
                            cmdText += " 'PR', ";
                            cmdText += " @Edicao, ";
                            cmdText += " @Operador ";
                            cmdText += " ) ";
                            cmd.CommandText = cmdText;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // Same 16-character sortable timestamp as Familias. For example
                            // 3:05:09.07 PM gives a time part of 15050907.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            // The affected-row count is not checked; a failed insert shows up as
                            // an exception instead.
                            cmd.ExecuteNonQuery();
                            // The audit entry records the group code both as the key and as the
                            // last argument.
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoGrupo", local.Codigo,
                                "INCL", local.Codigo
                            );
                            // Complete has to be the last call in the try block. If LogDAL.Incluir
                            // throws first, disposing the scope rolls back the insert as well.
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            // By this point Complete has not run, so leaving the using blocks
                            // discards every change made in the scope.
                            throw new Exception(
                                "ProdutoGrupoDAL - Falha na inclusão de grupo de produto. \n" + e.Message
                            );
                        }
                        // Reached only after Complete, so a return of "" means the row and its
                        // audit entry were both committed.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates only Nome, Edicao and Operador, and only after the code is confirmed to exist as
        /// a 'PR' group.
        /// </summary>
        public static string Alterar(ProdutoGrupo local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception(
                    "ProdutoGrupoDAL - Erros detectados. \n" + retorno
                );
            }

            // A non-empty result means no 'PR' group has this code, so there is no row to update.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoGrupoDAL - Não existe o grupo.");
            }

            TransactionOptions txOpts = new TransactionOptions();
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOpts.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOpts))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            string cmdText = "";
                            cmdText += " update Grupos set ";
                            cmdText += " Nome = @Nome, ";
                            cmdText += " Edicao = @Edicao, ";
                            cmdText += " Operador = @Operador ";
                            // Like the existence check, this update filters on 'PR', so only the
                            // product group with this Grupo value is changed.
                            cmdText += " where Grupo = @Codigo ";
                            cmdText += "   and Finalidade = 'PR' ";
                            cmd.CommandText = cmdText;
                            cmd.Connection = cnn;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            // Rows with the same Grupo but another Finalidade are left untouched
                            // because of the filter above.
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoGrupo", local.Codigo,
                                "ALTE", local.Codigo
                            );
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "ProdutoGrupoDAL - Falha na alteração de grupo de produto. \n" + e.Message
                            );
                        }
                        // retorno is always "" here, because any non-empty validation result has
                        // already been thrown.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Only the existence of a 'PR' group is checked before deleting.
        /// </summary>
        public static string Excluir(ProdutoGrupo local)
        {
            string retorno = "";

            // No format validation runs before deletion; an ill-formed code simply fails the
            // existence query and is reported as not existing.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoGrupoDAL - Não existe o grupo.");
            }

            TransactionOptions txOpts = new TransactionOptions();
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOpts.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOpts))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            // Matches on the code and Finalidade 'PR', so only the product group
                            // with this code is removed.
                            cmd.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'PR'; ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            // The row count is ignored; the existence check above is the only
                            // confirmation that a row matched.
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoGrupo", local.Codigo,
                                "EXCL", local.Codigo
                            );
                            // Deletion and its EXCL audit entry commit together, or neither is
                            // kept.
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "ProdutoGrupoDAL - Falha na exclusão de grupo de produto. \n" + e.Message
                            );
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Combines the code and name messages. An empty string means both are valid.
        /// </summary>
        public static string Consistir(ProdutoGrupo grupo)
        {
            string retorno = "";
            // Both checks always run, so a single call reports a bad code and a bad name together.
            retorno += ConsistirCodigo(grupo.Codigo);
            retorno += ConsistirNome(grupo.Nome);
            return retorno;
        }

        /// <summary>
        /// Same rule as the family code: one to four of A–Z or 0–9. Null input makes Regex.IsMatch
        /// throw.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string retorno = "";
            // One to four characters from A–Z or 0–9. For example "01" and "AB12" pass, while
            // "ab", "" and "12345" fail.
            if (!Regex.IsMatch(x, "(^[0-9A-Z]{1,4}$)"))
            {
                retorno = "Código inválido. " + x + NewLine;
            }
            return retorno;
        }


        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // The cleaned value is used only for the check and the message; the stored Nome is
            // whatever the caller set on the object.
            x = Util.LimparCaracteres(x);
            // The limit of 20 is the same figure used for family names.
            if (!Util.ConsistirAlfa(x, 20).Equals("")) retorno = "Nome inválido " + x + NewLine;
            return retorno;
        }

        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            string cmdText = "";
            cmdText += " select ";
            cmdText += " Grupos.Nome as Nome,  ";
            cmdText += " Grupos.Grupo as Codigo ";
            cmdText += " from Grupos ";
            cmdText += " where Finalidade = 'PR' ";
            // Sorted by name for display, whereas GetTable sorts by code.
            cmdText += " order by Nome ";
            // PesquisaDAL.Pesquisar fills ds with the result, in which each row has a Nome column
            // and a Codigo column.
            PesquisaDAL.Pesquisar(cmdText, ds);
            return ds;
        }

        /// <summary>
        /// Returns the 'PR' groups ordered by code. The list is empty, never null, when there are
        /// none.
        /// </summary>
        public static IList<ProdutoGrupo> GetTable()
        {
            // Created before the query so the method returns an empty list, not null, when no rows
            // match.
            IList<ProdutoGrupo> grupos = new List<ProdutoGrupo>();
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string cmdText = "";
                    cmdText += " select ";
                    // Aliased as Codigo, so the reader below must use that name instead of Grupo.
                    cmdText += " Grupo as Codigo, ";
                    cmdText += " Nome ";
                    cmdText += " from Grupos";
                    cmdText += " where Finalidade = 'PR' ";
                    cmdText += " order by Grupo ";
                    cmd.CommandText = cmdText;
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // Each row gets a new object, so the list holds no shared references.
                        ProdutoGrupo grupo = new ProdutoGrupo();
                        grupo.Codigo = dr["Codigo"].ToString();
                        grupo.Nome = dr["Nome"].ToString();
                        grupos.Add(grupo);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "ProdutoGrupoDAL - Falha na coleta de ProdutoGrupos. \n" + e.Message
                    );
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }
                return grupos;
            }
        }
        /// <summary>
        /// Unlike the family base query, this one already has a where clause, so any extra filter
        /// added to it has to begin with "and".
        /// </summary>
        public string GetQuery() { return " select Grupo, Nome from Grupos where Finalidade = 'PR' "; }
        /// <summary>
        /// Screen size for the group search, smaller than the 330 by 600 used for families.
        /// </summary>
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Grupos de Produtos"; }
    }
}
