/*
 * Describes a branch as a subtype of Agente. It adds fields for fiscal registration, the
 * responsible person and cost factors, and Sim/Não option lists for the IPI and ST contributor
 * flags. The constructor fills most of these fields, and several inherited ones, with fixed
 * placeholders. Only the code is taken from Comum.CodFilial.
 */
using System;

namespace Modelo.Cadastro
{
	public class Filial : Agente
	{
		public String CodPlanoOficial { get; set; }
		public String RazaoFiscal { get; set; }
		public String InscMunicipal { get; set; }
		public String CodigoMunicipio { get; set; }
		public String NomeResponsavel { get; set; }
		public String CodigoResponsavel { get; set; }
		public String CPFResponsavel { get; set; }
		public Decimal XCustoVenda { get; set; }
		public Decimal PercRepasseSimples { get; set; }
		public DateTime DataConstituicao { get; set; }
		public String ContribuinteIPI { get; set; }
		public String ContribuinteST { get; set; }

		/// <summary>
		/// Typed as object, so the anonymous Texto/Valor pairs can only be read through reflection,
		/// dynamic or data binding. ContribuintesIPIValidos repeats the Valor codes and must be
		/// kept matching by hand.
		/// </summary>
		public static object ContribuintesIPI = new[]
   		{
				new { Texto = "Sim", Valor = "S" },
				new { Texto = "Não", Valor = "N" }
		};

		public static String[] ContribuintesIPIValidos = new [] { "S", "N" };

		public static object ContribuintesST = new[]
   		{
				new { Texto = "Sim", Valor = "S" },
				new { Texto = "Não", Valor = "N" }
		};

		public static String[] ContribuintesSTValidos = new [] { "S", "N" };

		/// <summary>
		/// Status "A" goes with StatusNome "Ativo", and the flags use the S/N codes listed above.
		/// DataConstituicao reads the clock on each construction. CodPlanoOficial is not assigned
		/// and stays null.
		/// </summary>
		public Filial ()
		{
			Codigo = Comum.CodFilial;
			Nome = "Matriz";
			CNPJ = "00000000000000";
			InscricaoEstadual = "ISENTO";
			Status = "A";
			StatusNome = "Ativo";
			RazaoFiscal = "Empresa Exemplo Ltda.";
			CNAE = "";
			InscMunicipal = "";
			CodigoMunicipio = "";
			NomeResponsavel = "Fulano de Tal";
			CodigoResponsavel = "";
			CPFResponsavel = "";
			NIRE = "";
			XCustoVenda = 1;
			XComissao = 1;
			PercRepasseSimples = 0;
			DataConstituicao = DateTime.Now;
			RegimeTributario = "3";
			ContribuinteIPI = "N";
			ContribuinteST = "N";
		}
	}
}
