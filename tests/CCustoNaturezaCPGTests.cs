/*
 * Drives the DAL calls of the cost-centre group, nature group, nature and payment-term screens on
 * a fresh database per test. It then checks, through Integra.CPG, that an order's payment rule
 * finds a saved term. The constructor blanks Iniciante's unset string properties instead of
 * calling ParametroDAL.Carga. Two tests share CondicaoDuasParcelas, which inserts the rows a
 * parcel names and returns an unsaved two-parcel term. One of those tests includes, reads, changes
 * and deletes the term; the other saves it and links it to a filter before calling Integra.CPG.
 */
using System;
using System.Data;
using System.Linq;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Servico;
using Tests;
using Xunit;

// The jobs of the cost-centre, nature and payment-term screens (fmCCustosGrupos, fmCCustos,
// fmNaturezasGrupos, fmNaturezas, fmCPG), through the DAL calls each makes in its order: the
// code's lookup, the checks, include, the F1 search, read back, change, delete. CCustoDAL's own
// path is in DALCadastroTests.
public class CCustoNaturezaCPGTests
{
    /// <summary>
    /// Reflection goes over Iniciante's static properties, and GetValue(null) reads each one. Only
    /// string properties still null get "", so values that are already set are kept.
    /// </summary>
    public CCustoNaturezaCPGTests()
    {
        BancoTeste.Novo();
        // The models' constructors read the starters ParametroDAL.Carga sets at start; blank ones here.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
    }

    [Fact]
    public void GrupoDeCentrosDeCustoIncluiLeAlteraExclui()
    {
        var g = new CCustoGrupo(); g.Codigo = "1";
        // The group is not saved yet, so Ler returns a message; the screen reads that as a new
        // code.
        Assert.NotEqual("", CCustoGrupoDAL.Ler(g));
        // A fresh object follows the failed Ler, so Incluir gets only the code and the name.
        g = new CCustoGrupo(); g.Codigo = "1";
        Assert.Equal("", CCustoGrupoDAL.ConsistirCodigo("1") + CCustoGrupoDAL.ConsistirNome("Grupo Um"));
        g.Nome = "Grupo Um";
        Assert.Equal("", CCustoGrupoDAL.Incluir(g));
        g = new CCustoGrupo(); g.Codigo = "1";
        Assert.Equal("", CCustoGrupoDAL.Ler(g));
        Assert.Equal("Grupo Um", g.Nome);
        g.Nome = "Grupo Alterado";
        Assert.Equal("", CCustoGrupoDAL.Alterar(g));
        Assert.Equal("", CCustoGrupoDAL.Excluir(g));
        Assert.NotEqual("", CCustoGrupoDAL.Ler(g));
    }

    [Fact]
    public void GrupoDeNaturezasIncluiLeAlteraExclui()
    {
        var g = new NaturezaGrupo(); g.Codigo = "01";
        Assert.NotEqual("", NaturezaGrupoDAL.Ler(g));
        g = new NaturezaGrupo(); g.Codigo = "01";
        Assert.Equal("", NaturezaGrupoDAL.ConsistirCodigo("01") + NaturezaGrupoDAL.ConsistirNome("Receitas"));
        g.Nome = "Receitas";
        Assert.Equal("", NaturezaGrupoDAL.Incluir(g));
        g = new NaturezaGrupo(); g.Codigo = "01";
        Assert.Equal("", NaturezaGrupoDAL.Ler(g));
        Assert.Equal("Receitas", g.Nome);
        g.Nome = "Receitas Gerais";
        Assert.Equal("", NaturezaGrupoDAL.Alterar(g));
        Assert.Equal("", NaturezaGrupoDAL.Excluir(g));
        Assert.NotEqual("", NaturezaGrupoDAL.Ler(g));
    }

    // fmCCustos shows the limit read back as "N2" (with the thousands separator) and checks that
    // text again when the centre is changed.
    [Fact]
    public void LimiteMostradoPelaTelaPassaNaConsistencia()
    {
        Assert.Equal("", CCustoDAL.ConsistirLimite(1500m.ToString("N2")));
        // Three decimals are refused: "1.500,001" has one digit more than N2 writes.
        Assert.NotEqual("", CCustoDAL.ConsistirLimite("1.500,001"));
    }

    [Fact]
    public void NaturezaDeReceitaIncluiAchaAlteraExclui()
    {
        // Group 01 is inserted directly so that ConsistirGrupo and Incluir find the group the
        // nature names.
        BancoTeste.Executar("insert into NaturezasGrupos (Empresa, Codigo, Nome) values ('001', '01', 'Receitas')");
        var n = new Natureza(); n.Codigo = "1102";
        Assert.NotEqual("", NaturezaDAL.Ler(n));
        Assert.Equal("", NaturezaDAL.ConsistirCodigo("1102") + NaturezaDAL.ConsistirNome("Vendas de serviços") + NaturezaDAL.ConsistirTipo("R") + NaturezaDAL.ConsistirGrupo("01"));
        n = new Natureza(); n.Codigo = "1102"; n.Nome = "Vendas de serviços"; n.Tipo = "R"; n.CodGrupo = "01";
        Assert.Equal("", NaturezaDAL.Incluir(n));
        var ds = new DataSet();
        PesquisaDAL.Pesquisar(new NaturezaDAL().GetQuery(), ds);
        // The search fills a table named Pesquisa, and the new nature's code is expected in the
        // first column of its first row.
        Assert.Equal("1102", ds.Tables["Pesquisa"].Rows[0][0]);
        n = new Natureza(); n.Codigo = "1102";
        Assert.Equal("", NaturezaDAL.Ler(n));
        Assert.Equal("R", n.Tipo);
        n.Nome = "Vendas de serviços MG";
        Assert.Equal("", NaturezaDAL.Alterar(n));
        Assert.Equal("", NaturezaDAL.Excluir(n));
        Assert.NotEqual("", NaturezaDAL.Ler(n));
    }

    /// <summary>
    /// Inserts the nature, species and wallet rows that each parcel points at, then builds term
    /// "30" with parcels due at 30 and 60 days and Taxa 50 each. The inserts run on every call, so
    /// each test calls it at most once on its database.
    /// </summary>
    static CPG CondicaoDuasParcelas()
    {
        BancoTeste.Executar("insert into Naturezas (Empresa, Codigo, Nome) values ('001', '1101', 'Vendas')");
        BancoTeste.Executar("insert into Especies (Empresa, Codigo, Nome) values ('001', 'DP', 'Duplicata')");
        BancoTeste.Executar("insert into Portadores (Empresa, Codigo, Nome) values ('001', 'CAR', 'Carteira')");
        var c = new CPG(); c.Codigo = "30"; c.Nome = "30 e 60 dias"; c.Tipo = "P"; c.Status = "A"; c.DiaVencPrestacao = 10;
        foreach (int dias in new[] { 30, 60 })
        {
            // Parcela is dias / 30 as text: 30 gives "1" and 60 gives "2", the order in which Ler
            // returns them.
            var p = new CPGParcela(); p.CodCPG = "30"; p.Parcela = (dias / 30).ToString(); p.Dias = dias; p.Taxa = 50; p.FormaContagem = "EM";
            p.Natureza.Codigo = "1101"; p.Especie.Codigo = "DP"; p.Carteira.Codigo = "CAR"; p.Bandeira = "VISA";
            c.Parcelas.Add(p);
        }
        return c;
    }

    [Fact]
    public void CondicaoComDuasParcelasIncluiLeAlteraExclui()
    {
        CPG c = CondicaoDuasParcelas();
        // Ler fails before Incluir because the code is still free.
        Assert.NotEqual("", CPGDAL.Ler(new CPG { Codigo = "30" }));
        Assert.Equal("", CPGDAL.Consistir(c));
        Assert.Equal("", CPGDAL.Incluir(c));
        var lida = new CPG { Codigo = "30" };
        Assert.Equal("", CPGDAL.Ler(lida));
        // The parcels come back in order with their nature, species, wallet and flag, so Incluir
        // wrote the parcel rows along with the term.
        Assert.Equal(new[] { "1", "2" }, lida.Parcelas.Select(p => p.Parcela));
        Assert.All(lida.Parcelas, p => Assert.Equal("1101 DP CAR VISA", p.Natureza.Codigo + " " + p.Especie.Codigo + " " + p.Carteira.Codigo + " " + p.Bandeira));
        lida.Nome = "30 e 60 dias DDL";
        // Consistir runs again on the object that Ler filled, as the screen checks before Alterar.
        Assert.Equal("", CPGDAL.Consistir(lida));
        Assert.Equal("", CPGDAL.Alterar(lida));
        Assert.Equal("", CPGDAL.Excluir(lida));
        Assert.NotEqual("", CPGDAL.Ler(new CPG { Codigo = "30" }));
    }

    // The payment rule of an order finds the term the screen saved, with its parcels' due dates
    // Dias days ahead and their shares of the amount.
    [Fact]
    public void IntegraAchaACondicaoComVencimentosEmDias()
    {
        Assert.Equal("", CPGDAL.Incluir(CondicaoDuasParcelas()));
        // Filter RV, order 1, is for fact SC. Every text range runs from '' to 'Z' and the value
        // from 0 to 999999, so the order built below falls inside all of them.
        BancoTeste.Executar("insert into FiltrosCPG (Codigo, Ordem, Fato, AgenteI, AgenteS, TipoAgenteI, TipoAgenteS, NatOperacaoI, NatOperacaoS, CatCredI, CatCredS, CFOPI, CFOPS, OperadorI, OperadorS, DestinacaoI, DestinacaoS, FilialI, FilialS, RegiaoFiscalOrigemI, RegiaoFiscalOrigemS, RegiaoFiscalDestinoI, RegiaoFiscalDestinoS, FormaNegociacaoI, FormaNegociacaoS, RegiaoVendasI, RegiaoVendasS, LocalFatI, LocalFatS, ValorI, ValorS, NaturezaI, NaturezaS) values ('RV', '1', 'SC', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', '', 'Z', 0, 999999, '', 'Z')");
        // FiltrosCPGCPG links filter RV to term 30, which is the term the rule should return.
        BancoTeste.Executar("insert into FiltrosCPGCPG (Codigo, CPG) values ('RV', '30')");
        // Only the fact, agent, nature and value are set, and 1000 lies inside the filter's value
        // range.
        var intra = new Intra { Fato = "SC", CodAgente = "F001", CodNatureza = "1101", Valor = 1000m };
        Assert.Equal("", Integra.CPG(intra));
        // Single fails unless exactly one term was selected.
        CPG achada = intra.CPGSelecionadas.Single();
        Assert.Equal("30", achada.Codigo);
        // With two parcels of Taxa 50, the amount of 1000 splits as 500 and 500. Each due date is
        // today plus the parcel's Dias (30 and 60), compared by date only.
        Assert.Equal(new[] { 500m, 500m }, achada.Parcelas.Select(p => p.Valor));
        Assert.Equal(new[] { DateTime.Today.AddDays(30), DateTime.Today.AddDays(60) }, achada.Parcelas.Select(p => p.Data.Date));
    }
}
