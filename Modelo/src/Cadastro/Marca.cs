/*
 * Brand record of a code and a name, defaulting to Iniciante.Marca with the name "Própria".
 */
using System;

namespace Modelo.Cadastro
{
	public class Marca
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }

		public Marca ()
		{
			Codigo = Iniciante.Marca;
			Nome = "Própria";
		}
	}
}
