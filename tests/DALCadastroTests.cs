/*
 * Runs the branch, seller, cost centre and product DALs through insert, read-back, change and
 * delete on an empty test database, plus refusals of repeated or invalid input. The constructor
 * blanks Iniciante's null strings, sets the product group starters, and seeds the territory,
 * fiscal region, team, cost-centre group, unit, groups, subgroup, family, NCM and CST rows that
 * the builders name by code. Sellers and cost centres need branch F1, so those tests include
 * NovaFilial first. Each DAL call returns an empty string on success and a message otherwise.
 */
using System;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// ProdutoDAL, FilialDAL, VendedorDAL, CCustoDAL: include, read back, change, delete, and one refusal each.
public class DALCadastroTests
{
    public DALCadastroTests()
    {
        BancoTeste.Novo();
        // The models' constructors read the starters ParametroDAL.Carga sets at start; blank ones here.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
        Comum.LocalFaturamento = "";
        // These starters use the G001, 01, 01 codes inserted below, the same codes NovoProduto
        // uses.
        Iniciante.GrupoProduto = "G001"; Iniciante.SubgrupoProduto = "01"; Iniciante.Familia = "01";
        Executar(
            "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'T1', 'Território', 'VD')",
            "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'RF1', 'Região', 'FS')",
            "insert into Equipes (Empresa, Codigo, Nome) values ('001', 'E1', 'Equipe')",
            "insert into CCustosGrupos (Empresa, Codigo, Nome) values ('001', 'G1', 'Grupo')",
            "insert into Unidades (Empresa, Codigo, Nome) values ('001', 'UN', 'Unidade')",
            "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'G001', 'Grupo', 'PR')",
            "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GI', 'Impostos', 'IM')",
            "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GP', 'Preços', 'PC')",
            "insert into Subgrupos (Empresa, Grupo, Subgrupo, Nome) values ('001', 'G001', '01', 'Sub')",
            "insert into Familias (Empresa, Grupo, Subgrupo, Familia, Nome) values ('001', 'G001', '01', '01', 'Fam')",
            "insert into NCM (Codigo, Denominacao) values ('22021000', 'Águas')");
        // Four taxes times E and S give eight CST rows with code 00, one for each of the eight CST
        // fields NovoProduto sets to "00".
        foreach (string imp in new[] { "ICMS", "IPI", "PIS", "COF" })
            foreach (string es in new[] { "E", "S" })
                Executar("insert into CST (Imposto, EntSai, Codigo, Descricao) values ('" + imp + "', '" + es + "', '00', 'x')");
    }

    static void Executar(params string[] comandos)
    {
        foreach (string c in comandos) BancoTeste.Executar(c);
    }

    /// <summary>
    /// Territory T1 and fiscal region RF1 exist from the constructor.
    /// </summary>
    static Filial NovaFilial()
    {
        var f = new Filial();
        f.Codigo = "F1"; f.Nome = "Matriz"; f.CNPJ = "11222333000181"; f.Estado = "MG";
        f.CodTerritorio = "T1"; f.CodRegiaoFiscal = "RF1";
        f.Endereco.Logradouro = "Rua A"; f.Endereco.Cidade = "Belo Horizonte"; f.Endereco.CEP = "30000000";
        return f;
    }

    [Fact]
    public void FilialIncluiLeAlteraExclui()
    {
        Assert.Equal("", FilialDAL.Incluir(NovaFilial()));
        var f = new Filial(); f.Codigo = "F1";
        Assert.Equal("", FilialDAL.Ler(f));
        Assert.Equal("11222333000181", f.CNPJ);
        f.Nome = "Filial Centro";
        Assert.Equal("", FilialDAL.Alterar(f));
        Assert.Equal("", FilialDAL.Ler(f));
        Assert.Equal("Filial Centro", f.Nome);
        Assert.Equal("", FilialDAL.Excluir(f));
        Assert.NotEqual("", FilialDAL.Ler("F1"));
    }

    [Fact]
    public void FilialRecusaCodigoRepetidoECNPJInvalido()
    {
        FilialDAL.Incluir(NovaFilial());
        // A second include of code F1 is refused, and F2, whose CNPJ differs only in its last
        // digit, is refused with a message naming CNPJ.
        Assert.NotEqual("", FilialDAL.Incluir(NovaFilial()));
        var f = NovaFilial(); f.Codigo = "F2"; f.CNPJ = "11222333000182";
        Assert.Contains("CNPJ", FilialDAL.Incluir(f));
    }

    /// <summary>
    /// T1 and E1 come from the constructor, but F1 exists only if the test has included NovaFilial
    /// first.
    /// </summary>
    static Vendedor NovoVendedor()
    {
        var v = new Vendedor();
        v.Codigo = "V1"; v.Nome = "Vendedor Um"; v.CodTerritorio = "T1"; v.CodEquipe = "E1"; v.CodFilial = "F1";
        v.CodOpVinculado = ""; v.Endereco.Estado = "MG";
        return v;
    }

    [Fact]
    public void VendedorIncluiLeAlteraExclui()
    {
        FilialDAL.Incluir(NovaFilial());
        Assert.Equal("", VendedorDAL.Incluir(NovoVendedor()));
        var v = new Vendedor(); v.Codigo = "V1";
        Assert.Equal("", VendedorDAL.Ler(v));
        Assert.Equal("E1", v.CodEquipe);
        v.Tipo = "E";
        Assert.Equal("", VendedorDAL.Alterar(v));
        Assert.Equal("", VendedorDAL.Ler(v));
        // Ler fills TipoNome from Tipo: "E" reads back as "Externo".
        Assert.Equal("Externo", v.TipoNome);
        Assert.Equal("", VendedorDAL.Excluir(v));
        Assert.NotEqual("", VendedorDAL.Ver("V1"));
    }

    [Fact]
    public void VendedorRecusaFilialInexistente()
    {
        var v = NovoVendedor();
        // No branch was included, so the include is refused with a message naming Filial.
        Assert.Contains("Filial", VendedorDAL.Incluir(v));
        // Consistir with the code returns a message, as it does for a product after its delete.
        Assert.NotEqual("", VendedorDAL.Consistir("V1"));
    }

    static CCusto NovoCCusto()
    {
        var c = new CCusto();
        c.Codigo = "C1"; c.Nome = "Administração"; c.NomeReduzido = "Adm"; c.CodGrupo = "G1"; c.Estado = "MG";
        c.CodFilial = "F1"; c.Limite = 1500;
        return c;
    }

    [Fact]
    public void CCustoIncluiLeAlteraExclui()
    {
        FilialDAL.Incluir(NovaFilial());
        Assert.Equal("", CCustoDAL.Incluir(NovoCCusto()));
        var c = new CCusto(); c.Codigo = "C1";
        Assert.Equal("", CCustoDAL.Ler(c));
        Assert.Equal(1500m, c.Limite);
        c.Tipo = "P";
        Assert.Equal("", CCustoDAL.Alterar(c));
        Assert.Equal("", CCustoDAL.Ler(c));
        // Ler turns Tipo "P" into TipoNome "Produtivo".
        Assert.Equal("Produtivo", c.TipoNome);
        Assert.Equal("", CCustoDAL.Excluir(c));
        Assert.NotEqual("", CCustoDAL.Ler("C1"));
    }

    [Fact]
    public void CCustoRecusaNomeVazio()
    {
        FilialDAL.Incluir(NovaFilial());
        var c = NovoCCusto(); c.Nome = "";
        Assert.Contains("Nome", CCustoDAL.Incluir(c));
        Assert.NotEqual("", CCustoDAL.Consistir("C1"));
    }

    /// <summary>
    /// Every code here matches a constructor row; supplier, brand and CEST are left blank.
    /// </summary>
    static Produto NovoProduto()
    {
        var p = new Produto();
        p.Codigo = "P1"; p.Nome = "Água mineral"; p.Unidade = "UN"; p.CodFornecedor = ""; p.CodMarca = ""; p.CodCest = "";
        p.Grupo.Codigo = "G001"; p.Subgrupo.Codigo = "01"; p.Familia.Codigo = "01";
        p.GrupoImposto.Codigo = "GI"; p.GrupoPreco.Codigo = "GP"; p.NCM.Codigo = "22021000";
        p.CodCSTEntrada = p.CodCSTSaida = p.CodCSTEntradaIPI = p.CodCSTSaidaIPI = "00";
        p.CodCSTEntradaPIS = p.CodCSTSaidaPIS = p.CodCSTEntradaCOFINS = p.CodCSTSaidaCOFINS = "00";
        p.PrecoVenda1 = 2.5m;
        return p;
    }

    [Fact]
    public void ProdutoIncluiLeAlteraExclui()
    {
        Assert.Equal("", ProdutoDAL.Incluir(NovoProduto()));
        var p = new Produto(); p.Codigo = "P1";
        // LerCodigo reads by product code and fills Seq, which the Ler below must find again from
        // Codigo alone.
        Assert.Equal("", ProdutoDAL.LerCodigo(p));
        Assert.Equal(2.5m, p.PrecoVenda1);
        // By Codigo through the principal alternative code, as MVDAL and PedidoDAL read it.
        var q = new Produto(); q.Codigo = "P1"; q.Seq = "";
        Assert.Equal("", ProdutoDAL.Ler(q));
        Assert.Equal(p.Seq, q.Seq);
        Assert.Equal("", ProdutoDAL.ConsistirSeq(p.Seq));
        p.PrecoVenda1 = 3m;
        Assert.Equal("", ProdutoDAL.Alterar(p));
        ProdutoDAL.LerCodigo(p);
        Assert.Equal(3m, p.PrecoVenda1);
        Assert.Equal("", ProdutoDAL.Excluir(p));
        Assert.NotEqual("", ProdutoDAL.Consistir("P1"));
        Assert.NotEqual("", ProdutoDAL.Ler(q));
    }

    [Fact]
    public void ProdutoRecusaCodigoRepetidoEGTINInvalido()
    {
        ProdutoDAL.Incluir(NovoProduto());
        Assert.NotEqual("", ProdutoDAL.Incluir(NovoProduto()));
        var p = NovoProduto(); p.Codigo = "P2"; p.GTIN = "123";
        // A GTIN of "123" is refused with a message naming GTIN.
        Assert.Contains("GTIN", ProdutoDAL.Incluir(p));
    }

    [Fact]
    public void AtualizarMoveOSaldoDaFilialDaNota()
    {
        ProdutoDAL.Incluir(NovoProduto());
        var p = new Produto(); p.Codigo = "P1"; ProdutoDAL.LerCodigo(p);
        // The same note is included twice at branch F1: as EF with 10 units, then as SC with 4,
        // leaving a balance of 10 − 4 = 6.
        var nota = new MV(); nota.Fato = "EF"; nota.Operacao = "INCL"; nota.Filial.Codigo = "F1";
        var item = new NotaItem(); item.Produto = p; item.Quantidade = 10; item.Proporcao = 1;
        nota.Itens.Add(item);
        Assert.Equal("", ProdutoDAL.Atualizar(nota));
        nota.Fato = "SC"; item.Quantidade = 4;
        Assert.Equal("", ProdutoDAL.Atualizar(nota));
        ProdutoDAL.LerCodigo(p);
        // AgregarSaldos fills the total Saldo and the per-branch Saldos list; only F1 has a
        // balance, so the list has one entry.
        ProdutoDAL.AgregarSaldos(p);
        Assert.Equal(6m, p.Saldo);
        Assert.Single(p.Saldos);
        Assert.Equal("F1", p.Saldos[0].CodFilial);
        Assert.Equal(6m, p.Saldos[0].Saldo);
    }
}
