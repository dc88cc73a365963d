/*
 * Reads, validates, inserts, updates and deletes rows of the Cest table, each keyed by the pair
 * Codigo and NCM, using the connection string in Parametro.Conexao. The string-returning methods
 * use an empty string to mean success or found and a message otherwise, and the write methods turn
 * a bad result into an exception. Incluir and Alterar first run Consistir. All three writers check
 * existence with the count-based Ler before opening a ReadCommitted TransactionScope that covers
 * the SQL statement and the LogDAL.Incluir entry.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;

using Modelo.Cadastro;

using Servico;

namespace Persistencia.Cadastro
{
public class CestDAL
{
    /// <summary>
    /// Fills the given Cest from the row matching its Codigo and NCM.Codigo, also copying
    /// Denominacao from the joined NCM table. Returns an empty string when found, or a message
    /// naming both codes when not. The argument and its NCM object must be non-null, since both
    /// keys are read from them before the query runs.
    /// </summary>
    public static string Ler(Cest cest)
    {
        string erro = "";

        SqlDataReader dataReader = null;
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
        {
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.Connection = conn;

            try
            {
                string sql = "";
                // top 1 limits the reader loop below to a single pass, so the object receives at
                // most one row.
                sql = sql + " select top 1 ";
                sql = sql + " Cest.Codigo, ";
                sql = sql + " Cest.NCM, ";
                sql = sql + " Cest.Descricao, ";
                sql = sql + " NCM.Denominacao ";
                sql = sql + "   from Cest, NCM ";
                sql = sql + "  where Cest.Codigo = @Codigo ";
                sql = sql + "    and Cest.NCM = @NCM ";
                // This join condition makes Denominacao come from the NCM row whose code is the
                // Cest's NCM; a Cest whose NCM has no matching NCM row is reported as missing.
                sql = sql + "    and NCM.Codigo = Cest.NCM ";

                comm.CommandText = sql;

                SqlParameter pCodigo = new SqlParameter("@Codigo", cest.Codigo);

                comm.Parameters.Add(pCodigo);

                SqlParameter pNCM = new SqlParameter("@NCM", cest.NCM.Codigo);

                comm.Parameters.Add(pNCM);

                dataReader = comm.ExecuteReader();
                bool achou = false;
                while (dataReader.Read())
                {
                    achou = true;
                    cest.Codigo = dataReader.GetString(0);
                    cest.NCM.Codigo = dataReader.GetString(1);
                    cest.Descricao = dataReader.GetString(2);
                    cest.NCM.Denominacao = dataReader.GetString(3);
                }

                // When no row is found the object keeps its input codes, which the message then
                // echoes.
                if (achou == false)
                {
                    erro = "Não existe a CEST " + cest.Codigo + " e NCM " + cest.NCM.Codigo;
                }
            }
            catch (Exception e)
            {
                // Only the message text of the caught exception is carried into the new one,
                // prefixed with the class and the operation.
                throw new Exception("CestDAL - Falha na leitura de Cest. \n" +
                                        e.Message);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }


            return erro;
        }
    }

    /// <summary>
    /// Existence check used by the write methods: counts rows with the given key pair and returns
    /// an empty string when at least one exists, or "Não Existe" when the count is zero. Nothing is
    /// loaded into objects.
    /// </summary>
    public static string Ler(string codCest, string codNCM)
    {
        string erro = "";


        using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
        {
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.Connection = conn;

            try
            {
                comm.CommandText = "select count(*) from Cest where Codigo = @Codigo and NCM = @NCM";

                comm.Parameters.Clear();

                SqlParameter pCodigo = new SqlParameter("@Codigo", codCest);
                comm.Parameters.Add(pCodigo);

                SqlParameter pNCM = new SqlParameter("@NCM", codNCM);
                comm.Parameters.Add(pNCM);

                // count(*) comes back as an Int32 boxed in object, so the direct cast is valid;
                // connection or SQL errors surface as the wrapped exception below.
                Int32 qtd = (Int32)comm.ExecuteScalar();

                if (qtd == 0)
                {
                    erro = "Não Existe";
                }
            }
            catch (Exception e)
            {
                throw new Exception(
                                        "CestDAL - Falha na leitura rápida de cest. \n" +
                                        e.Message);
            }
            finally
            {
                if (conn != null) conn.Close();
            }

            return erro;
        }
    }


    /// <summary>
    /// Validates the Cest, refuses duplicates, and inserts it with an edit stamp and the current
    /// operator. Returns the empty validation result on success and throws on any failure.
    /// </summary>
    public static string Incluir(Cest cest)
    {

        string erro = Consistir(cest);
        if (!erro.Equals(""))
        {
            throw new Exception("CestDAL - Erros detectados.\n" + erro);
        }

        // An empty result from the count check means the key pair already exists, which is the
        // duplicate case here. This check runs before the transaction scope opens, so it is not
        // part of the insert transaction.
        if (Ler(cest.Codigo, cest.NCM.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CestDAL - Já existe a CEST.");

        }

        // ReadCommitted with a 60-second timeout; the connection opened inside the scope enlists
        // in this ambient transaction.
        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = IsolationLevel.ReadCommitted;
        txOption.Timeout = TimeSpan.FromSeconds(60);
        using (TransactionScope scope =
               new TransactionScope(
                   TransactionScopeOption.Required,
                   txOption))
        {
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand comm = conn.CreateCommand())
                {
                    conn.Open();


                    try
                    {
                        string sql = "";
                        sql = sql + " insert into Cest ( ";
                        sql = sql + " Codigo, ";
                        sql = sql + " NCM, ";
                        sql = sql + " Descricao, ";
                        sql = sql + " Edicao,  ";
                        sql = sql + " Operador ";
                        sql = sql + " ) Values ( ";
                        sql = sql + " @Codigo, ";
                        sql = sql + " @NCM, ";
                        sql = sql + " @Descricao, ";
                        // The edit stamp is written as a 16-character literal: four-digit year,
                        // then month, day, hour, minute, second and hundredths of a second, with
                        // no separators.
                        sql = sql + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql = sql + " @Operador ";
                        sql = sql + " ) ";
                        comm.CommandText = sql;

                        SqlParameter pCodigo = new SqlParameter("@Codigo", cest.Codigo);
                        comm.Parameters.Add(pCodigo);

                        SqlParameter pNCM = new SqlParameter("@NCM", cest.NCM.Codigo);
                        comm.Parameters.Add(pNCM);

                        SqlParameter pDescricao = new SqlParameter("@Descricao", cest.Descricao);
                        comm.Parameters.Add(pDescricao);

                        // A null CodOperador, which ComumDAL.Ler fills from AreaComum, is stored
                        // as an empty string; the log call below still receives the raw value.
                        SqlParameter pOperador = new SqlParameter("@Operador", Comum.CodOperador ?? "");
                        comm.Parameters.Add(pOperador);

                        comm.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "Cest",
                                cest.Codigo + " " + cest.NCM.Codigo,
                                "INCL",
                                cest.Codigo);

                        // Reached only after both the insert and the log call return; if either
                        // throws, the scope is disposed without Complete and the enlisted work is
                        // rolled back.
                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        throw new Exception("CestDAL - Falha na inclusão de cest. \n" +
                                    e.Message);
                    }

                }
            }
        }

        return erro;
    }

    /// <summary>
    /// Rewrites Descricao, the edit stamp and Operador of the row with the Cest's key pair. The key
    /// columns themselves are never changed, so moving a Cest to another code or NCM takes Excluir
    /// plus Incluir.
    /// </summary>
    public static string Alterar(Cest local)
    {

        string erro = Consistir(local);
        if (!erro.Equals(""))
        {
            throw new Exception("CestDAL - Erros detectados.\n" + erro);
        }

        // A non-empty result here means the pair was not found, the opposite test from Incluir.
        if (!Ler(local.Codigo, local.NCM.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CestDAL - Não existe a Cest.");
        }

        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = IsolationLevel.ReadCommitted;
        txOption.Timeout = TimeSpan.FromSeconds(60);
        using (TransactionScope scope =
               new TransactionScope(
                   TransactionScopeOption.Required,
                   txOption))
        {
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand comm = conn.CreateCommand())
                {
                    conn.Open();


                    try
                    {

                        string sql = "";
                        sql = sql + " update Cest set ";
                        sql = sql + " Descricao = @Descricao, ";
                        sql = sql + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql = sql + " Operador = @Operador ";
                        sql = sql + " where Codigo = @Codigo ";
                        sql = sql + "   and NCM    = @NCM ";
                        comm.CommandText = sql;

                        comm.Connection = conn;

                        SqlParameter pCodigo = new SqlParameter("@Codigo", local.Codigo);
                        comm.Parameters.Add(pCodigo);

                        SqlParameter pNCM = new SqlParameter("@NCM", local.NCM.Codigo);
                        comm.Parameters.Add(pNCM);

                        SqlParameter pDescricao = new SqlParameter("@Descricao", local.Descricao);
                        comm.Parameters.Add(pDescricao);

                        SqlParameter pOperador = new SqlParameter("@Operador", Comum.CodOperador ?? "");
                        comm.Parameters.Add(pOperador);

                        comm.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "Cest",
                            local.Codigo + " " + local.NCM.Codigo,
                            "ALTE",
                            local.Codigo);

                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        throw new Exception("CestDAL - Falha na alteração de cest. \n" +
                                    e.Message);
                    }

                    // The return sits inside the using blocks, so the command, connection and
                    // scope are disposed after the value is produced; the scope was completed
                    // above, so its disposal commits.
                    return erro;
                }
            }
        }
    }

    /// <summary>
    /// Deletes the row with the Cest's key pair after confirming it exists. Unlike Incluir and
    /// Alterar it runs no Consistir, so only Codigo and NCM.Codigo need to be set. Returns an empty
    /// string or throws.
    /// </summary>
    public static string Excluir(Cest local)
    {

        string erro = "";

        if (!Ler(local.Codigo, local.NCM.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CestDAL - Não existe a Cest.");
        }

        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = IsolationLevel.ReadCommitted;
        txOption.Timeout = TimeSpan.FromSeconds(60);
        using (TransactionScope scope =
               new TransactionScope(
                   TransactionScopeOption.Required,
                   txOption))
        {
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand comm = conn.CreateCommand())
                {
                    conn.Open();

                    try
                    {
                        comm.CommandText = " delete from Cest where Codigo = @Codigo and NCM = @NCM ";

                        SqlParameter pCodigo = new SqlParameter("@Codigo", local.Codigo);
                        comm.Parameters.Add(pCodigo);


                        SqlParameter pNCM = new SqlParameter("@NCM", local.NCM.Codigo);
                        comm.Parameters.Add(pNCM);

                        comm.ExecuteNonQuery();

                        // The log entry uses the operation tag EXCL and the same "codigo ncm"
                        // description format as inclusion and alteration.
                        LogDAL.Incluir(Comum.CodOperador, "Cest", local.Codigo + " " + local.NCM.Codigo, "EXCL", local.Codigo);

                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        throw new Exception("CestDAL - Falha na exclusão de cest. \n" +
                                    e.Message);
                    }

                    return erro;
                }
            }
        }
    }


    /// <summary>
    /// Concatenates the three field checks, each of which returns an empty string or a line ending
    /// in a newline. An empty result means all fields are valid; otherwise every failing field is
    /// listed. ConsistirNCM queries the database through NCMDAL.
    /// </summary>
    public static string Consistir(Cest local)
    {

        string erro = "";
        erro = erro + ConsistirCodigo(local.Codigo);
        erro = erro + ConsistirNCM(local.NCM.Codigo);
        erro = erro + ConsistirDescricao(local.Descricao);
        return erro;
    }

    public static string ConsistirCodigo(string codigo)
    {
        string erro = "";
        // The pattern accepts one to seven uppercase ASCII letters or digits. "1234ABC" passes,
        // while "12ab" (lowercase), "12345678" (eight characters) and an empty string fail.
        if (!Regex.IsMatch(
                codigo,
                @"(^[0-9A-Z]{1,7}$)"))
        {
            erro = "Código inválido. " + codigo + Environment.NewLine;
        }

        return erro;
    }

    public static string ConsistirNCM(string codNCM)
    {
        string erro = "";

        // Treats any non-empty result from NCMDAL.Ler as a missing NCM, following the same
        // empty-means-found convention as this class.
        if (!NCMDAL.Ler(codNCM).Equals(""))
        {
            erro = "Não existe NCM." + codNCM + Environment.NewLine;
        }

        return erro;
    }

    public static string ConsistirDescricao(string descricao)
    {

        // Any detailed message from Util.ConsistirAlfa is discarded and replaced by a fixed one
        // that echoes the description.
        string erro = Util.ConsistirAlfa(descricao, 512);

        if (!erro.Equals(""))
        {
            erro = "Descrição Inválida. " + descricao + Environment.NewLine;
        }

        return erro;
    }

    /// <summary>
    /// Returns the unfiltered select over all Cest rows with their NCM Denominacao; the text ends
    /// with the join condition and has no order by.
    /// </summary>
    public static string GetQuery()
    {
        string sql = "";
        sql = sql + " select Cest.Codigo, Cest.NCM, Cest.Descricao, NCM.Denominacao from Cest, NCM ";
        sql = sql + " where NCM.Codigo = Cest.NCM ";
        return sql;
    }

    /// <summary>
    /// Unlike the neighbouring static members, this and GetAltura are instance methods, so callers
    /// need a CestDAL object to read them.
    /// </summary>
    public int GetLargura()
    {
        return 430;
    }

    public int GetAltura()
    {
        return 600;
    }


    public static string GetTelaPermissao()
    {
        return "fmCest";
    }


    public static string GetNome()
    {
        return "Cest";
    }


    /// <summary>
    /// Fills the given Cest with the first row by Codigo and returns an empty string, or "Não
    /// existe a CEST iniciante " when no row is returned. Denominacao is not read, so
    /// cest.NCM.Denominacao keeps whatever it held.
    /// </summary>
    public static string GetIniciante(Cest cest)
    {
        string erro = "";

        SqlDataReader dataReader = null;
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
        {
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.Connection = conn;

            try
            {
                string sql = "";
                sql = sql + " select top 1 ";
                sql = sql + " Cest.Codigo, ";
                sql = sql + " Cest.NCM, ";
                sql = sql + " Cest.Descricao ";
                sql = sql + "   from Cest, NCM ";
                // Ordering by Cest.Codigo before top 1 picks the lowest code in the database
                // collation. Rows with the same code but different NCM are not ordered further, so
                // which of them is returned is not fixed.
                sql = sql + " order by Cest.Codigo ";

                comm.CommandText = sql;


                dataReader = comm.ExecuteReader();
                bool achou = false;
                while (dataReader.Read())
                {
                    achou = true;
                    cest.Codigo = dataReader.GetString(0);
                    cest.NCM.Codigo = dataReader.GetString(1);
                    cest.Descricao = dataReader.GetString(2);
                }

                if (achou == false)
                {
                    erro = "Não existe a CEST iniciante ";
                }
            }
            catch (Exception e)
            {
                throw new Exception("CestDAL - Falha na leitura iniciante de Cest. \n" +
                                        e.Message);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }


            return erro;
        }
    }
}
}
