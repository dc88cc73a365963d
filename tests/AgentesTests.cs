/*
 * Exercises the DAL calls behind the client/supplier and wallet register screens, each test on a
 * new database. The constructor builds that database with BancoTeste.Novo, sets the release
 * operator and loads the "PV" parameters, so every test starts from the same state. The client
 * tests first call Cadastros to insert the rows that a client's foreign codes point at, then build
 * clients with NovoCliente. The tests follow the screen's order of checks, Incluir, Ler, Alterar
 * and Excluir, and a non-empty result from Ler marks a row that is not there.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database file.
        /// ParametroDAL.Carga comes after Novo because it loads from the Parametros table that Novo
        /// just filled.
        /// </summary>
        public AgentesTests()
        {
            BancoTeste.Novo();
            Comum.OperadorLiberacao = "G";
            ParametroDAL.Carga("PV");
        }

        // What fmClifor's combos list and its checks look up.
        static void Cadastros()
        {
            // Each row holds a code that NovoCliente fills in: territory T1, fiscal region RF1,
            // groups GI and GP, credit category CA1, wallet C1, seller V1, type 1, municipality
            // 3106200 and state MG. The seller row comes after the team, territory and state rows
            // it names. Each statement runs on its own connection through BancoTeste.Executar.
            foreach (string c in new[] {
                "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'T1', 'Norte', 'VD')",
                "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'RF1', 'Sudeste', 'FS')",
                "insert into Estados (Pais, Sigla, Nome, AliquotaPadraoICMS) values ('BRASIL', 'MG', 'Minas Gerais', 18)",
                "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GI', 'Tributados', 'IM')",
                "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GP', 'Varejo', 'PC')",
                "insert into CatCredito (Empresa, Codigo, Nome, Estatus, Classe) values ('001', 'CA1', 'Varejo', 'A', 'N')",
                "insert into Portadores (Empresa, Codigo, Nome, Estatus, Tipo) values ('001', 'C1', 'Carteira', 'A', 'C')",
                "insert into Equipes (Empresa, Codigo, Nome, XComissao, XPreco, OpVinculado) values ('001', 'E1', 'Equipe', 1, 1, 'ADM')",
                "insert into Vendedores (Empresa, Codigo, Nome, NomeReduzido, Tipo, Estado, Territorio, Equipe, Filial, Pessoa, Estatus, XComissao, OpVinculado) " +
                    "values ('001', 'V1', 'Joao', 'Joao', 'I', 'MG', 'T1', 'E1', '001', 'F', 'A', 1, 'ADM')",
                "insert into ClientesTipos (Empresa, Codigo, Nome) values ('001', '1', 'Cliente')",
                "insert into Municipios (Empresa, Codigo, Nome, Estado) values ('001', '3106200', 'Belo Horizonte', 'MG')" })
                BancoTeste.Executar(c);
        }

        /// <summary>
        /// Every foreign code points at a row that Cadastros inserts, and only the code and the
        /// CNPJ vary. That lets a test build a second client that clashes with the first on CNPJ
        /// alone. CodCentralizadora repeats the client's own code.
        /// </summary>
        static Clifor NovoCliente(string codigo, string cnpj)
        {
            var c = new Clifor { Codigo = codigo, Nome = "Comercial Exemplo", NomeReduzido = "Exemplo", Pessoa = "J", CNPJ = cnpj,
                                 InscricaoEstadual = "0623079040081", TipoContribuinte = "1", CodTipo = "1", CodCentralizadora = codigo,
                                 CodTerritorio = "T1", CodRegiaoFiscal = "RF1", CodGrupoImposto = "GI", CodGrupoPreco = "GP",
                                 CodCategoriaCredito = "CA1", CodCarteira = "C1", CContabil = "112101", XComissao = 1, Essencia = "C" };
            // Vendedor and Endereco are filled member by member, so this depends on the Clifor
            // constructor creating both objects.
            c.Vendedor.Codigo = "V1";
            c.Endereco.Logradouro = "Rua das Flores"; c.Endereco.Numero = 100; c.Endereco.Cidade = "Belo Horizonte";
            c.Endereco.CEP = "30110000"; c.Endereco.Estado = "MG"; c.Endereco.Pais = "BRASIL"; c.Endereco.CodMunicipio = "3106200";
            return c;
        }

        [Fact]
        public void ClientesEFornecedores()
        {
            // Without these rows the client's codes would name nothing, so Cadastros runs before
            // the first Incluir.
            Cadastros();
            // The screen's checks: a contributor's registration is checked against its state, a
            // CNPJ by its check digits.
            Assert.Equal("", CliforDAL.ConsistirCNPJ("11222333000181", "J") + CliforDAL.ConsistirInscricao("0623079040081", "MG", "1"));
            // ISENTO is refused for a contributor of type "1" in MG, although
            // CarteiraDAL.ConsistirInscricao accepts it in the Carteiras test.
            Assert.NotEqual("", CliforDAL.ConsistirInscricao("ISENTO", "MG", "1"));
            // This CNPJ differs from the accepted one only in its last digit, and the check-digit
            // rule refuses it.
            Assert.NotEqual("", CliforDAL.ConsistirCNPJ("11222333000182", "J"));
            // Incluir repeats the CNPJ check itself and reports a failure by throwing, not through
            // its returned string.
            Assert.Contains("CNPJ", Assert.Throws<System.Exception>(() => CliforDAL.Incluir(NovoCliente("CL2", "11222333000182"))).Message);

            // Ler below starts from a Clifor that holds only the code. So the city, state and
            // seller it returns were read back from the database, including the address and seller
            // parts.
            Assert.Equal("", CliforDAL.Incluir(NovoCliente("CL1", "11222333000181")));
            var c = new Clifor { Codigo = "CL1" };
            Assert.Equal("", CliforDAL.Ler(c));
            Assert.Equal("Belo Horizonte", c.Endereco.Cidade);
            Assert.Equal("MG", c.Endereco.Estado);
            Assert.Equal("V1", c.Vendedor.Codigo);
            // Alterar gets the object that Ler filled, so every other field goes back as it was
            // read. A fresh Clifor read afterwards shows the new name.
            c.Nome = "Comercial Exemplo SA";
            Assert.Equal("", CliforDAL.Alterar(c));
            c = new Clifor { Codigo = "CL1" };
            Assert.Equal("", CliforDAL.Ler(c));
            Assert.Equal("Comercial Exemplo SA", c.Nome);
            // After Excluir, Ler returns a non-empty message, which the screen takes as "not
            // found".
            Assert.Equal("", CliforDAL.Excluir(c));
            Assert.NotEqual("", CliforDAL.Ler(new Clifor { Codigo = "CL1" }));
        }

        [Fact]
        public void CNPJDeOutroClienteRecusadoSemDuplicidade()
        {
            Cadastros();
            // Parameter 000400 (CNPJDuplo) "N", as fmParametros sets it: no two clients share a CPF/CNPJ.
            BancoTeste.Executar("update Parametros set ValorAlfa = 'N' where Codigo = '000400'");
            // Carga runs again so that the parameters loaded in the constructor pick up the
            // changed value.
            ParametroDAL.Carga("PV");
            Assert.Equal("", CliforDAL.Incluir(NovoCliente("CL1", "11222333000181")));
            // CL2 differs from CL1 only in its code, so the refusal comes from the shared CNPJ. It
            // is raised as an exception whose message contains "duplicidade".
            Assert.Contains("duplicidade", Assert.Throws<System.Exception>(() => CliforDAL.Incluir(NovoCliente("CL2", "11222333000181"))).Message);
            var c = new Clifor { Codigo = "CL1" };
            Assert.Equal("", CliforDAL.Ler(c));
            c.Nome = "Comercial Exemplo SA";
            // Saving CL1 with its own CNPJ still passes, so the duplicate check does not count a
            // client against itself.
            Assert.Equal("", CliforDAL.Alterar(c));
        }

        [Fact]
        public void Carteiras()
        {
            // There is no Cadastros call here: the wallet's checks and insert need none of those
            // rows. Each check returns "" when it passes, so the joined text is empty only when
            // all of them pass.
            Assert.Equal("", CarteiraDAL.ConsistirCodigo("C1") + CarteiraDAL.ConsistirNome("Banco do Brasil") +
                             CarteiraDAL.ConsistirCNPJ("11222333000181") + CarteiraDAL.ConsistirInscricao("ISENTO", "MG") +
                             CarteiraDAL.ConsistirEstado("MG") + CarteiraDAL.ConsistirLimite("10000"));
            // Endereco carries only street, state and e-mail, and the Ler that follows must bring
            // the state back.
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
            // Excluir takes the code string here, where CliforDAL.Excluir takes the object.
            Assert.Equal("", CarteiraDAL.Excluir("C1"));
            Assert.NotEqual("", CarteiraDAL.Ler(new Carteira { Codigo = "C1" }));
        }
    }
}
