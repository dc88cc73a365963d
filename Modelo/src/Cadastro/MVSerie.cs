/*
 * Document series of a branch with flags for federal, state and municipal scope, Sintegra, ECF,
 * own, third-party and electronic use. Defaults take the series from Iniciante.SerieSC and the
 * branch from Comum, and every flag starts as "N".
 */
using System;

namespace Modelo.Cadastro
{
	public class MVSerie
	{
		public String CodSerie { get; set; }
		public String CodFilial { get; set; }
		public String Federal { get; set; }
		public String Estadual { get; set; }
		public String Municipal { get; set; }
		public String Sintegra { get; set; }
		public String ECF { get; set; }
		public String Propria { get; set; }
		public String Terceiros { get; set; }
		public String Eletronica { get; set; }

		public MVSerie()
		{
			CodSerie = Iniciante.SerieSC;
			CodFilial = Comum.CodFilial;
			Federal = "N";
			Estadual = "N";
			Municipal = "N";
			Sintegra = "N";
			ECF = "N";
			Propria = "N";
			Terceiros = "N";
			Eletronica = "N";
		}
	}
}
