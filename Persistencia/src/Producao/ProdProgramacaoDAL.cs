/*
 * Stores production plans as a header row in PcpPlanos plus item rows in PcpPlanosItens linked by
 * the plan's decimal Seq. Ler loads the header and then, on the same connection after closing the
 * first reader, its items, completing each item's product through ProdutoDAL.Ler and its ASair
 * value through PedidoDAL.GetASair. Editar validates the whole plan, updates or inserts the header
 * depending on whether Seq exists, then replaces every item row by deleting and reinserting them,
 * all inside one TransactionScope that ends with a log entry. Excluir removes items before the
 * header under the same kind of scope. As in the other persistence classes, "Não Existe" marks a
 * missing record and an empty string means found or succeeded.
 */
namespace Persistencia.Producao
{
    using Cadastro;
    using Modelo.Cadastro;
    using Modelo.Producao;
    using System.Data.SqlClient;
    using System.Transactions;

    /// <summary>
    /// Operações de persistência de programação de produção
    /// </summary>
    public class ProdProgramacaoDAL
    {
        #region Métodos

        /// <summary>
        /// Ler programacao de produção pelo sequencial
        /// </summary>
        /// <param name="programacao">ProdProgramacao</param>
        /// <returns>string</returns>
        public static string Ler(ProdProgramacao programacao)
        {
            // Empty when the plan header was found; "Não Existe" when no row matched.
            string x = "";
            SqlDataReader reader = null;
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Seq, ";
                    sql += " Descricao, ";
                    sql += " Datta ";
                    sql += "   from PcpPlanos ";
                    sql += "  where Seq = @Seq ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", programacao.Seq));
                    reader = cmd.ExecuteReader();
                    // Seq is zeroed before reading and doubles as the found flag, so after the
                    // loop a zero means no header row was returned.
                    programacao.Seq = 0;
                    while (reader.Read())
                    {
                        // Each value passes through ToString and then Parse, so the Datta text
                        // must parse under the current culture's date format.
                        programacao.Seq = decimal.Parse(reader["Seq"].ToString());
                        programacao.Descricao = reader["Descricao"].ToString();
                        programacao.Data = System.DateTime.Parse(reader["Datta"].ToString());
                    }
                    if (programacao.Seq == 0)
                    {
                        x = "Não Existe";
                    }
                    else
                    {
                        try
                        {
                            // The header reader is closed before the same command runs a second
                            // query on this connection, since a connection allows one open reader
                            // at a time unless multiple active result sets are enabled.
                            if (reader != null) reader.Close();

                            sql = "";
                            sql += " select ";
                            sql += " PcpPlanosItens.Seq, ";
                            sql += " PcpPlanosItens.Alternativo, ";
                            sql += " PcpPlanosItens.SeqProduto, ";
                            sql += " PcpPlanosItens.Quantidade, ";
                            sql += " PcpPlanosItens.Ordem, ";
                            sql += " PcpPlanosItens.Datta ";
                            sql += "   from PcpPlanosItens ";
                            sql += "  where SeqPlano = @SeqPlano ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            // Items are appended to whatever programacao.Itens already holds; the
                            // list is not cleared here, so loading twice into the same object
                            // repeats the items.
                            cmd.Parameters.Add(new SqlParameter("@SeqPlano", programacao.Seq));
                            reader = cmd.ExecuteReader();
                            while (reader.Read())
                            {
                                ProdProgramacaoItem y = new ProdProgramacaoItem();
                                // Alternativo becomes the product code and SeqProduto the product
                                // Seq; both are set on the product object before it is handed to
                                // ProdutoDAL.Ler.
                                y.Produto.Codigo = reader["Alternativo"].ToString();
                                y.Produto.Seq = reader["SeqProduto"].ToString();
                                y.Quantidade = decimal.Parse(reader["Quantidade"].ToString());
                                y.Ordem = reader["Ordem"].ToString();
                                y.Data = System.DateTime.Parse(reader["Datta"].ToString());
                                Cadastro.ProdutoDAL.Ler(y.Produto);
                                // ASair is taken from PedidoDAL.GetASair using the product code as
                                // it stands after ProdutoDAL.Ler has run.
                                y.ASair = PedidoDAL.GetASair(y.Produto.Codigo);
                                programacao.Itens.Add(y);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // An item failure is wrapped here and then again by the outer catch,
                            // so its final message carries both prefixes.
                            throw new System.Exception("ProdProgramacaoDAL - Falha na leitura de item de programação de produção. \n" + ex.Message);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdProgramacaoDAL - Falha na leitura de programação de produção. \n" + ex.Message);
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
        /// Verificar se a programação existe
        /// </summary>
        /// <param name="x">decimal</param>
        /// <returns>string</returns>
        public static string Ler(decimal x)
        {
            // Empty when at least one PcpPlanos row has this Seq, "Não Existe" when none does;
            // Editar and Excluir branch on this.
            string y = "";
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from PcpPlanos where Seq = @Seq ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", x));

                    // count(*) arrives as an int, so the cast holds; the count is only compared
                    // with zero.
                    var count = (int)cmd.ExecuteScalar();
                    if (count == 0)
                    {
                        y = "Não Existe";
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdProgramacaoDAL - Falha na leitura rápida de programacao de produção. \n" + ex.Message);
                }
                finally
                {
                    if (conn != null) conn.Close();
                }
                return y;
            }
        }

        /// <summary>
        /// Editar programacao
        /// </summary>
        /// <param name="programacao">ProdProgramacao</param>
        /// <returns>string</returns>
        public static string Editar(ProdProgramacao programacao)
        {
            // consistir
            string erro = Consistir(programacao);
            // op starts as INCL and is set again in each branch; it ends up as the action code
            // passed to the log.
            string op = "INCL";
            if (!erro.Equals(""))
            {
                throw new System.Exception("ProdProgramacaoDAL - Erros detectados.\n" + erro);
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = System.TimeSpan.FromSeconds(60);
            using (var communicationTransactionScope = new
            TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = conn.CreateCommand())
            {
                // Keeps only the date part by round-tripping through the short date text; for
                // example a value at 14:35 becomes midnight of the same day, and that value is
                // also what the caller's object keeps.
                programacao.Data = System.DateTime.Parse(programacao.Data.ToShortDateString());
                // This Ler opens and closes its own connection inside the scope before conn is opened,
                // so the two connections are never open at the same time.
                bool existe = Ler(programacao.Seq).Equals("");
                conn.Open();
                // An existing Seq takes the update branch; a Seq that matches no row, as for a
                // plan not yet stored, takes the insert branch and receives its Seq from the
                // identity column.
                if (existe)
                {
                    try
                    {   // editar
                        op = "ALTE";
                        string sql = "";
                        sql += " update PcpPlanos set ";
                        sql += " Descricao = @Descricao, ";
                        sql += " Datta = @Datta ";
                        sql += " where Seq = @Seq ";
                        cmd.Connection = conn;
                        cmd.CommandText = sql;
                        // The header's Seq is never changed by the update; only Descricao and the
                        // date-only Datta are rewritten.
                        cmd.Parameters.Add(new SqlParameter("@Seq", programacao.Seq));
                        cmd.Parameters.Add(new SqlParameter("@Descricao", programacao.Descricao.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Datta", programacao.Data));
                        cmd.ExecuteNonQuery();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("ProdProgramacaoDAL - Falha na atualização de programação de produção. \n" + ex.Message);
                    }
                }
                else
                {
                    try
                    {   // incluir
                        // The header insert does not supply Seq, which is why the new value has to
                        // be read back below.
                        op = "INCL";
                        string sql = "";
                        sql = "";
                        sql += " insert into PcpPlanos ( ";
                        sql += " Descricao, ";
                        sql += " Datta, ";
                        sql += " Edicao, ";
                        sql += " Operador ";
                        sql += "  ) values ( ";
                        sql += " @Descricao, ";
                        sql += " @Datta, ";
                        // Edicao receives the same 16-digit clock stamp literal used elsewhere,
                        // taken when this statement is built.
                        sql += " '" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql += " @Operador ";
                        sql += " ) ";
                        sql += " select SCOPE_IDENTITY() ";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Descricao", programacao.Descricao.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Datta", programacao.Data));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));
                        // SCOPE_IDENTITY in the same batch ties the returned Seq to this insert.
                        programacao.Seq = decimal.Parse(cmd.ExecuteScalar().ToString());
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("ProdProgramcaoDAL - Falha na inclusão de programacao de produção. \n" + ex.Message);
                    }
                }
                // Whichever branch ran, programacao.Seq now names the stored header, so the items
                // are replaced wholesale: all rows for this plan are deleted and each entry in
                // Itens is inserted again.
                try
                {   //itens
                    string sql = "";
                    sql += "delete from PcpPlanosItens where SeqPlano = @SeqPlano ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@SeqPlano", programacao.Seq));
                    cmd.ExecuteNonQuery();
                    // An empty Itens leaves the plan with no item rows, because the delete above
                    // has already run.
                    foreach (var y in programacao.Itens)
                    {
                        sql = "";
                        sql += " insert into PcpPlanosItens ( ";
                        sql += " SeqPlano, ";
                        sql += " Alternativo, ";
                        sql += " SeqProduto, ";
                        sql += " Quantidade, ";
                        sql += " Ordem, ";
                        sql += " Datta, ";
                        sql += " Empresa, ";
                        sql += " Edicao, ";
                        sql += " Operador ";
                        sql += "  ) values ( ";
                        sql += " @SeqPlano, ";
                        sql += " @Alternativo, ";
                        sql += " @SeqProduto, ";
                        sql += " @Quantidade, ";
                        sql += " @Ordem, ";
                        sql += " @Datta,";
                        // Empresa is written as the literal '001' for every item, and Edicao gets
                        // a fresh stamp for each item as the loop reaches it.
                        sql += " '001', ";
                        sql += " '" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql += " @Operador ";
                        sql += " ) ";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        // Parameters are cleared and rebound on every pass because the same
                        // command object is reused for each insert.
                        cmd.Parameters.Add(new SqlParameter("@SeqPlano", programacao.Seq));
                        cmd.Parameters.Add(new SqlParameter("@Alternativo", y.Produto.Codigo.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@SeqProduto", y.Produto.Seq.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Quantidade", y.Quantidade));
                        cmd.Parameters.Add(new SqlParameter("@Ordem", y.Ordem.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Datta", y.Data));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdProgramcaoDAL - Falha na inclusão de item de programacao de produção. \n" + ex.Message);
                }

                // log
                LogDAL.Incluir(Comum.CodOperador, "ProdProgramacoes", programacao.Seq.ToString(), op, programacao.Seq.ToString());

                // Complete comes after the log call and outside any try; an exception anywhere
                // above leaves the scope incomplete, so the header and item changes are rolled
                // back on disposal.
                communicationTransactionScope.Complete();

                // erro is always empty here, since a validation message would have thrown before
                // the transaction started.
                return erro;
            }
        }

        /// <summary>
        /// Excluir programacao de produção 
        /// </summary>
        /// <param name="programacao">ProdProgramacao</param>
        /// <returns>string</returns>
        public static string Excluir(ProdProgramacao programacao)
        {
            string erro = "";

            // verificar se a programacao existe
            if (!Ler(programacao.Seq).Equals(""))
            {
                // A non-empty answer from Ler means no plan has this Seq, so nothing is deleted.
                throw new System.Exception("ProdProgramacaoDAL - Não existe a programação.");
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
                    // Item rows go first, so no PcpPlanosItens row is left pointing at the plan
                    // removed by the next statement.
                    sql += "delete from PcpPlanosItens where SeqPlano = @SeqPlano ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@SeqPlano", programacao.Seq));
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = " delete from PcpPlanos where Seq = @Seq ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", programacao.Seq));
                    cmd.ExecuteNonQuery();

                    // log
                    LogDAL.Incluir(Comum.CodOperador, "ProdProgramacao", programacao.Seq.ToString(), "EXCL", programacao.Seq.ToString());

                    // Both deletes are kept only if the log call also succeeded; otherwise
                    // disposal rolls them back together.
                    communicationTransactionScope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("ProdProgramacaoDAL - Falha na exclusão de programação de produção. \n" + ex.Message);
                }
                return erro;
            }
        }

        /// <summary>
        /// Consistir programacao de produção
        /// </summary>
        /// <param name="local">ProdProgramacao</param>
        /// <returns>string</returns>
        public static string Consistir(ProdProgramacao local)
        {
            // Messages from every check accumulate in x, one line per failing value, and an empty
            // result lets Editar proceed.
            string x = "";

            try
            {
                x += ConsistirCodigo(local.Seq.ToString());
                x += ConsistirDescricao(local.Descricao);
                // The plan date is validated through DateTime.ToString, so the text checked
                // depends on the current culture's format.
                x += ConsistirDataPrevista(local.Data.ToString());
                // Every item is validated, and the plan date check is reused for each item's date,
                // so one bad item can add up to five lines.
                foreach (var y in local.Itens)
                {
                    x += ConsistirAlternativo(y.Produto.Codigo);
                    x += ConsistirSeqProduto(y.Produto.Seq);
                    x += ConsistirQuantidade(y.Quantidade.ToString());
                    x += ConsistirOrdem(y.Ordem);
                    x += ConsistirDataPrevista(y.Data.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Any exception thrown while checking, for instance from an item whose Produto is
                // null, is rethrown under this prefix instead of producing a message line.
                throw new System.Exception("ProdProgramacaoDAL - Falha na consistência de programação de produção. \n" + ex.Message);
            }

            return x;
        }

        /// <summary>
        /// Consistir código
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirCodigo(string x)
        {
            string erro = "";
            // Only an empty reply from ConsistirNum counts as valid; the trimmed text is echoed in
            // the message.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999999).Equals(""))
                erro = "Código (Seq) inválido.  " + x.Trim() + System.Environment.NewLine;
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
            // ConsistirAlfa is called with 240; any reply other than an empty string marks the
            // description as invalid.
            if (!Servico.Util.ConsistirAlfa(x, 240).Equals(""))
                erro = "Descrição inválida.  " + x.Trim() + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir produto alternativo
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirAlternativo(string x)
        {
            string erro = "";
            // Delegates to ProdutoDAL.Consistir and replaces its reply with this fixed message, so
            // the product layer's own text does not reach the caller.
            if (!ProdutoDAL.Consistir(x).Equals(""))
                erro = "Código do produto inválido.  " + x.Trim() + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir sequencial de produtro
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirSeqProduto(string x)
        {
            string erro = "";
            // Same pattern as the code check, using ProdutoDAL.ConsistirSeq for the product's Seq.
            if (!ProdutoDAL.ConsistirSeq(x).Equals(""))
                erro = "Seq do produto inválido.  " + x.Trim() + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir quantidade
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirQuantidade(string x)
        {
            string erro = "";
            // The decimal quantity is validated through its text form, so the check sees the
            // current culture's decimal separator.
            if (!Servico.Util.ConsistirNum(x, 8, 0, 9999999).Equals(""))
                erro = "Quantidade inválida.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir ordem de produção
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirOrdem(string x)
        {
            string erro = "";
            // The order is checked with ConsistirAlfaBranco and 6, the same helper the exam class
            // uses for its optional text fields.
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals(""))
                erro = "Ordem inválida.  " + x.Trim() + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Consistir data de prevista
        /// </summary>
        /// <param name="x">string</param>
        /// <returns>string</returns>
        public static string ConsistirDataPrevista(string x)
        {
            string erro = "";
            // Used for both the plan date and each item date; a non-empty reply from ConsistirData
            // marks the date as invalid.
            if (!Servico.Util.ConsistirData(x, 3650, 3650).Equals(""))
                erro = "Data prevista inválida.  " + x + System.Environment.NewLine;
            return erro;
        }

        /// <summary>
        /// Montar combo
        /// </summary>
        /// <returns>DataSet</returns>
        public static System.Data.DataSet GetCombo()
        {
            // Unlike the exam combo, these rows are not ordered; Descricao is aliased to Nome
            // while Seq keeps its own column name.
            System.Data.DataSet d = new System.Data.DataSet();
            Cadastro.PesquisaDAL.Pesquisar(" select " +
                              "  PcpPlanos.Descricao as Nome, " +
                              "  PcpPlanos.Seq as Seq " +
                              " from PcpPlanos ", d);
            return d;
        }
        #endregion
    }
}
