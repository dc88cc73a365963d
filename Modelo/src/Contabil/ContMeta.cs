/*
 * Holds three strings and has no constructor, so all three start null.
 */
namespace Modelo.Contabil
{
    public class ContMeta
    {
        public string CodPlano { get; set; }
        public string Seq { get; set; }
        public string SeqConta { get; set; }
    }
}
