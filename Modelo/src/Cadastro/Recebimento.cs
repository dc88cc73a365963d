/*
 * Holds two receivables set-up records, Carteira and CategoriaCredito. Both follow one pattern:
 * for each coded choice there is an object-typed display list of Nome/Codigo pairs, a string array
 * of valid codes, and a code/name property pair that the constructor presets. Carteira owns its
 * own Endereco, created with Endereco's defaults. CategoriaCredito starts with wide numeric limits
 * and every Aceita flag set to "S".
 */
namespace Modelo.Cadastro
{
    public class Carteira
    {
        /// <summary>
        /// Display lists here are object-typed arrays of anonymous pairs. Each Validos/Validas
        /// array carries the same codes in the same order as its display list.
        /// </summary>
        public static object Pessoas = new[] { new { Nome = "Física ", Codigo = "F" }, new { Nome = "Jurídica ", Codigo = "J" } };
        public static string[] PessoasValidas = new[] { "F", "J" };
        public static object Statuss = new[] { new { Nome = "Ativa", Codigo = "A" }, new { Nome = "Inativa", Codigo = "I" } };
        public static string[] StatussValidos = new[] { "A", "I" };
        /// <summary>
        /// Seven kinds of carteira. TiposValidos lists the codes in display-list order, so index i
        /// of one matches item i of the other; for example, index 2 is "B"/"Banco".
        /// </summary>
        public static object Tipos = new[] { new { Nome = "Carteira", Codigo = "C" }, new { Nome = "Tesouraria", Codigo = "T" }, new { Nome = "Banco", Codigo = "B" }, new { Nome = "Cobrador", Codigo = "R" }, new { Nome = "Caixa", Codigo = "X" }, new { Nome = "Advogado", Codigo = "A" }, new { Nome = "SPC", Codigo = "S" } };
        public static string[] TiposValidos = new[] { "C", "T", "B", "R", "X", "A", "S" };
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string NomeReduzido { get; set; }
        public string Pessoa { get; set; }
        public string PessoaNome { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public decimal Limite { get; set; }
        public decimal Taxa { get; set; }
        public decimal Prazo { get; set; }
        public string CNPJ { get; set; }
        public string InscEst { get; set; }
        public string TipoDoc { get; set; }
        public string Doc { get; set; }
        public Endereco Endereco { get; set; }
        public string CodModelo { get; set; }

        /// <summary>
        /// Codigo comes from Iniciante.Carteira, the same source Clifor uses for CodCarteira. A new
        /// Clifor therefore refers to the code a new Carteira gets.
        /// </summary>
        public Carteira()
        {
            Codigo = Iniciante.Carteira;
            Nome = "Própria";
            NomeReduzido = "";
            Pessoa = "J";
            PessoaNome = "Jurídica";
            Status = "A";
            StatusNome = "Ativo";
            // Tipo starts as "B" with TipoNome "Banco", and Pessoa starts as "J".
            Tipo = "B";
            TipoNome = "Banco";
            Limite = 0;
            Taxa = 0;
            Prazo = 0;
            CNPJ = "";
            InscEst = "";
            TipoDoc = "";
            Doc = "";
            // Each Carteira builds its own Endereco, so editing one carteira's address through
            // this property does not change another's.
            Endereco = new Endereco();
            CodModelo = "";
        }
    }

    /// <summary>
    /// Credit category holding a credit limit, term and delay bounds, discount bounds, and one
    /// string flag per accepted payment kind; all flags start as "S".
    /// </summary>
    public class CategoriaCredito
    {
        public static object Statuss = new[] { new { Nome = "Ativa", Codigo = "A" }, new { Nome = "Inativa ", Codigo = "I" }, new { Nome = "Bloqueada", Codigo = "B" } };
        public static string[] StatussValidos = new[] { "A", "I", "B" };
        public static object Classes = new[] { new { Nome = "Normal", Codigo = "N" }, new { Nome = "Especial", Codigo = "E" }, new { Nome = "Super Especial", Codigo = "S" } };
        public static string[] ClassesValidas = new[] { "N", "E", "S" };
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public decimal Limite { get; set; }
        public decimal AtrasoMaximo { get; set; }
        public decimal PrazoMaxMedio { get; set; }
        public decimal PrazoMaximo { get; set; }
        public decimal PrazoMinMedio { get; set; }
        public decimal PrazoMinimo { get; set; }
        public decimal PercDescMax { get; set; }
        public decimal PercDescMin { get; set; }
        public decimal VrDescMax { get; set; }
        public decimal VrDescMin { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal MultaAtraso { get; set; }
        public string TextoCobranca { get; set; }
        public string EspeciePadrao { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string Padrao { get; set; }
        public decimal PercDescRev { get; set; }
        public string FlagDebCred { get; set; }
        public string TabelaDebCred { get; set; }
        public string Classe { get; set; }
        public string ClasseNome { get; set; }
        public decimal PrazoEspecial { get; set; }
        public decimal DescontoEspecial { get; set; }
        public string AceitaDinheiro { get; set; }
        public string AceitaCheque { get; set; }
        public string AceitaChequePre { get; set; }
        public string AceitaChequeTerc { get; set; }
        public string AceitaCartao { get; set; }
        public string AceitaDupl { get; set; }
        public string AceitaPromis { get; set; }
        public decimal LimiteMensal { get; set; }

        public CategoriaCredito()
        {
            // Defaults make a fresh category wide open. Limite, VrDescMax and LimiteMensal start
            // at 999999999; AtrasoMaximo, PrazoMaxMedio and PrazoMaximo start at 9999; PercDescMax
            // starts at 100; and every minimum starts at 0.
            Codigo = Iniciante.CatCredito;
            Nome = "Padrão";
            Limite = 999999999;
            AtrasoMaximo = 9999;
            PrazoMaxMedio = 9999;
            PrazoMaximo = 9999;
            PrazoMinMedio = 0;
            PrazoMinimo = 0;
            PercDescMax = 100;
            PercDescMin = 0;
            VrDescMax = 999999999;
            VrDescMin = 0;
            TaxaPermanencia = 0;
            MultaAtraso = 0;
            TextoCobranca = "";
            EspeciePadrao = "$";
            Status = "A";
            StatusNome = "Ativo";
            Padrao = "X";
            PercDescRev = 0;
            FlagDebCred = "D";
            TabelaDebCred = "";
            // Classe is read from ClassesValidas[0], which is "N", while ClasseNome is hard-coded
            // as "Normal". Reordering ClassesValidas would change the default code but not its
            // name.
            Classe = ClassesValidas[0];
            ClasseNome = "Normal";
            PrazoEspecial = 0;
            DescontoEspecial = 0;
            AceitaDinheiro = "S";
            AceitaCheque = "S";
            AceitaChequePre = "S";
            AceitaChequeTerc = "S";
            AceitaCartao = "S";
            AceitaDupl = "S";
            AceitaPromis = "S";
            LimiteMensal = 999999999;
        }
    }
}
