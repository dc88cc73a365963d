/*
 * Describes one serial-numbered unit of a product, with its supplier invoice data and warranty
 * dates. The constructor fills every property, so none starts null.
 */
using System;
using Framework;

namespace Modelo.Cadastro
{
    public class ProdutoSerie
    {
        public ProdutoSerie()
        {
            this.SeqProduto = "";
            this.CodProduto = "";
            this.CodSerie = "";
            this.FlagEmEstoque = "N";
            // Takes the value that Comum.CodFilial has when the object is built. Later changes to
            // Comum.CodFilial do not update this property.
            this.CodFilial = Comum.CodFilial;
            this.Fabricante = "";
            this.NFSerieFabricante = "";
            this.NFNumeroFabricante = "";
            // "01/01/1900" reads as January 1, 1900 under day-first or month-first cultures, since
            // both parts are 01.
            this.NFDataFabricante = DateTime.Parse("01/01/1900");
            this.DataGarantia = DateTime.Parse("01/01/1900");
            this.DataGarantiaExtendida = DateTime.Parse("01/01/1900");
            this.Posicao = "ND";
        }
        public string SeqProduto { get; set; }
        public string CodProduto { get; set; }
        public string CodSerie { get; set; }
        public string FlagEmEstoque { get; set; }
        public string CodFilial { get; set; }
        public string Fabricante { get; set; }
        public string NFSerieFabricante { get; set; }
        public string NFNumeroFabricante { get; set; }
        public DateTime NFDataFabricante { get; set; }
        public DateTime DataGarantia { get; set; }
        public DateTime DataGarantiaExtendida { get; set; }
        public string Posicao { get; set; }
    }
}
