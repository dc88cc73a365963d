/*
 * Describes a CST entry: its CodImposto, an entry or exit flag (E or S), a code and a
 * ContraPartida code, and a taxed flag (S or N), with Nome/Valor tables and accepted-code arrays
 * for the two flags. The constructor sets a fixed default with matching display names and, unlike
 * CPG or Especie, reads nothing from Iniciante.
 */
using System;

namespace Modelo.Cadastro
{
    public class CST
    {

        public static Object EntSais = new[] {  new {Nome="Entrada", Valor="E"},
                                                new {Nome="Saída", Valor="S"} };
        public static string[] EntSaisValidos = { "E", "S" };

        public static Object Tributados = new[] {   new {Nome="Sim", Valor="S"},
                                                    new {Nome="Não", Valor="N"} };
        /// <summary>
        /// Starts with a lowercase letter, unlike EntSaisValidos, so references have to use this
        /// exact spelling.
        /// </summary>
        public static string[] tributadosValidos = { "S", "N" };

        public string CodImposto { get; set; }
        public string EntSai { get; set; }
        public string EntSaiNome { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string ContraPartida { get; set; }
        public string Tributado { get; set; }
        public string TributadoNome { get; set; }

         
        public CST()
        {
            CodImposto = "ICMS";
            EntSai = "S";
            EntSaiNome = "Saída";
            Codigo = "010";
            Descricao = "Generico";
            ContraPartida = "010";
            Tributado = "S";
            TributadoNome = "Sim";
        }
    }
}
