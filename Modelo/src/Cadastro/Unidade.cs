/*
 * Holds a unit of measure whose code and name both default to Iniciante.Unidade.
 */
using System;

namespace Modelo.Cadastro {
    public class Unidade {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public Unidade() {
            this.Codigo = Iniciante.Unidade;
            this.Nome = Iniciante.Unidade;
        }
    }
}
