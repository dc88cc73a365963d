/*
 * Reads, validates, inserts, updates and deletes rows of the Regioes table whose Tipo is 'FS' or
 * 'VF', and supplies the listing query and screen settings. Ler loads one region by code and
 * signals existence through its return value, "" for found and "Não Existe" for absent, and Ver
 * wraps it for a bare code. Incluir and Alterar validate with Consistir before asking Ver whether
 * the code exists; Excluir only asks Ver. Each write runs in a TransactionScope together with a
 * LogDAL.Incluir entry under the name "RegiaoFiscal".
 */
#region

using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

#endregion

namespace Persistencia.Cadastro
{
	public class RegiaoDAL
	{
		/// <summary>
		/// Class name used as the first line of the exception messages thrown by the write methods;
		/// Ler uses "Região Fiscal" instead.
		/// </summary>
		private string estaTela = typeof(RegiaoDAL).Name;

		/// <summary>
		/// Looks up one region by local.Codigo and writes the stored code and name back into local.
		/// Returns "" when found and "Não Existe" otherwise; on a miss local.Codigo and local.Nome
		/// are left empty.
		/// </summary>
		public static string Ler(Regiao local)
		{
			string retorno = "";
			SqlDataReader registro = null;
			using (SqlConnection con = new SqlConnection(Parametro.Conexao))
			{
				// Opened before the try, so a failure to connect is not wrapped by the catches
				// below.
				con.Open();
				SqlCommand cmd = con.CreateCommand();
				cmd.Connection = con;
				try
				{
					// Matches both 'FS' and 'VF' regions, while Incluir writes only 'FS'; a 'VF'
					// row is still found here, so Incluir refuses its code and Alterar and Excluir
					// act on it.
					cmd.CommandText = @" select top 1 Codigo, Nome
                                   from Regioes
                                  where Codigo = @Codigo
                                   and (Tipo = 'FS' or Tipo = 'VF')";

					cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

					registro = cmd.ExecuteReader();

					//
					// Lê o registro de Região.
					//
					local.Codigo = "";
					local.Nome = "";
					// The fields were blanked first, so with no row they stay empty and the test
					// below sees "".
					while (registro.Read())
					{
						local.Codigo = registro["Codigo"].ToString();
						local.Nome = registro["Nome"].ToString();
					}
					//
					//  Verifica se existe Região.
					//
					if (local.Codigo.Equals(""))
					{
						retorno = "Não Existe";
					}
				}
				catch (SqlException mySqlException)
				{
					retorno = "Falha";
					// The message carries the label, the operation, a short reason and the SQL
					// error number and text on separate lines.
					throw new Exception("Região Fiscal" + "\n Ler " + "\n Falha na query. " +
										"\n\n" + mySqlException.Number + " " +
										mySqlException.Message);
				}
				catch (Exception exception)
				{
					retorno = "Falha";
					throw new Exception("Região Fiscal" + "\n Ler " + "\n Falha na leitura. " + "\n\n" +
										exception.Message);
				}
				finally
				{
					// Runs after success and after the rethrow alike, closing the reader before
					// the connection.
					if (registro != null)
					{
						registro.Close();
					}
					if (con != null)
					{
						con.Close();
					}
				}
				return retorno;
			}
		}

		/// <summary>
		/// Builds a fresh Regiao, so the caller's object is not blanked on a miss; only the found
		/// or absent text comes back.
		/// </summary>
		public static string Ver(string codigo)
		{
			Regiao local = new Regiao();
			local.Codigo = codigo;
			return Ler(local);
		}

		// Faz a inclusão na base de dados.
		public string Incluir(Regiao local)
		{
			// A non-empty Consistir result is returned unchanged and nothing is written.
			string retorno = Consistir(local);
			if (!retorno.Equals(""))
			{
				return retorno;
			}
			// Ver returns "" when the code exists, so an empty result means a duplicate.
			if (Ver(local.Codigo).Equals(""))
			{
				return "Já existe.";
			}
			// Insert and log share one read-committed transaction that is aborted past 60 seconds.
			TransactionOptions to = new TransactionOptions();
			to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			to.Timeout = TimeSpan.FromSeconds(60);
			// Complete runs only after both the insert and LogDAL.Incluir succeed; otherwise
			// disposing the scope rolls the insert back.
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
			{
				using (SqlConnection con = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand cmd = con.CreateCommand())
					{
						con.Open();
						try
						{
							// Empresa is fixed at '001' and Tipo at 'FS'.
							cmd.CommandText = " insert into Regioes " +
											  "  (Empresa, Codigo, Nome, Tipo, Edicao, Operador) " +
											  " Values " +
											  " ('001', @Codigo, @Nome, 'FS', @Edicao, @Operador)";

							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

							cmd.ExecuteNonQuery();
							// Audit entry with action "INCL", using the code as both key and
							// description.
							LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "INCL", local.Codigo);
							ts.Complete();
						}
						catch (Exception exception)
						{
							retorno = "Falha";
							throw new Exception(estaTela + "\n Incluir " + "\n Falha na inclusão. " + "\n\n" +
												exception.Message);
						}
						// Reached only on success, since the catch always throws.
						return "";
					}
				}
			}
		}

		// Faz a alteração na base de dados.
		public string Alterar(Regiao local)
		{
			// Validates first, then returns "Não existe." when Ver reports the code absent.
			string retorno = Consistir(local);
			if (!retorno.Equals(""))
			{
				return retorno;
			}
			if (!Ver(local.Codigo).Equals(""))
			{
				return "Não existe.";
			}

			TransactionOptions to = new TransactionOptions();
			to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			to.Timeout = TimeSpan.FromSeconds(60);
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
			{
				using (SqlConnection con = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand cmd = con.CreateCommand())
					{
						con.Open();
						try
						{
							// The update filters by Codigo and the 'FS' or 'VF' Tipo.
							cmd.CommandText = " update Regioes set " +
											  " Nome = @Nome, " +
											  " Edicao = @Edicao, " +
											  " Operador = @Operador " +
											  " where Codigo = @Codigo and (Tipo = 'FS' or Tipo = 'VF') ";

							cmd.Connection = con;
							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
							cmd.ExecuteNonQuery();
							// Logged with action "ALTE"; the update changes Nome, Edicao and
							// Operador but never the code or Tipo.
							LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "ALTE", local.Codigo);
							ts.Complete();
						}
						catch (Exception exception)
						{
							retorno = "Falha";
							throw new Exception(estaTela + "\n Alterar " + "\n Falha na alteração. " +
												"\n\n" + exception.Message);
						}
						// retorno still holds the empty Consistir result, so success returns "".
						return retorno;
					}
				}
			}
		}

		// Faz a exclusão na base de dados.
		public string Excluir(Regiao local)
		{
			// Only existence is checked before deleting; the code is not validated.
			string retorno = "";
			if (!Ver(local.Codigo).Equals(""))
			{
				return "Não existe.";
			}
			TransactionOptions to = new TransactionOptions();
			to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			to.Timeout = TimeSpan.FromSeconds(60);
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
			{
				using (SqlConnection con = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand cmd = con.CreateCommand())
					{
						con.Open();
						try
						{
							// The delete filters by Codigo and the 'FS' or 'VF' Tipo.
							cmd.CommandText = " delete from Regioes where Codigo = @Codigo and (Tipo = 'FS' or Tipo = 'VF') ";
							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.ExecuteNonQuery();
							// Logged with action "EXCL" under "RegiaoFiscal".
							LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "EXCL", local.Codigo);
							ts.Complete();
						}
						catch (Exception exception)
						{
							retorno = "Falha";
							throw new Exception(estaTela + "\n Excluir " +
												"\n Falha na exclusão. " + "\n\n" + exception.Message);
						}
						return retorno;
					}
				}
			}
		}

		// Faz as consistências.
		public string Consistir(Regiao local)
		{
			// Joins the code and name messages; an empty result means both are valid.
			string retorno = "";
			retorno += ConsistirCodigo(local.Codigo);
			retorno += ConsistirNome(local.Nome);
			return retorno;
		}

		//===========================================================================================
		// Faz consistência do campo Código.
		public string ConsistirCodigo(string codigo)
		{
			// The cleaned code is only checked, not written back into the Regiao.
			string retorno = "";

			//// Elimina os caracteres.
			codigo = Util.LimparCaracteres(codigo);

			// Consiste o campo Código.
			if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1 ||
				codigo.CompareTo("z") > 0)
			{
				// Reached when the cleaned code is empty, a lone space, over 6 characters, or
				// sorts after "z" in culture comparison; e.g. "SUL01" passes while the 7-character
				// "SUDESTE" fails on length.
				retorno = "Erro Código";
			}
			return retorno;
		}

		// Faz consistência.
		public string ConsistirNome(string x)
		{
			// Here the name goes to Util.ConsistirAlfa with size argument 20 as given, without
			// LimparCaracteres; any non-empty answer rejects it.
			string retorno = "";
			if (!Util.ConsistirAlfa(x, 20).Equals(""))
				retorno = "Nome inválido. ";
			return retorno;
		}

		//===========================================================================================
		// Obter a query .
		public string GetQuery()
		{
			// Lists every 'FS' and 'VF' region with the same two columns Ler reads.
			return " select Codigo, Nome from Regioes where Tipo = 'FS' or Tipo = 'VF' ";
		}

		//===========================================================================================
		// Obter a largura da tela.
		public int GetLargura()
		{
			return 230;
		}

		//===========================================================================================
		// Obter a altura da tela.
		public int GetAltura()
		{
			return 300;
		}

		//===========================================================================================
		// Obter o nome da tela.
		public string GetTelaPermissao()
		{
			return "!";
		}

		//===========================================================================================
		// Obter o nome da tela.
		public string GetNome()
		{
			return "Regiões Fiscais";
		}
	} // Fim da classe RegiaoDAL
} // Fim do namespace Persistencia.Cadastro
