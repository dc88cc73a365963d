/*
 * Holds one component line of a product: codes and name as text, a unit defaulting to "Un.", and
 * quantity, loss index and average cost as decimals, all set in the constructor so none starts
 * null.
 */
using Framework;

namespace Modelo.Cadastro
{
    public class ProdutoComponente
    {
        public ProdutoComponente()
        {
            this.CodComponente = "";
            this.SeqComponente = "";
            this.NomeComponente = "";
            this.Unidade = "Un.";
            this.Quantidade = 0;
            this.IndicePerda = 0;
            this.CustoMedio = 0;
        }
        public string CodComponente { get; set; }
        public string NomeComponente { get; set; }
        public string SeqComponente { get; set; }
        public string Unidade { get; set; }
        public decimal Quantidade { get; set; }
        public decimal IndicePerda { get; set; }
        public decimal CustoMedio { get; set; }
        
    }
}
