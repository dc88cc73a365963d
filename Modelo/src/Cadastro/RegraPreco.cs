/*
 * Plain data classes for registration records: price rules, tax rules and CST rules, plus small
 * records for qualifications, RPA entries, banks and notes on a Clifor. The three rule classes
 * hold many criteria, each as a value with an I (lower) and an S (upper) bound. Their constructors
 * give each criterion wide default bounds: empty to "z" for strings, and broad numeric or date
 * limits where the criterion is numeric or a date. RegraPreco and RegraImposto also expose static
 * label/code lists beside arrays of valid codes, which must be kept in step. Nothing here matches
 * or calculates; the classes only carry state.
 */
using System;

namespace Modelo.Cadastro
{
    /// <summary>
    /// Price rule. It holds its identification (Codigo, Fato, Ordem, Nome), a base price code with
    /// correction and limit values, a long set of I/S criteria, and decimal components from
    /// Comissao to Outros with caption strings in the Cab* properties.
    /// </summary>
    public class RegraPreco
    {
        public string Codigo { get; set; }
        /// <summary>
        /// Takes one of the codes in FatosValidos. The constructor starts it empty, which is not
        /// one of those codes, so a caller has to assign a code.
        /// </summary>
        public string Fato { get; set; }
        public string Ordem { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Takes one of the codes in PrecosValidos; the default PVD1 is the first entry of both
        /// Precos and PrecosValidos.
        /// </summary>
        public string PrecoBase { get; set; }
        /// <summary>
        /// Defaults to 1. XMinimo and XMaximo default to 0 and 9999999999, the widest limits the
        /// constructor sets.
        /// </summary>
        public decimal XCorrecao { get; set; }
        public decimal XMinimo { get; set; }
        public decimal XMaximo { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it keeps the decimal default of 0.
        /// </summary>
        public decimal Decimais { get; set; }
        public string CodTabPreco { get; set; }
        public string Agente { get; set; }
        public string AgenteI { get; set; }
        public string AgenteS { get; set; }
        public string NatOperacao { get; set; }
        public string NatOperacaoI { get; set; }
        public string NatOperacaoS { get; set; }
        public string GrupoPrecoAgente { get; set; }
        public string GrupoPrecoAgenteI { get; set; }
        public string GrupoPrecoAgenteS { get; set; }
        /// <summary>
        /// Numeric criterion. Its bounds default to 0 and 9999999999 instead of the empty-to-"z"
        /// pair used by the string criteria.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal QuantidadeI { get; set; }
        public decimal QuantidadeS { get; set; }
        public string NCM { get; set; }
        public string NCMI { get; set; }
        public string NCMS { get; set; }
        public string CFOP { get; set; }
        public string CFOPI { get; set; }
        public string CFOPS { get; set; }
        public string Operador { get; set; }
        public string OperadorI { get; set; }
        public string OperadorS { get; set; }
        public string Destinacao { get; set; }
        public string DestinacaoI { get; set; }
        public string DestinacaoS { get; set; }
        public string Filial { get; set; }
        public string FilialI { get; set; }
        public string FilialS { get; set; }
        public string RegiaoFiscalOrigem { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string RegiaoFiscalDestino { get; set; }
        public string RegiaoFiscalDestinoI { get; set; }
        public string RegiaoFiscalDestinoS { get; set; }
        public string Transacao { get; set; }
        public string TransacaoI { get; set; }
        public string TransacaoS { get; set; }
        public string LocalFaturamento { get; set; }
        public string LocalFaturamentoI { get; set; }
        public string LocalFaturamentoS { get; set; }
        public string Grupo { get; set; }
        public string GrupoI { get; set; }
        public string GrupoS { get; set; }
        /// <summary>
        /// Date criterion. The constructor parses fixed strings for 1 January 1900 and 1 January
        /// 2099 as its default bounds.
        /// </summary>
        public DateTime Data { get; set; }
        public DateTime DataI { get; set; }
        public DateTime DataS { get; set; }
        public string Produto { get; set; }
        public string ProdutoI { get; set; }
        public string ProdutoS { get; set; }
        /// <summary>
        /// Declared after Produto but assigned near the end of the constructor. The order of
        /// assignments does not matter, since none of them reads another property.
        /// </summary>
        public string Fornecedor {get; set;}
        public string FornecedorI {get; set;}
        public string FornecedorS {get; set;}
        public string Natureza { get; set; }
        public string NaturezaI { get; set; }
        public string NaturezaS { get; set; }
        public string Vendedor { get; set; }
        public string VendedorI { get; set; }
        public string VendedorS { get; set; }
        public string Territorio { get; set; }
        public string TerritorioI { get; set; }
        public string TerritorioS { get; set; }
        public string GrupoPreco { get; set; }
        public string GrupoPrecoI { get; set; }
        public string GrupoPrecoS { get; set; }
        public string CCusto { get; set; }
        public string CCustoI { get; set; }
        public string CCustoS { get; set; }
        public string GrupoImpostosProduto { get; set; }
        public string GrupoImpostosProdutoI { get; set; }
        public string GrupoImpostosProdutoS { get; set; }
        public string GrupoImpostosAgente { get; set; }
        public string GrupoImpostosAgenteI { get; set; }
        public string GrupoImpostosAgenteS { get; set; }
        /// <summary>
        /// These decimals all start at 0. Comissao through Outros each have a matching Cab* caption
        /// below; PrecosMarkup and Margem have none.
        /// </summary>
        public decimal PrecosMarkup { get; set; }
        public decimal Margem { get; set; }
        public decimal Comissao { get; set; }
        public decimal CustoFixo { get; set; }
        public decimal IPI { get; set; }
        public decimal ICMS { get; set; }
        public decimal ST { get; set; }
        public decimal MVA { get; set; }
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public decimal Outros { get; set; }
        /// <summary>
        /// Like Decimais, it is not assigned in the constructor and keeps the decimal default of 0.
        /// </summary>
        public decimal Multiplicador { get; set; }
        public string CabComissao { get; set; }
        public string CabCustoFixo { get; set; }
        public string CabIPI { get; set; }
        public string CabICMS { get; set; }
        public string CabST { get; set; }
        public string CabMVA { get; set; }
        public string CabPIS { get; set; }
        public string CabCOFINS { get; set; }
        public string CabOutros { get; set; }
        /// <summary>
        /// The three tabulated unit prices start at 0 and have no I/S bounds or caption.
        /// </summary>
        public decimal PrecoUnitTab { get; set; }
        public decimal PrecoUnitTabMin { get; set; }
        public decimal PrecoUnitTabMax { get; set; }

        /// <summary>
        /// Sets every property except Decimais and Multiplicador, so no string property of a new
        /// rule is null.
        /// </summary>
        public RegraPreco()
        {
            Codigo = "";
            Fato = "";
            Ordem = "";
            Nome = "";
            PrecoBase = "PVD1";
            XCorrecao = 1;
            XMinimo = 0;
            XMaximo = 9999999999;
            CodTabPreco = "";
            Agente = "";
            AgenteI = "";
            // Under ordinal string comparison, "z" sorts above every digit and uppercase letter. A
            // code such as "A10" or "5102" therefore falls between the empty lower bound and "z",
            // while "za" sorts above it.
            AgenteS = "z";
            NatOperacao = "";
            NatOperacaoI = "";
            NatOperacaoS = "z";
            GrupoPrecoAgente = "";
            GrupoPrecoAgenteI  = "";
            GrupoPrecoAgenteS = "z";
            Quantidade = 0;
            QuantidadeI = 0;
            QuantidadeS = 9999999999;
            NCM = "";
            NCMI = "";
            NCMS = "z";
            CFOP = "";
            CFOPI = "";
            CFOPS = "z";
            Operador = "";
            OperadorI = "";
            OperadorS = "z";
            Destinacao = "";
            DestinacaoI = "";
            DestinacaoS = "z";
            Filial = "";
            FilialI = "";
            FilialS = "z";
            RegiaoFiscalOrigem = "";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            RegiaoFiscalDestino = "";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            Transacao = "";
            TransacaoI = "";
            TransacaoS = "z";
            LocalFaturamento = "";
            LocalFaturamentoI = "";
            LocalFaturamentoS = "z";
            Grupo = "";
            GrupoI = "";
            GrupoS = "z";
            // Day and month are both 01, so the parse gives 1 January 1900 whether the current
            // culture reads the day or the month first. The 2099 bound below works the same way.
            Data = DateTime.Parse("01/01/1900");
            DataI = DateTime.Parse  ("01/01/1900");
            DataS = DateTime.Parse  ("01/01/2099");
            Produto = "";
            ProdutoI  ="";
            ProdutoS = "z";
            Natureza = "";
            NaturezaI = "";
            NaturezaS = "z";
            Vendedor = "";
            VendedorI = "";
            VendedorS = "z";
            Territorio = "";
            TerritorioI = "";
            TerritorioS = "z";
            GrupoPreco = "";
            GrupoPrecoI = "";
            GrupoPrecoS = "z";
            CCusto = "";
            CCustoI = "";
            CCustoS = "z";
            Fornecedor = "";
            FornecedorI = "";
            FornecedorS = "z";
            GrupoImpostosProduto = "";
            GrupoImpostosProdutoI = "";
            GrupoImpostosProdutoS = "z";
            GrupoImpostosAgente = "";
            GrupoImpostosAgenteI = "";
            GrupoImpostosAgenteS = "z";
            PrecosMarkup = 0;
            Margem = 0;
            Comissao = 0;
            CustoFixo = 0;
            IPI = 0;
            ICMS = 0;
            ST = 0;
            MVA = 0;
            PIS = 0;
            COFINS = 0;
            Outros = 0;
            // Captions default to the name of the matching component. Comissao and CustoFixo get
            // an accented or spaced form; the rest repeat the property suffix.
            CabComissao = "Comissão";
            CabCustoFixo = "Custo Fixo";
            CabIPI = "IPI";
            CabICMS = "ICMS";
            CabST = "ST";
            CabMVA = "MVA";
            CabPIS = "PIS";
            CabCOFINS = "COFINS";
            CabOutros = "Outros";
            PrecoUnitTab =0;
            PrecoUnitTabMin = 0;
            PrecoUnitTabMax = 0;
        }

        /// <summary>
        /// Label/code pairs stored as anonymous objects. Because the field is typed Object, callers
        /// reach Key and Value only through reflection, dynamic or serialization, not through
        /// static typing.
        /// </summary>
        public static Object Fatos = new [] { 
            new {Key = "Saída para Cliente", Value = "SC"}
            ,new {Key = "Saída para Fornecedor", Value = "SF"}
            ,new {Key = "Saída Interna", Value = "SI"}
            ,new {Key = "Saída por Transferência", Value = "ST"}
            ,new {Key = "Entrada de Cliente", Value = "EC"}
            ,new {Key = "Entrada de Fornecedor", Value = "EF"}
            ,new {Key = "Entrada Interna", Value = "EI"}
            ,new {Key = "Entrada por Transferência", Value = "ET"}
        };

        /// <summary>
        /// The same eight codes, in the same order, as the Value entries of Fatos. Adding or
        /// removing a fact means editing both arrays.
        /// </summary>
        public static String[] FatosValidos = new [] { 
            "SC","SF","SI","ST","EC","EF","EI","ET"
        };

        /// <summary>
        /// Label/code pairs for the PrecoBase choices. Like Fatos, it is typed Object, so the
        /// anonymous element type is not visible to callers at compile time.
        /// </summary>
        public static Object Precos = new[] {
             new {Key = "Preço de Venda 1", Value = "PVD1"}
            ,new {Key = "Preço de Venda 2", Value = "PVD2"}
            ,new {Key = "Preço de Venda 3", Value = "PVD3"}
            ,new {Key = "Preço de Venda 4", Value = "PVD4"}
            ,new {Key = "Custo", Value = "CST"}
            ,new {Key = "Custo Médio", Value = "CMD"}
            ,new {Key = "Custo de Venda", Value = "CVD"}
            ,new {Key = "Preço de Entrada", Value = "PENT"}
            ,new {Key = "Tabela de Preço", Value = "TAB"}
        };
        /// <summary>
        /// Holds the nine codes of Precos in the same order and has to be changed along with it.
        /// </summary>
        public static String[] PrecosValidos = new[] { "PVD1", "PVD2", "PVD3", "PVD4", "CST", "CMD", "CVD", "PENT", "TAB" };


    }

    /// <summary>
    /// Tax rule. It holds a general Imposto and one Imposto per named tax, a fiscal scheme and a
    /// text code. It also has I/S criteria like RegraPreco, adding CST, TipoAgente, NCMReduzida,
    /// Cest and TipoContribuinte and dropping the price-only ones.
    /// </summary>
    public class RegraImposto
    {

        public string Codigo { get; set; }

        public string Fato { get; set; }

        public string Ordem { get; set; }

        public string Nome { get; set; }

        public Imposto Imposto { get; set; }

        public Imposto IPI { get; set; }

        public Imposto ICMS { get; set; }

        public Imposto ICMR { get; set; }

        public Imposto ISS { get; set; }

        public Imposto PIS { get; set; }

        public Imposto COFINS { get; set; }

        public Imposto II { get; set; }

        public RegraFiscalEsquema EsquemaFiscal { get; set; }

        /// <summary>
        /// Starts from Iniciante.Texto, read once when each rule is constructed. A later change to
        /// that value does not reach rules that already exist.
        /// </summary>
        public string CodTexto { get; set; }

        public string TextoTexto { get; set; }

        public string Agente { get; set; }

        /// <summary>
        /// Unlike the other string properties, the constructor leaves this null, and it has no I/S
        /// bounds.
        /// </summary>
        public string UFAgente { get; set; }

        public string AgenteI { get; set; }

        public string AgenteS { get; set; }

        public string NatOperacao { get; set; }

        public string NatOperacaoI { get; set; }

        public string NatOperacaoS { get; set; }

        public string GrupoImpostosAgente { get; set; }

        public string GrupoImpostosAgenteI { get; set; }

        public string GrupoImpostosAgenteS { get; set; }

        public string GrupoImpostosProduto { get; set; }

        public string GrupoImpostosProdutoI { get; set; }

        public string GrupoImpostosProdutoS { get; set; }

        public string NCM { get; set; }

        public string NCMI { get; set; }

        public string NCMS { get; set; }

        public string CST { get; set; }

        public string CSTI { get; set; }

        public string CSTS { get; set; }

        public string CFOP { get; set; }

        public string CFOPI { get; set; }

        public string CFOPS { get; set; }

        public string Operador { get; set; }

        public string OperadorI { get; set; }

        public string OperadorS { get; set; }

        public string Destinacao { get; set; }

        public string DestinacaoI { get; set; }

        public string DestinacaoS { get; set; }

        public string Filial { get; set; }

        public string FilialI { get; set; }

        public string FilialS { get; set; }

        public string RegiaoFiscalOrigem { get; set; }

        public string RegiaoFiscalOrigemI { get; set; }

        public string RegiaoFiscalOrigemS { get; set; }

        public string RegiaoFiscalDestino { get; set; }

        public string RegiaoFiscalDestinoI { get; set; }

        public string RegiaoFiscalDestinoS { get; set; }

        public string Transacao { get; set; }

        public string TransacaoI { get; set; }

        public string TransacaoS { get; set; }

        public string LocalFaturamento { get; set; }

        public string LocalFaturamentoI { get; set; }

        public string LocalFaturamentoS { get; set; }

        public string Grupo { get; set; }

        public string GrupoI { get; set; }

        public string GrupoS { get; set; }

        public string Produto { get; set; }

        /// <summary>
        /// Like UFAgente, the constructor leaves this null, and it has no I/S bounds.
        /// </summary>
        public string SeqProduto { get; set; }

        public string ProdutoI { get; set; }

        public string ProdutoS { get; set; }

        public string Natureza { get; set; }

        public string NaturezaI { get; set; }

        public string NaturezaS { get; set; }

        public string TipoAgente { get; set; }

        public string TipoAgenteI { get; set; }

        public string TipoAgenteS { get; set; }

        public string NCMReduzida { get; set; }

        public string NCMReduzidaI { get; set; }

        public string NCMReduzidaS { get; set; }

        public string Cest { get; set; }

        public string CestI { get; set; }
        
        public string CestS { get; set; }
        
        public string TipoContribuinte { get; set; }
        
        public string TipoContribuinteI { get; set; }
        
        public string TipoContribuinteS { get; set; }

        /// <summary>
        /// Creates a separate Imposto for each tax and a new RegraFiscalEsquema. A new rule
        /// therefore shares none of these objects with another rule, and none of them starts null.
        /// </summary>
        public RegraImposto()
        {
            Codigo = "";
            // Starts at SC, the first code in this class's FatosValidos, so a new tax rule already
            // carries a listed fact.
            Fato = "SC";
            Ordem = "";
            Nome = "";
            Imposto = new Imposto();
            IPI = new Imposto();
            ICMS = new Imposto();
            ICMR = new Imposto();
            ISS = new Imposto();
            PIS = new Imposto();
            COFINS = new Imposto();
            II = new Imposto();
            EsquemaFiscal = new RegraFiscalEsquema();
            CodTexto = Iniciante.Texto;
            TextoTexto = "";
            Agente = "";
            AgenteI = "";
            AgenteS = "z";
            NatOperacao = "";
            NatOperacaoI = "";
            NatOperacaoS = "z";
            GrupoImpostosAgente = "";
            GrupoImpostosAgenteI = "";
            GrupoImpostosAgenteS = "z";
            GrupoImpostosProduto = "";
            GrupoImpostosProdutoI = "";
            GrupoImpostosProdutoS = "z";
            NCM = "";
            NCMI = "";
            NCMS = "z";
            CST = "";
            CSTI = "";
            CSTS = "z";
            CFOP = "";
            CFOPI = "";
            CFOPS = "z";
            Operador = "";
            OperadorI = "";
            OperadorS = "z";
            Destinacao = "";
            DestinacaoI = "";
            DestinacaoS = "z";
            Filial = "";
            FilialI = "";
            FilialS = "z";
            RegiaoFiscalOrigem = "";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            RegiaoFiscalDestino = "";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            Transacao = "";
            TransacaoI = "";
            TransacaoS = "z";
            LocalFaturamento = "";
            LocalFaturamentoI = "";
            LocalFaturamentoS = "z";
            Grupo = "";
            GrupoI = "";
            GrupoS = "z";
            Produto = "";
            ProdutoI = "";
            ProdutoS = "z";
            Natureza = "";
            NaturezaI = "";
            NaturezaS = "z";
            TipoAgente = "";
            TipoAgenteI = "";
            TipoAgenteS = "z";
            NCMReduzida = "";
            NCMReduzidaI = "";
            NCMReduzidaS = "z";
            Cest = "";
            CestI = "";
            CestS = "z";
            TipoContribuinte = "";
            TipoContribuinteI = "";
            TipoContribuinteS = "z";
        }

        /// <summary>
        /// Seven tax facts. Compared with RegraPreco.Fatos, SI and EI are absent and PDV is added.
        /// A code valid here may not be valid for price rules, and the reverse; where the codes
        /// overlap, the strings are the same.
        /// </summary>
        public static Object Fatos = new[] { 
            new {Key = "Saída para Cliente", Value = "SC"}
            ,new {Key = "Saída para Fornecedor", Value = "SF"}
            ,new {Key = "Saída por Transferência", Value = "ST"}
            ,new {Key = "Entrada de Cliente", Value = "EC"}
            ,new {Key = "Entrada de Fornecedor", Value = "EF"}
            ,new {Key = "Entrada por Transferência", Value = "ET"}
            ,new {Key = "Cupom Fiscal", Value = "PDV"}
        };
        /// <summary>
        /// Mirrors the Value codes of Fatos in the same order; keep both arrays in step.
        /// </summary>
        public static String[] FatosValidos = new[] { 
            "SC","SF","ST","EC","EF","ET","PDV"
        };


    }

    /// <summary>
    /// CST rule. It holds a CST code string and an Imposto string, six CST objects each tagged with
    /// a tax code, and the same I/S criteria pattern, here with the names GrImpAgente and
    /// GrImpProd.
    /// </summary>
    public class RegraCST
    {
        public string Codigo { get; set; }

        /// <summary>
        /// Starts empty, and this class defines no list of valid facts of its own.
        /// </summary>
        public string Fato { get; set; }

        public string Imposto { get; set; }

        public string Ordem { get; set; }

        public string Nome { get; set; }

        public string CST { get; set; }
        public CST CSTII { get; set; }

        public CST CSTCOFINS { get; set; }

        public CST CSTPIS { get; set; }

        public CST CSTISS { get; set; }

        public CST CSTIPI { get; set; }

        public CST CSTICMS { get; set; }

        public string Agente { get; set; }

        public string AgenteI { get; set; }

        public string AgenteS { get; set; }

        public string NatOperacao { get; set; }

        public string NatOperacaoI { get; set; }

        public string NatOperacaoS { get; set; }

        public string GrImpAgente { get; set; }

        public string GrImpAgenteI { get; set; }

        public string GrImpAgenteS { get; set; }

        public string GrImpProd { get; set; }

        public string GrImpProdI { get; set; }

        public string GrImpProdS { get; set; }

        public string NCM { get; set; }

        public string NCMI { get; set; }

        public string NCMS { get; set; }

        public string CFOP { get; set; }

        public string CFOPI { get; set; }

        public string CFOPS { get; set; }

        public string Operador { get; set; }

        public string OperadorI { get; set; }

        public string OperadorS { get; set; }

        public string Destinacao { get; set; }

        public string DestinacaoI { get; set; }

        public string DestinacaoS { get; set; }

        public string Filial { get; set; }

        public string FilialI { get; set; }

        public string FilialS { get; set; }

        public string RegiaoFiscalOrigem { get; set; }

        public string RegiaoFiscalOrigemI { get; set; }

        public string RegiaoFiscalOrigemS { get; set; }

        public string RegiaoFiscalDestino { get; set; }

        public string RegiaoFiscalDestinoI { get; set; }

        public string RegiaoFiscalDestinoS { get; set; }

        public string Transacao { get; set; }

        public string TransacaoI { get; set; }

        public string TransacaoS { get; set; }

        public string LocalFaturamento { get; set; }

        public string LocalFaturamentoI { get; set; }

        public string LocalFaturamentoS { get; set; }

        public string Grupo { get; set; }

        public string GrupoI { get; set; }

        public string GrupoS { get; set; }

        public string Produto { get; set; }

        public string ProdutoI { get; set; }

        public string ProdutoS { get; set; }

        public string Natureza { get; set; }

        public string NaturezaI { get; set; }

        public string NaturezaS { get; set; }

        public string Cest { get; set; }

        public string CestI { get; set; }

        public string CestS { get; set; }

        public string TipoContribuinte { get; set; }

        public string TipoContribuinteI { get; set; }

        public string TipoContribuinteS { get; set; }

        /// <summary>
        /// Each CST object gets its CodImposto right after it is created, so every one of the six
        /// is non-null and already tagged when the constructor returns.
        /// </summary>
        public RegraCST()
        {
            Codigo = "";
            Fato = "";
            Imposto = "";
            Ordem = "";
            Nome = "";
            CST = "";
            CSTII = new CST();
            CSTII.CodImposto = "II";
            CSTISS = new CST();
            CSTISS.CodImposto = "ISS";
            CSTPIS = new CST();
            CSTPIS.CodImposto = "PIS";
            CSTCOFINS = new CST();
            // The COFINS object is tagged "COF", not "COFINS", so a lookup by CodImposto sees the
            // short form, unlike the other five, whose tags match their property suffixes.
            CSTCOFINS.CodImposto = "COF";
            CSTIPI = new CST();
            CSTIPI.CodImposto = "IPI";
            CSTICMS = new CST();
            CSTICMS.CodImposto = "ICMS";
            Agente = "";
            AgenteI = "";
            AgenteS = "z";
            NatOperacao = "";
            NatOperacaoI = "";
            NatOperacaoS = "z";
            GrImpAgente = "";
            GrImpAgenteI = "";
            GrImpAgenteS = "z";
            GrImpProd = "";
            GrImpProdI = "";
            GrImpProdS = "z";
            NCM = "";
            NCMI = "";
            NCMS = "z";
            CFOP = "";
            CFOPI = "";
            CFOPS = "z";
            Operador = "";
            OperadorI = "";
            OperadorS = "z";
            Destinacao = "";
            DestinacaoI = "";
            DestinacaoS = "z";
            Filial = "";
            FilialI = "";
            FilialS = "z";
            RegiaoFiscalOrigem = "";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            RegiaoFiscalDestino = "";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            Transacao = "";
            TransacaoI = "";
            TransacaoS = "z";
            LocalFaturamento = "";
            LocalFaturamentoI = "";
            LocalFaturamentoS = "z";
            Grupo = "";
            GrupoI = "";
            GrupoS = "z";
            Produto = "";
            ProdutoI = "";
            ProdutoS = "z";
            Natureza = "";
            NaturezaI = "";
            NaturezaS = "z";
            Cest = "";
            CestI = "";
            CestS = "z";
            TipoContribuinte = "";
            TipoContribuinteI = "";
            TipoContribuinteS = "z";
        }
    }

    /// <summary>
    /// Named weight record; Peso starts at 1 rather than the decimal default of 0.
    /// </summary>
    public class Qualificacao
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public decimal Peso { get; set; }

        public Qualificacao()
        {
            Codigo = "";
            Nome = "";
            Peso = 1;
        }
    }

    /// <summary>
    /// RPA record. It holds the supplier, a cash entry sequence, a status, three dates, amounts,
    /// and figures grouped by the prefixes IR, INSS, SEST, AP and ISS, each as some mix of base,
    /// base percentage, rate and value.
    /// </summary>
    public class RPA
    {
        public decimal Numero {get; set;}
        public string CodFornecedor {get; set;}
        public string NomeFornecedor { get; set; }
        public string SeqLanCaixa { get; set; }
        /// <summary>
        /// Starts as "A". SituacaoNome is not set by the constructor and stays null until assigned.
        /// </summary>
        public string Situacao { get; set; }
        public string SituacaoNome { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataCompetencia { get; set; }
        public DateTime DataPrevista { get; set; }
        public string Autorizacao { get; set; }
        public decimal Valor { get; set; }
        public decimal VrServico { get; set; }

        // IRRF
        public decimal Adiantamento { get; set; }
        public decimal BaseIR { get; set; }
        public decimal PercBaseIR { get; set; }
        public decimal VrIR { get; set; }
        public decimal VrINSS { get; set; }
        public decimal PercBaseINSS { get; set; }
        public decimal Dependentes { get; set; }
        public decimal VrDedDep { get; set; }
        public decimal AliqINSS { get; set; }


        public decimal PercBaseSEST { get; set; }
        public decimal AliqSEST { get; set; }
        public decimal VrSEST { get; set; }
        public decimal BaseAP { get; set; }
        public decimal VrAP { get; set; }
        public decimal AliqAP { get; set; }
        public decimal PercBaseAP { get; set; }
        public decimal PercBaseISS { get; set; }
        public decimal AliqISS { get; set; }
        public decimal VrISS { get; set; }

        /// <summary>
        /// The three dates each call DateTime.Now separately, so they hold local time including the
        /// time of day, and they can differ by a few ticks.
        /// </summary>
        public RPA()
        {
            Numero = 0;
            CodFornecedor = "";
            NomeFornecedor = "";
            SeqLanCaixa = "";
            Situacao = "A";
            Data = DateTime.Now;
            DataCompetencia = DateTime.Now;
            DataPrevista = DateTime.Now;
            Autorizacao = "";
            Valor = 0;
            VrServico = 0;
            Adiantamento = 0;
            BaseIR = 0;
            PercBaseIR = 0;
            VrIR = 0;
            VrINSS = 0;
            PercBaseINSS = 0;
            Dependentes = 0;
            VrDedDep = 0;
            AliqINSS = 0;
            PercBaseSEST = 0;
            AliqSEST = 0;
            VrSEST = 0;
            BaseAP = 0;
            VrAP = 0;
            PercBaseAP = 0;
            PercBaseISS = 0;
            AliqISS = 0;
            VrISS = 0;
        }

    }

    /// <summary>
    /// Defaults to a fixed code "001" and a bank name, so a new instance is never empty.
    /// </summary>
    public class Banco
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public Banco()
        {
            Codigo = "001";
            Nome = "Banco do Brasil";
        }
    }

    /// <summary>
    /// Note attached to a Clifor through CodClifor. Numero starts at 0 and Data at the local time
    /// of construction, until a caller sets them.
    /// </summary>
    public class CliforAnotacao
    {
        public string CodClifor {get; set;}
        public decimal Numero {get; set;}
        public DateTime Data {get; set;}
        public string Observacao {get; set;}
        
        public CliforAnotacao()
        {
            Numero = 0;
            CodClifor = "";
            Data = DateTime.Now;
            Observacao = "";
        }
    }
}
