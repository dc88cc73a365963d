/*
 * Tests for client advances, payables with their payments and receivables with their receipts,
 * driven through the same DAL calls, in the same order, that the screens make. The constructor
 * seeds every code the titles and advances point to, plus one cash account holding 100, and sets
 * the static defaults on Comum and Iniciante. Each test then checks, includes, reads back, changes
 * or deletes, and confirms the result. It confirms through the DAL's empty-string-on-success
 * replies, through raw column reads with BancoTeste.Valor, and through the cash balance that Saldo
 * reads.
 */
using System;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// fmAdiantamentos, fmCPagar with fmPagamentos, fmCReceber with fmRecebimentos: each job through the
// Persistencia.Cadastro DAL calls the screen makes, in its order.
public class TitulosTests
{
    public TitulosTests()
    {
        // xUnit builds a new instance for each test, so this runs before every test. The reads of
        // Seq 1 and the row counts below rely on the store holding only the rows seeded here.
        BancoTeste.Novo();
        Comum.OperadorLiberacao = "G"; Comum.CodFilial = "001";
        new Iniciante();
        // The advances and titles built below set no nature, cost centre or species of their own.
        // These defaults match the N1, CC1 and $ rows seeded next.
        Iniciante.Natureza = "N1"; Iniciante.CCusto = "CC1"; Iniciante.Especie = "$";
        BancoTeste.Executar("insert into Especies (Codigo, Nome) values ('$', 'Dinheiro')");
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N1', 'Despesas')");
        BancoTeste.Executar("insert into CCustos (Empresa, Codigo, Nome, Limite) values ('001', 'CC1', 'Adm', 0)");
        BancoTeste.Executar("insert into Clientes (Codigo, Nome) values ('C001', 'Cliente Um')");
        // The cash account's Grupo points to this group.
        BancoTeste.Executar("insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'CX11', 'Caixas', 'CX')");
        BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', '001', 'Matriz', 1, 0, 0, 0, '2020-01-01')");
        BancoTeste.Executar("insert into Portadores (Codigo, Nome) values ('CART', 'Carteira')");
        // CP1 has Tipo C and is the buyer put on payables. VD1 below has Tipo V and belongs to
        // team E1, the team a receivable read back is expected to carry.
        BancoTeste.Executar("insert into Vendedores (Empresa, Codigo, Nome, Tipo, Estatus, XComissao) values ('001', 'CP1', 'Comprador', 'C', 'A', 0)");
        BancoTeste.Executar("insert into Equipes (Codigo, Nome) values ('E1', 'Equipe')");
        BancoTeste.Executar("insert into Vendedores (Empresa, Codigo, Nome, Tipo, Estatus, Equipe, XComissao) values ('001', 'VD1', 'Vendedor', 'V', 'A', 'E1', 0)");
        // The starting balance of 100 is the base of every cash check. An advance of 50 gives 150,
        // a payment of 300 gives -200 and its reversal brings it back to 100, and a receipt of 300
        // gives 400.
        BancoTeste.Executar("insert into CaixaContas (Seq, Codigo, Nome, Grupo, Tipo, Saldo, SaldoBloqueado, PercJurosMes, LinhasExtrato, Filial) values ('000000000002', 'CAIXA1', 'Caixa', 'CX11', 'C', 100, 0, 0, 300, '001')");
    }

    static decimal Saldo()
    {
        var c = new Caixa(); c.Codigo = "CAIXA1";
        // The balance is returned only after the account is found, so a missing account fails here
        // and not as a wrong number.
        Assert.Equal("", CaixaDAL.Ler(c));
        return c.Saldo;
    }

    [Fact]
    public void AdiantamentoDeClienteEntraNoCaixaEMudaObservacao()
    {
        var dal = new AdiantamentoDAL();
        // A blank advance is not found, and Ler answers with a message.
        Assert.NotEqual("", AdiantamentoDAL.Ler(new Adiantamento()));
        Assert.NotEqual("", dal.ConsistirClifor(""));
        // Each check returns "" when its field passes, so the joined string is empty only if all
        // ten pass. Values are strings as typed on screen, with a decimal comma.
        Assert.Equal("", dal.ConsistirNumero("0") + dal.ConsistirClifor("C001") + dal.ConsistirData(DateTime.Now.ToString())
            + dal.ConsistirConta("CAIXA1") + dal.ConsistirValor("50,00") + dal.ConsistirEspecie("$")
            + dal.ConsistirNatureza("N1") + dal.ConsistirCCusto("CC1") + dal.ConsistirHistorico("") + dal.ConsistirDocumento(""));
        var a = new Adiantamento(); a.CodClifor = "C001"; a.CodCaixa = "CAIXA1"; a.Valor = 50; a.Observacao = "Sinal";
        Assert.Equal("", dal.Incluir(a));
        // 100 already in the account plus the advance of 50.
        Assert.Equal(150m, Saldo());
        // This is the first advance in the new store, so it is Seq 1.
        var lido = new Adiantamento(); lido.Seq = 1;
        Assert.Equal("", AdiantamentoDAL.Ler(lido));
        Assert.Equal("CAIXA1", lido.CodCaixa);
        lido.Observacao = "Sinal confirmado"; lido.Documento = "REC-1";
        Assert.Equal("", dal.Alterar(lido));
        // The raw column proves that Alterar wrote the document to the row and did not only keep
        // it in memory.
        Assert.Equal("REC-1", BancoTeste.Valor("select Documento from Adiantamentos where Seq = 1"));
        // Reading into the same object overwrites the fields changed above, so the check below
        // shows what was stored.
        Assert.Equal("", AdiantamentoDAL.Ler(lido));
        Assert.Equal("Sinal confirmado", lido.Observacao);
    }

    // The document typed when the advance is included comes back when fmAdiantamentos reads it.
    [Fact]
    public void AdiantamentoGuardaODocumento()
    {
        var a = new Adiantamento(); a.CodClifor = "C001"; a.CodCaixa = "CAIXA1"; a.Valor = 50; a.Documento = "REC-1";
        Assert.Equal("", new AdiantamentoDAL().Incluir(a));
        var lido = new Adiantamento(); lido.Seq = 1;
        Assert.Equal("", AdiantamentoDAL.Ler(lido));
        Assert.Equal("REC-1", lido.Documento);
    }

    // An advance whose nature or cost centre does not exist is refused, not stored out of Ler's reach.
    [Fact]
    public void AdiantamentoComNaturezaOuCentroDeCustoInexistenteERecusado()
    {
        // NX is not seeded, so the inclusion is refused.
        var a = new Adiantamento(); a.CodClifor = "C001"; a.CodCaixa = "CAIXA1"; a.Valor = 50; a.CodNatureza = "NX";
        Assert.NotEqual("", new AdiantamentoDAL().Incluir(a));
        a.CodNatureza = "N1"; a.CodCCusto = "CCX";
        Assert.NotEqual("", new AdiantamentoDAL().Incluir(a));
        // Neither refused attempt left a row behind.
        Assert.Equal(0L, BancoTeste.Valor("select count(*) from Adiantamentos"));
    }

    // fmCPagar's Confirmar: the title with the screen's supplier, wallet and buyer.
    static Financeiro Titulo(decimal numero)
    {
        // Nature, cost centre and species come from the Iniciante defaults.
        var t = new Financeiro(); t.Numero = numero; t.Parcela = "1"; t.Valor = 300; t.Posicao = "P";
        t.CodClifor = "C001"; t.CodCarteira = "CART"; t.CodVendedor = "CP1"; t.Texto = "Compra";
        return t;
    }

    [Fact]
    public void ContaAPagarIncluiLeAlteraExclui()
    {
        var dal = new CPagarDAL();
        // Before it is included, the title is not found.
        Assert.NotEqual("", CPagarDAL.Ler(Titulo(100)));
        Assert.NotEqual("", dal.ConsistirValor(""));
        Assert.Equal("", dal.ConsistirFilial("001") + dal.ConsistirNumero("100") + dal.ConsistirDataVenc(DateTime.Now.ToString())
            + dal.ConsistirPosicao("P") + dal.ConsistirValor("300,00") + dal.ConsistirEspecie("$") + dal.ConsistirNatureza("N1")
            + dal.ConsistirCCusto("CC1") + dal.ConsistirTexto("Compra") + dal.ConsistirDocumento(""));
        Assert.Equal("", dal.Incluir(Titulo(100)));
        var t = Titulo(100);
        Assert.Equal("", CPagarDAL.Ler(t));
        Assert.Equal("P", t.Posicao);
        t.Texto = "Compra urgente";
        Assert.Equal("", dal.Alterar(t));
        Assert.Equal("Compra urgente", BancoTeste.Valor("select Texto from CPagar where Numero = 100"));
        Assert.Equal("", dal.Excluir(t));
        // After Excluir, the same key is no longer found.
        Assert.NotEqual("", CPagarDAL.Ler(Titulo(100)));
    }

    // A title stored with no cost centre (Ler coalesces it) is still found: Incluir does not repeat it.
    [Fact]
    public void ContaAPagarSemCentroDeCustoELidaENaoSeRepete()
    {
        var dal = new CPagarDAL();
        Assert.Equal("", dal.Incluir(Titulo(100)));
        // The cost centre is cleared directly in the table, bypassing the DAL.
        BancoTeste.Executar("update CPagar set CCusto = null where Numero = 100");
        Assert.Equal("", CPagarDAL.Ler(Titulo(100)));
        // The second inclusion of number 100 is refused because the first is still found. The
        // count of 1 confirms no copy was written.
        Assert.NotEqual("", dal.Incluir(Titulo(100)));
        Assert.Equal(1L, BancoTeste.Valor("select count(*) from CPagar where Numero = 100"));
    }

    [Fact]
    public void PagamentoLiquidaOTituloESaiDoCaixaEOEstornoDevolve()
    {
        var dal = new CPagarDAL();
        dal.Incluir(Titulo(100));
        var t = Titulo(100);
        Assert.Equal("", CPagarDAL.Ler(t));
        Assert.Equal("", dal.ConsistirCaixa("CAIXA1") + dal.ConsistirCarteira("CART") + dal.ConsistirValor("300,00"));
        // Operation PAG pays 300 from CAIXA1. The balance becomes 100 - 300 = -200.
        t.DataPag = DateTime.Now; t.VrPago = 300; t.CodCaixa = "CAIXA1"; t.Operacao = "PAG";
        Assert.Equal("", dal.Alterar(t));
        Assert.Equal(-200m, Saldo());
        t = Titulo(100);
        Assert.Equal("", CPagarDAL.Ler(t));
        // The paid title reads back with Situacao L and Motivo P.
        Assert.Equal("L", t.Situacao);
        Assert.Equal("P", t.Motivo);
        Assert.Equal(300m, t.VrPago);
        // Operation EST reverses the same 300, so the balance returns to 100 and Situacao returns
        // to A.
        t.VrPago = 300; t.CodCaixa = "CAIXA1"; t.Operacao = "EST";
        Assert.Equal("", dal.Alterar(t));
        Assert.Equal(100m, Saldo());
        Assert.Equal("A", BancoTeste.Valor("select Situacao from CPagar where Numero = 100"));
    }

    // A paid title with one supplier advance applied, among advances of other natures: the
    // applied advances of the period (Financeiro CPagarDAL.LerAplicados) list it once, with its
    // advance's nature.
    [Fact]
    public void AdiantamentoAplicadoAoPagamentoLidoUmaVezComSuaNatureza()
    {
        var dal = new CPagarDAL();
        dal.Incluir(Titulo(100));
        var t = Titulo(100);
        Assert.Equal("", CPagarDAL.Ler(t));
        t.DataPag = DateTime.Now; t.VrPago = 300; t.CodCaixa = "CAIXA1"; t.Operacao = "PAG";
        Assert.Equal("", dal.Alterar(t));
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N2', 'Fretes')");
        // A1, of nature N2, is applied with 100 to this title through AdiantamentosFornecCap. A2,
        // of nature N1, has no applied row.
        BancoTeste.Executar("insert into AdiantamentosFornec (Codigo, Fornecedor, Natureza, Valor, Saldo) values ('A1', 'C001', 'N2', 100, 0)");
        BancoTeste.Executar("insert into AdiantamentosFornec (Codigo, Fornecedor, Natureza, Valor, Saldo) values ('A2', 'C001', 'N1', 50, 50)");
        // t.Seq was filled by the Ler above.
        BancoTeste.Executar("insert into AdiantamentosFornecCap (Empresa, Codigo, SeqCPagar, VrAplicado) values ('001', 'A1', ?, 100)", t.Seq);
        // The result must hold one entry, with A1's nature and its applied 100. A2 is not listed
        // and A1 is not repeated.
        var aplicados = Persistencia.Financeiro.CPagarDAL.LerAplicados(new Selecao(), new System.Collections.Generic.List<Modelo.Financeiro.AdiantamentoTitulo>());
        Assert.Equal("N2", Assert.Single(aplicados).CodNatureza);
        Assert.Equal(100m, aplicados[0].ValorAplicado);
    }

    static Financeiro Receber()
    {
        // This is the payable title with number 200, seller VD1 and text Venda.
        var t = Titulo(200); t.CodVendedor = "VD1"; t.Texto = "Venda";
        return t;
    }

    [Fact]
    public void ContaAReceberIncluiLeAlteraExclui()
    {
        var dal = new CReceberDAL();
        Assert.NotEqual("", CReceberDAL.Ler(Receber()));
        var sem = Receber(); sem.CodClifor = "";
        // A title with no client is refused.
        Assert.NotEqual("", dal.Incluir(sem));
        Assert.Equal("", dal.Incluir(Receber()));
        var t = Receber();
        Assert.Equal("", CReceberDAL.Ler(t));
        // The team is not set on the title, so E1 can only come from VD1's team when the title is
        // read.
        Assert.Equal("E1", t.CodEquipe);
        t.Texto = "Venda entregue";
        Assert.Equal("", dal.Alterar(t));
        Assert.Equal("Venda entregue", BancoTeste.Valor("select Texto from CReceber where Numero = 200"));
        Assert.Equal("", dal.Excluir(t));
        Assert.NotEqual("", CReceberDAL.Ler(Receber()));
    }

    [Fact]
    public void ContaAReceberSemCentroDeCustoELidaENaoSeRepete()
    {
        var dal = new CReceberDAL();
        Assert.Equal("", dal.Incluir(Receber()));
        BancoTeste.Executar("update CReceber set CCusto = null where Numero = 200");
        // As with payables, a title whose cost centre is null is still found, and it blocks a
        // second inclusion.
        Assert.Equal("", CReceberDAL.Ler(Receber()));
        Assert.NotEqual("", dal.Incluir(Receber()));
        Assert.Equal(1L, BancoTeste.Valor("select count(*) from CReceber where Numero = 200"));
    }

    [Fact]
    public void RecebimentoLiquidaOTituloEEntraNoCaixa()
    {
        var dal = new CReceberDAL();
        dal.Incluir(Receber());
        var t = Receber();
        Assert.Equal("", CReceberDAL.Ler(t));
        Assert.Equal("", dal.ConsistirCaixa("CAIXA1") + dal.ConsistirValor("500,00"));
        // Operation REC receives 300 into CAIXA1, so the balance becomes 100 + 300 = 400.
        t.DataPag = DateTime.Now; t.VrPago = 300; t.CodCaixa = "CAIXA1"; t.Operacao = "REC";
        Assert.Equal("", dal.Alterar(t));
        Assert.Equal(400m, Saldo());
        t = Receber();
        Assert.Equal("", CReceberDAL.Ler(t));
        Assert.Equal("L", t.Situacao);
        Assert.Equal(300m, t.VrPago);
    }

    // The same for a received title and client advances (Financeiro CReceberDAL.LerAplicados).
    [Fact]
    public void AdiantamentoAplicadoAoRecebimentoLidoUmaVezComSuaNatureza()
    {
        var dal = new CReceberDAL();
        dal.Incluir(Receber());
        var t = Receber();
        Assert.Equal("", CReceberDAL.Ler(t));
        t.DataPag = DateTime.Now; t.VrPago = 300; t.CodCaixa = "CAIXA1"; t.Operacao = "REC";
        Assert.Equal("", dal.Alterar(t));
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N2', 'Fretes')");
        BancoTeste.Executar("insert into AdiantamentosClientes (Codigo, Cliente, Natureza) values ('A1', 'C001', 'N2')");
        BancoTeste.Executar("insert into AdiantamentosClientes (Codigo, Cliente, Natureza) values ('A2', 'C001', 'N1')");
        // Only A1, of nature N2, is applied to the received title. The client advances are seeded
        // without value columns.
        BancoTeste.Executar("insert into AdiantamentosClientesCar (Empresa, Codigo, SeqCReceber, VrAplicado) values ('001', 'A1', ?, 100)", t.Seq);
        // One entry with nature N2 is expected, as with payables.
        var aplicados = Persistencia.Financeiro.CReceberDAL.LerAplicados(new Selecao(), new System.Collections.Generic.List<Modelo.Financeiro.AdiantamentoTitulo>());
        Assert.Equal("N2", Assert.Single(aplicados).CodNatureza);
    }
}
