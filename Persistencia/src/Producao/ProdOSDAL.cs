/*
 * Reads, validates and writes production orders (OS) in PcpOS, together with their fases (PcpGF),
 * fase insumos (PcpInsumos), operações (PcpOperacoes), the links between fases (PcpGFPrevia) and
 * the status events called dinâmicas (PcpDinamica). Ler(ProdOS) builds the whole tree in memory.
 * Incluir and Alterar run Consistir first, then write the header and call the per-fase, per-insumo
 * and per-operação helpers; each helper opens its own connection inside a TransactionScope with
 * Required, so it joins the caller's transaction. Execucao applies one dinâmica: it checks the
 * transition, may raise a Pedido (AbrirFase) or an MV nota (ConcluirFase), recomputes the OS
 * status from its fases and saves through IncluirDinamica and Alterar. GerarOS builds an unsaved
 * OS from a product's engenharia, scaled to the requested quantity.
 */
using System;
using System.Data.SqlClient;
using Servico;
using Modelo;
using Modelo.Cadastro;
using Modelo.Producao;
using Persistencia.Cadastro;
using System.Data;
using System.Transactions;
using IsolationLevel = System.Transactions.IsolationLevel;

namespace Persistencia.Producao {

	/// <summary>
	/// Every member is static and works on the ProdOS objects passed in. Those objects are changed
	/// in place (generated Seqs, date-only planned dates, rebuilt child lists), so after a write
	/// the caller sees the keys that were assigned.
	/// </summary>
	public class ProdOSDAL {
		#region Ler
		/// <summary>
		/// Looks up the OS by Seq when os.Seq is non-empty, otherwise by CodFilial plus Codigo. It
		/// overwrites the passed object with the stored header, fases, insumos, operações, rede and
		/// dinâmicas. Returns "" on success or "Não existe OS …" when no header row matches. Any
		/// database or parse failure is rethrown with a message naming the stage that failed, and
		/// the outer catch wraps it again. One connection and one reader variable serve every
		/// query: the header, then the fases, then the rest for each fase.
		/// </summary>
		public static string Ler( ProdOS os ) {
			/**
			 * Entrada : Sequencial ou Filial e Código da OS.
			 * Saida : OS estabelecida com cabeçalho, rede, fases inclusive, fase insumos e operações + dinâmicas.
			 */

			string ret = "";
			string sql = "";
			// Declared outside the try so the finally can close whichever reader is open when an
			// exception escapes from any stage.
			SqlDataReader rdr = null;


			// The using disposes the connection, and the finally below also closes it; calling
			// Close on an already closed SqlConnection does nothing, so both paths end in the same
			// state.
			using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
				cnn.Open();
				SqlCommand cmd = cnn.CreateCommand();
				cmd.Connection = cnn;

				try {
					/**
					 * Monta OS : <cabeçalho+rede+fases+insumos+operações+dinamicas>
					 */

					// Lê Cabeçalho da OS

					try {

						sql+= " select top 1 ";
						sql+= " PcpOS.Seq, ";
						sql+= " PcpOS.Filial, ";
						sql+= " PcpOS.Codigo, ";
						sql+= " PcpOS.Nome, ";
						sql+= " PcpOS.Descricao, ";
						// Null dates come back as 1900-01-01 so DateTime.Parse always gets text.
						// The insert and update methods write 01/01/1900 in DataInicio and
						// DataTermino back as DBNull, so for those two columns that value means
						// "no date" in both directions.
						sql+= " coalesce(PcpOS.DattaInicio, '1900-01-01') as DattaInicio, ";
						sql+= " coalesce(PcpOS.DattaTermino, '1900-01-01') as DattaTermino, ";
						sql+= " coalesce(PcpOS.DattaPrevInicio, '1900-01-01') as DattaPrevInicio, ";
						sql+= " coalesce(PcpOS.DattaPrevTermino, '1900-01-01') as DattaPrevTermino, ";
						sql+= " PcpOS.SeqProduto,  ";
						sql+= " PcpOS.Quantidade, ";
						sql+= " PcpOS.BDI, ";
						sql+= " PcpOS.Estatus, ";
						// The CASE builds display names. NC and CN both show as Concluída, and any
						// code outside the list passes through unchanged as its own name.
						sql+= " case ";
						sql+= "   when PcpOS.Estatus = 'IN' then 'Inicial' ";
						sql+= "   when PcpOS.Estatus = 'AB' then 'Ativada' ";
						sql+= "   when PcpOS.Estatus = 'EX' then 'Execução' ";
						sql+= "   when PcpOS.Estatus = 'CN' then 'Concluída' ";
						sql+= "   when PcpOS.Estatus = 'NC' then 'Concluída' ";
						sql+= "   when PcpOS.Estatus = 'CC' then 'Cancelada' ";
						sql+= "   when PcpOS.Estatus = 'PZ' then 'Paralizada' ";
						sql+= " else PcpOS.Estatus ";
						sql+= " end as EstatusNome, ";
						sql+= " PcpOS.Ordem, ";
						sql+= " PcpOS.TipoGuia as CodRelatorio, ";
						sql+= " PcpOS.Lote, ";
						sql+= " PcpOS.Posicao, ";
						sql+= " PcpOS.Liberacao, ";
						sql+= " case ";
						sql+= "   when PcpOS.Liberacao = 'N' then 'Não' ";
						sql+= "   when PcpOS.Liberacao = 'S' then 'Sim' ";
						sql+= " else PcpOS.Liberacao ";
						sql+= " end as LiberacaoNome, ";
						sql+= " PcpOS.LiberacaoOperador, ";
						sql+= " coalesce(LiberacaoDatta, '1900-01-01') as LiberacaoDatta, ";
						sql+= " PcpOS.Batelada, ";
						sql+= " PcpOS.Tic, ";
						sql+= " coalesce(PcpOS.SeqPedidoItem, '') as SeqPedidoItem ";
						sql+= " from PcpOS ";
						// An empty Seq selects the Filial plus Codigo lookup; any other Seq, even
						// one made only of spaces, uses the Seq lookup. Because of top 1 without
						// ORDER BY, if Filial plus Codigo is duplicated the server returns
						// whichever matching row it reads first.
						if( os.Seq.Equals( "" ) ) {
							sql+= " where PcpOS.Filial = @Filial ";
							sql+= "   and PcpOS.Codigo = @Codigo ";
						} else {
							sql+= " where PcpOS.Seq = @Seq ";
						}

						cmd.CommandText = (sql);
						// All three parameters are added whichever WHERE clause was built. SQL
						// Server does not raise an error for parameters the command text never
						// references, so one command setup serves both lookups.
						cmd.Parameters.Add( new SqlParameter( "@Filial", os.CodFilial ) );
						cmd.Parameters.Add( new SqlParameter( "@Codigo", os.Codigo ) );
						cmd.Parameters.Add( new SqlParameter( "@Seq", os.Seq ) );
						rdr = cmd.ExecuteReader();

						bool existe = false;
						// Because of top 1, the body runs at most once; existe records whether a
						// row was found so that the not-found case can return early.
						while( rdr.Read() ) {
							existe = true;
							os.Seq = rdr[ "Seq" ].ToString().Trim();
							os.CodFilial = rdr[ "Filial" ].ToString();
							os.Codigo = rdr[ "Codigo" ].ToString();
							os.Nome = rdr[ "Nome" ].ToString().Trim();
							os.Descricao = rdr[ "Descricao" ].ToString().Trim();
							os.DataInicio = DateTime.Parse( rdr[ "DattaInicio" ].ToString().Trim() );
							os.DataTermino = DateTime.Parse( rdr[ "DattaTermino" ].ToString().Trim() );
							os.DataPrevistaInicio = DateTime.Parse( rdr[ "DattaPrevInicio" ].ToString().Trim() );
							os.DataPrevistaTermino = DateTime.Parse( rdr[ "DattaPrevTermino" ].ToString().Trim() );
							// decimal.Parse and DateTime.Parse use the current culture. Text that
							// does not parse throws, and the catch below reports it as a header
							// read failure.
							os.Quantidade = decimal.Parse( rdr[ "Quantidade" ].ToString() );
							os.BDI = decimal.Parse( rdr[ "BDI" ].ToString() );
							os.Status = rdr[ "Estatus" ].ToString().Trim();
							os.StatusNome = rdr[ "EstatusNome" ].ToString().Trim();
							os.Ordem = rdr[ "Ordem" ].ToString().Trim();
							os.ModeloRelatorio = rdr[ "CodRelatorio" ].ToString().Trim();
							os.Lote = rdr[ "Lote" ].ToString().Trim();
							os.Posicao = rdr[ "Posicao" ].ToString().Trim();
							os.Liberacao = rdr[ "Liberacao" ].ToString().Trim();
							os.LiberacaoData = DateTime.Parse( rdr[ "LiberacaoDatta" ].ToString().Trim() );
							os.LiberacaoOperador = rdr[ "LiberacaoOperador" ].ToString().Trim();
							os.Batelada = decimal.Parse( rdr[ "Batelada" ].ToString() );
							os.Tic = rdr[ "Tic" ].ToString().Trim();
							os.SeqPedidoItem = rdr[ "SeqPedidoItem" ].ToString().Trim();

							// NC is folded into CN on load. ConsistirStatus accepts only IN, AB,
							// EX, PZ, CN and CC, so a record reloaded with NC would otherwise fail
							// validation the next time it is saved through Incluir or Alterar.
							if( os.Status.Equals( "NC" ) ) os.Status = "CN";
							// Any Ordem that sorts after "z" under string.CompareTo is replaced by
							// "z" itself. The same comparison against "z" rejects codes in
							// ConsistirCodigo and ConsistirCodigoFase.
							if( os.Ordem.CompareTo( "z" ) > 0 ) os.Ordem = "z";

							// Codigo is blanked and Seq filled, so the product is identified only
							// by the SeqProduto just read when ProdutoDAL.Ler runs. Fases and
							// insumos below do the reverse: they blank Seq and pass the
							// Alternativo code.
							os.Produto.Codigo = "";
							os.Produto.Seq = rdr[ "SeqProduto" ].ToString().Trim();
							ProdutoDAL.Ler( os.Produto );
						}
						// Returns before any fase query runs; the finally still closes the reader
						// and the connection. os keeps the header values the caller put in, since
						// the loop above never assigned them.
						if( ! existe ) {
							ret = "Não existe OS " + os.Codigo;
							return ret;
						}
					} catch( Exception ex ) {
						throw new Exception( "ProdOSDAL - Falha na leitura cabeçalho de OS. \n" + ex.Message );
					}


					// Lê Fases da OS

					try {

						// Nullable fase columns are coalesced: text to a blank, Destino to 'E',
						// CCusto to the first Codigo returned from CCustos (no ORDER BY). Rows are
						// ordered by fase Codigo, which fixes the order of os.Fases and the order
						// of every later per-fase query.
						sql = "";
						sql+= " select ";
						sql+= " PcpGF.Seq, ";
						sql+= " PcpGF.Codigo, ";
						sql+= " coalesce(PcpGF.Nome, ' ') as Nome,";
						sql+= " coalesce(PcpGF.Descricao, ' ') as Descricao, ";
						sql+= " coalesce(PcpGF.SeqProduto, ' ') as SeqProduto,  ";
						sql+= " PcpGF.Quantidade, ";
						sql+= " PcpGF.QProduzida, ";
						sql+= " PcpGF.QNConformidade, ";
						sql+= " coalesce(PcpGF.MotivoNC, '') as MotivoNC, ";
						sql+= " coalesce(PcpGF.Ordem, '') as Ordem, ";
						sql+= " PcpGF.Estatus, ";
						sql+= " case ";
						sql+= "   when PcpGF.Estatus = 'IN' then 'Inicial' ";
						sql+= "   when PcpGF.Estatus = 'AB' then 'Ativada' ";
						sql+= "   when PcpGF.Estatus = 'EX' then 'Execução' ";
						sql+= "   when PcpGF.Estatus = 'CN' then 'Concluída' ";
						sql+= "   when PcpGF.Estatus = 'NC' then 'Concluída' ";
						sql+= "   when PcpGF.Estatus = 'CC' then 'Cancelada' ";
						sql+= "   when PcpGF.Estatus = 'PZ' then 'Paralizada' ";
						sql+= " else PcpGF.Estatus ";
						sql+= " end as EstatusNome, ";
						sql+= " coalesce(PcpGF.CCusto, (select top 1 Codigo from CCustos)) as CCusto,  ";
						sql+= " coalesce(PcpGF.DattaInicio, '1900-01-01') as DattaInicio, ";
						sql+= " coalesce(PcpGF.DattaTermino, '1900-01-01') as DattaTermino, ";
						sql+= " coalesce(PcpGF.DattaPrevInicio, '1900-01-01') as DattaPrevInicio, ";
						sql+= " coalesce(PcpGF.DattaPrevTermino, '1900-01-01') as DattaPrevTermino, ";
						sql+= " coalesce(PcpGF.Destino, 'E') as Destino,  ";
						sql+= " case ";
						sql+= "   when PcpGF.Destino = 'E' then 'Estoque' ";
						sql+= "   when PcpGF.Destino = 'P' then 'Própria OS' ";
						sql+= " else PcpGF.Destino ";
						sql+= " end as DestinoNome, ";
						sql+= " coalesce(PcpGF.TipoGuia, ' ') as CodRelatorio,  ";
						sql+= " coalesce(PcpGF.Posicao, ' ') as Posicao,  ";
						// The fase's CodigoProduto is exposed as Alternativo and becomes
						// fase.Produto.Codigo, which is the key ProdutoDAL.Ler uses for the fase
						// product.
						sql+= " coalesce(PcpGF.CodigoProduto, ' ') as Alternativo  ";
						sql+= " from PcpGF ";
						sql+= " where PcpGF.SeqOS = @SeqOS ";
						sql+= " order by PcpGF.Codigo ";

						cmd.CommandText = ( sql );
						// Cleared because the same command object is reused. Each query must carry
						// only its own parameters, and the per-fase queries below add the same
						// names again on every pass.
						cmd.Parameters.Clear();
						cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
						// The previous reader must be closed before ExecuteReader runs again on
						// this connection. SqlClient allows only one open reader per connection
						// unless MARS is enabled.
						rdr.Close();
						rdr = cmd.ExecuteReader();

						// Cleared so that a ProdOS read twice does not collect duplicate fases.
						os.Fases.Clear();
						while( rdr.Read() ) {
							ProdOSFase fase = new ProdOSFase();
							fase.Seq = rdr[ "Seq" ].ToString().Trim();
							fase.CodigoFase = rdr[ "Codigo" ].ToString().Trim();
							fase.Nome = rdr[ "Nome" ].ToString().Trim();
							fase.Descricao = rdr[ "Descricao" ].ToString().Trim();
							fase.Quantidade = decimal.Parse( rdr[ "Quantidade" ].ToString() );
							fase.QuantidadeProduzida = decimal.Parse( rdr[ "QProduzida" ].ToString() );
							fase.QuantidadeNaoConformidade = decimal.Parse( rdr[ "QNConformidade" ].ToString() );
							fase.MotivoNaoConformidade = rdr[ "MotivoNC" ].ToString().Trim();
							fase.Ordem = rdr[ "Ordem" ].ToString().Trim();
							fase.Status = rdr[ "Estatus" ].ToString().Trim();
							fase.StatusNome = rdr[ "EstatusNome" ].ToString().Trim();
							fase.CodCCusto = rdr[ "CCusto" ].ToString().Trim();
							fase.DataInicio = DateTime.Parse( rdr[ "DattaInicio" ].ToString().Trim() );
							fase.DataTermino = DateTime.Parse( rdr[ "DattaTermino" ].ToString().Trim() );
							fase.DataPrevistaInicio = DateTime.Parse( rdr[ "DattaPrevInicio" ].ToString().Trim() );
							fase.DataPrevistaTermino = DateTime.Parse( rdr[ "DattaPrevTermino" ].ToString().Trim() );
							fase.Destino = rdr[ "Destino" ].ToString().Trim();
							fase.DestinoNome = rdr[ "DestinoNome" ].ToString().Trim();
							fase.ModeloRelatorio = rdr[ "CodRelatorio" ].ToString().Trim();
							// Posicao is the only fase text field that is not trimmed, so any
							// trailing spaces stay in fase.Posicao.
							fase.Posicao = rdr[ "Posicao" ].ToString();

							if( fase.Status.Equals( "NC" ) ) fase.Status = "CN";

							// Seq is blanked and the product is loaded by the fase's Alternativo
							// code. Dinâmicas read later share this Produto object by matching the
							// fase code.
							fase.Produto.Seq = "";
							fase.Produto.Codigo = rdr[ "Alternativo" ].ToString().Trim();
							ProdutoDAL.Ler( fase.Produto );
							os.Fases.Add( fase );
						}
					} catch( Exception ex ) {
						throw new Exception( "ProdOSDAL - Falha na leitura de fase de OS. \n" + ex.Message );
					}

					// Lê Insumos de Fase de OS

					foreach( ProdOSFase fase in os.Fases ) {
						// Everything from here to the end of the loop runs once per fase. Insumos
						// and operações use fase.Seq. The rede and dinâmica queries use os.Seq and
						// clear os.Redes and os.Dinamicas on each pass, so after the loop they
						// hold the rows read on the last pass. With no fases, none of these
						// queries runs and Redes and Dinamicas keep whatever the caller had.
						try {

							sql = "";
							sql+= " select ";
							sql+= " PcpInsumos.SeqProduto, ";
							sql+= " coalesce(PcpInsumos.QPrevista, 0) as QPrevista, ";
							// QReal sums Quantidade times Proporcao over MV items with Fato 'SI'.
							// Items are tied to this fase through MVInternos.SeqGF and to this
							// insumo through Alternativo, and coalesce gives 0 when there are
							// none. Example: items of 5 units at Proporcao 2 and 3 units at
							// Proporcao 1 give QReal 13. The stored PcpInsumos.QReal column is not
							// read here.
							sql+= " coalesce((select sum((MVItens.Quantidade * MVitens.Proporcao)) ";
							sql+= "  from MVInternos, MV, MVItens ";
							sql+= "  where MVInternos.SeqGF     = PcpInsumos.SeqGF ";
							sql+= "    and MV.Seq               = MVInternos.SeqNota ";
							sql+= "    and MVItens.SeqNota      = MVInternos.SeqNota ";
							sql+= "    and MVItens.Alternativo  = PcpInsumos.Alternativo ";
							sql+= "    and MV.Fato          = 'SI' ";
							sql+= " ), 0) as QReal, ";
							sql+= " coalesce(PcpInsumos.CustoPrevisto, 0) as CustoPrevisto, ";
							// CustoReal is the sum of CustoMedioAnterior over the same SI items,
							// also 0 when none exist. As with QReal, the stored
							// PcpInsumos.CustoReal column is not read.
							sql+= " coalesce((select sum(MVItens.CustoMedioAnterior) ";
							sql+= "  from MVInternos, MV, MVItens ";
							sql+= "  where MVInternos.SeqGF     = PcpInsumos.SeqGF ";
							sql+= "    and MV.Seq               = MVInternos.SeqNota ";
							sql+= "    and MVItens.SeqNota      = MVInternos.SeqNota ";
							sql+= "    and MVItens.Alternativo  = PcpInsumos.Alternativo ";
							sql+= "    and MV.Fato          = 'SI' ";
							sql+= " ), 0) as CustoReal, ";
							sql+= " coalesce(PcpInsumos.QFixada, 0) as QFixada, ";
							sql+= " coalesce(PcpInsumos.CCusto, (select top 1 Codigo from CCustos)) as CCusto,  ";
							sql+= " coalesce(PcpInsumos.Origem, 'E') as Origem,  ";
							sql+= " case ";
							sql+= "   when PcpInsumos.Origem = 'E' then 'Estoque' ";
							sql+= "   when PcpInsumos.Origem = 'P' then 'Própria OS' ";
							sql+= " else PcpInsumos.Origem ";
							sql+= " end as OrigemNome, ";
							sql+= " coalesce(PcpInsumos.Ordem, '') as Ordem,";
							sql+= " PcpInsumos.IndicePerda, ";
							sql+= " PcpInsumos.Alternativo  ";
							sql+= " from PcpInsumos ";
							sql+= " where PcpInsumos.SeqGF = @Fase ";
							// The ORDER BY uses the raw Ordem column, so rows with a null or empty
							// Ordem sort first and are numbered below in Alternativo order.
							sql+= "   order by PcpInsumos.Ordem, PcpInsumos.Alternativo ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@Fase", fase.Seq ) );
							rdr.Close();
							rdr = cmd.ExecuteReader();

							// Counts only insumos that have no Ordem, and restarts at zero for
							// each fase.
							int ordem = 0;
							fase.Insumos.Clear();
							while( rdr.Read() ) {
								ProdOSInsumo insumo = new ProdOSInsumo();
								insumo.QuantidadeConsumidaPrevista = decimal.Parse( rdr[ "QPrevista" ].ToString() );
								insumo.QuantidadeConsumidaReal = decimal.Parse( rdr[ "QReal" ].ToString() );
								insumo.CustoPrevisto = decimal.Parse( rdr[ "CustoPrevisto" ].ToString() );
								insumo.CustoReal = decimal.Parse( rdr[ "CustoReal" ].ToString() );
								insumo.QuantidadeFixada = decimal.Parse( rdr[ "QFixada" ].ToString() );
								insumo.CodCCusto = rdr[ "CCusto" ].ToString().Trim();
								insumo.Origem = rdr[ "Origem" ].ToString().Trim();
								insumo.Ordem = rdr[ "Ordem" ].ToString().Trim();
								insumo.OrigemNome = rdr[ "OrigemNome" ].ToString().Trim();
								insumo.PercPerda = decimal.Parse( rdr[ "IndicePerda" ].ToString() );
								insumo.Produto.Seq = "";
								insumo.Produto.Codigo = rdr[ "Alternativo" ].ToString().Trim();
								ProdutoDAL.Ler( insumo.Produto );
								// A missing Ordem is made up as a multiple of ten with four
								// digits: the first empty one becomes "0010", the second "0020".
								// These values exist only in memory until the insumo is written
								// with them. Alterar and Excluir for insumos find rows by SeqGF
								// plus Ordem.
								if( insumo.Ordem.Equals( "" ) ) {
									ordem++;
									insumo.Ordem = ( ordem * 10 ).ToString( "0000" );
								}
								fase.Insumos.Add( insumo );
							}
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na leitura insumo de OS. \n" + ex.Message );
						}

						// Lê Operações de Fase de OS

						try {

							// The dates are selected but only Codigo, Minutos and Descricao are
							// copied. fase.Operacoes is not cleared, unlike Insumos; each fase
							// here is a new object created by the fase query above.
							sql = "";
							sql+= " select ";
							sql+= " PcpOperacoes.Codigo, ";
							sql+= " coalesce(PcpOperacoes.DattaInicio, '1900-01-01') as DattaInicio, ";
							sql+= " coalesce(PcpOperacoes.DattaTermino, '1900-01-01') as DattaTermino, ";
							sql+= " coalesce(PcpOperacoes.MinutosPrevistos, 0) as Minutos, ";
							sql+= " coalesce(PcpOperacoes.Descricao, ' ') as Descricao  ";
							sql+= " from PcpOperacoes ";
							sql+= " where PcpOperacoes.SeqGF = @Fase ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@Fase", fase.Seq ) );
							rdr.Close();
							rdr = cmd.ExecuteReader();

							while( rdr.Read() ) {
								ProdOSOperacao operacao = new ProdOSOperacao();
								operacao.Codigo = rdr[ "Codigo" ].ToString().Trim();
								operacao.Minutos = decimal.Parse( rdr[ "Minutos" ].ToString() );
								operacao.Descricao = rdr[ "Descricao" ].ToString().Trim();
								fase.Operacoes.Add( operacao );
							}
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na leitura de operações de OS. \n" + ex.Message );
						}

						// Lê rede de OS

						try {

							// Joins PcpGF twice, as F1 (the fase) and F2 (its predecessor),
							// through PcpGFPrevia, and joins Alternativos on each fase's
							// CodigoProduto. These are inner joins, so a link whose fase product
							// has no Alternativos row is not returned.
							sql = "";
							sql+= " select ";
							sql+= " F1.Codigo as Fase, ";
							sql+= " F1.Nome, ";
							sql+= " A1.Codigo, ";
							sql+= " A1.Nome as NomeAlternativo, ";
							sql+= " F2.Codigo as FaseAnterior, ";
							sql+= " F2.Nome as NomeAnterior, ";
							sql+= " A2.Codigo as CodigoAnterior, ";
							sql+= " A2.Nome as NomeAlternativoAnterior ";
							sql+= " from PcpGFPrevia, PcpGF F1, PcpGF F2, Alternativos A1, Alternativos A2 ";
							sql+= " where PcpGFPrevia.SeqOS = @SeqOS ";
							sql+= "   and F1.Seq = PcpGFPrevia.SeqGF ";
							sql+= "   and F2.Seq = PcpGFPrevia.SeqGFPrevia ";
							sql+= "   and A1.Codigo = F1.CodigoProduto ";
							sql+= "   and A2.Codigo = F2.CodigoProduto ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
							rdr.Close();
							rdr = cmd.ExecuteReader();

							os.Redes.Clear();

							while( rdr.Read() ) {

								ProdOSRede rede = new ProdOSRede();
								rede.CodFase = rdr[ "Fase" ].ToString().Trim();
								rede.FaseNome = rdr[ "Nome" ].ToString().Trim();
								rede.FaseCodAlternativo = rdr[ "Codigo" ].ToString().Trim();
								rede.FaseNomeAlternativo = rdr[ "NomeAlternativo" ].ToString().Trim();
								rede.CodFaseAnterior = rdr[ "FaseAnterior" ].ToString().Trim();
								rede.FaseNomeAnterior = rdr[ "NomeAnterior" ].ToString().Trim();
								rede.FaseCodAlternativoAnterior = rdr[ "CodigoAnterior" ].ToString().Trim();
								rede.FaseNomeAlternativoAnterior = rdr[ "NomeAlternativoAnterior" ].ToString().Trim();
								os.Redes.Add( rede );
							}
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na leitura de rede de OS. \n" + ex.Message );
						}

						// Lê Dinâmicas de OS

						try {
							sql = "";
							sql+= " select ";
							sql+= " PcpDinamica.Seq, ";
							sql+= " PcpDinamica.SeqOS, ";
							sql+= " PcpDinamica.SeqGF, ";
							// Convert style 103 renders the date as dd/mm/yyyy text, and
							// DateTime.Parse below reads it with the current culture. A null date
							// falls back to '1900-01-01'.
							sql+= " coalesce(convert(char(10), PcpDinamica.Datta, 103), '1900-01-01') as Datta,  ";
							sql+= " coalesce(PcpDinamica.QProduzida, 0) as QProduzida, ";
							sql+= " coalesce(PcpDinamica.QNConformidade, 0) as QNConformidade, ";
							sql+= " coalesce(PcpDinamica.SeqProduto, '') as SeqProduto, ";
							sql+= " coalesce(PcpDinamica.Lote, '') as Lote, ";
							sql+= " coalesce(PcpDinamica.Minutos, 0) as Minutos, ";
							sql+= " coalesce(PcpDinamica.Motivo, '') as Motivo, ";
							sql+= " coalesce(PcpDinamica.Texto, '') as Texto, ";
							sql+= " coalesce(PcpDinamica.EstatusAtual, 'IN') as EstatusAtual, ";
							sql+= " case ";
							sql+= "   when PcpDinamica.EstatusAtual = 'IN' then 'Inicial' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'AB' then 'Ativada' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'EX' then 'Execução' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'CN' then 'Concluída' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'NC' then 'Concluída' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'CC' then 'Cancelada' ";
							sql+= "   when PcpDinamica.EstatusAtual = 'PZ' then 'Paralizada' ";
							sql+= " else PcpDinamica.EstatusAtual ";
							sql+= " end as EstatusAtualNome, ";
							sql+= " coalesce(PcpDinamica.EstatusAnterior, 'IN') as EstatusAnterior, ";
							sql+= " case ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'IN' then 'Inicial' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'AB' then 'Ativada' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'EX' then 'Execução' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'CN' then 'Concluída' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'NC' then 'Concluída' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'CC' then 'Cancelada' ";
							sql+= "   when PcpDinamica.EstatusAnterior = 'PZ' then 'Paralizada' ";
							sql+= " else PcpDinamica.EstatusAnterior ";
							sql+= " end as EstatusAnteriorNome, ";
							sql+= " coalesce(PcpDinamica.Transacao, '') as Transacao, ";
							sql+= " coalesce(PcpGF.Codigo, '') as CodFase ";
							sql+= " from PcpDinamica, PcpGF ";
							sql+= " where PcpDinamica.SeqOS = @SeqOS ";
							sql+= "   and PcpGF.Seq         = PcpDinamica.SeqGF ";
							sql+= " order by PcpDinamica.Datta, PcpGF.Codigo ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
							rdr.Close();
							rdr = cmd.ExecuteReader();

							os.Dinamicas.Clear();
							while( rdr.Read() ) {
								ProdDinamica din = new ProdDinamica();
								din.Seq = rdr[ "Seq" ].ToString().Trim();
								din.SeqOS = rdr[ "SeqOS" ].ToString().Trim();
								din.SeqFase = rdr[ "SeqGF" ].ToString().Trim();
								din.CodFase = rdr[ "CodFase" ].ToString().Trim();
								din.Data = DateTime.Parse( rdr[ "Datta" ].ToString() );
								din.QuantidadeProduzida = decimal.Parse( rdr[ "QProduzida" ].ToString().Trim() );
								din.QuantidadeNConformidade = decimal.Parse( rdr[ "QNConformidade" ].ToString().Trim() );
								din.Lote = rdr[ "Lote" ].ToString().Trim();
								din.Minutos = decimal.Parse( rdr[ "Minutos" ].ToString().Trim() );
								din.Motivo = rdr[ "Motivo" ].ToString().Trim();
								din.Texto = rdr[ "Texto" ].ToString().Trim();
								din.StatusAtual = rdr[ "EstatusAtual" ].ToString().Trim();
								din.StatusAtualNome = rdr[ "EstatusAtualNome" ].ToString().Trim();
								din.StatusAnterior = rdr[ "EstatusAnterior" ].ToString().Trim();
								din.StatusAnteriorNome = rdr[ "EstatusAnteriorNome" ].ToString().Trim();
								// The stored Transacao is loaded into Sessao. IncluirDinamica
								// writes din.CodTransacao to that column, so the two properties
								// meet only through the stored row.
								din.Sessao = rdr[ "Transacao" ].ToString().Trim();

								if( din.StatusAnterior.Equals( "NC" ) ) din.StatusAnterior = "CN";
								if( din.StatusAtual.Equals( "NC" ) ) din.StatusAtual = "CN";

								// Every loaded dinâmica gets the posição code "ND", which
								// Consistir(ProdOS, ProdDinamica) then checks through
								// ConsistirPosicao.
								din.CodPosicao = "ND";

								// Shares the Produto object of the fase with the same code. There
								// is no break, so if codes repeat the last matching fase wins.
								// With no match, din.Produto keeps the value ProdDinamica was
								// created with.
								foreach( ProdOSFase faseDinamica in os.Fases ) {
									if( faseDinamica.CodigoFase.Equals( din.CodFase ) ) {
										din.Produto = faseDinamica.Produto;
									}
								}

								os.Dinamicas.Add( din );
							}
							// Reached only after a header row was found, so this branch fires when
							// the stored Codigo itself is empty.
							if( os.Codigo.Equals( "" ) ) {
								ret = "Não Existe";
							}
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na leitura de dinâmica de OS. \n" + ex.Message );
						}
					}
				} catch( Exception ex ) {
					// Every inner failure is wrapped again here, so callers see two ProdOSDAL
					// prefixes, with the outer one first.
					throw new Exception( "ProdOSDAL - Falha na leitura de OS. \n" + ex.Message );
				}

				finally {

					if( rdr != null ) { rdr.Close(); }
					if( cnn != null ) { cnn.Close(); }
				}
				return ret;
			}
		}
		#endregion Ler
		#region Ler
		/// <summary>
		/// An existence check only; nothing is loaded. Returns "" when at least one PcpOS row has
		/// this Filial and Codigo, and "Não Existe" otherwise. Incluir treats "" as a duplicate to
		/// reject, and Alterar treats the non-empty answer as a missing OS.
		/// </summary>
		public static string Ler( string filial, string codigo ) {
			/**
			 * Entrada : Filial e codigo da OS.
			 * Saida : Mensagem de erro.
			 *	"" : Ok.
			 *	ERRO : Se não existe.
			 *
			 */

			string ret = "";
			using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
				cnn.Open();
				SqlCommand cmd = cnn.CreateCommand();
				cmd.Connection = cnn;

				try {

					cmd.CommandText = ( "select count(*) from PcpOS where PcpOS.Filial = @Filial and PcpOS.Codigo = @Codigo " );
					cmd.Parameters.Clear();
					cmd.Parameters.Add( new SqlParameter( "@Filial", filial ) );
					cmd.Parameters.Add( new SqlParameter( "@Codigo", codigo ) );
					// ExecuteScalar returns the first column of the first row. count(*) is
					// returned as a boxed int, which is why the direct cast works.
					int exist = ( int ) cmd.ExecuteScalar();

					if( exist == 0 ) {
						ret = "Não Existe";
					}

				} catch( Exception ex ) {
					throw new Exception( "ProdOSDAL - Falha na leitura rápida de OS de produção. \n" + ex.Message );
				}
				finally {
					if( cnn != null ) { cnn.Close(); }
				}
				return ret;
			}
		}
		#endregion Ler
		#region Ler
		/// <summary>
		/// The same existence check keyed by Seq instead of Filial plus Codigo, with the same "" or
		/// "Não Existe" answer.
		/// </summary>
		public static string Ler( string seq ) {
			/**
			 * Entrada : Seq da OS.
			 * Saida : Mensagem de erro.
			 *	"" : Ok.
			 *	ERRO : Se não existe.
			 *
			 */

			string ret = "";
			using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
				cnn.Open();
				SqlCommand cmd = cnn.CreateCommand();
				cmd.Connection = cnn;

				try {

					cmd.CommandText = ( "select count(*) from PcpOS where PcpOS.Seq = @Seq " );
					cmd.Parameters.Clear();
					cmd.Parameters.Add( new SqlParameter( "@Seq", seq ) );
					int exist = ( int ) cmd.ExecuteScalar();

					if( exist == 0 ) {
						ret = "Não Existe";
					}

				} catch( Exception ex ) {
					throw new Exception( "ProdOSDAL - Falha na leitura rápida via seq de OS de produção. \n" + ex.Message );
				}
				finally {
					if( cnn != null ) { cnn.Close(); }
				}
				return ret;
			}
		}
		#endregion Ler
		#region Incluir
		/// <summary>
		/// Inserts a new OS with its fases and rede. Consistir must return "" (otherwise its
		/// messages are thrown), and the Filial plus Codigo pair must not exist yet. Then, inside
		/// one ReadCommitted scope with a 60-second timeout, the header gets a new Seq, the fases
		/// are inserted (each getting its own Seq), and only then the rede. Dinâmicas in os are not
		/// written by this method. Returns "" or throws.
		/// </summary>
		public static string Incluir( ProdOS os ) {
			/**
			 * Entrada : OS estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Inclusão OK.
			 */

			string ret = Consistir( os );
			if( ! ret.Equals( "" ) ) {
				throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
			}
			if( Ler( os.CodFilial, os.Codigo ).Equals( "" ) ) {
				throw new Exception( "ProdOSDAL - Já existe a OS." );
			}

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						/**
						 * Inclusão de OS, fases, insumos e operações.
						 *
						 */

						try {

							string sql = "";

							// MAX(Seq) read under updlock and holdlock keeps the range locked
							// until the transaction ends, so a concurrent inclusion waits instead
							// of reading the same maximum. Only Seq values that sort below '0z'
							// are considered, and an empty table yields '000000000001'.
							// Util.Aproximar turns that value into os.Seq.
							sql = "select coalesce (MAX(Seq), '000000000001') as Seq from PcpOS with (updlock, holdlock) where PcpOS.Seq < '0z' ";
							cmd.CommandText = ( sql );
							os.Seq = Util.Aproximar( cmd.ExecuteScalar().ToString() );

							// Formatting with ToShortDateString and parsing back removes the time
							// of day, so stored planned dates carry midnight. Both steps use the
							// current culture.
							os.DataPrevistaInicio = DateTime.Parse( os.DataPrevistaInicio.ToShortDateString() );
							os.DataPrevistaTermino = DateTime.Parse( os.DataPrevistaTermino.ToShortDateString() );

							sql+= " insert into PcpOS ( ";
							sql+= " PcpOS.Seq, ";
							sql+= " PcpOS.Empresa, ";
							sql+= " PcpOS.Filial, ";
							sql+= " PcpOS.Codigo, ";
							sql+= " PcpOS.Nome, ";
							sql+= " PcpOS.Descricao, ";
							sql+= " PcpOS.DattaInicio, ";
							sql+= " PcpOS.DattaTermino, ";
							sql+= " PcpOS.DattaPrevInicio, ";
							sql+= " PcpOS.DattaPrevTermino, ";
							sql+= " PcpOS.SeqProduto, ";
							sql+= " PcpOS.Quantidade, ";
							sql+= " PcpOS.BDI, ";
							sql+= " PcpOS.Estatus, ";
							sql+= " PcpOS.Ordem, ";
							sql+= " PcpOS.Edicao, ";
							sql+= " PcpOS.Operador, ";
							sql+= " PcpOS.TipoGuia,  ";
							sql+= " PcpOS.Lote, ";
							sql+= " PcpOS.Posicao, ";
							sql+= " PcpOS.Liberacao, ";
							sql+= " PcpOS.LiberacaoOperador, ";
							sql+= " PcpOS.LiberacaoDatta, ";
							sql+= " PcpOS.Batelada, ";
							sql+= " PcpOS.Tic ";
							sql+= " ) values ( ";
							sql+= " @Seq, ";
							sql+= " '001', ";
							sql+= " @Filial, ";
							sql+= " @Codigo, ";
							sql+= " @Nome, ";
							sql+= " @Descricao, ";
							sql+= " @DattaInicio, ";
							sql+= " @DattaTermino, ";
							sql+= " @DattaPrevInicio, ";
							sql+= " @DattaPrevTermino, ";
							sql+= " @SeqProduto, ";
							sql+= " @Quantidade, ";
							sql+= " @BDI, ";
							sql+= " @Estatus, ";
							sql+= " @Ordem, ";
							// Edicao gets the local time as a yyyyMMddHHmmssff string, from year
							// down to hundredths of a second. It is written into the SQL text
							// rather than passed as a parameter.
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "', ";
							sql+= " @Operador, ";
							sql+= " @TipoGuia, ";
							sql+= " @Lote, ";
							sql+= " @Posicao, ";
							sql+= " @Liberacao, ";
							sql+= " @LiberacaoOperador, ";
							sql+= " @LiberacaoDatta, ";
							sql+= " @Batelada, ";
							sql+= " @Tic ";
							sql+= " ) ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@Seq", os.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Filial", os.CodFilial ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", os.Codigo ) );
							cmd.Parameters.Add( new SqlParameter( "@Nome", os.Nome ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", os.Descricao ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevInicio", os.DataPrevistaInicio ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevTermino", os.DataPrevistaTermino ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", os.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Quantidade", os.Quantidade ) );
							cmd.Parameters.Add( new SqlParameter( "@BDI", os.BDI ) );
							cmd.Parameters.Add( new SqlParameter( "@Estatus", os.Status ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", os.Ordem ) );
							// A null operator code is sent as an empty string. A SqlParameter
							// whose value is a C# null is treated by SqlClient as a parameter that
							// was not supplied.
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.Parameters.Add( new SqlParameter( "@Lote", os.Lote ) );
							cmd.Parameters.Add( new SqlParameter( "@Posicao", os.Posicao ) );
							cmd.Parameters.Add( new SqlParameter( "@Liberacao", os.Liberacao ) );
							cmd.Parameters.Add( new SqlParameter( "@LiberacaoDatta", os.LiberacaoData ) );
							cmd.Parameters.Add( new SqlParameter( "@LiberacaoOperador", os.LiberacaoOperador ) );
							cmd.Parameters.Add( new SqlParameter( "@Batelada", os.Batelada ) );
							cmd.Parameters.Add( new SqlParameter( "@Tic", os.Tic ) );

							// An empty report model is stored as NULL rather than an empty string.
							if( os.ModeloRelatorio.Equals( "" ) ) {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", os.ModeloRelatorio ) );
							}

							// 01/01/1900 marks an unset date (it is what Ler substitutes for
							// NULL), so it is written back as NULL. The text "01/01/1900" gives
							// the same date whether the culture reads the day or the month first.
							if( os.DataInicio.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", os.DataInicio ) );
							}

							if( os.DataTermino.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", os.DataTermino ) );
							}

							cmd.ExecuteNonQuery();

							cmd.Parameters.Clear();
							// Fases are inserted before the rede because Atualizar finds each
							// link's fase Seqs by fase code in os.Fases, and those Seqs are
							// assigned only by Incluir(os, fase).
							foreach( ProdOSFase fase in os.Fases ) {
								Incluir( os, fase );
							}

							foreach( ProdOSRede rede in os.Redes ) {
								Atualizar( os, rede );
							}

							// The log entry is written before Complete, while the ambient
							// transaction scope is still open.
							LogDAL.Incluir( Comum.CodOperador, "Produção OS", os.Codigo, "INCL", os.Codigo );


							// Complete marks the work to be committed when the scope is disposed.
							// If any step above throws, Complete is skipped and everything
							// enlisted in the transaction rolls back, including the work of helper
							// scopes that joined it.
							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							// Unlike the nested helpers, this message puts no newline before the
							// inner message.
							throw new Exception( "ProdOSDAL - Falha na inclusão de OS. " + ex.Message );
						}
					}
				}
			}
		}
		#endregion Incluir
		#region Alterar
		/// <summary>
		/// Rewrites an existing OS to match the object in memory. After validation and an existence
		/// check by Filial plus Codigo, it updates the header by Seq and rebuilds the rede from
		/// scratch. It then reloads the stored OS into a separate ProdOS, reconciles fases by
		/// CodigoFase, and finally inserts dinâmicas that have no Seq yet. Returns "" on success;
		/// any failure throws and leaves the scope uncompleted.
		/// </summary>
		public static string Alterar( ProdOS os ) {
			/**
			 * Entrada : OS estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = Consistir( os );

			if( ! ret.Equals( "" ) ) {
				throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
			}
			if( ! Ler( os.CodFilial, os.Codigo ).Equals( "" ) ) {
				throw new Exception( "ProdOSDAL - Não existe a OS." );
			}

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						/**
						 * Alteração de OS.
						 *
						 */

						try {

							os.DataPrevistaInicio = DateTime.Parse( os.DataPrevistaInicio.ToShortDateString() );
							os.DataPrevistaTermino = DateTime.Parse( os.DataPrevistaTermino.ToShortDateString() );

							// Atualização da OS

							string sql = "";

							// The update is keyed by Seq, so os.Seq must hold the stored key, as
							// set by Ler. Filial and Codigo are overwritten from os, so this
							// update can change them. SeqProduto is not in the SET list, so the OS
							// product cannot change through Alterar.
							sql+= " update PcpOS set ";
							sql+= " Filial = @Filial, ";
							sql+= " Codigo = @Codigo, ";
							sql+= " Nome = @Nome, ";
							sql+= " Descricao = @Descricao, ";
							sql+= " DattaPrevInicio = @DattaPrevInicio, ";
							sql+= " DattaPrevTermino = @DattaPrevTermino, ";
							sql+= " Quantidade = @Quantidade, ";
							sql+= " BDI = @BDI, ";
							sql+= " Estatus = @Estatus, ";
							sql+= " Ordem = @Ordem, ";
							sql+= " Edicao = '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "', ";
							sql+= " Operador = @Operador, ";
							sql+= " TipoGuia = @TipoGuia, ";
							sql+= " Lote = @Lote, ";
							sql+= " Posicao = @Posicao, ";
							sql+= " Liberacao = @Liberacao, ";
							sql+= " LiberacaoOperador = @LiberacaoOperador, ";
							sql+= " LiberacaoDatta = @LiberacaoDatta, ";
							sql+= " Batelada = @Batelada, ";
							sql+= " Tic = @Tic ";
							sql+= " where Seq = @Seq ";

							cmd.CommandText = ( sql );
							cmd.Connection = cnn;
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@Seq", os.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Filial", os.CodFilial ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", os.Codigo ) );
							cmd.Parameters.Add( new SqlParameter( "@Nome", os.Nome ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", os.Descricao ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevInicio", os.DataPrevistaInicio ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevTermino", os.DataPrevistaTermino ) );
							cmd.Parameters.Add( new SqlParameter( "@Quantidade", os.Quantidade ) );
							cmd.Parameters.Add( new SqlParameter( "@BDI", os.BDI ) );
							cmd.Parameters.Add( new SqlParameter( "@Estatus", os.Status ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", os.Ordem ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.Parameters.Add( new SqlParameter( "@Lote", os.Lote ) );
							cmd.Parameters.Add( new SqlParameter( "@Posicao", os.Posicao ) );
							cmd.Parameters.Add( new SqlParameter( "@Liberacao", os.Liberacao ) );
							cmd.Parameters.Add( new SqlParameter( "@LiberacaoDatta", os.LiberacaoData ) );
							cmd.Parameters.Add( new SqlParameter( "@LiberacaoOperador", os.LiberacaoOperador ) );
							cmd.Parameters.Add( new SqlParameter( "@Batelada", os.Batelada ) );
							cmd.Parameters.Add( new SqlParameter( "@Tic", os.Tic ) );

							if( os.ModeloRelatorio.Equals( "" ) ) {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", os.ModeloRelatorio ) );
							}

							if( os.DataInicio.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", os.DataInicio ) );
							}

							if( os.DataTermino.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", os.DataTermino ) );
							}

							cmd.ExecuteNonQuery();

							// Exclui rede dessa OS

							cmd.Parameters.Clear();
							// Every PcpGFPrevia row of this OS is deleted and then re-inserted
							// from os.Redes. Links removed in memory disappear and new links
							// appear, without any row-by-row comparison.
							cmd.CommandText = ( " delete from PcpGFPrevia where SeqOS = @SeqOS " );
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
							cmd.ExecuteNonQuery();

							// Monta Rede

							foreach( ProdOSRede rede in os.Redes ) {
								ret = Atualizar( os, rede );
							}
							if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );

							// Le tudo da OS recém atualizada

							ProdOS campo = new ProdOS();

							campo.CodFilial = os.CodFilial;
							campo.Codigo = os.Codigo;
							campo.Seq = "";

							ret = Ler( campo );
							if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );

							// Verificacao se falta alguma fase.
							//  para menos : Excluir todas as fases excluídas.
							//  para mais : Incluir fase faltante.

							bool existeFase = false;
							// Stored fases that still exist in memory are passed to Alterar(os,
							// fase, faseCampo), which compares their old and new insumos and
							// operações. Stored fases missing from memory are deleted only while
							// their stored status is IN. Example: a removed fase in EX stays in
							// the database.
							foreach( ProdOSFase faseCampo in campo.Fases ) {

								existeFase = false;
								foreach( ProdOSFase fase in os.Fases ) {
									if( fase.CodigoFase.Equals( faseCampo.CodigoFase ) ) {
										existeFase = true;
										ret = Alterar( os, fase, faseCampo );
										if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
									}
								}
								if( ! existeFase ) {
									if( faseCampo.Status.Equals( "IN" ) ) {
										Excluir( os, faseCampo );
									}
								}								 
							}

							// A fase in memory whose code matches no stored fase is inserted, and
							// gets its new Seq from Incluir(os, fase).
							foreach( ProdOSFase fase in os.Fases ) {
								existeFase = false;
								foreach( ProdOSFase faseCampo in campo.Fases ) {
									if( fase.CodigoFase.Equals( faseCampo.CodigoFase ) ) {
										existeFase = true;
									}
								}
								if( ! existeFase ) {
									Incluir( os, fase );
								}
							}

							// Only dinâmicas with an empty Seq are treated as new. IncluirDinamica
							// assigns the Seq, so saving the same object again skips them.
							foreach( ProdDinamica din in os.Dinamicas ) {
								if( din.Seq.Equals( "" ) ) IncluirDinamica( os, din );
							}

							LogDAL.Incluir( Comum.CodOperador, "Produção OS", os.Codigo, "ALTE", os.Codigo );


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na alteração de OS. " + ex.Message );
						}
					}
				}
			}
		}
		#endregion Alterar
		#region IncluirFase
		/// <summary>
		/// Inserts one fase under os.Seq, followed by all its insumos and operações. os.Seq must
		/// already be set, which is why Incluir(ProdOS) writes the header first. The fase object
		/// receives its new Seq and date-only planned dates.
		/// </summary>
		public static string Incluir( ProdOS os, ProdOSFase fase ) {
			/**
			 * Entrada : OS e Fase estabelecidas.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							/**
							 * Obtem sequencial de campo
							 *
							 */

							string sql = "";

							// The same MAX-plus-lock scheme as the OS Seq, applied to PcpGF. The
							// lock lasts for the whole enclosing transaction, so each later fase
							// in the same loop reads a maximum that includes the fases inserted
							// before it.
							sql = "select coalesce (MAX(Seq), '000000000001') as Seq from PcpGF with (updlock, holdlock) where PcpGF.Seq < '0z' ";
							cmd.CommandText = ( sql );
							fase.Seq = Util.Aproximar( cmd.ExecuteScalar().ToString() );
							fase.DataPrevistaInicio = DateTime.Parse( fase.DataPrevistaInicio.ToShortDateString() );
							fase.DataPrevistaTermino = DateTime.Parse( fase.DataPrevistaTermino.ToShortDateString() );

							/**
							 * Inclui Fase
							 *
							 */

							sql = "";
							sql+= " insert into PcpGF ( ";
							sql+= " PcpGF.Seq, ";
							sql+= " PcpGF.SeqOS, ";
							sql+= " PcpGF.Codigo, ";
							sql+= " PcpGF.Nome, ";
							sql+= " PcpGF.Descricao, ";
							sql+= " PcpGF.SeqProduto, ";
							sql+= " PcpGF.Quantidade, ";
							sql+= " PcpGF.QProduzida, ";
							sql+= " PcpGF.QNConformidade, ";
							sql+= " PcpGF.MotivoNC, ";
							sql+= " PcpGF.Ordem, ";
							sql+= " PcpGF.Estatus, ";
							sql+= " PcpGF.CCusto, ";
							sql+= " PcpGF.Transacao, ";
							sql+= " PcpGF.DattaInicio, ";
							sql+= " PcpGF.DattaTermino, ";
							sql+= " PcpGF.DattaPrevInicio, ";
							sql+= " PcpGF.DattaprevTermino, ";
							sql+= " PcpGF.Empresa, ";
							sql+= " PcpGF.Edicao, ";
							sql+= " PcpGF.Operador, ";
							sql+= " PcpGF.Destino, ";
							sql+= " PcpGF.TipoGuia, ";
							sql+= " PcpGF.Posicao, ";
							sql+= " PcpGF.CodigoProduto ";
							sql+= ") ";
							sql+= " values ( ";
							sql+= " @Seq, ";
							sql+= " @SeqOS, ";
							sql+= " @Codigo, ";
							sql+= " @Nome, ";
							sql+= " @Descricao, ";
							sql+= " @SeqProduto, ";
							sql+= " @Quantidade, ";
							sql+= " @QProduzida, ";
							sql+= " @QNConformidade, ";
							sql+= " @MotivoNC, ";
							sql+= " @Ordem, ";
							sql+= " @Estatus, ";
							sql+= " @CCusto, ";
							sql+= " @Transacao, ";
							sql+= " @DattaInicio, ";
							sql+= " @DattaTermino, ";
							sql+= " @DattaPrevInicio, ";
							sql+= " @DattaPrevTermino, ";
							sql+= " '001', ";
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "' ,";
							sql+= " @Operador, ";
							sql+= " @Destino, ";
							sql+= " @TipoGuia, ";
							sql+= " @Posicao, ";
							sql+= " @CodigoProduto ";
							sql+= " ) ";

							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@Seq", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", fase.CodigoFase ) );
							cmd.Parameters.Add( new SqlParameter( "@Nome", fase.Nome ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", fase.Descricao ) );
							// SeqProduto comes from fase.Produto.Seq, filled by ProdutoDAL.Ler in
							// Ler or GerarOS. CodigoProduto keeps the Alternativo code that Ler
							// reads back as the fase product.
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", fase.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Quantidade", fase.Quantidade ) );
							cmd.Parameters.Add( new SqlParameter( "@QProduzida", fase.QuantidadeProduzida ) );
							cmd.Parameters.Add( new SqlParameter( "@QNConformidade", fase.QuantidadeNaoConformidade ) );
							cmd.Parameters.Add( new SqlParameter( "@MotivoNC", fase.MotivoNaoConformidade ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", fase.Ordem ) );
							cmd.Parameters.Add( new SqlParameter( "@Estatus", fase.Status ) );
							cmd.Parameters.Add( new SqlParameter( "@CCusto", fase.CodCCusto ) );
							cmd.Parameters.Add( new SqlParameter( "@Transacao", fase.Transacao ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevInicio", fase.DataPrevistaInicio ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevTermino", fase.DataPrevistaTermino ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.Parameters.Add( new SqlParameter( "@Destino", fase.Destino ) );
							cmd.Parameters.Add( new SqlParameter( "@Posicao", fase.Posicao ) );
							cmd.Parameters.Add( new SqlParameter( "@CodigoProduto", fase.Produto.Codigo ) );

							if( fase.ModeloRelatorio.Equals( "" ) ) {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", fase.ModeloRelatorio ) );
							}

							if( fase.DataInicio.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", fase.DataInicio ) );
							}

							if( fase.DataTermino.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", fase.DataTermino ) );
							}

							cmd.ExecuteNonQuery();

							// incluir insumos de fase

							foreach( ProdOSInsumo insumo in fase.Insumos ) {
								// Child rows are inserted after the PcpGF row because they
								// reference fase.Seq, which the statement above has just stored.
								Incluir( os, fase, insumo );
							}

							// incluir operações de fase

							foreach( ProdOSOperacao operacao in fase.Operacoes ) {
								Incluir( os, fase, operacao );
							}

							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na inclusão de fase. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion IncluirFase
		#region AlterarFase
		/// <summary>
		/// Updates a stored fase, keyed by fase.Seq, and reconciles its children against faseVelha,
		/// the version just read from the database. Insumos are matched on Produto.Codigo plus
		/// Ordem, and operações on Codigo. Matches are updated, rows found only in the old version
		/// are deleted, and rows found only in the new version are inserted.
		/// </summary>
		public static string Alterar( ProdOS os, ProdOSFase fase, ProdOSFase faseVelha ) {
			/**
			 * Entrada : OS e Fase estabelecidas.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {
							fase.DataPrevistaInicio = DateTime.Parse( fase.DataPrevistaInicio.ToShortDateString() );
							fase.DataPrevistaTermino = DateTime.Parse( fase.DataPrevistaTermino.ToShortDateString() );


							/**
							 * Alteração de fase
							 * Insumos
							 * Operações
							 *
							 */

							string sql = "";

							sql = "";
							sql+= " update PcpGF set ";
							sql+= " PcpGF.Nome = @Nome, ";
							sql+= " PcpGF.Descricao = @Descricao, ";
							// Product, quantity and destination are written only while the fase is
							// IN. Example: for a fase in EX whose object now says Quantidade 50,
							// the stored quantity is kept. The parameters for those columns are
							// still added; unreferenced parameters raise no error.
							if( fase.Status.Equals( "IN" ) ) {
								sql+= " PcpGF.SeqProduto = @SeqProduto, ";
								sql+= " PcpGF.Quantidade = @Quantidade, ";
								sql+= " PcpGF.Destino = @Destino, ";
							}
							sql+= " PcpGF.QProduzida = @QProduzida, ";
							sql+= " PcpGF.QNConformidade = @QNConformidade, ";
							sql+= " PcpGF.MotivoNC = @MotivoNC, ";
							sql+= " PcpGF.Estatus = @Estatus, ";
							sql+= " PcpGF.Ordem = @Ordem, ";
							sql+= " PcpGF.CCusto = @CCusto, ";
							sql+= " PcpGF.Transacao = @Transacao, ";
							sql+= " PcpGF.DattaInicio = @DattaInicio, ";
							sql+= " PcpGF.DattaTermino = @DattaTermino, ";
							sql+= " PcpGF.DattaPrevInicio = @DattaPrevInicio, ";
							sql+= " PcpGF.DattaPrevTermino = @DattaPrevTermino , ";
							sql+= " PcpGF.TipoGuia = @TipoGuia, ";
							sql+= " PcpGF.Posicao = @Posicao, ";
							sql+= " PcpGF.CodigoProduto = @CodigoProduto ";
							sql+= " where PcpGF.Seq = @SeqGF ";

							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", fase.CodigoFase ) );
							cmd.Parameters.Add( new SqlParameter( "@Nome", fase.Nome ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", fase.Descricao ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", fase.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Quantidade", fase.Quantidade ) );
							cmd.Parameters.Add( new SqlParameter( "@QProduzida", fase.QuantidadeProduzida ) );
							cmd.Parameters.Add( new SqlParameter( "@QNConformidade", fase.QuantidadeNaoConformidade ) );
							cmd.Parameters.Add( new SqlParameter( "@MotivoNC", fase.MotivoNaoConformidade ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", fase.Ordem ) );
							cmd.Parameters.Add( new SqlParameter( "@Estatus", fase.Status ) );
							cmd.Parameters.Add( new SqlParameter( "@CCusto", fase.CodCCusto ) );
							cmd.Parameters.Add( new SqlParameter( "@Transacao", fase.Transacao ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevInicio", fase.DataPrevistaInicio ) );
							cmd.Parameters.Add( new SqlParameter( "@DattaPrevTermino", fase.DataPrevistaTermino ) );
							cmd.Parameters.Add( new SqlParameter( "@Destino", fase.Destino ) );
							cmd.Parameters.Add( new SqlParameter( "@Posicao", fase.Posicao ) );
							cmd.Parameters.Add( new SqlParameter( "@CodigoProduto", fase.Produto.Codigo ) );

							if( fase.ModeloRelatorio.Equals( "" ) ) {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@TipoGuia", fase.ModeloRelatorio ) );
							}

							if( fase.DataInicio.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaInicio", fase.DataInicio ) );
							}

							if( fase.DataTermino.Equals( Convert.ToDateTime( "01/01/1900" ) ) ) {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", System.DBNull.Value ) );
							} else {
								cmd.Parameters.Add( new SqlParameter( "@DattaTermino", fase.DataTermino ) );
							}

							cmd.ExecuteNonQuery();

							// excluir insumos de fase

							bool existe;

							// Example: old insumos (A, 0010), (B, 0020) and new insumos (A, 0010),
							// (C, 0020). A/0010 is updated, B/0020 is deleted and C/0020 is
							// inserted. Deletes run before inserts, which matters because Alterar
							// and Excluir for insumos locate rows by SeqGF plus Ordem only, so B's
							// row must be gone before C reuses 0020.
							foreach( ProdOSInsumo insumoVelho in faseVelha.Insumos ) {
								existe = false;
								foreach( ProdOSInsumo insumoNovo in fase.Insumos ) {
									if( insumoVelho.Produto.Codigo.Equals( insumoNovo.Produto.Codigo ) && insumoVelho.Ordem.Equals( insumoNovo.Ordem ) ) {
										existe = true;
										ret = Alterar( os, fase, insumoNovo );
										if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
									}
								}
								if( ! existe ) {
									ret = Excluir( os, faseVelha, insumoVelho );
									if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
								}
							}

							// incluir insumos de fase

							foreach( ProdOSInsumo insumoNovo in fase.Insumos ) {
								existe = false;
								foreach( ProdOSInsumo insumoVelho in faseVelha.Insumos ) {
									if( insumoVelho.Produto.Codigo.Equals( insumoNovo.Produto.Codigo ) && insumoVelho.Ordem.Equals( insumoNovo.Ordem ) ) {
										existe = true;
									}
								}
								if( ! existe ) {
									ret = Incluir( os, fase, insumoNovo );
									if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
								}
							}


							// Alteração de operações

							foreach( ProdOSOperacao operacaoVelha in faseVelha.Operacoes ) {
								existe = false;
								foreach( ProdOSOperacao operacao in fase.Operacoes ) {
									if( operacaoVelha.Codigo.Equals( operacao.Codigo ) ) {
										existe = true;
										ret = Alterar( os, fase, operacao );
										if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
									}
								}
								if( ! existe ) {
									ret = Excluir( os, faseVelha, operacaoVelha );
									if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
								}
							}

							foreach( ProdOSOperacao operacao in fase.Operacoes ) {
								existe = false;
								foreach( ProdOSOperacao operacaoVelha in faseVelha.Operacoes ) {
									if( operacaoVelha.Codigo.Equals( operacao.Codigo ) ) {
										existe = true;
									}
								}
								if( ! existe ) {
									ret = Incluir( os, fase, operacao );
									if( ! ret.Equals( "" ) ) throw new Exception( "ProdOSDAL - Erros detectados.\n" + ret );
								}
							}

							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na alteração de fase. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion AlterarFase
		#region ExcluirFase
		/// <summary>
		/// Removes a fase's insumos and operações one by one through the helper methods, then
		/// deletes the PcpGF row itself, all inside the caller's transaction when one is open.
		/// Alterar calls it only for stored fases whose status is IN.
		/// </summary>
		public static string Excluir( ProdOS os, ProdOSFase fase ) {
			/**
			 * Entrada : OS e Fase estabelecidas.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							/**
							 * exclusão de fase
							 * incluir fase
							 *
							 */

							string sql = "";

							foreach( ProdOSInsumo insumo in fase.Insumos ) {
								Excluir( os, fase, insumo );
							}

							foreach( ProdOSOperacao operacao in fase.Operacoes ) {
								Excluir( os, fase, operacao );
							}

							sql = "";
							sql+= " delete from PcpGF ";
							sql+= " where PcpGF.Seq = @SeqGF ";
							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
							cmd.ExecuteNonQuery();

							// incluir insumos de fase

							foreach( ProdOSInsumo insumo in fase.Insumos ) {
								Incluir( os, fase, insumo );
							}

							// incluir operações de fase

							foreach( ProdOSOperacao operacao in fase.Operacoes ) {
								Incluir( os, fase, operacao );
							}

							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na exclusão de fase. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion ExcluirFase
		#region Atualiza Rede
		/// <summary>
		/// Inserts one PcpGFPrevia row linking a fase to its predecessor; it never updates a row in
		/// place. Codes in rede are resolved to Seqs through global.Fases, so those fases must
		/// already carry their stored Seqs. When a code matches no fase, SeqFase or SeqFaseAnterior
		/// keeps whatever the rede object held.
		/// </summary>
		public static string Atualizar( ProdOS global, ProdOSRede rede ) {
			/**
			 * Entrada : OS e Rede estabelecidas.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			ProdOS local = new ProdOS();
			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							// Example: fase 10 with Seq S1 and fase 20 with Seq S2. A rede with
							// CodFase 20 and CodFaseAnterior 10 is stored as SeqGF S2 and
							// SeqGFPrevia S1.
							foreach( ProdOSFase fase in global.Fases ) {
								if( fase.CodigoFase.Equals( rede.CodFase ) ) rede.SeqFase = fase.Seq;
								if( fase.CodigoFase.Equals( rede.CodFaseAnterior ) ) rede.SeqFaseAnterior = fase.Seq;
							}

							// atualiza prévia de rede de op



							string sql = "";

							sql = "";
							sql+= " insert into PcpGFPrevia ( ";
							sql+= " PcpGFPrevia.Empresa, ";
							sql+= " PcpGFPrevia.SeqGF, ";
							sql+= " PcpGFPrevia.SeqGFPrevia, ";
							sql+= " PcpGFPrevia.SeqOS, ";
							sql+= " PcpGFPrevia.Edicao, ";
							sql+= " PcpGFPrevia.Operador ";
							sql+= ") ";
							sql+= " values ( ";
							sql+= " '001', ";
							sql+= " @SeqGF, ";
							sql+= " @SeqGFPrevia, ";
							sql+= " @SeqOS, ";
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "',";
							sql+= " @Operador ";
							sql+= " ) ";

							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", rede.SeqFase ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqGFPrevia", rede.SeqFaseAnterior ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", global.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na atualização de rede de OS. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion Atualiza Rede
		#region IncluirInsumo
		/// <summary>
		/// Writes one PcpInsumos row under fase.Seq. Alterar and Excluir later locate it by SeqGF
		/// plus Ordem, and ConsistirInsumoDuplo is the check that reports repeated Ordem values
		/// within a fase.
		/// </summary>
		public static string Incluir( ProdOS os, ProdOSFase fase, ProdOSInsumo insumo ) {
			/**
			 * Entrada : OS, Fase e Insumo estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							string sql = "";

							/**
							 * Incluir insumo de fase
							 *
							 */

							sql = "";
							sql+= " insert into PcpInsumos ( ";
							sql+= " PcpInsumos.SeqGF, ";
							sql+= " PcpInsumos.SeqProduto, ";
							sql+= " PcpInsumos.QPrevista, ";
							sql+= " PcpInsumos.QReal, ";
							sql+= " PcpInsumos.CustoPrevisto, ";
							sql+= " PcpInsumos.CustoReal, ";
							sql+= " PcpInsumos.QFixada, ";
							sql+= " PcpInsumos.CCusto, ";
							sql+= " PcpInsumos.Empresa, ";
							sql+= " PcpInsumos.Edicao, ";
							sql+= " PcpInsumos.Operador, ";
							sql+= " PcpInsumos.Origem, ";
							sql+= " PcpInsumos.Ordem, ";
							sql+= " PcpInsumos.IndicePerda, ";
							sql+= " PcpInsumos.Alternativo ";
							sql+= ") values ( ";
							sql+= " @SeqGuia, ";
							sql+= " @SeqProduto, ";
							sql+= " @QPrevista, ";
							sql+= " @QReal, ";
							sql+= " @CustoPrevisto, ";
							sql+= " @CustoReal, ";
							sql+= " @QFixada, ";
							sql+= " @CCusto, ";
							sql+= " '001', ";
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "',";
							sql+= " @Operador, ";
							sql+= " @Origem, ";
							sql+= " @Ordem, ";
							sql+= " @IndicePerda, ";
							sql+= " @Alternativo ";
							sql+= " ) ";

							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGuia", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", insumo.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@QPrevista", insumo.QuantidadeConsumidaPrevista ) );
							cmd.Parameters.Add( new SqlParameter( "@QReal", insumo.QuantidadeConsumidaReal ) );
							cmd.Parameters.Add( new SqlParameter( "@CustoPrevisto", insumo.CustoPrevisto ) );
							cmd.Parameters.Add( new SqlParameter( "@CustoReal", insumo.CustoReal ) );
							cmd.Parameters.Add( new SqlParameter( "@QFixada", insumo.QuantidadeFixada ) );
							cmd.Parameters.Add( new SqlParameter( "@CCusto", insumo.CodCCusto ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.Parameters.Add( new SqlParameter( "@Origem", insumo.Origem ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", insumo.Ordem ) );
							cmd.Parameters.Add( new SqlParameter( "@IndicePerda", insumo.PercPerda ) );
							cmd.Parameters.Add( new SqlParameter( "@Alternativo", insumo.Produto.Codigo ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							// The message carries the fase Seq, the insumo Ordem and the
							// Alternativo code, so the failing row can be identified.
							throw new Exception( "ProdOSDAL - Falha na inclusão de insumo. \n" + "Fase.Seq " + fase.Seq + "\nInsumo.Ordem " + insumo.Ordem + "\nAlternativo " + insumo.Produto.Codigo + "\n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion IncluirInsumo
		#region AlterarInsumo
		/// <summary>
		/// Updates the row whose SeqGF and Ordem match. Ordem also appears in the SET, but with the
		/// same value, so an insumo cannot be renumbered here. If no row matches, ExecuteNonQuery
		/// changes nothing and no error is raised.
		/// </summary>
		public static string Alterar( ProdOS os, ProdOSFase fase, ProdOSInsumo insumo ) {
			/**
			 * Entrada : OS, Fase e Insumo estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							string sql = "";

							sql = "";
							sql+= " update PcpInsumos set ";
							sql+= " PcpInsumos.SeqProduto = @SeqProduto, ";
							sql+= " PcpInsumos.QPrevista = @QPrevista, ";
							sql+= " PcpInsumos.QReal = @QReal, ";
							sql+= " PcpInsumos.CustoPrevisto = @CustoPrevisto, ";
							sql+= " PcpInsumos.CustoReal = @CustoReal, ";
							sql+= " PcpInsumos.QFixada = @QFixada, ";
							sql+= " PcpInsumos.CCusto = @CCusto, ";
							sql+= " PcpInsumos.Origem = @Origem, ";
							sql+= " PcpInsumos.Ordem = @Ordem, ";
							sql+= " PcpInsumos.IndicePerda = @IndicePerda, ";
							sql+= " PcpInsumos.Alternativo = @Alternativo";
							sql+= " where PcpInsumos.SeqGF = @SeqGuia ";
							sql+= "   and PcpInsumos.Ordem = @Ordem ";
							cmd.CommandText = ( sql );
							cmd.Parameters.Clear();
							cmd.Parameters.Add( new SqlParameter( "@SeqGuia", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", insumo.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@QPrevista", insumo.QuantidadeConsumidaPrevista ) );
							cmd.Parameters.Add( new SqlParameter( "@QReal", insumo.QuantidadeConsumidaReal ) );
							cmd.Parameters.Add( new SqlParameter( "@CustoPrevisto", insumo.CustoPrevisto ) );
							cmd.Parameters.Add( new SqlParameter( "@CustoReal", insumo.CustoReal ) );
							cmd.Parameters.Add( new SqlParameter( "@QFixada", insumo.QuantidadeFixada ) );
							cmd.Parameters.Add( new SqlParameter( "@CCusto", insumo.CodCCusto ) );
							cmd.Parameters.Add( new SqlParameter( "@Origem", insumo.Origem ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", insumo.Ordem ) );
							cmd.Parameters.Add( new SqlParameter( "@IndicePerda", insumo.PercPerda ) );
							cmd.Parameters.Add( new SqlParameter( "@Alternativo", insumo.Produto.Codigo ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na alteração de insumo. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion AlterarInsumo
		#region ExcluirInsumo
		/// <summary>
		/// Deletes by SeqGF plus Ordem, so every row of the fase with that Ordem is removed.
		/// </summary>
		public static string Excluir( ProdOS os, ProdOSFase fase, ProdOSInsumo insumo ) {
			/**
			 * Entrada : OS, Fase e Insumo estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							string sql = "";

							sql = "";
							sql+= " delete from PcpInsumos  ";
							sql+= " where PcpInsumos.SeqGF = @SeqGuia ";
							sql+= "   and PcpInsumos.Ordem = @Ordem ";
							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGuia", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Ordem", insumo.Ordem ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na exclusão de insumo. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion ExcluirInsumo
		#region IncluirOperação
		/// <summary>
		/// Adds an operação with NULL dates, a blank Ordem and Transacao, and status 'IN'. Only
		/// Codigo, Descricao and MinutosPrevistos come from the object.
		/// </summary>
		public static string Incluir( ProdOS global, ProdOSFase fase, ProdOSOperacao operacao ) {
			/**
			 * Entrada : OS, Fase e Operação estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							/**
							 * Incluir operação de fase
							 *
							 */

							string sql = "";

							sql = "";
							sql+= " insert into PcpOperacoes ( ";
							sql+= " PcpOperacoes.Empresa, ";
							sql+= " PcpOperacoes.SeqGF, ";
							sql+= " PcpOperacoes.Codigo, ";
							sql+= " PcpOperacoes.Descricao, ";
							sql+= " PcpOperacoes.DattaInicio, ";
							sql+= " PcpOperacoes.DattaTermino, ";
							sql+= " PcpOperacoes.MinutosPrevistos, ";
							sql+= " PcpOperacoes.Ordem, ";
							sql+= " PcpOperacoes.Estatus, ";
							sql+= " PcpOperacoes.Transacao, ";
							sql+= " ProtoInsumos.Edicao, ";
							sql+= " ProtoInsumos.Operador ";
							sql+= ") ";
							sql+= " values ( ";
							sql+= " '001', ";
							sql+= " @SeqGF, ";
							sql+= " @Codigo, ";
							sql+= " @Descricao, ";
							sql+= " null, ";
							sql+= " null, ";
							sql+= " @Minutos, ";
							sql+= " ' ', ";
							sql+= " 'IN', ";
							sql+= " ' ', ";
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "',";
							sql+= " @Operador ";
							sql+= " ) ";

							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", operacao.Codigo ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", operacao.Descricao ) );
							cmd.Parameters.Add( new SqlParameter( "@Minutos", operacao.Minutos ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na inclusão de operação. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion IncluirOperação
		#region AlterarOperação
		/// <summary>
		/// Only Descricao and MinutosPrevistos can change, on the row found by SeqGF plus Codigo.
		/// If no row matches, nothing is updated and no error follows.
		/// </summary>
		public static string Alterar( ProdOS global, ProdOSFase fase, ProdOSOperacao operacao ) {
			/**
			 * Entrada : OS, Fase e Operação estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							string sql = "";

							sql = "";
							sql+= " update PcpOperacoes set ";
							sql+= " PcpOperacoes.Descricao = @Descricao, ";
							sql+= " PcpOperacoes.MinutosPrevistos = @Minutos ";
							sql+= " where SeqGF = @SeqGF ";
							sql+= "   and Codigo = @Codigo ";
							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", operacao.Codigo ) );
							cmd.Parameters.Add( new SqlParameter( "@Descricao", operacao.Descricao ) );
							cmd.Parameters.Add( new SqlParameter( "@Minutos", operacao.Minutos ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na alteração de operação. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion AlterarOperação
		#region ExcluirOperação
		/// <summary>
		/// Deletes every operação of the fase that has this Codigo.
		/// </summary>
		public static string Excluir( ProdOS global, ProdOSFase fase, ProdOSOperacao operacao ) {
			/**
			 * Entrada : OS, Fase e Operação estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							string sql = "";

							sql = "";
							sql+= " delete from PcpOperacoes  ";
							sql+= " where SeqGF = @SeqGF ";
							sql+= "   and Codigo = @Codigo ";
							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Codigo", operacao.Codigo ) );
							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na exclusão de operação. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion ExcluirOperação
		#region Excluir OS
		/// <summary>
		/// Deletes a whole OS. Ler(local) runs first, both as the existence check and to refresh
		/// local.Fases from the database, so the child deletes use the stored fase Seqs. Children
		/// are removed before their parents: the rede, then for each fase its insumos, operações
		/// and the fase row, and finally the header.
		/// </summary>
		public static string Excluir( ProdOS local ) {
			/**
			 * Entrada : OS, estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			// Ler uses Seq when local.Seq is set, otherwise Filial plus Codigo. Either way it
			// refreshes CodFilial and Codigo from the row, and the header delete below keys on
			// those two fields.
			if( ! Ler( local ).Equals( "" ) ) {
				throw new Exception( "ProdOSDAL - Não existe a OS" );
			}

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						try {

							// exclui rede de OS

							cmd.Parameters.Clear();
							cmd.CommandText = ( " delete from PcpGFPrevia where SeqOS = @SeqOS " );
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", local.Seq ) );
							cmd.ExecuteNonQuery();


							foreach( ProdOSFase fase in local.Fases ) {

								// exclui insumos

								cmd.Parameters.Clear();
								cmd.CommandText = ( " delete from PcpInsumos where SeqGF = @Seq " );
								cmd.Parameters.Add( new SqlParameter( "@Seq", fase.Seq ) );
								cmd.ExecuteNonQuery();

								// exclui operações

								cmd.Parameters.Clear();
								cmd.CommandText = ( " delete from PcpOperacoes where SeqGF = @Seq " );
								cmd.Parameters.Add( new SqlParameter( "@Seq", fase.Seq ) );
								cmd.ExecuteNonQuery();

								// exclui fase de OS

								cmd.Parameters.Clear();
								cmd.CommandText = ( " delete from PcpGF where Seq = @Seq " );
								cmd.Parameters.Add( new SqlParameter( "@Seq", fase.Seq ) );
								cmd.ExecuteNonQuery();

							}

							// exclui cabeçalho da OS

							cmd.CommandText = ( " delete from PcpOS where Filial = @FilialExc and Codigo = @CodigoExc " );
							// Parameters are not cleared after the loop, so @Seq from the last
							// fase is still attached. The distinct names @FilialExc and @CodigoExc
							// keep the new parameters from clashing with it.
							cmd.Parameters.Add( new SqlParameter( "@FilialExc", local.CodFilial ) );
							cmd.Parameters.Add( new SqlParameter( "@CodigoExc", local.Codigo ) );
							cmd.ExecuteNonQuery();


							LogDAL.Incluir( Comum.CodOperador, "Produção OS", local.Codigo, "EXCL", local.Codigo );


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na exclusão de OS. \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion Excluir OS
		#region Consistir
		/// <summary>
		/// Runs every field check and concatenates the messages, each ending in a newline, so the
		/// result lists all problems at once and "" means valid. It descends into fases (with their
		/// insumos and operações), rede links and dinâmicas, and ends with ConsistirBalanceamento.
		/// Checks that consult other tables, such as filial, product, lote, posição and relatório,
		/// query the database on each call.
		/// </summary>
		public static string Consistir( ProdOS os ) {
			/**
			 * Entrada : OS estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirFilial( os.CodFilial );
				ret+= ConsistirCodigo( os.Codigo );
				ret+= ConsistirNome( os.Nome );
				ret+= ConsistirDescricao( os.Descricao );
				// Dates reach the Util checks as text produced by ToString in the current culture.
				ret+= ConsistirDataInicio( os.DataInicio.ToString() );
				ret+= ConsistirDataTermino( os.DataTermino.ToString() );
				ret+= ConsistirDataPrevistaInicio( os.DataPrevistaInicio.ToString() );
				ret+= ConsistirDataPrevistaTermino( os.DataPrevistaTermino.ToString() );
				ret+= ConsistirSeqProduto( os.Produto.Seq );
				ret+= ConsistirQuantidade( os.Quantidade.ToString() );
				ret+= ConsistirAlternativo( os.Produto.Codigo );
				ret+= ConsistirBatelada( os.Batelada.ToString() );
				ret+= ConsistirStatus( os.Status );
				ret+= ConsistirOrdem( os.Ordem );
				ret+= ConsistirCodRelatorio( os.ModeloRelatorio );
				// The batch is validated against the product code, as ProdutoLoteDAL.Consistir reads it.
				ret+= ConsistirLote( os.Produto.Codigo, os.Lote );
				ret+= ConsistirPosicao( os.Posicao );
				ret+= ConsistirLiberacao( os.Liberacao );
				ret+= ConsistirLiberacaoData( os.LiberacaoData.ToString() );
				ret+= ConsistirLiberacaoOperador( os.LiberacaoOperador );
				ret+= ConsistirTic( os.Tic );


				// Fases

				foreach( ProdOSFase fase in os.Fases ) {
					ret+= Consistir( fase );
				}

				// Rede

				foreach( ProdOSRede rede in os.Redes ) {
					ret+= Consistir( os, rede );
				}

				// Dinâmicas

				foreach( ProdDinamica din in os.Dinamicas ) {
					ret+= Consistir( os, din );
				}

				// Balanceamento

				ret+= ConsistirBalanceamento( os );

				foreach( ProdDinamica din in os.Dinamicas ) {
					ret+= Consistir( os, din );
					return ret;

				}

				return ret;
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de OS. " + ex.Message );
			}
		}
		#endregion Consistir
		#region Consistir
		/// <summary>
		/// Reuses the OS-level helpers. The three quantities all go through ConsistirQuantidade, so
		/// a failure message echoes the value but does not say which quantity it was.
		/// </summary>
		public static string Consistir( ProdOSFase fase ) {
			/**
			 * Entrada : Fase estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirCodigoFase( fase.CodigoFase );
				ret+= ConsistirFaseNome( fase.Nome );
				ret+= ConsistirFaseDescricao( fase.Descricao );
				ret+= ConsistirSeqProduto( fase.Produto.Seq );
				ret+= ConsistirQuantidade( fase.Quantidade.ToString() );
				ret+= ConsistirQuantidade( fase.QuantidadeProduzida.ToString() );
				ret+= ConsistirQuantidade( fase.QuantidadeNaoConformidade.ToString() );
				ret+= ConsistirMotivoNaoConformidade( fase.MotivoNaoConformidade );
				ret+= ConsistirFaseOrdem( fase.Ordem );
				ret+= ConsistirStatus( fase.Status );
				ret+= ConsistirCCusto( fase.CodCCusto );
				ret+= ConsistirDataInicio( fase.DataInicio.ToString() );
				ret+= ConsistirDataTermino( fase.DataTermino.ToString() );
				ret+= ConsistirDataPrevistaInicio( fase.DataPrevistaInicio.ToString() );
				ret+= ConsistirDataPrevistaTermino( fase.DataPrevistaTermino.ToString() );
				ret+= ConsistirDestino( fase.Destino );
				ret+= ConsistirCodRelatorio( fase.ModeloRelatorio );
				ret+= ConsistirPosicao( fase.Posicao );
				ret+= ConsistirAlternativo( fase.Produto.Codigo );

				foreach( ProdOSInsumo insumo in fase.Insumos ) {
					ret+= Consistir( insumo );
				}

				foreach( ProdOSOperacao operacao in fase.Operacoes ) {
					ret+= Consistir( operacao );
				}

			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de fase de OS. " + ex.Message );
			}
			return ret;
		}
		#endregion Consistir
		#region Consistir
		/// <summary>
		/// The quantities use ConsistirQuantidade, not ConsistirInsumoQuantidade, so the explicit
		/// rejection of values at or below zero in the latter is not applied here.
		/// </summary>
		public static string Consistir( ProdOSInsumo insumo ) {
			/**
			 * Entrada : Insumo estabelecido.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirSeqProduto( insumo.Produto.Seq );
				ret+= ConsistirQuantidade( insumo.QuantidadeConsumidaPrevista.ToString() );
				ret+= ConsistirQuantidade( insumo.QuantidadeConsumidaReal.ToString() );
				ret+= ConsistirCusto( insumo.CustoPrevisto.ToString() );
				ret+= ConsistirCusto( insumo.CustoReal.ToString() );
				ret+= ConsistirInsumoOrdem( insumo.Ordem );
				ret+= ConsistirQuantidade( insumo.QuantidadeFixada.ToString() );
				ret+= ConsistirCCusto( insumo.CodCCusto );
				ret+= ConsistirOrigem( insumo.Origem );
				ret+= ConsistirInsumoOrdem( insumo.Ordem );
				ret+= ConsistirPercPerda( insumo.PercPerda.ToString() );
				ret+= ConsistirAlternativo( insumo.Produto.Codigo );
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de insumo de OS. " + ex.Message );
			}
			return ret;
		}
		#endregion Consistir
		#region Consistir
		/// <summary>
		/// An operação needs a valid code, minutes and description; the other operação columns are
		/// not checked.
		/// </summary>
		public static string Consistir( ProdOSOperacao operacao ) {
			/**
			 * Entrada : Operacao estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirCodigoOperacao( operacao.Codigo );
				ret+= ConsistirMinutos( operacao.Minutos.ToString() );
				ret+= ConsistirDescricaoOperacao( operacao.Descricao );
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de operação de OS. " + ex.Message );
			}
			return ret;
		}
		#endregion Consistir
		#region Consistir
		/// <summary>
		/// Both ends of a link must name a fase of this OS, and the two ends must differ.
		/// </summary>
		public static string Consistir( ProdOS local, ProdOSRede rede ) {
			/**
			 * Entrada : Local e rede .
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirFase( local, rede.CodFase );
				ret+= ConsistirFase( local, rede.CodFaseAnterior );
				ret+= ConsistirFaseFase( rede.CodFase, rede.CodFaseAnterior );
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de rede de OS. " + ex.Message );
			}
			return ret;
		}
		#endregion Consistir
		#region Consistir
		/// <summary>
		/// Checks one dinâmica against the lookups and against the allowed move from StatusAnterior
		/// to StatusAtual. Execucao stops before any write when this returns text. din.Produto must
		/// be set, since its Seq, Codigo and Lote flag are read.
		/// </summary>
		public static string Consistir( ProdOS local, ProdDinamica din ) {
			/**
			 * Entrada : Local e dinâmica.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";
			try {

				ret+= ConsistirDinamicaData( din.Data.ToString() );
				ret+= ConsistirDinamicaQuantidade( din.QuantidadeProduzida.ToString() );
				ret+= ConsistirDinamicaQuantidadeNConformidade( din.QuantidadeNConformidade.ToString() );
				ret+= ConsistirDinamicaSeqProduto( din.Produto.Seq );
				ret+= ConsistirDinamicaLote( din.Produto, din.Lote, din.StatusAtual );
				ret+= ConsistirDinamicaMinutos( din.Minutos.ToString() );
				ret+= ConsistirDinamicaMotivo( din.Motivo );
				ret+= ConsistirDinamicaTexto( din.Texto );
				ret+= ConsistirDinamicaStatus( din.StatusAtual );
				ret+= ConsistirDinamicaStatus( din.StatusAnterior );
				ret+= ConsistirDinamicaEvolucao( din.StatusAnterior, din.StatusAtual );
				ret+= ConsistirPosicao( din.CodPosicao );
				ret+= ConsistirDinamicaNatureza( din.CodNatureza );
				ret+= ConsistirDinamicaTransacao( din.CodTransacao );

			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na consistência de dinâmica de OS. " + ex.Message );
			}
			return ret;
		}
		#endregion Consistir
		#region ConsistirFilial
		public static string ConsistirFilial( string x ) {
			/**
			 * Entrada : Código de FILIAL (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The filial is valid when FilialDAL.Consistir returns ""; any other answer is
			// replaced by this fixed message with the code.
			if( ! FilialDAL.Consistir( x ).Equals( "" ) ) ret = "Filial inválida.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirFilial
		#region ConsistirCodigo
		/// <summary>
		/// After Util.LimparCaracteres, the code must have 1 to 12 characters, must not be a lone
		/// space, and must not sort after "z" under string.CompareTo. Example: "000123" passes, a
		/// 13-character code fails on length, and "zz" fails the ordering test.
		/// </summary>
		public static string ConsistirCodigo( string x ) {
			/**
			 * Entrada : Código ou Seq de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			x = Util.LimparCaracteres( x );

			if( ! ( ! x.Equals( "" ) && !x.Equals( " " ) && x.Length <= 12 && x.Length >= 1 ) || x.CompareTo( "z" ) > 0 ) {
				ret = "Erro Código da OS. " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirCodigo
		#region ConsistirNome
		public static string ConsistirNome( string x ) {
			/**
			 * Entrada : Nome de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Delegates to Util.ConsistirAlfa with 40. Any non-empty answer becomes one message
			// echoing the trimmed name.
			if( ! Util.ConsistirAlfa( x, 40 ).Equals( "" ) ) ret = "Nome da OS inválido. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirNome
		#region ConsistirDescricao
		public static string ConsistirDescricao( string x ) {
			/**
			 * Entrada : Descrição de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The description uses the ConsistirAlfaBranco variant with 250, while the name above
			// uses ConsistirAlfa.
			if( ! Util.ConsistirAlfaBranco( x, 250 ).Equals( "" ) ) ret = "Descrição da OS inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDescricao
		#region ConsistirDataInicio
		/// <summary>
		/// A two-step check. Util.ConsistirData(x) tests the text alone, and only when that returns
		/// "" is the overload with 72000 and 7200 called. Both failures give the same message,
		/// which, unlike most helpers here, includes neither the input nor a newline.
		/// </summary>
		public static string ConsistirDataInicio( string x ) {
			/**
			 * Entrada : Data de Início de OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( Util.ConsistirData( x ).Equals( "" ) ) {
				if( ! Util.ConsistirData( x, 72000, 7200 ).Equals( "" ) ) ret = "Data de início inválida. ";
			} else {
				ret = "Data de início inválida. ";
			}
			return ret;
		}
		#endregion ConsistirDataInicio
		#region ConsistirDataTermino
		public static string ConsistirDataTermino( string x ) {
			/**
			 * Entrada : Data de Término de OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( Util.ConsistirData( x ).Equals( "" ) ) {
				if( ! Util.ConsistirData( x, 72000, 7200 ).Equals( "" ) ) ret = "Data de término inválida. ";
			} else {
				ret = "Data de término inválida. ";
			}
			return ret;
		}
		#endregion ConsistirDataTermino
		#region ConsistirDataPrevistaInicio
		public static string ConsistirDataPrevistaInicio( string x ) {
			/**
			 * Entrada : Data prevista de início de OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Uses only the overload with 7200 on both sides, so a planned date skips the plain
			// text check used for actual dates.
			if( ! Util.ConsistirData( x, 7200, 7200 ).Equals( "" ) ) ret = "Data prevista de início inválida. ";
			return ret;
		}
		#endregion ConsistirDataPrevistaInicio
		#region ConsistirDataPrevistaTermino
		public static string ConsistirDataPrevistaTermino( string x ) {
			/**
			 * Entrada : Data prevista de fim de OS
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirData( x, 7200, 7200 ).Equals( "" ) ) ret = "Data prevista de término inválida. ";
			return ret;
		}
		#endregion ConsistirDataPrevistaTermino
		#region ConsistirAlternativo
		public static string ConsistirAlternativo( string x ) {
			/**
			 * Entrada : Código de Produto (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Valid when ProdutoAlternativoDAL.Ler returns "" for the code.
			if( ! ProdutoAlternativoDAL.Ler( x ).Equals( "" ) ) ret = "Código de Produto inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirAlternativo
		#region ConsistirSeqProduto
		public static string ConsistirSeqProduto( string x ) {
			/**
			 * Entrada : Código de Produto (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Valid when ProdutoDAL.ConsistirSeq returns "" for the Seq; the detail of that answer
			// is replaced by this message.
			if( ! ProdutoDAL.ConsistirSeq( x ).Equals( "" ) ) ret = "Sequencial de Produto inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirSeqProduto
		#region ConsistirQuantidade
		public static string ConsistirQuantidade( string x ) {
			/**
			 * Entrada : Quantidade de OS .
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 9999999 );
			if( ! ret.Equals( "" ) ) {
				ret = "Quantidade inválida " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirQuantidade
		#region ConsistirBatelada
		public static string ConsistirBatelada( string x ) {
			/**
			 * Entrada : Batelada em OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 9999999 );
			if( ! ret.Equals( "" ) ) ret = "Batelada inválida " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirBatelada
		#region ConsistirStatus
		public static string ConsistirStatus( string x ) {
			/**
			 * Entrada : Status do registro de OS
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The list leaves out NC, which the Ler method maps to CN, and AT, which appears only
			// in the dinâmica rules and which Execucao turns into AB.
			if( ! Util.ConsistirFaixa( x, "IN|AB|EX|PZ|CN|CC" ).Equals( "" ) ) ret = "Status inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirStatus
		#region ConsistirOrdem
		public static string ConsistirOrdem( string x ) {
			/**
			 * Entrada : Ordem da OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// OS Ordem goes through ConsistirAlfaBranco with 6; Ler separately caps values that
			// sort after "z".
			if( ! Util.ConsistirAlfaBranco( x, 6 ).Equals( "" ) ) ret = "Ordem inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirOrdem
		#region ConsistirLote
		public static string ConsistirLote( string codProduto, string lote ) {
			/**
			 * Entrada : Códigp de Lote da OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 *		Se igual a buraco ok.
			 */

			string ret = "";
			// An empty lote is accepted without a lookup. Any other value must pass
			// ProdutoLoteDAL.Consistir for the given product code.
			if( ! lote.Equals( "" ) ) {
				if( ! ProdutoLoteDAL.Consistir( codProduto, lote ).Equals( "" ) ) ret = "Código de lote da OS inválido. " + lote.Trim() + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirLote
		#region ConsistirPosicao
		public static string ConsistirPosicao( string x ) {
			/**
			 * Entrada : posição
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Valid when ProdPosicaoDAL.Ler returns "". Unlike lote and relatório, an empty value
			// is still looked up.
			if( ! ProdPosicaoDAL.Ler( x ).Equals( "" ) ) ret = "Código de posição inválido. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirPosicao
		#region ConsistirLiberacao
		public static string ConsistirLiberacao( string x ) {
			/**
			 * Entrada : Indicador de Liberação
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Only "S" or "N" are accepted, matching the LiberacaoNome CASE in Ler.
			if( ! Util.ConsistirFaixa( x, "S|N" ).Equals( "" ) ) ret = "Indicador de liberação inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirLiberacao
		#region ConsistirLiberacaoData
		public static string ConsistirLiberacaoData( string x ) {
			/**
			 * Entrada : Data de Liberação
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( Util.ConsistirData( x ).Equals( "" ) ) {
				if( ! x.Equals( DateTime.Parse( "01/01/1900" ) ) ) {
					if( ! Util.ConsistirData( x, 72000, 1 ).Equals( "" ) ) ret = "Data de liberação inválida. " + x + Environment.NewLine;
				}
			} else {
				ret = "Data de libercao inválida. " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirLiberacaoData
		#region ConsistirLiberacaoOperador
		public static string ConsistirLiberacaoOperador( string x ) {
			/**
			 * Entrada : Operador de Liberação
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirAlfaBranco( x, 4 ).Equals( "" ) ) ret = "Operador de liberação inválido. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirLiberacaoOperador
		#region ConsistirTic
		public static string ConsistirTic( string x ) {
			/**
			 * Entrada : Tic
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirAlfaBranco( x, 12 ).Equals( "" ) ) ret = "Tic inválido. " + x.Trim() + Environment.NewLine;

			return ret;
		}
		#endregion ConsistirTic
		#region ConsistirEngenharia
		public static string ConsistirEngenharia( string x ) {
			/**
			 * Entrada : Seq de Produto alternativo.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Passes when ProdEngenhariaDAL.Ler finds an engenharia for the code; GerarOS performs
			// its own engenharia lookup through the ProdEngenharia overload.
			if( ! ProdEngenhariaDAL.Ler( x ).Equals( "" ) ) ret = "Produto sem engenharia.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirEngenharia
		#region ConsistirCodigoFase
		public static string ConsistirCodigoFase( string x ) {
			/**
			 * Entrada : Código de Fase de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			x = Util.LimparCaracteres( x );

			// The same rules as ConsistirCodigo: 1 to 12 characters after cleaning, not a lone
			// space, and not after "z".
			if( ! ( ! x.Equals( "" ) && !x.Equals( " " ) && x.Length <= 12 && x.Length >= 1 ) || x.CompareTo( "z" ) > 0 ) {
				ret = "Código de fase inválido. " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirCodigoFase
		#region ConsistirFaseNome
		public static string ConsistirFaseNome( string x ) {
			/**
			 * Entrada : Nome de fase de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirAlfa( x, 40 ).Equals( "" ) ) ret = "Nome inválido. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirFaseNome
		#region ConsistirFaseDescricao
		public static string ConsistirFaseDescricao( string x ) {
			/**
			 * Entrada : Descrição de fase de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Fase descriptions use ConsistirAlfa with 250, whereas the OS description uses
			// ConsistirAlfaBranco.
			if( ! Util.ConsistirAlfa( x, 250 ).Equals( "" ) ) ret = "Descrição inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirFaseDescricao
		#region ConsistirMotivoNaoConformidade
		public static string ConsistirMotivoNaoConformidade( string x ) {
			/**
			 * Entrada : Motivo de Não Conformidade de fase de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// An empty motivo is allowed; any other value must be found by ProdMotivoDAL.Ler.
			if( ! x.Equals( "" ) ) {
				if( ! ProdMotivoDAL.Ler( x ).Equals( "" ) ) ret = "Motivo de não conformidade inválido. " + x.Trim() + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirMotivoNaoConformidade
		#region ConsistirFaseOrdem
		public static string ConsistirFaseOrdem( string x ) {
			/**
			 * Entrada : Ordem da OS.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirAlfaBranco( x, 6 ).Equals( "" ) ) ret = "Ordem da fase inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirFaseOrdem
		#region ConsistirCCusto
		public static string ConsistirCCusto( string x ) {
			/**
			 * Entrada : Centro de Custo
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Valid when CCustoDAL.Consistir returns "".
			if( ! CCustoDAL.Consistir( x ).Equals( "" ) ) ret = "Centro de Custo inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirCCusto
		#region ConsistirOrigem
		public static string ConsistirOrigem( string x ) {
			/**
			 * Entrada : Origem do insumo .
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Only E and P are accepted, the codes Ler names Estoque and Própria OS.
			// ConsistirBalanceamento balances insumos with P against fases whose Destino is P.
			if( ! Util.ConsistirFaixa( x, "E|P" ).Equals( "" ) ) ret = "Origem inválida.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirOrigem
		#region ConsistirDestino
		public static string ConsistirDestino( string x ) {
			/**
			 * Entrada : Destino da fase .
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The same E or P rule for a fase Destino, with a message that covers both uses.
			if( ! Util.ConsistirFaixa( x, "E|P" ).Equals( "" ) ) ret = "Origem ou Destino inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDestino
		#region ConsistirCodRelatorio
		public static string ConsistirCodRelatorio( string x ) {
			/**
			 * Entrada : Código de Relatório de OS ou Fase de OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// An empty relatório code is allowed and is stored as NULL; any other value must be
			// found by ProdModeloDAL.Ler.
			if( ! x.Equals( "" ) ) {
				if( ! ProdModeloDAL.Ler( x ).Equals( "" ) ) ret = "Código de relatório inválido. " + x.Trim() + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirCodRelatorio
		#region ConsistirCusto
		public static string ConsistirCusto( string x ) {
			/**
			 * Entrada : Custos de insumo (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 9999999 );
			if( ! ret.Equals( "" ) ) ret = "Custo Inválido " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirCusto
		#region ConsistirCodigoOperacao
		public static string ConsistirCodigoOperacao( string x ) {
			/**
			 * Entrada : Código de Operação em OS (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			x = Util.LimparCaracteres( x );

			// An operação code may have 1 to 6 characters after cleaning; the other rules match
			// ConsistirCodigo.
			if( ! ( ! x.Equals( "" ) && !x.Equals( " " ) && x.Length <= 6 && x.Length >= 1 ) || x.CompareTo( "z" ) > 0 ) {
				ret = " Erro Código de Operação. " + x + Environment.NewLine;
			}

			return ret;
		}
		#endregion ConsistirCodigoOperacao
		#region ConsistirMinutos
		public static string ConsistirMinutos( string x ) {
			/**
			 * Entrada : Quantidade de Minutos .
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 2, Decimal.Zero, 99999 );
			if( ! ret.Equals( "" ) ) ret = "Minutos Inválidos " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirMinutos
		#region ConsistirDescricaoOperacao
		public static string ConsistirDescricaoOperacao( string x ) {
			/**
			 * Entrada : Descrição de Operação
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Descriptions may be as long as the 1800 passed to ConsistirAlfaBranco.
			if( ! Util.ConsistirAlfaBranco( x, 1800 ).Equals( "" ) ) ret = " Descrição da Operação inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDescricaoOperacao
		#region ConsistirFase
		public static string ConsistirFase( ProdOS local, string x ) {
			/**
			 * Entrada : Local e Fase.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";

			bool existe = false;
			// A linear search of local.Fases by exact CodigoFase. Strings are compared without
			// trimming, so a trailing space makes two codes different.
			foreach( ProdOSFase fase in local.Fases ) {
				if( fase.CodigoFase.Equals( x ) ) {
					existe = true;
					break;

				}
			}
			if( ! existe ) ret = " Fase inválida. " + x.Trim() + Environment.NewLine;

			return ret;
		}
		#endregion ConsistirFase
		#region ConsistirFaseFase
		public static string ConsistirFaseFase( string x, string y ) {
			/**
			 * Entrada : Fase 1 e Fase 2.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// A rede link cannot point a fase at itself.
			if( x.Equals( y ) ) ret = " Fases da rede não podem ser iguais. " + x.Trim() + Environment.NewLine;

			return ret;
		}
		#endregion ConsistirFaseFase
		#region ConsistirInsumoOrdem
		public static string ConsistirInsumoOrdem( string x ) {
			/**
			 * Entrada : Ordem do Insumo
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// Insumo Ordem uses ConsistirAlfa with 6, while fase Ordem uses ConsistirAlfaBranco
			// with 6.
			if( ! Util.ConsistirAlfa( x, 6 ).Equals( "" ) ) ret = " Ordem em Insumos inválida. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirInsumoOrdem
		#region ConsistirInsumoDuplo
		public static string ConsistirInsumoDuplo( ProdOSFase fase ) {
			/**
			 * Entrada : Fase
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";

			bool existe = false;
			// Each insumo is compared with every insumo of the same fase, itself included, so a
			// count above one means a repeat. Example: Ordens 0010, 0020 and 0010 give the first
			// and third a count of two and flag the fase. A product code used twice is flagged
			// even when the Ordens differ. Only a flag is kept, so the message names the fase, not
			// the insumo.
			foreach( ProdOSInsumo insumo in fase.Insumos ) {
				int ordem = 0;
				int produto = 0;
				foreach( ProdOSInsumo velho in fase.Insumos ) {
					if( velho.Ordem.Equals( insumo.Ordem ) ) {
						ordem++;
						if( ordem > 1 ) existe = true;
					}
					if( velho.Produto.Codigo.Equals( insumo.Produto.Codigo ) ) {
						produto++;
						if( produto > 1 ) existe = true;
					}

				}
			}
			if( existe ) ret = " Duplicidade de insumos numa fase. " + fase.CodigoFase.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirInsumoDuplo
		#region ConsistirInsumoQuantidade
		public static string ConsistirInsumoQuantidade( string x ) {
			/**
			 * Entrada : Quantidade de insumo (deve estar limpo).
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 9999999 );
			if( ! ret.Equals( "" ) ) {
				ret = " Quantidade de Insumo inválida " + x + Environment.NewLine;
			} else {
				// Runs only after the numeric check passed, so decimal.Parse(x) gets valid text. A
				// value of "0" then gets the "Não pode ser zero" message.
				if( decimal.Parse( x ) <= 0 ) {
					ret = " Quantidade de Insumo inválida: Não pode ser zero. " + x + Environment.NewLine;
				}
			}
			return ret;
		}
		#endregion ConsistirInsumoQuantidade
		#region ConsistirPercPerda
		public static string ConsistirPercPerda( string x ) {
			/**
			 * Entrada : Percentual de Perda
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 4, Decimal.Zero, 100 );
			if( ! ret.Equals( "" ) ) ret = " Percentual de Perda Inválido " + x + Environment.NewLine;

			return ret;
		}
		#endregion ConsistirPercPerda
		#region ConsistirBalanceamento
		/// <summary>
		/// Checks that material flowing inside the OS balances. For each product, the sum of
		/// Quantidade over fases that make it with Destino P must equal the sum of
		/// QuantidadeConsumidaPrevista over insumos that use it with Origem P. The first pass
		/// starts from the producing fases and the second from the consuming insumos, so a product
		/// made with P but never consumed, or consumed with P but never made, is still reported.
		/// </summary>
		public static string ConsistirBalanceamento( ProdOS os ) {
			/**
			 * Entrada : OS
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 *		senão erro :
			 */

			string erro = "";

			// Balanceamento no destino

			foreach( ProdOSFase fase in os.Fases ) {
				// Example: fase 10 makes product X with Destino P and Quantidade 10, and fase 20
				// lists X as an insumo with Origem P and 8 planned. geraCodP is 10 and consomeCodP
				// is 8, so "Produto X produz 10 e a fórmula consome 8" is added. Two P fases
				// making X each report the same totals.
				if( fase.Destino.Equals( "P" ) ) {
					decimal geraCodP = 0;
					decimal consomeCodP = 0;

					// soma o produzido desta fase

					foreach( ProdOSFase potencial in os.Fases ) {
						if( potencial.Produto.Codigo.Equals( fase.Produto.Codigo ) ) {
							if( potencial.Destino.Equals( "P" ) ) {
								geraCodP+= potencial.Quantidade;

							}
						}
					}

					// soma o consumido desta fase

					foreach( ProdOSFase faseConsumidora in os.Fases ) {
						foreach( ProdOSInsumo insumo in faseConsumidora.Insumos ) {
							if( insumo.Produto.Codigo.Equals( fase.Produto.Codigo ) ) {
								if( insumo.Origem.Equals( "P" ) ) {
									consomeCodP+= insumo.QuantidadeConsumidaPrevista;

								}
							}
						}
					}

					// Verifica geração e consumo

					if( geraCodP != consomeCodP ) {
						erro+= "Produto " + fase.Produto.Codigo.Trim() + " produz " + geraCodP.ToString() + " e a fórmula consome " + consomeCodP.ToString() + Environment.NewLine;
					}
				}
			}

			// Balanceamento na origem

			foreach( ProdOSFase faseConsumidora in os.Fases ) {
				foreach( ProdOSInsumo insumo in faseConsumidora.Insumos ) {
					// The same totals are recomputed from each P insumo, so the example above also
					// adds "Produto X consome 8 e a fórmula produz 10". A product consumed by two
					// insumos is reported twice.
					if( insumo.Origem.Equals( "P" ) ) {
						decimal geraCodO = 0;
						decimal consomeCodO = 0;

						// soma o consumido desta fase

						foreach( ProdOSFase faseFonte in os.Fases ) {
							foreach( ProdOSInsumo insumoFonte in faseFonte.Insumos ) {
								if( insumoFonte.Produto.Codigo.Equals( insumo.Produto.Codigo ) ) {
									if( insumoFonte.Origem.Equals( "P" ) ) {
										consomeCodO+= insumoFonte.QuantidadeConsumidaPrevista;
									}
								}
							}
						}

						// soma o produzido desta fase

						foreach( ProdOSFase faseProdutora in os.Fases ) {
							if( faseProdutora.Produto.Codigo.Equals( insumo.Produto.Codigo ) ) {
								if( faseProdutora.Destino.Equals( "P" ) ) {
									geraCodO+= faseProdutora.Quantidade;
								}
							}
						}

						// Verifica geração e consumo

						if( geraCodO != consomeCodO ) {
							erro+= "Produto " + insumo.Produto.Codigo.Trim() + " consome " + consomeCodO.ToString() + " e a fórmula produz " + geraCodO.ToString() + Environment.NewLine;
						}

					}
				}
			}

			// Messages are returned only with the "Fórmula Desbalanceada" heading; a balanced OS
			// returns "".
			if( ! erro.Equals( "" ) ) erro = "Fórmula Desbalanceada. " + Environment.NewLine + erro + Environment.NewLine;
			return erro;
		}
		#endregion ConsistirBalanceamento
		#region Execucao
		/// <summary>
		/// Applies one dinâmica to an OS already loaded in memory and saves the result. A
		/// validation failure returns its text before anything is written. The fase acted on is the
		/// first whose CodigoFase equals din.CodFase. If none matches, a new ProdOSFase that
		/// belongs to no OS is changed instead, and the fases of os are left as they were.
		/// </summary>
		public static string Execucao( ProdOS os, ProdDinamica din ) {
			/**
			 * Entrada : Os + Dinâmica estabelecida.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			// processando dinâmica na OS

			try {
				ret = Consistir( os, din );
				if( ! ret.Equals( "" ) ) return "Entrada de Dinâmica\n" + ret;

				ProdOSFase faseReferenciada = new ProdOSFase();
				foreach( ProdOSFase faseDaDinamica in os.Fases ) {
					if( faseDaDinamica.CodigoFase.Equals( din.CodFase ) ) {
						faseReferenciada = faseDaDinamica;
						break;
					}
				}
				// An event that keeps the same status is only recorded. din is appended to
				// os.Dinamicas, and Alterar saves the OS and inserts din if its Seq is empty. On
				// this path the returned string starts with the "Pós alterar" prefix even when
				// Alterar returned "".
				if( din.StatusAnterior.Equals( din.StatusAtual ) ) {
					os.Dinamicas.Add( din );
					ret = Alterar( os );
					return "Pós alterar OS somente com dinâmica na OS\n" + ret;
				}


				switch( din.StatusAtual ) {
					// AT is stored as AB on the dinâmica. The fase status is not set in this
					// branch, unlike AB. AbrirFase runs once for the referenced fase, provided at
					// least one fase of the OS is still IN.
					case "AT":

						// altera status

						din.StatusAtual = "AB";

						// abre fase

						foreach( ProdOSFase fase in os.Fases ) {
							if( fase.Status.Equals( "IN" ) ) {
								ret = AbrirFase( os, din, faseReferenciada );
								break;
							}
						}
						break;

					// The fase becomes AB in memory before AbrirFase builds the supply pedido. A
					// non-empty answer gets a prefix and skips the writes below.
					case "AB":

						// altera status

						faseReferenciada.Status = "AB";

						// abre fase

						ret = AbrirFase( os, din, faseReferenciada );
						if( ! ret.Equals( "" ) ) ret = "Pós abertura de fase de dinâmica \n" + ret;

						break;
					// Only the start date and status change; the dinâmica's date becomes the fase
					// DataInicio.
					case "EX":

						// altera inicio da fase
						// não altera quantidade
						// não altera transação

						faseReferenciada.DataInicio = din.Data;
						faseReferenciada.Status = "EX";

						break;
					// Only the status changes to PZ; the dates and quantities of the fase stay as
					// loaded.
					case "PZ":

						// altera status de fase apenas, dados (data e transação) de fase são mantidos

						faseReferenciada.Status = "PZ";

						break;
					// ConcluirFase writes the MV nota first. If it returns a message, for example
					// "Insumos ainda não entregues.", the fase fields below still change in
					// memory, but the non-empty ret skips IncluirDinamica and Alterar, so Execucao
					// saves nothing from this event.
					case "CN":

						// gera entrada de mercadoria de produção

						ret = ConcluirFase( os, din );

						// altera quantidade

						faseReferenciada.QuantidadeProduzida = din.QuantidadeProduzida;
						faseReferenciada.QuantidadeNaoConformidade = din.QuantidadeNConformidade;
						faseReferenciada.MotivoNaoConformidade = din.Motivo;

						// nao trata lote, pois lote da dinamica é lote da OS

						// altera termino

						faseReferenciada.DataTermino = din.Data;
						faseReferenciada.Status = "CN";

						break;
					// Cancelling sets the end date to the dinâmica's date and leaves quantities
					// untouched.
					case "CC":

						// altera termino da fase
						// não altera quantidade
						// não altera transação

						faseReferenciada.DataTermino = din.Data;
						faseReferenciada.Status = "CC";

						break;
					default:
						break;
				}

				/**
				 * Descobre estatus da OS
				 */

				int concluidas = 0;
				int paralizadas = 0;
				int canceladas = 0;
				int abertas = 0;
				int iniciadas = 0;
				int emExecucao = 0;

				foreach( ProdOSFase fase in os.Fases ) {
					if( fase.Status.Equals( "IN" ) ) iniciadas++;
					if( fase.Status.Equals( "AB" ) ) abertas++;
					if( fase.Status.Equals( "EX" ) ) emExecucao++;
					if( fase.Status.Equals( "PZ" ) ) paralizadas++;
					if( fase.Status.Equals( "CC" ) ) canceladas++;
					if( fase.Status.Equals( "CN" ) ) concluidas++;
				}

				os.Status = "IN";
				if( canceladas != 0 ) os.Status = "CC";
				if( paralizadas != 0 ) os.Status = "PZ";
				if( concluidas != 0 ) os.Status = "CN";
				if( emExecucao != 0 ) os.Status = "EX";
				if( abertas != 0 ) os.Status = "AB";

				/**
				 * inclui dinâmica
				 * altera os
				 */

				if( ret.Equals( "" ) ) {
					// The dinâmica is inserted first so it gets its Seq. Alterar then saves the
					// header and fases. Because din was not added to os.Dinamicas on this path,
					// Alterar does not insert it a second time.
					ret = IncluirDinamica( os, din );
					if( ! ret.Equals( "" ) ) ret = "Pós inclusão de dinâmica \n" + ret;
				}

				if( ret.Equals( "" ) ) {
					ret = Alterar( os );
					if( ! ret.Equals( "" ) ) ret = "Pós alteração de OS \n" + ret;
				}

				return ret;
			} catch( Exception ex ) {
				// ret is appended so that a message built before the exception is not lost.
				throw new Exception( "ProdOSDAL - Falha no processamento da dinâmica \n" + ex.Message + "\n" + ret );
			}
		}
		#endregion Execucao
		#region AbrirFase
		/// <summary>
		/// Builds a Pedido with Fato "SI" tied to the fase (SeqFase, TipoProducao "OS"), with one
		/// item per fase insumo priced at the product's CustoMedio, and saves it through
		/// PedidoDAL.Editar with Operacao "INCL". VerificarAtendimento later counts the unfulfilled
		/// items of such pedidos to block ConcluirFase. Returns PedidoDAL's answer, with a prefix
		/// when it is non-empty.
		/// </summary>
		private static string AbrirFase( ProdOS os, ProdDinamica din, ProdOSFase fase ) {
			/**
			 * Entrada : OS, dinamica aberta, fase a ser aberta pelo pedido.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			try {

				Pedido ped = new Pedido();

				ped.Fato = "SI";
				ped.Filial.Codigo = os.CodFilial;
				ped.Codigo = "OS";
				ped.Transacao.Codigo = din.CodTransacao;
				ped.CFOP.Codigo = Iniciante.CFOPSaiDentro;
				ped.Tic = "IN";
				ped.Agente.Codigo = fase.CodCCusto;
				ped.CodCCusto = fase.CodCCusto;

				ped.SeqFase = fase.Seq;
				ped.TipoProducao = "OS";
				ped.Natureza.Codigo = din.CodNatureza;
				ped.TextoObserv = "Abertura da fase " + din.CodFase.Trim() + " da OS " + os.Codigo.Trim();
				ped.DataPedido = DateTime.Now;
				ped.DataPrevEntrega = DateTime.Now;

				decimal vrMerc = 0;
				decimal ordem = 0;
				string resultado;


				foreach( ProdOSInsumo insumo in fase.Insumos ) {


					PedidoItem item = new PedidoItem();
					// Items are numbered 1, 2, 3 in insumo order.
					ordem++;
					item.Item = ordem;

					item.Produto = insumo.Produto;
					item.Nome = item.Produto.Nome;


					item.QPedida = insumo.QuantidadeConsumidaPrevista;
					// QuantidadeReal is the dinâmica's produced quantity times its product's
					// Proporcao, the same for every item. QPedida comes from each insumo's planned
					// consumption.
					item.QuantidadeReal = din.QuantidadeProduzida * din.Produto.Alternativo.Proporcao;

					item.VrUnit = insumo.Produto.CustoMedio;
					item.PrecoUnitTab = insumo.Produto.CustoMedio;
					item.PrecoUnitTabMin = insumo.Produto.CustoMedio;
					item.PrecoUnitTabMax = insumo.Produto.CustoMedio;
					// The value is truncated to cents, not rounded: CustoMedio 2.345 with QPedida
					// 3 gives 7.035, which is stored as 7.03. The pedido total sums these already
					// truncated values and truncates once more.
					item.Valor = Math.Truncate( item.VrUnit * item.QPedida * 100 ) / 100;
					item.DataPrevEntrega = DateTime.Now;

					item.CSTICMS = item.Produto.CodCSTSaida;
					item.CSTIPI = item.Produto.CodCSTSaidaIPI;
					item.CSTPIS = item.Produto.CodCSTSaidaPIS;
					item.CSTISS = item.Produto.CodCSTSaidaISS;
					item.CSTCOFINS = item.Produto.CodCSTSaidaCOFINS;

					item.SeqGuia = fase.Seq;

					ped.Itens.Add( item );
					vrMerc+= item.Valor;
				}
				ped.Valor = vrMerc;
				ped.Valor = Math.Truncate( ped.Valor * 100 ) / 100;

				ped.Operacao = "INCL";
				resultado = PedidoDAL.Editar( ped );
				// Copies ped.Codigo as it stands after PedidoDAL.Editar returns, so whatever code
				// the save assigned is kept on the dinâmica.
				din.PedidoGravado = ped.Codigo;

				if( ! resultado.Equals( "" ) ) resultado = "Pós edição de pedido na abertura de fase de dinâmica \n" + resultado;

				return resultado;
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL Falha na abertura de fase \n" + ex.Message );
			}
		}
		#endregion AbrirFase
		#region ConcluirFase
		/// <summary>
		/// Records the finished output of a fase as an MV nota with Fato "EI". The nota holds one
		/// item, the dinâmica's product, valued at the fase's planned insumo cost. It refuses with
		/// "Insumos ainda não entregues." while any supply pedido of the fase has items not fully
		/// delivered. Otherwise it returns MVDAL.Incluir's answer.
		/// </summary>
		private static string ConcluirFase( ProdOS os, ProdDinamica din ) {
			/**
			 * Entrada : OS, ProdDinamica estabelecidos recebidos na chamada.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			try {

				ProdOSFase faseReferenciada = new ProdOSFase();

				MV nota = new MV();
				nota.Agente = new CCusto();
				decimal custoTotalMercadoria = 0;


				// encontra fase referenciada

				foreach( ProdOSFase fase in os.Fases ) {
					if( fase.CodigoFase.Equals( din.CodFase ) ) {
						faseReferenciada = fase;

						// soma custos de fase

						foreach( ProdOSInsumo insumo in fase.Insumos ) {
							// Cost is each insumo's planned consumption times its current
							// CustoMedio, summed over the fase. Example: 4 units at 2.50 plus 1
							// unit at 10 gives 20. If no fase matches din.CodFase, the cost stays
							// 0 and faseReferenciada is an empty new fase.
							custoTotalMercadoria+= insumo.QuantidadeConsumidaPrevista * insumo.Produto.CustoMedio;
						}
					}
				}

				// tem pedido de saída não atendido

				if( VerificarAtendimento( faseReferenciada ) ) return "Insumos ainda não entregues.";

				// NOTA

				nota.Fato = "EI";
				nota.Filial.Codigo = os.CodFilial;
				// Each referenced record (filial, série, transação, CFOP, centro de custo,
				// natureza) has its code set and is then filled by its own DAL Ler before the nota
				// is saved.
				FilialDAL.Ler( nota.Filial );

				nota.Serie.Codigo = Iniciante.SerieSI;
				SerieNotaDAL.Ler( nota.Serie );

				nota.Numero = 0;

				nota.Transacao.Codigo = din.CodTransacao;
				TransacaoDAL.Ler( nota.Transacao );
				nota.Valor = custoTotalMercadoria;
				nota.CFOP.Codigo = Iniciante.CFOPEntDentro;
				CFOPDAL.Ler( nota.CFOP );

				nota.Tic = "IN";
				nota.Agente.Codigo = faseReferenciada.CodCCusto;
				nota.CodCCusto = faseReferenciada.CodCCusto;
				CCustoDAL.Ler( ( CCusto ) nota.Agente );

				nota.SeqFase = faseReferenciada.Seq;
				nota.TipoProducao = "OS";
				nota.Natureza.Codigo = din.CodNatureza;
				NaturezaDAL.Ler( nota.Natureza );
				nota.TextoObserv = "Conclusão Fase " + faseReferenciada.CodigoFase.Trim() + " OS " + os.Codigo.Trim();

				/**
				 * Item de Mercadoria
				 *
				 */

				NotaItem item = new NotaItem();

				item.Produto = din.Produto;
				item.Nome = din.Produto.Nome;
				item.Unidade = din.Produto.Unidade;
				item.Proporcao = din.Produto.Alternativo.Proporcao;
				item.Quantidade = din.QuantidadeProduzida;
				item.QuantidadeReal = din.QuantidadeProduzida * din.Produto.Alternativo.Proporcao;
				// The unit value is total cost divided by produced quantity, truncated to four
				// decimals; the line value is then truncated to cents. Example: cost 100 for 3
				// units gives 33.3333 and a value of 99.99, which also becomes the nota total. A
				// produced quantity of zero raises DivideByZeroException, which the catch rewraps.
				item.VrUnit = custoTotalMercadoria / din.QuantidadeProduzida;
				item.VrUnit = Math.Truncate( item.VrUnit * 10000 ) / 10000;
				item.Valor = Math.Truncate( item.VrUnit * item.Quantidade * 100 ) / 100;
				nota.Valor = item.Valor;
				nota.VrMercadoria = item.Valor;
				// Weight and volume scale by QuantidadeReal, the produced quantity converted with
				// the product's Proporcao.
				item.PesoLiquido = item.QuantidadeReal * din.Produto.Peso;
				item.PesoBruto = item.QuantidadeReal * din.Produto.PesoBruto;
				item.Volume = item.QuantidadeReal * din.Produto.Volume;

				item.CFOP.Codigo = Iniciante.CFOPEntDentro;
				CFOPDAL.Ler( item.CFOP );
				item.CustoVenda = din.Produto.CustoVenda;
				item.Custo = din.Produto.Custo;
				item.PrecoUnitTab = item.VrUnit;
				item.PrecoUnitTabMin = item.VrUnit;
				item.PrecoUnitTabMax = item.VrUnit;

				/**
				 * Item de Lote
				 *
				 */

				if( din.Produto.Lote.Equals( "S" ) ) {
					MVLote mvlote = new MVLote();
					mvlote.CodLote = din.Lote;
					mvlote.Quantidade = din.QuantidadeProduzida;
					item.Lotes.Add( mvlote );
				}

				nota.Itens.Add( item );

				/**
				 * Fecha Nota de Fase
				 *
				 */


				string resultado = MVDAL.Incluir( nota );
				return resultado;
			} catch( Exception ex ) {
				throw new Exception( "ProdOSDAL - Falha na conclusão de fase \n" + ex.Message );
			}
		}
		#endregion ConcluirFase
		#region ConsistirDinamicaData
		public static string ConsistirDinamicaData( string x ) {
			/**
			 * Entrada : Data de Dinâmica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The same two-step date check as the OS dates, using 72000 and 720 for the ranged
			// call.
			if( Util.ConsistirData( x ).Equals( "" ) ) {
				if( ! Util.ConsistirData( x, 72000, 720 ).Equals( "" ) ) ret = "Data da dinãmica inválida. " + x + Environment.NewLine;
			} else {
				ret = "Data de liberação inválida. " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirDinamicaData
		#region ConsistirDinamicaQuantidade
		public static string ConsistirDinamicaQuantidade( string x ) {
			/**
			 * Entrada : Quantidade de Dinamica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */
			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 99999999 );
			if( ! ret.Equals( "" ) ) ret = "Quantidade da dinâmica inválida. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaQuantidade
		#region ConsistirDinamicaQuantidadeNConformidade
		public static string ConsistirDinamicaQuantidadeNConformidade( string x ) {
			/**
			 * Entrada : Quantidade de Não Conformidade de Dinamica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */
			string ret = Util.ConsistirNum( x, 8, Decimal.Zero, 99999999 );
			if( ! ret.Equals( "" ) ) ret = "Quantidade de não conformidade da dinâmica inválida. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaQuantidadeNConformidade
		#region ConsistirDinamicaLote
		/// <summary>
		/// A given lote must exist for the product code. An empty lote is an error only when the
		/// target status is CN and the product is flagged Lote "S".
		/// </summary>
		public static string ConsistirDinamicaLote( Produto produto, string lote, string status ) {
			/**
			 * Entrada : Lote de dinâmica .
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */


			string ret = "";
			if( ! lote.Equals( "" ) ) {
				if( ! ProdutoLoteDAL.Consistir( produto.Codigo, lote ).Equals( "" ) ) ret = "Lote da dinâmica inválida. " + lote + Environment.NewLine;
			}
			if( lote.Equals( "" ) && status.Equals( "CN" ) ) {
				if( produto.Lote.Equals( "S" ) ) ret = "Lote da dinâmica inválido - precisa ser informado. " + lote + Environment.NewLine;
			}


			return ret;


		}
		#endregion ConsistirDinamicaLote
		#region ConsistirDinamicaSeqProduto
		/// <summary>
		/// Validates by loading the product from its Seq into a throwaway Produto; any non-empty
		/// answer from ProdutoDAL.Ler fails.
		/// </summary>
		public static string ConsistirDinamicaSeqProduto( string x ) {
			/**
			 * Entrada : seq de produto de dinamica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			Produto produto = new Produto();
			produto.Seq = x;
			if( ! ProdutoDAL.Ler( produto ).Equals( "" ) ) ret = "Seq do produto da dinâmica inválido. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaSeqProduto
		#region ConsistirDinamicaMinutos
		public static string ConsistirDinamicaMinutos( string x ) {
			/**
			 * Entrada : Minutos de Dinamica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = Util.ConsistirNum( x, 4, Decimal.Zero, 99999 );
			if( ! ret.Equals( "" ) ) ret = "Minutos da dinâmica inválido. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaMinutos
		#region ConsistirDinamicaMotivo
		public static string ConsistirDinamicaMotivo( string x ) {
			/**
			 * Entrada : Motivo de não conformidade de dinâmica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! x.Equals( "" ) ) {
				if( ! ProdMotivoDAL.Ler( x ).Equals( "" ) ) ret = "Motivo de não conformidade da dinâmica inválido. " + x + Environment.NewLine;
			}
			return ret;
		}
		#endregion ConsistirDinamicaMotivo
		#region ConsistirDinamicaTexto
		public static string ConsistirDinamicaTexto( string x ) {
			/**
			 * Entrada : Texto de Dinamica
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! Util.ConsistirAlfaBranco( x, 180 ).Equals( "" ) ) ret = "Texto da dinâmica inválido. " + x.Trim() + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaTexto
		#region ConsistirDinamicaStatus
		public static string ConsistirDinamicaStatus( string x ) {
			/**
			 * Entrada : Status de ProdDinamica
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The accepted list comes from ProdDinamica.StatussValidos, which is separate from the
			// OS and fase list in ConsistirStatus.
			if( ! Util.ConsistirFaixa( x, ProdDinamica.StatussValidos ).Equals( "" ) ) ret = "Status da dinâmica inválido.  " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaStatus
		#region ConsistirDinamicaEvolucao
		/// <summary>
		/// An unchanged status always passes, and nothing may return to IN. AB or AT only from IN;
		/// EX from AB or PZ; PZ from EX; CN or NC from EX or AB; CC only from IN. Any other target
		/// gets no message here, since ConsistirDinamicaStatus covers unknown codes. Example: EX to
		/// PZ passes, PZ to CN is refused.
		/// </summary>
		public static string ConsistirDinamicaEvolucao( string antes, string depois ) {
			/**
			 * Entrada : Status anterior e status novo da dinâmica.
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( antes.Equals( depois ) ) return ret;

			switch( depois ) {

				case "IN":
					ret = "Uma fase não pode retornar ao status inicial.  " + depois + Environment.NewLine;
					break;

				case "AB":
				case "AT":
					if( ! antes.Equals( "IN" ) ) {
						ret = "Uma fase só pode ser ativada se estiver no status inicial.  " + depois + Environment.NewLine;
					}
					break;

				case "EX":
					if( ! antes.Equals( "AB" ) && ! antes.Equals( "PZ" ) ) {
						ret = "Uma fase só pode ser executada se estiver como iniciada ou como paralizada.  " + depois + Environment.NewLine;
					}
					break;

				case "PZ":
					if( ! antes.Equals( "EX" ) ) {
						ret = "Uma fase só pode ser paralizada se estiver no status de execução.  " + depois + Environment.NewLine;
					}
					break;

				case "CN":
				case "NC":
					if( ! antes.Equals( "EX" ) && ! antes.Equals( "AB" ) ) {
						ret = "Uma fase só pode ser concluída se estiver como iniciada ou em execução.  " + depois + Environment.NewLine;
					}
					break;

				case "CC":
					if( ! antes.Equals( "IN" ) ) {
						ret = "Uma fase só pode ser cancelada se estiver no status inicial.  " + depois + Environment.NewLine;
					}
					break;
			}

			return ret;
		}
		#endregion ConsistirDinamicaEvolucao
		#region ConsistirDinamicaNatureza
		public static string ConsistirDinamicaNatureza( string x ) {
			/**
			 * Entrada : Natureza de Dinamica
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The natureza is valid when NaturezaDAL.Consistir returns "".
			if( ! NaturezaDAL.Consistir( x ).Equals( "" ) ) ret = "Natureza da dinâmica inválida. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaNatureza
		#region ConsistirDinamicaCCusto
		public static string ConsistirDinamicaCCusto( string x ) {
			/**
			 * Entrada : Centro de custo de Dinamica
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			if( ! CCustoDAL.Consistir( x ).Equals( "" ) ) ret = "C de Custo da dinâmica inválida. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaCCusto
		#region ConsistirDinamicaTransacao
		public static string ConsistirDinamicaTransacao( string x ) {
			/**
			 * Entrada : Transação de Dinamica
			 * Saida : Mesagem de erro.
			 *		"" : Ok.
			 */

			string ret = "";
			// The transação is valid when TransacaoDAL.Consistir returns "".
			if( ! TransacaoDAL.Consistir( x ).Equals( "" ) ) ret = "Transação da dinâmica inválida. " + x + Environment.NewLine;
			return ret;
		}
		#endregion ConsistirDinamicaTransacao
		#region IncluirDinamica
		/// <summary>
		/// Inserts one PcpDinamica row under os.Seq, assigning din.Seq with the same MAX-plus-lock
		/// scheme as the other tables and removing the time from din.Data first. Alterar relies on
		/// the Seq being set here to tell saved dinâmicas from new ones.
		/// </summary>
		public static string IncluirDinamica( ProdOS os, ProdDinamica din ) {
			/**
			 * Entrada : OS e dinamica preenchidos.
			 * Saida : Mensagem de erro.
			 * "" : Retorno OK.
			 */

			string ret = "";

			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = IsolationLevel.ReadCommitted;
			option.Timeout = TimeSpan.FromSeconds( 60 );

			using( TransactionScope scope = new TransactionScope( TransactionScopeOption.Required, option ) ) {
				using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
					using( SqlCommand cmd = cnn.CreateCommand() ) {
						cnn.Open();

						/**
						 * Inclusão de Dinamica.
						 *
						 */

						try {

							/**
							 * Obtem sequencial de dinamica
							 *
							 */

							string sql = "";

							sql = "select coalesce (MAX(Seq), '000000000001') as Seq from PcpDinamica with (updlock, holdlock) where PcpDinamica.Seq < '0z' ";
							cmd.CommandText = ( sql );
							din.Seq = Util.Aproximar( cmd.ExecuteScalar().ToString() );
							din.Data = DateTime.Parse( din.Data.ToShortDateString() );

							sql = "";
							sql+= " insert into PcpDinamica ( ";
							sql+= " PcpDinamica.Empresa, ";
							sql+= " PcpDinamica.Seq, ";
							sql+= " PcpDinamica.SeqOS, ";
							sql+= " PcpDinamica.SeqGF, ";
							sql+= " PcpDinamica.Datta, ";
							sql+= " PcpDinamica.QProduzida, ";
							sql+= " PcpDinamica.QNConformidade, ";
							sql+= " PcpDinamica.SeqProduto, ";
							sql+= " PcpDinamica.Lote, ";
							sql+= " PcpDinamica.Minutos, ";
							sql+= " PcpDinamica.Motivo, ";
							sql+= " PcpDinamica.Texto, ";
							sql+= " PcpDinamica.EstatusAtual, ";
							sql+= " PcpDinamica.EstatusAnterior, ";
							sql+= " PcpDinamica.Transacao, ";

							sql+= " ProtoInsumos.Edicao, ";
							sql+= " ProtoInsumos.Operador ";
							sql+= ") ";
							sql+= " values ( ";
							sql+= " '001', ";
							sql+= " @Seq, ";
							sql+= " @SeqOS, ";
							sql+= " @SeqGF, ";
							sql+= " @Datta, ";
							sql+= " @QProduzida, ";
							sql+= " @QNConformidade, ";
							sql+= " @SeqProduto, ";
							sql+= " @Lote, ";
							sql+= " @Minutos, ";
							sql+= " @Motivo, ";
							sql+= " @Texto, ";
							sql+= " @EstatusAtual, ";
							sql+= " @EstatusAnterior, ";
							sql+= " @Transacao, ";
							sql+= " '" + DateTime.Now.ToString( "yyyyMMddHHmmssff" ) + "', ";
							sql+= " @Operador ";
							sql+= " ) ";



							cmd.Parameters.Clear();
							cmd.CommandText = ( sql );
							cmd.Parameters.Add( new SqlParameter( "@Seq", din.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqOS", os.Seq ) );
							// SeqGF comes from din.SeqFase as given; this method does not resolve
							// it from din.CodFase.
							cmd.Parameters.Add( new SqlParameter( "@SeqGF", din.SeqFase ) );
							cmd.Parameters.Add( new SqlParameter( "@Datta", din.Data ) );
							cmd.Parameters.Add( new SqlParameter( "@QProduzida", din.QuantidadeProduzida ) );
							cmd.Parameters.Add( new SqlParameter( "@QNConformidade", din.QuantidadeNConformidade ) );
							cmd.Parameters.Add( new SqlParameter( "@SeqProduto", din.Produto.Seq ) );
							cmd.Parameters.Add( new SqlParameter( "@Lote", din.Lote ) );
							cmd.Parameters.Add( new SqlParameter( "@Minutos", din.Minutos ) );
							cmd.Parameters.Add( new SqlParameter( "@Motivo", din.Motivo ) );
							cmd.Parameters.Add( new SqlParameter( "@Texto", din.Texto ) );
							cmd.Parameters.Add( new SqlParameter( "@EstatusAtual", din.StatusAtual ) );
							cmd.Parameters.Add( new SqlParameter( "@EstatusAnterior", din.StatusAnterior ) );
							cmd.Parameters.Add( new SqlParameter( "@Transacao", din.CodTransacao ) );
							cmd.Parameters.Add( new SqlParameter( "@Operador", Comum.CodOperador ?? "" ) );

							cmd.ExecuteNonQuery();


							scope.Complete();


							return ret;
						} catch( Exception ex ) {
							throw new Exception( "ProdOSDAL - Falha na gravação de dinâmica \n" + ex.Message );
						}
					}
				}
			}
		}
		#endregion IncluirDinamica
		#region Inicializar
		/// <summary>
		/// Clears the product, quantities, lote and the three child lists. Header fields such as
		/// Seq, Codigo and the dates are left alone. Ler(ProdOS) chooses the Seq lookup whenever
		/// Seq is non-empty, so reusing the object for another OS also requires clearing Seq.
		/// </summary>
		public static void Inicializar( ProdOS local ) {
			local.Produto.Codigo = "";
			local.Produto.Seq = "";
			local.Batelada = 0;
			local.Quantidade = 0;
			local.Lote = "";
			local.Fases.Clear();
			local.Redes.Clear();
			local.Dinamicas.Clear();
		}
		#endregion Inicializar
		#region GetCombo
		/// <summary>
		/// Lists OS still in IN, AB, EX or PZ, from every filial, as Codigo plus "Codigo Nome"
		/// text. PesquisaDAL.Pesquisar fills the DataSet.
		/// </summary>
		public static DataSet GetCombo() {
			/**
			 * Entrada : Nenhuma.
			 * Saida	: Dados do Combobox.
			 */

			DataSet ds = new DataSet();

			PesquisaDAL.Pesquisar( " select " +
								  " PcpOS.Codigo as Codigo, " +
								  " (RTrim(PcpOS.Codigo) + ' ' + RTrim(PcpOS.Nome)) as Nome "
								  + " from PcpOS " +
								  "  where Estatus in ('IN', 'AB', 'EX', 'PZ') " +
								  " order by PcpOS.Codigo ", ds );

			return ds;
		}
		#endregion GetCombo
		#region GetView
		/// <summary>
		/// Uses the same open-status filter, limited to one filial, and joins Produtos by
		/// SeqProduto, so an OS whose product Seq has no Produtos row is left out. The SQL text
		/// goes to PesquisaDAL without parameters, so the filial is trimmed and its single quotes
		/// doubled before being placed inside the quoted literal.
		/// </summary>
		public static DataSet GetView(string filial) {
			/**
			 * Entrada : Filial.
			 * Saida	: Dados da Visualização.
			 */

			DataSet ds = new DataSet();

			PesquisaDAL.Pesquisar( " select " +
				" PcpOS.Codigo as Codigo, " +
				" PcpOS.Nome as 'Nome da OS', " +
				" case " +
				"   when PcpOS.Estatus = 'IN' then 'Inicial' " +
				"   when PcpOS.Estatus = 'AB' then 'Ativada' " +
				"   when PcpOS.Estatus = 'EX' then 'Execução' " +
				"   when PcpOS.Estatus = 'CN' then 'Concluída' " +
				"   when PcpOS.Estatus = 'NC' then 'Concluída' " +
				"   when PcpOS.Estatus = 'CC' then 'Cancelada' " +
				"   when PcpOS.Estatus = 'PZ' then 'Paralizada' " +
				" else PcpOS.Estatus " +
				" end as Status, " +
				" Produtos.Codigo as Produto, " +
				" Produtos.Nome as 'Nome do Produto', " +
				" PcpOS.Posicao as 'Posição', " +
                " PcpOS.Descricao as 'Descrição' " +
				" from PcpOS, Produtos " +
				"  where PcpOS.Filial = '"+ filial.Trim().Replace( "'", "''" ) +"' " +
				"    and PcpOS.Estatus in ('IN', 'AB', 'EX', 'PZ') " +
				"    and Produtos.Seq = PcpOS.SeqProduto " +
				" order by PcpOS.Codigo ", ds );

			return ds;
		}
		#endregion GetView
		#region GetProximo
		/// <summary>
		/// Proposes the next OS code for a filial from the Codigo of the row holding that filial's
		/// highest Seq below '0z', not from the highest Codigo. With no row found it starts from
		/// "000001". Util.Aproximar produces the candidate. When the candidate sorts before the
		/// current code, the code is lengthened with a trailing "0" and passed through Aproximar
		/// again.
		/// </summary>
		public static string GetProximo( string filial ) {
			/**
			 * Entrada : Filial.
			 * Saida : proximo código de OS
			 */

			string sql = "";

			string temp = "";

			SqlDataReader rdr = null;


			using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
				cnn.Open();
				SqlCommand cmd = cnn.CreateCommand();
				cmd.Connection = cnn;

				try {
					sql+= " select coalesce(PcpOS.Codigo, '') as Codigo ";
					sql+= "   from PcpOS ";
					sql+= "  where PcpOS.Seq = ( ";
					sql+= "        select coalesce(MAX(Seq), '') ";
					sql+= "          from PcpOS ";
					sql+= "         where PcpOS.Filial = @Filial ";
					sql+= "           and PcpOS.Seq    < '0z' ";
					sql+= "        ) ";


					cmd.CommandText = ( sql );
					cmd.Parameters.Clear();
					cmd.Parameters.Add( new SqlParameter( "@Filial", filial.Trim() ) );
					rdr = cmd.ExecuteReader();

					// Keeps the last row read; more than one row can match only if Seq repeats.
					while( rdr.Read() ) {
						temp = rdr[ "Codigo" ].ToString();
					}

					rdr.Close();

					if( temp.Equals( "" ) ) {
						temp = "000001";
					}

					// Passou do dominio (valido alpha, digitos e '.')
					string novoTemp = Util.Aproximar( temp );
					if( temp.CompareTo( novoTemp ) > 0 ) {

						temp = temp.Trim() + "0";
						novoTemp = Util.Aproximar( temp );
					}
					temp = novoTemp;
				} catch( Exception ex ) {
					throw new Exception( "ProdOSDAL - Falha na busca de próximo código de OS\n" + ex.Message );
				}
				return temp;
			}
		}
		#endregion GetProximo
		#region VerificarAtendimento
		/// <summary>
		/// Returns true when the fase has at least one open supply item: a pedido with Fato 'SI'
		/// linked through PedidosProducao.SeqGf whose QPedida exceeds QExpedida minus QCancelada.
		/// Example: 10 ordered, 6 shipped and 2 cancelled gives 10 &gt; 4, so the item is open and
		/// ConcluirFase refuses.
		/// </summary>
		public static bool VerificarAtendimento( ProdOSFase fase ) {
			// Entrada - Fase
			// Saida - true se tiver insumos em aberto.

			string sql = "";
			bool tem = false;
			using( SqlConnection cnn = new SqlConnection( Parametro.Conexao ) ) {
				cnn.Open();
				SqlCommand cmd = cnn.CreateCommand();
				cmd.Connection = cnn;

				try {
					sql = "";
					sql+= " select count(*)  ";
					sql+= "  from Pedidos, PedidosProducao, PedidosItens ";
					sql+= " where Pedidos.Fato = 'SI' ";
					sql+= "   and PedidosProducao.SeqPedido = Pedidos.Seq ";
					sql+= "   and PedidosProducao.SeqGf     = @SeqGF ";
					sql+= "   and PedidosItens.SeqPedido    = Pedidos.Seq ";
					sql+= "   and PedidosItens.QPedida      > (PedidosItens.QExpedida - PedidosItens.QCancelada) ";

					cmd.CommandText = ( sql );
					cmd.Parameters.Clear();
					cmd.Parameters.Add( new SqlParameter( "@SeqGF", fase.Seq ) );
					int exist = ( int ) cmd.ExecuteScalar();
					if( exist > 0 ) {
						tem = true;
					}
					return tem;
				} catch( Exception ex ) {
					throw new Exception( "ProdOSDAL - Falha na verificação de pedidos a entregar da fase a ser concluída\n" + ex.Message );
				}
			}
		}
		#endregion VerificarAtendimento
		#region Gerar OS a partir de Engenharia
		/// <summary>
		/// Fills os from the engenharia of os.Produto.Codigo. It copies the rede and, for each
		/// engenharia fase, builds a new fase with its insumos and operações scaled by the ratio of
		/// the requested quantity to the engenharia's batch size. Nothing is written to the
		/// database. Fases and rede are appended, not replaced, so an object that already holds
		/// them should be reset first, as Inicializar does.
		/// </summary>
		public static string GerarOS( ProdOS os ) {
			/**
			 * Entrada : Produto em OS com qtde preenchida
			 * Saida : os limpa e preenchida com Engenharia.
			 */

			os.DataPrevistaInicio = DateTime.Parse( os.DataPrevistaInicio.ToShortDateString() );
			os.DataPrevistaTermino = DateTime.Parse( os.DataPrevistaTermino.ToShortDateString() );
			string ret = "";
			ProdEngenharia engenharia = new ProdEngenharia();
			engenharia.CodAlternativo = os.Produto.Codigo;
			ret = ProdEngenhariaDAL.Ler( engenharia );

			if( ! ret.Equals( "" ) ) {
				return "Não existe engenharia para este produto. \n" + ret + "\n" + os.Produto.Codigo;
			}

			/**
			 * Gerar "Aquele" conjunto.
			 * Transformar o conjunto em um grupo com a quantidade certa.
			 */

			if( engenharia.Quantitativo <= 0 ) engenharia.Quantitativo = 1;
			// A batch size of zero or less is treated as 1, and a missing OS quantity takes the
			// batch size, which makes the multiplier 1. Example: batch 4 and OS quantity 10 give
			// 2.5, so a fase quantity of 3 becomes 7.5.
			if( os.Quantidade <= 0 ) os.Quantidade = engenharia.Quantitativo;
			decimal multiplicador = os.Quantidade / engenharia.Quantitativo;

			// Passa rede de engenharia para OS

			foreach( ProdEngenhariaRede rede in engenharia.Redes ) {
				ProdOSRede osRede = new ProdOSRede();

				// The Seqs stay empty here; Atualizar resolves them from fase codes when the OS is
				// saved.
				osRede.SeqFase = "";
				osRede.CodFase = rede.CodFase;
				osRede.FaseCodAlternativo = rede.FaseCodAlternativo;
				osRede.SeqFaseAnterior = "";
				osRede.CodFaseAnterior = rede.CodFaseAnterior;
				osRede.FaseCodAlternativoAnterior = rede.FaseCodAlternativoAnterior;
				osRede.FaseNomeAlternativo = rede.FaseNomeAlternativo;
				osRede.FaseNomeAlternativoAnterior = rede.FaseNomeAlternativoAnterior;
				osRede.FaseNome = rede.FaseNome;
				osRede.FaseNomeAnterior = rede.FaseNomeAnterior;

				os.Redes.Add( osRede );

			}

			// Gera fases e parte de insumos de OS

			foreach( ProdEngenhariaFase posFase in engenharia.Fases ) {
				try {

					// passa fase pra varrer insumos e operações

					ProdOSFase osFase = new ProdOSFase();
					osFase.CodigoFase = posFase.CodigoFase;
					osFase.Nome = posFase.Nome;
					osFase.Descricao = posFase.Descricao;
					osFase.MotivoNaoConformidade = "";
					osFase.CodCCusto = posFase.CodCCusto;
					// Actual dates get the 01/01/1900 marker, which the insert and update methods
					// store as NULL. Planned dates come from the OS.
					osFase.DataInicio = Convert.ToDateTime( "01/01/1900" );
					osFase.DataTermino = Convert.ToDateTime( "01/01/1900" );
					osFase.DataPrevistaInicio = os.DataPrevistaInicio;
					osFase.DataPrevistaTermino = os.DataPrevistaTermino;
					osFase.Destino = posFase.Destino;
					osFase.DestinoNome = posFase.DestinoNome;
					osFase.ModeloRelatorio = posFase.ModeloRelatorio;

					// Produto gerado pela fase

					osFase.Produto = new Produto();
					osFase.Produto.Seq = "";
					osFase.Produto.Codigo = posFase.CodProdutoGerado;
					ProdutoDAL.Ler( osFase.Produto );
					osFase.Quantidade = posFase.Quantidade * multiplicador;


					// Scaled values are truncated to four decimals: 1.23456 becomes 1.2345.
					// Operação minutes below are cut to two decimals.
					osFase.Quantidade = decimal.Truncate( osFase.Quantidade * 10000 ) / 10000;

					// Insumos de fase

					foreach( ProdEngenhariaInsumo posInsumo in posFase.Insumos ) {
						ProdOSInsumo osInsumo = new ProdOSInsumo();
						osInsumo.QuantidadeConsumidaPrevista = posInsumo.Quantidade * multiplicador;
						osInsumo.QuantidadeConsumidaPrevista = decimal.Truncate( osInsumo.QuantidadeConsumidaPrevista * 10000 ) / 10000;
						osInsumo.Ordem = posInsumo.Ordem;
						osInsumo.CodCCusto = posInsumo.CodCCusto;
						osInsumo.OrigemNome = posInsumo.OrigemNome;
						osInsumo.Origem = posInsumo.Origem;
						osInsumo.PercPerda = posInsumo.PercPerda;

						osInsumo.Produto = new Produto();
						osInsumo.Produto.Seq = "";
						osInsumo.Produto.Codigo = posInsumo.CodProdutoConsumido;
						ProdutoDAL.Ler( osInsumo.Produto );
						// The planned cost multiplies the engenharia quantity before scaling by
						// CustoMedio and the product's Proporcao, then truncates to four decimals.
						osInsumo.CustoPrevisto = posInsumo.Quantidade * osInsumo.Produto.CustoMedio * osInsumo.Produto.Alternativo.Proporcao;
						osInsumo.CustoPrevisto = decimal.Truncate( osInsumo.CustoPrevisto * 10000 ) / 10000;

						osFase.Insumos.Add( osInsumo );
					}

					// Operações de Fase

					foreach( ProdEngenhariaOperacao posOperacao in posFase.Operacoes ) {
						ProdOSOperacao osOperacao = new ProdOSOperacao();
						osOperacao.Codigo = posOperacao.Codigo;
						osOperacao.Descricao = posOperacao.Descricao; 
						osOperacao.Minutos = posOperacao.Minutos * multiplicador;
						osOperacao.Minutos = decimal.Truncate( osOperacao.Minutos * 100 ) / 100;
						osFase.Operacoes.Add( osOperacao );
					}

					os.Fases.Add( osFase );
				} catch( Exception ex ) {
					// An error on any fase stops generation; the fases already processed stay
					// added to os.
					throw new Exception( "ProdOSDAL - Falha na na geração de OS. " + ex.Message );
				}
			}
			return ret;
		}
		#endregion Gerar OS a partir de Engenharia
	}
}
