/*
 * Maintains rows of the Familias table, each keyed by Grupo, Subgrupo and Familia, the last mapped
 * to ProdutoFamilia.Codigo. Incluir and Alterar run Consistir, which gathers every field error
 * rather than stopping at the first. They then use the count-based Ler overload to require that
 * the key be absent or present; Excluir does only the presence check. Each write runs its SQL and
 * then LogDAL.Incluir inside one ReadCommitted TransactionScope, so the change and its Diario2 row
 * commit together only when scope.Complete is reached. The write methods report failures by
 * exception and return empty strings on success.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Data;
using System.Data.SqlClient;
using static System.Environment;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class ProdutoFamiliaDAL
    {
        /// <summary>
        /// Fills local from the row with its key and returns an empty string, or "Não existe
        /// família" plus the code when no row matches; local keeps its input values on a miss.
        /// Errors are rethrown as a plain Exception with the original message appended.
        /// </summary>
        public static string Ler(ProdutoFamilia local)
        {
            string retorno = "";
            SqlDataReader dr = null; 

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string cmdText = " select top 1 Grupo, Subgrupo, Familia, Nome ";
                    cmdText += "   from Familias ";
                    cmdText += "  where Grupo    = @Grupo ";
                    cmdText += "    and Subgrupo = @Subgrupo ";
                    cmdText += "    and Familia  = @Familia ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                    cmd.Parameters.Add(new SqlParameter("@Subgrupo", local.Subgrupo));
                    cmd.Parameters.Add(new SqlParameter("@Familia", local.Codigo));
                    dr = cmd.ExecuteReader();
                    bool existe = false;
                    while (dr.Read())
                    {
                        existe = true;
                        local.Grupo = dr["Grupo"].ToString();
                        local.Subgrupo = dr["Subgrupo"].ToString();
                        local.Codigo = dr["Familia"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }
                    if (!existe)
                    {
                        retorno = "Não existe família " + local.Codigo;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "ProdutoFamilialDAL - Falha na leitura de família de produto. \n" + e.Message
                    );
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Tests existence by count. It returns an empty string when a row with this key exists and
        /// "Não Existe" when none does. Incluir, Alterar and Excluir branch only on empty versus
        /// non-empty.
        /// </summary>
        public static string Ler(string grupo, string subgrupo, string familia)
        {
            string retorno = "";
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string cmdText = "select count(*)";
                    cmdText += " from Familias";
                    cmdText += " where Grupo = @Grupo";
                    cmdText += " and Subgrupo = @Subgrupo";
                    cmdText += " and Familia = @Familia ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Grupo", grupo));
                    cmd.Parameters.Add(new SqlParameter("@Subgrupo", subgrupo));
                    cmd.Parameters.Add(new SqlParameter("@Familia", familia));
                    // SQL Server returns count(*) as int, which the direct cast requires.
                    int i = (int)cmd.ExecuteScalar();
                    if (i == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "ProdutoFamiliaDAL - Falha na leitura rápida de família de produto. \n" + e.Message
                    );
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Throws with all Consistir messages when validation fails, and throws when the key
        /// already exists. Otherwise it inserts the row, logs it as INCL and returns an empty
        /// string. The existence check runs before the transaction scope opens, on its own
        /// connection.
        /// </summary>
        public static string Incluir(ProdutoFamilia local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals("")) throw new Exception(
                "ProdutoFamiliaDAL - Erros detectados. \n" + retorno
            );

            // An empty result from the count lookup means the key is present, which here is the
            // error case.
            if (Ler(local.Grupo, local.Subgrupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoFamiliaDAL - Já existe a família.");
            }

            TransactionOptions txOpts = new TransactionOptions();
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOpts.Timeout = TimeSpan.FromSeconds(60);

            // The insert and LogDAL.Incluir's own Required scope share this transaction. If either
            // throws, Complete is skipped and disposing the scope rolls both back.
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
                            cmdText += " insert into Familias ( ";
                            cmdText += " Empresa, ";
                            cmdText += " Grupo, ";
                            cmdText += " Subgrupo, ";
                            cmdText += " Familia,  ";
                            cmdText += " Nome, ";
                            cmdText += " Edicao, ";
                            cmdText += " Operador ";
                            cmdText += "  ) Values ( ";
                            cmdText += "  '001',  ";
                            cmdText += "  @Grupo, ";
                            cmdText += "  @Subgrupo, ";
                            cmdText += "  @Familia, ";
                            cmdText += "  @Nome, ";
                            cmdText += "  @Edicao, ";
                            cmdText += "  @Operador ";
                            cmdText += " )";
                            cmd.CommandText = cmdText;
                            cmd.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            cmd.Parameters.Add(new SqlParameter("@Subgrupo", local.Subgrupo));
                            cmd.Parameters.Add(new SqlParameter("@Familia", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // Edicao uses the same 16-digit local timestamp format as the log
                            // rows.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Familias stores Comum.CodOperador untrimmed, while the log row
                            // stores it trimmed.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cmd.ExecuteNonQuery();
                            // Linha joins the key parts with single spaces: Grupo 01, Subgrupo 02
                            // and Codigo A1 give "01 02 A1", which must pass LogDAL's size-36
                            // check. The returned message is not inspected, so only an exception
                            // from LogDAL.Incluir stops the scope from completing.
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoFamilia",
                                local.Grupo + " " + local.Subgrupo + " " + local.Codigo, "INCL", local.Codigo
                            );
                            // Reached only after both commands succeed; on failure the catch
                            // rethrows with a prefix and the scope's disposal rolls back.
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "ProdutoFamiliaDAL - Falha na inclusão de família de produto. \n" + e.Message
                            );
                        }
                        finally
                        {
                            if (cnn != null) cnn.Close();
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Requires the same validation as Incluir plus an existing key. It updates only Nome,
        /// Edicao and Operador, leaving the key columns unchanged, and logs ALTE. The returned
        /// retorno is empty here because validation passed.
        /// </summary>
        public static string Alterar(ProdutoFamilia local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception(
                    "ProdutoFamiliaDAL - Erros detectados. \n" + retorno
                );
            }

            // A non-empty result means no row has this key.
            if (!Ler(local.Grupo, local.Subgrupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoFamiliaDAL - Não existe a família.");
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
                            cmdText += " update Familias set ";
                            cmdText += " Nome = @Nome, ";
                            cmdText += " Edicao = @Edicao, ";
                            cmdText += " Operador = @Operador ";
                            cmdText += " where Grupo    = @Grupo ";
                            cmdText += "   and Subgrupo = @Subgrupo ";
                            cmdText += "   and Familia = @Familia ";
                            cmd.CommandText = cmdText;
                            cmd.Connection = cnn;
                            cmd.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            cmd.Parameters.Add(new SqlParameter("@Subgrupo", local.Subgrupo));
                            cmd.Parameters.Add(new SqlParameter("@Familia", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoFamilia",
                                local.Grupo + " " + local.Subgrupo + " " + local.Codigo, "ALTE", local.Codigo
                            );
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "ProdutoFamiliaDAL - Falha na alteração de família de produto. \n" + e.Message
                            );
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by key without running Consistir, so only the presence check guards it. It logs
        /// EXCL in the same transaction and returns an empty string.
        /// </summary>
        public static string Excluir(ProdutoFamilia local)
        {
            string retorno = "";
            if (!Ler(local.Grupo, local.Subgrupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoFamiliaDAL - Não existe a família.");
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
                            cmdText += " delete from Familias ";
                            cmdText += " where Grupo    = @Grupo ";
                            cmdText += "   and Subgrupo = @Subgrupo ";
                            cmdText += "   and Familia  = @Familia ";
                            cmd.CommandText = cmdText;
                            cmd.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            cmd.Parameters.Add(new SqlParameter("@Subgrupo", local.Subgrupo));
                            cmd.Parameters.Add(new SqlParameter("@Familia", local.Codigo));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoFamilia",
                                local.Grupo + " " + local.Subgrupo + " " + local.Codigo, "EXCL", local.Codigo
                            );
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "ProdutoFamiliaDAL - Falha na exclusão de família de produto. \n" + e.Message
                            );
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs all three checks and concatenates their messages, each ending in a newline, so the
        /// caller sees every problem at once; an empty string means valid. The group is checked
        /// only as part of the group and subgroup pair, through ConsistirSubgrupo.
        /// </summary>
        public static string Consistir(ProdutoFamilia local)
        {
            string retorno = "";
            retorno += ConsistirSubgrupo(local.Grupo, local.Subgrupo);
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            return retorno;
        }

        /// <summary>
        /// Treats any non-empty result of ProdutoGrupoDAL.Consistir as an invalid group and returns
        /// one message line.
        /// </summary>
        public static string ConsistirGrupo(string codGrupo)
        {
            string retorno = "";
            if (!ProdutoGrupoDAL.Consistir(codGrupo).Equals(""))
            {
                return "Grupo inválido. " + codGrupo + NewLine;
            }
            return retorno;
        }

        public static string ConsistirSubgrupo(string codGrupo, string codSubgrupo)
        {
            string retorno = "";
            // Any non-empty result from ProdutoSubgrupoDAL.Ler for the pair is reported as an
            // invalid subgroup.
            if (!ProdutoSubgrupoDAL.Ler(codGrupo, codSubgrupo).Equals(""))
            {
                return "Subgrupo inválido. " + codSubgrupo + NewLine;
            }
            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // Accepts one to four characters, each a digit or uppercase ASCII letter: "A1B2"
            // passes, while "a1", "" and "A1B2C" fail. A null code makes Regex.IsMatch throw
            // ArgumentNullException.
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,4}$)"))
            {
                retorno = "Código inválido. " + codigo + NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string nome)
        {
            string retorno = "";
            // The cleaned text is what gets checked against size 20 and shown in the message. The
            // reassignment is local, so local.Nome, which Incluir and Alterar store, is unchanged.
            nome = Util.LimparCaracteres(nome);
            if (!Util.ConsistirAlfa(nome, 20).Equals("")) retorno = "Nome inválido. " + nome + NewLine;
            return retorno;
        }

        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // Yields one row per family that has matching Subgrupos and Grupos rows, since the
            // where clause acts as an inner join. Codigo joins the right-trimmed key parts with
            // colons: Grupo "01 ", Subgrupo "02" and Familia "A1" give "01:02:A1". Nome joins the
            // group, subgroup and family names with spaces. The new DataSet is handed to
            // PesquisaDAL.Pesquisar and then returned.
            PesquisaDAL.Pesquisar(
                  " select  RTRIM(Familias.Grupo) + ':' + RTRIM(Familias.Subgrupo) + ':' + RTRIM(Familias.Familia) as Codigo, " +
                  " Grupos.Nome + ' ' + Subgrupos.Nome + ' ' + Familias.Nome as Nome " +
                  " from Familias, Subgrupos, Grupos " +
                  " where Grupos.Grupo = Familias.Grupo " +
                  "  and Subgrupos.Grupo = Familias.Grupo " +
                  "  and Subgrupos.Subgrupo = Familias.Subgrupo ", ds
                );
            return ds;
        }

        /// <summary>
        /// Unlike LogDAL.GetQuery, this text includes the select keyword and has no filter.
        /// </summary>
        public static string GetQuery()
        {
            return " select Familia, Grupo, Subgrupo, Nome from Familias  ";
        }

        /// <summary>
        /// GetLargura and GetAltura are instance members while the other getters are static, so
        /// callers need an instance only for these two.
        /// </summary>
        public int GetLargura()
        {
            return 330;
        }

        public int GetAltura()
        {
            return 600;
        }

        public static string GetTelaPermissao()
        {
            return "!";
        }

        public static string GetNome()
        {
            return "Famílias";
        }
    }
}
