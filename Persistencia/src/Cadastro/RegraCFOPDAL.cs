using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using Modelo.Cadastro;
using Path = System.IO.Path;
using Persistencia.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static and each database call opens and closes its own connection from
    /// Modelo.Cadastro.Parametro.Conexao. Beyond that connection string and Comum.CodOperador,
    /// calls share nothing.
    /// </summary>
    public class RegraCFOPDAL
    {
        /// <summary>
        /// Fills the passed rule in place from the row whose Codigo equals local.Codigo, trimming
        /// every column. Returns an empty string on success, or a 'Não existe' message when no row
        /// matches, in which case local keeps the values it came in with. Column and property names
        /// differ in places (NBMI feeds NCMI, FormaNegociacao feeds Transacao), so this mapping,
        /// Parametrizar and the SQL texts change together.
        /// </summary>
        public static string Ler(Modelo.Cadastro.RegraCFOP local)
        {
            string retorno = "";
            string sql = "";
            // Declared outside the try so the finally block can close it even when ExecuteReader
            // throws.
            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {

                    // top 1 plus the equality on Codigo means the loop below runs at most once.
                    // The column list must stay in step with the dr[...] reads, which fetch by
                    // name and throw IndexOutOfRangeException for a column that is not selected.
                    sql += " select top 1 ";
                    sql += " FiltrosCFOP.Codigo, ";
                    sql += " FiltrosCFOP.Fato, ";
                    sql += " FiltrosCFOP.CFOP, ";
                    sql += " FiltrosCFOP.Ordem,  ";
                    sql += " FiltrosCFOP.Nome, ";
                    sql += " FiltrosCFOP.AgenteI, ";
                    sql += " FiltrosCFOP.AgenteS, ";
                    sql += " FiltrosCFOP.NatOperacaoI, ";
                    sql += " FiltrosCFOP.NatOperacaoS, ";
                    sql += " FiltrosCFOP.GrImpAgenteI, ";
                    sql += " FiltrosCFOP.GrImpAgenteS, ";
                    sql += " FiltrosCFOP.GrImpProdI, ";
                    sql += " FiltrosCFOP.GrImpProdS, ";
                    sql += " FiltrosCFOP.NBMI, ";
                    sql += " FiltrosCFOP.NBMS, ";
                    sql += " FiltrosCFOP.FilialI, ";
                    sql += " FiltrosCFOP.FilialS, ";
                    sql += " FiltrosCFOP.RegiaoFiscalOrigemI, ";
                    sql += " FiltrosCFOP.RegiaoFiscalOrigemS, ";
                    sql += " FiltrosCFOP.RegiaoFiscalDestinoI, ";
                    sql += " FiltrosCFOP.RegiaoFiscalDestinoS, ";
                    sql += " FiltrosCFOP.FormaNegociacaoI, ";
                    sql += " FiltrosCFOP.FormaNegociacaoS, ";
                    sql += " FiltrosCFOP.GrupoI, ";
                    sql += " FiltrosCFOP.GrupoS, ";
                    sql += " FiltrosCFOP.ProdutoI, ";
                    sql += " FiltrosCFOP.ProdutoS, ";
                    sql += " FiltrosCFOP.NaturezaI, ";
                    sql += " FiltrosCFOP.NaturezaS, ";
                    sql += " FiltrosCFOP.Edicao, ";
                    sql += " FiltrosCFOP.Operador, ";
                    sql += " FiltrosCFOP.NBMReduzidaI, ";
                    sql += " FiltrosCFOP.NBMReduzidaS, ";
                    sql += " FiltrosCFOP.CestI, ";
                    sql += " FiltrosCFOP.CestS, ";
                    sql += " FiltrosCFOP.TipoAgenteI, ";
                    sql += " FiltrosCFOP.TipoAgenteS ";
                    sql += " from FiltrosCFOP ";
                    sql += " where FiltrosCFOP.Codigo = @Codigo ";

                    comm.CommandText = sql;
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = comm.ExecuteReader();
                    // Set on the first Read so the method can tell an empty result apart from a
                    // row whose fields are all blank.
                    bool podeLer = false;
                    while (dr.Read())
                    {
                        podeLer = true;
                        // ToString on a DBNull value yields an empty string, so a NULL column
                        // becomes "" rather than null; Trim then strips any padding a fixed-width
                        // column would carry.
                        local.Codigo = dr["Codigo"].ToString().Trim();
                        local.Fato = dr["Fato"].ToString().Trim();
                        // Only the code of the CFOP object is set here; its other members are left
                        // as they were.
                        local.CFOP.Codigo = dr["CFOP"].ToString().Trim();
                        local.Ordem = dr["Ordem"].ToString().Trim();
                        local.Nome = dr["Nome"].ToString().Trim();
                        local.AgenteI = dr["AgenteI"].ToString().Trim();
                        local.AgenteS = dr["AgenteS"].ToString().Trim();                    
                        local.NatOperacaoI = dr["NatOperacaoI"].ToString().Trim();
                        local.NatOperacaoS = dr["NatOperacaoS"].ToString().Trim();
                        local.GrImpAgenteI = dr["GrImpAgenteI"].ToString().Trim();
                        local.GrImpAgenteS = dr["GrImpAgenteS"].ToString().Trim();
                        local.GrImpProdI = dr["GrImpProdI"].ToString().Trim();
                        local.GrImpProdS = dr["GrImpProdS"].ToString().Trim();
                        local.NCMI = dr["NBMI"].ToString().Trim();
                        local.NCMS = dr["NBMS"].ToString().Trim();
                        local.FilialI = dr["FilialI"].ToString().Trim();
                        local.FilialS = dr["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = dr["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = dr["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = dr["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = dr["RegiaoFiscalDestinoS"].ToString().Trim();
                        local.TransacaoI = dr["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = dr["FormaNegociacaoS"].ToString().Trim();
                        local.GrupoI = dr["GrupoI"].ToString().Trim();
                        local.GrupoS = dr["GrupoS"].ToString().Trim();
                        local.ProdutoI = dr["ProdutoI"].ToString().Trim();
                        local.ProdutoS = dr["ProdutoS"].ToString().Trim();
                        local.NaturezaI = dr["NaturezaI"].ToString().Trim();
                        local.NaturezaS = dr["NaturezaS"].ToString().Trim();
                        local.NCMReduzidaI = dr["NBMReduzidaI"].ToString().Trim();
                        local.NCMReduzidaS = dr["NBMReduzidaS"].ToString().Trim();
                        local.CestI = dr["CestI"].ToString().Trim();
                        local.CestS = dr["CestS"].ToString().Trim();
                        local.TipoAgenteI = dr["TipoAgenteI"].ToString().Trim();
                        local.TipoAgenteS = dr["TipoAgenteS"].ToString().Trim();

                        // Upper bounds that sort after "z" under string.CompareTo, which is
                        // culture-sensitive, are replaced by "z" in the model. For example, a
                        // stored AgenteS of "zz" compares greater than "z" and becomes "z", while
                        // "y9" stays as it is. Only the S fields are touched and the table row is
                        // not changed here, but saving this object again through Alterar would
                        // write the capped value.
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.NatOperacaoS.CompareTo("z") > 0) local.NatOperacaoS = "z";
                        if (local.GrImpAgenteS.CompareTo("z") > 0) local.GrImpAgenteS = "z";
                        if (local.GrImpProdS.CompareTo("z") > 0) local.GrImpProdS = "z";
                        if (local.NCMS.CompareTo("z") > 0) local.NCMS = "z";
                        if (local.FilialS.CompareTo("z") > 0) local.FilialS = "z";
                        if (local.RegiaoFiscalOrigemS.CompareTo("z") > 0) local.RegiaoFiscalOrigemS = "z";
                        if (local.RegiaoFiscalDestinoS.CompareTo("z") > 0) local.RegiaoFiscalDestinoS = "z";
                        if (local.TransacaoS.CompareTo("z") > 0) local.TransacaoS = "z";
                        if (local.GrupoS.CompareTo("z") > 0) local.GrupoS = "z";
                        if (local.ProdutoS.CompareTo("z") > 0) local.ProdutoS = "z";
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.NCMReduzidaS.CompareTo("z") > 0) local.NCMReduzidaS = "z";
                        if (local.TipoAgenteS.CompareTo("z") > 0) local.TipoAgenteS = "z";
                        if (local.CestS.CompareTo("z") > 0) local.CestS = "z";
                    }
                    // No row was read: the missing code is reported as a message instead of an
                    // exception, so callers must check the returned string.
                    if (!podeLer)
                    {
                        retorno = "Não existe regra de CFOP " + local.Codigo;
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("RegraCFOPDAL - Falha na leitura de regra de CFOP. " + error.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block disposes the
                    // connection again afterwards, which is harmless for an already closed
                    // SqlConnection.
                    if (dr != null)
                    {
                        dr.Close();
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
        /// Quick existence test. It counts rows with the given Codigo and returns "Não Existe" when
        /// there are none, and an empty string when at least one exists. Incluir, Alterar and
        /// Excluir therefore read an empty result as "the rule is present".
        /// </summary>
        public static string Ler(string x)
        {
            string retorno = "";

            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    comm.CommandText = "select count(*) from FiltrosCFOP where Codigo = @Codigo ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // ExecuteScalar returns the first column of the first row; count(*) comes back
                    // as a SQL int, so the unboxing cast to int matches.
                    int existe = (int)comm.ExecuteScalar();
                    if (existe == 0)
                    {
                        retorno = "Não Existe";
                    }

                }
                catch (Exception error)
                {
                    throw new Exception("CFOPRegraDAL - Falha na leitura rápida de regra de CFOP. \n" + error.Message);

                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Validates the rule, refuses a Codigo that already exists, then inserts one row and logs
        /// it in the same TransactionScope. Returns the empty string from Consistir on success;
        /// every failure surfaces as an exception rather than as a message, unlike Ler.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.RegraCFOP local)
        {
            string retorno = Consistir(local);
            // Consistir gathers all validation messages in one pass, so the exception lists every
            // invalid field, each on its own line.
            if (!retorno.Equals(""))
            {
                throw new Exception("RegraCFOPDAL - Erros detectados. \n" + retorno);
            }
            else
            {
                // Ler(string) returns "" when the code is found, so an empty result here means a
                // duplicate. This check runs on its own connection before the transaction scope
                // below is opened.
                if (Ler(local.Codigo).Equals(""))
                {
                    throw new Exception("RegraCFOPDAL - Já existe a regra.\n");
                }
            }
            // ReadCommitted with a 60 second timeout. If the scope is disposed without Complete,
            // because the insert or the log call threw, the work enlisted in it is rolled back.
            TransactionOptions transactionOptions;
            transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // TransactionScopeOption.Required joins an ambient transaction when the caller already
            // has one; the final outcome is then decided by that outer scope.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it enlists in the
                        // ambient transaction.
                        conn.Open();

                        try
                        {
                            string sql = "";
                            // An insert pairs columns and values by position, so the values list
                            // below must keep exactly this column order.
                            sql += " insert into FiltrosCFOP ( ";
                            sql += " FiltrosCFOP.Empresa, ";
                            sql += " FiltrosCFOP.Codigo, ";
                            sql += " FiltrosCFOP.Fato, ";
                            sql += " FiltrosCFOP.CFOP,  ";
                            sql += " FiltrosCFOP.Ordem,  ";
                            sql += " FiltrosCFOP.Nome, ";
                            sql += " FiltrosCFOP.AgenteI, ";
                            sql += " FiltrosCFOP.AgenteS, ";
                            sql += " FiltrosCFOP.NatOperacaoI, ";
                            sql += " FiltrosCFOP.NatOperacaoS, ";
                            sql += " FiltrosCFOP.GrImpAgenteI, ";
                            sql += " FiltrosCFOP.GrImpAgenteS, ";
                            sql += " FiltrosCFOP.GrImpProdI, ";
                            sql += " FiltrosCFOP.GrImpProdS, ";
                            sql += " FiltrosCFOP.NBMI, ";
                            sql += " FiltrosCFOP.NBMS, ";
                            sql += " FiltrosCFOP.FilialI, ";
                            sql += " FiltrosCFOP.FilialS, ";
                            sql += " FiltrosCFOP.RegiaoFiscalOrigemI, ";
                            sql += " FiltrosCFOP.RegiaoFiscalOrigemS, ";
                            sql += " FiltrosCFOP.RegiaoFiscalDestinoI, ";
                            sql += " FiltrosCFOP.RegiaoFiscalDestinoS, ";
                            sql += " FiltrosCFOP.FormaNegociacaoI, ";
                            sql += " FiltrosCFOP.FormaNegociacaoS, ";
                            sql += " FiltrosCFOP.GrupoI, ";
                            sql += " FiltrosCFOP.GrupoS, ";
                            sql += " FiltrosCFOP.ProdutoI, ";
                            sql += " FiltrosCFOP.ProdutoS, ";
                            sql += " FiltrosCFOP.NaturezaI, ";
                            sql += " FiltrosCFOP.NaturezaS, ";
                            sql += " FiltrosCFOP.Edicao,";
                            sql += " FiltrosCFOP.Operador, ";
                            sql += " FiltrosCFOP.NBMReduzidaI, ";
                            sql += " FiltrosCFOP.NBMReduzidaS, ";
                            sql += " FiltrosCFOP.CestI, ";
                            sql += " FiltrosCFOP.CestS, ";
                            sql += " FiltrosCFOP.TipoAgenteI, ";
                            sql += " FiltrosCFOP.TipoAgenteS ";
                            sql += " ) values ( ";
                            // Empresa is written as the literal '001' for every rule. It is not
                            // part of the model, and Alterar does not touch it.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @Fato, ";
                            sql += " @CFOP, ";
                            sql += " @Ordem, ";
                            sql += " @Nome, ";
                            sql += " @AgenteI, ";
                            sql += " @AgenteS, ";
                            sql += " @NatOperacaoI, ";
                            sql += " @NatOperacaoS, ";
                            sql += " @GrImpAgenteI, ";
                            sql += " @GrImpAgenteS, ";
                            sql += " @GrImpProdI, ";
                            sql += " @GrImpProdS, ";
                            sql += " @NBMI, ";
                            sql += " @NBMS, ";
                            sql += " @FilialI, ";
                            sql += " @FilialS, ";
                            sql += " @RegiaoFiscalOrigemI, ";
                            sql += " @RegiaoFiscalOrigemS, ";
                            sql += " @RegiaoFiscalDestinoI, ";
                            sql += " @RegiaoFiscalDestinoS, ";
                            sql += " @FormaNegociacaoI, ";
                            sql += " @FormaNegociacaoS, ";
                            sql += " @GrupoI, ";
                            sql += " @GrupoS, ";
                            sql += " @ProdutoI, ";
                            sql += " @ProdutoS, ";
                            sql += " @NaturezaI, ";
                            sql += " @NaturezaS, ";
                            // Edicao gets the local clock formatted as yyyyMMddHHmmssff, a
                            // 16-digit string ending in hundredths of a second. It is concatenated
                            // into the SQL text rather than passed as a parameter.
                            sql += " '" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @NBMReduzidaI, ";
                            sql += " @NBMReduzidaS, ";
                            sql += " @CestI, ";
                            sql += " @CestS, ";
                            sql += " @TipoAgenteI, ";
                            sql += " @TipoAgenteS ";
                            sql += " ) ";

                            comm.CommandText = sql;
                            // Parametrizar supplies every @ placeholder except @Operador, which is
                            // added next. A placeholder left without a parameter makes
                            // ExecuteNonQuery fail with a SqlException about an undeclared
                            // variable.
                            Parametrizar(comm, local);
                            // A null operator code is sent as an empty string.
                            comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            comm.ExecuteNonQuery();
                            // The log entry is written before Complete, so it sits inside the same
                            // scope and a failure there also cancels the insert. The action code
                            // is INCL; Alterar uses ALTE and Excluir EXCL.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CFOP", local.Codigo, "INCL", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception error)
                        {
                            // Any failure, including a constraint violation raised by the
                            // database, is rethrown as a plain Exception carrying the inner
                            // message text after this prefix.
                            throw new Exception("RegraCFOPDAL - Falha na inclusão de regra de CFOP. " + error.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites every column of an existing rule except Codigo and Empresa, matching on Codigo.
        /// It follows the same sequence as Incluir: validate, check existence through Ler(string),
        /// then update and log inside one scope.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.RegraCFOP local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("RegraCFOPDAL - Erros detectados. \n" + retorno);
            }
            else
            {
                // Here a non-empty result from Ler(string) means the code is absent, so the update
                // is refused before any transaction is opened.
                if (!Ler(local.Codigo).Equals(""))
                {
                    throw new Exception("RegraCFOPDAL - Não existe a regra.");
                }
            }
            TransactionOptions transactionOptions;
            transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();

                        try
                        {
                            string sql = "";
                            // @Codigo, added by Parametrizar, appears only in the where clause, so
                            // the key itself is never changed. If no row matches when the
                            // statement runs, the update affects zero rows and raises no error.
                            sql += " update FiltrosCFOP set ";
                            sql += " Fato = @Fato, ";
                            sql += " CFOP = @CFOP, ";
                            sql += " Ordem = @Ordem, ";
                            sql += " Nome = @Nome, ";
                            sql += " AgenteI = @AgenteI, ";
                            sql += " AgenteS = @AgenteS, ";
                            sql += " NatOperacaoI = @NatOperacaoI, ";
                            sql += " NatOperacaoS = @NatOperacaoS, ";
                            sql += " GrImpAgenteI = @GrImpAgenteI, ";
                            sql += " GrImpAgenteS = @GrImpAgenteS, ";
                            sql += " GrImpProdI = @GrImpProdI, ";
                            sql += " GrImpProdS = @GrImpProdS, ";
                            sql += " NBMI = @NBMI, ";
                            sql += " NBMS = @NBMS, ";
                            sql += " FilialI = @FilialI, ";
                            sql += " FilialS = @FilialS, ";
                            sql += " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            sql += " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            sql += " RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, ";
                            sql += " RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, ";
                            sql += " FormaNegociacaoI = @FormaNegociacaoI, ";
                            sql += " FormaNegociacaoS = @FormaNegociacaoS, ";
                            sql += " GrupoI = @GrupoI, ";
                            sql += " GrupoS = @GrupoS, ";
                            sql += " ProdutoI = @ProdutoI, ";
                            sql += " ProdutoS = @ProdutoS, ";
                            sql += " NaturezaI = @NaturezaI, ";
                            sql += " NaturezaS = @NaturezaS, ";
                            // Edicao is refreshed from the local clock on every save, in the same
                            // 16-digit format as Incluir.
                            sql += " Edicao = '" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " NBMReduzidaI = @NBMReduzidaI, ";
                            sql += " NBMReduzidaS = @NBMReduzidaS, ";
                            sql += " CestI = @CestI, ";
                            sql += " CestS = @CestS, ";
                            sql += " TipoAgenteI = @TipoAgenteI, ";
                            sql += " TipoAgenteS = @TipoAgenteS ";
                            sql += " where Codigo = @Codigo ";
                            comm.CommandText = sql;
                            comm.Connection = conn;
                            Parametrizar(comm, local);
                            comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            comm.ExecuteNonQuery();
                            // Logged inside the scope before Complete, so a logging failure also
                            // undoes the update.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CFOP", local.Codigo, "ALTE", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("CFOPRegraDAL - Falha na alteração de regra CFOP. " + error.Message);

                        }

                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the rule with the given Codigo after checking that it exists. Unlike Incluir and
        /// Alterar it runs no Consistir validation, so only local.Codigo is read from the model.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.RegraCFOP local)
        {
            string retorno = "";
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegraCFOPDAL - Não existe a regra.");
            }
            TransactionOptions transactionOptions;
            transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // The parameter is named @Codigo1 here; the name only has to match the
                            // placeholder in this command text.
                            comm.CommandText = " delete from FiltrosCFOP where Codigo = @Codigo1 ";
                            comm.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
                            comm.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CFOP", local.Codigo, "EXCL", local.Codigo);
                            transaction.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("CFOPRegraDAL - Falha na exclusão de regra de CFOP. " + error.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the five field checks in turn and concatenates their messages; each message ends
        /// with a newline, so an empty result means every check passed. Only Codigo, Fato, Nome,
        /// Ordem and the CFOP code are checked, and the I/S range bounds are saved as given. For
        /// example, when both Codigo and Nome fail, the result holds the 'Código inválido.' line
        /// followed by the 'Nome inválido.' line.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.RegraCFOP local)
        {
            string retorno = "";
            try
            {
                retorno += ConsistirCodigo(local.Codigo);
                retorno += ConsistirFato(local.Fato);
                retorno += ConsistirNome(local.Nome);
                retorno += ConsistirOrdem(local.Ordem);
                retorno += ConsistirCFOP(local.CFOP.Codigo);

            }
            catch (Exception error)
            {
                // Exceptions from the helpers, for instance a NullReferenceException from a null
                // CFOP object or one thrown inside CFOPDAL.Consistir, are rewrapped with the
                // 'CFOPRegraDAL' prefix.
                throw new Exception("CFOPRegraDAL - Falha na consistência de regra de CFOP. " + error.Message);
            }
            return retorno;

        }

        /// <summary>
        /// Rejects a code that, after Servico.Util.LimparCaracteres, is empty, a single space,
        /// longer than six characters, or sorts after "z" under culture-sensitive CompareTo. The
        /// cleaned value is used only for this check and the message; the model keeps the original
        /// string. For example, a cleaned code of "1234567" has length 7 and yields 'Código
        /// inválido. 1234567' followed by a newline.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            if (x.Equals("") || x.Equals(" ") || x.Length > 6 || x.Length < 1 || x.CompareTo("z") > 0)
            {
                retorno = "Código inválido. " + x + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// The accepted values are the pipe-separated list PDV, SF, SC, SI, ST, EF, EC, EI and ET.
        /// Any non-empty answer from Servico.Util.ConsistirFaixa counts as invalid and is replaced
        /// by this class's own message.
        /// </summary>
        public static string ConsistirFato(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "PDV|SF|SC|SI|ST|EF|EC|EI|ET").Equals(""))
                retorno = "Fato inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Delegates to Servico.Util.ConsistirAlfa with 45 as its numeric argument; a non-empty
        /// answer becomes a message that echoes the trimmed name.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 45).Equals(""))
                retorno = "Nome inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Same pattern, using Servico.Util.ConsistirAlfaBranco with 6 as its numeric argument.
        /// </summary>
        public static string ConsistirOrdem(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals(""))
                retorno = "Ordem inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Defers to CFOPDAL.Consistir for the CFOP code itself; that method's own message is
        /// discarded and replaced by one naming the code.
        /// </summary>
        public static string ConsistirCFOP(string x)
        {
            string retorno = "";
            if (!CFOPDAL.Consistir(x).Equals(""))
                retorno = "CFOP inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static void Parametrizar(SqlCommand comando, Modelo.Cadastro.RegraCFOP local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@CFOP", local.CFOP.Codigo));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@AgenteI", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@AgenteS", local.AgenteS));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoI", local.NatOperacaoI));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoS", local.NatOperacaoS));
            comando.Parameters.Add(new SqlParameter("@GrImpAgenteI", local.GrImpAgenteI));
            comando.Parameters.Add(new SqlParameter("@GrImpAgenteS", local.GrImpAgenteS));
            comando.Parameters.Add(new SqlParameter("@GrImpProdI", local.GrImpProdI));
            comando.Parameters.Add(new SqlParameter("@GrImpProdS", local.GrImpProdS));
            comando.Parameters.Add(new SqlParameter("@NBMI", local.NCMI));
            comando.Parameters.Add(new SqlParameter("@NBMS", local.NCMS));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoI", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoS", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoI", local.TransacaoI));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoS", local.TransacaoS));
            comando.Parameters.Add(new SqlParameter("@GrupoI", local.GrupoI));
            comando.Parameters.Add(new SqlParameter("@GrupoS", local.GrupoS));
            comando.Parameters.Add(new SqlParameter("@ProdutoI", local.ProdutoI));
            comando.Parameters.Add(new SqlParameter("@ProdutoS", local.ProdutoS));
            comando.Parameters.Add(new SqlParameter("@NaturezaI", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@NaturezaS", local.NaturezaS));
            comando.Parameters.Add(new SqlParameter("@NBMReduzidaI", local.NCMReduzidaI));
            comando.Parameters.Add(new SqlParameter("@NBMReduzidaS", local.NCMReduzidaS));
            comando.Parameters.Add(new SqlParameter("@CestI", local.CestI));
            comando.Parameters.Add(new SqlParameter("@CestS", local.CestS));
            comando.Parameters.Add(new SqlParameter("@TipoAgenteI", local.TipoAgenteI));
            comando.Parameters.Add(new SqlParameter("@TipoAgenteS", local.TipoAgenteS));            
        }

        /// <summary>
        /// Works out the header CFOP of a movement. It fills a new RegraCFOP with the movement's
        /// fato, agent type and tax group, branch code, origin region taken from the branch and
        /// destination region taken from the agent, transaction, natureza and TipoNota.
        /// Integrar(RegraCFOP) then picks a rule, and the resulting code is written back to
        /// mv.CFOP.Codigo.
        /// </summary>
        public static void Integrar(MV mv)
        {
            var filtroCFOP = new Modelo.Cadastro.RegraCFOP();
            // Seeding with the movement's current code means that, when the query finds no row, it
            // does not overwrite the code. The message Integrar returns is not inspected here.
            filtroCFOP.CFOP.Codigo = mv.CFOP.Codigo;
            filtroCFOP.Fato = mv.Fato;
            filtroCFOP.TipoAgente = mv.Agente.Tipo;
            filtroCFOP.GrImpAgente = mv.Agente.CodGrupoImposto;
            // mv.Filial is cast to Agente to reach the branch's code and fiscal region; the cast
            // throws InvalidCastException if the object is not an Agente.
            filtroCFOP.Filial = ((Agente)mv.Filial).Codigo;
            filtroCFOP.RegiaoFiscalOrigem = ((Agente)mv.Filial).CodRegiaoFiscal;
            filtroCFOP.RegiaoFiscalDestino = mv.Agente.CodRegiaoFiscal;
            filtroCFOP.Transacao = mv.Transacao.Codigo;
            filtroCFOP.Natureza = mv.Natureza.Codigo;
            // An empty Produto makes Integrar(RegraCFOP) leave out the NCM, reduced NCM, group,
            // product, product tax group and Cest clauses, so header lookups match rules whatever
            // their product ranges.
            filtroCFOP.Produto = "";
            // TipoNota is tested against each rule's NatOperacaoI..NatOperacaoS range.
            filtroCFOP.NatOperacao = mv.TipoNota;
            Integrar(filtroCFOP);
            mv.CFOP.Codigo = filtroCFOP.CFOP.Codigo;
        }

        /// <summary>
        /// Item-level variant. It uses the same header context as Integrar(MV) plus the item's
        /// product code, NCM, group, product tax group and Cest, and writes the result to
        /// item.CFOP.Codigo. A product with an empty code falls back to the header-level query.
        /// </summary>
        public static void Integrar(MV mv, MVItem item)
        {
            var filtroCFOP = new Modelo.Cadastro.RegraCFOP();
            // Seeded from the item rather than the movement, so an item for which no rule matches
            // keeps its own code.
            filtroCFOP.CFOP.Codigo = item.CFOP.Codigo;
            filtroCFOP.Fato = mv.Fato;
            filtroCFOP.TipoAgente = mv.Agente.Tipo;
            filtroCFOP.GrImpAgente = mv.Agente.CodGrupoImposto;
            filtroCFOP.Filial = ((Agente)mv.Filial).Codigo;
            filtroCFOP.RegiaoFiscalOrigem = ((Agente)mv.Filial).CodRegiaoFiscal;
            filtroCFOP.RegiaoFiscalDestino = mv.Agente.CodRegiaoFiscal;
            filtroCFOP.Transacao = mv.Transacao.Codigo;
            filtroCFOP.Natureza = mv.Natureza.Codigo;
            filtroCFOP.Produto = item.Produto.Codigo;
            filtroCFOP.NCM = item.Produto.NCM.Codigo;
            filtroCFOP.Grupo = item.Produto.Grupo.Codigo;
            filtroCFOP.GrImpProd = item.Produto.GrupoImposto.Codigo;
            filtroCFOP.Cest = item.Produto.CodCest;
            filtroCFOP.NatOperacao = mv.TipoNota;
            Integrar(filtroCFOP);
            item.CFOP.Codigo = filtroCFOP.CFOP.Codigo;
        }

        /// <summary>
        /// Order header variant. It takes the same fields as Integrar(MV), but NatOperacao is fixed
        /// to "N" instead of coming from a note type.
        /// </summary>
        public static void Integrar(Pedido pedido)
        {
            var filtroCFOP = new Modelo.Cadastro.RegraCFOP();
            filtroCFOP.CFOP.Codigo = pedido.CFOP.Codigo;
            filtroCFOP.Fato = pedido.Fato;
            filtroCFOP.TipoAgente = pedido.Agente.Tipo;
            filtroCFOP.GrImpAgente = pedido.Agente.CodGrupoImposto;
            filtroCFOP.Filial = ((Agente)pedido.Filial).Codigo;
            filtroCFOP.RegiaoFiscalOrigem = ((Agente)pedido.Filial).CodRegiaoFiscal;
            filtroCFOP.RegiaoFiscalDestino = pedido.Agente.CodRegiaoFiscal;
            filtroCFOP.Transacao = pedido.Transacao.Codigo;
            filtroCFOP.Natureza = pedido.Natureza.Codigo;
            filtroCFOP.Produto = "";
            filtroCFOP.NatOperacao = "N";
            Integrar(filtroCFOP);
            pedido.CFOP.Codigo = filtroCFOP.CFOP.Codigo;
        }

        /// <summary>
        /// Order item variant. item is cast to MVItem at each use to reach CFOP and Produto, so it
        /// must be convertible to MVItem or the cast throws.
        /// </summary>
        public static void Integrar(Pedido pedido, PedidoItem item)
        {
            var filtroCFOP = new Modelo.Cadastro.RegraCFOP();
            filtroCFOP.CFOP.Codigo = ((MVItem)item).CFOP.Codigo;
            filtroCFOP.Fato = pedido.Fato;
            filtroCFOP.TipoAgente = pedido.Agente.Tipo;
            filtroCFOP.GrImpAgente = pedido.Agente.CodGrupoImposto;
            filtroCFOP.Filial = ((Agente)pedido.Filial).Codigo;
            filtroCFOP.RegiaoFiscalOrigem = ((Agente)pedido.Filial).CodRegiaoFiscal;
            filtroCFOP.RegiaoFiscalDestino = pedido.Agente.CodRegiaoFiscal;
            filtroCFOP.Transacao = pedido.Transacao.Codigo;
            filtroCFOP.Natureza = pedido.Natureza.Codigo;
            filtroCFOP.Produto = ((MVItem)item).Produto.Codigo;
            filtroCFOP.NCM = ((MVItem)item).Produto.NCM.Codigo;
            filtroCFOP.Grupo = ((MVItem)item).Produto.Grupo.Codigo;
            filtroCFOP.GrImpProd = ((MVItem)item).Produto.GrupoImposto.Codigo;
            filtroCFOP.Cest = ((MVItem)item).Produto.CodCest;
            // Fixed to "N" as in Integrar(Pedido).
            filtroCFOP.NatOperacao = "N";
            Integrar(filtroCFOP);
            ((MVItem)item).CFOP.Codigo = filtroCFOP.CFOP.Codigo;
        }

        /// <summary>
        /// Finds the first row whose Fato equals regra.Fato and whose every I..S range contains the
        /// matching context value, ordered by Ordem then Codigo, and copies that row's Codigo and
        /// CFOP into regra. Returns "" on a match and a message otherwise. Example: rule A (Ordem
        /// "1", FilialI "001", FilialS "005") and rule B (Ordem "2", FilialI "001", FilialS "999")
        /// both cover branch "003", so A wins; branch "006" fits only B.
        /// </summary>
        public static string Integrar(Modelo.Cadastro.RegraCFOP regra)
        {
            string retorno = "";
            string sql = "";
            sql += " select top 1 ";
            sql += " FiltrosCFOP.Codigo, ";
            sql += " FiltrosCFOP.CFOP ";
            sql += " from FiltrosCFOP ";
            sql += " where FiltrosCFOP.Fato = @Fato ";
            sql += "   and @Agente between FiltrosCFOP.AgenteI and FiltrosCFOP.AgenteS ";
            sql += "   and @TipoAgente between FiltrosCFOP.TipoAgenteI and FiltrosCFOP.TipoAgenteS ";
            sql += "   and @TipoNota between FiltrosCFOP.NatOperacaoI and FiltrosCFOP.NatOperacaoS ";
            sql += "   and @GrImpAgente between FiltrosCFOP.GrImpAgenteI and FiltrosCFOP.GrImpAgenteS ";
            sql += "   and @Filial between FiltrosCFOP.FilialI and FiltrosCFOP.FilialS ";
            sql += "   and @RegiaoFiscalOrigem between FiltrosCFOP.RegiaoFiscalOrigemI and FiltrosCFOP.RegiaoFiscalOrigemS ";
            sql += "   and @RegiaoFiscalDestino between FiltrosCFOP.RegiaoFiscalDestinoI and FiltrosCFOP.RegiaoFiscalDestinoS ";
            sql += "   and @Transacao between FiltrosCFOP.FormaNegociacaoI and FiltrosCFOP.FormaNegociacaoS ";
            sql += "   and @Natureza between FiltrosCFOP.NaturezaI and FiltrosCFOP.NaturezaS ";

            // Product clauses apply only when a product code is given. Their parameters are added
            // under the same test below, so the two conditions must stay identical or the command
            // will reference undeclared variables.
            if (!regra.Produto.Equals(""))
            {
                sql += "   and @NCM between FiltrosCFOP.NBMI and FiltrosCFOP.NBMS ";
                sql += "   and @NCMReduzida between FiltrosCFOP.NBMReduzidaI and FiltrosCFOP.NBMReduzidaS ";
                sql += "   and @Grupo between FiltrosCFOP.GrupoI and FiltrosCFOP.GrupoS ";
                sql += "   and @Produto between FiltrosCFOP.ProdutoI and FiltrosCFOP.ProdutoS ";
                sql += "   and @GrImpProd between FiltrosCFOP.GrImpProdI and FiltrosCFOP.GrImpProdS ";
                sql += "   and @Cest between FiltrosCFOP.CestI and FiltrosCFOP.CestS ";
            }
            // Lowest Ordem wins and Codigo breaks ties; with top 1 the loop below reads at most
            // one row.
            sql += " order by FiltrosCFOP.Ordem, FiltrosCFOP.Codigo ";

            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {

                    comm.CommandText = sql;
                    comm.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                    comm.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                    comm.Parameters.Add(new SqlParameter("@TipoAgente", regra.TipoAgente));
                    comm.Parameters.Add(new SqlParameter("@TipoNota", regra.NatOperacao));
                    comm.Parameters.Add(new SqlParameter("@GrImpAgente", regra.GrImpAgente));
                    comm.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    comm.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                    comm.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", regra.RegiaoFiscalDestino));
                    comm.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                    comm.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));
                    if (!regra.Produto.Equals(""))
                    {
                        comm.Parameters.Add(new SqlParameter("@NCM", regra.NCM));
                        comm.Parameters.Add(new SqlParameter("@NCMReduzida", regra.NCMReduzida));
                        comm.Parameters.Add(new SqlParameter("@Grupo", regra.Grupo));
                        comm.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                        comm.Parameters.Add(new SqlParameter("@GrImpProd", regra.GrImpProd));
                        comm.Parameters.Add(new SqlParameter("@Cest", regra.Cest));
                    }
                    dr = comm.ExecuteReader();
                    bool podeLer = false;
                    while (dr.Read())
                    {
                        podeLer = true;
                        // Codigo and CFOP are copied untrimmed, unlike in Ler(RegraCFOP).
                        regra.Codigo = dr["Codigo"].ToString();
                        regra.CFOP.Codigo = dr["CFOP"].ToString();
                    }

                    // No rule fits: regra keeps the CFOP code it was seeded with, and the message
                    // is returned rather than thrown.
                    if (!podeLer)
                    {
                        retorno = "Não existe regra que defina o CFOP para este contexto.";
                    }

                    // Called whether or not a rule matched, with regra.CFOP holding whichever code
                    // it now has. An exception from it is wrapped just like a query failure.
                    CFOPDAL.Ler(regra.CFOP);
                }
                catch (Exception error)
                {
                    throw new Exception("CFOPRegraDAL - Falha na integração de CFOP. \n" + error.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }

    }

}
