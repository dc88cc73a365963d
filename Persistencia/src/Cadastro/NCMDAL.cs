/*
 * Reads, validates, inserts, updates and deletes rows of the NCM table, with each static call
 * opening its own SQL Server connection. Results follow one string convention: an empty string
 * means the code exists or the operation succeeded, and any other text is a message. Database
 * failures are rethrown as Exception with a class-prefixed message. Incluir and Alterar run
 * Consistir and then the quick Ler(string) existence check; Excluir runs only the existence check.
 * All three then write inside a ReadCommitted TransactionScope, record an audit entry through
 * LogDAL and complete the scope last.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Servico;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class NCMDAL
    {
        /// <summary>
        /// Fills the given NCM in place from the row whose Codigo equals local.Codigo and returns
        /// an empty string. When no row matches it returns a 'Não existe' message with the code and
        /// leaves the object's fields untouched. The code is sent as given, without the Trim that
        /// Ler(string) applies.
        /// </summary>
        public static string Ler(NCM local)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo, ";
                    sql += " CodigoResumido, ";
                    sql += " Denominacao, ";
                    sql += " AliquotaImpostoNac, ";
                    sql += " AliquotaImpostoImp, ";
                    sql += " AliquotaImpostoFederal,  ";
                    sql += " AliquotaImpostoEstadual, ";
                    sql += " AliquotaImpostoMunicipal, ";
                    // coalesce puts a fixed early date in place of a null AliquotaImpostoDatta, so
                    // DateTime.Parse below gets a date string rather than the empty text a DBNull
                    // would produce.
                    sql += " coalesce(AliquotaImpostoDatta, '1900-01-01') as AliquotaImpostoDatta, ";
                    sql += " AliquotaImpostoOrigem ";
                    sql += "   from NCM ";
                    sql += "  where Codigo = @Codigo ";

                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    reader = comando.ExecuteReader();

                    bool encontrou = false;
                    // top 1 limits this loop to at most one pass, and encontrou records whether
                    // that pass happened.
                    while (reader.Read())
                    {
                        encontrou = true;
                        local.Codigo = reader["Codigo"].ToString();
                        local.CodigoResumido = reader["CodigoResumido"].ToString();
                        local.Denominacao = reader["Denominacao"].ToString();
                        // Each rate goes through ToString and decimal.Parse under the current
                        // culture. A null rate column becomes an empty string, so Parse throws
                        // FormatException and the catch below reports it as a read failure.
                        local.AliquotaImpostoNac = decimal.Parse(reader["AliquotaImpostoNac"].ToString());
                        local.AliquotaImpostoImp = decimal.Parse(reader["AliquotaImpostoImp"].ToString());
                        local.AliquotaImpostoFederal = decimal.Parse(reader["AliquotaImpostoFederal"].ToString());
                        local.AliquotaImpostoEstadual = decimal.Parse(reader["AliquotaImpostoEstadual"].ToString());
                        local.AliquotaImpostoMunicipal = decimal.Parse(reader["AliquotaImpostoMunicipal"].ToString());
                        // The reader's name lookup falls back to a case-insensitive match when no
                        // exact name exists, so this differently cased name still reaches the
                        // aliased AliquotaImpostoDatta column.
                        local.Data = DateTime.Parse(reader["ALiquotaImpostoDatta"].ToString());
                        local.AliquotaImpostoOrigem = reader["AliquotaImpostoOrigem"].ToString(); ;
                    }
                    if (encontrou == false)
                    {
                        retorno = "Não existe NCM " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    retorno = "Falha";
                    // The new exception carries only the original message, so callers do not
                    // receive the first failure's type or stack trace.
                    throw new Exception("NCMDAL - Falha na leitura de NCM. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }

                return retorno;
            }
        }

        /// <summary>
        /// Quick existence test that counts rows with the trimmed code and returns an empty string
        /// when at least one exists, or 'Não Existe' when the count is zero. Incluir, Alterar and
        /// Excluir branch on empty versus non-empty, so the message text can change freely, but the
        /// empty-means-found rule cannot.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    comando.CommandText = "select count(*) from NCM where Codigo = @Codigo ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));

                    // count(*) comes back as an int, so the direct cast holds; a null codigo
                    // throws at Trim above, and the catch wraps that as a read failure.
                    int achou = (int)comando.ExecuteScalar();
                    if (achou == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("NCMDAL - Falha na leitura rápida de NCM. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Throws with every collected validation message, then throws if the code is already
        /// present; otherwise it inserts and logs the row and returns an empty string. Validation
        /// errors are thrown here, unlike in Alterar, which returns them.
        /// </summary>
        public static string Incluir(NCM local)
        {
            string msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("NCMDAL - Erros detectados.\n" + msg);
            }

            // An empty result from Ler(string) means the code exists, so the empty case is the
            // duplicate.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("NCMDAL - Já existe a NCM.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            // Required joins a transaction the caller already has open; otherwise it starts one
            // with the 60 second timeout and ReadCommitted isolation set above.
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            comando.CommandText
                                = " insert into NCM " +
                                    " (Codigo, CodigoResumido, Denominacao, Edicao, Operador,  " +
                                    "  AliquotaImpostoNac, AliquotaImpostoImp,  " +
                                    "  AliquotaImpostoFederal, AliquotaImpostoEstadual, AliquotaImpostoMunicipal,  " +
                                    "  AliquotaImpostoDatta, AliquotaImpostoOrigem) " +
                                " Values (@Codigo, @CodigoResumido, @Denominacao, " +
                                        "@Edicao, @Operador,  " +
                                        "@AliquotaImpostoNac, @AliquotaImpostoImp,  " +
                                        "@AliquotaImpostoFederal, @AliquotaImpostoEstadual, @AliquotaImpostoMunicipal,  " +
                                        "@AliquotaImpostoDatta, @AliquotaImpostoOrigem) ";

                            Parametrizar(comando, local);
                            // Edicao is 16 digits of year, month, day, hour, minute, second and
                            // hundredths, so text order follows time order. Operador is the
                            // current operator code turned into text.
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "NCM", local.Codigo, "INCL", local.Codigo);

                            // Complete is reached only after both the insert and the LogDAL call
                            // return. An exception skips it, and disposing the scope without
                            // Complete rolls the insert back.
                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("NCMDAL - Falha na inclusão de NCM. \n" + ex.Message);
                        }
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Updates an existing row with the same transactional flow as Incluir. Validation messages
        /// and the missing-row case are returned as text instead of thrown, while database failures
        /// still throw. Codigo is the where key, so this method cannot change it.
        /// </summary>
        public static string Alterar(NCM local)
        {
            string msg = "";
            msg = Consistir(local);
            if (!msg.Equals(""))
            {
                return msg;
            }

            if (!Ler(local.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            comando.CommandText
                                = " update NCM set " +
                                " CodigoResumido = @CodigoResumido, " +
                                " Denominacao = @Denominacao, " +
                                " Edicao = @Edicao, " +
                                " Operador = @Operador, " +
                                " AliquotaImpostoNac = @AliquotaImpostoNac,  " +
                                " AliquotaImpostoImp = @AliquotaImpostoImp,  " +
                                " AliquotaImpostoFederal = @AliquotaImpostoFederal,  " +
                                " AliquotaImpostoEstadual = @AliquotaImpostoEstadual,  " +
                                " AliquotaImpostoMunicipal = @AliquotaImpostoMunicipal,  " +
                                " AliquotaImpostoDatta = @AliquotaImpostoDatta,  " +
                                " AliquotaImpostoOrigem = @AliquotaImpostoOrigem  " +
                                " where Codigo = @Codigo ";

                            comando.Connection = conexao;

                            Parametrizar(comando, local);
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "NCM", local.Codigo, "ALTE", local.Codigo);

                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("NCMDAL - Falha na alteração de NCM. \n" + ex.Message);
                        }
                    }
                    return msg;
                }
            }
        }

        /// <summary>
        /// Deletes the row with local.Codigo after the existence check. No field validation runs,
        /// so only Codigo needs to be set. Returns 'Não existe.' when the code is absent and an
        /// empty string after deletion and logging.
        /// </summary>
        public static string Excluir(NCM local)
        {
            string msg = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            comando.CommandText = " delete from NCM where Codigo = @Codigo ";
                            
                            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "NCM", local.Codigo, "EXCL", local.Codigo);

                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("NCMDAL - Falha na exclusão de NCM. \n" + ex.Message);
                        }
                    }
                    return msg;
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates their newline-terminated messages, so the result
        /// lists all problems at once and is empty only when every check passes. Decimals and the
        /// date are turned into text under the current culture before being checked.
        /// </summary>
        public static string Consistir(NCM local)
        {
            string msg = "";
            msg += NCMDAL.ConsistirCodigo(local.Codigo);
            // CodigoResumido is held to the same rule as Codigo.
            msg += NCMDAL.ConsistirCodigo(local.CodigoResumido);
            msg += NCMDAL.ConsistirDenominacao(local.Denominacao);
            msg += NCMDAL.ConsistirAliquota(local.AliquotaImpostoNac.ToString());
            msg += NCMDAL.ConsistirAliquota(local.AliquotaImpostoImp.ToString());
            msg += NCMDAL.ConsistirAliquota(local.AliquotaImpostoFederal.ToString());
            msg += NCMDAL.ConsistirAliquota(local.AliquotaImpostoEstadual.ToString());
            msg += NCMDAL.ConsistirAliquota(local.AliquotaImpostoMunicipal.ToString());
            msg += NCMDAL.ConsistirData(local.Data.ToString());
            msg += NCMDAL.ConsistirOrigem(local.AliquotaImpostoOrigem);
            return msg;
        }

        /// <summary>
        /// Accepts 1 to 10 characters drawn only from digits and uppercase A–Z. For example,
        /// '84713012' passes, '8471.30' fails on the dot and 'ab' fails on lowercase. An empty
        /// string fails, and a null code makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,10}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirDenominacao(string x)
        {
            string retorno = "";
            // The cleaned text is what gets checked and echoed in the message; the caller's object
            // is not changed.
            x = Util.LimparCaracteres(x);
            if (!Util.ConsistirAlfa(x, 60).Equals(""))
                retorno = "Denominação inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Returns Util.ConsistirNum's own result unchanged, called with 2, 0 and 50, instead of
        /// wrapping it in a local message as the other checks do.
        /// </summary>
        public static string ConsistirAliquota(string x)
        {
            return Util.ConsistirNum(x, 2, 0M, 50M);
        }

        public static string ConsistirData(string x)
        {
            string retorno = "";
            if (!Util.ConsistirData(x, 1000, 1).Equals(""))
                retorno = "Data inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirOrigem(string x)
        {
            string retorno = "";
            x = Util.LimparCaracteres(x);
            // After cleaning, the origin is checked by Util.ConsistirFaixa against the
            // alternatives given as 'M|A'.
            if (!Util.ConsistirFaixa(x, "M|A").Equals(""))
                retorno = "Origem inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Returns the listing select for all NCM rows, with the same null-date substitute used by
        /// Ler(NCM). The text ends at the from clause with no where or order by, so a caller that
        /// wants a filter or sort appends its own.
        /// </summary>
        public static string GetQuery()
        {
            return (" select Codigo, CodigoResumido, Denominacao, " +
                     " AliquotaImpostoNac, AliquotaImpostoImp, " +
                     " AliquotaImpostoFederal, AliquotaImpostoEstadual, AliquotaImpostoMunicipal, " +
                     " case    " +
                     " when AliquotaImpostoDatta is null then '1900-01-01'    " +
                     " else AliquotaImpostoDatta " +
                     " end AliquotaImpostoDatta, " +
                     " AliquotaImpostoOrigem   " +
                     "  from NCM ");
        }

        private static void Parametrizar(SqlCommand comando, NCM local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@CodigoResumido", local.CodigoResumido));
            comando.Parameters.Add(new SqlParameter("@Denominacao", local.Denominacao));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoNac", local.AliquotaImpostoNac));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoImp", local.AliquotaImpostoImp));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoFederal", local.AliquotaImpostoFederal));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoEstadual", local.AliquotaImpostoEstadual));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoMunicipal", local.AliquotaImpostoMunicipal));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoDatta", local.Data));
            comando.Parameters.Add(new SqlParameter("@AliquotaImpostoOrigem", local.AliquotaImpostoOrigem));
        }
        /// <summary>
        /// These return fixed values as instance members, unlike the static data methods, so
        /// calling them needs an NCMDAL object.
        /// </summary>
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "NCM"; }
    }
}
