/*
 * Runs the accounting screens' jobs, plans, months, accounts and postings, against a new database
 * for each fact. Months are yyyymm numbers kept in MesAtual, and SaldosCont holds one balance row
 * per account and month, which Saldo reads for the current month. The helpers must be called in
 * order: the plan and the open month come first, each superior account must exist before the
 * accounts under it, and the registers a posting names come before the posting. Postings are then
 * checked by how they move the debit account, its superiors and the credit account.
 */
using System;
using Modelo.Cadastro;
using Modelo.Contabil;
using Persistencia.Contabil;
using Tests;
using Xunit;

// The accounting screens' jobs (FmContPlanos, FmContContas, FmContMeses, FmContLancamentos),
// through the DAL calls each makes in the order it makes them.
public class ContabilTests
{
    /// <summary>
    /// Year times 100 plus month; for example, May 2024 gives 2024 * 100 + 5 = 202405.
    /// </summary>
    static readonly decimal MesAtual = DateTime.Today.Year * 100 + DateTime.Today.Month;

    public ContabilTests()
    {
        BancoTeste.Novo();
        // Sets every static string property of Iniciante that is still null to "". Ones already
        // set are left alone, because these values carry over between tests in the same run.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
    }

    static ContPlano NovoPlano()
    {
        // MesCorte and PrimeiroMes follow the same yyyymm and month numbering; 201801 is January
        // 2018.
        return new ContPlano { Codigo = "P1", Nome = "Plano", Tipo = "C", MesCorte = 1, PrimeiroMes = 201801 };
    }

    static ContConta NovaConta(string codigo, string essencia, string tipo, string superior)
    {
        var c = new ContConta { CodPlano = "P1", Codigo = codigo, Nome = "Conta " + codigo, NomeReduzido = codigo, Essencia = essencia, Tipo = tipo, Natureza = "1" };
        // FmContContas takes the superior from the code ("1.1" is under "1") and reads its Seq.
        var s = new ContConta { CodPlano = "P1", Codigo = superior, Seq = "" };
        if (ContContaDAL.Ler(s).Equals("")) { c.CodContaSuperior = superior; c.SeqContaSuperior = s.Seq; }
        return c;
    }

    static decimal Saldo(string codigo)
    {
        // Joins Contas to SaldosCont by Seq and keeps only the current month's row. Values go to
        // the ? marks in order: the code first, then MesAtual.
        return Convert.ToDecimal(BancoTeste.Valor("select SaldoAtual from SaldosCont, Contas where Contas.Seq = SaldosCont.SeqConta and Contas.Codigo = ? and SaldosCont.Datta = ?", codigo, MesAtual));
    }

    [Fact]
    public void Plano()
    {
        var p = NovoPlano();
        // Before Incluir, Ler answers with a message because P1 does not exist.
        Assert.NotEqual("", ContPlanoDAL.Ler(new ContPlano { Codigo = "P1" }));
        Assert.Equal("", ContPlanoDAL.ConsistirCodigo("P1") + ContPlanoDAL.ConsistirNome("Plano"));
        Assert.Equal("", ContPlanoDAL.Incluir(p));
        p.Nome = "Plano alterado";
        Assert.Equal("", ContPlanoDAL.Alterar(p));
        var lido = new ContPlano { Codigo = "P1" };
        Assert.Equal("", ContPlanoDAL.Ler(lido));
        Assert.Equal("Plano alterado", lido.Nome);
        Assert.Equal("", ContPlanoDAL.Excluir(lido));
        // The overload that takes just the code must also report the plan as gone after Excluir.
        Assert.NotEqual("", ContPlanoDAL.Ler("P1"));
    }

    // FmContMeses: the month is kept as yyyymm; a month that does not follow the open ones is refused.
    [Fact]
    public void Mes()
    {
        var m = new ContMes { Data = MesAtual, Status = "A" };
        // A check on the date text alone; it does not need the month to exist.
        Assert.Equal("", ContMesDAL.ConsistirData(DateTime.Today.ToString()));
        Assert.NotEqual("", ContMesDAL.Ler(m.Data));
        Assert.Equal("", ContMesDAL.ConsistirStatus("A"));
        Assert.Equal("", ContMesDAL.Incluir(m));
        m.Status = "F";
        Assert.Equal("", ContMesDAL.Alterar(m));
        var lido = new ContMes { Data = MesAtual };
        Assert.Equal("", ContMesDAL.Ler(lido));
        Assert.Equal("F", lido.Status);
        // Three months past an open month skips months: 202405 + 3 = 202408. In October, 202410 +
        // 3 = 202413 is not a month at all. Either way the message must contain "inválida".
        Assert.Contains("inválida", ContMesDAL.Incluir(new ContMes { Data = MesAtual + 3, Status = "A" }));
    }

    // FmContMeses: the month after December is January of the next year, and it takes December's balances.
    [Fact]
    public void MesDeJaneiroLevaOsSaldosDeDezembro()
    {
        // December 2023 is opened with a balance of 80 for one account, written straight to the
        // tables.
        BancoTeste.Executar("insert into Meses (Empresa, Datta, Estatus) values ('001', 202312, 'A')");
        BancoTeste.Executar("insert into SaldosCont (Empresa, SeqConta, Datta, SaldoAtual) values ('001', '000000000001', 202312, 80)");
        // The month after 202312 is 202401, not 202312 + 1 = 202313. Its SaldoAnterior must carry
        // December's SaldoAtual of 80.
        Assert.Equal("", ContMesDAL.Incluir(new ContMes { Data = 202401, Status = "A" }));
        Assert.Equal(80m, Convert.ToDecimal(BancoTeste.Valor("select SaldoAnterior from SaldosCont where Datta = 202401")));
    }

    // FmContContas: a plan and accounts in it; the account's balance rows follow the months.
    [Fact]
    public void Contas()
    {
        ContPlanoDAL.Incluir(NovoPlano());
        // The open month is needed so that including an account can create its balance row for
        // MesAtual.
        ContMesDAL.Incluir(new ContMes { Data = MesAtual, Status = "A" });
        var ativo = NovaConta("1", "D", "S", "");
        // The code-only overload answers with a message because account 1 is not yet included.
        Assert.NotEqual("", ContContaDAL.Ler("P1", "1"));
        Assert.Equal("", ContContaDAL.Consistir(ativo));
        Assert.Equal("", ContContaDAL.Incluir(ativo));
        // Account 1 was included just before, so NovaConta finds its Seq and links 1.1 under it.
        var caixa = NovaConta("1.1", "D", "A", "1");
        Assert.Equal("", ContContaDAL.Incluir(caixa));
        Assert.Equal("", ContContaDAL.Incluir(NovaConta("2", "C", "A", "")));
        var lido = new ContConta { CodPlano = "P1", Codigo = "2", Seq = "" };
        Assert.Equal("", ContContaDAL.Ler(lido));
        Assert.Equal("C", lido.Essencia);
        lido.Nome = "Fornecedores";
        Assert.Equal("", ContContaDAL.Alterar(lido));
        // A new account's balance for the current month is zero.
        Assert.Equal(0m, Saldo("2"));
        Assert.Equal("", ContContaDAL.Excluir(lido));
        Assert.NotEqual("", ContContaDAL.Ler("P1", "2"));
        var sub = new ContConta { CodPlano = "P1", Codigo = "1.1", Seq = "" };
        Assert.Equal("", ContContaDAL.Ler(sub));
        // Reading back 1.1 must show the superior code that NovaConta set from the Seq lookup.
        Assert.Equal("1", sub.CodContaSuperior);
    }

    static ContLancamento NovoLancamento(decimal valor)
    {
        // Every code here (DIN, N01, CC1, H01) names a row that PlanoComContas inserts, and the
        // accounts 1.1 and 2 are those it includes. Numero 0 leaves the number to Incluir.
        return new ContLancamento { CodPlano = "P1", Data = DateTime.Today, Lote = "001", Numero = 0, CodContaDebito = "1.1", CodContaCredito = "2",
            Valor = valor, CodTexto = "H01", Historico = "Pagamento", CodEspecie = "DIN", CodNatureza = "N01", CodCCusto = "CC1", TipoFechamento = "N",
            DataReferencia = DateTime.Today };
    }

    // The plan, open month, accounts and registers an entry of NovoLancamento names.
    static void PlanoComContas()
    {
        ContPlanoDAL.Incluir(NovoPlano());
        ContMesDAL.Incluir(new ContMes { Data = MesAtual, Status = "A" });
        ContContaDAL.Incluir(NovaConta("1", "D", "S", ""));
        ContContaDAL.Incluir(NovaConta("1.1", "D", "A", "1"));
        ContContaDAL.Incluir(NovaConta("2", "C", "A", ""));
        // Each ContLancamento check on species, nature, cost centre and text looks these rows up.
        BancoTeste.Executar("insert into Especies (Codigo, Nome) values ('DIN', 'Dinheiro')");
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N01', 'Vendas')");
        BancoTeste.Executar("insert into CCustos (Empresa, Codigo, Nome, Limite) values ('001', 'CC1', 'Geral', 0)");
        BancoTeste.Executar("insert into Textos (Codigo, Texto1, Texto2, Texto3) values ('H01', 'Pagamento', '', '')");
    }

    // FmContLancamentos: a posting moves the balances of its accounts and their superiors; a change
    // posts the new amount in place of the old one, a delete takes it back.
    [Fact]
    public void Lancamento()
    {
        PlanoComContas();

        var l = NovoLancamento(100);
        // Substring keeps the first ten characters of the date text, the date without the time, as
        // the screen's field holds it.
        Assert.Equal("", ContLancamentoDAL.ConsistirPlano("P1") + ContLancamentoDAL.ConsistirData(DateTime.Today.ToString().Substring(0, 10))
            + ContLancamentoDAL.ConsistirLote("001") + ContLancamentoDAL.ConsistirNumero("0"));
        // Before any posting, Ler of this entry answers with a message.
        Assert.NotEqual("", ContLancamentoDAL.Ler(l));
        Assert.Equal("", ContLancamentoDAL.Consistir(l));
        // A new object is posted, so l, used for the checks above, is left unchanged.
        Assert.Equal("", ContLancamentoDAL.Incluir(NovoLancamento(100)));
        // A posting of 100 is expected to give -100 on debit account 1.1, the same -100 on its
        // superior 1, and +100 on credit account 2.
        Assert.Equal(-100m, Saldo("1.1"));
        Assert.Equal(-100m, Saldo("1"));
        Assert.Equal(100m, Saldo("2"));

        var alterado = NovoLancamento(150);
        // The first posting in lot 001 was numbered 1, so this change targets it.
        alterado.Numero = 1;
        Assert.Equal("", ContLancamentoDAL.Alterar(alterado));
        var lido = new ContLancamento { CodPlano = "P1", Data = DateTime.Today, Lote = "001", Numero = 1 };
        Assert.Equal("", ContLancamentoDAL.Ler(lido));
        Assert.Equal(150m, lido.Valor);
        // The balance is -150, not -250, because the change takes back the old 100 before posting
        // 150.
        Assert.Equal(-150m, Saldo("1"));
        Assert.Equal(150m, Saldo("2"));

        // The delete takes back the 150, so every balance returns to 0.
        Assert.Equal("", ContLancamentoDAL.Excluir(lido));
        Assert.Equal(0m, Saldo("1.1"));
        Assert.Equal(0m, Saldo("2"));
        // a date in a month that is not open for postings
        Assert.NotEqual("", ContLancamentoDAL.ConsistirData(DateTime.Today.AddMonths(-2).ToString().Substring(0, 10)));
    }

    // Excluir with a Seq that matches no row is refused and takes nothing back from the balances.
    [Fact]
    public void ExcluirDeSeqInexistenteNaoMexeNosSaldos()
    {
        PlanoComContas();
        var l = NovoLancamento(100);
        Assert.Equal("", ContLancamentoDAL.Incluir(l));
        // Seq 99 matches no row. Excluir must throw exactly System.Exception, since Assert.Throws
        // does not accept subclasses, and the 100 already posted on account 2 must stay.
        l.Seq = 99;
        Assert.Throws<Exception>(() => ContLancamentoDAL.Excluir(l));
        Assert.Equal(100m, Saldo("2"));
    }

    // FmContLancamentos: an entry read back shows each side's own account name.
    [Fact]
    public void LancamentoLidoMostraONomeDaContaCredito()
    {
        // The two accounts have different names, so a read that showed one side's name on both
        // sides would fail below.
        BancoTeste.Executar("insert into Contas (Seq, Plano, Codigo, Nome) values ('000000000001', 'P1', '1.1', 'Caixa')");
        BancoTeste.Executar("insert into Contas (Seq, Plano, Codigo, Nome) values ('000000000002', 'P1', '2', 'Fornecedores')");
        BancoTeste.Executar("insert into Especies (Codigo, Nome) values ('DIN', 'Dinheiro')");
        BancoTeste.Executar("insert into Naturezas (Codigo, Nome) values ('N01', 'Vendas')");
        // Both ? marks take today's date, for Datta and DattaReferencia, so Ler finds the entry by
        // the same plan, date, lot and number.
        BancoTeste.Executar("insert into Lancamentos (Plano, Datta, Lote, Numero, ContaDebito, ContaCredito, Valor, DattaReferencia, Especie, Natureza) values ('P1', ?, '001', 1, '000000000001', '000000000002', 10, ?, 'DIN', 'N01')", DateTime.Today, DateTime.Today);
        var lido = new ContLancamento { CodPlano = "P1", Data = DateTime.Today, Lote = "001", Numero = 1 };
        Assert.Equal("", ContLancamentoDAL.Ler(lido));
        Assert.Equal("Caixa", lido.NomeContaDebito);
        Assert.Equal("Fornecedores", lido.NomeContaCredito);
    }
}
