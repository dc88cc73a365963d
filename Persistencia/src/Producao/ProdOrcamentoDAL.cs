/*
 * Reads, validates, inserts, updates and deletes production quotes held in PcpOrcamentos, with
 * their item rows in PcpOrcamentosInsumos, through ADO.NET on SQL Server. Incluir and Alterar
 * first run Consistir, which joins the messages of the Consistir* helpers, where an empty result
 * means valid. Those two and Excluir then use the quick Ler(filial, codigo) count to check
 * existence before opening a ReadCommitted TransactionScope with a 60-second timeout. The database
 * keys header rows by Seq, while a quote is also found by branch plus Codigo; Incluir derives Seq
 * under a lock and ProximoCodigo proposes the next Codigo. Items are never updated in place:
 * EditarItem deletes every item row of a quote and reinserts the in-memory list inside the
 * caller's transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Modelo.Producao;
using Servico;
using Persistencia.Cadastro;


namespace Persistencia.Producao
{
    /// <summary>
    /// Holds only static methods and no fields, so it shares no state between calls. Each method
    /// opens its own SqlConnection from Parametro.Conexao and closes it before returning.
    /// </summary>
    public class ProdOrcamentoDAL
    {
        /// <summary>
        /// Fills the given quote from the database. It returns "" when a row is found and "Não
        /// Existe" when none is. When Seq is filled the lookup uses Seq, otherwise it uses Codigo
        /// within the quote's branch (CodFilial).
        /// Items are appended to orcamento.Itens as they are read, and VrPecas and VrServico are
        /// recomputed from them.
        /// </summary>
        public static string Ler(
            ProdOrcamento orcamento
        )
        {
            // Stays empty unless the header lookup finds no row, so an empty return is the success
            // signal that callers test with Equals("").
            string retorno = "";

            // Declared outside the try so the finally block can close whichever reader is current,
            // either the header reader or the item reader that replaces it.
            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();

                cm.Connection = cn;

                try
                {
                    String sql = "";
                    // top 1 limits the result to one row, so the while loop below runs at most
                    // once and a duplicate branch plus Codigo pair cannot overwrite the quote
                    // twice.
                    sql += " select top 1 ";
                    sql += " PcpOrcamentos.Seq, ";
                    sql += " PcpOrcamentos.Filial, ";
                    sql += " PcpOrcamentos.Codigo, ";
                    // A null Tipo comes back as 'P', but the CASE below tests the raw column, so
                    // for a null Tipo it falls to the else branch and TipoNome reads as an empty
                    // string through DBNull.ToString().
                    sql += " coalesce(PcpOrcamentos.Tipo, 'P') as Tipo,";
                    sql += " case ";
                    sql += "   when PcpOrcamentos.Tipo = 'P' then 'Padrão' ";
                    sql += "   when PcpOrcamentos.Tipo = 'O' then 'Oficina' ";
                    sql += "   when PcpOrcamentos.Tipo = 'M' then 'Manutenção' ";
                    sql += "   when PcpOrcamentos.Tipo = 'G' then 'Garantia' ";
                    sql += " else PcpOrcamentos.Tipo ";
                    sql += " end as TipoNome, ";

                    sql += " PcpOrcamentos.Alternativo, ";
                    sql += " PcpOrcamentos.SeqProduto, ";
                    sql += " PcpOrcamentos.NomeProduto, ";
                    sql += " PcpOrcamentos.Quantidade, ";
                    sql += " PcpOrcamentos.VrUnitario, ";
                    sql += " PcpOrcamentos.Cliente, ";
                    sql += " PcpOrcamentos.Vendedor, ";
                    sql += " coalesce(PcpOrcamentos.Corretor, '') as Corretor, ";
                    // The joined and nullable link columns are coalesced to empty strings. This
                    // mirrors Incluir and Alterar, which write DBNull for an empty link, so an
                    // unset link reads back as "".
                    sql += " coalesce(PcpOS.Seq, '') as OSSeq, ";
                    sql += " coalesce(PcpOS.Codigo, '') as OSCod, ";
                    sql += " coalesce(PcpOS.Estatus, '') as OSStatus, ";
                    sql += " coalesce(PcpOrcamentos.SeqNota, '') as SeqNota, ";
                    sql += " coalesce(Pedidos.Codigo, '') as CodPedido, ";
                    sql += " coalesce(PcpOrcamentos.SeqPedido, '') as SeqPedido, ";
                    sql += " coalesce(PcpOrcamentos.Descricao, '') as Descricao, ";
                    // A null date comes back as 1900-01-01, so DateTime.Parse below always
                    // receives a date string for these two columns.
                    sql += " coalesce(PcpOrcamentos.DattaOrcamento, '1900-01-01') as DattaOrcamento, ";
                    sql += " coalesce(PcpOrcamentos.DattaValidade, '1900-01-01') as DattaValidade, ";
                    sql += " PcpOrcamentos.Acrescimo, ";
                    sql += " PcpOrcamentos.AcrescimoPerc, ";
                    sql += " PcpOrcamentos.Desconto, ";
                    sql += " PcpOrcamentos.DescontoPerc, ";
                    sql += " PcpOrcamentos.Valor, ";
                    // Estatus defaults to 'A' when null. As with Tipo, the name CASE uses the raw
                    // column, so for a null status StatusNome reads as "" while Status reads as
                    // "A".
                    sql += " coalesce(PcpOrcamentos.Estatus, 'A') as Estatus,  ";
                    sql += " case ";
                    sql += "   when PcpOrcamentos.Estatus = 'A' then 'Aberto' ";
                    sql += "   when PcpOrcamentos.Estatus = 'F' then 'Fechado' ";
                    sql += " else PcpOrcamentos.Estatus ";
                    sql += " end as EstatusNome ";

                    sql += "   from PcpOrcamentos ";
                    // Left joins keep the quote in the result when it has no linked OS or order.
                    // The joined fields then arrive as NULL and are coalesced above.
                    sql += "        left join PcpOS ";
                    sql += "               on PcpOS.Seq = PcpOrcamentos.SeqOS ";

                    sql += "        left join Pedidos ";
                    sql += "               on Pedidos.Seq = PcpOrcamentos.SeqPedido ";

                    // Either @Seq or @Codigo with @Filial appears in the text. All three parameters
                    // are still added below, and the unused ones are ignored by the server.
                    if (orcamento.Seq.Equals(""))
                    {
                        sql += "  where PcpOrcamentos.Codigo = @Codigo ";
                        sql += "    and PcpOrcamentos.Filial = @Filial ";
                    }
                    else
                    {
                        sql += "  where PcpOrcamentos.Seq = @Seq ";
                    }
                    cm.CommandText = sql;
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Seq", orcamento.Seq));
                    cm.Parameters.Add(new SqlParameter("@Codigo", orcamento.Codigo));
                    cm.Parameters.Add(new SqlParameter("@Filial", orcamento.CodFilial));

                    // Runs with whichever where clause was appended. The caller's Seq has already
                    // been copied into the @Seq parameter, so it can be cleared on the next line.
                    dr = cm.ExecuteReader();

                    // Cleared so that an empty Seq after the loop means no row matched. When
                    // nothing is found, the caller's object therefore loses the Seq it came in
                    // with.
                    orcamento.Seq = "";
                    while (dr.Read())
                    {
                        orcamento.Seq = dr["Seq"].ToString();
                        orcamento.CodFilial = dr["Filial"].ToString();
                        orcamento.Codigo = dr["Codigo"].ToString();
                        orcamento.Tipo = dr["Tipo"].ToString();
                        orcamento.TipoNome = dr["TipoNome"].ToString();
                        // The header's product is keyed by Codigo from Alternativo and by Seq from
                        // SeqProduto. NomeProduto is selected but not copied here.
                        orcamento.Produto.Codigo = dr["Alternativo"].ToString();
                        orcamento.Produto.Seq = dr["SeqProduto"].ToString();
                        // The numeric columns are read as text and parsed with decimal.Parse, so
                        // the value goes through the current culture's string format.
                        orcamento.Quantidade = decimal.Parse(dr["Quantidade"].ToString());
                        orcamento.VrUnitario = decimal.Parse(dr["VrUnitario"].ToString());
                        orcamento.Cliente.Codigo = dr["Cliente"].ToString();
                        orcamento.CodVendedor = dr["Vendedor"].ToString();
                        orcamento.CodCorretor = dr["Corretor"].ToString();
                        orcamento.SeqOS = dr["OSSeq"].ToString();
                        orcamento.CodOS = dr["OSCod"].ToString();
                        orcamento.StatusOS = dr["OSStatus"].ToString();
                        orcamento.SeqNota = dr["SeqNota"].ToString();
                        orcamento.SeqPedido = dr["SeqPedido"].ToString();
                        orcamento.CodPedido = dr["CodPedido"].ToString();
                        orcamento.Descricao = dr["Descricao"].ToString();
                        orcamento.DataOrcamento = DateTime.Parse(dr["DattaOrcamento"].ToString());
                        orcamento.DataValidade = DateTime.Parse(dr["DattaValidade"].ToString());
                        orcamento.Acrescimo = decimal.Parse(dr["Acrescimo"].ToString());
                        orcamento.AcrescimoPerc = decimal.Parse(dr["AcrescimoPerc"].ToString());
                        orcamento.Desconto = decimal.Parse(dr["Desconto"].ToString());
                        orcamento.DescontoPerc = decimal.Parse(dr["DescontoPerc"].ToString());
                        orcamento.Valor = decimal.Parse(dr["Valor"].ToString());
                        orcamento.Status = dr["Estatus"].ToString();
                        orcamento.StatusNome = dr["EstatusNome"].ToString();

                        // Loads the product and the client from their own tables, using the keys
                        // assigned just above. Both calls run while this reader is still open.
                        ProdutoDAL.Ler(orcamento.Produto);

                        CliforDAL.Ler(orcamento.Cliente);
                    }
                    // An empty Seq means the header select returned no row, so the item query is
                    // skipped and the caller gets the not-found text.
                    if (orcamento.Seq.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                    else
                    {
                        try
                        {
                            // The header reader must be closed before ExecuteReader runs again on
                            // the same connection, because a SqlConnection without multiple active
                            // result sets allows only one open reader.
                            if (dr != null)
                            {
                                dr.Close();
                            }

                            sql = "";
                            sql += " select ";
                            sql += " Item, ";
                            sql += " SeqOrcamento, ";
                            sql += " Alternativo, ";
                            sql += " SeqProduto, ";
                            sql += " NomeProduto, ";
                            sql += " Quantidade, ";
                            sql += " QuantidadeTerc, ";
                            sql += " QuantidadeOriginal, ";
                            sql += " VrUnitario, ";
                            sql += " Ordem, ";
                            sql += " Guia ";
                            sql += "   from PcpOrcamentosInsumos ";
                            // Items are linked to the header by its Seq, which was just read from
                            // the row, not by branch and Codigo.
                            sql += "  where SeqOrcamento = @Seq ";
                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Seq", orcamento.Seq));

                            dr = cm.ExecuteReader();

                            // The totals are reset so they reflect only the items read in this
                            // call. Unlike Incluir, this pass does not recompute Valor.
                            orcamento.VrPecas = 0;
                            orcamento.VrServico = 0;
                            while (dr.Read())
                            {
                                ProdOrcamentoItem oi = new ProdOrcamentoItem();
                                // Item numbers are parsed as decimals. The rows carry no order by,
                                // so Itens follows whatever order the server returns.
                                oi.Item = decimal.Parse(dr["Item"].ToString());
                                oi.SeqOrcamento = dr["SeqOrcamento"].ToString();
                                oi.Produto.Codigo = dr["Alternativo"].ToString();
                                oi.ProdutoNome = dr["NomeProduto"].ToString();
                                // ProdutoDAL.Ler runs on the item's product before its PrecoVenda1
                                // and Natureza are used below.
                                ProdutoDAL.Ler(oi.Produto);
                                oi.Quantidade = decimal.Parse(dr["Quantidade"].ToString());
                                oi.QuantidadeTerc = decimal.Parse(dr["QuantidadeTerc"].ToString());
                                oi.QuantidadeOriginal = decimal.Parse(dr["QuantidadeOriginal"].ToString());
                                oi.VrUnitario = decimal.Parse(dr["VrUnitario"].ToString());
                                // A stored unit price of zero is replaced by the product's
                                // PrecoVenda1, so the item Valor below is computed from that
                                // price.
                                if (oi.VrUnitario == 0) oi.VrUnitario = oi.Produto.PrecoVenda1;
                                oi.Ordem = dr["Ordem"].ToString();
                                oi.ModeloRelatorio = dr["Guia"].ToString();
                                // Values the item net of third-party quantity and truncates it to
                                // two decimals. For example, Quantidade 3, QuantidadeTerc 0 and
                                // VrUnitario 1.2345 give 3.7035, then 370.35, then 370, then 3.70.
                                // The result is cut, not rounded.
                                oi.Valor = decimal.Truncate((oi.Quantidade - oi.QuantidadeTerc) * oi.VrUnitario * 100) / 100;
                                // Natureza "M" adds to VrPecas and "S" adds to VrServico. An item
                                // with any other Natureza is still listed but goes into neither
                                // total.
                                if (oi.Produto.Natureza.Equals("M")) orcamento.VrPecas = orcamento.VrPecas + oi.Valor;
                                if (oi.Produto.Natureza.Equals("S")) orcamento.VrServico = orcamento.VrServico + oi.Valor;
                                orcamento.Itens.Add(oi);
                            }

                        }
                        catch (Exception errr)
                        {
                            // Item failures get this prefix, then the outer catch wraps the
                            // message again, so the caller sees both lines followed by the
                            // original message. The original exception object is not kept.
                            throw new System.Exception(
                                "ProdOrcamentoDAL - Falha na leitura de item de orçamento. \n" + errr.Message
                            );
                        }
                    }
                }
                catch (Exception err)
                {
                    throw new System.Exception(
                        "ProdProgramacaoDAL - Falha na leitura de orçamento. \n" + err.Message
                    );
                }
                finally
                {
                    // Runs on success and on failure. A reader is left open when the item loop
                    // throws, so this close is what releases it.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                // Reached only when nothing threw, and holds either "" or "Não Existe".
                return retorno;
            }
        }

        /// <summary>
        /// Quick existence test by branch plus Codigo that loads no fields. It returns "" when at
        /// least one row matches and "Não Existe" when none does. Incluir, Alterar and Excluir each
        /// use it as a guard before opening their transaction.
        /// </summary>
        public static string Ler(
            string filial,
            string codigo
        )
        {
            string retorno = "";

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();

                cm.Connection = cn;

                try
                {
                    cm.CommandText = "select count(*) from PcpOrcamentos where Filial = @Filial and Codigo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Filial", filial));
                    cm.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) yields an int, so the cast holds. Any count above zero, including
                    // duplicates, leaves retorno empty.
                    int i = (int)cm.ExecuteScalar();

                    if (i == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception err)
                {
                    throw new System.Exception(
                        "ProdOrcamentoDAL - Falha na leitura rápida de orçamento. \n" + err.Message
                    );
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return retorno;
            }
        }


        /// <summary>
        /// Validates the quote, refuses a branch plus Codigo pair that already exists, and then,
        /// inside one transaction, assigns a new Seq. It recomputes the totals from the items,
        /// inserts the header, rewrites the items and writes a log entry. It returns "" on success
        /// and throws on any failure.
        /// </summary>
        public static string Incluir(
            ProdOrcamento orcamento
        )
        {
            // Every validation message is gathered before anything touches the database. A single
            // non-empty result aborts the insert with all of them listed.
            string erro = Consistir(orcamento);
            if (!erro.Equals(""))
            {
                throw new System.Exception(
                    "ProdOrcamentoDAL - Erros detectados.\n" + erro
                );
            }

            // This check is inverted compared with Alterar: "" from the count means a row was
            // found, so the insert is refused.
            if (Ler(orcamento.CodFilial, orcamento.Codigo).Equals(""))
            {
                throw new System.Exception(
                    "ProdOrcamentoDAL - Já existe o orçamento"
                );
            }

            // ReadCommitted with a 60-second timeout. EditarItem builds the same options, so its
            // nested scope can join this one.
            System.Transactions.TransactionOptions txo = new System.Transactions.TransactionOptions();
            txo.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txo.Timeout = TimeSpan.FromSeconds(60);

            // Required joins any ambient transaction the caller already holds, or starts a new
            // one. The header insert, the item rewrite and the log all run under it.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txo))
            {

                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {

                            string sql = "";

                            // Takes the highest Seq that sorts below '0z' as text and hands it to
                            // Util.Aproximar to get the new Seq. Rows whose Seq sorts at or above
                            // '0z' never take part. On an empty table the coalesce supplies
                            // '000000000001'. The updlock and holdlock hints make a second insert
                            // wait until this transaction ends, so two cannot read the same maximum.
                            sql = "select coalesce (MAX(Seq), '000000000001') as Seq from PcpOrcamentos with (updlock, holdlock) where PcpOrcamentos.Seq < '0z' ";

                            cm.CommandText = sql;
                            orcamento.Seq = Util.Aproximar(cm.ExecuteScalar().ToString());

                            // Totals are rebuilt from the in-memory items and not taken from the
                            // caller. For example, item values 100.00 with Natureza M and 50.00
                            // with Natureza S give VrPecas 100, VrServico 50 and a gross Valor of
                            // 150.
                            orcamento.Valor = 0;
                            orcamento.VrPecas = 0;
                            orcamento.VrServico = 0;
                            for (int i = 0; i < orcamento.Itens.Count; i++)
                            {
                                if (orcamento.Itens[i].Produto.Natureza.Equals("M")) orcamento.VrPecas = orcamento.VrPecas + orcamento.Itens[i].Valor;
                                if (orcamento.Itens[i].Produto.Natureza.Equals("S")) orcamento.VrServico = orcamento.VrServico + orcamento.Itens[i].Valor;
                                orcamento.Valor = orcamento.Valor + orcamento.Itens[i].Valor;
                            }
                           
                            // Only the flat Desconto is subtracted; Acrescimo and the percentage
                            // fields do not enter here. With the sums above, a Desconto of 30
                            // gives 120, and a Desconto of 200 would give -50, which is raised to
                            // 0.
                            orcamento.Valor = orcamento.Valor - orcamento.Desconto;
                            if(orcamento.Valor < 0) orcamento.Valor = 0;

                            //ajustar as horas
                            orcamento.DataOrcamento = DateTime.Parse(orcamento.DataOrcamento.ToShortDateString());
                            // Formatting to the short date string and parsing it back drops the
                            // time of day, so 14:30 becomes midnight of the same date. Both
                            // directions use the current culture.
                            orcamento.DataValidade = DateTime.Parse(orcamento.DataValidade.ToShortDateString());
                            

                            sql = "";
                            sql += " insert into PcpOrcamentos ( ";
                            sql += " Seq, ";
                            sql += " Empresa, ";
                            sql += " Filial, ";
                            sql += " Codigo, ";
                            sql += " Tipo, ";
                            sql += " Alternativo, ";
                            sql += " SeqProduto, ";
                            sql += " NomeProduto, ";
                            sql += " Quantidade, ";
                            sql += " VrUnitario, ";
                            sql += " Cliente, ";
                            sql += " Vendedor, ";
                            sql += " Corretor, ";
                            sql += " SeqOS, ";
                            sql += " SeqNota, ";
                            sql += " SeqPedido, ";
                            sql += " Descricao, ";
                            sql += " DattaOrcamento, ";
                            sql += " DattaValidade, ";
                            sql += " Acrescimo, ";
                            sql += " AcrescimoPerc, ";
                            sql += " Desconto, ";
                            sql += " DescontoPerc, ";
                            sql += " Valor, ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " Estatus ";
                            sql += "  ) values ( ";
                            sql += " @Seq, ";
                            // Empresa is always written as the literal '001'. The item rows
                            // written by EditarItem carry the same value.
                            sql += " '001', ";
                            sql += " @Filial, ";
                            sql += " @Codigo, ";
                            sql += " @Tipo, ";
                            sql += " @Alternativo, ";
                            sql += " @SeqProduto, ";
                            sql += " @NomeProduto, ";
                            sql += " @Quantidade, ";
                            sql += " @VrUnitario, ";
                            sql += " @Cliente, ";
                            sql += " @Vendedor, ";
                            sql += " @Corretor, ";
                            sql += " @SeqOS, ";
                            sql += " @SeqNota, ";
                            sql += " @SeqPedido, ";
                            sql += " @Descricao, ";
                            sql += " @DattaOrcamento, ";
                            sql += " @DattaValidade, ";
                            sql += " @Acrescimo, ";
                            sql += " @AcrescimoPerc, ";
                            sql += " @Desconto, ";
                            sql += " @DescontoPerc, ";
                            sql += " @Valor, ";
                            // Edicao is the local clock at the moment the text is built, written
                            // into the SQL as 16 digits: year, month, day, hour, minute, second
                            // and hundredths.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @Estatus ";
                            sql += " ) ";
                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Seq", orcamento.Seq));
                            cm.Parameters.Add(new SqlParameter("@Filial", orcamento.CodFilial));
                            cm.Parameters.Add(new SqlParameter("@Codigo", orcamento.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Tipo", orcamento.Tipo));
                            cm.Parameters.Add(new SqlParameter("@Alternativo", orcamento.Produto.Codigo));
                            cm.Parameters.Add(new SqlParameter("@SeqProduto", orcamento.Produto.Seq));
                            cm.Parameters.Add(new SqlParameter("@NomeProduto", orcamento.Produto.Nome));
                            cm.Parameters.Add(new SqlParameter("@Quantidade", orcamento.Quantidade));
                            cm.Parameters.Add(new SqlParameter("@VrUnitario", orcamento.VrUnitario));
                            cm.Parameters.Add(new SqlParameter("@Cliente", orcamento.Cliente.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Vendedor", orcamento.CodVendedor));
                            cm.Parameters.Add(new SqlParameter("@Descricao", orcamento.Descricao));
                            cm.Parameters.Add(new SqlParameter("@DattaOrcamento", orcamento.DataOrcamento));
                            cm.Parameters.Add(new SqlParameter("@DattaValidade", orcamento.DataValidade));
                            cm.Parameters.Add(new SqlParameter("@Acrescimo", orcamento.Acrescimo));
                            cm.Parameters.Add(new SqlParameter("@AcrescimoPerc", orcamento.AcrescimoPerc));
                            cm.Parameters.Add(new SqlParameter("@Desconto", orcamento.Desconto));
                            cm.Parameters.Add(new SqlParameter("@DescontoPerc", orcamento.DescontoPerc));
                            cm.Parameters.Add(new SqlParameter("@Valor", orcamento.Valor));
                            // When no operator is set, an empty string is written, both here and
                            // in the log call below, which receives Comum.CodOperador unchanged.
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.Parameters.Add(new SqlParameter("@Estatus", orcamento.Status));

                            // Empty strings for Corretor and the three links are stored as SQL
                            // NULL, and Ler turns them back into "" through coalesce. The round
                            // trip keeps "" as the in-memory value for "no link".
                            if (orcamento.CodCorretor.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@Corretor", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@Corretor", orcamento.CodCorretor));
                            }


                            if (orcamento.SeqOS.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqOS", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqOS", orcamento.SeqOS));
                            }

                            if (orcamento.SeqNota.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqNota", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqNota", orcamento.SeqNota));
                            }

                            if (orcamento.SeqPedido.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqPedido", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqPedido", orcamento.SeqPedido));
                            }

                            // The header row goes in first. EditarItem then writes items carrying
                            // the new Seq that was assigned above.
                            cm.ExecuteNonQuery();

                            // EditarItem opens a second connection under
                            // TransactionScopeOption.Required. Its delete and inserts therefore
                            // enlist in this same ambient transaction and commit or roll back with
                            // the header.
                            EditarItem(orcamento);

                            LogDAL.Incluir(Comum.CodOperador, "ProdOrcamento", orcamento.Seq, "INCL", orcamento.Seq);

                            // Marks the scope for commit. If an exception skips this line,
                            // disposing the scope rolls back the header, the items and anything
                            // else enlisted.
                            ts.Complete();
                        }
                        catch (Exception err)
                        {
                            // The scope is disposed without Complete as the exception leaves the
                            // using blocks, so nothing from this call is committed.
                            throw new System.Exception(
                                "ProdOrcamentoDAL - Falha na inclusão de orçamento. \n" + err.Message
                            );
                        }
                    }
                }
            }
            // Always "" here. Failures surface as exceptions, never through the return value.
            return "";
        }

        /// <summary>
        /// Validates the quote, requires that its branch plus Codigo pair exists, and then, in one
        /// transaction, updates the header row found by Seq, rewrites all items and logs the
        /// change. Unlike Incluir, it stores Valor, VrPecas and VrServico as the caller left them.
        /// </summary>
        public static string Alterar(
            ProdOrcamento orcamento
        )
        {
            string erro = Consistir(orcamento);
            if (!erro.Equals(""))
            {
                throw new System.Exception(
                    "ProdOrcamentoDAL - Erros detectados.\n" + erro
                );
            }

            // "" means the pair exists. Any other text stops the update before a transaction is
            // opened.
            if (!Ler(orcamento.CodFilial, orcamento.Codigo).Equals(""))
            {
                throw new System.Exception(
                    "ProdOrcamentoDAL - Não existe o orçamento."
                );
            }

            System.Transactions.TransactionOptions txo = new System.Transactions.TransactionOptions();
            txo.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txo.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txo))
            {

                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            //ajustar as horas
                            orcamento.DataOrcamento = DateTime.Parse(orcamento.DataOrcamento.ToShortDateString());
                            orcamento.DataValidade = DateTime.Parse(orcamento.DataValidade.ToShortDateString());

                            string sql = "";

                            sql += " update PcpOrcamentos set ";
                            sql += " Tipo = @Tipo, ";
                            sql += " Alternativo = @Alternativo, ";
                            sql += " SeqProduto = @SeqProduto, ";
                            sql += " NomeProduto = @NomeProduto, ";
                            sql += " Quantidade = @Quantidade, ";
                            sql += " VrUnitario = @VrUnitario, ";
                            sql += " Cliente = @Cliente, ";
                            sql += " Vendedor = @Vendedor, ";
                            sql += " Corretor = @Corretor, ";
                            sql += " SeqOS = @SeqOS, ";
                            sql += " SeqNota = @SeqNota, ";
                            sql += " SeqPedido = @SeqPedido, ";
                            sql += " Descricao = @Descricao, ";
                            sql += " DattaOrcamento = @DattaOrcamento, ";
                            sql += " DattaValidade = @DattaValidade, ";
                            sql += " Acrescimo = @Acrescimo, ";
                            sql += " AcrescimoPerc = @AcrescimoPerc, ";
                            sql += " Desconto = @Desconto, ";
                            sql += " DescontoPerc = @DescontoPerc, ";
                            sql += " Valor = @Valor, ";
                            // Edicao is stamped again with the current clock on every update, in
                            // the same 16-digit format Incluir uses.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " Estatus = @Estatus ";
                            // The row is matched by Seq alone. The caller must therefore carry the
                            // Seq loaded by Ler, or no row is updated and no error is raised.
                            sql += " where Seq = @Seq ";

                            cm.CommandText = sql;
                            cm.Connection = cn;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Seq", orcamento.Seq));
                            // @Filial and @Codigo are added, but the SET list does not use them,
                            // so an update never moves a quote to another branch or code.
                            cm.Parameters.Add(new SqlParameter("@Filial", orcamento.CodFilial));
                            cm.Parameters.Add(new SqlParameter("@Codigo", orcamento.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Tipo", orcamento.Tipo));
                            cm.Parameters.Add(new SqlParameter("@Alternativo", orcamento.Produto.Codigo));
                            cm.Parameters.Add(new SqlParameter("@SeqProduto", orcamento.Produto.Seq));
                            cm.Parameters.Add(new SqlParameter("@NomeProduto", orcamento.Produto.Nome));
                            cm.Parameters.Add(new SqlParameter("@Quantidade", orcamento.Quantidade));
                            cm.Parameters.Add(new SqlParameter("@VrUnitario", orcamento.VrUnitario));
                            cm.Parameters.Add(new SqlParameter("@Cliente", orcamento.Cliente.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Vendedor", orcamento.CodVendedor));
                            // Descricao is trimmed before it is stored here, while Incluir stores
                            // it as given.
                            cm.Parameters.Add(new SqlParameter("@Descricao", orcamento.Descricao.Trim()));
                            cm.Parameters.Add(new SqlParameter("@DattaOrcamento", orcamento.DataOrcamento));
                            cm.Parameters.Add(new SqlParameter("@DattaValidade", orcamento.DataValidade));
                            cm.Parameters.Add(new SqlParameter("@Acrescimo", orcamento.Acrescimo));
                            cm.Parameters.Add(new SqlParameter("@AcrescimoPerc", orcamento.AcrescimoPerc));
                            cm.Parameters.Add(new SqlParameter("@Desconto", orcamento.Desconto));
                            cm.Parameters.Add(new SqlParameter("@DescontoPerc", orcamento.DescontoPerc));
                            // Valor is written exactly as supplied; no item sum or discount step
                            // runs in this method.
                            cm.Parameters.Add(new SqlParameter("@Valor", orcamento.Valor));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.Parameters.Add(new SqlParameter("@Estatus", orcamento.Status));
                            if (orcamento.CodCorretor.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@Corretor", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@Corretor", orcamento.CodCorretor));
                            }
                            if (orcamento.SeqOS.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqOS", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqOS", orcamento.SeqOS));
                            }

                            if (orcamento.SeqNota.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqNota", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqNota", orcamento.SeqNota));
                            }

                            if (orcamento.SeqPedido.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqPedido", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@SeqPedido", orcamento.SeqPedido));
                            }

                            cm.ExecuteNonQuery();

                            // The items are rewritten after the header update, inside the same
                            // ambient transaction, by deleting all item rows and inserting the
                            // current list.
                            EditarItem(orcamento);

                            LogDAL.Incluir(Comum.CodOperador, "ProdOrcamento", orcamento.Seq, "ALTE", orcamento.Seq);

                            ts.Complete();

                        }
                        catch (Exception err)
                        {
                            throw new System.Exception(
                                "ProdOrcamentoDAL - Falha na atualização de orçamento. \n" + err.Message
                            );
                        }
                    }
                    // Always "" at this point, because a non-empty erro already threw before the
                    // transaction opened.
                    return erro;
                }
            }
        }

        /// <summary>
        /// Replaces all stored items of the quote with orcamento.Itens: one delete keyed by Seq,
        /// then one insert per item. An empty list leaves the quote with no item rows. Under
        /// TransactionScopeOption.Required it joins a caller's ambient transaction, so called from
        /// Incluir, Alterar or Excluir it commits or rolls back with them. Called alone, it commits
        /// by itself.
        /// </summary>
        public static void EditarItem(
            ProdOrcamento orcamento
        )
        {
            System.Transactions.TransactionOptions txo = new System.Transactions.TransactionOptions();
            txo.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txo.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txo))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql = "";

                            // Deleting first makes the rewrite idempotent. Items removed in memory
                            // disappear from the table, and reinserting the list cannot leave
                            // duplicates.
                            sql += "delete from PcpOrcamentosInsumos where SeqOrcamento = @SeqOrcamento ";

                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@SeqOrcamento", orcamento.Seq));

                            cm.ExecuteNonQuery();

                            // Each item reuses the same command, with its text and parameters
                            // rebuilt. Item is not among the inserted columns.
                            foreach (ProdOrcamentoItem oi in orcamento.Itens)
                            {
                                sql = "";

                                sql += " insert into PcpOrcamentosInsumos ( ";
                                sql += " SeqOrcamento, ";
                                sql += " Empresa, ";
                                sql += " Alternativo, ";
                                sql += " SeqProduto, ";
                                sql += " NomeProduto, ";
                                sql += " Quantidade, ";
                                sql += " QuantidadeTerc, ";
                                sql += " QuantidadeOriginal, ";
                                sql += " VrUnitario, ";
                                sql += " Ordem, ";
                                sql += " Guia, ";
                                sql += " Edicao, ";
                                sql += " Operador ";
                                sql += "  ) values ( ";
                                sql += " @SeqOrcamento, ";
                                sql += " '001', ";
                                sql += " @Alternativo, ";
                                sql += " @SeqProduto, ";
                                sql += " @NomeProduto, ";
                                sql += " @Quantidade, ";
                                sql += " @QuantidadeTerc, ";
                                sql += " @QuantidadeOriginal, ";
                                sql += " @VrUnitario, ";
                                sql += " @Ordem, ";
                                sql += " @Guia, ";
                                sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                sql += " @Operador ";
                                sql += " ) ";
                                cm.CommandText = sql;
                                cm.Parameters.Clear();
                                cm.Parameters.Add(new SqlParameter("@SeqOrcamento", orcamento.Seq));
                                // The product code, product Seq, name and Ordem are trimmed before
                                // storing; Guia is written as given.
                                cm.Parameters.Add(new SqlParameter("@Alternativo", oi.Produto.Codigo.Trim()));
                                cm.Parameters.Add(new SqlParameter("@SeqProduto", oi.Produto.Seq.Trim()));
                                cm.Parameters.Add(new SqlParameter("@NomeProduto", oi.ProdutoNome.Trim()));
                                cm.Parameters.Add(new SqlParameter("@Quantidade", oi.Quantidade));
                                cm.Parameters.Add(new SqlParameter("@QuantidadeTerc", oi.QuantidadeTerc));
                                cm.Parameters.Add(new SqlParameter("@QuantidadeOriginal", oi.QuantidadeOriginal));
                                cm.Parameters.Add(new SqlParameter("@VrUnitario", oi.VrUnitario));
                                cm.Parameters.Add(new SqlParameter("@Ordem", oi.Ordem.Trim()));
                                // ModeloRelatorio is stored in the Guia column, and Ler maps Guia
                                // back into ModeloRelatorio.
                                cm.Parameters.Add(new SqlParameter("@Guia", oi.ModeloRelatorio));
                                cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));


                                cm.ExecuteNonQuery();
                            }
                            // When nested in a caller's scope, this Complete only votes for
                            // commit. The outer scope still decides whether anything is kept.
                            ts.Complete();
                        }
                        catch (Exception err)
                        {
                            throw new System.Exception(
                                "ProdOrcamentoDAL - Falha na inclusão de item de orçamento. \n" + err.Message
                            );
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Requires that the branch plus Codigo pair exists, then in one transaction deletes every
        /// item row, deletes the header by Seq and logs the removal. The item rows go first,
        /// through EditarItem with an empty list.
        /// </summary>
        public static string Excluir(
            ProdOrcamento local
        )
        {
            string retorno = "";

            if (!Ler(local.CodFilial, local.Codigo).Equals(""))
            {
                throw new System.Exception(
                    "ProdOrcamentoDAL - Não existe o orçamento."
                );
            }

            System.Transactions.TransactionOptions txo = new System.Transactions.TransactionOptions();
            txo.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txo.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txo))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Clearing the list makes EditarItem delete the rows and insert
                            // nothing. The caller's object comes back with an empty Itens.
                            local.Itens.Clear();
                            EditarItem(local);

                            // Keyed by Seq, like the update in Alterar. A quote passed in without
                            // its Seq deletes no header row.
                            cm.CommandText = " delete from PcpOrcamentos where Seq = @Seq ";
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            cm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "ProdOrcamento", local.Seq, "EXCL", local.Seq);

                            ts.Complete();
                        }
                        catch (Exception err)
                        {
                            throw new System.Exception(
                                "ProdOrcamentoDAL - Falha na exclusão de orçamento. \n" + err.Message
                            );
                        }
                        // Always "" when reached; failures throw from the catch above.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one string from every field check of the header and of each item. Each failing
        /// helper adds one line ending in Environment.NewLine, so an empty result means the quote
        /// is valid. Incluir and Alterar throw when the result is not empty.
        /// </summary>
        public static string Consistir(
            ProdOrcamento local
        )
        {
            string retorno = "";
            try
            {
                retorno += ConsistirFilial(local.CodFilial);
                retorno += ConsistirCodigo(local.Codigo);
                retorno += ConsistirTipo(local.Tipo);
                retorno += ConsistirProduto(local.Produto.Codigo);
                retorno += ConsistirSeqProduto(local.Produto.Seq);
                // The numbers and dates are turned into text with ToString() before checking, so
                // the Util routines see the current culture's format.
                retorno += ConsistirQuantidade(local.Quantidade.ToString());
                retorno += ConsistirVrUnitario(local.VrUnitario.ToString());
                retorno += ConsistirCliente(local.Cliente.Codigo);
                retorno += ConsistirVendedor(local.CodVendedor);
                retorno += ConsistirCorretor(local.CodCorretor);
                retorno += ConsistirSeqOS(local.SeqOS);
                retorno += ConsistirSeqNota(local.SeqNota);
                retorno += ConsistirSeqPedido(local.SeqPedido);
                retorno += ConsistirDescricao(local.Descricao);
                retorno += ConsistirDataOrcamento(local.DataOrcamento.ToString());
                retorno += ConsistirDataValidade(local.DataValidade.ToString());
                retorno += ConsistirAcrescimo(local.Acrescimo.ToString());
                retorno += ConsistirAcrescimoPerc(local.AcrescimoPerc.ToString());
                retorno += ConsistirDesconto(local.Desconto.ToString());
                retorno += ConsistirDescontoPerc(local.DescontoPerc.ToString());
                retorno += ConsistirValor(local.Valor.ToString());

                // Each item reuses the header's product, Seq, quantity and unit-price helpers. An
                // item with an invalid code and two other bad fields adds three lines.
                foreach (ProdOrcamentoItem oi in local.Itens)
                {
                    retorno += ConsistirProduto(oi.Produto.Codigo);
                    retorno += ConsistirNome(oi.ProdutoNome);
                    retorno += ConsistirSeqProduto(oi.Produto.Seq);
                    retorno += ConsistirQuantidade(oi.Quantidade.ToString());
                    retorno += ConsistirQuantidadeTerceiros(oi.QuantidadeTerc.ToString());
                    retorno += ConsistirQuantidadeOriginal(oi.QuantidadeOriginal.ToString());
                    retorno += ConsistirVrUnitario(oi.VrUnitario.ToString());
                    retorno += ConsistirOrdem(oi.Ordem);
                    // The third-party comparison runs only while no message at all has been
                    // gathered. Once the header or any earlier item fails, this check is skipped
                    // for the remaining items.
                    if (retorno.Equals(""))
                    {
                        retorno += ConsistirQuantidadeTerc(oi.Quantidade, oi.QuantidadeTerc);
                    }
                }

            }
            catch (Exception err)
            {
                // Only failures inside the helpers reach here, such as a null string. Invalid
                // values are returned as text, not thrown.
                throw new System.Exception(
                    "ProdOrcamentoDAL - Falha na consistência de orçamento. \n" + err.Message
                );
            }
            return retorno;
        }

        /// <summary>
        /// Any non-empty answer from FilialDAL.Consistir marks the branch invalid. The message
        /// shows the trimmed value.
        /// </summary>
        public static string ConsistirFilial(string x)
        {
            string retorno = "";

            if (!FilialDAL.Consistir(x).Equals("")) retorno = "Filial inválida.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The code is first passed through Util.LimparCaracteres, and the checks and the message
        /// use the cleaned text. It fails when empty, a single space, longer than 20 characters, or
        /// sorting after "z" under the culture-aware CompareTo.
        /// </summary>
        public static String ConsistirCodigo(
            String codigo
        )
        {
            string retorno = "";
            codigo = Util.LimparCaracteres(codigo);
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// The type must satisfy Util.ConsistirFaixa against ProdOrcamento.TiposValidos. Ler's name
        /// CASE knows P, O, M and G.
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            string retorno = "";

            if (!Util.ConsistirFaixa(x, ProdOrcamento.TiposValidos).Equals("")) retorno = "Tipo inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Used both for the header product and for each item's product. Any non-empty
        /// ProdutoDAL.Consistir result is a failure.
        /// </summary>
        public static string ConsistirProduto(string x)
        {
            string retorno = "";

            if (!ProdutoDAL.Consistir(x).Equals("")) retorno = "Código do produto inválido.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Applied only to item names, with 40 passed to Util.ConsistirAlfa.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";

            if (!Util.ConsistirAlfa(x, 40).Equals("")) retorno = "Nome do produto inválido.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Any non-empty ProdutoDAL.ConsistirSeq answer marks the product Seq invalid, for the
        /// header and for each item alike.
        /// </summary>
        public static string ConsistirSeqProduto(string x)
        {
            string retorno = "";

            if (!ProdutoDAL.ConsistirSeq(x).Equals("")) retorno = "Sequencial do produto inválido.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The same bounds, 0 to 9999999 with 4 as the second argument, are used for the quantity,
        /// the third-party quantity and the original quantity.
        /// </summary>
        public static string ConsistirQuantidade(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 9999999).Equals("")) retorno = "Quantidade inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks the third-party quantity alone. Its relation to the item's quantity is checked
        /// separately by ConsistirQuantidadeTerc.
        /// </summary>
        public static string ConsistirQuantidadeTerceiros(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 9999999).Equals("")) retorno = "Quantidade de terceiros inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Keeps QuantidadeTerc at or below Quantidade, so the (Quantidade - QuantidadeTerc) factor
        /// in Ler's item value never goes negative. Equal values pass and give an item Valor of
        /// zero; 5 against 4 fails.
        /// </summary>
        public static string ConsistirQuantidadeTerc(decimal q, decimal qt)
        {
            string retorno = "";

            if (qt > q) retorno = "Quantidade de terceiros " + qt.ToString() + " maior que a quantidade necessária.  " + q.ToString() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Uses the same numeric bounds as the other quantity checks, with no comparison to the
        /// current quantity.
        /// </summary>
        public static string ConsistirQuantidadeOriginal(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 9999999).Equals("")) retorno = "Quantidade original inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The client code is required, and any non-empty CliforDAL.Consistir answer rejects it.
        /// </summary>
        public static string ConsistirCliente(string x)
        {
            string retorno = "";

            if (!CliforDAL.Consistir(x).Equals("")) retorno = "Código do cliente inválido.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The seller code is required and must pass VendedorDAL.Consistir.
        /// </summary>
        public static string ConsistirVendedor(string x)
        {
            string retorno = "";

            if (!VendedorDAL.Consistir(x).Equals("")) retorno = "Código do vendedor inválido.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// An empty broker is allowed and is stored as NULL. A non-empty one is checked with
        /// CliforDAL.Consistir, the same routine used for clients.
        /// </summary>
        public static string ConsistirCorretor(string x)
        {
            string retorno = "";

            if (!x.Equals(""))
            {
                if (!CliforDAL.Consistir(x).Equals("")) retorno = "Código do corretor inválido.  " + x.Trim() + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// An empty OS link is allowed. A non-empty one must make ProdOSDAL.Ler return "", and any
        /// other text counts as invalid.
        /// </summary>
        public static string ConsistirSeqOS(string x)
        {
            string retorno = "";

            if (!x.Equals(""))
            {
                if (!ProdOSDAL.Ler(x).Equals("")) retorno = "OS (Seq) inválida.  " + x.Trim() + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// An empty note link passes. A non-empty one must pass MVDAL.Consistir.
        /// </summary>
        public static string ConsistirSeqNota(string x)
        {
            string retorno = "";

            if (!x.Equals(""))
            {
                if (!MVDAL.Consistir(x).Equals("")) retorno = "Nota (Seq) inválida.  " + x.Trim() + Environment.NewLine;
            }
            return retorno;
        }
        /// <summary>
        /// An empty order link passes. A non-empty one must pass PedidoDAL.Consistir.
        /// </summary>
        public static string ConsistirSeqPedido(string x)
        {
            string retorno = "";

            if (!x.Equals(""))
            {
                if (!PedidoDAL.Consistir(x).Equals("")) retorno = "Pedido (Seq) inválido.  " + x.Trim() + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Passes 240 to Util.ConsistirAlfaBranco, the routine also used by ConsistirOrdem with 6.
        /// </summary>
        public static string ConsistirDescricao(string x)
        {
            string retorno = "";

            if (!Util.ConsistirAlfaBranco(x, 240).Equals("")) retorno = "Descrição inválida.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Passes 3650 and 1 to Util.ConsistirData. It differs from the validity-date check only in
        /// the last argument.
        /// </summary>
        public static string ConsistirDataOrcamento(string x)
        {
            string retorno = "";

            if (!Util.ConsistirData(x, 3650, 1).Equals("")) retorno = "Data do orçamento inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Passes 3650 for both numeric arguments of Util.ConsistirData.
        /// </summary>
        public static string ConsistirDataValidade(string x)
        {
            string retorno = "";

            if (!Util.ConsistirData(x, 3650, 3650).Equals("")) retorno = "Data validade inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The lower bound here is 0.01 rather than 0, so a zero unit price is reported. This holds
        /// for the header and for every item.
        /// </summary>
        public static string ConsistirVrUnitario(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0.01M, 99999999).Equals("")) retorno = "Valor unitário inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks the flat increase with the same bounds used for the flat discount and the total.
        /// </summary>
        public static string ConsistirAcrescimo(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 99999999).Equals("")) retorno = "Valor de acréscimo inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The upper bound is 9999, unlike the percentage discount, which is limited to 100.
        /// </summary>
        public static string ConsistirAcrescimoPerc(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 9999).Equals("")) retorno = "Acréscimo percentual inválido.  " + x + Environment.NewLine;
            return retorno;
        }
        /// <summary>
        /// Checks the flat discount; Incluir subtracts this amount from the item total.
        /// </summary>
        public static string ConsistirDesconto(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 99999999).Equals("")) retorno = "Valor de desconto inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Capped at 100, the only range here that is limited to a whole percentage.
        /// </summary>
        public static string ConsistirDescontoPerc(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 100).Equals("")) retorno = "Desconto percentual inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks the stored total against the same range as the flat increase and discount.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string retorno = "";

            if (!Util.ConsistirNum(x, 4, 0, 99999999).Equals("")) retorno = "Valor do orçamento inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Recomputes the total from quantity, price and the four adjustments, then requires an
        /// exact decimal match. For example, 2 × 50 = 100, plus 10 and 5% (5), minus 20 and 10%
        /// (10), gives 85. Any other value, even 85.001, fails. Consistir does not call this
        /// overload.
        /// </summary>
        public static string ConsistirValor(decimal quantidade, decimal valorUnitario, decimal valor, decimal acrescimo, decimal acrescimoPerc, decimal desconto, decimal descontoPerc)
        {
            string retorno = "";

            // The percentages apply to the base quantity × price, not to a running subtotal, so
            // increase and discount percentages never compound.
            decimal vr = quantidade * valorUnitario;
            decimal vrTotal = vr + acrescimo + (vr * acrescimoPerc / 100) - desconto  - (vr * descontoPerc / 100);

            if (valor != vrTotal) retorno = "Valor do orçamento inválido - incoerente com as variações.  " + valor.ToString() + Environment.NewLine;


            return retorno;
        }

        /// <summary>
        /// Passes 6 to Util.ConsistirAlfaBranco, and EditarItem stores the trimmed Ordem.
        /// </summary>
        public static string ConsistirOrdem(string x)
        {
            string retorno = "";

            if (!Util.ConsistirAlfaBranco(x, 6).Equals("")) retorno = "Ordem inválida.  " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Fills orcamento.Codigo with a proposed next code for its branch, and only when Codigo is
        /// empty; a filled Codigo is left as it is. It reads the Codigo of the branch's row with
        /// the highest Seq and passes it to Util.Aproximar.
        /// </summary>
        public static void ProximoCodigo(
            ProdOrcamento orcamento
        )
        {
            string sql = "";

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();

                cm.Connection = cn;

                try
                {

                    if (orcamento.Codigo.Equals(""))
                    {

                        // Takes the code of one row, the one whose Seq is the branch's highest
                        // below '0z', not the highest Codigo in the branch.
                        sql += " select coalesce(PcpOrcamentos.Codigo, '') as Codigo ";

                        sql += "   from PcpOrcamentos ";

                        sql += "  where PcpOrcamentos.Seq = ( ";
                        // For a branch with no rows, the inner coalesce yields '' and the outer
                        // where then looks for a Seq equal to '', so normally no row returns and
                        // Codigo stays empty.
                        sql += "        select coalesce(MAX(Seq), '') ";
                        sql += "          from PcpOrcamentos ";
                        sql += "         where PcpOrcamentos.Filial = @Filial ";
                        sql += "           and PcpOrcamentos.Seq    < '0z' ";

                        sql += "        ) ";
                        cm.CommandText = sql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Filial", orcamento.CodFilial));

                        dr = cm.ExecuteReader();

                        while (dr.Read())
                        {
                            orcamento.Codigo = dr["Codigo"].ToString();
                        }
                        // Closed before any further use. The connection itself is released when
                        // the using block ends.
                        dr.Close();

                        // With no earlier quote in the branch, the search starts from "00001"
                        // before Util.Aproximar is applied.
                        if (orcamento.Codigo.Equals(""))
                        {
                            orcamento.Codigo = "00001";
                        }
                        // If the current code sorts after what Util.Aproximar returns, a "0" is
                        // appended to the trimmed code and Aproximar runs again on the longer
                        // text. In both cases the last Aproximar result becomes the new Codigo.
                        string aprox = Util.Aproximar(orcamento.Codigo);
                        if (orcamento.Codigo.CompareTo(aprox) > 0)
                        {
                            orcamento.Codigo = orcamento.Codigo.Trim() + "0";
                            aprox = Util.Aproximar(orcamento.Codigo);
                        }
                        orcamento.Codigo = aprox;

                    }
                }
                catch (Exception err)
                {
                    throw new System.Exception(
                        "ProdOrcamentoDAL - Falha na busca de próximo código de Orcamento\n" + err.Message
                    );
                }
            }
        }

        /// <summary>
        /// Lists every quote, with Descricao as Nome and Seq as Seq, for all branches and statuses,
        /// since the query has no where clause. PesquisaDAL.Pesquisar fills the returned DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {

            DataSet retorno = new DataSet();

            PesquisaDAL.Pesquisar(" select  PcpOrcamentos.Descricao as Nome,  PcpOrcamentos.Seq as Seq  from PcpOrcamentos ", retorno);

            return retorno;
        }
    }
}
