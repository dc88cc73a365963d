/*
 * Holds a plain code and name pair; the constructor sets both to empty strings rather than null.
 */
namespace Modelo.Producao
{
    public class ProdPosicao
    {
        // Propriedades
        #region Propriedades
        public string Codigo { get; set; }
        public string Nome { get; set; }
        #endregion

        //Construtor
        public ProdPosicao()
        {
            Codigo = "";
            Nome = "";
        }
    }
}
