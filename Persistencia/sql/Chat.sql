-- Tables of the Chat area (Persistencia/src/Chat), columns as the code names them; plain SQL that
-- SQL Server and SQLite both accept.

-- The tables the DALs of this area read and write, columns as their SQL names them.
create table ChatAgendas (
  Chater varchar(60),
  Consultor varchar(60),
  Data datetime,
  Detalhamento varchar(2000),
  DuracaoPrevista decimal(18,4),
  Motivo varchar(2000),
  Origem varchar(60),
  Status varchar(60),
  Numero integer primary key
);

create table ChatAssuntos (
  Categoria varchar(60),
  Codigo varchar(20) not null,
  Nome varchar(60),
  primary key (Codigo)
);

create table ChatAtividades (
  Codigo varchar(20) not null,
  Nome varchar(60),
  primary key (Codigo)
);

create table ChatChaters (
  AcessoAtendimentoTecnico varchar(60),
  Atividade varchar(60),
  Classe varchar(60),
  Clifor varchar(60),
  Codigo varchar(20) not null,
  Consultor varchar(60),
  Contato varchar(60),
  Detalhamento varchar(2000),
  Dias decimal(18,4),
  Diretor varchar(60),
  EMail varchar(60),
  Empresa varchar(60),
  Nome varchar(60),
  Potencial decimal(18,4),
  Razao varchar(60),
  Status varchar(60),
  Supervisor varchar(60),
  Telefone varchar(60),
  Territorio varchar(60),
  Sim varchar(60),
  primary key (Codigo)
);

create table ChatClasses (
  Codigo varchar(20) not null,
  Nome varchar(60),
  primary key (Codigo)
);

create table ChatConsultores (
  AcessoComercial varchar(60),
  Codigo varchar(20) not null,
  EMail varchar(60),
  Empresa varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  Vendedor varchar(60),
  primary key (Codigo)
);

create table ChatContatos (
  Agenda varchar(60),
  Assunto varchar(60),
  Chater varchar(60),
  Consultor varchar(60),
  Contatados varchar(60),
  Data datetime,
  Detalhamento varchar(2000),
  Duracao decimal(18,4),
  Resultado varchar(60),
  Tipo varchar(60),
  Numero integer primary key,
  NovoNumero varchar(60),
  Falha varchar(60),
  ChatContatoDAL varchar(60),
  Erros varchar(60),
  ALTE varchar(60)
);

create table ChatResultados (
  Categoria varchar(60),
  Codigo varchar(20) not null,
  Nome varchar(60),
  primary key (Codigo)
);

create table ChatTarefas (
  Assunto varchar(60),
  Chater varchar(60),
  Consultor varchar(60),
  Data datetime,
  DataPrevTermino datetime,
  Detalhamento varchar(2000),
  Executor varchar(60),
  Motivo varchar(2000),
  Prioridade decimal(18,4),
  Status varchar(60),
  Tipo varchar(60),
  Numero integer primary key,
  ChatTarefasDinamica varchar(60),
  NovoNumero varchar(60),
  Tarefa varchar(60),
  ChatTarefa varchar(60),
  INCL varchar(60),
  Falha varchar(60),
  ChatTarefaDAL varchar(60),
  Erros varchar(60),
  ALTE varchar(60)
);

create table ChatTarefasDinamica (
  Data datetime,
  Detalhamento varchar(2000),
  Executor varchar(60),
  Motivo varchar(2000),
  Status varchar(60),
  Tarefa varchar(60),
  Numero integer primary key
);
