/*
 * Line item of a movement. It holds the product and its names, quantities, unit prices and
 * discounts, table price limits, CST codes for each tax, weights, CFOP, cost figures, seller and
 * branch. The Impostos, Lotes and Pecas lists hold its child records, and each child carries a
 * SeqItem pointing back to an item. The constructor builds a fresh Produto, a fresh CFOP and empty
 * lists, so a new item starts with no null children.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
	public class MVItem
	{
		public String Seq { get; set; }
		public Decimal Item { get; set; }
		public Decimal Ordem { get; set; }
		public Produto Produto { get; set; }
		public String Nome { get; set; }
		public String NomeExtra { get; set; }
		public String CodExternoProduto { get; set; }
		public String Status { get; set; }
		public String Unidade { get; set; }
		public Decimal Proporcao { get; set; }
		public Decimal QuantidadeReal { get; set; }
		public Decimal Saldo { get; set; }
		public Decimal VrUnit { get; set; }
		public Decimal VrUnitCalc { get; set; }
		public Decimal Valor { get; set; }
		public Decimal VrDesconto { get; set; }
		public Decimal PercDesconto { get; set; }
		public Decimal VrDescontoCalc { get; set; }
		public Decimal VrDescontoCred { get; set; }
		public Decimal PrecoUnitTab { get; set; }
		public Decimal PrecoUnitTabMin { get; set; }
		public Decimal PrecoUnitTabMax { get; set; }
		public String CSTICMS { get; set; }
		public String CSTIPI { get; set; }
		public String CSTPIS { get; set; }
		public String CSTISS { get; set; }
		public String CSTCOFINS { get; set; }
		public String CSTII { get; set; }
		public String RRImposto { get; set; }
		public Boolean FlagImpostoManual { get; set; }
		public String Bonificacao { get; set; }
		public String SeqPedidoItem { get; set; }
		public String Grupo { get; set; }
		public String Subgrupo { get; set; }
		public Decimal PesoLiquido { get; set; }
		public Decimal PesoBruto { get; set; }
		public Decimal Volume { get; set; }
		public CFOP CFOP { get; set; }
		public String Destinacao { get; set; }
		public String Propriedade { get; set; }
		public Decimal Custo { get; set; }
		public Decimal CustoMedio { get; set; }
		public Decimal CustoMedioAnterior { get; set; }
		public Decimal CustoMedioAtual { get; set; }
		public Decimal CustoMedioImp { get; set; }
		public Decimal CustoUnitImp { get; set; }
		public Decimal CustoVenda { get; set; }
		public String CodVendedor { get; set; }
		public String CodFilial { get; set; }
		public String Texto { get; set; }
		public Decimal ImpostoPresumido { get; set; }
		public String Cest { get; set; }
		public Decimal Qualidade { get; set; }
		public String SeqGuia { get; set; }

		/// <summary>
		/// These are public fields, not properties, so reflection that looks only at properties
		/// skips them. Each list is created in the constructor, so items never share one.
		/// </summary>
		public List<MVImposto> Impostos;
		public List<MVLote> Lotes;
		public List<MVPeca> Pecas;

		/// <summary>
		/// Unit, group, seller and every CST default come from Iniciante, and the branch comes from
		/// Comum, read when the item is built. Subgrupo is not assigned and stays null. Unassigned
		/// decimals such as VrUnitCalc, PesoBruto, CustoMedio and CustoVenda start at 0.
		/// </summary>
		public MVItem ()
		{
			Seq = "";
			Item = 0;
			Ordem = 1;
			// Each item gets its own Produto here and its own CFOP below, so changing one item's
			// product or CFOP never touches another item.
			Produto = new Produto ();
			Nome = "";
			NomeExtra = "";
			CodExternoProduto = "";
			Proporcao = 1;
			Status = "F";
			QuantidadeReal = 0;
			Saldo = 0;
			Unidade = Iniciante.Unidade;
			VrUnit = 0;
			Valor = 0;
			VrDesconto = 0;
			PercDesconto = 0;
			VrDescontoCalc = 0;
			VrDescontoCred = 0;
			PrecoUnitTab = 0;
			PrecoUnitTabMin = 0;
			// With the minimum at 0, the default table range covers any price from 0 to 9999999
			// instead of collapsing to 0.
			PrecoUnitTabMax = 9999999;
			CSTICMS = Iniciante.CST;
			CSTIPI = Iniciante.CST;
			CSTPIS = Iniciante.CST;
			CSTISS = Iniciante.CST;
			CSTCOFINS = Iniciante.CST;
			CSTII = Iniciante.CST;
			RRImposto = "";
			FlagImpostoManual = false;
			Bonificacao = "N";
			SeqPedidoItem = "";
			Grupo = Iniciante.GrupoProduto;
			PesoLiquido = 0;
			Volume = 0;
			CFOP = new CFOP ();
			Destinacao = "R";
			Propriedade = "P";
			Custo = 0;
			CustoMedioAnterior = 0;
			CustoMedioAtual = 0;
			CustoMedioImp = 0;
			CustoUnitImp = 0;
			CodVendedor = Iniciante.Vendedor;
			CodFilial = Comum.CodFilial;
			Texto = "";
			ImpostoPresumido = 0;
			Cest = "";
			Qualidade = 0;
			SeqGuia = "";

			// The lists start empty rather than null, so MVImposto, MVLote and MVPeca children can
			// be added straight away.
			Impostos = new List<MVImposto> ();
			Lotes = new List<MVLote> ();
			Pecas = new List<MVPeca> ();
		}
	}
}
