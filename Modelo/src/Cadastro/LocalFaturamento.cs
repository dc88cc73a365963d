/*
 * Billing location of a branch, linking a cash account, document series, note model and ECF code.
 * New instances copy the branch from Comum and the cash account from Iniciante, set series "1" and
 * leave the rest empty.
 */
using System;

namespace Modelo.Cadastro
{
	public class LocalFaturamento
	{
		public String CodFilial { get; set; }
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public String CodCaixa { get; set; }
		public String CodSerie { get; set; }
		public String ModeloNota { get; set; }
		public String ModeloNotaNome { get; set; }
		public String CodECF { get; set; }

		public LocalFaturamento ()
		{
			CodFilial = Comum.CodFilial;
			Codigo = "";
			Nome = "";
			CodCaixa = Iniciante.ContaCaixa;
			CodSerie = "1";
			ModeloNota = "";
			ModeloNotaNome = "";
			CodECF = "";
		}
	}
}
