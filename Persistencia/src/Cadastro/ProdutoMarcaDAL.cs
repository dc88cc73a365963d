/*
 * Reads, lists, inserts, updates and deletes rows of the Marcas table through static methods that
 * each open their own SqlConnection from Parametro.Conexao. Incluir, Alterar and Excluir first use
 * the counting overload of Ler as an existence check, then run one parameterized statement and a
 * LogDAL.Incluir call inside a ReadCommitted TransactionScope with a 60-second timeout, completing
 * the scope only after both succeed. Incluir and Alterar also run Consistir, which validates the
 * code and then the name, before any database work. Every database failure is rethrown as a plain
 * Exception whose message starts with "ProdutoMarcaDAL -" followed by the inner message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Modelo.Cadastro;
using System.Transactions;
using Modelo;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public class ProdutoMarcaDAL
    {
        /// <summary>
        /// Fills the caller's ProdutoMarca with the matching row's Codigo and Nome and returns ""
        /// when a row exists; when none exists it leaves local untouched and returns a "Não existe"
        /// message instead of throwing.
        /// </summary>
        public static string Ler(string codMarca, ProdutoMarca local)
        {
            string retorno = "";
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    instrucao.CommandText = " select top 1 Codigo, Nome "
                                            + "   from Marcas "
                                            + "  where Codigo = @Codigo ";

                    instrucao.Parameters.Add(new SqlParameter("@Codigo", codMarca));
                    registro = instrucao.ExecuteReader();
                    bool achou = false;
                    // With "top 1" the loop runs at most once, so achou just records whether any
                    // row came back.
                    while (registro.Read())
                    {
                        achou = true;
                        local.Codigo = registro["Codigo"].ToString();
                        local.Nome = registro["Nome"].ToString();
                    }
                    if (!achou)
                    {
                        retorno = "Não existe produto marca " + local.Codigo;
                    }
                }
                catch (Exception erro)
                {
                    // Only the inner exception's message text is carried into the new exception,
                    // not the exception object itself.
                    throw new Exception("ProdutoMarcaDAL - Falha na leitura de marca de produto. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// Existence check: returns "" when at least one row has this code and "Não Existe" when
        /// the count is zero, so an empty result means the brand exists, the opposite of what the
        /// name of the callers' checks might suggest.
        /// </summary>
        public static string Ler(string codMarca)
        {
            string retorno = "";
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    instrucao.CommandText = "select count(*) from Marcas where Codigo = @Codigo ";
                    instrucao.Parameters.Clear();
                    instrucao.Parameters.Add(new SqlParameter("@Codigo", codMarca));
                    // count(*) comes back from SQL Server as an int, which is why the cast to
                    // Int32 holds.
                    Int32 x = (Int32)instrucao.ExecuteScalar();
                    if (x == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoMarcaDAL - Falha na leitura rápida de marca de produto. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Appends one ProdutoMarca per Marcas row to the caller's list without clearing it first,
        /// so calling twice with the same list duplicates entries; the return value is "" whenever
        /// no exception is thrown.
        /// </summary>
        public static string Pesquisar(List<ProdutoMarca> lista)
        {
            string retorno = "";
            SqlConnection con = new SqlConnection(Parametro.Conexao);
            SqlDataReader registro = null;
            try
            {
                con.Open();
                SqlCommand instrucao = new SqlCommand();
                // No where clause or order by, so rows arrive in whatever order the server returns
                // them.
                instrucao.CommandText = " select Codigo, Nome from Marcas ";

                instrucao.Connection = con;
                registro = instrucao.ExecuteReader();
                ProdutoMarca located;
                while (registro.Read())
                {
                    located = new ProdutoMarca();
                    located.Codigo = registro["Codigo"].ToString();
                    located.Nome = registro["Nome"].ToString();
                    lista.Add(located);
                    located = null;
                }
            }
            catch (Exception erro)
            {
                throw new Exception("ProdutoMarcaDAL - Falha na pesquisa de marca de produto. \n" + erro.Message);
            }
            finally
            {
                if (registro != null)
                {
                    registro.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Validation runs before existence, so a malformed code is reported as "Erros detectados"
        /// even if it already exists.
        /// </summary>
        public static string Incluir(string codMarca,
                                     string nome)
        {
            string erros = Consistir(codMarca, nome);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoMarcaDAL - Erros detectados. \n" + erros);
            }
            // Ler returning "" means a row with this code was found, which is the case that must
            // block the insert.
            if (ProdutoMarcaDAL.Ler(codMarca).Equals(""))
            {
                throw new Exception("ProdutoMarcaDAL - Já existe o produto marca.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            // If anything below throws, the scope is disposed without Complete and the insert is
            // rolled back.
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            instrucao.CommandText = " insert into Marcas " +
                                                    "  (Empresa, Codigo, Nome, Edicao, Operador) " +
                                                    " Values ('001', @Codigo, @Nome, @Edicao, @Operador)";

                            instrucao.Parameters.Add(new SqlParameter("@Codigo", codMarca));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", nome));
                            // Edicao is a 16-digit stamp of the local time: four for the year,
                            // then two each for month, day, hour, minute, second and hundredths of
                            // a second.
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            instrucao.ExecuteNonQuery();
                            // The log call is made inside the scope and before Complete, so it is
                            // part of the same transactional unit as the insert.
                            LogDAL.Incluir(Comum.CodOperador, "Marca", codMarca, "INCL", codMarca);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoMarcaDAL - Falha na inclusão de marca de produto. \n" + erro.Message);
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as Incluir, but the existence check is inverted and the row is updated by
        /// Codigo alone; the returned erros is always "" here, because any validation error has
        /// already thrown.
        /// </summary>
        public static string Alterar(string codMarca,
                                     string nome)
        {
            string erros = Consistir(codMarca, nome);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoMarcaDAL - Erros detectados. \n" + erros);
            }
            // A non-empty result from Ler means no row has this code, so there is nothing to
            // update.
            if (!ProdutoMarcaDAL.Ler(codMarca).Equals(""))
            {
                throw new Exception("ProdutoMarcaDAL - Não existe o produto marca.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            instrucao.CommandText = " update Marcas set " +
                                                    "  Nome = @Nome, " +
                                                    "  Edicao = @Edicao, " +
                                                    "  Operador = @Operador " +
                                                    " where Codigo = @Codigo ";

                            instrucao.Connection = con;
                            instrucao.Parameters.Add(new SqlParameter("@Codigo", codMarca));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", nome));
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Operador is passed as a string here, whereas Incluir passes
                            // Comum.CodOperador as it is.
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.ToString()));
                            instrucao.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Marca", codMarca, "ALTE", codMarca);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoMarcaDAL - Falha na alteração de marca de produto. \n" + erro.Message);
                        }

                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row with this code after confirming it exists; no validation of the code
        /// format runs first, and the method returns "" on success.
        /// </summary>
        public static string Excluir(string codMarca)
        {
            string erros = "";
            if (!ProdutoMarcaDAL.Ler(codMarca).Equals(""))
            {
                throw new Exception("ProdutoMarcaDAL - Não existe o produto marca.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            instrucao.CommandText = " delete from Marcas where Codigo = @Codigo ";

                            instrucao.Parameters.Add(new SqlParameter("@Codigo", codMarca));
                            instrucao.ExecuteNonQuery();
                            // Logged with action "EXCL" before Complete, inside the same scope as
                            // the delete.
                            LogDAL.Incluir(Comum.CodOperador, "Banco", codMarca, "EXCL", codMarca);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoMarcaDAL - Falha na exclusão de marca de produto. \n" + erro.Message);
                        }

                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first failure: the name is checked only when the code passed, so at most
        /// one message ("Erro Código" or "Erro Nome") is returned, and "" means both are valid.
        /// </summary>
        public static string Consistir(string codigo,
                                       string nome)
        {
            string retorno = "";
            retorno = ConsistirCodigo(codigo);
            if (retorno.Equals(""))
            {
                retorno = ConsistirNome(nome);
            }
            return retorno;
        }

        /// <summary>
        /// Returns "Erro Código" for a code that, after LimparCaracteres, is empty, a single space,
        /// longer than 15 characters, or sorts after "z"; otherwise "". For example "abc" passes
        /// and "zz" fails because it compares greater than "z".
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (codigo.Equals("") ||
                codigo.Equals(" ") ||
                codigo.Length > 15 ||
                codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                retorno = "Erro Código";
            }

            return retorno;
        }

        /// <summary>
        /// Same rule as the code check, with a limit of 30 characters, except that only the first
        /// character is compared with "z", ignoring case.
        /// </summary>
        public static string ConsistirNome(string nome)
        {
            string retorno = "";
            nome = Servico.Util.LimparCaracteres(nome);
            if (nome.Equals("") ||
                nome.Equals(" ") ||
                nome.Length > 30 ||
                nome.Length < 1 ||
                string.Compare(nome.Substring(0, 1), "z", StringComparison.CurrentCultureIgnoreCase) > 0)
            {
                retorno = "Erro Nome";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the same Codigo and Nome columns that Pesquisar reads, as a bare query string
        /// without filtering or ordering.
        /// </summary>
        public static string GetQuery()
        {
            return "  select Codigo, Nome from Marcas  ";
        }

        /// <summary>
        /// Unlike the other members, this and GetAltura are instance methods, so they need a
        /// ProdutoMarcaDAL object; both return fixed values.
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
        /// Returns a fixed string with no logic.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "!";
        }

        /// <summary>
        /// Returns the fixed name "Marcas", which matches the table that every query in the class
        /// uses.
        /// </summary>
        public static String GetNome()
        {
            return "Marcas";
        }

    }
}
