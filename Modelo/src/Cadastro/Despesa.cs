/*
 * Holds a Despesa whose Tipo starts as "SEGURO", the first code in the static Tipos option list.
 */
using System;

namespace Modelo.Cadastro
{
    public class Despesa
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Tipo { get; set; }

        public Despesa()
        {
            Codigo = "";
            Nome = "";
            Tipo = "SEGURO";
        }

        /// <summary>
        /// Each entry pairs a display Nome with a Valor code; TiposValidos lists the same eleven
        /// codes in the same order, so a new type must be added to both, and the constructor
        /// default must stay one of them.
        /// </summary>
        public static Object Tipos = new[]
            {
                new {Nome = "Seguro" , Valor = "SEGURO"},
                new {Nome = "Frete" , Valor = "FRETE"},
                new {Nome = "Aduana" , Valor = "ADUANA"},
                new {Nome = "Despachante" , Valor = "DESPAC"},
                new {Nome = "Honorários" , Valor = "HONOR"},
                new {Nome = "Multa" , Valor = "MULTA"},
                new {Nome = "Taxa" , Valor = "TAXA"},
                new {Nome = "Imposto" , Valor = "IMPOSTO"},
                new {Nome = "Custo Financeiro" , Valor = "CUSFIN"},
                new {Nome = "Corretagem" , Valor = "CORRET"},
                new {Nome = "Outros" , Valor = "OUTROS"},
            };
        public static String[] TiposValidos = { "SEGURO", "FRETE", "ADUANA", "DESPAC","HONOR","MULTA","TAXA","IMPOSTO","CUSFIN","CORRET","OUTROS" };
    }
}
