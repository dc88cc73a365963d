/*
 * Describes a product's production structure: a ProdEngenharia holds its Fases and the Redes that
 * link phases, each phase holds the Insumos it consumes and the Operacoes it performs, and each
 * level carries cost and proportion values. Display-name and code pairs back the phase
 * destination, input origin and fixed-or-variable quantity flag, each mirrored by a plain array of
 * valid codes. Unit and cost-centre defaults are read from Iniciante when each object is built.
 */
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdEngenharia
    {
        // Properties
        #region Properties
        public string CodAlternativo { get; set; }
        public string NomeAlternativo { get; set; }
        public string UnidadeAlternativo { get; set; }
        public string SeqProduto { get; set; }
        public decimal Batelada { get; set; }
        public decimal Quantitativo { get; set; }        
        public decimal CustoMedio { get; set; }
        public decimal Proporcao { get; set; }

        /// <summary>
        /// Fases and Redes are created only by these field initializers, which run before the
        /// constructor body, so a new instance starts with two empty lists.
        /// </summary>
        public IList<ProdEngenhariaFase> Fases = new List<ProdEngenhariaFase>();
        public IList<ProdEngenhariaRede> Redes = new List<ProdEngenhariaRede>();
        #endregion

        public ProdEngenharia()
        {
            CodAlternativo = "";
            NomeAlternativo = "";
            UnidadeAlternativo = Iniciante.Unidade;
            SeqProduto = "";
            Batelada = 0;
            Quantitativo = 0;
            CustoMedio = 0;
            // Proporcao starts at 1 here, on each phase and on each input, while the other numeric
            // fields start at 0.
            Proporcao = 1;
        }
    }

    public class ProdEngenhariaFase
    {
        // Properties
        #region Properties
        public string Seq { get; set; }
        public string CodigoFase { get; set; }
        public string CodProdutoGerado { get; set; }
        public string SeqProdutoGerado { get; set; }
        public string NomeProdutoGerado { get; set; }
        public string UnidadeProdutoGerado { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string CodCCusto { get; set; }
        public string Destino { get; set; }
        public string DestinoNome { get; set; }
        public string ModeloRelatorio { get; set; }
        public decimal Quantidade { get; set; }
        public decimal FatorAjuste { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Proporcao { get; set; }
        public static object Destinos = new[]
			{
				new { Nome = "Estoque", Codigo = "E" },
				new { Nome = "Própria OS", Codigo = "P" }
			};
        /// <summary>
        /// Same codes as Destinos; Destinos is typed object, so its Nome and Codigo can only be
        /// read through reflection or dynamic access, while this array can be searched directly.
        /// </summary>
        public static string[] DestinosValidos = { "E", "P" };

        /// <summary>
        /// Insumos and Operacoes are set only by field initializers, so each phase starts with its
        /// own empty lists.
        /// </summary>
        public IList<ProdEngenhariaInsumo> Insumos = new List<ProdEngenhariaInsumo>();
        public IList<ProdEngenhariaOperacao> Operacoes = new List<ProdEngenhariaOperacao>();
        #endregion

        public ProdEngenhariaFase()
        {
            Seq = "";
            CodigoFase = "";
            CodProdutoGerado = "";
            SeqProdutoGerado = "";
            NomeProdutoGerado = "";
            UnidadeProdutoGerado = Iniciante.Unidade;
            Nome = "";
            Descricao = "";
            CodCCusto = Iniciante.CCusto;
            // Destino starts as E while DestinoNome starts empty; ProdOSFase, by contrast, sets
            // both.
            Destino = "E";
            DestinoNome = "";
            ModeloRelatorio = "";
            Quantidade = 0;
            FatorAjuste = 0;            
            CustoMedio = 0;
            Proporcao = 1;
        }
    }

    public class ProdEngenhariaInsumo
    {
        #region Properties
        public string SeqFase { get; set; }
        public string CodProdutoConsumido { get; set; }
        public string NomeProdutoConsumido { get; set; }
        public string UnidadeProdutoConsumido { get; set; }
        public string SeqProdutoConsumido { get; set; }
        public string Ordem { get; set; }
        public string CodCCusto { get; set; }
        public string FlagQVariavel { get; set; }
        public string FlagQVariavelNome { get; set; }
        public string Origem { get; set; }
        public string OrigemNome { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Proporcao { get; set; }
        public decimal PercPerda { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Fracao { get; set; }
        public static object QVariaveis = new[]
			{
				new { Nome = "Variável", Codigo = "V" },
				new { Nome = "Fixa", Codigo = "F" }
			};
        /// <summary>
        /// Codes of QVariaveis, V and F, for direct checks, as OrigensValidas does for Origens.
        /// </summary>
        public static string[] QVariaveisValidas = { "V", "F" };
        public static object Origens = new[]
			{
				new { Nome = "Estoque", Codigo = "E" },
				new { Nome = "Própria OS", Codigo = "P" }
			};
        public static string[] OrigensValidas = { "E", "P" };
        #endregion

        public ProdEngenhariaInsumo()
        {
            SeqFase = "";
            CodProdutoConsumido = "";
            NomeProdutoConsumido = "";
            UnidadeProdutoConsumido = Iniciante.Unidade;
            SeqProdutoConsumido = "";
            Ordem = "";
            CodCCusto = Iniciante.CCusto;
            // Each flag code starts with the name that matches it in its lookup pair, V with
            // Variável and E with Estoque.
            FlagQVariavel = "V";
            FlagQVariavelNome = "Variável";
            Origem = "E";
            OrigemNome = "Estoque";
            Quantidade = 0;
            Proporcao = 1;
            PercPerda = 0;
            CustoMedio = 0;
            Fracao = 8;
        }
    }

    /// <summary>
    /// Each record links a phase, by code, name and alternative code and name, to the phase before
    /// it, with the same four fields for that earlier phase; a set of these gives the order between
    /// phases.
    /// </summary>
    public class ProdEngenhariaRede
    {
        // Properties
        #region Properties
        public string CodFase { get; set; }
        public string FaseNome { get; set; }
        public string FaseCodAlternativo { get; set; }
        public string FaseNomeAlternativo { get; set; }
        public string CodFaseAnterior { get; set; }
        public string FaseNomeAnterior { get; set; }
        public string FaseCodAlternativoAnterior { get; set; }
        public string FaseNomeAlternativoAnterior { get; set; }
        #endregion

        public ProdEngenhariaRede()
        {
            CodFase = "";
            FaseNome = "";
            FaseCodAlternativo = "";
            FaseNomeAlternativo = "";
            CodFaseAnterior = "";
            FaseNomeAnterior = "";
            FaseCodAlternativoAnterior = "";
            FaseNomeAlternativoAnterior = "";
        }
    }
}
