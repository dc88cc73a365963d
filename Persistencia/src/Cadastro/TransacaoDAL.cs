/*
 * Reads, checks and changes transaction records kept in the FormasNeg table of SQL Server, mapping
 * each row to a Modelo.Cadastro.Transacao object. Incluir and Alterar first run the field checks
 * in Consistir(Transacao), which joins the messages from the per-field Consistir methods. They
 * then run the existence check Consistir(string). Excluir runs only the existence check. Ler,
 * Consistir(string), Incluir, Alterar and Excluir each open their own connection from
 * Modelo.Cadastro.Parametro.Conexao, and the three writers also record the action through LogDAL
 * inside one TransactionScope. The remaining members give query text, a combo dataset and fixed
 * names and sizes for the search form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Servico;

namespace Persistencia.Cadastro {
	/// <summary>
	/// Every member except GetLargura and GetAltura is static, so callers use the class without
	/// creating an instance.
	/// </summary>
	public class TransacaoDAL {

		/// <summary>
		/// Leitura da tabela
		/// </summary>
		/// <param name="local">Objeto</param>
		/// <returns>Mensagem de erro</returns>
		public static string Ler(Modelo.Cadastro.Transacao local) {
			// Looks up local.Codigo and fills the same object in place. Returns "" when a row is
			// found and a message when none is. Problems are reported through the return value for
			// a missing row, but through exceptions for database failures.
			string mensagem = "";
			SqlDataReader dr1 = null;
			// Open sits outside the try, so a failure to connect propagates as is instead of being
			// wrapped by the catch below.
			using (SqlConnection vCon = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
				vCon.Open();
				SqlCommand vCmd1 = vCon.CreateCommand();
				vCmd1.Connection = vCon;
				try {
					String sql;
					sql = "";
					sql += " select top 1 ";
					sql += " Codigo, ";
					sql += " Nome, ";
					sql += " Descricao, ";
					sql += " FlagSC, ";
					sql += " FlagSF, ";
					sql += " FlagST, ";
					sql += " FlagSP, ";
					sql += " FlagSI, ";
					sql += " FlagEC, ";
					sql += " FlagEF, ";
					sql += " FlagET, ";
					sql += " FlagEI, ";
					sql += " FlagEP, ";
					// coalesce turns a NULL Natureza into "", which is how the default natureza
					// substitution further down is triggered.
					sql += " coalesce(FormasNeg.Natureza, '') as Natureza, ";
					sql += " Tipo, ";
					// Maps the five Tipo codes that ConsistirTipo accepts to display labels; any
					// other value, including NULL, falls to the else branch and reads as 'Saída
					// Mercantil'.
					sql += " case ";
					sql += "     when FormasNeg.Tipo = 'E' then 'Entrada Mercantil' ";
					sql += "     when FormasNeg.Tipo = 'S' then 'Saída Mercantil' ";
					sql += "     when FormasNeg.Tipo = 'X' then 'Saída Não Mercantil' ";
					sql += "     when FormasNeg.Tipo = 'Y' then 'Entrada Não  Mercantil' ";
					sql += "     when FormasNeg.Tipo = 'N' then 'Operação Neutra' ";
					sql += "   else 'Saída Mercantil' ";
					sql += "   end as TipoNome ";
					sql += "   from FormasNeg ";
					sql += "  where Codigo = @Codigo ";
					vCmd1.CommandText = sql;
					vCmd1.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
					dr1 = vCmd1.ExecuteReader();
					bool registroEncontrado = false;
					// Because the query uses top 1, the loop runs at most once, and
					// registroEncontrado is the only way to tell that no row came back.
					while (dr1.Read()) {
						registroEncontrado = true;
						// Calling ToString on a DBNull column yields "", so NULL columns arrive in
						// the object as empty strings rather than null.
						local.Codigo = dr1["Codigo"].ToString();
						local.Nome = dr1["Nome"].ToString();
						local.Descricao = dr1["Descricao"].ToString();
						local.FlagSC = dr1["FlagSC"].ToString();
						local.FlagSF = dr1["FlagSF"].ToString();
						local.FlagSI = dr1["FlagSI"].ToString();
						local.FlagST = dr1["FlagST"].ToString();
						local.FlagSP = dr1["FlagSP"].ToString();
						local.FlagEC = dr1["FlagEC"].ToString();
						local.FlagEF = dr1["FlagEF"].ToString();
						local.FlagEI = dr1["FlagEI"].ToString();
						local.FlagET = dr1["FlagET"].ToString();
						local.FlagEP = dr1["FlagEP"].ToString();
						local.CodNatureza = dr1["Natureza"].ToString();
						// A blank natureza is replaced by Modelo.Cadastro.Iniciante.Natureza, so
						// callers never see an empty CodNatureza after a successful read.
						if (local.CodNatureza.Equals(""))
							local.CodNatureza = Modelo.Cadastro.Iniciante.Natureza;
						local.Tipo = dr1["Tipo"].ToString();
						local.TipoNome = dr1["TipoNome"].ToString();
					}
					if (!registroEncontrado) {
						// local.Codigo still holds the caller's value here, because it is only
						// overwritten when a row is read.
						mensagem = "Não existe transação " + local.Codigo;
					}
				} catch (Exception ex) {
					throw new Exception("TransacaoDAL - Falha na leitura de transação. \n" + ex.Message);
				} finally {
					// Closes the reader before the connection; the using block disposes the
					// connection again afterwards, which is harmless on a closed connection.
					if (dr1 != null) { dr1.Close(); }
					if (vCon != null) { vCon.Close(); }
				}
				return mensagem;
			}
		}

		/// <summary>
		/// Para verificar se trnasacao existe na tabela
		/// </summary>
		/// <param name="codigo">Código</param>
		/// <returns>Mensagem</returns>
		public static string Consistir(string codigo) {
			// The result reads inversely: "" means at least one row has this code, and "Não
			// Existe" means none does. Incluir rejects on "", while Alterar and Excluir reject on
			// any other value.
			string mensagem = "";
			using (SqlConnection Conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
				Conn.Open();
				SqlCommand Comm = Conn.CreateCommand();
				Comm.Connection = Conn;
				try {
					Comm.CommandText = "select count(*) from FormasNeg where Codigo = @Codigo ";
					Comm.Parameters.Clear();
					Comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
					// count(*) comes back as an int, so the direct cast holds for any match count,
					// including zero.
					int vQtd = (int)Comm.ExecuteScalar();
					if (vQtd == 0) {
						mensagem = "Não Existe";
					}
				} catch (Exception ex) {
					throw new Exception("TransacaoDAL - Falha na consistência de transação. \n" + ex.Message);
				} finally {
					if (Conn != null) { Conn.Close(); }
				}
				return mensagem;
			}
		}


		/// <summary>
		/// Incluir 
		/// </summary>
		/// <param name="local">Objeto</param>
		/// <returns>Mensagem do erro</returns>
		public static string Incluir(Modelo.Cadastro.Transacao local) {
			// Field checks run before the existence query, so invalid data is rejected without
			// touching the table.
			String vMensagem = Consistir(local);
			if (!vMensagem.Equals(""))
				throw new Exception("TransacaoDAL - Erros detectados \n" + vMensagem);

			// An empty answer means the code is already stored, so a duplicate insert is stopped
			// before the transaction starts.
			if (Consistir(local.Codigo).Equals(""))
				throw new Exception("TransacaoDAL - Já existe a transação.");


			// Required joins an ambient transaction if the caller has one; otherwise a new one is
			// created with ReadCommitted isolation and a 60-second timeout.
			TransactionOptions optionsTransacao = new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, optionsTransacao)) {
				using (SqlConnection vCon = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
					using (SqlCommand vCmd = vCon.CreateCommand()) {
						vCon.Open();
						try {
							// Empresa, XComissao and Padrao are written as the fixed literals
							// '001', 1 and 'X' rather than taken from the object.
							vCmd.CommandText =
							 " insert into FormasNeg " +
							 " (Empresa,   Codigo,   Nome,   XComissao,   Padrao,   Edicao,   Operador,   Descricao,   FlagSC,   FlagSF,   FlagSI,   FlagST,   FlagSP,   FlagEC,   FlagEF,   FlagEI,   FlagET,   FlagEP,   Natureza,   Tipo)  " +
							 " Values " +
							 " ('001',   @Codigo,   @Nome,   1,   'X', @Edicao, @Operador,   @Descricao,   @FlagSC,   @FlagSF,   @FlagSI,   @FlagST,   @FlagSP,   @FlagEC,   @FlagEF,   @FlagEI,   @FlagET,   @FlagEP,   @Natureza,   @Tipo ) " +
							 "";
							// The format gives 16 digits: year, month, day, hour, minute, second
							// and hundredths of a second. Because the fields run from largest to
							// smallest, Edicao values sort chronologically as strings.
							vCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							// Casting to object lets ?? substitute DBNull.Value when CodOperador
							// is null, so the column receives SQL NULL.
							vCmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
							vCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							vCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							vCmd.Parameters.Add(new SqlParameter("@Descricao", local.Descricao));
							vCmd.Parameters.Add(new SqlParameter("@FlagSC", local.FlagSC));
							vCmd.Parameters.Add(new SqlParameter("@FlagSF", local.FlagSF));
							vCmd.Parameters.Add(new SqlParameter("@FlagSI", local.FlagSI));
							vCmd.Parameters.Add(new SqlParameter("@FlagST", local.FlagST));
							vCmd.Parameters.Add(new SqlParameter("@FlagSP", local.FlagSP));
							vCmd.Parameters.Add(new SqlParameter("@FlagEC", local.FlagEC));
							vCmd.Parameters.Add(new SqlParameter("@FlagEF", local.FlagEF));
							vCmd.Parameters.Add(new SqlParameter("@FlagEI", local.FlagEI));
							vCmd.Parameters.Add(new SqlParameter("@FlagET", local.FlagET));
							vCmd.Parameters.Add(new SqlParameter("@FlagEP", local.FlagEP));
							vCmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
							// A blank natureza is stored as NULL; on the next read, Ler turns that
							// back into "" and then into the default natureza.
							if (local.CodNatureza.Trim().Equals("")) {
								vCmd.Parameters.Add(new SqlParameter("@Natureza", DBNull.Value));
							} else {
								vCmd.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
							}
							vCmd.ExecuteNonQuery();
							// The log call sits inside the scope before Complete. If it throws,
							// Complete is skipped and disposing the scope rolls back the insert
							// made on this connection.
							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Transacao", local.Codigo, "INCL", local.Codigo);
							// Complete must stay the last step in the try; disposing the scope
							// without it rolls the work back.
							scope.Complete();
						} catch (Exception ex) {
							// Rethrowing from here leaves the scope uncompleted, so the using
							// block's disposal undoes any partial work.
							throw new Exception("TransacaoDAL - Falha na inclusão de transação. \n" + ex.Message);
						}
						// Success always returns ""; every failure path leaves through an
						// exception.
						return "";
					}
				}
			}
		}

		/// <summary>
		/// Alterar 
		/// </summary>
		/// <param name="local">Objeto</param>
		/// <returns>Mensagem do erro</returns>
		public static string Alterar(Modelo.Cadastro.Transacao local) {
			// Runs the same field validation as Incluir, so an update can never store values that
			// an insert would refuse.
			String vMensagem = Consistir(local);
			if (!vMensagem.Equals(""))
				throw new Exception("TransacaoDAL - Erros detectados \n" + vMensagem);
			// A non-empty answer means no row has this code, so updating a missing transaction is
			// rejected before the scope opens.
			if (!Consistir(local.Codigo).Equals(""))
				throw new Exception("TransacaoDAL - Não existe a transação.");
			TransactionOptions optionsTransacao = new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, optionsTransacao)) {
				using (SqlConnection vCon = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
					using (SqlCommand vCmd = vCon.CreateCommand()) {
						vCon.Open();
						try {
							// Codigo appears only in the WHERE clause and is never changed.
							// Empresa, XComissao and Padrao keep the values written at insert
							// time.
							vCmd.CommandText =
							 " update FormasNeg set " +
							 "  Nome = @Nome, " +
							 "  Descricao = @Descricao, " +
							 "  FlagSC = @FlagSC, " +
							 "  FlagSF = @FlagSF, " +
							 "  FlagSI = @FlagSI, " +
							 "  FlagST = @FlagST, " +
							 "  FlagSP = @FlagSP, " +
							 "  FlagEC = @FlagEC, " +
							 "  FlagEF = @FlagEF, " +
							 "  FlagEI = @FlagEI, " +
							 "  FlagET = @FlagET, " +
							 "  FlagEP = @FlagEP, " +
							 "  Natureza = @Natureza, " +
							 "  Tipo = @Tipo, " +
							 "  Edicao = @Edicao, " +
							 "  Operador = @Operador " +
							 " where Codigo = @Codigo " +
							 "";
							vCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
							vCmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
							vCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							vCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
							vCmd.Parameters.Add(new SqlParameter("@Descricao", local.Descricao));
							vCmd.Parameters.Add(new SqlParameter("@FlagSC", local.FlagSC));
							vCmd.Parameters.Add(new SqlParameter("@FlagSF", local.FlagSF));
							vCmd.Parameters.Add(new SqlParameter("@FlagSI", local.FlagSI));
							vCmd.Parameters.Add(new SqlParameter("@FlagST", local.FlagST));
							vCmd.Parameters.Add(new SqlParameter("@FlagSP", local.FlagSP));
							vCmd.Parameters.Add(new SqlParameter("@FlagEC", local.FlagEC));
							vCmd.Parameters.Add(new SqlParameter("@FlagEF", local.FlagEF));
							vCmd.Parameters.Add(new SqlParameter("@FlagEI", local.FlagEI));
							vCmd.Parameters.Add(new SqlParameter("@FlagET", local.FlagET));
							vCmd.Parameters.Add(new SqlParameter("@FlagEP", local.FlagEP));
							vCmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
							if (local.CodNatureza.Trim().Equals("")) {
								vCmd.Parameters.Add(new SqlParameter("@Natureza", DBNull.Value));
							} else {
								vCmd.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
							}
							vCmd.ExecuteNonQuery();
							// Logged with action code ALTE, inside the same scope as the update.
							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Transacao", local.Codigo, "ALTE", local.Codigo);
							scope.Complete();
						} catch (Exception ex) {
							throw new Exception("TransacaoDAL - Falha na alteração de transação. \n" + ex.Message);
						}
						// vMensagem is always "" at this point, because any non-empty validation
						// result has already thrown.
						return vMensagem;
					}
				}
			}
		}

		/// <summary>
		/// Excluir 
		/// </summary>
		/// <param name="local">Objeto</param>
		/// <returns>Mensagem do erro</returns>
		public static string Excluir(Modelo.Cadastro.Transacao local) {
			// Deletion skips the field checks entirely; only the existence of the code is
			// verified.
			String vMensagem = "";
			if (!Consistir(local.Codigo).Equals(""))
				throw new Exception("TransacaoDAL - Não existe a transação.");

			TransactionOptions optionsTransacao = new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, optionsTransacao)) {
				using (SqlConnection vCon = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
					using (SqlCommand vCmd = vCon.CreateCommand()) {
						vCon.Open();
						try {
							vCmd.CommandText =
							 " delete from FormasNeg " +
							 " where Codigo = @Codigo " +
							 "";
							vCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
							vCmd.ExecuteNonQuery();
							// Logged with action code EXCL before Complete, so a log failure also
							// rolls back the delete.
							LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Transacao", local.Codigo, "EXCL", local.Codigo);
							scope.Complete();
						} catch (Exception ex) {
							throw new Exception("TransacaoDAL - Falha na exclusão de transação. \n" + ex.Message);
						}
						return vMensagem;
					}
				}
			}
		}


		/// <summary>
		/// Para consistir
		/// </summary>
		/// <param name="local">Objeto</param>
		/// <returns>Mensagem com erro ou consistencia</returns>
		public static string Consistir(Modelo.Cadastro.Transacao local) {
			// Each check returns "" or one line ending in Environment.NewLine, so the result has
			// one line per invalid field, in the fixed order below. For example, an invalid name
			// together with Tipo "Z" gives two lines, the name line first.
			String vMensagem = "";
			vMensagem += ConsistirCodigo(local.Codigo);
			vMensagem += ConsistirNome(local.Nome);
			vMensagem += ConsistirDescricao(local.Descricao);
			vMensagem += ConsistirFlagSC(local.FlagSC);
			vMensagem += ConsistirFlagSF(local.FlagSF);
			vMensagem += ConsistirFlagSI(local.FlagSI);
			vMensagem += ConsistirFlagST(local.FlagST);
			vMensagem += ConsistirFlagSP(local.FlagSP);
			vMensagem += ConsistirFlagEC(local.FlagEC);
			vMensagem += ConsistirFlagEF(local.FlagEF);
			vMensagem += ConsistirFlagEI(local.FlagEI);
			vMensagem += ConsistirFlagET(local.FlagET);
			vMensagem += ConsistirFlagEP(local.FlagEP);
			vMensagem += ConsistirNatureza(local.CodNatureza);
			vMensagem += ConsistirTipo(local.Tipo);
			return vMensagem;
		}

		/// <summary>
		/// Mecanismo de pesquisa
		/// </summary>
		public static DataSet GetCombo() {
			// Both columns are right-trimmed and the rows are ordered by Nome;
			// PesquisaDAL.Pesquisar fills the dataset that is returned.
			DataSet retorno = new DataSet();
			String sql;
			sql = "";
			sql += " select " +
				" rtrim(FormasNeg.Nome) as Nome,  " +
				" rtrim(FormasNeg.Codigo) as Codigo " +
				" from FormasNeg " +
			    " order by FormasNeg.Nome " + "";
			PesquisaDAL.Pesquisar(sql, retorno);
			return retorno;
		}

		/// <summary>
		/// Mecanismo de pesquisa
		/// </summary>
		public static string GetQuery() {
			// Returns the same text as GetQueryF1, with no filter and no ordering.
			return " select Codigo, Nome from FormasNeg ";
		}

		public static string ConsistirCodigo(string codigo) {
			string mensagem = "";
			// Only the cleaned copy is checked; the caller's Codigo is stored unchanged by Incluir
			// and Alterar.
			codigo = Servico.Util.LimparCaracteres(codigo);
			// Accepts 1 to 6 characters that are not a single space and that do not sort after "z"
			// by string comparison. For example, "ABC" passes, while "zz" is rejected because it
			// compares greater than "z".
			if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1 || codigo.CompareTo("z") > 0) {
				mensagem = "Código inválido. " + codigo + Environment.NewLine;
			}
			return mensagem;
		}


		public static string ConsistirNome(string x) {
			String vMensagem = "";
			// Any non-empty result from Util.ConsistirAlfa with argument 20 counts as a failure
			// and produces one message line.
			if (!Util.ConsistirAlfa(x, 20).Equals(""))
				vMensagem = "Nome inválido. " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirDescricao(string x) {
			String vMensagem = "";
			// Uses Util.ConsistirAlfaBranco with argument 400; as with the name check, any
			// non-empty result from the helper rejects the value.
			if (!Util.ConsistirAlfaBranco(x, 400).Equals(""))
				vMensagem = "Descrição inválida. " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagSC(string x) {
			String vMensagem = "";
			// Each flag is checked against the list "S|N" through Util.ConsistirFaixa; the nine
			// flag methods differ only in the label used in the message.
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "SC inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagSF(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "SF inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagSI(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "SI inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagST(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "ST inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagSP(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "SP inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagEC(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "EC inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagEF(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "EF inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagEI(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "EI inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagET(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "ET inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirFlagEP(string x) {
			String vMensagem = "";
			if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
				vMensagem = "EP inválido " + x + Environment.NewLine;
			return vMensagem;
		}

		public static string ConsistirNatureza(string x) {
			String vMensagem = "";
			// A blank natureza is allowed and later stored as NULL. A non-blank one is rejected
			// whenever NaturezaDAL.Consistir returns anything but "".
			if (!x.Trim().Equals("")) {
				if (!NaturezaDAL.Consistir(x).Equals("")) {
					vMensagem = "Natureza inválida. " + x + Environment.NewLine;
				}
			}
			return vMensagem;
		}

		public static string ConsistirTipo(string x) {
			String vMensagem = "";
			// The accepted codes are the same five that Ler's CASE expression turns into labels.
			if (!Util.ConsistirFaixa(x, "S|E|X|Y|N").Equals(""))
				vMensagem = "Tipo inválido " + x + Environment.NewLine;
			return vMensagem;
		}


		/// <summary>
		/// Query para o form de pesquisa F1
		/// </summary>
		public static string GetQueryF1() {
			// Used by the F1 search form; its text is identical to GetQuery's.
			return " select Codigo, Nome from FormasNeg ";
		}


		/// <summary>
		/// Get largura do F1.
		/// </summary>
		public int GetLargura() {
			// Width of the F1 search form; unlike the static members, this one needs an instance.
			return 230;
		}
		/// <summary>
		/// Get altura do F1
		/// </summary>
		public int GetAltura() {
			// Height of the F1 search form, also an instance method.
			return 300;
		}

		/// <summary>
		/// Get tela de permissão
		/// </summary>
		public static string GetTelaPermissao() {
			// Returns the screen name used when checking permissions.
			return "fmTransacaos";
		}


		/// <summary>
		/// Get nome do mecanismo de pesquisa
		/// </summary>
		public static string GetNome() {
			// Name of the search mechanism. It is the same string passed as the entity name to
			// LogDAL.Incluir by the three writing methods.
			return "Transacao";
		}



	}
}
