-- Tables of the Producao area (Persistencia/src/Producao), columns as the code names them; plain SQL that
-- SQL Server and SQLite both accept.

-- The tables the DALs of this area read and write, columns as their SQL names them.
create table CQExames (
  Codigo varchar(20) not null,
  Descricao varchar(2000),
  Edicao varchar(16),
  Especificacao varchar(60),
  Metodologia varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  primary key (Codigo)
);

create table CQExamesProdutos (
  Descricao varchar(2000),
  Edicao varchar(16),
  Especificacao varchar(60),
  Exame varchar(60) not null,
  LimiteInferior decimal(18,4),
  LimiteSuperior decimal(18,4),
  Operador varchar(60),
  SeqProduto varchar(12) not null,
  primary key (SeqProduto, Exame)
);

create table CQLaudos (
  Analista varchar(60),
  Datta datetime not null,
  Descricao varchar(2000),
  Edicao varchar(16),
  Empresa varchar(60),
  Lote varchar(60) not null,
  Numero decimal(18,4),
  Operador varchar(60),
  Responsavel varchar(60),
  Resultado varchar(60),
  SeqProduto varchar(12) not null,
  primary key (SeqProduto, Datta, Lote)
);

create table CQLaudosExames (
  Descricao varchar(2000) not null,
  Edicao varchar(16),
  Especificacao varchar(60),
  Exame varchar(60) not null,
  Laudo varchar(60) not null,
  Operador varchar(60),
  Resultado varchar(60),
  ResultadoDescritivo varchar(60),
  ResultadoNumerico decimal(18,4),
  primary key (Laudo, Exame)
);

create table PcpDinamica (
  Datta datetime,
  Edicao varchar(16),
  Empresa varchar(60),
  EstatusAnterior varchar(60),
  EstatusAtual varchar(60),
  Lote varchar(60),
  Minutos decimal(18,4),
  Motivo varchar(2000),
  Operador varchar(60),
  QNConformidade decimal(18,4),
  QProduzida decimal(18,4),
  Seq varchar(12) not null,
  SeqGF varchar(12),
  SeqOS varchar(12),
  SeqProduto varchar(12),
  Texto varchar(2000),
  Transacao varchar(60),
  primary key (Seq)
);

create table PcpGFPrevia (
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  SeqGF varchar(12),
  SeqGFPrevia varchar(12),
  SeqOS varchar(12) not null,
  primary key (SeqOS)
);

create table PcpInsumos (
  Alternativo varchar(60),
  CCusto varchar(60),
  CustoPrevisto decimal(18,4),
  CustoReal decimal(18,4),
  Edicao varchar(16),
  Empresa varchar(60),
  IndicePerda decimal(18,4),
  Operador varchar(60),
  Ordem varchar(6),
  Origem varchar(60),
  QFixada decimal(18,4),
  QPrevista decimal(18,4),
  QReal decimal(18,4),
  SeqGF varchar(12) not null,
  SeqProduto varchar(12) not null,
  primary key (SeqGF, SeqProduto)
);

create table PcpMotivos (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  Texto varchar(2000),
  primary key (Codigo)
);

create table PcpOperacoes (
  Codigo varchar(20) not null,
  DattaInicio datetime,
  DattaTermino datetime,
  Descricao varchar(2000),
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  MinutosPrevistos decimal(18,4),
  Operador varchar(60),
  Ordem varchar(6),
  SeqGF varchar(12) not null,
  Transacao varchar(60),
  primary key (SeqGF, Codigo)
);

create table PcpOrcamentos (
  Acrescimo varchar(60),
  AcrescimoPerc varchar(60),
  Alternativo varchar(60),
  Cliente varchar(60),
  Codigo varchar(20),
  Corretor varchar(60),
  DattaOrcamento datetime,
  DattaValidade datetime,
  Desconto decimal(18,4),
  DescontoPerc decimal(18,4),
  Descricao varchar(2000),
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  Filial varchar(60),
  NomeProduto varchar(60),
  Operador varchar(60),
  Quantidade decimal(18,4),
  Seq varchar(12) not null,
  SeqNota varchar(12),
  SeqOS varchar(12),
  SeqPedido varchar(12),
  SeqProduto varchar(12),
  Tipo varchar(60),
  Valor decimal(18,4),
  Vendedor varchar(60),
  VrUnitario decimal(18,4),
  PcpOS varchar(60),
  Pedidos varchar(60),
  primary key (Seq)
);

create table PcpOrcamentosInsumos (
  Alternativo varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Guia varchar(60),
  NomeProduto varchar(60),
  Operador varchar(60),
  Ordem varchar(6),
  Quantidade decimal(18,4),
  QuantidadeOriginal decimal(18,4),
  QuantidadeTerc decimal(18,4),
  SeqOrcamento varchar(12),
  SeqProduto varchar(12) not null,
  VrUnitario decimal(18,4),
  Item decimal(18,4),
  primary key (SeqProduto)
);

create table PcpPlanos (
  Datta datetime,
  Descricao varchar(2000),
  Edicao varchar(16),
  Operador varchar(60),
  Seq integer primary key
);

create table PcpPlanosItens (
  Alternativo varchar(60),
  Datta datetime,
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Ordem varchar(6),
  Quantidade decimal(18,4),
  SeqPlano varchar(12),
  SeqProduto varchar(12),
  Seq integer primary key,
  ProdProgramcaoDAL varchar(60),
  Falha varchar(60)
);

create table PcpPosicoes (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Nome varchar(60),
  Operador varchar(60),
  primary key (Codigo)
);

create table PcpTipoGuias (
  Codigo varchar(20) not null,
  Descricao varchar(2000),
  Edicao varchar(16),
  Empresa varchar(60),
  Nome varchar(60),
  NomeRelato varchar(60),
  Operador varchar(60),
  primary key (Codigo)
);

create table ProtoFases (
  Alternativo varchar(60),
  CCusto varchar(60),
  Codigo varchar(20),
  CodigoProduto varchar(60),
  Descricao varchar(2000),
  Destino varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  FatorAjuste decimal(18,4),
  Nome varchar(60),
  Operador varchar(60),
  Quantidade decimal(18,4),
  Seq varchar(12) not null,
  SeqProduto varchar(12),
  TipoGuia varchar(60),
  primary key (Seq)
);

create table ProtoInsumos (
  Alternativo varchar(60),
  CCusto varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  FlagQVariavel varchar(60),
  IndicePerda decimal(18,4),
  Operador varchar(60),
  Ordem varchar(6),
  Origem varchar(60),
  Quantidade decimal(18,4),
  SeqGuia varchar(12) not null,
  SeqProduto varchar(12) not null,
  primary key (SeqGuia, SeqProduto)
);

create table ProtoOperacoes (
  Codigo varchar(20) not null,
  Descricao varchar(2000),
  Edicao varchar(16),
  FlagTempoVariavel varchar(60),
  Minutos decimal(18,4),
  Operador varchar(60),
  SeqGuia varchar(12) not null,
  primary key (SeqGuia, Codigo)
);

create table ProtoProdutos (
  Alternativo varchar(60),
  Batelada decimal(18,4),
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Quantitativo decimal(18,4),
  SeqProduto varchar(12) not null,
  primary key (SeqProduto)
);

create table ProtoRede (
  Alternativo varchar(60) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Fase varchar(60),
  FaseAnterior varchar(60),
  Operador varchar(60),
  primary key (Alternativo)
);
