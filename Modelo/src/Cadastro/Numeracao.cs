/*
 * Holds a Numeracao setting whose Finalidade and Tipo start at the first codes of the static
 * Finalidades and Tipos option lists, "SEQ" and "A", with Numero at 0.
 */
using System;

namespace Modelo.Cadastro
{
    public class Numeracao
    {
        public String Finalidade { get; set; }
        public String Filial { get; set; }
        public String SerieEspecie { get; set; }
        public String Tipo { get; set; }
        public String Codigo { get; set; }
        public Decimal Numero { get; set; }

        public Numeracao()
        {
            Finalidade = "SEQ";
            Filial = "";
            SerieEspecie = "";
            Tipo = "A";
            Codigo = "";
            Numero = 0;
        }

        /// <summary>
        /// Each entry pairs a display Nome with a Valor code; FinalidadesValidas repeats the eight
        /// codes in the same order, so adding a finalidade means editing both arrays.
        /// </summary>
        public static Object Finalidades = new[]
            {
                new {Nome = "Sequencial" , Valor = "SEQ"},
                new {Nome = "Transação" , Valor = "TRANS"},
                new {Nome = "Entrada e Saída" , Valor = "ES"},
                new {Nome = "C Receber" , Valor = "CAR"},
                new {Nome = "C Pagar" , Valor = "CAP"},
                new {Nome = "Remessao" , Valor = "REM"},
                new {Nome = "Boleto" , Valor = "BLT"},
                new {Nome = "NSU" , Valor = "NSU"},
            };
        public static String[] FinalidadesValidas = { "SEQ", "TRANS", "ES","CAR","CAP","REM","BLT","NSU" };

        /// <summary>
        /// Typed as Object like Finalidades; TiposValidos holds its two codes.
        /// </summary>
        public static Object Tipos = new[]
            {
                new {Nome = "Alfanumérico " , Valor = "A"},
                new {Nome = "Numérico  " , Valor = "N"},
            };
        public static String[] TiposValidos = { "A", "N" };
    }
}
