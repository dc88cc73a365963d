/*
 * Holds a ProdOrcamento header: type and status code pairs, product and client, CodVendedor and
 * CodCorretor, links by Seq and code to an order, a note and a request, dates, quantity and value
 * fields with surcharge and discount as both amount and percentage, and its Itens list.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Producao
{
    public class ProdOrcamento
    {
        // Propriedades
        #region Propriedades
        public string Seq { get; set; }
        public string CodFilial { get; set; }
        public string Codigo { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public Produto Produto { get; set; }
        public Clifor Cliente { get; set; }
        public string CodVendedor { get; set; }
        public string CodCorretor { get; set; }
        public string SeqOS { get; set; }
        public string CodOS { get; set; }
        public string StatusOS { get; set; }
        public string SeqNota { get; set; }
        public string SeqPedido { get; set; }
        public string CodPedido { get; set; }
        public string Descricao { get; set; }
        public DateTime DataOrcamento { get; set; }
        public DateTime DataValidade { get; set; }
        public decimal Quantidade { get; set; }
        public decimal VrUnitario { get; set; }
        public decimal VrPecas { get; set; }
        public decimal VrServico { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal AcrescimoPerc { get; set; }
        public decimal Desconto { get; set; }
        public decimal DescontoPerc { get; set; }
        public decimal Valor { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public IList<ProdOrcamentoItem> Itens = new List<ProdOrcamentoItem>();
        #endregion

        // Construtor
        public static object Tipos = new[]
			{
				new { Nome = "Padrão", Codigo = "P" },
				new { Nome = "Oficina", Codigo = "O" },
				new { Nome = "Manutenção", Codigo = "M" },
				new { Nome = "Garantia", Codigo = "G" }
			};
        /// <summary>
        /// Codes of Tipos in the same order; Tipos is typed object, so this array is the one code
        /// can search directly.
        /// </summary>
        public static string[] TiposValidos = { "P", "O", "M", "G" };

        public static object Statuss = new[]
			{
				new { Nome = "Aberto", Codigo = "A" },
				new { Nome = "Fechado", Codigo = "F" }
			};
        public static string[] StatussValidos = { "A", "F" };
        public ProdOrcamento()
        {
            // CodOS, StatusOS, CodPedido, VrPecas and VrServico are not assigned here, so those
            // three strings start null and the two values start at 0.
            Seq = "";
            CodFilial = Comum.CodFilial;
            Codigo = "";
            Tipo = "P";
            TipoNome = "Padrão";
            Produto = new Produto();
            Cliente = new Clifor();
            // The seller default is read from Iniciante once, at construction, as the branch is
            // from Comum above.
            CodVendedor = Iniciante.Vendedor;
            CodCorretor = "";
            SeqOS = "";
            SeqNota = "";
            SeqPedido = "";
            Descricao = "";
            DataOrcamento = DateTime.Now;
            // DataValidade starts equal to the creation time, not a later date.
            DataValidade = DateTime.Now;
            // Quantidade starts at 1 while every value field starts at 0.
            Quantidade = 1;
            VrUnitario = 0;
            Acrescimo = 0;
            AcrescimoPerc = 0;
            Desconto = 0;
            DescontoPerc = 0;
            Valor = 0;
            Status = "A";
            StatusNome = "Aberto";
        }
    }
}
