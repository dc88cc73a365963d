/*
 * Describes one tax treatment for a product, keyed by SeqProduto and Prioridade. It matches on
 * fields such as Fato, transaction, branch, note type, agent, CFOP, nature and fiscal regions, and
 * holds one Tributo each for IPI, ICMS, ICMR, ISS, PIS, COFINS and II. The constructor sets every
 * string to empty and Prioridade to 0, and gives each tax its own new Tributo.
 */
using System;

namespace Modelo.Cadastro {
    public class Tributacao {
        public String SeqProduto { get; set; }
        /// <summary>
        /// Prioridade is a Decimal that starts at 0 on every new entry, so entries built without
        /// setting it tie on priority.
        /// </summary>
        public Decimal Prioridade { get; set; }
        public String Fato { get; set; }
        public String CodTransacao { get; set; }
        public String CodFilial { get; set; }
        public String TipoNota { get; set; }
        public String Agente { get; set; }
        public String TipoAgente { get; set; }
        public String GrImpAgente { get; set; }
        public String UFAgente { get; set; }
        public String CodCFOP { get; set; }
        public String CodNatureza { get; set; }
        public String RegiaoFiscalOrigem { get; set; }
        public String RegiaoFiscalDestino { get; set; }
        public String TributacaoPDV { get; set; }
        public Tributo IPI { get; set; }
        public Tributo ICMS { get; set; }
        public Tributo ICMR { get; set; }
        public Tributo ISS { get; set; }
        public Tributo PIS { get; set; }
        public Tributo COFINS { get; set; }
        public Tributo II { get; set; }
        public String Texto { get; set; }
        public Tributacao() {
            this.SeqProduto = "";
            this.Prioridade = 0;
            this.Fato = "";
            this.CodTransacao = "";
            this.CodFilial = "";
            this.TipoNota = "";
            this.Agente = "";
            this.TipoAgente = "";
            this.GrImpAgente = "";
            this.UFAgente = "";
            this.CodCFOP = "";
            this.CodNatureza = "";
            this.RegiaoFiscalOrigem = "";
            this.RegiaoFiscalDestino = "";
            this.TributacaoPDV = "";
            // Seven separate Tributo instances, so changing one tax's object never affects another
            // tax in this entry.
            this.IPI = new Tributo();
            this.ICMS = new Tributo();
            this.ICMR = new Tributo();
            this.ISS = new Tributo();
            this.PIS = new Tributo();
            this.COFINS = new Tributo();
            this.II = new Tributo();
            this.Texto = "";
        }
    }
}
