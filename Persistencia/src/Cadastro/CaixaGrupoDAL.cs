/*
 * Reads, creates, updates and deletes cash-account groups in the Grupos table, marking the rows it
 * writes with Finalidade 'CX'. Ler looks a group up by code and returns "" when found or "Não
 * Existe"; Incluir, Alterar and Excluir use it for existence checks, and CaixaDAL.ConsistirGrupo
 * relies on the same result. Each write runs in its own ReadCommitted TransactionScope with a
 * 60-second timeout, logs through LogDAL.Incluir and completes only after both succeed. Failures
 * are rethrown as an Exception naming the class and method, while validation messages are
 * returned.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Cadastro;
using Servico;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class CaixaGrupoDAL
    {
        /// <summary>
        /// Prefix for exception messages from the instance methods; the static Ler uses the literal
        /// "Grupo Caixa" instead.
        /// </summary>
        private string estaTela = typeof(CaixaGrupoDAL).Name;

        /// <summary>
        /// Le o grupo de caixa baseado em uma instancia pre-carregada do modelo
        /// </summary>
        public static string Ler(CaixaGrupo local)
        {
            // Returns "" when a row was found and copied into local and "Não Existe" otherwise;
            // local.Codigo is the key on input and the found flag on output.
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    // There is no Finalidade filter, so a Grupos row of any Finalidade with this
                    // code is found, while Alterar, Excluir and GetQuery act only on 'CX' rows.
                    cmm.CommandText =
                        " select top 1 Grupo, Nome from Grupos where Grupo = @Codigo ";
                    cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));  // Primary Key

                    reader = cmm.ExecuteReader();
                    // Cleared so that, with no row, Codigo stays "" and marks the group as
                    // missing.
                    local.Codigo = "";
                    local.Nome = "";

                    while (reader.Read())
                    {
                        local.Codigo = reader["Grupo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                    }
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (SqlException erro)
                {
                    retorno = "Falha";
                    throw new Exception("Grupo Caixa\n Ler \n Falha na query. " +
                        "\n\n" + erro.Number.ToString() + " " + erro.Message);
                }
                catch (Exception erro)
                {
                    retorno = "Falha";
                    throw new Exception("Grupo Caixa\n Ler \n Falha na leitura. " +
                        "\n " + local.Codigo + "\n" + erro.Message);
                }
                finally
                {
                    if (reader != null) { reader.Close(); }
                    if (cnn != null) { cnn.Close(); }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Versao sobrecarregada de ler() para preencher uma nova instancia do modelo
        /// </summary>
        public static string Ler(string codigo)
        {
            // Wraps a new CaixaGrupo so callers get only the status string;
            // CaixaDAL.ConsistirGrupo calls this overload.
            string retorno = "";
            CaixaGrupo local = new CaixaGrupo();
            local.Codigo = codigo;
            retorno = Ler(local);
            return retorno;
        }

        public string Incluir(CaixaGrupo grupo)
        {
            // Codigo and Nome must pass validation before the existence check runs.
            string retorno = Consistir(grupo);

            if (!retorno.Equals(""))
            {
                return retorno;
            }

            // A "" from Ler means the code is already present, in any Finalidade.
            if (Ler(grupo.Codigo).Equals(""))
            {
                return "Já existe.";
            }

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            // Required joins a caller's ambient transaction when there is one; without Complete
            // below, nothing commits.
            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            // Empresa is fixed at '001' and Finalidade at 'CX', the value the
                            // update, delete and listing filter on.
                            cmm.CommandText =
                                " insert into Grupos " +
                                "  (Empresa, Grupo, Nome, Finalidade, Edicao, Operador) " +
                                "  Values ('001', @Codigo, @Nome, 'CX', " +
                                   "@Edicao,@Operador)";

                            cmm.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo)); // Primary Key
                            cmm.Parameters.Add(new SqlParameter("@Nome", grupo.Nome));
                            // Same 16-character local time stamp that CaixaDAL writes to Edicao.
                            cmm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmm.ExecuteNonQuery();

                            // The log detail here is the group name, while Alterar and Excluir log
                            // the code.
                            LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "INCL", grupo.Nome);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";

                            throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. \n\n" + erro.Message);
                        }

                        return "";
                    }
                }
            }
        }

        public string Alterar(CaixaGrupo grupo)
        {
            // Alterar validates the same two fields as Incluir.
            string retorno = Consistir(grupo);
            if (!retorno.Equals(""))
            {
                return retorno;
            }

            // A non-empty Ler result means the group was not found.
            if (!Ler(grupo.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            // A group that Ler finds but whose Finalidade is not 'CX' passes the
                            // check above yet matches no row here, so nothing changes and no error
                            // is raised.
                            cmm.CommandText =
                                " update Grupos set " +
                                "  Nome = @Nome, " +
                                "  Edicao = @Edicao, " +
                                "  Operador = @Operador " +
                                "  where Grupo = @Codigo and Finalidade = 'CX' ";
                            cmm.Connection = cnn;

                            cmm.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo)); // Primary Key
                            cmm.Parameters.Add(new SqlParameter("@Nome", grupo.Nome));
                            cmm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "ALTE", grupo.Codigo);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + erro.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        public string Excluir(CaixaGrupo grupo)
        {
            string retorno = "";

            // Excluir skips validation and checks only existence.
            if (!Ler(grupo.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            // Only the 'CX' row with this code is deleted.
                            cmm.CommandText = 
                                " delete from Grupos where Grupo = @Codigo and Finalidade = 'CX'; ";
                            cmm.Parameters.Add(new SqlParameter("@Codigo", grupo.Codigo));
                            cmm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "CaixaGrupo", grupo.Codigo, "EXCL", grupo.Codigo);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + erro.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the two field messages; "" means both passed.
        /// </summary>
        public string Consistir(CaixaGrupo grupo)
        {
            String retorno = "";
            retorno += ConsistirCodigo(grupo.Codigo);
            retorno += ConsistirNome(grupo.Nome);

            return retorno;
        }
        
        public string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Util.LimparCaracteres(codigo);
            // Group codes must have 1 to 4 characters after LimparCaracteres and must not sort
            // after "z": "ab" passes, "abcde" fails on length.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                retorno = "Erro Código";
            }

            return retorno;
        }

        public string ConsistirNome(string x)
        {
            string retorno = "";
            // Util.ConsistirAlfa is called with 20 here, against 30 for account names in CaixaDAL.
            if (!Util.ConsistirAlfa(x, 20).Equals("")) retorno = "Nome inválido. ";
            return retorno;
        }

        public string GetQuery()
        {
            // Lists only the groups marked 'CX'.
            return " select Grupo, Nome from Grupos where Finalidade = 'CX' ";
        }

        /// <summary>
        /// These getters return constants and read no state.
        /// </summary>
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
            return "Grupos de Caixa";
        }
    }
}
