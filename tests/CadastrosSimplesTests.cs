/*
 * Runs the DAL of each code-and-name register through its screen's sequence, one test per
 * register, on a new database made in the constructor. The Consistir methods return "" when a
 * field passes and a message otherwise; tests join several with + so one Assert.Equal covers them
 * all. Incluir, Alterar and Excluir report success the same way, and Ler returns a message when
 * the code is not found. The Pesquisa helper runs a DAL's search query and returns its result
 * table, which is used to check that a new row appears.
 */
using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // The code-and-name register screens (Visao/src/Cadastro): each test makes the DAL calls its
    // screen makes, in its order: the field checks, Incluir, Ler (leaving the code), Alterar,
    // Ler, Excluir, and Ler once more (now not found, so the screen offers inclusion).
    public class CadastrosSimplesTests
    {
        /// <summary>
        /// Novo must run first: it creates the database and points Parametro.Conexao and
        /// Comum.Conexao at it, and Carga then loads from that database.
        /// </summary>
        public CadastrosSimplesTests()
        {
            BancoTeste.Novo();
            Comum.OperadorLiberacao = "G";
            // What the login loads before any screen opens (the models start from it).
            ParametroDAL.Carga("PV");
        }

        // The F1 search of a screen lists the rows of its DAL's query.
        static DataTable Pesquisa(string query)
        {
            // Pesquisar fills the DataSet, and the rows are taken from the table it names
            // Pesquisa.
            var ds = new DataSet();
            PesquisaDAL.Pesquisar(query, ds);
            return ds.Tables["Pesquisa"];
        }

        [Fact]
        public void Bancos()
        {
            Assert.Equal("", BancoDAL.ConsistirCodigo("001") + BancoDAL.ConsistirNome("Brasil"));
            // An empty name is refused, so the message is non-empty.
            Assert.NotEqual("", BancoDAL.ConsistirNome(""));
            Assert.Equal("", BancoDAL.Incluir(new Banco { Codigo = "001", Nome = "Brasil" }));
            var b = new Banco { Codigo = "001" };
            Assert.Equal("", BancoDAL.Ler(b));
            b.Nome = "Banco do Brasil";
            Assert.Equal("", BancoDAL.Alterar(b));
            // A fresh Banco is read so that the name checked comes from the database, not from the
            // object just changed. This Ler's own result is not asserted.
            b = new Banco { Codigo = "001" };
            BancoDAL.Ler(b);
            Assert.Equal("Banco do Brasil", b.Nome);
            Assert.Equal("", BancoDAL.Excluir(b));
            Assert.NotEqual("", BancoDAL.Ler(new Banco { Codigo = "001" }));
        }

        [Fact]
        public void Territorios()
        {
            Assert.Equal("", TerritorioDAL.ConsistirCodigo("T1") + TerritorioDAL.ConsistirNome("Norte"));
            Assert.Equal("", TerritorioDAL.Incluir(new Territorio { Codigo = "T1", Nome = "Norte" }));
            // The F1 search lists the new territory's code in the first column of the first row.
            Assert.Equal("T1", Pesquisa(TerritorioDAL.GetQuery()).Rows[0][0]);
            var t = new Territorio { Codigo = "T1" };
            Assert.Equal("", TerritorioDAL.Ler(t));
            t.Nome = "Norte e Nordeste";
            Assert.Equal("", TerritorioDAL.Alterar(t));
            Assert.Equal("", TerritorioDAL.Ler(t));
            Assert.Equal("Norte e Nordeste", t.Nome);
            Assert.Equal("", TerritorioDAL.Excluir(t));
            Assert.NotEqual("", TerritorioDAL.Ler(new Territorio { Codigo = "T1" }));
        }

        [Fact]
        public void RegioesFiscais()
        {
            // RegiaoDAL mixes instance and static members. The checks, Incluir, Alterar, Excluir
            // and GetQuery go through this instance, while Ler is called on the class.
            var dal = new RegiaoDAL();
            Assert.Equal("", dal.ConsistirCodigo("RF1") + dal.ConsistirNome("Sudeste"));
            Assert.NotEqual("", dal.ConsistirNome(""));
            Assert.Equal("", dal.Incluir(new Regiao { Codigo = "RF1", Nome = "Sudeste" }));
            Assert.Equal("RF1", Pesquisa(dal.GetQuery()).Rows[0][0]);
            var r = new Regiao { Codigo = "RF1" };
            Assert.Equal("", RegiaoDAL.Ler(r));
            r.Nome = "Leste";
            Assert.Equal("", dal.Alterar(r));
            Assert.Equal("", RegiaoDAL.Ler(r));
            Assert.Equal("Leste", r.Nome);
            Assert.Equal("", dal.Excluir(r));
            Assert.NotEqual("", RegiaoDAL.Ler(new Regiao { Codigo = "RF1" }));
        }

        [Fact]
        public void Unidades()
        {
            Assert.Equal("", UnidadeDAL.ConsistirCodigo("KG") + UnidadeDAL.ConsistirNome("Quilograma"));
            Assert.Equal("", UnidadeDAL.Incluir(new Unidade { Codigo = "KG", Nome = "Quilograma" }));
            var u = new Unidade { Codigo = "KG" };
            Assert.Equal("", UnidadeDAL.Ler(u));
            u.Nome = "Quilo";
            Assert.Equal("", UnidadeDAL.Alterar(u));
            Assert.Equal("", UnidadeDAL.Ler(u));
            Assert.Equal("Quilo", u.Nome);
            Assert.Equal("", UnidadeDAL.Excluir(u));
            Assert.NotEqual("", UnidadeDAL.Ler(new Unidade { Codigo = "KG" }));
        }

        [Fact]
        public void GruposDeImpostosEDePrecos()
        {
            // Both screens keep their rows in Grupos, told apart by Finalidade: the same code may
            // stand in each.
            Assert.Equal("", GrupoImpostoDAL.ConsistirCodigo("G1") + GrupoImpostoDAL.ConsistirNome("Tributados"));
            Assert.Equal("", GrupoPrecoDAL.ConsistirCodigo("G1") + GrupoPrecoDAL.ConsistirNome("Varejo"));
            // The same code G1 is included for each purpose, and both inserts return "".
            Assert.Equal("", GrupoImpostoDAL.Incluir(new GrupoImposto { Codigo = "G1", Nome = "Tributados" }));
            Assert.Equal("", GrupoPrecoDAL.Incluir(new GrupoPreco { Codigo = "G1", Nome = "Varejo" }));
            var gi = new GrupoImposto { Codigo = "G1" };
            var gp = new GrupoPreco { Codigo = "G1" };
            Assert.Equal("", GrupoImpostoDAL.Ler(gi));
            Assert.Equal("", GrupoPrecoDAL.Ler(gp));
            gp.Nome = "Atacado";
            Assert.Equal("", GrupoPrecoDAL.Alterar(gp));
            // After the price group is renamed, the tax group with the same code still reads
            // Tributados, so Alterar changed only the row of its own purpose.
            Assert.Equal("", GrupoImpostoDAL.Ler(gi));
            Assert.Equal("Tributados", gi.Nome);
            Assert.Equal("", GrupoPrecoDAL.Ler(gp));
            Assert.Equal("Atacado", gp.Nome);
            Assert.Equal("", GrupoImpostoDAL.Excluir(gi));
            Assert.NotEqual("", GrupoImpostoDAL.Ler(new GrupoImposto { Codigo = "G1" }));
            // Deleting the tax group leaves price group G1 readable.
            Assert.Equal("", GrupoPrecoDAL.Ler(new GrupoPreco { Codigo = "G1" }));
            Assert.Equal("", GrupoPrecoDAL.Excluir(gp));
            Assert.NotEqual("", GrupoPrecoDAL.Ler(new GrupoPreco { Codigo = "G1" }));
        }

        [Fact]
        public void TiposDeClifor()
        {
            Assert.Equal("", CliforTipoDAL.ConsistirCodigo("C") + CliforTipoDAL.ConsistirNome("Cliente"));
            // A two-character code is refused while "C" passes.
            Assert.NotEqual("", CliforTipoDAL.ConsistirCodigo("CL"));
            Assert.Equal("", CliforTipoDAL.Incluir(new CliforTipo { Codigo = "C", Nome = "Cliente" }));
            var t = new CliforTipo { Codigo = "C" };
            Assert.Equal("", CliforTipoDAL.Ler(t));
            t.Nome = "Cliente final";
            Assert.Equal("", CliforTipoDAL.Alterar(t));
            Assert.Equal("", CliforTipoDAL.Ler(t));
            Assert.Equal("Cliente final", t.Nome);
            Assert.Equal("", CliforTipoDAL.Excluir(t));
            Assert.NotEqual("", CliforTipoDAL.Ler(new CliforTipo { Codigo = "C" }));
        }

        [Fact]
        public void Estados()
        {
            // The rate is written "18,00" with a comma decimal, the text form the check is given
            // here.
            Assert.Equal("", EstadoDAL.ConsistirPais("BRASIL") + EstadoDAL.ConsistirSigla("MG") +
                             EstadoDAL.ConsistirNome("Minas Gerais") + EstadoDAL.ConsistirAliquota("18,00"));
            // XX is refused as a state abbreviation.
            Assert.NotEqual("", EstadoDAL.ConsistirSigla("XX"));
            var e = new Estado { Pais = "BRASIL", Sigla = "MG", Nome = "Minas Gerais", AliquotaPadraoICMS = 18m };
            Assert.Equal("", EstadoDAL.Incluir(e));
            // Another state of the same rate: the table is keyed by Sigla.
            Assert.Equal("", EstadoDAL.Incluir(new Estado { Pais = "BRASIL", Sigla = "SP", Nome = "Sao Paulo", AliquotaPadraoICMS = 18m }));
            // Only Sigla is set before Ler, so Pais, Nome and the rate come from the row.
            e = new Estado { Sigla = "MG" };
            Assert.Equal("", EstadoDAL.Ler(e));
            e.AliquotaPadraoICMS = 17.5m;
            Assert.Equal("", EstadoDAL.Alterar(e));
            Assert.Equal("", EstadoDAL.Ler(e));
            // The changed rate of 17.5 reads back exactly, half included.
            Assert.Equal(17.5m, e.AliquotaPadraoICMS);
            Assert.Equal("", EstadoDAL.Excluir(e));
            Assert.NotEqual("", EstadoDAL.Ler(new Estado { Sigla = "MG" }));
        }

        [Fact]
        public void Equipes()
        {
            // XPreco's text "1,5" uses a comma for the decimal.
            Assert.Equal("", EquipeDAL.ConsistirCodigo("E1") + EquipeDAL.ConsistirNome("Norte") +
                             EquipeDAL.ConsistirXComissao("1") + EquipeDAL.ConsistirXPreco("1,5") +
                             EquipeDAL.ConsistirOpVinculado("ADM"));
            Assert.Equal("", EquipeDAL.Incluir(new Equipe { Codigo = "E1", Nome = "Norte", XComissao = 1, XPreco = 1.5m, OpVinculado = "ADM" }));
            var e = new Equipe { Codigo = "E1" };
            Assert.Equal("", EquipeDAL.Ler(e));
            // XPreco comes back as stored (its column was text, and read back ten thousand times over).
            Assert.Equal(1.5m, e.XPreco);
            e.Nome = "Sul";
            Assert.Equal("", EquipeDAL.Alterar(e));
            Assert.Equal("", EquipeDAL.Ler(e));
            Assert.Equal("Sul", e.Nome);
            // XPreco still reads 1.5 after Alterar wrote the object back, so the rewrite keeps the
            // value as it was read.
            Assert.Equal(1.5m, e.XPreco);
            Assert.Equal("", EquipeDAL.Excluir(e));
            Assert.NotEqual("", EquipeDAL.Ler(new Equipe { Codigo = "E1" }));
        }

        [Fact]
        public void NCMsECest()
        {
            // Both the six-digit code and its four-digit short form pass the code check.
            Assert.Equal("", NCMDAL.ConsistirCodigo("220210") + NCMDAL.ConsistirCodigo("2202") +
                             NCMDAL.ConsistirDenominacao("Aguas") + NCMDAL.ConsistirAliquota("4,5"));
            // The CEST's NCM check fails before the NCM exists; once NCMDAL.Incluir has run, the
            // same check passes below.
            Assert.NotEqual("", CestDAL.ConsistirNCM("220210"));
            var n = new NCM { Codigo = "220210", CodigoResumido = "2202", Denominacao = "Aguas", AliquotaImpostoNac = 4.5m, AliquotaImpostoOrigem = "M" };
            Assert.Equal("", NCMDAL.Incluir(n));
            n = new NCM { Codigo = "220210" };
            Assert.Equal("", NCMDAL.Ler(n));
            Assert.Equal(4.5m, n.AliquotaImpostoNac);
            Assert.Equal("M", n.AliquotaImpostoOrigem);

            // fmCest: the NCM must exist; the key is code and NCM.
            Assert.Equal("", CestDAL.ConsistirCodigo("0300100") + CestDAL.ConsistirNCM("220210") + CestDAL.ConsistirDescricao("Agua mineral"));
            var c = new Cest { Codigo = "0300100", Descricao = "Agua mineral" };
            // The Cest's NCM is an object, and its code is set member by member.
            c.NCM.Codigo = "220210";
            Assert.Equal("", CestDAL.Incluir(c));
            c = new Cest { Codigo = "0300100" };
            c.NCM.Codigo = "220210";
            Assert.Equal("", CestDAL.Ler(c));
            // Given the code and the NCM code, Ler also fills the NCM's Denominacao from the NCM
            // row.
            Assert.Equal("Aguas", c.NCM.Denominacao);
            c.Descricao = "Agua mineral natural";
            Assert.Equal("", CestDAL.Alterar(c));
            Assert.Equal("", CestDAL.Ler(c));
            Assert.Equal("Agua mineral natural", c.Descricao);
            Assert.Equal("", CestDAL.Excluir(c));
            Assert.NotEqual("", CestDAL.Ler(c));

            // The NCM is changed and deleted only after its CEST is deleted, so no CEST row still
            // names it.
            n.Denominacao = "Aguas minerais";
            Assert.Equal("", NCMDAL.Alterar(n));
            Assert.Equal("", NCMDAL.Ler(n));
            Assert.Equal("Aguas minerais", n.Denominacao);
            Assert.Equal("", NCMDAL.Excluir(n));
            Assert.NotEqual("", NCMDAL.Ler(new NCM { Codigo = "220210" }));
        }

        [Fact]
        public void CSTs()
        {
            Assert.Equal("", CSTDAL.ConsistirCodigo("00") + CSTDAL.ConsistirImposto("ICMS") + CSTDAL.ConsistirEntSai("E") +
                             CSTDAL.ConsistirDescricao("Tributada") + CSTDAL.ConsistirContraPartida("50") + CSTDAL.ConsistirTributado("S"));
            // The key is CodImposto, EntSai and Codigo together.
            var c = new CST { CodImposto = "ICMS", EntSai = "E", Codigo = "00", Descricao = "Tributada", ContraPartida = "50", Tributado = "S" };
            Assert.Equal("", CSTDAL.Incluir(c));
            c = new CST { CodImposto = "ICMS", EntSai = "E", Codigo = "00" };
            Assert.Equal("", CSTDAL.Ler(c));
            Assert.Equal("50", c.ContraPartida);
            // The same tax and code with EntSai "S" is not found, so the direction is part of the
            // key.
            Assert.NotEqual("", CSTDAL.Ler(new CST { CodImposto = "ICMS", EntSai = "S", Codigo = "00" }));
            c.Descricao = "Tributada integralmente";
            Assert.Equal("", CSTDAL.Alterar(c));
            Assert.Equal("", CSTDAL.Ler(c));
            Assert.Equal("Tributada integralmente", c.Descricao);
            Assert.Equal("", CSTDAL.Excluir(c));
            Assert.NotEqual("", CSTDAL.Ler(new CST { CodImposto = "ICMS", EntSai = "E", Codigo = "00" }));
        }

        [Fact]
        public void Especies()
        {
            // ConsistirEndTEF accepts an empty text.
            Assert.Equal("", EspecieDAL.ConsistirCodigo("CAR1") + EspecieDAL.ConsistirTipo("R") + EspecieDAL.ConsistirNome("Visa") +
                             EspecieDAL.ConsistirEndTEF("") + EspecieDAL.ConsistirPermitePrazo("S") +
                             EspecieDAL.ConsistirFlagCaixa("S") + EspecieDAL.ConsistirFlagPDV("N"));
            var e = new Especie { Codigo = "CAR1", Tipo = "R", Nome = "Visa", EndTef = "", PermitePrazo = "S", FlagCaixa = "S", FlagPDV = "N" };
            Assert.Equal("", EspecieDAL.Incluir(e));
            e = new Especie { Codigo = "CAR1" };
            Assert.Equal("", EspecieDAL.Ler(e));
            // The PDV flag "N" set on inclusion reads back.
            Assert.Equal("N", e.FlagPDV);
            e.Nome = "Master";
            Assert.Equal("", EspecieDAL.Alterar(e));
            Assert.Equal("", EspecieDAL.Ler(e));
            Assert.Equal("Master", e.Nome);
            Assert.Equal("", EspecieDAL.Excluir(e));
            Assert.NotEqual("", EspecieDAL.Ler(new Especie { Codigo = "CAR1" }));
        }

        [Fact]
        public void CategoriasDeCredito()
        {
            // The limit is checked as the text "5000,00", with a comma decimal.
            Assert.Equal("", CategoriaCreditoDAL.ConsistirCodigo("CA1") + CategoriaCreditoDAL.ConsistirNome("Varejo") +
                             CategoriaCreditoDAL.ConsistirLimite("5000,00") + CategoriaCreditoDAL.ConsistirMultaAtraso("2") +
                             CategoriaCreditoDAL.ConsistirStatus("A") + CategoriaCreditoDAL.ConsistirClasse("N"));
            // LimiteMensal and VrDescMax are saved here although none of the checks above covers
            // them.
            var c = new CategoriaCredito { Codigo = "CA1", Nome = "Varejo", Limite = 5000, LimiteMensal = 2000, MultaAtraso = 2, VrDescMax = 100 };
            Assert.Equal("", CategoriaCreditoDAL.Incluir(c));
            c = new CategoriaCredito { Codigo = "CA1" };
            Assert.Equal("", CategoriaCreditoDAL.Ler(c));
            // The screen shows what Ler reads and writes it back on Alterar: the fine must come back.
            Assert.Equal(2m, c.MultaAtraso);
            c.Nome = "Varejo especial";
            Assert.Equal("", CategoriaCreditoDAL.Alterar(c));
            Assert.Equal("", CategoriaCreditoDAL.Ler(c));
            Assert.Equal("Varejo especial", c.Nome);
            // MultaAtraso is still 2 after Alterar wrote back what Ler read.
            Assert.Equal(2m, c.MultaAtraso);
            Assert.Equal("", CategoriaCreditoDAL.Excluir(c));
            Assert.NotEqual("", CategoriaCreditoDAL.Ler(new CategoriaCredito { Codigo = "CA1" }));
        }
    }
}
