/*
 * Holds one account of an accounting chart, with strings starting empty or at fixed codes and
 * CodPlano taken from Modelo.Cadastro.Iniciante.Plano when the object is built. For each coded
 * field there are two static lists: an object-typed array of anonymous entries, each pairing a
 * display name with a code, and a plain string array holding the same codes.
 */
namespace Modelo.Contabil {

    public class ContConta {
        /// <summary>
        /// Each entry's Nome ends in a space. Because the array is typed object, its entries can
        /// only be reached through reflection, dynamic or data binding. DCsValidas repeats the
        /// codes as plain strings, and nothing keeps the two lists in step except editing both.
        /// </summary>
        public static object DCs = new[] { new { Nome = "Devedora ", CodDC = "D" }, new { Nome = "Credora ", CodDC = "C" } };
        public static string[] DCsValidas = { "D", "C" };

        public static object Tipos = new[] { new { Nome = "Analítica ", CodTipo = "A" }, new { Nome = "Sintética ", CodTipo = "S" } };
        public static string[] TiposValidos = { "A", "S" };

        public static object Naturezas = new[] { new { Nome = "Contas do Ativo ", CodNatureza = "1" }, new { Nome = "Contas do Passivo ", CodNatureza = "2" }, new { Nome = "Patrimônio Líquido ", CodNatureza = "3" }, new { Nome = "Contas de Resultado ", CodNatureza = "4" }, new { Nome = "Contas do Compensação ", CodNatureza = "5" }, new { Nome = "Outras ", CodNatureza = "9" } };
        public static string[] NaturezasValidas = { "1", "2", "3", "4", "5", "9" };

        public string Seq { get; set; }
        public string CodPlano { get; set; }
        public string Codigo { get; set; }
        public string NomeReduzido { get; set; }
        public string Nome { get; set; }
        public string Essencia { get; set; }
        public string Tipo { get; set; }
        public string Tradutor { get; set; }
        public string SeqContaSuperior { get; set; }
        public string CodContaSuperior { get; set; }
        public int Grau { get; set; }
        public string Natureza { get; set; }
        /// <summary>
        /// Essencia "D", Tipo "S" and Natureza "1" each start as a code from DCsValidas,
        /// TiposValidos and NaturezasValidas. CodPlano is read from Iniciante once per instance, so
        /// reassigning Iniciante.Plano later leaves existing accounts unchanged.
        /// </summary>
        public ContConta() {
            Seq = "";
            CodPlano = Modelo.Cadastro.Iniciante.Plano;
            Codigo = "";
            NomeReduzido = "";
            Nome = "";
            Essencia = "D";
            Tipo = "S";
            Tradutor = "";
            SeqContaSuperior = "";
            CodContaSuperior = "";
            Grau = 0;
            Natureza = "1";
        }
    }
}
