/*
 * A pair of strings, C1 and C2, with empty defaults.
 */
namespace Modelo.Cadastro
{
    public class Tupla
    {
        public string C1 { get; set; }
        public string C2 { get; set; }

        public Tupla()
        {
            C1 = "";
            C2 = "";
        }

        /// <summary>
        /// Arguments arrive as (Nome, Codigo) but are stored swapped: C1 gets Codigo and C2 gets
        /// Nome.
        /// </summary>
        public Tupla(string Nome, string Codigo)
        {
            C1 = Codigo;
            C2 = Nome;
        }
    }
}
