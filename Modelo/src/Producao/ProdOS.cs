/*
 * Models an order (ProdOS) with its Fases, the Redes that order them and a list of ProdDinamica
 * records; each phase carries its Insumos and Operacoes, and ProdEngenhariaOperacao, the operation
 * type held by engineering phases, is declared here too. Status, destination, origin and
 * report-template choices are offered as object-typed lists of display name and code, all but
 * Modelos with a matching array of valid codes. Actual dates start at a 1900 marker while planned
 * dates start at construction time, and branch, operator and cost-centre defaults come from Comum
 * and Iniciante.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdOS
    {
        // Propriedades
        #region Propriedades
        public string Seq { get; set; }
        public string CodFilial { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataTermino { get; set; }
        public DateTime DataPrevistaInicio { get; set; }
        public DateTime DataPrevistaTermino { get; set; }
        public Produto Produto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Batelada { get; set; }
        public decimal BDI { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string Ordem { get; set; }
        public string ModeloRelatorio { get; set; }
        public string Lote { get; set; }
        public string Posicao { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoOperador { get; set; }
        public DateTime LiberacaoData { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Proporcao { get; set; }
        public string Tic { get; set; }
        public string SeqPedidoItem { get; set; }

        /// <summary>
        /// These three lists exist only through field initializers, so every new order starts with
        /// empty Fases, Redes and Dinamicas.
        /// </summary>
        public IList<ProdOSFase> Fases = new List<ProdOSFase>();
        public IList<ProdOSRede> Redes = new List<ProdOSRede>();
        public IList<ProdDinamica> Dinamicas = new List<ProdDinamica>();
        #endregion

        // Construtor
        public static object Statuss = new[]
			{
				new { Nome = "Inicial", Codigo = "IN" },
				new { Nome = "Ativada", Codigo = "AB" },
				new { Nome = "Execução", Codigo = "EX" },
				new { Nome = "Concluída", Codigo = "CN" },
				new { Nome = "Cancelada", Codigo = "CC" },
				new { Nome = "Paralizada", Codigo = "PZ" }
			};
        /// <summary>
        /// Six codes without NC, which ProdOSFase and ProdDinamica accept; a phase status of NC has
        /// no match in this list.
        /// </summary>
        public static string[] StatussValidos = { "IN", "AB", "EX", "CN", "CC", "PZ" };

        public static object Modelos = new[]
			{
				new { Nome = "x - Não imprimir", Codigo = "naoimprimir" },
				new { Nome = "Padrão", Codigo = "" },
				new { Nome = "Ordem de Produção", Codigo = "fichaprocesso01" },
				new { Nome = "Orientação Ficha/Processo", Codigo = "fichaprocesso02" },
				new { Nome = "Pesagem Materiais", Codigo = "fichaprocesso03" },
				new { Nome = "Pesagem Mát. Prima (Etiquetas lado a lado)", Codigo = "etiquetamatprimaladolado" },
				new { Nome = "Pesagem Mát. Prima (Etiqueta por página)", Codigo = "etiquetamatprimaporpagina" },
				new { Nome = "Sanitização", Codigo = "fichaprocesso04" },
				new { Nome = "Manipulação", Codigo = "fichaprocesso05" },
				new { Nome = "Controle Qualidade", Codigo = "fichaprocesso06" },
				new { Nome = "Requisição Materiais Embalagem", Codigo = "fichaprocesso07" },
				new { Nome = "Rotulagem", Codigo = "fichaprocesso08" },
				new { Nome = "Gravação", Codigo = "fichaprocesso09" },
				new { Nome = "Envase", Codigo = "fichaprocesso10" },
				new { Nome = "Analise, Controle e Amostra Produto Acabado", Codigo = "fichaprocesso11" },
				new { Nome = "Encaixotamento", Codigo = "fichaprocesso12" },
                new { Nome = "Laudo Fisico-químico", Codigo = "fichaprocesso13" }
			};

        public ProdOS()
        {
            Seq = "";
            // The branch code is read from Comum once, at construction.
            CodFilial = Comum.CodFilial;
            Codigo = "";
            Nome = "";
            Descricao = "";
            // Actual start and end dates use 1 January 1900 as the not-yet-set value; since day
            // and month are both 01, the parse gives the same date whether the current culture
            // reads day or month first.
            DataInicio = Convert.ToDateTime("01/01/1900");
            DataTermino = Convert.ToDateTime("01/01/1900");
            // Planned dates instead start at the current local time, start and end alike.
            DataPrevistaInicio = DateTime.Now;
            DataPrevistaTermino = DateTime.Now;
            Quantidade = 0;
            Batelada = 0;
            BDI = 0;
            // Status and StatusNome are a pair and start as IN and Inicial from Statuss.
            Status = "IN";
            StatusNome = "Inicial";
            Ordem = "";
            // The empty default matches the Padrão entry of Modelos; naoimprimir is a separate
            // code, so empty does not mean no printing.
            ModeloRelatorio = "";
            Lote = "";
            // Posicao starts as ND here, as in ProdOSFase and in CodPosicao of ProdDinamica.
            Posicao = "ND";
            // Liberacao starts as S with the operator from Comum, yet its date keeps the 1900
            // marker until set.
            Liberacao = "S";
            LiberacaoData = Convert.ToDateTime("01/01/1900");
            LiberacaoOperador = Comum.CodOperador;
            CustoMedio = 0;
            Proporcao = 1;
            Tic = "";
            SeqPedidoItem = ""; 

            // Produto is created last, so a freshly built order has a non-null product.
            Produto = new Produto();
        }
    }

    /// <summary>
    /// One phase of an order, with planned, produced and non-conforming quantities, a
    /// non-conformity reason, status, cost centre, dates and destination, plus its own inputs and
    /// operations.
    /// </summary>
    public class ProdOSFase
    {
        // Propriedades
        #region Propriedades
        public static object Destinos = new[]
			{
				new { Nome = "Estoque", Codigo = "E" },
				new { Nome = "Própria OS", Codigo = "P" }
			};
        public static string[] DestinosValidos = { "E", "P" };

        public static object Statuss = new[]
			{
				new { Nome = "Inicial", Codigo = "IN" },
				new { Nome = "Ativada", Codigo = "AB" },
				new { Nome = "Execução", Codigo = "EX" },
				new { Nome = "Concluída", Codigo = "CN" },
				new { Nome = "Concluída NC", Codigo = "NC" },
				new { Nome = "Cancelada", Codigo = "CC" },
				new { Nome = "Paralizada", Codigo = "PZ" }
			};
        /// <summary>
        /// Seven codes including NC, matching the list in ProdDinamica.
        /// </summary>
        public static string[] StatussValidos = { "IN", "AB", "EX", "CN", "NC", "CC", "PZ" };

        public string Seq { get; set; }
        public string CodigoFase { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public Produto Produto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeProduzida { get; set; }
        public decimal QuantidadeNaoConformidade { get; set; }
        public string MotivoNaoConformidade { get; set; }
        public string Ordem { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string CodCCusto { get; set; }
        public string Transacao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataTermino { get; set; }
        public DateTime DataPrevistaInicio { get; set; }
        public DateTime DataPrevistaTermino { get; set; }
        public string Destino { get; set; }
        public string DestinoNome { get; set; }
        public string ModeloRelatorio { get; set; }
        public string Posicao { get; set; }
        
        /// <summary>
        /// Typed as List rather than IList, unlike the lists on ProdOS; the constructor replaces
        /// both with fresh empty lists after the initializers run.
        /// </summary>
        public List<ProdOSInsumo> Insumos = new List<ProdOSInsumo>();
        public List<ProdOSOperacao> Operacoes = new List<ProdOSOperacao>();
        #endregion

        // Construtor
        public ProdOSFase()
        {
            Seq = "";
            CodigoFase = "";
            Nome = "";
            Descricao = "";
            Quantidade = 0;
            QuantidadeProduzida = 0;
            QuantidadeNaoConformidade = 0;
            MotivoNaoConformidade = "";
            Ordem = "";
            Status = "IN";
            StatusNome = "Inicial";
            // The cost centre is read from Iniciante at construction; Transacao starts empty.
            CodCCusto = Iniciante.CCusto;
            Transacao = "";
            DataInicio = Convert.ToDateTime("01/01/1900");
            DataTermino = Convert.ToDateTime("01/01/1900");
            DataPrevistaInicio = DateTime.Now;
            DataPrevistaTermino = DateTime.Now;
            // Destino and DestinoNome start as the matching pair E and Estoque.
            Destino = "E";
            DestinoNome = "Estoque";
            ModeloRelatorio = "";
            Posicao = "ND";

            Produto = new Produto();
            Insumos = new List<ProdOSInsumo>();
            Operacoes = new List<ProdOSOperacao>();
        }
    }

    /// <summary>
    /// An input consumed in a phase, carrying a SeqFase, planned and real consumed quantity, a
    /// fixed quantity, planned and real cost, origin and loss percentage.
    /// </summary>
    public class ProdOSInsumo
    {
        // Propriedades
        #region Propriedades
        public static object Origens = new[]
			{
				new { Nome = "Estoque", Codigo = "E" },
				new { Nome = "Própria OS", Codigo = "P" }
			};
        public static string[] OrigensValidas = { "E", "P" };

        public string SeqFase { get; set; }
        public Produto Produto { get; set; }
        public decimal QuantidadeConsumidaPrevista { get; set; }
        public decimal QuantidadeConsumidaReal { get; set; }
        public decimal QuantidadeFixada { get; set; }
        public decimal CustoPrevisto { get; set; }
        public decimal CustoReal { get; set; }
        public string CodCCusto { get; set; }
        public string Origem { get; set; }
        public string OrigemNome { get; set; }
        public string Ordem { get; set; }
        public decimal PercPerda { get; set; }
        #endregion

        public ProdOSInsumo()
        {
            SeqFase = "";
            QuantidadeConsumidaPrevista = 0;
            QuantidadeConsumidaReal = 0;
            QuantidadeFixada = 0;
            CustoPrevisto = 0;
            CustoReal = 0;
            Ordem = "";
            CodCCusto = Iniciante.CCusto;
            // OrigemNome and Origem start as the matching pair Estoque and E.
            OrigemNome = "Estoque";
            Origem = "E";
            PercPerda = 0;

            Produto = new Produto();
        }
    }

    /// <summary>
    /// A timed operation within an order phase, with its own actual start and end dates defaulting
    /// to the 1900 marker and a minute count starting at 0.
    /// </summary>
    public class ProdOSOperacao
    {
        // Propriedades
        #region Propriedades
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataTermino { get; set; }
        public decimal Minutos { get; set; }
        #endregion

        public ProdOSOperacao()
        {
            Codigo = "";
            Descricao = "";
            DataInicio = Convert.ToDateTime("01/01/1900");
            DataTermino = Convert.ToDateTime("01/01/1900");
            Minutos = 0;
        }
    }

    /// <summary>
    /// The engineering-side operation held in ProdEngenhariaFase.Operacoes; unlike ProdOSOperacao
    /// it has no dates but carries a variable-time flag.
    /// </summary>
    public class ProdEngenhariaOperacao
    {
        // Propriedades
        #region Propriedades
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string FlagTempoVariavel { get; set; }
        public string FlagTempoVariavelNome { get; set; }
        public decimal Minutos { get; set; }
        #endregion

        public ProdEngenhariaOperacao()
        {
            Codigo = "";
            Descricao = "";
            // The flag pair starts as S and Sim; no lookup list of its codes is declared for it.
            FlagTempoVariavel = "S";
            FlagTempoVariavelNome = "Sim";
            Minutos = 0;
        }
    }

    /// <summary>
    /// Links a phase to the phase before it like ProdEngenhariaRede, but also carries the Seq of
    /// each end, SeqFase and SeqFaseAnterior, alongside its code.
    /// </summary>
    public class ProdOSRede
    {
        // Propriedades
        #region Propriedades
        public string SeqFase { get; set; }
        public string CodFase { get; set; }
        public string FaseNome { get; set; }
        public string FaseCodAlternativo { get; set; }
        public string FaseNomeAlternativo { get; set; }
        public string SeqFaseAnterior { get; set; }
        public string CodFaseAnterior { get; set; }
        public string FaseNomeAnterior { get; set; }
        public string FaseCodAlternativoAnterior { get; set; }
        public string FaseNomeAlternativoAnterior { get; set; }
        #endregion

        public ProdOSRede()
        {
             SeqFase = "";
             CodFase = "";
             FaseNome = "";
			 FaseCodAlternativo = "";
			 FaseNomeAlternativo = "";
             SeqFaseAnterior = "";
             CodFaseAnterior = "";
             FaseNomeAnterior = "";
			 FaseCodAlternativoAnterior = "";
			 FaseNomeAlternativoAnterior = "";
        }
    }
}
