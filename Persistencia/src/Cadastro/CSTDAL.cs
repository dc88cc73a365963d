/*
 * Reads, validates, inserts, updates and deletes rows of the CST table, and builds combo and
 * listing queries over it. Incluir and Alterar first run the Consistir validators. All three
 * writes then check existence with the count-based Ler overload and open a ReadCommitted
 * TransactionScope with a 60-second timeout. Inside it they run one parameterised command, write a
 * LogDAL entry tagged INCL, ALTE or EXCL, and complete the scope. Validation and lookup results
 * come back as strings where "" means success, while database failures are rethrown as a new
 * Exception with a "CSTDAL - " prefix. The connection string comes from Parametro.Conexao and the
 * operator code from Comum.CodOperador, both static values read on every call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;

using Modelo.Cadastro;

using Servico;

namespace Persistencia.Cadastro
{
/// <summary>
/// Data access for tax situation codes, each keyed by tax, entry/exit flag and code. Writes follow
/// the same transaction-and-log pattern as Cest.
/// </summary>
public class CSTDAL
{
    /// <summary>
    /// Fills the given CST from its key row, including display names for the flag and for
    /// Tributado. Returns "" when found, else a message.
    /// </summary>
    public static string Ler(CST local)
    {
        // Starts as "" and is only ever replaced by the not-found message. Database failures throw
        // instead of setting it.
        string erro = "";

        string auxIm = local.CodImposto;
        string auxEnt = local.EntSai;
        string auxCod = local.Codigo;


        SqlDataReader dataReader = null;
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
        {
            // Open runs before the try, so a connection failure propagates as the raw exception
            // without the CSTDAL prefix.
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.Connection = conn;

            try
            {
                string sql = "";
                // top 1 caps the result at one row, so the read loop assigns at most once. Imposto
                // comes back as stored (for example "COF"), unlike GetQuery, which maps it to a
                // display name.
                sql = sql + " select top 1  ";
                sql = sql + " Imposto, ";
                sql = sql + " EntSai, ";
                sql = sql + " case ";
                sql = sql + "   when EntSai = 'E' then 'Entrada' ";
                sql = sql + "   else 'Saída' ";
                sql = sql + " end as EntSaiNome , ";
                sql = sql + " Codigo,  ";
                sql = sql + " Descricao, ";
                sql = sql + " ContraPartida, ";
                sql = sql + " Tributado, ";
                sql = sql + " case ";
                sql = sql + "   when Tributado = 'S' then 'Sim' ";
                sql = sql + "   else 'Não' ";
                sql = sql + " end as TributadoNome  ";
                sql = sql + "   from CST ";
                sql = sql + "  where Imposto = @Imposto ";
                sql = sql + "    and EntSai = @EntSai ";
                sql = sql + "    and Codigo = @Codigo ";

                comm.CommandText = sql;

                SqlParameter pIm = new SqlParameter("@Imposto", local.CodImposto);

                comm.Parameters.Add(pIm);

                SqlParameter pEnt = new SqlParameter("@EntSai", local.EntSai);

                comm.Parameters.Add(pEnt);

                SqlParameter pCod = new SqlParameter("@Codigo", local.Codigo);

                comm.Parameters.Add(pCod);


                dataReader = comm.ExecuteReader();
                bool achou = false;
                // Puts back the key values read before the query, so the error message always
                // shows the key that was searched.
                local.Codigo = auxCod;
                local.EntSai = auxEnt;
                local.CodImposto = auxIm;
                // When a row is found, every listed property is overwritten from it, key fields
                // included. A NULL column becomes "" because DBNull.ToString() returns an empty
                // string. When no row is found, fields other than the key keep whatever values
                // local already had.
                while (dataReader.Read())
                {
                    achou = true;
                    local.CodImposto = dataReader["Imposto"].ToString();
                    local.EntSai = dataReader["EntSai"].ToString();
                    local.EntSaiNome = dataReader["EntSaiNome"].ToString();
                    local.Codigo = dataReader["Codigo"].ToString();
                    local.Descricao = dataReader["Descricao"].ToString();
                    local.ContraPartida = dataReader["ContraPartida"].ToString();
                    local.Tributado = dataReader["Tributado"].ToString();
                    local.TributadoNome = dataReader["TributadoNome"].ToString();
                }

                if (achou == false)
                {
                    // The message lists the key as Codigo, EntSai, Imposto, for example "Não
                    // existe CST 00 S ICMS", which is the reverse of the column order.
                    erro = "Não existe CST " + local.Codigo + " " + local.EntSai + " " + local.CodImposto;
                }
            }
            catch (Exception e)
            {
                // Only the inner message is kept in the new exception. The original exception is
                // not attached as InnerException.
                throw new Exception("CSTDAL - Falha na leitura de cst. \n" +
                                        e.Message);
            }
            finally
            {
                // Closing in finally releases the reader and connection even when the query
                // throws. The using block disposes conn again afterwards.
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }


            return erro;
        }
    }

    /// <summary>
    /// Existence check that also takes document-type values for fato. "E" or "S" is used as given
    /// (trimmed). "EC", "EF", "EI" and "ET" map to "E". Anything else, including an empty string,
    /// falls back to "S". Returns "" when the row exists.
    /// </summary>
    public static string Ler(string codImposto, string fato, string codCST)
    {
        string erro = "";


        string entSai = "S";
        // A null fato throws NullReferenceException on Trim before any connection opens. Likewise,
        // a null codImposto fails at the COFINS check below.
        if (fato.Trim().Equals("E") || fato.Trim().Equals("S"))
            entSai = fato.Trim();
        else
        {
            // Unlike the check above, these comparisons are on the untrimmed value, so " EC" maps
            // to "S".
            if (fato.Equals("EC") || fato.Equals("EF") || fato.Equals("EI") || fato.Equals("ET"))
            {
                entSai = "E";
            }
        }

        // The table stores COFINS as "COF", so the full name is shortened before lookup.
        if (codImposto.Equals("COFINS"))
            codImposto = "COF";

        SqlDataReader dataReader = null;
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
        {
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.Connection = conn;

            try
            {
                // Counting rows keeps this a pure existence test. For example, Ler("COFINS", "EF",
                // "50") looks up Imposto "COF", EntSai "E" and Codigo "50".
                comm.CommandText = "select count(*) from CST where Imposto = @Imposto and EntSai = @EntSai and Codigo = @Codigo " ;

                comm.Parameters.Clear();

                SqlParameter p1 = new SqlParameter("@Imposto", codImposto);
                comm.Parameters.Add(p1);
                SqlParameter p2 = new SqlParameter("@EntSai", entSai);
                comm.Parameters.Add(p2);
                SqlParameter p3 = new SqlParameter("@Codigo", codCST);
                comm.Parameters.Add(p3);

                // count(*) yields an int, so the cast matches. Any non-zero count, not just 1,
                // counts as existing.
                Int32 qtd = (Int32)comm.ExecuteScalar();

                if (qtd == 0)
                {
                    // Callers only test for "" versus non-empty. This text differs from the one
                    // Ler(CST) builds.
                    erro = "Não Existe";
                }
            }
            catch (Exception e)
            {
                // The "leitura rápida" wording differs from the Ler(CST) failure text, so the
                // message shows which overload failed.
                throw new Exception(
                                        "CSTDAL - Falha na leitura rápida de cst. \n" +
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
    /// Validates, refuses duplicates, then inserts inside a transaction and logs INCL. Returns ""
    /// on success, and every failure is an exception rather than a returned message.
    /// </summary>
    public static string Incluir(CST local)
    {

        // Validation runs before any database access, so invalid input never opens a connection.
        // All field messages are joined in the thrown text.
        string erro = Consistir(local);
        if (!erro.Equals(""))
        {
            throw new Exception("CSTDAL - Erros detectados.\n" + erro);
        }

        // A "" result means the key exists, so a duplicate insert is refused.
        if (Ler(local.CodImposto, local.EntSai, local.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CSTDAL - Já existe a CST.");

        }

        // TransactionScopeOption.Required joins an ambient transaction if the caller already has
        // one, and in that case the caller's scope decides the final commit.
        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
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
                    // With the default Enlist setting, opening the connection inside the scope
                    // enlists it in the transaction, which is why the scope is created first.
                    conn.Open();


                    try
                    {
                        string sql = "";
                        sql = sql + " insert into CST  ( ";
                        sql = sql + " Imposto, ";
                        sql = sql + " EntSai, ";
                        sql = sql + " Codigo, ";
                        sql = sql + " Descricao, ";
                        sql = sql + " Edicao, ";
                        sql = sql + " Operador, ";
                        sql = sql + " ContraPartida,  ";
                        sql = sql + " Tributado ";
                        sql = sql + " ) Values ( ";
                        sql = sql + " @Imposto,  ";
                        sql = sql + " @EntSai, ";
                        sql = sql + " @Codigo, ";
                        sql = sql + " @Descricao, ";
                        // Edicao is a 16-character local-time stamp in the form yyyyMMddHHmmssff,
                        // from year down to hundredths of a second. It is placed in the SQL text
                        // as a literal, not as a parameter.
                        sql = sql + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql = sql + " @Operador, ";
                        sql = sql + " @ContraPartida, ";
                        sql = sql + " @Tributado ";
                        sql = sql + " ) ";
                        comm.CommandText = sql;

                        SqlParameter pImposto = new SqlParameter("@Imposto", local.CodImposto);
                        comm.Parameters.Add(pImposto);

                        SqlParameter pEntSai = new SqlParameter("@EntSai", local.EntSai);
                        comm.Parameters.Add(pEntSai);

                        SqlParameter pCodigo = new SqlParameter("@Codigo", local.Codigo);
                        comm.Parameters.Add(pCodigo);

                        SqlParameter pDescricao = new SqlParameter("@Descricao", local.Descricao);
                        comm.Parameters.Add(pDescricao);


                        SqlParameter pCPart = new SqlParameter("@ContraPartida", local.ContraPartida);
                        comm.Parameters.Add(pCPart);

                        // "@tributado" binds to "@Tributado" because SQL Server matches parameter
                        // names without regard to case under the usual collations.
                        SqlParameter pTrib = new SqlParameter("@tributado", local.Tributado);
                        comm.Parameters.Add(pTrib);

                        // A null operator code is stored as "", while LogDAL.Incluir below
                        // receives Comum.CodOperador unchanged.
                        SqlParameter pOperador = new SqlParameter("@Operador", Comum.CodOperador ?? "");
                        comm.Parameters.Add(pOperador);

                        comm.ExecuteNonQuery();

                        // The log key and description are both "Imposto EntSai Codigo", e.g. "ICMS
                        // S 00".
                        LogDAL.Incluir(Comum.CodOperador, "CST",
                                 local.CodImposto + " " + local.EntSai + " " + local.Codigo,
                                 "INCL", local.CodImposto + " " + local.EntSai + " " + local.Codigo);

                        // Complete is reached only after both the insert and the log call return.
                        // If either throws, the scope is disposed uncompleted and the insert is
                        // rolled back.
                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        // The throw leaves the using blocks, so the scope is disposed without
                        // Complete. The wrapper keeps only e.Message.
                        throw new Exception("CSTDAL - Falha na inclusão na cst. \n" +
                                    e.Message);
                    }

                    return "";

                }
            }
        }
    }

    /// <summary>
    /// Updates Descricao, Edicao, Operador, ContraPartida and Tributado of an existing row, logs
    /// ALTE and returns "". Validation and existence failures throw.
    /// </summary>
    public static string Alterar(CST local)
    {

        string erro = Consistir(local);
        if (!erro.Equals(""))
        {
            throw new Exception("CSTDAL - Erros detectados.\n" + erro);
        }

        // Non-empty means the key is absent. Only descriptive fields are updated and the key is
        // never changed.
        if (!Ler(local.CodImposto, local.EntSai, local.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CSTDAL - Não existe a CST.");
        }

        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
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
                        sql = sql + " update CST set ";
                        sql = sql + " Descricao = @Descricao, ";
                        // The edit stamp is refreshed on every update, in the same format as in
                        // Incluir.
                        sql = sql + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql = sql + " Operador = @Operador, ";
                        sql = sql + " ContraPartida = @ContraPartida, ";
                        sql = sql + " Tributado = @Tributado ";
                        sql = sql + " where Imposto = @Imposto ";
                        sql = sql + "   and EntSai  = @EntSai ";
                        sql = sql + "   and Codigo  = @Codigo ";
                        comm.CommandText = sql;

                        comm.Connection = conn;

                        SqlParameter pImposto = new SqlParameter("@Imposto", local.CodImposto);
                        comm.Parameters.Add(pImposto);

                        SqlParameter pEntSai = new SqlParameter("@EntSai", local.EntSai);
                        comm.Parameters.Add(pEntSai);

                        SqlParameter pCodigo = new SqlParameter("@Codigo", local.Codigo);
                        comm.Parameters.Add(pCodigo);

                        SqlParameter pDescricao = new SqlParameter("@Descricao", local.Descricao);
                        comm.Parameters.Add(pDescricao);


                        SqlParameter pCPart = new SqlParameter("@ContraPartida", local.ContraPartida);
                        comm.Parameters.Add(pCPart);

                        SqlParameter pTrib = new SqlParameter("@tributado", local.Tributado);
                        comm.Parameters.Add(pTrib);

                        SqlParameter pOperador = new SqlParameter("@Operador", Comum.CodOperador ?? "");
                        comm.Parameters.Add(pOperador);

                        comm.ExecuteNonQuery();

                        // Logged with action ALTE and the same "Imposto EntSai Codigo" key as the
                        // insert log, so every entry for one CST shares a key.
                        LogDAL.Incluir(Comum.CodOperador, "CST",
                            local.CodImposto + " " + local.EntSai + " " + local.Codigo,
                            "ALTE",
                            local.CodImposto + " " + local.EntSai + " " + local.Codigo);


                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        throw new Exception("CSTDAL - Falha na alteração de cst. \n" +
                                    e.Message);
                    }

                    // erro is always "" here, because a non-empty Consistir result threw above.
                    return erro;
                }
            }
        }
    }

    /// <summary>
    /// Deletes by key after the existence check. Consistir is skipped here.
    /// </summary>
    public static string Excluir(CST local)
    {

        // Stays "" for the whole method. Problems are reported only by exceptions.
        string erro = "";

        // Without Consistir, a null EntSai or CodImposto throws NullReferenceException inside Ler
        // before any transaction starts.
        if (!Ler(local.CodImposto, local.EntSai, local.Codigo).Equals(""))
        {
            throw new Exception(
                                    "CSTDAL - Não existe a CST.");
        }

        TransactionOptions txOption = new TransactionOptions();
        txOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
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
                        sql = sql + " delete from CST ";
                        sql = sql + " where Imposto = @Imposto ";
                        sql = sql + "   and EntSai  = @EntSai ";
                        sql = sql + "   and Codigo  = @Codigo ";
                        comm.CommandText = sql;

                        SqlParameter pImposto = new SqlParameter("@Imposto", local.CodImposto);
                        comm.Parameters.Add(pImposto);

                        SqlParameter pEntSai = new SqlParameter("@EntSai", local.EntSai);
                        comm.Parameters.Add(pEntSai);

                        SqlParameter pCodigo = new SqlParameter("@Codigo", local.Codigo);
                        comm.Parameters.Add(pCodigo);

                        comm.ExecuteNonQuery();

                        // The EXCL log entry is written inside the same scope, so if it throws,
                        // Complete is skipped and the delete is rolled back.
                        LogDAL.Incluir(Comum.CodOperador, "CST",
                             local.CodImposto + " " + local.EntSai + " " + local.Codigo,
                             "EXCL", local.CodImposto + " " + local.EntSai + " " + local.Codigo);

                        scope.Complete();

                    }
                    catch (Exception e)
                    {
                        throw new Exception("CSTDAL - Falha na exclusão de cst. \n" +
                                    e.Message);
                    }

                    return erro;
                }
            }
        }
    }


    /// <summary>
    /// Joins all field messages. An empty result means valid.
    /// </summary>
    public static string Consistir(CST local)
    {

        // Each check returns "" when valid, so the joined result is empty only when all six pass.
        // The Imposto and EntSai messages have no trailing newline, so both failing gives "Erro
        // Imposto.Erro Entrada ou Saída." run together. The other four messages end with
        // Environment.NewLine.
        string erro = "";
        erro = erro + ConsistirImposto(local.CodImposto);
        erro = erro + ConsistirEntSai(local.EntSai);
        erro = erro + ConsistirCodigo(local.Codigo);
        erro = erro + ConsistirDescricao(local.Descricao);
        erro = erro + ConsistirContraPartida(local.ContraPartida);
        erro = erro + ConsistirTributado(local.Tributado);
        return erro;
    }

    public static string ConsistirImposto(string imposto)
    {
        string erro = "";
        // The cleaned value is used only for this test, and the caller's own string is what gets
        // stored. "COFINS" fails here, although Ler(string, string, string) accepts it by mapping
        // it to "COF".
        imposto = Util.LimparCaracteres(imposto);
        // Only ICMS, IPI, COF and PIS are accepted, even though the listing query also names ISS
        // and II.
        if (!imposto.Equals("ICMS") && !imposto.Equals("IPI") &&
            !imposto.Equals("COF") && !imposto.Equals("PIS"))
        {
            erro = "Erro Imposto.";
        }
        return erro;
    }


    /// <summary>
    /// Takes only "E" or "S" after Util.LimparCaracteres. The multi-letter forms accepted by the
    /// lookup are rejected here.
    /// </summary>
    public static string ConsistirEntSai(string entSai)
    {
        string erro = "";
        entSai = Util.LimparCaracteres(entSai);
        if (!entSai.Equals("E") && !entSai.Equals("S"))
        {
            erro = "Erro Entrada ou Saída.";
        }
        return erro;
    }

    public static string ConsistirCodigo(string codigo)
    {
        string erro = "";
        // No cleaning happens before the match. The code must be 1 to 4 characters, each an ASCII
        // digit or uppercase letter. "00" and "101" pass, while "0a", "" and "12345" fail. A null
        // codigo makes Regex.IsMatch throw ArgumentNullException.
        if (!Regex.IsMatch(
                codigo,
                @"(^[0-9A-Z]{1,4}$)"))
        {
            erro = "Código inválido. " + codigo + Environment.NewLine;
        }

        return erro;
    }

    public static string ConsistirDescricao(string descricao)
    {
        string erro = "";
        descricao = Util.LimparCaracteres(descricao);
        // Util.ConsistirAlfa is called with 512, and any non-empty message it returns counts as
        // invalid. That message is replaced by this one, which shows the cleaned text.
        if (!Util.ConsistirAlfa(descricao, 512).Equals(""))
            erro = "Descrição inválida. " + descricao + Environment.NewLine;
        return erro;
    }

    public static string ConsistirContraPartida(string contraPartida)
    {
        string erro = "";
        contraPartida = Util.LimparCaracteres(contraPartida);
        // After cleaning, 1 to 4 characters are required. The CompareTo("z") test uses
        // culture-aware ordering and rejects values that sort after "z".
        if (contraPartida.Equals("") || contraPartida.Equals(" ") || contraPartida.Length > 4 || contraPartida.Length < 1 ||
            contraPartida.CompareTo("z") > 0)
        {
            // The cleaned value follows the period with no space, for example "Erro Contra
            // Partida.12345".
            erro = "Erro Contra Partida." + contraPartida + Environment.NewLine;
        }
        return erro;
    }

    public static string ConsistirTributado(string tributado)
    {
        string erro = "";
        // Only "S" or "N" is stored, matching the 'Sim'/'Não' mapping in the queries.
        tributado = Util.LimparCaracteres(tributado);
        if (!tributado.Equals("S") && !tributado.Equals("N"))
        {
            erro = "Erro Tributado. " + tributado + Environment.NewLine;
        }
        return erro;
    }

    /// <summary>
    /// Every CST as a Nome/Codigo list. The same code can repeat across tax and entry/exit flag.
    /// </summary>
    public static DataSet GetCombo()
    {
        DataSet dta = new DataSet();

        string sql = "";
        sql = sql + " select ";
        // RTRIM drops trailing spaces from each column before joining. For example, code "00  "
        // and description "X" give Nome "00 X", while the Codigo column is returned untrimmed.
        sql = sql + "   RTRIM(Codigo) + ' ' + RTRIM(Descricao) as Nome, ";
        sql = sql + "   Codigo as Codigo ";
        sql = sql + " from CST ";
        sql = sql + " order by Codigo ";

        // The DataSet filled by PesquisaDAL.Pesquisar is returned as is.
        PesquisaDAL.Pesquisar(sql, dta);

        return dta;
    }

    /// <summary>
    /// Same list, filtered to one tax and one flag. Arguments must be the stored forms, such as
    /// "COF" and "E", because no mapping of "COFINS" or of document-type flags happens here.
    /// </summary>
    public static DataSet GetCombo(string imposto, string entSai)
    {
        DataSet dta = new DataSet();

        string sql = "";
        sql = sql + " select ";
        sql = sql + "   RTRIM(Codigo) + ' ' + RTRIM(Descricao) as Nome, ";
        sql = sql + "   Codigo as Codigo ";
        sql = sql + " from CST ";
        // Values are put into the SQL text directly, with quotes doubled to keep them inside the
        // literal. Both arguments must be non-null because they are trimmed.
        sql = sql + "  where Imposto = '" + imposto.Trim().Replace("'", "''") + "' ";
        sql = sql + "    and EntSai = '" + entSai.Trim().Replace("'", "''") + "' ";
        sql = sql + " order by Codigo ";

        PesquisaDAL.Pesquisar(sql, dta);

        return dta;
    }


    /// <summary>
    /// Listing query that maps stored codes to display names. Unknown tax codes show as ICMS, and
    /// any flag other than 'E' or 'S' shows as Saída or Não.
    /// </summary>
    public static string GetQuery()
    {
        // Only the select and from clauses are built: no filter or order is added, and nothing
        // runs here. The aliases reuse the column names Imposto, EntSai and Tributado for the
        // display values, so readers of the result see for example "COFINS" or "Entrada" instead
        // of the stored codes.
        string sql = "";
        sql = sql + " select";
        sql = sql + "  case";
        sql = sql + "    when Imposto = 'ICMS' then 'ICMS'";
        sql = sql + "    when Imposto = 'IPI'  then 'IPI'";
        sql = sql + "    when Imposto = 'PIS'  then 'PIS'";
        sql = sql + "    when Imposto = 'COF'  then 'COFINS'";
        sql = sql + "    when Imposto = 'ISS'  then 'ISS'";
        sql = sql + "    when Imposto = 'II'   then 'IImport'";
        sql = sql + "    else 'ICMS'";
        sql = sql + "  end as Imposto,";
        sql = sql + "  case";
        sql = sql + "    when EntSai = 'E' then 'Entrada'";
        sql = sql + "    else 'Saída'";
        sql = sql + "  end as EntSai,";
        sql = sql + "  Codigo, Descricao, ContraPartida,";
        sql = sql + "  case";
        sql = sql + "    when Tributado = 'S' then 'Sim'";
        sql = sql + "    else 'Não'";
        sql = sql + "  end as Tributado  ";


        sql = sql + "   from CST ";
        return sql;
    }

    /// <summary>
    /// Unlike the rest of the class, this method and GetAltura are instance methods, so calling
    /// them needs a CSTDAL object. Both return fixed values with no computation.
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
        return "fmCST";
    }

    /// <summary>
    /// "CST" matches both the table name in the queries and the entity name passed to
    /// LogDAL.Incluir.
    /// </summary>
    public static string GetNome()
    {
        return "CST";
    }


}
}
