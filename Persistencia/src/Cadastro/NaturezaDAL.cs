/*
 * Reads, validates, inserts, updates and deletes rows of the Naturezas table, and lists them for
 * grids and combo boxes. Each database method opens its own SqlConnection from Parametro.Conexao
 * and rewraps any failure in a new Exception whose message starts with the class name. Incluir and
 * Alterar first run Consistir(Natureza), which joins the field checks, and then run the existence
 * check Consistir(string), which returns an empty string when the code exists. Excluir runs only
 * the existence check. The three writes run inside a ReadCommitted TransactionScope with a
 * 60-second timeout, add an audit entry through LogDAL.Incluir, and call Complete only after both
 * succeed.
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
    /// Static data-access and validation methods sit beside a few instance methods that return
    /// fixed values, so only those last ones need an object.
    /// </summary>
    public class NaturezaDAL
    {
        #region Metodos Persistencia
        public static string Ler(Natureza local)
        {
            // Stays empty when the row is found and becomes a message naming the code when it is
            // not, so callers test for the empty string.
            string retorno = "";
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    // Selects at most one row, with Nome40 returned under the alias Nome, so the
                    // object's Nome holds the long name. TipoNome is a label derived in SQL from
                    // Tipo: 'R' gives 'Receita Mercantil', while 'Y' or any unlisted code falls to
                    // the else branch and gives 'Neutra'.
                    cmd.CommandText = " select top 1 " +
                                      " Codigo, " +
                                      " Nome40 as Nome, " +
                                      " Grupo, " +
                                      " Tipo, " +
                                      " case" +
                                      "   when Tipo = 'N' then 'Neutra' " +
                                      "   when Tipo = 'D' then 'Despesa Mercantil' " +
                                      "   when Tipo = 'R' then 'Receita Mercantil' " +
                                      "   when Tipo = 'X' then 'Receita Não Mercantil' " +
                                      "   when Tipo = 'D' then 'Despesa Não Mercantil' " +
                                      "   else 'Neutra' " +
                                      " end as TipoNome " +
                                      "  from Naturezas " +
                                      "   where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));


                    rs = cmd.ExecuteReader();

                    // The loop fills the passed object in place. On a miss its fields keep
                    // whatever the caller had set, so only the return value tells found from not
                    // found.
                    bool achou = false;
                    while (rs.Read())
                    {
                        achou = true;
                        local.Codigo = rs["Codigo"].ToString();
                        local.Nome = rs["Nome"].ToString();
                        local.CodGrupo = rs["Grupo"].ToString();
                        local.Tipo = rs["Tipo"].ToString();
                        local.TipoNome = rs["TipoNome"].ToString();
                    }
                    if (!achou)
                    {
                        retorno = "Não existe natureza " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner message text is carried into the new exception.
                    throw (new Exception("NaturezaDAL - Falha na leitura de natureza. \n" + ex.Message));
                }
                finally
                {
                    // The enclosing using also disposes the connection; closing it here releases
                    // it before the return.
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }

        /// <summary>
        /// Existence check by code: returns an empty string when at least one row matches and "Não
        /// Existe" when the count is zero. An empty result therefore means the natureza exists,
        /// which is the opposite sense of the field checks in Consistir(Natureza).
        /// </summary>
        public static string Consistir(string codigo)
        {
            string retorno = "";
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = @"select count(*) from Naturezas where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) always yields one integer row, so the cast always has a value to
                    // convert. The reader rs is never assigned in this method and stays null in
                    // finally.
                    var count = (int)cmd.ExecuteScalar();
                    if (count == 0)
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw (new Exception("NaturezaDAL - Falha na leitura rápida de natureza. \n" + ex.Message));
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }

        public static string Incluir(Natureza local)
        {
            // Field errors are checked first and reported together, so a code that fails the
            // format check never reaches the database lookup.
            var retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("NaturezaDAL - Erros detectados. \n" + retorno);
            }
            // An empty result from the existence check means the code is already in use, so the
            // insert is refused.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaDAL - Já existe a natureza."));
            }
            // The connection is opened inside the scope, so it enlists in the ambient transaction;
            // leaving the scope without Complete rolls the insert back.
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope = 
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {


                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Besides the user fields, the insert writes fixed values: Empresa
                            // '001', EntSai, Fluxo and Fiscal 'S', TipoDespesa 'D' and
                            // DespesaVenda 'S'. Codigo is repeated into Agrupada and
                            // AgrupadaCustos, the short name goes to Nome and the full name goes
                            // to Nome40.
                            cmd.CommandText = " insert into Naturezas " +
                                              " (Empresa, Codigo, Nome, Grupo, EntSai, Fluxo, Fiscal, " +
                                              "  Edicao, Operador, Agrupada, AgrupadaCustos, Nome40, TipoDespesa, DespesaVenda, Tipo) " +
                                              " Values ('001', @Codigo, @Nome20, @Grupo, 'S', 'S', 'S', " +
                                              "@Edicao, " +
                                              "@Operador" +
                                              ",  @Codigo, @Codigo, @Nome, 'D', 'S', @Tipo)";
                            // Nome keeps at most the first 20 characters. A 25-character name
                            // stores its first 20 in Nome and all 25 in Nome40, while a name of 20
                            // or fewer is stored unchanged in both.
                            string x = "";
                            if (local.Nome.Length > 20)
                                x = local.Nome.Substring(0, 20);
                            else
                                x = local.Nome;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Nome20", x));
                            cmd.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            // Edicao is the local time as a 16-digit string: four digits for the
                            // year, then two each for month, day, hour, minute, second and
                            // hundredths of a second.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cmd.ExecuteNonQuery();

                            // Logged with action code INCL. Complete runs only after this call
                            // returns, so an exception here also undoes the insert.
                            LogDAL.Incluir(Comum.CodOperador, "Natureza", local.Codigo, "INCL", local.Codigo);

                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            // The exception is thrown from inside the scope, so the scope is
                            // disposed without Complete.
                            throw (new Exception("NaturezaDAL - Falha na inclusão de natureza. \n" + ex.Message));
                        }
                        return "";
                    }
                }
            }
        }

        public static string Alterar(Natureza local)
        {
            // Same validation as Incluir, but here the existence check must return empty;
            // otherwise the code is not in the table and the update is refused.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("NaturezaDAL - Erros detectados. \n" + retorno);
            }
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaDAL - Não existe a natureza."));
            }
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope =
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Only Tipo, the two name columns and Grupo change. Edicao, Operador
                            // and the fixed columns set at insert keep their stored values.
                            cmd.CommandText = " update Naturezas " +
                                              " set " +
                                              " Tipo = @Tipo, " +
                                              " Nome = @Nome20, " +
                                              " Nome40 = @Nome, " +
                                              " Grupo = @Grupo " +
                                              " where Codigo = @Codigo ";
                            cmd.Connection = conn;

                            // Same 20-character cut as Incluir, so Nome and Nome40 stay in step
                            // after an update.
                            string x = "";
                            if (local.Nome.Length > 20)
                                x = local.Nome.Substring(0, 20);
                            else
                                x = local.Nome;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Nome20", x));
                            cmd.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "Natureza", local.Codigo, "ALTE", local.Codigo);

                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw (new Exception("NaturezaDAL - Falha na alteração de natureza. \n" + ex.Message));
                        }
                        // retorno is empty here, since a non-empty validation result has already
                        // thrown.
                        return retorno;
                    }
                }
            }
        }

        public static string Excluir(Natureza local)
        {
            string retorno = "";
            // Only existence is checked before deleting; no field of local other than Codigo is
            // used.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw (new Exception("NaturezaDAL - Não existe a natureza."));
            }
            var transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (var transactionScope =
                new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {


                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Deletes every row with that code, and the deletion is logged as EXCL
                            // within the same transaction scope.
                            cmd.CommandText = " delete from Naturezas " +
                                              " where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "Natureza", local.Codigo, "EXCL", local.Codigo);

                            transactionScope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw (new Exception("NaturezaDAL - Falha na exclusão de natureza. \n" + ex.Message));
                        }
                        return retorno;
                    }
                }
            }
        }
        #endregion

        #region Métodos Estáticos
        #region Consistir
        /// <summary>
        /// Runs all four checks and concatenates their messages, each ending in a newline, so one
        /// call reports every failing field and an empty string means all passed. The group check
        /// queries NaturezasGrupos, so this validation needs the database.
        /// </summary>
        public static string Consistir(Natureza local)
        {
            string r = "";
            r += ConsistirCodigo(local.Codigo);
            r += ConsistirTipo(local.Tipo);
            r += ConsistirNome(local.Nome);
            r += ConsistirGrupo(local.CodGrupo);
            return r;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string r = "";
            // Accepts one to four characters, each an ASCII digit or uppercase letter: "A1"
            // passes, while "a1", "ABCDE" and the empty string fail. A null code makes
            // Regex.IsMatch throw.
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,4}$)"))
            {
                r = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return r;
        }


        public static string ConsistirNome(string x)
        {
            string r = "";
            // The cleaned text is used only for the check and the message. The caller's Nome is
            // not changed, so Incluir and Alterar store the name as given.
            x = Util.LimparCaracteres(x);
            // A non-empty result from Util.ConsistirAlfa, called with 40, marks the name as
            // rejected.
            if (!Util.ConsistirAlfa(x, 40).Equals(""))
                r = "Nome inválido. " + x + System.Environment.NewLine;
            return r;
        }

        public static string ConsistirTipo(string x)
        {
            string r = "";
            // The types the screen and the model list: R, D, X, Y and N.
            if (!Util.ConsistirFaixa(x, "N|D|R|X|Y").Equals(""))
                r = "Tipo inválido. " + x + System.Environment.NewLine;
            return r;
        }

        public static string ConsistirGrupo(string x)
        {
            string r = "";
            // NaturezaGrupoDAL.Ler(string) returns an empty string when the group code exists, so
            // any other result becomes the error message.
            r = NaturezaGrupoDAL.Ler(x);
            if (!r.Equals(""))
                r = "Grupo inválido. " + x + System.Environment.NewLine;
            return r;
        }

        #endregion

        #region GetCombo
        /// <summary>
        /// Name and code pairs sorted by name, filled into a new DataSet by PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet d = new DataSet();
            string sql = "";
            sql += " select ";
            sql += " Naturezas.Nome as Nome,  ";
            sql += " Naturezas.Codigo as Codigo ";
            sql += " from Naturezas ";
            sql += " order by Naturezas.Nome ";

            PesquisaDAL.Pesquisar(sql, d);
            return d;
        }
        #endregion

        #region GetTable
        /// <summary>
        /// Loads every natureza ordered by code. The query computes TipoNome as in Ler, but only
        /// Codigo, Nome (taken from Nome40), Grupo and Tipo are copied into each object.
        /// </summary>
        public static IList<Natureza> GetTable()
        {
            IList<Natureza> lista = new List<Natureza>();
            SqlDataReader rs = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string x = "";
                    x += " select  ";
                    x += " Codigo, ";
                    x += " Nome40 as Nome, ";
                    x += " Grupo, ";
                    x += " Tipo, ";
                    x += " case";
                    x += "   when Tipo = 'N' then 'Neutra' ";
                    x += "   when Tipo = 'D' then 'Despesa Mercantil' ";
                    x += "   when Tipo = 'R' then 'Receita Mercantil' ";
                    x += "   when Tipo = 'X' then 'Receita Não Mercantil' ";
                    x += "   when Tipo = 'D' then 'Despesa Não Mercantil' ";
                    x += "   else 'Neutra' ";
                    x += " end as TipoNome ";
                    x += "  from Naturezas ";
                    x += " order by Codigo ";
                    cmd.CommandText = x;

                    rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        Natureza l = new Natureza();
                        l.Codigo = rs["Codigo"].ToString();
                        l.Nome = rs["Nome"].ToString();
                        l.CodGrupo = rs["Grupo"].ToString();
                        l.Tipo = rs["Tipo"].ToString();

                        lista.Add(l);
                    }
                }
                catch (Exception ex)
                {
                    throw (new Exception("NaturezaDAL - Falha na coleta de naturezas. \n" + ex.Message));
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return lista;
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// These instance members return fixed values: a select of Codigo and Nome with no filter
        /// or order, a width of 230 and a height of 300.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Naturezas "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Naturezas"; }
    }
}
