/*
 * Holds program-wide default codes as static properties, which other constructors copy when a
 * record is created, for example Iniciante.CPG in CPG and CPGParcela, Iniciante.Equipe in Equipe
 * and Iniciante.Especie in Especie. The instance constructor serves only to reset them: new
 * Iniciante() writes the defaults below into the statics, so it has to run before values are
 * loaded from elsewhere, and a later call wipes those loaded values. Records built before any
 * reset or load get null from each string here and zero from each decimal. Most codes start empty,
 * while a few start with fixed codes.
 */
namespace Modelo.Cadastro
{
    public class Iniciante
    {
        public static string ContaCaixa { get; set; }
        public static string CatCredito { get; set; }
        public static string CFOPEntDentro { get; set; }
        public static string CFOPEntFora { get; set; }
        public static string CFOPSaiDentro { get; set; }
        public static string CFOPSaiFora { get; set; }
        public static string CFOPSaiInterna { get; set; }
        public static string CFOPSaiTransf { get; set; }
        public static string CFOPEntTransf { get; set; }
        public static string Cliente { get; set; }
        public static string Fornecedor { get; set; }
        public static string Vendedor { get; set; }
        public static string Comprador { get; set; }
        public static string Equipe { get; set; }
        public static string Transportador { get; set; }
        public static string Carteira { get; set; }
        public static string CCusto { get; set; }
        public static string Conta { get; set; }
        public static string CPG { get; set; }
        public static string Texto { get; set; }
        public static string Especie { get; set; }
        public static string Natureza { get; set; }
        public static string NaturezaEntrada { get; set; }
        public static string NaturezaSaida { get; set; }
        public static string Padrao { get; set; }
        public static string GrupoCCusto { get; set; }
        public static string GrupoNatureza { get; set; }
        public static string GrupoProduto { get; set; }
        public static string GrupoImpostos { get; set; }
        public static string GrupoPrecos { get; set; }
        public static string SubgrupoProduto { get; set; }
        public static string Familia { get; set; }
        public static string TipoDoc { get; set; }
        public static string Territorio { get; set; }
        public static string RegiaoFiscal { get; set; }
        public static string Pessoa { get; set; }
        public static string Sexo { get; set; }
        public static decimal XComissao {get;set;}
        public static string Liberacao { get; set; }
        /// <summary>
        /// LiberacaoCPagar, SerieST and CCustoCQ are never assigned by the constructor, so they
        /// stay null until set elsewhere and pass through a reset unchanged.
        /// </summary>
        public static string LiberacaoCPagar { get; set; }
        public static string Mix { get; set; }
        public static string Transacao { get; set; }
        public static string TransacaoEntrada { get; set; }
        public static string TransacaoSaida { get; set; }
        public static string Plano { get; set; }
        public static string Lote { get; set; }
        public static string CST { get; set; }
        public static string CSTICMSEntrada { get; set; }
        public static string CSTICMSSaida { get; set; }
        public static string CSTIPIEntrada { get; set; }
        public static string CSTIPISaida { get; set; }
        public static string CSTPISEntrada { get; set; }
        public static string CSTPISSaida { get; set; }
        public static string CSTCOFINSEntrada { get; set; }
        public static string CSTCOFINSSaida { get; set; }
        public static string CSTISSEntrada { get; set; }
        public static string CSTISSSaida { get; set; }
        public static string Unidade { get; set; }
        /// <summary>
        /// Decimal like XComissao, JurosAoDia and DiasDePermanencia; all four start at zero except
        /// XComissao.
        /// </summary>
        public static decimal PrazoEntrega { get; set; }
        public static string ModeloNota { get; set; }
        public static string ModeloFinanceiro { get; set; }
        public static string ModeloPedido { get; set; }
        public static string FundoDeTela { get; set; }
        public static decimal JurosAoDia { get; set; }
        public static decimal DiasDePermanencia { get; set; }
        public static string SerieSC { get; set; }
        public static string SerieEF { get; set; }
        public static string SerieST { get; set; }
        public static string SerieSI { get; set; }
        public static string EspecieNota { get; set; }
        public static string TicSC { get; set; }
        public static string TicEF { get; set; }
        public static string TicSI { get; set; }
        public static string TicST { get; set; }
        public static string TicRC { get; set; }
        public static string TicPG { get; set; }
        public static string Marca { get; set; }
        public static string Editor { get; set; }
        public static string LiberacaoOS { get; set; }
        public static string CCustoCQ { get; set; }
        public static string TipoPedido { get; set; }
        public static string Cest { get; set; }
        public static string NCM { get; set; }

        public Iniciante()
        {

            // The codes from ContaCaixa to Sexo start as empty strings, so records built right
            // after a reset get an empty code rather than null.
            ContaCaixa = "";
            CatCredito = "";
            CFOPEntDentro = "";
            CFOPEntFora = "";
            CFOPSaiDentro = "";
            CFOPSaiFora = "";
            CFOPSaiInterna = "";
            CFOPSaiTransf = "";
            CFOPEntTransf = "";
            Cliente = "";
            Fornecedor = "";
            Vendedor = "";
            Comprador = "";
            Equipe = "";
            Transportador = "";
            Carteira = "";
            CCusto = "";
            Conta = "";
            CPG = "";
            Texto = "";
            Especie = "";
            Natureza = "";
            NaturezaEntrada = "";
            NaturezaSaida = "";
            Padrao = "";
            GrupoCCusto = "";
            GrupoNatureza = "";
            GrupoProduto = "";
            GrupoImpostos = "";
            GrupoPrecos = "";
            SubgrupoProduto = "";
            Familia = "";
            TipoDoc = "";
            Territorio = "";
            RegiaoFiscal = "";
            Pessoa = "";
            Sexo = "";
            // Starts at 1; CPG, CPGParcela and Equipe also start their own XComissao at 1, but
            // assign that literal instead of reading this value.
            XComissao = 1;
            Liberacao = "S";
            Mix = "";
            Transacao = "";
            TransacaoEntrada = "";
            TransacaoSaida = "";
            Plano = "01";
            Lote = "";
            // The tax situation defaults are kept as three-character strings, so leading zeros
            // survive when they are copied.
            CST = "000";
            CSTICMSEntrada = "000";
            CSTICMSSaida = "000";
            CSTIPIEntrada = "000";
            CSTIPISaida = "050";
            CSTPISEntrada = "007";
            CSTPISSaida = "001";
            CSTCOFINSEntrada = "007";
            CSTCOFINSSaida = "002";
            CSTISSEntrada = "007";
            CSTISSSaida = "007";
            Unidade = "UN.";
            PrazoEntrega = 0;
            ModeloNota = "";
            ModeloFinanceiro = "";
            ModeloPedido = "";
            FundoDeTela = "";
            JurosAoDia = 0;
            DiasDePermanencia = 0;
            SerieSC = "";
            SerieEF = "";
            SerieSI = "";
            EspecieNota = "";
            TicSC = "";
            TicEF = "";
            TicSI = "";
            TicST = "";
            TicRC = "";
            TicPG = "";
            Marca = "";
            Editor = "";
            LiberacaoOS = "";
            // TipoPedido, Cest and NCM start with fixed codes rather than empty text, so records
            // copying them are never blank right after a reset.
            TipoPedido = "N";
            Cest = "1708400";
            NCM = "0201";
        }
    }
}
