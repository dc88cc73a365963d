/*
 * Reads, lists, validates, inserts, updates and deletes sales territories stored as Regioes rows,
 * and each method here that runs SQL itself opens its own connection from Parametro.Conexao.
 * Ler(string) is the shared existence check: Incluir, Alterar and Excluir call it before opening a
 * TransactionScope, and Incluir and Alterar run Consistir on the fields first. Each write does its
 * SQL change and a LogDAL.Incluir entry inside one scope, and completes the scope only when both
 * succeed. Failures are rethrown as new Exceptions whose message is a class prefix plus the inner
 * message. The remaining Get methods return a list, dropdown data, a query string and fixed
 * display values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using Modelo.Cadastro;

using Persistencia.Cadastro;

using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for sales territories, which are kept in Regioes. Reads and lists only see rows
    /// of type VD or VF.
    /// </summary>
    public class TerritorioDAL
    {
        /// <summary>
        /// Loads a territory into local. It looks the row up by local.Codigo and, when one is
        /// found, overwrites local.Codigo and local.Nome with the stored values. It returns an
        /// empty string on success, or "Não existe território " plus the code asked for when no
        /// VD/VF row matches. Only database failures throw.
        /// </summary>
        public static string Ler(Territorio local)
        {
            string validar = "";
            SqlDataReader reader = null;
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;
                try
                {
                    // The type filter keeps other kinds of region out, even when they share a code
                    // with a territory.
                    sqlCommand.CommandText =
                        " select top 1 Codigo, Nome " +
                        "   from Regioes " +
                        "  where Codigo = @Codigo " +
                        "    and (Tipo = 'VD' or Tipo = 'VF') ";

                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = sqlCommand.ExecuteReader(  );

                    // Because of top 1 the loop runs at most once. ler records whether it ran,
                    // which is the only sign of a miss, since the fields of local are left as
                    // given.
                    bool ler = false;
                    while (reader.Read(  ))
                    {
                        ler = true;
                        local.Codigo = reader["Codigo"].ToString(  );
                        local.Nome = reader["Nome"].ToString(  );
                    }
                    if (!ler)
                    {
                        validar = "Não existe território " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // The new exception carries only ex.Message, so callers see the prefix
                    // followed by the inner text.
                    throw new Exception("TerritórioDAL - Falha na leitura de território. \n" + ex.Message);
                }
                finally
                {
                    // reader is still null if the command failed before ExecuteReader returned,
                    // hence the check. The reader is closed before the connection it reads from.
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
            return validar;
        }

        /// <summary>
        /// Existence check limited to VD/VF. It returns an empty string when the code exists and
        /// "Não Existe" when it does not.
        /// </summary>
        public static string Ler(string codigo)
        {
            string validar = "";
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;
                try
                {
                    sqlCommand.CommandText =
                        "select count(*) from Regioes where Codigo = @Codigo " +
                        "and (Tipo = 'VD' or Tipo = 'VF') ";

                    sqlCommand.Parameters.Clear(  );
                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back as an int, so the direct cast holds. Zero means no VD/VF
                    // row has this code.
                    int registros = (int) sqlCommand.ExecuteScalar(  );
                    if (registros == 0)
                    {
                        validar = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("TerritorioDAL - Falha na leitura rápida de território. \n" + ex.Message);
                }
                finally
                {
                    if (sqlC != null)
                    {
                        sqlC.Close(  );
                    }
                }
            }
            return validar;
        }

        /// <summary>
        /// Validates the fields with Consistir, checks existence, then inserts and logs inside a
        /// transaction. It returns an empty string on success, and every failure, validation errors
        /// included, is thrown rather than returned.
        /// </summary>
        public static string Incluir(Territorio local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("TerritorioDAL - Erros detectados \n" + strErro);
            }
            // A territory that already exists is refused. A region of another type with the same
            // code does not count as existing here.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TerritorioDAL - Já existe o território.");
            }
            // Alterar and Excluir use the same options: read committed isolation and a 60-second
            // timeout, after which the scope can no longer commit.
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
                        // Opening the connection inside the scope enlists it in the ambient
                        // transaction, which is what lets the insert be rolled back.
                        sqlC.Open(  );
                        try
                        {
                            // New territories are always written with Empresa 001 and Tipo VD.
                            sqlCommand.CommandText = " insert into Regioes " +
                                                     " (Empresa, Codigo, Nome, Tipo, Edicao, Operador) " +
                                                     " Values ('001', @Codigo, @Nome, 'VD', " +
                                                     DateTime.Now.ToString("yyyyMMddHHmmssff") + ", @Operador)";

                            // Edicao is built from DateTime.Now as yyyyMMddHHmmssff, which is 4 +
                            // 2 + 2 + 2 + 2 + 2 + 2 = 16 digits ending in hundredths of a second.
                            // The other values go in as parameters, and a null CodOperador is
                            // stored as an empty string.
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            sqlCommand.ExecuteNonQuery(  );

                            // The audit entry uses table name "Territorio", action "INCL" and the
                            // code as both key and detail. It is written before Complete, so an
                            // exception here skips Complete and the insert is not committed.
                            LogDAL.Incluir(Comum.CodOperador, "Territorio", local.Codigo, "INCL", local.Codigo);

                            // Without this call, disposing the scope rolls the insert back.
                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TerritórioDAL - Falha na inclusão de território. \n" + ex.Message);
                        }
                        // The return leaves through the using blocks, which dispose the command,
                        // the connection and then the scope, so the commit happens only if
                        // Complete ran.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as Incluir for a territory that must already exist: field checks,
        /// then the existence check, then a logged update of Nome, Edicao and Operador inside a
        /// transaction.
        /// </summary>
        public static string Alterar(Territorio local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("TerritorioDAL - Erros detectados \n" + strErro);
            }
            // Ler returns an empty string when the code exists, so a non-empty result means there
            // is nothing to update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TerritorioDAL - Não existe o território.");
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
                            // The where clause has a type filter, so this update applies only to
                            // VD/VF Regioes rows with this code.
                            sqlCommand.CommandText = " update Regioes set " +
                                                     " Nome = @Nome, " +
                                                     " Edicao = '" +
                                                     DateTime.Now.ToString("yyyyMMddHHmmssff") + "', " +
                                                     " Operador = @Operador " +
                                                     " where Codigo = @Codigo " +
                                                     "   and (Tipo = 'VD' or Tipo = 'VF') ";

                            sqlCommand.Connection = sqlC;

                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            sqlCommand.ExecuteNonQuery(  );

                            // Logged as "ALTE" with the same key and detail as the insert log.
                            LogDAL.Incluir(Comum.CodOperador, "Territorio", local.Codigo, "ALTE", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TerritórioDAL - Falha na alteração de território. \n" + ex.Message);
                        }
                        // strErro is always empty here, since a non-empty value threw before the
                        // transaction began.
                        return strErro;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a VD/VF territory after checking that it exists. Unlike Incluir and Alterar it
        /// does not run Consistir, so a code that would fail the field checks can still be deleted.
        /// It returns an empty string.
        /// </summary>
        public static string Excluir(Territorio local)
        {
            string retorno = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TerritorioDAL - Não existe o território.");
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
                            // This delete has a type filter too, and removes only VD/VF Regioes rows
                            // with this code.
                            sqlCommand.CommandText = " delete from Regioes where Codigo = @Codigo " +
                                                     "   and (Tipo = 'VD' or Tipo = 'VF') ";
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.ExecuteNonQuery(  );

                            // Logged as "EXCL" before Complete, so a logging failure also keeps
                            // the delete from committing.
                            LogDAL.Incluir(Comum.CodOperador, "Territorio", local.Codigo, "EXCL", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TerritórioDAL - Falha na exclusão de território. \n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the code message and the name message, and an empty result means both
        /// passed. When both fail, the code message comes first.
        /// </summary>
        public static string Consistir(Territorio local)
        {
            string strErro = "";

            strErro += ConsistirCodigo(local.Codigo);
            strErro += ConsistirNome(local.Nome);

            return strErro;
        }
        /// <summary>
        /// The code must be 1 to 6 characters after cleaning and must not sort after "z". The
        /// message leaves out the code and the newline.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";

            codigo = Util.LimparCaracteres(codigo);
            // For example, a cleaned code of "1234567" fails on its length of 7. "abc" passes,
            // while "zz" fails because it sorts after "z". string.CompareTo is culture-sensitive,
            // so the ordering follows the current culture.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                retorno = "Código inválido. ";
            }
            return retorno;
        }
        /// <summary>
        /// Passes ConsistirAlfa's result straight through, with a length of 20. Its text is added
        /// as is to the errors from Consistir.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            return Util.ConsistirAlfa(x, 20);
        }        
        /// <summary>
        /// Lists every VD/VF territory ordered by code. The list is empty when none exist.
        /// </summary>
        public static IList<Territorio> GetTable()
        {
            // Starts empty and gains one Territorio per row read, in the order the query returns
            // them.
            IList<Territorio> resultados = new List<Territorio>(  );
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
                    strQuery += " from Regioes ";
                    strQuery += " where Tipo in ('VD', 'VF') ";
                    strQuery += " order by Codigo ";

                    sqlCommand.CommandText = strQuery;

                    reader = sqlCommand.ExecuteReader(  );
                    while (reader.Read(  ))
                    {
                        Territorio local = new Territorio();
                        local.Codigo = reader["Codigo"].ToString(  );
                        local.Nome = reader["Nome"].ToString(  );
                        resultados.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("TerritorioDAL - Falha na coleta de Territorios. \n" + ex.Message);
                }
                finally
                {
                    // reader stays null when the query fails before ExecuteReader returns, so this
                    // check keeps the finally block from failing in turn.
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
        /// Data for a dropdown, with Nome first and Codigo second. It has no order by, so row order
        /// is not guaranteed.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // Pesquisar is given both the query and ds, and ds is returned in whatever state that
            // call leaves it.
            PesquisaDAL.Pesquisar("select Nome as Nome, Codigo as Codigo from Regioes where Tipo = 'VD' or Tipo = 'VF' ", ds);
            return ds;
        }

        /// <summary>
        /// Selects the same rows as GetTable, without the order by.
        /// </summary>
        public static string GetQuery()
        {
            return " select Codigo, Nome from Regioes where Tipo = 'VD' or Tipo = 'VF' ";
        }

        /// <summary>
        /// Returns the constant 230. This method and GetAltura are instance methods, unlike the
        /// rest of the class, so calling them needs a TerritorioDAL object.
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
            return "!";
        }

        /// <summary>
        /// Display name for the territory records.
        /// </summary>
        public static string GetNome()
        {
            return "Territórios";
        }
    }
}
