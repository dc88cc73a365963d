/*
 * Models a quality-control report (ProdCQLaudo) and the exam lines it carries (ProdCQLaudoExame).
 * A report holds product, lot, the people named on it, an overall result and a date, and keeps its
 * exam lines in the Exames list. Both classes expose the same result codes, A FAZER, APROVADO and
 * REPROVADO, once as display-name and code pairs and once as a plain array.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdCQLaudoExame
    {
        // Propriedades
        #region Propriedades
        public decimal NumLaudo { get; set; }
        public string CodExame { get; set; }
        public string Descricao { get; set; }
        public string Resultado { get; set; }
        public string Especificacao { get; set; }
        public decimal ResultadoNumerico { get; set; }
        public string ResultadoDescritivo { get; set; }
        #endregion

        // Construtor
        public static object Resultados = new[]
			{
				new { Nome = "A Fazer", Codigo = "A FAZER" },
				new { Nome = "Reprovado", Codigo = "REPROVADO" },
				new { Nome = "Aprovado", Codigo = "APROVADO" }
			};
        /// <summary>
        /// The same three codes as the Resultados pairs, in a different order; because Resultados
        /// is typed object, its Nome and Codigo can only be read through reflection or dynamic
        /// access, so this array is the one code can test against directly.
        /// </summary>
        public static string[] ResultadosValidos = { "A FAZER", "APROVADO", "REPROVADO" };
        public ProdCQLaudoExame()
        {
            NumLaudo = 0;
            CodExame = "";
            Descricao = "";
            // Resultado starts empty here, while a new ProdCQLaudo starts at A FAZER.
            Resultado = "";
            Especificacao = "";
            ResultadoNumerico = 0;
            ResultadoDescritivo = "";
        }
    }

    public class ProdCQLaudo
    {
        // Propriedades
        #region Propriedades
        public decimal Numero { get; set; }
        public string SeqProduto { get; set; }
        public string CodProduto { get; set; }
        public string ProdutoNome { get; set; }
        public ProdutoLote Lote { get; set; }
        public string Responsavel { get; set; }
        public string Analista { get; set; }
        public string Resultado { get; set; }
        public DateTime Data { get; set; }

        public string Descricao { get; set; }
        /// <summary>
        /// The field initializer creates a list and the constructor then replaces it with another
        /// empty one, so every report is built with its own empty list of exam lines.
        /// </summary>
        public IList<ProdCQLaudoExame> Exames = new List<ProdCQLaudoExame>();
        #endregion

        // Construtor
        public static object Resultados = new[]
			{
				new { Nome = "A Fazer", Codigo = "A FAZER" },
				new { Nome = "Reprovado", Codigo = "REPROVADO" },
				new { Nome = "Aprovado", Codigo = "APROVADO" }
			};
        public static string[] ResultadosValidos = { "A FAZER", "APROVADO", "REPROVADO" };
        public ProdCQLaudo()
        {
            Numero = 0;
            SeqProduto = "";
            CodProduto = "";
            ProdutoNome = "";
            Lote = new ProdutoLote();
            // Responsavel, Analista and Descricao start as a single dot, not empty like the
            // product fields.
            Responsavel = ".";
            Analista = ".";
            Resultado = "A FAZER";
            // Data takes the local clock time at construction, not a date-only value.
            Data = DateTime.Now;
            Descricao = ".";
            Exames = new List<ProdCQLaudoExame>();
        }
    }
}
