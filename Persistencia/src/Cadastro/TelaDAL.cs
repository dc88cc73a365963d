/*
 * Reads, validates, inserts, updates and deletes rows of the Telas table through SQL Server, each
 * operation opening its own connection from Parametro.Conexao. Incluir and Alterar first run
 * Consistir, then the quick Ler(string) existence check, and only then open a 60-second
 * ReadCommitted TransactionScope. Excluir skips validation but does the same existence check.
 * Inside the scope each write is followed by an audit entry through LogDAL.Incluir before the
 * scope is completed. Throughout, an empty returned string means success or "found", and any
 * non-empty string carries the failure text.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;

using Modelo;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    public class TelaDAL
    {
        /// <summary>
        /// Fills the given Tela in place from the row whose Codigo matches local.Codigo. It copies
        /// only Codigo, Nome, Descricao and Linguagem, even though the query also selects Menu,
        /// Caminho, Vinculo and DLL. It returns "" when a row was read, or a "Não existe tela"
        /// message naming the code.
        /// </summary>
        public static string Ler(Tela local)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;
                try
                {
                    string strQuery = "";
                    strQuery += " select top 1 ";
                    strQuery += " Codigo, ";
                    // Null columns come back as a single space, and Linguagem as 'C#', so the
                    // ToString calls below never yield an empty string for a null.
                    strQuery += " coalesce(Nome, ' ') as Nome, ";
                    strQuery += " coalesce(Descricao, ' ') as Descricao, ";
                    strQuery += " coalesce(Menu, ' ') as Menu, ";
                    strQuery += " coalesce(Caminho, ' ') as Caminho, ";
                    strQuery += " coalesce(Vinculo, ' ') as Vinculo, ";
                    strQuery += " coalesce(Dll, ' ') as DLL, ";
                    strQuery += " coalesce(Linguagem, 'C#') as Linguagem  ";
                    strQuery += "   from Telas ";
                    strQuery += "  where Codigo = @Codigo ";

                    sqlCommand.CommandText = strQuery;
                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    reader = sqlCommand.ExecuteReader(  );

                    // With "top 1" the loop runs at most once; the flag only records whether any
                    // row arrived.
                    bool ler = false;
                    while (reader.Read(  ))
                    {
                        ler = true;
                        local.Codigo = reader["Codigo"].ToString(  );
                        local.Nome = reader["Nome"].ToString(  );
                        local.Descricao = reader["Descricao"].ToString(  );
                        local.Linguagem = reader["Linguagem"].ToString(  );
                    }
                    if (!ler)
                    {
                        retorno = "Não existe tela " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Any database failure is rethrown as a plain Exception carrying only the
                    // inner message, so the original exception type and stack trace are lost to
                    // callers.
                    throw new Exception("TelaDAL - Falha na leitura de tela. \n" + ex.Message);
                }
                finally
                {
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

        /// <summary>
        /// Quick existence test that counts matching rows instead of loading them. The result is
        /// inverted from what the name suggests: it returns "" when the code exists and "Não
        /// Existe" when the count is zero. Incluir, Alterar and Excluir all depend on this
        /// convention.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";
            using (SqlConnection sqlC = new SqlConnection(Parametro.Conexao))
            {
                sqlC.Open(  );
                SqlCommand sqlCommand = sqlC.CreateCommand(  );
                sqlCommand.Connection = sqlC;
                try
                {
                    sqlCommand.CommandText = "select count(*) from Telas where Codigo = @Codigo ";
                    sqlCommand.Parameters.Clear(  );
                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back from SQL Server as an int, which is why the direct cast
                    // succeeds.
                    int registros = (int) sqlCommand.ExecuteScalar(  );
                    if (registros == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("TelaDAL - Falha na leitura rápida de tela. \n" + ex.Message);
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
        /// Inserts a new screen row with only Codigo and Nome taken from the caller, and returns ""
        /// on success. Validation errors are thrown, not returned, and so is the case where the
        /// code already exists, because Ler returning "" means a row was found.
        /// </summary>
        public static string Incluir(Tela local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("TelaDAL - Erros detectados \n" + strErro);
            }
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TelaDAL - Já existe a tela.");
            }
            // The same options are used by Alterar and Excluir: read-committed isolation, and the
            // whole scope is aborted if it runs longer than 60 seconds.
            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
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
                            string strQuery = "";
                            strQuery += " insert into Telas ( ";
                            strQuery += " Codigo, Nome, Descricao, Edicao, Operador, Menu, Caminho, Vinculo, DLL, Linguagem) ";
                            // Descricao is deliberately filled from the same @Nome parameter, so a
                            // new row starts with its description equal to its name.
                            strQuery += " Values (@Codigo, @Nome, @Nome, ";
                            // Edicao is written as text in the form yyyyMMddHHmmssff, 16
                            // characters long and ending in hundredths of a second, taken from the
                            // local clock at the moment the query is built.
                            strQuery += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            strQuery += " @Operador, ";
                            // The remaining columns get fixed defaults: Menu, Caminho and DLL a
                            // single space, Vinculo null, and Linguagem 'C#'.
                            strQuery += " ' ',  ' ', null, ' ', 'C#')";

                            sqlCommand.CommandText = strQuery;

                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.Trim(  )));
                            sqlCommand.ExecuteNonQuery(  );

                            // The log call sits before ts.Complete, so if it throws, the scope is
                            // disposed without completing and the insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Tela", local.Codigo, "INCL", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TelaDAL - Falha na inclusão de tela. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates Nome, Descricao (again copied from Nome), Edicao and Operador for an existing
        /// code; the key itself cannot be changed here. It throws when validation fails or when the
        /// row does not exist. Unlike the other writers this is an instance method.
        /// </summary>
        public string Alterar(Tela local)
        {
            string strErro = Consistir(local);
            if (!strErro.Equals(""))
            {
                throw new Exception("TelaDAL - Erros detectados \n" + strErro);
            }

            // A non-empty result from Ler means the count was zero, meaning there is nothing to
            // update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TelaDAL - Não existe a tela.");
            }
            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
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
                            sqlCommand.CommandText = " update Telas set "
                                                     + " Nome = @Nome, "
                                                     + " Descricao = @Nome, "
                                                     + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', "
                                                     + " Operador = @Operador "
                                                     + " where Codigo = @Codigo ";

                            sqlCommand.Connection = sqlC;

                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // A null operator code is sent as "", whereas Incluir trims the value
                            // instead.
                            sqlCommand.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            sqlCommand.ExecuteNonQuery(  );

                            LogDAL.Incluir(Comum.CodOperador, "Tela", local.Codigo, "ALTE", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TelaDAL - Falha na atualização de tela. \n" + ex.Message);
                        }
                        // By this point strErro is always "", since any non-empty value would
                        // already have thrown above.
                        return strErro;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row for local.Codigo after confirming it exists, logs "EXCL", and returns
        /// "". No Consistir check is applied before deleting.
        /// </summary>
        public string Excluir(Tela local)
        {
            string retorno = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("TelaDAL - Não existe a tela.");
            }

            TransactionOptions opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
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
                            sqlCommand.CommandText = " delete from Telas where Codigo = @Codigo ";
                            sqlCommand.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            sqlCommand.ExecuteNonQuery(  );

                            LogDAL.Incluir(Comum.CodOperador, "Tela", local.Codigo, "EXCL", local.Codigo);

                            ts.Complete(  );
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("TelaDAL - Falha na exclusão de tela. \n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the messages from both field checks. Each message ends with a newline, so
        /// several errors stack line by line, and "" means both fields passed.
        /// </summary>
        public static string Consistir(Tela local)
        {
            string strErro = "";

            strErro += ConsistirCodigo(local.Codigo);
            strErro += ConsistirNome(local.Nome);

            return strErro;
        }
        /// <summary>
        /// The code is cleaned by Util.LimparCaracteres before any checks, and the error message
        /// shows that cleaned value. A code is rejected if it is empty or a single space, if it is
        /// longer than 36 characters, or if it sorts after "z" under the culture-sensitive
        /// CompareTo. For example, "zz" fails because it sorts after "z", while "abc" passes.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string strErro = "";
            codigo = Servico.Util.LimparCaracteres(codigo);

            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 36 || codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                strErro = "Código inválido. " + codigo + Environment.NewLine;
            }

            return strErro;
        }
        /// <summary>
        /// Any non-empty result from Util.ConsistirAlfa with a limit of 50 is treated as a failure,
        /// and the message shows the cleaned name.
        /// </summary>
        public static string ConsistirNome(string nome)
        {
            string retorno = "";
            nome = Util.LimparCaracteres(nome);
            if (!Util.ConsistirAlfa(nome, 50).Equals(""))

                retorno = "Nome inválido. " + nome + Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Returns a fixed query that lists Codigo and Nome for every row, with no filter and no
        /// ordering.
        /// </summary>
        public string GetQuery()
        {
            return "  select Codigo, Nome from Telas  ";
        }

        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public string GetTelaPermissao()
        {
            return "!";
        }

        public string GetNome()
        {
            return "Telas";
        }
    }
}
