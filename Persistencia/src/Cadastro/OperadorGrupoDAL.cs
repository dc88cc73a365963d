/*
 * Reads, validates and writes rows of the OperadoresGrupo table through static methods that each
 * open their own SqlConnection from Parametro.Conexao. The existence checks return an empty string
 * when the group is found and "Não Existe" otherwise, and Incluir, Alterar and Excluir rely on
 * that convention before writing. Each write runs inside a ReadCommitted TransactionScope with a
 * 60-second timeout, stamps Edicao and Operador, and records an audit entry through LogDAL before
 * completing the scope. Consistir collects the messages of every field check, and the combo
 * methods pass SQL text to PesquisaDAL to fill a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static and no connection or command outlives the call that created it.
    /// </summary>
    public class OperadorGrupoDAL
    {
        /// <summary>
        /// Loads the group whose code is in local.Codigo into the same object and returns "" when
        /// found or "Não Existe" when not. The caller's object is both input and output, so on a
        /// miss Codigo and Nome come back empty and Liberacao as "B", while CodFilial, the
        /// restricted codes and Nivel keep whatever the caller had put in them.
        /// </summary>
        public static string Ler(OperadorGrupo local)
        {
            string msg = "";
            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();

                comando.Connection = conexao;
                
                try
                {
                    comando.CommandText = " select top 1 Grupo, Nome, Filial, FilialRestrita, ClienteRestrito, "
                                       + " Liberacao, Nivel, VendedorRestrito "
                                       + " from OperadoresGrupo "
                                       + " where Grupo = @Grupo ";

                    // The parameter takes the code before local.Codigo is cleared below; strings
                    // are immutable, so resetting the property afterwards does not change the
                    // value sent to the query.
                    comando.Parameters.Add(new SqlParameter("@Grupo", local.Codigo));


                    leitor = comando.ExecuteReader();

                    // Defaults for a miss; a found row overwrites them, and an empty Codigo after
                    // the loop is how the miss is detected.
                    local.Codigo = "";
                    local.Nome = "";
                    local.Liberacao = "B";

                    // top 1 limits this loop to at most one pass.
                    while (leitor.Read())
                    {
                        // A NULL column arrives as DBNull, whose ToString is an empty string, so
                        // nullable columns reach the object as "" rather than null.
                        local.Codigo = leitor["Grupo"].ToString();
                        local.Nome = leitor["Nome"].ToString();
                        local.CodFilial = leitor["Filial"].ToString();
                        local.CodFilialRestrita = leitor["FilialRestrita"].ToString();
                        local.CodClienteRestrito = leitor["ClienteRestrito"].ToString();
                        local.Liberacao = leitor["Liberacao"].ToString();
                        local.Nivel = leitor["Nivel"].ToString();
                        local.CodVendedorRestrito = leitor["VendedorRestrito"].ToString();
                    }

                    if (local.Codigo.Equals(""))
                    {
                        msg = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    // Only the message text of the original exception is kept; its type and stack
                    // trace are not carried into the new exception.
                    throw new Exception("OperadorGrupo - Falha na leitura de grupo de operador. \n" + erro.Message);
                }
                finally
                {
                    if (leitor != null) leitor.Close();
                    if (conexao != null) conexao.Close();
                }
                return msg;
            }
        }
        /// <summary>
        /// Existence check that counts matching rows instead of loading them; "" means at least one
        /// row with this code exists, "Não Existe" means none. Incluir, Alterar and Excluir call it
        /// before opening their transaction.
        /// </summary>
        public static string Ler(string codigo)
        {
            string msg = "";

            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();

                comando.Connection = conexao;
                
                try
                {
                    comando.CommandText = " select count(*) from OperadoresGrupo "
                                        + " where Grupo = @Codigo ";

                    comando.Parameters.Clear();

                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back as a SQL int, so the boxed value unboxes directly to
                    // int; casting it to another numeric type here would throw.
                    int n = (int)comando.ExecuteScalar();

                    if (n == 0)
                    {
                        msg = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("OperadorGrupoDAL - Falha na leitura rápida de grupo de operador. \n" + erro.Message);
                }
                finally
                {
                    if (leitor != null) leitor.Close();
                    if (conexao != null) conexao.Close();
                }
                return msg;
            }
        }

        /// <summary>
        /// Validates, confirms the code is not taken, then inserts the row and logs it in one
        /// transaction. Validation errors and a duplicate code raise exceptions before the
        /// connection for the write is opened.
        /// </summary>
        public static string Incluir(OperadorGrupo local)
        {
            string msg = Consistir(local);

            if (!msg.Equals(""))
            {
                throw new Exception("OperadorGrupoDAL - Erros detectados. \n" + msg);
            }

            // Ler returns "" only when the code is found, so an empty result here means the group
            // already exists.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorGrupoDAL - Já existe o grupo.");
            }
            
            // ReadCommitted and a 60-second limit replace the TransactionScope defaults of
            // Serializable isolation and the configured default timeout.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(
                TransactionScopeOption.Required, options))
            {
                // The connection is opened inside the scope, so it enlists in the ambient
                // transaction and its insert is undone if Complete is not reached.
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    SqlCommand comando = conexao.CreateCommand();

                    conexao.Open();

                    try
                    {
                        // Empresa is written as a fixed literal, and FornecRestrito reuses the
                        // @ClienteRestrito parameter, so it receives the same value as
                        // ClienteRestrito.
                        comando.CommandText = " insert into OperadoresGrupo "
                                            + " (Grupo, Nome, Empresa, Filial, FilialRestrita, ClienteRestrito,  "
                                            + " FornecRestrito, Liberacao, Edicao, Operador, Nivel, VendedorRestrito) "
                                            + " Values (@Grupo, @Nome, '001', @Filial, @FilialRestrita, @ClienteRestrito, "
                                            + " @ClienteRestrito, @Liberacao, @Edicao, @Operador, @Nivel, @VendedorRestrito)";

                        comando.Parameters.Add(new SqlParameter("@Grupo", local.Codigo));
                        comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                        comando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                        comando.Parameters.Add(new SqlParameter("@FilialRestrita", local.CodFilialRestrita));
                        comando.Parameters.Add(new SqlParameter("@ClienteRestrito", local.CodClienteRestrito));
                        comando.Parameters.Add(new SqlParameter("@Liberacao", local.Liberacao));
                        // Edicao is a 16-digit local-time stamp, year first down to hundredths of
                        // a second, so stamps compare in time order as plain strings.
                        comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        // The current operator code from Comum is stored as text with the row.
                        comando.Parameters.Add(new SqlParameter("@Operador", Convert.ToString(Comum.CodOperador)));
                        comando.Parameters.Add(new SqlParameter("@Nivel", local.Nivel));
                        comando.Parameters.Add(new SqlParameter("@VendedorRestrito", local.CodVendedorRestrito));

                        comando.ExecuteNonQuery();

                        // The audit entry is written before Complete; if it throws, the catch
                        // rethrows, the scope is disposed uncompleted and the insert rolls back.
                        LogDAL.Incluir(Comum.CodOperador, "OperadorGrupo", local.Codigo, "INCL", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("OperadorGrupoDAL - Falha na inclusão de grupo de operador. \n" + erro.Message);
                    }

                    // msg is still the empty string returned by Consistir, so success returns "".
                    return msg;
                }
            }
        }
        /// <summary>
        /// Same sequence as Incluir, but requires the code to exist and rewrites every editable
        /// column of that row; Grupo is only the key and is never changed.
        /// </summary>
        public static string Alterar(OperadorGrupo local)
        {
            string msg = Consistir(local);

            if (!msg.Equals(""))
            {
                throw new Exception("OperadorGrupoDAL - Erros detectados. \n" + msg);
            }

            // A non-empty result from Ler means no row has this code, so there is nothing to
            // update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorGrupoDAL - Não existe o operador.");
            }
            
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(
                TransactionScopeOption.Required, options))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    SqlCommand comando = conexao.CreateCommand();

                    conexao.Open();

                    try
                    {
                        // As in the insert, FornecRestrito is set from the client parameter, so
                        // the two columns stay equal after every update.
                        comando.CommandText = " update OperadoresGrupo set "
                                            + " Nome = @Nome, "
                                            + " Filial = @Filial, "
                                            + " FilialRestrita = @FilialRestrita, "
                                            + " ClienteRestrito = @ClienteRestrito, "
                                            + " Liberacao = @Liberacao, "
                                            + " Nivel = @Nivel, "
                                            + " VendedorRestrito = @VendedorRestrito, "
                                            + " FornecRestrito = @ClienteRestrito, "
                                            + " Edicao = @Edicao, "
                                            + " Operador = @Operador "
                                            + " where Grupo = @Grupo";

                        comando.Connection = conexao;

                        comando.Parameters.Add(new SqlParameter("@Grupo", local.Codigo));
                        comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                        comando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                        comando.Parameters.Add(new SqlParameter("@FilialRestrita", local.CodFilialRestrita));
                        comando.Parameters.Add(new SqlParameter("@ClienteRestrito", local.CodClienteRestrito));
                        comando.Parameters.Add(new SqlParameter("@Liberacao", local.Liberacao));
                        comando.Parameters.Add(new SqlParameter("@Nivel", local.Nivel));
                        comando.Parameters.Add(new SqlParameter("@VendedorRestrito", local.CodVendedorRestrito));
                        comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        comando.Parameters.Add(new SqlParameter("@Operador", Convert.ToString(Comum.CodOperador)));

                        comando.ExecuteNonQuery();

                        // Logged with the same arguments as the insert entry except for the ALTE
                        // action code, and before Complete so a logging failure also rolls back
                        // the update.
                        LogDAL.Incluir(Comum.CodOperador, "OperadorGrupo", local.Codigo, "ALTE", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("OperadorGrupoDAL - Falha na alteração grupo de operador. \n" + erro.Message);
                    }

                    return msg;
                }
            }
        }
        /// <summary>
        /// Deletes the group and its permission rows after checking it exists; unlike Incluir and
        /// Alterar it does not call Consistir, so a stored code that Consistir would reject can
        /// still be deleted.
        /// </summary>
        public static string Excluir(OperadorGrupo local)
        {
            string msg = "";

            // Ler returning anything but "" means the code is absent.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorGrupoDAL - Não existe o operador.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(
                TransactionScopeOption.Required, options))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    SqlCommand comando = conexao.CreateCommand();

                    conexao.Open();

                    try
                    {
                        // This statement deletes the rows in Permissoes that carry this group
                        // code, then the OperadoresGrupo row itself.
                        comando.CommandText = " delete from Permissoes where Grupo = @Grupo; "
                                            + " delete from OperadoresGrupo where Grupo = @Grupo ";

                        comando.Parameters.Add(new SqlParameter("@Grupo", local.Codigo));

                        // Both deletes go in one batch on one enlisted connection, so if either
                        // fails the scope is not completed and neither table keeps the change.
                        comando.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "OperadorGrupo", local.Codigo, "EXCL", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("OperadorGrupoDAL - Falha na exclusão de grupo de operador. \n" + erro.Message);
                    }

                    return msg;
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates their messages, so the caller sees all problems
        /// at once; "" means the whole object passed. For example a code of "ab" and a Liberacao of
        /// "X" give "Código inválido. ab" plus a newline, followed by "Erro liberação", with
        /// passing checks adding nothing.
        /// </summary>
        public static string Consistir(OperadorGrupo local)
        {
            string msg = "";

            msg = ConsistirGrupo(local.Codigo);
            msg += ConsistirNome(local.Nome);
            msg += ConsistirFilial(local.CodFilial);
            msg += ConsistirFilialRestrita(local.CodFilialRestrita);
            msg += ConsistirClienteRestrito(local.CodClienteRestrito);
            msg += ConsistirLiberacao(local.Liberacao);
            msg += ConsistirNivel(local.Nivel);
            msg += ConsistirVendedorRestrito(local.CodVendedorRestrito);

            return msg;
        }
        /// <summary>
        /// Accepts 1 to 6 characters from 0-9 and A-Z only, with no cleaning first: "GR01" passes,
        /// "gr01" fails on case and "GRUPO01" fails on length. A null code makes Regex.IsMatch
        /// throw ArgumentNullException.
        /// </summary>
        public static string ConsistirGrupo(string codigo)
        {
            string msg = "";

            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                msg = "Código inválido. " + codigo + Environment.NewLine;
            }

            return msg;
        }
        public static string ConsistirNome(string x)
        {
            return Servico.Util.ConsistirAlfa(x, 12);
        }
        /// <summary>
        /// Cleans the value with Servico.Util.LimparCaracteres, then accepts it only if
        /// FilialDAL.Consistir returns ""; the message shows the cleaned value, not the original.
        /// </summary>
        public static string ConsistirFilial(string filial)
        {
            string msg = "";

            filial = Servico.Util.LimparCaracteres(filial);

            if (!FilialDAL.Consistir(filial).Equals(""))
            {
                msg = "Erro filial" + filial + Environment.NewLine;
            }

            return msg;
        }
        /// <summary>
        /// An empty or single-space value is accepted without any lookup; any other value must pass
        /// ConsistirFilial, which cleans it again.
        /// </summary>
        public static string ConsistirFilialRestrita(string filial)
        {
            string msg = "";

            filial = Servico.Util.LimparCaracteres(filial);

            if (!filial.Equals("") && !filial.Equals(" "))
            {
                msg = ConsistirFilial(filial);
            }

            return msg;
        }
        /// <summary>
        /// Same pattern as ConsistirFilialRestrita: blank or single space passes, anything else
        /// must be accepted by CliforDAL.Consistir.
        /// </summary>
        public static string ConsistirClienteRestrito(string clienteRestrito)
        {
            string msg = "";

            clienteRestrito = Servico.Util.LimparCaracteres(clienteRestrito);

            if (!clienteRestrito.Equals("") && !clienteRestrito.Equals(" "))
            {
                if (!CliforDAL.Consistir(clienteRestrito).Equals(""))
                {
                    msg = "Erro cliente restrito";
                }
            }

            return msg;
        }
        /// <summary>
        /// Only T, F or B is accepted after cleaning; B is also the value Ler leaves in Liberacao
        /// when no group is found.
        /// </summary>
        public static string ConsistirLiberacao(string liberacao)
        {
            string msg = "";

            liberacao = Servico.Util.LimparCaracteres(liberacao);

            if (!(liberacao.Equals("T") || liberacao.Equals("F") || liberacao.Equals("B")))
            {
                msg ="Erro liberação";
            }

            return msg;
        }
        /// <summary>
        /// Only T, G, C or B is accepted after cleaning; Ler leaves Nivel untouched on a miss, so
        /// it has no default there.
        /// </summary>
        public static string ConsistirNivel(string nivel)
        {
            string msg = "";

            nivel = Servico.Util.LimparCaracteres(nivel);

            if (!(nivel.Equals("T") || nivel.Equals("G") || nivel.Equals("C") || nivel.Equals("B")))
            {
                msg = "Erro nível";
            }

            return msg;
        }
        /// <summary>
        /// Blank or single space passes; anything else must be accepted by VendedorDAL.Consistir.
        /// </summary>
        public static string ConsistirVendedorRestrito(string vendedorRestrito)
        {
            string msg = "";

            vendedorRestrito = Servico.Util.LimparCaracteres(vendedorRestrito);

            if (!vendedorRestrito.Equals("") && !vendedorRestrito.Equals(" "))
            {
                if (!VendedorDAL.Consistir(vendedorRestrito).Equals(""))
                {
                    msg = "Erro vendedor restrito";
                }
            }

            return msg;
        }

        /// <summary>
        /// Lists every group ordered by code, filling only Codigo and Nome of each OperadorGrupo;
        /// other properties keep the values of a newly created object. An empty table yields an
        /// empty list, not null.
        /// </summary>
        public static IList<OperadorGrupo> GetTable()
        {
            IList<OperadorGrupo> lista = new List<OperadorGrupo>();

            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();

                comando.Connection = conexao;

                try
                {
                    String sql = "";

                    sql += " select  ";
                    // Grupo is aliased to Codigo so the order by clause and the reader lookup both
                    // use that name.
                    sql += " Grupo as Codigo,  ";
                    sql += " Nome  ";
                    sql += " from OperadoresGrupo ";
                    sql += " order by Codigo ";

                    comando.CommandText = sql;

                    leitor = comando.ExecuteReader();

                    while (leitor.Read())
                    {
                        OperadorGrupo x = new OperadorGrupo();

                        x.Codigo = leitor["Codigo"].ToString();
                        x.Nome = leitor["Nome"].ToString();

                        lista.Add(x);
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("OperadorGrupoDAL - Falha na coleta de OperadoresGrupos. \n" + erro.Message);
                }
                finally
                {
                    if (leitor != null) leitor.Close();
                    if (conexao != null) conexao.Close();
                }
                return lista;
            }
        }

        /// <summary>
        /// Fills a DataSet through PesquisaDAL.Pesquisar with columns Nome and Codigo for the
        /// existing groups only, ordered by code.
        /// </summary>
        public static System.Data.DataSet GetCombo()
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            PesquisaDAL.Pesquisar(" select   " +
                           " Nome as Nome,   " +
                           " Grupo as Codigo " +
                           " from OperadoresGrupo " +
                           " order by Codigo "
                           , ds);
            return ds;
        }
        public static System.Data.DataSet GetComboTotal()
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            PesquisaDAL.Pesquisar(" select  " +
                           " Nome as Nome,   " +
                           " Grupo as Codigo " +
                           " from OperadoresGrupo " +
                           " union " +
                           " select  " +
                           " 'Todos os Grupos' ,   " +
                           " '' as Codigo " +
                           " order by 2 "
                           , ds);
            return ds;
        }
        /// <summary>
        /// Same shape as GetComboTotal, with 'Nenhum' as the text of the extra empty-code row.
        /// </summary>
        public static System.Data.DataSet GetComboNenhum()
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            PesquisaDAL.Pesquisar(" select  " +
                           " Nome as Nome,   " +
                           " Grupo as Codigo " +
                           " from OperadoresGrupo " +
                           " union " +
                           " select  " +
                           " 'Nenhum' ,   " +
                           " '' as Codigo " +
                           " order by 2 "
                           , ds);
            return ds;
        }
    }
}
