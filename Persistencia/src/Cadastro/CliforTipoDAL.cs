/*
 * Reads, validates, inserts, updates and deletes rows of the ClientesTipos table, and each public
 * static method opens its own SqlConnection from Modelo.Cadastro.Parametro.Conexao. Results are
 * reported by string: an empty string means success or that the row exists, while non-empty text
 * is either the "Não Existe" marker or validation messages. Incluir and Alterar run Consistir,
 * then the quick Ler(string) existence check, and only then write inside a ReadCommitted
 * TransactionScope with a 60-second timeout, together with a LogDAL entry. Excluir runs only the
 * existence check. Database errors are rethrown as a plain Exception whose message is a fixed
 * prefix plus the original message.
 */
namespace Persistencia.Cadastro
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Transactions;
    using Modelo; 
    using Persistencia; 

    public class CliforTipoDAL
    {
        /// <summary>
        /// Fills the given object from the row whose Codigo matches the object's current Codigo.
        /// Returns "Não Existe" when no row matches and "" otherwise.
        /// </summary>
        public static string Ler(Modelo.Cadastro.CliforTipo local)
        {
            string retorno = "";
            SqlDataReader dr = null;

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                // CreateCommand already binds the command to conexao, so the assignment below
                // repeats that binding.
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                try
                {
                    string sql = "";
                    sql +=	" select top 1 Codigo, Nome ";
                    sql +=	"   from ClientesTipos " ;
                    sql +=	"  where Codigo = @Codigo " ;
                    cmd.CommandText = sql;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();

                    // Both fields are blanked before reading. On a miss the caller's object
                    // therefore comes back with an empty Codigo and an empty Nome.
                    local.Codigo = "";
                    local.Nome = "";

                    // The query uses top 1, so this loop copies at most one row.
                    while (dr.Read())
                    {
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }
                    // The test is on the copied value, not on whether a row was read, so a stored
                    // empty Codigo also reads as missing.
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforTipoDAL - Falha na leitura de tipo de clifor. \n" + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block also disposes
                    // the connection afterwards.
                    if (dr != null) { dr.Close(); }
                    if (conexao != null) { conexao.Close(); }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check only: it counts matching rows without loading them. Returns "" when at
        /// least one row exists and "Não Existe" when the count is 0, so callers treat an empty
        /// string as found.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                try
                {
                    cmd.CommandText = "select count(*) from ClientesTipos where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as an int, so the direct cast matches the scalar's type.
                    int res = (int)cmd.ExecuteScalar();
                    if (res == 0) {retorno = "Não Existe";}
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforTipoDAL - Falha na leitura rápida de tipo de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (conexao != null) { conexao.Close(); }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Rejects invalid input with the joined Consistir messages, then rejects a duplicate
        /// Codigo. Returns "" after the insert and its log entry are committed.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.CliforTipo local)
        {
            string vstatus = Consistir(local);
            if (!vstatus.Equals(""))
            {
                throw new Exception("CliforTipoDAL - Erros detectados.\n" + vstatus);
            }

            vstatus = Ler(local.Codigo);
           
            // Here an empty result from Ler means the code is already in use. For example,
            // including "A" when a row "A" exists throws.
            if (vstatus.Equals(""))
            {
                throw new Exception("CliforTipoDAL - Já existe o tipo de clifor.");
            }

            System.Transactions.TransactionOptions txOptions = new System.Transactions.TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope linhaTransacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            // Empresa is always written as '001'. The update and delete below
                            // match on Codigo alone.
                            cmd.CommandText = " insert into ClientesTipos " +
                                              " (Empresa, Codigo, Nome, Edicao, Operador) " +
                                              " Values ('001', @Codigo, @Nome, @Edicao, @Operador)";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // The edition stamp is 16 digits in local time: a four-digit year,
                            // then month, day, hour, minute, second and hundredths, two digits
                            // each.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // A null operator code is stored as database NULL, because
                            // SqlParameter needs DBNull rather than null for that.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                            cmd.ExecuteNonQuery();
                            // The audit entry is written before Complete. If the insert or this
                            // call throws, Complete is skipped and the scope rolls back when it is
                            // disposed.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CliforTipo", local.Codigo, "INCL", local.Codigo);

                            linhaTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Only the original message is kept; the caught exception is not
                            // attached as the inner exception.
                            throw new Exception("CliforTipoDAL - Falha na inclusão de tipo de clifor. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
	    }
		
		/// <summary>
		/// Follows the same order as Incluir but requires the code to exist. Changes Nome, Edicao
		/// and Operador, and returns the empty status left by the existence check.
		/// </summary>
		public static string Alterar(Modelo.Cadastro.CliforTipo local)
        {
            string vstatus = Consistir(local);
            if (!vstatus.Equals(""))
            {
                throw new Exception("CliforTipoDAL - Erros detectados.\n" + vstatus);
            }

            vstatus = Ler(local.Codigo);
              
            // A non-empty status here means Ler(string) returned "Não Existe".
            if (!vstatus.Equals(""))
            {
                throw new Exception("CliforTipoDAL - Não existe o tipo de clifor.");
            }

            System.Transactions.TransactionOptions txOptions = new System.Transactions.TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope linhaTransacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            cmd.CommandText = " update ClientesTipos set " +
                                              "  Nome = @Nome, " +
                                              "  Edicao = @Edicao, " +
                                              "  Operador = @Operador " +
                                              "  where Codigo = @Codigo " ;
                            cmd.Connection = conexao;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome)); 
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Unlike Incluir, the operator code goes through Convert.ToString
                            // instead of being mapped to DBNull.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Convert.ToString(Modelo.Cadastro.Comum.CodOperador)));
                            cmd.ExecuteNonQuery();
                            // Logged with action "ALTE" inside the same scope as the update, so
                            // both depend on Complete being reached.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CliforTipo", local.Codigo,"ALTE", local.Codigo);

                            linhaTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CliforTipoDAL - Falha na alteração de tipo de clifor. \n" + ex.Message);
                        }
                        return vstatus;
                    }
                }
            }
	    }
		
		/// <summary>
		/// Deletes by Codigo after only the existence check; no format validation runs. Returns the
		/// empty status from that check.
		/// </summary>
		public static string Excluir(Modelo.Cadastro.CliforTipo local)
        {
            string vstatus = "";

            vstatus = Ler(local.Codigo);
                
            if (!vstatus.Equals(""))
            {
                throw new Exception("CliforTipoDAL - Não existe o tipo de clifor.");
            }

            System.Transactions.TransactionOptions txOptions = new System.Transactions.TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope linhaTransacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            cmd.CommandText = " delete from ClientesTipos where Codigo = @Codigo " ;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo)); 
                            cmd.ExecuteNonQuery();
                            // Logged with action "EXCL" before Complete, in the same way as the
                            // insert and the update.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CliforTipo", local.Codigo, "EXCL", local.Codigo);

                            linhaTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CliforTipoDAL - Falha na exclusão de tipo de clifor. \n" + ex.Message);
                        }
                        return vstatus;
                    }
                }
            }
	    }
	    
	    /// <summary>
	    /// Concatenates the messages of both field checks. Each message ends with a newline, so an
	    /// empty result means every field passed.
	    /// </summary>
	    public static string Consistir(Modelo.Cadastro.CliforTipo local) 
    	{
            string erro = "";

            erro += Persistencia.Cadastro.CliforTipoDAL.ConsistirCodigo(local.Codigo);
            erro += Persistencia.Cadastro.CliforTipoDAL.ConsistirNome(local.Nome);
			
            return erro;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string err = "";
            // Accepts exactly one character from 0-9 or A-Z. "7" and "B" pass; "b", "" and "AB"
            // fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,1}$)" ))
            {
              err = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return err;
        }

        public static string ConsistirNome(string x)
        {
        	string err = "";
        	// Any non-empty result from Servico.Util.ConsistirAlfa, called with 20 as its second
        	// argument, makes the name invalid.
        	if (!Servico.Util.ConsistirAlfa(x,20).Equals(""))
			   err = " Nome Inválido. " + x + System.Environment.NewLine;
        	return err;
        }
        
        //Busca de tipos de clifor para usar em DropDownList
	    public static DataSet GetCombo()
	    {
		    // Columns come back as Nome, then Codigo, sorted by Codigo. PesquisaDAL.Pesquisar
		    // receives the query text and fills this DataSet.
		    DataSet ds = new DataSet();
		    String sql ="";
            sql +=" select    ";
            sql +="  Nome as Nome,  ";
   		    sql +="  Codigo as Codigo";
   		    sql +="  from ClientesTipos  ";
            sql +=" order by Codigo " ;
		    Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql,ds);
		    return ds;
	    }
	    
	    /// <summary>
	    /// Loads each row as a new CliforTipo, ordered by Codigo. An empty table yields an empty
	    /// list, not null.
	    /// </summary>
	    public static IList<Modelo.Cadastro.CliforTipo> GetTable()
	    {
      	    IList<Modelo.Cadastro.CliforTipo> regs = new List<Modelo.Cadastro.CliforTipo> ();
        
            SqlDataReader dr = null;

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;
                try
                {
                    String sql ="";
                    sql +=" select  ";
                    sql +=" Codigo,  ";
                    sql +=" Nome  ";
                    sql +=" from ClientesTipos ";
                    sql +=" order by Codigo ";
                    cmd.CommandText = sql;
                    
                    // The query takes no parameters, so every row of ClientesTipos is read.
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        Modelo.Cadastro.CliforTipo local = new Modelo.Cadastro.CliforTipo();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        regs.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforTipoDAL - Falha na coleta de CliforTipos. \n" + ex.Message);
                }
                finally
                {
                    if (dr != null) { dr.Close(); }
                    if (conexao != null) { conexao.Close(); }
                }
                return regs;
            }
	    }      
        /// <summary>
        /// These instance members return fixed values: an unordered query over the same table, the
        /// numbers 230 and 300, the string "!" and a display title.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from ClientesTipos "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Tipos de Clifor"; }
    }
}
