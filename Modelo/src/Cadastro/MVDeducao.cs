/*
 * Deduction line holding a type, an operation code with its label, a base, a rate and an amount.
 * Defaults are type "IR" with operation "N" ("Não Soma") and all amounts zero. Valor is not
 * derived from VrBase and Aliquota here.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVDeducao
	{
		public String Tipo { get; set; }
		public String Operacao { get; set; }
		public String OperacaoNome { get; set; }
		public Decimal VrBase { get; set; }
		public Decimal Aliquota { get; set; }
		public Decimal Valor { get; set; }
		public String TipoReceita { get; set; }

		public MVDeducao ()
		{
			Tipo = "IR";
			Operacao = "N";
			OperacaoNome = "Não Soma";
			VrBase = 0;
			Aliquota = 0;
			Valor = 0;
			TipoReceita = "";
		}

	}
}
