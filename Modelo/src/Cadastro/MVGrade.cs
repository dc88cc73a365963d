/*
 * Quantity of one grade code, tied to an item through SeqItem. It starts with empty codes and zero
 * quantity.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVGrade
	{
		public String CodGrade { get; set; }

		public String SeqItem { get; set; }
		public Decimal Quantidade { get; set; }

		public MVGrade ()
		{
			CodGrade = "";
			SeqItem = "";
			Quantidade = 0;
		}
	}
}
