/*
 * Runs the cash-account screens' jobs against a fresh database, checking the balances CaixaDAL
 * reads back after each include, change and delete. xUnit builds a new instance for each fact, so
 * the constructor builds a new database and inserts the branch, species, nature and cost-centre
 * rows that the entry checks look up. NovaConta, Saldo and Lancar repeat the DAL calls a screen
 * makes. Each DAL call asserted here answers with a message string, where an empty string means
 * success.
 */
using System;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Tests;
using Xunit;

// fmCaixasGrupos, fmCaixas, fmCaixasSaques, fmCaixasDepositos, fmCaixasTransferencias: each job through
// the Persistencia.Cadastro DAL calls the screen makes, in its order.
public class CaixasTests
{
    /// <summary>
    /// Made once per test instance; Lancar and the facts share it for checks, includes, changes and
    /// deletes.
    /// </summary>
    readonly CaixaLancamentoDAL lancamentos = new CaixaLancamentoDAL();

    public CaixasTests()
    {
        // Must run before the static settings below, because Novo points Comum.Conexao at the new
        // database and logs in operator ADM.
        BancoTeste.Novo();
        // These are static, so their values stay set for the later tests in the same run.
        Comum.OperadorLiberacao = "G"; Comum.CodFilial = "001";
        // These defaults name the N1 and CC1 rows inserted below.
        Iniciante.Natureza = "N1"; Iniciante.CCusto = "CC1";
        // The branch row gives ConsistirFilial and the entries' branch "001" a match.
        BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', '001', 'Matriz', 1, 0, 0, 0, '2020-01-01')");
        BancoTeste.Executar("insert into Especies (Codigo, Nome) values ('$', 'Dinheiro')");
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N1', 'Despesas')");
        BancoTeste.Executar("insert into CCustos (Empresa, Codigo, Nome, Limite) values ('001', 'CC1', 'Adm', 0)");
    }

    static void NovaConta(string codigo)
    {
        // Ler returns a message while no group CX11 exists; only then is a group with the model's
        // default fields included before the account.
        if (!CaixaGrupoDAL.Ler("CX11").Equals("")) new CaixaGrupoDAL().Incluir(new CaixaGrupo());
        var c = new Caixa(); c.Codigo = codigo; c.Nome = "Conta " + codigo;
        // The new account starts with a zero balance, which DepositoSomaAoSaldoEAExclusaoTira
        // expects back after its delete.
        Assert.Equal("", new CaixaDAL().Incluir(c));
    }

    static decimal Saldo(string conta)
    {
        // Ler fills the same object, so the Saldo read from it is the stored balance after
        // whatever the test posted.
        var c = new Caixa(); c.Codigo = conta;
        Assert.Equal("", CaixaDAL.Ler(c));
        return c.Saldo;
    }

    // The screens' Confirmar: the field checks, then Incluir of an entry of the given kind.
    CaixaLancamento Lancar(string fato, string conta, string valor)
    {
        // Each Consistir returns "" when its field passes, so one Equal("") on the joined text
        // checks them all and shows every message if any fails. The same string goes to
        // ConsistirValor and to decimal.Parse, which uses the current culture.
        Assert.Equal("", lancamentos.ConsistirNumero("0") + lancamentos.ConsistirData(DateTime.Now.ToString())
            + lancamentos.ConsistirConta(conta) + lancamentos.ConsistirValor(valor) + lancamentos.ConsistirEspecie("$")
            + lancamentos.ConsistirNatureza("N1") + lancamentos.ConsistirCCusto("CC1"));
        var l = new CaixaLancamento(); l.Fato = fato; l.CodConta = conta; l.Valor = decimal.Parse(valor);
        Assert.Equal("", lancamentos.Incluir(l));
        return l;
    }

    [Fact]
    public void GrupoDeCaixaIncluiLeAlteraExclui()
    {
        var dal = new CaixaGrupoDAL();
        // A non-empty answer here shows CX20 does not exist yet, so the Incluir below adds it and
        // does not collide with an existing group.
        Assert.NotEqual("", CaixaGrupoDAL.Ler("CX20"));
        Assert.NotEqual("", dal.ConsistirNome(""));
        var g = new CaixaGrupo(); g.Codigo = "CX20"; g.Nome = "Bancos";
        Assert.Equal("", dal.ConsistirCodigo(g.Codigo) + dal.ConsistirNome(g.Nome));
        Assert.Equal("", dal.Incluir(g));
        g.Nome = "Bancos e caixas";
        Assert.Equal("", dal.Alterar(g));
        var lido = new CaixaGrupo(); lido.Codigo = "CX20";
        Assert.Equal("", CaixaGrupoDAL.Ler(lido));
        Assert.Equal("Bancos e caixas", lido.Nome);
        Assert.Equal("", dal.Excluir(lido));
        // After Excluir, Ler of the code answers with a message again.
        Assert.NotEqual("", CaixaGrupoDAL.Ler("CX20"));
    }

    [Fact]
    public void CaixaIncluiLeAlteraExclui()
    {
        new CaixaGrupoDAL().Incluir(new CaixaGrupo());
        var dal = new CaixaDAL();
        var c = new Caixa(); c.Codigo = "CAIXA1"; c.Nome = "Caixa da loja";
        Assert.NotEqual("", CaixaDAL.Ler(c.Codigo));
        Assert.NotEqual("", dal.ConsistirLinhasExtrato(""));
        // CodGrupo, CodFilial and Tipo keep the model's defaults here, and the checks must pass
        // with them.
        Assert.Equal("", dal.ConsistirCodigo(c.Codigo) + dal.ConsistirNome(c.Nome) + dal.ConsistirGrupo(c.CodGrupo)
            + dal.ConsistirFilial(c.CodFilial) + dal.ConsistirTipo(c.Tipo) + dal.ConsistirLinhasExtrato("300")
            + dal.ConsistirOperadorExclusivo(""));
        Assert.Equal("", dal.Incluir(c));
        c.Nome = "Caixa central"; c.Tipo = "T";
        Assert.Equal("", dal.Alterar(c));
        var lido = new Caixa(); lido.Codigo = "CAIXA1";
        Assert.Equal("", CaixaDAL.Ler(lido));
        Assert.Equal("Caixa central", lido.Nome);
        // Tipo "T" is expected to read back with the name "Tesouraria".
        Assert.Equal("Tesouraria", lido.TipoNome);
        Assert.Equal("", dal.Excluir(lido));
        Assert.NotEqual("", CaixaDAL.Ler("CAIXA1"));
    }

    [Fact]
    public void SaqueTiraDoSaldoEAExclusaoDevolve()
    {
        NovaConta("CAIXA1");
        Assert.NotEqual("", lancamentos.ConsistirValor(""));
        // Two entries of 30 and 20 give -50. Entry 2 is the 20 one, so deleting it leaves -30; the
        // change to Historico alone leaves -50.
        Lancar("SAQ", "CAIXA1", "30,00");
        Lancar("SAQ", "CAIXA1", "20,00");
        Assert.Equal(-50m, Saldo("CAIXA1"));
        // This database is new for each fact, and the test expects entries to be numbered 1 and 2
        // in the order they were posted.
        var l = new CaixaLancamento(); l.Numero = 2;
        Assert.Equal("", CaixaLancamentoDAL.Ler(l));
        l.Historico = "conferido";
        Assert.Equal("", lancamentos.Alterar(l));
        Assert.Equal(-50m, Saldo("CAIXA1"));
        Assert.Equal("", lancamentos.Excluir(l));
        Assert.Equal(-30m, Saldo("CAIXA1"));
    }

    // A change from the screen keeps the clearing date the entry has.
    [Fact]
    public void AlteracaoDoSaqueMantemADataDeCompensacao()
    {
        NovaConta("CAIXA1");
        Lancar("SAQ", "CAIXA1", "30,00");
        // Sets the date straight in the table. Alterar is then fed what Ler read, so the date must
        // survive a read, a change and a second read.
        BancoTeste.Executar("update CaixaLancamentos set DattaCompensacao = ? where Numero = 1", new DateTime(2026, 12, 10));
        var l = new CaixaLancamento(); l.Numero = 1;
        Assert.Equal("", CaixaLancamentoDAL.Ler(l));
        l.Historico = "conferido";
        Assert.Equal("", lancamentos.Alterar(l));
        Assert.Equal("", CaixaLancamentoDAL.Ler(l));
        Assert.Equal(new DateTime(2026, 12, 10), l.DataCompensacao);
    }

    [Fact]
    public void DepositoSomaAoSaldoEAExclusaoTira()
    {
        NovaConta("CAIXA1");
        var l = Lancar("DEP", "CAIXA1", "200,00");
        Assert.Equal(200m, Saldo("CAIXA1"));
        Assert.Equal("", CaixaLancamentoDAL.Ler(l));
        Assert.Equal("DEP", l.Fato);
        Assert.Equal("", lancamentos.Excluir(l));
        // Deleting the only deposit brings the balance back to zero.
        Assert.Equal(0m, Saldo("CAIXA1"));
    }

    [Fact]
    public void TransferenciaSacaDeUmaContaEDepositaNaOutra()
    {
        NovaConta("CAIXA1"); NovaConta("BANCO1");
        // A transfer is posted as two separate entries of the same value: SAQ on the source
        // account and DEP on the target.
        Lancar("SAQ", "CAIXA1", "100,00");
        Lancar("DEP", "BANCO1", "100,00");
        Assert.Equal(-100m, Saldo("CAIXA1"));
        Assert.Equal(100m, Saldo("BANCO1"));
    }

    // A cheque's occurrence names the deposit entry it was made in; the cheque reads it back.
    [Fact]
    public void OcorrenciaDoChequeLeOLancamentoDoDeposito()
    {
        NovaConta("BANCO1");
        // Posting a withdrawal first makes the deposit a later entry, so the Seq check below
        // cannot pass by simply matching the first entry.
        Lancar("SAQ", "BANCO1", "10,00");
        var dep = Lancar("DEP", "BANCO1", "100,00");
        BancoTeste.Executar("insert into Bancos (Codigo, Nome) values ('001', 'Brasil')");
        BancoTeste.Executar("insert into Cheques (Seq, Banco, Agencia, Conta, Cheque, Valor) values ('000000000001', '001', '1234', '5678', '900', 100)");
        // This is the Financeiro model, a different class from the Cadastro CaixaLancamento above;
        // it is read by the Seq that Incluir gave the deposit.
        var lanc = new Modelo.Financeiro.CaixaLancamento(); lanc.Seq = dep.Seq;
        Assert.Equal("", Persistencia.Financeiro.CaixaLancamentoDAL.Ler(lanc));
        var cheque = new Modelo.Financeiro.Cheque(); cheque.CodBanco = "001"; cheque.Agencia = "1234"; cheque.Conta = "5678"; cheque.Numero = "900";
        Assert.Equal("", Persistencia.Financeiro.ChequeDAL.Ler(cheque));
        Assert.Equal("", new Persistencia.Financeiro.ChequeDAL().IncluirOcorrencia(lanc, cheque));
        var lido = new Modelo.Financeiro.Cheque(); lido.Seq = cheque.Seq;
        Assert.Equal("", Persistencia.Financeiro.ChequeDAL.Ler(lido));
        // One occurrence was included, so it is at index 0. It must point at the deposit's Seq,
        // and its Fato reads back as the name "Depósito", not the code DEP.
        Assert.Equal(dep.Seq, lido.Ocorrencias[0].SeqCaixaLanc);
        Assert.Equal("Depósito", lido.Ocorrencias[0].Fato);
    }

    // The screens read their rights by group and screen: a group holds one row per screen.
    [Fact]
    public void PermissoesDeUmGrupoValemPorTela()
    {
        PermissaoDAL.Incluir("ADM", "fmCaixas", "S", "S", "S", "S", "S", "S");
        PermissaoDAL.Incluir("ADM", "fmCaixasGrupos", "N", "N", "N", "S", "S", "S");
        var p = new Permissao();
        // The same Permissao object is read twice; the second Ler must overwrite Incluir with the
        // row of fmCaixasGrupos.
        PermissaoDAL.Ler("ADM", "fmCaixas", p);
        Assert.Equal("S", p.Incluir);
        PermissaoDAL.Ler("ADM", "fmCaixasGrupos", p);
        Assert.Equal("N", p.Incluir);
    }
}
