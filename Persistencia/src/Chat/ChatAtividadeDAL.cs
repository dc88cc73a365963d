/*
 * Reads, inserts, updates and deletes rows of the ChatAtividades table, which are keyed by Codigo
 * and also hold a Nome. Ler fills a ChatAtividade in place and returns an empty string when the
 * row exists, or a message when it does not. Incluir, Alterar and Excluir all rely on that
 * convention: they check existence first and throw on a conflict. Incluir and Alterar also
 * validate through Consistir. Each write then runs inside a ReadCommitted TransactionScope
 * together with a LogDAL entry and commits only if both succeed. GetTable and GetQuery serve
 * listings, and the remaining members return fixed descriptive values.
 */
using Modelo.Cadastro;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Persistencia.Chat
{
    /// <summary>
    /// Holds no fields. Each data method opens and closes its own SqlConnection from
    /// Parametro.Conexao, so calls share no state except the database.
    /// </summary>
    public class ChatAtividadeDAL
    {
        // *** Ler pricipal ***
        public static string Ler(Modelo.Chat.ChatAtividade local)
        {
            // Stays empty when the row is found and becomes the not-found text otherwise; callers
            // test exactly this string.
            string Mensagem = "";
            SqlDataReader leitura = null;
            //
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                //
                try
                {
                    // comando sql de consulta
                    string sql = "";
                    // top 1 limits the result to one row, so the read loop below runs at most
                    // once.
                    sql += " select top 1 ";
                    sql += " Codigo, ";
                    sql += " Nome ";
                    sql += "  from ChatAtividades ";
                    sql += " where Codigo = @Codigo ";
                    //
                    cmd.CommandText = sql;
                    // The key is bound as given, without Trim; the string overload trims before
                    // calling here.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    //
                    leitura = cmd.ExecuteReader();
                    bool encontrou = false;
                    while (leitura.Read())
                    {
                        encontrou = true;
                        //
                        local.Codigo = leitura["Codigo"].ToString();
                        local.Nome = leitura["Nome"].ToString();
                    }
                    // For example, Codigo "X1" with no matching row leaves local unchanged and
                    // returns the not-found message.
                    if (!encontrou)
                    {
                        Mensagem = "Não existe a atividade. ";
                    }
                }
                catch (Exception excecao)
                {
                    // Only errors raised after Open are wrapped with this prefix; a failure in
                    // cnn.Open propagates unwrapped because Open sits before the try.
                    throw new Exception("ChatAtividadeDAL - Falha na leitura de atividade. \n" + excecao.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block disposes the
                    // connection again afterwards, which is harmless.
                    if (leitura != null)
                    {
                        leitura.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
                return Mensagem;
            }
        }

        // *** Ler alternativo ***
        public static string Ler(string x)
        {
            string Mensagem = "";
            //
            Modelo.Chat.ChatAtividade local = new Modelo.Chat.ChatAtividade();
            // Trim throws NullReferenceException for a null x; otherwise surrounding spaces are
            // removed, so "  A1 " looks up "A1".
            local.Codigo = x.Trim();
            //
            Mensagem = Ler(local);
            return Mensagem;
        }

        // *** Incluir ***
        public static string Incluir(Modelo.Chat.ChatAtividade local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;

            // Validation runs before any database access. Consistir concatenates every failing
            // check, so one exception can list several problems.
            string Mensagem = Consistir(codigo, nome);
            if (!Mensagem.Equals(""))
            {
                throw new Exception("ChatAtividadeDAL - Erros detectados.\n" + Mensagem);
            }
            // Ler returns "" when the code is found, so an empty result here means a duplicate.
            // This check runs before the transaction scope is created.
            if (Ler(codigo).Equals(""))
            {
                throw new Exception("ChatAtividadeDAL - Já existe a atividade.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            // Required joins a caller's ambient transaction if there is one, otherwise it starts a
            // new one; the connection opened inside the scope enlists in it.
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            cmd.CommandText = " insert into ChatAtividades " +
                                                " (Codigo, Nome) " +
                                                " Values " +
                                                " (@Codigo, @Nome )";
                            //
                            cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            // Both values are trimmed before storage. The LogDAL entry that
                            // follows runs before Complete, so a failing log call leaves the
                            // insert uncommitted.
                            cmd.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            //
                            cmd.ExecuteNonQuery();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAtividades", codigo, "INCL", codigo);
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // Reaching here means Complete was not called, so disposing the scope
                            // rolls back the insert; the original message is kept after the
                            // prefix.
                            throw new Exception("ChatAtividadeDAL - Falha na inclusão de atividade. \n" + excecao.Message);
                        }
                        // Returned only after Complete; the actual commit happens when the
                        // TransactionScope is disposed at the end of its using block.
                        return "";
                    }
                }
            }
        }

        // *** Alterar ***
        public static string Alterar(Modelo.Chat.ChatAtividade local)
        {
            string codigo = local.Codigo;
            string nome = local.Nome;
            // Same validation as Incluir: any non-empty text aborts before the database is
            // touched.
            string Mensagem = Consistir(codigo, nome);
            if (!Mensagem.Equals(""))
            {
                throw new Exception("ChatAtividadeDAL - Erros detectados.\n" + Mensagem);
            }
            // The test is inverted relative to Incluir: a non-empty Ler result means the code does
            // not exist, so there is nothing to update.
            if (!Ler(codigo).Equals(""))
            {
                throw new Exception("ChatAtividadeDAL - Não existe a atividade.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            // Only Nome changes; Codigo is the key and stays the same.
                            cmd.CommandText = " update ChatAtividades set " +
                                                " Nome = @Nome " +
                                              " where Codigo = @Codigo ";
                            //
                            cmd.Connection = cnn;
                            //
                            cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            //
                            cmd.ExecuteNonQuery();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAtividades", codigo, "ALTE", codigo);
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // The scope is disposed without Complete, so the update and any log
                            // entry are rolled back.
                            throw new Exception("ChatAtividadeDAL - Falha na alteração de atividade. \n" + excecao.Message);
                        }
                        // Mensagem is necessarily "" here, because any validation text would
                        // already have caused a throw.
                        return Mensagem;
                    }
                }
            }
        }

        // *** Excluir ***
        public static string Excluir(Modelo.Chat.ChatAtividade local)
        {
            string Mensagem = "";
            // Only existence is checked before deleting; Consistir is not called.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ChatAtividadeDAL - Não existe a atividade.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            cmd.CommandText = " delete from ChatAtividades where Codigo = @Codigo ";
                            // Unlike the insert and the update, the code is bound untrimmed,
                            // exactly as it appears in local.Codigo.
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatAtividades", local.Codigo, "EXCL", local.Codigo);
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // The delete is rolled back when the exception leaves the scope
                            // without Complete.
                            throw new Exception("ChatAtividadeDAL - Falha na exclusão de atividade. \n" + excecao.Message);
                        }
                        return Mensagem;
                    }
                }
            }
        }

        // *** Consistir ***
        public static string Consistir(string codigo, string nome)
        {
            // Each check returns either "" or a line ending in NewLine, so the concatenation is ""
            // only when every check passes.
            string Mensagem = "";
            Mensagem += ConsistirCodigo(codigo);
            Mensagem += ConsistirNome(nome);

            return Mensagem;
        }

        /// <summary>
        /// Applies the same code and name checks to a ChatClasse's Codigo and Nome.
        /// </summary>
        public static string Consistir(Modelo.Chat.ChatClasse local)
        {
            string Mensagem = "";
            Mensagem += ConsistirCodigo(local.Codigo);
            Mensagem += ConsistirNome(local.Nome);

            return Mensagem;
        }
        public static string ConsistirCodigo(string codigo)
        {
            string Mensagem = "";
            // The cleaned value replaces the argument, so the length tests and the message both
            // use the cleaned form.
            codigo = Servico.Util.LimparCaracteres(codigo);
            // Rejects an empty or single-space code, a code longer than 20 characters, and a code
            // that sorts after "z" under culture-sensitive CompareTo. For example, "za" compares
            // greater than "z" and is rejected, while "A1" passes.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1 || (codigo.CompareTo("z") > 0))
            {
                Mensagem = "Código inválido. " + codigo + Environment.NewLine;
            }
            return Mensagem;
        }

        public static string ConsistirNome(string x)
        {
            string Mensagem = "";
            // Any non-empty text from ConsistirAlfa, called with 256, marks the name invalid; its
            // own wording is replaced by this message.
            if (!Servico.Util.ConsistirAlfa(x, 256).Equals(""))
                Mensagem = "Nome inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        // *** Grid ***
        public static IList<Modelo.Chat.ChatAtividade> GetTable()
        {
            // Rows arrive in ascending Codigo order. An empty table yields an empty list, never
            // null.
            IList<Modelo.Chat.ChatAtividade> lista = new List<Modelo.Chat.ChatAtividade>();
            SqlDataReader leitura = null;
            //
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                //
                try
                {
                    // comando sql de consulta
                    string sql = "";
                    sql += " select  ";
                    sql += " ChatAtividades.Codigo,  ";
                    sql += " ChatAtividades.Nome  ";
                    sql += " from ChatAtividades ";
                    sql += " order by Codigo ";
                    //
                    cmd.CommandText = sql;
                    //
                    leitura = cmd.ExecuteReader();
                    while (leitura.Read())
                    {
                        Modelo.Chat.ChatAtividade local = new Modelo.Chat.ChatAtividade();
                        //
                        local.Codigo = leitura["Codigo"].ToString();
                        local.Nome = leitura["Nome"].ToString();
                        //
                        lista.Add(local);
                    }
                }
                catch (Exception excecao)
                {
                    // As in Ler, only failures after cnn.Open are wrapped with this prefix.
                    throw new Exception("ChatAtividadeDAL - Falha na coleta de consultores. \n" + excecao.Message);
                }
                finally
                {
                    if (leitura != null)
                    {
                        leitura.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
                // Returned after the finally block has closed both the reader and the connection.
                return lista;
            }
        }

        // *** Query ***
        public static string GetQuery()
        {
            // Returns unfiltered, unordered query text for a caller to run; nothing is executed
            // here.
            return " select Codigo, Nome from ChatAtividades ";
        }

        // *** Auxiliar ***
        public int GetLargura()
        {
            // Instance methods, unlike the rest of the class, each returning a fixed number.
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            // Fixed identifier string for this data set, in the same form as the origem value
            // tested in ChatContatoDAL.GetTable.
            return "fmChatAtividades";
        }

        public static string GetNome()
        {
            return "Chat Atividade";
        }
    }
}
