/*
 * Holds a code, a name and a free text, all set to empty strings by the constructor rather than
 * left null.
 */
namespace Modelo.Producao
{
    public class ProdMotivo
    {
        // Propiedades
        #region Propriedades
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Texto { get; set; }
        #endregion

        //Construtor
        public ProdMotivo()
        {
            Codigo = "";
            Nome = "";
            Texto = "";
        }
    }
}
