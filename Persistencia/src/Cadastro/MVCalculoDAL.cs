/*
 * Walks each item of an MVX and writes back its value net of discount, presumed tax, discount
 * amount, weight and volume, while adding them into running totals by category; it returns an
 * empty string.
 */
using System;
using System.Data.SqlClient;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
	public class MVCalculoDAL
	{
		private string estaTela = typeof(MVDAL).Name;

		public static string Calculo(MVX mvx)
		{
			string retorno = "";

			decimal totalPeso = 0;
			decimal totalVolume = 0;
			decimal totalDesconto = 0;
			decimal totalBonificacao = 0;
			decimal totalProdutos = 0;
			decimal totalServicos = 0;
			decimal totalRetencao = 0;
			decimal totalSTSimples = 0;

			foreach (MVXItem item in mvx.Itens)
			{
				// Trace: VrUnit 10, Quantidade 3 gives 30; the presumed tax is taken on this gross
				// 30. PercDesconto 10 and VrDesconto 2 give VrDescontoCalc 30*10/100+2 = 5, so
				// Valor ends at 25.
				item.Valor = item.VrUnit*item.Quantidade;
				item.ImpostoPresumido = item.Valor*item.Produto.NCM.AliquotaImpostoNac;
				totalSTSimples = totalSTSimples + item.ImpostoPresumido;
				item.VrDescontoCalc = item.Valor*item.PercDesconto/100 + item.VrDesconto;
				totalDesconto = totalDesconto + item.VrDescontoCred;
				item.Valor = item.Valor - item.VrDescontoCalc;
				// A discount larger than the gross value is clamped, e.g. gross 30 less 40 ends at
				// 0, not -10.
				if (item.Valor < 0)
					item.Valor = 0;
				// Items whose product Natureza is "S" go to the services total. All others count as
				// products.
				if (item.Produto.Natureza.Equals("S"))
					totalServicos = totalServicos + item.Valor;
				else
					totalProdutos = totalProdutos + item.Valor;
				// Quantity is scaled by Proporcao and the product's unit figure, e.g. 3 units,
				// Proporcao 2, Peso 1.5 give 9.
				item.Peso = item.Quantidade*item.Proporcao*item.Produto.Peso;
				item.Volume = item.Quantidade*item.Proporcao*item.Produto.Volume;
				totalPeso = totalPeso + item.Peso;
				totalVolume = totalVolume + item.Volume;
				if (item.Propriedade.Equals("T") || item.Propriedade.Equals("C"))
					totalRetencao = totalRetencao + item.Valor;
				if (item.CFOP.Bonificacao.Equals("S"))
					totalBonificacao = totalBonificacao + item.Valor;
			}
			return retorno;
		}
	} // fim da classe MVCalculoDAL
} // fim do namespace Persistencia.Cadastro
