/*
 * Names a group of accounts by a code and a name, both starting empty.
 */
namespace Modelo.Contabil {

    public class ContContaGrupo {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ContContaGrupo(){
            Codigo = "";
            Nome = "";
        }
    }
}
