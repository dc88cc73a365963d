/*
 * Financial nature record with a code, full and short names, a group code, and a type with its
 * label. Defaults are Iniciante.NaturezaSaida and type "R".
 */
using System;

namespace Modelo.Cadastro
{
	public class Natureza
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public String NomeReduzido { get; set; }
		public String CodGrupo { get; set; }
		public String Tipo { get; set; }
		public String TipoNome { get; set; }

		/// <summary>
		/// Held as object, so the five Texto/Valor pairs can only be read through reflection,
		/// dynamic or binding. Unlike the other option lists, it has no matching array of valid
		/// codes.
		/// </summary>
		public static object Tipos = new[]
   		{
				new { Texto = "Receita Mercantil ", Valor = "R" },
				new { Texto = "Despesa Mercantil  ", Valor = "D" },
				new { Texto = "Receita Não Mercantil", Valor = "X" },
				new { Texto = "Despesa Não Mercantil", Valor = "Y" },
			   	new { Texto = "Neutra", Valor = "N" }
		};

		public Natureza()
		{
			Codigo = Iniciante.NaturezaSaida;
			Nome = "";
			NomeReduzido = "";
			CodGrupo = "";
			Tipo = "R";
			TipoNome = "Mercantil";
		}
	}
}
