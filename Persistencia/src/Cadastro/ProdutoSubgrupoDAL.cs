/*
 * Reads, inserts, renames and deletes product subgroups in Subgrupos, where a row is identified by
 * a group value together with a subgroup code. Incluir and Alterar first run Consistir, and then
 * all three writers use the count-based Ler overload to decide whether the pair exists. Each then
 * runs one statement plus an audit entry inside a read-committed TransactionScope with a 60 second
 * limit, completing it only after both succeed. Validation failures, existence conflicts and
 * database errors all surface as exceptions, and successful writes return an empty string. Group
 * validation is delegated to ProdutoGrupoDAL.Consistir.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Modelo;
using System.Data;
using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for the Subgrupos table. A subgroup is keyed by the pair Grupo and Subgrupo,
    /// with the model's Codigo mapped to the Subgrupo column.
    /// </summary>
    public class ProdutoSubgrupoDAL
    {
        /// <summary>
        /// Looks up by local.Grupo and local.Codigo and overwrites both fields along with Nome when
        /// a row is found. It returns "" on a hit and a message on a miss.
        /// </summary>
        public static string Ler(ProdutoSubgrupo local)
        {
            string retorno = "";
            // Starts as null so the finally block can tell whether ExecuteReader ever produced a
            // reader before closing it.
            SqlDataReader registro = null;
            // The finally block closes the connection and the using block disposes it again;
            // repeating Close or Dispose on an already closed SqlConnection does nothing.
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                // con.Open sits before the try, so a failure to open escapes without the "Falha na
                // leitura" wrapper.
                try
                {
                    instrucao.CommandText = " select top 1 Grupo, Subgrupo, Nome "
                                            + "   from Subgrupos "
                                            + "  where Grupo = @Grupo "
                                            + "    and Subgrupo = @Subgrupo ";

                    instrucao.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                    // The model's Codigo is matched against the Subgrupo column, not a column
                    // named Codigo.
                    instrucao.Parameters.Add(new SqlParameter("@Subgrupo", local.Codigo));
                    registro = instrucao.ExecuteReader();
                    bool achou = false;
                    // Because of top 1 the loop runs at most once, and achou only records whether
                    // it ran.
                    while (registro.Read())
                    {
                        achou = true;
                        // On a hit the stored key values replace the ones the caller used for the
                        // lookup.
                        local.Grupo = registro["Grupo"].ToString();                        
                        local.Codigo = registro["Subgrupo"].ToString();                        
                        local.Nome = registro["Nome"].ToString();
                    }
                    if (!achou)
                    {
                        // On a miss the loop never ran, so local.Codigo still holds the caller's
                        // own subgroup code.
                        retorno = "Não existe subgrupo " + local.Codigo;
                    }
                }
                catch (Exception erro)
                {
                    // Only the inner Message survives; the caller gets a plain Exception without
                    // the original type.
                    throw new Exception("ProdutoSubrupoDAL - Falha na leitura de subgrupo de produto. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// Existence check for a group and subgroup pair: returns "" when at least one row matches
        /// and "Não Existe" when the count is 0. Incluir treats "" as a conflict, while Alterar and
        /// Excluir treat anything else as a missing row.
        /// </summary>
        public static string Ler(string grupo,
                                 string codigo)
        {
            string retorno = "";
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    // The group value is bound under the parameter name @Codigo; it works because
                    // the name in the text and in Parameters agree.
                    instrucao.CommandText = "select count(*) from Subgrupos where Grupo = @Codigo and Subgrupo = @Subgrupo ";
                    instrucao.Parameters.Clear();
                    instrucao.Parameters.Add(new SqlParameter("@Codigo", grupo));
                    instrucao.Parameters.Add(new SqlParameter("@Subgrupo", codigo));
                    // SQL Server returns count(*) as int, so the unboxing cast to Int32 matches
                    // the boxed scalar.
                    Int32 x = (Int32)instrucao.ExecuteScalar();
                    if (x == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoSubgrupoDAL - Falha na leitura rápida de subgrupo de produto. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Adds a subgroup after full validation. It throws when the pair already exists.
        /// </summary>
        public static string Incluir(ProdutoSubgrupo local)
        {
            // Consistir joins every failing message, so the exception can list several problems at
            // once.
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoSubgrupoDAL - Erros detectados. \n" + erros);
            }
            // An empty answer means the pair is already stored, so the insert is refused before
            // any transaction starts.
            if (ProdutoSubgrupoDAL.Ler(local.Grupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoSubgrupoDAL - Já existe o subgrupo.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            // Required joins a transaction the caller already has open, or creates a new one if
            // there is none.
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        // Opening inside the scope makes the connection enlist in the ambient
                        // transaction, so the insert and the audit entry commit or roll back
                        // together.
                        con.Open();
                        try
                        {
                            instrucao.CommandText = " insert into Subgrupos " +
                                                    "  (Empresa, Grupo, Subgrupo, Nome, Edicao, Operador) " +
                                                    " Values ('001', @Grupo, @Subgrupo, @Nome, @Edicao, @Operador)";

                            instrucao.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            instrucao.Parameters.Add(new SqlParameter("@Subgrupo", local.Codigo));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Operador is passed as Comum.CodOperador itself here, while Alterar
                            // passes its ToString().
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            instrucao.ExecuteNonQuery();
                            // The audit key joins group and code with a space, for example group
                            // "01" and code "A" give "01 A".
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoSubrupo", local.Grupo+" "+local.Codigo, "INCL", local.Codigo);
                            // Complete only marks the scope as ready; the commit happens when the
                            // using block disposes it.
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            // When this throws, Complete was never reached, so disposing the scope
                            // rolls back the insert.
                            throw new Exception("ProdutoSubrupoDAL - Falha na inclusão de subgrupo de produto. \n" + erro.Message);
                        }

                        // The commit runs during Dispose after this return, outside the try, so a
                        // commit failure reaches the caller unwrapped.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Only Nome, Edicao and Operador change. The key pair selects the row and is never
        /// updated.
        /// </summary>
        public static string Alterar(ProdutoSubgrupo local)
        {
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoSubgrupoDAL - Erros detectados. \n" + erros);
            }
            // A non-empty answer means the pair was not found, so there is nothing to update.
            if (!ProdutoSubgrupoDAL.Ler(local.Grupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoSubgrupoDAL - Não existe o subgrupo.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            instrucao.CommandText = " update Subgrupos set " +
                                                    "  Nome = @Nome, " +
                                                    "  Edicao = @Edicao, " +
                                                    "  Operador = @Operador " +
                                                    " where Grupo    = @Grupo " +
                                                    "   and Subgrupo = @Subgrupo ";

                            instrucao.Connection = con;
                            instrucao.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            instrucao.Parameters.Add(new SqlParameter("@Subgrupo", local.Codigo));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // The operator code is sent as its string form in this method.
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.ToString()));
                            instrucao.ExecuteNonQuery();
                            // Alterations are logged under the table label "ProdutoGrupo", unlike
                            // inclusions.
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoGrupo", local.Grupo + " " + local.Codigo, "ALTE", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoSubrupoDAL - Falha na alteração de subgrupo de produto. \n" + erro.Message);
                        }

                        // erros is always "" here, because any validation message already caused a
                        // throw above.
                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by the key pair after confirming that it exists. No field is validated.
        /// </summary>
        public static string Excluir(ProdutoSubgrupo local)
        {
            string erros = "";
            // Only existence is checked; group, code and name are not validated before deleting.
            if (!ProdutoSubgrupoDAL.Ler(local.Grupo, local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoSubgrupoDAL - Não existe o subgrupo.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            // Both key columns restrict the delete, so the same subgroup code
                            // under other groups is kept.
                            instrucao.CommandText = " delete from Subgrupos where Grupo = @Grupo and Subgrupo = @Subgrupo ";

                            instrucao.Parameters.Add(new SqlParameter("@Grupo", local.Grupo));
                            instrucao.Parameters.Add(new SqlParameter("@Subgrupo", local.Codigo));
                            instrucao.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "ProdutoGrupo", local.Grupo + " " + local.Codigo, "EXCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoSubrupoDAL - Falha na exclusão de subgrupo de produto. \n" + erro.Message);
                        }

                        // Always "", since erros is never changed in this method.
                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ProdutoMarcaDAL, every check runs and all messages are concatenated, each ending
        /// in a new line. An empty result means the subgroup is valid.
        /// </summary>
        public static string Consistir(ProdutoSubgrupo local)
        {
            string retorno = "";
            // All three checks run even after one fails; for example a bad group and a bad name
            // give two lines, each ending in a new line.
            retorno += ConsistirGrupo(local.Grupo);
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            return retorno;
        }

        /// <summary>
        /// The group is valid when ProdutoGrupoDAL.Consistir returns "". The message includes the
        /// offending value.
        /// </summary>
        public static string ConsistirGrupo(string x)
        {
            string retorno = "";
            // Any non-empty answer from ProdutoGrupoDAL.Consistir counts as invalid, and its own
            // text is discarded in favour of this message.
            if (!ProdutoGrupoDAL.Consistir(x).Equals(""))
                return "Grupo inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The subgroup code must hold 1 or 2 characters after LimparCaracteres, must not be a
        /// single space, and must not sort after "z".
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // The cleaned value is both checked and shown in the message.
            codigo = Servico.Util.LimparCaracteres(codigo);
            // For example, a code "ABC" fails because its length 3 exceeds 2.
            if (codigo.Equals("") ||
                codigo.Equals(" ") ||
                codigo.Length > 2 ||
                codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                // Ending with a new line keeps each message on its own line once Consistir
                // concatenates them.
                retorno = "Código do subgrupo inválido. " + codigo + System.Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// The name is cleaned first and then passed to Util.ConsistirAlfa with a limit of 20. Any
        /// non-empty result from it is treated as invalid.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            // Util.ConsistirAlfa's own message is discarded; only whether it is empty matters.
            if (!Util.ConsistirAlfa(x, 20).Equals(""))
                retorno = "Nome inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Unfiltered listing of subgroups across every group, without ordering.
        /// </summary>
        public static string GetQuery()
        {            
            // The search returns the first column: the subgroup's code goes first.
            return " select Subgrupo, Grupo, Nome from SubGrupos ";
        }

        /// <summary>
        /// Fixed size values held by instance methods, so unlike the other members they need an
        /// object to be called.
        /// </summary>
        public int GetLargura()
        {
            return 300;
        }

        public int GetAltura()
        {
            return 400;
        }

        /// <summary>
        /// Returns the same "!" key as ProdutoMarcaDAL.GetTelaPermissao.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "!";
        }

        public static String GetNome()
        {
            return "Subgrupos";
        }
    }
}
