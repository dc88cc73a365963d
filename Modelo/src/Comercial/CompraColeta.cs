/*
 * Holds a CompraColeta with CodComprador taken from Iniciante and an empty Fornecedores list. A
 * static Tipos option list sits alongside, and TiposValidos repeats its codes in order.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Comercial
{
    public class CompraColeta
    {
        public String Codigo { get; set; }
        public DateTime DataColeta { get; set; }
        public DateTime DataEncerramento { get; set; }
        public String CodComprador { get; set; }
        public String Observacao { get; set; }

        public List<CompraColetaFornecedor> Fornecedores;

        public CompraColeta()
        {
            Codigo = "";
            // DateTime.Now is read twice, so DataColeta and DataEncerramento can differ by a few
            // ticks rather than being equal.
            DataColeta = DateTime.Now;
            DataEncerramento = DateTime.Now;
            CodComprador = Cadastro.Iniciante.Comprador;
            Observacao = "";
            Fornecedores = new List<CompraColetaFornecedor>();
        }

        public static Object Tipos = new[]
            {
                new {Nome = "Parcelada" , Valor = "P"},
                new {Nome = "Crediário" , Valor = "C"},
                new {Nome = "Livre de Débito" , Valor = "L"},
            };

        public static String[] TiposValidos = { "P", "C", "L" };
    }
}
