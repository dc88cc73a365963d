using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// The product register screens' jobs (fmProdutosGrupos, fmProdutosSubgrupos, fmProdutosFamilias,
// fmMarcas), through the DAL calls each makes in its order: the code's lookup, the checks, include,
// the F1 search (its first column goes into the code field), read back, change, delete.
public class ProdutoCadastroTests
{
    public ProdutoCadastroTests()
    {
        BancoTeste.Novo();
    }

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
        Assert.Equal("", ProdutoGrupoDAL.ConsistirCodigo("01") + ProdutoGrupoDAL.ConsistirNome("Ferragens"));
        g.Nome = "Ferragens";
        Assert.Equal("", ProdutoGrupoDAL.Incluir(g));
        Assert.Equal("01", Pesquisa(new ProdutoGrupoDAL().GetQuery()).Rows[0][0]);
        g = new ProdutoGrupo(); g.Codigo = "01";
        Assert.Equal("", ProdutoGrupoDAL.Ler(g));
        Assert.Equal("Ferragens", g.Nome);
        g.Nome = "Ferragens Gerais";
        Assert.Equal("", ProdutoGrupoDAL.Alterar(g));
        Assert.Equal("", ProdutoGrupoDAL.Excluir(g));
        Assert.NotEqual("", ProdutoGrupoDAL.Ler(g));
    }

    [Fact]
    public void SubgrupoIncluiAchaPeloCodigoAlteraExclui()
    {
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
        Assert.Equal("", PermissaoDAL.Incluir("ADM", "fmmarcas", "S", "S", "S", "S", "S", "S"));
        Assert.Equal("", PermissaoDAL.Incluir("ADM", "fmprodutoGrupos", "S", "N", "N", "S", "S", "S"));
        Comum.OperadorLiberacao = "G";
        var p = new Permissao();
        PermissaoDAL.Ler("ADM", "fmprodutoGrupos", p);
        Assert.Equal("S", p.Incluir);
        Assert.Equal("N", p.Alterar);
    }
}
