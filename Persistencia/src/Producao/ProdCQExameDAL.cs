/*
 * Reads, validates and writes quality exam records in the CQExames table, opening a new
 * SqlConnection from Parametro.Conexao in every method. The write methods (Incluir, Alterar,
 * Excluir) first call the quick existence check Ler(string). They then run their statement inside
 * a TransactionScope and call LogDAL.Incluir before completing the scope, so the write is kept
 * only if the statement and the log call both succeed. Incluir and Alterar also run Consistir
 * first, which joins the per-field messages and treats an empty result as valid. A missing record
 * is reported as "Não Existe", an existing one as an empty string, and each database failure is
 * rethrown as a plain Exception whose message starts with the class name.
 */
namespace Persistencia.Producao
{
    using Cadastro;
    using Modelo.Cadastro;
    using Modelo.Producao;
    using System.Data.SqlClient;
    using System.Transactions;

    /// <summary>
    /// Operações de persistência de exame de qualidade
    /// </summary>
    public class ProdCQExameDAL
    {
        #region Métodos

        // ------------------------------------------------

        /// <summary>
        /// Ler exame de qualidade
        /// </summary>
        /// <param name="exame">ProdCQExame</param>
        /// <returns>x</returns>
        public static string Ler(ProdCQExame exame)
        {
            // The result stays empty when a row is found and becomes "Não Existe" otherwise, so
            // callers must test for the empty string to mean the exam exists.
            string x = "";
            SqlDataReader reader = null;
            // The connection is closed twice, by the explicit Close in finally and by the using
            // disposal; a second close of a SqlConnection has no effect.
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    // top 1 limits the read to a single row even if several rows shared the same
                    // Codigo.
                    sql += " select top 1  ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Descricao, ";
                    sql += " Metodologia, ";
                    sql += " Especificacao ";
                    sql += " from CQExames ";
                    sql += "  where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    // The code is bound exactly as the caller set it, without the Trim that
                    // Incluir and Alterar apply before storing.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", exame.Codigo));

                    reader = cmd.ExecuteReader();
                    // Codigo is cleared before reading so that, when no row matches, it stays
                    // empty and signals absence; in that case the caller's original code is no
                    // longer in the object.
                    exame.Codigo = "";
                    while (reader.Read())
                    {
                        // Column values are copied without Trim, unlike GetTable, so the same row
                        // can look different depending on which method loaded it.
                        exame.Codigo = reader["Codigo"].ToString();
                        exame.Nome = reader["Nome"].ToString();
                        exame.Descricao = reader["Descricao"].ToString();
                        exame.Metodologia = reader["Metodologia"].ToString();
                        exame.Especificacao = reader["Especificacao"].ToString();
                    }
                    if (exame.Codigo.Equals(""))
                    {
                        x = "Não Existe";
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure in the query or the read is rethrown with only the inner message
                    // text appended to the class prefix; the inner exception object is not
                    // attached.
                    throw new System.Exception("ProdCQExameDAL - Falha na leitura de exame de qualidade. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (conn != null) conn.Close();
                }

                return x;
            }
        }

        /// <summary>
        /// Ler rapidamente
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string Ler(string x)
        {
            // Returns an empty string when at least one row has this code and "Não Existe" when
            // none does; Incluir, Alterar and Excluir rely on exactly that convention.
            string y = "";
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from CQExames where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", x));

                    // count(*) comes back from SQL Server as an int, so the direct cast holds; a
                    // code found in two rows still counts as existing.
                    var count = (int)cmd.ExecuteScalar();
                    if (count == 0)
                    {
                        y = "Não Existe";
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdCQExameDAL - Falha na leitura rápida de exame de qualidade. \n" + ex.Message);
                }
                finally
                {
                    if (conn != null) conn.Close();
                }

                return y;
            }
        }

        /// <summary>
        /// Incluir exame de qualidade
        /// </summary>
        /// <param name="exame">ProdCQExame</param>
        /// <returns>string</returns>
        public static string Incluir(ProdCQExame exame)
        {
            // consistir
            string erro = Consistir(exame);
            // Any accumulated message, even from one field, aborts before a connection or
            // transaction is opened.
            if (!erro.Equals(""))
            {
                throw new System.Exception("ProdCQExameDAL - Erros detectados.\n" + erro);
            }

            // verificar se o exame já existe
            if (Ler(exame.Codigo).Equals(""))
            {
                // An empty answer from Ler means a row with this code is already present, so the
                // insert is refused rather than duplicated.
                throw new System.Exception("ProdCQExameDAL - Já existe o exame.");
            }

            // ReadCommitted isolation with a 60 second timeout; if the scope is disposed without
            // Complete, the work done inside it is rolled back.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = System.TimeSpan.FromSeconds(60);
            // The scope is created before the connection is opened, which is what lets the opened
            // connection join the ambient transaction.
            using (var communicationTransactionScope = new
            TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = conn.CreateCommand())
            {
                conn.Open();

                try
                {
                    string sql = "";
                    sql += " insert into CQExames ( ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Descricao, ";
                    sql += " Metodologia, ";
                    sql += " Especificacao, ";
                    sql += " Edicao, ";
                    sql += " Operador ";
                    sql += " ) values ( ";
                    sql += " @Codigo, ";
                    sql += " @Nome, ";
                    sql += " @Descricao, ";
                    sql += " @Metodologia, ";
                    sql += " @Especificacao, ";
                    // Edicao is a 16-digit stamp of the local clock (year, month, day, hour,
                    // minute, second, hundredths) written into the SQL text as a literal, not
                    // bound as a parameter.
                    sql += " '" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    sql += " @Operador ";
                    sql += " ) ";
                    cmd.CommandText = sql;
                    // Each text field is trimmed before binding; a null field throws here, and the
                    // catch below rewraps it as an inclusion failure.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", exame.Codigo.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Nome", exame.Nome.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Descricao", exame.Descricao.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Metodologia", exame.Metodologia.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Especificacao", exame.Especificacao.Trim()));
                    // The cast to object lets ?? substitute DBNull.Value when CodOperador is null,
                    // so the column receives SQL NULL instead of the parameter being left without
                    // a value.
                    cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));

                    cmd.ExecuteNonQuery();

                    // log
                    LogDAL.Incluir(Comum.CodOperador, "ProdCQExame", exame.Codigo, "INCL", exame.Codigo);

                    // Complete runs only after both the insert and the log call succeed; an
                    // exception from either skips it, and disposing the scope rolls the insert
                    // back.
                    communicationTransactionScope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdCQExameDAL - Falha na inclusão de exame de qualidade. \n" + ex.Message);
                }

                // erro is necessarily empty at this point, since any validation message already
                // threw above.
                return erro;
            }
        }

        /// <summary>
        /// Alterar exame de qualidade
        /// </summary>
        /// <param name="exame">ProdCQExame</param>
        /// <returns>string</returns>
        public static string Alterar(ProdCQExame exame)
        {
            // consistir
            string erro = Consistir(exame);
            if (!erro.Equals(""))
            {
                throw new System.Exception("ProdCQExameDAL - Erros detectados.\n" + erro);
            }

            // verificar se o exame existe
            if (!Ler(exame.Codigo).Equals(""))
            {
                // A non-empty answer from Ler means no row carries this code, so there is nothing
                // to update.
                throw new System.Exception("ProdCQExameDAL - Não existe o exame.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = System.TimeSpan.FromSeconds(60);
            using (var communicationTransactionScope = new
            TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = conn.CreateCommand())
            {
                conn.Open();

                try
                {
                    string sql = "";
                    sql += " update CQExames set ";
                    sql += " Nome = @Nome, ";
                    sql += " Descricao = @Descricao, ";
                    sql += " Metodologia = @Metodologia, ";
                    // Codigo only selects the row and is never changed by the update; Edicao and
                    // Operador keep the values written when the exam was included.
                    sql += " Especificacao = @Especificacao ";
                    sql += " where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", exame.Codigo.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Nome", exame.Nome.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Descricao", exame.Descricao.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Metodologia", exame.Metodologia.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Especificacao", exame.Especificacao.Trim()));

                    // The affected row count is not checked; the existence test before the
                    // transaction is the only guard against a missing exam.
                    cmd.ExecuteNonQuery();

                    // log
                    LogDAL.Incluir(Comum.CodOperador, "ProdCQExame", exame.Codigo, "ALTE", exame.Codigo);

                    // Reached only when the update and the log call both succeeded; otherwise the
                    // update is rolled back on disposal.
                    communicationTransactionScope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdCQExameDAL - Falha na alteração de exame de qualidade. \n" + ex.Message);
                }

                return erro;
            }
        }

        /// <summary>
        /// Excluir exame de qualidade 
        /// </summary>
        /// <param name="exame">ProdCQExame</param>
        /// <returns>string</returns>
        public static string Excluir(ProdCQExame exame)
        {
            // Excluir does not call Consistir, so the only precondition is that the code exists.
            string erro = "";

            // verificar se o exame existe
            if (!Ler(exame.Codigo).Equals(""))
            {
                throw new System.Exception("ProdCQExameDAL - Não existe o exame.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = System.TimeSpan.FromSeconds(60);
            using (var communicationTransactionScope = new
            TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = conn.CreateCommand())
            {
                conn.Open();

                try
                {
                    cmd.CommandText = " delete from CQExames where Codigo = @Codigo ";
                    // The code is bound untrimmed here, unlike in Incluir and Alterar, and the
                    // same value is what Ler just found.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", exame.Codigo));

                    cmd.ExecuteNonQuery();

                    // log
                    LogDAL.Incluir(Comum.CodOperador, "ProdCQExame", exame.Codigo, "EXCL", exame.Codigo);

                    // The delete is kept only if the log call also succeeded; an exception before
                    // this line undoes it.
                    communicationTransactionScope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdCQExameDAL - Falha na exclusão de exame de qualidade. \n" + ex.Message);
                }

                return erro;
            }
        }

        /// <summary>
        /// Consistir exame de qualidade
        /// </summary>
        /// <param name="exame">ProdCQExame</param>
        /// <returns>string</returns>
        public static string Consistir(ProdCQExame exame)
        {
            // Each check returns either an empty string or one message ending in a newline, so the
            // result lists every failing field; for example a bad code and a bad name give two
            // lines.
            string x = "";
            x += ConsistirCodigo(exame.Codigo);
            x += ConsistirNome(exame.Nome);
            x += ConsistirDescricao(exame.Descricao);
            x += ConsistirMetodologia(exame.Metodologia);
            x += ConsistirEspecificacao(exame.Especificacao);
            return x;
        }

        // ------------------------------------------------

        /// <summary>
        /// Consistir código do exame
        /// </summary>
        /// <param name="codigo">string</param>
        /// <returns>string</returns>
        public static string ConsistirCodigo(string codigo)
        {
            string erro = "";
            // Only the cleaned copy is validated and echoed in the message; the caller's value is
            // left as it was, and Incluir stores its own trimmed original.
            codigo = Servico.Util.LimparCaracteres(codigo);
            // Rejects an empty or single-space code, anything longer than 12 characters, and any
            // code that sorts after "z" under the current culture's string comparison; for example
            // "abc" passes while "zz" compares greater than "z" and fails.
            if (codigo.Equals("") ||
                codigo.Equals(" ") ||
                codigo.Length > 12 ||
                codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                erro = "Erro Código" + codigo + System.Environment.NewLine;
            }
            return erro;
        }

        /// <summary>
        /// Consistir nome do exame
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirNome(string x)
        {
            string erro = "";
            // ConsistirAlfa is called with 60; any non-empty reply counts as invalid and the raw
            // value is echoed in the message.
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals(""))
                erro = "Nome inválido.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir descrição
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirDescricao(string x)
        {
            string erro = "";
            // Same rule as the name check, but ConsistirAlfa receives 900.
            if (!Servico.Util.ConsistirAlfa(x, 900).Equals(""))
                erro = "Descrição inválida.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir Metodologia
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirMetodologia(string x)
        {
            string erro = "";
            // Metodologia goes through ConsistirAlfaBranco rather than ConsistirAlfa, with 90, so
            // it follows that helper's rules instead of the name and description ones.
            if (!Servico.Util.ConsistirAlfaBranco(x, 90).Equals(""))
                erro = "Metodologia inválida.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir Especificacao
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirEspecificacao(string x)
        {
            string erro = "";
            // Same helper as Metodologia, with 900; an empty reply means the value is accepted.
            if (!Servico.Util.ConsistirAlfaBranco(x, 900).Equals(""))
                erro = "Especificação inválida.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Montar combo
        /// </summary>
        /// <returns>DataSet</returns>
        public static System.Data.DataSet GetCombo()
        {
            // PesquisaDAL.Pesquisar fills this DataSet with the Nome and Codigo columns of every
            // exam, sorted by name.
            System.Data.DataSet d = new System.Data.DataSet();
            Cadastro.PesquisaDAL.Pesquisar(" select " +
                              "  CQExames.Nome as Nome, " +
                              "  CQExames.Codigo as Codigo " +
                              " from CQExames " +
                              " order by CQExames.Nome "
                              , d);
            return d;
        }

        /// <summary>
        /// Popular coleção
        /// </summary>
        /// <returns>IList dos ProdCQExame</returns>
        public static System.Collections.Generic.IList<ProdCQExame> GetTable()
        {
            // The list is created up front, so an empty table yields an empty list rather than
            // null.
            System.Collections.Generic.IList<ProdCQExame> itens = new System.Collections.Generic.List<ProdCQExame>();
            SqlDataReader reader = null;
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.Connection = conn;

                try
                {
                    string sql = "";
                    sql += " select ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Descricao, ";
                    sql += " Metodologia, ";
                    sql += " Especificacao ";
                    sql += " from CQExames ";
                    // Rows come back ordered by Codigo, so the list order follows the code, not
                    // the name.
                    sql += " order by Codigo ";
                    cmd.CommandText = sql;

                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ProdCQExame x = new ProdCQExame();
                        // Every column is trimmed here, unlike in the single-row Ler, so objects
                        // from the two methods can differ in surrounding spaces.
                        x.Codigo = reader["Codigo"].ToString().Trim();
                        x.Nome = reader["Nome"].ToString().Trim();
                        x.Descricao = reader["Descricao"].ToString().Trim();
                        x.Metodologia = reader["Metodologia"].ToString().Trim();
                        x.Especificacao = reader["Especificacao"].ToString().Trim();
                        itens.Add(x);
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdCQExameDAL - Falha na coleta de posições. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (conn != null) conn.Close();
                }

                return itens;
            }
        }

        #endregion
    }
}
