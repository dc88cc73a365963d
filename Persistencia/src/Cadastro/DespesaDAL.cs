/*
 * Reads, validates, inserts, updates and deletes rows of the Despesas table (Codigo, Nome, Tipo)
 * through ADO.NET. Every method is static and opens its own connection from Parametro.Conexao.
 * Incluir and Alterar first run Consistir. Incluir, Alterar and Excluir then check for the row
 * with the count-based Ler(string), which returns an empty string when the code exists, and run
 * their statement and a LogDAL.Incluir entry inside a TransactionScope that commits only after
 * Complete. Database failures are rethrown as a new Exception carrying a DespesaDAL prefix and the
 * inner message, while the two Ler overloads report a missing row through their returned string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Servico;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Tabela que contém descrição das despesas
    /// </summary>
    public class DespesaDAL
    {
        /// <summary>
        /// Fills the given Despesa in place from the row whose Codigo matches local.Codigo, so
        /// callers read the data from the object. The return value is the empty string when a row
        /// was read and a "Não existe despesa" message when none was.
        /// </summary>
        public static string Ler(Despesa local)
        {
            string msgRetorno = "";
            SqlDataReader reader = null;

            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao))
            {

                // The connection is opened before the try block, so a failure to open escapes as
                // the original exception, without the DespesaDAL prefix.
                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {
                    var cmdTXT = "";
                    // With top 1, the read loop below runs at most once, even if several rows
                    // share the code.
                    cmdTXT += " select top 1 ";
                    cmdTXT += " Codigo, ";
                    cmdTXT += " Nome, ";
                    cmdTXT += " Tipo ";
                    cmdTXT += " from Despesas ";
                    cmdTXT += "  where Codigo = @Codigo ";
                    cmdLocal.CommandText = cmdTXT;

                    // The code is sent exactly as the object holds it, without the Trim and
                    // ToUpper that Incluir and Alterar apply.
                    cmdLocal.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    reader = cmdLocal.ExecuteReader();

                    bool flag = false;
                    // Codigo and Nome are blanked before reading, so they stay empty when no row
                    // matches; Tipo is left as the caller set it.
                    local.Codigo = "";
                    local.Nome = "";
                    while (reader.Read())
                    {
                        // The flag is the only thing that separates a found row from a miss, since
                        // the object's fields were already overwritten above.
                        flag = true;
                        // ToString on a DBNull column gives an empty string, so a NULL Nome or
                        // Tipo arrives as "" rather than null.
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Tipo = reader["Tipo"].ToString();
                    }

                    if (!flag)
                    {
                        msgRetorno = "Não existe despesa " + local.Codigo;
                    }

                }
                catch (Exception objException)
                {
                    throw new Exception("DespesaDAL - Falha na leitura de despesa. \n" + objException.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The enclosing using would
                    // dispose the connection anyway, so this Close only releases it earlier.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (objConn != null)
                    {
                        objConn.Close();
                    }
                }

                return msgRetorno;
            }
        }

        /// <summary>
        /// result "" é ok. metodo que usa count para saber se existe a despesa já.
        /// </summary>
        public static string Ler(string codigo)
        {

            // Returns "" when the count is at least one and "Não Existe" when it is zero. For
            // example, a count of 0 gives "Não Existe", and a count of 1 or 3 gives "". As in
            // Ler(Despesa), an empty result means the row was found.
            string msgRetorno = "";
            SqlDataReader reader = null;

            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao))
            {

                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {

                    cmdLocal.CommandText = "select count(*) from Despesas where Codigo = @Codigo ";
                    cmdLocal.Parameters.Clear();
                    cmdLocal.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back as an int, so the unboxing cast holds; only zero is
                    // tested, so duplicates still read as "exists".
                    int resultado = (int)cmdLocal.ExecuteScalar();
                    if (resultado == 0)
                    {
                        msgRetorno = "Não Existe";
                    }


                }
                catch (Exception objException)
                {
                    throw new Exception("DespesaDAL - Falha na leitura rápida de despesa. \n" + objException.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (objConn != null)
                    {
                        objConn.Close();
                    }
                }
                return msgRetorno;
            }

        }

        /// <summary>
        /// Grava os dados de Despesa no banco de dados 
        /// </summary>
        public static string Incluir(Despesa local)
        {
            // Validation runs before any connection is opened. If the code and the name both fail,
            // the thrown text carries both messages, each ending in a newline.
            string msgErro = Consistir(local);
            if (!msgErro.Equals(""))
            {
                throw new Exception("DespesasDAL - Erros detectados. \n" + msgErro);
            }

            // verificar se já existe usando o ler rápido.
            if (Ler(local.Codigo).Equals(""))
            {
                // Reaching this throw means Ler(string) returned "", i.e. the code is already
                // present, so the insert is refused before any transaction starts.
                throw new Exception("DespesasDAL - Já existe a despesa.");
            }

            // Uses ReadCommitted isolation with a 60-second timeout. With
            // TransactionScopeOption.Required, the scope joins an ambient transaction if the
            // caller already has one, and then the insert commits only when that outer scope
            // completes.
            var cmdTransactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions))
            {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmdLocal = conn.CreateCommand())
                    {

                        // Because the connection is opened inside the scope, it enlists in the
                        // transaction, and the insert is rolled back unless Complete is reached.
                        conn.Open();

                        //instruir o comando sql
                        try
                        {
                            //Codigo, Nome, Tipo
                            var cmdTXT = "";
                            cmdTXT += " insert into Despesas ( ";
                            cmdTXT += " Empresa, ";
                            cmdTXT += " Codigo, ";
                            cmdTXT += " Nome, ";
                            cmdTXT += " Tipo, ";
                            cmdTXT += " Edicao, ";
                            cmdTXT += " Operador ";
                            cmdTXT += " ) Values ( ";
                            // Empresa is always written as the literal '001'; no WHERE clause in
                            // this class filters on it.
                            cmdTXT += " '001', ";
                            cmdTXT += " @Codigo, ";
                            cmdTXT += " @Nome, ";
                            cmdTXT += " @Tipo, ";
                            // Edicao gets the local time as yyyyMMddHHmmssff: four-digit year,
                            // then month, day, hour, minute, second and hundredths, 16 digits in
                            // all. It is inlined as a quoted literal rather than a parameter.
                            cmdTXT += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdTXT += " @Operador ";
                            cmdTXT += " ) ";
                            cmdLocal.CommandText = cmdTXT;

                            //SQL Injection
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim().ToUpper()));
                            // Codigo and Tipo are trimmed and uppercased, and Nome is trimmed,
                            // before being sent. Since ConsistirCodigo already required 1 to 10
                            // uppercase letters or digits with no spaces, the code itself comes
                            // through unchanged.
                            cmdLocal.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            cmdLocal.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim().ToUpper()));
                            // Operador is Comum.CodOperador, the same value passed to
                            // LogDAL.Incluir below.
                            cmdLocal.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            //executar a instrução
                            cmdLocal.ExecuteNonQuery();

                            // The log entry is written before Complete. If it throws, the catch
                            // rethrows, the scope is disposed uncompleted, and the insert is
                            // rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Despesa", local.Codigo, "INCL", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception objException)
                        {
                            // Any failure in the try, including one from LogDAL, surfaces with
                            // this prefix and only the inner message text.
                            throw new Exception("DespesaDAL - Falha na inclusão de despesa. \n" + objException.Message);
                        }
                    }
                    // Returning from inside the using blocks disposes the scope after Complete has
                    // run, which is when the commit takes effect.
                    return "";

                }
            }


        }

        /// <summary>
        /// Altera os dados de Despesas no banco de dados 
        /// </summary>
        public static string Alterar(Despesa local)
        {

            // Uses the same validation and existence gate as Incluir, with the existence test
            // inverted: a non-empty Ler result means no row has this code, and the update is
            // refused.
            string msgErro = Consistir(local);
            if (!msgErro.Equals(""))
            {
                throw new Exception("DespesasDAL - Erros detectados. \n" + msgErro);
            }

            // verificar se não existe usando o ler rápido.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("DespesasDAL - Não existe a despesa.");
            }

            var cmdTransactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions))
            {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmdLocal = conn.CreateCommand())
                    {

                        conn.Open();
                        try
                        {

                            var cmdTXT = "";
                            cmdTXT += " update Despesas set ";
                            cmdTXT += " Nome = @Nome, ";
                            cmdTXT += " Tipo = @Tipo, ";
                            // Edicao is restamped in the same 16-digit format as in Incluir, so it
                            // reflects the latest change.
                            cmdTXT += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdTXT += " Operador = @Operador ";
                            // Rows are matched on Codigo only, using the trimmed, uppercased code,
                            // which is the same form Incluir stores.
                            cmdTXT += " where Codigo = @Codigo ";
                            cmdLocal.CommandText = cmdTXT;
                            cmdLocal.Connection = conn;

                            //SQL Injection
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim().ToUpper()));
                            cmdLocal.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            cmdLocal.Parameters.Add(new SqlParameter("Tipo", local.Tipo.Trim().ToUpper()));
                            cmdLocal.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            //executar a instrução
                            cmdLocal.ExecuteNonQuery();

                            // ALTE is the action tag for updates, alongside INCL in Incluir and
                            // EXCL in Excluir. It is logged before Complete, so a logging failure
                            // undoes the update.
                            LogDAL.Incluir(Comum.CodOperador, "Despesa", local.Codigo, "ALTE", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception objException)
                        {
                            throw new Exception("DespesaDAL - Falha na alteração de despesa. \n" + objException.Message);
                        }
                        // msgErro is always empty at this point, because any validation error was
                        // already thrown above.
                        return msgErro;
                    }
                }
            }
        }

        /// <summary>
        /// Exclui os dados de Despesas no banco de dados 
        /// </summary>
        public static string Excluir(Despesa local)
        {
            // Deletion runs no Consistir. It only requires that Ler(string) finds the code, then
            // deletes by the code exactly as given, with no Trim or ToUpper.
            string msgRetorno = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("DespesasDAL - Não existe a despesa.");
            }

            var cmdTransactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions))
            {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmdLocal = conn.CreateCommand())
                    {

                        conn.Open();
                        try
                        {

                            cmdLocal.CommandText = " delete from Despesas where Codigo = @Codigo ";
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmdLocal.ExecuteNonQuery();

                            // The delete and its EXCL log entry share the scope, so both take
                            // effect only when Complete runs.
                            LogDAL.Incluir(Comum.CodOperador, "Despesa", local.Codigo, "EXCL", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception objException)
                        {
                            throw new Exception("DespesaDAL - Falha na exclusão de despesa. \n" + objException.Message);
                        }
                        return msgRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the messages of the three field checks in the order code, name, type. The
        /// empty string means all three passed; a bad code plus a bad type yields two
        /// newline-terminated lines.
        /// </summary>
        public static string Consistir(Despesa local)
        {
            string msgErro = "";
            msgErro += ConsistirCodigo(local.Codigo);
            msgErro += ConsistirNome(local.Nome);
            msgErro += ConsistirTipo(local.Tipo);
            return msgErro;
        }

        /// <summary>
        /// 0-9, A-Z, de 1 a 10 caracteres.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string msgRetorno = "";
            // Anchored pattern of one to ten characters, each a digit or an uppercase letter A-Z.
            // "AB12" passes, while "ab12", "AB 12", "" and any 11-character code fail.
            var regexCodigo = @"(^[0-9A-Z]{1,10}$)";
            // Regex.IsMatch throws ArgumentNullException for a null input, so a null code fails
            // with an exception rather than a message.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, regexCodigo))
            {
                msgRetorno = "Código inválido. " + codigo + Environment.NewLine; ;
            }

            return msgRetorno;
        }

        /// <summary>
        /// nome limite 32, aceita nulo OK
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string msgRetorno = "";
            // Passes the value and the limit 32 to Util.ConsistirAlfa and treats any non-empty
            // reply as a failure; Util's own text is discarded and replaced by this message.
            if (!Util.ConsistirAlfa(x, 32).Equals(""))
                msgRetorno = "Nome Inválido. " + x + Environment.NewLine;
            return msgRetorno;
        }


        /// <summary>
        /// tipo dentro da faixa de tipos válidos
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            string msgRetorno = "";
            // The accepted values come from Despesa.TiposValidos through Util.ConsistirFaixa. As
            // with the name, only whether the reply is empty matters.
            if (!Util.ConsistirFaixa(x, Despesa.TiposValidos).Equals(""))
                msgRetorno = "Tipo de despesa inválido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Coleta os dados de Despesas do banco de dados.
        /// </summary>
        public static IList<Despesa> GetTable()
        {
            // Returns an empty list, never null, when the table has no rows. Rows come back
            // ordered by Codigo.
            IList<Despesa> lista = new List<Despesa>();
            SqlDataReader reader = null;

            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao))
            {

                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {
                    var cmdTXT = "";
                    cmdTXT += " select  ";
                    cmdTXT += " Despesas.Codigo,  ";
                    cmdTXT += " Despesas.Nome,  ";
                    cmdTXT += " Despesas.Tipo ";
                    cmdTXT += " from Despesas ";
                    cmdTXT += " order by Codigo ";

                    cmdLocal.CommandText = cmdTXT;

                    reader = cmdLocal.ExecuteReader();

                    while (reader.Read())
                    {
                        // Each row becomes a new Despesa with only Codigo, Nome and Tipo set.
                        Despesa despesa = new Despesa();
                        despesa.Codigo = reader["Codigo"].ToString();
                        despesa.Nome = reader["Nome"].ToString();
                        despesa.Tipo = reader["Tipo"].ToString();
                        lista.Add(despesa);
                    }

                }
                catch (Exception objException)
                {
                    throw new Exception("DespesaDAL - Falha na coleta de despesas. \n" + objException.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (objConn != null)
                    {
                        objConn.Close();
                    }
                }
                return lista;
            }
        }

    }
}
