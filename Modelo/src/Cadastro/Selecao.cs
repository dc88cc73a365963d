/*
 * Carries the parameters of a selection. Most criteria come in Inf/Sup pairs of lower and upper
 * bounds, and there are boolean switches for kinds of facts, statuses, destinations and note
 * types, plus a DataSet slot. The constructor opens each range wide: strings run from "" to "z",
 * Numero runs from 0 to Decimal.MaxValue, and dates run from thirty years back to thirty years
 * ahead. Every switch starts false. Any bound a caller leaves untouched keeps this default span.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Cadastro
{
    public class Selecao
    {
        /// <summary>
        /// Top starts at 0 and Tipo at "N". Ds is a new empty DataSet, so it is not null right
        /// after construction.
        /// </summary>
        public Int32 Top { get; set; }
        public string Tipo { get; set; }
        public DataSet Ds { get; set; }
        /// <summary>
        /// All Fato* switches start false. FatoAAC and FatoAAF are not assigned in the constructor
        /// and rely on the bool default.
        /// </summary>
        public Boolean FatoSC { get; set; }
        public Boolean FatoSF { get; set; }
        public Boolean FatoSI { get; set; }
        public Boolean FatoST { get; set; }
        public Boolean FatoEC { get; set; }
        public Boolean FatoEF { get; set; }
        public Boolean FatoEI { get; set; }
        public Boolean FatoET { get; set; }
        public Boolean FatoAAC { get; set; }
        public Boolean FatoAAF { get; set; }
        public Boolean FatoSaque { get; set; }
        public Boolean FatoDeposito { get; set; }

        public String CodFilialInf { get; set; }
        public String CodFilialSup { get; set; }
        public String CodSerieInf { get; set; }
        public String CodSerieSup { get; set; }
        /// <summary>
        /// Numero bounds are decimals running from 0 through Decimal.MaxValue, so under the default
        /// bounds any non-negative number falls inside.
        /// </summary>
        public Decimal NumeroInf { get; set; }
        public Decimal NumeroSup { get; set; }
        public String CodigoInf { get; set; }
        public String CodigoSup { get; set; }
        public String NumeroExternoInf { get; set; }
        public String NumeroExternoSup { get; set; }
        public String CodSubSerieInf { get; set; }
        public String CodSubSerieSup { get; set; }
        public Boolean EspecieNotaNormal { get; set; }
        public Boolean EspecieNotaRemessa { get; set; }
        public Boolean EspecieNotaSimbolica { get; set; }
        public String TipoNotaInf { get; set; }
        public String TipoNotaSup { get; set; }
        public String CodAgenteInf { get; set; }
        public String CodAgenteSup { get; set; }
        public String CodTransacaoInf { get; set; }
        public String CodTransacaoSup { get; set; }
        public String CodCPGInf { get; set; }
        public String CodCPGSup { get; set; }
        public String CodVendedorInf { get; set; }
        public String CodVendedorSup { get; set; }
        public String CodCFOPInf { get; set; }
        public String CodCFOPSup { get; set; }
        public String CodCCustoInf { get; set; }
        public String CodCCustoSup { get; set; }
        /// <summary>
        /// Date bounds are computed from DateTime.Now when the object is built and are not
        /// refreshed later. An object built at some moment T gets DataInf = T - 30 years and
        /// DataSup = T + 30 years, and it keeps that window however long it lives.
        /// </summary>
        public DateTime DataInf { get; set; }
        public DateTime DataSup { get; set; }
        public DateTime DataEmissaoInf { get; set; }
        public DateTime DataEmissaoSup { get; set; }
        public DateTime DataSaidaInf { get; set; }
        public DateTime DataSaidaSup { get; set; }
        public DateTime DataEntradaInf { get; set; }
        public DateTime DataEntradaSup { get; set; }
        public DateTime DataPedidoInf { get; set; }
        public DateTime DataPedidoSup { get; set; }
        public DateTime DataPrevEntregaInf { get; set; }
        public DateTime DataPrevEntregaSup { get; set; }
        public DateTime DataUltEntregaInf { get; set; }
        public DateTime DataUltEntregaSup { get; set; }
        /// <summary>
        /// Status, destination and note-type switches start false. Each has a string range over the
        /// same criterion that starts open, from "" to "z".
        /// </summary>
        public Boolean StatusNormal { get; set; }
        public Boolean StatusAberto { get; set; }
        public Boolean StatusCancelado { get; set; }
        public String StatusInf { get; set; }
        public String StatusSup { get; set; }
        public String StatusItemInf { get; set; }
        public String StatusItemSup { get; set; }
        public Boolean DestinacaoRevenda { get; set; }
        public Boolean DestinacaoIndustrializacao { get; set; }
        public Boolean DestinacaoConsumo { get; set; }
        public String DestinacaoInf { get; set; }
        public String DestinacaoSup { get; set; }
        public Boolean TipoNotaNormal { get; set; }
        public Boolean TipoNotaRemessa { get; set; }
        public Boolean TipoNotaSimbolica { get; set; }
        public Boolean TipoEmissaoPropria { get; set; }
        public Boolean TipoEmissaoTerceiro { get; set; }
        public String TipoPedidoInf { get; set; }
        public String TipoPedidoSup { get; set; }
        public String LiberacaoInf { get; set; }
        public String LiberacaoSup { get; set; }
        public String CodNaturezaInf { get; set; }
        public String CodNaturezaSup { get; set; }
        public String CodCaixaInf { get; set; }
        public String CodCaixaSup { get; set; }
        public String EdicaoInf { get; set; }
        public String EdicaoSup { get; set; }
        public String OSInf { get; set; }
        public String OSSup { get; set; }
        public String ProdutoInf { get; set; }
        public String ProdutoSup { get; set; }
        public String TicSup { get; set; }
        public String TicInf { get; set; }
        public String FilialNotaSup { get; set; }
        public String FilialNotaInf { get; set; }
        public String CodClienteSup { get; set; }
        public String CodClienteInf { get; set; }
        public String CodFornecedorSup { get; set; }
        public String CodFornecedorInf { get; set; }
        public String FilialDestinoSup { get; set; }
        public String FilialDestinoInf { get; set; }
        public String RegiaoVendaSup { get; set; }
        public String RegiaoVendaInf { get; set; }
        public String CodCompradorSup { get; set; }
        public String CodCompradorInf { get; set; }
        public String CentralizadoraSup { get; set; }
        public String CentralizadoraInf { get; set; }
        public Boolean TotalizarFilial { get; set; }
        public Boolean ImprimirItens { get; set; }
        public Boolean RatearDescontosAcrescimos { get; set; }
        /// <summary>
        /// These date bounds are strings, and both Inf and Sup start as "z", unlike the other
        /// string pairs, whose Inf starts as "".
        /// </summary>
        public String DataEmissaoInfStr { get; set; }
        public String DataEmissaoSupStr { get; set; }
        public String DataEntradaSaidaInfStr { get; set; }
        public String DataEntradaSaidaSupStr { get; set; }
        public String DataEdicaoSupStr { get; set; }
        public String DataEdicaoInfStr { get; set; }
        public String CodPedidoInf { get; set; }
        public String CodPedidoSup { get; set; }
        public String NumeroNotaInf { get; set; }
        public String NumeroNotaSup { get; set; }
        public string CodVendedorLSInf { get; set; }
        public string CodVendedorLSSup { get; set; }
        /// <summary>
        /// Erros and Erro are not assigned by the constructor, so they are null. Erros needs a list
        /// assigned before anything can be added to it.
        /// </summary>
        public List<string> Erros { get; set; }
        public string Erro { get; set; }
        public String PedidosSup { get; set; }
        public String PedidosInf { get; set; }
        /// <summary>
        /// MostrarItens, TotalizarFilial, ImprimirItens and RatearDescontosAcrescimos are also left
        /// unassigned, so they start false.
        /// </summary>
        public Boolean MostrarItens { get; set; }



        public Selecao()
        {
            this.Top = 0;
            this.Tipo = "N";
            this.Ds = new DataSet();
            this.FatoSC = false;
            this.FatoSF = false;
            this.FatoSI = false;
            this.FatoST = false;
            this.FatoEC = false;
            this.FatoEF = false;
            this.FatoEI = false;
            this.FatoET = false;
            this.FatoSaque = false;
            this.FatoDeposito = false;

            this.CodFilialInf = "";
            // Under ordinal comparison, the "z" upper bound covers codes such as "A1", "999" or
            // "y", because they sort below "z". A code such as "za", or one starting with "{" or
            // an accented letter, sorts above "z" and falls outside the range.
            this.CodFilialSup = "z";
            this.CodSerieInf = "";
            this.CodSerieSup = "z";
            this.NumeroInf = 0;
            // Decimal.MaxValue is the largest value the type can hold, so no decimal Numero can
            // exceed this upper bound.
            this.NumeroSup = Decimal.MaxValue;
            this.CodigoInf = "";
            this.CodigoSup = "z";
            this.NumeroExternoInf = "";
            this.NumeroExternoSup = "z";
            this.CodSubSerieInf = "";
            this.CodSubSerieSup = "z";
            this.EspecieNotaNormal = false;
            this.EspecieNotaRemessa = false;
            this.EspecieNotaSimbolica = false;
            this.CodAgenteInf = "";
            this.CodAgenteSup = "z";
            this.CodTransacaoInf = "";
            this.CodTransacaoSup = "z";
            this.CodVendedorInf = "";
            this.CodVendedorSup = "z";
            this.CodCCustoInf = "";
            this.CodCCustoSup = "z";
            this.CodCFOPInf = "";
            this.CodCFOPSup = "z";
            // Each AddYears call works on its own DateTime.Now read, so the fourteen date bounds
            // can differ from one another by a few ticks.
            this.DataInf = DateTime.Now.AddYears(-30);
            this.DataSup = DateTime.Now.AddYears(30);
            this.DataEmissaoInf = DateTime.Now.AddYears(-30);
            this.DataEmissaoSup = DateTime.Now.AddYears(30);
            this.DataSaidaInf = DateTime.Now.AddYears(-30);
            this.DataSaidaSup = DateTime.Now.AddYears(30);
            this.DataPedidoInf = DateTime.Now.AddYears(-30);
            this.DataPedidoSup = DateTime.Now.AddYears(30);
            this.DataEntradaInf = DateTime.Now.AddYears(-30);
            this.DataEntradaSup = DateTime.Now.AddYears(30);
            this.DataPrevEntregaInf = DateTime.Now.AddYears(-30);
            this.DataPrevEntregaSup = DateTime.Now.AddYears(30);
            this.DataUltEntregaInf = DateTime.Now.AddYears(-30);
            this.DataUltEntregaSup = DateTime.Now.AddYears(30);
            this.StatusNormal = false;
            this.StatusAberto = false;
            this.StatusCancelado = false;
            this.StatusInf = "";
            this.StatusSup = "z";
            this.StatusItemInf = "";
            this.StatusItemSup = "z";
            this.DestinacaoRevenda = false;
            this.DestinacaoIndustrializacao = false;
            this.DestinacaoConsumo = false;
            this.DestinacaoInf = "";
            this.DestinacaoSup = "z";
            this.TipoNotaNormal = false;
            this.TipoNotaRemessa = false;
            this.TipoNotaSimbolica = false;
            this.TipoEmissaoPropria = false;
            this.TipoEmissaoTerceiro = false;
            this.TipoPedidoInf = "";
            this.TipoPedidoSup = "z";
            this.CodNaturezaInf = "";
            this.CodNaturezaSup = "z";
            this.CodCaixaInf = "";
            this.CodCaixaSup = "z";
            this.EdicaoInf = "";
            this.EdicaoSup = "z";
            this.OSInf = "";
            this.OSSup = "z";
            this.ProdutoInf = "";
            this.ProdutoSup = "z";
            // The CodCCusto, CodCFOP, CodSerie and CodTransacao bounds are assigned again from
            // here on. These later lines are the ones that take effect, so changing only the
            // earlier assignments above has no effect.
            this.CodCCustoInf = "";
            this.CodCCustoSup = "z";
            this.CodCFOPInf = "";
            this.CodCFOPSup = "z";
            this.CodCPGInf = "";
            this.CodCPGSup = "z";
            this.CodCompradorInf = "";
            this.CodCompradorSup = "z";
            this.CodFornecedorInf = "";
            this.CodFornecedorSup = "z";
            this.CodSerieInf = "";
            this.CodSerieSup = "z";
            this.CodTransacaoInf = "";
            this.CodTransacaoSup = "z";
            this.CodVendedorLSInf = "";
            this.CodVendedorLSSup = "z";
            this.DataEdicaoInfStr = "z";
            this.DataEdicaoSupStr = "z";
            this.DataEmissaoInfStr = "z";
            this.DataEmissaoSupStr = "z";
            this.DataEntradaSaidaInfStr = "z";
            this.DataEntradaSaidaSupStr = "z";
            this.FilialDestinoInf = "";
            this.FilialDestinoSup = "z";
            this.FilialNotaInf = "";
            this.FilialNotaSup = "z";
            this.LiberacaoInf = "";
            this.LiberacaoSup = "z";
            // NumeroNota bounds are strings, unlike the decimal Numero pair. Under ordinal order,
            // "9" sorts above "10", so a numeric range given as text does not follow numeric
            // order.
            this.NumeroNotaInf = "";
            this.NumeroNotaSup = "z";
            this.PedidosInf = "";
            this.PedidosSup = "z";
            this.RegiaoVendaInf = "";
            this.RegiaoVendaSup = "z";
            this.TipoNotaInf = "";
            this.TipoNotaSup = "z";
            this.CentralizadoraInf = "";
            this.CentralizadoraSup = "z";
            this.CodClienteInf = "";
            this.CodClienteSup = "z";
            this.CodPedidoInf = "";
            this.CodPedidoSup = "z";
            this.TicInf = "";
            this.TicSup = "z";
        }

    }
}
