/*
 * Holds one accounting entry that moves Valor from a debit account to a credit account, each
 * identified by Seq and carrying its code and name. The entry also holds its dates, history,
 * document and links to the records it came from. The defaults for plan, text, species, nature,
 * transaction and cost center are read from Modelo.Cadastro.Iniciante when the object is built.
 * Tipos and TiposValidos list the codes N, A and M, and the default TipoFechamento A is one of
 * them.
 */
using System;

namespace Modelo.Contabil {
    public class ContLancamento {

        /// <summary>
        /// The code property of each entry is named CodPlano rather than after the type, so
        /// anything that binds to these entries must read CodPlano.
        /// </summary>
        public static object Tipos = new[] { new { Nome = "Normal ", CodPlano = "N" }, new { Nome = "Anual ", CodPlano = "A" }, new { Nome = "Mensal ", CodPlano = "M" } };
        public static string[] TiposValidos = { "N", "A", "M" };

        public decimal Seq { get; set; }
        public string CodPlano { get; set; }
        public DateTime Data { get; set; }
        public string Lote { get; set; }
        public decimal Numero { get; set; }
        public string SeqContaDebito { get; set; }
        public string NomeContaDebito { get; set; }
        public string CodContaDebito { get; set; }
        public string SeqContaCredito { get; set; }
        public string NomeContaCredito { get; set; }
        public string CodContaCredito { get; set; }
        public decimal Valor { get; set; }
        public string CodTexto { get; set; }
        public string Historico { get; set; }
        public string TipoFechamento { get; set; }
        public DateTime DataReferencia { get; set; }
        public string Documento { get; set; }
        public string CodEspecie { get; set; }
        public string NomeEspecie { get; set; }
        public string CodFiltroGerador { get; set; }
        public string Tic { get; set; }
        public string TicInterno { get; set; }
        public string CodNatureza { get; set; }
        public string NomeNatureza { get; set; }
        public string Arquivo { get; set; }
        public string Transacao { get; set; }
        public string Padrao { get; set; }
        public string SeqMV { get; set; }
        public string SeqCaixaLancamento { get; set; }
        public string SeqDepreciacao { get; set; }
        public string SeqAdiantamento { get; set; }
        public string CodCCusto { get; set; }

        /// <summary>
        /// The debit and credit account names and codes, NomeEspecie and NomeNatureza are never
        /// assigned, so they stay null rather than empty like the other strings. Data and
        /// DataReferencia come from two separate DateTime.Now reads, in local time with the time of
        /// day. Seq and Numero start at zero.
        /// </summary>
        public ContLancamento() { 
            Seq=0;
            CodPlano = Modelo.Cadastro.Iniciante.Plano;;
            Data= DateTime.Now;
            Lote = "";
            Numero = 0;
            SeqContaDebito = "";
            SeqContaCredito = "";
            Valor = 0;
            CodTexto = Modelo.Cadastro.Iniciante.Texto;
            Historico = "";
            TipoFechamento = "A";
            DataReferencia = DateTime.Now;
            Documento = "";
            CodEspecie = Modelo.Cadastro.Iniciante.Especie;
            CodFiltroGerador = "";
            Tic = "";
            TicInterno = "";
            CodNatureza = Modelo.Cadastro.Iniciante.Natureza;
            Arquivo = "";
            Transacao = Modelo.Cadastro.Iniciante.Transacao;
            Padrao = "X";
            SeqMV = "";
            SeqCaixaLancamento = "";
            SeqDepreciacao = "";
            SeqAdiantamento = "";
            CodCCusto = Modelo.Cadastro.Iniciante.CCusto;
        }
    }
}
