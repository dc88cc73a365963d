/*
 * Municipality record with code, name and state. The constructor fills in one fixed municipality
 * in MG.
 */
using System;

namespace Modelo.Cadastro
{
	public class Municipio
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public String Estado { get; set; }

		public Municipio ()
		{
			Codigo = "3107406";
			Nome = "Bom Despacho";
			Estado = "MG";
		}
	}
}
