/*
 * Holds a fiscal region code and name, defaulting to Iniciante.RegiaoFiscal and "Local".
 */
using System;

namespace Modelo.Cadastro {
    public class RegiaoFiscal {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public RegiaoFiscal() {
            this.Codigo = Iniciante.RegiaoFiscal;
            this.Nome = "Local";
        }
    }
}
