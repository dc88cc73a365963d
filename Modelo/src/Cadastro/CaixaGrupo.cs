/*
 * Holds a code and name pair that defaults to "CX11" and "Caixas", the group a new Caixa starts
 * in.
 */
namespace Modelo.Cadastro
{
    public class CaixaGrupo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public CaixaGrupo()
        {
            Codigo = "CX11";
            Nome = "Caixas";
        }
    }
}
