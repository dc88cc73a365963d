/*
 * Reads, validates, inserts, updates and deletes purchase-request rows in the ColetasSolicitacoes
 * table, moving data between that table and a Modelo.Comercial.CompraSolicitacao object. Reads and
 * existence checks each open their own connection. Incluir, Alterar and Excluir first run field
 * validation and an existence check on separate connections, then write and log inside a 60-second
 * ReadCommitted TransactionScope. Every validation method returns an empty string for valid input
 * or a message ending in a newline, so per-field results can be concatenated. Database failures
 * are rethrown as a plain Exception whose text starts with the class name and keeps only the inner
 * message.
 */
using Modelo.Cadastro;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Persistencia.Comercial
{
    /// <summary>
    /// All members are static and hold no state of their own; each call takes the connection string
    /// from Parametro.Conexao, and the writes take the current operator from Comum.CodOperador.
    /// </summary>
    public class CompraSolicitacaoDAL
    {
        /// <summary>
        /// Fills the passed object in place from the row whose Codigo matches solicitacao.Codigo
        /// and returns an empty string, or returns a not-found message and leaves the object
        /// unchanged. A row counts as found only if it also joins to Alternativos by SeqProduto, so
        /// a request whose product has no Alternativos row is reported as missing. If several
        /// Alternativos rows match, the loop overwrites the fields once per row and the last row
        /// read wins.
        /// </summary>
        public static string Ler(Modelo.Comercial.CompraSolicitacao solicitacao)
        {
            string msgOut = "";
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                // Declared outside the try so the finally block can close it; it stays null if
                // ExecuteReader throws, and the null check then skips the close.
                SqlDataReader rd = null;
                try
                {
                    string sql = "";
                    sql += " select ";
                    sql += " ColetasSolicitacoes.Codigo, ";
                    sql += " ColetasSolicitacoes.CCusto, ";
                    sql += " ColetasSolicitacoes.SeqProduto, ";
                    sql += " Alternativos.Codigo as CodProduto, ";
                    sql += " ColetasSolicitacoes.ProdutoNome, ";
                    sql += " case";
                    // A null date comes back as the server's current date and time, so
                    // DateTime.Parse below never receives the empty text that DBNull would
                    // produce.
                    sql += "   when ColetasSolicitacoes.DattaSolicitacao is null then getDate() ";
                    sql += "   else ColetasSolicitacoes.DattaSolicitacao ";
                    sql += " end as DataSolicitacao, ";
                    sql += " case";
                    sql += "   when ColetasSolicitacoes.DattaNecessidade is null then getDate() ";
                    sql += "   else ColetasSolicitacoes.DattaNecessidade ";
                    sql += " end as DataNecessidade, ";
                    // Nullable columns get defaults here (quantity 0, Liberacao 'N', Destinacao
                    // 'E', Unidade 'UN.', and empty or single-space text), so each ToString below
                    // yields usable text. OperacaoLiberacao is read under the alias
                    // OperadorLiberacao.
                    sql += " coalesce(ColetasSolicitacoes.Quantidade, 0) as Quantidade, ";
                    sql += " coalesce(ColetasSolicitacoes.Coleta, '') as Coleta, ";
                    sql += " coalesce(ColetasSolicitacoes.OperadorSolicitante, ' ') as OperadorSolicitante, ";
                    sql += " coalesce(ColetasSolicitacoes.Liberacao, 'N') as Liberacao, ";
                    sql += " coalesce(ColetasSolicitacoes.OperacaoLiberacao, ' ') as OperadorLiberacao, ";
                    sql += " coalesce(ColetasSolicitacoes.SeqPedidoItem, '') as SeqPedidoItem, ";
                    sql += " coalesce(ColetasSolicitacoes.SeqMVItem, '') as SeqMVItem, ";
                    sql += " coalesce(ColetasSolicitacoes.Observacao, ' ') as Observacao, ";
                    sql += " coalesce(ColetasSolicitacoes.Destinacao, 'E') as Destinacao, ";
                    sql += " coalesce(ColetasSolicitacoes.Unidade, 'UN.') as Unidade ";
                    // Comma join: the where clause supplies the SeqProduto condition, which makes
                    // it an inner join.
                    sql += "   from ColetasSolicitacoes, Alternativos ";
                    sql += "  where ColetasSolicitacoes.Codigo = @Codigo ";
                    sql += "    and Alternativos.SeqProduto    = ColetasSolicitacoes.SeqProduto ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", solicitacao.Codigo));
                    rd = cmd.ExecuteReader();
                    Boolean encontrou = false;
                    while (rd.Read())
                    {
                        encontrou = true;
                        // Codigo is replaced by the trimmed database value, so a successful read
                        // leaves the caller's code without trailing spaces.
                        solicitacao.Codigo = rd["Codigo"].ToString().Trim();
                        solicitacao.CodCCusto = rd["CCusto"].ToString().Trim();
                        solicitacao.SeqProduto = rd["SeqProduto"].ToString().Trim();
                        solicitacao.CodProduto = rd["CodProduto"].ToString().Trim();
                        solicitacao.NomeProduto = rd["ProdutoNome"].ToString().Trim();
                        // Each date is turned into text and parsed back, and both steps use the
                        // current culture, so the round trip depends on formatting and parsing
                        // under the same culture.
                        solicitacao.DataSolicitacao = DateTime.Parse(rd["DataSolicitacao"].ToString());
                        solicitacao.DataNecessidade = DateTime.Parse(rd["DataNecessidade"].ToString());
                        // Quantity also travels as text and is parsed with the current culture.
                        solicitacao.Quantidade = decimal.Parse(rd["Quantidade"].ToString());
                        // Unlike the fields above, these text fields are not trimmed, so the
                        // single-space defaults from the query reach the object as " ".
                        solicitacao.CodColeta = rd["Coleta"].ToString();
                        solicitacao.CodOperadorSolicitante = rd["OperadorSolicitante"].ToString();
                        solicitacao.Liberacao = rd["Liberacao"].ToString().Trim();
                        solicitacao.CodOperadorLiberacao = rd["OperadorLiberacao"].ToString();
                        solicitacao.SeqPedidoItem = rd["SeqPedidoItem"].ToString();
                        solicitacao.SeqMVItem = rd["SeqMVItem"].ToString();
                        solicitacao.Observacao = rd["Observacao"].ToString();
                        solicitacao.Destinacao = rd["Destinacao"].ToString();
                        solicitacao.Unidade = rd["Unidade"].ToString();
                    }
                    if (!encontrou)
                    {
                        // The message uses the code exactly as the caller passed it, because
                        // Codigo is only overwritten when a row is read.
                        msgOut = "Não existe a solicitação " + solicitacao.Codigo;
                    }
                }
                catch (Exception exc)
                {
                    // Only exc.Message is carried into the new exception; the original exception
                    // type and stack trace are not kept.
                    throw new Exception("CompraSolicitacaoDAL - Falha na leitura de solicitação. \n" + exc.Message);
                }
                finally
                {
                    // The reader is closed before the connection, the order ADO.NET needs for a
                    // reader still open on that connection.
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return msgOut;
            }
        }
        /// <summary>
        /// Existence check by code: returns an empty string when at least one row has this Codigo,
        /// and "Não existe a solicitação. " when none do. Incluir treats an empty result as
        /// "already exists", while Alterar and Excluir treat a non-empty result as "missing".
        /// </summary>
        public static string Consistir(string codigo)
        {
            string msgOut = "";
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from ColetasSolicitacoes where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as a boxed int, which the cast unboxes directly.
                    int numLinhas = (int)cmd.ExecuteScalar();
                    if (numLinhas == 0)
                    {
                        msgOut = "Não existe a solicitação. ";
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception("CompraSolicitacaoDAL - Falha na consistência de solicitação. \n" + exc.Message);
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return msgOut;
            }
        }
        /// <summary>
        /// Inserts a new request and returns an empty string. Every failure is thrown rather than
        /// returned: validation errors, a duplicate code and database errors alike. The steps run
        /// in a fixed order: assign a missing code, resolve SeqProduto from CodProduto, validate
        /// all fields, confirm the code is free, then insert and log in one transaction.
        /// </summary>
        public static string Incluir(Modelo.Comercial.CompraSolicitacao solicitacao)
        {
            // An empty Codigo means "assign one". GetProximo computes it before validation, so
            // ConsistirCodigo checks the generated value.
            if (solicitacao.Codigo.Equals("")) solicitacao.Codigo = GetProximo();
            // When SeqProduto is empty, it is looked up from CodProduto through ProdutoDAL.Ler. If
            // that read reports a problem, SeqProduto stays empty and ConsistirSeqProduto judges
            // it in the validation step.
            if (solicitacao.SeqProduto.Equals(""))
            {
                Modelo.Cadastro.Produto prod = new Modelo.Cadastro.Produto();
                prod.Codigo = solicitacao.CodProduto;
                string msg = Persistencia.Cadastro.ProdutoDAL.Ler(prod);
                if (msg.Equals(""))
                {
                    solicitacao.SeqProduto = prod.Seq;
                }
            }
            // Field validation runs before the existence check, so field errors are reported first
            // even when the code is also taken.
            string msgOut = Consistir(solicitacao);
            if (!msgOut.Equals("")) throw new Exception("CompraSolicitacaoDAL - Erros detectados.\n" + msgOut);
            // An empty result means a row with this code already exists. This check runs on its
            // own connection before the transaction starts, so it is not part of the insert's
            // transaction.
            if (Consistir(solicitacao.Codigo).Equals(""))
            {
                throw new Exception("CompraSolicitacaoDAL - Já existe a solicitação.");
            }
            // If Complete is never reached or the 60-second timeout expires, disposing the scope
            // rolls back the work enlisted in it.
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        // The connection is opened inside the scope, so it enlists in the ambient
                        // transaction.
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into ColetasSolicitacoes ( ";
                            sql += " Empresa, ";
                            sql += " Codigo, ";
                            sql += " CCusto, ";
                            sql += " SeqProduto, ";
                            sql += " ProdutoNome, ";
                            sql += " DattaSolicitacao, ";
                            sql += " DattaNecessidade, ";
                            sql += " Quantidade, ";
                            sql += " Coleta, ";
                            sql += " OperadorSolicitante, ";
                            sql += " Liberacao,  ";
                            sql += " OperacaoLiberacao, ";
                            sql += " SeqPedidoItem,  ";
                            sql += " SeqMVItem, ";
                            sql += " Observacao, ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " Destinacao, ";
                            sql += " Unidade ";
                            sql += " ) Values ( ";
                            // Empresa is always written as the literal '001'.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @CCusto, ";
                            sql += " @SeqProduto, ";
                            sql += " @ProdutoNome, ";
                            sql += " @DattaSolicitacao, ";
                            sql += " @DattaNecessidade, ";
                            sql += " @Quantidade, ";
                            sql += " @Coleta, ";
                            sql += " @OperadorSolicitante, ";
                            sql += " @Liberacao,  ";
                            sql += " @OperacaoLiberacao, ";
                            sql += " @SeqPedidoItem,  ";
                            sql += " @SeqMVItem, ";
                            sql += " @Observacao, ";
                            // Edicao is a timestamp from the local clock in yyyyMMddHHmmssff form.
                            // For example, a time of 14:05:09.37 supplies "14050937" as the last
                            // eight characters.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @Destinacao, ";
                            sql += " @Unidade ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", solicitacao.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@CCusto", solicitacao.CodCCusto));
                            cmd.Parameters.Add(new SqlParameter("@SeqProduto", solicitacao.SeqProduto));
                            cmd.Parameters.Add(new SqlParameter("@ProdutoNome", solicitacao.NomeProduto));
                            cmd.Parameters.Add(new SqlParameter("@DattaSolicitacao", solicitacao.DataSolicitacao));
                            cmd.Parameters.Add(new SqlParameter("@DattaNecessidade", solicitacao.DataNecessidade));
                            cmd.Parameters.Add(new SqlParameter("@Quantidade", solicitacao.Quantidade));
                            cmd.Parameters.Add(new SqlParameter("@OperadorSolicitante", solicitacao.CodOperadorSolicitante));
                            cmd.Parameters.Add(new SqlParameter("@Liberacao", solicitacao.Liberacao));
                            cmd.Parameters.Add(new SqlParameter("@OperacaoLiberacao", solicitacao.CodOperadorLiberacao));
                            cmd.Parameters.Add(new SqlParameter("@Observacao", solicitacao.Observacao));
                            // The cast to object lets ?? substitute DBNull.Value when
                            // Comum.CodOperador is null. A parameter whose Value is null counts as
                            // not supplied, and the statement would fail.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.Parameters.Add(new SqlParameter("@Destinacao", solicitacao.Destinacao));
                            cmd.Parameters.Add(new SqlParameter("@Unidade", solicitacao.Unidade));
                            // Blank optional references (empty or only spaces) are stored as NULL
                            // rather than as text. Because of the Trim calls, CodColeta,
                            // SeqPedidoItem and SeqMVItem must not be null on the model.
                            if (solicitacao.CodColeta.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@Coleta", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@Coleta", solicitacao.CodColeta));
                            }
                            if (solicitacao.SeqPedidoItem.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqPedidoItem", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqPedidoItem", solicitacao.SeqPedidoItem));
                            }
                            if (solicitacao.SeqMVItem.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqMVItem", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqMVItem", solicitacao.SeqMVItem));
                            }
                            cmd.ExecuteNonQuery();
                            // The log entry is written after the insert and before Complete. An
                            // exception from LogDAL.Incluir therefore skips Complete, and
                            // disposing the scope rolls back the insert.
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CompraSolicitacao", solicitacao.Codigo, "INCL", solicitacao.Codigo);
                            // Complete only marks the scope for commit; the commit itself happens
                            // when the using block disposes the scope.
                            scope.Complete();
                        }
                        catch (Exception exc)
                        {
                            // The throw leaves the using blocks, disposing the command, the
                            // connection and then the uncompleted scope, which rolls the insert
                            // back.
                            throw new Exception("CompraSolicitacaoDAL - Falha na inclusão de solicitação. \n" + exc.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates every column of the row with solicitacao.Codigo and returns msgOut, which is
        /// always empty at that point because a non-empty validation result throws. Unlike Incluir,
        /// it neither assigns a code nor resolves SeqProduto, so the caller must supply both.
        /// </summary>
        public static string Alterar(Modelo.Comercial.CompraSolicitacao solicitacao)
        {
            string msgOut = Consistir(solicitacao);
            if (!msgOut.Equals("")) throw new Exception("CompraSolicitacaoDAL - Erros detectados.\n" + msgOut);
            // A non-empty result means no row has this code.
            if (!Consistir(solicitacao.Codigo).Equals(""))
            {
                throw new Exception("CompraSolicitacaoDAL - Não existe a solicitação.");
            }
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " update ColetasSolicitacoes  set ";
                            sql += " CCusto = @CCusto, ";
                            sql += " SeqProduto = @SeqProduto, ";
                            sql += " ProdutoNome = @ProdutoNome, ";
                            sql += " DattaSolicitacao = @DattaSolicitacao, ";
                            sql += " DattaNecessidade = @DattaNecessidade, ";
                            sql += " Quantidade = @Quantidade, ";
                            sql += " Coleta = @Coleta, ";
                            sql += " OperadorSolicitante = @OperadorSolicitante, ";
                            sql += " Liberacao = @Liberacao,  ";
                            sql += " OperacaoLiberacao = @OperacaoLiberacao, ";
                            sql += " SeqPedidoItem = @SeqPedidoItem,  ";
                            sql += " SeqMVItem = @SeqMVItem, ";
                            sql += " Observacao = @Observacao, ";
                            // Edicao is restamped with the current time on every update, in the
                            // same format as on insert.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " Destinacao = @Destinacao, ";
                            sql += " Unidade = @Unidade ";
                            // Empresa is neither in the filter nor in the set list, so the update
                            // touches every row with this Codigo regardless of Empresa.
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", solicitacao.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@CCusto", solicitacao.CodCCusto));
                            cmd.Parameters.Add(new SqlParameter("@SeqProduto", solicitacao.SeqProduto));
                            cmd.Parameters.Add(new SqlParameter("@ProdutoNome", solicitacao.NomeProduto));
                            cmd.Parameters.Add(new SqlParameter("@DattaSolicitacao", solicitacao.DataSolicitacao));
                            cmd.Parameters.Add(new SqlParameter("@DattaNecessidade", solicitacao.DataNecessidade));
                            cmd.Parameters.Add(new SqlParameter("@Quantidade", solicitacao.Quantidade));
                            cmd.Parameters.Add(new SqlParameter("@OperadorSolicitante", solicitacao.CodOperadorSolicitante));
                            cmd.Parameters.Add(new SqlParameter("@Liberacao", solicitacao.Liberacao));
                            cmd.Parameters.Add(new SqlParameter("@OperacaoLiberacao", solicitacao.CodOperadorLiberacao));
                            cmd.Parameters.Add(new SqlParameter("@Observacao", solicitacao.Observacao));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            cmd.Parameters.Add(new SqlParameter("@Destinacao", solicitacao.Destinacao));
                            cmd.Parameters.Add(new SqlParameter("@Unidade", solicitacao.Unidade));
                            if (solicitacao.CodColeta.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@Coleta", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@Coleta", solicitacao.CodColeta));
                            }
                            if (solicitacao.SeqPedidoItem.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqPedidoItem", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqPedidoItem", solicitacao.SeqPedidoItem));
                            }
                            if (solicitacao.SeqMVItem.Trim().Equals(""))
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqMVItem", DBNull.Value));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SqlParameter("@SeqMVItem", solicitacao.SeqMVItem));
                            }
                            cmd.ExecuteNonQuery();
                            // Logged as "ALTE" before Complete, so a logging failure rolls back
                            // the update in the same way it rolls back an insert.
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CompraSolicitacao", solicitacao.Codigo, "ALTE", solicitacao.Codigo);
                            scope.Complete();
                        }
                        catch (Exception exc)
                        {
                            throw new Exception("CompraSolicitacaoDAL - Falha na alteração de solicitação. \n" + exc.Message);
                        }
                        return msgOut;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by Codigo after confirming a row exists, logs "EXCL" in the same transaction,
        /// and returns an empty string. Only Codigo is read from the passed object; no field
        /// validation runs.
        /// </summary>
        public static string Excluir(Modelo.Comercial.CompraSolicitacao solicitacao)
        {
            string msgOut = "";
            if (!Consistir(solicitacao.Codigo).Equals(""))
            {
                throw new Exception("CompraSolicitacaoDAL - Não existe a solicitação.");
            }
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Every row with this Codigo is deleted, and the number of affected
                            // rows is not checked.
                            cmd.CommandText = " delete from ColetasSolicitacoes where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", solicitacao.Codigo));
                            cmd.ExecuteNonQuery();
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CompraSolicitacao", solicitacao.Codigo, "EXCL", solicitacao.Codigo);
                            scope.Complete();
                        }
                        catch (Exception exc)
                        {
                            throw new Exception("CompraSolicitacaoDAL - Falha na exclusão de solicitação. \n" + exc.Message);
                        }
                        return msgOut;
                    }
                }
            }
        }
        /// <summary>
        /// Runs every field check and concatenates the messages, so one call reports all invalid
        /// fields at once, one per line. Several checks query other tables through their DAL
        /// classes, each presumably on its own connection. An exception thrown by any check stops
        /// the sequence and is rethrown with this class's prefix.
        /// </summary>
        public static string Consistir(Modelo.Comercial.CompraSolicitacao solicitacao)
		{
            string msgOut = "";
            try
            {
                // The first result is assigned rather than appended, which starts the
                // accumulation.
                msgOut = ConsistirCodigo(solicitacao.Codigo);
                msgOut += ConsistirCCusto(solicitacao.CodCCusto);
                msgOut += ConsistirSeqProduto(solicitacao.SeqProduto);
                msgOut += ConsistirProdutoNome(solicitacao.NomeProduto);
                // Dates and quantity are converted to text with ToString under the current
                // culture, so the Util checks receive culture-formatted strings.
                msgOut += ConsistirDataSolicitacao(solicitacao.DataSolicitacao.ToString());
                msgOut += ConsistirDataNecessidade(solicitacao.DataNecessidade.ToString());
                msgOut += ConsistirQuantidade(solicitacao.Quantidade.ToString());
                msgOut += ConsistirColeta(solicitacao.CodColeta);
                // The same operator check serves both the requesting and the releasing operator.
                // The two messages differ only in the value shown.
                msgOut += ConsistirOperador(solicitacao.CodOperadorSolicitante);
                msgOut += ConsistirLiberacao(solicitacao.Liberacao);
                msgOut += ConsistirOperador(solicitacao.CodOperadorLiberacao);
                msgOut += ConsistirSeqPedidoItem(solicitacao.SeqPedidoItem);
                msgOut += ConsistirSeqMVItem(solicitacao.SeqMVItem);
                msgOut += ConsistirObservacao(solicitacao.Observacao);
                msgOut += ConsistirDestinacao(solicitacao.Destinacao);
                msgOut += ConsistirUnidade(solicitacao.Unidade);
            }
            catch (Exception exc)
            {
                throw new Exception("CompraSolicitacaoDAL - Falha na consistência de solicitação. \n" + exc.Message);
            }
            return msgOut;
        }

        /// <summary>
        /// Accepts 1 to 16 characters after trimming, each a digit or an uppercase letter A to Z.
        /// For example, "00012" and "A9" pass, while "ab1", "" and "0001-2" fail. A null code
        /// throws from Trim.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string msgOut = "";
            if (!Regex.IsMatch(codigo.Trim(), "(^[0-9A-Z]{1,16}$)"))
            {
                msgOut = "Erro Código " + codigo + Environment.NewLine;
            }
            return msgOut;
        }

        /// <summary>
        /// Any non-empty result from CCustoDAL.Consistir becomes a fixed message plus the value,
        /// and the underlying text is dropped. The other field checks below map their results the
        /// same way.
        /// </summary>
        public static string ConsistirCCusto(string x)
        {
            string msgOut = "";
            msgOut = Persistencia.Cadastro.CCustoDAL.Consistir(x);
            if (!msgOut.Equals("")) msgOut = "C de Custo inválido. " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Checks a product code, whereas Consistir(solicitacao) validates SeqProduto through
        /// ConsistirSeqProduto instead.
        /// </summary>
        public static string ConsistirProduto(string x)
        {
            string msgOut = "";
            msgOut = Persistencia.Cadastro.ProdutoDAL.Consistir(x);
            if (!msgOut.Equals("")) msgOut = "Código produto inválido. " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Validates the product's sequence key through ProdutoDAL.ConsistirSeq.
        /// </summary>
        public static string ConsistirSeqProduto(string x)
        {
            string msgOut = "";
            msgOut = Persistencia.Cadastro.ProdutoDAL.ConsistirSeq(x);
            if (!msgOut.Equals("")) msgOut = "Seq produto inválido. " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Only the empty or non-empty result of Servico.Util.ConsistirAlfa is used here; its own
        /// message text is replaced.
        /// </summary>
        public static string ConsistirProdutoNome(string x)
		{
            string msgOut = Servico.Util.ConsistirAlfa(x, 40);
            if (!msgOut.Equals("")) msgOut = "Nome do produto inválido. " + x + Environment.NewLine;

            return msgOut;
		}

        /// <summary>
        /// Both date checks call ConsistirData with the same arguments and differ only in their
        /// message.
        /// </summary>
        public static string ConsistirDataSolicitacao(string x)
        {
            string msgOut = Servico.Util.ConsistirData(x, 7200, 7200);
            if (!msgOut.Equals("")) msgOut = " Data da solicitação inválida " + x + Environment.NewLine;
            return msgOut;
        }
        public static string ConsistirDataNecessidade(string x)
        {
            string msgOut = Servico.Util.ConsistirData(x, 7200, 7200);
            if (!msgOut.Equals("")) msgOut = " Data da necessidade inválida " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Quantity arrives as the decimal's text form, so a value of 12.5 becomes "12.5" or "12,5"
        /// depending on the current culture before ConsistirNum judges it.
        /// </summary>
        public static string ConsistirQuantidade(string x)
        {
            string msgOut = Servico.Util.ConsistirNum(x, 4, 0, 99999999);
            if (!msgOut.Equals("")) msgOut = "Quantidade inválida. " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Only the exact empty string skips the lookup. A value made of spaces is still sent to
        /// CCustoDAL.Consistir, whereas Incluir and Alterar store such a value as NULL.
        /// </summary>
        public static string ConsistirColeta(string x)
        {
            string msgOut = "";
            if (!x.Equals(""))
            {
                msgOut = Persistencia.Cadastro.CCustoDAL.Consistir(x);
                if (!msgOut.Equals("")) msgOut = "Compra inválida. " + x + Environment.NewLine;
            }
            return msgOut;
        }

        /// <summary>
        /// Ler's query turns a missing operator into a single space, and that value is passed here
        /// unchanged.
        /// </summary>
        public static string ConsistirOperador(string x)
        {
            string msgOut = "";
            msgOut = Persistencia.Cadastro.OperadorDAL.Consistir(x);
            if (!msgOut.Equals("")) msgOut = "Operador inválido. " + x + Environment.NewLine;
            return msgOut;
        }

        public static string ConsistirLiberacao(string x)
        {
            // The allowed values come from the model's LiberacoesValidas list, checked through
            // ConsistirFaixa.
            string msgOut = Servico.Util.ConsistirFaixa(x, Modelo.Comercial.CompraSolicitacao.LiberacoesValidas);
            if (!msgOut.Equals("")) msgOut = " Liberação inválida " + x + Environment.NewLine;
            return msgOut;
        }

        public static string ConsistirSeqPedidoItem(string x)
        {
            // Optional like ConsistirColeta: only a non-empty value is looked up, here through
            // PedidoDAL.ConsistirItem.
            string msgOut = "";
            if (!x.Equals(""))
            {
                msgOut = Persistencia.Cadastro.PedidoDAL.ConsistirItem(x);
                if (!msgOut.Equals("")) msgOut = "Seq de item de pedido inválido. " + x + Environment.NewLine;
            }
            return msgOut;
        }

        public static string ConsistirSeqMVItem(string x)
        {
            // Optional in the same way; a non-empty value is checked through MVDAL.ConsistirItem.
            string msgOut = "";
            if (!x.Equals(""))
            {
                msgOut = Persistencia.Cadastro.MVDAL.ConsistirItem(x);
                if (!msgOut.Equals("")) msgOut = "Seq de item de nota inválido. " + x + Environment.NewLine;
            }
            return msgOut;
        }

        public static string ConsistirObservacao(string x)
		{
            // Uses ConsistirAlfaBranco rather than ConsistirAlfa. Ler's default for a missing
            // observation is a single space.
            string msgOut = Servico.Util.ConsistirAlfaBranco(x, 250);
            if (!msgOut.Equals("")) msgOut = "Observação inválida. " + x + Environment.NewLine;
            return msgOut;
        }

        public static string ConsistirDestinacao(string x)
        {
            // The allowed values come from the model's DestinacoesValidas list.
            string msgOut = Servico.Util.ConsistirFaixa(x, Modelo.Comercial.CompraSolicitacao.DestinacoesValidas);
            if (!msgOut.Equals("")) msgOut = "Destinação inválida " + x + Environment.NewLine;

            return msgOut;
        }

        public static string ConsistirUnidade(string x)
        {
            // Ler's default for a missing unit, "UN.", is the text this check receives when such a
            // row is saved back.
            string msgOut = Servico.Util.ConsistirAlfa(x, 3);
            if (!msgOut.Equals("")) msgOut = "Unidade inválida. " + x + Environment.NewLine;
            return msgOut;
        }

        /// <summary>
        /// Computes the next request code from the largest existing code that sorts below 'O' and
        /// returns it without reserving it. It reads outside any transaction, and Incluir's
        /// existence check is what rejects a code already in the table.
        /// </summary>
        public static string GetProximo()
		{
            string sql = "";
            string codigo = "";
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                SqlDataReader rd = null;
                try
                {
                    sql += " select coalesce(max(ColetasSolicitacoes.Codigo), '') as Codigo ";
                    sql += "   from ColetasSolicitacoes ";
                    // This is a string comparison under the column's collation, so codes beginning
                    // with 'O' or anything sorting after it are ignored when the maximum is
                    // picked.
                    sql += "  where ColetasSolicitacoes.Codigo < 'O' ";
                    cmd.CommandText = sql;
                    rd = cmd.ExecuteReader();
                    // An aggregate without group by returns exactly one row, so the loop reads the
                    // single maximum.
                    while (rd.Read())
                    {
                        codigo = rd["Codigo"].ToString();
                    }
                    rd.Close();
                    // With no qualifying rows, coalesce yields an empty string, and "00001" is
                    // used as the base passed to Aproximar.
                    if (codigo.Equals(""))
                    {
                        codigo = "00001";
                    }
                    // The candidate is whatever Servico.Util.Aproximar returns for the current
                    // maximum.
                    string prox = Servico.Util.Aproximar(codigo);
                    // If the candidate sorts before the current maximum under culture-sensitive
                    // string comparison, the maximum gets one trailing "0" and Aproximar runs once
                    // more. That second result is used without a further check. For example, a
                    // maximum of "ABC" is retried as "ABC0".
                    if (codigo.CompareTo(prox) > 0)
                    {
                        codigo = codigo.Trim() + "0";
                        prox = Servico.Util.Aproximar(codigo);
                    }
                    codigo = prox;
                }
                catch (Exception exc)
                {
                    // The reader and connection are released by the using block even when this
                    // throws; only the inner message is kept.
                    throw new Exception("CompraSolicitacaoDAL - Falha na busca de próximo código de solicitação\n" + exc.Message);
                }
            }
            return codigo;
        }
    }
}
