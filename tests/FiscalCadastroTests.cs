using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// The fiscal register screens' jobs (fmTextos, fmSeries), through the DAL calls each makes in its
// order: the code's lookup, the checks, include, the F1 search (its first column goes into the
// code field), read back, change, delete.
public class FiscalCadastroTests
{
    public FiscalCadastroTests()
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
    public void TextoLongoIncluiAchaAlteraExclui()
    {
        var t = new Texto(); t.Codigo = "T01";
        Assert.NotEqual("", TextoDAL.Ler(t));
        string corpo = new string('a', 2000) + new string('b', 500);
        Assert.Equal("", TextoDAL.ConsistirCodigo("T01") + TextoDAL.ConsistirCorpo(corpo));
        t.Corpo = corpo;
        Assert.Equal("", TextoDAL.Incluir(t));
        Assert.Equal("T01", Pesquisa(new TextoDAL().GetQuery()).Rows[0][0]);
        t = new Texto(); t.Codigo = "T01";
        Assert.Equal("", TextoDAL.Ler(t));
        Assert.Equal(corpo, t.Corpo.Trim());
        t.Corpo = "Mercadoria isenta #05";
        Assert.Equal("", TextoDAL.Alterar(t));
        Assert.Equal("", TextoDAL.Excluir(t));
        Assert.NotEqual("", TextoDAL.Ler(t));
    }

    [Fact]
    public void SerieDeCadaFilialIncluiAchaAlteraExclui()
    {
        foreach (string f in new[] { "001", "002" })
            BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', ?, ?, 0, 0, 0, 0, '2020-01-01')", f, "Filial " + f);
        var dal = new SerieDAL();
        foreach (string f in new[] { "001", "002" })
        {
            var s = new Serie(); s.CodFilial = f; s.Codigo = "1";
            Assert.NotEqual("", SerieDAL.Ler(s));
            s = new Serie(); s.CodFilial = f; s.Codigo = "1";
            Assert.Equal("", dal.ConsistirCodigo("1") + dal.ConsistirFilial(f) + dal.ConsistirEletronica("E"));
            s.Federal = "S"; s.Eletronica = "E";
            Assert.Equal("", dal.Incluir(s));
        }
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
        Assert.Equal("", SerieDAL.Ver("001", "1"));
    }
}
