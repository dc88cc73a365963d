/*
 * Reads, validates, inserts, updates and deletes rows of the EnderecosTipos table on SQL Server,
 * one address type per Codigo with a Nome, using the Parametro.Conexao connection string. Every
 * write first runs Consistir and the code-only Ler to enforce format and existence rules. It then
 * opens a ReadCommitted TransactionScope with a 60-second timeout, runs one parameterized
 * statement, records the action through LogDAL.Incluir and calls Complete. Ler(EnderecoTipo) fills
 * the object it is given, while GetTable, GetCombo and GetDefault return listings. Failures are
 * rethrown as plain Exceptions whose message starts with the class name.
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
    /// Class EnderecoTipoDAL.
    /// </summary>
    public class EnderecoTipoDAL
    {

        /// <summary>
        /// Método Ler da classe.
        /// Precisa ter o Código do EnderecoTipo preenchido.
        /// </summary>
        /// <param name="local">Modelo.EnderecoTipo to read</param>
        /// <returns>string vazia se encontrado, senão a mensagem.</returns>
        public static string Ler(EnderecoTipo local)
        {
            // Looks up the row whose Codigo equals local.Codigo and copies Codigo and Nome back
            // into that same object, so callers pass a partly filled instance and read the data
            // from it; the returned string only signals found ("") or not found.
            string classeNome = "EnderecoTipoDAL";
            string retorno = "";

            // The reader is declared outside the try so the finally block can close it; it stays
            // null when the failure comes before ExecuteReader returns.
            SqlDataReader dr = null;
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                // The connection is opened before the try, so a failure to connect reaches the
                // caller as the original exception, without the class-name wrapper.
                cn.Open();
                cmd.Connection = cn;


                try
                {
                    string cmdTxt = "";
                    cmdTxt += " select top 1 ";
                    cmdTxt += " Codigo, ";
                    cmdTxt += " Nome ";
                    cmdTxt += " from EnderecosTipos ";
                    cmdTxt += " where Codigo = @Codigo ";

                    cmd.CommandText = cmdTxt;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    // With top 1 the loop runs at most once; bRetorno records whether it ran,
                    // because no row leaves local untouched. For example, Codigo "X" with no row
                    // returns the message naming X, and local.Nome keeps whatever it held before.
                    bool bRetorno = false;
                    while (dr.Read())
                    {
                        bRetorno = true;
                        local.Codigo        =  dr["Codigo"].ToString();
                        local.Nome          =  dr["Nome"].ToString();
                    }
                    if (!bRetorno)
                    {
                        retorno = "Não existe tipo de endereço " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Failures inside the try are rethrown as a new Exception that carries only
                    // the original message, prefixed with the class name, so callers see neither
                    // the SqlException type nor an inner exception.
                    throw new Exception(classeNome
                            + " - Falha na leitura de EnderecoTipo. \n"
                            + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection, and the connection is closed
                    // explicitly even though the using block would also dispose it.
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
            // Existence check by code alone. It counts the matching rows and returns "" when at
            // least one exists, otherwise "Não Existe". Incluir, Alterar, Excluir and
            // PseudoExcluir all branch on this result, so an empty string means the row is
            // present, not that it is missing.
            string classeNome = "EnderecoTipoDAL";
            string retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = "select count(*) from EnderecosTipos where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // SQL Server returns count(*) as an int, so the direct cast holds; a count of
                    // 2 or more also counts as present.
                    int oAux = (int)cmd.ExecuteScalar();
                    if (oAux == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {

                    throw new Exception(classeNome
                            + " - Falha na leitura rápida de EnderecoTipo. \n"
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
        /// <param name="local">Modelo.EnderecoTipo to create</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Incluir(EnderecoTipo local)
        {
            // Order of checks: validate the format, then refuse a code that already exists, and
            // only then open the transaction. Invalid or duplicate input therefore never reaches
            // the insert.
            string classeNome = "EnderecoTipoDAL";

            string sRetorno = Consistir(local);
            if (!sRetorno.Equals(""))
            {
                throw new Exception(classeNome + " - Erros detectados. \n" + sRetorno);
            }
            else
            {
                // Ler returns "" when the code is present, so an empty answer here means a
                // duplicate; inserting "R" when row R exists throws before any insert is
                // attempted.
                if (Ler(local.Codigo).Equals(""))
                {
                    throw new Exception(classeNome + " - Já existe o tipo de endereço.");
                }
            }
            
            /* Por default é ReadCommitted */
            TransactionOptions tOp = new TransactionOptions();
            tOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The timeout covers the whole scope; if the work inside runs longer, the transaction
            // is aborted and nothing commits.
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
                        // Opening the connection inside the scope enlists it in the ambient
                        // transaction, so the insert commits or rolls back together with the
                        // scope.
                        cn.Open();

                        try
                        {
                            string cmdTxt = "";

                            cmdTxt += " insert into EnderecosTipos ( ";
                            cmdTxt += " Empresa,  ";
                            cmdTxt += " Codigo, ";
                            cmdTxt += " Nome, ";
                            cmdTxt += " Edicao, ";
                            cmdTxt += " Operador ";
                            cmdTxt += " ) Values ( ";
                            // Empresa is written as the fixed literal '001' rather than a
                            // parameter, so every row inserted here gets that same value.
                            cmdTxt += " '001', ";
                            cmdTxt += " @Codigo, ";
                            cmdTxt += " @Nome, ";
                            cmdTxt += " @Edicao, ";
                            cmdTxt += " @Operador ";
                            cmdTxt += " )";

                            cmd.CommandText = cmdTxt;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // Edicao receives the local clock as 16 characters of text, from the
                            // four-digit year down to hundredths of a second, which sorts in
                            // chronological order as a string.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Casting to object lets ?? substitute DBNull.Value when no operator
                            // code is set, because a parameter whose value is a C# null is not
                            // sent to SQL Server as NULL.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));

                            cmd.ExecuteNonQuery();

                            // The log call comes before Complete, so if it throws, the scope is
                            // disposed without completing and the insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "EnderecoTipo",
                                    local.Codigo, "INCL", local.Codigo);

                            // Complete only marks the scope as finished; the commit happens when
                            // the using block disposes cTS, or with the outer transaction when one
                            // was already active.
                            cTS.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Because Complete was not reached, disposing the scope rolls the
                            // insert back; the original exception survives only as message text.
                            throw new Exception(classeNome
                                    + " - Falha na inclusão de EnderecoTipo. \n"
                                    + ex.Message);
                        }
                        // Success is always the empty string, because every failure path throws
                        // instead of returning text.
                        return "";
                    }
                }

            }
        }

        /// <summary>
        /// Método Alterar da classe.
        /// </summary>
        /// <param name="local">Modelo.EnderecoTipo to update</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Alterar(EnderecoTipo local)
        {
            string classeNome = "EnderecoTipoDAL";


            // The rules mirror Incluir but the existence test is reversed: a validation error or a
            // missing code throws before the transaction opens. After validation passes, retorno
            // is "", so that is what the method returns on success.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception(classeNome + " - Erros detectados. \n" + retorno);
            }
            else
            {
                // A non-empty answer from Ler means the code is absent; updating "Z" with no Z row
                // throws here.
                if (!Ler(local.Codigo).Equals(""))
                {
                    throw new Exception(classeNome + " - Não existe o tipo de endereço.");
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

                            cmdTxt += " update EnderecosTipos set ";
                            cmdTxt += " Nome = @Nome, ";
                            cmdTxt += " Edicao = @Edicao, ";
                            cmdTxt += " Operador = @Operador ";
                            // Only Nome, Edicao and Operador change. Codigo is the lookup key and
                            // is not rewritten, and Empresa keeps its inserted value.
                            cmdTxt += " where Codigo = @Codigo ";

                            cmd.CommandText = cmdTxt;
                            cmd.Connection = cn;

                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            // The affected-row count from ExecuteNonQuery is discarded; the
                            // earlier Ler call is the only existence test.
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "EnderecoTipo",
                                    local.Codigo, "ALTE", local.Codigo);
                            cTS.Complete();
                        }
                        catch (Exception ex)
                        {

                            throw new Exception(classeNome
                                    + " - Falha na alteração de EnderecoTipo. \n"
                                    + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Método Excluir da classe.
        /// Precisa ter o Código do EnderecoTipo preenchido.
        /// </summary>
        /// <param name="local">Modelo.EnderecoTipo to delete</param>
        /// <returns>string vazia indicando sucesso.</returns>
        public static string Excluir(EnderecoTipo local)
        {
            string classeNome = "EnderecoTipoDAL";

            string retorno = "";

            // Deleting requires the code to exist; otherwise the method throws a fixed message
            // before any transaction is opened.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception(classeNome
                        + " - Não existe o tipo de endereço.");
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
                            cmd.CommandText = " delete from EnderecosTipos where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "EnderecoTipo", local.Codigo, "EXCL", local.Codigo);
                            cTS.Complete();
                        }
                        catch (SqlException ex)
                        {
                            // SQL Server error 547 is a constraint conflict, which a delete raises
                            // when other rows still reference this code. That case gets a message
                            // saying the code was already used; any other SQL error gets a generic
                            // message with its error number.
                            if (ex.Number == 547)
                            {
                                throw new Exception(classeNome
                                        + " - Falha na exclusão do "
                                        + "EnderecoTipo com código "
                                        + local.Codigo.Trim()
                                        + " que já foi usado em outra ocasião. \n "
                                        + ex.Number.ToString() + " " + ex.Message);
                            }
                            else
                            {
                                throw new Exception(classeNome
                                        + " - Falha na exclusão do "
                                        + "EnderecoTipo com código "
                                        + local.Codigo.Trim()
                                        + "\n "
                                        + ex.Number.ToString() + " " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures that are not SqlException land here. The SqlException
                            // clause must stay above this one, because a general catch listed
                            // first would make it unreachable and the code would not compile.
                            throw new Exception(classeNome
                                    + " - Falha na exclusão de "
                                    + "EnderecoTipo com código "
                                    + local.Codigo.Trim() + "\n"
                                    + ex.Message);
                        }
                        // Reached only after Complete, so "" means the delete and its log entry
                        // commit when the scope is disposed.
                        return retorno;
                    }
                }
            }
        }
        public static string PseudoExcluir(EnderecoTipo local)
        {
            // Trial delete: it runs the same DELETE inside a transaction scope and then disposes
            // the scope without calling Complete, so the row is rolled back. The method only
            // reports whether the delete would fail, for example on a constraint conflict. A
            // missing code returns "Não existe." instead of throwing, and no log entry is written.
            string retorno = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                return "Não existe.";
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
                            cmd.CommandText = " delete from EnderecosTipos where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // Disposing here, with Complete never called, ends the scope as
                            // aborted; the second dispose by the using block has no further
                            // effect.
                            cTS.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // Errors come back as text rather than an exception, so callers test
                            // for "" to learn that the real delete would go through.
                            retorno = "EnderecoTipoDAL - Falha na exclusão de EnderecoTipo. \n" + ex.Message;
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Método Consistir da classe.
        /// </summary>
        /// <param name="local">Modelo.EnderecoTipo to consist</param>
        /// <returns>string vazia se consistente, senão os erros.</returns>
        public static string Consistir(EnderecoTipo local)
        {
            string retorno = "";

            // Each field check returns "" or a message ending in a newline. Concatenating them
            // gives two lines when both fields fail and "" when the object is valid.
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

            // The pattern accepts exactly one character from 0-9 or uppercase A-Z: "R" and "7"
            // pass, while "r", "RS" and "" fail. Regex.IsMatch throws on a null code instead of
            // returning a message.
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,1}$)"))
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
            // Any non-empty answer from Util.ConsistirAlfa, called with 20, marks the name as
            // invalid. Its own text is discarded and replaced by a message that quotes the
            // rejected name.
            if (!Util.ConsistirAlfa(x, 20).Equals(""))
                retorno = "Nome invalido. " + x
                        + System.Environment.NewLine;
            return retorno;
        }
        /// <summary>
        /// Buscar todos da classe.
        /// </summary>
        public static IList<EnderecoTipo> GetTable()
        {
            // Builds one new EnderecoTipo per row in Codigo order; an empty table gives an empty
            // list, not null.
            IList<EnderecoTipo> locais = new List<EnderecoTipo>();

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
                    cmdTxt += " from EnderecosTipos ";
                    cmdTxt += " order by Codigo ";

                    cmd.CommandText = cmdTxt;
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        EnderecoTipo local = new EnderecoTipo();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        locais.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    // The exception leaves the method, so rows already collected are discarded
                    // along with the list.
                    throw new Exception("EnderecoTipoDAL"
                            + " - Falha na coleta de " + "EnderecosTipos" + ". \n"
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
            // The explicit aliases produce the column names Nome and Codigo that the summary
            // requires of every lookup. PesquisaDAL.Pesquisar fills ds, and the method returns
            // that same DataSet.
            string sql = " select "
                +"   Nome as Nome,"
                +"    Codigo as Codigo "
                +" from EnderecosTipos "
                + " order by Codigo ";

            PesquisaDAL.Pesquisar(sql, ds);
            return ds;
        }
        public static string GetDefault()
        {
            // Returns the Codigo of the first row in Codigo order, or "" when the table has no
            // rows.
            string retorno = "";

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                try
                {
        
                    string cmdTxt = "";
                    cmdTxt += " select top 1 ";
                    cmdTxt += " Codigo, ";
                    cmdTxt += " Nome ";
                    cmdTxt += " from EnderecosTipos ";
                    cmdTxt += " order by Codigo ";

                    cmd.CommandText = cmdTxt;
         
               
                    dr = cmd.ExecuteReader();
                    bool bRetorno = false;
                    while (dr.Read())
                    {
                        bRetorno = true;
                        retorno = dr["Codigo"].ToString();
                    }
                    // retorno is still empty when no row was read, so an empty table returns "".
                    if (!bRetorno)
                    {
                        retorno = "";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("EnderecoTipoDAL - Falha na leitura de default de EnderecoTipo. \n"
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
                return retorno;
            }
        }

    }
}
