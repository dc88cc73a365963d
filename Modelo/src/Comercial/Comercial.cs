/*
 * Data holders for contracts and their lines, routes and delivery loads, stock counts and
 * balances, and purchase requests, supplier proposals and supplier quotes. Constructors set most
 * strings to empty or coded defaults, set numbers to 0 or 1, and create empty child lists, so a
 * new object can be filled and lines appended without null checks. Several defaults are read from
 * Cadastro.Iniciante and Cadastro.Comum when each object is built rather than fixed here. Child
 * lines hang from public List fields: Contrato.Itens holds ContratoItem, which in turn holds
 * Series and Itens; Carga.Itens holds CargaItem; Balanco and Contagem both hold ContagemItem.
 * Other links are plain code strings. Static label/code arrays typed as object, each with a
 * string[] of valid codes, define the allowed coded values.
 */
using System;
using System.Collections.Generic;
using Framework;

namespace Modelo.Comercial
{
    public class ContratoTipo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ContratoTipo()
        {
            Codigo = "";
            Nome = "";
        }
    }

    /// <summary>
    /// Ties a serial number to a product through the SeqProduto string, not through a Produto
    /// object.
    /// </summary>
    public class ContratoSerie
    {
        public string SeqProduto { get; set; }
        public string Serie { get; set; }

        public ContratoSerie()
        {
            SeqProduto = "";
            Serie = "";
        }
    }

    /// <summary>
    /// Item numbering starts at 1 and is held as decimal, as it also is in ContratoItem.Item,
    /// CargaItem.ItemPedido and CompraProposta.Item.
    /// </summary>
    public class ContratoMV
    {
        public decimal Item { get; set; }
        public string SeqMVItem { get; set; }

        public ContratoMV()
        {
            Item = 1;
            SeqMVItem = "";
        }
    }

    /// <summary>
    /// One contract line. The rented product appears twice, as the SeqProdutoLocado text and as the
    /// ProdutoLocado object, and nothing here keeps the two in step, so code that changes one must
    /// update the other. SeqProdutoLocado is not set by the constructor and starts null.
    /// </summary>
    public class ContratoItem
    {
        /// <summary>
        /// Series and Itens are fields rather than properties, so code that enumerates only
        /// properties through reflection will not see them. The constructor creates both empty.
        /// </summary>
        public List<ContratoSerie> Series;
        public List<ContratoMV> Itens;
        public decimal Item { get; set; }
        public Cadastro.Produto Produto { get; set; }
        public string Descricao { get; set; }
        public string Texto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal VrUnitario { get; set; }
        public string SeqProdutoLocado { get; set; }
        public Cadastro.Produto ProdutoLocado { get; set; }
        public DateTime DataInicioFaturamento { get; set; }
        public decimal Prestacoes { get; set; }
        public DateTime DataUltimoFaturamento { get; set; }
        public DateTime DataUltimoReajuste { get; set; }
        public decimal PeriodoReajuste { get; set; }
        public string CFOP { get; set; }
        public string Status { get; set; }
        public string CodVendedor { get; set; }

        public ContratoItem()
        {
            Item = 1;
            Produto = new Cadastro.Produto();
            Descricao = "";
            Texto = "";
            Quantidade = 0;
            VrUnitario = 0;
            ProdutoLocado = new Cadastro.Produto();
            // The billing and adjustment dates use DateTime.Today, so they start at midnight of
            // the construction day. Most other records here use DateTime.Now, which keeps the time
            // of day.
            DataInicioFaturamento = DateTime.Today;
            Prestacoes = 0;
            DataUltimoFaturamento = DateTime.Today;
            DataUltimoReajuste = DateTime.Today;
            PeriodoReajuste = 0;
            // CFOP and CodVendedor take their starting values from Cadastro.Iniciante when the
            // line is built.
            CFOP = Cadastro.Iniciante.CFOPSaiDentro;
            Status = "A";
            CodVendedor = Cadastro.Iniciante.Vendedor;
            Series = new List<ContratoSerie>();
            Itens = new List<ContratoMV>();
        }

        static public object Statuss = new KeyValue<string, string>[] { new KeyValue<string, string>("Ativo", "A"),
                                                               new KeyValue<string, string>("Inativo", "I"),
                                                               new KeyValue<string, string>("Cancelado", "C")};

        static public string[] StatusValidos = new string[] { "A", "C", "I", };
    }

    /// <summary>
    /// Contract header. DiaFaturamento is a decimal day number defaulting to 1, and CodCPG and
    /// CodNatureza come from Cadastro.Iniciante when the header is built. The header and each
    /// ContratoItem carry their own Status from the same A/I/C table, and nothing here makes them
    /// agree.
    /// </summary>
    public class Contrato
    {
        public List<ContratoItem> Itens;
        public string Codigo { get; set; }
        public string CodCliente { get; set; }
        public string NomeCliente { get; set; }
        public decimal DiaFaturamento { get; set; }
        public string CodCPG { get; set; }
        public string Status { get; set; }
        public string Tipo { get; set; }
        public string CodNatureza { get; set; }
        public string Texto { get; set; }

        public Contrato()
        {
            Codigo = "";
            CodCliente = "";
            NomeCliente = "";
            DiaFaturamento = 1;
            CodCPG = Cadastro.Iniciante.CPG;
            Status = "A";
            Tipo = "";
            CodNatureza = Cadastro.Iniciante.Natureza;
            Texto = "";
            Itens = new List<ContratoItem>();
        }

        static public object Statuss = new KeyValue<string, string>[] { new KeyValue<string, string>("Ativo", "A"),
                                                               new KeyValue<string, string>("Inativo", "I"),
                                                               new KeyValue<string, string>("Cancelado", "C")};

        static public string[] StatusValidos = new string[] { "A", "C", "I", };
    }

    /// <summary>
    /// A route. The default Tipo "A" is the "Entrega &amp; Venda" entry, so a new route starts with
    /// both roles. Inicio and Fim are free text.
    /// </summary>
    public class Rota
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public string Inicio { get; set; }
        public string Fim { get; set; }
        public string Observacao { get; set; }

        public Rota()
        {
            Codigo = "";
            Nome = "";
            Tipo = "A";
            Inicio = "";
            Fim = "";
            Observacao = "";
        }

        static public object Tipos = new KeyValue<string, string>[] { new KeyValue<string, string>("Entrega", "E"),
                                                               new KeyValue<string, string>("Venda", "V"),
                                                               new KeyValue<string, string>("Entrega & Venda", "A") };

        static public string[] TiposValidos = new string[] { "E", "V", "A" };
    }

    /// <summary>
    /// One line of a load, tied to order and invoice lines through the SeqPedidoItem and
    /// SeqNotaItem strings. QEnviada, QDevolvida, Quantidade and Falta start at 0 and Proporcao at
    /// 1. FlagEstorno and FlagEmissao start at "N", the "Não" entry of Estornos and Emissoes.
    /// </summary>
    public class CargaItem
    {
        public string SeqPedidoItem { get; set; }
        public string SeqNotaItem { get; set; }
        public decimal QEnviada { get; set; }
        public decimal QDevolvida { get; set; }
        public string FlagEstorno { get; set; }
        public string FlagEmissao { get; set; }
        public string CodPedido { get; set; }
        public decimal ItemPedido { get; set; }
        public string CodProduto { get; set; }
        public string SeqProduto { get; set; }
        public string NomeProduto { get; set; }
        public decimal Quantidade { get; set; }
        public string Unidade { get; set; }
        public decimal Peso { get; set; }
        public decimal Volume { get; set; }
        public decimal Valor { get; set; }
        public decimal Proporcao { get; set; }
        public string Lote { get; set; }
        public decimal Falta { get; set; }
        /// <summary>
        /// CodCliente, NomeCliente and Cidade are not set by the constructor, so they are null on a
        /// new instance, unlike the other strings.
        /// </summary>
        public string CodCliente { get; set; }
        public string NomeCliente { get; set; }
        public string Cidade { get; set; }

        public CargaItem()
        {
            SeqPedidoItem = "";
            SeqNotaItem = Cadastro.Comum.CodFilial;
            QEnviada = 0;
            QDevolvida = 0;
            FlagEstorno = "N";
            FlagEmissao = "N";
            CodPedido = "";
            ItemPedido = 1;
            CodProduto = "";
            SeqProduto = "";
            NomeProduto = "";
            Quantidade = 0;
            Unidade = "Un.";
            Peso = 0;
            Volume = 0;
            Valor = 0;
            Proporcao = 1;
            Lote = "";
            Falta = 0;
        }

        static public object Estornos = new KeyValue<string, string>[] { new KeyValue<string, string>("Sim", "S"),
                                                                    new KeyValue<string, string>("Não", "N") };

        static public string[] EstornosValidos = new string[] { "S", "N" };

        static public object Emissoes = new KeyValue<string, string>[] { new KeyValue<string, string>("Sim", "S"),
                                                                    new KeyValue<string, string>("Não", "N") };

        static public string[] EmissoesValidos = new string[] { "S", "N" };
    }

    /// <summary>
    /// Load header. Peso and Volume start at 0 and are not summed from Itens here, so any total has
    /// to be produced by the code that fills the list.
    /// </summary>
    public class Carga
    {
        public List<CargaItem> Itens;
        public string Seq { get; set; }
        public string CodFilial { get; set; }
        public string Codigo { get; set; }
        public DateTime Data { get; set; }
        public string CodRota { get; set; }
        public string CodTransportadora { get; set; }
        public decimal Peso { get; set; }
        public decimal Volume { get; set; }

        public Carga()
        {
            Seq = "";
            CodFilial = Cadastro.Comum.CodFilial;
            Codigo = "";
            Data = DateTime.Now;
            CodRota = "";
            CodTransportadora = Cadastro.Iniciante.Transportador;
            Peso = 0;
            Volume = 0;
            Itens = new List<CargaItem>();
        }
    }

    /// <summary>
    /// Stock balance limited to ranges of group, subgroup, family and category, with lines of the
    /// same ContagemItem type used by Contagem. Tipo is not set by the constructor, so it is null
    /// and outside TiposValidos until assigned. Status starts at "A" and Zerados at false.
    /// </summary>
    public class Balanco
    {
        public List<ContagemItem> Itens;
        public string Tipo { get; set; }
        public string CodFilial { get; set; }
        public string Codigo { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataAplicacao { get; set; }
        public string Status { get; set; }
        public string GrupoInicial { get; set; }
        public string GrupoFinal { get; set; }
        public string SubgrupoInicial { get; set; }
        public string CategoriaInicial { get; set; }
        public string SubgrupoFinal { get; set; }
        public string FamiliaInicial { get; set; }
        public string FamiliaFinal { get; set; }
        public string CategoriaFinal { get; set; }
        public string Observacao { get; set; }
        public string CodCCusto { get; set; }
        public bool Zerados { get; set; }

        public Balanco()
        {
            CodFilial = Cadastro.Comum.CodFilial;
            Codigo = "";
            Data = DateTime.Now;
            DataAplicacao = DateTime.Now;
            Status = "A";
            GrupoInicial = "";
            // Each range starts at "" and ends at "z". Under ordinal comparison, "" precedes every
            // non-empty code, and "z" follows every code whose first character sorts below it,
            // which includes digits and upper-case letters. A code such as "za" sorts after "z".
            GrupoFinal = "z";
            SubgrupoInicial = "";
            CategoriaInicial = "";
            SubgrupoFinal = "z";
            FamiliaInicial = "";
            FamiliaFinal = "z";
            CategoriaFinal = "z";
            Observacao = "";
            CodCCusto = Cadastro.Iniciante.CCusto;
            Zerados = false;
            Itens = new List<ContagemItem>();
        }

        static public object Tipos = new KeyValue<string, string>[] { new KeyValue<string, string>("Normal", "N"), 
                                                                 new KeyValue<string, string>("Expresso", "X"), 
                                                                 new KeyValue<string, string>("Lote", "L"), 
                                                                 new KeyValue<string, string>("Serie", "S"), 
                                                                 new KeyValue<string, string>("Terceiros", "T"), 
                                                                 new KeyValue<string, string>("Grade", "G") };

        static public string[] TiposValidos = new string[] { "N", "X", "L", "S", "T", "G" };

        static public object Statuss = new KeyValue<string, string>[] { new KeyValue<string, string>("Aberto", "A"), 
                                                                   new KeyValue<string, string>("Encerrado", "E") };

        static public string[] StatusValidos = new string[] { "A", "E" };
    }

    /// <summary>
    /// A counted product line. Contagem, Recontagem and Diferenca start at 0, and Diferenca is a
    /// stored value that nothing here calculates from the count or SaldoNaDataColeta. Item is an
    /// int here, whereas the other line numbers in this namespace are decimal.
    /// </summary>
    public class ContagemItem
    {
        public string SeqContagem { get; set; }
        public int Item { get; set; }
        public string SeqProduto { get; set; }
        public string CodProduto { get; set; }
        public string CodLote { get; set; }
        public string NomeProduto { get; set; }
        public decimal Contagem { get; set; }
        public decimal Recontagem { get; set; }
        public decimal Diferenca { get; set; }
        public DateTime DataColeta { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal SaldoNaDataColeta { get; set; }

        public ContagemItem()
        {
            SeqContagem = "";
            Item = 0;
            SeqProduto = "";
            CodProduto = "";
            NomeProduto = "";
            CodLote = "";
            Contagem = 0;
            Recontagem = 0;
            Diferenca = 0;
            DataColeta = DateTime.Now;
            Custo = 0;
            CustoMedio = 0;
            SaldoNaDataColeta = 0;
        }
    }

    /// <summary>
    /// Count header. Its CodFilial comes from Cadastro.Comum when it is built, and its Itens list
    /// starts empty.
    /// </summary>
    public class Contagem
    {
        public List<ContagemItem> Itens;
        public string Seq { get; set; }
        public string CodFilial { get; set; }
        public string Codigo { get; set; }
        public DateTime Data { get; set; }
        public string Observacao { get; set; }

        public Contagem()
        {
            Seq = "";
            CodFilial = Cadastro.Comum.CodFilial;
            Codigo = "";
            Data = DateTime.Now;
            Observacao = "";
            Itens = new List<ContagemItem>();
        }
    }

    /// <summary>
    /// Purchase request. Quantidade starts at 1, and CodOperadorSolicitante and
    /// CodOperadorLiberacao both take the same Cadastro.Comum.CodOperador value at construction.
    /// Liberacao starts at "N" ("Não Liberada") and Destinacao at "E" ("Estoque"). The two dates
    /// each call DateTime.Now separately.
    /// </summary>
    public class CompraSolicitacao
    {
        public string Codigo { get; set; }
        public string CodFornecedor { get; set; }
        public string CodCCusto { get; set; }
        public string CodProduto { get; set; }
        public string SeqProduto { get; set; }
        public string NomeProduto { get; set; }
        public DateTime DataSolicitacao { get; set; }
        public DateTime DataNecessidade { get; set; }
        public decimal Quantidade { get; set; }
        public string CodColeta { get; set; }
        public string CodOperadorSolicitante { get; set; }
        public string Liberacao { get; set; }
        public string CodOperadorLiberacao { get; set; }
        public string SeqPedidoItem { get; set; }
        public string SeqMVItem { get; set; }
        public string Observacao { get; set; }
        public string Destinacao { get; set; }
        public string Unidade { get; set; }

        public CompraSolicitacao()
        {
            Codigo = "";
            CodFornecedor = Cadastro.Iniciante.Fornecedor;
            CodCCusto = Cadastro.Iniciante.CCusto;
            CodProduto = "";
            SeqProduto = "";
            NomeProduto = "";
            DataSolicitacao = DateTime.Now;
            DataNecessidade = DateTime.Now;
            Quantidade = 1;
            CodColeta = "";
            CodOperadorSolicitante = Cadastro.Comum.CodOperador;
            Liberacao = "N";
            CodOperadorLiberacao = Cadastro.Comum.CodOperador;
            SeqPedidoItem = "";
            SeqMVItem = "";
            Observacao = "";
            Destinacao = "E";
            Unidade = "UN.";
        }

        static public object Liberacoes = new KeyValue<string, string>[] { new KeyValue<string, string>("Não Liberada", "N"),
                                                                      new KeyValue<string, string>("Liberada", "S"),
                                                                      new KeyValue<string, string>("Pendente", "P"),
                                                                      new KeyValue<string, string>("Recusada", "R") };

        /// <summary>
        /// Four release states; only "S" is labelled "Liberada".
        /// </summary>
        static public string[] LiberacoesValidas = new string[] { "N", "S", "P", "R" };

        static public object Destinacoes = new KeyValue<string, string>[] { new KeyValue<string, string>("Estoque", "E"),
                                                                       new KeyValue<string, string>("Consumo Direto", "D") };

        static public string[] DestinacoesValidas = new string[] { "E", "D" };
    }

    /// <summary>
    /// One supplier's price for a product within a collection round, linked through CodColeta,
    /// CodFornecedor and Item. PrecoUnit and PrecoUnitFinal are both stored and both start at 0. No
    /// formula here combines Impostos, Acrescimos, Frete or DifAliquota into the final price, so
    /// whoever fills the object sets both values.
    /// </summary>
    public class CompraProposta
    {
        public string CodColeta { get; set; }
        public string CodFornecedor { get; set; }
        public decimal Item { get; set; }
        public string CodProduto { get; set; }
        public string SeqProduto { get; set; }
        public string NomeProduto { get; set; }
        public DateTime DataColeta { get; set; }
        public decimal PrecoUnit { get; set; }
        public decimal PrecoUnitFinal { get; set; }
        public decimal Quantidade { get; set; }
        public decimal PrazoEntrega { get; set; }
        public decimal Impostos { get; set; }
        public decimal Acrescimos { get; set; }
        public decimal Frete { get; set; }
        public decimal DifAliquota { get; set; }
        public string CodCPG { get; set; }
        public DateTime DataValidade { get; set; }
        public string CodComprador { get; set; }
        public string Observacao { get; set; }
        public string Designado { get; set; }
        public string SeqPedidoItem { get; set; }

        public CompraProposta()
        {
            CodColeta = "";
            CodFornecedor = Cadastro.Iniciante.Fornecedor;
            Item = 1;
            CodProduto = "";
            SeqProduto = "";
            NomeProduto = "";
            DataColeta = DateTime.Now;
            PrecoUnit = 0;
            PrecoUnitFinal = 0;
            Quantidade = 1;
            PrazoEntrega = 0;
            Impostos = 0;
            Acrescimos = 0;
            Frete = 0;
            DifAliquota = 0;
            CodCPG = Cadastro.Iniciante.CPG;
            DataValidade = DateTime.Now;
            CodComprador = Cadastro.Iniciante.Comprador;
            Observacao = "";
            Designado = "N";
            SeqPedidoItem = "";
        }

        /// <summary>
        /// Designados uses each code as its own label, and the default Designado "N" is one of
        /// them.
        /// </summary>
        static public object Designados = new KeyValue<string, string>[] { new KeyValue<string, string>("D", "D"),
                                                                       new KeyValue<string, string>("P", "P"),
                                                                       new KeyValue<string, string>("N", "N"),
                                                                       new KeyValue<string, string>("S", "S")
                                                                    };

        static public string[] DesignadosValidos = new string[] { "D", "P", "N", "S" };
    }

    /// <summary>
    /// A supplier taking part in a collection round, holding its own copy of contact and address
    /// text plus a CodCPG and Frete. Tipo defaults to "P".
    /// </summary>
    public class CompraColetaFornecedor
    {
        public string CodColeta { get; set; }
        public string CodFornecedor { get; set; }
        public string Tipo { get; set; }
        public string Nome { get; set; }
        public string Contato { get; set; }
        public string Telefone { get; set; }
        public string EMail { get; set; }
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string CodCPG { get; set; }
        public decimal Frete { get; set; }

        public CompraColetaFornecedor()
        {
            CodColeta = "";
            CodFornecedor = Cadastro.Iniciante.Fornecedor;
            Tipo = "P";
            Nome = "";
            Contato = "";
            Telefone = "";
            EMail = "";
            Endereco = "";
            Bairro = "";
            Cidade = "";
            Estado = "";
            CodCPG = Cadastro.Iniciante.CPG;
            Frete = 0;
        }

        static public object Tipos = new KeyValue<string, string>[] { new KeyValue<string, string>("F", "F"),
                                                                 new KeyValue<string, string>("P", "P") };

        /// <summary>
        /// Lists P before F, while Tipos lists F before P, so the two arrays' positions do not
        /// correspond.
        /// </summary>
        static public string[] TiposValidos = new string[] { "P", "F" };
    }
}
