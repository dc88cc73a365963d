/*
 * Builds a note from a stored order, validates a whole note and recomputes a note's totals.
 * AtenderPedido reloads the order, copies its header, filters and prices the eligible items, then
 * calls Calculo and copies the parcels. It returns the order read error text unchanged. Consistir
 * runs many small checkers that each return "" when a field is valid, or a message ending in a
 * newline; it concatenates them so the caller gets every problem in one string. Calculo sums item
 * values, taxes, weights, deductions and expenses into the note's totals.
 */
using System;
using System.Data.SqlClient;
using Modelo;
using Servico;
using Modelo.Cadastro;
using static Persistencia.Cadastro.PedidoDAL;

namespace Persistencia.Cadastro
{
    public partial class MVDAL
    {
        /// <summary>
        /// Fills nota from pedido. If PedidoDAL.Ler fails, its message is returned before nota is
        /// touched; otherwise the result is "". atendimento "T" takes every nature of item, "M" or
        /// "S" restricts to material or service items. tipoNota "R" bases quantities on what was
        /// shipped instead of what was billed. vencimento "N" shifts parcel due dates. saldo "S"
        /// forces the branch balance check on outgoing notes.
        /// </summary>
        public static string AtenderPedido( MV nota, Pedido pedido, string tipoNota, string atendimento, string vencimento, string saldo)
        {
            String result = "";
            try
            {
                // Reloads the order so the items, lots and parcels below come from storage. Across
                // this code an empty string means success; any other text is an error message,
                // returned here as is.
                result = PedidoDAL.Ler(pedido);
                if (!result.Equals(""))
                    return result;

                // The note takes the caller's tipoNota, the text code from Iniciante, the billing
                // place from Comum and the fixed Motivo "NC"; the rest comes from the order
                // header.
                nota.TipoNota = tipoNota;
                nota.Filial.Codigo = pedido.Filial.Codigo;
                nota.Transacao.Codigo = pedido.Transacao.Codigo;
                nota.CPG.Codigo = pedido.CPG.Codigo;
                nota.CodTexto = Iniciante.Texto;
                nota.Texto = pedido.Texto;
                nota.TextoObserv = pedido.TextoObserv;
                nota.CFOP.Codigo = pedido.CFOP.Codigo;
                nota.Destinacao = pedido.Destinacao;
                nota.CodLocalFat = Comum.LocalFaturamento;
                nota.VrDesconto = pedido.VrDesconto;
                nota.PercDesconto = pedido.PercDesconto;
                nota.VrDeducoes = pedido.VrDeducoes;
                nota.VrDespesaDentro = pedido.VrDespesaDentro;
                nota.VrDespesaFora = pedido.VrDespesaFora;
                nota.CodCCusto = pedido.CodCCusto;
                nota.Tic = pedido.Tic;
                nota.Padrao = pedido.Padrao;
                nota.Natureza.Codigo = pedido.Natureza.Codigo;
                nota.CodMunicipioPrestServ = pedido.CodMunicipioPrestServ;
                nota.SubstitutoTributario = pedido.SubstitutoTributario;
                nota.Transportadora.Codigo = pedido.Transportadora.Codigo;
                nota.Motivo = "NC";
                nota.Presencial = "1";                                         //todas as notas vem com operacao presencial
                nota.Qualidade = pedido.Qualidade;
                // These replace the objects whose codes were set above with the order's own
                // instances. From here on, nota and pedido share the same Filial, Agente,
                // Transacao, CPG, CFOP and Natureza objects.
                nota.Filial = pedido.Filial;
                nota.Agente = pedido.Agente;
                nota.Transacao = pedido.Transacao;
                nota.CPG = pedido.CPG;
                nota.CFOP = pedido.CFOP;
                nota.Natureza = pedido.Natureza;
                nota.CodCCusto = pedido.CodCCusto;
                if (nota.Fato.Equals("SC") || nota.Fato.Equals("EC") || nota.Fato.Equals("SF") || nota.Fato.Equals("EF"))
                {                  //nota de cliente ou fornecedor
                    nota.Vendedor.Codigo = pedido.Vendedor.Codigo;
                }

                // Only for the SI and EI Fato codes do the production phase and production type
                // move to the note.
                if (nota.Fato.Equals("SI") || nota.Fato.Equals("EI"))
                {
                    nota.SeqFase = pedido.SeqFase;
                    nota.TipoProducao = pedido.TipoProducao;
                }

                // cont counts items that passed every filter. It is compared with
                // Parametro.NumMaxItensNota further down.
                Int32 cont = 0;
                // Items are rebuilt from scratch on each call, so a second call does not duplicate
                // them.
                nota.Itens.Clear();
                foreach (PedidoItem pedidoItem in pedido.Itens)
                {
                    // An item goes on only when Liberacao is "S", TipoPedido is "Normal" and
                    // Status is "A". Any other value skips it without a message.
                    if (!pedidoItem.Liberacao.Equals("S"))
                        continue;
                    if (!pedidoItem.TipoPedido.Equals("Normal"))
                        continue;
                    if (!pedidoItem.Status.Equals("A"))
                        continue;
                    if (!atendimento.Equals("T"))                              //se quer atender apenas item de material ou servico
                    {
                        // Example: with atendimento "M", a service item is skipped and a material
                        // item kept. A nature other than "M" or "S" passes in either restricted
                        // mode.
                        if (pedidoItem.Produto.Natureza.Equals("M") && !atendimento.Equals("M"))
                            continue;
                        if (pedidoItem.Produto.Natureza.Equals("S") && !atendimento.Equals("S"))
                            continue;
                    }

                    if (Parametro.PedidoComLote.Equals("S")  && pedidoItem.Produto.Lote.Equals("S"))//se produto exige lote e o pedido trabalha com lote
                    {
                        // The lots must cover exactly what is left to ship. Ordered 10 and shipped
                        // 3 leaves 7: lots of 4 and 3 keep the item, lots totalling 6 or 8 skip
                        // it. An item with no lots sums to 0, so it passes only when nothing is
                        // left to ship.
                        decimal quantidadeLote = 0;
                        foreach (MVLote lote in pedidoItem.Lotes)
                        {
                            quantidadeLote += lote.Quantidade;
                        }
                        if (quantidadeLote != pedidoItem.QPedida - pedidoItem.QExpedida)
                            continue;
                    }

                    NotaItem notaItem = new NotaItem();
                    notaItem.Produto = pedidoItem.Produto;
                    // The product is reloaded and its balances aggregated here. The branch lookup,
                    // the CST copies and the cost copies below all read these fresh values.
                    ProdutoDAL.Ler(notaItem.Produto);
                    ProdutoDAL.AgregarSaldos(notaItem.Produto);
                    notaItem.SeqPedidoItem = pedidoItem.Seq;
                    notaItem.CFOP = pedidoItem.CFOP;
                    int posicaoFilial = -1;
                    // If no balance row matches the invoice branch (or Saldos is empty), the index
                    // stays -1 and the balance check below takes that branch's balance as zero.
                    for( int i=0; i<notaItem.Produto.Saldos.Count; i++)         //POSICAO NO VETOR DO SALDO DA FILIAL DA NOTA
                    {
                        if (notaItem.Produto.Saldos[i].CodFilial.Equals(nota.Filial.Codigo))
                        {
                            posicaoFilial = i;
                            break;
                        }
                    }

                    // Example: ordered 10, billed 4 and cancelled 1 leaves 5 to bill.
                    notaItem.Quantidade = pedidoItem.QPedida - pedidoItem.QFaturada - pedidoItem.QCancelada;        //qtd saldo do pedido
                    if (nota.TipoNota.Equals("R"))   //Neste caso a tipoNota passada como parametro foi "R"  Revenda para Consumo
                    {
                        // Here the shipped quantity takes the place of the billed one: ordered 10,
                        // shipped 6 and cancelled 1 gives 3.
                        notaItem.Quantidade = pedidoItem.QPedida - pedidoItem.QExpedida - pedidoItem.QCancelada;   //qtd expedida
                    }
                    // A negative result is skipped as well, as when billed plus cancelled exceed
                    // the ordered quantity.
                    if (notaItem.Quantidade <= 0)                //quantidade não pode ser zero
                        continue;
                    // decimal.Truncate cuts toward zero, so this keeps eight decimal places
                    // without rounding: 2.123456789 becomes 2.12345678. The same pattern with 100
                    // keeps whole cents, e.g. 12.349 becomes 12.34.
                    notaItem.Quantidade = decimal.Truncate(notaItem.Quantidade * 100000000) / 100000000;
                    // The entry CSTs are the default. The four outgoing Fato codes below switch
                    // every CST to the product's exit codes.
                    notaItem.CSTICMS = notaItem.Produto.CodCSTEntrada;
                    notaItem.CSTIPI = notaItem.Produto.CodCSTEntradaIPI;
                    notaItem.CSTISS = notaItem.Produto.CodCSTEntradaISS;
                    notaItem.CSTPIS = notaItem.Produto.CodCSTEntradaPIS;
                    notaItem.CSTCOFINS = notaItem.Produto.CodCSTEntradaCOFINS;
                    notaItem.CSTII = notaItem.Produto.CodCSTEntradaII;

                    if( nota.Fato.Equals("SC") || nota.Fato.Equals("SF") || nota.Fato.Equals("ST") || nota.Fato.Equals("SI"))
                    {
                        notaItem.CSTICMS = notaItem.Produto.CodCSTSaida;
                        notaItem.CSTIPI = notaItem.Produto.CodCSTSaidaIPI;
                        notaItem.CSTISS = notaItem.Produto.CodCSTSaidaISS;
                        notaItem.CSTPIS = notaItem.Produto.CodCSTSaidaPIS;
                        notaItem.CSTCOFINS = notaItem.Produto.CodCSTSaidaCOFINS;
                        notaItem.CSTII = notaItem.Produto.CodCSTSaidaII;
                        // The balance test runs when SaldoNeg is "N" or the caller passed saldo
                        // "S". It then applies only to material, stockable products on a note
                        // whose type is not "S". A branch balance below the quantity drops the
                        // item: balance 3 against quantity 5 skips it, balance 5 keeps it.
                        if (Parametro.SaldoNeg.Equals("N") || saldo.Equals("S"))          //se não pode gerar saldo negativo ou usuario viu e alertou que podera ter saldo negativo
                                 if (notaItem.Produto.Natureza.Equals("M"))               //so verifica se for produto do tipo material
                                     if (notaItem.Produto.Estocavel.Equals("S"))          //so produtos que não são estocaveis tem saldo negativo
                                         if (!nota.TipoNota.Equals("S"))                   //se a nota for de serviço desconsiderar
                                            if ((posicaoFilial < 0 ? 0 : notaItem.Produto.Saldos[posicaoFilial].Saldo) < notaItem.Quantidade )
                                                continue;
                    }

                    // The counter rises before the limit test. With a limit of 30, the 31st
                    // qualifying item breaks the loop, so at most 30 items are added and items
                    // after it are never examined. Items skipped by the filters above don't count.
                    cont += 1;
                    if (cont > Parametro.NumMaxItensNota)                 //VERIFICAR QUE ENQUADROU O MÁXIMO DE ITENS POR NOTA
                        break;

                    // SeqPedidoItem is set again here and once more at the end, each time from the
                    // same pedidoItem.Seq, so its value doesn't change.
                    notaItem.Item = pedidoItem.Item;
                    notaItem.Nome = pedidoItem.Nome;
                    notaItem.Texto = pedidoItem.Texto;
                    notaItem.VrUnit = pedidoItem.VrUnit;
                    notaItem.PrecoUnitTab = pedidoItem.PrecoUnitTab;
                    notaItem.PrecoUnitTabMin = pedidoItem.PrecoUnitTabMin;
                    notaItem.PrecoUnitTabMax = pedidoItem.PrecoUnitTabMax;
                    notaItem.Bonificacao = pedidoItem.Bonificacao;
                    notaItem.SeqPedidoItem = pedidoItem.Seq;
                    // Weight, volume and value below all derive from QuantidadeReal rather than
                    // Quantidade, each truncated to eight decimals.
                    notaItem.QuantidadeReal = notaItem.Quantidade * notaItem.Proporcao;                  //quantidade real pois pode haver diferença entre unidade de entrada e saída
                    notaItem.QuantidadeReal = decimal.Truncate(notaItem.QuantidadeReal * 100000000) / 100000000;
                    notaItem.PesoBruto = notaItem.QuantidadeReal * notaItem.Produto.PesoBruto;
                    notaItem.PesoBruto = decimal.Truncate(notaItem.PesoBruto * 100000000) / 100000000;
                    notaItem.PesoLiquido = notaItem.QuantidadeReal * notaItem.Produto.Peso;
                    notaItem.PesoLiquido = decimal.Truncate(notaItem.PesoLiquido * 100000000) / 100000000;
                    notaItem.Volume = notaItem.QuantidadeReal * notaItem.Produto.Volume;
                    notaItem.Volume = decimal.Truncate(notaItem.Volume * 100000000) / 100000000;
                    notaItem.CFOP = pedidoItem.CFOP;
                    notaItem.Destinacao = pedidoItem.Destinacao;
                    notaItem.Propriedade = pedidoItem.Propriedade;
                    notaItem.VrDesconto = pedidoItem.VrDesconto;
                    notaItem.PercDesconto = pedidoItem.PercDesconto;
                    notaItem.Valor = notaItem.QuantidadeReal * notaItem.VrUnit;                    //valor do item vai ser da quantidade real

                    // The order item's fixed discount is prorated by the share of the ordered
                    // quantity billed now, and the percentage is taken on the value. Example:
                    // VrDesconto 10 with QuantidadeReal 5 of QPedida 10 gives 5; Valor 100 at 2
                    // percent adds 2. VrDescontoCalc is 7, and Valor becomes 93.
                    notaItem.VrDescontoCalc = (notaItem.VrDesconto * (notaItem.QuantidadeReal / pedidoItem.QPedida)) +
                                               (notaItem.Valor * notaItem.PercDesconto / 100);    //Calculo o acrescimo ou desconto do item
                                                                                                     // baseado no  percentual / valor por unidade
                    notaItem.VrDescontoCalc = decimal.Truncate(notaItem.VrDescontoCalc * 100) / 100;

                    notaItem.Valor = notaItem.Valor - notaItem.VrDescontoCalc;
                    notaItem.Valor = decimal.Truncate(notaItem.Valor * 100) / 100;
                    // With net prices the discount is folded into the unit price. Valor 93 over
                    // QuantidadeReal 3 gives VrUnit 31, and Valor is recomputed as 31 × 3 = 93.
                    // The discount fields are zeroed, so Calculo finds no discount left to apply.
                    if( Parametro.PrecoLiquido.Equals("S") || Parametro.PrecoLiquido.Equals("P"))     //preços passados em pedido sao liquidos
                    {
                        notaItem.VrUnit = notaItem.Valor / notaItem.QuantidadeReal;
                        notaItem.VrUnit = decimal.Truncate(notaItem.VrUnit * 100000000) / 100000000;
                        notaItem.Valor = notaItem.VrUnit * notaItem.QuantidadeReal;
                        notaItem.PercDesconto = 0;              //em preco liquido nao desconta mais aqui
                        notaItem.VrDesconto = 0;
                        notaItem.VrDescontoCalc = 0;
                        notaItem.Valor = decimal.Truncate(notaItem.Valor * 100) / 100;
                    }
                    // CustoUnitImp also takes the order's CustoMedioImp. The previous average
                    // cost, the sale cost and the balance come from the product reloaded above.
                    notaItem.CustoMedioImp = pedidoItem.CustoMedioImp;
                    notaItem.CustoUnitImp = pedidoItem.CustoMedioImp;
                    notaItem.CustoMedioAnterior = notaItem.Produto.CustoMedio;
                    notaItem.CustoVenda = notaItem.Produto.CustoVenda;
                    notaItem.Qualidade = pedidoItem.Qualidade;
                    notaItem.Saldo = notaItem.Produto.Saldo;
                    notaItem.SeqPedidoItem = pedidoItem.Seq;
                    notaItem.PedidoItemAtendido = pedidoItem.Item;
                    nota.Itens.Add(notaItem);
                }
                // Calculo recomputes each item's Valor from VrUnit and Quantidade, minus its
                // discount fields, and then sums the note's totals. The Valor built in the loop is
                // therefore replaced there.
                Calculo(nota);                                                  //calcula impostos do item de nota
                // The note's parcels are cleared and refilled with the order's parcel objects, in
                // the order's sequence.
                nota.Parcelas.Clear();

                foreach (MVParcela pedidoParcela in pedido.Parcelas)
                {
                    // With vencimento "N", each due date moves by the span between the order date
                    // and the note's issue date. A note issued 10 days after the order pushes
                    // every due date 10 days later. An issue date before the order date moves them
                    // earlier. The order's parcel objects are shifted in place before being added.
                    if( vencimento.Equals("N") )
                    {
                        TimeSpan dias = nota.DataEmissao.Subtract(pedido.DataPedido);
                        pedidoParcela.DataVenc += dias;
                    }
                    nota.Parcelas.Add(pedidoParcela);
                }

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose text is this prefix followed
                // by the original message.
                throw new Exception( "MVDAL - Falha na captura de pedido para atendimento \n" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns all validation messages concatenated, each ending in a newline; an empty string
        /// means the note passed. Header fields are checked first, then items, their taxes and
        /// lots, then parcels, NFe fields, freight and carrier. The parcel and carrier checks run
        /// only for the client and supplier Fato codes.
        /// </summary>
        public static String Consistir(MV nota)
        {
            String result = "";

            try
            {
                /*
                 * Consistindo campos de Mestre
                 */
                result += ConsistirFato(nota.Fato);
                result += ConsistirFilial(nota.Filial.Codigo);
                result += ConsistirSerie(nota.Filial.Codigo, nota.Serie.Codigo);
                result += ConsistirNumero(nota.Numero.ToString());
                result += ConsistirAgente(nota.Fato.Trim(), nota.Agente.Codigo.ToString());
                result += ConsistirVendedor(nota.Vendedor.Codigo);
                result += ConsistirTransacao(nota.Fato, nota.Transacao.Codigo);
                result += ConsistirDataEmissao(nota.DataEmissao.ToString());
                result += ConsistirDataSaida(nota.DataEmissao.ToString(), nota.DataSaida.ToString());
                result += ConsistirTiposNota(nota.TipoNota);
                result += ConsistirEmissao(nota.TipoEmissao);
                result += ConsistirNatureza(nota.Natureza.Codigo);
                result += ConsistirCFOP(nota.Fato, nota.CFOP.Codigo, nota.TipoNota);
                result += ConsistirCCusto(nota.CodCCusto, nota.Filial.Codigo);
                result += ConsistirValor(nota.Valor.ToString());
                result += ConsistirTexto(nota.Texto);

                foreach (NotaItem notaItem in nota.Itens)
                {
                    result += ConsistirProduto(notaItem.Produto.Codigo);
                    // This tests the whole accumulated result, not just the product message. Once
                    // any earlier header or item message exists, every later item gets only its
                    // product check.
                    if (result.Equals(""))
                    {
                        result += ConsistirNome(notaItem.Nome);
                        result += ConsistirQuantidade(notaItem.Produto, notaItem.Quantidade.ToString());
                        result += ConsistirUnidade(notaItem.Unidade);
                        result += ConsistirPrecoUnitario(notaItem.Produto, notaItem, notaItem.VrUnit.ToString());
                        result += ConsistirValor(notaItem.Valor.ToString());
                        result += ConsistirCFOP(nota.Fato, notaItem.CFOP.Codigo, nota.TipoNota);
                        result += ConsistirVendedor(notaItem.CodVendedor);
                        result += ConsistirTextoItem(notaItem.Texto);

                        // CST codes and the per-item tax lines are checked only for the client and
                        // supplier Fato codes. The first argument names the tax, with "COF"
                        // standing for COFINS as in Calculo.
                        if (nota.Fato.Equals("SC") || nota.Fato.Equals("EC") || nota.Fato.Equals("SF") || nota.Fato.Equals("EF"))
                        {
                            result += ConsistirCST("ICMS", nota.Fato, notaItem.CSTICMS);
                            result += ConsistirCST("IPI", nota.Fato, notaItem.CSTIPI);
                            result += ConsistirCST("PIS", nota.Fato, notaItem.CSTPIS);
                            result += ConsistirCST("COF", nota.Fato, notaItem.CSTCOFINS);
                            result += ConsistirCST("II", nota.Fato, notaItem.CSTII);
                            foreach (MVImposto notaImposto in notaItem.Impostos)
                            {
                                result += ConsistirCodImposto(notaImposto.TipoImposto);
                                result += ConsistirCFOP(nota.Fato, notaImposto.CodCFOP, nota.TipoNota);
                                result += ConsistirVrBaseImposto(notaImposto.VrBase.ToString());
                                result += ConsistirVrImposto(notaImposto.Valor.ToString());
                                result += ConsistirAliquotaImposto(notaImposto.Aliquota.ToString());
                                result += ConsistirPercRedBaseImposto(notaImposto.PercRedBase.ToString());
                                result += ConsistirPercAgregadoImposto(notaImposto.PercAgregado.ToString(), notaImposto.TipoImposto);

                                result += ConsistirFlagSomaNotaImposto(notaImposto.FlagSomaNota.ToString());
                                result += ConsistirFlagSomaRedImposto(notaImposto.FlagSomaRed.ToString());
                                result += ConsistirFlagCredDebImposto(notaImposto.FlagCredDeb.ToString());
                                result += ConsistirEsquemaLFImposto(notaImposto.CodEsquemaLF.ToString());
                                result += ConsistirPercAproveitamentoImposto(notaImposto.PercAproveitamento.ToString());
                                result += ConsistirCST(notaImposto.TipoImposto, nota.Fato, notaImposto.CST);
                            }

                            // After each tax line is checked alone, the item's tax list is checked
                            // for duplicates.
                            result += ConsistirDuplicidadeImposto(notaItem.Impostos);
                        }

                        // When Operacao is "S" the lot checks are skipped. Otherwise each lot is
                        // checked alone, and then the sum of the lots is checked against the item
                        // quantity.
                        if (!nota.Operacao.Equals("S")) // Nao eh Coligada
                        {
                            foreach (MVLote notaLote in notaItem.Lotes)
                            {
                                result += ConsistirLoteCodigo(notaItem.Produto.Codigo, notaLote.CodLote);
                                result += ConsistirLoteQuantidade(notaLote.Quantidade.ToString());
                                result += ConsistirLoteVaiParaNFe(notaLote.VaiParaNFe);
                                result += ConsistirLoteSaldo(notaItem.Produto.Codigo, notaLote.CodLote, notaLote);
                            }
                            result += ConsistirLoteSomaQuantidade(notaItem);
                        }
                    }
                }

                // Each parcel is checked alone. Then the whole list is checked for duplicates, and
                // its sum is compared with nota.Valor.
                if( nota.Fato.Equals("SC") || nota.Fato.Equals("EC") || nota.Fato.Equals("SF") || nota.Fato.Equals("EF") )           //consistindo o que for cliente ou fornecedor
                {
                    foreach (MVParcela notaParcela in nota.Parcelas)
                    {                                                           //consistindo campos de Parcela
                        result += ConsistirParcelaParcela(notaParcela.Parcela);
                        result += ConsistirTaxaParcela(notaParcela.Taxa.ToString());
                        result += ConsistirValorParcela(notaParcela.Valor.ToString());
                        result += ConsistirDataVencimentoParcela(notaParcela.DataVenc.ToString());
                        result += ConsistirEspecieParcela(notaParcela.CodEspecie.ToString());
                        result += ConsistirNaturezaParcela(notaParcela.CodNatureza.ToString());
                        result += ConsistirCarteiraParcela(notaParcela.CodCarteira.ToString());
                        result += ConsistirTaxaPermanenciaParcela(notaParcela.TaxaPermanencia.ToString());
                        result += ConsistirDiasPermanenciaParcela(notaParcela.DiasPermanencia.ToString());
                        result += ConsistirTaxaAdministrativaParcela(notaParcela.TaxaAdminist.ToString());
                        result += ConsistirDescontoIncondicionalParcela(notaParcela.DescIncond.ToString());
                    }
                    result += ConsistirDuplicidadeParcela(nota.Parcelas);
                    result += ConsistirSomaValoresParcela(nota.Parcelas, nota.Valor);
                }

                // Freight terms, NFe emission fields and volume fields are checked for every Fato
                // code.
                result += ConsistirCifob(nota.CifFob);

                // Campos de NFe
                result += ConsistirTipoEmissao(nota.TipoEmissao);
                result += ConsistirFormaEmissao(nota.NFeFormaEmissao);
                result += ConsistirFinalidade(nota.NFeFinalidade);
                result += ConsistirIndicadorPresencial(nota.Presencial);

                result += ConsistirFrete(nota.VrFrete.ToString());

                // Campos de NFe
                result += ConsistirPesoLiquido(nota.PesoLiquido.ToString());
                result += ConsistirPesoBruto(nota.PesoBruto.ToString());
                result += ConsistirMarca(nota.Marca);
                result += ConsistirNumeracao(nota.Numeracao);
                result += ConsistirVolumes(nota.Volumes.ToString());
                result += ConsistirEspecieVolumes(nota.EspecieVolumes);

                if (nota.Fato.Equals("SC") || nota.Fato.Equals("EC") || nota.Fato.Equals("SF") || nota.Fato.Equals("EF"))
                {                                                    //consistindo campos de transportadora se for cliente ou fornecedor
                    // The carrier fields are checked as they stand on the note. Code, name, plate,
                    // address, state, route, type, CNPJ and state registration each add their own
                    // message.
                    result += ConsistirTransportadora(nota.Transportadora.Codigo);
                    result += ConsistirTransportadoraNome(nota.Transportadora.Nome);
                    result += ConsistirTransportadoraPlaca(nota.Transportadora.Placa);
                    result += ConsistirTransportadoraEndereco(nota.Transportadora.Endereco.Logradouro);
                    result += ConsistirTransportadoraEstado(nota.Transportadora.Endereco.Estado);
                    result += ConsistirTransportadoraVia(nota.Transportadora.Via);
                    result += ConsistirTransportadoraTipo(nota.Transportadora.Tipo);
                    result += ConsistirTransportadoraCNPJ(nota.Transportadora.CNPJ);
                    result += ConsistirTransportadoraInscricao(nota.Transportadora.InscEst);
                }
            }
            catch (Exception ex)
            {
                // As in AtenderPedido, a thrown exception comes back as a plain Exception carrying
                // this prefix and the original message.
                throw new Exception("MVDAL - Falha na consistência de nota \n" + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Util.ConsistirFaixa returns "" when x is accepted by the list in MV.FatosValidos. The
        /// other list checks below follow the same pattern.
        /// </summary>
        public static String ConsistirFato(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, MV.FatosValidos).Equals(""))
                result = "Fato inválido.  " + x + Environment.NewLine;

            return result;
        }

        /// <summary>
        /// FilialDAL.Ler returns "" when the branch is found. When Comum.CodFilialRestrita is not
        /// blank, only that branch is accepted, compared after trimming both sides. Any other
        /// readable branch gets the restricted message instead.
        /// </summary>
        public static String ConsistirFilial(string x)
        {
            Filial filial = new Filial();
            filial.Codigo = x;
            String result = FilialDAL.Ler(filial);
            if (!result.Equals(""))
            {
                result = "Filial inválida. " + x + Environment.NewLine;
            }
            else  //filial é valida vou confirmar se nao é restrita
            {
                if( !Comum.CodFilialRestrita.Trim().Equals(""))
                    if (!x.Trim().Equals(Comum.CodFilialRestrita.Trim()))
                    {
                        result = "Filial restrita. " + x + Environment.NewLine;
                    }
            }
            return result;
        }

        public static String ConsistirSerie(string filial, string serie)
        {
            string result = "";

            // The series is looked up by branch and series code together. The same series code can
            // pass under one branch and fail under another.
            if ( !SerieNotaDAL.Ler(filial, serie).Equals("") )
                result = "Série inválida. " + filial.Trim() + " " + serie + Environment.NewLine;

            return result;
        }

        public static String ConsistirNumero(string x)
        {
            string result = "";

            if (!Util.ConsistirNum(x, 0, 0, 99999999).Equals(""))
                result = "Número inválido. " + x + Environment.NewLine;

            return result;
        }
        /// <summary>
        /// Looks up the note's counterpart in the table its Fato points to: Clifor for client and
        /// supplier codes, CCusto for SI and EI, Filial for ST and ET. Any other Fato returns "".
        /// An unreadable record gives a single message. A readable Clifor can collect both a
        /// restricted and an inactive message.
        /// </summary>
        public static String ConsistirAgente(string fato, string x)
        {
            string result = "";
            if (fato.Equals("SC") || fato.Equals("EC") || fato.Equals("SF") || fato.Equals("EF"))
            {               //Nota de Cliente ou Fornecedor
                Clifor agente = new Clifor();
                agente.Codigo = x.Trim();
                result = CliforDAL.Ler(agente);
                if (!result.Equals(""))
                {
                    result = "Clifor inválido. " + fato + " " + x + Environment.NewLine;
                }
                else 
                {
                    // When Comum.CodClienteRestrito is set, every other client or supplier code is
                    // refused, after trimming both sides.
                    if (!Comum.CodClienteRestrito.Trim().Equals(""))                                     //HA RESTRIÇÃO  NO CODIGO DE CLIENTE
                        if (!x.Trim().Equals(Comum.CodClienteRestrito.Trim()))                          //ESTE CLIENTE EH RESTRITO
                        {
                            result += "Clifor restrito. " + fato  + " " +  x + Environment.NewLine;
                        }

                    if (!agente.Status.Trim().Equals("A"))
                    {
                        result += "Clifor não ativo. " + x + Environment.NewLine;
                    }
                }               
            }

            if (fato.Equals("SI") || fato.Equals("EI"))
            {
                CCusto agente = new CCusto();
                agente.Codigo = x.Trim();
                result = CCustoDAL.Ler(agente);
                if (!result.Equals(""))
                {
                    result = "C de Custo inválido. " + x + Environment.NewLine;
                }
                else 
                {
                    if (!agente.Status.Trim().Equals("A"))
                    {
                        result += "C de Custo não ativo. " + x + Environment.NewLine;
                    }
                }               
            }

            if (fato.Equals("ST") || fato.Equals("ET"))
            {               //Nota de Filial 
                Filial agente = new Filial();
                agente.Codigo = x.Trim();
                result = FilialDAL.Ler(agente);
                if (!result.Equals(""))
                {
                    result = "Filial de destino inválido. " + x + Environment.NewLine;
                }
                else
                {
                    if (!agente.Status.Trim().Equals("A"))
                    {
                        result += "Filial de destino não ativo. " + x + Environment.NewLine;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The code is trimmed before the lookup. A failed VendedorDAL.Ler replaces the DAL's
        /// message with this one. Any Status other than "A", after trimming, counts as not active.
        /// The same check serves the note header and each item.
        /// </summary>
        public static String ConsistirVendedor(string x)
        {
            Vendedor vendedor = new Vendedor();
            vendedor.Codigo = x.Trim();
            String result = VendedorDAL.Ler(vendedor);
            if (!result.Equals(""))
            {
                result = "Vendedor inválido. " + x + Environment.NewLine;
            }
            else
            {
                if (!vendedor.Status.Trim().Equals("A"))
                {
                    result += "Vendedor não ativo. " + x + Environment.NewLine;
                }
            }
            return result;
        }

        /// <summary>
        /// A readable transaction must carry "S" in the flag of the note's Fato. An SC note with
        /// FlagSC "N" gets the not-suited message. Fato values outside the eight listed pass this
        /// test.
        /// </summary>
        public static String ConsistirTransacao(string fato, string x)
        {
            Transacao transacao = new Transacao();
            transacao.Codigo = x;
            String result = TransacaoDAL.Ler(transacao);
            if (!result.Equals(""))
            {
                result = "Transação inválida. " + x + Environment.NewLine;
            }
            else  //transacao é valida vou vonfirmar se é do fato da nota
            {
                if( (fato.Trim().Equals("SC") && !transacao.FlagSC.Equals("S")) ||
                    (fato.Trim().Equals("EC") && !transacao.FlagEC.Equals("S")) ||
                    (fato.Trim().Equals("SF") && !transacao.FlagSF.Equals("S")) ||
                    (fato.Trim().Equals("EF") && !transacao.FlagEF.Equals("S")) ||
                    (fato.Trim().Equals("SI") && !transacao.FlagSI.Equals("S")) ||
                    (fato.Trim().Equals("EI") && !transacao.FlagEI.Equals("S")) ||
                    (fato.Trim().Equals("ST") && !transacao.FlagST.Equals("S")) ||
                    (fato.Trim().Equals("ET") && !transacao.FlagET.Equals("S"))
                    )
                {
                    result += "Transação não é adequada ao fato. " + x + Environment.NewLine;
                }
            }
            return result;
        }

        /// <summary>
        /// An unreadable CFOP returns at once with one message, skipping the Fato and consignment
        /// tests. Otherwise it must carry "S" in the flag for the Fato, as in ConsistirTransacao.
        /// </summary>
        public static String ConsistirCFOP(string fato, string cfop,string tipoNota )
        {
            CFOP cfopdata = new CFOP();
            cfopdata.Codigo = cfop;
            String result = CFOPDAL.Ler(cfopdata);
            if (!result.Equals(""))
            {
                result = "CFOP inválida. " + cfop + Environment.NewLine;
                return result;
            }
            
            if( (fato.Trim().Equals("SC") && !cfopdata.SaiCliente.Equals("S")) ||
                (fato.Trim().Equals("EC") && !cfopdata.EntCliente.Equals("S")) ||
                (fato.Trim().Equals("SF") && !cfopdata.SaiFornec.Equals("S")) ||
                (fato.Trim().Equals("EF") && !cfopdata.EntFornec.Equals("S")) ||
                (fato.Trim().Equals("SI") && !cfopdata.SaiInterna.Equals("S")) ||
                (fato.Trim().Equals("EI") && !cfopdata.EntInterna.Equals("S")) ||
                (fato.Trim().Equals("ST") && !cfopdata.SaiTransf.Equals("S")) ||
                (fato.Trim().Equals("ET") && !cfopdata.EntTransf.Equals("S"))
                ) 
            {
                result += "A CFOP " + cfop + " não é adequada ao fato " + fato + Environment.NewLine;
            }

            // Only tipoNota "N" is tested. A CFOP flagged for consignment in either direction is
            // refused there, and other note types skip this test.
            if( (tipoNota.Trim().Equals("N") && cfopdata.SaiConsignacao.Equals("S")) ||             //nota normal nao pode usar cfop de consiganação de saida
                (tipoNota.Trim().Equals("N") && cfopdata.EntConsignacao.Equals("S")))               //nota normal nao pod euse cfop de consiganação entrada
            {
                result += "CFOP " + cfop + " não é adequada a consignação quando a nota é do tipo " + tipoNota + Environment.NewLine;
            }
            
            return result;
        }

        public static String ConsistirDataEmissao(string x)
        {
            string result = "";
            if (!Util.ConsistirData(x, 7200, 1).Equals("")) result = "Data de emissão inválida. " + x + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// The exit date may fall on the issue date or up to a year after it, never before.
        /// </summary>
        public static String ConsistirDataSaida(string dataEmissao, string dataSaida)
        {
            string result = "";
            if (!Util.ConsistirData(dataSaida, 7200, 360).Equals(""))
                result = "Data de saída inválida. " + dataSaida + Environment.NewLine;
            else if (Util.ConsistirData(dataEmissao).Equals("") && DateTime.Parse(dataSaida).Date < DateTime.Parse(dataEmissao).Date)
                result = "Data de saída inválida. Inferior à data de emissão. " + dataSaida + Environment.NewLine;
            return result;
        }

        public static String ConsistirTiposNota(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, MV.TiposValidos).Equals("")) result = "Tipo de nota inválido.  " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirEmissao(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, MV.EmissoesValidas).Equals("")) result = "Emissão inválida.  " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirTextoItem(string x)
        {
            string result = "";
            if (!Util.ConsistirAlfaBranco(x, 1800).Equals("")) result = "Texto do item inválido. " + x.Trim() + Environment.NewLine;
            return result;
        }

        public static String ConsistirLoteCodigo(string produto, string lote)
        {
            string result = "";
            // ProdutoLoteDAL.Consistir checks the lot against its product. The same lot number can
            // pass for one product and fail for another.
            if (!ProdutoLoteDAL.Consistir(produto, lote).Equals("")) result = "Lote inválido. " + produto.Trim() + " " + lote + Environment.NewLine;
            return result;
        }

        public static String ConsistirLoteQuantidade(string x)
        {
            string result = "";
            if (!Util.ConsistirNum(x, 4, (decimal).0001, 99999999).Equals("")) result = "Quantidade do lote inválida. " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirLoteVaiParaNFe(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, "S|N").Equals("")) result = "Indicador de lote vai para NFe inválido.  " + x + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// When no negative balance is allowed (SaldoNeg "N"), the lot must hold the quantity.
        /// A lot that can't be read is left to ConsistirLoteCodigo.
        /// </summary>
        public static String ConsistirLoteSaldo(string produto, string lote, MVLote notaLote)
        {
            string result = "";
            ProdutoLote produtoLote = new ProdutoLote();
            produtoLote.CodProduto = produto;
            produtoLote.Numero = lote;
            // The three conditions are evaluated left to right. ProdutoLoteDAL.Ler runs only when
            // SaldoNeg is "N", and the balance is compared only after a successful read.
            if (Parametro.SaldoNeg.Equals("N") && ProdutoLoteDAL.Ler(produtoLote).Equals("") && produtoLote.Saldo < notaLote.Quantidade)
                result = "Saldo do lote insuficiente. " + produto.Trim() + " " + lote + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// The lots of an item, when it has any, must add up to the item quantity.
        /// </summary>
        public static String ConsistirLoteSomaQuantidade(NotaItem notaItem)
        {
            string result = "";
            decimal soma = 0;
            foreach (MVLote lote in notaItem.Lotes) soma += lote.Quantidade;
            // Example: lots of 3 and 2 on an item of quantity 5 pass, while 3 and 3 fail. An item
            // with no lots passes whatever its quantity.
            if (notaItem.Lotes.Count > 0 && soma != notaItem.Quantidade)
                result = "Soma das quantidades dos lotes difere da quantidade do item. " + notaItem.Produto.Codigo + Environment.NewLine;
            return result;
        }

        public static String ConsistirTipoEmissao(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, MV.EmissoesValidas).Equals("")) result = "Tipo de emissão inválido.  " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirFormaEmissao(string x)
        {
            string result = "";
            if (!Util.ConsistirNum(x, 0, 1, 9).Equals("")) result = "Forma de emissão da NFe inválida.  " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirFinalidade(string x)
        {
            string result = "";
            if (!Util.ConsistirFaixa(x, MV.FinalidadesNotasValidas).Equals("")) result = "Finalidade da NFe inválida.  " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirMarca(string x)
        {
            string result = "";
            if (!Util.ConsistirAlfa(x, 60).Equals("")) result = "Marca dos volumes inválida. " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirNumeracao(string x)
        {
            string result = "";
            if (!Util.ConsistirAlfa(x, 60).Equals("")) result = "Numeração dos volumes inválida. " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirVolumes(string x)
        {
            string result = "";
            if (!Util.ConsistirNum(x, 0, 0, 99999999).Equals("")) result = "Quantidade de volumes inválida. " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirEspecieVolumes(string x)
        {
            string result = "";
            if (!Util.ConsistirAlfa(x, 60).Equals("")) result = "Espécie dos volumes inválida. " + x + Environment.NewLine;
            return result;
        }

        public static String ConsistirQuantidade(Produto prod, string x)
        {
            string result = "";
            if (!Util.ConsistirNum(x, 8, (decimal).0001, 999999999).Equals("")) result = "Quantidade inválida. " + x + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// Recomputes the invoice totals from its items, deductions and expenses, as
        /// PedidoDAL.Calculo does for an order.
        /// </summary>
        public static string Calculo(MV nota)
        {
            // Running sums for net weight, gross weight, volume, services, merchandise and the
            // item total.
            decimal totPeso = 0, totPbru = 0, totVol = 0, totSer = 0, totPrd = 0, total = 0;
            foreach (NotaItem item in nota.Itens)
            {
                // Example: VrUnit 12.50 × Quantidade 4 is 50. PercDesconto 10 gives 5, and
                // VrDesconto 1 makes VrDescontoCalc 6, so Valor is 44. A discount larger than the
                // value leaves Valor at zero.
                item.Valor = item.VrUnit * item.Quantidade;
                // The presumed tax is taken on the value before the discount is subtracted.
                item.ImpostoPresumido = item.Valor * item.Produto.NCM.AliquotaImpostoNac;
                item.VrDescontoCalc = item.Valor * item.PercDesconto / 100 + item.VrDesconto;
                item.Valor = item.Valor - item.VrDescontoCalc;
                if (item.Valor < 0) item.Valor = 0;
                // Only a product Natureza of "S" counts as a service; every other nature adds to
                // merchandise.
                if (item.Produto.Natureza.Equals("S")) totSer += item.Valor; else totPrd += item.Valor;
                // Weight and volume come from Quantidade × Proporcao times the product's unit
                // figures. They are summed here untruncated and are cut only at note level.
                item.PesoLiquido = item.Quantidade * item.Proporcao * item.Produto.Peso;
                item.PesoBruto = item.Quantidade * item.Proporcao * item.Produto.PesoBruto;
                item.Volume = item.Quantidade * item.Proporcao * item.Produto.Volume;
                totPeso += item.PesoLiquido;
                totPbru += item.PesoBruto;
                totVol += item.Volume;
                foreach (MVImposto imposto in item.Impostos)
                {
                    // FlagSomaNota sets the sign used for the note's tax totals: "+" adds, "-"
                    // subtracts, and any other flag, "&" and "#" included, leaves them as they
                    // are. "&" adds the tax to the item value and "#" takes it off. Codes other
                    // than the six listed reach no tax total.
                    decimal sinal = imposto.FlagSomaNota.Equals("+") ? 1 : imposto.FlagSomaNota.Equals("-") ? -1 : 0;
                    if (imposto.Codigo.Equals("IPI")) nota.IPI += sinal * imposto.Valor;
                    if (imposto.Codigo.Equals("ICMS")) nota.ICMS += sinal * imposto.Valor;
                    if (imposto.Codigo.Equals("ICMR")) nota.ICMR += sinal * imposto.Valor;
                    if (imposto.Codigo.Equals("PIS")) nota.PIS += sinal * imposto.Valor;
                    if (imposto.Codigo.Equals("COF")) nota.COFINS += sinal * imposto.Valor;
                    if (imposto.Codigo.Equals("II")) nota.II += sinal * imposto.Valor;
                    if (imposto.FlagSomaNota.Equals("&")) item.Valor += imposto.Valor;
                    if (imposto.FlagSomaNota.Equals("#")) item.Valor -= imposto.Valor;
                }
                // The item value is cut to cents after its taxes, so the note's total is a sum of
                // already truncated items.
                item.Valor = decimal.Truncate(item.Valor * 100) / 100;
                total += item.Valor;
            }
            // The note's tax totals join the item sum, so taxes flagged "+" raise the note value
            // and those flagged "-" lower it.
            total += nota.IPI + nota.ICMS + nota.ICMR + nota.ISS + nota.PIS + nota.COFINS + nota.II;
            // Deductions and both expense totals are rebuilt from their lists here, replacing
            // whatever the header held. Only expenses flagged "D" enter the note value; every
            // other flag goes to VrDespesaFora alone.
            nota.VrDeducoes = 0;
            foreach (MVDeducao deducao in nota.Deducoes) nota.VrDeducoes += deducao.Valor;
            nota.VrDespesaDentro = 0;
            nota.VrDespesaFora = 0;
            foreach (MVDespesa despesa in nota.Despesas)
            {
                if (despesa.FlagDentroFora.Equals("D")) nota.VrDespesaDentro += despesa.Valor;
                else nota.VrDespesaFora += despesa.Valor;
            }
            // Example: total 144, deductions 4 and expenses flagged "D" of 10 give Valor 150.
            // Merchandise and service totals keep cents, while weights and volume keep four
            // decimals.
            nota.Valor = decimal.Truncate((total - nota.VrDeducoes + nota.VrDespesaDentro) * 100) / 100;
            nota.VrMercadoria = decimal.Truncate(totPrd * 100) / 100;
            nota.VrServico = decimal.Truncate(totSer * 100) / 100;
            nota.PesoLiquido = decimal.Truncate(totPeso * 10000) / 10000;
            nota.PesoBruto = decimal.Truncate(totPbru * 10000) / 10000;
            nota.Volume = decimal.Truncate(totVol * 10000) / 10000;
            // The result is "" on every path that returns.
            return "";
        }
    }
}
