/*
 * Carries a flat set of criteria and values about one operation. These are rule and table codes,
 * party, product, fiscal, location and organisational codes, a quantity and value, several price
 * and cost figures, and a list of CPG objects. The constructor sets most code strings to empty and
 * the date to now. An instance can then be filled piece by piece with only the criteria that are
 * known.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class Intra
    {
        public string CodRegra { get; set; }
        public string CodTabela { get; set; }
        public string Fato { get; set; }
        public string Imposto { get; set; }
        public string TipoNota { get; set; }
        public DateTime Data { get; set; }
        public string CodTransacao { get; set; }
        public string CodNatureza { get; set; }
        public string CodAgente { get; set; }
        public string UFAgente { get; set; }
        public string TipoAgente { get; set; }
        public string TipoContribuinte { get; set; }
        public string CodOS { get; set; }
        public string CodFase { get; set; }
        public string CodCarteira { get; set; }
        public string CodVendedor { get; set; }
        public string CodEspecie { get; set; }
        public string CodCaixa { get; set; }
        public string CodCPG { get; set; }
        public string CodCFOP { get; set; }
        public string CodCest { get; set; }
        public string CodOperador { get; set; }
        public string Destinacao { get; set; }
        public string CodFilial { get; set; }
        public string CodCCusto { get; set; }
        public string CodRegiaoFiscalOrigem { get; set; }
        public string CodRegiaoFiscalDestino { get; set; }
        public string CodLocalFaturamento { get; set; }
        public string CodGrupo { get; set; }
        public string CodSubgrupo { get; set; }
        public string CodNCM { get; set; }
        public string CodNCMReduzida { get; set; }
        public string CodCST { get; set; }
        public string CodCSTICMS { get; set; }
        public string CodCSTIPI { get; set; }
        public string CodCSTPIS { get; set; }
        public string CodCSTCOFINS { get; set; }
        public string CodCSTISS { get; set; }
        public string CodCSTII { get; set; }
        public string CodGrupoPrecoAgente { get; set; }
        public string CodGrupoPrecoProduto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public string CodCategoriaCredito { get; set; }
        public string CodProduto { get; set; }
        public string CodGrupoImpostoAgente { get; set; }
        public string CodGrupoImpostoProduto { get; set; }
        public string CodTerritorio { get; set; }
        public decimal Preco { get; set; }
        public decimal PrecoMinimo { get; set; }
        public decimal PrecoMaximo { get; set; }
        public decimal PrecoBase { get; set; }
        public decimal PrecoVenda1 { get; set; }
        public decimal PrecoVenda2 { get; set; }
        public decimal PrecoVenda3 { get; set; }
        public decimal PrecoVenda4 { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal CustoVenda { get; set; }
        public decimal PrecoEntrada { get; set; }

        /// <summary>
        /// CPGSelecionadas is a public field, not a property. It is created empty with each
        /// instance, so instances never share it and it is never null unless reassigned.
        /// </summary>
        public IList<CPG> CPGSelecionadas = new List<CPG>();


        /// <summary>
        /// Every string criterion becomes empty except Imposto and the six CST codes for ICMS, IPI,
        /// PIS, COFINS, ISS and II, which stay null. Code that tests for a blank criterion must
        /// accept both empty and null.
        /// </summary>
        public Intra()
        {
                CodRegra = "";
                CodTabela = "";
                Fato = "";
                TipoNota = "";
                // Data reads DateTime.Now once, at construction, in local time.
                Data = DateTime.Now;
                CodTransacao = "";
                CodNatureza = "";
                CodAgente = "";
                UFAgente = "";
                TipoAgente = "";
                TipoContribuinte = "";
                CodOS = "";
                CodFase = "";
                CodCarteira = "";
                CodVendedor = "";
                CodEspecie = "";
                CodCaixa = "";
                CodCPG = "";
                CodCFOP = "";
                CodCest = "";
                CodOperador = "";
                Destinacao = "";
                CodFilial = "";
                CodCCusto = "";
                CodRegiaoFiscalOrigem = "";
                CodRegiaoFiscalDestino = "";
                CodLocalFaturamento = "";
                CodGrupo = "";
                CodSubgrupo = "";
                CodNCM = "";
                CodNCMReduzida = "";
                CodCST = "";
                CodGrupoPrecoAgente = "";
                CodGrupoPrecoProduto = "";
                Quantidade = 0;
                Valor = 0;
                CodCategoriaCredito = "";
                CodProduto = "";
                CodGrupoImpostoAgente = "";
                CodGrupoImpostoProduto = "";
                CodTerritorio = "";
                // Preco, PrecoBase, PrecoMinimo and PrecoMaximo start at -1. PrecoVenda1 to
                // PrecoVenda4, PrecoEntrada, Custo, CustoMedio and CustoVenda keep the decimal
                // default of 0. For those four, a reading of -1 can therefore be told apart from a
                // zero set later.
                Preco = -1;
                PrecoBase = -1;
                PrecoMinimo = -1;
                PrecoMaximo = -1;
        }
    }
}
