/*
 * Holds an original and a similar entry, each by code, name and Seq, with Proporcao starting at 1,
 * Saldo at 0, and a Tipo taken from the static Tipos option list.
 */
using System;

namespace Modelo.Cadastro
{
    public class ProdutoSimilar
    {
        public String CodOriginal { get; set; }
        public String NomeOriginal { get; set; }
        public String SeqOriginal { get; set; }
        public String CodSimilar { get; set; }
        public String NomeSimilar { get; set; }
        public String SeqSimilar { get; set; }
        public Decimal Proporcao { get; set; }
        public String Tipo { get; set; }
        public String TipoNome { get; set; }
        public Decimal Saldo { get; set; }


        public ProdutoSimilar()
        {
            CodOriginal = "";
            NomeOriginal = "";
            SeqOriginal = "";
            CodSimilar = "";
            NomeSimilar = "";
            SeqSimilar = "";
            Proporcao = 1;
            // Tipo and TipoNome are set together to "A" and "Ambos"; TipoNome is not derived from
            // Tipo, so both must change together.
            Tipo = "A";
            TipoNome = "Ambos";
            Saldo = 0;
        }

        public static Object Tipos = new[]
            {
                new {Nome = "Ambos" , Valor = "A"},
                new {Nome = "Material" , Valor = "M"},
                new {Nome = "Fiscal" , Valor = "F"},
            };
        public static String[] TiposValidos = { "A", "M", "F" };


    }
}
