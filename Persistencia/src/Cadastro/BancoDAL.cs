/*
 * Reads, validates, inserts, updates and deletes rows of the Bancos table, and each public static
 * method opens its own SqlConnection from Parametro.Conexao. A write goes through a fixed path.
 * Consistir(Banco) checks the format of the code and the name, and Consistir(string) checks
 * whether the code exists. Only after both pass is a TransactionScope opened for the SQL command
 * and its LogDAL entry. Consistir(string) returns an empty string when the bank exists, so Incluir
 * treats empty as a conflict, while Alterar, Excluir and PseudoExcluir treat non-empty as a
 * missing row. GetTable and GetCombo list every bank by code, and the instance methods return
 * fixed values and a base query.
 */
using Modelo.Cadastro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Text.RegularExpressions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for banks. Unlike EquipeDAL, most failed checks here throw exceptions instead of
    /// returning a message.
    /// </summary>
    public class BancoDAL
    {
        private string linea = Environment.NewLine;
        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Ler(Banco local)
        {
            string mensagem = "";
            SqlDataReader dr = null;
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                // Open runs before the try, so a failure to connect reaches the caller as the
                // original exception, without the BancoDAL prefix. The same holds in every method
                // here that opens the connection before its try.
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    string sqlComando = "";
                    sqlComando += " select top 1 ";
                    sqlComando += " Codigo, ";
                    sqlComando += " Nome ";
                    sqlComando += " from Bancos ";
                    sqlComando += " where Codigo = @Codigo ";
                    SqlCmd.CommandText = sqlComando;
                    SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = SqlCmd.ExecuteReader();
                    Boolean achou = false;
                    // The query uses top 1, so this loop runs once or not at all. When it does not
                    // run, local keeps whatever values the caller set.
                    while (dr.Read())
                    {
                        achou = true;
                        // A NULL column reads as DBNull, whose ToString gives an empty string, so
                        // Nome can come back empty but never null.
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }
                    if (achou == false)
                    {
                        mensagem = "Não existe banco ";
                    }
                }
                catch (Exception error)
                {
                    // Only the message text is carried over. The caught exception is not attached
                    // as an inner exception, so its type and stack trace are lost.
                    throw new Exception("BancoDAL - Falha na leitura de banco" + "." + " \n" + error.Message);

                }
                finally
                {
                    // The reader is closed before the connection it uses. The using block then
                    // disposes the connection that is already closed, which has no further effect.
                    if (dr != null) { dr.Close(); }
                    if (SqlCon != null) { SqlCon.Close(); }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// //CONSISTIR////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(string codigo)
        {
            string mensagem = "";
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    SqlCmd.CommandText = "select count(*) from Bancos" + " where Codigo = @Codigo ";
                    SqlCmd.Parameters.Clear();
                    SqlCmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as a boxed int, so the direct cast works. Duplicate
                    // codes still read as existing, because any count above zero passes.
                    int qtd = (int)SqlCmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        mensagem = "Não existe o banco.";
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("BancoDAL - Falha na leitura rápida de banco" + "." + " \n" + error.Message);
                }
                finally
                {
                    if (SqlCon != null) { SqlCon.Close(); }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// //INCLUIR/////////////////////////////////////////////////////////////
        /// </summary>
        public static string Incluir(Banco local)
        {
            // This calls the Banco overload, which only checks formats and never reads the
            // database. The string overload, called on local.Codigo below, is the one that does
            // the lookup.
            string erro = Consistir(local);
            if (erro.Equals("") == false)
            {
                throw new Exception("BancoDAL - Erros detectados." + "\n" + erro);
            }
            // An empty result means a bank with this code already exists.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("BancoDAL - Já existe o banco.");
            }
            // The scope uses ReadCommitted with a 60 second timeout. With
            // TransactionScopeOption.Required it joins a transaction the caller already has, and
            // in that case Complete here does not commit by itself.
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            string sqlComando = "";
                            sqlComando += " insert into Bancos ( ";
                            sqlComando += " Empresa,  ";
                            sqlComando += " Codigo, ";
                            sqlComando += " Nome, ";
                            sqlComando += " Edicao, ";
                            sqlComando += " Operador ";
                            sqlComando += " ) Values ( ";
                            // Empresa is a literal '001' in the SQL text, not a parameter, so
                            // every bank is inserted under that value.
                            sqlComando += " '001', ";
                            sqlComando += " @Codigo, ";
                            sqlComando += " @Nome, ";
                            sqlComando += " @Edicao, ";
                            sqlComando += " @Operador ";
                            sqlComando += " )";
                            SqlCmd.CommandText = sqlComando;
                            // The command is new, so this clear has no effect. It is harmless if
                            // the command gets reused.
                            SqlCmd.Parameters.Clear();
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // Edicao is local time stored as 16 characters of text: a four-digit
                            // year, followed by month, day, hour, minute, second and hundredths of
                            // a second, two digits each.
                            SqlCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Concatenating with an empty string turns the operator code into
                            // text, and a null code becomes an empty string.
                            SqlCmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            SqlCmd.ExecuteNonQuery();
                            // The log entry shares the transaction with the insert.
                            LogDAL.Incluir(Comum.CodOperador, "Banco", local.Codigo, "INCL", local.Codigo);
                            // Complete comes last, after the log write. If the insert,
                            // LogDAL.Incluir or Complete throws, the scope is disposed without
                            // completing, and the insert is rolled back before the caller sees the
                            // wrapped message.
                            scope.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("BancoDAL - Falha na inclusão de banco" + "." + " \n" + error.Message);
                        }
                        // A successful insert always returns an empty string, because every
                        // failure path above throws.
                        return "";
                    }
                }
            }
        }


        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Alterar(Banco local)
        {

            string erro = Consistir(local);
            if (erro.Equals("") == false)
            {
                throw new Exception("BancoDAL - Erros detectados." + "\n" + erro);
            }
            if (Consistir(local.Codigo).Equals("") == false)
            {
                throw new Exception("BancoDAL - Erros detectados.");
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            string sqlComando = "";
                            sqlComando += " update Bancos set ";
                            sqlComando += " Nome = @Nome, ";
                            sqlComando += " Edicao = @Edicao, ";
                            sqlComando += " Operador = @Operador ";
                            // The row is chosen by Codigo alone. Codigo itself is never changed;
                            // only Nome, Edicao and Operador are written.
                            sqlComando += " where Codigo = @Codigo ";
                            SqlCmd.CommandText = sqlComando;
                            // CreateCommand already bound the command to SqlCon, so this
                            // assignment repeats that binding.
                            SqlCmd.Connection = SqlCon;
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            SqlCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            SqlCmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            SqlCmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Banco", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("BancoDAL - Falha na alteração de banco" + "." + " \n" + error.Message);
                        }
                        // erro is always empty at this point, because any non-empty value threw
                        // before the scope was opened.
                        return erro;
                    }
                }
            }
        }


        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Excluir(Banco local)
        {
            string erro = "";
            if (Consistir(local.Codigo).Equals("") == false)
            {
                throw new Exception("BancoDAL - Não existe o banco.");
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            SqlCmd.CommandText = " delete from Bancos where Codigo = @Codigo ";
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.ExecuteNonQuery();
                            // The EXCL log entry is written only after the delete ran without
                            // error, and inside the same scope. A delete that is rolled back
                            // therefore leaves no log entry.
                            LogDAL.Incluir(Comum.CodOperador, "Banco", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (SqlException sql)
                        {
                            // Error 547 is SQL Server's constraint conflict. Here it is turned
                            // into a message saying the bank was already used elsewhere.
                            if (sql.Number == 547)
                                throw new Exception("BancoDAL - Falha na exclusão do banco com código " + local.Codigo.Trim() + " que já foi usado em outra ocasião. \n " + sql.Number.ToString() + " " + sql.Message);
                            else
                                throw new Exception("BancoDAL - Falha na exclusão do banco com código " + local.Codigo.Trim() + "\n " + sql.Number.ToString() + " " + sql.Message);
                        }
                        catch (Exception error)
                        {
                            // Handles any exception that is not a SqlException. The SqlException
                            // clause above must stay first, because C# rejects a more specific
                            // catch placed after a general one.
                            throw new Exception("BancoDAL - Falha na exclusão de banco com código " + local.Codigo.Trim() + "\n" + error.Message);
                        }
                        return erro;
                    }
                }
            }
        }


        /// <summary>
        /// Runs the same delete as Excluir but disposes the scope without calling Complete, so the
        /// delete is rolled back and nothing is logged. Errors come back as text instead of being
        /// thrown.
        /// </summary>
        public static string PseudoExcluir(Banco local)
        {
            string erro = "";
            if (Consistir(local.Codigo).Equals("") == false)
            {
                throw new Exception("BancoDAL - Não existe o banco.");
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            SqlCmd.CommandText = " delete from Bancos where Codigo = @Codigo ";
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.ExecuteNonQuery();
                            // Disposing here, before Complete, discards the transaction. The outer
                            // using then disposes the scope a second time.
                            scope.Dispose();
                        }
                        catch (Exception error)
                        {
                            erro = "BancoDAL - Falha na exclusão de banco. " + "\n" + error.Message;
                        }
                        return erro;
                    }
                }
            }
        }

        /// <summary>
        /// //CONSISTIR//////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(Banco local)
        {
            string erro = "";
            erro += ConsistirCodigo(local.Codigo);
            erro += ConsistirNome(local.Nome);
            return erro;
        }


        /// <summary>
        /// The codes "341" and "A1B2" pass, while "a1", "12345" and an empty code fail. The message
        /// repeats the rejected code. A null code makes Regex.IsMatch throw ArgumentNullException
        /// instead of returning a message.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string erro = "";
            // 1 to 4 characters, uppercase letters A to Z and digits. Team codes allow up to 6.
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,4}$)"))
            {
                erro = "Código inválido. " + codigo + Environment.NewLine;
            }

            return erro;
        }


        public static string ConsistirNome(string x)
        {
            // Any message from Util.ConsistirAlfa is discarded and replaced by this one, so the
            // caller does not see the specific reason the name failed.
            string mensagem = "";
            // Bank names are limited to 15 by Util.ConsistirAlfa.
            if (Servico.Util.ConsistirAlfa(x, 15).Equals("") == false)
                mensagem = "Nome invalido. " + x + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// All banks ordered by code, loaded fully into a list.
        /// </summary>
        public static IList<Banco> GetTable()
        {
            // An empty table gives an empty list, never null. Every row is copied into the list
            // before the finally closes the reader and the connection, so the caller holds no open
            // reader.
            IList<Banco> alist = new List<Banco>();
            SqlDataReader dr = null;
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    string sqlComando = "";
                    sqlComando += " select  ";
                    sqlComando += " Codigo,  ";
                    sqlComando += " Nome  ";
                    sqlComando += " from Bancos ";
                    sqlComando += " order by Codigo ";
                    SqlCmd.CommandText = sqlComando;
                    dr = SqlCmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Banco local = new Banco();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        alist.Add(local);
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("BancoDAL - Falha na coleta de bancos" + "." + " \n" + error.Message);
                }
                finally
                {
                    if (dr != null) { dr.Close(); }
                    if (SqlCon != null) { SqlCon.Close(); }
                }
            }
            return alist;
        }

        /// <summary>
        /// The DataSet is created here and handed to PesquisaDAL.Pesquisar to be filled. Unlike
        /// GetTable, this path adds no BancoDAL error wrapping.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // Returns a DataSet with Nome and Codigo columns for drop-down lists.
            PesquisaDAL.Pesquisar(" select    Nome as Nome,    Codigo as Codigo  from Bancos  order by Codigo ", ds);
            return ds;
        }


        /// <summary>
        /// These five members are instance methods, unlike the rest of the class, so a caller needs
        /// a BancoDAL object to use them. Each returns a fixed value, and this query has no where
        /// or order by clause.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Bancos "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Bancos"; }
    }
}
