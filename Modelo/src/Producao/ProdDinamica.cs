/*
 * Holds a production record keyed by Seq and linked through SeqOS and SeqFase, with produced and
 * non-conforming quantities, product and lot, minutes, reason and text, and the current and
 * previous status. Status choices come as seven display-name and code pairs, mirrored by a plain
 * array of valid codes. Also declares ProdCQExame, a quality-control exam with code, name,
 * description, method and specification, all starting empty.
 */
using System;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdDinamica
    {
        // Propriedades
        #region Propriedades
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
        /// Same seven codes as Statuss, including NC, which the ProdOS status list lacks; Statuss
        /// is typed object, so this array is what code can compare against directly.
        /// </summary>
        public static string[] StatussValidos = { "IN", "AB", "EX", "CN", "NC", "CC", "PZ" };
        #endregion

        public string Seq { get; set; }
        public string SeqOS { get; set; }
        public string SeqFase { get; set; }
        public string CodFase { get; set; }
        public string CodTransacao { get; set; }
        public string CodNatureza { get; set; }
        public string CodPosicao { get; set; }
        public DateTime Data { get; set; }
        public decimal QuantidadeProduzida { get; set; }
        public decimal QuantidadeNConformidade { get; set; }
        public Produto Produto { get; set; }
        public string Lote { get; set; }
        public decimal Minutos { get; set; }
        public string Motivo { get; set; }
        public string Texto { get; set; }
        public string StatusAtual { get; set; }
        public string StatusAtualNome { get; set; }
        public string StatusAnterior { get; set; }
        public string StatusAnteriorNome { get; set; }
        public string Sessao { get; set; }

        public string PedidoGravado { get; set; }
        public ProdDinamica()
        {
            Seq = "";
            SeqOS = "";
            SeqFase = "";
            CodFase = "";
            // Transaction, nature and lot defaults are read from Iniciante once, when the object
            // is built, so later changes there do not reach existing instances.
            CodTransacao = Iniciante.Transacao;
            CodNatureza= Iniciante.Natureza;
            CodPosicao = "ND";
            Data = DateTime.Now;
            QuantidadeProduzida = 0;
            QuantidadeNConformidade = 0;
            Produto = new Produto() ;
            Lote= Iniciante.Lote;
            Minutos = 0;
            Motivo = "";
            Texto = "";
            // Current and previous status both start as IN with its matching name Inicial; each
            // code and its name are separate fields, so changing one means setting the other too.
            StatusAtual = "IN";
            StatusAtualNome = "Inicial";
            StatusAnterior = "IN";
            StatusAnteriorNome = "Inicial";
            Sessao = "";
            PedidoGravado = "";
        }
    }

    public class ProdCQExame
    {
        // Propriedades
        #region Propriedades
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Metodologia { get; set; }
        public string Especificacao { get; set; }
        #endregion

        // Construtor
        public ProdCQExame()
        {
            Codigo = "";
            Nome = "";
            Descricao = "";
            Metodologia = "";
            Especificacao = "";
        }
    }
}
