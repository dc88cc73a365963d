/*
 * Piece belonging to an item through SeqItem, with three measures and a quantity. All numbers
 * start at zero and SeqItem starts empty.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVPeca
	{
		public String SeqItem { get; set; }
		public Decimal Medida1 { get; set; }
		public Decimal Medida2 { get; set; }
		public Decimal Medida3 { get; set; }
		public Decimal Quantidade { get; set; }

		public MVPeca()
		{
			SeqItem = "";
			Medida1 = 0;
			Medida2 = 0;
			Medida3 = 0;
			Quantidade = 0;
		}

	}
}
