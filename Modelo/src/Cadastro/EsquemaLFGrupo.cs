/*
 * Holds a code and name pair that defaults to "LF11" and "Padrão".
 */
namespace Modelo.Cadastro
{
    public class EsquemaLFGrupo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public EsquemaLFGrupo()
        {
            Codigo = "LF11";
            Nome = "Padrão";

        }
    }
}
