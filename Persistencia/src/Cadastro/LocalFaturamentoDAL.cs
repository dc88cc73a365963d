/*
 * Reads, validates and writes rows of the LocaisFat table, keyed by branch (Filial) plus code, for
 * the LocalFaturamento model. Each database method opens its own SqlConnection from
 * Parametro.Conexao. The write methods run their statement and a LogDAL entry inside one
 * transaction, which is rolled back when an exception reaches the catch. Incluir and Alterar first
 * run Consistir, whose concatenated messages must be empty, and then use the two-argument Ler as
 * an existence check before writing; Excluir does only the existence check. Validation and lookups
 * report through strings where empty means success, while database failures are rethrown as new
 * Exceptions carrying the inner message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
 
using Modelo.Cadastro;
using Persistencia.Financeiro;
using Servico;

namespace Persistencia.Cadastro
{    
    /// <summary>
    /// The data and validation methods are static; only the four members at the end are instance
    /// methods.
    /// </summary>
    public class LocalFaturamentoDAL
    {
        #region Metodos Staticos        
        /// <summary>
        /// Uses the given object both as the key and as the output: it looks up the row by
        /// CodFilial and Codigo and overwrites the object's fields in place. Returns an empty
        /// string when a row is found, or a "Não existe" message naming the code when none is.
        /// </summary>
        public static string Ler(LocalFaturamento local)
        {
            string result = "";
            SqlDataReader leitor = null;

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();
                SqlCommand sqlComando = sqlConnection.CreateCommand();
                sqlComando.Connection = sqlConnection;
                try
                {
                    #region Query
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Filial, ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    // When ContaCaixa is null, the query substitutes the Codigo of the first row
                    // returned from CaixaContas, so CodCaixa can come back filled even though the
                    // stored column is empty. Serie, ModeloNota and ECF fall back to empty strings
                    // instead.
                    sql += " coalesce(ContaCaixa, (select top 1 Codigo from CaixaContas)) as ContaCaixa, ";
                    sql += " coalesce(Serie, '') as Serie, ";
                    sql += " coalesce(ModeloNota, '') as ModeloNota, ";
                    sql += " coalesce(ECF, '') as ECF ";
                    sql += "   from LocaisFat ";
                    sql += "  where Filial  = @Filial ";
                    sql += "    and Codigo  = @Codigo ";
                    #endregion Query

                    sqlComando.CommandText = sql;
                    // SqlClient binds parameters by name, so adding @Codigo before @Filial does
                    // not matter.
                    sqlComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    sqlComando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                    leitor = sqlComando.ExecuteReader();

                    // achou records whether any row came back. With top 1 the loop body runs at
                    // most once, and when nothing matches, local keeps the values the caller
                    // passed in.
                    bool achou = false;
                    while (leitor.Read())
                    {
                        achou = true;                        
						
                        local.Codigo = leitor["Codigo"].ToString();
						local.CodFilial = leitor["Filial"].ToString();
						local.Nome = leitor["Nome"].ToString();
						local.CodCaixa = leitor["ContaCaixa"].ToString();
						local.CodSerie = leitor["Serie"].ToString();
						local.ModeloNota = leitor["ModeloNota"].ToString();
						local.CodECF = leitor["ECF"].ToString();
                    }
                    if (!achou)
                    {
                        result = "Não existe local de faturamento " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a failed query, is rethrown as a plain Exception
                    // whose text holds this prefix plus the inner message; the original exception
                    // object is not passed along as InnerException.
                    throw new Exception("LocalFataturamentoDAL - Falha na leitura de local de faturamento. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Quick existence check. Returns an empty string when at least one row has the branch and code, and
        /// "Não Existe" otherwise. Callers test for the empty string, not for a boolean.
        /// </summary>
        public static string Ler(String codFilial, String codigo)
        {
            string result = "";
            SqlDataReader leitor = null;

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();

                SqlCommand sqlComando = sqlConnection.CreateCommand();
                sqlComando.Connection = sqlConnection;
                try
                {
                    // The count is filtered by Filial and Codigo, so only a code present under the
                    // given branch counts as existing.
                    sqlComando.CommandText = "select count(*) from LocaisFat where Filial = @Filial and Codigo = @Codigo ";
                    sqlComando.Parameters.Clear();
                    sqlComando.Parameters.Add(new SqlParameter("@Filial", codFilial));
                    sqlComando.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from ExecuteScalar as a boxed int, so the cast holds.
                    // Any positive count, including more than one matching row, means the location
                    // exists.
                    int quant = (int)sqlComando.ExecuteScalar();
                    if (quant == 0)
                    {
                        result = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("LocalFaturamentoDAL - Falha na leitura rápida de local de faturamento. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return result;
            }
        }
       
        /// <summary>
        /// Inserts a new location. Instead of returning messages, it throws when Consistir reports
        /// errors or when the branch-and-code pair already exists. It returns an empty string on
        /// success.
        /// </summary>
        public static String Incluir(LocalFaturamento local)
        {
            String sRetorno = LocalFaturamentoDAL.Consistir(local);
            if (!sRetorno.Equals(""))
            {
                throw new Exception("LocalFaturamentoDAL - Erros detectados. \n" + sRetorno);
            }
            // The quick Ler returns "" when the row exists, so an empty reply here means a
            // duplicate and aborts the insert. This check runs on its own connection before the
            // transaction is opened.
            if (LocalFaturamentoDAL.Ler(local.CodFilial, local.Codigo).Equals(""))
            {
                throw new Exception("LocalFaturamentoDAL - Já existe o local.");
            }            
            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();

                SqlCommand sqlComando = sqlConnection.CreateCommand();
                SqlTransaction sqlTransacao = sqlConnection.BeginTransaction();

                sqlComando.Connection = sqlConnection;
                sqlComando.Transaction = sqlTransacao;
                try
                {
                    #region Comando de Inclusao
                    // Empresa is written as the literal '001' and ECF as null regardless of
                    // local.CodECF, so an ECF value set on the object is not stored by this
                    // insert.
                    sqlComando.CommandText = " insert into LocaisFat "
                                        + " (Empresa, Filial, Codigo, Nome, ContaCaixa, Serie, ModeloNota, ECF, Edicao, Operador) "
                                        + " Values ('001', @Filial, @Codigo, @Nome, @ContaCaixa, @Serie, @ModeloNota, null, @Edicao, @Operador)";
                    sqlComando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                    sqlComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    sqlComando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
					sqlComando.Parameters.Add(new SqlParameter("@ContaCaixa", local.CodCaixa));
					sqlComando.Parameters.Add(new SqlParameter("@Serie", local.CodSerie));
					sqlComando.Parameters.Add(new SqlParameter("@ModeloNota", local.ModeloNota));
                    // Edicao is a 16-digit stamp of the current local time, from the four-digit
                    // year through hundredths of a second. Because it has fixed width and digits
                    // only, text order matches time order.
                    sqlComando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    // A null operator code is stored as database NULL; Alterar stores an empty
                    // string in the same case.
                    sqlComando.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                    sqlComando.ExecuteNonQuery();
                    #endregion Comando de Inclusao

                    #region Log
                    // The log entry is written after the insert and before Commit, so if
                    // LogDAL.Incluir throws, the catch rolls back the uncommitted insert too.
                    LogDAL.Incluir(Comum.CodOperador, "LocalFataturamento", local.Codigo, "INCL", local.Codigo);
                    #endregion Log

                    sqlTransacao.Commit();
                }
                catch (Exception ex)
                {
                    // The transaction was created before the try, so Rollback runs here before the
                    // wrapping exception is thrown, and a failed inclusion leaves no committed
                    // LocaisFat row.
                    if (sqlTransacao != null)
                    {
                        sqlTransacao.Rollback();
                    }
                    throw new Exception("LocalFaturamentoDAL - Falha na inclusão de local de faturamento. \n" + ex.Message);
                }
                finally
                {
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Updates Nome, ContaCaixa, Serie, ModeloNota, Edicao and Operador of an existing location
        /// found by Filial and Codigo; the key columns cannot be changed this way. The returned
        /// sRetorno is "" whenever this point is reached, because a non-empty validation result
        /// throws earlier.
        /// </summary>
        public static String Alterar(LocalFaturamento local)
        {
            string sRetorno = LocalFaturamentoDAL.Consistir(local);
            if (!sRetorno.Equals(""))
            {
                throw new Exception("LocalFaturamentoDAL - Erros detectados. \n" + sRetorno);
            }
            // Here the test is the reverse of Incluir: a non-empty reply from the quick Ler means
            // the row is missing, so the update is refused.
            if (!LocalFaturamentoDAL.Ler(local.CodFilial, local.Codigo).Equals(""))
            {
                throw new Exception("LocalFaturamentoDAL - Não existe o local.");
            }

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();

                SqlCommand sqlComando = sqlConnection.CreateCommand();
                SqlTransaction sqlTransacao = sqlConnection.BeginTransaction();

                sqlComando.Connection = sqlConnection;
                sqlComando.Transaction = sqlTransacao;
                try
                {
                    #region Comando de Alteracao
                    sqlComando.CommandText = " update LocaisFat set "
                                           + "  Nome = @Nome, "
                                           + "  ContaCaixa = @ContaCaixa, "
                                           + "  Serie = @Serie, "
                                           + "  ModeloNota = @ModeloNota, "
                                           + "  Edicao = @Edicao, "
                                           + "  Operador = @Operador "
                                           + "  where Filial = @Filial   "
                                           + "    and Codigo = @Codigo ";
                    sqlComando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                    sqlComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    sqlComando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
					sqlComando.Parameters.Add(new SqlParameter("@ContaCaixa", local.CodCaixa));
					sqlComando.Parameters.Add(new SqlParameter("@Serie", local.CodSerie));
					sqlComando.Parameters.Add(new SqlParameter("@ModeloNota", local.ModeloNota));
                    sqlComando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    // A null operator code is written as an empty string rather than NULL.
                    sqlComando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                    sqlComando.ExecuteNonQuery();
                    #endregion Comando de Alteracao

                    #region Log
                    // As with inclusion, the log entry is keyed by the code alone and is committed
                    // or rolled back together with the update.
                    LogDAL.Incluir(Comum.CodOperador, "LocalFataturamento", local.Codigo, "ALTE", local.Codigo);
                    #endregion Log

                    sqlTransacao.Commit();
                }
                catch (Exception ex)
                {
                    if (sqlTransacao != null)
                    {
                        sqlTransacao.Rollback();
                    }
                    throw new Exception("LocalFaturamentoDAL - Falha na alteração de local de faturamento. \n" + ex.Message);
                }
                finally
                {
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return sRetorno;
            }
        }

        /// <summary>
        /// Deletes the row for the object's Filial and Codigo. Only existence is checked; Consistir
        /// is not run, so a location whose fields fail validation can still be removed. Returns an
        /// empty string on success.
        /// </summary>
        public static String Excluir(LocalFaturamento local)
        {
            string result = "";

            if (!LocalFaturamentoDAL.Ler(local.CodFilial, local.Codigo).Equals(""))
            {
                throw new Exception("LocalFaturamentoDAL - Não existe o local.");
            }

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();

                SqlCommand sqlComando = sqlConnection.CreateCommand();
                SqlTransaction sqlTransacao = sqlConnection.BeginTransaction();

                sqlComando.Connection = sqlConnection;
                sqlComando.Transaction = sqlTransacao;
                try
                {
                    sqlComando.CommandText = " delete from LocaisFat "
                                           + "  where Filial = @Filial "
                                           + "    and Codigo = @Codigo ";
                    sqlComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    sqlComando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                    sqlComando.ExecuteNonQuery();
                    #region Log
                    // The exclusion log uses branch and code joined by a space as both key and
                    // description. For example, branch "01" and code "A1" give "01 A1", whereas
                    // the inclusion and change logs record the code alone.
                    LogDAL.Incluir(Comum.CodOperador, "LocalFataturamento", local.CodFilial + " "+local.Codigo, "EXCL", local.CodFilial + " " + local.Codigo);
                    #endregion Log
                    sqlTransacao.Commit();
                }
                catch (Exception ex)
                {
                    if (sqlTransacao != null)
                    {
                        sqlTransacao.Rollback();
                    }
                    throw new Exception("LocalFaturamentoDAL - Falha na exclusão de local de faturamento. \n" + ex.Message);
                }
                finally
                {
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return result;
            }
        }
        #endregion Metodos Staticos

        #region Validação 
        /// <summary>
        /// Runs the field checks in this order: code, branch, name, cash account, invoice model. It
        /// concatenates their messages, and each failed check adds one line ending in
        /// Environment.NewLine, so an empty result means every check passed. ConsistirSerie and
        /// ConsistirECF are not called here.
        /// </summary>
        public static String Consistir(LocalFaturamento local)
        {
            String retorno = "";
            retorno += LocalFaturamentoDAL.ConsistirCodigo(local.Codigo);
            retorno += LocalFaturamentoDAL.ConsistirFilial(local.CodFilial);
			retorno += LocalFaturamentoDAL.ConsistirNome(local.Nome);
			retorno += LocalFaturamentoDAL.ConsistirCaixa(local.CodCaixa);
			retorno += LocalFaturamentoDAL.ConsistirModeloNota(local.ModeloNota);
            return retorno;
        }

        public static String ConsistirCodigo(String codigo)
        {
            string retorno = "";
            // Accepts 1 to 6 characters, each an ASCII digit or uppercase letter. For example,
            // "A01" passes, while "a01", "1234567" and an empty code fail. The code is not cleaned
            // with LimparCaracteres first, unlike the other checks, and a null code makes
            // Regex.IsMatch throw ArgumentNullException.
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }
        
        public static String ConsistirFilial(String x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            // Any non-empty reply from FilialDAL.Consistir marks the branch as invalid, and the
            // message shows the cleaned value rather than the original.
            if (!FilialDAL.Consistir(x).Equals(""))
            {
                retorno = "Filial Inválida. " + x + Environment.NewLine;
            }
            return retorno;
        }

		public static String ConsistirNome(String x)
        {			
            x = Servico.Util.LimparCaracteres(x);
            // ConsistirAlfa is given a limit of 15. Any text it returns is replaced by one generic
            // message, so its own wording never reaches the caller.
            string retorno = Servico.Util.ConsistirAlfa(x, 15);
            if (!retorno.Equals(""))
                retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

		public static String ConsistirCaixa(String x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            // A blank cash account passes without a lookup. Otherwise CaixaDAL.Ler must return ""
            // for the account to be accepted.
            if (!x.Trim().Equals(""))
            {
                if (!Persistencia.Financeiro .CaixaDAL.Ler(x).Equals(""))
                {
                    retorno = "Caixa inválido. " + x + Environment.NewLine;
                }            
            }
            return retorno;
        }

		public static String ConsistirSerie(String filial, String codigo)
        {
            string retorno = "";
            filial = Servico.Util.LimparCaracteres(filial);
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (!codigo.Trim().Equals(""))
            {
                // The series is looked up by both branch and code, so the same code can be valid
                // under one branch and rejected under another. A blank code skips the lookup.
                if (!SerieNotaDAL.Ler(filial, codigo).Equals(""))
                {
                    retorno = "Erro Série " + filial + " " + codigo + Environment.NewLine;
                }            
            }
            return retorno;
        }

		public static String ConsistirModeloNota(String x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!x.Trim().Equals(""))
            {
            }
            return retorno;
        }

		public static String ConsistirECF(String x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!x.Trim().Equals(""))
            {
            }
            return retorno;
        }        
        #endregion

        #region Metodos Dinâmicos
        /// <summary>
        /// Loads every location across all branches, ordered by Codigo only, so equal codes from
        /// different branches end up next to each other. There is no coalesce here; null columns
        /// still become "" because DBNull's ToString returns an empty string. ECF is not selected,
        /// so CodECF keeps the model's default.
        /// </summary>
        public static IList<LocalFaturamento> GetTable()
        {
            IList<LocalFaturamento> list = new List<LocalFaturamento>();

            SqlDataReader leitor = null;

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();

                SqlCommand sqlComando = sqlConnection.CreateCommand();
                sqlComando.Connection = sqlConnection;
                try
                {
                    #region Query
                    string sql = "";
                    sql += " select  ";
                    sql += " Filial,  ";
                    sql += " Codigo,  ";
                    sql += " Nome,  ";
                    sql += " ContaCaixa,  ";
                    sql += " Serie,  ";
                    sql += " ModeloNota  ";                    
                    sql += " from LocaisFat ";
					sql += " order by Codigo ";
                    #endregion Query

                    sqlComando.CommandText = sql;
                    leitor = sqlComando.ExecuteReader();
                    while (leitor.Read())
                    {
                        LocalFaturamento local = new LocalFaturamento();
                        local.CodFilial = leitor["Filial"].ToString();
                        local.Codigo = leitor["Codigo"].ToString();
						local.Nome = leitor["Nome"].ToString();
						local.CodCaixa = leitor["ContaCaixa"].ToString();
						local.CodSerie = leitor["Serie"].ToString();
						local.ModeloNota = leitor["ModeloNota"].ToString();						

                        list.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("LocalFaturamentoDAL - Falha na coleta de LocaisFat. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (sqlConnection != null)
                    {
                        sqlConnection.Close();
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Only builds the SQL text and does not run it; the query has no where or order by clause.
        /// The case expressions turn nulls into '' like the coalesce calls in Ler, except that a
        /// null ContaCaixa stays '' here instead of taking a CaixaContas code.
        /// </summary>
        public static string GetQuery()
        {
            #region Query
            string sql = "";
            // The search returns the first column, the code; it lists every location.
            sql += " select  ";
            sql += " Codigo,  ";
            sql += " Filial,  ";
            sql += " Nome,  ";
            sql += " case ";
            sql += "   when ContaCaixa is null then '' ";
            sql += "   else ContaCaixa ";
            sql += "  end as ContaCaixa, ";
            sql += " case ";
            sql += "   when Serie is null then '' ";
            sql += "   else Serie ";
            sql += "  end as Serie, ";
            sql += " case ";
            sql += "   when ModeloNota is null then '' ";
            sql += "   else ModeloNota ";
            sql += "  end as ModeloNota, ";
            sql += " case ";
            sql += "   when ECF is null then '' ";
            sql += "   else ECF ";
            sql += "  end as ECF   ";
            sql += "   from LocaisFat ";
            #endregion Query
            return sql;
        }
        #endregion Método Dinâmico
        /// <summary>
        /// These four members return fixed values and, unlike the static data methods, need a
        /// LocalFaturamentoDAL instance to be called.
        /// </summary>
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Locais de Faturamento"; }
    }
}
