/*
 * Team record whose constructor copies Iniciante.Equipe and Comum.CodOperador at that moment, so
 * both statics need to be set first or those fields get null.
 */
namespace Modelo.Cadastro
{
    public class Equipe
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public decimal XComissao { get; set; }
        public decimal XPreco { get; set; }
        public string OpVinculado { get; set; }

        public Equipe()
        {
            Codigo = Iniciante.Equipe;
            Nome = "Interno";
            XComissao = 1;
            XPreco = 1;
            OpVinculado = Comum.CodOperador;
        }
    }
}
