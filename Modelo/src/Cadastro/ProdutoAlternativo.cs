/*
 * Describes an alternative form of a product, with unit, type, proportion, base price and channel
 * flags. Static lookup tables of name/code pairs cover the type, the proportion kind and the base
 * price. Each table has a matching string array of its codes, and the constructor starts each
 * object on the first entry of each table.
 */
using System;


namespace Modelo.Cadastro
{
    public class ProdutoAlternativo
    {
        public string Codigo { get; set; }
        public string SeqProduto { get; set; }
        public string CodProduto { get; set; }
        public string ProdutoNome { get; set; }
        public string Nome { get; set; }
        public string Unidade { get; set; }
        public string UnidadeNome { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public string TipoProporcao { get; set; }
        public string TipoProporcaoNome { get; set; }
        public decimal Proporcao { get; set; }
        public string PrecoBase { get; set; }
        public string PrecoBaseNome { get; set; }
        public decimal ProporcaoPreco { get; set; }
        public string Grade { get; set; }
        public string VaiParaPDV { get; set; }
        public string VaiParaPalm {get; set; }
        public string VaiParaECommerce { get; set; }
        public string GTIN { get; set; }
        /// <summary>
        /// The anonymous-type arrays are stored as Object, so callers can pass them to data binding
        /// but cannot read Nome or Codigo without reflection or dynamic.
        /// </summary>
        public static Object Tipos = new[]
        {
            new {Nome="Principal", Codigo="PRC" } ,
            new {Nome="Embalagem", Codigo="EMB" } ,
            new {Nome="Grade", Codigo="GRD" } ,
            new {Nome="Código de Barras", Codigo="BAR" }            
        };
        /// <summary>
        /// Lists the same codes as Tipos, in the same order, so a change to one table has to be
        /// made in its code array as well.
        /// </summary>
        public static String[] TiposValidos = { "PRC", "EMB", "GRD", "BAR" };
        public static Object TiposProporcoes = new[]
        {
            new {Nome="Fixa", Codigo="F" } ,
            new {Nome="Variável", Codigo="V" } ,
        };
        public static String[] TiposProporcoesValidos = { "F", "V" };
        public static Object PrecosBase = new[]
        {
            new {Nome="Preço de Venda 1", Codigo="PV1" } ,
            new {Nome="Preço de Venda 2", Codigo="PV2" } ,
            new {Nome="Preço de Venda 3", Codigo="PV3" } ,
            new {Nome="Preço de Venda 4", Codigo="PV4" } ,
            new {Nome="Preço de Entrada", Codigo="PENT" } ,
            new {Nome="Custo Médio", Codigo="CMD" } ,
            new {Nome="Custo", Codigo="CST" } ,
        };
        public static String[] PrecosBaseValidos = { "PV1", "PV2", "PV3", "PV4", "PENT", "CMD", "CST"  };
        public bool JaExiste { get; set; }

        public ProdutoAlternativo()
        {
            Codigo = "";
            SeqProduto = "";
            CodProduto = "";
            ProdutoNome = "";
            Nome = "";
            Unidade = "UN.";
            UnidadeNome = "Unidade";
            // Tipo, TipoProporcao and PrecoBase start on codes that appear in their valid-code
            // arrays, each paired with the matching display name from its table.
            Tipo = "PRC";
            TipoNome = "Principal";
            TipoProporcao = "F";
            TipoProporcaoNome = "Fixa";
            // Proporcao and ProporcaoPreco both start at 1 rather than 0.
            Proporcao = 1;
            PrecoBase = "PV1";
            PrecoBaseNome = "Preço de Venda 1";
            ProporcaoPreco = 1;
            Grade = "";
            VaiParaPDV = "S";
            VaiParaPalm = "S";
            VaiParaECommerce = "S";
            GTIN = "";
            JaExiste = false;
        }


    }
}
