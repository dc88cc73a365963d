using System;
using Modelo.Cadastro;
using Modelo.Chat;
using Persistencia.Chat;
using Tests;
using Xunit;

// The Chat screens' jobs, through the DAL calls each screen makes in the order it makes them.
public class ChatTests
{
    public ChatTests()
    {
        BancoTeste.Novo();
        // The models' constructors read the starters ParametroDAL.Carga sets at start; blank ones here.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
        BancoTeste.Executar("insert into Vendedores (Empresa, Codigo, Nome, XComissao) values ('001', 'V01', 'Vendedor', 0)");
        BancoTeste.Executar("insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'T01', 'Território', 'VD')");
    }

    // FmChatAssuntos, FmChatResultados, FmChatAtividades, FmChatClasses: Confirmar reads the code,
    // checks the fields, then includes; a read, a change and a delete follow.
    [Fact]
    public void Assunto()
    {
        var a = new ChatAssunto { Codigo = "AS1" };
        Assert.NotEqual("", ChatAssuntoDAL.Ler(a));
        Assert.Equal("", ChatAssuntoDAL.ConsistirCodigo("AS1") + ChatAssuntoDAL.ConsistirNome("Assunto") + ChatAssuntoDAL.ConsistirCategoria("C"));
        a.Nome = "Assunto"; a.Categoria = "C";
        Assert.Equal("", ChatAssuntoDAL.Incluir(a));
        a.Nome = "Assunto alterado";
        Assert.Equal("", ChatAssuntoDAL.Alterar(a));
        var lido = new ChatAssunto { Codigo = "AS1" };
        Assert.Equal("", ChatAssuntoDAL.Ler(lido));
        Assert.Equal("Assunto alterado", lido.Nome);
        Assert.Equal("C", lido.Categoria);
        Assert.Equal("", ChatAssuntoDAL.Excluir(lido));
        Assert.NotEqual("", ChatAssuntoDAL.Ler("AS1"));
    }

    [Fact]
    public void Resultado()
    {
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
        Assert.Equal("ADM", lido.Operador.Codigo);
        Assert.Equal("", ChatConsultorDAL.Excluir(lido));
        Assert.NotEqual("", ChatConsultorDAL.Ler("CO1"));
    }

    // The rows a chater's screens look up: class, activity, consultant, subject, result, the chater.
    static void Cadastros()
    {
        ChatClasseDAL.Incluir(new ChatClasse { Codigo = "CL1", Nome = "Classe" });
        ChatAtividadeDAL.Incluir(new ChatAtividade { Codigo = "AT1", Nome = "Atividade" });
        ChatAssuntoDAL.Incluir(new ChatAssunto { Codigo = "AS1", Nome = "Assunto", Categoria = "T" });
        ChatResultadoDAL.Incluir(new ChatResultado { Codigo = "RE1", Nome = "Resultado", Categoria = "T" });
        ChatConsultorDAL.Incluir(NovoConsultor("CO1"));
        Assert.Equal("", ChatChaterDAL.Incluir(NovoChater("CH1")));
    }

    static ChatChater NovoChater(string codigo)
    {
        var c = new ChatChater { Codigo = codigo, Nome = "Chater " + codigo, Telefone = "3133334444", Contato = "Fulano", Razao = "Cliente",
            Detalhamento = "Primeiro", Dias = 10, Potencial = 5, EMail = "ch@x.com" };
        c.Classe.Codigo = "CL1"; c.Atividade.Codigo = "AT1"; c.Territorio.Codigo = "T01";
        c.Consultor.Codigo = "CO1"; c.Supervisor.Codigo = "CO1"; c.Diretor.Codigo = "CO1";
        return c;
    }

    // FmChatContatos: the number is given by the table (identity), so contacts follow each other.
    [Fact]
    public void Contato()
    {
        Cadastros();
        var c = new ChatContato { Numero = 0 };
        Assert.Equal("", ChatContatoDAL.ConsistirNumero("0"));
        Assert.NotEqual("", ChatContatoDAL.Ler(c));
        Assert.Equal("", ChatContatoDAL.ConsistirTipo("S") + ChatContatoDAL.ConsistirData(DateTime.Now.ToString()) + ChatContatoDAL.ConsistirChater("CH1")
            + ChatContatoDAL.ConsistirContatados("Fulano") + ChatContatoDAL.ConsistirConsultor("CO1") + ChatContatoDAL.ConsistirDuracao("10")
            + ChatContatoDAL.ConsistirAssunto("AS1") + ChatContatoDAL.ConsistirAgenda("0") + ChatContatoDAL.ConsistirDetalhamento("Pediu proposta")
            + ChatContatoDAL.ConsistirResultado("RE1"));
        c.Tipo = "S"; c.Data = DateTime.Today; c.Chater.Codigo = "CH1"; c.Contatados = "Fulano"; c.Consultor.Codigo = "CO1";
        c.Duracao = 10; c.Assunto.Codigo = "AS1"; c.Resultado.Codigo = "RE1"; c.Detalhamento = "Pediu proposta";
        Assert.Equal("", ChatContatoDAL.Incluir(c));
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
        Assert.Equal("Fulano", (string)BancoTeste.Valor("select Contatados from ChatContatos where Numero = 1"));
    }
}
