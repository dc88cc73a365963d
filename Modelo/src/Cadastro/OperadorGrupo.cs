/*
 * Operator group with a branch, restricted branch, client and seller codes, a release flag and a
 * level. Defaults are code "0001", the current Comum branch, Liberacao "B", level "0" and empty
 * restriction codes.
 */
using System;

namespace Modelo.Cadastro
{
	public class OperadorGrupo
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public String CodFilial { get; set; }
		public String CodFilialRestrita { get; set; }
		public String CodClienteRestrito { get; set; }

		public String Liberacao { get; set; }

		public String Nivel { get; set; }

		public String CodVendedorRestrito { get; set; }

		public OperadorGrupo()
		{
			Codigo = "0001";
			Nome = "Padrão";
			CodFilial = Comum.CodFilial;
			CodFilialRestrita = "";
			CodClienteRestrito = "";
			Liberacao = "B";
			Nivel = "0";
			CodVendedorRestrito = "";
		}
	}
}
