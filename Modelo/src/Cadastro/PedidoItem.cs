/*
 * Extends MVItem with quantities, tax amounts, delivery dates and Liberacao fields; the
 * constructor, running after the MVItem constructor, sets Status to "A" and starts every quantity
 * and tax at 0.
 */
using System;

namespace Modelo.Cadastro
{
    public class PedidoItem : MVItem
    {

        public Decimal QPedida { get; set; }
        public Decimal QExpedida { get; set; }
        public Decimal QFaturada { get; set; }
        public Decimal QCancelada { get; set; }
        public String CodMotivoCancelamento { get; set; }
        public String TipoPedido { get; set; }
        public Decimal IPI { get; set; }
        public Decimal ICMS { get; set; }
        public Decimal ICMR { get; set; }
        public Decimal ISS { get; set; }
        public DateTime DataPrevEntrega { get; set; }
        public DateTime DataUltEntrega { get; set; }
        public String Liberacao { get; set; }
        public String LiberacaoOperador { get; set; }
        public DateTime LiberacaoData { get; set; }

        public PedidoItem()
        {
            QPedida = 0;
            QExpedida = 0;
            QFaturada = 0;
            QCancelada = 0;
            // TipoPedido starts as the word "Normal", not a one-letter code.
            CodMotivoCancelamento = "NC";
            TipoPedido = "Normal";
            Status = "A";
            IPI = 0;
            ICMS = 0;
            ICMR = 0;
            ISS = 0;
            DataPrevEntrega = Comum.Data;
            // Parsed from text in the current culture; its day and month parts are equal, so
            // day-first and month-first cultures read it the same.
            DataUltEntrega = Convert.ToDateTime("01/01/1900");
            Liberacao = Iniciante.Liberacao;
            LiberacaoOperador = Comum.CodOperador;
            LiberacaoData = DateTime.Now;
        }

    }
}
