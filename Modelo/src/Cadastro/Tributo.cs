/*
 * A tax-setting record: flags are one-letter strings that start as "N", percentages, rates and
 * values start at 0, and CST and FormacaoBC start empty.
 */
namespace Modelo.Cadastro
{
    public class Tributo
    {
        public string Devido { get; set; }
        public decimal PercAproveitamento { get; set; }
        public decimal PercRedBase { get; set; }
        public decimal PercAgregado { get; set; }
        public decimal Aliquota { get; set; }
        public string SomaNota { get; set; }
        public string SomaRed { get; set; }
        public string CredDeb { get; set; }
        public string SomaIPI { get; set; }
        public string EsquemaLF { get; set; }
        public decimal Quadro { get; set; }
        public string CST { get; set; }
        public string FormacaoBC { get; set; }
        public decimal VrPauta { get; set; }
        public decimal AliquotaFCP { get; set; }

        public Tributo()
        {
            Devido = "N";
            PercAproveitamento = 0;
            PercRedBase = 0;
            PercAgregado = 0;
            Aliquota = 0;
            SomaNota = "N";
            SomaRed = "N";
            CredDeb = "N";
            SomaIPI = "N";
            EsquemaLF = "N";
            // Quadro is the only numeric field that starts at 1 rather than 0.
            Quadro = 1;
            CST = "";
            FormacaoBC = "";
            VrPauta = 0;
            AliquotaFCP = 0;
        }
    }
}
