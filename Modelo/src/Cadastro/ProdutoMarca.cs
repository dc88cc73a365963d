/*
 * Holds a brand code and name, defaulting to the literal pair "001" and "Generica".
 */
using System;

namespace Modelo.Cadastro {
    public class ProdutoMarca {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public ProdutoMarca() {
            this.Codigo = "001";
            this.Nome = "Generica";
        }
    }
}
