/*
 * Reads, validates, inserts, updates and deletes rows of the CatCredito table through ADO.NET, and
 * supplies SQL text for combo lists and general queries. Incluir and Alterar first run Consistir;
 * all three write methods then call the short Ler(string) to check existence. Each write then runs
 * its statement and a LogDAL.Incluir audit entry inside one TransactionScope, which is completed
 * only after both calls return. Each Ler and write method opens its own connection from
 * Parametro.Conexao, and database failures are rethrown as a new Exception whose message starts
 * with "CategoriaCreditoDAL -" followed by the inner message. Validation problems come back as
 * text rather than exceptions, one message per failing field.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;
using System.Transactions;
using Servico;
using System.Text.RegularExpressions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Static data-access helpers for credit categories; only GetLargura and GetAltura are instance
    /// members, so every other call needs no object.
    /// </summary>
    public class CategoriaCreditoDAL
    {
        #region Leitura
        /// <summary>
        /// Loads the row whose Codigo equals local.Codigo and copies its fields into the same
        /// object, so the caller's instance is both the key and the result; returns an empty string
        /// when found and a "Não existe" message naming the code when not.
        /// </summary>
        public static string Ler(CategoriaCredito local)
        {
            string erro = "";
            SqlDataReader reader = null;
            // The using block disposes the connection even when the catch below rethrows; the
            // finally also closes the reader first, while the connection is still open.
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comm = conexao.CreateCommand();
                comm.Connection = conexao;

                try
                {
                    // The CASE columns StatusNome and ClasseNome are selected but not copied into
                    // the object; only the columns read in the loop below reach it.
                    String s = "";
                    s += " select top 1 ";
                    s += " Codigo, ";
                    s += " Nome, ";
                    s += " Limite, ";
                    s += " AtrasoMaximo, ";
                    s += " PrazoMaximo, ";
                    s += " PrazoMaxMedio,  ";
                    s += " PrazoMaximo, ";
                    s += " PrazoMinMedio, ";
                    s += " PrazoMinimo, ";
                    s += " PercDescMax, ";
                    s += " PercDescMin, ";
                    s += " VrDescMax, ";
                    s += " VrDescMin, ";
                    s += " TaxaPermanencia, ";
                    s += " MultaAtraso, ";
                    s += " TextoCobranca, ";
                    s += " Edicao, ";
                    s += " Operador, ";
                    s += " EspeciePadrao, ";
                    s += " Estatus, ";
                    s += " case";
                    s += "   when Estatus = 'A' then 'Ativo' ";
                    s += "   when Estatus = 'B' then 'Bloqueado' ";
                    s += "   else 'Inativo' ";
                    s += " end as StatusNome, ";
                    s += " Padrao, ";
                    s += " PercDescRev, ";
                    s += " FlagDebCred, ";
                    s += " TabelaDebCred, ";
                    s += " Classe, ";
                    s += " case";
                    s += "   when Classe = 'N' then 'Normal' ";
                    s += "   when Classe = 'E' then 'Especial' ";
                    s += "   else 'Simples' ";
                    s += " end as ClasseNome, ";
                    s += " PrazoEspecial, ";
                    s += " DescontoEspecial, ";
                    s += " AceitaDinheiro, ";
                    s += " AceitaCheque, ";
                    s += " AceitaChequePre, ";
                    s += " AceitaChequeTerc, ";
                    s += " AceitaCartao, ";
                    s += " AceitaDupl, ";
                    s += " AceitaPromis, ";
                    s += " LimiteMensal ";
                    s += "   from CatCredito ";
                    s += "  where Codigo = @Codigo ";

                    comm.CommandText = s;
                    // The code travels as a parameter, so its characters never become part of the
                    // SQL text.
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    reader = comm.ExecuteReader();

                    bool encontrou = false;
                    // Because of "top 1", the loop runs at most once; the flag records whether
                    // that single row existed.
                    while (reader.Read())
                    {
                        encontrou = true;
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        // Numbers go through ToString and decimal.Parse, both using the current
                        // culture, so they round-trip; a NULL column gives DBNull, whose text is
                        // empty, so Parse throws and the catch below rewraps it.
                        local.Limite = decimal.Parse(reader["Limite"].ToString());
                        local.LimiteMensal = decimal.Parse(reader["LimiteMensal"].ToString());
                        local.MultaAtraso = decimal.Parse(reader["MultaAtraso"].ToString());
                        local.TextoCobranca = reader["TextoCobranca"].ToString();
                        local.Status = reader["Estatus"].ToString();
                        local.Classe = reader["Classe"].ToString();
                        local.PercDescRev = decimal.Parse(reader["PercDescRev"].ToString());
                        local.PrazoMaximo = decimal.Parse(reader["PrazoMaximo"].ToString());
                        local.PrazoMaxMedio = decimal.Parse(reader["PrazoMaxMedio"].ToString());
                        local.PercDescMax = decimal.Parse(reader["PercDescMax"].ToString());
                        local.VrDescMax = decimal.Parse(reader["VrDescMax"].ToString());
                        local.AtrasoMaximo = decimal.Parse(reader["AtrasoMaximo"].ToString());
                        local.PrazoMinimo = decimal.Parse(reader["PrazoMinimo"].ToString());
                        local.PrazoMinMedio = decimal.Parse(reader["PrazoMinMedio"].ToString());
                        local.PercDescMin = decimal.Parse(reader["PercDescMin"].ToString());
                        local.VrDescMin = decimal.Parse(reader["VrDescMin"].ToString());
                    }
                    if (!encontrou)
                    {
                        erro = "Não existe a categoria de crédito " + local.Codigo;

                        return erro;
                    }
                    return erro;

                }
                catch (Exception ex)
                {
                    // Only the inner message is kept in the new exception, so the original
                    // exception type and stack trace do not reach the caller.
                    throw new Exception("CategoriaCreditoDAL - Falha na leitura de categoria de crédito. \n" + ex.Message);

                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (conexao != null)
                        conexao.Close();
                }
            }

        }

        /// <summary>
        /// Existence check used by Incluir, Alterar and Excluir: returns an empty string when a row
        /// with this code exists and "Não Existe" when none does, so an empty result means "found",
        /// the reverse of a usual error flag.
        /// </summary>
        public static string Ler(string codigo)
        {
            string erro = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comm = conexao.CreateCommand();
                comm.Connection = conexao;
                try
                {
                    comm.CommandText = "select count(*) from CatCredito where Codigo = @Codigo ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from SQL Server as an int, so the direct cast holds; 0
                    // means the code is absent, and any other count is treated as found.
                    int achou = (int)comm.ExecuteScalar();
                    if (achou == 0)
                    {
                        erro = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CategoriaCreditoDAL - Falha na leitura rápida de categoria de crédito. \n" + ex.Message);
                }
                finally
                {
                    if (conexao != null)
                        conexao.Close();

                }
                return erro;
            }
        }
        #endregion

        #region Inclusao
        /// <summary>
        /// Inserts a new category; returns an empty string on success and signals every failure,
        /// including validation and duplicate code, by throwing.
        /// </summary>
        public static String Incluir(CategoriaCredito cat)
        {

            // Validation runs before any database access, so an invalid object never opens a
            // connection.
            string erro = Consistir(cat);
            if (!erro.Equals(""))
            {
                throw new Exception("CategoriaCreditoDAL - Erros detectados.\n" + erro);
            }
            // Ler returns an empty string when the code is already present, so an empty answer
            // here means a duplicate and stops the insert.
            if (Ler(cat.Codigo).Equals(""))
            {
                throw new Exception("CategoriaCreditoDAL - Já existe a categoria");
            }

            // ReadCommitted with a 60-second timeout; if the scope is disposed without Complete,
            // for example when the insert or the log call throws, the work is not committed.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conexao.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it enlists in the
                        // ambient transaction.
                        conexao.Open();
                        try
                        {

                            string s = "";
                            s += " insert into CatCredito ( ";
                            s += " Empresa, Codigo, Nome, Limite, AtrasoMaximo, PrazoMaxMedio,  ";
                            s += " PrazoMaximo, PrazoMinMedio, PrazoMinimo, PercDescMax, PercDescMin, ";
                            s += " VrDescMax, VrDescMin, TaxaPermanencia, MultaAtraso, TextoCobranca, ";
                            s += " Edicao, Operador, EspeciePadrao, ";
                            s += " Estatus, ";
                            s += " Padrao, PercDescRev, FlagDebCred, TabelaDebCred, ";
                            s += " Classe, ";
                            s += " PrazoEspecial, DescontoEspecial, AceitaDinheiro, ";
                            s += " AceitaCheque, AceitaChequePre, AceitaChequeTerc, AceitaCartao, AceitaDupl, ";
                            s += " AceitaPromis, LimiteMensal ";
                            s += " ) Values ( ";
                            // Columns not exposed on the object get fixed values here: Empresa
                            // '001', TaxaPermanencia 0, EspeciePadrao '$', Padrao 'X', FlagDebCred
                            // 'C', TabelaDebCred 'S', PrazoEspecial and DescontoEspecial 0, and
                            // 'S' for all seven Aceita columns.
                            s += " '001', @Codigo, @Nome, @Limite, @AtrasoMaximo, @PrazoMaxMedio, ";
                            s += " @PrazoMaximo, @PrazoMinMedio, @PrazoMinimo, @PercDescMax, @PercDescMin, ";
                            s += " @VrDescMax, @VrDescMin, 0, @MultaAtraso, @TextoCobranca, ";
                            // Edicao is a 16-digit local-time stamp down to hundredths of a
                            // second, built into the SQL text rather than passed as a parameter.
                            s += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                            s += " @Operador, ";
                            s += " '$', @Estatus, 'X', @PercDescRev, 'C', 'S', @Classe, ";
                            s += " 0, 0, 'S', 'S', 'S', 'S', 'S', 'S', 'S', @LimiteMensal ";
                            s += " ) ";
                            comm.CommandText = s;

                            comm.Parameters.Add(new SqlParameter("@Codigo", cat.Codigo));
                            comm.Parameters.Add(new SqlParameter("@Nome", cat.Nome));
                            comm.Parameters.Add(new SqlParameter("@Limite", cat.Limite));
                            comm.Parameters.Add(new SqlParameter("@LimiteMensal", cat.LimiteMensal));
                            comm.Parameters.Add(new SqlParameter("@AtrasoMaximo", cat.AtrasoMaximo));
                            comm.Parameters.Add(new SqlParameter("@PrazoMaxMedio", cat.PrazoMaxMedio));
                            comm.Parameters.Add(new SqlParameter("@PrazoMaximo", cat.PrazoMaximo));
                            comm.Parameters.Add(new SqlParameter("@PrazoMinMedio", cat.PrazoMinMedio));
                            comm.Parameters.Add(new SqlParameter("@PrazoMinimo", cat.PrazoMinimo));
                            comm.Parameters.Add(new SqlParameter("@PercDescMax", cat.PercDescMax));
                            comm.Parameters.Add(new SqlParameter("@PercDescMin", cat.PercDescMin));
                            comm.Parameters.Add(new SqlParameter("@VrDescMax", cat.VrDescMax));
                            comm.Parameters.Add(new SqlParameter("@VrDescMin", cat.VrDescMin));
                            comm.Parameters.Add(new SqlParameter("@MultaAtraso", cat.MultaAtraso));
                            comm.Parameters.Add(new SqlParameter("@TextoCobranca", cat.TextoCobranca));
                            comm.Parameters.Add(new SqlParameter("@Estatus", cat.Status));
                            comm.Parameters.Add(new SqlParameter("@PercDescRev", cat.PercDescRev));
                            comm.Parameters.Add(new SqlParameter("@Classe", cat.Classe));
                            // A null operator code is stored as an empty string, while the log
                            // call below receives CodOperador unchanged.
                            comm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                            comm.ExecuteNonQuery();

                            // The audit entry uses GetNome() as the table name, "INCL" as the
                            // action and the category code as both key and description.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, GetNome(), cat.Codigo, "INCL",cat.Codigo);

                            // Complete is the last step in the try, so it is reached only when
                            // both the insert and the log call succeeded.
                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CategoriaCreditoDAL - Falha na inclusão de categoria de crédito. \n" + ex.Message);
                        }

                        return "";
                    }
                }
            }
        }
        #endregion

        #region Alteracao
        /// <summary>
        /// Updates an existing category and returns the result of Consistir, which is empty at this
        /// point because any other value has already thrown.
        /// </summary>
        public static string Alterar(CategoriaCredito cat)
        {
            string erro = Consistir(cat);
            if (!erro.Equals(""))
            {
                throw new Exception("CategoriaCreditoDAL - Erros detectados.\n" + erro);
            }
            // A non-empty answer from Ler means the code is missing, so the update is refused
            // before a transaction is opened.
            if (!Ler(cat.Codigo).Equals(""))
            {
                throw new Exception("CategoriaCreditoDAL - Não existe a categoria de crédito.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            string s = "";
                            // Only the 18 fields checked by Consistir plus Edicao and Operador are
                            // rewritten; the fixed columns set at insert keep their stored values.
                            s += " update CatCredito set ";
                            s += " Nome = @Nome, ";
                            s += " Limite = @Limite, ";
                            s += " LimiteMensal = @LimiteMensal, ";
                            s += " MultaAtraso = @MultaAtraso, ";
                            s += " TextoCobranca = @TextoCobranca, ";
                            s += " Estatus = @Estatus, ";
                            s += " Classe = @Classe, ";
                            s += " PercDescRev = @PercDescRev, ";
                            s += " PrazoMaximo = @PrazoMaximo, ";
                            s += " PrazoMaxMedio = @PrazoMaxMedio, ";
                            s += " PercDescMax = @PercDescMax, ";
                            s += " VrDescMax = @VrDescMax, ";
                            s += " AtrasoMaximo = @AtrasoMaximo, ";
                            s += " PrazoMinimo = @PrazoMinimo, ";
                            s += " PrazoMinMedio = @PrazoMinMedio, ";
                            s += " PercDescMin = @PercDescMin, ";
                            s += " VrDescMin = @VrDescMin, ";

                            s += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            s += " Operador = @Operador ";
                            s += " where Codigo = @Codigo ";

                            comm.CommandText = s;
                            comm.Connection = conexao;

                            comm.Parameters.Add(new SqlParameter("@Codigo", cat.Codigo));
                            comm.Parameters.Add(new SqlParameter("@Nome", cat.Nome));
                            comm.Parameters.Add(new SqlParameter("@Limite", cat.Limite));
                            comm.Parameters.Add(new SqlParameter("@LimiteMensal", cat.LimiteMensal));
                            comm.Parameters.Add(new SqlParameter("@AtrasoMaximo", cat.AtrasoMaximo));
                            comm.Parameters.Add(new SqlParameter("@PrazoMaxMedio", cat.PrazoMaxMedio));
                            comm.Parameters.Add(new SqlParameter("@PrazoMaximo", cat.PrazoMaximo));
                            comm.Parameters.Add(new SqlParameter("@PrazoMinMedio", cat.PrazoMinMedio));
                            comm.Parameters.Add(new SqlParameter("@PrazoMinimo", cat.PrazoMinimo));
                            comm.Parameters.Add(new SqlParameter("@PercDescMax", cat.PercDescMax));
                            comm.Parameters.Add(new SqlParameter("@PercDescMin", cat.PercDescMin));
                            comm.Parameters.Add(new SqlParameter("@VrDescMax", cat.VrDescMax));
                            comm.Parameters.Add(new SqlParameter("@VrDescMin", cat.VrDescMin));
                            comm.Parameters.Add(new SqlParameter("@MultaAtraso", cat.MultaAtraso));
                            comm.Parameters.Add(new SqlParameter("@TextoCobranca", cat.TextoCobranca));
                            comm.Parameters.Add(new SqlParameter("@Estatus", cat.Status));
                            comm.Parameters.Add(new SqlParameter("@PercDescRev", cat.PercDescRev));
                            comm.Parameters.Add(new SqlParameter("@Classe", cat.Classe));
                            comm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));

                            // The affected-row count is ignored, so the existence check above is
                            // the only not-found signal for this method.
                            comm.ExecuteNonQuery();

                            // Logged with action "ALTE" inside the same scope as the update,
                            // before Complete.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, GetNome(), cat.Codigo, "ALTE",cat.Codigo);


                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CategoriaCreditoDAL - Falha na alteração de categoria de crédito. \n" + ex.Message);
                        }
                        return erro;
                    }
                }
            }
        }
        #endregion

        #region Exclusao
        /// <summary>
        /// Deletes a category by code; no Consistir call is made, so only the code needs to be
        /// meaningful, and the returned string is always empty on success.
        /// </summary>
        public static string Excluir(CategoriaCredito cat)
        {
            string erro = "";
            // Same inverted convention as Alterar: non-empty means the category does not exist.
            if (!Ler(cat.Codigo).Equals(""))
            {
                throw new Exception("CategoriaCreditoDAL - Não existe a categoria");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {

                            comm.CommandText = " delete from CatCredito where Codigo = @Codigo ";
                            comm.Parameters.Add(new SqlParameter("@Codigo", cat.Codigo));
                            comm.ExecuteNonQuery();

                            // Logged with action "EXCL" before Complete, so the delete and its
                            // audit call share one scope.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, GetNome(), cat.Codigo, "EXCL", cat.Codigo);


                            scope.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CategoriaCreditoDAL - Falha na exclusão de categoria de crédito. \n" + ex.Message);
                        }
                        return erro;
                    }
                }
            }
        }
        #endregion

        #region Consistencia
        /// <summary>
        /// Runs every field check in a fixed order and concatenates their messages, so the result
        /// lists all problems at once and an empty string means the object passed every check.
        /// </summary>
        public static string Consistir(CategoriaCredito local)
        {
            string erro = "";
            try
            {
                // A null code makes Regex.IsMatch throw an ArgumentNullException, which the catch
                // below turns into a consistency failure exception instead of a message.
                erro = erro + ConsistirCodigo(local.Codigo);
                erro = erro + ConsistirNome(local.Nome);
                // Numeric fields are turned into text with the current culture before being handed
                // to the Util validators.
                erro = erro + ConsistirLimite(local.Limite.ToString());
                erro = erro + ConsistirLimiteMensal(local.LimiteMensal.ToString());
                erro = erro + ConsistirMultaAtraso(local.MultaAtraso.ToString());
                erro = erro + ConsistirTextoCobranca(local.TextoCobranca);
                erro = erro + ConsistirStatus(local.Status);
                erro = erro + ConsistirClasse(local.Classe);
                erro = erro + ConsistirPercDescRev(local.PercDescRev.ToString());
                erro = erro + ConsistirPrazoMaximo(local.PrazoMaximo.ToString());
                erro = erro + ConsistirPrazoMaxMedio(local.PrazoMaxMedio.ToString());
                erro = erro + ConsistirPercDescMax(local.PercDescMax.ToString());
                erro = erro + ConsistirVrDescMax(local.VrDescMax.ToString());
                erro = erro + ConsistirAtrasoMaximo(local.AtrasoMaximo.ToString());
                erro = erro + ConsistirPrazoMinimo(local.PrazoMinimo.ToString());
                erro = erro + ConsistirPrazoMinMedio(local.PrazoMinMedio.ToString());
                erro = erro + ConsistirPercDescMin(local.PercDescMin.ToString());
                erro = erro + ConsistirVrDescMin(local.VrDescMin.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("CategoriaCreditoDAL - Falha na consistência de categoria de crédito. \n" + ex.Message);
            }
            return erro;
        }
        /// <summary>
        /// Accepts one to three characters drawn from digits and uppercase A to Z; "A1" passes,
        /// while "a1" and "ABCD" fail and produce a message ending in a newline.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            String erro = "";
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,3}$)"))
            {
                erro = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return erro;

        }
        /// <summary>
        /// Delegates to Util.ConsistirAlfa with 15 as the second argument.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            return Util.ConsistirAlfa(x, 15);
        }
        /// <summary>
        /// Limite and LimiteMensal share the same call: 2, 0 and 999999999 passed to
        /// Util.ConsistirNum.
        /// </summary>
        public static string ConsistirLimite(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 999999999);
        }
        public static string ConsistirLimiteMensal(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 999999999);
        }

        /// <summary>
        /// MultaAtraso uses 2, 0 and 100, the same arguments as the percentage fields below.
        /// </summary>
        public static string ConsistirMultaAtraso(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 100);
        }

        /// <summary>
        /// Delegates to Util.ConsistirAlfaBranco with 6 as the second argument.
        /// </summary>
        public static string ConsistirTextoCobranca(string x)
        {
            return Util.ConsistirAlfaBranco(x, 6);
        }
        /// <summary>
        /// The value is first passed through Util.LimparCaracteres, then tested against the pattern
        /// A|I|B; when it does not match, the message includes the cleaned value.
        /// </summary>
        public static string ConsistirStatus(string x)
        {
            String erro = "";
            x = Util.LimparCaracteres(x);
            if (!Regex.IsMatch(x.ToString(), "A|I|B")) erro = "Erro status. " + x + System.Environment.NewLine;
            return erro;
        }
        /// <summary>
        /// Same shape as ConsistirStatus with the pattern N|E|S; the message says "tipo" even
        /// though the field is Classe.
        /// </summary>
        public static string ConsistirClasse(string x)
        {
            String erro = "";
            x = Util.LimparCaracteres(x);
            if (!Regex.IsMatch(x.ToString(), "N|E|S"))
            {
                erro = "Erro tipo. " + x + System.Environment.NewLine;
            }
            return erro;
        }

        public static string ConsistirPercDescRev(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 100);
        }
        /// <summary>
        /// The Prazo and Atraso checks pass 0 as the second argument, unlike the money and
        /// percentage checks, which pass 2.
        /// </summary>
        public static string ConsistirPrazoMaximo(string x)
        {
            return Util.ConsistirNum(x, 0, 0, Convert.ToDecimal(10000));
        }

        public static string ConsistirPrazoMaxMedio(string x)
        {
            return Util.ConsistirNum(x, 0, 0, Convert.ToDecimal(10000));
        }

        public static string ConsistirPercDescMax(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 100);
        }

        public static string ConsistirVrDescMax(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 99999999);
        }

        public static string ConsistirAtrasoMaximo(string x)
        {
            return Util.ConsistirNum(x, 0, 0, Convert.ToDecimal(10000));
        }

        /// <summary>
        /// PrazoMinimo and PrazoMinMedio use 900 as the last argument, while PrazoMaximo,
        /// PrazoMaxMedio and AtrasoMaximo use 10000.
        /// </summary>
        public static string ConsistirPrazoMinimo(string x)
        {
            return Util.ConsistirNum(x, 0, 0, Convert.ToDecimal(900));
        }

        public static string ConsistirPrazoMinMedio(string x)
        {
            return Util.ConsistirNum(x, 0, 0, Convert.ToDecimal(900));
        }

        public static string ConsistirPercDescMin(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 100);
        }

        public static string ConsistirVrDescMin(string x)
        {
            return Util.ConsistirNum(x, 2, 0, 99999999);
        }
        #endregion

        #region ComboBox
        /// <summary>
        /// Returns every category's Nome and Codigo ordered by Codigo, filled into a new DataSet by
        /// PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            string s = " select " +
            "    Nome as Nome," +
            "    Codigo as Codigo" +
            "  from CatCredito " +
            "  order by Codigo ";

            PesquisaDAL.Pesquisar(s, ds);

            return ds;
        }
        #endregion

        #region Query
        /// <summary>
        /// Returns the SELECT text without a WHERE clause, with the same CASE labels as Ler:
        /// Estatus 'A' is Ativo, 'B' is Bloqueado and anything else is Inativo; Classe 'N' is
        /// Normal, 'E' is Especial and anything else is Simples.
        /// </summary>
        public static string GetQuery()
        {
            string s = " select " +
            "   Codigo, Nome, Limite, AtrasoMaximo, PrazoMaximo, PrazoMaxMedio,  " +
            " PrazoMaximo, PrazoMinMedio, PrazoMinimo, PercDescMax, PercDescMin, " +
            " VrDescMax, VrDescMin, TaxaPermanencia, MultaAtraso, TextoCobranca, " +
            " Edicao, Operador, EspeciePadrao, " +
            " Estatus, " +
            " case" +
            "   when Estatus = 'A' then 'Ativo' " +
            "   when Estatus = 'B' then 'Bloqueado' " +
            "   else 'Inativo' " +
            " end as StatusNome, " +
            " Padrao, PercDescRev, FlagDebCred, TabelaDebCred, " +
            " Classe, " +
            " case" +
            "   when Classe = 'N' then 'Normal' " +
            "   when Classe = 'E' then 'Especial' " +
            "   else 'Simples' " +
            " end as ClasseNome, " +
            " PrazoEspecial, DescontoEspecial, AceitaDinheiro, " +
            " AceitaCheque, AceitaChequePre, AceitaChequeTerc, AceitaCartao, AceitaDupl, " +
            " AceitaPromis, LimiteMensal " +
            "   from CatCredito ";
            return s;
        }
        #endregion

        #region Dependencia
        /// <summary>
        /// Instance members returning 600 each; GetLargura and GetAltura need an object of this
        /// class, unlike the other helpers.
        /// </summary>
        public int GetLargura()
        {
            return 600;
        }
        public int GetAltura()
        {
            return 600;
        }
        /// <summary>
        /// Returns the fixed string "fmCatCredito".
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmCatCredito";
        }
        /// <summary>
        /// Also the name sent to LogDAL.Incluir by all three write methods, so changing it changes
        /// how their audit entries are recorded.
        /// </summary>
        public static string GetNome()
        {
            return "CategoriaCredito";
        }
        #endregion
    }
}
