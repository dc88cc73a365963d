using Modelo.Cadastro;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // The register screens of agents with an address (Carteiras, Clientes e Fornecedores): the DAL
    // calls each screen makes, in its order. Filiais and Vendedores go through the DAL paths
    // DALCadastroTests already takes.
    public class AgentesTests
    {
        public AgentesTests()
        {
            BancoTeste.Novo();
            Comum.OperadorLiberacao = "G";
            ParametroDAL.Carga("PV");
        }

        [Fact]
        public void Carteiras()
        {
            Assert.Equal("", CarteiraDAL.ConsistirCodigo("C1") + CarteiraDAL.ConsistirNome("Banco do Brasil") +
                             CarteiraDAL.ConsistirCNPJ("11222333000181") + CarteiraDAL.ConsistirInscricao("ISENTO", "MG") +
                             CarteiraDAL.ConsistirEstado("MG") + CarteiraDAL.ConsistirLimite("10000"));
            var c = new Carteira { Codigo = "C1", Nome = "Banco do Brasil", NomeReduzido = "BB", Pessoa = "J", Status = "A", Tipo = "B",
                                   Limite = 10000, Taxa = 1.5m, Prazo = 30, CNPJ = "11222333000181", InscEst = "ISENTO", TipoDoc = "DUP", Doc = "", CodModelo = "BB1" };
            c.Endereco.Logradouro = "Rua C"; c.Endereco.Estado = "MG"; c.Endereco.EMail = "cob@bb.com";
            Assert.Equal("", CarteiraDAL.Incluir(c));
            c = new Carteira { Codigo = "C1" };
            Assert.Equal("", CarteiraDAL.Ler(c));
            Assert.Equal("MG", c.Endereco.Estado);
            // The screen shows the limit as N2 ("10.000,00") and checks that text on Alterar.
            Assert.Equal("", CarteiraDAL.ConsistirLimite(c.Limite.ToString("N2")));
            c.Nome = "Banco do Brasil Cobranca";
            Assert.Equal("", CarteiraDAL.Alterar(c));
            Assert.Equal("", CarteiraDAL.Ler(c));
            Assert.Equal("Banco do Brasil Cobranca", c.Nome);
            Assert.Equal("", CarteiraDAL.Excluir("C1"));
            Assert.NotEqual("", CarteiraDAL.Ler(new Carteira { Codigo = "C1" }));
        }
    }
}
