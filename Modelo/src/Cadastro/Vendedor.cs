/*
 * Holds a salesperson's record: identity and documents, type, address, territory, team, branch,
 * person kind, status, contacts, commission factor and a linked operator code. Three static
 * code/name lists cover Pessoas, Statuss and Tipos, and none of them has a matching String[] of
 * valid codes. The constructor defaults to an active, internal, legal-person seller, taking its
 * codes from Iniciante and Comum.
 */
using System;

namespace Modelo.Cadastro {
    public class Vendedor {
        static public Object Pessoas = new Object[] {
			new { Nome = "Física", Codigo = "F" },
			new { Nome = "Jurídica", Codigo = "J"}
		};
        static public Object Statuss = new Object[] {
			new { Nome = "Ativo", Codigo = "A" },
			new { Nome = "Inativo", Codigo = "I"}
		};
        static public Object Tipos = new Object[] {
			new { Nome = "Interno", Codigo = "I" },
			new { Nome = "Externo", Codigo = "E"},
			new { Nome = "Gerente", Codigo = "G"},
			new { Nome = "Representante", Codigo = "R"},
			new { Nome = "Promotor", Codigo = "P"},
			new { Nome = "Comprador", Codigo = "C" }
		};
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String NomeReduzido { get; set; }
        public String CNPJ { get; set; }
        public String InscEst { get; set; }
        public String TipoDoc { get; set; }
        public String Doc { get; set; }
        public String Tipo { get; set; }
        public String TipoNome { get; set; }
        public Endereco Endereco { get; set; }
        public String CodTerritorio { get; set; }
        public String CodEquipe { get; set; }
        public String CodFilial { get; set; }
        public String Pessoa { get; set; }
        public String PessoaNome { get; set; }
        public String Status { get; set; }
        public String StatusNome { get; set; }
        public String Telefone { get; set; }
        public String Celular { get; set; }
        public String Fax { get; set; }
        public String EMail { get; set; }
        public Decimal XComissao { get; set; }
        public String CodOpVinculado { get; set; }
        public Vendedor() {
            this.Codigo = Iniciante.Vendedor;
            this.Nome = "Interno";
            this.NomeReduzido = "";
            this.CNPJ = "";
            this.InscEst = "";
            this.TipoDoc = "";
            this.Doc = "";
            this.Tipo = "I";
            this.TipoNome = "Interno";
            this.Endereco = new Endereco();
            // CodTerritorio and CodEquipe come from Iniciante and CodFilial from Comum.CodFilial,
            // each read once at construction.
            this.CodTerritorio = Iniciante.Territorio;
            this.CodEquipe = Iniciante.Equipe;
            this.CodFilial = Comum.CodFilial;
            // Pessoa "J", Tipo "I" and Status "A" match codes in Pessoas, Tipos and Statuss, and
            // their name fields repeat those lists' names.
            this.Pessoa = "J";
            this.PessoaNome = "Jurídica";
            this.Status = "A";
            this.StatusNome = "Ativo";
            this.Telefone = "";
            this.Celular = "";
            this.Fax = "";
            this.EMail = "";
            this.XComissao = 1;
            // Copies Comum.CodOperador at construction, so a Vendedor created under one operator
            // keeps that code even if Comum changes later.
            this.CodOpVinculado = Comum.CodOperador;
        }
    }
}
