/*
 * Holds one advance entry as plain settable properties. The constructor gives every property a
 * starting value, so a new instance has no null fields. Each code property is paired with a name
 * property, and the defaults keep those pairs matching.
 */
using System;

namespace Modelo.Cadastro
{
    public class Adiantamento
    {
        /// <summary>
        /// Seq is a decimal that starts at 0. The SeqCReceber, SeqCPagar, SeqLanCaixa,
        /// SeqLanResiduo and SeqCaixa links are strings that start empty.
        /// </summary>
        public decimal Seq { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public string Operacao { get; set; }
        public string OperacaoNome { get; set; }
        public string CodClifor { get; set; }
        public string CliforNome { get; set; }
        public DateTime Data { get; set; }
        public decimal Valor { get; set; }
        public string Texto { get; set; }
        public string Observacao { get; set; }
        public string Documento { get; set; }
        public string CodNatureza { get; set; }
        public string NaturezaNome { get; set; }
        public string CodEspecie { get; set; }
        public string EspecieNome { get; set; }
        public string CodCCusto { get; set; }
        public string CCustoNome { get; set; }
        public string SeqCReceber { get; set; }
        public string SeqCPagar { get; set; }
        public string SeqLanCaixa { get; set; }
        public string SeqLanResiduo { get; set; }
        public string CodCaixa { get; set; }
        public string SeqCaixa { get; set; }

        public Adiantamento()
        {
            Seq = 0;
            // Tipo "AC" goes with TipoNome "Ad Cliente", and Operacao "AD" goes with
            // "Adiantamento", so a changed code default needs its name changed too.
            Tipo = "AC";
            TipoNome = "Ad Cliente";
            Operacao = "AD";
            OperacaoNome = "Adiantamento";
            CodClifor = "";
            CliforNome = "";
            Data = DateTime.Now;
            Valor = 0;
            Texto = "";
            Observacao = "";
            Documento = "";
            // Nature, cost centre and species take the same Iniciante value for both code and
            // name, so each name equals its code until something replaces it.
            CodNatureza = Iniciante.Natureza;
            NaturezaNome = Iniciante.Natureza;
            CodCCusto = Iniciante.CCusto;
            CCustoNome = Iniciante.CCusto;
            CodEspecie = Iniciante.Especie;
            EspecieNome = Iniciante.Especie;
            SeqCReceber = "";
            SeqCPagar = "";
            SeqLanCaixa = "";
            SeqLanResiduo = "";
            CodCaixa = "";
            SeqCaixa = "";
        }
    }
}
