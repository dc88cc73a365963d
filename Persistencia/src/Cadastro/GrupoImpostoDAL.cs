/*
 * Stores and validates tax groups, which share the Grupos table with other kinds of group and are
 * told apart by Finalidade = 'IM'; every query and write filters on that value, so rows of other
 * kinds are never read or changed here. Incluir and Alterar first run Consistir, then the quick
 * Ler(string) existence check, and only then open a 60-second ReadCommitted TransactionScope in
 * which the SQL statement and its LogDAL audit entry run before Complete. Excluir skips validation
 * but keeps the existence check. Every method opens and closes its own connection from
 * Parametro.Conexao, so calls share no state.
 */
using Modelo.Cadastro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class GrupoImpostoDAL
    {
        /// <summary>
        /// Looks up local.Codigo. When a row is found, it copies the stored Grupo and Nome back
        /// into the same object and returns an empty string. When none is found, the object keeps
        /// its values and the method returns a message naming the code. Because of "top 1", the
        /// loop body runs at most once.
        /// </summary>
        public static string Ler(GrupoImposto local)
        {
            string resultado = "";
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    string sql = "";
                    sql += " select top 1 Grupo, Nome ";
                    sql += "   from Grupos ";
                    sql += "  where Grupo = @Codigo ";
                    sql += "    and Finalidade = 'IM' ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = cm.ExecuteReader();
                    // passou records whether any row came back, because the reader gives no row
                    // count before reading.
                    bool passou = false;
                    while (reader.Read())
                    {
                        passou = true;
                        local.Codigo = reader["Grupo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                    }
                    if (!passou)
                    {
                        resultado = "Não existe grupo de imposto " + local.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // The new exception carries only the inner message text, so callers get a
                    // plain Exception prefixed with the class name rather than the original
                    // SqlException.
                    throw new Exception
                            ("GrupoImpostoDAL - Falha na leitura de grupo de imposto. \n" + e.Message);
                }
                finally
                {
                    // The reader is closed before its connection. Close on a connection that is
                    // already closed does nothing, so the later dispose by the using block still
                    // works.
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return resultado;
            }
        }

        /// <summary>
        /// Quick existence check used by Incluir, Alterar and Excluir. It returns "" when at least
        /// one 'IM' row has this code and "Não Existe" when count(*) is 0, so an empty answer means
        /// the group exists.
        /// </summary>
        public static string Ler(string codigo)
        {
            string resultado = "";
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    cm.CommandText = "select count(*) from Grupos where Grupo = @Codigo and Finalidade = 'IM' ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) always yields a single int, so the direct cast of the scalar holds
                    // even when no row matches.
                    int x = (int)cm.ExecuteScalar();
                    if (x == 0)
                    {
                        resultado = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception
                            ("GrupoImpostoDAL - Falha na leitura rápida de grupo de imposto. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return resultado;
            }
        }

        /// <summary>
        /// Inserts a new tax group. Validation errors come first and are all thrown together. An
        /// existing code is rejected next, and only then does the transaction open. The method
        /// returns "" on success and throws on every failure instead of returning a message.
        /// </summary>
        public static string Incluir(GrupoImposto local)
        {
            string resultado = Consistir(local);
            if (!resultado.Equals(""))
            {
                throw new Exception("GrupoImpostoDAL - Erros detectados. \n" + resultado);
            }

            // Ler returns "" when the code is found, so an empty answer here means a duplicate.
            if (GrupoImpostoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoImpostoDAL - Já existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            // TransactionScopeOption.Required makes the insert join any transaction the caller
            // already has open. The connection opened inside the scope enlists in it
            // automatically.
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            string sql = "";
                            sql += " insert into Grupos ( ";
                            sql += " Empresa, ";
                            sql += " Grupo, ";
                            sql += " Nome, ";
                            sql += " Finalidade, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            sql += " ) values ( ";
                            // Empresa is always written as the literal '001'.
                            sql += " '001',  ";
                            sql += " @Codigo, ";
                            sql += " @Nome,  ";
                            sql += " 'IM', ";
                            // Edicao receives the local clock as 16 digits: year, month, day,
                            // hour, minute, second and hundredths of a second. The value is built
                            // in code rather than by the database.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " ) ";

                            cm.CommandText = sql;
                            // Validation accepts only uppercase codes, so ToUpper leaves a valid
                            // code unchanged.
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.ToUpper()));
                            cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // When no operator is set, an empty string is stored in place of null.
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.ExecuteNonQuery();
                            // The audit entry is written before Complete. If it throws, the catch
                            // rethrows and the scope is disposed without Complete, so the insert
                            // is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "GrupoImposto", local.Codigo, "INCL", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                                    ("GrupoImpostoDAL - Falha na inclusão de grupo de imposto. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates Nome, Edicao and Operador of an existing tax group, matched by code and 'IM';
        /// the code itself cannot change here. The order of steps is the same as in Incluir, but
        /// the existence test is inverted: a non-empty Ler answer means the group is missing. On
        /// success it returns the empty validation result.
        /// </summary>
        public static string Alterar(GrupoImposto local)
        {
            string resultado = Consistir(local);
            if (!resultado.Equals(""))
            {
                throw new Exception("GrupoImpostoDAL - Erros detectados. \n" + resultado);
            }

            if (!GrupoImpostoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoImpostoDAL - Não existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            string sql = "";
                            sql += " update Grupos set ";
                            sql += " Nome = @Nome, ";
                            // Edicao is refreshed with the same 16-digit timestamp format used on
                            // insert.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador ";
                            sql += " where Grupo = @Codigo and Finalidade = 'IM' ";

                            cm.CommandText = sql;
                            cm.Connection = cn;
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.ToUpper()));
                            cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cm.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "GrupoImposto", local.Codigo, "ALTE", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                                    ("GrupoImpostoDAL - Falha na alteração de grupo de imposto. \n" + e.Message);
                        }
                        return resultado;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a tax group by code without calling Consistir, so only existence is checked
        /// first. The delete and its 'EXCL' audit entry run inside one scope, and the method
        /// returns "" on success.
        /// </summary>
        public static string Excluir(GrupoImposto local)
        {
            string resultado = "";
            if (!GrupoImpostoDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("GrupoImpostoDAL - Não existe o grupo.");
            }

            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope sc = new TransactionScope(TransactionScopeOption.Required, ts))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            cm.CommandText = " delete from Grupos where Grupo = @Codigo and Finalidade = 'IM'; ";
                            // The code is bound exactly as given, without ToUpper.
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cm.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "GrupoImposto", local.Codigo, "EXCL", local.Codigo);
                            sc.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                                    ("GrupoImpostoDAL - Falha na exclusão de grupo de imposto. \n" + e.Message);
                        }
                        return resultado;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the messages from both checks. Each message ends in a newline, so an empty result
        /// means the group is valid, and several errors appear on separate lines.
        /// </summary>
        public static string Consistir(GrupoImposto local)
        {
            string resultado = "";
            resultado += ConsistirCodigo(local.Codigo);
            resultado += ConsistirNome(local.Nome);
            return resultado;
        }

        /// <summary>
        /// Accepts one to four characters, each a digit or an uppercase ASCII letter. For example,
        /// "A1" and "0042" pass, while "a1" (lowercase), "ABCDE" (five characters) and "" fail.
        /// Regex.IsMatch throws on a null code. Returns "" when the code is valid.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string resultado = "";
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,4}$)"))
            {
                resultado = "Código inválido. " + codigo + Environment.NewLine;
            }
            return resultado;
        }

        /// <summary>
        /// Cleans the name with Servico.Util.LimparCaracteres, then checks it with ConsistirAlfa
        /// and the limit 20. Any non-empty answer produces the message, which shows the cleaned
        /// text. The cleaned value stays local, so Incluir and Alterar still store the object's
        /// original Nome.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string resultado = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!Servico.Util.ConsistirAlfa(x, 20).Equals("")) resultado = "Nome inválido. " + x + Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// Builds a new GrupoImposto for every tax group row, ordered by code. With no rows the
        /// result is an empty list, not null. Grupo is aliased to Codigo, so both the order by and
        /// the reader use that name.
        /// </summary>
        public static IList<GrupoImposto> GetTable()
        {
            IList<GrupoImposto> Lista = new List<GrupoImposto>();
            SqlDataReader reader = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    string sql = "";
                    sql += " select  ";
                    sql += " Grupo as Codigo,  ";
                    sql += " Nome  ";
                    sql += " from Grupos ";
                    sql += " where Finalidade = 'IM' ";
                    sql += " order by Codigo ";
                    cm.CommandText = sql;
                    reader = cm.ExecuteReader();

                    while (reader.Read())
                    {
                        GrupoImposto local = new GrupoImposto();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        Lista.Add(local);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception
                            ("GrupoImpostoDAL - Falha na coleta de GrupoImpostos. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (cn != null)
                        cn.Close();
                }
                return Lista;
            }
        }

        /// <summary>
        /// Hands a query with columns Nome and Codigo, ordered by Grupo, to PesquisaDAL.Pesquisar
        /// together with a fresh DataSet, then returns that same DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(
                  " select    Nome as Nome,    Grupo as Codigo  from Grupos  where Finalidade = 'IM'  order by Grupo ",
                  ds
                  );
            return ds;
        }

        /// <summary>
        /// Returns the SQL text, unordered and without parameters, that selects Grupo and Nome of
        /// every tax group, for the caller to run.
        /// </summary>
        public static string GetQuery()
        {
            return " select Grupo, Nome from Grupos where Finalidade = 'IM' ";
        }

        /// <summary>
        /// GetLargura and GetAltura are the only instance members here, so callers need an object
        /// to read the fixed 230 and 400.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 400;
        }

        public static string GetTelaPermissao()
        {
            // The fixed string "!" is returned.
            return "!";
        }

        public static string GetNome()
        {
            // Display name for this kind of group.
            return "Grupo de Impostos";
        }
    }
}
