/*
 * Manages units in Unidades with the same flow as the territory class, but with no type filter.
 * Consistir(Unidade) checks the fields, Consistir(string) checks existence, and Incluir, Alterar
 * and Excluir run those checks before making a logged write inside a TransactionScope. The two
 * Consistir overloads are told apart only by argument type: passing the object validates its
 * fields, while passing its code queries the database. Ler(Unidade) fills the object from the row
 * it finds. Field messages end with a newline, so combined errors come out one per line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using Modelo.Cadastro;

using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for units in the Unidades table, with the same read, check, insert, update and
    /// delete pattern.
    /// </summary>
    public class UnidadeDAL
    {
        /// <summary>
        /// Fills local.Codigo and local.Nome from the unit with the given code and returns an empty
        /// string. When no unit has that code it returns "Não existe unidade " plus the code, and
        /// the object is left unchanged.
        /// </summary>
        public static string Ler(Unidade local)
        {
            string retorno = "";
            // The outer catch wraps the inner exception message a second time, so callers see two
            // prefixes.
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
                {
                    sqlC.Open(  );
                    SqlCommand sqlCommand = sqlC.CreateCommand(  );
                    sqlCommand.Connection = sqlC;
                    try
                    {
                        string strQuery = "";
                        strQuery += " select top 1 Codigo, Nome ";
                        strQuery += "   from Unidades ";
                        strQuery += "  where Codigo = @Codigo ";
                        sqlCommand.CommandText = strQuery;

                        sqlCommand.Parameters.Clear(  );
                        sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                        reader = sqlCommand.ExecuteReader(  );

                        // With top 1 the loop body runs at most once, and ok tells a found row
                        // from a miss.
                        bool ok = false;
                        while (reader.Read(  ))
                        {
                            ok = true;
                            local.Codigo = reader["Codigo"].ToString(  );
                            local.Nome = reader["Nome"].ToString(  );
                        }
                        if (!ok)
                        {
                            retorno = "Não existe unidade " + local.Codigo;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("UnidadeDAL - Falha na leitura de unidade. \n" + ex.Message);
                    }
                    finally
                    {
                        // reader is null when the failure came before ExecuteReader returned.
                        if (reader != null)
                        {
                            reader.Close(  );
                        }
                        if (sqlC != null)
                        {
                            sqlC.Close(  );
                        }
                    }
                }
                return retorno;
            }
            catch (Exception ex)
            {
                throw new Exception("UnidadeDAL - Falha na leitura ampla de unidade. \n" + ex.Message);
            }
        }
        /// <summary>
        /// This Consistir overload with a string argument is the existence check. It returns an
        /// empty string when the unit exists and a message otherwise.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string retorno = "";
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;

                try
                {
                    sqlCommand.CommandText = "select count(*) from Unidades where Codigo = @Codigo ";
                    sqlCommand.Parameters.Clear(  );
                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) is returned as an int, so the cast holds. Zero produces the message
                    // with the code appended after the period and space, for example "Não existe a
                    // unidade. 01" for code "01".
                    int registros = (int) sqlCommand.ExecuteScalar(  );
                    if (registros == 0)
                    {
                        retorno = "Não existe a unidade. " + codigo;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("UnidadeDAL - Falha na consistência de unidade. \n" + ex.Message);
                }
                finally
                {
                    if (sqlC != null)
                    {
                        sqlC.Close(  );
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// The first Consistir checks the fields, and the second one, given the code, checks the
        /// unit exists. An empty result there means it exists, so the unit is refused as a
        /// duplicate.
        /// </summary>
        public static string Incluir(Unidade local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("UnidadeDAL - Erros detectados \n" + strErro);
            }
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("UnidadeDAL - Já existe a unidade.");
            }
            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            // Opening sqlC inside this scope enlists the insert in its transaction. Complete runs
            // only after both the insert and the log call succeed, so a failure in either leaves
            // the insert uncommitted.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, opts))
            {
                using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand = sqlC.CreateCommand(  ))
                    {
                        sqlC.Open(  );
                        try
                        {
                            // Edicao is concatenated as an unquoted 16-digit number, the same as
                            // the territory insert.
                            sqlCommand.CommandText = " insert into Unidades " +
                                                     " (Empresa, Codigo, Nome, Edicao, Operador) " +
                                                     " Values ('001', @Codigo, @Nome, " +
                                                     DateTime.Now.ToString("yyyyMMddHHmmssff") + ", @Operador)";
                            // Every value except Edicao is a parameter, and a null CodOperador is
                            // stored as an empty string.
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            sqlCommand.ExecuteNonQuery(  );

                            // Logged under "Unidade" with action "INCL" and the code as both key
                            // and detail.
                            LogDAL.Incluir(Comum.CodOperador, "Unidade", local.Codigo, "INCL", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("UnidadeDAL - Falha na inclusão de unidade. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }
        /// <summary>
        /// Updates Nome, Edicao and Operador of an existing unit after the field and existence
        /// checks, inside a logged transaction. It returns an empty string on success.
        /// </summary>
        public static string Alterar(Unidade local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("UnidadeDAL - Erros detectados \n" + strErro);
            }
            // Alterar and Excluir go on only when the existence check returns an empty string.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("UnidadeDAL - Não existe a unidade.");
            }
            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, opts))
            {
                using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand = sqlC.CreateCommand(  ))
                    {
                        sqlC.Open(  );
                        try
                        {
                            // Here the same 16-digit timestamp is written between quotes. The
                            // where clause matches on Codigo alone, so every Unidades row with
                            // this code is updated.
                            sqlCommand.CommandText = " update Unidades set " +
                                                     " Nome = @Nome, " +
                                                     " Edicao = '" +
                                                     DateTime.Now.ToString("yyyyMMddHHmmssff") + "', " +
                                                     " Operador = @Operador " +
                                                     " where Codigo = @Codigo ";
                            sqlCommand.Connection = sqlC;
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            sqlCommand.ExecuteNonQuery(  );

                            LogDAL.Incluir(Comum.CodOperador, "Unidade", local.Codigo, "ALTE", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("UnidadeDAL - Falha na alteração de unidade. \n" + ex.Message);
                        }
                        // strErro is always empty at this point, since non-empty field errors
                        // threw earlier.
                        return strErro;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes a unit after checking that it exists. No field checks run, and the returned
        /// retorno is always empty.
        /// </summary>
        public static string Excluir(Unidade local)
        {
            string retorno = "";
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("UnidadeDAL - Não existe a unidade.");
            }
            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, opts))
            {
                using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand = sqlC.CreateCommand(  ))
                    {
                        sqlC.Open(  );
                        try
                        {
                            // With no type filter, this removes every Unidades row with the code.
                            sqlCommand.CommandText = " delete from Unidades where Codigo = @Codigo ";
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.ExecuteNonQuery(  );

                            // Logged as "EXCL" before Complete, so a logging failure also stops
                            // the delete from committing.
                            LogDAL.Incluir(Comum.CodOperador, "Unidade", local.Codigo, "EXCL", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("UnidadeDAL - Falha na exclusão de unidade. \n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the code message and then the name message. Each one ends with a newline, so an
        /// empty result means valid, and otherwise there is one line per failed field.
        /// </summary>
        public static string Consistir(Unidade local)
        {
            string strErro = "";

            strErro += ConsistirCodigo(local.Codigo);
            strErro += ConsistirNome(local.Nome);

            return strErro;
        }
        /// <summary>
        /// The code must be 1 to 3 characters after cleaning and must not sort after "z".
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";

            codigo = Util.LimparCaracteres(codigo);
            // For example, a cleaned code of "1234" fails on its length of 4 and produces "Código
            // inválido. 1234" plus a newline, while "12" passes. CompareTo is culture-sensitive,
            // so "zz" fails because it sorts after "z".
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 3 || codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }

            return retorno;
        }
        /// <summary>
        /// The name is passed to ConsistirAlfa with a length of 15 and without LimparCaracteres, so
        /// a failing name is shown as it was given.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // The if has no braces, and the assignment after the blank line is its body. retorno
            // therefore stays empty whenever ConsistirAlfa returns an empty string; otherwise
            // ConsistirAlfa's own text is dropped and replaced by this message.
            if (!Util.ConsistirAlfa(x, 15).Equals(""))

                retorno = "Nome inválido. " + x + Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Dropdown data for units, ordered by code.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // Pesquisar is given the query and ds, and ds is returned as that call leaves it.
            PesquisaDAL.Pesquisar(" select " +
                  "   Nome as Nome, " +
                  "   Codigo as Codigo " +
                  " from Unidades " +
                  " order by Codigo ", ds);
            return ds;
        }
        /// <summary>
        /// Lists every unit ordered by code. The list is empty when the table has no rows.
        /// </summary>
        public static IList<Unidade> GetTable()
        {
            // Starts empty and gains one Unidade per row, in code order.
            IList<Unidade> resultados = new List<Unidade>(  );
            SqlDataReader reader = null;
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;
                try
                {
                    string strQuery = "";
                    strQuery += " select  ";
                    strQuery += " Codigo,  ";
                    strQuery += " Nome  ";
                    strQuery += " from Unidades ";
                    strQuery += " order by Codigo ";

                    sqlCommand.CommandText = strQuery;

                    reader = sqlCommand.ExecuteReader(  );
                    while (reader.Read(  ))
                    {
                        Unidade local = new Unidade();
                        local.Codigo = reader["Codigo"].ToString(  );
                        local.Nome = reader["Nome"].ToString(  );

                        resultados.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("UnidadeDAL - Falha na coleta de Unidades. \n" + ex.Message);
                }
                finally
                {
                    // The null check covers a failure before ExecuteReader returned, and the
                    // reader is closed before the connection.
                    if (reader != null)
                    {
                        reader.Close(  );
                    }
                    if (sqlC != null)
                    {
                        sqlC.Close(  );
                    }
                }
            }
            return resultados;
        }
        /// <summary>
        /// Selects the same rows as GetTable, without the order by. This method and the other
        /// one-line getters below are instance methods, so calling them needs a UnidadeDAL object.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Unidades "; }
        /// <summary>
        /// Fixed values 230 here and 300 in GetAltura, the same as in the territory class.
        /// </summary>
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        /// <summary>
        /// Display name for the unit records.
        /// </summary>
        public string GetNome() { return "Unidades"; }
    }
}
