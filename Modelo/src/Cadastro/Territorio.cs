/*
 * Holds a territory code and name, defaulting to Iniciante.Territorio and "Interno".
 */
using System;

namespace Modelo.Cadastro {
    public class Territorio {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public Territorio() {
            this.Codigo = Iniciante.Territorio;
            this.Nome = "Interno";
        }
    }
}
