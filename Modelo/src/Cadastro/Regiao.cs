/*
 * Record whose constructor sets Codigo to "001" and Nome, leaving CodigoInf and CodigoSup null.
 */
namespace Modelo.Cadastro
{
    public class Regiao
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CodigoInf { get; set; }
        public string CodigoSup { get; set; }

        public Regiao()
        {
            Codigo = "001";
            Nome = "Local";
        }
    }
}
