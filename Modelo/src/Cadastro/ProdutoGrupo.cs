/*
 * Builds a product group whose code comes from Iniciante.GrupoProduto, with the name "Generico".
 */
namespace Modelo.Cadastro
{
    public class ProdutoGrupo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ProdutoGrupo() {
            Codigo = Iniciante.GrupoProduto;
            Nome = "Generico";
        }
    }
}
