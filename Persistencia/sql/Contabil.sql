-- Tables of the Contabil area (Persistencia/src/Contabil), columns as the code names them; plain SQL that
-- SQL Server and SQLite both accept.

-- The tables the DALs of this area read and write, columns as their SQL names them.
create table Bens (
  Codigo varchar(20),
  Nome varchar(60),
  Seq varchar(12) not null,
  primary key (Seq)
);

create table Contas (
  Codigo varchar(20),
  ContaSuperior varchar(60),
  DC varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Grau varchar(60),
  Natureza varchar(60),
  Nome varchar(60),
  Nome60 varchar(60),
  Operador varchar(60),
  Plano varchar(60),
  Seq varchar(12) not null,
  Tipo varchar(60),
  Tradutor varchar(60),
  primary key (Seq)
);

create table FiltrosCont (
  AgenteI varchar(60),
  AgenteS varchar(60),
  CFOPI varchar(60),
  CFOPS varchar(60),
  Codigo varchar(20) not null,
  ContaCaixaI varchar(60),
  ContaCaixaS varchar(60),
  CPGI varchar(60),
  CPGS varchar(60),
  DestinacaoI varchar(60),
  DestinacaoS varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  EspecieI varchar(60),
  EspecieS varchar(60),
  Fato varchar(60),
  FilialI varchar(60),
  FilialS varchar(60),
  FormaNegociacaoI varchar(60),
  FormaNegociacaoS varchar(60),
  GFI varchar(60),
  GFS varchar(60),
  GrupoI varchar(60),
  GrupoS varchar(60),
  LocalFatI varchar(60),
  LocalFatS varchar(60),
  NatOperacaoI varchar(60),
  NatOperacaoS varchar(60),
  NaturezaI varchar(60),
  NaturezaS varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  OperadorI varchar(60),
  OperadorS varchar(60),
  Ordem decimal(18,4),
  OSI varchar(60),
  OSS varchar(60),
  PadraoI varchar(60),
  PadraoS varchar(60),
  PortadorI varchar(60),
  PortadorS varchar(60),
  RegiaoFiscalDestinoI varchar(60),
  RegiaoFiscalDestinoS varchar(60),
  RegiaoFiscalOrigemI varchar(60),
  RegiaoFiscalOrigemS varchar(60),
  SubgrupoI varchar(60),
  SubgrupoS varchar(60),
  primary key (Codigo)
);

create table Lancamentos (
  Arquivo varchar(60),
  CCusto varchar(60),
  ContaCredito varchar(60),
  ContaDebito varchar(60),
  Datta datetime,
  DattaReferencia datetime,
  Documento varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Especie varchar(60),
  FiltroGerador varchar(60),
  Historico varchar(2000),
  Lote varchar(60),
  Natureza varchar(60),
  Numero decimal(18,4),
  Operador varchar(60),
  Padrao varchar(60),
  Plano varchar(60),
  SeqAdiantamento varchar(12),
  SeqCaixaLanc varchar(12),
  SeqDepreciacao varchar(12),
  SeqMV varchar(12),
  Texto varchar(2000),
  Tic varchar(60),
  TicInterno varchar(60),
  TipoFechamento varchar(60),
  Transacao varchar(60),
  Valor decimal(18,4),
  Seq integer primary key
);

create table Meses (
  Datta decimal(6,0) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  Operador varchar(60),
  primary key (Datta)
);

create table MetaBens (
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqBem varchar(12),
  SeqConta varchar(12) not null,
  primary key (SeqConta, Plano)
);

create table MetaCaixa (
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqCaixa varchar(12),
  SeqConta varchar(12) not null,
  primary key (SeqConta, Plano)
);

create table MetaCCusto (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo, Plano)
);

create table MetaClientes (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo, Plano)
);

create table MetaFiliais (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo, Plano)
);

create table MetaFornec (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo, Plano)
);

create table MetaProdutos (
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12),
  SeqProduto varchar(12) not null,
  primary key (SeqProduto, Plano)
);

create table MetaVendedores (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Plano varchar(60) not null,
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo, Plano)
);

create table Planos (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  MesCorte varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  PrimeiroMes varchar(60),
  Tipo varchar(60),
  primary key (Codigo)
);

create table Rateios (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  Plano varchar(60),
  Tipo varchar(60),
  primary key (Codigo)
);

create table RateiosContas (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Percentual decimal(18,4),
  SeqConta varchar(12) not null,
  primary key (SeqConta, Codigo)
);

create table SaldosCont (
  Empresa varchar(60),
  SeqConta varchar(12) not null,
  Datta decimal(6,0) not null,
  SaldoAnterior decimal(18,4),
  Debito decimal(18,4),
  Credito decimal(18,4),
  SaldoAtual decimal(18,4),
  DebitoMensal decimal(18,4),
  CreditoMensal decimal(18,4),
  SaldoMensal decimal(18,4),
  Edicao varchar(16),
  Operador varchar(60),
  primary key (SeqConta, Datta)
);
