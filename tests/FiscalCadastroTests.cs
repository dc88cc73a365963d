/*
 * Runs the fiscal register screens' jobs against a fresh database, built by the constructor for
 * each fact, with Iniciante's null string properties set to "". Filiais inserts branches 001 and
 * 002 for the registers keyed by branch. Pesquisa runs a DAL's list query the way the F1 search
 * does and returns the "Pesquisa" table, whose first column is the code. Each fact first sees Ler
 * fail, then expects the checks to pass, and then includes, searches, reads back, changes and
 * deletes, ending with a read that fails again. The remaining facts check single rules: same codes
 * in two branches, default ranges, masks and accepted value types.
 */
using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// The fiscal register screens' jobs (fmTextos, fmSeries, fmCFOP, fmTransacoes, fmTransportadoras,
// fmLocaisFaturamento, fmRegraContabil), through the DAL calls each makes in its order: the
// code's lookup, the checks, include, the F1 search (its first column goes into the code field),
// read back, change, delete.
public class FiscalCadastroTests
{
    public FiscalCadastroTests()
    {
        // Gives each fact its own database, so the codes included here never meet rows left by
        // another fact.
        BancoTeste.Novo();
        // The models' constructors read the starters ParametroDAL.Carga sets at start; blank ones here.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
    }

    static void Filiais()
    {
        // Both branches are inserted with Numero 0; the ? marks take the code, then the name.
        foreach (string f in new[] { "001", "002" })
            BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', ?, ?, 0, 0, 0, 0, '2020-01-01')", f, "Filial " + f);
    }

    static DataTable Pesquisa(string sql)
    {
        // Pesquisar fills the DataSet, and the table it fills is the one named "Pesquisa".
        var ds = new DataSet();
        PesquisaDAL.Pesquisar(sql, ds);
        return ds.Tables["Pesquisa"];
    }

    [Fact]
    public void TextoLongoIncluiAchaAlteraExclui()
    {
        var t = new Texto(); t.Codigo = "T01";
        Assert.NotEqual("", TextoDAL.Ler(t));
        // The body is 2500 characters: 2000 'a' followed by 500 'b'.
        string corpo = new string('a', 2000) + new string('b', 500);
        Assert.Equal("", TextoDAL.ConsistirCodigo("T01") + TextoDAL.ConsistirCorpo(corpo));
        t.Corpo = corpo;
        Assert.Equal("", TextoDAL.Incluir(t));
        // The first column of the first row must be the code just included, as the F1 search puts
        // it into the code field.
        Assert.Equal("T01", Pesquisa(new TextoDAL().GetQuery()).Rows[0][0]);
        t = new Texto(); t.Codigo = "T01";
        Assert.Equal("", TextoDAL.Ler(t));
        // Trim makes the check ignore trailing blanks in the stored value, but every one of the
        // 2500 characters must come back.
        Assert.Equal(corpo, t.Corpo.Trim());
        t.Corpo = "Mercadoria isenta #05";
        Assert.Equal("", TextoDAL.Alterar(t));
        Assert.Equal("", TextoDAL.Excluir(t));
        Assert.NotEqual("", TextoDAL.Ler(t));
    }

    [Fact]
    public void SerieDeCadaFilialIncluiAchaAlteraExclui()
    {
        Filiais();
        var dal = new SerieDAL();
        foreach (string f in new[] { "001", "002" })
        {
            // A failed Ler may have changed the object, so a new one is built for the checks and
            // the include.
            var s = new Serie(); s.CodFilial = f; s.Codigo = "1";
            Assert.NotEqual("", SerieDAL.Ler(s));
            s = new Serie(); s.CodFilial = f; s.Codigo = "1";
            Assert.Equal("", dal.ConsistirCodigo("1") + dal.ConsistirFilial(f) + dal.ConsistirEletronica("E"));
            s.Federal = "S"; s.Eletronica = "E";
            Assert.Equal("", dal.Incluir(s));
        }
        // The same series code in two branches gives two rows, and the second row's first column
        // is still "1".
        DataTable achadas = Pesquisa(dal.GetQuery());
        Assert.Equal(2, achadas.Rows.Count);
        Assert.Equal("1", achadas.Rows[1][0]);
        var serie = new Serie(); serie.CodFilial = "002"; serie.Codigo = "1";
        Assert.Equal("", SerieDAL.Ler(serie));
        Assert.Equal("E", serie.Eletronica);
        serie.Municipal = "S";
        Assert.Equal("", dal.Alterar(serie));
        Assert.Equal("", dal.Excluir(serie));
        Assert.NotEqual("", SerieDAL.Ler(serie));
        // Deleting the series of branch 002 must leave the series of branch 001 in place.
        Assert.Equal("", SerieDAL.Ver("001", "1"));
    }

    [Fact]
    public void CFOPIncluiAchaAlteraExclui()
    {
        var c = new CFOP(); c.Codigo = "5102";
        Assert.NotEqual("", CFOPDAL.Ler(c));
        // The counterpart code may be the same as the code itself.
        Assert.Equal("", CFOPDAL.ConsistirCodigo("5102") + CFOPDAL.ConsistirContraPartida("5102", "5102") + CFOPDAL.ConsistirNome("Venda")
            + CFOPDAL.ConsistirNomeExtenso("Venda de mercadoria") + CFOPDAL.ConsistirDescricao("Venda de mercadoria adquirida"));
        c = new CFOP(); c.Codigo = "5102"; c.ContraPartida = "5102"; c.Nome = "Venda"; c.NomeExtenso = "Venda de mercadoria";
        c.Descricao = "Venda de mercadoria adquirida"; c.EntSai = "S"; c.Destinacao = "R"; c.SaiCliente = "S"; c.Bonificacao = "S";
        Assert.Equal("", CFOPDAL.Incluir(c));
        Assert.Equal("5102", Pesquisa(CFOPDAL.GetQueryF1()).Rows[0][0]);
        c = new CFOP(); c.Codigo = "5102";
        Assert.Equal("", CFOPDAL.Ler(c));
        Assert.Equal("S", c.Bonificacao);
        c.Nome = "Venda de mercadoria";
        Assert.Equal("", CFOPDAL.Alterar(c));
        Assert.Equal("", CFOPDAL.Excluir(c));
        Assert.NotEqual("", CFOPDAL.Ler(c));
    }

    [Fact]
    public void TransacaoIncluiAchaAlteraExclui()
    {
        // TransacaoDAL.ConsistirNatureza and Incluir look up this nature, 1101.
        BancoTeste.Executar("insert into Naturezas (Empresa, Codigo, Nome) values ('001', '1101', 'Vendas')");
        var t = new Transacao(); t.Codigo = "VD1";
        Assert.NotEqual("", TransacaoDAL.Ler(t));
        Assert.Equal("", TransacaoDAL.ConsistirCodigo("VD1") + TransacaoDAL.ConsistirNome("Venda") + TransacaoDAL.ConsistirDescricao("Venda a cliente")
            + TransacaoDAL.ConsistirNatureza("1101") + TransacaoDAL.ConsistirTipo("S"));
        t = new Transacao(); t.Codigo = "VD1"; t.Nome = "Venda"; t.Descricao = "Venda a cliente"; t.CodNatureza = "1101"; t.Tipo = "S"; t.FlagSC = "S";
        Assert.Equal("", TransacaoDAL.Incluir(t));
        Assert.Equal("VD1", Pesquisa(TransacaoDAL.GetQueryF1()).Rows[0][0]);
        t = new Transacao(); t.Codigo = "VD1";
        Assert.Equal("", TransacaoDAL.Ler(t));
        Assert.Equal("1101", t.CodNatureza);
        t.FlagEC = "S";
        Assert.Equal("", TransacaoDAL.Alterar(t));
        Assert.Equal("", TransacaoDAL.Excluir(t));
        Assert.NotEqual("", TransacaoDAL.Ler(t));
    }

    [Fact]
    public void TransportadoraIncluiAchaAlteraExclui()
    {
        // The client F001 becomes the carrier's Fornecedor; after Ler, its name must come from
        // this row.
        BancoTeste.Executar("insert into Clientes (Empresa, Codigo, Nome, Estado, Datta, DattaInclusao, DattaNascimento, UltimaCompra, HabilitacaoDatta, Renda, Compras, DiasAtraso, MorAtraso, XComissao, XCusto, EnderecoNumero, Qualidade) values ('001', 'F001', 'Fornecedor Um', 'MG', '2020-01-01', '2020-01-01', '2020-01-01', '2020-01-01', '2020-01-01', 0, 0, 0, 0, 0, 0, '10', 0)");
        var t = new Transportadora(); t.Codigo = "TR1";
        Assert.NotEqual("", TransportadoraDAL.Ler(t));
        t = new Transportadora(); t.Codigo = "TR1"; t.Nome = "Transportes Minas"; t.Placa = "ABC1234"; t.Tipo = "T";
        t.Endereco.Logradouro = "Rua B 100"; t.Endereco.CodMunicipio = "3106200"; t.Endereco.Estado = "MG"; t.Fornecedor.Codigo = "F001";
        Assert.Equal("", TransportadoraDAL.Consistir(t));
        Assert.Equal("", TransportadoraDAL.Incluir(t));
        Assert.Equal("TR1", Pesquisa(TransportadoraDAL.GetQuery()).Rows[0][0]);
        t = new Transportadora(); t.Codigo = "TR1";
        Assert.Equal("", TransportadoraDAL.Ler(t));
        Assert.Equal("Fornecedor Um", t.Fornecedor.Nome);
        Assert.Equal("MG", t.Endereco.Estado);
        t.ModeloVeiculo = "FH";
        Assert.Equal("", TransportadoraDAL.Alterar(t));
        Assert.Equal("", TransportadoraDAL.Excluir(t));
        Assert.NotEqual("", TransportadoraDAL.Ler(t));
    }

    [Fact]
    public void LocalDeFaturamentoIncluiAchaAlteraExclui()
    {
        Filiais();
        // ConsistirCaixa and the include look up this cash account, CX1, of branch 001.
        BancoTeste.Executar("insert into CaixaContas (Empresa, Codigo, Nome, Filial, Seq) values ('001', 'CX1', 'Caixa Loja', '001', 1)");
        var l = new LocalFaturamento(); l.CodFilial = "001"; l.Codigo = "L1";
        Assert.NotEqual("", LocalFaturamentoDAL.Ler(l));
        Assert.Equal("", LocalFaturamentoDAL.ConsistirFilial("001") + LocalFaturamentoDAL.ConsistirCodigo("L1") + LocalFaturamentoDAL.ConsistirNome("Loja Centro")
            + LocalFaturamentoDAL.ConsistirCaixa("CX1") + LocalFaturamentoDAL.ConsistirSerie("001", "") + LocalFaturamentoDAL.ConsistirModeloNota("55"));
        l = new LocalFaturamento(); l.CodFilial = "001"; l.Codigo = "L1"; l.Nome = "Loja Centro"; l.CodCaixa = "CX1"; l.CodSerie = ""; l.ModeloNota = "55";
        Assert.Equal("", LocalFaturamentoDAL.Incluir(l));
        Assert.Equal("L1", Pesquisa(LocalFaturamentoDAL.GetQuery()).Rows[0][0]);
        l = new LocalFaturamento(); l.CodFilial = "001"; l.Codigo = "L1";
        Assert.Equal("", LocalFaturamentoDAL.Ler(l));
        Assert.Equal("CX1", l.CodCaixa);
        l.Nome = "Loja Centro BH";
        Assert.Equal("", LocalFaturamentoDAL.Alterar(l));
        Assert.Equal("", LocalFaturamentoDAL.Excluir(l));
        Assert.NotEqual("", LocalFaturamentoDAL.Ler(l));
    }

    [Fact]
    public void LocalDeFaturamentoDeMesmoCodigoEmOutraFilial()
    {
        Filiais();
        // One cash account of branch 001 serves the places of both branches.
        BancoTeste.Executar("insert into CaixaContas (Empresa, Codigo, Nome, Filial, Seq) values ('001', 'CX1', 'Caixa Loja', '001', 1)");
        foreach (string f in new[] { "001", "002" })
        {
            var l = new LocalFaturamento(); l.CodFilial = f; l.Codigo = "L1"; l.Nome = "Loja " + f; l.CodCaixa = "CX1"; l.CodSerie = ""; l.ModeloNota = "55";
            Assert.Equal("", LocalFaturamentoDAL.Incluir(l));
        }
        var lido = new LocalFaturamento(); lido.CodFilial = "002"; lido.Codigo = "L1";
        Assert.Equal("", LocalFaturamentoDAL.Ler(lido));
        Assert.Equal("Loja 002", lido.Nome);
        Assert.Equal("", LocalFaturamentoDAL.Excluir(lido));
        // With the code-only overload, only branch 002's place is gone after its Excluir; branch
        // 001's place with the same code stays.
        Assert.Equal("", LocalFaturamentoDAL.Ler("001", "L1"));
        Assert.NotEqual("", LocalFaturamentoDAL.Ler("002", "L1"));
    }

    [Fact]
    public void RegraContabilIncluiListaAlteraExclui()
    {
        var dal = new RegraContabilDAL();
        var r = new RegraContabil(); r.Codigo = "R1";
        Assert.NotEqual("", RegraContabilDAL.Ler(r));
        Assert.Equal("", dal.ConsistirCodigo("R1") + dal.ConsistirNome("Venda a cliente") + dal.ConsistirFato("SC") + dal.ConsistirOrdem("1"));
        r = new RegraContabil(); r.Codigo = "R1"; r.Nome = "Venda a cliente"; r.Fato = "SC"; r.Ordem = "1";
        Assert.Equal("", dal.Incluir(r));
        // The F1 list is read by column name, so it must have the columns Codigo and Fato;
        // GetQuery's list is read by position.
        DataRow lista = Pesquisa(dal.GetQueryF1()).Rows[0];
        Assert.Equal("R1", lista["Codigo"]);
        Assert.Equal("SC", lista["Fato"]);
        Assert.Equal("R1", Pesquisa(dal.GetQuery()).Rows[0][0]);
        r = new RegraContabil(); r.Codigo = "R1";
        Assert.Equal("", RegraContabilDAL.Ler(r));
        r.Nome = "Venda a cliente MG";
        Assert.Equal("", dal.Alterar(r));
        Assert.Equal("", dal.Excluir(r));
        Assert.NotEqual("", RegraContabilDAL.Ler(r));
    }

    // A new rule keeps the product group range open, as every other range: "" to "z".
    [Fact]
    public void RegraContabilNovaGuardaFaixaDeGrupoAberta()
    {
        var dal = new RegraContabilDAL();
        var r = new RegraContabil(); r.Codigo = "R1"; r.Nome = "Venda a cliente"; r.Fato = "SC"; r.Ordem = "1";
        Assert.Equal("", dal.Incluir(r));
        r = new RegraContabil(); r.Codigo = "R1";
        Assert.Equal("", RegraContabilDAL.Ler(r));
        // With no group range set, a new rule is expected to store "" as the lower limit and "z"
        // as the upper one.
        Assert.Equal("", r.GrupoI);
        Assert.Equal("z", r.GrupoS);
    }

    [Fact]
    public void RegraContabilLidaEAlteradaGuardaAsFaixasDeFilialRegiaoETransacao()
    {
        var dal = new RegraContabilDAL();
        var r = new RegraContabil(); r.Codigo = "R1"; r.Nome = "Venda a cliente"; r.Fato = "SC"; r.Ordem = "1";
        // Only some range limits are set; the rest keep the model's defaults.
        r.FilialI = "001"; r.FilialS = "002"; r.RegiaoFiscalOrigemI = "MG"; r.RegiaoFiscalDestinoS = "SP"; r.TransacaoI = "T1";
        Assert.Equal("", dal.Incluir(r));
        r = new RegraContabil(); r.Codigo = "R1";
        Assert.Equal("", RegraContabilDAL.Ler(r));
        r.Nome = "Venda a cliente MG";
        Assert.Equal("", dal.Alterar(r));
        // SQLite's || joins the five columns with spaces. TransacaoI is expected in column
        // FormaNegociacaoI, and all five values must survive the Ler and Alterar in between.
        Assert.Equal("001 002 MG SP T1", BancoTeste.Valor("select FilialI || ' ' || FilialS || ' ' || RegiaoFiscalOrigemI || ' ' || RegiaoFiscalDestinoS || ' ' || FormaNegociacaoI from FiltrosCont where Codigo = 'R1'"));
    }

    // A rule keeps several masks, one per plan and value type.
    [Fact]
    public void RegraContabilGuardaDuasMascaras()
    {
        // The plan, text and analytic account 1.1 are the rows each mask names.
        BancoTeste.Executar("insert into Planos (Codigo, Nome, Tipo, MesCorte, PrimeiroMes) values ('P1', 'Plano 1', 'O', 12, 1)");
        BancoTeste.Executar("insert into Textos (Codigo, Texto) values ('T1', 'Venda')");
        BancoTeste.Executar("insert into Contas (Seq, Plano, Codigo, Nome, Tipo, Grau) values ('000000000002', 'P1', '1.1', 'Caixa', 'A', 2)");
        var r = new RegraContabil(); r.Codigo = "R1"; r.Nome = "Venda a cliente"; r.Fato = "SC"; r.Ordem = "1";
        foreach (string tipo in new[] { "VALOR", "ICMS" })
        {
            // Both masks share the rule, mask code and plan and differ only in TipoValor.
            var m = new RegraContabilMascara(); m.CodRegra = "R1"; m.CodMascara = "P1"; m.CodPlano = "P1"; m.TipoValor = tipo; m.CodTexto = "T1";
            m.CodContaDebito = "1.1"; m.CodContaCredito = "1.1";
            r.Mascaras.Add(m);
        }
        Assert.Equal("", new RegraContabilDAL().Incluir(r));
        r = new RegraContabil(); r.Codigo = "R1";
        Assert.Equal("", RegraContabilDAL.Ler(r));
        // Added as VALOR then ICMS, the masks are expected back as ICMS then VALOR.
        Assert.Equal("ICMS VALOR", r.Mascaras[0].TipoValor + " " + r.Mascaras[1].TipoValor);
    }

    // A mask linked by CONTA (as the screen stores it) must name an analytic account of its plan.
    [Fact]
    public void RegraContabilMascaraLigadaAContaExigeContaAnalitica()
    {
        BancoTeste.Executar("insert into Planos (Codigo, Nome, Tipo, MesCorte, PrimeiroMes) values ('P1', 'Plano 1', 'O', 12, 1)");
        // Account 1 has Tipo S and account 1.1 has Tipo A; the second check below refuses account
        // 1 with a message about "analítica".
        BancoTeste.Executar("insert into Contas (Seq, Plano, Codigo, Nome, Tipo, Grau) values ('000000000001', 'P1', '1', 'Ativo', 'S', 1)");
        BancoTeste.Executar("insert into Contas (Seq, Plano, Codigo, Nome, Tipo, Grau) values ('000000000002', 'P1', '1.1', 'Caixa', 'A', 2)");
        var dal = new RegraContabilDAL();
        Assert.Equal("", dal.ConsistirConta("CONTA", "P1", "1.1"));
        Assert.Contains("analítica", dal.ConsistirConta("CONTA", "P1", "1"));
        // A code with no row in the plan gives "Conta inválida".
        Assert.Contains("Conta inválida", dal.ConsistirConta("CONTA", "P1", "9"));
    }

    // The price-rule list query: the price rules, not the tax rules.
    [Fact]
    public void RegraPrecoListaAsRegrasDePreco()
    {
        BancoTeste.Executar("insert into FiltrosPrecos (Codigo, Nome, Ordem, Fato, PrecoBase) values ('P1', 'Tabela', '1', 'SC', 'TAB')");
        // A tax rule with the same Fato is inserted so that the count of 1 shows the list takes
        // rows from FiltrosPrecos only.
        BancoTeste.Executar("insert into FiltrosImp (Codigo, Nome, Fato, Imposto) values ('I1', 'ICMS', 'SC', 'ICMS')");
        DataTable lista = Pesquisa(RegraPrecoDAL.GetQuery());
        Assert.Equal(1, lista.Rows.Count);
        Assert.Equal("P1", lista.Rows[0]["Codigo"]);
    }

    [Fact]
    public void RegraContabilAceitaOsTiposDeValorDaTela()
    {
        var dal = new RegraContabilDAL();
        // Each of these value types must pass ConsistirTipoValor with an empty message.
        foreach (string tipo in new[] { "PIS", "ACRESC", "DEDCOFIN", "DEDAPESP", "CANCELADO", "DESCFIN" })
            Assert.Equal("", dal.ConsistirTipoValor(tipo));
    }
}
