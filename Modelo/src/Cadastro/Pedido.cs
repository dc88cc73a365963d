/*
 * Holds one sales order header in memory. The constructor fills it with defaults, taken partly
 * from literals and partly from the session values in Comum and the settings in Iniciante; callers
 * then overwrite fields and fill the child lists. Coded fields such as Fato, CifFob, Status and
 * Presencial keep a short code, and some have a matching Nome field for its text. The instance
 * display lists and the static arrays give the allowed values. Nothing in this class checks a code
 * against those arrays or keeps the name fields in step, so code that changes a code must also
 * update its name.
 */
using System;
using System.Collections.Generic;
using Framework;

namespace Modelo.Cadastro
{
    /// <summary>
    /// Sales order header with its taxes, freight, payment terms and child lists. The constructor
    /// fills every field, so a new order starts as an open, released, customer-exit (SC) order with
    /// FOB freight.
    /// </summary>
    public class Pedido
    {
        public string Seq { get; set; }
        public string Fato { get; set; }
        public string FatoNome { get; set; }
        public string FatoES { get; set; }
        public string Operacao { get; set; }
        /// <summary>
        /// Each pair is display text followed by the code stored in the matching property. For
        /// example, CifFob "1" is shown as "FOB", which is how the constructor pairs CifFob and
        /// CifFobNome.
        /// </summary>
        public object Operacoes = new KeyValue<string, string>[] 
        {
             new KeyValue<string, string>("Inclusão","INCL"),
             new KeyValue<string, string>("Alteracao","ALTE"),
             new KeyValue<string, string>("Exclusão","EXCL")
        };
        /// <summary>
        /// The CifFob codes run 0 to 4 and then jump to 9, so a pair's position in this array is
        /// not its code: "9" sits at index 5.
        /// </summary>
        public object CifFobs = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("CIF","0"), new KeyValue<string, string>("FOB","1"), new KeyValue<string, string>("FOB Terceiros","2"), 
            new KeyValue<string, string>("Transp Próprio Remet","3"),new KeyValue<string, string>("Transp Próprio Destinatário","4"),new KeyValue<string, string>("Sem Ocorrência de Transporte","9")
        };
        /// <summary>
        /// Presencial codes start at 1, so the pair at index 0 holds "1", the constructor default.
        /// </summary>
        public object TiposPresenciais = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Operação Presencial","1"), new KeyValue<string, string>("Op Não Presencial - Internet","2"), 
            new KeyValue<string, string>("Op Não Presencial - Teleatentimento","3"),new KeyValue<string, string>("NFC-e - com Entrega a Domicílio","4"),
            new KeyValue<string, string>("Op Não Presencial - Outras","5"),
        };
        public object Fatos = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Saída Cliente","SC"), 
            new KeyValue<string, string>("Entrada Fornecedor","EF"), 
            new KeyValue<string, string>("Saída Interna","SI"), new KeyValue<string, string>("Saída Transferência","ST") 
        };
        public object Tipos = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Normal ","N"),new KeyValue<string, string>("Coleta ","C"),new KeyValue<string, string>("BackOrder ","B") 
        };
        /// <summary>
        /// These pairs hold the same text and codes as ProdutoLote.Liberacoes, so both classes read
        /// "S" as released and "N" as not released.
        /// </summary>
        public object Liberacoes = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Liberado","S"),new KeyValue<string, string>("Não Liberado","N") 
        };
        public object Statuss = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Aberto","A"),new KeyValue<string, string>("Fechado","F"),new KeyValue<string, string>("Cancelado","C") 
        };
        /// <summary>
        /// These static arrays list the codes accepted for each coded field. They are held apart
        /// from the display lists above.
        /// </summary>
        public static string[] OperacoesValidas = new string[] { "INCL", "EXCL", "ALTE" };
        /// <summary>
        /// Unlike the display lists, which each order builds for itself, these arrays are static
        /// and shared by every order. An element written through any reference is therefore seen
        /// everywhere. Each array holds the same codes as its display list, but OperacoesValidas
        /// lists EXCL before ALTE, so check codes by membership, not by position.
        /// </summary>
        public static string[] CifFobsValidos = new string[] { "0", "1", "2", "3", "4", "9" };
        public static string[] TiposPresenciaisValidos = new string[] { "1", "2", "3", "4", "5" };
        public static string[] FatosValidos = new string[] { "SC", "EF", "SI", "ST" };
        public static string[] TiposValidos = new string[] { "N", "C", "B" };
        public static string[] LiberacoesValidas = new string[] { "S", "N"};
        public static string[] StatussValidos = new string[] { "A", "F", "C"};
        /// <summary>
        /// Several defaults come in pairs and must stay consistent when one side changes:
        /// Fato/FatoNome/FatoES, Status/StatusNome, Destinacao/DestinacaoNome and
        /// CifFob/CifFobNome.
        /// </summary>
        public Pedido() 
        {
            // Checked against the arrays above, every coded default here is accepted: Fato "SC",
            // Operacao "INCL", Status "A", TipoPedido "N", Liberacao "S", CifFob "1" and
            // Presencial "1" each appear in their array.
            this.Seq = "";
            this.Fato = "SC";
            this.FatoNome = "Saída Cliente";
            this.FatoES = "S";
            this.Operacao = "INCL";
            this.Operacao = "INCL";
            // Related objects are created fresh through their parameterless constructors. A new
            // order therefore holds no null in Filial, Agente, Vendedor, Transacao, CPG, CFOP,
            // Natureza or Transportadora.
            this.Filial = new Filial();
            this.Codigo = "";
            this.Agente = new Agente();
            this.Vendedor = new Vendedor();
            this.Transacao = new Transacao();
            this.CPG = new CPG();
            this.CFOP = new CFOP();
            this.Natureza = new Natureza();
            this.Status = "A";
            this.StatusNome = "Aberto";
            this.Destinacao = "R";
            this.DestinacaoNome = "Revenda";
            this.Posicao = "N";
            this.NumeroExterno = "";
            // DataPedido, DataDigitacao, DataPrevEntrega, Edicao and DataBase each call
            // DateTime.Now separately, so they can differ by a few ticks. Compare them by date,
            // not by exact time.
            this.DataPedido = DateTime.Now;
            this.DataDigitacao = DateTime.Now;
            this.DataPrevEntrega = DateTime.Now;
            // 01/01/1900 stands for "no delivery yet". Day and month are equal here, so the
            // culture-dependent DateTime.Parse gives the same date under either day/month order.
            this.DataUltEntrega = DateTime.Parse("01/01/1900");
            this.TipoPedido = "N";
            this.Liberacao = "S";
            // The release operator and date are captured from the session values in
            // Comum when the object is built, not when it is saved.
            this.LiberacaoOperador = Comum.CodOperador;
            this.LiberacaoData = Comum.Data;
            this.SeqPedidoSC = "";
            this.Origem = "Interna";
            // Values read from Comum and Iniciante are trimmed so that padded codes compare equal
            // to stored ones.
            this.CodLocalFat = Comum.LocalFaturamento.Trim();
            this.CifFob = "1";
            this.CifFobNome = "FOB";
            this.Valor = 0;
            this.VrMercadoria = 0;
            this.VrServico = 0;
            this.VrDesconto = 0;
            this.PercDesconto = 0;
            this.DescontoCalc = 0;
            this.VrDeducoes = 0;
            this.VrDespesaDentro = 0;
            this.VrDespesaFora = 0;
            this.Comissao = 0;
            this.ComissaoPerc = 0;
            this.ComissaoBase = 0;
            // The ratios start at 1 so that multiplying by them leaves an amount unchanged until a
            // real ratio is set.
            this.Razao = 1;
            this.RazaoPositiva = 1;
            this.RazaoNegativa = 1;
            this.RazaoCusto = 1;
            // Tic is taken from the TicSC setting at construction, and the constructor does not
            // revisit it if Fato is changed later.
            this.Tic = Iniciante.TicSC.Trim();
            this.Padrao = "X";
            this.CodTexto = Iniciante.Texto.Trim();
            this.Texto = "";
            this.TextoObserv = "";
            this.TextoFiscal = "";
            this.HorarioEntrega = "";
            this.CodEnderecoEntrega = "";
            this.CodMunicipioPrestServ = "";
            this.SubstitutoTributario = "";
            this.CodObsFiscal = "";
            this.CodInfCompl = "";
            this.FlagIntegracao = "";
            this.DespesaComercial = 0;
            this.ImpostoPresumido = 0;
            this.StatusMotivo = "N";
            this.Motivo = "";
            this.Presencial = "1";
            this.Qualidade = 0;
            this.Transportadora = new Transportadora();
            this.VrFrete = 0;
            this.PesoLiquido = 0;
            this.PesoBruto = 0;
            this.IPI = 0;
            this.ICMS = 0;
            this.ICMR = 0;
            this.ISS = 0;
            this.SeqFase = "";
            this.TipoProducao = "NEN";
            // Edicao is a 16-digit stamp down to hundredths of a second, ordered from year to
            // fraction, so string order follows time order.
            this.Edicao = DateTime.Now.ToString("yyyyMMddHHmmssff");
            // CodOperador reads the same session value as LiberacaoOperador, so a new order names
            // the same operator in both.
            this.CodOperador = Comum.CodOperador;
            this.DiasRepasse = 2;
            this.DataBase = DateTime.Now;
            this.Adiantamentos = 0;
            this.NaturezaFinanceira = Iniciante.NaturezaSaida.Trim();
            this.VrDespesaFinanceira = 0;
            this.PercDespesaFinanceira = 0;
            this.CustoBoleto = 0;
            this.CPGEscolhida = Iniciante.CPG.Trim();
            // CodCCusto takes Iniciante.CCusto as it stands, without Trim. Any padding is kept,
            // and a null passes through instead of throwing.
            this.CodCCusto = Iniciante.CCusto;
            // Child lists start empty rather than null, so callers can add to them or loop over
            // them straight away.
            this.Parcelas = new List<MVParcela>();
            this.Deducoes = new List<MVDeducao>();
            this.Despesas = new List<MVDespesa>();
            this.Pecas = new List<MVPeca>();
            this.Lotes = new List<MVLote>();
            this.Itens = new List<PedidoItem>();
            this.Dinamicas = new List<PedidoDinamica>();

        }
        /// <summary>
        /// Properties the constructor never sets (PercEntrega, Volume, PIS, COFINS and II) start at
        /// the decimal default of 0.
        /// </summary>
        public string Codigo { get; set; }
        public Filial Filial { get; set; }
        public Agente Agente { get; set; }
        public Transacao Transacao { get; set; }
        public CPG CPG { get; set; }
        public Vendedor Vendedor { get; set; }
        public CFOP CFOP { get; set; }
        public Natureza Natureza { get; set; }
        public string CodCCusto { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string StatusMotivo { get; set; }
        /// <summary>
        /// Destinacao "R" and DestinacaoNome "Revenda" are set together. No list or array in this
        /// class holds the Destinacao codes, so this pair is the only place the class gives that
        /// code's meaning.
        /// </summary>
        public string Destinacao { get; set; }
        public string DestinacaoNome { get; set; }
        public string Posicao { get; set; }
        public string NumeroExterno { get; set; }
        public DateTime DataPedido { get; set; }
        public DateTime DataDigitacao { get; set; }
        public DateTime DataPrevEntrega { get; set; }
        public DateTime DataUltEntrega { get; set; }
        public decimal PercEntrega { get; set; }
        public string TipoPedido { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoOperador { get; set; }
        public DateTime LiberacaoData { get; set; }
        public string SeqPedidoSC { get; set; }
        public string Origem { get; set; }
        public string CodLocalFat { get; set; }
        public string CifFob { get; set; }
        public string CifFobNome { get; set; }
        public decimal Valor { get; set; }
        public decimal VrMercadoria { get; set; }
        public decimal VrServico { get; set; }
        public decimal VrDesconto { get; set; }
        public decimal PercDesconto { get; set; }
        public decimal DescontoCalc { get; set; }
        public decimal VrDeducoes { get; set; }
        public decimal VrDespesaDentro { get; set; }
        public decimal VrDespesaFora { get; set; }
        public decimal Comissao { get; set; }
        public decimal ComissaoBase { get; set; }
        public decimal ComissaoPerc { get; set; }
        public decimal Razao { get; set; }
        public decimal RazaoPositiva { get; set; }
        public decimal RazaoNegativa { get; set; }
        public decimal RazaoCusto { get; set; }
        public string Tic { get; set; }
        public string Padrao { get; set; }
        public string CodTexto { get; set; }
        public string Texto { get; set; }
        public string TextoObserv { get; set; }
        public string TextoFiscal { get; set; }
        public string HorarioEntrega { get; set; }
        public string CodEnderecoEntrega { get; set; }
        public string CodMunicipioPrestServ { get; set; }
        public string SubstitutoTributario { get; set; }
        public string CodObsFiscal { get; set; }
        public string CodInfCompl { get; set; }
        public string FlagIntegracao { get; set; }
        public decimal DespesaComercial { get; set; }
        public decimal ImpostoPresumido { get; set; }
        public string Motivo { get; set; }
        public string Presencial { get; set; }
        public decimal Qualidade { get; set; }
        public Transportadora Transportadora { get; set; }
        public decimal VrFrete { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal Volume { get; set; }
        public string SeqFase { get; set; }
        public string TipoProducao { get; set; }
        public decimal IPI { get; set; }
        public decimal ICMS { get; set; }
        public decimal ICMR { get; set; }
        public decimal ISS { get; set; }
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public decimal II { get; set; }
        public int DiasRepasse { get; set; }
        public DateTime DataBase { get; set; }
        public decimal Adiantamentos { get; set; }
        public string NaturezaFinanceira { get; set; }
        public decimal VrDespesaFinanceira { get; set; }
        public decimal PercDespesaFinanceira { get; set; }
        public decimal CustoBoleto { get; set; }
        /// <summary>
        /// The child lists are public fields, not properties, so callers can replace a whole list,
        /// even with null. Only at creation is each one sure to be an empty list.
        /// </summary>
        public List<MVParcela> Parcelas;
        public List<MVDeducao> Deducoes;
        public List<MVDespesa> Despesas;
        public List<MVPeca> Pecas;
        public List<MVLote> Lotes;
        public List<PedidoItem> Itens;
        public List<PedidoDinamica> Dinamicas;
        
        /// <summary>
        /// CPGEscolhida holds a code string from Iniciante.CPG, apart from the CPG property, which
        /// starts as a new CPG object; nothing here links the two.
        /// </summary>
        public string CPGEscolhida { get; set; }
        
        public string CodOperador { get; set; }
        /// <summary>
        /// Because Edicao keeps a fixed 16-character, year-first layout, an ordinal string
        /// comparison of two stamps orders them by time.
        /// </summary>
        public string Edicao { get; set; }
    }
}
