/*
 * Builds a product family whose group, subgroup and code are copied from Iniciante when it is
 * constructed, with the name "Generica".
 */
namespace Modelo.Cadastro
{
    public class ProdutoFamilia
    {
        public string Grupo { get; set; }
        public string Subgrupo { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ProdutoFamilia() {
            Grupo = Iniciante.GrupoProduto;
            Subgrupo = Iniciante.SubgrupoProduto;
            Codigo = Iniciante.Familia;
            Nome = "Generica";
        }
    }
}
