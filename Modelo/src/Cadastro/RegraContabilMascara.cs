/*
 * Holds one entry of RegraContabil.Mascaras. It names a plan and a value type, and the debit and
 * credit accounts, each with its link kind, code, sequence and name, plus a text code and text.
 */
namespace Modelo.Cadastro
{
    public class RegraContabilMascara
    {
        public string CodRegra { get; set; }
        public string CodMascara { get; set; }
        public string CodPlano { get; set; }
        public string TipoValor { get; set; }
        public string VinculoContaDebito { get; set; }
        public string CodContaDebito { get; set; }
        public string SeqContaDebito { get; set; }
        public string NomeContaDebito { get; set; }
        public string VinculoContaCredito { get; set; }
        public string CodContaCredito { get; set; }
        public string SeqContaCredito { get; set; }
        public string NomeContaCredito { get; set; }
        public string CodTexto { get; set; }
        public string Texto { get; set; }

        public RegraContabilMascara()
        {
            CodRegra = "";
            CodMascara = "";
            CodPlano = "";
            // TipoValor starts as "VALOR", and both VinculoContaDebito and VinculoContaCredito
            // start as "CONTA". Every other property starts empty, so a new mask names no account
            // on either side.
            TipoValor = "VALOR";
            VinculoContaDebito = "CONTA";
            CodContaDebito = "";
            SeqContaDebito = "";
            NomeContaDebito = "";
            VinculoContaCredito = "CONTA";
            CodContaCredito = "";
            SeqContaCredito = "";
            NomeContaCredito = "";
            CodTexto = "";
            Texto = "";

        }
    }
}
