/*
 * Holds one entry of ContabilFiltro.Mascaras: a mask, a field name, and matching Deb and Cred
 * groups of the same six properties, plus a text.
 */
namespace Modelo.Contabil
{
    public class ContFiltroMascara
    {
        public string CodFiltro { get; set; }
        public string Mascara { get; set; }
        public string Campo { get; set; }
        public string DebTipo { get; set; }
        public string DebConta { get; set; }
        public string DebAgente { get; set; }
        public string DebPlano { get; set; }
        public string DebRateio { get; set; }
        public string DebPreConta { get; set; }
        public string CredTipo { get; set; }
        public string CredConta { get; set; }
        public string CredAgente { get; set; }
        public string CredPlano { get; set; }
        public string CredRateio { get; set; }
        public string CredPreConta { get; set; }
        public string Texto { get; set; }

        public ContFiltroMascara()
        {
            CodFiltro = "";
            Mascara = "";
            Campo = "";
            DebTipo = "";
            DebConta = "";
            DebAgente = "";
            // Both DebPlano and CredPlano take Cadastro.Iniciante.Plano, and Texto takes
            // Cadastro.Iniciante.Texto. Everything else starts empty, so both sides begin on one
            // shared default plan.
            DebPlano = Cadastro.Iniciante.Plano;
            DebRateio = "";
            DebPreConta = "";
            CredTipo = "";
            CredConta = "";
            CredAgente = "";
            CredPlano = Cadastro.Iniciante.Plano;
            CredRateio = "";
            CredPreConta = "";
            Texto = Cadastro.Iniciante.Texto;
        }
    }
}
