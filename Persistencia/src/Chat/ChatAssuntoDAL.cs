/*
 * Provides create, read, update and delete access to the ChatAssuntos table (Codigo, Nome,
 * Categoria), along with field validation and lookup queries for Modelo.Chat.ChatAssunto objects.
 * Every write first runs Consistir and then an existence check through Ler, and only after that
 * opens a TransactionScope. Inside the scope it runs the SQL statement and a LogDAL.Incluir call,
 * then calls Complete. Ler and the validators report problems by returning a message string, where
 * an empty string means success. The write methods instead throw an Exception whose message is
 * prefixed with "ChatAssuntoDAL".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo;
using Modelo.Cadastro;
using Persistencia.Chat;


namespace Persistencia.Chat
{
    public class ChatAssuntoDAL
    {
        /// <summary>
        /// Fills the passed object in place from the row whose Codigo matches local.Codigo. It
        /// returns "" when the row is found and "Não existe o assunto. " when it is not. Because of
        /// "top 1" the read loop runs at most once. Any database error is rethrown as a new
        /// Exception that carries only the original message text.
        /// </summary>
        public static string Ler(Modelo.Chat.ChatAssunto local)
        {
            string mensagem = "";
            SqlDataReader leitor = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string strsql = "";
                    strsql += " select top 1 ";
                    strsql += " Codigo, ";
                    strsql += " Nome, ";
                    strsql += " Categoria ";
                    strsql += " from ChatAssuntos ";
                    strsql += " where Codigo = @Codigo ";
                    cmd.CommandText = strsql;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    leitor = cmd.ExecuteReader();
                    // Stays true only if Read never returns a row, which is what produces the
                    // not-found message.
                    Boolean naoAchou = true;
                    while (leitor.Read())
                    {
                        naoAchou = false;
                        local.Codigo = leitor["Codigo"].ToString();
                        local.Nome = leitor["Nome"].ToString();
                        local.Categoria = leitor["Categoria"].ToString();
                    }
                    if (naoAchou)
                    {
                        mensagem = "Não existe o assunto. ";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("ChatAssuntoDAL - Falha na leitura de assunto. \n" + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection because the reader keeps the
                    // connection busy while it is open.
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return mensagem;
            } //using
        }
        /// <summary>
        /// Convenience overload that wraps a bare code in a new ChatAssunto and delegates to the
        /// object overload. The write methods use it as a pure existence test on its return value,
        /// and the filled object is discarded.
        /// </summary>
        public static string Ler(string x)
        {
            string mensagem = "";
            Modelo.Chat.ChatAssunto local = new Modelo.Chat.ChatAssunto();
            local.Codigo = x;
            mensagem = Ler(local);
            return mensagem;
        }
        /// <summary>
        /// Inserts a new subject after validation and a uniqueness check. The insert and its log
        /// entry happen inside one ReadCommitted scope with a 60-second timeout. It returns "" on
        /// success and throws on every failure path.
        /// </summary>
        public static string Incluir(Modelo.Chat.ChatAssunto local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string categoria = local.Categoria;
            // Consistir concatenates one line per invalid field. For example, an empty code with
            // category "X" yields two lines, and both are reported in a single exception.
            string mensagem = Consistir(codigo, nome, categoria);
            if (!mensagem.Equals(""))
            {
                throw new Exception("ChatAssuntoDAL - Erros detectados.\n" + mensagem);
            }
            // Ler returns "" exactly when the row exists, so an empty result here means the code
            // is already taken.
            if (Ler(codigo).Equals(""))
            {
                throw new Exception("ChatAssuntoDAL - Já existe o assunto.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandText =
                                " insert into ChatAssuntos " +
    " (Codigo, Nome, Categoria) " +
    " Values (@Codigo, @Nome, @Categoria )";
                            // Values are trimmed before storage, so " A1 " is saved as "A1".
                            cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Categoria", categoria.Trim()));
                            cmd.ExecuteNonQuery();
                            // The audit entry is written before Complete. If LogDAL.Incluir
                            // throws, Complete is never reached and disposing the scope rolls back
                            // the insert.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAssunto", codigo, "INCL", codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("ChatAssuntoDAL - Falha na inclusão de assunto. \n" + ex.Message);
                        }
                        // Reached only when the try block finished without exception, because the
                        // catch always rethrows.
                        return "";
                    } //using
                } //using
            } //using
        } //Incluir
        /// <summary>
        /// Updates Nome and Categoria for an existing Codigo, using the same validation,
        /// transaction and logging sequence as Incluir. The operation code recorded in the log is
        /// "ALTE".
        /// </summary>
        public static string Alterar(Modelo.Chat.ChatAssunto local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string categoria = local.Categoria;
            string mensagem = Consistir(codigo, nome, categoria);
            if (!mensagem.Equals(""))
            {
                throw new Exception("ChatAssuntoDAL - Erros detectados.\n" + mensagem);
            }
            // A non-empty message from Ler means no row has this code, so there is nothing to
            // update.
            if (!Ler(codigo).Equals(""))
            {
                throw new Exception("ChatAssuntoDAL - Não existe o assunto.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandText =
                                " update ChatAssuntos set " +
                                " Nome = @Nome, " +
                                " Categoria = @Categoria " +
                                " where Codigo = @Codigo ";
                            cmd.Connection = conn;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Categoria", categoria.Trim()));
                            cmd.ExecuteNonQuery();
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAssunto", codigo, "ALTE", codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("ChatAssuntoDAL - Falha na alteração de assunto. \n" + ex.Message);
                        }
                        // By this point mensagem is necessarily "", because any non-empty
                        // validation result would already have thrown.
                        return mensagem;
                    } //using
                } //using
            } //using
        } //Alterar
        /// <summary>
        /// Deletes the row with the given code and logs "EXCL", inside the same kind of scope as
        /// the other writes. Field validation is skipped here; only existence is checked.
        /// </summary>
        public static string Excluir(Modelo.Chat.ChatAssunto local)
        {
            string mensagem = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ChatAssuntoDAL - Não existe o assunto.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandText =
                                " delete from ChatAssuntos " +
                                " where Codigo = @Codigo ";
                            // Here the code is passed as received, whereas Incluir and Alterar
                            // trim it before use.
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAssunto", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("ChatAssuntoDAL - Falha na exclusão de assunto. \n" + ex.Message);
                        }
                        return mensagem;
                    } //using
                } //using
            } //using
        } //Excluir
        /// <summary>
        /// Runs all three field checks and joins their messages, so the caller sees every invalid
        /// field at once. An empty result means all fields passed.
        /// </summary>
        public static string Consistir(string codigo, string nome, string categoria)
        {
            string mensagem = "";
            mensagem += ConsistirCodigo(codigo);
            mensagem += ConsistirNome(nome);
            mensagem += ConsistirCategoria(categoria);
            return mensagem;
        }
        /// <summary>
        /// Same checks as the string overload, reading the fields from the object.
        /// </summary>
        public static string Consistir(Modelo.Chat.ChatAssunto local)
        {
            string mensagem = "";
            mensagem += ConsistirCodigo(local.Codigo);
            mensagem += ConsistirNome(local.Nome);
            mensagem += ConsistirCategoria(local.Categoria);
            return mensagem;
        }
        /// <summary>
        /// Cleans the code with Servico.Util.LimparCaracteres and then validates the cleaned value.
        /// The check rejects an empty code, a single space, and anything longer than 20 characters.
        /// It also rejects any value that CompareTo orders after "z"; for example, "zz" fails while
        /// "ab" passes. The error line echoes the cleaned code rather than the original input.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string mensagem = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1)
            {
                mensagem = "Código inválido. " + codigo + Environment.NewLine;
            }
            // When both conditions hold, this assignment replaces the earlier message instead of
            // appending to it, so at most one code error line is produced.
            if (codigo.CompareTo("z") > 0)
            {
                mensagem = "Código inválido. " + codigo + Environment.NewLine;
            }
            return mensagem;
        }
        /// <summary>
        /// Delegates to Servico.Util.ConsistirAlfa with 256 as its numeric argument. Any non-empty
        /// reply from that helper makes the name invalid.
        /// </summary>
        public static string ConsistirNome(string nome)
        {
            string mensagem = "";
            if (!Servico.Util.ConsistirAlfa(nome, 256).Equals("")) mensagem = "Nome da categoria inválido.  " + nome + Environment.NewLine;
            return mensagem;
        }
        public static string ConsistirCategoria(string categoria)
        {
            string mensagem = "";
            // Passes the pipe-separated list "T|C|A" to Servico.Util.ConsistirFaixa and treats any
            // non-empty reply as an invalid category.
            if (!Servico.Util.ConsistirFaixa(categoria, "T|C|A").Equals("")) mensagem = "Categoria inválida.  " + categoria + Environment.NewLine;
            return mensagem;
        }
        /// <summary>
        /// Builds a DataSet of Nome and Codigo ordered by Codigo for list controls. The query is
        /// executed by PesquisaDAL.Pesquisar, which fills the supplied DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            string strsql = "";
            strsql += " select ";
            strsql += " ChatAssuntos.Nome as Nome, ";
            strsql += " ChatAssuntos.Codigo as Codigo ";
            strsql += " from ChatAssuntos ";
            strsql += " order by ChatAssuntos.Codigo ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(strsql, ds);
            return ds;
        } //GetCombo
        /// <summary>
        /// Reads every row ordered by Codigo into a new ChatAssunto each. On an empty table it
        /// returns an empty list rather than null, and errors are rethrown with the ChatAssuntoDAL
        /// prefix.
        /// </summary>
        public static IList<Modelo.Chat.ChatAssunto> GetTable()
        {
            IList<Modelo.Chat.ChatAssunto> lista = new List<Modelo.Chat.ChatAssunto>();
            SqlDataReader leitor = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string strsql = "";
                    strsql += " select ";
                    strsql += " ChatAssuntos.Codigo, ";
                    strsql += " ChatAssuntos.Nome, ";
                    strsql += " ChatAssuntos.Categoria ";
                    strsql += " from ChatAssuntos ";
                    strsql += " order by Codigo ";
                    cmd.CommandText = strsql;
                    leitor = cmd.ExecuteReader();
                    while (leitor.Read())
                    {
                        Modelo.Chat.ChatAssunto local = new Modelo.Chat.ChatAssunto();
                        // ToString on a DBNull column yields "", so NULL database values arrive as
                        // empty strings.
                        local.Codigo = (leitor["Codigo"].ToString());
                        local.Nome = (leitor["Nome"].ToString());
                        local.Categoria = (leitor["Categoria"].ToString());
                        lista.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("ChatAssuntoDAL - Falha na coleta de assuntos. \n" + ex.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return lista;
            } //using
        } //GetTable
        /// <summary>
        /// Returns the base query text with no filter or ordering, leaving callers free to append
        /// clauses.
        /// </summary>
        public static string GetQuery()
        {
            return " select Codigo, Nome, Categoria from ChatAssuntos ";
        }
        /// <summary>
        /// Instance methods, unlike the rest of the class, each returning a fixed number.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }
        public int GetAltura()
        {
            return 300;
        }
        /// <summary>
        /// Returns the fixed identifier string "fmChatAssuntos" used by callers of this method.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmChatAssuntos";
        }
        /// <summary>
        /// Returns the fixed display label "Chat Assunto".
        /// </summary>
        public static string GetNome()
        {
            return "Chat Assunto";
        }
    } //ChatAssuntoDAL
} //namespace
