/*
 * Tax group record holding a code and a name, which default to Iniciante.GrupoImpostos and
 * "Generico".
 */
using System;

namespace Modelo.Cadastro
{
	public class GrupoImposto
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }

		public GrupoImposto ()
		{
			Codigo = Iniciante.GrupoImpostos;
			Nome = "Generico";
		}
	}
}
