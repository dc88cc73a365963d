/*
 * Reads, validates, inserts, updates and deletes rows of the Series table, one per branch and
 * series code, plus list and combo queries over it. Each write first runs Consistir, which
 * concatenates one message per bad field. It then checks existence through Ler, whose empty return
 * means the row was found. Only then does it open a transaction scope and a connection.
 * Parametrizar supplies the shared key and flag parameters, and each write then adds its own stamp
 * and operator values. A log entry is written before the scope is completed.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using T = Modelo.Cadastro;
using Def = Modelo.Cadastro.Comum;

namespace Persistencia.Cadastro
{
	/// <summary>
	/// Every member is static and keeps no state between calls. String results follow one
	/// convention: an empty string means success or "found", and any other text is a message for
	/// the user. Failures inside the database calls surface as exceptions, not as return text.
	/// </summary>
	public class SerieNotaDAL
	{
		/// <summary>
		/// Looks up the row by branch and series and, when it exists, overwrites every field of the
		/// passed object with the stored values. A missing row leaves the object as it was and
		/// returns a "does not exist" message.
		/// </summary>
		public static string Ler(T.SerieNota local)
		{
			string erros = "";
			System.Data.SqlClient.SqlDataReader reader = null;
			using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
			{
				cnn.Open();
				System.Data.SqlClient.SqlCommand cmm = cnn.CreateCommand();
				cmm.Connection = cnn;

				try
				{
					string sql = "";
					sql += " select top 1 ";
					sql += "   Filial, ";
					sql += "   Serie, ";
					// A null flag column is read back as 'N', so the object never receives an
					// empty flag from this method.
					sql += "   coalesce(Federal, 'N') as Federal, ";
					sql += "   coalesce(Estadual, 'N') as Estadual, ";
					sql += "   coalesce(Municipal, 'N') as Municipal, ";
					sql += "   coalesce(Sintegra, 'N') as Sintegra, ";
					sql += "   coalesce(ECF, 'N') as ECF, ";
					sql += "   coalesce(Propria, 'N') as Propria, ";
					sql += "   coalesce(Terceiros, 'N') as Terceiros, ";
					sql += "   coalesce(Eletronica, 'N') as Eletronica ";
					sql += "   from Series ";
					sql += "  where Serie  = @Serie ";
					sql += "    and Filial = @Filial ";
					cmm.CommandText = sql;
					cmm.Parameters.Clear();
					// Key values are upper-cased and trimmed, so " a1" and "A1" find the same row.
					cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Serie", local.Codigo.ToUpper().Trim()));
					cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", local.CodFilial.ToUpper().Trim()));
					reader = cmm.ExecuteReader();
					Boolean existe = false;
					// With "top 1" the loop runs at most once, and the flag records whether it
					// did.
					while (reader.Read())
					{
						existe = true;
						local.Codigo = reader["Serie"].ToString();
						local.CodFilial = reader["Filial"].ToString();
						local.Federal = reader["Federal"].ToString();
						local.Estadual = reader["Estadual"].ToString();
						local.Municipal = reader["Municipal"].ToString();
						local.Sintegra = reader["Sintegra"].ToString();
						local.ECF = reader["ECF"].ToString();
						local.Propria = reader["Propria"].ToString();
						local.Terceiros = reader["Terceiros"].ToString();
						local.Eletronica = reader["Eletronica"].ToString();
					}
					if (!existe)
					{
						erros = "Não existe série de nota " + local.Codigo;
					}
				}
				catch (System.Data.SqlClient.SqlException e)
				{
					erros = "Falha";
					throw new System.Exception("SerieNotaDAL\n Ler \n Falha na query. \n\n" + e.Number.ToString() + " " + e.Message);
				}
				catch (Exception e)
				{
					erros = "Falha";
					throw new Exception("SerieNotaDAL\n Ler \n" + "Falha na leitura. \n\n" + e.Message);
				}
				finally
				{
					// Both are closed here whether the read succeeded or threw.
					if (reader != null)
						reader.Close();
					if (cnn != null)
						cnn.Close();
				}
				return erros;
			}
		}

		/// <summary>
		/// Wraps the values in a new object so the existence check cannot overwrite the caller's
		/// object, and returns only the message. Callers use an empty result to mean the row
		/// exists.
		/// </summary>
		public static string Ler(string codFilial, string codSerie)
		{
			string erros = "";
			Modelo.Cadastro.SerieNota item = new Modelo.Cadastro.SerieNota();
			item.CodFilial = codFilial;
			item.Codigo = codSerie;
			erros = Ler(item);
			return erros;
		}

		public static string Incluir(T.SerieNota local)
		{
			// Validation runs before any database access, so an invalid object never reaches the
			// existence check or the insert.
			string erros = Consistir(local);
			if (!erros.Equals(""))
			{
				throw new Exception("SerieNotaDAL - Erros detectados \n" + erros);
			}

			// An empty result from Ler means a row was found, so insertion is refused for an
			// existing branch and series pair.
			if (Ler(local.CodFilial, local.Codigo).Equals(""))
			{
				throw new Exception("SerieNotaDAL - Já existe esta série.");
			}

			// Read-committed isolation with a 60-second limit. The same options are used by
			// Alterar and Excluir.
			TransactionOptions tso = new TransactionOptions
			{
				IsolationLevel = IsolationLevel.ReadCommitted,
				Timeout = TimeSpan.FromSeconds(60d)
			};

			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
			{
				// The connection is opened inside the scope so that, by default, SqlClient enlists
				// it in the ambient transaction. If anything throws before Complete, disposing the
				// scope rolls the insert back.
				using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
				{
					using (System.Data.SqlClient.SqlCommand cmm = cnn.CreateCommand())
					{
						cnn.Open();
						try
						{
							string sql = "";
							sql += " insert into Series ( ";
							sql += " Empresa, ";
							sql += " Filial, ";
							sql += " Serie, ";
							sql += " Federal, ";
							sql += " Estadual,  ";
							sql += " Municipal, ";
							sql += " Sintegra, ";
							sql += " ECF, ";
							sql += " Propria, ";
							sql += " Terceiros, ";
							sql += " Edicao, ";
							sql += " Operador, ";
							sql += " Eletronica ";
							sql += " ) Values ( ";
							// The company column is always written as the literal '001'. Only
							// branch, series and flags come from the object.
							sql += " '001', ";
							sql += " @Filial, ";
							sql += " @Serie, ";
							sql += " @Federal, ";
							sql += " @Estadual, ";
							sql += " @Municipal, ";
							sql += " @Sintegra, ";
							sql += " @ECF, ";
							sql += " @Propria, ";
							sql += " @Terceiros, ";
							sql += " @Edicao, ";
							sql += " @Operador, ";
							sql += " @Eletronica ";
							sql += ")";

							cmm.CommandText = sql;

							// Parametrizar clears the parameter list, so it must run before
							// @Edicao and @Operador are added. Calling it later would discard
							// them.
							Parametrizar(cmm, local);
							// Stamp of 16 digits: four for the year, then two each for month, day,
							// hour, minute and second, and two for hundredths of a second.
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							// Concatenating with "" turns the operator code into a string,
							// whatever its type.
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", "" + Def.CodOperador));

							cmm.ExecuteNonQuery();

							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "SerieNota", local.CodFilial + " " + local.Codigo, "INCL",
								local.CodFilial + " " + local.Codigo);

							// Complete is reached only after both the insert and the log call
							// return without throwing.
							scope.Complete();
						}
						catch (Exception e)
						{
							erros = "Falha";
							throw new Exception("SerieNotaDAL -  Falha na inclusão. \n" + e.Message);
						}
						return "";
					}
				}
			}
		}

		/// <summary>
		/// Same sequence as Incluir, but the existence check is inverted: a non-empty Ler result,
		/// meaning no row, aborts the update.
		/// </summary>
		public static string Alterar(T.SerieNota local)
		{
			string erros = Consistir(local);
			if (!erros.Equals(""))
			{
				throw new Exception("SerieNotaDAL - Erros detectados \n" + erros);
			}

			if (!Ler(local.CodFilial, local.Codigo).Equals(""))
			{
				throw new Exception("Não existe a série " + local.Codigo + " da filial " + local.CodFilial);
			}

			TransactionOptions tso = new TransactionOptions
			{
				IsolationLevel = IsolationLevel.ReadCommitted,
				Timeout = TimeSpan.FromSeconds(60d)
			};

			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
			{
				using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
				{
					using (System.Data.SqlClient.SqlCommand cmm = cnn.CreateCommand())
					{
						cnn.Open();
						try
						{
							string sql = "";
							// Branch, series and company are not in the set list, so the key of an
							// existing row never changes here. Only the flags, stamp and operator
							// are rewritten.
							sql += " update Series set ";
							sql += " Federal = @Federal, ";
							sql += " Estadual = @Estadual, ";
							sql += " Municipal = @Municipal, ";
							sql += " Sintegra = @Sintegra, ";
							sql += " ECF = @ECF, ";
							sql += " Propria = @Propria, ";
							sql += " Terceiros = @Terceiros, ";
							sql += " Edicao = @Edicao, ";
							sql += " Operador = @Operador, ";
							sql += " Eletronica = @Eletronica ";
							sql += " where Filial = @Filial ";
							sql += "   and Serie     = @Serie ";
							cmm.CommandText = sql;
							cmm.Connection = cnn;

							Parametrizar(cmm, local);
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", "" + Def.CodOperador));

							cmm.ExecuteNonQuery();

							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "SerieNota", local.CodFilial + " " + local.Codigo, "ALTE", local.CodFilial + " " + local.Codigo);

							scope.Complete();
						}
						catch (Exception e)
						{
							erros = "Falha";
							throw new Exception("SerieNotaDAL - Falha na alteração. \n" + e.Message);
						}
						return erros;
					}
				}
			}
		}

		/// <summary>
		/// Unlike Incluir and Alterar, deletion skips Consistir and only requires the row to exist.
		/// </summary>
		public static string Excluir(T.SerieNota local)
		{
			string erros = "";

			if (!Ler(local.CodFilial, local.Codigo).Equals(""))
			{
				throw new Exception("SerieNotaDAL - Não existe a série.");
			}

			TransactionOptions tso = new TransactionOptions
			{
				IsolationLevel = IsolationLevel.ReadCommitted,
				Timeout = TimeSpan.FromSeconds(60d)
			};
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
			{
				using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
				{
					using (System.Data.SqlClient.SqlCommand cmm = cnn.CreateCommand())
					{
						cnn.Open();
						try
						{
							string sql = "";
							sql += " delete from Series ";
							sql += " where Filial = @Filial ";
							sql += "   and Serie  = @Codigo ";
							cmm.CommandText = sql;
							cmm.Parameters.Clear();
							// As in Ler and Parametrizar, the values go in upper-cased and
							// trimmed, so the delete matches the row the existence check found
							// whatever case the caller typed.
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", local.CodFilial.ToUpper().Trim()));
							cmm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", local.Codigo.ToUpper().Trim()));
							cmm.ExecuteNonQuery();

							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Lote", local.CodFilial + " " + local.Codigo, "EXCL", local.CodFilial + " " + local.Codigo);

							scope.Complete();
						}
						catch (Exception e)
						{
							erros = "Falha";
							throw new Exception("SerieNotaDAL - Falha na exclusão. \n" + e.Message);
						}
						return erros;
					}
				}
			}
		}

		/// <summary>
		/// Collects every field's message in a fixed order instead of stopping at the first. For
		/// example, an empty code and a Federal value of "X" yield two lines. An empty result is
		/// what Incluir and Alterar require.
		/// </summary>
		public static string Consistir(T.SerieNota local)
		{
			string erros = "";
			erros += ConsistirFilial(local.CodFilial);
			erros += ConsistirCodigo(local.Codigo);
			erros += ConsistirFederal(local.Federal);
			erros += ConsistirEstadual(local.Estadual);
			erros += ConsistirMunicipal(local.Municipal);
			erros += ConsistirSintegra(local.Sintegra);
			erros += ConsistirECF(local.ECF);
			erros += ConsistirPropria(local.Propria);
			erros += ConsistirTerceiros(local.Terceiros);
			erros += ConsistirEletronica(local.Eletronica);
			return erros;
		}

		/// <summary>
		/// The branch is valid only when FilialDAL.Consistir returns an empty string for it.
		/// </summary>
		public static string ConsistirFilial(String x)
		{
			String erros = "";
			if (!FilialDAL.Consistir(x).Equals(""))
				erros = "Filial inválida. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirCodigo(String codigo)
		{
			String erros = "";
			// The length tests apply to the code after LimparCaracteres, not to the raw input.
			codigo = Servico.Util.LimparCaracteres(codigo);
			// Accepts 1 to 4 characters after cleaning. It rejects a single blank and any code
			// that CompareTo orders after "z"; for example, "zz" compares greater and is refused.
			if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 || (codigo.CompareTo("z") > 0))
			{
				erros = "Código inválido. " + codigo + Environment.NewLine;
			}
			return erros;
		}

		/// <summary>
		/// An empty result from ConsistirFaixa is taken as the value lying within "S|N". The next
		/// five methods apply the same test to their own flag.
		/// </summary>
		public static string ConsistirFederal(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Federal inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirEstadual(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Estadual inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirMunicipal(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Municipal inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirSintegra(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Sintegra inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirECF(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "ECF inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirPropria(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Própria inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirTerceiros(String x)
		{
			String erros = "";
			if ((!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")))
				erros = "Terceiros inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		public static string ConsistirEletronica(String x)
		{
			String erros = "";
			// Unlike the other flags, the allowed values come from SerieNota.EletronicasValidas
			// rather than "S|N".
			if ((!Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.SerieNota.EletronicasValidas).Equals("")))
				erros = "Eletrônica inválido. " + x.Trim() + Environment.NewLine;
			return erros;
		}

		/// <summary>
		/// Builds one object per row of Series joined to Filiais. No existence message is produced:
		/// an empty table gives an empty list.
		/// </summary>
		public static System.Collections.Generic.IList<Modelo.Cadastro.SerieNota> GetTable()
		{
			System.Collections.Generic.IList<Modelo.Cadastro.SerieNota> itens = new List<Modelo.Cadastro.SerieNota>();

			System.Data.SqlClient.SqlDataReader reader = null;
			using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
			{
				cnn.Open();
				System.Data.SqlClient.SqlCommand cmm = cnn.CreateCommand();
				cmm.Connection = cnn;
				try
				{
					string sql = "";
					sql += " select ";
					sql += " Series.Filial, ";
					sql += " Filiais.Nome, ";
					sql += " Series.Serie,  ";
					sql += " Series.Federal, ";
					sql += " Series.Estadual, ";
					sql += " Series.Municipal, ";
					sql += " Series.Sintegra, ";
					sql += " Series.ECF, ";
					sql += " Series.Propria, ";
					sql += " Series.Terceiros, ";
					sql += " Series.Eletronica ";
					// The join is in the where clause, so a series whose branch code has no
					// Filiais row is left out of the list.
					sql += " from Series, Filiais ";
					sql += " where Filiais.Codigo = Series.Filial ";
					// Rows come ordered by series code first, so one code used by several branches
					// appears as adjacent entries.
					sql += " order by Series.Serie, Series.Filial ";

					cmm.CommandText = sql;

					reader = cmm.ExecuteReader();
					while (reader.Read())
					{
						T.SerieNota item = new T.SerieNota();
						item.CodFilial = reader["Filial"].ToString();
						item.Codigo = reader["Serie"].ToString();
						// No coalesce here, so a null flag arrives as an empty string
						// (DBNull.ToString) rather than 'N' as in Ler.
						item.Federal = reader["Federal"].ToString();
						item.Estadual = reader["Estadual"].ToString();
						item.Municipal = reader["Municipal"].ToString();
						item.Sintegra = reader["Sintegra"].ToString();
						item.ECF = reader["ECF"].ToString();
						item.Propria = reader["Propria"].ToString();
						item.Terceiros = reader["Terceiros"].ToString();
						item.Eletronica = reader["Eletronica"].ToString();
						itens.Add(item);
					}
				}
				catch (Exception e)
				{
					// Any failure, including SQL errors, is rethrown with only the message text of
					// the original exception.
					throw new Exception("SerieDAL - Falha na coleta de Series. \n" + e.Message);
				}
				finally
				{
					if (reader != null)
						reader.Close();
					if (cnn != null)
						cnn.Close();
				}
			}
			return itens;
		}

		/// <summary>
		/// Series of one branch for a selection list. Both columns carry the series code, so the
		/// displayed text and the value are the same.
		/// </summary>
		public static System.Data.DataSet GetCombo(string filial)
		{
			System.Data.DataSet ds = new System.Data.DataSet();

			PesquisaDAL.Pesquisar(" select " +
				" Series.Serie as Nome,  " +
				" Series.Serie as Codigo " +
				" from Series " +
				" where Filial = '" + filial.Trim().Replace("'", "''") + "' " +
				" order by Serie ", ds);

			return ds;
		}

		/// <summary>
		/// All branches are listed without distinct, so a code used by two branches appears twice.
		/// rtrim strips trailing blanks from both columns.
		/// </summary>
		public static System.Data.DataSet GetCombo()
		{
			System.Data.DataSet ds = new System.Data.DataSet();

			PesquisaDAL.Pesquisar(" select " +
				" rtrim(Series.Serie) as Nome,  " +
				" rtrim(Series.Serie) as Codigo " +
				" from Series " +
				" order by Serie ", ds);

			return ds;
		}

		/// <summary>
		/// Returns the same query text that GetTable runs, without executing it.
		/// </summary>
		public static string GetQuery()
		{
			string sql = "";
			sql += " select ";
			sql += " Series.Filial, ";
			sql += " Filiais.Nome, ";
			sql += " Series.Serie,  ";
			sql += " Series.Federal, ";
			sql += " Series.Estadual, ";
			sql += " Series.Municipal, ";
			sql += " Series.Sintegra, ";
			sql += " Series.ECF, ";
			sql += " Series.Propria, ";
			sql += " Series.Terceiros, ";
			sql += " Series.Eletronica ";
			sql += " from Series, Filiais ";
			sql += " where Filiais.Codigo = Series.Filial ";
			sql += " order by Series.Serie, Series.Filial ";
			return sql;
		}

		/// <summary>
		/// Values are trimmed and upper-cased, as in Ler's key parameters. This keeps stored keys
		/// and flags matching later lookups made in any case.
		/// </summary>
		public static void Parametrizar(System.Data.SqlClient.SqlCommand comando, T.SerieNota local)
		{
			// Clearing first makes the method safe to call on a command that already holds
			// parameters. It also removes any added before it.
			comando.Parameters.Clear();
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Serie", local.Codigo.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", local.CodFilial.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Federal", local.Federal.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Estadual", local.Estadual.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Municipal", local.Municipal.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sintegra", local.Sintegra.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ECF", local.ECF.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Propria", local.Propria.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Terceiros", local.Terceiros.Trim().ToUpper()));
			comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Eletronica", local.Eletronica.Trim().ToUpper()));
		}
	}
}
