/*
 * Validates an order, with its items, taxes, installments and transport data, and inserts
 * order-event records inside a transaction. Most Consistir methods return an empty string when the
 * value passes and a message ending in a newline when it fails. Consistir concatenates these, so
 * the caller gets every failure found in one string rather than stopping at the first. Many checks
 * hand the work to Util helpers or to another DAL's Ler or Consistir, and read a non-empty result
 * as failure. Restrictions come from shared settings: Comum holds the restricted branch, customer
 * and operator, and Parametro holds the connection and the inactive-product rule.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        /// <summary>
        /// Validates the event with ConsistirDinamica, then inserts one PedidosDinamica row inside
        /// a transaction. It returns "" on success and throws on any failure. Validation errors,
        /// insert errors and connection errors all pass through the outer catch, so the final
        /// message carries both prefixes, for example "Falha na dinâmica de pedido" followed by
        /// "Erros detectados na dinâmica" and the list of errors.
        /// </summary>
        public static string GravarDinamica(PedidoDinamica dinamica)
        {
            try
            {
                // Validation runs before any connection is opened, so an invalid event never
                // touches the database.
                string msg = ConsistirDinamica(dinamica);
                if (!msg.Equals(""))
                { throw new Exception("PedidoDAL - Erros detectados na dinâmica. \n" + msg); }
                // ReadCommitted isolation with a 60-second timeout. If the scope runs past the
                // timeout, the transaction is aborted instead of committed.
                var opcoes = new TransactionOptions();
                opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                opcoes.Timeout = TimeSpan.FromSeconds(60);
                // The connection is opened inside the scope, so it enlists in this ambient
                // transaction. The insert is kept only if Complete is reached.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
                {
                    using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                    {
                        using (SqlCommand command = conn.CreateCommand())
                        {
                            conn.Open();
                            try
                            {
                                string strSQL = "";
                                // Inclui dinamica
                                strSQL = "";
                                strSQL += " insert into PedidosDinamica ( ";
                                strSQL += " Empresa,  ";
                                strSQL += " SeqPedido,  ";
                                strSQL += " Datta,  ";
                                strSQL += " Responsavel,  ";
                                strSQL += " Tipo, ";
                                strSQL += " Estatus, ";
                                strSQL += " Evento, ";
                                strSQL += " Posicao, ";
                                strSQL += " Gasto, ";
                                strSQL += " Observacao,  ";
                                strSQL += " Edicao,  ";
                                strSQL += " Operador ";
                                strSQL += " ) values ( ";
                                // The Empresa column is always written as the literal '001'. It
                                // does not come from the event object.
                                strSQL += " '001', ";
                                strSQL += " @SeqPedido,  ";
                                strSQL += " @Datta,  ";
                                strSQL += " @Responsavel,  ";
                                strSQL += " @Tipo, ";
                                strSQL += " @Status, ";
                                strSQL += " @Evento, ";
                                strSQL += " @Posicao,  ";
                                strSQL += " @Gasto,  ";
                                strSQL += " @Observacao,  ";
                                // Edicao gets a timestamp formatted to hundredths of a second. For
                                // example, 5 March 2024 at 14:07:09.45 becomes "2024030514070945".
                                // It is built into the SQL text instead of being passed as a
                                // parameter.
                                strSQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                strSQL += " @Operador ";
                                strSQL += " ) ";
                                command.CommandText = strSQL;
                                // Clears any parameters before adding them, so the command never
                                // carries parameters from an earlier run.
                                command.Parameters.Clear();
                                command.Parameters.Add(new SqlParameter("@SeqPedido", dinamica.SeqPedido));
                                command.Parameters.Add(new SqlParameter("@Datta", dinamica.Data));
                                command.Parameters.Add(new SqlParameter("@Responsavel", dinamica.Responsavel));
                                command.Parameters.Add(new SqlParameter("@Tipo", dinamica.Tipo));
                                command.Parameters.Add(new SqlParameter("@Status", dinamica.Status));
                                command.Parameters.Add(new SqlParameter("@Evento", dinamica.Evento));
                                command.Parameters.Add(new SqlParameter("@Posicao", dinamica.Posicao));
                                command.Parameters.Add(new SqlParameter("@Gasto", dinamica.Gasto));
                                command.Parameters.Add(new SqlParameter("@Observacao", dinamica.Observacao));
                                // When no operator code is set, an empty string is stored instead
                                // of passing null to the parameter.
                                command.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                                // An error here is rethrown with the "inclusão" prefix. Complete
                                // is then skipped, and disposing the scope rolls the insert back.
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            { throw new Exception("PedidoDAL - Falha na inclusão de dinâmica de pedido. \n" + ex.Message); }
                        
                            // Marks the transaction to commit. The commit itself happens when the
                            // scope is disposed after the using blocks close.
                            scope.Complete();
                        }
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure in this method, including the validation exception thrown
                // above, with this outer prefix.
                throw new Exception("PedidoDAL - Falha na dinâmica de pedido. \n" + ex.Message);
            }
        }



        /// <summary>
        /// Runs every header, item, tax, installment and transport check on the order and joins
        /// their messages. It returns "" when all checks pass, and otherwise the joined text under
        /// a single header line. A null sub-object such as Filial, Agente or Transportadora causes
        /// an exception, which is rethrown with the "consistência" prefix instead of being returned
        /// as a message.
        /// </summary>
        public static string Consistir(Pedido pedido)
        {
            string msg = "";
            try
            {
                // The header checks run in a fixed order, and each one appends its message no
                // matter what the earlier checks found.
                msg += ConsistirFato(pedido.Fato);
                msg += ConsistirFilial(pedido.Filial.Codigo);
                msg += ConsistirCodigo(pedido.Codigo);
                msg += ConsistirCodigoExterno(pedido.NumeroExterno);
                msg += ConsistirAgente(pedido.Fato, pedido.Agente.Codigo.ToString());
                msg += ConsistirVendedor(pedido.Vendedor.Codigo);
                msg += ConsistirTransacao(pedido.Fato, pedido.Transacao.Codigo);
                // The order date and the typing date are both checked with the order-date rule,
                // under the same message text.
                msg += ConsistirDataPedido(pedido.DataPedido.ToString());
                msg += ConsistirDataPedido(pedido.DataDigitacao.ToString());
                msg += ConsistirDataPrevEntrega(pedido.DataPedido.ToString(), pedido.DataPrevEntrega.ToString());
                msg += ConsistirDataUltEntrega(pedido.DataPedido.ToString(), pedido.DataUltEntrega.ToString());
                msg += ConsistirTiposPedido(pedido.TipoPedido);
                msg += ConsistirPercEntrega(pedido.PercEntrega.ToString());
                msg += ConsistirNatureza(pedido.Natureza.Codigo);
                // The order-level CFOP is checked with tipoNota "N", so a CFOP flagged for
                // consignment is rejected here. The item and tax CFOP checks below use the same
                // setting.
                msg += ConsistirCFOP(pedido.Fato, pedido.CFOP.Codigo, "N");
                msg += ConsistirCCusto(pedido.CodCCusto, pedido.Filial.Codigo);
                msg += ConsistirValor(pedido.Valor.ToString());
                msg += ConsistirTexto(pedido.Texto);
                msg += ConsistirLiberacao(pedido.Liberacao);
                msg += ConsistirLiberacaoData(pedido.LiberacaoData.ToString());
                msg += ConsistirLiberacaoOperador(pedido.LiberacaoOperador);
                msg += ConsistirPedidoCliente(pedido.SeqPedidoSC);
                msg += ConsistirEnderecoEntrega(pedido.Agente.Codigo, pedido.CodEnderecoEntrega);
                // Each item always gets its product check. The remaining item checks run only
                // while msg is still empty, so a single earlier error, even one from the header,
                // skips the detail checks for that item and for every later item.
                foreach (PedidoItem item in pedido.Itens)
                {
                    msg += ConsistirProduto(item.Produto.Codigo);
                    if (msg.Equals(""))
                    {
                        msg += ConsistirItemNumero(item.Item.ToString());
                        msg += ConsistirNome(item.Nome);
                        msg += ConsistirQuantidadePedida(item.Produto, item.QPedida.ToString());
                        msg += ConsistirQuantidadeExpedida(item.Produto, item.QExpedida.ToString());
                        msg += ConsistirQuantidadeFaturada(item.Produto, item.QFaturada.ToString());
                        msg += ConsistirQuantidadeCancelada(item.Produto, item.QCancelada.ToString());
                        msg += ConsistirQuantidade(item.Produto, item.QPedida.ToString(), item.QExpedida.ToString(), item.QFaturada.ToString(), item.QCancelada.ToString());
                        msg += ConsistirUnidade(item.Unidade);
                        msg += ConsistirPrecoUnitario(item.Produto, item, item.VrUnit.ToString());
                        msg += ConsistirCFOP(pedido.Fato, item.CFOP.Codigo, "N");
                        msg += ConsistirVendedor(item.CodVendedor);
                        msg += ConsistirTexto(item.Texto);
                        // Checks the item's ICMS CST against the order's fato through CSTDAL.
                        msg += ConsistirCST("ICMS", pedido.Fato, item.CSTICMS);
                        // Every tax on the item gets the full set of field checks, including a CST
                        // check for that tax type. Taxes of type ICMR or ISS pass the CST check
                        // without any lookup.
                        foreach (MVImposto imposto in item.Impostos)
                        {
                            msg += ConsistirCodImposto(imposto.TipoImposto);
                            msg += ConsistirCFOP(pedido.Fato, imposto.CodCFOP, "N");
                            msg += ConsistirVrBaseImposto(imposto.VrBase.ToString());
                            msg += ConsistirVrImposto(imposto.Valor.ToString());
                            msg += ConsistirAliquotaImposto(imposto.Aliquota.ToString());
                            msg += ConsistirPercRedBaseImposto(imposto.PercRedBase.ToString());
                            msg += ConsistirPercAgregadoImposto(imposto.PercAgregado.ToString(), imposto.TipoImposto);
                            msg += ConsistirFlagSomaNotaImposto(imposto.FlagSomaNota.ToString());
                            msg += ConsistirFlagSomaRedImposto(imposto.FlagSomaRed.ToString());
                            msg += ConsistirFlagCredDebImposto(imposto.FlagCredDeb.ToString());
                            msg += ConsistirEsquemaLFImposto(imposto.CodEsquemaLF.ToString());
                            msg += ConsistirPercAproveitamentoImposto(imposto.PercAproveitamento.ToString());
                            msg += ConsistirCST(imposto.TipoImposto, pedido.Fato, imposto.CST);
                        }
                        // After the per-tax checks, looks across the whole tax list of the item
                        // for repeated entries.
                        msg += ConsistirDuplicidadeImposto(item.Impostos);
                    }
                }
                // Installments are validated only for fato SC, EC, SF or EF. For SI, EI, ST and
                // ET, the Parcelas list is not inspected at all.
                if (pedido.Fato.Equals("SC") || pedido.Fato.Equals("EC") || pedido.Fato.Equals("SF") || pedido.Fato.Equals("EF"))
                {
                    foreach (MVParcela parc in pedido.Parcelas)
                    {
                        msg += ConsistirParcelaParcela(parc.Parcela);
                        msg += ConsistirTaxaParcela(parc.Taxa.ToString());
                        msg += ConsistirValorParcela(parc.Valor.ToString());
                        msg += ConsistirDataVencimentoParcela(parc.DataVenc.ToString());
                        msg += ConsistirEspecieParcela(parc.CodEspecie.ToString());
                        msg += ConsistirNaturezaParcela(parc.CodNatureza.ToString());
                        msg += ConsistirCarteiraParcela(parc.CodCarteira.ToString());
                        msg += ConsistirTaxaPermanenciaParcela(parc.TaxaPermanencia.ToString());
                        msg += ConsistirDiasPermanenciaParcela(parc.DiasPermanencia.ToString());
                        msg += ConsistirTaxaAdministrativaParcela(parc.TaxaAdminist.ToString());
                        msg += ConsistirDescontoIncondicionalParcela(parc.DescIncond.ToString());
                    }
                    // The checks on the list as a whole run after the per-installment ones:
                    // duplicate installments, the sum of rates, and the sum of values against the
                    // order total.
                    msg += ConsistirDuplicidadeParcela(pedido.Parcelas);
                    msg += ConsistirSomaTaxasParcela(pedido.Parcelas);
                    msg += ConsistirSomaValoresParcela(pedido.Parcelas, pedido.Valor);
                }
                // Freight and carrier data are checked for the installment fatos plus ST and ET.
                // For SI and EI they are not checked.
                if (pedido.Fato.Equals("SC") || pedido.Fato.Equals("EC") || pedido.Fato.Equals("SF") || pedido.Fato.Equals("EF") || pedido.Fato.Equals("ST") || pedido.Fato.Equals("ET"))
                {
                    msg += ConsistirCifob(pedido.CifFob);
                    msg += ConsistirIndicadorPresencial(pedido.Presencial);
                    msg += ConsistirFrete(pedido.VrFrete.ToString());
                    msg += ConsistirPesoLiquido(pedido.PesoLiquido.ToString());
                    msg += ConsistirPesoBruto(pedido.PesoBruto.ToString());
                    msg += ConsistirTransportadora(pedido.Transportadora.Codigo);
                    msg += ConsistirTransportadoraNome(pedido.Transportadora.Nome);
                    msg += ConsistirTransportadoraPlaca(pedido.Transportadora.Placa);
                    msg += ConsistirTransportadoraEndereco(pedido.Transportadora.Endereco.Logradouro);
                    msg += ConsistirTransportadoraMunicipio(pedido.Transportadora.Endereco.CodMunicipio);
                    msg += ConsistirTransportadoraEstado(pedido.Transportadora.Endereco.Estado);
                    msg += ConsistirTransportadoraVia(pedido.Transportadora.Via);
                    msg += ConsistirTransportadoraTipo(pedido.Transportadora.Tipo);
                }
                // The header line is added only when something failed, so an empty result keeps
                // meaning the order is valid.
                if (!msg.Equals("")) msg = "PedidoDAL - Erros detectados na persistência.\n" + msg;
                return msg;
            }
            catch (Exception ex)
            {
                // Exceptions raised while checking are not turned into validation messages. They
                // are rethrown with this prefix and the original message text.
                throw new Exception("PedidoDAL - Falha na consistência de pedido. \n" + ex.Message);
            }
        }

        /// <summary>
        /// Accepts x only if Util.ConsistirFaixa finds it among Pedido.FatosValidos.
        /// </summary>
        public static string ConsistirFato(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, Pedido.FatosValidos).Equals("")) msg = "Fato inválido.  " + x.ToString() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Code must be 1 to 12 characters, using only digits, uppercase letters and hyphens.
        /// "AB-123" passes. "ab12" fails because of the lowercase letters, and the empty string and
        /// a 13-character code also fail.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string msg = "";
            if (!Regex.IsMatch(x, @"(^[0-9A-Z-]{1,12}$)"))
            {
                msg = "Código inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The branch must exist according to FilialDAL.Ler. When Comum.CodFilialRestrita is
        /// non-blank, the branch must also equal it after trimming. A blank restriction allows any
        /// existing branch.
        /// </summary>
        public static string ConsistirFilial(string x)
        {
            var filial = new Filial();
            filial.Codigo = x;
            string msg = FilialDAL.Ler(filial);
            if (!msg.Equals(""))
            {
                msg = "Filial inválida. " + x + Environment.NewLine;
            }
            else
            {
                if (!Comum.CodFilialRestrita.Trim().Equals(""))
                {
                    if (!x.Trim().Equals(Comum.CodFilialRestrita.Trim()))
                    {
                        msg = "Filial restrita. " + x + Environment.NewLine;
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Validates the order's counterpart against a different table depending on fato. SC, EC,
        /// SF and EF look it up as a Clifor, SI and EI as a cost centre, and ST and ET as a
        /// destination branch. Any other fato returns "" without a lookup. In every branch the
        /// entity must exist and have status "A".
        /// </summary>
        public static string ConsistirAgente(string fato, string x)
        {
            string msg = "";
            if (fato.Equals("SC") || fato.Equals("EC") || fato.Equals("SF") || fato.Equals("EF"))
            {
                var agente = new Clifor();
                agente.Codigo = x.Trim();
                msg = CliforDAL.Ler(agente);
                if (!msg.Equals(""))
                {
                    msg = "Clifor inválido. " + fato + x + Environment.NewLine;
                }
                else
                {
                    // When a customer restriction is set, a valid customer with another code still
                    // fails. The restriction message and the inactive message can both be appended
                    // to the result.
                    if (!Comum.CodClienteRestrito.Trim().Equals(""))
                    {
                        if (!x.Trim().Equals(Comum.CodClienteRestrito.Trim()))
                        {
                            msg += "Clifor restrito. " + fato + x + Environment.NewLine;
                        }
                    }
                    if (!agente.Status.Trim().Equals("A"))
                    {
                        msg += "Clifor não ativo. " + x + Environment.NewLine;
                    }
                 }
            }
            if (fato.Equals("SI") || fato.Equals("EI"))
            {
                var agente = new CCusto();
                agente.Codigo = x.Trim();
                msg = CCustoDAL.Ler(agente);
                if (!msg.Equals(""))
                {
                    msg = "Centro de Custo inválido. " + x + Environment.NewLine;
                }
                else
                {
                    if (!agente.Status.Trim().Equals("A"))
                    {
                        msg += "Centro de Custo não ativo. " + x + Environment.NewLine;
                    }
                }
            }
            // For transfers, the agent code is read as a branch code. Only existence and status
            // are checked; the restricted-branch rule is not applied here.
            if (fato.Equals("ST") || fato.Equals("ET"))
            {
                var agente = new Filial();
                agente.Codigo = x.Trim();
                msg = FilialDAL.Ler(agente);
                if (!msg.Equals(""))
                {
                    msg = "Filial de destino inválido. " + x + Environment.NewLine;
                }
                else
                {
                    if (!agente.Status.Trim().Equals("A"))
                    {
                        msg += "Filial de destino não ativo. " + x + Environment.NewLine;
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// The salesperson must exist according to VendedorDAL.Ler and have trimmed status "A".
        /// This check also runs for each item's CodVendedor.
        /// </summary>
        public static string ConsistirVendedor(string x)
        {
            var vendedor = new Vendedor();
            vendedor.Codigo = x.Trim();
            string msg = VendedorDAL.Ler(vendedor);
            if (!msg.Equals(""))
            {
                msg = "Vendedor inválido. " + x + Environment.NewLine;
            }
            else
            {
                if (!vendedor.Status.Trim().Equals("A"))
                {
                    msg += "Vendedor não ativo. " + x + Environment.NewLine;
                }
            }
            return msg;
         }

        /// <summary>
        /// The transaction must exist, and its flag for the given fato must be "S".
        /// </summary>
        public static string ConsistirTransacao(String fato, string x)
        {
            var item = new Transacao();
            item.Codigo = x.Trim();
            string msg = TransacaoDAL.Ler(item);
            if (!msg.Equals(""))
            {
                msg = "Transação inválida. " + x + Environment.NewLine;
            }
            else
            {
                // && binds tighter than ||, so each line is a separate fato-and-flag pair. For
                // example, with fato "SF" and FlagSF "N" the check fails. A fato outside the eight
                // listed codes never fails this test.
                if (fato.Trim().Equals("SC") && !item.FlagSC.Equals("S") ||
                    fato.Trim().Equals("EC") && !item.FlagEC.Equals("S") ||
                    fato.Trim().Equals("SF") && !item.FlagSF.Equals("S") ||
                    fato.Trim().Equals("EF") && !item.FlagEF.Equals("S") ||
                    fato.Trim().Equals("SI") && !item.FlagSI.Equals("S") ||
                    fato.Trim().Equals("EI") && !item.FlagEI.Equals("S") ||
                    fato.Trim().Equals("ST") && !item.FlagST.Equals("S") ||
                    fato.Trim().Equals("ET") && !item.FlagET.Equals("S"))
                {
                    msg += "Transação não é adequada ao fato. " + x + Environment.NewLine;
                }
            }
            return msg;
        }

        /// <summary>
        /// Reads the CFOP and checks it against the fato in the same flag-per-fato way as
        /// ConsistirTransacao. When tipoNota is "N", it also rejects CFOPs flagged for consignment
        /// on either side. Both kinds of mismatch can be reported together.
        /// </summary>
        public static string ConsistirCFOP(string fato, string cfop, string tipoNota)
        {
            var item = new CFOP();
            item.Codigo = cfop;
            string msg = CFOPDAL.Ler(item);
            if (!msg.Equals(""))
            {
                // A CFOP that cannot be read is reported at once, without the fato and consignment
                // checks.
                return msg = "CFOP inválida. " + cfop + Environment.NewLine;
            }
            else
            {
                if (fato.Trim().Equals("SC") && !item.SaiCliente.Equals("S") ||
                    fato.Trim().Equals("EC") && !item.EntCliente.Equals("S") ||
                    fato.Trim().Equals("SF") && !item.SaiFornec.Equals("S") ||
                    fato.Trim().Equals("EF") && !item.EntFornec.Equals("S") ||
                    fato.Trim().Equals("SI") && !item.SaiInterna.Equals("S") ||
                    fato.Trim().Equals("EI") && !item.EntInterna.Equals("S") ||
                    fato.Trim().Equals("ST") && !item.SaiTransf.Equals("S") ||
                    fato.Trim().Equals("ET") && !item.EntTransf.Equals("S"))
                {
                    msg += "CFOP " + cfop + " não é adequada ao fato " + fato + Environment.NewLine;
                }
                // Either consignment flag set to "S" fails when tipoNota is "N", whatever the
                // fato.
                if (tipoNota.Trim().Equals("N") && item.SaiConsignacao.Equals("S") ||
                    tipoNota.Trim().Equals("N") && item.EntConsignacao.Equals("S"))
                {
                    msg +="CFOP " + cfop + " não é adequada a consignação quando o pedido é do tipo " + tipoNota + Environment.NewLine;
                }
             return msg;
            }
        }

        /// <summary>
        /// Relies on NaturezaDAL.Consistir and replaces whatever it returns with its own short
        /// message.
        /// </summary>
        public static string ConsistirNatureza(string x)
        {
            string msg = "";
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                msg = "Natureza inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The cost centre must exist, be active, and belong to the given branch. The codes are
        /// compared after trimming. An inactive cost centre from another branch produces two lines.
        /// </summary>
        public static string ConsistirCCusto(string ccusto, string filial)
        {
            var item = new CCusto();
            item.Codigo = ccusto;
            string msg = CCustoDAL.Ler(item);
            if (!msg.Equals(""))
            {
                msg = "C Custo inválido. " + ccusto + Environment.NewLine;
            }
            else
            {
                if (!item.Status.Trim().Equals("A"))
                {
                    msg += "C Custo não ativo. " + ccusto + Environment.NewLine;
                }
                if (!item.CodFilial.Trim().Equals(filial.Trim()))
                {
                    msg += "C Custo não é da filial. " + ccusto + Environment.NewLine;
                }
            }
            return msg;
        }
        /// <summary>
        /// The order value goes through Util.ConsistirNum with the arguments 2, 0.01 and
        /// 99999999999.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x,2,(decimal).01,99999999999).Equals(""))msg = "Valor inválido. " + x.ToString() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The external number goes through Util.ConsistirAlfaBranco with length 16.
        /// </summary>
        public static string ConsistirCodigoExterno(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x, 16).Equals("")) msg = "Código externo inválido. " + x.ToString() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// The date string goes through Util.ConsistirData with the arguments 7200 and 1.
        /// ConsistirDataPrevEntrega calls this method too.
        /// </summary>
        public static string ConsistirDataPedido(string x)
        {
            string msg = "";
            if (!Util.ConsistirData(x, 7200, 1).Equals(""))
            {
                msg = "Data do pedido inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// Checks the expected delivery date in three steps. If the order date fails its own check,
        /// the delivery date is rejected without being examined. Next, the delivery date must pass
        /// ConsistirData with 7200 and 360. Finally, it must not be earlier than the order date.
        /// </summary>
        public static string ConsistirDataPrevEntrega(string dataPedido, string dataEntrega)
        {
            string msg = "";
            if (!ConsistirDataPedido(dataPedido).Equals(""))
            {
                return msg = "Data prevista de entrega inválida. " + dataEntrega + Environment.NewLine;
            }
            else
            {

                if (!Util.ConsistirData(dataEntrega,7200,360).Equals(""))
                {
                    msg = "Data prevista de entrega acima de um ano - inválida. " + dataEntrega + Environment.NewLine;
                }
                else
                {
                    // Both strings have already passed the date checks by this point, and they are
                    // parsed here only to be compared.
                    DateTime dataOper = DateTime.Parse(dataPedido);
                    if (DateTime.Parse(dataEntrega).CompareTo(dataOper) < 0)
                    {
                        msg = "Data prevista de entrega inválida. Inferior à data do pedido." + dataEntrega + Environment.NewLine;
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// The last delivery date must first pass a plain date check. The value 01/01/1900 then
        /// counts as an accepted value with no further checks. Any other date must pass
        /// ConsistirData with 7200 and 7200, and must not be earlier than the order date.
        /// </summary>
        public static string ConsistirDataUltEntrega(string dataPedido, string dataUltEntrega)
        {
            string msg = "";
            if (!Util.ConsistirData(dataUltEntrega).Equals(""))
            {
                return msg = "Data última entrega inválida. " + dataUltEntrega + Environment.NewLine;
            }
            else if (DateTime.Parse(dataUltEntrega).ToString("dd/MM/yyyy").Equals("01/01/1900"))
            {
                // A date that formats to 01/01/1900 is accepted without the range check or the
                // comparison with the order date.
                return "";
            }
            else
            {

                if (!Util.ConsistirData(dataUltEntrega, 7200, 7200).Equals(""))
                {
                    msg = "Data de última entrega fora de faixa - inválida. " + dataUltEntrega + Environment.NewLine;
                } else
                {
                    DateTime dataOper = DateTime.Parse(dataPedido);
                    if (DateTime.Parse(dataUltEntrega).CompareTo(dataOper) < 0)
                    {
                        msg = "Data de última entrega inválida. Inferior à data do pedido." + dataUltEntrega + Environment.NewLine;
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// The order type must be one of Pedido.TiposValidos.
        /// </summary>
        public static string ConsistirTiposPedido(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, Pedido.TiposValidos).Equals("")) msg = "Tipo de pedido inválido.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The delivery percentage goes through Util.ConsistirNum with the arguments 8, 0 and 100.
        /// ConsistirDescontoPerc uses the same arguments.
        /// </summary>
        public static string ConsistirPercEntrega(string x)
        {
           string msg = "";
           if (!Util.ConsistirNum(x,8,0,100).Equals("")) msg = "Percentual de entrega inválido.  " + x.ToString() + Environment.NewLine;
           return msg;
        }

        /// <summary>
        /// Text fields go through ConsistirAlfaBranco with length 1800. Consistir uses this for
        /// both the order text and each item text.
        /// </summary>
        public static string ConsistirTexto(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x, 1800).Equals("")) msg = "Texto inválido. " + x.Trim() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Same check as ConsistirTexto, but with length 6000.
        /// </summary>
        public static string ConsistirObservacao(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x, 6000).Equals("")) msg = "Observação inválida. " + x.Trim() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// The release indicator must be "S" or "N", as given to ConsistirFaixa.
        /// </summary>
        public static string ConsistirLiberacao(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, "S|N").Equals("")) msg = "Indicador de liberação inválido.  " + x + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// A value that fails the plain date check is rejected. A value that passes is then checked
        /// again with ConsistirData using 72000 and 1.
        /// </summary>
        public static string ConsistirLiberacaoData(string x)
        {
            string msg = "";
            if (Util.ConsistirData(x).Equals(""))
            {
                if (!x.Equals(DateTime.Parse("01/01/1900")))
                {
                    if (!Util.ConsistirData(x, 72000, 1).Equals("")) msg = "Data de liberação inválida. " + x.ToString() + Environment.NewLine;
                }
            }
            else
            {
                msg = "Data de libercao inválida. " + x.ToString() + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The release operator goes through ConsistirAlfaBranco with length 4.
        /// </summary>
        public static string ConsistirLiberacaoOperador(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x,4).Equals("")) msg = "Operador de liberação inválido. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// An empty reference is accepted. Otherwise, the referenced order must be readable through
        /// this class's Ler by its Seq.
        /// </summary>
        public static string ConsistirPedidoCliente(string x)
        {
            string msg = "";
            if (!x.Equals(""))
            {
                var item = new Pedido();
                item.Seq = x;
                msg = Ler(item);
                if (!msg.Equals("")) msg = "Pedido de cliente referenciado inválido. " + x.Trim() + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// An empty address code is accepted. Otherwise, CliforDAL.LerEndereco must find that
        /// address for the given Clifor code.
        /// </summary>
        public static string ConsistirEnderecoEntrega(string codClifor, string x)
        {
            string msg = "";
            if (!x.Equals(""))
            {
                if (!CliforDAL.LerEndereco(codClifor, x).Equals(""))
                {
                    msg = "Endereço de entrega inválido. " + x + Environment.NewLine;
                }
            }
            return msg;
        }

        /// <summary>
        /// Item numbers go through ConsistirNum with the arguments 0, 1 and 99999.
        /// </summary>
        public static string ConsistirItemNumero(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 0, 1, 99999).Equals(""))
            {
                msg = "Número de item inválido. " + x.ToString() + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// Runs the four single-quantity checks again. Only when all of them pass does it compare
        /// the values: a cancelled quantity above the ordered quantity fails, for example 5
        /// cancelled against 3 ordered. Equal values pass.
        /// </summary>
        public static string ConsistirQuantidade(Produto prod, string qPedida, string qExpedida, string qFaturada, string qCancelada)
        {
            string msg = "";
            msg += PedidoDAL.ConsistirQuantidadePedida(prod, qPedida);
            msg += PedidoDAL.ConsistirQuantidadeExpedida(prod, qExpedida);
            msg += PedidoDAL.ConsistirQuantidadeFaturada(prod, qFaturada);
            msg += PedidoDAL.ConsistirQuantidadeCancelada(prod, qCancelada);
            if (!msg.Equals("")) return msg;
            else
            {
                if (decimal.Parse(qCancelada) > decimal.Parse(qPedida)) msg += "Quantidade Cancelada maior que quantidade pedida. ";
                return msg;
            }
        }
        /// <summary>
        /// The product must be readable through ProdutoDAL.Ler. An inactive product is still
        /// accepted when Parametro.MovPrInativo is "S".
        /// </summary>
        public static string ConsistirProduto(string x)
        {
            var item = new Produto();
            item.Codigo = x;
            string msg = ProdutoDAL.Ler(item);
            if (!msg.Equals(""))
            {
                msg = "Produto inválido. " + x + Environment.NewLine;
            }
            else
            {
                if (!item.Status.Trim().Equals("A"))
                {
                    if (!Parametro.MovPrInativo.Trim().Equals("S"))
                    {
                        msg += "Produto não ativo. " + x + Environment.NewLine;
                    }
                }
            }
            return msg;
        }
        /// <summary>
        /// The ordered quantity has a lower bound of 0.0001, while the expedited, invoiced and
        /// cancelled quantities below use 0. The Produto argument is not used by these checks.
        /// </summary>
        public static string ConsistirQuantidadePedida(Produto prod, string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, (decimal).0001, 999999999).Equals(""))
            {
                msg = "Quantidade pedida inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        public static string ConsistirQuantidadeExpedida(Produto prod, string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, 0, 999999999).Equals(""))
            {
                msg = "Quantidade expedida inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        public static string ConsistirQuantidadeFaturada(Produto prod, string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, 0, 999999999).Equals(""))
            {
                msg = "Quantidade faturada inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        public static string ConsistirQuantidadeCancelada(Produto prod, string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, 0, 999999999).Equals(""))
            {
                msg = "Quantidade cancelada inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// Generic quantity check with the same arguments as the expedited, invoiced and cancelled
        /// quantity checks.
        /// </summary>
        public static string ConsistirQuantidade(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, 0, 999999999).Equals(""))
            {
                msg = "Quantidade inválida. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// The item name uses ConsistirAlfa with length 40, not the AlfaBranco variant used for the
        /// text fields.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfa(x, 40).Equals("")) msg = "Nome do produto no item inválido. " + x + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// The unit is validated through UnidadeDAL.Consistir, and any failure is replaced with a
        /// short message.
        /// </summary>
        public static string ConsistirUnidade(string x)
        {
            string msg = "";
            if (!UnidadeDAL.Consistir(x).Equals("")) msg = "Unidade inválida. " + x.ToString() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Checks only the numeric range of the unit price, with no comparison to the price table.
        /// </summary>
        public static string ConsistirPrecoUnitario(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, (decimal).0001, 999999999).Equals(""))
            {
                msg = "Preço Unitário inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The price must first pass the numeric check. It then has to lie within the item's table
        /// limits, both ends included. For example, with a minimum of 10 and a maximum of 20, a
        /// price of 25 gives "fora de faixa" and a price of 20 passes.
        /// </summary>
        public static string ConsistirPrecoUnitario(Produto prod, MVItem item, string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, (decimal).0001, 999999999).Equals(""))
            {
                msg = "Preço Unitário inválido. " + x + Environment.NewLine;
            }
            else
            {
                decimal vrUnit = decimal.Parse(x);
                    if ((vrUnit > item.PrecoUnitTabMax) || (vrUnit < item.PrecoUnitTabMin)) msg = "Preço unitário fora de faixa. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The discount percentage uses the same ConsistirNum arguments as the delivery percentage.
        /// </summary>
        public static string ConsistirDescontoPerc(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x,8,0,100).Equals(""))
            {
                msg = "Percentual de desconto inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The discount value uses the same arguments as the non-ordered quantity checks.
        /// </summary>
        public static string ConsistirDescontoValor(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 8, 0, 999999999).Equals(""))
            {
                msg = "Valor de desconto inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Taxes of type ICMR and ISS are accepted without a CST lookup. For any other type,
        /// CSTDAL.Ler must accept the trimmed combination of tax type, fato and CST.
        /// </summary>
        public static string ConsistirCST(string imposto, string fato, string cst)
        {
            if (imposto.Equals("ICMR")) return "";
            else if (imposto.Equals("ISS")) return "";
            else
            {
                string msg = CSTDAL.Ler(imposto.Trim(), fato.Trim(), cst.Trim());
                if (!msg.Equals(""))
                {
                    msg = "  CST " + cst + "de " + imposto + " de " + fato + " inválida. " + Environment.NewLine;
                }
                return msg;
            }
        }
        /// <summary>
        /// The tax type must be one of Imposto.TipoValidos.
        /// </summary>
        public static string ConsistirCodImposto(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, Imposto.TipoValidos).Equals("")) msg = "Tipo de imposto inválido.  " + x.ToString() + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// The tax value goes through ConsistirNum with the arguments 2, 0.01 and 999999999.
        /// </summary>
        public static string ConsistirVrImposto(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x,2,(decimal).01,999999999).Equals(""))
            {
                msg = "Valor do imposto inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// The tax base uses the same arguments as the tax value.
        /// </summary>
        public static string ConsistirVrBaseImposto(string x)
        {
            string msg = "";
            if (!Util.ConsistirNum(x, 2, (decimal).01, 999999999).Equals(""))
            {
                msg = "Valor base do imposto inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
    }
}
