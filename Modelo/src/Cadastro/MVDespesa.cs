/*
 * Expense attached to a movement, with a Dentro/Fora flag and its label, supplier, commercial
 * flag, base and rate. New instances are a zero-value "FRETE" expense marked "D" and "Dentro".
 */
using System;

namespace Modelo.Cadastro
{
	public class MVDespesa
	{
		public String Codigo { get; set; }
		public Decimal Valor { get; set; }
		public String FlagDentroFora { get; set; }
		public String FlagDentroForaNome { get; set; }
		public String Texto { get; set; }
		public String CodFornecedor { get; set; }
		public String FlagComercial { get; set; }
		public Decimal Base { get; set; }
		public Decimal Aliquota { get; set; }

		/// <summary>
		/// Held as object, so the Texto/Valor pairs can only be read through reflection, dynamic or
		/// binding. FlagsDentroForaValidos repeats the same codes for validation and has to stay in
		/// step with them.
		/// </summary>
		public static object FlagsDentroFora = new[]
   		{
				new { Texto = "Dentro", Valor = "D" },
				new { Texto = "Fora", Valor = "F" }
		};

		public static String[] FlagsDentroForaValidos = new [] { "D", "F" };

		public MVDespesa ()
		{
			Codigo = "FRETE";
			Valor = 0;
			FlagDentroFora = "D";
			FlagDentroForaNome = "Dentro";
			Texto = "";
			CodFornecedor = "";
			FlagComercial = "N";
			Base = 0;
			Aliquota = 0;
		}
	}
}
