/*
 * Holds one line of a ProdOrcamento, carrying its SeqOrcamento and an Item number, with a product,
 * three quantities, unit price, value, ordering text and report template.
 */
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdOrcamentoItem
    {
        // Propriedades
        #region Propriedades
        public decimal Item { get; set; }
        public string SeqOrcamento { get; set; }
        public Produto Produto { get; set; }
        public string ProdutoNome { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeTerc { get; set; }
        public decimal QuantidadeOriginal { get; set; }
        public decimal VrUnitario { get; set; }
        public decimal Valor { get; set; }
        public string Ordem { get; set; }
        public string ModeloRelatorio { get; set; }
        #endregion

        // Construtor
        public ProdOrcamentoItem()
        {
            Item = 0;
            SeqOrcamento = "";
            // ProdutoNome is not assigned, so it starts null while the other strings start empty.
            Produto = new Produto();
            Quantidade = 0;
            QuantidadeTerc = 0;
            QuantidadeOriginal = 0;
            VrUnitario = 0;
            Valor = 0;
            Ordem = "";
            ModeloRelatorio = "";
        }
    }
}
