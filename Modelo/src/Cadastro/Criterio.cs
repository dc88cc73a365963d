/*
 * Holds a Criterio with the current Comum.CodOperador and empty text fields.
 */
using System;

namespace Modelo.Cadastro
{

    public class Criterio
    {
        public String CodOperador { get; set; }
        public String CodTela { get; set; }
        public String[] Variaveis { get; set; }
        public String Variavel { get; set; }
        public String Variaveis1 { get; set; }
        public String Variaveis2 { get; set; }

        public Criterio()
        {
            CodOperador = Comum.CodOperador;
            CodTela = "";
            Variavel = "";
            Variaveis1 = "";
            Variaveis2 = "";
            // A one-element array holding an empty string, not an empty array, so Variaveis.Length
            // is 1 on a new Criterio.
            Variaveis = new[]{ "" };
        }

    }
}
