/*
 * Reads, inserts, updates and deletes rateios, each stored as a header row in Rateios plus
 * per-account percentage rows in RateiosContas, and validates them before writing. Methods report
 * status as strings: an empty string means success or found, and any text is an error or a miss.
 * The Consistir helpers join such messages together. Incluir and Alterar first run Consistir and a
 * Ler lookup. They then write header and account rows inside one ReadCommitted TransactionScope
 * with a 60-second timeout, logging through LogDAL before Complete. Account rows get their SQL
 * from EditarGrade and their values from the three-argument Parametrizar, which resolves each
 * account's Seq within the plan.
 */
using System;
using System.Data.SqlClient; // From System.Data.dll
using System.Collections.Generic;
using Modelo.Cadastro; // From Modelo.dll
using Modelo.Contabil;
using Persistencia.Cadastro;
using System.Transactions; // From System.Transactions.dll
using Servico; // From Servico.dll

namespace Persistencia.Contabil
{
	/// <summary>
	/// Mostly static; only GetLargura and GetAltura need an instance.
	/// </summary>
	public class ContRateioDAL
	{
		/// <summary>
		/// Fills the given object from the database, using its Codigo as the key. Returns "" when a
		/// row is found, or "Não Existe" when not, in which case Codigo is left empty. Account rows
		/// are appended to whatever local.Cotas already holds.
		/// </summary>
		public static string Ler (ContRateio local)
		{
			string retorno = "";
			string strSql = "";

			SqlDataReader dr = null;
			using (var cn = new SqlConnection (Parametro.Conexao))
			{
				cn.Open ();
				var cm = cn.CreateCommand ();
				cm.Connection = cn;

				try {
					strSql += " select top 1 ";
					strSql += " Rateios.Codigo, ";
					strSql += " Rateios.Nome,  ";
					strSql += " Rateios.Plano, ";
					strSql += " Rateios.Tipo, ";
					strSql += " Planos.Nome as NomePlano";
					strSql += " from Rateios, Planos ";
					strSql += " where Rateios.Codigo = @Codigo ";
					strSql += "   and Planos.Codigo = Rateios.Plano ";
                        
					cm.CommandText = strSql;
					cm.Parameters.Add (new SqlParameter ("@Codigo", local.Codigo));
                       
					dr = cm.ExecuteReader ();
					// Cleared before reading so that an empty Codigo afterwards signals that no
					// row matched, which the check below turns into "Não Existe".
					local.Codigo = "";
					local.Nome = "";
					while (dr.Read ()) {
						local.Codigo = dr ["Codigo"].ToString ().Trim ();
						local.Nome = dr ["Nome"].ToString ().Trim ();
						local.Plano.Codigo = dr ["Plano"].ToString ().Trim ();
						local.Plano.Nome = dr ["NomePlano"].ToString ().Trim ();
						local.Tipo = dr ["Tipo"].ToString ().Trim ();

						// The second query reuses the same command, so @Codigo stays in its
						// parameter list and the new key goes in as @Codigo2.
						strSql = "";
						strSql += " select ";
						strSql += " RateiosContas.SeqConta, ";
						strSql += " RateiosContas.Percentual, ";

						strSql += " Contas.Codigo as Conta, ";
						strSql += " Contas.Nome60 ";

						strSql += " from RateiosContas, Contas ";

						strSql += " where RateiosContas.Codigo = @Codigo2 ";
						strSql += "   and Contas.Seq = RateiosContas.SeqConta ";

						cm.CommandText = strSql;
						cm.Parameters.Add (new SqlParameter ("@Codigo2", local.Codigo));


						// The header reader must be closed before the command runs again on this
						// connection. After dr is replaced, the outer loop's next Read goes to the
						// exhausted account reader and ends the loop.
						dr.Close ();
						dr = cm.ExecuteReader ();
						while (dr.Read ()) {
							var cota = new ContRateioCota ();
							cota.Codigo = local.Codigo;
							cota.Conta.Seq = dr ["SeqConta"].ToString ().Trim ();
							cota.Conta.Codigo = dr ["Conta"].ToString ().Trim ();
							cota.Conta.Nome = dr ["Nome60"].ToString ().Trim ();
							// Parses the column's text; a value that fails to parse lands in the
							// catch below and surfaces as a read failure.
							cota.Percentual = decimal.Parse (dr ["Percentual"].ToString ());
							local.Cotas.Add (cota);
						}
					}
					if (local.Codigo.Equals ("")) {
						retorno = "Não Existe";
					}
				} catch (Exception e) {
					// Only the inner message is carried into the new exception; the original type
					// and stack trace are not kept.
					throw new Exception ("ContRateioDAL - Falha na leitura de rateio. \n" + e.Message);
				} finally {
					if (dr != null) {
						dr.Close ();
					}
					if (cn != null) {
						cn.Close ();
					}
				}
				return retorno;
			}
		}

		/// <summary>
		/// Looks up by code on a throwaway object, so the caller's object is untouched and only the
		/// status comes back: "" if the rateio exists, "Não Existe" otherwise.
		/// </summary>
		public static  string Ler (string x)
		{
			string retorno = "";
			var local = new ContRateio ();
			local.Codigo = x;
			retorno = ContRateioDAL.Ler (local);
			return retorno;
		}

		public static string Incluir (ContRateio local)
		{
			string retorno = ContRateioDAL.Consistir (local);
			if (retorno != "") {
				throw new Exception ("ContRateioDAL - Erros detectados.\n" + retorno);
			}
            
			// Ler returns "" when a row exists, so an empty result here means the code is already
			// taken.
			if (ContRateioDAL.Ler (local.Codigo) == "") {
				throw new Exception ("ContRateioDAL - Já existe o rateio.");
			}

			TransactionOptions myTransactionOptions = new TransactionOptions ();
			myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			myTransactionOptions.Timeout = TimeSpan.FromSeconds (60);

			// Complete is reached only after every statement succeeds. Any exception leaves it
			// uncalled, so disposing the scope rolls back the header and account rows together.
			using (var scope = new TransactionScope (TransactionScopeOption.Required, myTransactionOptions)) {
				using (SqlConnection cn = new SqlConnection (Parametro.Conexao)) {
					using (SqlCommand comando = cn.CreateCommand ()) {
						cn.Open ();
						try {
							string strSql = "";
							strSql += " insert into Rateios ";
							strSql += " (Rateios.Empresa, ";
							strSql += " Rateios.Codigo, ";
							strSql += " Rateios.Nome, ";
							strSql += " Rateios.Plano, ";
							strSql += " Rateios.Edicao, ";
							strSql += " Rateios.Operador, ";
							strSql += " Rateios.Tipo ";
							strSql += ") ";
							strSql += " values ( ";
							strSql += " '001', ";
							strSql += " @Codigo, ";
							strSql += " @Nome, ";
							strSql += " @Plano, ";
							// Edicao is the current time as a 16-digit number (year, month, day,
							// hour, minute, second, hundredths), written into the SQL text rather
							// than bound as a parameter.
							strSql += " " + DateTime.Now.ToString ("yyyyMMddHHmmssff") + ",";
							strSql += " @Operador, ";
							strSql += " @Tipo ";
							strSql += " ) ";

							comando.CommandText = strSql;

							ContRateioDAL.Parametrizar (comando, local);
	
							comando.ExecuteNonQuery ();

							// Each cota's Parametrizar call clears the command's parameters,
							// replacing the header ones before the account insert runs.
							foreach (var cota in local.Cotas) {
								comando.CommandText = ContRateioDAL.EditarGrade (cota);
								ContRateioDAL.Parametrizar (comando, cota, local.Plano.Codigo);
								// Cotas at zero percent go through the Seq lookup but are not
								// stored; negatives never get here because Consistir rejects them.
								if (cota.Percentual > 0) {
									comando.ExecuteNonQuery ();
								}
							}

							LogDAL.Incluir (Comum.CodOperador, "Rateios Contábeis", local.Codigo, "INCL", local.Codigo);
							scope.Complete ();
						} catch (Exception e) {
							throw new Exception ("ContRateioDAL - Falha na inclusão de rateio. " + e.Message);
						}
						return retorno;
					}
				}
			}
		}

		/// <summary>
		/// Replaces the whole rateio in one transaction: updates the header, deletes all its
		/// account rows, then reinserts the current cotas.
		/// </summary>
		public static string Alterar (ContRateio local)
		{
			string retorno = "";
			retorno = ContRateioDAL.Consistir (local);
			if (retorno != "") {
				throw new Exception ("ContRateioDAL - Erros detectados.\n" + retorno);
			}
			// A non-empty result from Ler means no such code, so the update is refused.
			if (ContRateioDAL.Ler (local.Codigo) != "") {
				throw new Exception ("ContRateioDAL - Não existe o rateio.");
			}
			TransactionOptions myTransactionOptions = new TransactionOptions ();
			myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			myTransactionOptions.Timeout = TimeSpan.FromSeconds (60);

			using (var scope = new TransactionScope (TransactionScopeOption.Required, myTransactionOptions)) {
				using (SqlConnection cn = new SqlConnection (Parametro.Conexao)) {
					using (SqlCommand comando = cn.CreateCommand ()) {
						cn.Open ();
						try {
							// Here Edicao is written as a quoted string literal, whereas the
							// inserts write it as an unquoted number.
							comando.CommandText = " update Rateios set " +
							" Rateios.Nome = @Nome, " +
							" Rateios.Plano = @Plano,  " +
							" Rateios.Tipo = @Tipo, " +
							" Edicao = " + "'" + DateTime.Now.ToString ("yyyyMMddHHmmssff") + "'" + ", " +
							" Operador = @Operador " +
							" where Codigo = @Codigo ";
							comando.Connection = cn;
							ContRateioDAL.Parametrizar (comando, local);
							comando.ExecuteNonQuery ();

							comando.CommandText = " delete from RateiosContas where Codigo = @Codigo2 ";
							// Added alongside the header parameters still on the command; the
							// first cota's Parametrizar call clears them all.
							comando.Parameters.Add (new SqlParameter ("@Codigo2", local.Codigo));
							comando.ExecuteNonQuery ();

							foreach (var cota in local.Cotas) {
								comando.CommandText = ContRateioDAL.EditarGrade (cota);
								ContRateioDAL.Parametrizar (comando, cota, local.Plano.Codigo);
								if (cota.Percentual > 0) 
									comando.ExecuteNonQuery ();
							}

							LogDAL.Incluir (Comum.CodOperador, "Rateios Contábeis", local.Codigo, "ALTE", local.Codigo);

							scope.Complete ();
						} catch (Exception e) {
							throw new Exception ("ContRateioDAL - Falha na alteração de rateio. " + e.Message);
						}
						return retorno;
					}
				}
			}
		}

		public static string EditarGrade (ContRateioCota local)
		{
			string strSql = "";
			strSql += " insert into RateiosContas ( ";
			strSql += " RateiosContas.Empresa, ";
			strSql += " RateiosContas.Codigo, ";
			strSql += " RateiosContas.SeqConta, ";
			strSql += " RateiosContas.Percentual, ";
			strSql += " RateiosContas.Edicao, ";
			strSql += " RateiosContas.Operador ";
			strSql += ") ";
			strSql += " values ( ";
			strSql += " '001', ";
			strSql += " @Codigo1, ";
			strSql += " @SeqConta, ";
			strSql += " @Percentual, ";
			strSql += " " + DateTime.Now.ToString ("yyyyMMddHHmmssff") + ",";
			strSql += " @Operador ";
			strSql += " ) ";
			return strSql;
		}

		/// <summary>
		/// Confirms through Ler that the code exists, then removes account rows before the header
		/// inside one transaction. No Consistir check runs here.
		/// </summary>
		public static string Excluir (ContRateio local)
		{
			string retorno = "";
			if (ContRateioDAL.Ler (local.Codigo) != "") {
				throw new Exception ("ContRateioDAL - Não existe o rateio.");
			}

			TransactionOptions myTransactionOptions = new TransactionOptions ();
			myTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			myTransactionOptions.Timeout = TimeSpan.FromSeconds (60);

			using (var scope = new TransactionScope (TransactionScopeOption.Required, myTransactionOptions)) {
				using (SqlConnection cn = new SqlConnection (Parametro.Conexao)) {
					using (SqlCommand comando = cn.CreateCommand ()) {
						cn.Open ();
						try {

							comando.CommandText = " delete from RateiosContas where Codigo = @Codigo ";
							comando.Parameters.Add (new SqlParameter ("@Codigo", local.Codigo));
							comando.ExecuteNonQuery ();

							// Uses a new parameter name because @Codigo from the first delete is
							// still attached to the command.
							comando.CommandText = " delete from Rateios where Codigo = @Codigo1 ";
							comando.Parameters.Add (new SqlParameter ("@Codigo1", local.Codigo));
							comando.ExecuteNonQuery ();

							LogDAL.Incluir (Comum.CodOperador, "Rateios Contábeis", local.Codigo, "EXCL", local.Codigo);
							scope.Complete ();
						} catch (Exception e) {
							throw new Exception ("ContRateioDAL - Falha na exclusão de rateio. " + e.Message);
						}
						return retorno;
					}
				}
			}
		}

		/// <summary>
		/// Collects every field message, one per line, rather than stopping at the first. The 100
		/// percent total is checked only when no other error was found. Example: valid cotas of 60
		/// and 30 give "Somatório dos percentuais 90 diferente de 100.".
		/// </summary>
		public static string Consistir (ContRateio local)
		{
			string retorno = "";
			retorno += ConsistirCodigo (local.Codigo);
			retorno += ConsistirTipo (local.Tipo);
			retorno += ConsistirNome (local.Nome);
			retorno += ConsistirPlano (local.Plano.Codigo);

			foreach (var cota in local.Cotas) {
				retorno += ConsistirConta (local.Plano.Codigo, cota.Conta.Codigo);
				retorno += ConsistirPercentual (cota.Percentual);
			}
            
			if (retorno.Equals ("")) {
				retorno += ContRateioDAL.ConsistirSomatorio (local.Cotas);
			}
			return retorno;
		}

		public static string ConsistirCodigo (string x)
		{
			string retorno = "";
			// Validation runs on the cleaned value, and the message shows the cleaned value too.
			x = Util.LimparCaracteres (x);

			// Rejects empty text, a single space, more than six characters, or text that sorts
			// after "z" under CompareTo's culture-sensitive ordering. For example, "1234567" fails
			// on its length of 7.
			if ((x == "") || (x == " ") || (x.Length > 6) || (x.Length < 1) || (x.CompareTo ("z") > 0)) {
				retorno = "Código inválido. " + x + System.Environment.NewLine;
			}
			return retorno;
		}

		public static string ConsistirTipo (string x)
		{
			string retorno = "";
			// The Util helpers follow the same convention: a non-empty result means the value
			// failed.
			if (Util.ConsistirFaixa (x, "CC|CT") != ""){
				retorno = "Tipo inválido.  " + x + System.Environment.NewLine;
			}
			return retorno;
		}

		public static string ConsistirNome (string x)
		{
			string retorno = "";
			if (Util.ConsistirAlfa (x, 30) != "") {
				retorno = "Nome inválido. " + x.Trim () + System.Environment.NewLine;
			}
			return retorno;
		}

		public static string ConsistirPlano (string x)
		{
			string retorno = "";
			// A plan passes only when ContPlanoDAL.Ler returns an empty string for its code.
			if (ContPlanoDAL.Ler (x) != "") {
				retorno = "Plano inválido.  " + x + System.Environment.NewLine;
			}
			return retorno;
		}

		public static string ConsistirPercentual (decimal x)
		{
			string retorno = "";
			// Bounds are inclusive: 0 and 100 pass, while 100.5 or -1 fail.
			if ((x > 100) || (x < 0)) {
				retorno = "Percentual inválido.  " + x.ToString () + System.Environment.NewLine;
			}
			return retorno;
		}

		/// <summary>
		/// Text overload: decimal.Parse runs only after Util.ConsistirNum accepts the string, and
		/// the parsed value is then range-checked again.
		/// </summary>
		public static string ConsistirPercentual (string x)
		{
			string retorno = "";
			if (Util.ConsistirNum (x, 12, 0, 100) != "") {
				retorno = "Percentual inválido. ";
			} else {
				var percentual = decimal.Parse (x);
				if ((percentual > 100) || (percentual < 0)) {
					retorno = "Percentual fora do intervalo. " + x.ToString () + System.Environment.NewLine;
				}
			}
			return retorno;
		}

		public static string ConsistirConta (string plano, string x)
		{
			string retorno = "";
			// The account must exist under the rateio's plan, as judged by ContContaDAL.Ler
			// returning an empty string.
			string plan = ContContaDAL.Ler (plano, x);
			if (plan != "") {
				retorno = "Conta Inválida " + x + System.Environment.NewLine;
			}
			return retorno;
		}

		public static string ConsistirSomatorio (IList<ContRateioCota> cotas)
		{
			string retorno = "";

			// Zero-percent cotas add nothing but are allowed, so cotas of 100 and 0 pass.
			decimal sum = 0;
			foreach (var item in cotas) {
				sum += item.Percentual;
			}
			// Exact decimal comparison, so three cotas of 33.33 (totalling 99.99) fail.
			if (sum != 100)
				retorno = "Somatório dos percentuais " + sum.ToString () + " diferente de 100. " + System.Environment.NewLine;

			return retorno;
		}

		/// <summary>
		/// Binds the header columns. Each call adds new parameters, so the command must not already
		/// hold these names.
		/// </summary>
		public static void Parametrizar (SqlCommand comando, ContRateio local)
		{
			comando.Parameters.Add (new SqlParameter ("@Codigo", local.Codigo));
			comando.Parameters.Add (new SqlParameter ("@Nome", local.Nome));
			comando.Parameters.Add (new SqlParameter ("@Plano", local.Plano.Codigo));
			comando.Parameters.Add (new SqlParameter ("@Tipo", local.Tipo));
			// Operador comes from Comum.CodOperador, not from the rateio object.
			comando.Parameters.Add (new SqlParameter ("@Operador", Comum.CodOperador));
		}

		/// <summary>
		/// Looks the account up by plan and account code, and copies the found Seq into the cota
		/// when ContContaDAL.Ler returns empty. Otherwise the cota keeps the Seq it already had.
		/// </summary>
		public static void Parametrizar (SqlCommand comando, ContRateioCota cota, string plano)
		{
			var conta = new ContConta ();
			conta.Seq = "";
			conta.CodPlano = plano;
			conta.Codigo = cota.Conta.Codigo;

			var retorno = ContContaDAL.Ler (conta);
			if (retorno == "") {
				cota.Conta.Seq = conta.Seq;
			}

			// Clearing first lets the same command be reused for each cota after the header or
			// delete parameters.
			comando.Parameters.Clear ();
			comando.Parameters.Add (new SqlParameter ("@Codigo1", cota.Codigo));
			comando.Parameters.Add (new SqlParameter ("@Codigo2", cota.Codigo));
			comando.Parameters.Add (new SqlParameter ("@SeqConta", cota.Conta.Seq));
			comando.Parameters.Add (new SqlParameter ("@Percentual", cota.Percentual));
			comando.Parameters.Add (new SqlParameter ("@Operador", Comum.CodOperador));
		}

		public static string GetQuery ()
		{
			// Lists every rateio's header columns, with no where clause and no account rows.
			return " select Codigo, Nome, Plano, Tipo from Rateios ";
		}

		public int GetLargura ()
		{
			return 230;
		}

		public int GetAltura ()
		{
			return 300;
		}

		public static string GetTelaPermissao ()
		{
			return "fmContRateios";
		}

		public static string GetNome ()
		{
			return "ContRateio";
		}
	}
}
