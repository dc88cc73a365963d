/*
 * Holds an EnderecoTipo code and name, both starting as empty strings.
 */
using System;

namespace Modelo.Cadastro
{

    public class EnderecoTipo
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }

        public EnderecoTipo()
        {
            Codigo = "";
            Nome = "";
        }
    }
}
