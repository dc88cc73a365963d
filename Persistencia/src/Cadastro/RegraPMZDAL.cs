/*
 * Reads, checks, inserts, updates and deletes pricing rules in the FiltrosPMZ table, and finds the
 * first rule whose key ranges cover an invoice item. Every method opens its own SqlConnection from
 * Modelo.Cadastro.Parametro.Conexao, and no state is kept between calls. Incluir and Alterar first
 * run Consistir(RegraPMZ), which joins the messages of the field validators. They then use
 * Consistir(string) to check whether the code exists, and only after that write inside a
 * TransactionScope, bind values through Parametrizar, add @Operador themselves and log through
 * LogDAL. Integrar walks an invoice's items, builds a key for each item and fills it from the
 * matching row that sorts first. Failures at any step are rethrown as a new Exception that carries
 * only the inner message.
 */
using Modelo.Cadastro;
using System;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Static data-access methods for FiltrosPMZ. Status methods return an empty string on success
    /// and a message otherwise, and hard failures are thrown.
    /// </summary>
    public class RegraPMZDAL
    {
        /// <summary>
        /// Loads the row whose Codigo equals regra.Codigo into the same object and returns an empty
        /// string. When no row matches, it returns a "does not exist" message and leaves regra
        /// unchanged. Numeric fields are parsed from the column's text, so a NULL number reads as
        /// an empty string, makes decimal.Parse throw, and surfaces as the wrapped exception.
        /// </summary>
        public static string Ler(RegraPMZ regra)
        {
            string retorno = "";
            string sql = "";
            // Declared outside the try so the finally block can close it, even when the failure
            // happens before ExecuteReader.
            SqlDataReader dr = null;
            // The using block disposes the connection even when the wrapped exception is thrown.
            // The finally block below closes the reader and the connection first.
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    // Codigo is the key, so top 1 only caps the result: at most one row reaches
                    // the loop.
                    sql += " select top 1 ";
                    sql += " FiltrosPMZ.Codigo, ";
                    sql += " FiltrosPMZ.Ordem,  ";
                    sql += " FiltrosPMZ.Nome, ";
                    sql += " FiltrosPMZ.Markup, ";
                    sql += " FiltrosPMZ.Margem, ";
                    sql += " FiltrosPMZ.Comissao, ";
                    sql += " FiltrosPMZ.CustoFixo, ";
                    sql += " FiltrosPMZ.IPI, ";
                    sql += " FiltrosPMZ.ICMS, ";
                    sql += " FiltrosPMZ.ST, ";
                    sql += " FiltrosPMZ.MVA, ";
                    sql += " FiltrosPMZ.PIS, ";
                    sql += " FiltrosPMZ.COFINS, ";
                    sql += " FiltrosPMZ.Outros, ";
                    sql += " FiltrosPMZ.FilialI, ";
                    sql += " FiltrosPMZ.FilialS, ";
                    sql += " FiltrosPMZ.GrImpProdI, ";
                    sql += " FiltrosPMZ.GrImpProdS, ";
                    sql += " FiltrosPMZ.NBMI, ";
                    sql += " FiltrosPMZ.NBMS, ";
                    sql += " FiltrosPMZ.GrupoI, ";
                    sql += " FiltrosPMZ.GrupoS, ";
                    sql += " FiltrosPMZ.SubgrupoI, ";
                    sql += " FiltrosPMZ.SubgrupoS, ";
                    sql += " FiltrosPMZ.FamiliaI, ";
                    // The table keeps the upper family bound in a column named Familia. The alias
                    // lets the reader index it as FamiliaS, like the other upper bounds.
                    sql += " FiltrosPMZ.Familia as FamiliaS, ";
                    sql += " FiltrosPMZ.ProdutoI, ";
                    sql += " FiltrosPMZ.ProdutoS, ";
                    sql += " FiltrosPMZ.FornecedorI, ";
                    sql += " FiltrosPMZ.FornecedorS, ";
                    sql += " FiltrosPMZ.RegiaoFiscalOrigemI, ";
                    sql += " FiltrosPMZ.RegiaoFiscalOrigemS, ";
                    sql += " FiltrosPMZ.GrupoPrecoI, ";
                    sql += " FiltrosPMZ.GrupoPrecoS, ";
                    sql += " FiltrosPMZ.CabComissao, ";
                    sql += " FiltrosPMZ.CabCustoFixo, ";
                    sql += " FiltrosPMZ.CabIPI, ";
                    sql += " FiltrosPMZ.CabICMS, ";
                    sql += " FiltrosPMZ.CabST, ";
                    sql += " FiltrosPMZ.CabMVA, ";
                    sql += " FiltrosPMZ.CabPIS, ";
                    sql += " FiltrosPMZ.CabCOFINS, ";
                    sql += " FiltrosPMZ.CabOutros, ";
                    sql += " FiltrosPMZ.Margem ";
                    sql += " from FiltrosPMZ ";
                    sql += " where FiltrosPMZ.Codigo = @Codigo ";
                    comm.CommandText = sql;
                    // The code is bound as a parameter, not spliced into the SQL text.
                    comm.Parameters.Add(new SqlParameter("@Codigo", regra.Codigo));
                    dr = comm.ExecuteReader();
                    // Needed because regra.Codigo already holds the searched code whether or not a
                    // row is found, so the object alone can't tell the two cases apart.
                    bool encontrou = false;
                    while (dr.Read())
                    {
                        encontrou = true;
                        // Codigo is read back trimmed, so any padding returned by the column is
                        // dropped from the object.
                        regra.Codigo = dr["Codigo"].ToString().Trim();
                        regra.Ordem = dr["Ordem"].ToString().Trim();
                        regra.Nome = dr["Nome"].ToString().Trim();
                        // decimal.Parse uses the current culture, the same culture the value's
                        // ToString used, so the decimal separator round-trips. An empty string
                        // from a NULL column fails here.
                        regra.Markup = decimal.Parse(dr["Markup"].ToString().Trim());
                        regra.Margem = decimal.Parse(dr["Margem"].ToString().Trim());
                        regra.Comissao = decimal.Parse(dr["Comissao"].ToString().Trim());
                        regra.CustoFixo = decimal.Parse(dr["CustoFixo"].ToString().Trim());
                        regra.IPI = decimal.Parse(dr["IPI"].ToString().Trim());
                        regra.ICMS = decimal.Parse(dr["ICMS"].ToString().Trim());
                        regra.ST = decimal.Parse(dr["ST"].ToString().Trim());
                        regra.MVA = decimal.Parse(dr["MVA"].ToString().Trim());
                        regra.PIS = decimal.Parse(dr["PIS"].ToString().Trim());
                        regra.COFINS = decimal.Parse(dr["COFINS"].ToString().Trim());
                        regra.Outros = decimal.Parse(dr["Outros"].ToString().Trim());
                        // The header texts for the rate columns are copied as plain trimmed text.
                        regra.CabComissao = dr["CabComissao"].ToString().Trim();
                        regra.CabCustoFixo = dr["CabCustoFixo"].ToString().Trim();
                        regra.CabIPI = dr["CabIPI"].ToString().Trim();
                        regra.CabICMS = dr["CabICMS"].ToString().Trim();
                        regra.CabST = dr["CabST"].ToString().Trim();
                        regra.CabMVA = dr["CabMVA"].ToString().Trim();
                        regra.CabPIS = dr["CabPIS"].ToString().Trim();
                        regra.CabCOFINS = dr["CabCOFINS"].ToString().Trim();
                        regra.CabOutros = dr["CabOutros"].ToString().Trim();  
                        regra.FilialI = dr["FilialI"].ToString().Trim();
                        regra.FilialS = dr["FilialS"].ToString().Trim();
                        // Here model names differ from column names: the GrImpProd columns feed
                        // GrupoImpostosProd and the NBM columns feed NCM. Parametrizar uses the
                        // same mapping in the other direction.
                        regra.GrupoImpostosProdI = dr["GrImpProdI"].ToString().Trim();
                        regra.GrupoImpostosProdS = dr["GrImpProdS"].ToString().Trim();
                        regra.NCMI = dr["NBMI"].ToString().Trim();
                        regra.NCMS = dr["NBMS"].ToString().Trim();
                        regra.GrupoI = dr["GrupoI"].ToString().Trim();
                        regra.GrupoS = dr["GrupoS"].ToString().Trim();
                        regra.SubgrupoI = dr["SubgrupoI"].ToString().Trim();
                        regra.SubgrupoS = dr["SubgrupoS"].ToString().Trim();
                        regra.FamiliaI = dr["FamiliaI"].ToString().Trim();
                        regra.FamiliaS = dr["FamiliaS"].ToString().Trim();
                        regra.ProdutoI = dr["ProdutoI"].ToString().Trim();
                        regra.ProdutoS = dr["ProdutoS"].ToString().Trim();
                        regra.FornecedorI = dr["FornecedorI"].ToString().Trim();
                        regra.FornecedorS = dr["FornecedorS"].ToString().Trim();
                        regra.RegiaoFiscalOrigemI = dr["RegiaoFiscalOrigemI"].ToString().Trim();
                        regra.RegiaoFiscalOrigemS = dr["RegiaoFiscalOrigemS"].ToString().Trim();
                        regra.GrupoPrecoI = dr["GrupoPrecoI"].ToString().Trim();
                        regra.GrupoPrecoS = dr["GrupoPrecoS"].ToString().Trim();            
                        // Any upper bound that sorts after "z" under String.CompareTo, which
                        // compares with the current culture, is lowered to "z". This changes only
                        // the loaded object, not the row. For example, FilialS "zzz" becomes "z",
                        // while "999" stays as it is. Lower bounds are never changed.
                        if (regra.FilialS.CompareTo("z") > 0) regra.FilialS = "z";
                        if (regra.GrupoImpostosProdS.CompareTo("z") > 0) regra.GrupoImpostosProdS = "z";
                        if (regra.NCMS.CompareTo("z") > 0) regra.NCMS = "z";
                        if (regra.GrupoS.CompareTo("z") > 0) regra.GrupoS = "z";
                        if (regra.SubgrupoS.CompareTo("z") > 0) regra.SubgrupoS = "z";
                        if (regra.FamiliaS.CompareTo("z") > 0) regra.FamiliaS = "z";
                        if (regra.ProdutoS.CompareTo("z") > 0) regra.ProdutoS = "z";
                        if (regra.FornecedorS.CompareTo("z") > 0) regra.FornecedorS = "z";
                        if (regra.RegiaoFiscalOrigemS.CompareTo("z") > 0) regra.RegiaoFiscalOrigemS = "z";
                        if (regra.GrupoPrecoS.CompareTo("z") > 0) regra.GrupoPrecoS = "z";
                    }
                    // The message repeats the requested code. Callers treat any non-empty return
                    // as "not found".
                    if (encontrou == false) {
                        retorno = "Não existe regra PMZ " + regra.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner message is carried over. The original exception object and
                    // its stack trace are not attached to the new one.
                    throw new Exception("PMZRegraDAL - Falha na leitura de regra de PMZ. " + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The null checks cover a failure
                    // that happens before the reader exists.
                    if (dr != null) { dr.Close(); }
                    if ((conn != null)) { conn.Close(); }
                }
                // Reached only when nothing was thrown. An empty value means the row was loaded
                // into regra.
                return retorno;
            }
        }

        /// <summary>
        /// Checks whether a code exists, with the sense reversed: it returns an empty string when
        /// at least one row has Codigo x, and the message when no row does. Incluir reads an empty
        /// result as "already exists", while Alterar and Excluir read a non-empty result as
        /// "missing". It runs before the TransactionScope that those writers open.
        /// </summary>
        public static string Consistir(string x)
        {
            string retorno = "";
            int cont;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    // Counts instead of reading, so the only thing decided is whether the count is
                    // zero. Two rows with the same code still count as existing.
                    comm.CommandText = "select count(*) from FiltrosPMZ where Codigo = @Codigo ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // SQL Server returns count(*) as int, so the unboxing cast matches the
                    // scalar's type.
                    cont = (int)comm.ExecuteScalar();
                    if (cont == 0)
                    {
                        retorno = "Não existe a regra PMZ";
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("PMZRegraDAL - Falha na consistência de regra de PMZ. \n" + ex.Message);
                }
                finally
                {
                    // The using block would also dispose the connection. Closing it here follows
                    // the same pattern as Ler.
                    if ((conn != null))
                    {
                        conn.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Inserts a new rule. Field validation must pass and the code must not exist yet. Then the
        /// insert and the log entry run in one TransactionScope. On success it returns an empty
        /// string; every failure is thrown.
        /// </summary>
        public static string Incluir(RegraPMZ local)
        {
            string retorno = "";
            retorno = Consistir(local);
            // All field messages are joined one per line, so the exception lists every invalid
            // field at once instead of only the first.
            if (!retorno.Equals("")) {
                throw new Exception("RegraPMZDAL - Erros detectados \n" + retorno);
            }
            // An empty answer from Consistir(string) means a row with this code is already
            // present.
            if (RegraPMZDAL.Consistir(local.Codigo).Equals("")){
                throw new Exception("RegraPMZDAL - Já existe a regra.");
            }
            // ReadCommitted with a 60-second timeout. If Complete is never reached, disposing the
            // scope rolls the insert back.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            // Required joins the caller's ambient transaction when there is one, and starts a new
            // transaction otherwise.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        // The connection is opened inside the scope, which is what lets it enlist
                        // in the ambient transaction by default.
                        conn.Open();
                        try
                        {
                            string sql = "";
                            // The column list and the values list below are matched by position
                            // and must stay in step. Familia receives @FamiliaS, and Empresa and
                            // Edicao receive literal text instead of parameters.
                            sql += " insert into FiltrosPMZ ( ";
                            sql += " FiltrosPrecos.Empresa, ";
                            sql += " FiltrosPMZ.Codigo, ";
                            sql += " FiltrosPMZ.Ordem,  ";
                            sql += " FiltrosPMZ.Nome, ";
                            sql += " FiltrosPMZ.Markup, ";
                            sql += " FiltrosPMZ.Comissao, ";
                            sql += " FiltrosPMZ.CustoFixo, ";
                            sql += " FiltrosPMZ.IPI, ";
                            sql += " FiltrosPMZ.ICMS, ";
                            sql += " FiltrosPMZ.ST, ";
                            sql += " FiltrosPMZ.MVA, ";
                            sql += " FiltrosPMZ.PIS, ";
                            sql += " FiltrosPMZ.COFINS, ";
                            sql += " FiltrosPMZ.Outros, ";

                            sql += " FiltrosPMZ.FilialI, ";
                            sql += " FiltrosPMZ.FilialS, ";
                            sql += " FiltrosPMZ.GrImpProdI, ";
                            sql += " FiltrosPMZ.GrImpProdS, ";
                            sql += " FiltrosPMZ.NBMI, ";
                            sql += " FiltrosPMZ.NBMS, ";
                            sql += " FiltrosPMZ.GrupoI, ";
                            sql += " FiltrosPMZ.GrupoS, ";
                            sql += " FiltrosPMZ.SubgrupoI, ";
                            sql += " FiltrosPMZ.SubgrupoS, ";
                            sql += " FiltrosPMZ.FamiliaI, ";
                            sql += " FiltrosPMZ.Familia, ";
                            sql += " FiltrosPMZ.ProdutoI, ";
                            sql += " FiltrosPMZ.ProdutoS, ";
                            sql += " FiltrosPMZ.FornecedorI, ";
                            sql += " FiltrosPMZ.FornecedorS, ";
                            sql += " FiltrosPMZ.RegiaoFiscalOrigemI, ";
                            sql += " FiltrosPMZ.RegiaoFiscalOrigemS, ";
                            sql += " FiltrosPMZ.Edicao, ";
                            sql += " FiltrosPMZ.Operador, ";
                            sql += " FiltrosPMZ.GrupoPrecoI, ";
                            sql += " FiltrosPMZ.GrupoPrecoS, ";
                            sql += " FiltrosPMZ.CabComissao, ";
                            sql += " FiltrosPMZ.CabCustoFixo, ";
                            sql += " FiltrosPMZ.CabIPI, ";
                            sql += " FiltrosPMZ.CabICMS, ";
                            sql += " FiltrosPMZ.CabST, ";
                            sql += " FiltrosPMZ.CabMVA, ";
                            sql += " FiltrosPMZ.CabPIS, ";
                            sql += " FiltrosPMZ.CabCOFINS, ";
                            sql += " FiltrosPMZ.CabOutros, ";
                            sql += " FiltrosPMZ.Margem ";
                            sql += " ) values ( ";
                            // The company value '001' is written into the SQL text. No parameter
                            // carries it.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @Ordem, ";
                            sql += " @Nome, ";
                            sql += " @Markup, ";
                            sql += " @Comissao, ";
                            sql += " @CustoFixo, ";
                            sql += " @IPI, ";
                            sql += " @ICMS, ";
                            sql += " @ST, ";
                            sql += " @MVA, ";
                            sql += " @PIS, ";
                            sql += " @COFINS, ";
                            sql += " @Outros, ";
                            sql += " @FilialI, ";
                            sql += " @FilialS, ";
                            sql += " @GrImpProdI, ";
                            sql += " @GrImpProdS, ";
                            sql += " @NBMI, ";
                            sql += " @NBMS, ";
                            sql += " @GrupoI, ";
                            sql += " @GrupoS, ";
                            sql += " @SubgrupoI, ";
                            sql += " @SubgrupoS, ";
                            sql += " @FamiliaI, ";
                            sql += " @FamiliaS, ";
                            sql += " @ProdutoI, ";
                            sql += " @ProdutoS, ";
                            sql += " @FornecedorI, ";
                            sql += " @FornecedorS, ";
                            sql += " @RegiaoFiscalOrigemI, ";
                            sql += " @RegiaoFiscalOrigemS, ";
                            // Edicao gets the local time as 16 digits: a four-digit year, then
                            // month, day, 24-hour hour, minute, second and hundredths of a second.
                            // The value is concatenated into the text instead of being bound.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @GrupoPrecoI, ";
                            sql += " @GrupoPrecoS, ";
                            sql += " @CabComissao, ";
                            sql += " @CabCustoFixo, ";
                            sql += " @CabIPI, ";
                            sql += " @CabICMS, ";
                            sql += " @CabST, ";
                            sql += " @CabMVA, ";
                            sql += " @CabPIS, ";
                            sql += " @CabCOFINS, ";
                            sql += " @CabOutros, ";
                            sql += " @Margem ";
                            sql += " ) ";
                            comm.CommandText = sql;
                            // Parametrizar binds every placeholder except @Operador, which is
                            // added on the next line. The statement needs both.
                            RegraPMZDAL.Parametrizar(comm, local);
                            // A null operator code is sent as DBNull.Value, because a parameter
                            // whose Value is null counts as not supplied and the statement would
                            // fail.
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            comm.ExecuteNonQuery();
                            // Logged with action INCL before Complete, while the scope is still
                            // open. If logging throws, the commit is skipped as well.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros PMZ", local.Codigo, "INCL", local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Rethrowing here skips Complete, so leaving the using blocks rolls
                            // the transaction back.
                            throw new Exception("PMZRegraDAL - Falha na inclusão de regra de PMZ. " + ex.Message);
                        }
                        // Reached only after Complete. retorno is still the empty string that
                        // validation left.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Updates every editable column of the row with local.Codigo. Before that it runs the same
        /// field validation as Incluir and checks that the code exists. Codigo serves only as the
        /// key and can't be changed through this method. On success it returns an empty string.
        /// </summary>
        public static string Alterar(RegraPMZ local)
        {
            string retorno = "";
            retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("RegraPMZDAL - Erros detectados \n" + retorno);
            }
            // A non-empty answer means no row has this code, so there would be nothing to update.
            if (!RegraPMZDAL.Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraPMZDAL - Não existe a regra.");
            }
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            // Same isolation level, timeout and rollback-on-exception behaviour as the insert.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {                        
                        conn.Open();
                        try
                        {                          
                            string sql = "";
                            // Edicao and Operador are refreshed on every update. Empresa keeps the
                            // value it got at insert time.
                            sql += " update FiltrosPMZ set ";
                            sql += " Ordem = @Ordem, ";
                            sql += " Nome = @Nome, ";
                            sql += " Markup = @Markup, ";
                            sql += " Comissao = @Comissao, ";
                            sql += " CustoFixo = @CustoFixo, ";
                            sql += " IPI = @IPI, ";
                            sql += " ICMS = @ICMS, ";
                            sql += " ST = @ST, ";
                            sql += " MVA = @MVA, ";
                            sql += " PIS = @PIS, ";
                            sql += " COFINS = @COFINS, ";
                            sql += " Outros = @Outros, ";
                            sql += " FilialI = @FilialI, ";
                            sql += " FilialS = @FilialS, ";
                            sql += " GrImpProdI = @GrImpProdI, ";
                            sql += " GrImpProdS = @GrImpProdS, ";
                            sql += " NBMI = @NBMI, ";
                            sql += " NBMS = @NBMS, ";
                            sql += " GrupoI = @GrupoI, ";
                            sql += " GrupoS = @GrupoS, ";
                            sql += " SubgrupoI = @SubgrupoI, ";
                            sql += " SubgrupoS = @SubgrupoS, ";
                            sql += " FamiliaI = @FamiliaI, ";
                            // The stored upper family bound lives in the Familia column, bound
                            // from @FamiliaS.
                            sql += " Familia = @FamiliaS, ";
                            sql += " ProdutoI = @ProdutoI, ";
                            sql += " ProdutoS = @ProdutoS, ";
                            sql += " FornecedorI = @FornecedorI, ";
                            sql += " FornecedorS = @FornecedorS, ";
                            sql += " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            sql += " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " GrupoPrecoI = @GrupoPrecoI, ";
                            sql += " GrupoPrecoS = @GrupoPrecoS, ";
                            sql += " CabComissao = @CabComissao, ";
                            sql += " CabCustoFixo = @CabCustoFixo, ";
                            sql += " CabIPI = @CabIPI, ";
                            sql += " CabICMS = @CabICMS, ";
                            sql += " CabST = @CabST, ";
                            sql += " CabMVA = @CabMVA, ";
                            sql += " CabPIS = @CabPIS, ";
                            sql += " CabCOFINS = @CabCOFINS, ";
                            sql += " CabOutros = @CabOutros, ";
                            sql += " Margem = @Margem ";
                            sql += " where Codigo = @Codigo ";
                            comm.CommandText = sql;
                            comm.Connection = conn;
                            RegraPMZDAL.Parametrizar(comm, local);
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            comm.ExecuteNonQuery();
                            // Logged with action ALTE, before Complete, so the log entry and the
                            // update succeed or fail together as far as this method is concerned.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros PMZ", local.Codigo, "ALTE", local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Rethrowing here skips Complete, so the update is rolled back when
                            // the scope is disposed.
                            throw new Exception("PMZRegraDAL - Falha na alteração de regra de PMZ. " + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row with local.Codigo after confirming that it exists. No field validation
        /// runs, so only Codigo needs to be set on local. The delete and the EXCL log entry share
        /// one TransactionScope.
        /// </summary>
        public static string Excluir(RegraPMZ local)
        {
            string retorno = "";
            // A non-empty answer means no row has this code.
            if (!RegraPMZDAL.Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraPMZDAL - Não existe a regra.");
            }
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {                      
                        conn.Open();
                        try
                        {                           
                            comm.CommandText = " delete from FiltrosPMZ where Codigo = @Codigo1 ";
                            // The parameter is named @Codigo1 here. Parametrizar is not called, so
                            // this is the only parameter bound.
                            comm.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
                            comm.ExecuteNonQuery();
                            // The EXCL log entry is written before Complete. If it throws, the
                            // delete is rolled back as well.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros PMZ", local.Codigo, "EXCL", local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("PMZRegraDAL - Falha na exclusão de regra de PMZ. " + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs each field validator and joins their messages. Every message ends with a newline,
        /// so an empty result means every checked field passed. Numbers are turned into text with
        /// the current culture before they are checked. The range bounds, from FilialI through
        /// GrupoPrecoS, are not checked here.
        /// </summary>
        public static string Consistir(RegraPMZ local)
        {
            string retorno = "";
            try
            {
                // Each validator returns either an empty string or a single line that ends with
                // Environment.NewLine.
                retorno += RegraPMZDAL.ConsistirCodigo(local.Codigo);
                retorno += RegraPMZDAL.ConsistirNome(local.Nome);
                retorno += RegraPMZDAL.ConsistirOrdem(local.Ordem);
                // Markup and Margem have their own limits. The nine rate fields below all go
                // through ConsistirPercentual.
                retorno += RegraPMZDAL.ConsistirMarkup(local.Markup.ToString());
                retorno += RegraPMZDAL.ConsistirMargem(local.Margem.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.Comissao.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.CustoFixo.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.IPI.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.ICMS.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.ST.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.MVA.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.PIS.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.COFINS.ToString());
                retorno += RegraPMZDAL.ConsistirPercentual(local.Outros.ToString());
                // The Cab values are converted with ToString, so a null one throws here instead of
                // producing a message, and the failure is rethrown with the consistency prefix.
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabComissao.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabCustoFixo.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabIPI.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabICMS.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabST.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabMVA.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabPIS.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabCOFINS.ToString());
                retorno += RegraPMZDAL.ConsistirCabecalho(local.CabOutros.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("PMZRegraDAL - Falha na consistência de regra de PMZ. " + ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// The code is judged after Servico.Util.LimparCaracteres, and the message shows that
        /// cleaned text, not the input. The cleaned value is only used for checking; local.Codigo
        /// is stored as given. For example, "ABC123" passes, "ABC1234" fails on length and "zz"
        /// fails because it sorts after "z".
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string retorno = "";
            // Retira caracteres
            x = Servico.Util.LimparCaracteres(x);
            // Rejected when it is empty, a single space, longer than six characters, or after "z"
            // under current-culture comparison. The Length < 1 test gives the same result as the
            // empty test.
            if (x.Equals("") || x.Equals(" ") || x.Length > 6 || x.Length < 1
            || x.CompareTo("z") > 0)
            {
                retorno = "Código inválido. " + x + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Delegates to ConsistirAlfa with 45. Any non-empty answer rejects the name, and the
            // message shows the name trimmed.
            if (!Servico.Util.ConsistirAlfa(x, 45).Equals("")) retorno = "Nome inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirOrdem(string x)
        {
            string retorno = "";
            // Uses the ConsistirAlfaBranco variant with 6, while the name and header checks use
            // ConsistirAlfa.
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals("")) retorno = "Ordem inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirMarkup(string x)
        {
            string retorno = "";
            // ConsistirNum is called with 4, 0 and 9999. Only whether its answer is empty matters;
            // its own text is replaced by this message.
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) retorno = "Markup inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirMargem(string x)
        {
            string retorno = "";
            // The same call as for markup, but with 99.9999 as the last argument, a lower limit
            // than the 100 used for the rates.
            if (!Servico.Util.ConsistirNum(x, 4, 0, 99.9999m).Equals("")) retorno = "Margem inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPercentual(string x)
        {
            string retorno = "";
            // Shared by all nine rate fields, so the message doesn't say which field failed. Only
            // the value it repeats identifies it.
            if (!Servico.Util.ConsistirNum(x, 4, 0, 100).Equals("")) retorno = "Percentual inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirValor(string x)
        {
            string retorno = "";
            // ConsistirNum is called with 8, 0 and 999999999. The result is reduced to this single
            // message line.
            if (!Servico.Util.ConsistirNum(x, 8, 0, 999999999).Equals("")) retorno = "Valor inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCabecalho(string x)
        {
            string retorno = "";
            // Checks the header labels for the rate columns with ConsistirAlfa and 16.
            if (!Servico.Util.ConsistirAlfa(x, 16).Equals("")) retorno = "Cabeçalho inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static void Parametrizar(SqlCommand comando, RegraPMZ local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@Markup", local.Markup));
            comando.Parameters.Add(new SqlParameter("@Margem", local.Margem));
            comando.Parameters.Add(new SqlParameter("@Comissao", local.Comissao));
            comando.Parameters.Add(new SqlParameter("@CustoFixo", local.CustoFixo));
            comando.Parameters.Add(new SqlParameter("@IPI", local.IPI));
            comando.Parameters.Add(new SqlParameter("@ICMS", local.ICMS));
            comando.Parameters.Add(new SqlParameter("@ST", local.ST));
            comando.Parameters.Add(new SqlParameter("@MVA", local.MVA));
            comando.Parameters.Add(new SqlParameter("@PIS", local.PIS));
            comando.Parameters.Add(new SqlParameter("@COFINS", local.COFINS));
            comando.Parameters.Add(new SqlParameter("@Outros", local.Outros));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            comando.Parameters.Add(new SqlParameter("@GrImpProdI", local.GrupoImpostosProdI));
            comando.Parameters.Add(new SqlParameter("@GrImpProdS", local.GrupoImpostosProdS));
            comando.Parameters.Add(new SqlParameter("@NBMI", local.NCMI));
            comando.Parameters.Add(new SqlParameter("@NBMS", local.NCMS));
            comando.Parameters.Add(new SqlParameter("@GrupoI", local.GrupoI));
            comando.Parameters.Add(new SqlParameter("@GrupoS", local.GrupoS));
            comando.Parameters.Add(new SqlParameter("@SubgrupoI", local.SubgrupoI));
            comando.Parameters.Add(new SqlParameter("@SubgrupoS", local.SubgrupoS));
            comando.Parameters.Add(new SqlParameter("@FamiliaI", local.FamiliaI));
            comando.Parameters.Add(new SqlParameter("@FamiliaS", local.FamiliaS));
            comando.Parameters.Add(new SqlParameter("@ProdutoI", local.ProdutoI));
            comando.Parameters.Add(new SqlParameter("@ProdutoS", local.ProdutoS));
            comando.Parameters.Add(new SqlParameter("@FornecedorI", local.FornecedorI));
            comando.Parameters.Add(new SqlParameter("@FornecedorS", local.FornecedorS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@GrupoPrecoI", local.GrupoPrecoI));
            comando.Parameters.Add(new SqlParameter("@GrupoPrecoS", local.GrupoPrecoS));
            comando.Parameters.Add(new SqlParameter("@CabComissao", local.CabComissao));
            comando.Parameters.Add(new SqlParameter("@CabCustoFixo", local.CabCustoFixo));
            comando.Parameters.Add(new SqlParameter("@CabIPI", local.CabIPI));
            comando.Parameters.Add(new SqlParameter("@CabICMS", local.CabICMS));
            comando.Parameters.Add(new SqlParameter("@CabST", local.CabST));
            comando.Parameters.Add(new SqlParameter("@CabMVA", local.CabMVA));
            comando.Parameters.Add(new SqlParameter("@CabPIS", local.CabPIS));
            comando.Parameters.Add(new SqlParameter("@CabCOFINS", local.CabCOFINS));
            comando.Parameters.Add(new SqlParameter("@CabOutros", local.CabOutros));            
        }

        public static string GetQuery()
        {
            string query = "";
            // Returns a query without running it. The query lists the code and name of every rule,
            // sorted by code.
            query += " select  ";
            query += "   FiltrosPMZ.Codigo, ";
            query += "   FiltrosPMZ.Nome ";
            query += " from FiltrosPMZ ";
            query += " order by Codigo ";
            return query;
        }

        /// <summary>
        /// Runs the per-item lookup for each entry of nota.Itens, in order. The first failing item
        /// stops the loop and is rethrown with this prefix, so later items are not looked up. An
        /// invoice with no items does nothing.
        /// </summary>
        public static void Integrar(MV nota)
        {
            try
            {
                foreach (MVItem item in nota.Itens)
                {
                    RegraPMZDAL.Integrar(nota, item);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PMZRegraDAL - Falha na integração de nota na regra de PMZ. \n" +  ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh RegraPMZ key from the item's product and the invoice's branch, then calls
        /// Integrar(RegraPMZ) to put the matching rule's code and rates on it. nota.Filial must be
        /// an Agente, or the cast throws and is wrapped like any other failure. Subgrupo and
        /// Familia are not assigned here.
        /// </summary>
        public static void Integrar(MV nota, MVItem item)
        {
            try
            {
                RegraPMZ regra = new RegraPMZ();
                // Each of these lookups goes through a product sub-object. A null one throws, and
                // the exception is wrapped with the item prefix.
                regra.NCM = item.Produto.NCM.Codigo;
                regra.Filial = ((Agente)nota.Filial).Codigo;
                // The origin fiscal region comes from the branch, not from the product.
                regra.RegiaoFiscalOrigem = ((Agente)nota.Filial).CodRegiaoFiscal;
                regra.Grupo = item.Produto.Grupo.Codigo;
                regra.Produto = item.Produto.Codigo;
                regra.GrupoPreco = item.Produto.GrupoPreco.Codigo;
                regra.Fornecedor = item.Produto.CodFornecedor;
                regra.GrupoImpostosProd = item.Produto.GrupoImposto.Codigo;
                RegraPMZDAL.Integrar(regra);
            }
            catch (Exception ex)
            {
                throw new Exception("PMZRegraDAL - Falha na integração de item de nota na regra de PMZ. \n" + ex.Message);
            }
        }

        /// <summary>
        /// Finds the first rule whose every range contains regra's key values and copies that
        /// rule's code and rates into regra. Each BETWEEN includes both ends and compares text
        /// under the database collation. When several rules match, they are sorted by Ordem, then
        /// Codigo, and top 1 keeps the first. For example, two matching rules with Ordem "01" and
        /// "02" give the "01" rule.
        /// </summary>
        public static void Integrar(RegraPMZ regra)
        {
            string sql = "";
            sql = "";
            sql += " select top 1 ";
            sql += " Codigo, ";
            sql += " Markup, ";
            sql += " Margem, ";
            sql += " Comissao, ";
            sql += " CustoFixo, ";
            sql += " IPI, ";
            sql += " ICMS, ";
            sql += " ST, ";
            sql += " MVA, ";
            sql += " PIS, ";
            sql += " COFINS, ";
            sql += " Outros ";
            sql += " from FiltrosPMZ ";
            // Every one of the ten ranges must hold. If one key falls outside its range, that rule
            // is skipped, even when all the others match.
            sql += " where @Filial between FiltrosPMZ.FilialI and FiltrosPMZ.FilialS ";
            sql += "   and @GrupoImpostosProd between FiltrosPMZ.GrImpProdI and FiltrosPMZ.GrImpProdS ";
            sql += "   and @NCM between FiltrosPMZ.NBMI and FiltrosPMZ.NBMS ";
            sql += "   and @Grupo between FiltrosPMZ.GrupoI and FiltrosPMZ.GrupoS ";
            sql += "   and @Subgrupo between FiltrosPMZ.SubgrupoI and FiltrosPMZ.SubgrupoS ";
            // The upper family bound is stored in the Familia column, as in the insert and update.
            sql += "   and @Familia between FiltrosPMZ.FamiliaI and FiltrosPMZ.Familia ";
            sql += "   and @Produto between FiltrosPMZ.ProdutoI and FiltrosPMZ.ProdutoS ";
            sql += "   and @Fornecedor between FiltrosPMZ.FornecedorI and FiltrosPMZ.FornecedorS ";
            sql += "   and @RegiaoFiscalOrigem between FiltrosPMZ.RegiaoFiscalOrigemI and FiltrosPMZ.RegiaoFiscalOrigemS ";
            sql += "   and @GrupoPreco between FiltrosPMZ.GrupoPrecoI and FiltrosPMZ.GrupoPrecoS ";
            // A lower Ordem wins even when a later rule has narrower ranges. Codigo only breaks
            // ties between equal Ordem values.
            sql += " order by FiltrosPMZ.Ordem, FiltrosPMZ.Codigo ";
            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    // The outputs are reset before the query. When no rule matches, regra ends
                    // with an empty Codigo and every rate at zero, instead of keeping values from
                    // an earlier use of the object.
                    regra.Codigo = "";
                    regra.Markup = 0;
                    regra.Margem = 0;
                    regra.Comissao = 0;
                    regra.CustoFixo = 0;
                    regra.IPI = 0;
                    regra.ICMS = 0;
                    regra.ST = 0;
                    regra.MVA = 0;
                    regra.PIS = 0;
                    regra.COFINS = 0;
                    regra.Outros = 0;
                    comm.CommandText = sql;
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    comm.Parameters.Add(new SqlParameter("@GrupoImpostosProd", regra.GrupoImpostosProd));
                    comm.Parameters.Add(new SqlParameter("@NCM", regra.NCM));
                    comm.Parameters.Add(new SqlParameter("@Grupo", regra.Grupo));
                    comm.Parameters.Add(new SqlParameter("@Subgrupo", regra.Subgrupo));
                    comm.Parameters.Add(new SqlParameter("@Familia", regra.Familia));
                    comm.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                    comm.Parameters.Add(new SqlParameter("@Fornecedor", regra.Fornecedor));
                    comm.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                    comm.Parameters.Add(new SqlParameter("@GrupoPreco", regra.GrupoPreco));
                    dr = comm.ExecuteReader();
                    // Because of top 1, at most one row arrives. Unlike Ler, values are not
                    // trimmed here, so Codigo keeps any padding the column returns.
                    while (dr.Read())
                    {
                        regra.Codigo = dr["Codigo"].ToString();
                        // As in Ler, a NULL rate reads as an empty string, decimal.Parse throws,
                        // and the failure is wrapped with the integration prefix.
                        regra.Markup = decimal.Parse(dr["Markup"].ToString());
                        regra.Margem = decimal.Parse(dr["Margem"].ToString());
                        regra.Comissao = decimal.Parse(dr["Comissao"].ToString());
                        regra.CustoFixo = decimal.Parse(dr["CustoFixo"].ToString());
                        regra.IPI = decimal.Parse(dr["IPI"].ToString());
                        regra.ICMS = decimal.Parse(dr["ICMS"].ToString());
                        regra.ST = decimal.Parse(dr["ST"].ToString());
                        regra.PIS = decimal.Parse(dr["PIS"].ToString());
                        regra.COFINS = decimal.Parse(dr["COFINS"].ToString());
                        regra.MVA = decimal.Parse(dr["MVA"].ToString());
                        regra.Outros = decimal.Parse(dr["Outros"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PMZRegraDAL - Falha na integração de PMZ. \n" + ex.Message);
                }
                finally
                {
                    // Closing in the finally block releases the reader both after success and
                    // after the wrapped exception.
                    if (dr != null) { dr.Close(); }
                    if ((conn != null))
                    {
                        conn.Close();
                    }
                }
            }
        }
    }
}
