namespace Modelo.Cadastro
{
    public class CFOP
    {
        /// <summary>
        /// EntSais and Destinacoes are object-typed arrays of anonymous Nome/Codigo pairs, so they
        /// can only be enumerated through reflection or dynamic binding. The matching
        /// EntSaisValidos and DestinacoesValidas arrays repeat the same codes in the same order.
        /// </summary>
        public static object EntSais = new[] { new { Nome = "Entrada", Codigo = "E" }, new { Nome = "Saída", Codigo = "S" } };
        public static string[] EntSaisValidos = new[] { "E", "S" };
        public static object Destinacoes = new[] { new { Nome = "Revenda", Codigo = "R" }, new { Nome = "Industrialização", Codigo = "I" }, new { Nome = "Consumo Próprio", Codigo = "C" }, new { Nome = "Ativo Fixo", Codigo = "A" } };
        public static string[] DestinacoesValidas = new[] { "R", "I", "C", "A" };
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string NomeExtenso { get; set; }
        /// <summary>
        /// Yes/no properties from here on hold one-letter strings such as "S" or "N" rather than
        /// booleans, as the constructor defaults show.
        /// </summary>
        public string Bonificacao { get; set; }
        public string EntSai { get; set; }
        public string EntSaiNome { get; set; }
        public string Dentro { get; set; }
        public string Alteravel { get; set; }
        public string Destinacao { get; set; }
        public string DestinacaoNome { get; set; }
        public string Texto { get; set; }
        public string Descricao { get; set; }
        public string EntFornec { get; set; }
        public string EntCliente { get; set; }
        public string EntTransf { get; set; }
        public string EntInterna { get; set; }
        public string EntProd { get; set; }
        public string EntConsignacao { get; set; }
        public string EntMatTerceiros { get; set; }
        public string SaiFornec { get; set; }
        public string SaiCliente { get; set; }
        public string SaiTransf { get; set; }
        public string SaiInterna { get; set; }
        public string SaiProd { get; set; }
        public string SaiConsignacao { get; set; }
        public string SaiMatTerceiros { get; set; }
        public string ContraPartida { get; set; }

        public CFOP()
        {
            // Codigo comes from Iniciante.CFOPSaiDentro, while ContraPartida at the end comes from
            // Iniciante.CFOPEntDentro. A new record therefore pairs an exit default with an entry
            // default, and EntSai starts as the matching "S"/"Saída" pair.
            Codigo = Iniciante.CFOPSaiDentro;
            Nome = "";
            NomeExtenso = "";
            Bonificacao = "N";
            EntSai = "S";
            EntSaiNome = "Saída";
            Dentro = "S";
            Alteravel = "N";
            // Destinacao and DestinacaoNome start as the first Destinacoes pair, "R"/"Revenda".
            // Both must change together so the code and its display name stay in step.
            Destinacao = "R";
            DestinacaoNome = "Revenda";
            Texto = "";
            Descricao = "";
            EntFornec = "N";
            EntCliente = "N";
            EntTransf = "N";
            EntInterna = "N";
            EntProd = "N";
            EntConsignacao = "N";
            EntMatTerceiros = "N";
            SaiFornec = "N";
            SaiCliente = "N";
            SaiTransf = "N";
            SaiInterna = "N";
            SaiProd = "N";
            SaiConsignacao = "N";
            SaiMatTerceiros = "N";
            ContraPartida = Iniciante.CFOPEntDentro;
        }
    }
}
