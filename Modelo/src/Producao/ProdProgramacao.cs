/*
 * Holds a ProdProgramacao with a decimal Seq, description, date and a list of ProdProgramacaoItem
 * lines, each with a product, ordering text, quantity, date and the ASair and AChegar amounts.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdProgramacaoItem
    {
        // Propriedades
        #region Propriedades
        public decimal Seq { get; set; }
        public Produto Produto { get; set; }
        public string Ordem { get; set; }
        public decimal Quantidade { get; set; }
        public DateTime Data { get; set; }
        public decimal ASair { get; set; }
        public decimal AChegar { get; set; }
        #endregion


        public ProdProgramacaoItem()
        {
            Seq = 0;
            Produto = new Produto();
            Ordem = "";
            Quantidade = 0;
            // Each item's Data starts at the local time of construction.
            Data = DateTime.Now;
            ASair = 0;
            AChegar = 0;
        }
    }

    public class ProdProgramacao
    {
        #region Proriedades
        // Propriedades
        public decimal Seq { get; set; }
        public string Descricao { get; set; }
        public DateTime Data { get; set; }
        /// <summary>
        /// Itens is created only by its field initializer; the constructor leaves it as that empty
        /// list.
        /// </summary>
        public IList<ProdProgramacaoItem> Itens = new List<ProdProgramacaoItem>();
        #endregion

        public ProdProgramacao()
        {
            Seq = 0;
            Descricao = "";
            Data = DateTime.Now;
        }

    }
}
