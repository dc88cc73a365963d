/*
 * Holds one quality-control exam as set up for a product: exam and product codes, texts and a
 * lower and upper numeric limit.
 */
namespace Modelo.Producao
{
    public class ProdCQExameProduto
    {
        // Propriedades
        #region Propriedades
        public string CodExame { get; set; }
        public string CodProduto { get; set; }
        public string ProdutoNome { get; set; }
        public string SeqProduto { get; set; }
        public string Descricao { get; set; }
        public string Especificacao { get; set; }
        public decimal LimiteInferior { get; set; }
        public decimal LimiteSuperior { get; set; }
        #endregion

        // Construtor
        public ProdCQExameProduto()
        {
            CodExame = "";
            CodProduto = "";
            SeqProduto = "";
            ProdutoNome = "";
            Descricao = "";
            Especificacao = "";
            // Both limits start at the far ends of a wide range, -999999999 and 999999999, rather
            // than at zero.
            LimiteInferior = -999999999;
            LimiteSuperior = 999999999;
        }
    }
}
