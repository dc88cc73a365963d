/*
 * Describes a note series for a branch, with yes/no flags for federal, state, municipal, Sintegra,
 * ECF, own and third-party use, and an Eletronica code taken from the N, E, M list.
 */
using System;

namespace Modelo.Cadastro {
    public class SerieNota {
        static public Object Eletronicas = new Object[] {
			new { Nome = "Normal ", Codigo = "N" },
			new { Nome = "E ???? ", Codigo = "E" },
			new { Nome = "M ???? ", Codigo = "M" }
		};
		static public String[] EletronicasValidas = new String[] { "N", "E", "M" };
        public String Codigo { get; set; }
        public String CodFilial { get; set; }
        public String Federal { get; set; }
        public String Estadual { get; set; }
        public String Municipal { get; set; }
        public String Sintegra { get; set; }
        public String ECF { get; set; }
        public String Propria { get; set; }
        public String Terceiros { get; set; }
        public String Eletronica { get; set; }
        public String EletronicaNome { get; set; }

        public SerieNota() {
            // CodFilial copies Comum.CodFilial at construction; a series built before that value
            // changes keeps the earlier branch.
            this.Codigo = Iniciante.SerieSC;
            this.CodFilial = Comum.CodFilial;
            this.Federal = "N";
            this.Estadual = "N";
            this.Municipal = "N";
            this.Sintegra = "N";
            this.ECF = "N";
            this.Propria = "N";
            this.Terceiros = "N";
            // Eletronica starts "N", while EletronicaNome stays empty and does not take the
            // matching name from Eletronicas.
            this.Eletronica = "N";
            this.EletronicaNome = "";
        }
    }
}
