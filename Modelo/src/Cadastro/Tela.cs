/*
 * Registers a screen by Codigo, Nome, Descricao and Dll; the constructor empties these and sets
 * Linguagem to "C#".
 */
using System;

namespace Modelo.Cadastro {
    public class Tela {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Descricao { get; set; }
        public String Dll { get; set; }
        public String Linguagem { get; set; }

        public Tela() {
            this.Codigo = "";
            this.Nome = "";
            this.Descricao = "";
            this.Dll = "";
            this.Linguagem = "C#";
        }
    }
}
