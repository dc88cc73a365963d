/*
 * Describes a rule keyed by Codigo and Mascara, with a debit side and a credit side. Each side
 * picks a species code from EspeciesValidas and a link code from VinculosValidos, and holds its
 * own account, plan, rateio and pre-account references; the rule also carries a text. Both sides
 * start alike, with species C, link CONTA and a plan read from Modelo.Cadastro.Iniciante.Plano.
 */
namespace Modelo.Contabil {
    public class ContRegraMascara {

        /// <summary>
        /// Especies use one-letter codes and Vinculos use word codes, although both lists begin
        /// with the label Conta Contábil. The two sets of codes never overlap, so a value checked
        /// against the wrong list always fails.
        /// </summary>
        public static object Especies = new[] { new { Nome = "Conta Contábil", Codigo = "C" }, new { Nome = "Critério de Rateios", Codigo = "R" }, new { Nome = "Conta Vinculada", Codigo = "M" }, new { Nome = "Pré Conta", Codigo = "P" }, new { Nome = "Nulo", Codigo = "N" } };
        public static string[] EspeciesValidas = { "C", "R", "M", "P", "N" };

        public static object Vinculos = new[] { new { Nome = "Conta Contábil", Codigo = "CONTA" }, new { Nome = "Critério de Rateios", Codigo = "RATEIO" }, new { Nome = "Conta Vinculada de Cliente", Codigo = "CLIENTE" }, new { Nome = "Conta Vinculada de Fornecedor", Codigo = "FORNEC" }, new { Nome = "Conta Vinculada de Vendedor", Codigo = "VENDEDOR" }, new { Nome = "Conta Vinculada de Filial", Codigo = "FILIAL" }, new { Nome = "Conta Vinculada de C Custo", Codigo = "CCUSTO" }, new { Nome = "Conta Vinculada de Caixa", Codigo = "CCAIXA" }, new { Nome = "Conta Vinculada de Produto", Codigo = "PRODUTO" }, new { Nome = "Conta Vinculada de BEM", Codigo = "BEM" } };
        public static string[] VinculosValidos = { "CONTA", "RATEIO", "CLIENTE", "FORNEC", "VENDEDOR", "FILIAL", "CCUSTO", "CCAIXA", "PRODUTO", "BEM" };


        /// <summary>
        /// Every Deb* property has a Cred* counterpart for the other side, so keeping the two sides
        /// symmetrical means changing both groups together.
        /// </summary>
        public string Codigo { get; set; }
        public string Mascara { get; set; }
        public string TipoValor { get; set; }
        public string DebEspecie { get; set; }
        public string DebEspecieNome { get; set; }
        public string DebContaSeq { get; set; }
        public string DebContaCodigo { get; set; }
        public string DebContaNome { get; set; }
        public string DebVinculo { get; set; }
        public string DebPlano { get; set; }
        public string DebRateio { get; set; }
        public string DebPreContaSeq { get; set; }
        public string DebPreContaCodigo { get; set; }
        public string CredEspecie { get; set; }
        public string CredEspecieNome { get; set; }
        public string CredContaSeq { get; set; }
        public string CredContaCodigo { get; set; }
        public string CredContaNome { get; set; }
        public string CredVinculo { get; set; }
        public string CredPlano { get; set; }
        public string CredRateio { get; set; }
        public string CredPreContaSeq { get; set; }
        public string CredPreContaCodigo { get; set; }
        public string CodTexto { get; set; }
        public string Texto { get; set; }

        /// <summary>
        /// DebEspecieNome and CredEspecieNome start as the code C itself, not as the name Conta
        /// Contábil that Especies pairs with C. TipoValor starts as VALOR, a value that no list in
        /// this class defines.
        /// </summary>
        public ContRegraMascara() {
            Codigo = "";
            Mascara = "";
            TipoValor = "VALOR";
            DebEspecie = "C";
            DebEspecieNome = "C";
            DebContaSeq = "";
            DebContaCodigo = "";
            DebContaNome = "";
            DebVinculo = "CONTA";
            DebPlano = Modelo.Cadastro.Iniciante.Plano;
            DebRateio = "";
            DebPreContaSeq = "";
            DebPreContaCodigo = "";
            CredEspecie = "C";
            CredEspecieNome = "C";
            CredContaSeq = "";
            CredContaCodigo = "";
            CredContaNome = "";
            CredVinculo = "CONTA";
            CredPlano = Modelo.Cadastro.Iniciante.Plano;
            CredRateio = "";
            CredPreContaSeq = "";
            CredPreContaCodigo = "";
            CodTexto = Modelo.Cadastro.Iniciante.Texto;
            Texto = "";
        }
    }
}
