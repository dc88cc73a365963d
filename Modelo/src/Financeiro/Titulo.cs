/*
 * Holds one financial title. Its identity is the filial, number and parcel, and it records the
 * counterparty and seller and its state as situation, motive and position codes. It also carries
 * due, payment and issue dates, original, current and adjustment amounts, and links to movement,
 * cash, cost center and other records. Situacao, Motivo, Posicao, Padrao and FormaReajuste each
 * have a static object-typed list of named entries and a matching string array of valid codes. The
 * constructor gives every object-typed link a new instance and fills the codes with defaults, some
 * of them read from Modelo.Cadastro.Iniciante.
 */
namespace Modelo.Financeiro {
    using System;

    public class Titulo {

        public static object Situacoes = new [] { new { Nome = "Aberto ", Codigo = "A" }, new { Nome = "Liquidado ", Codigo = "L" } };
        public static string[] SituacoesValidas = { "A", "L" };

        /// <summary>
        /// Motivos shares code A with Situacoes, so an open title can carry A in both Situacao and
        /// Motivo, as the constructor sets it.
        /// </summary>
        public static object Motivos = new[] { new { Nome = "Aberto ", Codigo = "A" }, new { Nome = "Pago", Codigo = "P" }, new { Nome = "Aplicado", Codigo = "D" }, new { Nome = "Cancelado", Codigo = "C" }, new { Nome = "Renegociado", Codigo = "R" } };
        public static string[] MotivosValidos = { "A", "P", "D", "C", "R" };

        public static object Posicoes = new[] { new { Nome = "Carteira Própria", Codigo = "P" }, new { Nome = "Desconto", Codigo = "D" }, new { Nome = "Cobrança", Codigo = "C" }, new { Nome = "Vinculada", Codigo = "V" }, new { Nome = "Execução", Codigo = "E" } };
        public static string[] PosicoesValidas = { "P", "D", "C", "V", "E" };

        /// <summary>
        /// OperacoesAReceber and OperacoesAPagar are subsets of Operacoes. Each keeps its own
        /// direction's code, REC or PAG, plus EST, which both allow.
        /// </summary>
        public static object Operacoes = new[] { new { Nome = "Recebimento", Codigo = "REC" }, new { Nome = "Pagamento", Codigo = "PAG" }, new { Nome = "Estorno", Codigo = "EST" } };
        public static string[] OperacoesValidas = { "REC", "PAG", "EST" };
        public static object OperacoesAReceber = new[] { new { Nome = "Recebimento", Codigo = "REC" }, new { Nome = "Estorno", Codigo = "EST" } };
        public static string[] OperacoesAReceberValidas = { "REC", "EST" };
        public static object OperacoesAPagar = new[] { new { Nome = "Pagamento", Codigo = "PAG" }, new { Nome = "Estorno", Codigo = "EST" } };
        public static string[] OperacoesAPagarValidas = { "PAG", "EST" };

        /// <summary>
        /// X is also ContLancamento's default Padrao, so both classes start from the same code.
        /// </summary>
        public static object Padroes = new[] { new { Nome = "Mercantil", Codigo = "X" }, new { Nome = "Provisão", Codigo = "Y" } };
        public static string[] PadroesValidos = { "X", "Y" };

        /// <summary>
        /// Each code is two letters, and the default NN is the first entry.
        /// </summary>
        public static object FormasReajuste = new[] { new { Nome = "Parcela Não Indexada", Codigo = "NN" }, new { Nome = "Parcela Indexada no Faturamento", Codigo = "SF" }, new { Nome = "Parcela Indexada no Pagamento", Codigo = "SP" } };
        public static string[] FormasReajusteValidas = { "NN", "SF", "SP" };

        public string Seq { get; set; }
        public Modelo.Cadastro.Filial Filial { get; set; }
        public decimal Numero { get; set; }
        /// <summary>
        /// Parcela is a string, and its default 001 is zero-padded to three digits.
        /// </summary>
        public string Parcela { get; set; }
        public string CodClifor { get; set; }
        public string CliforNome { get; set; }
        public string CarteiraNome { get; set; }
        public string CodCarteira { get; set; }
        public string CodVendedor { get; set; }
        public string VendedorNome { get; set; }
        public Cadastro.Equipe Equipe { get; set; }
        public Cadastro.Especie Especie { get; set; }
        public Cadastro.Natureza Natureza { get; set; }
        public string SeqMV { get; set; }
        public string MVSerie { get; set; }
        public decimal MVNumero { get; set; }
        public string Situacao { get; set; }
        public string SituacaoNome { get; set; }
        public string Motivo { get; set; }
        public string MotivoNome { get; set; }
        public string Posicao { get; set; }
        public string PosicaoNome { get; set; }
        public DateTime DataVencOriginal { get; set; }
        public DateTime DataVenc { get; set; }
        public DateTime DataPag { get; set; }
        public decimal ValorOriginal { get; set; }
        public decimal Valor { get; set; }
        public decimal VrPago { get; set; }
        public decimal VrCancelado { get; set; }
        public decimal VrDesconto { get; set; }
        public decimal VrAcrescimo { get; set; }
        public decimal VrVariacao { get; set; }
        public decimal Comissao { get; set; }
        public string NumExterno { get; set; }
        public string Documento { get; set; }
        public decimal DescIncondicional { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal DiasPermanencia { get; set; }
        public decimal TaxaAdminist { get; set; }
        public string FlagEmitido { get; set; }
        public string Tic { get; set; }
        public string Bordero { get; set; }
        public string Transacao { get; set; }
        public string TransacaoReneg { get; set; }
        public string Padrao { get; set; }
        public string Texto { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoNome { get; set; }
        public string LiberacaoOperador { get; set; }
        public string Autorizacao { get; set; }
        public DateTime DataEmissao { get; set; }
        public string FormaReajuste { get; set; }
        public string FormaReajusteNome { get; set; }
        public string Indice { get; set; }
        public decimal VrIndexado { get; set; }
        public decimal VrDespesas { get; set; }
        public Cadastro.CCusto CCusto { get; set; }
        public decimal PercMulta { get; set; }
        public string FlagIntegracao { get; set; }
        public string CodigoBarra { get; set; }
        public Modelo.Financeiro.Caixa Caixa { get; set; }
        public string Bandeira { get; set; }

        /// <summary>
        /// Filial, Equipe, Especie, Natureza, CCusto and Caixa each get a new object, so titles
        /// built here never share these instances.
        /// </summary>
        public Titulo() {
            Seq = "";
            Filial = new Modelo.Cadastro.Filial();
            Numero = 0;
            Parcela = "001";
            CodClifor = "";
            CliforNome = "";
            CodCarteira = Modelo.Cadastro.Iniciante.Carteira;
            CodVendedor = Modelo.Cadastro.Iniciante.Vendedor;
            VendedorNome = "";
            Equipe = new Modelo.Cadastro.Equipe();
            Especie = new Cadastro.Especie();
            Natureza = new Cadastro.Natureza();
            SeqMV = "";
            // A new title starts open, with Situacao and Motivo set to A and their names set to
            // Aberto, without the trailing space the list entries carry.
            Situacao = "A";
            SituacaoNome = "Aberto";
            Motivo = "A";
            MotivoNome = "Aberto";
            Posicao = "C";
            PosicaoNome = "Cart Própria";
            // The four dates come from separate DateTime.Now reads, in local time with the time of
            // day. DateTime has no empty value, so DataPag holds the creation moment even while
            // Situacao says the title is open.
            DataVencOriginal = DateTime.Now;
            DataVenc = DateTime.Now;
            DataPag = DateTime.Now;
            // All amounts, rates and day counts start at decimal zero, and ValorOriginal and Valor
            // are set separately.
            ValorOriginal = 0;
            Valor = 0;
            VrPago = 0;
            VrCancelado = 0;
            VrDesconto = 0;
            VrAcrescimo = 0;
            VrVariacao = 0;
            Comissao = 0;
            NumExterno = "";
            Documento = "";
            DescIncondicional = 0;
            TaxaPermanencia = 0;
            DiasPermanencia = 0;
            TaxaAdminist = 0;
            // FlagEmitido and Liberacao start as N. Liberacao has no list in this class, so its
            // name Não Liberado is set by hand next to it.
            FlagEmitido = "N";
            Tic = "";
            Bordero = "";
            Transacao = "";
            TransacaoReneg = "";
            Padrao = "X";
            Texto = "";
            Liberacao = "N";
            LiberacaoNome = "Não Liberado";
            LiberacaoOperador = "";
            Autorizacao = "";
            DataEmissao = DateTime.Now;
            // FormaReajusteNome is never assigned and stays null, like CarteiraNome and MVSerie,
            // and MVNumero stays zero.
            FormaReajuste = "NN";
            Indice = "";
            VrIndexado = 0;
            VrDespesas = 0;
            // FlagIntegracao ends as N because a later line assigns it again, which overwrites
            // this empty string.
            FlagIntegracao = "";
            CCusto = new Cadastro.CCusto();
            Caixa = new Modelo.Financeiro.Caixa();
            PercMulta = 0;
            FlagIntegracao = "N";
            CodigoBarra = "";
            Bandeira = "";
        }
    }
}
