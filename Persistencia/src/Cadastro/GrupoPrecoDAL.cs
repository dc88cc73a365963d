/*
 * Stores and validates price groups, which share the Grupos table with other kinds of group and
 * are told apart by Finalidade = 'PC', the same layout GrupoImpostoDAL uses with 'IM'. Incluir and
 * Alterar validate through Consistir, confirm existence or absence with Ler(string), and then run
 * their statement and a LogDAL entry inside a 60-second ReadCommitted TransactionScope that
 * completes only if both succeed. Excluir checks existence only. Every method opens and closes its
 * own connection, and database failures come back as a plain Exception whose message starts with
 * the class name.
 */
using Modelo.Cadastro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;


namespace Persistencia.Cadastro
{
    public class GrupoPrecoDAL
    {
        /// <summary>
        /// Fills the given object from the first 'PC' row whose Grupo equals local.Codigo and
        /// returns "". When no row matches, the object keeps its values and a message naming the
        /// code is returned.
        /// </summary>
        public static string Ler(GrupoPreco local)
        {
            string resultado = "";
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    string sql = "";
                    sql += " select top 1 Grupo, Nome ";
                    sql += "   from Grupos ";
                    sql += "  where Grupo = @Codigo ";
                    sql += "    and Finalidade = 'PC' ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = cm.ExecuteReader();
                    // passou becomes true only if the reader yields a row, which is the only way
                    // to detect a missing group here.
                    bool passou = false;
                    while (reader.Read())
                    {
                        passou = true;
                        local.Codigo = reader["Grupo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                    }
                    if (!passou)
                    {
                        resultado = "Não existe grupo de preço " + local.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // Only the inner message text is kept; the original exception type is replaced
                    // by a plain Exception.
                    throw new Exception
                            ("GrupoPrecoDAL - Falha na leitura de grupo de preço. \n" + e.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The using block disposes the
                    // connection again afterwards, which is allowed on a closed connection.
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return resultado;
            }
        }

        /// <summary>
        /// Counts 'PC' rows with this code and returns "" when there is at least one, or "Não
        /// Existe" when there are none. An empty answer therefore means the group exists.
        /// </summary>
        public static string Ler(string codigo)
        {
            string resultado = "";
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    cm.CommandText = "select count(*) from Grupos where Grupo = @Codigo and Finalidade = 'PC' ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // The scalar result of count(*) is always an int, including 0 when nothing
                    // matches.
                    int x = (int)cm.ExecuteScalar();
                    if (x == 0)
                    {
                        resultado = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception
                            ("GrupoPrecoDAL - Falha na leitura rápida de grupo de preço. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return resultado;
            }
        }

        /// <summary>
        /// Inserts a new price group. All validation messages are thrown together first, then an
        /// existing code is rejected, and only then is the transaction opened. The method returns
        /// "" on success and throws on any failure.
        /// </summary>
        public static string Incluir(GrupoPreco local)
        {
            string resultado = Consistir(local);
            if (!resultado.Equals(""))
            {
                throw new Exception("GrupoPrecoDAL - Erros detectados. \n" + resultado);
            }

            // An empty Ler result means a row with this code is already stored.
            if (GrupoPrecoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoPrecoDAL - Já existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            // Required scope: the insert joins an ambient transaction if the caller has one, and
            // the connection opened inside enlists in it.
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            string sql = "";
                            sql += " insert into Grupos (";
                            sql += " Empresa, ";
                            sql += " Grupo, ";
                            sql += " Nome, ";
                            sql += " Finalidade, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            sql += " ) values ( ";
                            // Every row is written with Empresa '001'.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @Nome, ";
                            sql += " 'PC', ";
                            // Edicao is the local time as 16 digits, from the four-digit year down
                            // to hundredths of a second, formatted in code.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " )";
                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            // Since only uppercase codes pass ConsistirCodigo, ToUpper does not
                            // change a valid code.
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.ToUpper()));
                            cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // A missing operator is stored as an empty string, not null.
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.ExecuteNonQuery();
                            // The log call comes before Complete. An exception from it skips
                            // Complete, so disposing the scope rolls back the insert.
                            LogDAL.Incluir(Comum.CodOperador, "GrupoPreco", local.Codigo, "INCL", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                                    ("GrupoPrecoDAL - Falha na inclusão de grupo de preço. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates Nome, Edicao and Operador of the price group matched by code and 'PC'; the code
        /// itself is not changed. The steps run in the same order as in Incluir, but the existence
        /// check is inverted and throws when Ler returns a non-empty answer. Returns the empty
        /// validation string on success.
        /// </summary>
        public static string Alterar(GrupoPreco local)
        {
            string resultado = Consistir(local);
            if (!resultado.Equals(""))
            {
                throw new Exception("GrupoPrecoDAL - Erros detectados. \n" + resultado);
            }

            if (!GrupoPrecoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoPrecoDAL - Não existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            string sql = "";
                            sql += " update Grupos set ";
                            sql += " Nome = @Nome, ";
                            // Edicao takes a new 16-digit timestamp in the same format as on
                            // insert.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador ";
                            sql += " where Grupo = @Codigo and Finalidade = 'PC' ";

                            cm.CommandText = sql;
                            cm.Connection = cn;
                            // The code is bound as given, while Incluir binds it uppercased.
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "GrupoPreco", local.Codigo, "ALTE", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            resultado = "Falha";
                            throw new Exception
                                    ("GrupoPrecoDAL - Falha na alteração de grupo de preço. \n" + e.Message);
                        }
                        return resultado;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the price group with this code after only an existence check; Consistir is not
        /// run. The delete and its 'EXCL' log entry share one scope, and the method returns "" on
        /// success.
        /// </summary>
        public static string Excluir(GrupoPreco local)
        {
            string resultado = "";
            if (!GrupoPrecoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoPrecoDAL - Não existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            cm.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'PC'; ";
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cm.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "GrupoPreco", local.Codigo, "EXCL", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                                    ("GrupoPrecoDAL - Falha na exclusão de grupo de preço. \n" + e.Message);
                        }
                        return resultado;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the code and name messages. Each one ends in a newline, so "" means valid
        /// and several errors come out on separate lines.
        /// </summary>
        public static string Consistir(GrupoPreco local)
        {
            string resultado = "";
            resultado += ConsistirCodigo(local.Codigo);
            resultado += ConsistirNome(local.Nome);
            return resultado;
        }

        /// <summary>
        /// Accepts one to four digits or uppercase ASCII letters. For example, "P1" and "1234"
        /// pass, while "p1", "12345" and "" fail. A null code makes Regex.IsMatch throw. Returns ""
        /// when the code is valid.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string resultado = "";
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,4}$)"))
            {
                resultado = "Código inválido. " + codigo + Environment.NewLine;
            }
            return resultado;
        }

        /// <summary>
        /// Runs the name through Servico.Util.LimparCaracteres, then through ConsistirAlfa with 20.
        /// A non-empty answer produces the message showing the cleaned text. The cleaned value is
        /// not written back, so the stored Nome is the caller's original text.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string resultado = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!Servico.Util.ConsistirAlfa(x, 20).Equals("")) resultado = "Nome inválido. " + x + Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// Returns a new GrupoPreco for every 'PC' row, ordered by code. When nothing matches, the
        /// result is an empty list rather than null. The Codigo alias is what both the order by and
        /// the reader refer to.
        /// </summary>
        public static IList<GrupoPreco> GetTable()
        {
            IList<GrupoPreco> Lista = new List<GrupoPreco>();
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    string sql = "";
                    sql += " select  ";
                    sql += " Grupo as Codigo,  ";
                    sql += " Nome  ";
                    sql += " from Grupos ";
                    sql += " where Finalidade = 'PC' ";
                    sql += " order by Codigo ";
                    cm.CommandText = sql;
                    reader = cm.ExecuteReader();

                    while (reader.Read())
                    {
                        GrupoPreco local = new GrupoPreco();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        Lista.Add(local);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception
                            ("GrupoPrecoDAL - Falha na coleta de GrupoPrecos. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return Lista;
            }
        }

        /// <summary>
        /// Passes a query with columns Nome and Codigo, ordered by Grupo, and a new DataSet to
        /// PesquisaDAL.Pesquisar, then returns that DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(
                  "select Nome as Nome, Grupo as Codigo from Grupos where Finalidade = 'PC' order by Grupo ",
                  ds
                  );
            return ds;
        }

        /// <summary>
        /// Returns SQL text, unordered and without parameters, that selects Grupo and Nome of all
        /// price groups, for the caller to execute.
        /// </summary>
        public static string GetQuery()
        {
            return " select Grupo, Nome from Grupos where Finalidade = 'PC' ";
        }

        /// <summary>
        /// GetLargura and GetAltura are instance methods, unlike the static members here, and
        /// return the fixed 230 and 300.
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
            // The fixed string "!" is returned.
            return "!";
        }

        public static string GetNome()
        {
            // Display name for this kind of group.
            return "Grupos de Preços";
        }
    }
}
