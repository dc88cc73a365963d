/*
 * Holds a code and a name as text, both starting empty rather than null.
 */
using Framework;

namespace Modelo.Cadastro
{
    public class ReceitaTipo
    {
        public ReceitaTipo()
        {
            this.Codigo = "";
            this.Nome = "";
        }

        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
