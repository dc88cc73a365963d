/*
 * Identifies a product subgroup within a group; the constructor takes both codes from Iniciante's
 * product defaults and names it "Generico".
 */
using System;

namespace Modelo.Cadastro
{
    public class ProdutoSubgrupo
    {
        public String Grupo { get; set; }
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public ProdutoSubgrupo()
        {
            this.Grupo = Iniciante.GrupoProduto;
            this.Codigo = Iniciante.SubgrupoProduto;
            this.Nome = "Generico";
        }
    }
}
