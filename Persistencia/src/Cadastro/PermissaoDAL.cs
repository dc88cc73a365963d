/*
 * Reads, validates and writes rows of the Permissoes table, keyed by a group code and a Tela
 * value, each row holding six operation flags. Existence checks return "" when the pair is found
 * and "Não Existe" otherwise; Incluir, Alterar and Excluir use that result before opening a
 * ReadCommitted TransactionScope with a 60-second timeout, writing, logging through LogDAL and
 * completing the scope. Consistir stops at the first failing field and reports only that one. Each
 * static method opens and closes its own SqlConnection from Parametro.Conexao, and the class also
 * exposes query text and a few fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.SqlClient;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Apart from GetLargura and GetAltura, which need an instance, every member is static.
    /// </summary>
    public class PermissaoDAL
    {
        /// <summary>
        /// Fills local with the permission for grupo and tela and returns "" when found, "Não
        /// Existe" otherwise. On a miss every flag is "N" and CodTela keeps the requested tela, so
        /// the caller still gets a complete object.
        /// </summary>
        public static string Ler(string grupo, string tela, Permissao local)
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
                    comando.CommandText = " select top 1 Grupo, Tela, Incluir, Alterar, Excluir, Exibir, Pesquisar, Listar "
                                        + "   from Permissoes "
                                        + "  where Grupo  = @Grupo "
                                        + "    and Tela   = @Tela "
                                        ;

                    comando.Parameters.Add(new SqlParameter("@Grupo", grupo));
                    comando.Parameters.Add(new SqlParameter("@Tela", tela));

                    leitor = comando.ExecuteReader();

                    // Defaults are set before the loop so a miss leaves every field filled; an
                    // empty CodGrupoOperador afterwards is the miss signal.
                    local.CodGrupoOperador = "";
                    local.CodTela = tela;
                    local.Incluir = "N";
                    local.Alterar = "N";
                    local.Excluir = "N";
                    local.Exibir = "N";
                    local.Pesquisar = "N";
                    local.Listar = "N";

                    // top 1 limits this loop to one pass at most; a NULL column arrives as ""
                    // because DBNull.ToString returns an empty string.
                    while (leitor.Read())
                    {
                        local.CodGrupoOperador = leitor["Grupo"].ToString();
                        local.CodTela = leitor["Tela"].ToString();
                        local.Incluir = leitor["Incluir"].ToString();
                        local.Alterar = leitor["Alterar"].ToString();
                        local.Excluir = leitor["Excluir"].ToString();
                        local.Exibir = leitor["Exibir"].ToString();
                        local.Pesquisar = leitor["Pesquisar"].ToString();
                        local.Listar = leitor["Listar"].ToString();
                    }


                    if (local.CodGrupoOperador.Equals(""))
                    {
                        msg = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("PermissaoDAL - Falha na leitura de permissão. \n" + erro.Message);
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
        /// Counts rows for the pair instead of loading them; the write methods use it as their
        /// existence check.
        /// </summary>
        public static string Ler(string grupo, string tela)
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
                    comando.CommandText = "select count(*) from Permissoes "
                                        + "where Grupo = @Grupo "
                                        + " and Tela = @Tela "
                                        ;

                    comando.Parameters.Clear();

                    comando.Parameters.Add(new SqlParameter("@Grupo", grupo));
                    comando.Parameters.Add(new SqlParameter("@Tela", tela));

                    // The count arrives as a boxed int, so this unbox matches; unboxing to long or
                    // short would throw InvalidCastException.
                    int n = (int)comando.ExecuteScalar();

                    if (n == 0)
                    {
                        msg = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("PermissaoDAL - Falha na leitura rápida de permissão. \n" + erro.Message);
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
        /// Appends every row of Permissoes, with no filter, to the caller's list, which is neither
        /// created nor cleared here, so calling it twice on one list doubles the entries. Returns
        /// "" whenever no exception is thrown.
        /// </summary>
        public static string Pesquisar(List<Permissao> lista)
        {
            Permissao item;

            string msg = "";

            // This connection is not in a using block; the finally below is what closes it, on
            // success and on failure.
            SqlConnection conexao = new SqlConnection(Parametro.Conexao);
            SqlDataReader leitor = null;

            try
            {
                conexao.Open();
                
                SqlCommand comando = new SqlCommand();

                comando.CommandText = " select Grupo, Tela, Incluir, Alterar, Excluir, Exibir, Pesquisar, Listar"
                                    + " from Permissoes "
                                    ;

                comando.Connection = conexao;

                leitor = comando.ExecuteReader();

                while (leitor.Read())
                {
                    item = new Permissao();

                    item.CodGrupoOperador = leitor["Grupo"].ToString();
                    item.CodTela = leitor["Tela"].ToString();
                    item.Incluir = leitor["Incluir"].ToString();
                    item.Alterar = leitor["Alterar"].ToString();
                    item.Excluir = leitor["Excluir"].ToString();
                    item.Exibir = leitor["Exibir"].ToString();
                    item.Pesquisar = leitor["Pesquisar"].ToString();
                    item.Listar = leitor["Listar"].ToString();

                    lista.Add(item);

                    item = null;
                }
            }
            catch (Exception erro)
            {
                throw new Exception("PermissaoDAL - Falha na leitura para pesquisa de permissão. \n" + erro.Message);
            }
            finally
            {
                if (leitor != null) leitor.Close();
                if (conexao != null) conexao.Close();
            }

            return msg;
        }
        /// <summary>
        /// Validates all eight values, rejects a pair that already exists, then inserts and logs
        /// inside one transaction; returns "" once that succeeds.
        /// </summary>
        public static string Incluir(string grupo, string tela, string incluir, string alterar, string excluir,
            string exibir, string pesquisar, string listar)
        {
            string msg = Consistir(grupo, tela, incluir, alterar, excluir, exibir, pesquisar, listar);

            if (!msg.Equals(""))
            {
                throw new Exception("PermissaoDAL - Erros detectados. \n" + msg);
            }

            // Ler returns "" only for an existing pair, so that case is a duplicate.
            if (Ler(grupo, tela).Equals(""))
            {
                throw new Exception("PermissaoDAL - Já existe a permissão.");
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
                        comando.CommandText = " insert into Permissoes "
                                            + " (Grupo, Tela, Incluir, Alterar, Excluir, Exibir, Pesquisar, Listar, Edicao, Operador)"
                                            + " Values (@Grupo, @Tela, @Incluir, @Alterar, @Excluir, @Exibir, @Pesquisar, @Listar, "
                                            + " @Edicao, @Operador)";

                        comando.Parameters.Add(new SqlParameter("@Grupo", grupo));
                        comando.Parameters.Add(new SqlParameter("@Tela", tela));
                        comando.Parameters.Add(new SqlParameter("@Incluir", incluir));
                        comando.Parameters.Add(new SqlParameter("@Alterar", alterar));
                        comando.Parameters.Add(new SqlParameter("@Excluir", excluir));
                        comando.Parameters.Add(new SqlParameter("@Exibir", exibir));
                        comando.Parameters.Add(new SqlParameter("@Pesquisar", pesquisar));
                        comando.Parameters.Add(new SqlParameter("@Listar", listar));
                        comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        comando.Parameters.Add(new SqlParameter("@Operador", Convert.ToString(Comum.CodOperador)));

                        comando.ExecuteNonQuery();

                        // The log key and description are the group and tela joined by one space:
                        // grupo "AB01" and tela "Clientes" give "AB01 Clientes".
                        LogDAL.Incluir(Comum.CodOperador, "Permissao", grupo + " " + tela, "INCL", grupo + " " + tela);

                        // Complete is reached only after both the insert and the log succeed; any
                        // exception before it leaves the scope uncompleted and the insert rolls
                        // back when the scope is disposed.
                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("PermissaoDAL - Falha na inclusão de permissão. \n" + erro.Message);
                    }

                    return "";
                }
            }
        }
        /// <summary>
        /// Requires the pair to exist and rewrites its six flags plus Edicao and Operador; Grupo
        /// and Tela only locate the row and are not changed.
        /// </summary>
        public static string Alterar(string grupo, string tela, string incluir, string alterar, string excluir,
            string exibir, string pesquisar, string listar)
        {
            string msg = Consistir(grupo, tela, incluir, alterar, excluir, exibir, pesquisar, listar);

            if (!msg.Equals(""))
            {
                throw new Exception("PermissaoDAL - Erros detectados. \n" + msg);
            }

            // A non-empty result means the pair is absent, so there is no row to update.
            if (!Ler(grupo, tela).Equals(""))
            {
                throw new Exception("PermissaoDAL - Não existe a permissão.");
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
                        comando.CommandText = " update Permissoes set "
                                            + " Incluir = @Incluir, "
                                            + " Alterar = @Alterar, "
                                            + " Excluir = @Excluir, "
                                            + " Exibir = @Exibir, "
                                            + " Pesquisar = @Pesquisar, "
                                            + " Listar = @Listar, "
                                            + " Edicao = @Edicao, "
                                            + " Operador = @Operador "
                                            + " where Grupo = @Grupo "
                                            + "   and Tela  = @Tela ";

                        comando.Connection = conexao;

                        comando.Parameters.Add(new SqlParameter("@Grupo", grupo));
                        comando.Parameters.Add(new SqlParameter("@Tela", tela));
                        comando.Parameters.Add(new SqlParameter("@Incluir", incluir));
                        comando.Parameters.Add(new SqlParameter("@Alterar", alterar));
                        comando.Parameters.Add(new SqlParameter("@Excluir", excluir));
                        comando.Parameters.Add(new SqlParameter("@Exibir", exibir));
                        comando.Parameters.Add(new SqlParameter("@Pesquisar", pesquisar));
                        comando.Parameters.Add(new SqlParameter("@Listar", listar));
                        comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        comando.Parameters.Add(new SqlParameter("@Operador", Convert.ToString(Comum.CodOperador)));

                        comando.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "Permissao", grupo + " " + tela, "ALTE", grupo + " " + tela);

                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("PermissaoDAL - Falha na alteração de permissão. \n" + erro.Message);
                    }

                    return msg;
                }
            }
        }
        /// <summary>
        /// Deletes one permission after confirming the pair exists; grupo and tela are not
        /// validated here.
        /// </summary>
        public static string Excluir(string grupo, string tela)
        {
            string msg = "";

            if (!Ler(grupo, tela).Equals(""))
            {
                throw new Exception("PermissaoDAL - Não existe a permissão.");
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
                        // Only the row matching both values is removed; OperadorGrupoDAL.Excluir
                        // is what removes every row of a group.
                        comando.CommandText = " delete from Permissoes where Grupo = @Grupo and Tela = @Tela ";


                        comando.Parameters.Add(new SqlParameter("@Grupo", grupo));
                        comando.Parameters.Add(new SqlParameter("@tela", tela));

                        comando.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "Permissao", grupo + " " + tela, "EXCL", grupo + " " + tela);

                        scope.Complete();
                    }
                    catch (Exception erro)
                    {
                        throw new Exception("PermissãoDAL - Falha na exclusão de permissão. \n" + erro.Message);
                    }

                    return msg;
                }
            }
        }

        /// <summary>
        /// Checks fields in order and stops at the first failure, returning only that message. For
        /// example a valid group and tela with incluir "X" return "Erro operação incluir." and the
        /// five remaining flags are never checked.
        /// </summary>
        public static string Consistir(string grupo, string tela, string incluir, string alterar, string excluir,
            string exibir, string pesquisar, string listar)
        {
            string msg = "";

            msg = ConsistirGrupo(grupo);

            if (msg.Equals(""))
            {
                msg = ConsistirTela(tela);
            }

            if (msg.Equals(""))
            {
                // The generic message from ConsistirOperacao does not say which flag failed, so it
                // is replaced by one naming the flag.
                msg = ConsistirOperacao(incluir);
                if (!msg.Equals(""))
                    msg = "Erro operação incluir.";
            }

            if (msg.Equals(""))
            { 
                msg = ConsistirOperacao(alterar);
                if (!msg.Equals(""))
                    msg = "Erro operação alterar.";
            }

            if (msg.Equals(""))
            {
                msg = ConsistirOperacao(excluir); 
                if (!msg.Equals(""))
                    msg = "Erro operação excluir.";
            }

            if (msg.Equals(""))
            { 
                msg = ConsistirOperacao(exibir);
                if (!msg.Equals(""))
                    msg = "Erro operação exibir.";
            }

            if (msg.Equals(""))
            { 
                msg = ConsistirOperacao(pesquisar);
                if (!msg.Equals(""))
                    msg = "Erro operação pesquisar.";
            }

            if (msg.Equals(""))
            { 
                msg = ConsistirOperacao(listar);
                if (!msg.Equals(""))
                    msg = "Erro operação listar.";
            }

            return msg;
        }
        /// <summary>
        /// After cleaning, accepts 1 to 4 characters that are not a single space and do not sort
        /// after "z" under the current culture's string comparison: "ab" passes, "zz" and "abcde"
        /// fail.
        /// </summary>
        public static string ConsistirGrupo(string codigo)
        {
            string msg = "";

            codigo = Servico.Util.LimparCaracteres(codigo);

            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                msg = "Erro Código";
            }

            return msg;
        }
        /// <summary>
        /// Same rule as ConsistirGrupo with a 15-character limit: "Clientes" passes, a 16-character
        /// name fails.
        /// </summary>
        public static string ConsistirTela(string nome)
        {
            string msg = "";

            nome = Servico.Util.LimparCaracteres(nome);

            if (nome.Equals("") || nome.Equals(" ") || nome.Length > 15 || nome.Length < 1 || nome.CompareTo("z") > 0)
            {
                msg = "Erro Nome";
            }

            return msg;
        }
        /// <summary>
        /// The pattern is not anchored, so after cleaning any value containing an S or an N
        /// anywhere passes: "S" and "N" pass, "" and "X" fail, and a longer value such as "SN" also
        /// passes.
        /// </summary>
        public static string ConsistirOperacao(string x)
        {
            string msg = "";

            x = Servico.Util.LimparCaracteres(x);

            if (!System.Text.RegularExpressions.Regex.IsMatch(x.ToString(), "S|N"))
            {
                msg = "Erro tipo.";
            }

            return msg;
        }

        /// <summary>
        /// Returns the same unfiltered select that Pesquisar runs, as text for callers to execute
        /// themselves.
        /// </summary>
        public static string GetQuery()
        {
            return " select Grupo, Tela, Incluir, Alterar, Excluir, Exibir, Pesquisar, Listar "
                                                + " from Permissoes "
                                                ;
        }
        /// <summary>
        /// GetLargura and GetAltura are instance methods returning constants, so a PermissaoDAL
        /// object must be created to call them.
        /// </summary>
        public int GetLargura()
        {
            return 330;
        }
        public int GetAltura()
        {
            return 0;
        }
        public static string GetTelaPermissao()
        {
            return "fm¨Permissoes";
        }
        public static string GetNome()
        {
            return "Permissão";
        }
    }
}
