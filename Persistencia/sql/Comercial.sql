-- Tables of the Comercial area (Persistencia/src/Comercial), columns as the code names them; plain SQL that
-- SQL Server and SQLite both accept.

-- The tables the DALs of this area read and write, columns as their SQL names them.
create table Contratos (
  Cliente varchar(60),
  Codigo varchar(20) not null,
  CPG varchar(60),
  DiaFaturamento varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  Natureza varchar(60),
  Operador varchar(60),
  Texto varchar(2000),
  Tipo varchar(60),
  primary key (Codigo)
);

create table ContratosItens (
  CFOP varchar(60),
  Contrato varchar(60),
  DattaInicioFaturamento datetime,
  DattaUltimoFaturamento datetime,
  DattaUltimoReajuste datetime,
  Descricao varchar(2000),
  Edicao varchar(16),
  Empresa varchar(60),
  Estatus varchar(60),
  Item decimal(18,4),
  Operador varchar(60),
  PeriodoReajuste varchar(60),
  Prestacoes varchar(60),
  Quantidade decimal(18,4),
  SeqProduto varchar(12) not null,
  SeqProdutoLocado varchar(12),
  Texto varchar(2000),
  Vendedor varchar(60),
  VrUnit decimal(18,4),
  primary key (SeqProduto)
);

create table ContratosMV (
  Contrato varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Item decimal(18,4),
  Operador varchar(60),
  SeqMVItem varchar(12) not null,
  primary key (SeqMVItem)
);

create table ContratosSeries (
  Contrato varchar(60),
  Item decimal(18,4),
  Serie varchar(60) not null,
  primary key (Serie)
);

create table ContratosTipos (
  Codigo varchar(20) not null,
  Denominacao varchar(60),
  Edicao varchar(16),
  Empresa varchar(60),
  Operador varchar(60),
  Nome varchar(60),
  primary key (Codigo)
);

create table Rotas (
  Codigo varchar(20) not null,
  Edicao varchar(16),
  Empresa varchar(60),
  Fim decimal(18,4),
  Inicio decimal(18,4),
  Nome varchar(60),
  Observacao varchar(2000),
  Operador varchar(60),
  Tipo varchar(60),
  primary key (Codigo)
);
