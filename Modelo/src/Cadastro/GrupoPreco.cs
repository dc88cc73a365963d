/*
 * Price group record holding a code and a name, which default to Iniciante.GrupoPrecos and
 * "Generico".
 */
using System;

namespace Modelo.Cadastro
{
	public class GrupoPreco
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public GrupoPreco ()
		{
			Codigo = Iniciante.GrupoPrecos;
			Nome = "Generico";
		}
	}
}
