/*
 * Keeps orders in step with invoices and builds order queries. Atualizar takes an invoice and
 * finds which orders its items point to. For each of those orders it recomputes the item
 * quantities, the item and order statuses and the delivery percentage, saves the order through
 * Editar and logs an event through GravarDinamica, all inside one transaction. GetPesq only builds
 * the text of a search query from a Selecao, quoting free values through Literal. Parametrizar
 * fills a command's parameters from an order, and GetTable loads every order by listing its Seq
 * values and reading each one with Ler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        #region Atualizar pelo faturamento
        // A atualização do pedido será feita a partir da nota fiscal
        // Quando gravar uma nota o sistema atualizará o pedido
        public static string Atualizar(MV nota)
        {
            // strRetorno holds the message of the last call made here (Ler, Editar or
            // GravarDinamica), and it is what the method returns; an empty string means that call
            // reported nothing.
            string strRetorno = "";

            // Se nao for uma nota de pedido, nao atualiza o pedido
            if (nota.Fato.Equals("ET"))
            {
                // Returning here, before the transaction opens, means no order is read or written
                // for this fato.
                return "";
            }

            // Distinct order Seq values touched by the invoice, filled by the first loop. Each
            // order is then recomputed and saved once, even when several invoice items point to
            // it.
            IList<string> cPedidos = new List<string>();

            // Inicia a Transação
            TransactionOptions to = new TransactionOptions();
            // ReadCommitted with a 60-second timeout. TransactionScopeOption.Required joins the
            // caller's ambient transaction if there is one, otherwise it starts a new one.
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            // Nothing commits unless scope.Complete is reached. Any exception thrown below leaves
            // the scope without Complete, and disposing it rolls the work back.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // Opening the connection inside the scope enlists it in the transaction.
                        conexao.Open();

                        decimal nQPedida, nQExpedida, nQFaturada, nQCancelada;
                        nQPedida = 0;
                        nQExpedida = 0;
                        nQFaturada = 0;
                        nQCancelada = 0;
                        DateTime dataEnt = DateTime.Now;
                        string codPedido = "";
                        // The reader variable is shared by every item query. It is closed after
                        // each read and again in finally, so the same command can run the next
                        // query on this connection.
                        SqlDataReader dataReader = null;

                        // First pass: maps each invoice item to the order it belongs to.
                        foreach (NotaItem nItem in nota.Itens)
                        {
                            // Items with a null or empty SeqPedidoItem are not tied to any order.
                            // They are skipped here, and the second pass ignores them as well.
                            if (nItem.SeqPedidoItem == null)
                                continue;

                            if (nItem.SeqPedidoItem.Equals(""))
                                continue;

                            comando.Connection = conexao;
                         
                            try
                            {
                                strRetorno = "";

                                string sql = "";
                                sql += " select top 1 ";
                                sql += " PedidosItens.SeqPedido ";
                                sql += " from PedidosItens ";
                                sql += " where PedidosItens.Seq = @SeqItem ";
                                comando.CommandText = sql;
                                // Parameters are cleared because the one command is reused for
                                // every item.
                                comando.Parameters.Clear();
                                comando.Parameters.Add(new SqlParameter("@SeqItem", nItem.SeqPedidoItem));
                                dataReader = comando.ExecuteReader();

                                // codPedido is not reset per item, so when no row matches it keeps
                                // the value from the previous item, or stays empty for the first
                                // item.
                                while (dataReader.Read())
                                {
                                    codPedido = dataReader["SeqPedido"].ToString();
                                }
                                if (dataReader != null)
                                    dataReader.Close();

                                // Linear duplicate check: three invoice items of order 15 leave a
                                // single "15" in cPedidos.
                                bool bAchou = false;
                                foreach(string cCod in cPedidos)
                                {
                                    if (codPedido.Equals(cCod))
                                        bAchou = true;
                                }
                                if (!bAchou)
                                {
                                    cPedidos.Add(codPedido);
                                }
                            }
                            catch (Exception e)
                            {
                                // The wrapper keeps only the inner message text. The exception
                                // propagates out of the scope, so nothing from this call commits.
                                throw new Exception("PedidoDAL - Falha na atualização de item de pedido. \n" + e.Message);
                            }
                            finally
                            {
                                if (dataReader != null)
                                    dataReader.Close();
                            }  
                        }

                        // Passa nos pedidos
                        foreach (string cCodPedido in cPedidos)
                        {
                            // Second pass: each distinct order is read, recomputed, saved and
                            // logged in turn.
                            try
                            {
                                // Lê o pedido
                                Pedido pedido = new Pedido();
                                pedido.Codigo = "";
                                pedido.Seq = cCodPedido.Trim();
                                // Ler gets only the Seq, with an empty Codigo. A non-empty return
                                // skips this order without saving anything.
                                strRetorno = Ler(pedido);

                                if (!strRetorno.Equals(""))
                                    continue;

                                decimal totalItens, itensFechados;
                                totalItens = 0;
                                itensFechados = 0;
                                
                                // Passa nos itens dos pedidos
                                foreach (PedidoItem pItem in pedido.Itens)
                                {
                                    // Passa nos itens da nota
                                    foreach (NotaItem nItem in nota.Itens)
                                    {
                                        // Se nao for a mesma sequencia, coninua o loop
                                        if (nItem.SeqPedidoItem == null || !nItem.SeqPedidoItem.Equals(pItem.Seq))
                                            continue;

                                        // Se a proporcao do item do pedido for zero
                                        if (pItem.Proporcao == 0)
                                            pItem.Proporcao = nItem.Proporcao;

                                        // Qtdade sendo faturada. Tamanho do item do pedido usado na nota
                                        decimal qtdade = nItem.Quantidade * nItem.Proporcao / pItem.Proporcao;
                                        
                                        // Devolucao de entrada ou venda faz subtrair
                                        if (nota.Fato.Equals("EC") || nota.Fato.Equals("SF") || nota.Fato.Equals("EI") || nota.Fato.Equals("ET") || nota.Fato.Equals("EP"))
                                            qtdade = qtdade * -1;
                                        // Num. intermed. não interfere na quantidade faturada
                                        // Por isso só fará diferença se estiver cancelando a nota
                                        if (nota.Operacao.Equals("EXCL") || nota.Operacao.Equals("CANC"))
                                            qtdade = qtdade * -1;

                                        // Atualiza as quantidades
                                        if (nota.TipoNota.Equals("N"))
                                        {
                                            // qtdade is Quantidade * note Proporcao / order
                                            // Proporcao. For example, 10 units of 12 on an order
                                            // item sized 6 gives 10 * 12 / 6 = 20; if both
                                            // proportions are zero the division throws. The sign
                                            // flips for fatos EC, SF, EI, ET and EP, and flips
                                            // again for EXCL or CANC, so deleting a return note of
                                            // 5 adds +5. A TipoNota of N moves both the shipped
                                            // and the invoiced quantity.
                                            pItem.QExpedida += qtdade;
                                            pItem.QFaturada += qtdade;
                                        }
                                        if (nota.TipoNota.Equals("S"))
                                        {
                                            // A TipoNota of S changes only the invoiced quantity.
                                            pItem.QFaturada += qtdade;
                                        }
                                        if (nota.TipoNota.Equals("R"))
                                        {
                                            // A TipoNota of R changes only the shipped quantity.
                                            // Any other TipoNota leaves both unchanged, but the
                                            // status and date logic below still runs.
                                            pItem.QExpedida += qtdade;
                                        }
                                        // Negative results are clamped to zero: QExpedida 3 with
                                        // qtdade -5 ends at 0, not -2.
                                        if (pItem.QExpedida < 0)
                                            pItem.QExpedida = 0;
                                        if (pItem.QFaturada < 0)
                                            pItem.QFaturada = 0;

                                        // Muda o percentual do item do pedido
                                        decimal nPercExp = 0, nPercFat = 0;
                                        // When QPedida is zero both percentages stay 0, so the
                                        // item cannot be closed here.
                                        if (pItem.QPedida != 0)
                                        {
                                            // Truncate drops the decimals. QPedida 50, QFaturada
                                            // 49.9 and QCancelada 0 give 99.8, which truncates to
                                            // 99 and fails the > 99 test; QFaturada 50 gives 100
                                            // and passes.
                                            nPercFat = decimal.Truncate((pItem.QFaturada - pItem.QCancelada) / pItem.QPedida * 100);
                                            nPercExp = decimal.Truncate((pItem.QExpedida - pItem.QCancelada) / pItem.QPedida * 100);
                                        }

                                        // The item closes only when both truncated percentages
                                        // reach at least 100. Status F is set here but never set
                                        // back to A, so a later reversal lowers the quantities
                                        // without reopening the item.
                                        if (nPercExp > 99 && nPercFat > 99)
                                        {
                                            if (pItem.QFaturada < pItem.QPedida )
                                            {
                                                // Any part of QPedida not yet invoiced is recorded
                                                // as cancelled.
                                                pItem.QCancelada = pItem.QPedida - pItem.QFaturada;
                                            }
                                            pItem.Status = "F";
                                        }


                                        // Atualiza a data da última entrega (com N ou R)
                                        if (nota.TipoNota.Equals("N") || nota.TipoNota.Equals("R"))
                                        {
                                            // The item's last-delivery date follows the note's
                                            // emission date only for N and R notes, the types that
                                            // move the shipped quantity.
                                            pItem.DataUltEntrega = nota.DataEmissao;
                                        }

                                    }
                                }   // Fim for itens do pedido

                                // Excução para comparar final com itens
                                totalItens = 0;
                                itensFechados = 0;
                                nQPedida = 0;
                                nQExpedida = 0;
                                nQFaturada = 0;
                                nQCancelada = 0;

                                // Monta comando para atualizar o status dos itens
                                foreach (PedidoItem itemPedido in pedido.Itens)
                                {
                                    // Counts open (A) and closed (F) items; items in any other
                                    // status count toward neither.
                                    if (itemPedido.Status.Equals("A"))
                                        totalItens = totalItens + 1;

                                    if (itemPedido.Status.Equals("F"))
                                        itensFechados = itensFechados + 1;

                                    // Order-wide sums; the ordered, shipped and cancelled totals
                                    // feed PercEntrega below.
                                    nQPedida = nQPedida + itemPedido.QPedida;
                                    nQFaturada = nQFaturada + itemPedido.QPedida;
                                    nQExpedida = nQExpedida + itemPedido.QExpedida;
                                    nQCancelada = nQCancelada + itemPedido.QCancelada;
                                    
                                }

                                // With no open item the order becomes F, or C if none of its items
                                // is F either. Items F and F give F; items that are all in some
                                // third status, or no items at all, give C.
                                if (totalItens == 0)
                                {
                                    pedido.Status = "F";

                                    if (itensFechados == 0)
                                        pedido.Status = "C";
                                }

                                // Muda o percentual de entrega do pedido
                                pedido.PercEntrega = 0;
                                // Skips the division when everything ordered was cancelled. The
                                // result is not truncated: 30 shipped of 100 ordered with 20
                                // cancelled gives 30 / 80 * 100 = 37.5.
                                if (nQPedida - nQCancelada != 0)
                                    pedido.PercEntrega = nQExpedida / (nQPedida - nQCancelada) * 100;

                                if (nota.Fato.Equals("SC") || nota.Fato.Equals("EF") || nota.Fato.Equals("SI") || nota.Fato.Equals("ST") || nota.Fato.Equals("SP"))
                                {
                                    // The order's last-delivery date changes only for fatos SC,
                                    // EF, SI, ST and SP.
                                    pedido.DataUltEntrega = nota.DataEmissao;
                                }

                                // Atualiza o SQL e executa penas se for uma nota
                                pedido.Operacao = "ALTE";
                                // The message from Editar is replaced by the one from
                                // GravarDinamica below, so only the latter can reach the caller.
                                strRetorno = Editar(pedido);

                                // Each processed order gets one event record. It is stamped with
                                // the current time and the note's operator, and carries the order
                                // status just recomputed.
                                PedidoDinamica pedidoDinamica = new PedidoDinamica();
                                pedidoDinamica.SeqPedido = pedido.Seq;
                                pedidoDinamica.Data = DateTime.Now;

                                pedidoDinamica.Responsavel = nota.CodOperador;

                                pedidoDinamica.Tipo = pedido.TipoPedido;
                                pedidoDinamica.Status = pedido.Status;
                                pedidoDinamica.Evento = "FT";
                                pedidoDinamica.Posicao = "ND";
                                pedidoDinamica.Gasto = 0;
                                // INCL logs an invoicing text, or a return text for EC and SF.
                                // Every other operation is logged as exclusion or cancellation.
                                // Each text holds the trimmed series code and the note number.
                                if (nota.Operacao.Equals("INCL"))
                                {
                                    pedidoDinamica.Observacao = "Faturamento. Nota " + nota.Serie.Codigo.Trim() + " " + nota.Numero.ToString();
                                    if (nota.Fato.Equals("EC") || nota.Fato.Equals("SF"))
                                    {
                                        pedidoDinamica.Observacao = "Devolução. Nota " + nota.Serie.Codigo.Trim() + " " + nota.Numero.ToString();
                                    }
                                }
                                else
                                {
                                    pedidoDinamica.Observacao = "Exclusão / Cancelamento da nota " + nota.Serie.Codigo.Trim() + " " + nota.Numero.ToString();
                                }
                                strRetorno = GravarDinamica(pedidoDinamica);
                            }
                            catch (Exception e)
                            {
                                // Same wrapping as the first loop; the exception leaves the scope
                                // before Complete.
                                throw new Exception("PedidoDAL - Falha na atualização de pedido. \n" + e.Message);
                            }
                        }   // Fim foreach pedidos do select

                        if (conexao != null)
                            conexao.Close();

                    }   // Fim comando
                } // Fim conexao

                // Reached only when every order was processed without an exception.
                scope.Complete();

            }   // Fim transação

            // Empty when no invoice item was linked to an order; otherwise it is the result of the
            // last call made.
            return strRetorno;
        }   // Fim do Atualizar
        #endregion

        #region Pesquisar
        public static string GetPesq(Selecao selecao)
        {
            // Monta o comando SQL
            string strRetorno = "";

            // Only the SQL text is built and returned; nothing runs here. Each result row is one
            // order item together with its order header.
            strRetorno += " select ";
            strRetorno += " Pedidos.Codigo, ";
            strRetorno += " Pedidos.Filial, ";
            strRetorno += " Pedidos.Fato, ";
            // The Agente column depends on the Fato pair: customer for SC/EC and EF/SF, cost
            // centre for SI/EI, branch for ST/ET, and '' for any other fato. coalesce turns a
            // missing linked row into ''.
            strRetorno += " case ";
            strRetorno += "   when Pedidos.Fato = 'SC' or Pedidos.Fato = 'EC' then coalesce((select Cliente from PedidosClientes where PedidosClientes.SeqPedido = Pedidos.Seq), '') ";
            strRetorno += "   when Pedidos.Fato = 'EF' or Pedidos.Fato = 'SF' then coalesce((select Cliente from PedidosClientes where PedidosClientes.SeqPedido = Pedidos.Seq), '')    ";
            strRetorno += "   when Pedidos.Fato = 'SI' or Pedidos.Fato = 'EI' then coalesce((select CCusto  from PedidosInternos where PedidosInternos.SeqPedido = Pedidos.Seq), '') ";
            strRetorno += "   when Pedidos.Fato = 'ST' or Pedidos.Fato = 'ET' then coalesce((select Filial  from PedidosTransf   where PedidosTransf.SeqPedido   = Pedidos.Seq), '') ";
            strRetorno += " else '' ";
            strRetorno += " end as Agente, ";
            // AgenteNome uses the same pairing but shows the short name or name from the agent's
            // own table.
            strRetorno += " case ";
            strRetorno += "   when Pedidos.Fato = 'SC' or Pedidos.Fato = 'EC' then coalesce((select Clientes.NomeReduzido from Clientes, PedidosClientes where SeqPedido = Pedidos.Seq and Clientes.Codigo = PedidosClientes.Cliente), '') ";
            strRetorno += "   when Pedidos.Fato = 'SF' or Pedidos.Fato = 'EF' then coalesce((select Clientes.NomeReduzido from Clientes, PedidosClientes where SeqPedido = Pedidos.Seq and Clientes.Codigo = PedidosClientes.Cliente), '') ";
            strRetorno += "   when Pedidos.Fato = 'SI' or Pedidos.Fato = 'EI' then coalesce((select CCustos.NomeReduzido  from CCustos,  PedidosInternos where SeqPedido = Pedidos.Seq and CCustos.Codigo  = PedidosInternos.CCusto), '') ";
            strRetorno += "   when Pedidos.Fato = 'ST' or Pedidos.Fato = 'ET' then coalesce((select Filiais.Nome          from Filiais,  PedidosTransf   where SeqPedido = Pedidos.Seq and Filiais.Codigo = PedidosTransf.Filial), '') ";
            strRetorno += " else '' ";
            strRetorno += " end as AgenteNome, ";
            // Vendedor is filled only for the customer and supplier pairs; the other pairs yield
            // ''.
            strRetorno += " case ";
            strRetorno += "   when Pedidos.Fato = 'SC' or Pedidos.Fato = 'EC' then coalesce((select Vendedor from PedidosClientes where SeqPedido = Pedidos.Seq), '') ";
            strRetorno += "   when Pedidos.Fato = 'SF' or Pedidos.Fato = 'EF' then coalesce((select Vendedor from PedidosClientes where SeqPedido = Pedidos.Seq), '') ";
            strRetorno += "   when Pedidos.Fato = 'SI' or Pedidos.Fato = 'EI' then '' ";
            strRetorno += "   when Pedidos.Fato = 'ST' or Pedidos.Fato = 'ET' then '' ";
            strRetorno += " else '' ";
            strRetorno += " end as Vendedor, ";
            // Style 103 makes SQL Server format the dates as dd/mm/yyyy.
            strRetorno += " convert(char(10), Pedidos.Datta, 103) as Data, ";
            strRetorno += " convert(char(10), Pedidos.DattaPrevEntrega, 103) as 'Data Prev', ";
            // A and F are shown as words; any other status code is shown as stored.
            strRetorno += " case ";
            strRetorno += "   when Pedidos.Estatus = 'A' then 'Aberto' ";
            strRetorno += "   when Pedidos.Estatus = 'F' then 'Fechado' ";
            strRetorno += " else Pedidos.Estatus ";
            strRetorno += " end as Status, ";
            strRetorno += " Pedidos.NumeroExterno as 'Num Ext', ";
            strRetorno += " PedidosItens.Alternativo as Produto, ";
            strRetorno += " PedidosItens.Nome as Nome, ";
            // The four quantities are converted to decimal(11,4), so they always show four
            // decimals.
            strRetorno += " convert(decimal(11,4), PedidosItens.QPedida) as 'Q Pedida', ";
            strRetorno += " convert(decimal(11,4), PedidosItens.QExpedida) as 'Q Expedida', ";
            strRetorno += " convert(decimal(11,4), PedidosItens.QFaturada) as 'Q Faturada', ";
            strRetorno += " convert(decimal(11,4), PedidosItens.QCancelada) as 'Q Cancelada', ";
            strRetorno += " PedidosItens.Unidade as Unidade, ";
            strRetorno += " PedidosItens.Tipo as Tipo, ";
            // The O.S. code is reached through the item's SeqGF, then PcpGF, then PcpOS; it is ''
            // when there is no match.
            strRetorno += " coalesce((select PcpOS.Codigo from PcpOS, PcpGf where PcpGF.Seq = PedidosItens.SeqGF and PcpOS.Seq = PcpGF.SeqOS), '') as 'O.S.' ";
            strRetorno += " from PedidosItens, Pedidos ";
            
            // A join is added only for the fato groups that are selected, and several can be added
            // to the same query.
            if (selecao.FatoSC || selecao.FatoEC)
            {
                strRetorno += " left join PedidosClientes ";
                // The agent range sits in the ON clause of a left join. An order outside the range
                // still appears, with nulls in the joined columns; the range only limits which
                // rows attach. Literal quotes both bounds.
                strRetorno += "        on PedidosClientes.Cliente between '" + Literal(selecao.CodAgenteInf) + "' and '" + Literal(selecao.CodAgenteSup) + "' ";
                strRetorno += "       and PedidosClientes.SeqPedido = Pedidos.Seq ";
                // The seller bound is added only when the range differs from the default of "" to
                // "z".
                if (!selecao.CodVendedorInf.Equals("") || !selecao.CodVendedorSup.Equals("z"))
                {
                    strRetorno += "   and PedidosClientes.Vendedor between '" + Literal(selecao.CodVendedorInf) + "' and '" + Literal(selecao.CodVendedorSup) + "' ";
                }
            }
            if (selecao.FatoEF || selecao.FatoSF)
            {
                strRetorno += " left join PedidosFornec ";
                strRetorno += "        on PedidosFornec.Fornecedor between '" + Literal(selecao.CodAgenteInf) + "' and '" + Literal(selecao.CodAgenteSup) + "' ";
                strRetorno += "       and PedidosFornec.SeqPedido = Pedidos.Seq ";
                if (!selecao.CodVendedorInf.Equals("") || !selecao.CodVendedorSup.Equals("z"))
                {
                    // Same default test, applied to the buyer column of the supplier join.
                    strRetorno += " and PedidosFornec.Comprador between '" + Literal(selecao.CodVendedorInf) + "' and '" + Literal(selecao.CodVendedorSup) + "' ";
                }
            }
            if (selecao.FatoSI || selecao.FatoEI)
            {
                strRetorno += " left join PedidosInternos ";
                strRetorno += "        on PedidosInternos.CCusto between '" + Literal(selecao.CodAgenteInf) + "' and '" + Literal(selecao.CodAgenteSup) + "' ";
                strRetorno += "       and PedidosInternos.SeqPedido = Pedidos.Seq ";
            }
            if (selecao.FatoET || selecao.FatoST)
            {
                strRetorno += " left join PedidosTransf ";
                strRetorno += "        on PedidosTransf.Filial between '" + Literal(selecao.CodAgenteInf) + "' and '" + Literal(selecao.CodAgenteSup) + "' ";
                strRetorno += "       and PedidosTransf.SeqPedido = Pedidos.Seq ";
            }

            // This condition is what joins the two tables listed in the from clause.
            strRetorno += " where PedidosItens.SeqPedido = Pedidos.Seq ";
            if (!selecao.MostrarItens)
            {
                // Without item detail, only the row with Item = 1 of each order remains.
                strRetorno += " and PedidosItens.Item = 1 ";
            }
            // Further filters come from MontaWhere; its text is appended before the order by
            // clause.
            strRetorno += MontaWhere(selecao);
            strRetorno += " order by Pedidos.Codigo, PedidosItens.Item ";
            
            return strRetorno;
        }

        // Escapa aspas simples para uso do valor dentro de um literal SQL
        private static string Literal(string valor)
        {
            // Trims first, then doubles every single quote: " a'b " becomes "a''b". A null value
            // throws.
            return valor.Trim().Replace("'", "''");
        }

        #endregion

        #region Gravar

        private static void Parametrizar(SqlCommand comando, Pedido pedido)
        {
            // Cleared first so that one command can be filled again for another order.
            comando.Parameters.Clear();
            comando.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));
            comando.Parameters.Add(new SqlParameter("@Fato", pedido.Fato));
            // Filial, Transacao, CPG, Transportadora, CFOP and Natureza must be non-null, since
            // only members read from them are sent.
            comando.Parameters.Add(new SqlParameter("@Filial", pedido.Filial.Codigo));
            comando.Parameters.Add(new SqlParameter("@Codigo", pedido.Codigo));
            comando.Parameters.Add(new SqlParameter("@Tipo", pedido.TipoPedido));

            comando.Parameters.Add(new SqlParameter("@FormaNegociacao", pedido.Transacao.Codigo));

            comando.Parameters.Add(new SqlParameter("@Datta", pedido.DataPedido));
            comando.Parameters.Add(new SqlParameter("@DattaPrevEntrega", pedido.DataPrevEntrega));
            comando.Parameters.Add(new SqlParameter("@Estatus", pedido.Status));
            comando.Parameters.Add(new SqlParameter("@PercEntrega", pedido.PercEntrega));
            comando.Parameters.Add(new SqlParameter("@CPG", pedido.CPG.Codigo));
            comando.Parameters.Add(new SqlParameter("@Transportadora", pedido.Transportadora.Codigo));
            comando.Parameters.Add(new SqlParameter("@Texto", pedido.Texto));
            comando.Parameters.Add(new SqlParameter("@Valor", pedido.Valor));

            comando.Parameters.Add(new SqlParameter("@Liberacao", pedido.Liberacao));
            comando.Parameters.Add(new SqlParameter("@LiberacaoOperador", pedido.LiberacaoOperador));
            comando.Parameters.Add(new SqlParameter("@LiberacaoDatta", pedido.LiberacaoData));
            comando.Parameters.Add(new SqlParameter("@CFOP", pedido.CFOP.Codigo));
            comando.Parameters.Add(new SqlParameter("@CFOPDescricao", pedido.CFOP.Descricao));
            comando.Parameters.Add(new SqlParameter("@Destinacao", pedido.Destinacao));
            comando.Parameters.Add(new SqlParameter("@Natureza", pedido.Natureza.Codigo));
            comando.Parameters.Add(new SqlParameter("@DescontoValor", pedido.VrDesconto));
            comando.Parameters.Add(new SqlParameter("@DescontoPerc", pedido.PercDesconto));
            comando.Parameters.Add(new SqlParameter("@DescontoCalc", pedido.DescontoCalc));
            comando.Parameters.Add(new SqlParameter("@Deducoes", pedido.VrDeducoes));
            comando.Parameters.Add(new SqlParameter("@DespesaDentro", pedido.VrDespesaDentro));
            comando.Parameters.Add(new SqlParameter("@DespesaFora", pedido.VrDespesaFora));
            comando.Parameters.Add(new SqlParameter("@Razao", pedido.Razao));
            comando.Parameters.Add(new SqlParameter("@RazaoPositiva", pedido.RazaoPositiva));
            comando.Parameters.Add(new SqlParameter("@RazaoNegativa", pedido.RazaoNegativa));
            comando.Parameters.Add(new SqlParameter("@IPI", pedido.IPI));
            comando.Parameters.Add(new SqlParameter("@ICMS", pedido.ICMS));
            comando.Parameters.Add(new SqlParameter("@ICMR", pedido.ICMR));
            comando.Parameters.Add(new SqlParameter("@ISS", pedido.ISS));
            comando.Parameters.Add(new SqlParameter("@Padrao", pedido.Padrao));
            comando.Parameters.Add(new SqlParameter("@NumeroExterno", pedido.NumeroExterno));
            comando.Parameters.Add(new SqlParameter("@Tic", pedido.Tic));
            comando.Parameters.Add(new SqlParameter("@HorarioEntrega", pedido.HorarioEntrega));
            comando.Parameters.Add(new SqlParameter("@SubstitutoTributario", pedido.SubstitutoTributario));
            comando.Parameters.Add(new SqlParameter("@Observacao", pedido.TextoObserv));
            comando.Parameters.Add(new SqlParameter("@Posicao", pedido.Posicao));
            comando.Parameters.Add(new SqlParameter("@Qualidade", pedido.Qualidade));
            comando.Parameters.Add(new SqlParameter("@DespesaComercial", pedido.DespesaComercial));
            comando.Parameters.Add(new SqlParameter("@CCusto", pedido.CodCCusto));
            comando.Parameters.Add(new SqlParameter("@Origem", pedido.Origem));
            comando.Parameters.Add(new SqlParameter("@Cifob", pedido.CifFob));

            // A code that is blank after trimming is sent as NULL rather than as text; "  "
            // becomes DBNull.
            if (pedido.CodMunicipioPrestServ.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@CodMunicPrestServ", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@CodMunicPrestServ", pedido.CodMunicipioPrestServ));
            }

            // Same blank-to-NULL rule for the fiscal observation code.
            if (pedido.CodObsFiscal.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@CodObsFiscal", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@CodObsFiscal", pedido.CodObsFiscal));
            }

            // Same blank-to-NULL rule for the complementary information code.
            if (pedido.CodInfCompl.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@CodInfCompl", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@CodInfCompl", pedido.CodInfCompl));
            }

            // A date that formats as 01/01/1900 is treated as no date and sent as NULL.
            if (pedido.DataUltEntrega.ToString("dd/MM/yyyy").Equals("01/01/1900"))
            {
                comando.Parameters.Add(new SqlParameter("@DattaUltEntrega", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("DattaUltEntrega", pedido.DataUltEntrega));
            }

        }
        
        #endregion

        #region Coleções

        public static IList<Pedido> GetTable()
        {
            IList<Pedido> itens = new List<Pedido>();
            IList<string> cPedidos = new List<string>();
            SqlDataReader dataReader = null;

            // Loads every order in the table, with no filter.
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = "";
                    sql += "  select  ";
                    sql += "  Pedidos.Seq   ";
                    sql += " from Pedidos  ";

                    comando.CommandText = sql;
                    // All Seq values are collected into cPedidos first; the orders are then read
                    // one by one through Ler.
                    dataReader = comando.ExecuteReader();
                    while (dataReader.Read())
                    {
                        cPedidos.Add(dataReader["Seq"].ToString());
                    }

                    // Passa nos pedidos
                    foreach (string cCodPedido in cPedidos)
                    {
                        // Lê o pedido
                        Pedido pedido = new Pedido();
                        pedido.Seq = cCodPedido;
                        // The string returned by Ler is ignored, so the order is added even if Ler
                        // reported a message.
                        Ler(pedido);

                        // Adiciona
                        itens.Add(pedido);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is rewrapped with only the inner message text.
                    throw new Exception("PedidoDAL - Falha na coleta de pedidos. \n" + e.Message);
                }
                finally
                {
                    // The finally block closes the reader and then the connection, whether or not
                    // an exception occurred.
                    if (dataReader != null)
                        dataReader.Close();

                    if (conexao != null)
                        conexao.Close();
                }

                // The list is empty when the Pedidos table has no rows.
                return itens;
            }
        }




        #endregion
    }
}
