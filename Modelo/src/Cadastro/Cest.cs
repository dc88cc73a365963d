namespace Modelo.Cadastro
{
    /// <summary>
    /// Objeto que representa uma tabela de códigos de CEST
    /// </summary>
    public class Cest
    {
        #region Atributos
        
        public string Codigo { get; set; }
        public NCM NCM { get; set; }
        public string Descricao { get; set; }
       
        #endregion

        #region Construtores
        
        /// <summary>
        /// The default code is fixed, and NCM starts as a new instance, so it is never null on
        /// creation.
        /// </summary>
        public Cest()
        {
            Codigo = "1708400";
            Descricao = "";
            NCM = new NCM();
        }

        #endregion
    }
}
