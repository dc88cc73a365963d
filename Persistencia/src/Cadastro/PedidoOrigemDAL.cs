/*
 * Maintains the PedidosOrigens table on SQL Server, one order origin per Codigo with a Nome.
 * Writes run Consistir and the code-only Ler before anything touches the database. Each insert,
 * update or delete then runs inside a ReadCommitted TransactionScope of 60 seconds, writes a
 * LogDAL entry and calls Complete, so the statement and the log succeed or roll back together.
 * Reads either fill the object passed in (Ler) or return full listings (GetTable, GetCombo).
 * Errors are rethrown as Exceptions prefixed with the class name, except in PseudoExcluir, which
 * returns them as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;
using Modelo.Cadastro;
using Servico;
namespace Persistencia.Cadastro
{
    /// <summary>
    /// Class PedidoOrigemDAL.
    /// </summary>
    public class PedidoOrigemDAL
    {

        /// <summary>
        /// Método Ler da classe.
        /// Precisa ter o Código do PedidoOrigem preenchido.
        /// </summary>
        /// <param name="origem">Modelo.PedidoOrigem to read</param>
        /// <returns>string vazia se encontrado, senão a mensagem.</returns>
        public static string Ler(PedidoOrigem origem)
        {
            // Searches PedidosOrigens for origem.Codigo and writes the stored Codigo and Nome back
            // into origem, so the caller reads the data from the object; the string result is ""
            // when found, otherwise a message naming the code.
            string classeNome = "PedidoOrigemDAL";
            string retorno = "";

            // Declared outside the try so the finally block can close it; it remains null when the
            // failure happens before the query returns a reader.
            SqlDataReader dr = null;
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                // Opening happens before the try, so a connection failure propagates as the
                // original exception without the class-name prefix.
                cn.Open();
                cmd.Connection = cn;


                try
                {
                    string cmdTxt = "";
                    cmdTxt += " select top 1 ";
                    cmdTxt += " Codigo, ";
                    cmdTxt += " Nome ";
                    cmdTxt += " from PedidosOrigens ";
                    cmdTxt += " where Codigo = @Codigo ";

                    cmd.CommandText = cmdTxt;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", origem.Codigo));
                    dr = cmd.ExecuteReader();
                    // The query returns at most one row, so the loop body runs zero or one time;
                    // bRetorno tells those two cases apart, since an unmatched code leaves origem
                    // unchanged.
                    bool bRetorno = false;
                    while (dr.Read())
                    {
                        bRetorno = true;
                        origem.Codigo        =  dr["Codigo"].ToString();
                        origem.Nome          =  dr["Nome"].ToString();
                    }
                    if (!bRetorno)
                    {
                        retorno = "Não existe origem de pedido " + origem.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is kept in the new exception; the original type and stack
                    // trace are not attached.
                    throw new Exception(classeNome
                            + " - Falha na leitura de PedidoOrigem. \n"
                            + ex.Message);
                }
                finally
                {
                    // Closes the reader first, then the connection, which the using block disposes
                    // again on exit.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return retorno;
            }
        }
        /// <summary>
        /// Ler por codigo
        /// </summary>
        /// <returns>string vazia se existe, senão "Não Existe".</returns>
        public static string Ler(string codigo)
        {
            // Code-only existence test, returning "" when the code exists and "Não Existe"
            // otherwise. Every write method relies on this reversed convention, where an empty
            // string means present.
            string classeNome = "PedidoOrigemDAL";
            string retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = "select count(*) from PedidosOrigens where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) arrives as an int, so the cast holds; any count above zero is
                    // treated as present.
                    int oAux = (int)cmd.ExecuteScalar();
                    if (oAux == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {

                    throw new Exception(classeNome
                            + " - Falha na leitura rápida de PedidoOrigem. \n"
                            + ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// Método Incluir da classe.
        /// </summary>
        /// <param name="origem">Modelo.PedidoOrigem to create</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Incluir(PedidoOrigem origem)
        {
            string classeNome = "PedidoOrigemDAL";

            // Validation runs before the duplicate check, and both run before the transaction.
            // Malformed input therefore throws with the collected validation messages, without
            // querying the table.
            string sRetorno = Consistir(origem);
            if (!sRetorno.Equals(""))
            {
                throw new Exception(classeNome + " - Erros detectados. \n" + sRetorno);
            }
            else
            {
                // An empty result means the code is already stored, so inserting an existing
                // origin such as "WEB" throws here.
                if (Ler(origem.Codigo).Equals(""))
                {
                    throw new Exception(classeNome + " - Já existe a origem.");
                }
            }
            
            /* Por default é ReadCommitted */
            TransactionOptions tOp = new TransactionOptions();
            tOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // Sixty seconds is the lifetime of the whole scope; when it is exceeded, the
            // transaction aborts and the insert is not committed.
            tOp.Timeout = TimeSpan.FromSeconds(60);

            /* 
             * Instancia novo TransactionScope. 
             * Neste caso estamos usando e é recomendado o TransactionScopeOption.Required 
             * que cria uma nova transação do zero ou caso já exista uma transação 
             * é usada a mesma. 
             */
            using (TransactionScope cTS = new TransactionScope(TransactionScopeOption.Required, tOp))
            {

                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // Opened after the scope was created, so the connection joins that
                        // transaction.
                        cn.Open();

                        try
                        {
                            string cmdTxt = "";

                            cmdTxt += " insert into PedidosOrigens ( ";
                            cmdTxt += " Empresa,  ";
                            cmdTxt += " Codigo, ";
                            cmdTxt += " Nome, ";
                            cmdTxt += " Edicao, ";
                            cmdTxt += " Operador ";
                            cmdTxt += " ) Values ( ";
                            // The Empresa column always receives the fixed literal '001'; it is
                            // not taken from the origem object.
                            cmdTxt += " '001', ";
                            cmdTxt += " @Codigo, ";
                            cmdTxt += " @Nome, ";
                            cmdTxt += " @Edicao, ";
                            cmdTxt += " @Operador ";
                            cmdTxt += " )";

                            cmd.CommandText = cmdTxt;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", origem.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", origem.Nome));
                            // The edit stamp is the local time as 16 text characters, from year
                            // down to hundredths of a second, so comparing the strings orders the
                            // edits in time.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // The object cast makes ?? produce DBNull.Value for a missing operator
                            // code, which SQL Server stores as NULL instead of rejecting the
                            // parameter as unsupplied.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));

                            cmd.ExecuteNonQuery();

                            // If logging throws, Complete is skipped and disposing the scope rolls
                            // back the insert, so no row is kept without its log entry.
                            LogDAL.Incluir(Comum.CodOperador, "PedidoOrigem",
                                    origem.Codigo, "INCL", origem.Codigo);

                            // Commit happens when the scope is disposed after this call; without
                            // it, every statement on the enlisted connection is rolled back.
                            cTS.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Reached before Complete, so the insert is rolled back when the scope
                            // is disposed.
                            throw new Exception(classeNome
                                    + " - Falha na inclusão de PedidoOrigem. \n"
                                    + ex.Message);
                        }
                        // Returns "" on success; all failures surface as exceptions.
                        return "";
                    }
                }

            }
        }

        /// <summary>
        /// Método Alterar da classe.
        /// </summary>
        /// <param name="origem">Modelo.PedidoOrigem to update</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Alterar(PedidoOrigem origem)
        {
            string classeNome = "PedidoOrigemDAL";


            // Same validation as Incluir, followed by the reversed existence rule: an absent code
            // throws. sRetorno is "" once validation passes, so the method returns "" on success.
            string sRetorno = Consistir(origem);
            if (!sRetorno.Equals(""))
            {
                throw new Exception(classeNome + " - Erros detectados. \n" + sRetorno);
            }
            else
            {
                // A non-empty Ler result means the code is not in the table, so the update is
                // refused before the transaction opens.
                if (!Ler(origem.Codigo).Equals(""))
                {
                    throw new Exception(classeNome + " - Não existe a origem.");
                }
            }

            /* Por default é ReadCommitted */
            TransactionOptions tOp = new TransactionOptions();
            tOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tOp.Timeout = TimeSpan.FromSeconds(60);

            /* 
             * Instancia novo TransactionScope. 
             * Neste caso estamos usando e é recomendado o TransactionScopeOption.Required 
             * que cria uma nova transação do zero ou caso já exista uma transação 
             * é usada a mesma. 
             */
            using (TransactionScope cTS = new TransactionScope(TransactionScopeOption.Required, tOp))
            {

                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            string cmdTxt = "";

                            cmdTxt += " update PedidosOrigens set ";
                            cmdTxt += " Nome = @Nome, ";
                            cmdTxt += " Edicao = @Edicao, ";
                            cmdTxt += " Operador = @Operador ";
                            // The WHERE clause keys on Codigo, so only Nome and the audit columns
                            // Edicao and Operador change.
                            cmdTxt += " where Codigo = @Codigo ";

                            cmd.CommandText = cmdTxt;
                            cmd.Connection = cn;

                            cmd.Parameters.Add(new SqlParameter("@Codigo", origem.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", origem.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            // The number of updated rows is discarded; the earlier Ler call
                            // decides whether the row exists.
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "PedidoOrigem",
                                    origem.Codigo, "ALTE", origem.Codigo);
                            cTS.Complete();
                        }
                        catch (Exception ex)
                        {

                            throw new Exception(classeNome
                                    + " - Falha na alteração de PedidoOrigem. \n"
                                    + ex.Message);
                        }
                        return sRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Método Excluir da classe.
        /// Precisa ter o Código do PedidoOrigem preenchido.
        /// </summary>
        /// <param name="origem">Modelo.PedidoOrigem to delete</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Excluir(PedidoOrigem origem)
        {
            string classeNome = "PedidoOrigemDAL";

            string retorno = "";

            // A missing code throws before the transaction opens, so the delete runs only for a
            // code that Ler found.
            if (!Ler(origem.Codigo).Equals(""))
            {
                throw new Exception(classeNome
                        + " - Não existe a origem.");
            }

            TransactionOptions tOp = new TransactionOptions();
            tOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tOp.Timeout = TimeSpan.FromSeconds(60);


            using (TransactionScope cTS = new TransactionScope(TransactionScopeOption.Required, tOp))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            cmd.CommandText = " delete from PedidosOrigens where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", origem.Codigo));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "PedidoOrigem", origem.Codigo, "EXCL", origem.Codigo);
                            cTS.Complete();
                        }
                        catch (SqlException ex)
                        {
                            // Error 547 is SQL Server's constraint-conflict error, raised when
                            // other rows still point to this origin. It gets a message saying the
                            // code was already used; any other SqlException gets a generic
                            // message, and both include the error number.
                            if (ex.Number == 547)
                            {
                                throw new Exception(classeNome
                                        + " - Falha na exclusão do "
                                        + "PedidoOrigem com código "
                                        + origem.Codigo.Trim()
                                        + " que já foi usado em outra ocasião. \n "
                                        + ex.Number.ToString() + " " + ex.Message);
                            }
                            else
                            {
                                throw new Exception(classeNome
                                        + " - Falha na exclusão do "
                                        + "PedidoOrigem com código "
                                        + origem.Codigo.Trim()
                                        + "\n "
                                        + ex.Number.ToString() + " " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Handles failures other than SqlException. Its position below the
                            // SqlException clause is required, because the more general type must
                            // come last.
                            throw new Exception(classeNome
                                    + " - Falha na exclusão de "
                                    + "PedidoOrigem com código "
                                    + origem.Codigo.Trim() + "\n"
                                    + ex.Message);
                        }
                        // The empty string is returned only after Complete, so the delete and its
                        // log entry commit with the scope.
                        return retorno;
                    }
                }
            }
        }
        public static string PseudoExcluir(PedidoOrigem local)
        {
            // Trial delete that never commits: the DELETE runs and the scope is disposed without
            // Complete, which rolls the row back. A missing code throws, while a failing delete,
            // such as one blocked by a constraint, is returned as text. No log entry is written.
            string retorno = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("PedidoOrigemDAL - Não existe a origem.");
            }

            TransactionOptions tOp = new TransactionOptions();
            tOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tOp.Timeout = TimeSpan.FromSeconds(60);


            using (TransactionScope cTS = new TransactionScope(TransactionScopeOption.Required, tOp))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            cmd.CommandText = " delete from PedidosOrigens where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // This explicit dispose aborts the transaction; the using block's
                            // later dispose has no further effect.
                            cTS.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // Returned instead of thrown, so "" means the delete would have
                            // succeeded.
                            retorno = "PedidoOrigemDAL - Falha na exclusão de PedidoOrigem. \n" + ex.Message;
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Método Consistir da classe.
        /// </summary>
        /// <param name="local">Modelo.PedidoOrigem to consist</param>
        /// <returns>string vazia se consistente, senão os erros.</returns>
        public static string Consistir(PedidoOrigem local)
        {
            // Concatenates the code and name messages, each ending in a newline; an empty result
            // means the origin is valid.
            string retorno = "";

            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);

            return retorno;
        }


        /// <summary>
        /// Método ConsistirCodigo da classe.
        /// </summary>
        /// <param name="codigo">código to consist</param>
        /// <returns>string vazia se consistente, senão o erro.</returns>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";

            // Accepts 1 to 12 characters from 0-9 and uppercase A-Z: "WEB01" passes, while
            // "web01", "" and a 13-character code fail. A null code makes Regex.IsMatch throw
            // instead of producing a message.
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,12}$)"))
                retorno = "Código inválido. " + codigo
                        + System.Environment.NewLine;
            
            return retorno;
        }
        /// <summary>
        /// Método ConsistirNome da classe.
        /// </summary>
        /// <param name="x">nome to consist</param>
        /// <returns>string vazia se consistente, senão o erro.</returns>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Called with 40; any non-empty reply from Util.ConsistirAlfa marks the name as
            // invalid, and the reply is replaced by a message that quotes the name.
            if (!Util.ConsistirAlfa(x, 40).Equals(""))
                retorno = "Nome invalido. " + x
                        + System.Environment.NewLine;
            return retorno;
        }
        /// <summary>
        /// Buscar todos da classe.
        /// </summary>
        public static IList<PedidoOrigem> GetTable()
        {
            // Collects every origin in Codigo order as new PedidoOrigem objects; with no rows the
            // list is empty, not null.
            IList<PedidoOrigem> locais = new List<PedidoOrigem>();

            SqlDataReader dr = null;
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                cmd.Connection = cn;

                try
                {
                    string cmdTxt = "";

                    cmdTxt += " select  ";
                    cmdTxt += " Codigo,  ";
                    cmdTxt += " Nome  ";
                    cmdTxt += " from PedidosOrigens ";
                    cmdTxt += " order by Codigo ";

                    cmd.CommandText = cmdTxt;
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        PedidoOrigem local = new PedidoOrigem();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        locais.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    // Rows read before the failure are discarded together with the list.
                    throw new Exception("PedidoOrigemDAL"
                            + " - Falha na coleta de " + "PedidoOrigens" + ". \n"
                            + ex.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return locais;
            }
        }

        /// <summary>
        /// Buscar todos da classe.
        /// AS PESQUISAS DEVEM TER OS CAMPOS nome, codigo
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // The Nome and Codigo aliases match the column names the summary requires of lookups;
            // the DataSet filled by PesquisaDAL.Pesquisar is returned as is.
            string sql = " select "
                +"   Nome as Nome,"
                +"    Codigo as Codigo "
                +" from PedidosOrigens "
                + " order by Codigo ";

            PesquisaDAL.Pesquisar(sql, ds);
            return ds;
        }

    }
}
