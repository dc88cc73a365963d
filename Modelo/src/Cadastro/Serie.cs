/*
 * Holds one document series and fills it with fixed literal defaults when it is built, unlike MVX,
 * which reads its codes from Comum and Iniciante.
 */
namespace Modelo.Cadastro
{
    /// <summary>
    /// Document series. All usage flags start as "N", and EletronicaNome stays null.
    /// </summary>
    public class Serie
    {
        public string Codigo { get; set; }
        public string CodFilial { get; set; }
        public string Federal { get; set; }
        public string Estadual { get; set; }
        public string Municipal { get; set; }
        public string Sintegra { get; set; }
        public string ECF { get; set; }
        public string Propria { get; set; }
        public string Terceiros { get; set; }
        public string Eletronica { get; set; }
        public string EletronicaNome { get; set; }

        public Serie()
        {
            // Fixed defaults, independent of Comum.CodFilial.
            Codigo = "1";
            // The branch code is stored as text with a leading zero, so a plain string comparison
            // against "1" would not match "01".
            CodFilial = "01";
            Federal = "N";
            Estadual = "N";
            Municipal = "N";
            Sintegra = "N";
            ECF = "N";
            Propria = "N";
            Terceiros = "N";
            Eletronica = "N";
        }
    }
}
