-- Tables of the Financeiro area (Persistencia/src/Financeiro), columns as the code names them; plain SQL that
-- SQL Server and SQLite both accept.

-- The tables the DALs of this area read and write, columns as their SQL names them.
create table AdiantamentosClientes (
  Aplicacao varchar(60),
  CCusto varchar(60),
  Cliente varchar(60),
  Codigo varchar(20) not null,
  Datta datetime,
  Edicao varchar(16),
  Empresa varchar(60),
  Natureza varchar(60),
  Observacao varchar(2000),
  Operador varchar(60),
  OperadorAutorizacao varchar(60),
  Saldo decimal(18,4),
  Valor decimal(18,4),
  Documento varchar(60),
  primary key (Codigo)
);

create table AdiantamentosClientesCar (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqCReceber varchar(12) not null,
  Transacao varchar(60),
  VrAplicado decimal(18,4),
  primary key (SeqCReceber, Codigo)
);

create table AdiantamentosClientesCx (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqLanCaixa varchar(12) not null,
  primary key (SeqLanCaixa, Codigo)
);

create table AdiantamentosFornec (
  Aplicacao varchar(60),
  CCusto varchar(60),
  Codigo varchar(20) not null,
  Datta datetime,
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  Fornecedor varchar(60),
  Motorista varchar(60),
  Natureza varchar(60),
  Observacao varchar(2000),
  Operador varchar(60),
  OperadorAutorizacao varchar(60),
  RPA varchar(60),
  Saldo decimal(18,4),
  Tipo varchar(60),
  Valor decimal(18,4),
  primary key (Codigo)
);

create table AdiantamentosFornecCap (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqCPagar varchar(12) not null,
  Transacao varchar(60),
  VrAplicado decimal(18,4),
  primary key (SeqCPagar, Codigo)
);

create table AdiantamentosFornecCar (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqCReceber varchar(12) not null,
  Transacao varchar(60),
  VrAplicado decimal(18,4),
  primary key (SeqCReceber, Codigo)
);

create table AdiantamentosFornecCx (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqLanCaixa varchar(12) not null,
  primary key (SeqLanCaixa, Codigo)
);

create table CaixaLancamentos (
  Arquivo varchar(60),
  CCusto varchar(60),
  Conta varchar(60),
  Datta datetime,
  DattaBatimento datetime,
  DattaCompensacao datetime,
  DattaDoc datetime,
  Documento varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Especie varchar(60),
  Fato varchar(60),
  Historico varchar(2000),
  Natureza varchar(60),
  Numero decimal(18,4),
  Operador varchar(60),
  Padrao varchar(60),
  Seq varchar(12) not null,
  SeqCPagar varchar(12),
  SeqCReceber varchar(12),
  Texto varchar(2000),
  Tic varchar(60),
  TicInterno varchar(60),
  Tipo varchar(60),
  TipoMovCaixa varchar(60),
  Transacao varchar(60),
  Turno varchar(60),
  TurnoECF varchar(60),
  Valor decimal(18,4),
  primary key (Seq)
);

create table Cheques (
  Agencia varchar(60),
  Banco varchar(60),
  BomPara datetime,
  Cheque varchar(60),
  CNPJ varchar(60),
  Conta varchar(60),
  Documento varchar(60),
  Edicao varchar(16),
  Emitente varchar(60),
  Empresa varchar(60),
  Estatus varchar(60),
  Observacao varchar(2000),
  Operador varchar(60),
  Propriedade varchar(60),
  Seq varchar(12) not null,
  SeqCaixaConta varchar(12),
  SeqCReceber varchar(12),
  SeqNota varchar(12),
  Telefone varchar(60),
  Valor decimal(18,4),
  primary key (Seq)
);

create table ChequesOcorrencias (
  Alinea varchar(60),
  Edicao varchar(16),
  Operador varchar(60),
  Seq varchar(12) not null,
  SeqCaixaLanc varchar(12),
  SeqCheque varchar(12),
  CaixaLancamentos varchar(60),
  CaixaContas varchar(60),
  CReceber varchar(60),
  CPagar varchar(60),
  primary key (Seq)
);

create table CNABContratos (
  Banco varchar(60),
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Filial varchar(60),
  Layout varchar(60),
  Nome varchar(60),
  Observacao varchar(2000),
  Operador varchar(60),
  Portador varchar(60),
  primary key (Codigo)
);

create table CNABLayoutes (
  Codigo varchar(20) not null,
  DattaPagInicio datetime,
  DattaPagTamanho datetime,
  Edicao varchar(16),
  MotivoInicio varchar(2000),
  MotivoTamanho varchar(2000),
  Nome varchar(60),
  NossoNumeroInicio varchar(60),
  NossoNumeroTamanho varchar(60),
  NumeroExternoInicio varchar(60),
  NumeroExternoTamanho varchar(60),
  Observacao varchar(2000),
  OcorrenciaInicio varchar(60),
  OcorrenciaTamanho varchar(60),
  Operador varchar(60),
  Tipo varchar(60),
  VrAbatimentoInicio decimal(18,4),
  VrAbatimentoTamanho decimal(18,4),
  VrAcrescimoInicio decimal(18,4),
  VrAcrescimoTamanho decimal(18,4),
  VrDescontoInicio decimal(18,4),
  VrDescontoTamanho decimal(18,4),
  VrPagoInicio decimal(18,4),
  VrPagoTamanho decimal(18,4),
  VrTarifaCob decimal(18,4),
  VrTarifaCobTamanho decimal(18,4),
  primary key (Codigo)
);

create table CNABLayoutesDef (
  AlfaNum varchar(60),
  Campo varchar(60),
  Codigo varchar(20) not null,
  Constante varchar(60),
  Decimais decimal(18,4),
  Descricao varchar(2000),
  Dominio varchar(60),
  Edicao varchar(16),
  Mascara varchar(60),
  Operador varchar(60),
  PosInicial varchar(60),
  Rotina varchar(60),
  Tamanho decimal(18,4),
  Tipo varchar(60),
  ValorInf decimal(18,4),
  ValorSup decimal(18,4),
  primary key (Codigo)
);

create table CNABOcorrencias (
  CodigoLayout varchar(60) not null,
  Descricao varchar(2000),
  Edicao varchar(16),
  OcorrenciaBanco varchar(60),
  OcorrenciaInterna varchar(60),
  Operador varchar(60),
  primary key (CodigoLayout)
);

create table CNABVariaveis (
  Alteravel varchar(60),
  Campo varchar(60),
  CodigoContrato varchar(60),
  CodigoLayout varchar(60),
  Constante varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Filial varchar(60),
  Operador varchar(60),
  Tipo varchar(60) not null,
  primary key (Tipo)
);
