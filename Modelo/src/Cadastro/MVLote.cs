/*
 * Quantity of one lot code, tied to an item through SeqItem. VaiParaNFe starts as "S" and every
 * other field starts empty or zero.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVLote
	{
		public String CodLote { get; set; }
		public String SeqItem { get; set; }
		public Decimal Quantidade { get; set; }
		public String VaiParaNFe { get; set; }

		public MVLote()
		{
			CodLote = "";
			SeqItem = "";
			Quantidade = 0;
			VaiParaNFe = "S";
		}

	}
}
