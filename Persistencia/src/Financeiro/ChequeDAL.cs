/*
 * Reads, checks and writes bank cheques and their occurrence rows in SQL Server through ADO.NET.
 * Each method that runs SQL opens its own connection from Parametro.Conexao. Ler(Cheque) fills a
 * Cheque and its Ocorrencias list. The two string overloads of Ler only count matching rows: they
 * return an empty string when a cheque exists and a message when it does not. Incluir, Alterar,
 * Excluir and IncluirOcorrencia run those existence checks before opening a TransactionScope for
 * the write, and Incluir and Alterar also run Consistir first; Incluir and Alterar share
 * Parametrizar to bind the cheque fields, and @Operador is added by each writer itself.
 */
using System;
using Modelo;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;
using Modelo.Cadastro;
using Modelo.Financeiro;
using Caixa = Modelo.Financeiro.Caixa;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
namespace Persistencia.Financeiro
{
	/// <summary>
	/// The class holds no fields, and every member is static except IncluirOcorrencia, which needs
	/// an instance even though it uses no instance state.
	/// </summary>
	public class ChequeDAL
	{
		// -----------------------------------------------------------------
		/// <summary>
		/// Carrega os dados do Objeto Interno Passado com a referência dos parametros 
		/// É efetuada a critica pelo seq que está no objeto e, caso ele esteja vazio,
		/// pelo banco, agencia e numero.
		/// </summary>
		/// <param name="cheque">IN/OUT -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Ler(Cheque cheque)
		{
			// The lookup key depends on cheque.Seq. An empty Seq searches by Banco, Agencia and
			// cheque number, otherwise the search uses Seq alone; Conta plays no part here. The
			// message stays empty when the cheque row is found and is set only when no row comes
			// back.
			string vMensagem = "";
		    // Declared outside the try so the finally block can close whichever reader is open at
		    // the time, the cheque reader or the occurrence reader.
		    SqlDataReader dr = null;
				
			// Abrindo Conexão -----------------------------------------------	
			using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
				cx.Open();

                // Parametrizando Comando -----------------------------------	
                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;

				try {
					// Comando de Consulta ----------------------------------
					string t = "";
					// top 1 keeps a single cheque even when several rows share bank, agency and
					// number, since Conta is not part of this lookup.
					t += "   select top 1 ";
					t += "   Cheques.Seq,  ";
					t += "   Cheques.Banco,  ";
					// The comma join plus the Bancos.Codigo condition below act as an inner join,
					// so a cheque whose Banco has no row in Bancos is reported as missing even
					// when its Cheques row exists.
					t += "   coalesce(Bancos.Nome, ' ') as BancoNome,  ";
					t += "   Cheques.Agencia,  ";
					t += "   Cheques.Cheque as Numero,  ";
					t += "   coalesce(Cheques.Valor, 0) as Valor, ";
					t += "   coalesce(Cheques.Emitente, ' ') as Emitente,  ";
					t += "   coalesce(Cheques.CNPJ,  ' ') as CNPJ, ";
					t += "   coalesce(Cheques.Documento, ' ') as Documento,  ";
					t += "   coalesce(Cheques.Telefone, ' ') as Telefone,  ";
					// A null BomPara comes back as the server's current date and time, so the
					// DateTime.Parse below still gets a value.
					t += "   coalesce(Cheques.BomPara, getdate())  as BomPara,  ";
					// Status falls back to 'A' for a null Estatus, but the CASE below tests the
					// raw column. Such a row gets Status "A" and a null StatusNome, which ToString
					// turns into an empty string. A code other than A, X, L or C passes through
					// unchanged as its own label.
					t += "   coalesce(Cheques.Estatus,  'A') as Status, ";
                    t += "   case ";
                    t += "     when Cheques.Estatus = 'A' then 'Só Cadastrado' ";
                    t += "     when Cheques.Estatus = 'X' then 'Cancelado' ";
                    t += "     when Cheques.Estatus = 'L' then 'Usado' ";
                    t += "     when Cheques.Estatus = 'C' then 'Compensado' ";
                    t += "   else Cheques.Estatus ";
                    t += "   end as StatusNome, ";
                    t += "   coalesce(Cheques.Propriedade, 'T') as Propriedade,  ";
					// SeqCaixaConta and SeqCReceber read back as an empty string when NULL, and
					// SeqNota as a single space; Parametrizar trims all three and turns empty
					// values back into NULL on the next write.
					t += "   coalesce(Cheques.SeqCaixaConta,   '') as SeqCaixaConta, ";
					t += "   coalesce(Cheques.Observacao, ' ') as Observacao,  ";
					t += "   coalesce(Cheques.SeqCReceber,  '') as SeqCReceber, ";
					t += "   coalesce(Cheques.SeqNota,  ' ') as SeqNota ";
					t += "    from Cheques, Bancos ";
					// The branch tests the untrimmed Seq, so a Seq made only of spaces takes the
					// Seq branch while the bound parameter below is trimmed to empty.
					if (cheque.Seq.Equals("")){
						t += "   where Cheques.Banco  = @Banco ";
						t += "     and Cheques.Agencia  = @Agencia ";					
						t += "     and Cheques.Cheque = @Numero ";						
					} else {
						t += "   where Cheques.Seq  = @Seq ";					
					}
					t += "     and Bancos.Codigo = Cheques.Banco ";
					cm.CommandText = t;
					cm.Parameters.Clear(); 
					// All four parameters are added whichever branch built the WHERE clause, and
					// the query uses only the ones it names. Clear makes the list start from
					// exactly these four.
					cm.Parameters.Add (new SqlParameter("@Seq", cheque.Seq.Trim()));
					cm.Parameters.Add (new SqlParameter("@Banco", cheque.CodBanco.Trim()));
					cm.Parameters.Add (new SqlParameter("@Agencia", cheque.Agencia));
					cm.Parameters.Add (new SqlParameter("@Numero", cheque.Numero.Trim()));
					dr = cm.ExecuteReader();
					bool aExiste = false;
					// With top 1 this body runs at most once. Inside it dr is replaced by the
					// occurrence reader, so once that inner loop finishes, the outer Read is
					// called on the exhausted occurrence reader, returns false and ends the loop.
					while (dr.Read()){
						aExiste = true;
					    cheque.Seq = dr["Seq"].ToString();
						cheque.CodBanco = dr["Banco"].ToString();
						cheque.BancoNome = dr["BancoNome"].ToString();
					    cheque.Agencia = dr["Agencia"].ToString();
						cheque.Numero = dr["Numero"].ToString();
						// decimal.Parse and DateTime.Parse convert the text form using the current
						// culture, so the process culture must read back what ToString wrote; a
						// mismatch throws and is rewrapped by the catch.
						cheque.Valor = decimal.Parse(dr["Valor"].ToString());
						cheque.Emitente = dr["Emitente"].ToString();
					    cheque.CNPJ = dr["CNPJ"].ToString();
						cheque.Documento = dr["Documento"].ToString();
						cheque.Telefone = dr["Telefone"].ToString();
						cheque.BomPara = DateTime.Parse(dr["BomPara"].ToString());
						cheque.Status = dr["Status"].ToString();
					    cheque.StatusNome = dr["StatusNome"].ToString();
					    cheque.Propriedade = dr["Propriedade"].ToString();
						// The column SeqCaixaConta lands in SeqCaixa, the same property
						// Parametrizar writes back to SeqCaixaConta.
						cheque.SeqCaixa = dr["SeqCaixaConta"].ToString();
						cheque.Observacao = dr["Observacao"].ToString();
						cheque.SeqCReceber = dr["SeqCReceber"].ToString();
					    cheque.SeqNota = dr["SeqNota"].ToString();
					    
					    // Lendo Ocorrencias do Cheque --------------------------------------------

						t = "";                    
                        t += "   select ";
                        t += "   ChequesOcorrencias.Seq as Seq, ";
                        t += "   ChequesOcorrencias.SeqCaixaLanc as SeqCaixaLanc, ";
						// Style 103 formats the entry date as dd/mm/yyyy text, so Data holds a
						// string, not a DateTime.
						t += "   convert(char(10), CaixaLancamentos.Datta, 103) as Data,  ";
                        t += "   case ";
                        // SAQ and DEP become readable labels; any other Fato code is shown as
                        // stored.
                        t += "     when CaixaLancamentos.Fato = 'SAQ' then 'Saque' ";
                        t += "     when CaixaLancamentos.Fato = 'DEP' then  'Depósito' ";
                        t += "   else CaixaLancamentos.Fato ";
                        t += "   end as Fato, ";
						t += "   (RTRIM(CaixaContas.Codigo) +  ' ' + RTRIM(CaixaContas.Nome)) as Caixa,  ";
						t += "   case ";
						// Referencia takes the receivable's Filial, Numero and Parcela when the
						// entry points to a receivable, the payable's when it points to a payable,
						// and a single space otherwise. STR pads the number to ten characters, so
						// a Numero of 123 appears with seven leading spaces.
						t += "     when CaixaLancamentos.SeqCReceber is not null then (RTRIM(CReceber.Filial) + ' ' + STR(CReceber.Numero) + ' ' + CReceber.Parcela) ";
						t += "     when CaixaLancamentos.SeqCPagar is not null then (RTRIM(CPagar.Filial) + ' '  + STR(CPagar.Numero) + CPagar.Parcela) ";
						t += "   else ' ' ";
						t += "   end as Referencia, ";
						t += "   coalesce(CaixaLancamentos.Historico, ' ') as Historico  ";
						t += "    from ChequesOcorrencias ";
	                    // Left joins keep every occurrence row even when its cash entry, account
	                    // or linked title is missing. The text built from missing columns is then
	                    // NULL and reads as an empty string.
	                    t += "         left join CaixaLancamentos ";
	                    t += "                on CaixaLancamentos.Seq = ChequesOcorrencias.SeqCaixaLanc ";
	                    t += "         left join CaixaContas ";
	                    t += "                on CaixaContas.Seq = CaixaLancamentos.Conta ";
	                    t += "         left join CReceber ";
	                    t += "                on CReceber.Seq = CaixaLancamentos.SeqCReceber ";
	                    t += "         left join CPagar ";
	                    t += "                on CPagar.Seq = CaixaLancamentos.SeqCPagar ";
						t += "   where ChequesOcorrencias.SeqCheque  = @SeqCheque ";

						// The cheque reader must be closed before the next ExecuteReader on the
						// same connection, which runs one open reader at a time unless multiple
						// active result sets are enabled.
						if (dr != null)
						{
						    dr.Close();                        
					    }
                        
					    cm.CommandText = t;
					    // The command still carries the four parameters from the first query and
					    // only @SeqCheque is added. It uses the Seq just read from the row, so
					    // occurrences load even when the caller searched by bank, agency and
					    // number.
					    cm.Parameters.Add (new SqlParameter("@SeqCheque", cheque.Seq.Trim()));
					    dr = cm.ExecuteReader();
					    
					    // Each row becomes a ChequeOcorrencia whose SeqCheque is copied from the
					    // cheque rather than read from the query.
					    while (dr.Read())
					    {
                            aExiste = true;
                            
                            ChequeOcorrencia obj = new ChequeOcorrencia();

							obj.Seq = dr["Seq"].ToString();
						    obj.SeqCheque = cheque.Seq;
						    obj.SeqCaixaLanc = dr["SeqCaixaLanc"].ToString();
						    obj.Data = dr["Data"].ToString();
						    obj.Fato = dr["Fato"].ToString();
						    obj.Conta = dr["Caixa"].ToString();
						    obj.Referencia = dr["Referencia"].ToString();
						    obj.Historico = dr["Historico"].ToString();
						    
						    // Occurrences are appended to whatever the list already holds; this
						    // method does not clear it.
						    cheque.Ocorrencias.Add(obj);
					    }
					}
					// The message uses the number from the object, which after a Seq lookup is
					// still whatever the caller passed in.
					if (!aExiste){
						vMensagem = "Não existe conta o cheque " + cheque.Numero.ToString();
					}

				} catch (Exception Ex){
					// Any failure, parse errors included, comes out as a plain Exception whose
					// text carries the original message; the original exception is not kept as
					// InnerException.
					throw new Exception("ChequeDAL - Falha na leitura de cheque. " + "\n" + Ex.Message);
				} finally {
				    // finally runs before the return on both the found and the not-found paths,
				    // closing the reader and the connection; the using block disposes the
				    // connection as well.
				    if (dr != null)
				    {
				        dr.Close();
				    }
					cx.Close();
				}
				return vMensagem;
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Retorna a existência do objeto passado com a referência dos parametros 
		/// É efetuada a critica pelo banco, agencia, conta, numero sem nenhuma leitura
		/// de nenhum outro atributo
		/// </summary>
		/// <param name="banco">IN -> Banco</param>
		/// <param name="agencia">IN -> Agencia</param>
		/// <param name="conta">IN -> Conta</param>
		/// <param name="numero">IN -> Numero</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Ler(string banco, string agencia, string conta,  string numero){
			// Counts Cheques rows matching all four trimmed values, Conta included, and an empty
			// return means at least one match. Callers read it inversely: Incluir throws when the
			// result is empty, the other writers throw when it is not.
			string vMensagem = "";
			
			// Abrindo Conexao -----------------------------------------------	
			using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
				cx.Open();

                // Parametrizando Comando -----------------------------------	
                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;

				try {
					// Comando de Leitura ----------------------------------

					string t = "";
	
					t = "";
					t += " ";
					t += "   select count(*) ";
					t += "    from Cheques ";
					t += "   where Banco = @Banco ";
					t += "     and Agencia = @Agencia ";					
					t += "     and Conta = @Conta ";										
					t += "     and Cheque = @Numero ";										
										
					cm.CommandText = t;
					cm.Parameters.Clear(); 
					cm.Parameters.Add (new SqlParameter("@Banco", banco.Trim()));
					cm.Parameters.Add (new SqlParameter("@Agencia", agencia.Trim()));
					cm.Parameters.Add (new SqlParameter("@Conta", conta.Trim()));
					cm.Parameters.Add (new SqlParameter("@Numero", numero.Trim()));
					
					// count(*) comes back boxed as int, so the direct cast holds; a count above
					// one still yields an empty message.
					int count = (int) cm.ExecuteScalar();
					if (count == 0){
						vMensagem = "Não existe o cheque ";
					}

				} catch (Exception Ex){
					throw new Exception("ChequeDAL - Falha na leitura rápida de cheque. " + "\n" + Ex.Message);
				} finally {
					cx.Close();
				}		
				return vMensagem;
			}
		}	
		// --------------------------------------------------------------------------------
		/// <summary>
		/// Retorna a existência do objeto passado com a referência do seq 
		/// </summary>
		/// <param name="seq">IN -> seq</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Ler(string seq){
			// The same count-based existence test, keyed only by Seq; here seq is bound without
			// Trim, unlike the other lookups.
			string vMensagem = "";
			
			// Abrindo Conexao -----------------------------------------------	
			using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
				cx.Open();

                // Parametrizando Comando -----------------------------------	
                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;

				try {
					// Comando de Leitura ----------------------------------

					string t = "";
	
					t = "";
					t += " ";
					t += "   select count(*) ";
					t += "    from Cheques ";
					t += "   where Seq = @Seq ";										
										
					cm.CommandText = t;
					cm.Parameters.Clear(); 
					cm.Parameters.Add (new SqlParameter("@Seq", seq));
					
					int count = (int) cm.ExecuteScalar();
					if (count == 0){
						vMensagem = "Não existe o cheque ";
					}

				} catch (Exception Ex){
					throw new Exception("ChequeDAL - Falha na leitura rápida via seq de cheque. " + "\n" + Ex.Message);
				} finally {
					cx.Close();
				}		
				return vMensagem;
			}
		}	
		// --------------------------------------------------------------------------------
		/// <summary>
		/// Inclui o objeto Cheque passado 
		/// </summary>
		/// <param name="cheque">IN/OUT -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Incluir(Cheque cheque)
		{
			// Consistindo -------------------------------------------------
			
			String vRetornoConsistir = Consistir(cheque);
			// Validation runs before any database write, and the combined text of every failing
			// field is thrown, one message per line.
			if (!vRetornoConsistir.Equals("")){
				throw new Exception("ChequeDAL - Erros detectados.\n" + vRetornoConsistir);
			}
			
			// CaixaDAL.Ler fills caixa from its Codigo, and the resulting Seq becomes
			// cheque.SeqCaixa, which Parametrizar writes to SeqCaixaConta, or NULL when empty. Its
			// return text is not checked here; ConsistirCaixa inside Consistir has already tested
			// the same code.
			Caixa caixa = new Caixa();
			caixa.Codigo = cheque.CodCaixa;
			CaixaDAL.Ler(caixa);
			cheque.SeqCaixa = caixa.Seq;
			
			// Consistindo Regras ------------------------------------------

			if (Ler(cheque.CodBanco, cheque.Agencia, cheque.Conta, cheque.Numero).Equals("")){
				// An empty reply from the four-value Ler means a cheque with the same bank,
				// agency, account and number already exists, so a duplicate stops the insert
				// before the transaction starts.
				throw new Exception("ChequeDAL - Já existe o cheque.");
			}
			
			// Instanciando Transacao ------------------------------------
			
			TransactionOptions TransacaoOpcoes = new TransactionOptions();
			// ReadCommitted with a 60-second timeout; a scope that runs past the timeout is
			// aborted. Alterar, Excluir and IncluirOcorrencia use the same settings.
			TransacaoOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			TransacaoOpcoes.Timeout = TimeSpan.FromSeconds(60);
			
			
			
			// Work in this scope commits only when Transacao.Complete is reached, and an exception
			// thrown earlier leaves the scope to roll back on dispose. Required joins an ambient
			// transaction if the caller already has one.
			using (System.Transactions.TransactionScope Transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransacaoOpcoes))
			{
				// Abrindo Conexão ------------------------------------------	
				using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
					// Parametrizando Comando -----------------------------------	
					using ( SqlCommand cm = cx.CreateCommand() ) {	
					    SqlDataReader dr = null;
						// Abrindo banco --------------------------------------------
						
						try {
							
							// Gerando sequencia ---------------------------------------

							string vSeq = "";
							
							// updlock and holdlock keep the read range locked until the
							// transaction ends, so two concurrent inserts cannot read the same
							// maximum and produce the same Seq. The Seq < '0z' filter leaves keys
							// sorting at or above '0z' out of the maximum. On an empty table
							// coalesce supplies '000000000001' as the base.
							cm.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from Cheques with (updlock, holdlock) where Cheques.Seq < '0z' ";
							// Opening the connection inside the TransactionScope enlists it in the
							// scope's transaction, so the locks and the insert commit or roll back
							// together.
							cm.Connection.Open();
							dr = cm.ExecuteReader();
							while (dr.Read()){
								vSeq = dr["Seq"].ToString();
							}	
							dr.Close();						
							// An aggregate without GROUP BY returns one row, so vSeq is normally
							// filled; this guard gives Aproximar a base of twelve zeros if the
							// read produced no text.
							if (vSeq.Equals("")){
								vSeq = "000000000000";
							}
							// The value returned by Servico.Util.Aproximar becomes the new key and
							// is written back to cheque.Seq, so the caller sees the generated Seq
							// after the call.
							vSeq = Servico.Util.Aproximar(vSeq);
							
                            cheque.Seq = vSeq;
                            // Round-tripping through ToShortDateString drops the time of day, so a
                            // BomPara at 14:35 is stored as midnight of the same day. This relies
                            // on the current culture parsing its own short date format.
                            cheque.BomPara = DateTime.Parse(cheque.BomPara.ToShortDateString());

							// Incluindo (INSERT) ----------------------------------

                            string t = "";
							t += " insert into Cheques ( ";
                            t += " Seq, "; 
                            t += " Empresa, ";
                            t += " Banco, "; 
                            t += " Agencia, "; 
                            t += " Conta, "; 
                            t += " Cheque, "; 
                            t += " Valor, "; 
                            t += " Emitente, "; 
                            t += " CNPJ, "; 
                            t += " Documento, "; 
                            t += " Telefone, "; 
                            t += " BomPara, ";
                            t += " Estatus, "; 
                            t += " Propriedade, "; 
                            t += " SeqCaixaConta, "; 
                            t += " Observacao, "; 
                            t += " Edicao, ";
                            t += " Operador, "; 
                            t += " SeqCReceber, ";
                            t += " SeqNota ";
							t += " ) Values ( ";
							t += " @Seq, ";
                            // Empresa is written as the literal '001' rather than taken from the
                            // object.
                            t += " '001', ";
                            t += " @Banco, "; 
                            t += " @Agencia, "; 
                            t += " @Conta, "; 
                            t += " @Numero, "; 
                            t += " @Valor, "; 
                            t += " @Emitente, "; 
                            t += " @CNPJ, "; 
                            t += " @Documento, "; 
                            t += " @Telefone, "; 
                            t += " @BomPara, ";
                            t += " @Status, "; 
                            t += " @Propriedade, "; 
                            t += " @SeqCaixaConta, "; 
                            t += " @Observacao, "; 
							// Edicao is placed into the SQL text as a 16-digit local timestamp
							// from year down to hundredths of a second; for example, a time of
							// 14:35:07.25 contributes the digits 14350725 after the eight date
							// digits.
							t += " '" + ((DateTime.Now).ToString("yyyyMMddHHmmssff")) + "', ";
							t += " @Operador, ";
                            t += " @SeqCReceber, ";
                            t += " @SeqNota ";
							t += " ) ";

                            cm.CommandText = t;
	
							// Parametrizar adds every field parameter, including @Seq set just
							// above. @Operador is added separately from Comum.CodOperador, and the
							// + "" turns that value into a string.
							Parametrizar(cm, cheque);
							cm.Parameters.Add( new SqlParameter("@Operador", Comum.CodOperador + "") );

							cm.ExecuteNonQuery();
							
							// Incluindo Log ---------------------------------------
							
							Cadastro.LogDAL.Incluir(Comum.CodOperador, "Cheque", cheque.Numero.ToString(), "INCL", cheque.Numero.ToString());
					
							
							// The log entry, keyed by cheque number with action INCL, is written
							// before Complete, so the insert is committed only after that call
							// returns.
							Transacao.Complete();

						} catch (Exception Ex){
							// The wrapper carries only the message text; leaving the using blocks
							// then disposes the scope without Complete, rolling the insert back.
							throw new Exception("ChequeDAL - Falha na inclusão de cheque. " + Ex.Message);
						}
						// Reached only after Complete, so the method either returns an empty
						// string or throws.
						return "";
					}
				}
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Altera o objeto Cheque passado 
		/// </summary>
		/// <param name="cheque">IN/OUT -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Alterar(Cheque cheque)
		{
			// Consistindo -------------------------------------------------
			
			String vRetornoConsistir = Consistir(cheque);
			// Unlike Incluir, this method checks existence before the cash lookup.
			if (!vRetornoConsistir.Equals("")){
				throw new Exception("ChequeDAL - Erros detectados.\n" + vRetornoConsistir);
			}

			// The check uses the values being saved, so bank, agency, account and number must
			// already match a stored cheque.
			if (!Ler(cheque.CodBanco, cheque.Agencia, cheque.Conta, cheque.Numero).Equals("")){
				throw new Exception("ChequeDAL - Não existe o cheque.");
			}
			
			// The same resolution of CodCaixa to SeqCaixa as in Incluir, so a changed cash account
			// code updates SeqCaixaConta.
			Caixa caixa = new Caixa();
			caixa.Codigo = cheque.CodCaixa;
			CaixaDAL.Ler(caixa);
			cheque.SeqCaixa = caixa.Seq;
	
			// Instanciando Transacao ------------------------------------

			TransactionOptions TransacaoOpcoes = new TransactionOptions();
			TransacaoOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			TransacaoOpcoes.Timeout = TimeSpan.FromSeconds(60);

			using (System.Transactions.TransactionScope Transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransacaoOpcoes))
			{

				// Abrindo Conexão ------------------------------------------	
				using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
					// Parametrizando Comando -----------------------------------	
					using ( SqlCommand cm = cx.CreateCommand() ) {	
						// Abrindo banco --------------------------------------------
						cx.Open();
						
						try {
                            // The same time stripping as in Incluir, so the time of day is dropped
                            // before the update.
                            cheque.BomPara = DateTime.Parse(cheque.BomPara.ToShortDateString());

							// Alterando (UPDATE) ------------------------------------		
							
							string t = "";
                            t += " update Cheques set ";
                            t += " Banco = @Banco, "; 
                            t += " Agencia = @Agencia, "; 
                            t += " Conta = @Conta, "; 
                            t += " Cheque = @Numero, "; 
                            t += " Valor = @Valor, "; 
                            t += " Emitente = @Emitente, "; 
                            t += " CNPJ = @CNPJ, "; 
                            t += " Documento = @Documento, "; 
                            t += " Telefone = @Telefone, "; 
                            t += " BomPara = @BomPara, ";
                            t += " Estatus = @Status, "; 
                            t += " Propriedade = @Propriedade, "; 
                            t += " SeqCaixaConta = @SeqCaixaConta, "; 
                            t += " Observacao = @Observacao, "; 
							t += " Edicao = '" + ((DateTime.Now).ToString("yyyyMMddHHmmssff")) + "', ";
							t += " Operador = @Operador, ";
                            t += " SeqCReceber = @SeqCReceber, ";
                            t += " SeqNota = @SeqNota ";
 					        // The row is found by Seq, so cheque.Seq must hold the key, as
 					        // Ler(Cheque) fills it. If Seq matches no row, ExecuteNonQuery changes
 					        // nothing and no error is raised, since its result is not checked.
 					        t += " where Seq = @Seq ";
							
							cm.CommandText = t;
	
							Parametrizar(cm, cheque);
							cm.Parameters.Add( new SqlParameter("@Operador", Comum.CodOperador + "") );

							cm.ExecuteNonQuery();						
							
							// Incluindo Log ---------------------------------------
							
			       			Cadastro.LogDAL.Incluir(Comum.CodOperador, "Cheque", cheque.Seq, "INCL", cheque.Seq);
					
					
							// Complete runs after the update and the log row; the log uses action
							// code INCL keyed by Seq.
							Transacao.Complete();
						
						} catch (Exception Ex){            
							throw new Exception("ChequeDAL - Falha na alteração de Cheque. " + "\n" + Ex.Message);
						}
						// vRetornoConsistir is empty at this point, since a non-empty value would
						// have thrown at the start.
						return vRetornoConsistir;
					}
				}
			}
		}

		// -----------------------------------------------------------------
		/// <summary>
		/// Exclui um Cheque  
		/// </summary>
		/// <param name="cheque">IN -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Excluir(Cheque cheque)
		{
			// Consistindo -------------------------------------------------
			
			string vMensagem = "";
			
			// The existence check uses bank, agency, account and number, while the delete below
			// uses only Seq, so both must describe the same cheque. No field validation runs
			// before deleting.
			if (!Ler(cheque.CodBanco, cheque.Agencia, cheque.Conta, cheque.Numero).Equals("")){
				throw new Exception("ChequeDAL - Não existe o cheque.");
			}
			
			// Instanciando Transacao ------------------------------------
			
			TransactionOptions TransacaoOpcoes = new TransactionOptions();
			TransacaoOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			TransacaoOpcoes.Timeout = TimeSpan.FromSeconds(60);

			using (System.Transactions.TransactionScope Transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransacaoOpcoes))
			{

				// Abrindo Conexão ------------------------------------------	
				using ( SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
					// Parametrizando Comando -----------------------------------	
					using ( SqlCommand cm = cx.CreateCommand() ) {	
						// Abrindo banco --------------------------------------------
						cx.Open();
						
						try {
							// Excluindo (DELETE) ------------------------------------		

							cm.CommandText = " delete from Cheques where Seq = @Seq ";  
							
							// This statement touches only Cheques; rows in ChequesOcorrencias that
							// point to this Seq are not removed by it.
							cm.Parameters.Add( new SqlParameter("@Seq", cheque.Seq) );
			
							cm.ExecuteNonQuery();	
				
							
							// Incluindo Log ---------------------------------------
							
			       			Cadastro.LogDAL.Incluir(Comum.CodOperador, "Cheque", cheque.Seq, "EXCL", cheque.Seq);

							// Complete comes after both the delete and its EXCL log row, so both
							// commit together.
							Transacao.Complete();
						
						} catch (Exception Ex){		
							throw new Exception("ChequeDAL - Falha na exclusão de cheque. " + "\n" + Ex.Message);
						}
						// Always an empty string; failures surface only as exceptions.
						return vMensagem;
					}
				}
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Role que inclui uma ocorrência de cheque
		/// </summary>
		/// <param name="lancamento">IN -> Objeto CaixaLancamento</param>
		/// <param name="cheque">IN -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public string IncluirOcorrencia(CaixaLancamento lancamento, Cheque cheque)
		{
			// Consistindo -------------------------------------------------
			
			string vMensagem = "";
									
			// Checks that the cheque exists by its four identifying values before any write.
			if (!Ler(cheque.CodBanco, cheque.Agencia, cheque.Conta, cheque.Numero).Equals("")){
				throw new Exception("ChequeDAL - Não existe o cheque.");
			}

			// The entry's account must exist; the occurrence stores the entry's Seq.
			if (!CaixaDAL.Ler(lancamento.Caixa).Equals("")){
				throw new Exception("ChequeDAL - Não existe o caixa.");
			}
			
			// Instanciando Transacao ------------------------------------
			
			TransactionOptions TransacaoOpcoes = new TransactionOptions();
			TransacaoOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			TransacaoOpcoes.Timeout = TimeSpan.FromSeconds(60);

			using (System.Transactions.TransactionScope Transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransacaoOpcoes))
			{

				// Abrindo Conexão ------------------------------------------	
				using (SqlConnection cx = new SqlConnection( Parametro.Conexao )) {	
					// Parametrizando Comando -----------------------------------	
					using (SqlCommand cm = cx.CreateCommand()) {	
                        SqlDataReader dr = null;
                        // Abrindo banco --------------------------------------------
						cx.Open();
						
						try {
							
							// Gerando sequencia ---------------------------------------

							string vSeq = "";
							
							// The same locked maximum-plus-Aproximar key generation as in Incluir,
							// run against ChequesOcorrencias. Here the connection is already open
							// inside the scope before the command runs.
							cm.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from ChequesOcorrencias with (updlock, holdlock) where ChequesOcorrencias.Seq < '0z' ";
							dr = cm.ExecuteReader();
							while (dr.Read()){
								vSeq = dr["Seq"].ToString();
							}	
							dr.Close();						
							if (vSeq.Equals("")){
								vSeq = "000000000000";
							}
							vSeq = Servico.Util.Aproximar(vSeq);
							
							
							// Incluindo nova (INSERT) -----------------------------
							
							string t = "";
							t += " insert into ChequesOcorrencias ( ";
							t += " Seq, ";
							t += " SeqCaixaLanc, ";
							t += " SeqCheque, ";
							t += " Alinea, ";
							t += " Edicao, ";
							t += " Operador ";
							t += " ) values ( ";
							t += " @Seq, ";
							t += " @SeqCaixaLanc, ";
							t += " @SeqCheque, ";
							t += " @Alinea, ";
							t += " '" + ((DateTime.Now).ToString("yyyyMMddHHmmssff")) + "', ";
							t += " @Operador ";
							t += " ) ";							
							
							cm.CommandText = t;
							
							// The occurrence stores only keys: the generated Seq, the cash entry's
							// Seq, the cheque's Seq and an empty Alinea. Data, Fato and Referencia
							// come from joins when Ler(Cheque) reads it back.
							cm.Parameters.Add( new SqlParameter("@Seq", vSeq));
							cm.Parameters.Add( new SqlParameter("@SeqCaixaLanc", lancamento.Seq));
							cm.Parameters.Add( new SqlParameter("@SeqCheque", cheque.Seq));
							cm.Parameters.Add( new SqlParameter("@Alinea", ""));
							cm.Parameters.Add( new SqlParameter("@Operador", Comum.CodOperador + ""));
					
							cm.ExecuteNonQuery();						
							
							// No log row is written for occurrences, unlike the cheque writes.
							Transacao.Complete();
			
						} catch (Exception Ex){
							throw new Exception("ChequeDAL - Falha na inclusão de ocorrência de cheque. " + "\n" + Ex.Message);
						}
						return vMensagem;
					}
				}
			}
		
		}	
		// -----------------------------------------------------------------
		/// <summary>
		/// Consiste os parametros de objeto internos passados 
		/// </summary>
		/// <param name="local">IN -> Objeto Cheque</param>
		/// <returns>Mensagem de erro (existente ou vazio)</returns>
		public static string Consistir(Cheque local)  
		{ 
			// Runs every field check in order and concatenates their messages, each ending in a
			// newline, so one call reports all failures. For example, if only the agency and the
			// value fail, the result is the agency line followed by the value line. An empty
			// string means the cheque passes; Seq, SeqCReceber and SeqNota are not checked.
			string vMensagem = "";
			try {
			
				vMensagem += ConsistirBanco(local.CodBanco);
				vMensagem += ConsistirAgencia(local.Agencia);
				vMensagem += ConsistirConta(local.Conta);
				vMensagem += ConsistirNumero(local.Numero);
				vMensagem += ConsistirValor(local.Valor.ToString());
				vMensagem += ConsistirEmitente(local.Emitente);
				vMensagem += ConsistirCNPJ(local.CNPJ);
				vMensagem += ConsistirDocumento(local.Documento);
				vMensagem += ConsistirTelefone(local.Telefone);
				vMensagem += ConsistirBomPara(local.BomPara.ToString());
				vMensagem += ConsistirStatus(local.Status);
				vMensagem += ConsistirPropriedade(local.Propriedade);
				vMensagem += ConsistirObservacao(local.Observacao);
				vMensagem += ConsistirCaixa(local.CodCaixa);
				
			} catch (Exception Ex){
				// A check that throws, such as a database error inside BancoDAL or CaixaDAL, is
				// rewrapped here; only validation failures come back as text.
				throw new Exception("ChequeDAL - Falha na consistência de cheque. " + "\n" + Ex.Message);
			}
			return vMensagem;
		}
		// ----------------------------------------------------------------------
		//***CONSISTENCIAS ***/
		// ----------------------------------------------------------------------
		public static string ConsistirBanco(string x )
		{
			// Delegates to Cadastro.BancoDAL.Consistir and treats any non-empty reply as an
			// invalid bank, appending the given code to the message.
			string vMensagem = "";
			
			if (!Cadastro.BancoDAL.Consistir(x).Equals(""))
			    vMensagem = "Banco inválido. "  + x + Environment.NewLine;
			return  vMensagem;    
		}  		
		// -----------------------------------------------------------------
		public static string ConsistirAgencia(string x )
		{
			string vMensagem = "";
			// Passes 6 as the second argument to ConsistirAlfa; Conta and Numero below pass 18,
			// and Emitente passes 40.
			if (!Servico.Util.ConsistirAlfa(x, 6).Equals("")) 
				vMensagem = "Agência inválida. "  + x + Environment.NewLine;
			return  vMensagem;   
		}  		
		// -----------------------------------------------------------------
		public static string ConsistirConta(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfa(x, 18).Equals("")) 
				vMensagem = "Conta inválida. "  + x + Environment.NewLine;
			return  vMensagem;   
		}  		
		// -----------------------------------------------------------------
		public static string ConsistirNumero(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfa(x, 18).Equals("")) 
			  vMensagem = "Número do cheque inválido. "  + x + Environment.NewLine;
			return  vMensagem;   
		}  		
		// -----------------------------------------------------------------
		public static string ConsistirBomPara(string x )
		{
			string vMensagem = "";
			// BomPara reaches this check as its ToString text in the current culture, with 7200
			// passed as both the second and the third argument.
			if (!Servico.Util.ConsistirData(x, 7200, 7200).Equals("")) 
				vMensagem = "Data bom para inválida. "  + x + Environment.NewLine;
			return  vMensagem;   
			
		}  
		// --------------------------------------------------------------------
		public static string ConsistirValor(string x )
		{			
			string vMensagem = "";
			// The decimal is checked through its ToString text, with 2, 0.01m and 999999999m as
			// the remaining arguments.
			if (!Servico.Util.ConsistirNum(x, 2, 0.01m, 999999999m).Equals("")) 
			  vMensagem = "Valor inválido. " + x + Environment.NewLine;
			return  vMensagem;    
		}  		
		// ----------------------------------------------------------------------					
		public static string ConsistirStatus(string x )
		{
			string vMensagem = "";
			// Status is matched against the list Cheque.StatussValidos; Propriedade below uses
			// Cheque.PropriedadesValidas.
			if (!Servico.Util.ConsistirFaixa(x, Cheque.StatussValidos).Equals("")) 
				vMensagem = "Status inválido.  "  + x + Environment.NewLine;
			return  vMensagem;          
		}  
		// -----------------------------------------------------------------
		public static string ConsistirPropriedade(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirFaixa(x, Cheque.PropriedadesValidas).Equals("")) 
				vMensagem = "Propriedade inválido.  "  + x + Environment.NewLine;
			return  vMensagem;  
		}  
		// -----------------------------------------------------------------
		public static string ConsistirEmitente(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) 
				vMensagem = "Emitente inválido. "  + x + Environment.NewLine;
			return  vMensagem;  
		}  
		// -----------------------------------------------------------------
		public static string ConsistirDocumento(string x )
		{
			string vMensagem = "";
			// Documento, Telefone, CNPJ and Observacao go through ConsistirAlfaBranco rather than
			// ConsistirAlfa, with 18, 12, 14 and 40 as the second argument.
			if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) 
				vMensagem = "Documento inválido. "  + x + Environment.NewLine;
			return  vMensagem;    
		}  
		// -----------------------------------------------------------------
		public static string ConsistirTelefone(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) 
				vMensagem = "Telefone inválido. "  + x + Environment.NewLine;
			return  vMensagem; 
		}  
		// -----------------------------------------------------------------
		public static string ConsistirCNPJ(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfaBranco(x, 14).Equals("")) 
				vMensagem = "Tic interno inválido. "  + x + Environment.NewLine;
			return  vMensagem;     
		}  
		// -----------------------------------------------------------------
		public static string ConsistirObservacao(string x )
		{
			string vMensagem = "";
			if (!Servico.Util.ConsistirAlfaBranco(x, 40).Equals("")) 
				vMensagem = "Transação inválido. "  + x + Environment.NewLine;
			return  vMensagem;  
		}  
		// -----------------------------------------------------------------
		public static string ConsistirCaixa(string x )
		{
			string vMensagem = "";
			// Uses the string overload of CaixaDAL.Ler, where an empty reply means the code was
			// found; Incluir and Alterar then load the same code into a Caixa object.
			if (!CaixaDAL.Ler(x).Equals(""))
			    vMensagem = "Caixa inválida. "  + x + Environment.NewLine;
			return  vMensagem;    
		}  
		// ----------------------------------------------------------------------
		/// <summary>
		/// Parametriza os atributos do objeto internos 
		/// </summary>
		/// <param name="comando">IN -> Comando</param>
		/// <param name="local">IN -> Objeto Cheque</param>
		private static void Parametrizar(SqlCommand comando, Cheque local){ 

		   // Binds one parameter for each column of the Incluir and Alterar statements except
		   // @Operador, so names here must match the SQL text. Strings are trimmed except
		   // Observacao, which goes as given, and every string property must be non-null since
		   // Trim is called on it; Valor and BomPara keep their types.
		   comando.Parameters.Add( new SqlParameter("@Seq", local.Seq.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Banco", local.CodBanco.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Agencia", local.Agencia.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Conta", local.Conta.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Numero", local.Numero.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Valor", local.Valor) );
		   comando.Parameters.Add( new SqlParameter("@Emitente", local.Emitente.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@CNPJ", local.CNPJ.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Documento", local.Documento.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Telefone", local.Telefone.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@BomPara", local.BomPara) );
		   comando.Parameters.Add( new SqlParameter("@Status", local.Status.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Propriedade", local.Propriedade.Trim()) );
		   comando.Parameters.Add( new SqlParameter("@Observacao", local.Observacao) );
		   
		   // A blank SeqCaixa, SeqCReceber or SeqNota is sent as DBNull, so the column stores NULL
		   // rather than an empty key. For example, a SeqNota read by Ler as a single space trims
		   // to empty and is saved as NULL.
		   if (local.SeqCaixa.Trim().Equals("")){
		   comando.Parameters.Add( new SqlParameter("@SeqCaixaConta", DBNull.Value) );
		   } else {
		   comando.Parameters.Add( new SqlParameter("@SeqCaixaConta", local.SeqCaixa.Trim()) );
		   }
           if (local.SeqCReceber.Trim().Equals(""))
           {
               comando.Parameters.Add(new SqlParameter("@SeqCReceber", DBNull.Value));
           }
           else
           {
               comando.Parameters.Add(new SqlParameter("@SeqCReceber", local.SeqCReceber.Trim()));
           }
           if (local.SeqNota.Trim().Equals(""))
           {
               comando.Parameters.Add(new SqlParameter("@SeqNota", DBNull.Value));
           }
           else
           {
               comando.Parameters.Add(new SqlParameter("@SeqNota", local.SeqNota.Trim()));
           }

		}

	}	
}
