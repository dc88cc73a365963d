using System;
using Modelo;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{

	/// <summary>
	/// Hands out document numbers per purpose (Finalidade), branch (Filial) and series
	/// (SerieEspecie). Each call reads the stored counter, hands back the value read and stores the
	/// next one. A missing counter row is created on demand.
	/// </summary>
	public class NumeracaoDAL
	{
		/// <summary>
		/// The caller's object is filled in place and also returned. On return Numero and Codigo
		/// hold the values read from the table before they were advanced. Purpose and type are
		/// validated before any connection is opened.
		/// </summary>
		public static Numeracao Get(Numeracao numeracao)  
		{
			// verificar a finalidade
			if (!Util.ConsistirFaixa(numeracao.Finalidade, Numeracao.FinalidadesValidas).Equals("")) 
			{
				// Rejected before the transaction starts, so an invalid purpose never touches the
				// database.
				throw new Exception("Finalidade inválida");
			}

			// verificar o tipo
			if (!Util.ConsistirFaixa(numeracao.Tipo, Numeracao.TiposValidos).Equals("")) 
			{
				throw new Exception("Tipo de numeração inválido.");
			}
			
			// cria a transaction scope a iniciar a transação
			TransactionOptions transactionOptions = new TransactionOptions();
			// The read and the update run inside one transaction, so the counter is consumed
			// together with its advance. Both are committed, or neither is.
			transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = TimeSpan.FromSeconds(60);
			// Required joins an ambient transaction if the caller already has one. In that case
			// the caller's Complete decides the commit, not this method.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
			{
				// conectar com o Banco de dados (o using fecha a conexao na saída)
				using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand comando = conexao.CreateCommand())
					{
						// Opening the connection inside the scope enlists it in the transaction,
						// so the select, update and insert below all belong to it.
						conexao.Open();
						// abrir o datareader
						SqlDataReader dr = null;

						try
						{

							// pegar o número
							String strComandoSQLGet = "";
							// At most one row is expected for each purpose, branch and series. TOP
							// 1 makes the loop below run no more than once.
							strComandoSQLGet += " select top 1 ";
							strComandoSQLGet += " Codigo, ";
							strComandoSQLGet += " Numero ";
							strComandoSQLGet += " from Numeracoes with (updlock, holdlock) ";
							strComandoSQLGet += " where Finalidade = @Finalidade ";
							strComandoSQLGet += "   and Filial     = @Filial ";
							strComandoSQLGet += "   and SerieEspecie = @SerieEspecie ";

							// setar o comando
							comando.CommandText = strComandoSQLGet;

							// setar a conexão  
							comando.Connection = conexao;

							// setar os parametros
							comando.Parameters.Clear();
							comando.Parameters.Add(new SqlParameter("@Finalidade"  , numeracao.Finalidade));
							comando.Parameters.Add(new SqlParameter("@Filial"      , numeracao.Filial));
							comando.Parameters.Add(new SqlParameter("@SerieEspecie", numeracao.SerieEspecie));

							// executar o comando
							dr = comando.ExecuteReader();

							// ler a proxima linha
							Boolean achou = false;
							// The update is only prepared inside the loop. It cannot run while the
							// reader is open, because the reader holds the connection. It is
							// executed after the reader is closed.
							while (dr.Read()) 
							{

								// Marks that a counter row exists. When this stays false, a new
								// row is inserted further down.
								achou = true;
								// pega o número do datareader
								numeracao.Numero       = decimal.Parse(dr["Numero"].ToString());
								// aproximar mais um para atualizar no banco
								decimal numeroPosterior= decimal.Parse(Servico.Util.Aproximar(numeracao.Numero.ToString()));
								// gerar o código
								numeracao.Codigo       = dr["Codigo"].ToString();
								// aproxima o número 
								String codigoPosterior       = Servico.Util.Aproximar(numeracao.Codigo);

								// comando de update
								strComandoSQLGet      = "";
								// The stored counter is moved past the value just handed out, so
								// the next call gets the following number.
								strComandoSQLGet     += " update Numeracoes set ";
								strComandoSQLGet     += " Codigo = @Codigo, ";
								strComandoSQLGet     += " Numero = @Numero ";
								strComandoSQLGet     += " where Finalidade = @Finalidade ";
								strComandoSQLGet     += "   and Filial     = @Filial ";
								strComandoSQLGet     += "   and SerieEspecie = @SerieEspecie ";

								// setar o comando
								comando.CommandText = strComandoSQLGet;

								// setar os parametros
								comando.Parameters.Clear();
								comando.Parameters.Add(new SqlParameter("@Finalidade"  , numeracao.Finalidade));
								comando.Parameters.Add(new SqlParameter("@Filial"      , numeracao.Filial));
								comando.Parameters.Add(new SqlParameter("@SerieEspecie", numeracao.SerieEspecie));
								comando.Parameters.Add(new SqlParameter("@Codigo"      , codigoPosterior));
								comando.Parameters.Add(new SqlParameter("@Numero"      , numeroPosterior));

							}
													
							// close reader
							dr.Close();

							// executar o comando
							int retorno = comando.ExecuteNonQuery();

							// No counter row existed for this combination, so one is created and
							// no number was read into the object.
							if (!achou) 
							{
								// caso não tenha achado a especie e finalidade
								strComandoSQLGet=  "";
								strComandoSQLGet+= " insert into Numeracoes ( ";
								strComandoSQLGet+= " Empresa, ";
								strComandoSQLGet+= " Finalidade, ";
								strComandoSQLGet+= " Filial, ";
								strComandoSQLGet+= " SerieEspecie, ";
								strComandoSQLGet+= " Tipo, ";
								strComandoSQLGet+= " Alteravel, ";
								strComandoSQLGet+= " Numero, ";
								strComandoSQLGet+= " Codigo, ";
								strComandoSQLGet+= " NumeroInf, ";
								strComandoSQLGet+= " NumeroSup, ";
								strComandoSQLGet+= " CodigoInf, ";
								strComandoSQLGet+= " CodigoSup, ";
								strComandoSQLGet+= " Fiscal ";
								strComandoSQLGet+= " ) values ( ";
								strComandoSQLGet+= " '001', ";
								strComandoSQLGet+= " @Finalidade, ";
								strComandoSQLGet+= " @Filial, ";
								strComandoSQLGet+= " @SerieEspecie, ";
								strComandoSQLGet+= " 'A', ";
								strComandoSQLGet+= " 'S', ";
								strComandoSQLGet+= " 1, ";

								// se for documento de financeiro contas a receber ou a pagar
								if (numeracao.Finalidade.Equals("CAR") || numeracao.Finalidade.Equals("CAP")) 
								{
									// Financial documents for receivables and payables (CAR/CAP)
									// use a 10-character code. All other purposes use 12
									// characters.
									strComandoSQLGet+= " '0000000001', ";
								}
								else
								{
									strComandoSQLGet+= " '000000000001', ";
								}

								strComandoSQLGet+= " 1, ";
								strComandoSQLGet+= " 999999999999, ";

								// se for documento de financeiro contas a receber ou a pagar
								if (numeracao.Finalidade.Equals("CAR") || numeracao.Finalidade.Equals("CAP")) 
								{
									// Code limits follow the same width rule as the starting code:
									// 10 characters for CAR/CAP, 12 for everything else.
									strComandoSQLGet+= " '0000000001', ";
									strComandoSQLGet+= " '9999999999', ";
								}
								else
								{
									strComandoSQLGet+= " '000000000001', ";
									strComandoSQLGet+= " '999999999999', ";
								}
								strComandoSQLGet+= " 'N' ";
								strComandoSQLGet+= " ) ";

								// setar o comando
								comando.CommandText = strComandoSQLGet;

								// setar os parametros
								comando.Parameters.Clear();
								comando.Parameters.Add(new SqlParameter("@Finalidade"  , numeracao.Finalidade));
								comando.Parameters.Add(new SqlParameter("@Filial"      , numeracao.Filial));
								comando.Parameters.Add(new SqlParameter("@SerieEspecie", numeracao.SerieEspecie));

								// executar o comando
								comando.ExecuteNonQuery();
							}
							// commit
							scope.Complete();
						}
						catch(Exception ex)
						{
							// Any failure leaves the scope without Complete, so the read, update
							// and insert are rolled back together. The original message is kept in
							// the text of the new exception.
							throw new Exception("NumeracaoDAL - Falha na apropriação de numeração.\n" +  ex.Message);
						}
						finally
						{
							// The reader is closed here as well, so it is released when an
							// exception skips the normal close.
							if (dr != null) dr.Close();
							if (conexao != null) conexao.Close();
						}

						// retornar
						return numeracao;
	
					}
				}
			}
		}
	}
}
