/*
 * Reads, validates, inserts, updates and deletes rows of the Grupos table whose Finalidade is
 * 'LF', and supplies the listing query and screen settings for them. The static Ler methods load
 * one group by code and report existence through their return value: an empty string means found,
 * "Não Existe" means absent. Incluir and Alterar run Consistir first and then ask Ler whether the
 * code exists; Excluir only asks Ler. A validation or existence message is returned without any
 * write. Each write runs in its own TransactionScope together with a LogDAL.Incluir audit entry.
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
	public class EsquemaLFGrupoDAL
	{
		/// <summary>
		/// Class name used as the first line of the exception messages thrown by the write methods;
		/// Ler uses a fixed label instead.
		/// </summary>
		private string estaTela = typeof(EsquemaLFGrupoDAL).Name;

		/// <summary>
		/// Looks up one LF group by local.Codigo and writes the stored code and name back into
		/// local. Returns "" when a row is found and "Não Existe" otherwise; on a miss local.Codigo
		/// and local.Nome are left as empty strings, so the caller's code is lost. Query failures
		/// come back as a plain Exception whose message carries the text of the original error.
		/// </summary>
		public static string Ler(EsquemaLFGrupo local)
		{
			string retorno = "";
			SqlDataReader registro = null;
			using (SqlConnection con = new SqlConnection(Parametro.Conexao))
			{
				// The connection is opened before the try, so a failure to open propagates as is
				// and is not wrapped by the catches below.
				con.Open();
				SqlCommand cmd = con.CreateCommand();
				cmd.Connection = con;
				try
				{
					// top 1 limits the result to at most one row even if the code appears more
					// than once among LF groups.
					cmd.CommandText = @" select top 1 Grupo, Nome
                                   from Grupos
                                  where Grupo = @Codigo
                                    and Finalidade = 'LF' ";

					cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

					registro = cmd.ExecuteReader();

					//
					// Lê o registro de Grupo de Esquemas LF.
					//
					local.Codigo = "";
					local.Nome = "";
					// Both fields were blanked first so that, with no row, the loop leaves them
					// empty and the check below sees "". With a row, the loop body runs once
					// because of top 1.
					while (registro.Read())
					{
						local.Codigo = registro["Grupo"].ToString();
						local.Nome = registro["Nome"].ToString();
					}
					//
					//  Verifica se existe Grupo de Esquema LF.
					//
					if (local.Codigo.Equals(""))
					{
						retorno = "Não Existe";
					}
				}
				catch (SqlException mySqlException)
				{
					retorno = "Falha";
					// The message puts the label, the operation, a short reason and then the SQL
					// error number and text on separate lines; the original exception is not
					// attached as InnerException.
					throw new Exception("Grupo Esquema LF" + "\n Ler " + "\n Falha na query. " +
										"\n\n" + mySqlException.Number + " " +
										mySqlException.Message);
				}
				catch (Exception exception)
				{
					retorno = "Falha";
					throw new Exception("Grupo Esquema LF" + "\n Ler " + "\n Falha na leitura. " + "\n\n" +
										exception.Message);
				}
				finally
				{
					// Runs after success and after the rethrow alike, so the reader is closed
					// before the connection in both cases.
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
		/// Wraps the code in a fresh EsquemaLFGrupo, so the caller's own value is never blanked on
		/// a miss; only the found or absent text comes back.
		/// </summary>
		public static string Ler(string codigo)
		{
			EsquemaLFGrupo local = new EsquemaLFGrupo();
			local.Codigo = codigo;
			return Ler(local);
		}

		// Faz a inclusão na base de dados.
		public string Incluir(GrupoImposto local)
		{
			// Validation comes first; any non-empty Consistir text is returned unchanged and
			// nothing is written.
			string retorno = Consistir(local);
			if (!retorno.Equals(""))
			{
				return retorno;
			}
			// Ler returns "" when the code is found, so an empty result here means the group
			// already exists.
			if (Ler(local.Codigo).Equals(""))
			{
				return "Já existe.";
			}
			// The insert and its log entry share one transaction at read-committed isolation that
			// is aborted if it runs past 60 seconds.
			TransactionOptions to = new TransactionOptions();
			to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			to.Timeout = TimeSpan.FromSeconds(60);
			// Complete is reached only when both the insert and LogDAL.Incluir return; any
			// exception skips it, and disposing the scope then rolls the insert back.
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
			{
				using (SqlConnection con = new SqlConnection(Parametro.Conexao))
				{
					using (SqlCommand cmd = con.CreateCommand())
					{
						// Opened inside the scope so that the connection can enlist in the ambient
						// transaction.
						con.Open();
						try
						{
							// Empresa is fixed at '001' and Finalidade at 'LF', so a row inserted
							// here is one that Ler and GetQuery can see.
							cmd.CommandText = " insert into Grupos " +
											  "  (Empresa, Grupo, Nome, Finalidade, Edicao, Operador) " +
											  " Values " +
											  " ('001', @Codigo, @Nome, 'LF', @Edicao, @Operador)";

							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							// Edicao is the local time as a 16-digit string from year down to
							// hundredths of a second, which sorts in time order when compared as
							// text.
							cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

							cmd.ExecuteNonQuery();
							// The audit entry uses the code both as its key and as its
							// description, with action "INCL".
							LogDAL.Incluir(Comum.CodOperador, "GrupoEsquemaLF", local.Codigo, "INCL", local.Codigo);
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
		public string Alterar(GrupoImposto local)
		{
			// Same checks as Incluir with the existence test inverted: "Não existe." is returned
			// when Ler reports the code absent.
			string retorno = Consistir(local);
			if (!retorno.Equals(""))
			{
				return retorno;
			}
			if (!Ler(local.Codigo).Equals(""))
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
							// The update filters by Grupo among 'LF' groups only.
							cmd.CommandText = " update Grupos set " +
											  " Nome = @Nome, " +
											  " Edicao = @Edicao, " +
											  " Operador = @Operador " +
											  " where Grupo = @Codigo and Finalidade = 'LF' ";

							cmd.Connection = con;
							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
							cmd.ExecuteNonQuery();
							// Logged with action "ALTE"; the code itself is never changed by the
							// update, only Nome, Edicao and Operador.
							LogDAL.Incluir(Comum.CodOperador, "GrupoEsquemaLF", local.Codigo, "ALTE", local.Codigo);
							ts.Complete();
						}
						catch (Exception exception)
						{
							retorno = "Falha";
							throw new Exception(estaTela + "\n Alterar " + "\n Falha na alteração. " + "\n\n" +
												exception.Message);
						}
						// retorno still holds the empty Consistir result here, so success returns
						// "".
						return retorno;
					}
				}
			}
		}

		// Faz a exclusão na base de dados.
		public string Excluir(GrupoImposto local)
		{
			// No Consistir here: only existence matters, so any stored code can be deleted even if
			// it would fail validation now.
			string retorno = "";
			if (!Ler(local.Codigo).Equals(""))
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
							// The delete filters by Grupo among 'LF' groups only.
							cmd.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'LF'; ";
							cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							cmd.ExecuteNonQuery();
							// Logged with action "EXCL" under the same "GrupoEsquemaLF" name as
							// the insert and update.
							LogDAL.Incluir(Comum.CodOperador, "GrupoEsquemaLF", local.Codigo, "EXCL", local.Codigo);
							ts.Complete();
						}
						catch (Exception exception)
						{
							retorno = "Falha";
							throw new Exception(estaTela + "\n Excluir " + "\n Falha na exclusão. " + "\n\n" +
												exception.Message);
						}
						return retorno;
					}
				}
			}
		}

		// Faz as consistências.
		public string Consistir(GrupoImposto local)
		{
			// Concatenates the field messages; each ends in a space, so a bad code and a bad name
			// give "Código inválido. Nome inválido. ". An empty result means valid.
			string retorno = "";
			retorno += ConsistirCodigo(local.Codigo);
			retorno += ConsistirNome(local.Nome);
			return retorno;
		}

		//===========================================================================================
		// Faz consistência do campo Código.
		public string ConsistirCodigo(string codigo)
		{
			// The cleaned code is checked but not written back; Incluir and Alterar still store
			// local.Codigo as it was passed.
			string retorno = "";

			//// Elimina os caracteres.
			codigo = Util.LimparCaracteres(codigo);

			// Consiste o campo Código.
			if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 ||
				codigo.CompareTo("z") > 0)
			{
				// Reached when the cleaned code is empty, a lone space, longer than 4 characters,
				// or sorts after "z" under the current culture's comparison; e.g. "A12" passes,
				// "A1234" fails on length and "zz" fails the comparison.
				retorno = "Código inválido. ";
			}
			return retorno;
		}

		// Faz consistência.
		public string ConsistirNome(string x)
		{
			// Cleans the name and hands it to Util.ConsistirAlfa with 20 as the size argument; any
			// non-empty answer becomes "Nome inválido. ".
			string retorno = "";
			x = Util.LimparCaracteres(x);
			if (!Util.ConsistirAlfa(x, 20).Equals(""))
				retorno = "Nome inválido. ";
			return retorno;
		}

		//===========================================================================================
		// Obter a query .
		public string GetQuery()
		{
			// Lists every LF group with no code filter, with the same two columns that Ler reads.
			return " select Grupo, Nome from Grupos where Finalidade = 'LF' ";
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
			return 400;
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
			return "Grupo de Esquemas LF";
		}
	} // Fim da classe EsquemaLFGrupoDAL
} // Fim do namespace Persistencia.Cadastro
