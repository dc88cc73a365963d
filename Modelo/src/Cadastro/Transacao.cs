/*
 * Describes a transaction type with a commission factor, a Padrao marker, ten single-letter flags,
 * a nature code and a Tipo. The constructor sets every flag to "N", Padrao to "X", XComissao to 1
 * and Tipo to "S" with its display name. Codigo and CodNatureza are read from Iniciante.
 */
using System;

namespace Modelo.Cadastro {
    public class Transacao {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Descricao { get; set; }
        public Decimal XComissao { get; set; }
        public String Padrao { get; set; }
        /// <summary>
        /// The flags form two parallel sets of five, FlagSC to FlagSP and FlagEC to FlagEP, sharing
        /// the suffixes C, F, I, T and P.
        /// </summary>
        public String FlagSC { get; set; }
        public String FlagSF { get; set; }
        public String FlagSI { get; set; }
        public String FlagST { get; set; }
        public String FlagSP { get; set; }
        public String FlagEC { get; set; }
        public String FlagEF { get; set; }
        public String FlagEI { get; set; }
        public String FlagET { get; set; }
        public String FlagEP { get; set; }
        public String CodNatureza { get; set; }
        public String Tipo { get; set; }
        public String TipoNome { get; set; }
        public Transacao() {
            this.Codigo = Iniciante.Transacao;
            this.Nome = "";
            this.Descricao = "";
            this.XComissao = 1;
            this.Padrao = "X";
            this.FlagSC = "N";
            this.FlagSF = "N";
            this.FlagSI = "N";
            this.FlagST = "N";
            this.FlagSP = "N";
            this.FlagEF = "N";
            this.FlagEC = "N";
            this.FlagEI = "N";
            this.FlagET = "N";
            this.FlagEP = "N";
            this.CodNatureza = Iniciante.Natureza;
            this.Tipo = "S";
            this.TipoNome = "Saída Mercantil";
        }
    }
}
