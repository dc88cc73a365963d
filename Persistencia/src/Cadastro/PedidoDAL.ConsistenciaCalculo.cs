/*
 * Field-level validators for an order's taxes, installments, freight and transporter data and its
 * dynamics entries, plus the order total calculation. Each validator takes a value, usually as a
 * string, and hands it to a shared checker in Util or to another DAL's lookup. It treats any
 * non-empty reply as failure and returns its own one-line message, or the empty string when the
 * value passes. Every message ends with Environment.NewLine, so callers can join results by plain
 * concatenation, as ConsistirDinamica does. Calculo walks the order's items to work out each
 * item's value, weights and tax effects, then folds in order-level taxes, deductions and inside
 * expenses and writes the truncated totals back onto the order.
 */
using System;
using System.Collections.Generic;
using Modelo;
using Modelo.Cadastro;
using Modelo.Financeiro;
using Servico;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        /// <summary>
        /// Returns the message only when Util.ConsistirNum replies to x with the arguments 2, 0.01
        /// and 100. The checker's own text is discarded, so callers see one fixed message with the
        /// raw input appended.
        /// </summary>
        public static string ConsistirAliquotaImposto(string x)
        {
            
            string texto = "";

            if (!Util.ConsistirNum(x, 2, new decimal(0.01), new decimal(100)).Equals(""))
            {
                texto = "Alíquota do imposto inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Uses the same arguments as ConsistirAliquotaImposto, a lower bound of 0.01 rather than
        /// zero, so only the wording of the message differs.
        /// </summary>
        public static string ConsistirPercRedBaseImposto(string x)
        {

            string texto = "";

            if (!Util.ConsistirNum(x, 2, new decimal(0.01), new decimal(100)).Equals(""))
            {
                texto = "Percentual de redução da base do imposto inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// The tax code must match "ICMR" exactly because string.Equals is case-sensitive, so
        /// "icmr" takes the zero-only branch. The second message leaves out the value that was
        /// given.
        /// </summary>
        public static string ConsistirPercAgregadoImposto(string perc, string imposto)
        {

            string texto = "";

            // The ICMR tax takes a percentage from 0.01 to 100. Any other tax code must carry
            // zero.
            if (imposto.Equals("ICMR"))
            {
                // consistir item
                if (!Util.ConsistirNum(perc, 2, new decimal(0.01), new decimal(100)).Equals(""))
                {
                    texto = "Percentual agregado do imposto inválido. " + perc + Environment.NewLine;
                }
            }
            // consistir item
            else if (!Util.ConsistirNum(perc, 2, decimal.Zero, decimal.Zero).Equals(""))
            {
                texto = "Percentual agregado do imposto inválido. " + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Checks x against Imposto.SomasNotaValidas through Util.ConsistirFaixa. Calculo later
        /// acts only on the flag values "+", "-", "&amp;" and "#", so any other accepted value has
        /// no effect on the totals there.
        /// </summary>
        public static string ConsistirFlagSomaNotaImposto(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Imposto.SomasNotaValidas).Equals("")) texto = "Flag soma nota imposto inválido.  " + x + Environment.NewLine;

            return texto;

        }

        /// <summary>
        /// Validates the reduction-sum flag against Imposto.SomasReducaoValidas. Calculo reads this
        /// flag as "+" or "-" against each tax's VrRedImposto.
        /// </summary>
        public static string ConsistirFlagSomaRedImposto(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Imposto.SomasReducaoValidas).Equals("")) texto = "Flag soma redução imposto inválido.  " + x + Environment.NewLine;

            return texto;

        }

        /// <summary>
        /// Membership check against Imposto.FlagsDebitoCreditoValidos; only a non-empty reply from
        /// Util.ConsistirFaixa triggers the message.
        /// </summary>
        public static string ConsistirFlagCredDebImposto(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Imposto.FlagsDebitoCreditoValidos).Equals("")) texto = "Flag crédito débito imposto inválido.  " + x + Environment.NewLine;

            return texto;

        }

        /// <summary>
        /// Delegates to RegraFiscalDAL.Consistir and keeps only whether it replied. Any non-empty
        /// text, whatever it says, becomes this one message.
        /// </summary>
        public static string ConsistirEsquemaLFImposto(string x)
        {
            string texto = "";

            if (!RegraFiscalDAL.Consistir(x).Equals(""))
            {
                texto = "Esquema LF inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Unlike the rate and reduction checks, the lower bound passed here is zero rather than
        /// 0.01.
        /// </summary>
        public static string ConsistirPercAproveitamentoImposto(string x)
        {
            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(100)).Equals(""))
            {
                texto = "Percentual de aproveitamento do imposto inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Compares every entry with every entry, itself included, so each count starts at 1 and a
        /// count above 1 means another entry shares its TipoImposto. Example: types ICMS, IPI, ICMS
        /// give counts 2, 1, 2, so the message is set. The message is assigned, not appended, so
        /// several duplicates still yield one line. An empty list yields the empty string. A null
        /// TipoImposto on the outer entry throws NullReferenceException. The work grows with the
        /// square of the list length.
        /// </summary>
        public static string ConsistirDuplicidadeImposto(List<MVImposto> impostos)
        {

            string texto = "";

            foreach (MVImposto a in impostos)
            {

                int j = 0;
                foreach (MVImposto reg in impostos)
                {
                    if (a.TipoImposto.Equals(reg.TipoImposto)) j++;
                }
                if (j > 1)
                {
                    texto = "Imposto em duplicidade. " + Environment.NewLine;
                }
            }
            return texto;

        }

        /// <summary>
        /// Util.ConsistirAlfa is given 3 as its length argument; any reply makes the installment
        /// code invalid.
        /// </summary>
        public static string ConsistirParcelaParcela(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x,3).Equals("")) texto = "Parcela inválida. " + x + Environment.NewLine;
            
            return texto;

        }

        /// <summary>
        /// This is the only numeric check in the file that passes 4 as its first argument, with
        /// bounds 0.01 to 100. ConsistirSomaTaxasParcela later requires these rates to total 100
        /// after rounding.
        /// </summary>
        public static string ConsistirTaxaParcela(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 4, new decimal(0.01), new decimal(100)).Equals(""))
            {
                texto = "Taxa da parcela inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// The bounds passed run from 0.01 to 9999999999, so the lower limit is not zero as it is
        /// for the percentage fields below.
        /// </summary>
        public static string ConsistirValorParcela(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 2, new decimal(0.01), new decimal(9999999999)).Equals(""))
            {
                texto = "Valor da parcela inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Passes 7200 as both numeric arguments to Util.ConsistirData; any reply from it is
        /// replaced by this message with the input appended.
        /// </summary>
        public static string ConsistirDataVencimentoParcela(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirData(x, 7200, 7200).Equals(""))
            {
                texto = "Data de vencimento da parcela inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Checks x against Titulo.SituacoesValidas, a list owned by Titulo rather than by the
        /// order model.
        /// </summary>
        public static string ConsistirSituacaoParcela(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Titulo.SituacoesValidas).Equals("")) texto = "Situação da parcela inválida.  " + x + Environment.NewLine;
            
            return texto;

        }

        /// <summary>
        /// Starts from EspecieDAL.Consistir's own reply. An empty reply is returned as is;
        /// otherwise it is swapped for this message, so the lookup's wording never reaches the
        /// caller.
        /// </summary>
        public static string ConsistirEspecieParcela(string x)
        {
            string texto = EspecieDAL.Consistir(x);

            if (!texto.Equals(""))
            {
                texto = "Espécie inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Same pattern as the species check: NaturezaDAL's reply is kept only when empty,
        /// otherwise replaced by this message.
        /// </summary>
        public static string ConsistirNaturezaParcela(string x)
        {
            string texto = NaturezaDAL.Consistir(x);

            if (!texto.Equals(""))
            {
                texto = "Natureza inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Same pattern again with CarteiraDAL.Consistir; the returned text is either empty or this
        /// fixed message.
        /// </summary>
        public static string ConsistirCarteiraParcela(string x)
        {
            string texto = CarteiraDAL.Consistir(x);

            if (!texto.Equals(""))
            {
                texto = "Carteira inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirTaxaPermanenciaParcela(string x)
        {

            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(100)).Equals(""))
            {
                texto = "Taxa da permanência inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Day counts use the same call shape as the percentage checks, with 2 as the first
        /// argument and bounds 0 to 10000.
        /// </summary>
        public static string ConsistirDiasPermanenciaParcela(string x)
        {

            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(10000)).Equals(""))
            {
                texto = "Dias de permanência inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirTaxaAdministrativaParcela(string x)
        {

            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(100)).Equals(""))
            {
                texto = "Taxa administrativa inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirDescontoIncondicionalParcela(string x)
        {
            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(100)).Equals(""))
            {
                texto = "Desconto incondicional inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// The bounds passed are 0 to 99999999, a wider range than the 0 to 100 used for the rates
        /// above.
        /// </summary>
        public static string ConsistirVariacaoParcela(string x)
        {
            string texto = "";

            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(99999999)).Equals(""))
            {
                texto = "Variação financeira inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Same pairwise counting as ConsistirDuplicidadeImposto, keyed on the Parcela code. Codes
        /// 001, 002, 001 give counts 2, 1, 2 and one message. Several duplicates still produce a
        /// single line.
        /// </summary>
        public static string ConsistirDuplicidadeParcela(List<MVParcela> parcelas)
        {
            string texto = "";

            foreach (MVParcela a in parcelas)
            {
                int j = 0;

                foreach (MVParcela reg in parcelas)
                {
                    if (a.Parcela.Equals(reg.Parcela)) j++;
                }
                if (j > 1)
                {
                    texto = "Parcela em duplicidade. " + Environment.NewLine;
                }
            }
            return texto;

        }

        /// <summary>
        /// Sums the Taxa of every installment and rounds it to a whole number, midpoint away from
        /// zero, before comparing with 100, so small remainders from splitting are tolerated.
        /// Example: 33.33 three times sums to 99.99, which rounds to 100 and passes. A sum of 99.4
        /// rounds to 99 and fails, while 99.5 rounds to 100 and passes. An empty list sums to 0 and
        /// is reported with 0 in the message.
        /// </summary>
        public static string ConsistirSomaTaxasParcela(List<MVParcela> parcelas)
        {

            string texto = "";
            decimal valor = new decimal(0.0);

            foreach (MVParcela a in parcelas)
            {
                valor +=  a.Taxa;
            }

            valor = decimal.Round(valor,0,MidpointRounding.AwayFromZero);

            if (valor != new decimal(100))
            {
                texto = "Soma das taxas das parcelas diferente de 100%. " + valor.ToString() + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Compares the exact sum with total, with no rounding, unlike the rate check above.
        /// Example: installments of 50.00 and 49.99 against a total of 100.00 sum to 99.99 and are
        /// reported. An empty list sums to 0, which passes only when total is 0.
        /// </summary>
        public static string ConsistirSomaValoresParcela(List<MVParcela> parcelas, decimal total)
        {

            string texto = "";
            decimal valor = new decimal(0.0);

            foreach (MVParcela a in parcelas)
            {
                valor += a.Valor;
            }

            if (valor != total)
            {
                texto = "Soma das parcelas (" + valor.ToString() + ") diferente de total do débito (" + total.ToString() + "). " + Environment.NewLine;
            }
            return texto;
            
        }

        /// <summary>
        /// Checked against MV.CifFobsValidos through Util.ConsistirFaixa; the value is not trimmed
        /// before the check.
        /// </summary>
        public static string ConsistirCifob(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x,MV.CifFobsValidos).Equals("")) texto = "Código para CIF ou FOB inválido.  " + x + Environment.NewLine;
            
            return texto;

        }

        public static string ConsistirIndicadorPresencial(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, MV.TiposPresenciaisValidos).Equals("")) texto = "Indicador presencial inválido.  " + x + Environment.NewLine;

            return texto;

        }

        /// <summary>
        /// Freight, net weight and gross weight share the bounds 0 to 999999999, with 2 as the
        /// first argument.
        /// </summary>
        public static string ConsistirFrete(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(999999999)).Equals(""))
            {
                texto = "Valor do frete inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirPesoLiquido(string x)
        {
            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(999999999)).Equals(""))
            {
                texto = "Peso líquido inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirPesoBruto(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(999999999)).Equals(""))
            {
                texto = "Peso bruto inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Validates by lookup: it builds a Transportadora with the trimmed code and asks
        /// TransportadoraDAL.Ler to load it, treating any non-empty reply as not found. Trim throws
        /// NullReferenceException on a null x. The record filled by Ler is not returned.
        /// </summary>
        public static string ConsistirTransportadora(string x)
        {
            Transportadora registro = new Transportadora();
            registro.Codigo = x.Trim();

            string texto = TransportadoraDAL.Ler(registro);

            if (!texto.Equals(""))
            {
                texto = "Transportadora inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Name and address use length 27, municipality 15, plate 10, and CNPJ and state
        /// registration 14, each through Util.ConsistirAlfa.
        /// </summary>
        public static string ConsistirTransportadoraNome(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 27).Equals(""))
            {
                texto = "Nome da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        public static string ConsistirTransportadoraPlaca(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 10).Equals(""))
            {
                texto = "Placa da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        public static string ConsistirTransportadoraEndereco(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 27).Equals(""))
            {
                texto = "Endereço da transportadora inválido. " + x + Environment.NewLine;
            }

            return texto;
        }

        public static string ConsistirTransportadoraMunicipio(string x)
        {
            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 15).Equals(""))
            {
                texto = "Município da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        /// <summary>
        /// Looks the state up by building an Estado with Sigla set to x as given, without trimming,
        /// and reading it through EstadoDAL.Ler. Any non-empty reply becomes this message.
        /// </summary>
        public static string ConsistirTransportadoraEstado(string x)
        {
            Estado registro = new Estado();
            registro.Sigla = x;

            string texto = EstadoDAL.Ler(registro);

            if (!texto.Equals(""))
            {
                texto = "Estado da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Membership check against Transportadora.ViasTransporteValidas.
        /// </summary>
        public static string ConsistirTransportadoraVia(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Transportadora.ViasTransporteValidas).Equals(""))  texto = "Via de transporte inválida.  " + x + Environment.NewLine;
            
            return texto;

        }

        public static string ConsistirTransportadoraTipo(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, Transportadora.TiposTransporteValidas).Equals("")) texto = "Tipo da transportadora inválido.  " + x + Environment.NewLine;
            
            return texto;

        }

        /// <summary>
        /// The CNPJ is only passed to Util.ConsistirAlfa with length 14; this method computes no
        /// check digits.
        /// </summary>
        public static string ConsistirTransportadoraCNPJ(string x)
        {
            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 14).Equals(""))
            {
                texto = "CNPJ da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        public static string ConsistirTransportadoraInscricao(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfa(x, 14).Equals(""))
            {
                texto = "Inscrição da transportadora inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        /// <summary>
        /// Runs each field check in a fixed order and concatenates the replies. The result lists
        /// each failing field on its own line and is empty only when all of them pass. Numero, Data
        /// and Gasto are turned into strings with ToString, which uses the current culture's
        /// formatting, before the text-based checks see them.
        /// </summary>
        public static string ConsistirDinamica(PedidoDinamica x)
        {
            
            string texto = "";

            texto += ConsistirDinamicaSeqPedido(x.SeqPedido);
            texto += ConsistirDinamicaNumero(x.Numero.ToString());
            texto += ConsistirDinamicaData(x.Data.ToString());
            texto += ConsistirDinamicaResponsavel(x.Responsavel);
            texto += ConsistirDinamicaTipo(x.Tipo);
            texto += ConsistirDinamicaEvento(x.Evento);
            texto += ConsistirDinamicaPosicao(x.Posicao);
            texto += ConsistirDinamicaGasto(x.Gasto.ToString());
            texto += ConsistirDinamicaObservacao(x.Observacao);

            return texto;
        }

        /// <summary>
        /// Calls this class's own Consistir on the order sequence; any non-empty reply is replaced
        /// by the message with x appended.
        /// </summary>
        public static string ConsistirDinamicaSeqPedido(string x)
        {
            string texto = Consistir(x);

            if (!texto.Equals(""))
            {
                texto = "Seq do pedido inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        /// <summary>
        /// Passes 0 as the first argument, unlike the money checks that pass 2, with bounds 0 to
        /// 99999999.
        /// </summary>
        public static string ConsistirDinamicaNumero(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 0, decimal.Zero, new decimal(99999999)).Equals(""))  texto = "Numero da dinâmica inválido.  " + x + Environment.NewLine;
          
            return texto;

        }

        /// <summary>
        /// 20 * 3600 is 72000, ten times the 7200 used for installment due dates, and it is passed
        /// for both numeric arguments of Util.ConsistirData.
        /// </summary>
        public static string ConsistirDinamicaData(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirData(x, 20 * 3600, 20 * 3600).Equals(""))
            {
                texto = "Data da dinâmica inválida. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Validates the responsible person by loading an Operador with code x through
        /// OperadorDAL.Ler; a non-empty reply means the lookup failed.
        /// </summary>
        public static string ConsistirDinamicaResponsavel(string x)
        {
            Operador registro = new Operador();
            registro.Codigo = x;

            string texto = OperadorDAL.Ler(registro);

            if (!texto.Equals(""))
            {
                texto = "Responsável da dinâmica inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        public static string ConsistirDinamicaTipo(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, PedidoDinamica.TiposValidos).Equals("")) texto = "Tipo de pedido na dinâmica inválido.  " + x + Environment.NewLine;
            
            return texto;

        }

        public static string ConsistirDinamicaStatus(string x)
        {
            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x, PedidoDinamica.StatussValidos).Equals("")) texto = "Status de pedido na dinâmica inválido.  " + x + Environment.NewLine;

            return texto;
        }

        public static string ConsistirDinamicaEvento(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirFaixa(x,PedidoDinamica.EventosValidos).Equals("")) texto = "Evento da dinâmica inválido.  " + x + Environment.NewLine;
            
            return texto;

        }

        /// <summary>
        /// Uses the fully qualified production model and DAL types to look the position up by code.
        /// As with the other lookups, only whether Ler replied matters.
        /// </summary>
        public static string ConsistirDinamicaPosicao(string x)
        {
            Modelo.Producao.ProdPosicao registro = new Modelo.Producao.ProdPosicao();
            
            registro.Codigo = x;
            
            string texto = Persistencia.Producao.ProdPosicaoDAL.Ler(registro);

            if (!texto.Equals(""))
            {
                texto = "Posição da dinâmica inválido. " + x + Environment.NewLine;
            }
            return texto;
        }

        public static string ConsistirDinamicaGasto(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirNum(x, 2, decimal.Zero, new decimal(999999999)).Equals(""))
            {
                texto = "Gasto da dinâmica inválido. " + x + Environment.NewLine;
            }
            return texto;

        }

        /// <summary>
        /// Uses Util.ConsistirAlfaBranco with length 1800, the only call to that variant in this
        /// file; the other text fields go through ConsistirAlfa.
        /// </summary>
        public static string ConsistirDinamicaObservacao(string x)
        {

            string texto = "";

            // consistir item
            if (!Util.ConsistirAlfaBranco(x, 1800).Equals(""))
            {
                texto = "Observação da dinâmica inválida. " + x + Environment.NewLine;
            }
            return texto;

        }
        
        /// <summary>
        /// Recomputes the order in one pass over its items and writes the results back. Each item
        /// gets Valor, ImpostoPresumido, VrDescontoCalc, PesoLiquido, PesoBruto and Volume. The
        /// order gets its tax totals, VrDeducoes, VrDespesaDentro, VrDespesaFora, Valor,
        /// VrMercadoria, VrServico and the weight and volume totals. Items and their Produto, NCM
        /// and CFOP are read without null checks, so they must be loaded beforehand. The returned
        /// text stays empty.
        /// </summary>
        public static string Calculo(Pedido pedido)
        {

            string texto = "";

            decimal TotPeso = new decimal(0.0);

            decimal TotPbru = new decimal(0.0);

            decimal TotVol = new decimal(0.0);

            decimal TotDesc = new decimal(0.0);

            decimal TotSer = new decimal(0.0);

            decimal TotPrd = new decimal(0.0);

            decimal TotBon = new decimal(0.0);

            decimal TotBcSt = new decimal(0.0);

            decimal TotImpPresumido = decimal.Zero;

            decimal TotPedido = decimal.Zero;

            foreach (PedidoItem cr in pedido.Itens)
            {
                // Gross item value: a VrUnit of 10 and a QPedida of 3 give 30.
                cr.Valor = cr.VrUnit * cr.QPedida;
                // The presumed tax is taken on this gross value, before the discount below is
                // applied.
                cr.ImpostoPresumido = cr.Valor * cr.Produto.NCM.AliquotaImpostoNac;
                TotImpPresumido = TotImpPresumido = cr.ImpostoPresumido;
                // Percent discount plus the fixed discount. With Valor 30, PercDesconto 10 and
                // VrDesconto 2 this is 30 * 10 / 100 + 2 = 5, leaving a net value of 25.
                cr.VrDescontoCalc = cr.Valor * cr.PercDesconto / 100 + cr.VrDesconto;

                TotDesc += cr.VrDescontoCred;

                cr.Valor = cr.Valor - cr.VrDescontoCalc;

                // A discount larger than the value clamps the item to zero instead of letting it
                // go negative.
                if (cr.Valor < decimal.Zero) cr.Valor = decimal.Zero;

                // Items whose product Natureza is exactly "S" count as services and all others as
                // goods. These totals are taken before the tax flags below change cr.Valor, so
                // VrMercadoria and VrServico exclude taxes folded into the item.
                if (cr.Produto.Natureza.Equals("S"))
                {
                    TotSer = TotSer + cr.Valor;
                }
                else
                {
                    TotPrd = TotPrd + cr.Valor;
                }

                // Each measure is QPedida times Proporcao times the product's per-unit figure: 3,
                // 1 and 0.5 give 1.5.
                cr.PesoLiquido = cr.QPedida * cr.Proporcao * cr.Produto.Peso;
                cr.PesoBruto = cr.QPedida * cr.Proporcao * cr.Produto.PesoBruto;
                cr.Volume = cr.QPedida * cr.Proporcao * cr.Produto.Volume;

                TotPeso = TotPeso + cr.PesoLiquido;
                TotPbru = TotPbru + cr.PesoBruto;
                TotVol = TotVol + cr.Volume;

                if (cr.Propriedade.Equals("T") || cr.Propriedade.Equals("C")) TotBcSt = TotBcSt + cr.Valor;
                
                if (cr.CFOP.Bonificacao.Equals("S")) TotBon = TotBon + (cr.Valor);

                // FlagSomaNota decides where each tax goes. "+" and "-" add it to or subtract it
                // from the matching order-level total chosen by Codigo, with COF feeding COFINS.
                // "&" and "#" add it to or subtract it from this item's own value. Other flag
                // values or codes leave both untouched.
                foreach (MVImposto impostoFor in cr.Impostos)
                {
                    if (impostoFor.FlagSomaNota.Equals("+"))
                    {

                        if (impostoFor.Codigo.Equals("IPI")) pedido.IPI = pedido.IPI + impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("ICMS")) pedido.ICMS = pedido.ICMS + impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("ICMR")) pedido.ICMR = pedido.ICMR + impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("PIS")) pedido.PIS = pedido.PIS + impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("COF")) pedido.COFINS = pedido.COFINS + impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("II")) pedido.II = pedido.II + impostoFor.Valor;
                    }

                    if (impostoFor.FlagSomaNota.Equals("-"))
                    {

                        if (impostoFor.Codigo.Equals("IPI")) pedido.IPI = pedido.IPI - impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("ICMS")) pedido.ICMS = pedido.ICMS - impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("ICMR")) pedido.ICMR = pedido.ICMR - impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("PIS")) pedido.PIS = pedido.PIS - impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("COF")) pedido.COFINS = pedido.COFINS - impostoFor.Valor;
                        if (impostoFor.Codigo.Equals("II")) pedido.II = pedido.II - impostoFor.Valor;
                    }

                    if (impostoFor.FlagSomaNota.Equals("&")) cr.Valor = cr.Valor + impostoFor.Valor;
                    if (impostoFor.FlagSomaNota.Equals("#")) cr.Valor = cr.Valor - impostoFor.Valor;

                    // somar redução
                    if (impostoFor.FlagSomaRed.Equals("+")) pedido.Valor = pedido.Valor + impostoFor.VrRedImposto;
                    if(impostoFor.FlagSomaRed.Equals("-")) pedido.Valor = pedido.Valor - impostoFor.VrRedImposto;

                }

                // Truncates to two places toward zero rather than rounding: 12.349 becomes 1234.9,
                // then 1234, then 12.34. This runs after the tax flags, so the item keeps its
                // taxed value.
                cr.Valor = decimal.Truncate(cr.Valor * 100) / 100;

                TotPedido = TotPedido + (cr.Valor);

            }
            // The order tax totals are added once, after all items have been processed.
            TotPedido = TotPedido + pedido.IPI + pedido.ICMS + pedido.ICMR + pedido.ISS + pedido.PIS + pedido.COFINS + pedido.II;

            // Deductions are reset and rebuilt from the order's list on each call, then subtracted
            // from the total.
            pedido.VrDeducoes = decimal.Zero;
            foreach (MVDeducao dedFor in pedido.Deducoes)
            {
                pedido.VrDeducoes = pedido.VrDeducoes + dedFor.Valor;
            }

            TotPedido = TotPedido - pedido.VrDeducoes;

            // Expenses flagged exactly "D" go into VrDespesaDentro and raise the total. Every
            // other flag value goes into VrDespesaFora, which is stored but not added to
            // TotPedido.
            pedido.VrDespesaDentro = decimal.Zero;
            pedido.VrDespesaFora = decimal.Zero;
            foreach (MVDespesa desFor in pedido.Despesas)
            {
                if (desFor.FlagDentroFora.Equals("D")) pedido.VrDespesaDentro = pedido.VrDespesaDentro + desFor.Valor;
                if (!desFor.FlagDentroFora.Equals("D")) pedido.VrDespesaFora = pedido.VrDespesaFora + desFor.Valor;
            }

            TotPedido = TotPedido + pedido.VrDespesaDentro;

            // Order value, goods and services are truncated to two places in the same way as item
            // values; for example, a TotPedido of 100.009 is stored as 100.00.
            pedido.Valor = decimal.Truncate(TotPedido * 100) / 100;
            pedido.VrMercadoria = decimal.Truncate(TotPrd * 100) / 100;
            pedido.VrServico = decimal.Truncate(TotSer * 100) / 100;

            // truncar para 4 casas decimais
            pedido.PesoLiquido = decimal.Truncate(TotPeso * 10000) / 10000;
            pedido.PesoBruto = decimal.Truncate(TotPbru * 10000) / 10000;
            pedido.Volume = decimal.Truncate(TotVol * 10000) / 10000;

            return texto;

        }

    }

}
