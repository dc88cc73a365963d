using System;

namespace Modelo.Cadastro {
    public class RegraCFOP {
        public String Codigo { get; set; }
        public String Fato { get; set; }
        public CFOP CFOP { get; set; }
        /// <summary>
        /// Ordem is a String, so ordinal ordering compares it character by character: "10" sorts
        /// before "9" unless the values are padded to equal width.
        /// </summary>
        public String Ordem { get; set; }
        public String Nome { get; set; }
        public String Agente { get; set; }
        public String AgenteI { get; set; }
        public String AgenteS { get; set; }
        public String NatOperacao { get; set; }
        public String NatOperacaoI { get; set; }
        public String NatOperacaoS { get; set; }
        public String GrImpAgente { get; set; }
        public String GrImpAgenteI { get; set; }
        public String GrImpAgenteS { get; set; }
        public String GrImpProd { get; set; }
        public String GrImpProdI { get; set; }
        public String GrImpProdS { get; set; }
        public String NCM { get; set; }
        public String NCMI { get; set; }
        public String NCMS { get; set; }
        public String Filial { get; set; }
        public String FilialI { get; set; }
        public String FilialS { get; set; }
        public String RegiaoFiscalOrigem { get; set; }
        public String RegiaoFiscalOrigemI { get; set; }
        public String RegiaoFiscalOrigemS { get; set; }
        public String RegiaoFiscalDestino { get; set; }
        public String RegiaoFiscalDestinoI { get; set; }
        public String RegiaoFiscalDestinoS { get; set; }
        public String Transacao { get; set; }
        public String TransacaoI { get; set; }
        public String TransacaoS { get; set; }
        public String Grupo { get; set; }
        public String GrupoI { get; set; }
        public String GrupoS { get; set; }
        public String Produto { get; set; }
        public String ProdutoI { get; set; }
        public String ProdutoS { get; set; }
        public String Natureza { get; set; }
        public String NaturezaI { get; set; }
        public String NaturezaS { get; set; }
        public String NCMReduzida { get; set; }
        public String NCMReduzidaI { get; set; }
        public String NCMReduzidaS { get; set; }
        public String Cest { get; set; }
        public String CestI { get; set; }
        public String CestS { get; set; }
        public String TipoAgente { get; set; }
        public String TipoAgenteI { get; set; }
        public String TipoAgenteS { get; set; }

        public RegraCFOP() {
            this.Codigo = "";
            this.Fato = "";
            this.CFOP = new CFOP();
            this.Ordem = "";
            this.Nome = "";
            this.Agente = "";
            this.AgenteI = "";
            // Ordinally, "" sorts before every non-empty string, and "z" sorts after any string
            // that starts with a digit, an uppercase ASCII letter or a lowercase a to y. For
            // example "5102" and "SP" both fall between each I/S pair's defaults, while "zz" sorts
            // after "z". Culture-aware comparison can order these differently.
            this.AgenteS = "z";
            this.NatOperacao = "";
            this.NatOperacaoI = "";
            this.NatOperacaoS = "z";
            this.GrImpAgente = "";
            this.GrImpAgenteI = "";
            this.GrImpAgenteS = "z";
            this.GrImpProd = "";
            this.GrImpProdI = "";
            this.GrImpProdS = "z";
            this.NCM = "";
            this.NCMI = "";
            this.NCMS = "z";
            this.Filial = "";
            this.FilialI = "";
            this.FilialS = "z";
            this.RegiaoFiscalOrigem = "";
            this.RegiaoFiscalOrigemI = "";
            this.RegiaoFiscalOrigemS = "z";
            this.RegiaoFiscalDestino = "";
            this.RegiaoFiscalDestinoI = "";
            this.RegiaoFiscalDestinoS = "z";
            this.Transacao = "";
            this.TransacaoI = "";
            this.TransacaoS = "z";
            this.Grupo = "";
            this.GrupoI = "";
            this.GrupoS = "z";
            this.Produto = "";
            this.ProdutoI = "";
            this.ProdutoS = "z";
            this.Natureza = "";
            this.NaturezaI = "";
            this.NaturezaS = "z";
            this.NCMReduzida = "";
            this.NCMReduzidaI = "";
            this.NCMReduzidaS = "z";
            this.Cest = "";
            this.CestI = "";
            this.CestS = "z";
            this.TipoAgente = "";
            this.TipoAgenteI = "";
            this.TipoAgenteS = "z";
        }
    }
}
