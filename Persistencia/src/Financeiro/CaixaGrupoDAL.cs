/*
 * Reads, validates, inserts, updates and deletes cash groups, which are rows of the Grupos table
 * with Finalidade 'CX'. Ler, Incluir, Alterar, Excluir and GetTable each open their own
 * SqlConnection from Parametro.Conexao. Incluir, Alterar and Excluir first call the quick
 * existence check Ler(string), where an empty-string result means the code exists. Each then runs
 * its single change and a LogDAL entry inside a ReadCommitted TransactionScope with a 60-second
 * timeout. Incluir and Alterar also run Consistir beforehand and refuse the record if it returns
 * any text. Failures surface as System.Exception with a class-prefixed text that appends only the
 * original message.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Cadastro;
using Modelo.Financeiro;
using CaixaGrupo = Modelo.Financeiro.CaixaGrupo;
using System.Transactions;

namespace Persistencia.Financeiro
{
    public class CaixaGrupoDAL
    {
        /// <summary>
        /// Fills the given object from the row whose Grupo equals its Codigo, without filtering on
        /// Finalidade. Returns "" when found and "Não Existe" when not. On a miss the object's
        /// Codigo and Nome are left as empty strings, so the code that was looked up is lost.
        /// </summary>
        public static string Ler(CaixaGrupo local)
        {
            string mensagem = "";
            System.Data.SqlClient.SqlDataReader reader = null;
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.Connection = connection;
                try
                {
                    command.CommandText = " select top 1 Grupo, Nome from Grupos where Grupo = @Codigo ";
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", local.Codigo));
                    reader = command.ExecuteReader();
                    // Clearing both fields before reading is what lets an empty Codigo after the
                    // loop mean that no row came back.
                    local.Codigo = "";
                    local.Nome = "";
                    // The query uses top 1, so this loop runs at most once.
                    while (reader.Read())
                    {
                        local.Codigo = reader["Grupo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                    }
                    if (local.Codigo.Equals(""))
                    {
                        mensagem = "Não Existe";
                    }
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("CaixaGrupoDAL - Falha na leitura de grupo de caixa. \n " + e.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Existence check by count: returns "" when at least one Grupos row of any Finalidade has
        /// this code, and "Não Existe" when the count is 0. Callers rely on this sense, where an
        /// empty string means present.
        /// </summary>
        public static string Ler(string codigo)
        {
            string mensagem = "";
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.Connection = connection;
                try
                {
                    command.CommandText = "select count(*) from Grupos where Grupo = @Codigo ";
                    command.Parameters.Clear();
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", codigo));
                    // SQL Server returns count(*) as int, so the direct cast holds.
                    int count = (int)command.ExecuteScalar();
                    if (count == 0)
                    {
                        mensagem = "Não Existe";
                    }
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("CaixaGrupoDAL - Falha na leitura rápida de grupo de caixa. \n" + e.Message);
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Validates the group and refuses a code that already exists. It then inserts the row with
        /// Empresa '001' and Finalidade 'CX' fixed in the SQL and writes an INCL log entry carrying
        /// the name. Returns "" on success; any failure throws.
        /// </summary>
        public static string Incluir(CaixaGrupo grupo)
        {
            string mensagem = Consistir(grupo);
            if (!mensagem.Equals("")) { throw new System.Exception("CaixaGrupoDAL - Erros detectados.\n" + mensagem); }
            // An empty result from Ler means the code is already in Grupos, so the insert is
            // refused.
            if (Ler(grupo.Codigo).Equals(""))
            {
                throw new System.Exception("CaixaGrupoDAL - Já existe o grupo.");
            }
            var options = new TransactionOptions
                {
                    IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                    Timeout = System.TimeSpan.FromSeconds(60)
                };
            // The insert and the log call both run inside the scope, and scope.Complete is reached
            // only after both succeed. Leaving the using block without Complete rolls back the
            // work enlisted in the transaction.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
                using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    try
                    {
                        command.CommandText = " insert into Grupos " +
                                              " (Empresa, Grupo, Nome, Finalidade, Edicao, Operador) " +
                                              " Values ('001', @Codigo, @Nome, 'CX', @Edicao, @Operador)";
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", grupo.Codigo));
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nome", grupo.Nome));
                        // Edicao is a 16-character local timestamp: a four-digit year, then two
                        // digits each for month, day, hour, minute, second and hundredths of a
                        // second.
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        // Concatenating with an empty string turns Comum.CodOperador into a string
                        // whatever its type.
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", "" + Comum.CodOperador));
                        command.ExecuteNonQuery();
                        Cadastro.LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "INCL", grupo.Nome);
                        scope.Complete();
                    }
                    catch (System.Exception e)
                    {
                        mensagem = "Falha";
                        throw new System.Exception("CaixaGrupoDAL\n Incluir \n Falha na inclusão. \n\n" + e.Message);
                    }
                    return "";
                }
            }

        }

        /// <summary>
        /// Validates the group and requires the code to exist. It then updates Nome, Edicao and
        /// Operador of the 'CX' row with that code and logs ALTE, passing the code as the last
        /// argument. Returns "" on success.
        /// </summary>
        public static string Alterar(CaixaGrupo grupo)
        {
            string mensagem = Consistir(grupo);
            if (!mensagem.Equals("")) { throw new System.Exception("CaixaGrupoDAL - Erros detectados.\n" + mensagem); }
            // A non-empty result from Ler means no row has the code, so there is nothing to
            // update.
            if (!Ler(grupo.Codigo).Equals(""))
            {
                throw new System.Exception("CaixaGrupoDAL - Não existe o grupo");
            }
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = System.TimeSpan.FromSeconds(60)
            };
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
                using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    try
                    {
                        // Only the row with this code and Finalidade 'CX' is changed. Codigo
                        // itself is never rewritten, since it is used only in the where clause.
                        command.CommandText =
                            " update Grupos set " +
                            " Nome = @Nome, " +
                            " Edicao = @Edicao, " +
                            " Operador = @Operador " +
                            " where Grupo = @Codigo and Finalidade = 'CX' ";
                        command.Connection = connection;
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", grupo.Codigo));
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nome", grupo.Nome));
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", "" + Comum.CodOperador));
                        command.ExecuteNonQuery();
                        Cadastro.LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "ALTE", grupo.Codigo);
                        scope.Complete();
                    }
                    catch (System.Exception e)
                    {
                        mensagem = "Falha";
                        throw new System.Exception("CaixaGrupoDAL\n Alterar \n Falha na alteração. \n\n" + e.Message);
                    }
                    return mensagem;
                }
            }

        }

        /// <summary>
        /// Requires the code to exist, then deletes the 'CX' row with that code and logs EXCL
        /// inside one transaction scope. Consistir is not called, so only the code is used. Returns
        /// "" on success.
        /// </summary>
        public static string Excluir(CaixaGrupo grupo)
        {
            string mensagem = "";
            if (!Ler(grupo.Codigo).Equals(""))
            {
                throw new System.Exception("CaixaGrupoDAL - Não existe o grupo.");
            }
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = System.TimeSpan.FromSeconds(60)
            };
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
                using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    try
                    {
                        command.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'CX'; ";
                        command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Codigo", grupo.Codigo));
                        command.ExecuteNonQuery();
                        Cadastro.LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "EXCL", grupo.Codigo);
                        scope.Complete();
                    }
                    catch (System.Exception e)
                    {
                        mensagem = "Falha";
                        throw new System.Exception("CaixaGrupoDAL\n Excluir \n Falha na exclusão. \n\n" + e.Message);
                    }
                    return mensagem;
                }
            }
        }

        /// <summary>
        /// Concatenates the code and name messages with no separator, and "" means valid. For
        /// example, a bad code and a bad name give "Erro CódigoNome inválido. ", which Incluir and
        /// Alterar then place in their exception.
        /// </summary>
        public static string Consistir(CaixaGrupo grupo)
        {
            var mens = "";
            mens += ConsistirCodigo(grupo.Codigo);
            mens += ConsistirNome(grupo.Nome);
            return mens;
        }

        public static string ConsistirCodigo(string codigo)
        {
            var mens = "";
            // The checks below apply to the cleaned text, not to the value the caller passed.
            codigo = Servico.Util.LimparCaracteres(codigo);
            // Accepts a cleaned code of 1 to 4 characters that does not sort after "z" under the
            // current culture's string comparison. A cleaned code of 5 characters fails on length
            // alone.
            if (
                codigo.Equals("") ||
                codigo.Equals(" ") ||
                codigo.Length > 4 ||
                codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                mens = "Erro Código";
            }
            return mens;
        }

        public static string ConsistirNome(string x)
        {
            string mensagem = "";
            // ConsistirAlfa with limit 20 returns "" when the name is acceptable. Any other result
            // becomes the single message "Nome inválido. ".
            if (!Servico.Util.ConsistirAlfa(x, 20).Equals("")) mensagem = "Nome inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Builds a DataSet of every 'CX' group in Grupo order, with columns aliased Nome and
        /// Codigo, and fills it through PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            var combo = new DataSet();
            string sql = " select " +
                         "   Nome as Nome, " +
                         "   Grupo as Codigo" +
                         "  from Grupos " +
                         "  where Finalidade = 'CX'" +
                         "  order by Grupo ";
            Cadastro.PesquisaDAL.Pesquisar(sql, combo);
            return combo;
        }

        /// <summary>
        /// Returns one CaixaGrupo per 'CX' row in Grupo order, or an empty list when there are
        /// none.
        /// </summary>
        public static IList<CaixaGrupo> GetTable()
        {
            IList<CaixaGrupo> grupos = new List<CaixaGrupo>();
            System.Data.SqlClient.SqlDataReader reader = null;
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.Connection = connection;
                try
                {
                    string SQL = "";
                    SQL += " select  ";
                    // The alias Codigo must match the reader["Codigo"] lookup below. Renaming one
                    // without the other makes the read fail, and the failure surfaces as the
                    // wrapped exception.
                    SQL += " Grupo as Codigo,  ";
                    SQL += " Nome  ";
                    SQL += " from Grupos ";
                    SQL += "  where Finalidade = 'CX' ";
                    SQL += " order by Grupo ";

                    command.CommandText = SQL;
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        var grupo = new CaixaGrupo();

                        grupo.Codigo = reader["Codigo"].ToString();
                        grupo.Nome = reader["Nome"].ToString();

                        grupos.Add(grupo);
                    }
                }
                catch (System.Exception e)
                {
                    // The new exception keeps only the original message text, not the original
                    // exception object.
                    throw new System.Exception("CaixaGrupoDAL - Falha na coleta de CaixaGrupos. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                return grupos;
            }
        }
    }
}
