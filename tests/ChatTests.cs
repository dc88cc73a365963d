/*
 * Runs the Chat data-access classes against an empty test database for each test. Each record goes
 * through a read before it exists, its field checks, an include, a change, a read-back and a
 * delete. The constructor blanks Iniciante's null strings and adds one seller and one territory.
 * Cadastros then includes the lookup rows (class, activity, subject, result, consultant, chater)
 * that contacts, agendas and tasks name by code. Contacts, agendas and tasks are numbered by the
 * table in insert order, so the tests read them back as 1 and 2.
 */
using System;
using Modelo.Cadastro;
using Modelo.Chat;
using Persistencia.Chat;
using Tests;
using Xunit;

// The Chat screens' jobs, through the DAL calls each screen makes in the order it makes them.
public class ChatTests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so every test starts from the empty database
    /// BancoTeste.Novo gives and the two rows below.
    /// </summary>
    public ChatTests()
    {
        BancoTeste.Novo();
        // The models' constructors read the starters ParametroDAL.Carga sets at start; blank ones here.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
        // V01 is the seller every consultant from NovoConsultor names, so ConsistirVendedor("V01")
        // in Consultor passes only because of this row.
        BancoTeste.Executar("insert into Vendedores (Empresa, Codigo, Nome, XComissao) values ('001', 'V01', 'Vendedor', 0)");
        // T01 is the territory every chater from NovoChater carries.
        BancoTeste.Executar("insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'T01', 'Território', 'VD')");
    }

    // FmChatAssuntos, FmChatResultados, FmChatAtividades, FmChatClasses: Confirmar reads the code,
    // checks the fields, then includes; a read, a change and a delete follow.
    [Fact]
    public void Assunto()
    {
        // Each DAL call returns an empty string on success and a message otherwise, so a read of a
        // code not yet included must be non-empty.
        var a = new ChatAssunto { Codigo = "AS1" };
        Assert.NotEqual("", ChatAssuntoDAL.Ler(a));
        // The checks are joined into one string, so the assert passes only if every one of them
        // returns empty.
        Assert.Equal("", ChatAssuntoDAL.ConsistirCodigo("AS1") + ChatAssuntoDAL.ConsistirNome("Assunto") + ChatAssuntoDAL.ConsistirCategoria("C"));
        a.Nome = "Assunto"; a.Categoria = "C";
        Assert.Equal("", ChatAssuntoDAL.Incluir(a));
        a.Nome = "Assunto alterado";
        Assert.Equal("", ChatAssuntoDAL.Alterar(a));
        // A new object with only the code set shows the values come from the table, not from the
        // object just written.
        var lido = new ChatAssunto { Codigo = "AS1" };
        Assert.Equal("", ChatAssuntoDAL.Ler(lido));
        Assert.Equal("Assunto alterado", lido.Nome);
        Assert.Equal("C", lido.Categoria);
        Assert.Equal("", ChatAssuntoDAL.Excluir(lido));
        // After the delete, the string overload of Ler must report the code as missing.
        Assert.NotEqual("", ChatAssuntoDAL.Ler("AS1"));
    }

    [Fact]
    public void Resultado()
    {
        // Unlike Assunto, the record is filled before the include, and the first read goes through
        // the string overload of Ler.
        var r = new ChatResultado { Codigo = "RE1", Nome = "Resultado", Categoria = "A" };
        Assert.NotEqual("", ChatResultadoDAL.Ler(r.Codigo));
        Assert.Equal("", ChatResultadoDAL.ConsistirCodigo("RE1") + ChatResultadoDAL.ConsistirNome("Resultado") + ChatResultadoDAL.ConsistirCategoria("A"));
        Assert.Equal("", ChatResultadoDAL.Incluir(r));
        r.Nome = "Resultado alterado";
        Assert.Equal("", ChatResultadoDAL.Alterar(r));
        var lido = new ChatResultado { Codigo = "RE1" };
        Assert.Equal("", ChatResultadoDAL.Ler(lido));
        Assert.Equal("Resultado alterado", lido.Nome);
        Assert.Equal("", ChatResultadoDAL.Excluir(lido));
        Assert.NotEqual("", ChatResultadoDAL.Ler("RE1"));
    }

    [Fact]
    public void Atividade()
    {
        var t = new ChatAtividade { Codigo = "AT1" };
        Assert.NotEqual("", ChatAtividadeDAL.Ler(t));
        Assert.Equal("", ChatAtividadeDAL.ConsistirCodigo("AT1") + ChatAtividadeDAL.ConsistirNome("Atividade"));
        t.Nome = "Atividade";
        Assert.Equal("", ChatAtividadeDAL.Incluir(t));
        t.Nome = "Atividade alterada";
        Assert.Equal("", ChatAtividadeDAL.Alterar(t));
        var lido = new ChatAtividade { Codigo = "AT1" };
        Assert.Equal("", ChatAtividadeDAL.Ler(lido));
        Assert.Equal("Atividade alterada", lido.Nome);
        Assert.Equal("", ChatAtividadeDAL.Excluir(lido));
        Assert.NotEqual("", ChatAtividadeDAL.Ler("AT1"));
    }

    [Fact]
    public void Classe()
    {
        var t = new ChatClasse { Codigo = "CL1" };
        Assert.NotEqual("", ChatClasseDAL.Ler(t));
        Assert.Equal("", ChatClasseDAL.ConsistirCodigo("CL1") + ChatClasseDAL.ConsistirNome("Classe"));
        t.Nome = "Classe";
        Assert.Equal("", ChatClasseDAL.Incluir(t));
        t.Nome = "Classe alterada";
        Assert.Equal("", ChatClasseDAL.Alterar(t));
        var lido = new ChatClasse { Codigo = "CL1" };
        Assert.Equal("", ChatClasseDAL.Ler(lido));
        Assert.Equal("Classe alterada", lido.Nome);
        Assert.Equal("", ChatClasseDAL.Excluir(lido));
        Assert.NotEqual("", ChatClasseDAL.Ler("CL1"));
        // the screen's empty-name check
        Assert.NotEqual("", ChatClasseDAL.ConsistirNome(""));
    }

    /// <summary>
    /// Builds a consultant that passes every Consultor check: seller V01 comes from the
    /// constructor, and operator ADM exists in the database BancoTeste.Novo makes, as LoginTests
    /// shows.
    /// </summary>
    static ChatConsultor NovoConsultor(string codigo)
    {
        var c = new ChatConsultor { Codigo = codigo, Nome = "Consultor " + codigo, EMail = "c@x.com", AcessoComercial = "S", CodVendedor = "V01" };
        c.Operador.Codigo = "ADM";
        return c;
    }

    // FmChatConsultores: the operator is kept under Operador.Codigo (the screen wrote CodOperador).
    [Fact]
    public void Consultor()
    {
        var c = NovoConsultor("CO1");
        Assert.NotEqual("", ChatConsultorDAL.Ler(c.Codigo));
        Assert.Equal("", ChatConsultorDAL.ConsistirCodigo("CO1") + ChatConsultorDAL.ConsistirNome(c.Nome) + ChatConsultorDAL.ConsistirOperador("ADM")
            + ChatConsultorDAL.ConsistirEMail(c.EMail) + ChatConsultorDAL.ConsistirAcessoComercial("S") + ChatConsultorDAL.ConsistirVendedor("V01"));
        Assert.Equal("", ChatConsultorDAL.Incluir(c));
        c.Nome = "Consultor alterado";
        Assert.Equal("", ChatConsultorDAL.Alterar(c));
        var lido = new ChatConsultor { Codigo = "CO1" };
        Assert.Equal("", ChatConsultorDAL.Ler(lido));
        Assert.Equal("Consultor alterado", lido.Nome);
        // The operator comes back under Operador.Codigo, the field the include wrote.
        Assert.Equal("ADM", lido.Operador.Codigo);
        Assert.Equal("", ChatConsultorDAL.Excluir(lido));
        Assert.NotEqual("", ChatConsultorDAL.Ler("CO1"));
    }

    // The rows a chater's screens look up: class, activity, consultant, subject, result, the chater.
    static void Cadastros()
    {
        // Only the last include is asserted; the others reuse codes that the individual tests
        // already show are accepted.
        ChatClasseDAL.Incluir(new ChatClasse { Codigo = "CL1", Nome = "Classe" });
        ChatAtividadeDAL.Incluir(new ChatAtividade { Codigo = "AT1", Nome = "Atividade" });
        ChatAssuntoDAL.Incluir(new ChatAssunto { Codigo = "AS1", Nome = "Assunto", Categoria = "T" });
        ChatResultadoDAL.Incluir(new ChatResultado { Codigo = "RE1", Nome = "Resultado", Categoria = "T" });
        ChatConsultorDAL.Incluir(NovoConsultor("CO1"));
        // The chater names the class, activity and consultant above and territory T01 by code.
        Assert.Equal("", ChatChaterDAL.Incluir(NovoChater("CH1")));
    }

    static ChatChater NovoChater(string codigo)
    {
        var c = new ChatChater { Codigo = codigo, Nome = "Chater " + codigo, Telefone = "3133334444", Contato = "Fulano", Razao = "Cliente",
            Detalhamento = "Primeiro", Dias = 10, Potencial = 5, EMail = "ch@x.com" };
        c.Classe.Codigo = "CL1"; c.Atividade.Codigo = "AT1"; c.Territorio.Codigo = "T01";
        // All three consultant roles point at CO1, so one consultant row serves as consultant,
        // supervisor and director.
        c.Consultor.Codigo = "CO1"; c.Supervisor.Codigo = "CO1"; c.Diretor.Codigo = "CO1";
        return c;
    }

    // FmChatContatos: the number is given by the table (identity), so contacts follow each other.
    [Fact]
    public void Contato()
    {
        Cadastros();
        // Numero 0 marks a contact not yet saved: ConsistirNumero accepts "0" and Ler finds no row
        // for it.
        var c = new ChatContato { Numero = 0 };
        Assert.Equal("", ChatContatoDAL.ConsistirNumero("0"));
        Assert.NotEqual("", ChatContatoDAL.Ler(c));
        Assert.Equal("", ChatContatoDAL.ConsistirTipo("S") + ChatContatoDAL.ConsistirData(DateTime.Now.ToString()) + ChatContatoDAL.ConsistirChater("CH1")
            + ChatContatoDAL.ConsistirContatados("Fulano") + ChatContatoDAL.ConsistirConsultor("CO1") + ChatContatoDAL.ConsistirDuracao("10")
            + ChatContatoDAL.ConsistirAssunto("AS1") + ChatContatoDAL.ConsistirAgenda("0") + ChatContatoDAL.ConsistirDetalhamento("Pediu proposta")
            + ChatContatoDAL.ConsistirResultado("RE1"));
        c.Tipo = "S"; c.Data = DateTime.Today; c.Chater.Codigo = "CH1"; c.Contatados = "Fulano"; c.Consultor.Codigo = "CO1";
        c.Duracao = 10; c.Assunto.Codigo = "AS1"; c.Resultado.Codigo = "RE1"; c.Detalhamento = "Pediu proposta";
        // In an empty table the identity gives this first contact the number 1.
        Assert.Equal("", ChatContatoDAL.Incluir(c));
        // Numero goes back to 0 before the same object is included again; the table numbers that
        // row 2, the number read below.
        c.Numero = 0;
        Assert.Equal("", ChatContatoDAL.Incluir(c));
        var lido = new ChatContato { Numero = 2 };
        Assert.Equal("", ChatContatoDAL.Ler(lido));
        Assert.Equal("CH1", lido.Chater.Codigo);
        Assert.Equal("RE1", lido.Resultado.Codigo);
        lido.Contatados = "Fulano e Beltrano";
        Assert.Equal("", ChatContatoDAL.Alterar(lido));
        Assert.Equal("", ChatContatoDAL.Excluir(lido));
        Assert.NotEqual("", ChatContatoDAL.Ler(2));
        // Contact 1 still holds "Fulano", so the change and the delete reached only row 2.
        Assert.Equal("Fulano", (string)BancoTeste.Valor("select Contatados from ChatContatos where Numero = 1"));
    }

    // The include's log entry names the number the table gave the contact.
    [Fact]
    public void ContatoIncluidoRegistraSeuNumeroNoLog()
    {
        Cadastros();
        var c = new ChatContato { Tipo = "S", Data = DateTime.Today, Contatados = "Fulano", Duracao = 10, Detalhamento = "Pediu proposta" };
        c.Chater.Codigo = "CH1"; c.Consultor.Codigo = "CO1"; c.Assunto.Codigo = "AS1"; c.Resultado.Codigo = "RE1";
        Assert.Equal("", ChatContatoDAL.Incluir(c));
        // With one contact in an empty database the identity gives 1, so the INCL log row's
        // Registro must read "1".
        Assert.Equal("1", BancoTeste.Valor("select Registro from Diario2 where Tela = 'ChatContatos' and Operacao = 'INCL'"));
    }
    // FmChatChaters: the chater's class, activity, territory and consultants are kept by code
    // (the screen wrote CodClasse, ...); Razao is text.
    [Fact]
    public void Chater()
    {
        Cadastros();
        var c = NovoChater("CH2");
        // The read must fail before the include.
        Assert.NotEqual("", ChatChaterDAL.Ler("CH2"));
        Assert.Equal("", ChatChaterDAL.Consistir(c));
        Assert.Equal("", ChatChaterDAL.Incluir(c));
        var lido = new ChatChater { Codigo = "CH2" };
        Assert.Equal("", ChatChaterDAL.Ler(lido));
        Assert.Equal("Cliente", lido.Razao);
        Assert.Equal("CL1", lido.Classe.Codigo);
        Assert.Equal("T01", lido.Territorio.Codigo);
        lido.Nome = "Chater alterado";
        Assert.Equal("", ChatChaterDAL.Alterar(lido));
        Assert.Equal("", ChatChaterDAL.Excluir(lido));
        Assert.NotEqual("", ChatChaterDAL.Ler("CH2"));
        // ConsistirDetalhamento refuses empty text.
        Assert.NotEqual("", ChatChaterDAL.ConsistirDetalhamento(""));
    }

    /// <summary>
    /// Builds an agenda for chater CH1 and consultant CO1 at the given time; that time decides
    /// whether the agenda list marks it "Atrasada".
    /// </summary>
    static ChatAgenda NovaAgenda(DateTime data)
    {
        var a = new ChatAgenda { Data = data, Detalhamento = "Ligar", Motivo = "Proposta", Origem = "Telefone" };
        a.Chater.Codigo = "CH1"; a.Consultor.Codigo = "CO1";
        return a;
    }

    // FmChatAgendas (and FmChatAgendasMicro, which only changes an agenda): numbered by the table.
    [Fact]
    public void Agenda()
    {
        Cadastros();
        // An agenda one hour in the past; it becomes number 1.
        var a = NovaAgenda(DateTime.Now.AddHours(-1));
        Assert.NotEqual("", ChatAgendaDAL.Ler(a));
        Assert.Equal("", ChatAgendaDAL.Consistir(a));
        Assert.Equal("", ChatAgendaDAL.Incluir(a));
        // An agenda one day ahead; it becomes number 2, the one read below.
        Assert.Equal("", ChatAgendaDAL.Incluir(NovaAgenda(DateTime.Now.AddDays(1))));
        var lido = new ChatAgenda { Numero = 2 };
        Assert.Equal("", ChatAgendaDAL.Ler(lido));
        Assert.Equal("CH1", lido.Chater.Codigo);
        lido.Detalhamento = "Ligar de novo";
        Assert.Equal("", ChatAgendaDAL.Alterar(lido));
        Assert.Equal("", ChatAgendaDAL.Excluir(lido));
        Assert.NotEqual("", ChatAgendaDAL.Ler(2));
    }

    // The include hands back the number the table gave the agenda, and its log entry names it.
    [Fact]
    public void AgendaIncluidaRecebeSeuNumero()
    {
        Cadastros();
        var a = NovaAgenda(DateTime.Now);
        Assert.Equal("", ChatAgendaDAL.Incluir(a));
        // Incluir writes the table's number back into a.Numero; in an empty table that is 1.
        Assert.Equal(1, a.Numero);
        Assert.Equal("1", BancoTeste.Valor("select Registro from Diario2 where Tela = 'ChatAgendas' and Operacao = 'INCL'"));
    }

    // The agenda list marks a past agenda "Atrasada", and the call search keeps the chaters whose
    // last contact is before a date: both compare a datetime with a date written in the user's
    // culture, as SQL Server reads it (the stand-in's date texts).
    [Fact]
    public void DataEmTextoComparadaComColunaDeData()
    {
        Cadastros();
        ChatAgendaDAL.Incluir(NovaAgenda(DateTime.Now.AddHours(-1)));
        ChatAgendaDAL.Incluir(NovaAgenda(DateTime.Now.AddDays(1)));
        var ds = new System.Data.DataSet();
        // DateTime.Now.ToString() follows the current culture, so the comparison holds only if the
        // database reads that text as a date.
        Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Numero, case when ChatAgendas.Data < '" + DateTime.Now.ToString() + "' then 'Atrasada' else ' ' end as S from ChatAgendas order by Numero", ds);
        // Ordered by Numero, row 0 is the agenda an hour ago (before now, "Atrasada") and row 1
        // the one a day ahead (a single space).
        Assert.Equal("Atrasada", ds.Tables[0].Rows[0][1]);
        Assert.Equal(" ", ds.Tables[0].Rows[1][1]);
        var ds2 = new System.Data.DataSet();
        // CH1 has no contacts, so coalesce gives 1900-01-01, which is before today, and its
        // Potencial 5 lies in 0..99999: exactly one chater comes back.
        Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Codigo from ChatChaters where ((select coalesce(max(ChatContatos.Data), '1900-01-01') from ChatContatos where ChatContatos.Chater = ChatChaters.Codigo) < '" + DateTime.Today.ToString() + "') and ChatChaters.Potencial between 0 and 99999", ds2);
        Assert.Equal(1, ds2.Tables[0].Rows.Count);
    }

    // FmChatTarefas: each change adds a step to the task's history.
    [Fact]
    public void Tarefa()
    {
        Cadastros();
        var t = new ChatTarefa { Tipo = "T", Status = "A", Motivo = "Aguardando Autorização", Detalhamento = "Instalar" };
        t.Chater.Codigo = "CH1"; t.Consultor.Codigo = "CO1"; t.Executor.Codigo = "CO1"; t.Assunto.Codigo = "AS1";
        Assert.NotEqual("", ChatTarefaDAL.Ler(t));
        Assert.Equal("", ChatTarefaDAL.Consistir(t));
        Assert.Equal("", ChatTarefaDAL.Incluir(t));
        var lido = new ChatTarefa { Numero = 1 };
        Assert.Equal("", ChatTarefaDAL.Ler(lido));
        lido.Motivo = "Em Execução"; lido.Detalhamento = "Instalação iniciada";
        // The change sets a new reason and detail; the read below checks that both the record and
        // its history were updated.
        Assert.Equal("", ChatTarefaDAL.Alterar(lido));
        lido = new ChatTarefa { Numero = 1 };
        Assert.Equal("", ChatTarefaDAL.Ler(lido));
        Assert.Equal("Em Execução", lido.Motivo);
        // After one include and one change, Dinamica holds 2 steps.
        Assert.Equal(2, lido.Dinamica.Count);
        Assert.Equal("", ChatTarefaDAL.Excluir(lido));
        Assert.NotEqual("", ChatTarefaDAL.Ler(new ChatTarefa { Numero = 1 }));
    }

    // FmChatNegociacoes (Atendimento): the contact keeps the agenda it came from, then the agenda
    // is closed.
    [Fact]
    public void Atendimento()
    {
        Cadastros();
        // Agenda 1, due now, is the one the contact will close.
        ChatAgendaDAL.Incluir(NovaAgenda(DateTime.Now));
        var consultor = new ChatConsultor();
        consultor.Operador.Codigo = "ADM";
        // LerOperador finds the consultant by operator ADM, here CO1 from Cadastros, and fills
        // consultor.Codigo used in the contact.
        Assert.Equal("", ChatConsultorDAL.LerOperador(consultor));
        var agenda = new ChatAgenda { Numero = 1 };
        Assert.Equal("", ChatAgendaDAL.Ler(agenda));
        Assert.Equal("", ChatContatoDAL.ConsistirChater(agenda.Chater.Codigo) + ChatContatoDAL.ConsistirContatados("Fulano")
            + ChatContatoDAL.ConsistirAssunto("AS1") + ChatContatoDAL.ConsistirResultado("RE1") + ChatContatoDAL.ConsistirDetalhamento("Aceitou"));
        var c = new ChatContato { Tipo = "S", Contatados = "Fulano", Duracao = 1, Detalhamento = "Aceitou" };
        c.Chater.Codigo = agenda.Chater.Codigo; c.Consultor.Codigo = consultor.Codigo; c.Assunto.Codigo = "AS1"; c.Resultado.Codigo = "RE1";
        // The contact stores the number of the agenda it came from; the read below checks it comes
        // back as 1.
        c.Agenda.Numero = agenda.Numero;
        Assert.Equal("", ChatContatoDAL.Incluir(c));
        // The agenda is closed only after the contact is saved; Status is then read straight from
        // the table.
        agenda.Status = "F"; agenda.Motivo = "Negociação";
        Assert.Equal("", ChatAgendaDAL.Alterar(agenda));
        var lido = new ChatContato { Numero = 1 };
        Assert.Equal("", ChatContatoDAL.Ler(lido));
        Assert.Equal(1, lido.Agenda.Numero);
        Assert.Equal("F", (string)BancoTeste.Valor("select Status from ChatAgendas where Numero = 1"));
    }
}
