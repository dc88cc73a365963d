/*
 * Nature group record of a code and a name, defaulting to "01" and "Grupo 01".
 */
using System;

namespace Modelo.Cadastro
{
	public class NaturezaGrupo
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }

		public NaturezaGrupo ()
		{
			Codigo = "01";
			Nome = "Grupo 01";
		}
	}
}
