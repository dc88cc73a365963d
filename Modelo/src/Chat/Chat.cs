/*
 * Plain data holders for a contact-management area: appointments (ChatAgenda), logged contacts
 * (ChatContato), tasks (ChatTarefa) and the history entries attached to them (ChatTarefaDinamica),
 * plus the lookup records these point to. No member computes anything. Constructors set defaults
 * and give every nested-object member a fresh empty instance, so a new record can be navigated,
 * for example agenda.Chater.Consultor.Nome, without null checks. Records refer to each other
 * through object references, not codes, so one new ChatContato holds its own separate ChatChater,
 * ChatConsultor, ChatAssunto, ChatAgenda and ChatResultado. Static arrays pair a readable label
 * with the code stored in the matching string field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;

namespace Modelo.Chat
{
    /// <summary>
    /// Appointment record. A new instance is dated at the moment it is built (DateTime.Now, time of
    /// day included), DuracaoPrevista is 30 and Status is "A". Its Chater and Consultor are
    /// independent empty objects that no other record shares until someone assigns them.
    /// </summary>
    public class ChatAgenda
    {
        public int Numero { get; set; }
        public DateTime Data { get; set; }
        public int DuracaoPrevista { get; set; }
        public ChatChater Chater { get; set; }
        public ChatConsultor Consultor { get; set; }
        public string Detalhamento { get; set; }
        public string Status { get; set; }
        public string Motivo { get; set; }
        public string Origem { get; set; }

        public ChatAgenda()
        {
            Numero = 0;
            Data = DateTime.Now;
            DuracaoPrevista = 30;
            Chater = new ChatChater();
            Consultor = new ChatConsultor();
            Status = "A";
            Motivo = "";
            Origem = "";
        }
    }

    public class ChatResultado
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Categoria { get; set; }

        public ChatResultado()
        {
            Codigo = "";
            Nome = "";
            Categoria = "T";
        }

        /// <summary>
        /// Label/code pairs for Categoria, with the readable text first and the stored code second;
        /// the constructor default "T" is the "Técnica" entry. The field is typed as object, so a
        /// caller must cast it to KeyValue&lt;string, string&gt;[] to enumerate it. Being static,
        /// the one array is shared by every instance.
        /// </summary>
        static public object Categorias = new KeyValue<string, string>[] { new KeyValue<string, string>("Comercial", "C"), new KeyValue<string, string>("Técnica", "T"), new KeyValue<string, string>("Administrativa", "A") };

    }

    public class ChatAssunto
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Categoria { get; set; }
        /// <summary>
        /// The parent subject is held as a code string rather than an object, so walking up the
        /// hierarchy needs a lookup by Codigo; it defaults to empty.
        /// </summary>
        public string AssuntoSuperior { get; set; }

        public ChatAssunto()
        {
            Codigo = "";
            Nome = "";
            Categoria = "T";
            AssuntoSuperior = "";
        }

        /// <summary>
        /// Holds the same three pairs as ChatResultado.Categorias but is a separate array, so
        /// changing one list does not change the other.
        /// </summary>
        static public object Categorias = new KeyValue<string, string>[] { new KeyValue<string, string>("Comercial", "C"), new KeyValue<string, string>("Técnica", "T"), new KeyValue<string, string>("Administrativa", "A") };

    }

    /// <summary>
    /// The party being contacted. Consultor, Supervisor and Diretor are three distinct empty
    /// ChatConsultor objects after construction, not one shared instance. Status starts at "A", and
    /// AcessoAtendimentoTecnico starts at "N", the same S/N coding as
    /// ChatConsultor.AcessoComercial.
    /// </summary>
    public class ChatChater
    {
        public string Codigo { get; set; }
        public ChatClasse Classe { get; set; }
        public Cadastro.Clifor Clifor { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
        public string Contato { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// StatusNome and AcessoAtendimentoTecnicoNome are the only strings this constructor leaves
        /// unset, so on a new instance they are null rather than empty, and code reading them must
        /// allow for null.
        /// </summary>
        public string StatusNome { get; set; }
        public string Razao { get; set; }
        public int Dias { get; set; }
        public int Potencial { get; set; }
        public ChatConsultor Consultor { get; set; }
        public ChatConsultor Supervisor { get; set; }
        public ChatConsultor Diretor { get; set; }
        public Cadastro.Territorio Territorio { get; set; }
        public ChatAtividade Atividade { get; set; }
        public string AcessoAtendimentoTecnico { get; set; }
        public string AcessoAtendimentoTecnicoNome { get; set; }
        public string EMail { get; set; }
        public string Detalhamento { get; set; }

        public ChatChater()
        {
            Codigo = "";
            Nome = "";
            Classe = new ChatClasse();
            Clifor = new Cadastro.Clifor();
            Nome = "";
            Telefone = "";
            Contato = "";
            Status = "A";
            Razao = "";
            Dias = 0;
            Potencial = 0;
            Consultor = new ChatConsultor();
            Supervisor = new ChatConsultor();
            Diretor = new ChatConsultor();
            Territorio = new Cadastro.Territorio();
            Atividade = new ChatAtividade();
            AcessoAtendimentoTecnico = "N";
            EMail = "";
            Detalhamento = "";
        }
    }

    public class ChatClasse
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ChatClasse()
        {
            Codigo = "";
            Nome = "";
        }
    }

    public class ChatConsultor
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public Cadastro.Operador Operador { get; set; }
        public string EMail { get; set; }
        public string AcessoComercial { get; set; }
        public string CodVendedor { get; set; }
        public string NomeVendedor { get; set; }

        public ChatConsultor()
        {
            Codigo = "";
            Nome = "";
            Operador = new Cadastro.Operador();
            EMail = "";
            AcessoComercial = "N";
            // The seller code is read from Cadastro.Iniciante.Vendedor each time an instance is
            // built. A later change to that member affects only consultants created afterwards.
            CodVendedor = Cadastro.Iniciante.Vendedor;
            NomeVendedor = "";
        }

        /// <summary>
        /// S/N pairs; the constructor default "N" for AcessoComercial is the "Não" entry.
        /// </summary>
        static public object Acessos = new KeyValue<string, string>[] { new KeyValue<string, string>("Sim", "S"), new KeyValue<string, string>("Não", "N") };

    }

    /// <summary>
    /// A logged contact. Tipo defaults to "T" and Duracao to 0. Its Agenda is a fresh ChatAgenda
    /// whose own Chater and Consultor are different objects from this contact's Chater and
    /// Consultor until they are assigned to match.
    /// </summary>
    public class ChatContato
    {
        public int Numero { get; set; }
        public string Tipo { get; set; }
        public DateTime Data { get; set; }
        public ChatChater Chater { get; set; }
        public string Contatados { get; set; }
        public ChatConsultor Consultor { get; set; }
        public int Duracao { get; set; }
        public ChatAssunto Assunto { get; set; }
        public ChatAgenda Agenda { get; set; }
        public ChatResultado Resultado { get; set; }
        public string Detalhamento { get; set; }

        public ChatContato()
        {
            Numero = 0;
            Tipo = "T";
            Data = DateTime.Now;
            Chater = new ChatChater();
            Contatados = "";
            Consultor = new ChatConsultor();
            Duracao = 0;
            Assunto = new ChatAssunto();
            Agenda = new ChatAgenda();
            Resultado = new ChatResultado();
            Detalhamento = "";
        }
    }

    public class ChatAtividade
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public ChatAtividade()
        {
            Codigo = "";
            Nome = "";
        }
    }

    /// <summary>
    /// A task with a list of history entries. The defaults form a consistent start: Tipo "T",
    /// Status "A", Motivo "Em Execução" (listed in MotivosTecnicosValidos) and Prioridade "5" (the
    /// "Média" entry). Data and DataPrevTermino each call DateTime.Now separately, so they can
    /// differ by a few ticks.
    /// </summary>
    public class ChatTarefa
    {
        public int Numero { get; set; }
        public string Tipo { get; set; }
        public string Status { get; set; }
        public string Motivo { get; set; }
        public ChatChater Chater { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataPrevTermino { get; set; }
        public ChatConsultor Consultor { get; set; }
        public ChatConsultor Executor { get; set; }
        public ChatAssunto Assunto { get; set; }
        public string Detalhamento { get; set; }
        public string Prioridade { get; set; }
        /// <summary>
        /// A public field, not a property, initialized before the constructor body runs. It starts
        /// empty and nothing here adds to it, so callers must append the history entries.
        /// </summary>
        public IList<ChatTarefaDinamica> Dinamica = new List<ChatTarefaDinamica>();

        public ChatTarefa()
        {
            Numero = 0;
            Tipo = "T";
            Status = "A";
            Motivo = "Em Execução";
            Chater = new ChatChater();
            Data = DateTime.Now;
            DataPrevTermino = DateTime.Now;
            Consultor = new ChatConsultor();
            Executor = new ChatConsultor();
            Assunto = new ChatAssunto();
            Detalhamento = "";
            Prioridade = "5";
        }

        static public object Tipos = new KeyValue<string, string>[] { new KeyValue<string, string>("Técnico ", "T"),
                                                                     new KeyValue<string, string>("Comercial ", "C") };

        /// <summary>
        /// Each pair array has a string[] of the same codes, so validation can test membership
        /// without casting the object-typed array.
        /// </summary>
        static public string[] TiposValidos = new string[] { "T", "C" };

        static public object Statuss = new KeyValue<string, string>[] { new KeyValue<string, string>("Aberto ", "A"),
                                                                     new KeyValue<string, string>("Fechado ", "F") };
        static public string[] StatussValidos = new string[] { "A", "F" };

        static public object Motivos = new KeyValue<string, string>[] { new KeyValue<string, string>("Aguardando Autorização", "Aguardando Autorização"),
                                                                     new KeyValue<string, string>("Autorizado ", "Autorizado"),
                                                                     new KeyValue<string, string>("Não Autorizado", "Não Autorizado"),
                                                                     new KeyValue<string, string>("Em Execução", "Em Execução"),
                                                                     new KeyValue<string, string>("Em Validação", "Em Validação"),
                                                                     new KeyValue<string, string>("Aguardando Chater", "Aguardando Chater"),
                                                                     new KeyValue<string, string>("Pronto", "Pronto"),
                                                                     new KeyValue<string, string>("Em Negociação", "Em Negociação"),
                                                                     new KeyValue<string, string>("Perdido", "Perdido"),
                                                                     new KeyValue<string, string>("Fechado", "Fechado")};

        /// <summary>
        /// Ten entries: the seven of MotivosTecnicosValidos followed by the three of
        /// MotivosComerciaisValidos, in the same order. For Motivos the stored code is the reason's
        /// full text, so Motivo holds readable words rather than a short letter code.
        /// </summary>
        static public string[] MotivosValidos = new string[] { "Aguardando Autorização", "Autorizado", "Não Autorizado", "Em Execução", "Em Validação", "Aguardando Chater", "Pronto", "Em Negociação", "Perdido", "Fechado" };

        /// <summary>
        /// The technical and commercial lists share no entries and together make up MotivosValidos,
        /// so any valid reason belongs to exactly one of them.
        /// </summary>
        static public string[] MotivosTecnicosValidos = new string[] { "Aguardando Autorização", "Autorizado", "Não Autorizado", "Em Execução", "Em Validação", "Aguardando Chater", "Pronto" };

        static public string[] MotivosComerciaisValidos = new string[] { "Em Negociação", "Perdido", "Fechado" };

        static public object Prioridades = new KeyValue<string, string>[] { new KeyValue<string, string>("Baixa", "1"),
                                                                        new KeyValue<string, string>("Média", "5"),
                                                                        new KeyValue<string, string>("Alta", "8") };

        /// <summary>
        /// Priorities are digit strings. Compared as strings, "1" &lt; "5" &lt; "8" matches numeric
        /// order only because each code is a single digit.
        /// </summary>
        static public string[] PrioridadesValidas = new string[] { "1", "5", "8" };
    }

    /// <summary>
    /// One history step of a task. Its constructor builds a brand-new ChatTarefa instead of
    /// pointing at an existing one, so an entry added to a task's Dinamica list still refers to a
    /// different empty task until Tarefa is assigned. The nested ChatTarefa starts with an empty
    /// Dinamica list, so construction does not recurse.
    /// </summary>
    public class ChatTarefaDinamica
    {
        public int Numero { get; set; }
        public ChatTarefa Tarefa { get; set; }
        public string Status { get; set; }
        public string Motivo { get; set; }
        public DateTime Data { get; set; }
        public ChatConsultor Executor { get; set; }
        public string Detalhamento { get; set; }

        public ChatTarefaDinamica()
        {
            Numero = 0;
            Tarefa = new ChatTarefa();
            Status = "A";
            Motivo = "Em Execução";
            Data = DateTime.Now;
            Executor = new ChatConsultor();
            Detalhamento = "";
        }
    }
}
