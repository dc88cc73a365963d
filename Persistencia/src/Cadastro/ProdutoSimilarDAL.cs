/*
 * Keeps the Similares table, which links two products with a proportion and a type, through static
 * ADO.NET methods on SQL Server. Products are addressed by their code in Alternativos, and every
 * read, update and delete matches a pair in either stored direction, so A-B and B-A count as the
 * same link. Incluir, Alterar and Excluir first call the quick Ler(String, String) check on its
 * own connection (Incluir and Alterar also run Consistir), then write and call LogDAL inside a
 * 60-second ReadCommitted TransactionScope that commits only when Complete is reached. Read
 * methods fill the passed object or the product's Similares list, and database failures surface as
 * a new Exception prefixed with the class name.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
	/// <summary>
	/// Every member is static and each call opens and closes its own connection, so calls share
	/// nothing but Parametro.Conexao and Comum.CodOperador.
	/// </summary>
	public class ProdutoSimilarDAL
	{
        // +-----------------------------------------------------------------------------+
        // | LEITURA - BUSCA UM SIMILAR
        // +-----------------------------------------------------------------------------+
        public static String Ler(ProdutoSimilar similar)
        {
			// retorno
			String strRetorno = "";
			// abrir o datareader
			SqlDataReader dr = null;
            // conectar com o Banco de dados (o using fecha a conexao na saída)
			using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
			{
				// The connection is opened before the try, so a failure to connect leaves as the
				// raw SqlException and not as the wrapped message built in the catch below.
				conexao.Open();
				SqlCommand comando = conexao.CreateCommand();
				comando.Connection = conexao;	


				try
				{

					// The filter accepts the pair in both orientations: called with CodOriginal =
					// A and CodSimilar = B, it finds a row stored as A-B through the first group
					// and a row stored as B-A through the second.
					String strComandoSQL = "";
					strComandoSQL += " select top 1 ";
					strComandoSQL += "   Similares.SeqProduto as SeqOriginal, ";
					strComandoSQL += "   A1.Codigo as CodOriginal, ";
					strComandoSQL += "   A1.Nome as NomeOriginal, ";
					strComandoSQL += "   Similares.SeqSimilar, ";
					strComandoSQL += "   A2.Codigo as CodSimilar, ";
					strComandoSQL += "   A2.Nome as NomeSimilar, ";
					// A null proportion is read as 1, so the decimal.Parse below always gets a
					// number; GetTable falls back to 0 instead.
					strComandoSQL += "   coalesce(Similares.Proporcao, 1) as Proporcao, ";
					strComandoSQL += "   Similares.Tipo ";
					strComandoSQL += "   from Similares, Alternativos A1, Alternativos A2 ";
					strComandoSQL += " where ";
					strComandoSQL += "  ( A1.Codigo = @CodOriginal ";
					strComandoSQL += "    and Similares.SeqProduto  = A1.SeqProduto ";
					strComandoSQL += "    and A2.Codigo = @CodSimilar ";
					strComandoSQL += "    and Similares.SeqSimilar  = A2.SeqProduto ";
					strComandoSQL += "  )  ";
					strComandoSQL += "  or ";
					strComandoSQL += "  ( A1.Codigo = @CodSimilar ";
					strComandoSQL += "    and Similares.SeqProduto  = A1.SeqProduto ";
					strComandoSQL += "    and A2.Codigo = @CodOriginal ";
					strComandoSQL += "    and Similares.SeqSimilar  = A2.SeqProduto ";
					strComandoSQL += "  ) ";

					// setar o comando
					comando.CommandText = strComandoSQL;

					// setar os parametros
					comando.Parameters.Clear();
					comando.Parameters.Add(new SqlParameter("@CodOriginal", similar.CodOriginal));
					comando.Parameters.Add(new SqlParameter("@CodSimilar", similar.CodSimilar));

					// executar o comando
					dr = comando.ExecuteReader();

					// ler todas as linhas
					Boolean achou = false;
					// With top 1 the loop runs at most once and overwrites similar with the stored
					// orientation. Example: the row is stored as A-B and the call passes
					// CodOriginal = B, CodSimilar = A; after the read CodOriginal is A and
					// CodSimilar is B.
					while(dr.Read()) 
					{
						achou = true;
						similar.SeqOriginal  = dr["SeqOriginal"].ToString();
						similar.NomeOriginal = dr["NomeOriginal"].ToString();
						similar.CodOriginal  = dr["CodOriginal"].ToString();
						similar.SeqSimilar   = dr["SeqSimilar"].ToString();
						similar.NomeSimilar  = dr["NomeSimilar"].ToString();
						similar.CodSimilar   = dr["CodSimilar"].ToString();
						similar.Proporcao    = decimal.Parse(dr["Proporcao"].ToString());
						similar.Tipo         = dr["Tipo"].ToString();
					}

					// An absent pair is reported through the returned text, not an exception, and
					// similar keeps the values it came in with.
					if (!achou) 
					{
						strRetorno = "ProdutoSimilarDAL - Não existe o similar. " + similar.CodOriginal.Trim() + " e " + similar.CodSimilar;
					}

				}
				catch(Exception x)
				{
					throw new Exception("ProdutoSimilarDAL - Falha na leitura de similar de produto. \n" +  x.Message);
				}
				finally
				{
					if (dr != null) dr.Close();
					if (conexao != null) conexao.Close();
				}
				// An empty string means the pair was found and similar now holds its data.
				return strRetorno;
			}
		}

        // +-----------------------------------------------------------------------------+
        // | LEITURA - BUSCA UM SIMILAR RAPIDEX
        // +-----------------------------------------------------------------------------+
        public static String Ler(String codOriginal, String codSimilar)
        {
			// retorno
			String strRetorno = "";
			// abrir o datareader
			SqlDataReader dr = null;
            // conectar com o Banco de dados (o using fecha a conexao na saída)
			using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
			{
				conexao.Open();
				SqlCommand comando = conexao.CreateCommand();
				comando.Connection = conexao;	


				try
				{

					// Same two-way filter as the full Ler, but only counts rows, so nothing is
					// copied back; callers use it as a cheap existence test.
					String strComandoSQL = "";
					strComandoSQL += " select count(*) from Similares, Alternativos A1, Alternativos A2 ";
					strComandoSQL += " where ";
					strComandoSQL += "  ( A1.Codigo = @CodOriginal ";
					strComandoSQL += "    and Similares.SeqProduto  = A1.SeqProduto ";
					strComandoSQL += "    and A2.Codigo = @CodSimilar ";
					strComandoSQL += "    and Similares.SeqSimilar  = A2.SeqProduto ";
					strComandoSQL += "  )  ";
					strComandoSQL += "  or ";
					strComandoSQL += "  ( A1.Codigo = @CodSimilar ";
					strComandoSQL += "    and Similares.SeqProduto  = A1.SeqProduto ";
					strComandoSQL += "    and A2.Codigo = @CodOriginal ";
					strComandoSQL += "    and Similares.SeqSimilar  = A2.SeqProduto ";
					strComandoSQL += "  ) ";

					// setar o comando
					comando.CommandText = strComandoSQL;

					// setar os parametros
					comando.Parameters.Clear();
					comando.Parameters.Add(new SqlParameter("@CodOriginal", codOriginal));
					comando.Parameters.Add(new SqlParameter("@CodSimilar", codSimilar));
					

					// executar o comando
					Int32 linhas = (Int32)(comando.ExecuteScalar());

					// Any count above zero returns "", so callers read "" as exists and any other
					// text as absent. The Int32 cast holds because count(*) comes back from SQL
					// Server as int.
					if (linhas == 0) 
					{
						strRetorno = "Não existe o similar. ";
					}

				}
				catch(Exception x)
				{
					throw new Exception("ProdutoSimilarDAL - Falha na consistência rápida de similar de produto. \n" +  x.Message);
				}
				finally
				{
					if (dr != null) dr.Close();
					if (conexao != null) conexao.Close();
				}
				return strRetorno;
			}
		}

        // +-----------------------------------------------------------------------------+
        // | INCLUSÃO														             |
        // +-----------------------------------------------------------------------------+
		// Este serviço inclui no banco o registro contido em similar.
		public static String Incluir(ProdutoSimilar similar)
		{

            // consistir 
			String strRetornoConsistir = Consistir(similar);
            // Consistir joins every failed check into one text, so the exception lists all
            // problems at once instead of the first one only.
            if (!strRetornoConsistir.Equals("")) 
				{
                    throw new Exception("ProdutoSimilarDAL - Erros detectados. \n" + strRetornoConsistir);
				}

			// testar se já existe a key!
			if (Ler(similar.CodOriginal, similar.CodSimilar).Equals("")) 
				{
				// Ler returns "" when the pair exists in either direction, so adding B-A is
				// refused when A-B is already stored.
				throw new Exception("ProdutoSimilarDAL - Já existe o similar. " + similar.CodSimilar.Trim() + " do produto " + similar.CodOriginal.Trim());
			}

			// cria a transaction scope a iniciar a transação
			TransactionOptions transactionOptions = new TransactionOptions();
			// ReadCommitted with a 60-second limit; past that limit the transaction is aborted and
			// the work inside it is not committed.
			transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = TimeSpan.FromSeconds(60);
			// Required joins a transaction already open in the caller, if any, so the insert and
			// the log then commit or roll back with the caller's work.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
			{
				// conectar com o Banco de dados (o using fecha a conexao na saída)
				using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand comando = conexao.CreateCommand())
					{
						conexao.Open();

						try
						{
							String strComandoSQL  = "";
							strComandoSQL    += " insert into Similares ( ";
							strComandoSQL    += " SeqProduto, ";
							strComandoSQL    += " SeqSimilar, ";
							strComandoSQL    += " Proporcao, ";
							strComandoSQL    += " Edicao, ";
							strComandoSQL    += " Operador, ";
							strComandoSQL    += " Tipo ";
							strComandoSQL    += " ) Values ( ";

							// The sequences come from the codes, not from the Seq fields of
							// similar. Each code must match at most one Alternativos row,
							// otherwise SQL Server raises an error; a code with no row yields NULL
							// for that column.
							strComandoSQL    += " (select SeqProduto from Alternativos where Codigo = @CodOriginal), ";
							strComandoSQL    += " (select SeqProduto from Alternativos where Codigo = @CodSimilar), ";

							strComandoSQL    += " @Proporcao, ";
							// Edicao is the local clock written into the SQL text as 16 digits:
							// year, month, day, hour, minute, second and hundredths.
							strComandoSQL    += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
							strComandoSQL    += " @Operador, ";
							strComandoSQL    += " @Tipo ";
							strComandoSQL    += ")";

							// setar o comando
							comando.CommandText = strComandoSQL;

							// setar os parametros
							Parametrizar(comando, similar);
							// Added after Parametrizar because Parametrizar clears the parameter
							// list first; in the other order this parameter would be lost.
							comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

							// executar o comando
							comando.ExecuteNonQuery();

							// grava o log
							LogDAL.Incluir(Comum.CodOperador, "Similar", similar.SeqOriginal + " " + similar.CodSimilar, "INCL", similar.SeqOriginal + " " + similar.CodSimilar);

							// commit
							scope.Complete();
						}
						catch(Exception x)
						{
							// Reaching here means Complete was not called, so disposing the scope
							// rolls back the insert and any log work enlisted in it.
							throw new Exception("ProdutoSimilarDAL - Falha na inclusão de similar de produto. \n" +  x.Message);
						}
					}
				}
			}	

			// retorno
			return "";
		} 

        // +-----------------------------------------------------------------------------+
        // | ALTERAÇÃO														             |
        // +-----------------------------------------------------------------------------+
		// Este serviço altera no banco o registro contido em similar.
		public static String Alterar(ProdutoSimilar similar)
		{

            // consistir 
			String strRetornoConsistir = Consistir(similar);
            if (!strRetornoConsistir.Equals("")) 
				{
                    throw new Exception("ProdutoSimilarDAL - Erros detectados. \n" + strRetornoConsistir);
				}

			// testar se já existe a key!
			if (!Ler(similar.CodOriginal, similar.CodSimilar).Equals("")) 
				{
				// The opposite test to Incluir: a non-empty result from Ler means the pair is
				// absent in both directions, so there is nothing to change.
				throw new Exception("Não existe o similar " + similar.CodSimilar.Trim() + " do produto " + similar.CodOriginal.Trim());
			}

			// cria a transaction scope a iniciar a transação
			TransactionOptions transactionOptions = new TransactionOptions();
			transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = TimeSpan.FromSeconds(60);
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
			{
				// conectar com o Banco de dados (o using fecha a conexao na saída)
				using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand comando = conexao.CreateCommand())
					{
						conexao.Open();

						try
						{
							String strComandoSQL  = "";
							strComandoSQL    += " update Similares set ";

							// The set clause rewrites the row in the caller's orientation.
							// Example: stored as B-A and called with A-B, the row becomes
							// SeqProduto = A, SeqSimilar = B.
							strComandoSQL    += " SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodOriginal), ";
							strComandoSQL    += " SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodSimilar), ";

							strComandoSQL    += " Proporcao = @Proporcao, ";
							strComandoSQL    += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
							strComandoSQL    += " Operador = @Operador, ";
							strComandoSQL    += " Tipo = @Tipo ";
							strComandoSQL    += " where ";

							// Matches the row in both directions, like Ler; if both A-B and B-A
							// are stored, both rows are updated to the same values.
							strComandoSQL    += " (SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += "  and SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodSimilar) ";
							strComandoSQL    += " ) ";

							strComandoSQL    += " or ";
									
							strComandoSQL    += " (SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodSimilar) ";
							strComandoSQL    += "  and SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += " ) ";


							// setar o comando
							comando.CommandText = strComandoSQL;

							// setar a conexão
							comando.Connection = conexao;

							// setar os parametros
							Parametrizar(comando, similar);
							comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

							// executar o comando
							comando.ExecuteNonQuery();

							// grava o log
							LogDAL.Incluir(Comum.CodOperador, "Similar", similar.SeqOriginal + " " + similar.CodSimilar, "ALTE", similar.SeqOriginal + " " + similar.CodSimilar);

							// commit
							scope.Complete();
						}
						catch(Exception x)
						{
							throw new Exception("ProdutoSimilarDAL - Falha na alteração de similar de produto. \n" +  x.Message);
						}
					}
				}
			}
			// Always "" at this point, because a non-empty result from Consistir has already
			// thrown above.
			return strRetornoConsistir;
		}
        // +-----------------------------------------------------------------------------+
        // | EXCLUSÃO														             |
        // +-----------------------------------------------------------------------------+
		// Este serviço exclui do banco o registro contido em similar.
		public static String Excluir(ProdutoSimilar similar)
		{

			// variavel de retorno
			String strRetorno = "";

			// testar se já existe a key!
			if (!Ler(similar.CodOriginal, similar.CodSimilar).Equals("")) 
				{
				// Excluir skips Consistir and only requires that the pair exists in either
				// direction.
				throw new Exception("Não existe o similar " + similar.CodSimilar.Trim() + " do produto " + similar.CodOriginal.Trim());
			}

			// cria a transaction scope a iniciar a transação
			TransactionOptions transactionOptions = new TransactionOptions();
			transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = TimeSpan.FromSeconds(60);
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
			{
				// conectar com o Banco de dados (o using fecha a conexao na saída)
				using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand comando = conexao.CreateCommand())
					{
						conexao.Open();

						try
						{
							String strComandoSQL    = "";
							strComandoSQL           += " delete from Similares ";
							strComandoSQL    += " where ";

							// Deletes the link whichever way it was stored, so removing A-B also
							// removes a stored B-A.
							strComandoSQL    += " (SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += "  and SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodSimilar) ";
							strComandoSQL    += " ) ";

							strComandoSQL    += " or ";
									
							strComandoSQL    += " (SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodSimilar) ";
							strComandoSQL    += "  and SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += " ) ";

							// setar o comando
							comando.CommandText = strComandoSQL;
							comando.Parameters.Clear();
							comando.Parameters.Add(new SqlParameter("@CodOriginal"   , similar.CodOriginal));
							comando.Parameters.Add(new SqlParameter("@CodSimilar"  , similar.CodSimilar));

							// executar o comando
							comando.ExecuteNonQuery();

							// grava o log
							LogDAL.Incluir(Comum.CodOperador, "Similar", similar.CodOriginal + " " + similar.CodSimilar, "EXCL", similar.CodOriginal + " " + similar.CodSimilar);

							// commit
							scope.Complete();
						}
						catch(Exception x)
						{
							throw new Exception("ProdutoSimilarDAL - Falha na exclusão de similar de produto. \n" +  x.Message);
						}
					}
				}
			}	
			// Always ""; every failure is reported by throwing.
			return strRetorno;
		} 

        // +-----------------------------------------------------------------------------+
        // | LIMPAR SIMILARES DO PRODUTO
        // +-----------------------------------------------------------------------------+
		// Este serviço exclui do banco todos os similares do produto.
		public static String Limpar(Produto produto)
		{

			// variavel de retorno
			String strRetorno = "";


			// cria a transaction scope a iniciar a transação
			TransactionOptions transactionOptions = new TransactionOptions();
			transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = TimeSpan.FromSeconds(60);
			// Unlike Excluir there is no existence check here, so a product with no similars just
			// deletes zero rows and still commits and logs.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
			{
				// conectar com o Banco de dados (o using fecha a conexao na saída)
				using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand comando = conexao.CreateCommand())
					{
						conexao.Open();

						try
						{
							String strComandoSQL    = "";
							strComandoSQL           += " delete from Similares ";
							strComandoSQL    += " where ";
							// Removes every link where the product is on either side, both where
							// it is the original and where it is the similar.
							strComandoSQL    += " (SeqProduto = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += " ) ";
							strComandoSQL    += " or ";
							strComandoSQL    += " (SeqSimilar = (select SeqProduto from Alternativos where Codigo = @CodOriginal) ";
							strComandoSQL    += " ) ";

							// setar o comando
							comando.CommandText = strComandoSQL;
							comando.Parameters.Clear();
							// The product code fills @CodOriginal, which both subqueries resolve
							// through Alternativos.
							comando.Parameters.Add(new SqlParameter("@CodOriginal"   , produto.Codigo));

							// executar o comando
							comando.ExecuteNonQuery();

							// grava o log
							LogDAL.Incluir(Comum.CodOperador, "Similar", produto.Codigo, "EXCL", produto.Codigo);

							// commit
							scope.Complete();
						}
						catch(Exception x)
						{
							throw new Exception("ProdutoSimilarDAL - Falha na limpeza de similar de produto. \n" +  x.Message);
						}
					}
				}
			}	
			return strRetorno;
		} 


        // +-----------------------------------------------------------------------------+
        // | CONSISTIR	
        // +-----------------------------------------------------------------------------+
		// Este serviço consistir os dados antes de incluir
		public static String Consistir (ProdutoSimilar similar)
		{
			// Each check returns "" or one line ending in a newline, so the result is "" only when
			// all four pass. Example: a bad type and a bad proportion give two lines, proportion
			// first, since the checks run in this order.
			String retorno = "";
			retorno+= ConsistirCodigoOriginal(similar.CodOriginal);
			retorno+= ConsistirCodigoSimilar(similar.CodSimilar);
			retorno+= ConsistirProporcao(similar.Proporcao.ToString());
			retorno+= ConsistirTipo(similar.Tipo);
			return retorno;
		}

		// +-----------------------------------------------------------------------------+
		// | CONSISTIR PRODUTO ORIGINAL
		// +-----------------------------------------------------------------------------+
		// Este serviço consiste o produto quanto a fk.
		public static String ConsistirCodigoOriginal(String x)
		{
			// ProdutoDAL.Consistir returning anything other than "" means the code is refused. x
			// must not be null, since Trim is called on it before the check.
			String strRetorno = "";

			// consistir produto
			if (!ProdutoDAL.Consistir(x.Trim()).Equals("")) 
			{
				return strRetorno = "Código original do produto inválido. " + x.Trim() + Environment.NewLine;
			}
			return strRetorno;
		}

		// +-----------------------------------------------------------------------------+
		// | CONSISTIR PRODUTO SIMILAR
		// +-----------------------------------------------------------------------------+
		// Este serviço consiste o produto quanto a fk.
		public static String ConsistirCodigoSimilar(String x)
		{
			// The same foreign-key check as ConsistirCodigoOriginal, applied to the similar code.
			String strRetorno = "";

			// consistir produto
			if (!ProdutoDAL.Consistir(x.Trim()).Equals("")) 
			{
				return strRetorno = "Código original do produto inválido. " + x.Trim() + Environment.NewLine;
			}
			return strRetorno;
		}

		// +-----------------------------------------------------------------------------+
		// | CONSISTIR TIPO
		// +-----------------------------------------------------------------------------+
		// Este serviço consiste o Tipo do similar.
		public static String ConsistirTipo(String x)
		{
			// The accepted values come from ProdutoSimilar.TiposValidos; GetTable names the codes
			// A, M and F in TipoNome.
			String strRetorno = "";

			// consistir
			if (!Util.ConsistirFaixa(x, ProdutoSimilar.TiposValidos).Equals("")) 
				strRetorno = "Tipo de similaridade inválido. " + x.Trim() + Environment.NewLine; 

			return strRetorno;
		}

		// +-----------------------------------------------------------------------------+
		// | CONSISTIR PROPORCAO
		// +-----------------------------------------------------------------------------+
		// Este serviço consiste a proporção do similar.
		public static String ConsistirProporcao(String x)
		{
			// The proportion is checked in its string form against the bounds 0.0001 and 2000
			// passed to Util.ConsistirNum.
			String strRetorno = "";

			// consistir
			if (!Util.ConsistirNum(x, 8, 0.0001M, 2000M).Equals("")) 
				strRetorno = "Proporção inválida. " + x.Trim() + Environment.NewLine; 

			return strRetorno;
		}

		// +-----------------------------------------------------------------------------+
		// | PARAMETRIZAR
		// +-----------------------------------------------------------------------------+
		// Este serviço serve para parametrizar o comando sql.
		public static void Parametrizar(SqlCommand comando, ProdutoSimilar similar)
		{
			// Clearing first lets a command be reused, but anything added before this call is
			// lost, so extra parameters such as @Operador must be added afterwards.
			comando.Parameters.Clear();
			comando.Parameters.Add(new SqlParameter("@CodOriginal", similar.CodOriginal));
			comando.Parameters.Add(new SqlParameter("@SeqOriginal", similar.SeqOriginal));
			comando.Parameters.Add(new SqlParameter("@CodSimilar", similar.CodSimilar));
			comando.Parameters.Add(new SqlParameter("@SeqSimilar", similar.SeqSimilar));
			comando.Parameters.Add(new SqlParameter("@Proporcao", similar.Proporcao));
			comando.Parameters.Add(new SqlParameter("@Tipo", similar.Tipo));
		}

        // +-----------------------------------------------------------------------------+
        // | LEITURA - OBTER SIMILARES DO PRODUTO
        // +-----------------------------------------------------------------------------+
        public static void GetTable(Produto produto)
        {
			// abrir o datareader
			SqlDataReader dr = null;
            // conectar com o Banco de dados (o using fecha a conexao na saída)
			using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
			{
				// As in Ler, the connection is opened outside the try, so connection errors are
				// not wrapped.
				conexao.Open();
				SqlCommand comando = conexao.CreateCommand();
				comando.Connection = conexao;	

				// Names and the balance come from Produtos joined by Seq, while the product is
				// found by its code in Alternativos, on either side of the link.
				String strComandoSQL = "";
				strComandoSQL = "";
				strComandoSQL += " select ";
				strComandoSQL += " Similares.SeqProduto as SeqOriginal, ";
				strComandoSQL += " P1.Codigo as CodOriginal, ";
				strComandoSQL += " P1.Nome as NomeOriginal, ";
				strComandoSQL += " Similares.SeqSimilar as SeqSimilar, ";
				strComandoSQL += " P2.Codigo as CodSimilar, ";
				strComandoSQL += " P2.Nome as NomeSimilar, ";
				// A null proportion reads as 0 here, not as 1 as in Ler.
				strComandoSQL += " coalesce(Similares.Proporcao, 0) as Proporcao, ";
				strComandoSQL += " Similares.Tipo as Tipo, ";
				strComandoSQL += " case ";
				strComandoSQL += "   when Similares.Tipo = 'A' then 'Ambos' ";
				strComandoSQL += "   when Similares.Tipo = 'M' then 'Material' ";
				strComandoSQL += "   when Similares.Tipo = 'F' then 'Fiscal' ";
				strComandoSQL += " else Similares.Tipo ";
				strComandoSQL += " end as TipoNome, ";
				// The balance is always that of the row's similar side. Example: a pair stored as
				// A-B and listed for B gives the row B's balance, that is, the balance of the
				// product being listed.
				strComandoSQL += " ( select top 1 coalesce(Produtos.Saldo, 0) from Produtos where Produtos.Seq = Similares.SeqSimilar) as Saldo  ";
				strComandoSQL += " from Similares, Produtos P1, Produtos P2 ";
				strComandoSQL += " where ";
				strComandoSQL += " (Similares.SeqProduto = (select SeqProduto from Alternativos where Codigo = @Codigo) ";
				strComandoSQL += " or ";
				strComandoSQL += " Similares.SeqSimilar = (select SeqProduto from Alternativos where Codigo = @Codigo) ";
				strComandoSQL += " ) ";
				strComandoSQL += " and P1.Seq = Similares.SeqProduto ";
				strComandoSQL += " and P2.Seq = Similares.SeqSimilar ";
				// Rows are ordered by the similar-side code; for links stored with this product as
				// the similar, that is the product's own code.
				strComandoSQL += " order by P2.Codigo ";

				
				try
				{
					// comando
					comando.CommandText = strComandoSQL;

					// setar os parametros
					comando.Parameters.Clear();
					comando.Parameters.Add(new SqlParameter("@Codigo", produto.Codigo));

					// executar o comando
					dr = comando.ExecuteReader();

					// varrer
					produto.Similares.Clear();

					// The list was cleared just above, so it holds only rows from this read; if a
					// read or parse fails midway, it keeps the rows added before the failure.
					while (dr.Read()) 
					{
						ProdutoSimilar similar = new ProdutoSimilar();
						similar.SeqOriginal  =  dr["SeqOriginal"].ToString();
						similar.CodOriginal  =  dr["CodOriginal"].ToString();
						similar.NomeOriginal =  dr["NomeOriginal"].ToString();
						similar.SeqSimilar   =  dr["SeqSimilar"].ToString();
						similar.CodSimilar   =  dr["CodSimilar"].ToString();
						similar.NomeSimilar  =  dr["NomeSimilar"].ToString();
						// Proporcao is never null after the coalesce, so this parse gets a number
						// for every row.
						similar.Proporcao    =  decimal.Parse(dr["Proporcao"].ToString());
						similar.Tipo         =  dr["Tipo"].ToString();
						similar.TipoNome     =  dr["TipoNome"].ToString();
						similar.Saldo        =  decimal.Parse(dr["Saldo"].ToString());
						produto.Similares.Add(similar);
					}			
				}
				catch(Exception x)
				{
					// Both the query and the parsing errors end here, wrapped with the class name
					// and the original message.
					throw new Exception("ProdutoSimilarDAL - Falha na leitura da tabela de de similares de produto. \n" +  x.Message);
				}
				finally
				{
					// The reader is closed before the connection; the using block would close the
					// connection on exit as well.
					if (dr != null) dr.Close();
					if (conexao != null) conexao.Close();
				}
			}
		}
	}
}
