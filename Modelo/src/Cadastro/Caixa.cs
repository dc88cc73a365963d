/*
 * Describes a cash account record; the constructor gives every property except GrupoNome a
 * starting value.
 */
namespace Modelo.Cadastro
{
    public class Caixa
    {
        public string Seq { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Tradutor { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public decimal Saldo { get; set; }
        public decimal SaldoBloqueado { get; set; }
        public decimal LimiteCredito { get; set; }
        public decimal PercJurosMes { get; set; }
        public string CodGrupo { get; set; }
        public string GrupoNome { get; set; }
        public string CodFilial{ get; set; }
        public decimal LinhasExtrato { get; set; }
        public string OperadorExclusivo { get; set; }

        public Caixa()
        {
            Seq = "";
            Codigo = "";
            Nome = "";
            Tradutor = "";
            Tipo = "C";
            TipoNome = "Caixas";
            Saldo = 0;
            SaldoBloqueado = 0;
            LimiteCredito = 0;
            PercJurosMes = 0;
            // CodGrupo "CX11" is the same code that CaixaGrupo uses as its default, so a new
            // account and a new group line up. GrupoNome is not set and stays null.
            CodGrupo = "CX11";
            CodFilial = Comum.CodFilial;
            // LinhasExtrato starts at 300. The balance, blocked balance, credit limit and monthly
            // rate all start at zero.
            LinhasExtrato = 300;
            OperadorExclusivo = "";
        }
    }
}
