/*
 * Holds a PedidoDinamica with a SeqPedido, Numero, Data, Responsavel and codes for Tipo, Status,
 * Evento and Posicao. Instance option lists cover Tipo, Status and Evento, and static Validos
 * arrays repeat their codes in the same order.
 */
using System;

namespace Modelo.Cadastro
{
    public class PedidoDinamica
    {
        public String SeqPedido { get; set; }
        public Decimal Numero { get; set; }
        public DateTime Data { get; set; }
        public String Responsavel { get; set; }
        public String Tipo { get; set; }
        public String Status { get; set; }
        public String Evento { get; set; }
        public String Posicao { get; set; }
        public Decimal Gasto { get; set; }
        public String Observacao { get; set; }


        /// <summary>
        /// These three lists are instance fields, so each PedidoDinamica allocates its own copies,
        /// while TiposValidos, StatussValidos and EventosValidos further down are static.
        /// </summary>
        public Object Tipos = new[]
            {
                new {Nome = "Normal " , Valor = "N"},
                new {Nome = "Coleta " , Valor = "C"},
                new {Nome = "BackOrder " , Valor = "B"},
            };
        public Object Statuss = new[]
            {
                new {Nome = "Aberto" , Valor = "A"},
                new {Nome = "Fechado" , Valor = "F"},
                new {Nome = "Cancelado" , Valor = "C"},
            };
 
       public Object Eventos = new[]
            {
                new {Nome = "Abertura" , Valor = "AB"},
                new {Nome = "Aprovação" , Valor = "AP"},
                new {Nome = "Execução" , Valor = "EX"},
                new {Nome = "Faturamento" , Valor = "FT"},
                new {Nome = "Fechato" , Valor = "FC"},
                new {Nome = "Cancelado" , Valor = "CC"},
                new {Nome = "Pronto" , Valor = "PR"},
            };

        /// <summary>
        /// Responsavel takes the current Comum.CodOperador and Data the current moment; Tipo "N",
        /// Status "A" and Evento "FT" are each one of the codes in its list.
        /// </summary>
        public PedidoDinamica()
        {
            SeqPedido = "";
            Numero = 0;
            Data = DateTime.Now;
            Responsavel = Comum.CodOperador;
            Tipo = "N";
            Status = "A";
            Evento = "FT";
            // Posicao has no option list here; its starting value "ND" is not checked against any
            // array in this class.
            Posicao = "ND";
            Gasto = 0;
            Observacao = "";
        }

        public static String[] TiposValidos = { "N", "C", "B" };
        public static String[] StatussValidos = { "A", "F", "C" };
        public static String[] EventosValidos = { "AB", "AP", "EX", "FT", "FC","CC","PR" };
 
    }
}
