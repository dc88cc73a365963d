/*
 * Holds a code with tax type, book column, value type and sum flag strings; the empty constructor
 * leaves all five null.
 */
namespace Modelo.Cadastro
{
    public class EsquemaLF
    {
        public string Codigo { get; set; }
        public string TipoImposto { get; set; }
        public string ColunaLivro { get; set; }
        public string TipoValor { get; set; }
        public string FlagSoma { get; set; }

        public EsquemaLF()
        {
        }
    }
}
