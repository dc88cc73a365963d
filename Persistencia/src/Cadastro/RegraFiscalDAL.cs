/*
 * Reads, validates and writes fiscal rules, which are rows in Grupos marked with Finalidade 'LF'
 * plus their child rows in EsquemasLF, and builds a DataSet of them for drop-down lists. Ler joins
 * the two tables into a RegraFiscal. Incluir, Alterar and Excluir first validate and check whether
 * the rule exists, outside any transaction. They then write Grupos inside a TransactionScope and
 * call EditarEsquema, which joins that same ambient transaction. EditarEsquema replaces the
 * EsquemasLF rows by deleting all of them and inserting the current list. Every database error is
 * rethrown as a plain Exception whose message starts with a class prefix and ends with the
 * original message.
 */
using System;
using System.Transactions;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public class RegraFiscalDAL
    {
        #region Métodos Comuns

        /// <summary>
        /// Loads the rule whose code is in local.Codigo, filling Codigo, Nome and one
        /// RegraFiscalEsquema per joined row. It returns an empty string on success, or a "not
        /// found" message when no row matches. The implicit join returns nothing for a group that
        /// has no EsquemasLF rows, so such a group is also reported as not found. New esquemas are
        /// appended to whatever local.Esquemas already holds.
        /// </summary>
        public static string Ler(RegraFiscal local)
        {
            string Resp = "";
            SqlDataReader rs = null;
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                SqlCommand cmd = Conn.CreateCommand();
                cmd.Connection = Conn;
                try
                {
                    string Comando = "";
                    Comando += " select "; 
                    Comando += " Grupos.Grupo, ";
                    Comando += " Grupos.Nome, ";
                    Comando += " EsquemasLF.TipoImposto, ";
                    Comando += " EsquemasLF.ColunaLivro, ";
                    Comando += " EsquemasLF.TipoValor, ";
                    Comando += " EsquemasLF.FlagSoma ";
                    Comando += "   from Grupos, EsquemasLF ";
                    Comando += "  where Grupos.Grupo = @Codigo ";
                    Comando += "    and Grupos.Finalidade = 'LF' ";
                    Comando += "    and EsquemasLF.Grupo = Grupos.Grupo ";

                    cmd.CommandText = Comando;
                    // The code travels as a parameter, not as text spliced into the SQL; the same
                    // holds for every @ value in this class.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    rs = cmd.ExecuteReader();
                    bool flag = false;
                    while (rs.Read())
                    {
                        flag = true;
                        // Code and name are rewritten on every row; they are identical across rows
                        // of one group, so the last write wins harmlessly.
                        local.Codigo = rs["Grupo"].ToString();
                        local.Nome = rs["Nome"].ToString();
                        var esquema = new RegraFiscalEsquema();
                        // Values are trimmed, which strips padding if the columns are fixed-width,
                        // so they can be compared against the valid-value lists used by the
                        // Consistir* checks.
                        esquema.TipoImposto = rs["TipoImposto"].ToString().Trim();
                        esquema.ColunaLivro = rs["ColunaLivro"].ToString().Trim();
                        esquema.TipoValor = rs["TipoValor"].ToString().Trim();
                        esquema.FlagSoma = rs["FlagSoma"].ToString().Trim();
                        local.Esquemas.Add(esquema);
                    }
                    // When no rows came back, local.Codigo still holds the requested code, so the
                    // message names what was searched for.
                    if (!flag)
                    {
                        Resp = "Não existe regra fiscal " + local.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // Only the original message is kept, appended after a newline; the same
                    // wrapping pattern is used by every method here.
                    throw new Exception("RegraFiscalDAL - Falha na leitura de regra fiscal. \n" + e.Message);
                }
                finally
                {
                    if (rs != null)
                        rs.Close();
                    if (Conn != null)
                        Conn.Close();
                }
                return Resp;
            }
        }

        /// <summary>
        /// Quick existence check: returns an empty string when a Grupos row with this code and
        /// Finalidade 'LF' exists, and a message otherwise. Callers read an empty result as
        /// "exists", so Incluir rejects on empty and Alterar/Excluir reject on non-empty.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string Resp = "";
            SqlDataReader rs = null;
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                SqlCommand cmd = Conn.CreateCommand();
                cmd.Connection = Conn;
                try
                {
                    cmd.CommandText = "select count(*) from Grupos where Grupo = @Codigo and Finalidade = 'LF' ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from SQL Server as int, so the direct cast holds.
                    int count = (int)cmd.ExecuteScalar();
                    if (count == 0)
                    {
                        Resp = "Não existe a regra fiscal. ";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("RegraFiscalDAL - Falha na consistência rápida de regra fiscal. \n" + e.Message);
                }
                finally
                {
                    if (rs != null)
                        rs.Close();
                    if (Conn != null)
                        Conn.Close();
                }
                return Resp;
            }
        }

        #endregion

        #region Métodos de Gravação

        /// <summary>
        /// Inserts a new rule and its esquemas, returning an empty string; all failures surface as
        /// exceptions rather than as the return value. Field validation runs first, then the
        /// existence check, and both happen before the transaction opens.
        /// </summary>
        public static string Incluir(RegraFiscal local)
        {
            string erro = Consistir(local);
            if (!erro.Equals(""))
            {
                throw new Exception("RegraFiscalDAL - Erros detectados. \n" + erro);
            }
            // An empty result from Consistir(string) means the code already exists, which is the
            // case that must be refused here.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraFiscalDAL - Já existe a regra.");
            }
            // ReadCommitted with a 60-second timeout; the same options are repeated in every
            // writing method, including EditarEsquema's own scope.
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = Conn.CreateCommand())
                    {
                        Conn.Open();
                        try
                        {
                            string Comando = "";
                            Comando += " insert into Grupos ( ";
                            Comando += " Empresa,  ";
                            Comando += " Grupo, ";
                            Comando += " Nome, ";
                            Comando += " Finalidade, ";
                            Comando += " Edicao, ";
                            Comando += " Operador ";
                            Comando += " ) values ( ";
                            // Empresa is fixed to '001' and Finalidade to 'LF'; the 'LF' marker is
                            // what every query in this class filters on.
                            Comando += " '001', ";
                            Comando += " @Codigo, ";
                            Comando += " @Nome, ";
                            Comando += " 'LF', ";
                            // Edicao is a 16-digit timestamp built from the local clock: four
                            // digits of year, then month, day, hour, minute, second and hundredths
                            // of a second, two digits each.
                            Comando += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            Comando += " @Operador ";
                            Comando += " ) ";
                            cmd.CommandText = Comando;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cmd.ExecuteNonQuery();
                            // EditarEsquema opens its scope with Required, so it joins this
                            // ambient transaction. Its own Complete does not commit anything; the
                            // outer Complete below decides.
                            EditarEsquema(local);
                            LogDAL.Incluir(Comum.CodOperador, "RegraFiscal", local.Codigo, "INCL", local.Codigo);
                            // Complete is reached only if the insert, the esquemas and the log
                            // entry all succeeded. An exception skips it, and disposing the scope
                            // then rolls the work back.
                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("RegraFiscalDAL - Falha na inclusão de regra fiscal. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates the rule's name, edit stamp and operator, then replaces its esquemas. It
        /// requires that the code already exists. The returned erro is always empty here, since any
        /// non-empty validation result was thrown above.
        /// </summary>
        public static string Alterar(RegraFiscal local)
        {
            string erro = Consistir(local);
            if (!erro.Equals(""))
            {
                throw new Exception("RegraFiscalDAL - Erros detectados. \n" + erro);
            }
            // A non-empty result means no 'LF' group has this code, so there is nothing to update.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraFiscalDAL - Não existe a regra.");
            }
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = Conn.CreateCommand())
                    {
                        Conn.Open();
                        try
                        {
                            string Comando = "";
                            Comando += " update Grupos set ";
                            Comando += " Nome = @Nome, ";
                            Comando += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            Comando += " Operador = @Operador ";
                            // The Codigo is the key and is not changed; only Nome, Edicao and
                            // Operador are rewritten.
                            Comando += " where Grupo = @Codigo and Finalidade = 'LF' ";
                            cmd.CommandText = Comando;
                            cmd.Connection = Conn;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cmd.ExecuteNonQuery();
                            // The full esquema list in local replaces the stored one, so esquemas
                            // removed from local.Esquemas are deleted from the database.
                            EditarEsquema(local);

                            LogDAL.Incluir(Comum.CodOperador, "RegraFiscal", local.Codigo, "ALTE", local.Codigo);
                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("RegraFiscalDAL - Falha na alteração de regra fiscal. \n" + e.Message);
                        }
                        return erro;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a rule without running field validation, only the existence check. It returns an
        /// empty string on success. Note that local.Esquemas is emptied as a side effect.
        /// </summary>
        public static string Excluir(RegraFiscal local)
        {
            string erro = "";
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraFiscalDAL - Não existe a regra.");
            }
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = Conn.CreateCommand())
                    {
                        Conn.Open();
                        try
                        {
                            // Clearing the list turns EditarEsquema into a pure delete of the
                            // EsquemasLF rows. Those rows go before the Grupos row is removed, all
                            // within the same transaction.
                            local.Esquemas.Clear();
                            EditarEsquema(local);
                            cmd.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'LF'; ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "RegraFiscal", local.Codigo, "EXCL", local.Codigo);
                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("RegraFiscalDAL - Falha na exclusão de regra fiscal. \n" + e.Message);
                        }
                        return erro;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all EsquemasLF rows of local.Codigo with the items in local.Esquemas: a delete
        /// of every row for the code, then one insert per item. An empty list simply leaves the
        /// group with no esquemas. When called from Incluir, Alterar or Excluir it joins their
        /// transaction. Called alone, it commits by itself.
        /// </summary>
        public static string EditarEsquema(RegraFiscal local)
        {
            string Resp = "";
            // Counts the items attempted so far, so a failure message reports the 1-based position
            // of the esquema whose insert failed.
            int i = 0; // controle da operação
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = Conn.CreateCommand())
                    {
                        Conn.Open();
                        try
                        {
                            try
                            {
                                cmd.CommandText = " delete from EsquemasLF where Grupo = @Codigo; ";
                                cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                // Errors from the inner blocks are caught again by the outer
                                // catch, so the final message carries both prefixes followed by
                                // the database message.
                                throw new Exception("RegraFiscalDAL - Falha na exclusão temporária de esquemas fiscais. \n" + e.Message);
                            }
                            try
                            {
                                foreach (RegraFiscalEsquema item in local.Esquemas)
                                {
                                    i++;
                                    string Comando = "";
                                    Comando += " insert into EsquemasLF ( ";
                                    Comando += " Empresa,  ";
                                    Comando += " Grupo, ";
                                    Comando += " TipoImposto, ";
                                    Comando += " ColunaLivro, ";
                                    Comando += " TipoValor, ";
                                    Comando += " FlagSoma, ";
                                    Comando += " Edicao, ";
                                    Comando += " Operador ";
                                    Comando += " ) values ( ";
                                    Comando += " '001', ";
                                    Comando += " @Codigo, ";
                                    Comando += " @TipoImposto, ";
                                    Comando += " @ColunaLivro, ";
                                    Comando += " @TipoValor, ";
                                    Comando += " @FlagSoma, ";
                                    Comando += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    Comando += " @Operador ";
                                    Comando += " ) ";
                                    cmd.CommandText = Comando;
                                    // Clearing is required because the delete above already added
                                    // @Codigo and each earlier iteration added its own set.
                                    // Re-adding without clearing would duplicate parameter names.
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@TipoImposto", item.TipoImposto));
                                    cmd.Parameters.Add(new SqlParameter("@ColunaLivro", item.ColunaLivro));
                                    cmd.Parameters.Add(new SqlParameter("@TipoValor", item.TipoValor));
                                    cmd.Parameters.Add(new SqlParameter("@FlagSoma", item.FlagSoma));
                                    cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                    cmd.ExecuteNonQuery();
                                }

                                // Marks only this scope as done. If an insert throws, Complete is
                                // skipped, and disposal aborts the ambient transaction, which also
                                // dooms the caller's work.
                                transacao.Complete();
                            }
                            catch (Exception e)
                            {
                                throw new Exception("RegraFiscalDAL - Falha na inclusão de esquema de regra fiscal. " + i.ToString() + " \n" + e.Message);
                            }
                        }
                        catch (Exception e)
                        {
                            throw new Exception("RegraFiscalDAL - Falha na edição de esquema de regra fiscal. \n" + e.Message);
                        }
                        return Resp;
                    }
                }
            }
        }

        #endregion

        #region Métodos de Consistência

        /// <summary>
        /// Runs every field check and concatenates their messages, each ending in a newline. An
        /// empty result means the whole rule is valid. The four esquema checks repeat for each
        /// item, so two bad esquemas yield separate lines.
        /// </summary>
        public static string Consistir(RegraFiscal local)
        {
            string erro = "";
            erro += ConsistirCodigo(local.Codigo);
            erro += ConsistirNome(local.Nome);
            foreach (RegraFiscalEsquema item in local.Esquemas){
                erro += ConsistirTipoImposto(item.TipoImposto);
                erro += ConsistirTipoValor(item.TipoValor);
                erro += ConsistirColuna(item.ColunaLivro);
                erro += ConsistirFlagSoma(item.FlagSoma);
            }
            return erro;
        }

        /// <summary>
        /// The code is first passed through LimparCaracteres, and the cleaned value is what is
        /// tested and echoed. It must be one to four characters and must not sort after "z" under
        /// the current culture. For example, "ABCDE" fails on length, and "za" fails because it
        /// sorts after "z".
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string Resp = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            // The Length < 1 test repeats the empty-string test; the " " test catches a lone space
            // if the cleaning leaves one.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                Resp = "Código inválido. " + codigo + Environment.NewLine;
            }
            return Resp;
        }

        public static string ConsistirNome(string x)
        {
            string erro = "";
            x = Servico.Util.LimparCaracteres(x);
            // The name is cleaned, then checked with ConsistirAlfa with a size of 20. Any
            // non-empty answer from that helper becomes this message.
            if (!Servico.Util.ConsistirAlfa(x, 20).Equals("")) erro = "Nome inválido. " + x + Environment.NewLine;
            return erro;
        }

        public static string ConsistirTipoImposto(string x)
        {
            string erro = "";
            // The value must fall within RegraFiscalEsquema.ImpostosValidos according to
            // ConsistirFaixa. Unlike the code and name, it is not cleaned first.
            if (!Servico.Util.ConsistirFaixa(x, RegraFiscalEsquema.ImpostosValidos).Equals("")) erro = "Tipo imposto inválido. " + x + Environment.NewLine;
            return erro;
        }

        public static string ConsistirColuna(string x)
        {
            string erro = "";
            // The column value is checked against RegraFiscalEsquema.ColunasValidas; the raw value
            // is shown in the message.
            if (!Servico.Util.ConsistirFaixa(x, RegraFiscalEsquema.ColunasValidas).Equals("")) erro = "Coluna inválida. " + x + Environment.NewLine;
            return erro;
        }

        public static string ConsistirTipoValor(string x)
        {
            string erro = "";
            // The value type is checked against RegraFiscalEsquema.ValoresValidos.
            if (!Servico.Util.ConsistirFaixa(x, RegraFiscalEsquema.ValoresValidos).Equals("")) erro = "Tipo valor inválido. " + x + Environment.NewLine;
            return erro;
        }

        public static string ConsistirFlagSoma(string x)
        {
            string erro = "";
            // FlagSoma is checked against RegraFiscalEsquema.OperacoesValidas, hence the
            // "operation" wording in the message.
            if (!Servico.Util.ConsistirFaixa(x, RegraFiscalEsquema.OperacoesValidas).Equals("")) erro = "Operação inválida. " + x + Environment.NewLine;
            return erro;
        }

        #endregion

        #region Método para DropDownList

        /// <summary>
        /// Builds the list for a drop-down: every 'LF' group ordered by code, with columns Nome and
        /// Codigo right-trimmed. The query and the empty DataSet are handed to
        /// PesquisaDAL.Pesquisar, and that same DataSet is returned.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            string Sql = "";
            Sql += " select ";
            Sql += " rtrim(Grupos.Nome) as Nome, ";
            Sql += " rtrim(Grupos.Grupo) as Codigo ";
            Sql += " from Grupos ";
            Sql += " where Finalidade = 'LF' ";
            Sql += " order by Grupos.Grupo ";
            PesquisaDAL.Pesquisar(Sql, ds);
            return ds;
        }

        #endregion
    }
}
