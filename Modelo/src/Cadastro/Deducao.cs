/*
 * Holds a Deducao code and name, plus a per-instance Tipos list of eleven Tupla entries built in
 * the constructor. A static Operacoes option list sits alongside, and OperacoesValidas repeats its
 * codes.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class Deducao
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }

        /// <summary>
        /// Created by the field initializer before the constructor body runs, then filled there;
        /// every new Deducao allocates its own copy of the same entries.
        /// </summary>
        public List<Tupla> Tipos = new List<Tupla>();

        public Deducao()
        {
            Codigo = "";
            Nome = "";
            Tipos.Add(new Tupla("Previdência", "PREV"));
            Tipos.Add(new Tupla("Imposto de Renda", "IR"));
            Tipos.Add(new Tupla("Aposentadoria Especial", "APESP"));
            Tipos.Add(new Tupla("SESI", "SESI"));
            Tipos.Add(new Tupla("COFINS", "COFINS"));
            Tipos.Add(new Tupla("Outras Deduções", "OUTROS"));
            Tipos.Add(new Tupla("PIS", "PIS"));
            Tipos.Add(new Tupla("CSL", "CSL"));
            Tipos.Add(new Tupla("ISS", "ISS"));
            Tipos.Add(new Tupla("PCC (PIS + COFINS + CSL)", "PCC"));
            Tipos.Add(new Tupla("INC", "INC"));
        }

        public static Object Operacoes = new[]
            {
                new {Nome = "Subtrai da Nota" , Valor = "-"},
                new {Nome = "Somente Finaceira" , Valor = "N"},
            };
        public static String[] OperacoesValidas = { "-", "N" };

    }
}
