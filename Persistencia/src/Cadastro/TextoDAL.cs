/*
 * Stores and reads Texto records whose Corpo is split across the Textos columns Texto1, Texto2 and
 * Texto3 in pieces of up to 2000 characters, with a short prefix also copied into Texto. On read
 * the three pieces are joined back together in SQL. Incluir and Alterar validate with
 * Consistir(Texto), and all three writers check existence with Consistir(string). They then write
 * and log inside a ReadCommitted TransactionScope that is completed only after LogDAL.Incluir
 * returns. Each database method opens its own connection from Parametro.Conexao and rethrows
 * failures as Exception with a "TextoDAL - " prefix.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Criar a Classe TextoDAL
    /// </summary>
    public class TextoDAL
    {

        #region Get Método que Pesquisa por chave

        /// <summary>
        /// TextoDAL Get
        /// </summary>
        public static String Ler(Texto local)
        {
            // Fills the caller's Texto with Codigo and the rejoined Corpo and returns "" on a
            // match. Otherwise it returns a message and leaves the object unchanged. Trailing
            // spaces are kept here, unlike in GetTable.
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
                        // Under SQL Server's default concatenation setting, a NULL in any of the
                        // three parts makes Corpo NULL, and DBNull.ToString() then gives an empty
                        // string.
                        Comm.CommandText = " select top 1 Codigo, Texto1 + Texto2 + Texto3 as Corpo    from Textos   where Codigo = @Codigo ";
                        Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        Reader = Comm.ExecuteReader();
                        bool achei = false;
                        // top 1 limits the loop to a single pass; achei only tells whether that
                        // pass happened.
                        while (Reader.Read())
                        {
                            achei = true;
                            local.Codigo = Reader["Codigo"].ToString();
                            local.Corpo = Reader["Corpo"].ToString();
                        }
                        if (!achei) { msg = "Não existe texto " + local.Codigo; }
                    }
                    catch (System.Exception ex)
                    {
                        // The new exception carries only the original message, not its type or
                        // stack trace.
                        throw new Exception("TextoDAL - Falha na leitura de texto. \n" + ex.Message);
                    }
                    finally
                    {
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
        /// TextoDAL Consistir
        /// </summary>
        public static string Consistir(string codigo)
        {
            // This overload checks existence only and validates no fields. It returns "" when at
            // least one row has the code and "Não Existe" otherwise, so callers read an empty
            // result as "present".
            string msg = "";
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                using (SqlCommand Comm = Conn.CreateCommand())
                {
                    Comm.Connection = Conn;
                    try
                    {
                        Comm.CommandText = "select count(*) from Textos where Codigo = @Codigo ";
                        Comm.Parameters.Clear();
                        Comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                        // count(*) arrives as int, so the cast holds: 0 gives "Não Existe" and any
                        // positive count gives "".
                        int i = (int)Comm.ExecuteScalar();
                        if (i == 0)
                        {
                            msg = "Não Existe";
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("TextoDAL - Falha na leitura rápida de texto. \n" + ex.Message);
                    }
                    finally
                    {
                        if (Conn != null) Conn.Close();
                    }
                    return (msg);
                }
            }
        }

        #endregion


        #region Método Incluir

        /// <summary>
        /// TextoDAL Incluir
        /// </summary>
        public static String Incluir(Texto local)
        {
            // All field errors are gathered before the database is touched and thrown together in
            // one message.
            String msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("TextoDAL - Erros detectados \n" + msg);
            }

            // An empty answer means the code is already stored, so the insert is refused before
            // the transaction opens.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("TextoDAL - Já existe o texto.");
            }

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                        new TransactionScope(TransactionScopeOption.Required, txOptions))
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand Comm = Conn.CreateCommand())
            {
                // Opening inside the scope enlists the connection, so the insert is undone unless
                // scope.Complete runs.
                Conn.Open();
                try
                {
                    // Empresa is fixed at '001', and Texto, Texto1, Texto2 and Texto3 all come
                    // from the same Corpo.
                    Comm.CommandText = " insert into Textos " +
                        " (Empresa, Codigo, Texto, Edicao, Operador, Texto1, Texto2, Texto3)" +
                        " Values ('001', @Codigo, @Texto, @Edicao, @Operador" +
                        ",  @Texto1, @Texto2, @Texto3)";

                    String txt = "";
                    String txt1 = "";
                    String txt2 = "";
                    String txt3 = "";
                    // Texto receives Corpo whole up to 240 characters and its first 240 characters
                    // beyond that; a 300-character body stores 240 here.
                    if (local.Corpo.Length <= 240) txt = local.Corpo;
                    if (local.Corpo.Length > 240) txt = local.Corpo.Substring(0, 240);
                    // Below 2001 characters the whole body goes into Texto1. From 2001 to 4000,
                    // Texto1 takes 2000 and Texto2 the rest. Beyond that, Texto1 and Texto2 take
                    // 2000 each and Texto3 takes everything after 4000. Examples: 1500 gives
                    // 1500/0/0, 3000 gives 2000/1000/0, and 4500 gives 2000/2000/500.
                    if (local.Corpo.Length < 2001)
                    {
                        txt1 = local.Corpo;
                    }
                    else
                    {
                        if (local.Corpo.Length < 4001)
                        {
                            txt1 = local.Corpo.Substring(0, 2000);
                            txt2 = local.Corpo.Substring(2000, local.Corpo.Length - 2000);
                        }
                        else
                        {
                            txt1 = local.Corpo.Substring(0, 2000);
                            txt2 = local.Corpo.Substring(2000, 2000);
                            txt3 = local.Corpo.Substring(4000, local.Corpo.Length - 4000);
                        }
                    }
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.Parameters.Add(new SqlParameter("@Texto", txt));
                    Comm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    Comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    Comm.Parameters.Add(new SqlParameter("@Texto1", txt1));
                    Comm.Parameters.Add(new SqlParameter("@Texto2", txt2));
                    Comm.Parameters.Add(new SqlParameter("@Texto3", txt3));
                    Comm.ExecuteNonQuery();

                    // Logged before Complete, so an exception from LogDAL.Incluir rolls the insert
                    // back when the scope is disposed.
                    LogDAL.Incluir(Comum.CodOperador, "Texto", local.Codigo, "INCL", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("TextoDAL - Falha na inclusão de texto. \n" + ex.Message);
                }
                // Success is always "", and failures are thrown.
                return "";
            }
        }

        #endregion


        #region Método Alterar

        /// <summary>
        /// TextoDAL Alterar
        /// </summary>
        public static String Alterar(Texto local)
        {
            // The same field validation as Incluir runs before any database access.
            String msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("TextoDAL - Erros detectados \n" + msg);
            }

            // A non-empty answer means the code is not stored, so there is nothing to update.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("TextoDAL - Não existe o texto.");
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
                    // Every part is rewritten. When the new Corpo is shorter, Texto2 and Texto3
                    // become empty strings instead of keeping earlier pieces.
                    Comm.CommandText = " update Textos set " +
                        " Texto = @Texto, " +
                        " Texto1 = @Texto1, " +
                        " Texto2 = @Texto2, " +
                        " Texto3 = @Texto3, " +
                        " Edicao = @Edicao, " +
                        " Operador = @Operador " +
                        " where Codigo = @Codigo ";

                    String txt = "";
                    String txt1 = "";
                    String txt2 = "";
                    String txt3 = "";
                    if (local.Corpo.Length <= 240) txt = local.Corpo;
                    // In this method a Corpo longer than 240 characters keeps its first 239 in
                    // Texto, so a 300-character body stores 239.
                    if (local.Corpo.Length > 240) txt = local.Corpo.Substring(0, 239);
                    // Splits the body into Texto1, Texto2 and Texto3 with the same 2000 and 4000
                    // boundaries as Incluir.
                    if (local.Corpo.Length < 2001)
                    {
                        txt1 = local.Corpo;
                    }
                    else
                    {
                        if (local.Corpo.Length < 4001)
                        {
                            txt1 = local.Corpo.Substring(0, 2000);
                            txt2 = local.Corpo.Substring(2000, local.Corpo.Length - 2000);
                        }
                        else
                        {
                            txt1 = local.Corpo.Substring(0, 2000);
                            txt2 = local.Corpo.Substring(2000, 2000);
                            txt3 = local.Corpo.Substring(4000, local.Corpo.Length - 4000);
                        }
                    }
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.Parameters.Add(new SqlParameter("@Texto", txt));
                    Comm.Parameters.Add(new SqlParameter("@Texto1", txt1));
                    Comm.Parameters.Add(new SqlParameter("@Texto2", txt2));
                    Comm.Parameters.Add(new SqlParameter("@Texto3", txt3));
                    Comm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    Comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    Comm.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Texto", local.Codigo, "ALTE", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("TextoDAL - Falha na alteração de texto. \n" + ex.Message);
                }
                // msg is empty here, since a non-empty Consistir result would already have thrown.
                return msg;
            }
        }

        #endregion


        #region Método Excluir

        /// <summary>
        /// TextoDAL Excluir
        /// </summary>
        public static String Excluir(Texto local)
        {
            // No field validation is done before deleting; only existence is checked.
            String msg = "";

            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("TextoDAL - Não existe o texto.");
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
                    Comm.CommandText = " delete from Textos where Codigo = @Codigo ";
                    Comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    Comm.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Texto", local.Codigo, "EXCL", local.Codigo);

                    scope.Complete();
                }
                catch (System.Exception ex)
                {
                    throw new Exception("TextoDAL - Falha na exclusão de texto. \n" + ex.Message);
                }
                return msg;
            }
        }

        #endregion


        #region Método Consistir

        /// <summary>
        /// TextoDAL Consistir
        /// </summary>
        public static String Consistir(Texto local)
        {
            // Each check adds "" or one line ending in a newline, so an empty total means valid.
            String msg = "";
            msg += ConsistirCodigo(local.Codigo);
            msg += ConsistirCorpo(local.Corpo);
            return msg;
        }
        public static string ConsistirCodigo(string codigo)
        {
            String msg = "";
            // Cleaning changes only this parameter; local.Codigo is still written to the database
            // as the caller set it.
            codigo = Util.LimparCaracteres(codigo);
            // After cleaning, rejects an empty code, a single space, anything longer than 6
            // characters, and any code that string.CompareTo (culture-sensitive) places after "z".
            // For example "A01" passes, "ABCDEFG" fails on length and "zz" fails on ordering.
            if (codigo.Equals("") || codigo.Equals(" ") ||
                codigo.Length > 6 ||
                codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                msg = "Código inválido. " + codigo + Environment.NewLine;
            }
            return (msg);
        }
        public static string ConsistirCorpo(String x)
        {
            string msg = "";
            // Util.ConsistirAlfa is called with 5000; any non-empty answer rejects the body. The
            // message does not echo the body, so long text stays out of the error.
            if (!Util.ConsistirAlfa(x, 5000).Equals("")) msg = "Corpo do texto inválido. " + Environment.NewLine;
            return (msg);
        }
        #endregion

        #region Método GetTable

        /// <summary>
        /// TextoDAL GetTable
        /// </summary>
        public static IList<Texto> GetTable()
        {
            // Builds one Texto per row, ordered by Codigo. An empty table gives an empty list.
            IList<Texto> itens = new List<Texto>();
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
                        // RTrim removes trailing spaces from the joined body here; Ler(Texto)
                        // returns the body without this trim.
                        sql += " RTrim(Texto1 + Texto2 + Texto3) as Corpo  ";
                        sql += " from Textos ";
                        sql += " order by Codigo ";
                        Comm.CommandText = sql;
                        Reader = Comm.ExecuteReader();
                        while (Reader.Read())
                        {
                            Texto local = new Texto();
                            local.Codigo = Reader["Codigo"].ToString();
                            local.Corpo = Reader["Corpo"].ToString();
                            itens.Add(local);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("TextoDAL - Falha na coleta de Textos. \n" + ex.Message);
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

        /// <summary>
        /// Instance members with fixed results. The query exposes only the trimmed Texto1 under the
        /// column name Texto, so bodies longer than 2000 characters appear cut.
        /// </summary>
        public string GetQuery() { return " select Codigo, rtrim(Texto1) as Texto from Textos "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Textos"; }
    }
}
