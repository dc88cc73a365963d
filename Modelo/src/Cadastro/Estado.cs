/*
 * State record defaulting to Minas Gerais, Brazil, with AliquotaPadraoICMS at 18; it reads no
 * shared static values when built.
 */
namespace Modelo.Cadastro
{
    public class Estado
    {
        public string Pais { get; set; }
        public string Sigla { get; set; }
        public string Nome { get; set; }
        public decimal AliquotaPadraoICMS { get; set; }
        public Estado()
        {
            Pais = "BRASIL";
            Sigla = "MG";
            Nome = "Minas Gerais";
            AliquotaPadraoICMS = 18;
        }

    }
}
