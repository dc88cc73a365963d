/*
 * Carries one cash account movement, set up as a cash withdrawal. The constructor gives every
 * property except ContaNome a value. The account is referenced twice, by SeqConta and by CodConta,
 * and both start empty.
 */
using System;

namespace Modelo.Cadastro
{
    public class CaixaLancamento
    {
        public string Seq { get; set; }
        public DateTime Data { get; set; }
        public decimal Numero { get; set; }
        public string Fato { get; set; }
        public string FatoNome { get; set; }
        public string SeqConta { get; set; }
        public string CodConta { get; set; }
        public string ContaNome { get; set; }
        public decimal Valor { get; set; }
        public string Texto { get; set; }
        public string Historico { get; set; }
        public DateTime DataDoc { get; set; }
        public string Documento { get; set; }
        public string CodEspecie { get; set; }
        public string EspecieNome { get; set; }
        public string Tic { get; set; }
        public string TicInterno { get; set; }
        public string CodNatureza { get; set; }
        public string NaturezaNome { get; set; }
        public string Arquivo { get; set; }
        public string Transacao { get; set; }
        public string Padrao { get; set; }
        public string TipoMovCaixa { get; set; }
        public DateTime DataBatimento { get; set; }
        public DateTime DataCompensacao { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public string Turno { get; set; }
        public string TurnoECF { get; set; }
        public string SeqCReceber { get; set; }
        public string SeqCPagar { get; set; }
        public string CodCCusto { get; set; }
        public string CCustoNome { get; set; }

        public CaixaLancamento()
        {
            Seq = "";
            Data = DateTime.Now;
            Numero = 0;
            // Fato "SAQ" with FatoNome "Saque" and TipoMovCaixa "SQ" start consistent with each
            // other, so a different default kind of movement needs all three changed together.
            Fato = "SAQ";
            FatoNome = "Saque";
            SeqConta = "";
            CodConta = "";
            Valor = 0;  
            Texto = "";
            Historico = "";
            DataDoc = DateTime.Now;
            Documento = "";
            // Species starts as the literal "$" with name "Dinheiro", while nature and cost centre
            // take their code and name from Iniciante.
            CodEspecie = "$";
            EspecieNome = "Dinheiro";
            Tic = "";
            TicInterno = "";
            CodNatureza = Iniciante.Natureza;
            NaturezaNome = Iniciante.Natureza;
            Arquivo = "";
            Transacao = "";
            Padrao = "X";
            TipoMovCaixa = "SQ";
            // Data, DataDoc, DataBatimento and DataCompensacao each read DateTime.Now separately.
            // They hold local time and can differ by a few ticks, so checks on fresh defaults
            // should compare dates rather than exact values.
            DataBatimento = DateTime.Now;
            DataCompensacao = DateTime.Now;
            Tipo = "";
            TipoNome = "";
            Turno = "";
            TurnoECF = "";
            SeqCReceber = "";
            SeqCPagar = "";
            CodCCusto = Iniciante.CCusto;
            CCustoNome = Iniciante.CCusto;
        }
    }
}
