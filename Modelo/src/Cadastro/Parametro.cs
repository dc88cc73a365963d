/*
 * Keeps settings in two layers: instance properties describe one stored setting, while the many
 * static properties hold the values the rest of the program reads. String statics mostly carry
 * one-letter codes such as "S" and "N", and decimal statics carry counts, day spans and amounts.
 * The static constructor together with the padroes flag makes the default assignments run once,
 * before any static value can be read. Any code may later overwrite a static through its public
 * setter.
 */
using System.Data.SqlClient;


namespace Modelo.Cadastro
{
    /// <summary>
    /// Holds one stored setting per instance, while the static members keep the company-wide values
    /// in effect. The first instance, made when the class is first used, sets the static defaults
    /// below; ParametroDAL.Carga then loads the stored values over them, and a Parametro made later
    /// leaves them as they are.
    /// </summary>
    public class Parametro
    {
        /// <summary>
        /// Instance properties of one setting; the constructor resets them to empty strings and
        /// zero on every new object.
        /// </summary>
        public string Codigo { get; set; } 
        public string Grupo { get; set; } 
        public string Denominacao { get; set; } 
        public string Texto { get; set; } 
        public string FlagAlfaNum { get; set; } 
        public string ValorAlfa { get; set; } 
        public decimal ValorNumerico{ get; set; } 
        public string ValorAlfaEmpresa { get; set; } 
        public string ValorAlfaGrupo { get; set; } 
        /// <summary>
        /// Static properties belong to the type, so one value is shared by every caller in the
        /// process; an assigned value stays until something else assigns it, because later
        /// instances skip the defaults.
        /// </summary>
        public static string SaldoNeg { get; set; }
        public static string SaldoTipoVer { get; set; }
        public static string SaldoCCusto { get; set; }
        public static decimal NumMaxLinha { get; set; }
        public static string CNPJErrado { get; set; }
        public static string CNPJDuplo { get; set; }
        public static string CreditoAVista { get; set; }
        public static string VendCliente { get; set; }
        public static string TrocaCodProprio { get; set; }
        public static string ComplCheque { get; set; }
        public static string ComplCartao { get; set; }
        public static string ComplConvenio { get; set; }
        public static string ContabReal { get; set; }
        public static string PrecoLiquido { get; set; }
        public static string TipoReclass { get; set; }
        public static string MovPrInativo { get; set; }
        public static string MovCliInativo { get; set; }
        public static string ExclNota { get; set; }
        public static string DeduzTarifa { get; set; }
        public static decimal DiasAntesNota { get; set; }
        public static decimal DiasAntesFin { get; set; }
        public static decimal NumVenNota { get; set; }
        public static string ReversaoFinanceira { get; set; }
        public static string CredCliente { get; set; }
        public static string CredFornec { get; set; }
        public static decimal RetemEstoque { get; set; }
        public static decimal NumMaxItensNota { get; set; }
        public static string PrecosProporcionais { get; set; }
        public static string Reserva { get; set; }
        public static string FundoDeTela { get; set; }
        public static string Logomarca { get; set; }
        public static decimal VrLimiteItemPedido { get; set; }
        public static string ReceberIgualNota { get; set; }
        public static string PagarIgualNota { get; set; }
        public static string ELFPDV { get; set; }
        public static decimal PercCorrForaEstado { get; set; }
        public static string NotaLaser { get; set; }
        public static string AtualUltFornecedor { get; set; }
        public static string ArredondaImpostos { get; set; }
        public static string NFe { get; set; }
        public static decimal LimiteDesconto { get; set; }
        public static decimal LimiteLiberacao { get; set; }
        public static string MesmoPreco { get; set; }
        public static string VrLiqTitulo { get; set; }
        public static string GastoCCusto { get; set; }
        public static string BloqueioMes { get; set; }
        public static string DiretorioNFe { get; set; }
        public static string DiretorioPersonal { get; set; }
        public static decimal NumCaracCodProduto { get; set; }
        public static decimal NumCaracCodPesavel { get; set; }
        public static string ContagemObrigSC { get; set; }
        public static string ContagemObrigEF { get; set; }
        public static decimal PrazoHabilitacao { get; set; }
        public static string AliqHistSC { get; set; }
        public static string AliqHistEF { get; set; }
        public static string AliqHistST { get; set; }
        public static string GravarXMLBanco { get; set; }
        public static decimal Espera { get; set; }
        public static string OrigemCarteira { get; set; }
        public static decimal ChancesSenhaErrada { get; set; }
        public static string InverteFinanceiro { get; set; }
        public static string GravarFinECF { get; set; }
        public static string NomeNomeExtraNFe { get; set; }
        public static string CodNomeCliNFe { get; set; }
        public static string CalculoCustoVenda { get; set; }
        public static string ExibirPrecoMinimo { get; set; }
        public static decimal QualidadeMinima { get; set; }
        public static string Qualificacao { get; set; }
        public static string PresumidoDanfe { get; set; }
        public static string MultiplicadorPedido { get; set; }
        public static string UsarAliqSimples { get; set; }
        public static string VerPrecoVenda1 { get; set; }
        public static string VerPrecoVenda2 { get; set; }
        public static string VerPrecovenda3 { get; set; }
        public static string VerPrecoVenda4 { get; set; }
        public static string ProdutoSerieUnico { get; set; }
        public static string PedidoComLote { get; set; }
        public static string IPIDesconto { get; set; }
        public static string PISCOFINSDesconto { get; set; }
        public static string ProdTabPreco { get; set; }
        public static string SistemaWMS { get; set; }
        public static string PedidoPrecoPrazo { get; set; }
        public static string LoteQuarentena { get; set; }
        public static string CalculoVolume { get; set; }
        /// <summary>
        /// Conexao gets no default in the constructor, so it stays null until some code assigns it.
        /// </summary>
        public static string Conexao { get; set; }
        public static string PedControle { get; set; } 
        public static string PedAceitacao { get; set; } 
        public static decimal PedQAcima { get; set; } 
        public static decimal PedQAbaixo { get; set; } 
        public static decimal PedVrAcima { get; set; } 
        /// <summary>
        /// PedVrAbaixo is also left out of the default list, so it keeps the decimal default of 0.
        /// </summary>
        public static decimal PedVrAbaixo { get; set; } 
        public static decimal PedDiasAntes { get; set; } 
        public static decimal PedDiasDepois { get; set; } 
        public static string PedItensFora { get; set; } 
        public static string PedItensDentro { get; set; } 
        public static string PedLiberacao { get; set; } 
        public static string PedAltLiberado { get; set; } 
        public static decimal PedDiasCancel { get; set; } 
        public static decimal PedDiasEntrega { get; set; } 
        public static string PedCancSaldo { get; set; } 
        public static string PedCPGAlteravel { get; set; } 
        public static string PedEntraQ { get; set; } 
        public static string PedAgrupaItens { get; set; } 
        public static string PedDescCascata { get; set; } 
        public static string PedAltComissao { get; set; } 
        public static decimal PedNumItens { get; set; } 
        public static string PedTab { get; set; } 
        public static string PedTabItensPedidos { get; set; }

        /// <summary>
        /// Starts false; the first constructor run sets it to true, and from then on every
        /// constructor run resets only the instance fields.
        /// </summary>
        private static bool padroes;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member or the first
        /// instance is made, and building an object here applies the defaults at that moment.
        /// Trace: if the first use is new Parametro(), this static constructor runs first, and its
        /// inner object sets the defaults and padroes; then the caller's own constructor runs,
        /// resets its instance fields and returns at the padroes check.
        /// </summary>
        static Parametro() { new Parametro(); }

        /// <summary>
        /// Runs on every instance: the instance fields are reset each time, the shared static
        /// defaults only by the first one.
        /// </summary>
        public Parametro() 
        { 
            Codigo = ""; 
            Grupo = ""; 
            Denominacao = ""; 
            Texto = ""; 
            FlagAlfaNum = ""; 
            ValorAlfa = ""; 
            ValorNumerico = 0; 
            ValorAlfaEmpresa = ""; 
            ValorAlfaGrupo = ""; 
            // After the defaults are in place, returning here keeps a new instance from
            // overwriting values loaded or assigned since then.
            if (padroes) return;
            padroes = true;
            // Defaults follow: most flags take "N" or "S", a few take another letter or an empty
            // string, and the decimals set counts, day spans and limits.
            Parametro.SaldoNeg = "S"; 
            Parametro.SaldoTipoVer = "G"; 
            Parametro.SaldoCCusto = "S"; 
            // NumMaxLinha and the other decimal settings start as whole numbers, but because they
            // are decimal they can hold fractional values once loaded.
            Parametro.NumMaxLinha = 500; 
            Parametro.CNPJErrado = "S"; 
            // CNPJDuplo and the three settings after it default to an empty string rather than
            // "N", so a test against "N" is false for them until a value is loaded.
            Parametro.CNPJDuplo = ""; 
            Parametro.CreditoAVista = ""; 
            Parametro.VendCliente = ""; 
            Parametro.TrocaCodProprio = ""; 
            Parametro.ComplCheque = "N"; 
            Parametro.ComplCartao = "N"; 
            Parametro.ComplConvenio = "N"; 
            Parametro.ContabReal = "N"; 
            Parametro.PrecoLiquido = "N"; 
            Parametro.TipoReclass ="N"; 
            Parametro.MovPrInativo = "N"; 
            Parametro.MovCliInativo = "N"; 
            Parametro.ExclNota = "N"; 
            Parametro.DeduzTarifa = "N"; 
            Parametro.DiasAntesNota = 3; 
            Parametro.DiasAntesFin = 30; 
            Parametro.NumVenNota = 99;            
            Parametro.ReversaoFinanceira = "N";
            Parametro.CredCliente = "S";
            Parametro.CredFornec = "N";
            Parametro.RetemEstoque = 0;
            Parametro.NumMaxItensNota = 900;
            Parametro.PrecosProporcionais = "N";
            Parametro.Reserva = "N";
            Parametro.FundoDeTela = "";
            Parametro.Logomarca = "";
            Parametro.VrLimiteItemPedido = 999999999;
            Parametro.ReceberIgualNota = "";
            Parametro.PagarIgualNota = "N";
            Parametro.ELFPDV = "";
            Parametro.PercCorrForaEstado = 0;
            Parametro.NotaLaser = "";
            Parametro.AtualUltFornecedor = "N";
            Parametro.ArredondaImpostos = "N";
            Parametro.NFe = "";
            Parametro.LimiteDesconto = 9999990;
            Parametro.LimiteLiberacao = 99999990;
            Parametro.MesmoPreco = "N";
            Parametro.VrLiqTitulo = "";
            Parametro.GastoCCusto = "N";
            Parametro.BloqueioMes = "N";
            Parametro.DiretorioNFe = "";
            Parametro.DiretorioPersonal = "";
            Parametro.NumCaracCodProduto = 16;
            Parametro.NumCaracCodPesavel = 16;
            Parametro.ContagemObrigSC = "N";
            Parametro.ContagemObrigEF = "N";
            Parametro.PrazoHabilitacao =99999;
            Parametro.AliqHistSC = "N";
            Parametro.AliqHistEF = "N";
            Parametro.AliqHistST = "N";
            Parametro.GravarXMLBanco = "N";
            Parametro.Espera = 5;
            Parametro.OrigemCarteira = "N";
            Parametro.ChancesSenhaErrada = 999999;
            Parametro.InverteFinanceiro = "N";
            Parametro.GravarFinECF = "N";
            Parametro.NomeNomeExtraNFe = "N";
            Parametro.CodNomeCliNFe = "N";
            Parametro.CalculoCustoVenda = "N";
            Parametro.ExibirPrecoMinimo = "N";
            Parametro.QualidadeMinima = 0;
            Parametro.Qualificacao = "N";
            Parametro.PresumidoDanfe = "N";
            Parametro.MultiplicadorPedido = "N";
            Parametro.UsarAliqSimples = "N";
            Parametro.VerPrecoVenda1 = "S";
            Parametro.VerPrecoVenda2 = "S";
            Parametro.VerPrecovenda3 = "S";
            Parametro.VerPrecoVenda4 = "S";
            Parametro.ProdutoSerieUnico = "N";
            Parametro.PedidoComLote = "N";
            Parametro.IPIDesconto = "N";
            Parametro.PISCOFINSDesconto = "N";
            Parametro.ProdTabPreco = "N";
            Parametro.PedidoPrecoPrazo = "N";
            Parametro.SistemaWMS = "N";
            // LoteQuarentena, like SaldoTipoVer and PedControle, defaults to a letter outside the
            // S/N pair, so it holds more than a yes/no choice.
            Parametro.LoteQuarentena = "L";
            Parametro.CalculoVolume = "N";
            Parametro.PedControle = "O";
            Parametro.PedAceitacao = "S";
            Parametro.PedQAcima = 1000;
            Parametro.PedQAbaixo = 0;
            Parametro.PedVrAcima = 1000;
            // 03 is an ordinary decimal literal equal to 3; C# has no octal literals, so the
            // leading zero changes nothing, and the same holds for PedDiasEntrega.
            Parametro.PedDiasAntes = 03;
            Parametro.PedDiasDepois = 30;
            Parametro.PedItensFora = "S";
            Parametro.PedItensDentro = "S";
            Parametro.PedLiberacao = "S";
            Parametro.PedAltLiberado = "S";
            Parametro.PedDiasCancel = 30;
            Parametro.PedDiasEntrega = 03;
            // These Ped settings default to a single space, not an empty string, so
            // string.IsNullOrEmpty is false for them while string.IsNullOrWhiteSpace is true.
            Parametro.PedCPGAlteravel = " ";
            Parametro.PedEntraQ = " ";
            Parametro.PedAgrupaItens = " ";
            Parametro.PedDescCascata = " ";
            Parametro.PedAltComissao = " ";
            // PedNumItens repeats the 900 used for NumMaxItensNota, but the two are separate
            // properties and can be loaded with different values.
            Parametro.PedNumItens= 900;
            Parametro.PedTab = " ";
            Parametro.PedTabItensPedidos = " ";           
        }
    }
}
