/*
 * Reads, validates, inserts, updates and deletes rows of the ChatResultados table, each keyed by a
 * string code, and supplies lists of them for tables and combo boxes. Incluir and Alterar first
 * run Consistir, whose checks add up their messages. All three write methods then use Ler's rule
 * that an empty string means the row was found, refusing duplicates or missing rows before any
 * transaction opens. Each write then runs its SQL statement and a LogDAL audit row inside one
 * TransactionScope on a new connection. Every method opens its own connection from
 * Parametro.Conexao. No state is shared between calls except Comum.CodOperador, which is read for
 * the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Modelo.Chat;

namespace Persistencia.Chat
{
    public class ChatResultadoDAL
    {
        /// <summary>
        /// Fills the passed object in place from the row whose Codigo matches. It returns an empty
        /// string when the row is found or a message when it isn't, so callers test for "" rather
        /// than a boolean. On a match Codigo is overwritten with the stored value. On no match the
        /// object is left untouched.
        /// </summary>
        public static string Ler(ChatResultado local)
        {
            string retorno = "";
            // Declared outside the try so the finally block can close it. It is still null if
            // ExecuteReader throws, which is why the finally block checks for null.
            SqlDataReader dr1 = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    comando.CommandText = " select top 1 Codigo, Nome, Categoria    from ChatResultados   where Codigo = @Codigo ";
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr1 = comando.ExecuteReader();
                    bool temRegistro = false;
                    // With top 1 the loop body runs at most once, and temRegistro records whether
                    // it ran at all.
                    while (dr1.Read())
                    {
                        temRegistro = true;
                        local.Codigo = dr1["Codigo"].ToString();
                        local.Nome = dr1["Nome"].ToString();
                        local.Categoria = dr1["Categoria"].ToString();
                    }
                    if (!temRegistro)
                        retorno = "Não existe o resultado. ";
                }
                catch (Exception excecao)
                {
                    throw new Exception("ChatResultadoDAL - Falha na leitura de resultado. \n" + excecao.Message);
                }
                finally
                {
                    #region
                    // The reader is closed before its connection. The using block disposes the
                    // connection again after this explicit Close.
                    if (dr1 != null)
                        dr1.Close();
                    if (conexao != null)
                        conexao.Close();
                    #endregion
                }
                return retorno;
            }
        }

        /// <summary>
        /// Wraps the bare code in a throwaway ChatResultado, so the loaded name and category are
        /// discarded and only the found or not-found result reaches the caller.
        /// </summary>
        public static string Ler(String x)
        {
            string retorno = "";
            ChatResultado local = new ChatResultado();
            local.Codigo = x;
            // Delegates to Ler(ChatResultado). Returns an empty string when the code exists, or a
            // message otherwise.
            retorno = ChatResultadoDAL.Ler(local);
            return retorno;
        }

        /// <summary>
        /// Validates the record, rejects duplicates, then inserts the row and an INCL audit entry.
        /// It returns an empty string on success and throws on every failure.
        /// </summary>
        public static string Incluir(ChatResultado local)
        {
            // The fields are read once so that validation, the duplicate check and the insert all
            // see the same values.
            string codigo = local.Codigo;
            string nome = local.Nome;
            string categoria = local.Categoria;

            // Validation runs before any database lookup, so malformed input never reaches Ler.
            // The code is cleaned with LimparCaracteres only for checking. The value actually
            // inserted is codigo.Trim().
            string erro = Consistir(codigo, nome, categoria);
            if (!erro.Equals(""))
                throw new Exception("ChatResultadoDAL - Erros detectados.\n" + erro);
            // An empty result from Ler means the code already exists, so a duplicate insert is
            // refused.
            if (Ler(codigo).Equals(""))
                throw new Exception("ChatResultadoDAL - Já existe o resultado.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            // ReadCommitted isolation with a 60-second limit. If the scope is still open when the
            // limit passes, the transaction aborts.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            // Joins any ambient transaction. The insert and its audit row commit together, or
            // neither does.
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                // Opened inside the scope, so by default the connection enlists in the scope's
                // transaction.
                conexao.Open();

                try
                {
                    comando.CommandText = " insert into ChatResultados  (Codigo, Nome, Categoria)  Values (@Codigo, @Nome, @Categoria )";
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Categoria", categoria.Trim()));
                    comando.ExecuteNonQuery();

                    //Gera o LOG                    
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatResultado", codigo, "INCL", codigo);

                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    // This assignment is never returned, because the throw follows at once.
                    erro = "Falha";
                    throw new Exception("CharResultadoDAL - Falha na inclusão de resultado. \n" + excecao.Message);
                }
                return erro;
            }
            #endregion
        }

        /// <summary>
        /// Only Nome and Categoria are updated. Codigo is the key, so a result's code cannot be
        /// changed through this method. The returned erro is always empty once the checks above
        /// have passed.
        /// </summary>
        public static string Alterar(ChatResultado local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string categoria = local.Categoria;

            string erro = Consistir(codigo, nome, categoria);
            if (!erro.Equals(""))
                throw new Exception("ChatResultadoDAL - Erros detectados.\n" + erro);
            // Inverted against Incluir: a non-empty result means the code is missing, so the
            // update is refused.
            if (!Ler(codigo).Equals(""))
                throw new Exception("ChatResultadoDAL - Não existe o resultado.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            // The existence check above ran on its own connection before this scope opened, so it
            // is not part of this transaction.
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();

                try
                {
                    comando.CommandText = " update ChatResultados set  Nome = @Nome,  Categoria = @Categoria  where Codigo = @Codigo ";
                    comando.Connection = conexao;
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Categoria", categoria.Trim()));
                    comando.ExecuteNonQuery();

                    //Gera o LOG                    
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatResultado", codigo, "ALTE", codigo);

                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    throw new Exception("ChatResultadoDAL - Falha na alteração de resultado. \n" + excecao.Message);
                }
                return erro;
            }
            #endregion
        }

        /// <summary>
        /// Deletes by code after an existence check and writes an EXCL audit row in the same
        /// transaction. Consistir is not called. Returns an empty string on success.
        /// </summary>
        public static string Excluir(ChatResultado local)
        {
            string erro = "";
            // The existence check uses the untrimmed code, while the insert and update store
            // trimmed values. A code with surrounding spaces may not be found.
            if (!Ler(local.Codigo).Equals(""))
                throw new Exception("ChatResultadoDAL - Não existe o resultado.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    comando.CommandText = " delete from ChatResultados where Codigo = @Codigo ";
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    comando.ExecuteNonQuery();

                    //Gera o LOG                    
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatResultado", local.Codigo, "EXCL", local.Codigo);

                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    erro = "Falha";
                    throw new Exception("ChatResultadoDAL - Falha na exclusão de resultado. \n" + excecao.Message);
                }
                return erro;
            }
            #endregion
        }

        /// <summary>
        /// Adds together the message of every check, so all errors are reported at once and an
        /// empty string means valid. For example, a bad code and a bad category produce two lines,
        /// one from each check.
        /// </summary>
        public static string Consistir(string codigo, string nome, string categoria)
        {
            string retorno = "";
            retorno += ConsistirCodigo(codigo);
            retorno += ConsistirNome(nome);
            retorno += ConsistirCategoria(categoria);
            return retorno;
        }

        /// <summary>
        /// Overload for ChatAssunto that applies the same three checks to a different model type.
        /// </summary>
        public static string Consistir(ChatAssunto local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirCategoria(local.Categoria);
            return retorno;
        }

        /// <summary>
        /// The code is cleaned by LimparCaracteres before checking, so length is measured after
        /// cleaning. It must be 1 to 20 characters, and not a single space.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            // CompareTo uses culture-sensitive string ordering. A code that sorts after "z", such
            // as "zz", is rejected, while "ab" passes.
            if ((codigo.Equals("")) || (codigo.Equals(" ")) || (codigo.Length > 20) ||
                (codigo.Length < 1) || codigo.CompareTo("z") > 0)
            {
                // The message shows the cleaned code, not the raw argument the caller passed.
                retorno = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Any non-empty result from ConsistirAlfa, whatever its wording, is replaced by one
            // fixed line that repeats the value.
            if (!Servico.Util.ConsistirAlfa(x, 256).Equals(""))
                retorno = "Nome inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCategoria(string x)
        {
            string retorno = "";
            // Categoria must be one of ChatResultado.Categorias (T, C or A), as given by ConsistirFaixa's pipe-separated list.
            if (!Servico.Util.ConsistirFaixa(x, "T|C|A").Equals(""))
                retorno = "Categoria inválida.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Name and code pairs for a combo, ordered by code and filled by PesquisaDAL into a new
        /// DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet list = new DataSet();
            // Ordered by code rather than by name, so the combo lists entries in code order.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  ChatResultados.Nome as Nome,  ChatResultados.Codigo as Codigo  from ChatResultados  order by ChatResultados.Codigo ", list);
            return list;
        }

        /// <summary>
        /// Loads all result codes ordered by Codigo. Returns an empty list when the table is empty,
        /// and does not return null.
        /// </summary>
        public static IList<ChatResultado> GetTable()
        {
            IList<ChatResultado> list = new List<ChatResultado>();
            SqlDataReader dr1 = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = "";
                    sql += " select  ";
                    sql += " ChatResultados.Codigo,  ";
                    sql += " ChatResultados.Nome,  ";
                    sql += " ChatResultados.Categoria  ";
                    sql += " from ChatResultados ";
                    sql += " order by Codigo ";
                    comando.CommandText = sql;
                    dr1 = comando.ExecuteReader();

                    // Each row becomes a new ChatResultado. Values go through ToString, so a NULL
                    // column becomes an empty string rather than null.
                    while (dr1.Read())
                    {
                        ChatResultado local = new ChatResultado();
                        local.Codigo = dr1["Codigo"].ToString();
                        local.Nome = dr1["Nome"].ToString();
                        local.Categoria = dr1["Categoria"].ToString();
                        list.Add(local);
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("ChatResultadoDAL - Falha na coleta de resultados. \n" + excecao.Message);
                }
                finally
                {
                    #region
                    if (dr1 != null)
                        dr1.Close();
                    if (conexao != null)
                        conexao.Close();
                    #endregion
                }
                return list;
            }
        }

        /// <summary>
        /// Selects the same three columns as GetTable but with no filter or ordering, leaving both
        /// to the caller.
        /// </summary>
        public static string GetQuery()
        {
            return " select Codigo, Nome, Categoria from ChatResultados ";
        }

        /// <summary>
        /// Unlike the static helpers around them, GetLargura and GetAltura are instance methods, so
        /// a caller needs a ChatResultadoDAL object to call them.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            return "fmChatResultados";
        }

        /// <summary>
        /// The display name is singular, while the table name and the permission string are plural.
        /// </summary>
        public static string GetNome()
        {
            return "Chat Resultado";
        }
    }
}
