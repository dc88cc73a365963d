/*
 * Holds cost-center records. CCusto extends Agente with contact, limit and link-code fields, and
 * its constructor gives each of its own string fields a value, so none starts null. CCustoGrupo is
 * a plain code/name pair with empty defaults.
 */
namespace Modelo.Cadastro
{
    public class CCusto : Agente
    {
        /// <summary>
        /// Tipos is typed as object, so its anonymous Nome/Codigo pairs are reachable only through
        /// reflection or dynamic binding. TiposValidos holds the same four codes in a different
        /// order.
        /// </summary>
        public static object Tipos = new[] {
                                              new { Nome = "Administrativo", Codigo = "A" }, new { Nome = "Produtivo", Codigo = "P" }, new { Nome = "Segregador", Codigo = "S" }, new { Nome = "Terceiros", Codigo = "T" }
                                          };

        public static string[] TiposValidos = new[] { "A", "P", "T", "S" };
        public string CodGrupo { get; set; }
        public string Responsavel { get; set; }

        public string Contato { get; set; }
        public string Telefone { get; set; }
        public string Fax { get; set; }
        public decimal Limite { get; set; }
        public string CodFornecedor { get; set; }
        public string CodGrupoExclusivo { get; set; }
        public string CodFilial { get; set; }

        public CCusto()
        {
            // Codigo and CodigoContabil both start from Iniciante.CCusto. CodFilial copies
            // Comum.CodFilial as it stands when the constructor runs. Tipo and TipoNome start as
            // the matching "A"/"Administrativo" pair from Tipos.
            Codigo = Iniciante.CCusto;
            CodGrupo = "";
            Tipo = "A";
            TipoNome = "Administrativo";
            Responsavel = "";
            Contato = "";
            Telefone = "";
            Fax = "";
            Limite = 0;
            CodFornecedor = "";
            CodGrupoExclusivo = "";
            CodigoContabil = Iniciante.CCusto;
            CodFilial = Comum.CodFilial;
        }
    }

    public class CCustoGrupo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public CCustoGrupo()
        {
            Codigo = "";
            Nome = "";
        }


    }
}
