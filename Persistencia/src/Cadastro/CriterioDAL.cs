/*
 * Stores and reloads a list of strings in the Criterios table, one list per operator and screen
 * code. Gravar first checks the pair through Consistir. It then uses the count query in
 * Ler(Criterio) to choose between insert and update. Next it strips the separator and some control
 * characters from each item, joins the items with ';' and spreads the text over the Variaveis1 and
 * Variaveis2 columns. Ler(codigo, operador) reverses this by joining the two columns and splitting
 * on ';'. Validation problems come back as strings, while database failures are rethrown as an
 * Exception that carries only the inner message.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Modelo.Cadastro;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class CriterioDAL
    {

        /// <summary>
        /// Loads the stored list for one operator and screen. Both columns are trimmed and joined
        /// before splitting, so a list saved by Gravar as "a;b;" comes back as {"a","b",""} because
        /// of the trailing separator. If no row matches, the loop never runs and the result is
        /// whatever Variaveis a new Criterio holds.
        /// </summary>
        public static string[] Ler(string codigo, string operador)
        {
            Criterio local = new Modelo.Cadastro.Criterio();
            local.CodOperador = operador;
            local.CodTela = codigo; 
            SqlDataReader leitor = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Variaveis1, ";
                    sql += " Variaveis2 ";
                    sql += " from Criterios ";
                    sql += " where Operadore = @CodOperador ";
                    sql += "   and Tela = @CodTela ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodOperador", local.CodOperador));
                    cmd.Parameters.Add(new SqlParameter("@CodTela", local.CodTela)); 
                    leitor = cmd.ExecuteReader();
                    // With top 1 in the query, this loop runs at most once.
                    while (leitor.Read())
                    {
                        // Carregar valores
                        local.Variavel = leitor["Variaveis1"].ToString().Trim() + leitor["Variaveis2"].ToString().Trim();
                        local.Variaveis = local.Variavel.Split(';');                        
                    }
                }
                catch (Exception ex)
                {
                    // The wrapper keeps only the inner message text; the original exception is not
                    // attached as InnerException.
                    throw new Exception("CriterioDAL - Falha na leitura de Criterio. \n" + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The using block would dispose
                    // the connection anyway.
                    if (leitor != null) { leitor.Close(); }
                    if (conn != null) { conn.Close(); }
                }
                return local.Variaveis;
            }
        }

        /// <summary>
        /// Existence check used by Gravar. It returns "Não Existe" when no row has this screen and
        /// operator, and an empty string when one or more rows do. Only CodTela and CodOperador of
        /// the argument are read.
        /// </summary>
        public static string Ler(Criterio criterio)
        {
            string retorno = "";
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from Criterios where Tela = @Codigo and Operadore = @CodOperador";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", criterio.CodTela));
                    cmd.Parameters.Add(new SqlParameter("@CodOperador", criterio.CodOperador));
                    // SQL Server returns count(*) as an int, so the direct cast holds.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("CriterioDAL - Falha na leitura rápida de critério. \n" + ex.Message);
                }
                finally
                {
                    if (conn != null) { conn.Close(); }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Saves the list for a screen and operator. It returns an empty string on success or the
        /// validation text from Consistir. Variaveis holds the same array reference as the caller's
        /// argument, so the character stripping below also changes the caller's array.
        /// </summary>
        public static string Gravar(string codigo, string operador, string[] variaveis)
        {
            Criterio local = new Modelo.Cadastro.Criterio();
            local.CodTela = codigo;
            local.CodOperador = operador;
            local.Variaveis = variaveis;
            
            // Consistir

            string retorno2 = Consistir(local);
            if (!retorno2.Equals("")) { return retorno2; }

            // Validar se é incluir ou alterar ------------------------------------------------------------

            bool incluir = false;
            // A non-empty answer from Ler means no row exists yet, so the save becomes an insert.
            // An empty answer means the existing row is updated.
            if (!Ler(local).Equals(""))
            {
                incluir = true;
            }

            // Montar string só de variaveis --------------------------------------------------------------

            int alinha = local.Variaveis.Length;
            local.Variavel = "";
            for (int inx1 = 0; inx1 < alinha; inx1++)
            {
                // ';' is removed because it is the separator Ler splits on; left in, one item
                // would come back as two. The apostrophe, NUL, carriage return and escape
                // characters are stripped as well. Trim is applied only to the appended copy, so
                // the array keeps any surrounding spaces.
                local.Variaveis[inx1] = local.Variaveis[inx1].Replace(";", "");
                local.Variaveis[inx1] = local.Variaveis[inx1].Replace("'", "");
                local.Variaveis[inx1] = local.Variaveis[inx1].Replace(((char)0).ToString(), "");
                local.Variaveis[inx1] = local.Variaveis[inx1].Replace(((char)13).ToString(), "");
                local.Variaveis[inx1] = local.Variaveis[inx1].Replace(((char)27).ToString(), "");
                // Every item, the last included, is followed by ';'. For example, {"x"," y "}
                // becomes "x;y;".
                local.Variavel = local.Variavel + local.Variaveis[inx1].Trim() + ";";
            }

            // Preencher as variaveis do modelo ------------------------------------------------------------

            local.Variaveis1 = "";
            local.Variaveis2 = "";
            // Up to 1000 characters are stored whole in Variaveis1. Longer text keeps its
            // first 1000 characters in Variaveis1 and the rest in Variaveis2.
            if (!(local.Variavel.Length > 1000))
            {
                // Exactly 1000 characters still fits here, and Variaveis2 stays empty.
                local.Variaveis1 = local.Variavel;
            }
            else
            {
                local.Variaveis1 = local.Variavel.Substring(0,1000);
                local.Variaveis2 = local.Variavel.Substring(1000);
            }

            // Persistir -----------------------------------------------------------------------------------

            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout =  TimeSpan.FromSeconds(60.0)
            };
            // The connection is opened inside the scope, so it takes part in the transaction. If
            // anything throws before Complete, disposing the scope rolls the write back.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            if (incluir)
                            {
                                sql += " insert into Criterios ( ";
                                sql += " Operadore,  ";
                                sql += " Tela, ";
                                sql += " SubTela, ";
                                sql += " Variaveis1, ";
                                sql += " Variaveis2, ";
                                sql += " Edicao, ";
                                sql += " Operador ";
                                sql += " ) Values ( ";
                                sql += " @CodOperador, ";
                                sql += " @CodTela, ";
                                // SubTela is always written as a single space.
                                sql += " ' ', ";
                                sql += " @Variaveis1, ";
                                sql += " @Variaveis2, ";
                                // Edicao is the local clock formatted as 16 digits, from year down
                                // to hundredths of a second, and placed directly in the SQL text.
                                sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                sql += " @Operador ";
                                sql += " )";
                            }
                            if (!incluir)
                            {
                                sql += " update Criterios set ";
                                sql += " Variaveis1 = @Variaveis1, ";
                                sql += " Variaveis2 = @Variaveis2, ";
                                sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                sql += " Operador = @Operador ";
                                sql += " where Operadore = @CodOperador ";
                                sql += "   and Tela      = @CodTela ";                                
                            }
                            cmd.CommandText = sql;

                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@CodOperador", local.CodOperador));
                            // The screen code is upper-cased for both the insert value and the
                            // update's where clause. The reads in this class use the code as
                            // passed.
                            cmd.Parameters.Add(new SqlParameter("@CodTela", local.CodTela.ToUpper()));
                            cmd.Parameters.Add(new SqlParameter("@Variaveis1", local.Variaveis1));
                            cmd.Parameters.Add(new SqlParameter("@Variaveis2", local.Variaveis2));
                            // Operadore holds the criterion's operator. The Operador column
                            // records Comum.CodOperador, or an empty string when that is null.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            cmd.ExecuteNonQuery();

                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CriterioDAL - Falha na edição de Criterio. \n" + ex.Message);
                        }
                        // Reached only after Complete; any failure has already thrown from the
                        // catch above.
                        return "";
                    }
                }
            }
        }

        #region auxiliares

        /// <summary>
        /// Joins the messages of both checks; an empty result means the pair is accepted.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.Criterio local)
        {
            string erro = "";
            erro += ConsistirOperador(local.CodOperador);
            erro += ConsistirTela(local.CodTela);

            return erro;
        }

        public static string ConsistirOperador(string x)
        {
            string ret = "";
            ret = OperadorDAL.Consistir(x);
            // Any non-empty answer from OperadorDAL.Consistir is replaced by this one message plus
            // a line break, so its own text is not passed on.
            if (!ret.Equals("")) ret = "Operador Inválido. " + x + Environment.NewLine;

            return ret;
        }

        /// <summary>
        /// When TelaDAL.Ler answers with a non-empty string, a Tela is inserted with this code and
        /// a placeholder name and description, and the error is cleared. This check therefore
        /// returns an empty string unless one of the calls throws.
        /// </summary>
        public static string ConsistirTela(string x)
        {
            string ret = "";
            ret = TelaDAL.Ler(x);
            if (!ret.Equals(""))
            {
                Modelo.Cadastro.Tela local = new Modelo.Cadastro.Tela();
                local.Codigo = x; local.Nome = "Não definida"; local.Descricao = "Criada por falta";
                TelaDAL.Incluir(local);
                ret = "";
            }

            return ret;
        }

        #endregion
    }
}
