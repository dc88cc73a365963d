using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// The jobs of the cost-centre, nature and payment-term screens (fmCCustosGrupos,
// fmNaturezasGrupos), through the DAL calls each makes in its order: the code's lookup, the
// checks, include, read back, change, delete. CCustoDAL's own path is in DALCadastroTests.
public class CCustoNaturezaCPGTests
{
    public CCustoNaturezaCPGTests()
    {
        BancoTeste.Novo();
    }

    [Fact]
    public void GrupoDeCentrosDeCustoIncluiLeAlteraExclui()
    {
        var g = new CCustoGrupo(); g.Codigo = "1";
        Assert.NotEqual("", CCustoGrupoDAL.Ler(g));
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
}
