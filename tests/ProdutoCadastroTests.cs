/*
 * Each test drives one register DAL through the same path and checks results by their returned
 * strings, where an empty string means success and any text is an error message. So Ler fails
 * before a row exists, the Consistir checks pass, Incluir succeeds, the search finds the code, Ler
 * reads it back, Alterar and Excluir succeed, and Ler fails again. Parent rows (groups, subgroups,
 * units, CST) are inserted directly with BancoTeste.Executar before the DAL that checks them runs.
 * The Pesquisa helper runs a DAL's query the way the F1 search does.
 */
using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// The product register screens' jobs (fmProdutosGrupos, fmProdutosSubgrupos, fmProdutosFamilias,
// fmMarcas, fmProdutosAlternativos), through the DAL calls each makes in its order: the code's
// lookup, the checks, include, the F1 search (its first column goes into the code field), read
// back, change, delete. ProdutoDAL's own path is in DALCadastroTests.
public class ProdutoCadastroTests
{
    /// <summary>
    /// xUnit builds a new instance for each Fact, so every test starts from a freshly rebuilt
    /// database.
    /// </summary>
    public ProdutoCadastroTests()
    {
        BancoTeste.Novo();
    }

    /// <summary>
    /// Returns the "Pesquisa" table that PesquisaDAL.Pesquisar fills, so a test can read Rows[0][0]
    /// as the code the search hands back.
    /// </summary>
    static DataTable Pesquisa(string sql)
    {
        var ds = new DataSet();
        PesquisaDAL.Pesquisar(sql, ds);
        return ds.Tables["Pesquisa"];
    }

    [Fact]
    public void GrupoDeProdutoIncluiAchaAlteraExclui()
    {
        var g = new ProdutoGrupo(); g.Codigo = "01";
        Assert.NotEqual("", ProdutoGrupoDAL.Ler(g));
        // Each Consistir returns "" when the value is valid, so the concatenation is "" only if
        // every check passes; a single message makes the assert fail.
        Assert.Equal("", ProdutoGrupoDAL.ConsistirCodigo("01") + ProdutoGrupoDAL.ConsistirNome("Ferragens"));
        g.Nome = "Ferragens";
        Assert.Equal("", ProdutoGrupoDAL.Incluir(g));
        // Only one group exists, so the first row of the search is that group.
        Assert.Equal("01", Pesquisa(new ProdutoGrupoDAL().GetQuery()).Rows[0][0]);
        g = new ProdutoGrupo(); g.Codigo = "01";
        Assert.Equal("", ProdutoGrupoDAL.Ler(g));
        Assert.Equal("Ferragens", g.Nome);
        g.Nome = "Ferragens Gerais";
        Assert.Equal("", ProdutoGrupoDAL.Alterar(g));
        Assert.Equal("", ProdutoGrupoDAL.Excluir(g));
        // After Excluir the same code is not found, so Ler returns a message again.
        Assert.NotEqual("", ProdutoGrupoDAL.Ler(g));
    }

    [Fact]
    public void GrupoDeProdutoAlteraEExcluiSemTocarOGrupoDeImpostosDeMesmoCodigo()
    {
        // A row in Grupos with the same code '01' but Finalidade 'IM'; the final assert requires
        // the product group's Alterar and Excluir to leave this row and its name untouched.
        BancoTeste.Executar("insert into Grupos (Empresa, Finalidade, Grupo, Nome) values ('001', 'IM', '01', 'Tributados')");
        var g = new ProdutoGrupo(); g.Codigo = "01"; g.Nome = "Ferragens";
        Assert.Equal("", ProdutoGrupoDAL.Incluir(g));
        g.Nome = "Ferragens Gerais";
        Assert.Equal("", ProdutoGrupoDAL.Alterar(g));
        Assert.Equal("", ProdutoGrupoDAL.Excluir(g));
        Assert.Equal("Tributados", BancoTeste.Valor("select Nome from Grupos where Finalidade = 'IM' and Grupo = '01'"));
    }

    [Fact]
    public void SubgrupoIncluiAchaPeloCodigoAlteraExclui()
    {
        // The parent is a Grupos row with Finalidade 'PR', which ConsistirGrupo("01") must accept.
        BancoTeste.Executar("insert into Grupos (Empresa, Finalidade, Grupo, Nome) values ('001', 'PR', '01', 'Ferragens')");
        var s = new ProdutoSubgrupo(); s.Grupo = "01"; s.Codigo = "05";
        Assert.NotEqual("", ProdutoSubgrupoDAL.Ler(s));
        Assert.Equal("", ProdutoSubgrupoDAL.ConsistirGrupo("01") + ProdutoSubgrupoDAL.ConsistirCodigo("05") + ProdutoSubgrupoDAL.ConsistirNome("Parafusos"));
        s.Nome = "Parafusos";
        Assert.Equal("", ProdutoSubgrupoDAL.Incluir(s));
        Assert.Equal("05", Pesquisa(ProdutoSubgrupoDAL.GetQuery()).Rows[0][0]);
        s = new ProdutoSubgrupo(); s.Grupo = "01"; s.Codigo = "05";
        Assert.Equal("", ProdutoSubgrupoDAL.Ler(s));
        Assert.Equal("Parafusos", s.Nome);
        s.Nome = "Parafusos e Porcas";
        Assert.Equal("", ProdutoSubgrupoDAL.Alterar(s));
        Assert.Equal("", ProdutoSubgrupoDAL.Excluir(s));
        Assert.NotEqual("", ProdutoSubgrupoDAL.Ler(s));
    }

    [Fact]
    public void FamiliaIncluiAchaPeloCodigoAlteraExclui()
    {
        BancoTeste.Executar("insert into Grupos (Empresa, Finalidade, Grupo, Nome) values ('001', 'PR', '01', 'Ferragens')");
        // A family needs its group and the subgroup under that group; ConsistirSubgrupo takes both
        // codes because a subgroup code is checked within its group.
        BancoTeste.Executar("insert into Subgrupos (Empresa, Grupo, Subgrupo, Nome) values ('001', '01', '05', 'Parafusos')");
        var f = new ProdutoFamilia(); f.Grupo = "01"; f.Subgrupo = "05"; f.Codigo = "03";
        Assert.NotEqual("", ProdutoFamiliaDAL.Ler(f));
        Assert.Equal("", ProdutoFamiliaDAL.ConsistirGrupo("01") + ProdutoFamiliaDAL.ConsistirSubgrupo("01", "05")
            + ProdutoFamiliaDAL.ConsistirCodigo("03") + ProdutoFamiliaDAL.ConsistirNome("Sextavados"));
        f.Nome = "Sextavados";
        Assert.Equal("", ProdutoFamiliaDAL.Incluir(f));
        Assert.Equal("03", Pesquisa(ProdutoFamiliaDAL.GetQuery()).Rows[0][0]);
        f = new ProdutoFamilia(); f.Grupo = "01"; f.Subgrupo = "05"; f.Codigo = "03";
        Assert.Equal("", ProdutoFamiliaDAL.Ler(f));
        Assert.Equal("Sextavados", f.Nome);
        f.Nome = "Sextavados Inox";
        Assert.Equal("", ProdutoFamiliaDAL.Alterar(f));
        Assert.Equal("", ProdutoFamiliaDAL.Excluir(f));
        Assert.NotEqual("", ProdutoFamiliaDAL.Ler(f));
    }

    [Fact]
    public void MarcaIncluiAchaAlteraExclui()
    {
        var m = new Marca(); m.Codigo = "01";
        Assert.NotEqual("", MarcaDAL.Ler(m));
        Assert.Equal("", MarcaDAL.ConsistirCodigo("01") + MarcaDAL.ConsistirNome("Marca Um"));
        m.Nome = "Marca Um";
        Assert.Equal("", MarcaDAL.Incluir(m));
        Assert.Equal("01", Pesquisa(new MarcaDAL().GetQuery()).Rows[0][0]);
        m = new Marca(); m.Codigo = "01";
        Assert.Equal("", MarcaDAL.Ler(m));
        m.Nome = "Marca Dois";
        Assert.Equal("", MarcaDAL.Alterar(m));
        Assert.Equal("", MarcaDAL.Excluir(m));
        Assert.NotEqual("", MarcaDAL.Ler(m));
    }

    // Each screen reads its group's rights by its own name (PermissaoDAL.Ler on open): a group holds
    // one row per screen.
    [Fact]
    public void PermissoesDoGrupoSaoPorTela()
    {
        // Two rows for group ADM under different screen names, with different flags, so reading
        // one screen must not pick up the other's values.
        Assert.Equal("", PermissaoDAL.Incluir("ADM", "fmmarcas", "S", "S", "S", "S", "S", "S"));
        Assert.Equal("", PermissaoDAL.Incluir("ADM", "fmprodutoGrupos", "S", "N", "N", "S", "S", "S"));
        Comum.OperadorLiberacao = "G";
        var p = new Permissao();
        // fmprodutoGrupos was stored with "S" then "N", and those are what Incluir and Alterar
        // read back; fmmarcas, all "S", would give "S" for both.
        PermissaoDAL.Ler("ADM", "fmprodutoGrupos", p);
        Assert.Equal("S", p.Incluir);
        Assert.Equal("N", p.Alterar);
    }

    [Fact]
    public void CodigoAlternativoIncluiAchaOProdutoAlteraExclui()
    {
        // Sets every Iniciante string property still null to "", so the product's include meets
        // empty strings rather than null in those values.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
        // The rows ProdutoDAL.Incluir checks: the unit UN, the group 0001 with Finalidade 'PR'
        // plus GI ('IM') and GP ('PC'), which the product uses as its tax and price groups, the
        // subgroup and family under 0001, and the NCM code.
        foreach (string sql in new[] {
            "insert into Unidades (Empresa, Codigo, Nome) values ('001', 'UN', 'Unidade')",
            "insert into Grupos (Empresa, Finalidade, Grupo, Nome) values ('001', 'PR', '0001', 'Ferragens'), ('001', 'IM', 'GI', 'Impostos'), ('001', 'PC', 'GP', 'Preços')",
            "insert into Subgrupos (Empresa, Grupo, Subgrupo, Nome) values ('001', '0001', '05', 'Parafusos')",
            "insert into Familias (Empresa, Grupo, Subgrupo, Familia, Nome) values ('001', '0001', '05', '03', 'Sextavados')",
            "insert into NCM (Codigo, Denominacao) values ('73181500', 'Parafusos')" })
            BancoTeste.Executar(sql);
        // Four taxes times two directions give eight CST rows with code '00', one for each of the
        // eight CST fields set to "00" on the product below.
        foreach (string imp in new[] { "ICMS", "IPI", "PIS", "COF" })
            foreach (string es in new[] { "E", "S" })
                BancoTeste.Executar("insert into CST (Imposto, EntSai, Codigo, Descricao) values (?, ?, '00', 'x')", imp, es);
        var produto = new Produto();
        produto.Codigo = "P001"; produto.Nome = "Parafuso"; produto.Unidade = "UN"; produto.CodFornecedor = ""; produto.CodMarca = ""; produto.CodCest = "";
        produto.Grupo.Codigo = "0001"; produto.Subgrupo.Codigo = "05"; produto.Familia.Codigo = "03";
        produto.GrupoImposto.Codigo = "GI"; produto.GrupoPreco.Codigo = "GP"; produto.NCM.Codigo = "73181500";
        produto.CodCSTEntrada = produto.CodCSTSaida = produto.CodCSTEntradaIPI = produto.CodCSTSaidaIPI = "00";
        produto.CodCSTEntradaPIS = produto.CodCSTSaidaPIS = produto.CodCSTEntradaCOFINS = produto.CodCSTSaidaCOFINS = "00";
        // The alternative code needs an existing product, so the main product P001 is included
        // first.
        Assert.Equal("", ProdutoDAL.Incluir(produto));

        var a = new ProdutoAlternativo(); a.Codigo = "7891234567895";
        Assert.NotEqual("", ProdutoAlternativoDAL.Ler(a));
        // The code and the GTIN are the same barcode value, with type BAR.
        Assert.Equal("", ProdutoAlternativoDAL.ConsistirCodigo("7891234567895") + ProdutoAlternativoDAL.ConsistirProduto("P001")
            + ProdutoAlternativoDAL.ConsistirNome("Parafuso caixa") + ProdutoAlternativoDAL.ConsistirUnidade("UN") + ProdutoAlternativoDAL.ConsistirTipo("BAR")
            + ProdutoAlternativoDAL.ConsistirGTIN("7891234567895"));
        var principal = new Produto(); principal.Codigo = "P001";
        // LerCodigo finds P001 and fills principal.Seq, which the alternative stores as
        // SeqProduto.
        Assert.Equal("", ProdutoDAL.LerCodigo(principal));
        a = new ProdutoAlternativo(); a.Codigo = "7891234567895"; a.SeqProduto = principal.Seq; a.CodProduto = "P001";
        a.Nome = "Parafuso caixa"; a.Unidade = "UN"; a.Tipo = "BAR"; a.GTIN = "7891234567895";
        Assert.Equal("", ProdutoAlternativoDAL.Incluir(a));
        Assert.Equal("7891234567895", Pesquisa(ProdutoAlternativoDAL.GetQuery()).Rows[0][0]);
        a = new ProdutoAlternativo(); a.Codigo = "7891234567895";
        Assert.Equal("", ProdutoAlternativoDAL.Ler(a));
        Assert.Equal("P001", a.CodProduto);
        // The product is found again by that code (as an order or a note reads it).
        var achado = new Produto(); achado.Codigo = "7891234567895"; achado.Seq = "";
        // Ler given the alternative code must resolve to P001's Seq; Seq was blanked first so that
        // a match cannot come from a leftover value.
        Assert.Equal("", ProdutoDAL.Ler(achado));
        Assert.Equal(principal.Seq, achado.Seq);
        a.Nome = "Parafuso caixa 100";
        Assert.Equal("", ProdutoAlternativoDAL.Alterar(a));
        Assert.Equal("", ProdutoAlternativoDAL.Excluir(a));
        // After the alternative is deleted its code is no longer found.
        Assert.NotEqual("", ProdutoAlternativoDAL.Ler(a));
    }
}
