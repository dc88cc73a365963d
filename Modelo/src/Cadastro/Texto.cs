/*
 * Pairs a text code, defaulting to Iniciante.Texto, with a body that starts empty.
 */
using System;

namespace Modelo.Cadastro {
    public class Texto {
        public String Codigo { get; set; }
        public String Corpo { get; set; }
        public Texto() {
            this.Codigo = Iniciante.Texto;
            this.Corpo = "";
        }
    }
}
