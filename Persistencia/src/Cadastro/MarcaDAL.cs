/*
 * Reads, validates, inserts, updates and deletes rows of the Marcas table for Marca objects, and
 * lists them for grids and combo boxes. Incluir and Alterar first call Consistir for field rules,
 * and all three writers call Ler(string) to check whether the code exists. They then run one SQL
 * command and a LogDAL.Incluir call inside a TransactionScope, which is completed only when both
 * succeed. Each database method except GetCombo opens its own SqlConnection from Parametro.Conexao
 * and rethrows failures as a plain Exception whose message starts with "MarcaDAL - ".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;
using System.Text.RegularExpressions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Criar a Classe MarcaDAL
    /// </summary>
    public class MarcaDAL
    {

        #region Get Método que Pesquisa por chave

        /// <summary>
        /// MarcaDAL Get
        /// </summary>
        public static String Ler(Marca local)
        {
            // The caller's object is both input and output. On a match its Codigo and Nome are
            // overwritten from the row and an empty string is returned. With no match the object
            // is left as it was and the returned text names the missing code.
            string msg = "";
            SqlDataReader Reader = null;
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                using (SqlCommand Comm = Conn.CreateCommand())
                {
                    Comm.Connection = Conn;
                    try
                    {
                        Comm.CommandText = " select top 1 Codigo, Nome    from Marcas   where Codigo = @Codigo ";
                        Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        Reader = Comm.ExecuteReader();
                        bool achei = false;
                        // The query is limited to top 1, so this loop runs at most once and achei
                        // only records whether a row came back.
                        while (Reader.Read())
                        {
                            achei = true;
                            local.Codigo = Reader["Codigo"].ToString();
                            local.Nome = Reader["Nome"].ToString();
                        }
                        if (!achei) { msg = "Não existe marca " + local.Codigo; }
                    }
                    catch (System.Exception ex)
                    {
                        // Only the message of the original exception is kept; its type and stack
                        // trace are not carried into the new Exception.
                        throw new Exception("MarcaDAL - Falha na leitura de marca. \n" + ex.Message);
                    }
                    finally
                    {
                        // The reader is closed before the connection it reads from; the using
                        // blocks dispose both again afterwards, and closing an already closed
                        // SqlConnection has no effect.
                        if (Reader != null) Reader.Close();
                        if (Conn != null) Conn.Close();
                    }
                    return msg;
                }
            }
        }

        #endregion


        #region Método Consistir

        /// <summary>
        /// MarcaDAL Consistir
        /// </summary>
        public static string Ler(string codigo)
        {
            // Checks existence by code alone, without filling any object. It returns an empty
            // string when at least one row has this Codigo and an error text otherwise. Incluir,
            // Alterar and Excluir treat an empty result as "the code exists".
            string msg = "";
            SqlDataReader Reader = null;
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                using (SqlCommand Comm = Conn.CreateCommand())
                {
                    Comm.Connection = Conn;
                    try
                    {
                        Comm.CommandText = "select count(*) from Marcas where Codigo = @Codigo ";
                        Comm.Parameters.Clear();
                        Comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                        // SQL Server returns count(*) as int, so the direct cast holds: a count of
                        // 0 yields the message, and a count of 1 yields "".
                        int i = (int)Comm.ExecuteScalar();
                        if (i == 0)
                        {
                            msg = "Não existe marca " + codigo;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("MarcaDAL - Falha na leitura rápida de marca. \n" + ex.Message);
                    }
                    finally
                    {
                        if (Reader != null) Reader.Close();
                        if (Conn != null) Conn.Close();
                    }
                    return (msg);
                }
            }
        }

        #endregion


        #region Método Incluir

        /// <summary>
        /// MarcaDAL Incluir
        /// </summary>
        public static String Incluir(Marca local)
        {
            // Validation runs before any database access, and every field error found by Consistir
            // is joined into one exception message.
            String msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("MarcaDAL - Erros detectados. \n" + msg);
            }

            // An empty answer from Ler(string) means the code is already stored, so the insert is
            // refused before any transaction is opened.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("MarcaDAL - Já existe a marca.");
            }

            // ReadCommitted with a 60 second timeout; if the scope is still running after that
            // time, the transaction is aborted and its work rolled back.
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                        new TransactionScope(TransactionScopeOption.Required, txOptions))
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand Comm = Conn.CreateCommand())
            {
                // The connection is opened inside the scope, so it enlists in the ambient
                // transaction. The insert is rolled back on dispose unless scope.Complete is
                // reached.
                Conn.Open();
                try
                {
                    // Empresa is always written as the literal '001'. Edicao is the current local
                    // time formatted as yyyyMMddHHmmssff (16 characters, down to hundredths of a
                    // second), and Operador comes from Comum.CodOperador.
                    Comm.CommandText = " insert into Marcas  (Empresa, Codigo, Nome, Edicao, Operador)" +
                                        "  Values ('001', @Codigo, @Nome, @Edicao, @Operador)";
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                    Comm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    Comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    Comm.ExecuteNonQuery();

                    // Logging happens before Complete, so an exception from LogDAL.Incluir leaves
                    // the scope uncompleted and the insert is rolled back.
                    LogDAL.Incluir(Comum.CodOperador, "Marca", local.Codigo, "INCL", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("MarcaDAL - Falha na inclusão de marca. \n" + ex.Message);
                }
                // Success is always reported as an empty string; every failure path throws instead
                // of returning text.
                return "";
            }
        }

        #endregion


        #region Método Alterar

        /// <summary>
        /// MarcaDAL Alterar
        /// </summary>
        public static String Alterar(Marca local)
        {
            // Codigo is the key and is only used in the where clause. The update rewrites Nome,
            // Edicao and Operador.
            String msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("MarcaDAL - Erros detectados. \n" + msg);
            }

            // A non-empty answer from Ler(string) means no row has this code, so there is nothing
            // to update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("MarcaDAL - Não existe a marca.");
            }

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                        new TransactionScope(TransactionScopeOption.Required, txOptions))
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand Comm = Conn.CreateCommand())
            {
                Conn.Open();
                try
                {
                    Comm.CommandText = " update Marcas set " +
                        " Nome = @Nome, " +
                        " Edicao = @Edicao, " +
                        " Operador = @Operador " +
                        " where Codigo = @Codigo ";
                    Comm.Connection = Conn;
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                    Comm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    Comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    Comm.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Marca", local.Codigo, "ALTE", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("MarcaDAL - Falha na alteração de marca. \n" + ex.Message);
                }
                // msg is empty at this point, because a non-empty Consistir result would already
                // have thrown.
                return msg;
            }
        }

        #endregion


        #region Método Excluir

        /// <summary>
        /// MarcaDAL Excluir
        /// </summary>
        public static String Excluir(Marca local)
        {
            // Consistir is not called here, so a code that breaks the format rules still goes
            // straight to the existence check.
            String msg = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("MarcaDAL - Não existe a marca.");
            }

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                        new TransactionScope(TransactionScopeOption.Required, txOptions))
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand Comm = Conn.CreateCommand())
            {
                Conn.Open();
                try
                {
                    Comm.CommandText = " delete from Marcas where Codigo = @Codigo ";
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Marca", local.Codigo, "EXCL", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("MarcaDAL - Falha na exclusão de marca. \n" + ex.Message);
                }
                return msg;
            }
        }

        #endregion


        #region Método Consistir

        /// <summary>
        /// MarcaDAL Consistir
        /// </summary>
        public static String Consistir(Marca local)
        {
            // Each field check returns "" or one line ending in a newline. An empty total means
            // the record is valid, and a bad code plus a bad name gives two lines.
            String msg = "";

            msg += ConsistirCodigo(local.Codigo);
            msg += ConsistirNome(local.Nome);

            return msg;
        }
        public static string ConsistirCodigo(string codigo)
        {
            String msg = "";
            // Accepts 1 to 15 characters drawn only from digits and uppercase A-Z: "AB12" passes,
            // while "ab12", "" and any 16-character code fail. The code is not cleaned or trimmed
            // first.
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,15}$)"))
            {
                msg = "Código inválido. " + codigo + Environment.NewLine;
            }
            return (msg);
        }

        public static string ConsistirNome(String x)
        {
            string msg = "";
            // The cleaned value lives only in this parameter; local.Nome keeps what the caller set
            // and is stored unchanged. The error text shows the cleaned form.
            x = Util.LimparCaracteres(x);
            // Any non-empty answer from Util.ConsistirAlfa, called here with 30, marks the name as
            // invalid.
            if (!Util.ConsistirAlfa(x, 30).Equals("")) msg = "NomeInválido. " + x + Environment.NewLine;
            return (msg);
        }
        #endregion

        #region Método GetTable

        /// <summary>
        /// MarcaDAL GetTable
        /// </summary>
        public static IList<Marca> GetTable()
        {
            // Builds one new Marca per row, in Codigo order. An empty table yields an empty list,
            // not null.
            IList<Marca> itens = new List<Marca>();
            SqlDataReader Reader = null;
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                using (SqlCommand Comm = Conn.CreateCommand())
                {
                    Comm.Connection = Conn;
                    try
                    {
                        String sql = "";
                        sql += " select  ";
                        sql += " Codigo,  ";
                        sql += " Nome  ";
                        sql += " from Marcas ";
                        sql += " order by Codigo ";
                        Comm.CommandText = sql;
                        Reader = Comm.ExecuteReader();
                        while (Reader.Read())
                        {
                            Marca local = new Marca();
                            local.Codigo = Reader["Codigo"].ToString();
                            local.Nome = Reader["Nome"].ToString();
                            itens.Add(local);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("MarcaDAL - Falha na coleta de Marcas. \n" + ex.Message);
                    }
                    finally
                    {
                        if (Reader != null) Reader.Close();
                        if (Conn != null) Conn.Close();
                    }
                    return itens;
                }
            }
        }

        #endregion
        #region Método GetCombo

        /// <summary>
        /// MarcaDAL GetCombo
        /// </summary>
        public static DataSet GetCombo()
        {
            // Nome comes first and Codigo second in the result. There is no try/catch here, so
            // whatever PesquisaDAL.Pesquisar throws reaches the caller without the MarcaDAL
            // prefix.
            String sql = " select " +
                "   Nome as Nome, " +
                "   Codigo as Codigo " +
                " from Marcas " +
                " order by Codigo ";
            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(sql, ds);
            return ds;
        }

        #endregion

        /// <summary>
        /// Instance members, unlike the static data methods above. They read no state and return
        /// fixed values; the query has no filter and no ordering.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Marcas "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Marcas"; }
    }
}
