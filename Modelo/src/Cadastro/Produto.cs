/*
 * Holds one product's record: identity, units, costs, stock balances, prices, classification, tax
 * codes and flags, plus the code/name lists a caller can offer for Natureza, Status, Tipo,
 * Totalizador and IsencaoST. Each static Object array of anonymous Nome/Codigo pairs has a
 * String[] holding the same codes in the same order, so the two must be edited together. The
 * constructor gives nearly every property a default, many read from Iniciante, and creates the
 * nested objects and the six child lists so that none of them is null. MesmoPrecoNome and
 * CategoriaNome are not assigned and start null.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro {
    public class Produto {
        /// <summary>
        /// Typed as Object, so the anonymous Nome/Codigo elements can be reached only through
        /// reflection, dynamic or serialization, not by static member access.
        /// </summary>
        static public Object Naturezas = new Object[] {
			new { Nome = "Material", Codigo = "M" },
			new { Nome = "Serviço", Codigo = "S" }
		};
		/// <summary>
		/// The bare codes of Naturezas in the same order; a code added to one list has to be added
		/// to the other.
		/// </summary>
		static public String[] NaturezasValidas = new String[] { "M", "S" };
        static public Object Statuss = new Object[] {
			new { Nome = "Ativo", Codigo = "A" },
			new { Nome = "Inativo", Codigo = "I"}
		};
        static public String[] StatussValidos = new String[] { "A", "I" };
        static public Object Tipos = new Object[] {
			new { Nome = "Produto de Revenda", Codigo = "REV" },
			new { Nome = "Matéria Prima", Codigo = "MAP" },
			new { Nome = "Produto Semi Acabado", Codigo = "PSA" },
			new { Nome = "Produto Acabado", Codigo = "PAC" },
			new { Nome = "Material de Consumo", Codigo = "CON" },
			new { Nome = "Serviço", Codigo = "SER" },
			new { Nome = "Emabalgem", Codigo = "EMB" },
			new { Nome = "Imobilizado", Codigo = "IMO" },
			new { Nome = "Outros", Codigo = "OUT" }
		};
        /// <summary>
        /// Nine codes, one for each entry in Tipos, in the same order.
        /// </summary>
        static public String[] TiposValidos = new String[] { "REV", "MAP", "PSA", "PAC", "CON", "SER", "EMB", "IMO", "OUT" };
        static public Object Totalizadores = new Object[] {
			new { Nome = "Indefinida", Codigo = "X" },
			new { Nome = "Substituição Tributária", Codigo = "F" },
			new { Nome = "Isento", Codigo = "I" },
			new { Nome = "Não Incidência", Codigo = "N" },
			new { Nome = "Tributado 7%", Codigo = "T0700" },
			new { Nome = "Tributado 12%", Codigo = "T1200" },
			new { Nome = "Tributado 18%", Codigo = "T1800" },
			new { Nome = "Tributado 25%", Codigo = "T2500" },
		};
        /// <summary>
        /// Eight codes matching Totalizadores entry for entry; the trailing comma in that array
        /// adds no element.
        /// </summary>
        static public String[] TotalizadoresValidos = new String[] { "X", "F", "I", "N", "T0700", "T1200", "T1800", "T2500" };
        static public Object Isencoes = new Object[] {
			new { Nome = "Sim", Codigo = "S" },
			new { Nome = "Não", Codigo = "N" },
		};
        static public String[] IsencoesValidas = new String[] { "S", "N" };
        public String Seq { get; set; }
        public String Codigo { get; set; }
        public String CodigoPrincipal { get; set; }
        public String Nome { get; set; }
        public String NomePrincipal { get; set; }
        public String NomeExtra { get; set; }
        public String Unidade { get; set; }
        public String UnidadePrincipal { get; set; }
        public String UnidadeNome { get; set; }
        public Decimal Custo { get; set; }
        public Decimal CustoEntrada { get; set; }
        public Decimal CustoVenda { get; set; }
        public Decimal XCustoVenda { get; set; }
        public Decimal CustoMedio { get; set; }
        public Decimal Saldo { get; set; }
        public Decimal SaldoTransito { get; set; }
        public Decimal SaldoAbsoluto { get; set; }
        public Decimal Minimo { get; set; }
        public String CodFornecedor { get; set; }
        public String FornecedorNome { get; set; }
        public String CodMarca { get; set; }
        public Decimal PrazoEntrega { get; set; }
        public Decimal Peso { get; set; }
        public Decimal Volume { get; set; }
        public Decimal PesoBruto { get; set; }
        public Decimal PrecoVenda1 { get; set; }
        public Decimal PrecoVenda2 { get; set; }
        public Decimal PrecoVenda3 { get; set; }
        public Decimal PrecoVenda4 { get; set; }
        public String SeqMesmoPreco { get; set; }
        public String CodMesmoPreco { get; set; }
        public String MesmoPrecoNome { get; set; }
        public Decimal PrecoUnitTab { get; set; }
        public Decimal PrecoUnitTabMin { get; set; }
        public Decimal PrecoUnitTabMax { get; set; }
        public ProdutoGrupo Grupo { get; set; }
        public String Categoria { get; set; }
        public String CategoriaNome { get; set; }
        public ProdutoSubgrupo Subgrupo { get; set; }
        public ProdutoFamilia Familia { get; set; }
        public String Tipo { get; set; }
        public String TipoNome { get; set; }
        public GrupoImposto GrupoImposto { get; set; }
        public GrupoPreco GrupoPreco { get; set; }
        public NCM NCM { get; set; }
        public String CodCSTEntrada { get; set; }
        public String CodCSTSaida { get; set; }
        public String CodCSTEntradaIPI { get; set; }
        public String CodCSTSaidaIPI { get; set; }
        public String CodCSTEntradaPIS { get; set; }
        public String CodCSTSaidaPIS { get; set; }
        public String CodCSTEntradaCOFINS { get; set; }
        public String CodCSTSaidaCOFINS { get; set; }
        public String CodCSTEntradaII { get; set; }
        public String CodCSTSaidaII { get; set; }
        public String CodCSTEntradaISS { get; set; }
        public String CodCSTSaidaISS { get; set; }
        public String Natureza { get; set; }
        public String NaturezaNome { get; set; }
        public String Estocavel { get; set; }
        public String Grade { get; set; }
        public String Local { get; set; }
        public String Serie { get; set; }
        public String Lote { get; set; }
        public String Pecas { get; set; }
        public String Pesavel { get; set; }
        public String WMS { get; set; }
        public String CurvaABC { get; set; }
        public String Status { get; set; }
        public String StatusNome { get; set; }
        public String Texto { get; set; }
        public Decimal XComissao { get; set; }
        public DateTime DataUltVenda { get; set; }
        public DateTime DataUltCompra { get; set; }
        public Decimal Fracao { get; set; }
        public Decimal Markup { get; set; }
        public String Arquivo { get; set; }
        public String Grafico { get; set; }
        public DateTime DataUltPreco { get; set; }
        public String GTIN { get; set; }
        public String ExtIPI { get; set; }
        public String Genero { get; set; }
        public String IsencaoST { get; set; }
        public String OrgaoFiscalizador { get; set; }
        public String CodServico { get; set; }
        public String CodEnquadramentoIPI { get; set; }
        public Decimal DiasValidade { get; set; }
        public Decimal MVA { get; set; }
        public Decimal QPorEmbalagem { get; set; }
        public String NatRecPISCOFINS { get; set; }
        public Decimal CustoMedioImp { get; set; }
        public String Peps { get; set; }
        public String CodCest { get; set; }
        public String Totalizador { get; set; }
        public String TotalizadorNome { get; set; }
        public String EsquemaLFCupom { get; set; }
        public String EsquemaLFCupomNome { get; set; }
        public String CodCSTICMSCupom { get; set; }
        public String CodCSTPISCupom { get; set; }
        public String CodCSTCOFINSCupom { get; set; }
        /// <summary>
        /// The child collections are public fields, not properties, so code that enumerates only
        /// properties won't see them.
        /// </summary>
        public List<ProdutoAlternativo> Alternativos;
        public List<ProdutoFilial> Saldos;
        public List<Tributacao> Tributacao;
        public List<Producao.ProdCQExameProduto> Exames;
        public List<ProdutoComponente> Componentes;
        public List<ProdutoSimilar> Similares;
        /// <summary>
        /// The constructor sets this to the same instance that starts Alternativos, so a change
        /// made through either reference shows in both.
        /// </summary>
        public ProdutoAlternativo Alternativo { get; set; }
        /// <summary>
        /// Fills defaults in a fixed order, and part of that order matters: Grupo, Subgrupo and
        /// Familia are built before Categoria is derived from them.
        /// </summary>
        public Produto() {
            this.Seq = "";
            this.Codigo = "";
            this.CodigoPrincipal = "";
            this.Nome = "";
            this.NomePrincipal = "";
            this.NomeExtra = " ";
            // Unidade, UnidadeNome and UnidadePrincipal all take Iniciante.Unidade as it reads at
            // construction, so a later change to Iniciante doesn't reach products that already
            // exist.
            this.Unidade = Iniciante.Unidade;
            this.UnidadeNome = Iniciante.Unidade;
            this.UnidadePrincipal = Iniciante.Unidade;
            this.Custo = 0;
            this.CustoEntrada = 0;
            this.CustoVenda = 0;
            // XCustoVenda, and later XComissao, start at 1, while the other Decimal costs,
            // balances and prices start at 0.
            this.XCustoVenda = 1;
            this.CustoMedio = 0;
            this.Saldo = 0;
            this.SaldoTransito = 0;
            this.SaldoAbsoluto = 0;
            this.Minimo = 0;
            this.CodFornecedor = Iniciante.Fornecedor;
            this.FornecedorNome = "";
            this.PrazoEntrega = Iniciante.PrazoEntrega;
            this.CodMarca = Iniciante.Marca;
            // Peso, PesoBruto and Volume start at 1, not 0.
            this.Peso = 1;
            this.PesoBruto = 1;
            this.Volume = 1;
            this.PrecoVenda1 = 0;
            this.PrecoVenda2 = 0;
            this.PrecoVenda3 = 0;
            this.PrecoVenda4 = 0;
            this.SeqMesmoPreco = "";
            this.CodMesmoPreco = "";
            this.PrecoUnitTab = 0;
            this.PrecoUnitTabMin = 0;
            // The default price range runs from 0 to 999999999.
            this.PrecoUnitTabMax = 999999999;
            // These three must exist before Categoria is built two lines down; moving them after
            // it would throw a NullReferenceException.
            this.Grupo = new ProdutoGrupo();
            this.Subgrupo = new ProdutoSubgrupo();
            this.Familia = new ProdutoFamilia();
            // A one-time snapshot of the three codes, each trimmed and joined by colons: codes "01
            // ", "02" and "003" give "01:02:003". Reassigning Grupo, Subgrupo or Familia later
            // doesn't update it, and a null Codigo in any of them throws here.
            this.Categoria = this.Grupo.Codigo.Trim() + ":" + this.Subgrupo.Codigo.Trim() + ":" + this.Familia.Codigo.Trim();
            // Tipo/TipoNome, like Natureza/NaturezaNome and Status/StatusNome below, are set as
            // literal pairs and are not looked up from the static lists.
            this.Tipo = "REV";
            this.TipoNome = "Revenda";
            this.GrupoImposto = new GrupoImposto();
            this.GrupoPreco = new GrupoPreco();
            this.CodCSTEntrada = Iniciante.CSTICMSEntrada;
            this.CodCSTSaida = Iniciante.CSTICMSSaida;
            this.CodCSTEntradaIPI = Iniciante.CSTIPIEntrada;
            this.CodCSTSaidaIPI = Iniciante.CSTIPISaida;
            this.CodCSTEntradaPIS = Iniciante.CSTPISEntrada;
            this.CodCSTSaidaPIS = Iniciante.CSTPISSaida;
            this.CodCSTEntradaCOFINS = Iniciante.CSTCOFINSEntrada;
            this.CodCSTSaidaCOFINS = Iniciante.CSTCOFINSSaida;
            this.CodCSTEntradaISS = Iniciante.CSTISSEntrada;
            this.CodCSTSaidaISS = Iniciante.CSTISSSaida;
            // The II entry and exit codes reuse Iniciante's ICMS CST defaults.
            this.CodCSTEntradaII = Iniciante.CSTICMSEntrada;
            this.CodCSTSaidaII = Iniciante.CSTICMSSaida;
            this.Natureza = "M";
            this.NaturezaNome = "Mercadoria";
            // Single-letter flags: Estocavel starts "S", the other yes/no flags start "N", and
            // CurvaABC starts "A".
            this.Estocavel = "S";
            this.Grade = "N";
            this.Local = "N";
            this.Serie = "N";
            this.Lote = "N";
            this.Pecas = "N";
            this.Pesavel = "N";
            this.WMS = "N";
            this.CurvaABC = "A";
            this.Status = "A";
            this.StatusNome = "Ativo";
            this.Texto = "";
            this.XComissao = 1;
            // DateTime.Parse uses the current culture; because day and month are both 01,
            // day-first and month-first cultures read the same date. This holds for all three date
            // defaults.
            this.DataUltVenda = DateTime.Parse("01-01-1900");
            this.DataUltCompra = DateTime.Parse("01-01-1900");
            this.Fracao = 0;
            this.Markup = 0;
            this.Arquivo = "";
            this.Grafico = "";
            this.DataUltPreco = DateTime.Parse("01-01-1900");
            this.GTIN = "";
            this.ExtIPI = "";
            this.Genero = "";
            this.IsencaoST = "N";
            this.OrgaoFiscalizador = "";
            this.CodServico = "";
            this.CodEnquadramentoIPI = "";
            this.DiasValidade = 30;
            this.MVA = 0;
            this.QPorEmbalagem = 1;
            this.NatRecPISCOFINS = "";
            this.CustoMedioImp = 0;
            this.Peps = "N";
            this.CodCest = "1708400";
            this.NCM = new Cadastro.NCM();
            this.Totalizador = "";
            this.TotalizadorNome = "";
            this.EsquemaLFCupom = "";
            this.EsquemaLFCupomNome = "";
            this.CodCSTICMSCupom = "";
            this.CodCSTPISCupom = "";
            this.CodCSTCOFINSCupom = "";
            // Alternativos starts with one element, this Alternativo, so code that counts or
            // iterates alternatives will always see at least that one on a new product.
            this.Alternativo = new ProdutoAlternativo();
            this.Alternativos = new List<ProdutoAlternativo>();
            this.Alternativos.Add(this.Alternativo);
            // The remaining five child lists start empty.
            this.Saldos = new List<ProdutoFilial>();
            this.Tributacao = new List<Tributacao>();
            this.Exames = new List<Producao.ProdCQExameProduto>();
            this.Componentes = new List<ProdutoComponente>();
            this.Similares = new List<ProdutoSimilar>();
        }
    }
}
