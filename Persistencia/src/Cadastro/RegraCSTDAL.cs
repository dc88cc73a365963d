/*
 * Reads, checks, saves and applies the CST rules kept in the FiltrosCST table, where each rule
 * pairs a tax and a fact code with a CST code and a set of lower (I) and upper (S) bounds for the
 * attributes of a document item. Incluir and Alterar first run Consistir, then use Ler(string) as
 * an existence test, and only then write inside a TransactionScope that also covers the LogDAL
 * entry. Integrar(MV, MVItem) and Integrar(Pedido, PedidoItem) build a search key from a document
 * and one of its items, call Integrar(RegraCST) once per tax code, and copy the resolved CST codes
 * back onto the item. Every method is static and opens its own connection from Parametro.Conexao,
 * so calls share no state apart from the operator code read from Comum.CodOperador.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Cadastro;
using Servico;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Holds no fields; every method gets what it needs through its arguments, Parametro.Conexao
    /// and Comum.CodOperador.
    /// </summary>
    public class RegraCSTDAL
    {
        /// <summary>
        /// Loads the rule whose Codigo equals local.Codigo into the same object and returns an
        /// empty string when it is found, or a "Não existe regra CST" message when it is not; a
        /// missing rule leaves the object's fields as they were.
        /// </summary>
        public static string Ler(RegraCST local)
        {
            // An empty result means the rule was found; callers test it with Equals("").
            String result = "";

            String sql = "";
            String sqlWhere = "";

            // Declared outside the try so the finally block can close it even when ExecuteReader
            // or a field read throws.
            SqlDataReader reader = null;

            // conn.Open runs before the try, so a connection failure reaches the caller as the
            // original exception, without the "Falha na leitura" prefix added by the catch below.
            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                // Abrindo a conexao com o banco.
                conn.Open();

                SqlCommand comando = conn.CreateCommand();

                comando.Connection = conn;

                try
                {
                    // Codigo is the only filter, and top 1 means the loop below runs at most once.
                    sql += " select top 1 ";
                    sql += " FiltrosCST.Codigo, ";
                    sql += " FiltrosCST.Fato, ";
                    sql += " FiltrosCST.Imposto, ";
                    sql += " FiltrosCST.CST, ";
                    sql += " FiltrosCST.Ordem,  ";
                    sql += " FiltrosCST.Nome, ";
                    sql += " FiltrosCST.AgenteI, ";
                    sql += " FiltrosCST.AgenteS, ";
                    sql += " FiltrosCST.NatOperacaoI, ";
                    sql += " FiltrosCST.NatOperacaoS, ";
                    sql += " FiltrosCST.GrImpAgenteI, ";
                    sql += " FiltrosCST.GrImpAgenteS, ";
                    sql += " FiltrosCST.GrImpProdI, ";
                    sql += " FiltrosCST.GrImpProdS, ";
                    sql += " FiltrosCST.NBMI, ";
                    sql += " FiltrosCST.NBMS, ";
                    sql += " FiltrosCST.CFOPI, ";
                    sql += " FiltrosCST.CFOPS, ";
                    sql += " FiltrosCST.OperadorI, ";
                    sql += " FiltrosCST.OperadorS, ";
                    sql += " FiltrosCST.DestinacaoI, ";
                    sql += " FiltrosCST.DestinacaoS, ";
                    sql += " FiltrosCST.FilialI, ";
                    sql += " FiltrosCST.FilialS, ";
                    sql += " FiltrosCST.RegiaoFiscalOrigemI, ";
                    sql += " FiltrosCST.RegiaoFiscalOrigemS, ";
                    sql += " FiltrosCST.RegiaoFiscalDestinoI, ";
                    sql += " FiltrosCST.RegiaoFiscalDestinoS, ";
                    sql += " FiltrosCST.FormaNegociacaoI, ";
                    sql += " FiltrosCST.FormaNegociacaoS, ";
                    sql += " FiltrosCST.LocalFatI, ";
                    sql += " FiltrosCST.LocalFatS, ";
                    sql += " FiltrosCST.GrupoI, ";
                    sql += " FiltrosCST.GrupoS, ";
                    sql += " FiltrosCST.ProdutoI, ";
                    sql += " FiltrosCST.ProdutoS, ";
                    sql += " FiltrosCST.NaturezaI, ";
                    sql += " FiltrosCST.NaturezaS, ";
                    sql += " FiltrosCST.Edicao, ";
                    sql += " FiltrosCST.Operador, ";
                    sql += " FiltrosCST.CestI, ";
                    sql += " FiltrosCST.CestS, ";
                    sql += " FiltrosCST.TipoContribuinteI, ";
                    sql += " FiltrosCST.TipoContribuinteS ";
                    sql += " from FiltrosCST ";
                    sql += " where FiltrosCST.Codigo = @Codigo ";

                    comando.CommandText = sql;

                    // local.Codigo is used as the key here and then overwritten by the trimmed
                    // value read back from the row.
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = comando.ExecuteReader();

                    // Set inside the loop so the code after it can tell "no row" apart from a row
                    // whose columns are all blank.
                    bool resultado = false;

                    while (reader.Read())
                    {
                        resultado = true;

                        // DBNull.ToString() returns an empty string, so a NULL column becomes ""
                        // here instead of throwing, and Trim strips the padding that fixed-width
                        // columns carry.
                        local.Codigo = reader["Codigo"].ToString().Trim();
                        local.Fato = reader["Fato"].ToString().Trim();
                        local.Imposto = reader["Imposto"].ToString().Trim();
                        local.CST = reader["CST"].ToString().Trim();
                        local.Ordem = reader["Ordem"].ToString().Trim();
                        local.Nome = reader["Nome"].ToString().Trim();
                        local.AgenteI = reader["AgenteI"].ToString().Trim();
                        local.AgenteS = reader["AgenteS"].ToString().Trim();
                        local.NatOperacaoI = reader["NatOperacaoI"].ToString().Trim();
                        local.NatOperacaoS = reader["NatOperacaoS"].ToString().Trim();
                        local.GrImpAgenteI = reader["GrImpAgenteI"].ToString().Trim();
                        local.GrImpAgenteS = reader["GrImpAgenteS"].ToString().Trim();
                        local.GrImpProdI = reader["GrImpProdI"].ToString().Trim();
                        local.GrImpProdS = reader["GrImpProdS"].ToString().Trim();
                        // Several columns and properties use different names: NBMI/NBMS fill
                        // NCMI/NCMS, FormaNegociacaoI/S fill TransacaoI/S and LocalFatI/S fill
                        // LocalFaturamentoI/S. Parametrizar applies the same mapping in the other
                        // direction, so both places must change together.
                        local.NCMI = reader["NBMI"].ToString().Trim();
                        local.NCMS = reader["NBMS"].ToString().Trim();
                        local.CFOPI = reader["CFOPI"].ToString().Trim();
                        local.CFOPS = reader["CFOPS"].ToString().Trim();
                        local.OperadorI = reader["OperadorI"].ToString().Trim();
                        local.OperadorS = reader["OperadorS"].ToString().Trim();
                        local.DestinacaoI = reader["DestinacaoI"].ToString().Trim();
                        local.DestinacaoS = reader["DestinacaoS"].ToString().Trim();
                        local.FilialI = reader["FilialI"].ToString().Trim();
                        local.FilialS = reader["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = reader["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = reader["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = reader["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = reader["RegiaoFiscalDestinoS"].ToString().Trim();
                        local.TransacaoI = reader["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = reader["FormaNegociacaoS"].ToString().Trim();
                        local.LocalFaturamentoI = reader["LocalFatI"].ToString().Trim();
                        local.LocalFaturamentoS = reader["LocalFatS"].ToString().Trim();
                        local.GrupoI = reader["GrupoI"].ToString().Trim();
                        local.GrupoS = reader["GrupoS"].ToString().Trim();
                        local.ProdutoI = reader["ProdutoI"].ToString().Trim();
                        local.ProdutoS = reader["ProdutoS"].ToString().Trim();
                        local.NaturezaI = reader["NaturezaI"].ToString().Trim();
                        local.NaturezaS = reader["NaturezaS"].ToString().Trim();
                        local.CestI = reader["CestI"].ToString().Trim();
                        local.CestS = reader["CestS"].ToString().Trim();
                        local.TipoContribuinteI = reader["TipoContribuinteI"].ToString().Trim();
                        local.TipoContribuinteS = reader["TipoContribuinteS"].ToString().Trim();


                        // Each upper bound that compares greater than "z" is replaced by "z".
                        // CompareTo is a culture-sensitive comparison, so "zz" or "ZZZ" become
                        // "z", while "999" sorts before letters and stays as it is.
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.NatOperacaoS.CompareTo("z") > 0) local.NatOperacaoS = "z";
                        if (local.GrImpAgenteS.CompareTo("z") > 0) local.GrImpAgenteS = "z";
                        if (local.GrImpProdS.CompareTo("z") > 0) local.GrImpProdS = "z";
                        if (local.NCMS.CompareTo("z") > 0) local.NCMS = "z";
                        if (local.CFOPS.CompareTo("z") > 0) local.CFOPS = "z";
                        if (local.OperadorS.CompareTo("z") > 0) local.OperadorS = "z";
                        if (local.DestinacaoS.CompareTo("z") > 0) local.DestinacaoS = "z";
                        if (local.FilialS.CompareTo("z") > 0) local.FilialS = "z";
                        if (local.RegiaoFiscalOrigemS.CompareTo("z") > 0) local.RegiaoFiscalOrigemS = "z";
                        if (local.RegiaoFiscalDestinoS.CompareTo("z") > 0) local.RegiaoFiscalDestinoS = "z";
                        if (local.TransacaoS.CompareTo("z") > 0) local.TransacaoS = "z";
                        if (local.LocalFaturamentoS.CompareTo("z") > 0) local.LocalFaturamentoS = "z";
                        if (local.GrupoS.CompareTo("z") > 0) local.GrupoS = "z";
                        if (local.ProdutoS.CompareTo("z") > 0) local.ProdutoS = "z";
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.TipoContribuinteS.CompareTo("z") > 0) local.TipoContribuinteS = "z";
                        if (local.CestS.CompareTo("z") > 0) local.CestS = "z";
                    }

                    // Verificando o resultado 
                    if (!resultado)
                    {
                        // Reached only when the reader returned no row; the message carries the
                        // code that was searched for.
                        result = "Não existe regra CST " + local.Codigo;
                    }
                }
                catch (Exception ex)
                {
                    // Caso ocorra alguma excessão, será lançada uma nova excessão com a sua descrição.
                    throw new Exception("CSTRegraDAL - Falha na leitura de regra de CST. " + ex.Message);
                }
                finally
                {
                    // Fechando o DataReader
                    if (reader != null)
                    {
                        // Closing the reader first lets the connection close cleanly; the using
                        // block would also dispose the connection after this.
                        reader.Close();
                    }

                    // Fechando conexao com o banco.
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                // Returns "" when the rule was read, or the not-found message.
                return result;
            }
        }

        /// <summary>
        /// Counts the FiltrosCST rows with Codigo equal to x and returns "" when there is at least
        /// one, or "Não Existe" when there are none. Incluir, Alterar and Excluir read "" as "the
        /// rule exists".
        /// </summary>
        public static String Ler(String x)
        {
            // Variável de retorno
            String result = "";

            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                // Abrindo a conexao com o banco.
                conn.Open();

                // Criando o comando para executar a operacao no banco.
                SqlCommand comando = conn.CreateCommand();

                comando.Connection = conn;

                try
                {
                    // Contando as regras com o código informado.
                    comando.CommandText = "select count(*) from FiltrosCST where Codigo = @Codigo ";
                    // The command is new, so this clear only guarantees that @Codigo is the single
                    // parameter.
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", x));
                    // count(*) comes back from SQL Server as an int, which is why the direct cast
                    // to Int32 works.
                    Int32 intResultado = (Int32)comando.ExecuteScalar();

                    // Any count from one upward, duplicates included, counts as existing.
                    if (intResultado == 0)
                    {
                        result = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    // The exception is wrapped with a prefix and a line break, and the original
                    // message is kept after them.
                    throw new Exception("CSTRegraDAL - Falha na leitura rápida de regra de CST. " + "\n" + ex.Message);
                }
                finally
                {
                    // Fechando conexao com o banco.
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                // "" means the code exists and "Não Existe" means it does not.
                return result;
            }
        }

        /// <summary>
        /// Inserts a new rule. The order matters: validate with Consistir, refuse a code that
        /// already exists, then insert and log inside one transaction. Returns "" on success and
        /// throws on every failure.
        /// </summary>
        public static string Incluir(RegraCST local)
        {
            // Consistir joins one message per failed check, so any non-empty text means at least
            // one field is invalid and nothing is written.
            string result = Consistir(local);
            if (!result.Equals(""))
            {
                throw new Exception("RegraCSTDAL - Erros detectados. " + "\n" + result);
            }

            // Ler(string) returns "" when the code is found, so an empty answer here means a
            // duplicate and the insert is refused.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegraCSTDAL - Já existe a regra.");
            }

            // ReadCommitted with a 60-second timeout; if the scope has not been completed by then,
            // the transaction is aborted.
            TransactionOptions options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Required joins an ambient transaction if the caller already has one, so the insert
            // and the log then commit or roll back together with the caller's work.
            using (var escopo = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (var conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        // The connection is opened after the scope is created, which is what makes
                        // it enlist in the scope's transaction.
                        conn.Open();

                        try
                        {
                            string script = "";

                            // Every column is qualified with the table name; the VALUES list below
                            // must keep the same order and count as this column list.
                            script += " insert into FiltrosCST ( ";
                            script += " FiltrosCST.Empresa, ";
                            script += " FiltrosCST.Codigo, ";
                            script += " FiltrosCST.Fato, ";
                            script += " FiltrosCST.Imposto, ";
                            script += " FiltrosCST.CST,  ";
                            script += " FiltrosCST.Ordem,  ";
                            script += " FiltrosCST.Nome, ";
                            script += " FiltrosCST.AgenteI, ";
                            script += " FiltrosCST.AgenteS, ";
                            script += " FiltrosCST.NatOperacaoI, ";
                            script += " FiltrosCST.NatOperacaoS, ";
                            script += " FiltrosCST.GrImpAgenteI, ";
                            script += " FiltrosCST.GrImpAgenteS, ";
                            script += " FiltrosCST.GrImpProdI, ";
                            script += " FiltrosCST.GrImpProdS, ";
                            script += " FiltrosCST.NBMI, ";
                            script += " FiltrosCST.NBMS, ";
                            script += " FiltrosCST.CFOPI, ";
                            script += " FiltrosCST.CFOPS, ";
                            script += " FiltrosCST.OperadorI, ";
                            script += " FiltrosCST.OperadorS, ";
                            script += " FiltrosCST.DestinacaoI, ";
                            script += " FiltrosCST.DestinacaoS, ";
                            script += " FiltrosCST.FilialI, ";
                            script += " FiltrosCST.FilialS, ";
                            script += " FiltrosCST.RegiaoFiscalOrigemI, ";
                            script += " FiltrosCST.RegiaoFiscalOrigemS, ";
                            script += " FiltrosCST.RegiaoFiscalDestinoI, ";
                            script += " FiltrosCST.RegiaoFiscalDestinoS, ";
                            script += " FiltrosCST.FormaNegociacaoI, ";
                            script += " FiltrosCST.FormaNegociacaoS, ";
                            script += " FiltrosCST.LocalFatI, ";
                            script += " FiltrosCST.LocalFatS, ";
                            script += " FiltrosCST.GrupoI, ";
                            script += " FiltrosCST.GrupoS, ";
                            script += " FiltrosCST.ProdutoI, ";
                            script += " FiltrosCST.ProdutoS, ";
                            script += " FiltrosCST.NaturezaI, ";
                            script += " FiltrosCST.NaturezaS, ";
                            script += " FiltrosCST.Edicao,";
                            script += " FiltrosCST.Operador, ";
                            script += " FiltrosCST.CestI, ";
                            script += " FiltrosCST.CestS, ";
                            script += " FiltrosCST.TipoContribuinteI, ";
                            script += " FiltrosCST.TipoContribuinteS ";
                            script += " ) values ( ";
                            // Empresa is written as the fixed literal '001' rather than a
                            // parameter, so every rule inserted here gets that value.
                            script += " '001', ";
                            script += " @Codigo, ";
                            script += " @Fato, ";
                            script += " @Imposto, ";
                            script += " @CST, ";
                            script += " @Ordem, ";
                            script += " @Nome, ";
                            script += " @AgenteI, ";
                            script += " @AgenteS, ";
                            script += " @NatOperacaoI, ";
                            script += " @NatOperacaoS, ";
                            script += " @GrImpAgenteI, ";
                            script += " @GrImpAgenteS, ";
                            script += " @GrImpProdI, ";
                            script += " @GrImpProdS, ";
                            script += " @NBMI, ";
                            script += " @NBMS, ";
                            script += " @CFOPI, ";
                            script += " @CFOPS, ";
                            script += " @OperadorI, ";
                            script += " @OperadorS, ";
                            script += " @DestinacaoI, ";
                            script += " @DestinacaoS, ";
                            script += " @FilialI, ";
                            script += " @FilialS, ";
                            script += " @RegiaoFiscalOrigemI, ";
                            script += " @RegiaoFiscalOrigemS, ";
                            script += " @RegiaoFiscalDestinoI, ";
                            script += " @RegiaoFiscalDestinoS, ";
                            script += " @FormaNegociacaoI, ";
                            script += " @FormaNegociacaoS, ";
                            script += " @LocalFatI, ";
                            script += " @LocalFatS, ";
                            script += " @GrupoI, ";
                            script += " @GrupoS, ";
                            script += " @ProdutoI, ";
                            script += " @ProdutoS, ";
                            script += " @NaturezaI, ";
                            script += " @NaturezaS, ";
                            // Edicao gets a 16-character stamp built from the local clock: 4
                            // digits of year, then 2 each for month, day, hour (24-hour), minute,
                            // second and hundredths of a second. It is placed directly in the SQL
                            // text, not passed as a parameter.
                            script += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            script += " @Operador, ";
                            script += " @CestI, ";
                            script += " @CestS, ";
                            script += " @TipoContribuinteI, ";
                            script += " @TipoContribuinteS ";
                            script += " ) ";

                            comando.CommandText = script;

                            // Parametrizar adds the named parameters for every field of the rule
                            // except the operator, which is added on the next line.
                            Parametrizar(comando, local);
                            // A null operator code is sent as DBNull, so the Operador column
                            // receives NULL.
                            comando.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));

                            comando.ExecuteNonQuery();

                            // The log call runs before Complete, so if it throws, the catch
                            // rethrows, the scope is disposed without being completed, and the
                            // insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CST", local.Codigo, "INCL", local.Codigo);

                            // Without this call the disposal of the scope rolls back the insert,
                            // even when no exception occurred.
                            escopo.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Rethrowing skips Complete, so the using blocks dispose the scope and
                            // the transaction is rolled back.
                            throw new Exception("CSTRegraDAL - Falha na inclusão de regra de CST. " + ex.Message);
                        }
                        // Here result is always "", because any non-empty validation result has
                        // already thrown.
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Updates an existing rule with the same sequence as Incluir (validate, check existence,
        /// update and log in one transaction), but refuses a code that is not found.
        /// </summary>
        public static string Alterar(RegraCST local)
        {
            string result = Consistir(local);
            if (!result.Equals(""))
            {
                throw new Exception("RegraCSTDAL - Erros detectados. " + "\n" + result);
            }

            // A non-empty answer from Ler(string) means the code does not exist, so there is
            // nothing to update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegraCSTDAL - Não existe a regra.");
            }

            TransactionOptions options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (var escopo = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (var conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();

                        try
                        {
                            string script = "";
                            // Every column except Empresa and Codigo is rewritten from the object,
                            // so fields the caller left blank overwrite whatever was stored.
                            script += " update FiltrosCST set ";
                            script += " Fato = @Fato, ";
                            script += " Imposto = @Imposto, ";
                            script += " CST = @CST, ";
                            script += " Ordem = @Ordem, ";
                            script += " Nome = @Nome, ";
                            script += " AgenteI = @AgenteI, ";
                            script += " AgenteS = @AgenteS, ";
                            script += " NatOperacaoI = @NatOperacaoI, ";
                            script += " NatOperacaoS = @NatOperacaoS, ";
                            script += " GrImpAgenteI = @GrImpAgenteI, ";
                            script += " GrImpAgenteS = @GrImpAgenteS, ";
                            script += " GrImpProdI = @GrImpProdI, ";
                            script += " GrImpProdS = @GrImpProdS, ";
                            script += " NBMI = @NBMI, ";
                            script += " NBMS = @NBMS, ";
                            script += " CFOPI = @CFOPI, ";
                            script += " CFOPS = @CFOPS, ";
                            script += " OperadorI = @OperadorI, ";
                            script += " OperadorS = @OperadorS, ";
                            script += " DestinacaoI = @DestinacaoI, ";
                            script += " DestinacaoS = @DestinacaoS, ";
                            script += " FilialI = @FilialI, ";
                            script += " FilialS = @FilialS, ";
                            script += " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            script += " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            script += " RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, ";
                            script += " RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, ";
                            script += " FormaNegociacaoI = @FormaNegociacaoI, ";
                            script += " FormaNegociacaoS = @FormaNegociacaoS, ";
                            script += " LocalFatI = @LocalFatI, ";
                            script += " LocalFatS = @LocalFatS, ";
                            script += " GrupoI = @GrupoI, ";
                            script += " GrupoS = @GrupoS, ";
                            script += " ProdutoI = @ProdutoI, ";
                            script += " ProdutoS = @ProdutoS, ";
                            script += " NaturezaI = @NaturezaI, ";
                            script += " NaturezaS = @NaturezaS, ";
                            // Edicao is refreshed with the same 16-character local-clock stamp
                            // that Incluir writes.
                            script += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            script += " Operador = @Operador, ";
                            script += " CestI = @CestI, ";
                            script += " CestS = @CestS, ";
                            script += " TipoContribuinteI = @TipoContribuinteI, ";
                            script += " TipoContribuinteS = @TipoContribuinteS ";
                            // Codigo is the only key; if several rows share it, all of them are
                            // updated.
                            script += " where Codigo = @Codigo ";

                            comando.CommandText = script;
                            // CreateCommand has already bound the command to conn, and the
                            // connection was opened inside the scope, so the update enlists in the
                            // transaction.
                            comando.Connection = conn;

                            // The update uses the same parameters as the insert, so @Codigo both
                            // feeds the WHERE clause and must match the names used in the script.
                            Parametrizar(comando, local);
                            comando.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));

                            comando.ExecuteNonQuery();

                            // Logged with the action code "ALTE" before Complete, so a logging
                            // failure also rolls back the update.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CST", local.Codigo, "ALTE", local.Codigo);

                            // Commits the update and the log entry together when the scope is
                            // disposed.
                            escopo.Complete();
                        }
                        catch (Exception ex)
                        {
                            // The scope is left uncompleted, so the update is rolled back.
                            throw new Exception("CSTRegraDAL - Falha na alteração de regra CST. " + ex.Message);
                        }
                        return result;
                    }
                }
            }
        }

        // Excluir
        public static String Excluir(RegraCST local)
        {
            // Deletes a rule by its code, with no field validation; it only requires the code to
            // exist, then deletes and logs inside one transaction and returns "".
            String result = "";

            // The same existence test as Alterar: a non-empty answer from Ler(string) means the
            // code is not found.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegraCSTDAL - Não existe a regra.");
            }

            TransactionOptions options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (var escopo = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (var conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();

                        try
                        {
                            // Every row with this Codigo is removed; the parameter is named
                            // @Codigo1 and must match the name added on the next line.
                            comando.CommandText = " delete from FiltrosCST where Codigo = @Codigo1 ";
                            comando.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
                            comando.ExecuteNonQuery();

                            // The delete is logged with the action code "EXCL"; a failure here
                            // rethrows before Complete and the delete is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CST", local.Codigo, "EXCL", local.Codigo);

                            // Commits the delete and the log entry together.
                            escopo.Complete();
                        }
                        catch (Exception ex)
                        {
                            // The uncompleted scope rolls the delete back when it is disposed.
                            throw new Exception("CSTRegraDAL - Falha na exclusão de regra de CST. " + ex.Message);
                        }
                        // Always "" on success; failures are reported only by exceptions.
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the field checks in a fixed order and joins their messages, each of which ends with
        /// a newline; an empty result means every check passed. Only code, fact, tax, name, order
        /// and CST are checked, not the range bounds.
        /// </summary>
        public static String Consistir(RegraCST local)
        {
            String result = "";

            try
            {
                // Each Consistir* method returns "" when the field is valid, so concatenating the
                // results keeps only the errors, in this order.
                result += ConsistirCodigo(local.Codigo);
                result += ConsistirFato(local.Fato);
                result += ConsistirImposto(local.Imposto);
                result += ConsistirNome(local.Nome);
                result += ConsistirOrdem(local.Ordem);
                // Checks the CST against the tax and the fact together, so an invalid tax or fact
                // can also make this check fail.
                result += ConsistirCST(local.Imposto, local.Fato, local.CST);
            }
            catch (Exception ex)
            {
                // Catches exceptions from the helpers, for example from the database lookup in
                // ConsistirCST, and wraps them with this method's prefix.
                throw new Exception("CSTRegraDAL - Falha na consistência de regra de CST. " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Accepts a code of 1 to 6 characters, after Util.LimparCaracteres, that is not a single
        /// blank and does not compare greater than "z".
        /// </summary>
        public static String ConsistirCodigo(string x)
        {
            String result = "";

            // The checks below and the error message use the cleaned value, not the text the
            // caller passed in.
            x = Util.LimparCaracteres(x);

            // "ABC123" has length 6 and passes; "ABCDEFG" fails on length 7; "zz" fails because
            // the culture-sensitive CompareTo puts it after "z".
            if (x.Equals("") || x.Equals(" ") || x.Length > 6 || x.Length < 1 || x.CompareTo("z") > 0)
            {
                result = "Código inválido. " + x + Environment.NewLine;
            }

            return result;
        }

        /// <summary>
        /// A fact is valid only when Util.ConsistirFaixa returns "" for the pipe-separated list of
        /// allowed codes.
        /// </summary>
        public static String ConsistirFato(string x)
        {
            String result = "";

            // These nine codes are the facts a stored rule may carry; the E and S codes that
            // Integrar uses to choose entry or exit CSTs come from this list.
            if (!Util.ConsistirFaixa(x, "PDV|SF|SC|SI|ST|EF|EC|EI|ET").Equals(""))
                result = "Fato inválido.  " + x + Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Same pattern as ConsistirFato, using the six tax codes a stored rule may carry.
        /// </summary>
        public static String ConsistirImposto(string x)
        {
            String result = "";

            if (!Util.ConsistirFaixa(x, "II|COF|PIS|ISS|IPI|ICMS").Equals(""))
                result = "Imposto inválido.  " + x + Environment.NewLine;

            return result;
        }


        /// <summary>
        /// Validates the name with Util.ConsistirAlfa and a limit of 45; the message shows the
        /// trimmed input.
        /// </summary>
        public static String ConsistirNome(string x)
        {
            String result = "";

            // Any non-empty answer from the helper counts as invalid; its own text is dropped and
            // replaced by "Nome inválido.".
            if (!Util.ConsistirAlfa(x, 45).Equals(""))
                result = "Nome inválido. " + x.Trim() + Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Validates the order with Util.ConsistirAlfaBranco and a limit of 6. The order is the
        /// first sort key Integrar(RegraCST) uses to pick between overlapping rules.
        /// </summary>
        public static String ConsistirOrdem(string x)
        {
            String result = "";

            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                result = "Ordem inválida. " + x + Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Checks that the CST code exists for the given tax and fact by asking CSTDAL.Ler, so this
        /// check reads the database.
        /// </summary>
        public static String ConsistirCST(string imposto, String fato, string codigo)
        {
            String result = "";

            // A non-empty answer from CSTDAL.Ler means the triple was not accepted, and the code
            // is reported as invalid.
            if (!CSTDAL.Ler(imposto, fato, codigo).Equals(""))
                result = "CST inválido.  " + codigo + Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Adds 42 named parameters taken from the rule, one for each SQL column written by Incluir
        /// and Alterar except Empresa, Edicao and Operador, which those methods supply themselves.
        /// </summary>
        public static void Parametrizar(SqlCommand comando, RegraCST local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@Imposto", local.Imposto));
            comando.Parameters.Add(new SqlParameter("@CST", local.CST));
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
            // The parameter names follow the column names (NBM, FormaNegociacao, LocalFat), while
            // the values come from the NCM, Transacao and LocalFaturamento properties, the same
            // mapping Ler uses.
            comando.Parameters.Add(new SqlParameter("@NBMI", local.NCMI));
            comando.Parameters.Add(new SqlParameter("@NBMS", local.NCMS));
            comando.Parameters.Add(new SqlParameter("@CFOPI", local.CFOPI));
            comando.Parameters.Add(new SqlParameter("@CFOPS", local.CFOPS));
            comando.Parameters.Add(new SqlParameter("@OperadorI", local.OperadorI));
            comando.Parameters.Add(new SqlParameter("@OperadorS", local.OperadorS));
            comando.Parameters.Add(new SqlParameter("@DestinacaoI", local.DestinacaoI));
            comando.Parameters.Add(new SqlParameter("@DestinacaoS", local.DestinacaoS));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            // SqlClient binds parameters by name, so adding Destino before Origem here does not
            // change which column each value reaches.
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoI", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoS", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoI", local.TransacaoI));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoS", local.TransacaoS));
            comando.Parameters.Add(new SqlParameter("@LocalFatI", local.LocalFaturamentoI));
            comando.Parameters.Add(new SqlParameter("@LocalFatS", local.LocalFaturamentoS));
            comando.Parameters.Add(new SqlParameter("@GrupoI", local.GrupoI));
            comando.Parameters.Add(new SqlParameter("@GrupoS", local.GrupoS));
            comando.Parameters.Add(new SqlParameter("@ProdutoI", local.ProdutoI));
            comando.Parameters.Add(new SqlParameter("@ProdutoS", local.ProdutoS));
            comando.Parameters.Add(new SqlParameter("@NaturezaI", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@NaturezaS", local.NaturezaS));

            // CestI/S and TipoContribuinteI/S are stored with the rule, but the match query in
            // Integrar(RegraCST) does not filter on them.
            comando.Parameters.Add(new SqlParameter("@CestI", local.CestI));
            comando.Parameters.Add(new SqlParameter("@CestS", local.CestS));
            comando.Parameters.Add(new SqlParameter("@TipoContribuinteI", local.TipoContribuinteI));
            comando.Parameters.Add(new SqlParameter("@TipoContribuinteS", local.TipoContribuinteS));
        }

        /// <summary>
        /// Returns, without running it, the listing SQL: code, name, fact, tax and CST of each
        /// rule, with the CST description.
        /// </summary>
        public static String GetQuery()
        {
            String script = "";

            script += " select  ";
            script += "   FiltrosCST.Codigo, ";
            script += "   FiltrosCST.Nome, ";
            script += "   FiltrosCST.Fato, ";
            script += "   FiltrosCST.Imposto, ";
            script += "   FiltrosCST.CST, ";
            script += "   CST.Descricao ";
            // The comma join with the condition below is an inner join, so a rule whose CST has no
            // matching CST.Codigo row does not appear in the list.
            script += " from FiltrosCST, CST ";
            script += " where FiltrosCST.CST = CST.Codigo ";
            // Rows are sorted by the rule's Codigo.
            script += " order by Codigo ";

            return script;
        }
        /// <summary>
        /// Resolves the CST codes for one item of a movement. It fills a search key from the header
        /// and the item, starts with the product's own CSTs, asks Integrar(RegraCST) for a matching
        /// rule per tax, and writes the non-empty results onto the item.
        /// </summary>
        public static void Integrar(MV mv, MVItem item)
        {
            RegraCST local = new RegraCST();

            // The fact is kept as given here; Integrar(RegraCST) rewrites local.Fato during its
            // first call, and later iterations of the loop see that rewritten value.
            local.Fato = mv.Fato.Trim();
            // The CFOP code is the only key value here that is not trimmed.
            local.CFOP = item.CFOP.Codigo;
            local.Agente = mv.Agente.Codigo.Trim();
            local.NatOperacao = mv.TipoNota.Trim();
            local.GrImpAgente = mv.Agente.CodGrupoImposto.Trim();
            local.GrImpProd = item.Produto.GrupoImposto.Codigo.Trim();
            local.NCM = item.Produto.NCM.Codigo.Trim();
            local.Destinacao = item.Destinacao.Trim();
            // Filial is cast to Agente to reach its code and fiscal region; an object of another
            // type makes this line throw InvalidCastException.
            local.Filial = ((Agente)mv.Filial).Codigo.Trim();
            local.RegiaoFiscalOrigem = ((Agente)mv.Filial).CodRegiaoFiscal.Trim();
            local.RegiaoFiscalDestino = mv.Agente.CodRegiaoFiscal.Trim();
            local.Transacao = mv.Transacao.Codigo.Trim();
            local.Natureza = mv.Natureza.Codigo.Trim();
            local.Produto = item.Produto.Codigo.Trim();
            local.Grupo = item.Produto.Grupo.Codigo.Trim();
            local.LocalFaturamento = mv.CodLocalFat.Trim();
            // The operator in the key is the current Comum.CodOperador, which rules filter through
            // their OperadorI/OperadorS range.
            local.Operador = Comum.CodOperador.Trim();
            local.Natureza = mv.Natureza.Codigo.Trim();

            // The product's exit CSTs are the defaults, used for any tax with no matching rule.
            local.CSTIPI.Codigo = item.Produto.CodCSTSaidaIPI;
            local.CSTICMS.Codigo = item.Produto.CodCSTSaida;
            local.CSTPIS.Codigo = item.Produto.CodCSTSaidaPIS;
            local.CSTISS.Codigo = item.Produto.CodCSTSaidaISS;
            local.CSTCOFINS.Codigo = item.Produto.CodCSTSaidaCOFINS;
            local.CSTII.Codigo = item.Produto.CodCSTSaidaII;

            // When the fact starts with E (EC, EF, EI or ET), the product's entry CSTs replace the
            // exit defaults. This test sees the fact before Integrar(RegraCST) rewrites it.
            if (local.Fato.Equals("EC") || local.Fato.Equals("EF") || local.Fato.Equals("EI") || local.Fato.Equals("ET"))
            {
                local.CSTIPI.Codigo = item.Produto.CodCSTEntradaIPI;
                local.CSTICMS.Codigo = item.Produto.CodCSTEntrada;
                local.CSTPIS.Codigo = item.Produto.CodCSTEntradaPIS;
                local.CSTISS.Codigo = item.Produto.CodCSTEntradaISS;
                local.CSTCOFINS.Codigo = item.Produto.CodCSTEntradaCOFINS;
                local.CSTII.Codigo = item.Produto.CodCSTEntradaII;
            }

            // Seven tax codes are queried. ICMR has no branch in Integrar(RegraCST), so a rule
            // found for it changes none of the six CST objects read below.
            string[] tabImposto = { "IPI", "ICMS", "ICMR", "ISS", "PIS", "COF", "II" };
            foreach (string x in tabImposto)
            {
                local.Imposto = x;
                // Each call queries for one tax and, on a match, overwrites only that tax's CST
                // object, so the defaults set above survive for taxes with no rule.
                Integrar(local);
            }

            // An empty code leaves the item's existing value untouched.
            if (!local.CSTIPI.Codigo.Equals("")) item.CSTIPI = local.CSTIPI.Codigo;
            if (!local.CSTICMS.Codigo.Equals("")) item.CSTICMS = local.CSTICMS.Codigo;
            if (!local.CSTPIS.Codigo.Equals("")) item.CSTPIS = local.CSTPIS.Codigo;
            if (!local.CSTISS.Codigo.Equals("")) item.CSTISS = local.CSTISS.Codigo;
            if (!local.CSTCOFINS.Codigo.Equals("")) item.CSTCOFINS = local.CSTCOFINS.Codigo;
            if (!local.CSTII.Codigo.Equals("")) item.CSTII = local.CSTII.Codigo;
        }

        /// <summary>
        /// Same resolution as the movement overload, but for an order item. The item is cast to
        /// MVItem on every access, so an item of another type throws InvalidCastException.
        /// </summary>
        public static void Integrar(Pedido pedido, PedidoItem item)
        {
            RegraCST local = new RegraCST();

            local.Fato = pedido.Fato.Trim();
            local.CFOP = ((MVItem)item).CFOP.Codigo;
            local.Agente = pedido.Agente.Codigo.Trim();
            // Orders always match with NatOperacao "N", instead of a value taken from the
            // document.
            local.NatOperacao = "N";
            local.GrImpAgente = pedido.Agente.CodGrupoImposto.Trim();
            local.GrImpProd = ((MVItem)item).Produto.GrupoImposto.Codigo.Trim();
            local.NCM = ((MVItem)item).Produto.NCM.Codigo.Trim();
            local.Destinacao = ((MVItem)item).Destinacao.Trim();
            local.Filial = ((Agente)pedido.Filial).Codigo.Trim();
            local.RegiaoFiscalOrigem = ((Agente)pedido.Filial).CodRegiaoFiscal.Trim();
            local.RegiaoFiscalDestino = pedido.Agente.CodRegiaoFiscal.Trim();
            local.Transacao = pedido.Transacao.Codigo.Trim();
            local.Natureza = pedido.Natureza.Codigo.Trim();
            local.Produto = ((MVItem)item).Produto.Codigo.Trim();
            local.Grupo = ((MVItem)item).Produto.Grupo.Codigo.Trim();
            local.LocalFaturamento = pedido.CodLocalFat.Trim();
            local.Operador = Comum.CodOperador.Trim();
            local.Natureza = pedido.Natureza.Codigo.Trim();


            local.CSTIPI.Codigo = ((MVItem)item).Produto.CodCSTSaidaIPI;
            local.CSTICMS.Codigo = ((MVItem)item).Produto.CodCSTSaida;
            local.CSTPIS.Codigo = ((MVItem)item).Produto.CodCSTSaidaPIS;
            local.CSTISS.Codigo = ((MVItem)item).Produto.CodCSTSaidaISS;
            local.CSTCOFINS.Codigo = ((MVItem)item).Produto.CodCSTSaidaCOFINS;
            local.CSTII.Codigo = ((MVItem)item).Produto.CodCSTSaidaII;

            // The same entry check as the movement overload, applied to the order's fact before it
            // is rewritten.
            if (local.Fato.Equals("EC") || local.Fato.Equals("EF") || local.Fato.Equals("EI") || local.Fato.Equals("ET"))
            {
                local.CSTIPI.Codigo = ((MVItem)item).Produto.CodCSTEntradaIPI;
                local.CSTICMS.Codigo = ((MVItem)item).Produto.CodCSTEntrada;
                local.CSTPIS.Codigo = ((MVItem)item).Produto.CodCSTEntradaPIS;
                local.CSTISS.Codigo = ((MVItem)item).Produto.CodCSTEntradaISS;
                local.CSTCOFINS.Codigo = ((MVItem)item).Produto.CodCSTEntradaCOFINS;
                local.CSTII.Codigo = ((MVItem)item).Produto.CodCSTEntradaII;
            }

            // Same seven taxes and the same per-call behaviour as in the movement overload.
            string[] tabImposto = { "IPI", "ICMS", "ICMR", "ISS", "PIS", "COF", "II" };
            foreach (string x in tabImposto)
            {
                local.Imposto = x;
                Integrar(local);
            }

            // Results are written back through the MVItem cast, and only non-empty codes replace
            // the item's values.
            if (!local.CSTIPI.Codigo.Equals("")) ((MVItem)item).CSTIPI = local.CSTIPI.Codigo;
            if (!local.CSTICMS.Codigo.Equals("")) ((MVItem)item).CSTICMS = local.CSTICMS.Codigo;
            if (!local.CSTPIS.Codigo.Equals("")) ((MVItem)item).CSTPIS = local.CSTPIS.Codigo;
            if (!local.CSTISS.Codigo.Equals("")) ((MVItem)item).CSTISS = local.CSTISS.Codigo;
            if (!local.CSTCOFINS.Codigo.Equals("")) ((MVItem)item).CSTCOFINS = local.CSTCOFINS.Codigo;
            if (!local.CSTII.Codigo.Equals("")) ((MVItem)item).CSTII = local.CSTII.Codigo;
        }

        /// <summary>
        /// Finds the first rule whose fact and tax equal the key's and whose 16 I/S ranges all
        /// contain the key's values, then stores its CST in the CST object for that tax. Returns
        /// "tax CST", or "Não Existe" when no rule matches. The key object is changed in place.
        /// </summary>
        public static string Integrar(RegraCST regra)
        {
            string result = "";
        
            // Fact codes are translated before the lookup: EC becomes SC, SF becomes EF, ET
            // becomes ST, EI becomes SI and SP becomes EP. No result is tested again by a later
            // line, so each call changes the fact at most once, and the change stays on the
            // caller's object.
            if (regra.Fato.Equals("EC")) regra.Fato = "SC";
            if (regra.Fato.Equals("SF")) regra.Fato = "EF";
            if (regra.Fato.Equals("ET")) regra.Fato = "ST";
            if (regra.Fato.Equals("EI")) regra.Fato = "SI";
            if (regra.Fato.Equals("SP")) regra.Fato = "EP";

            String sql = "";
            // top 1 together with the ORDER BY below makes this the single best rule rather than
            // any rule that matches.
            sql += " select  top 1 ";
            sql += " FiltrosCST.Codigo, ";
            sql += " FiltrosCST.CST, ";
            sql += " FiltrosCST.Imposto ";
            sql += " from FiltrosCST ";
            sql += " where FiltrosCST.Fato = @Fato ";
            sql += "   and FiltrosCST.Imposto = @Imposto ";
            // BETWEEN includes both ends, so a rule with AgenteI "100" and AgenteS "199" matches
            // agents "100" and "199" as well as the values in between.
            sql += "   and @CFOP between FiltrosCST.CFOPI and FiltrosCST.CFOPS ";
            sql += "   and @Agente between FiltrosCST.AgenteI and FiltrosCST.AgenteS ";
            sql += "   and @NatOperacao between FiltrosCST.NatOperacaoI and FiltrosCST.NatOperacaoS ";
            sql += "   and @GrupoImpostoAgente between FiltrosCST.GrImpAgenteI and FiltrosCST.GrImpAgenteS ";
            sql += "   and @GrupoImpostoProduto between FiltrosCST.GrImpProdI and FiltrosCST.GrImpProdS ";
            sql += "   and @NCM between FiltrosCST.NBMI and FiltrosCST.NBMS ";
            sql += "   and @Destinacao between FiltrosCST.DestinacaoI and FiltrosCST.DestinacaoS ";
            sql += "   and @Operador between FiltrosCST.OperadorI and FiltrosCST.OperadorS ";
            sql += "   and @Filial between FiltrosCST.FilialI and FiltrosCST.FilialS ";
            sql += "   and @RegiaoFiscalOrigem between FiltrosCST.RegiaoFiscalOrigemI and FiltrosCST.RegiaoFiscalOrigemS ";
            sql += "   and @RegiaoFiscalDestino between FiltrosCST.RegiaoFiscalDestinoI and FiltrosCST.RegiaoFiscalDestinoS ";
            sql += "   and @Transacao between FiltrosCST.FormaNegociacaoI and FiltrosCST.FormaNegociacaoS ";
            sql += "   and @LocalFaturamento between FiltrosCST.LocalFatI and FiltrosCST.LocalFatS ";
            sql += "   and @Grupo between FiltrosCST.GrupoI and FiltrosCST.GrupoS ";
            sql += "   and @Produto between FiltrosCST.ProdutoI and FiltrosCST.ProdutoS ";
            sql += "   and @Natureza between FiltrosCST.NaturezaI and FiltrosCST.NaturezaS ";
            // The lowest Ordem wins; among rules with the same Ordem, the lowest Codigo wins.
            sql += " order by FiltrosCST.Ordem, FiltrosCST.Codigo ";

            SqlDataReader reader = null;

            using (var conn = new SqlConnection(Parametro.Conexao))
            {
                // Abrindo a conexao com o banco.
                conn.Open();

                // A new connection and command on every call, so resolving one item runs at least
                // seven queries, plus the CSTDAL.Ler calls for each match.
                SqlCommand comando = conn.CreateCommand();

                comando.Connection = conn;

                try
                {
                    comando.CommandText = sql;
                    // The command is new, so this clear only guarantees that the parameters added
                    // next are the full set.
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                    comando.Parameters.Add(new SqlParameter("@Imposto", regra.Imposto));
                    comando.Parameters.Add(new SqlParameter("@CFOP", regra.CFOP));
                    comando.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                    comando.Parameters.Add(new SqlParameter("@NatOperacao", regra.NatOperacao));
                    comando.Parameters.Add(new SqlParameter("@GrupoImpostoAgente", regra.GrImpAgente));
                    comando.Parameters.Add(new SqlParameter("@GrupoImpostoProduto", regra.GrImpProd));
                    comando.Parameters.Add(new SqlParameter("@NCM", regra.NCM));
                    comando.Parameters.Add(new SqlParameter("@Destinacao", regra.Destinacao));
                    comando.Parameters.Add(new SqlParameter("@Operador", regra.Operador));
                    comando.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                    comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", regra.RegiaoFiscalDestino));
                    comando.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                    comando.Parameters.Add(new SqlParameter("@LocalFaturamento", regra.LocalFaturamento));
                    comando.Parameters.Add(new SqlParameter("@Grupo", regra.Grupo));
                    comando.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                    comando.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));

                    // Each parameter takes its value straight from the key properties filled by
                    // the two overloads above.
                    reader = comando.ExecuteReader();

                    // Cleared first so that an empty Codigo after the loop means no rule matched,
                    // even if the key object arrived with a code.
                    regra.Codigo = "";
                    // Runs once at most, because of top 1.
                    while (reader.Read())
                    {

                        // Codigo is not trimmed, unlike the other columns read here; it is only
                        // tested for emptiness afterwards.
                        regra.Codigo = reader["Codigo"].ToString();
                        regra.Imposto = reader["Imposto"].ToString().Trim();
                        regra.CST = reader["CST"].ToString().Trim();

                        // Only the CST object whose tax equals the row's Imposto is set; IPI,
                        // ICMS, ISS, PIS, COF and II each have a branch, and any other code sets
                        // nothing.
                        if (regra.Imposto.Equals("IPI"))
                        {
                            regra.CSTIPI.CodImposto = "IPI";
                            // EntSai takes the first letter of the already-translated fact, so a
                            // key that arrived as EC is looked up with "S".
                            regra.CSTIPI.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTIPI.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTIPI);
                        }

                        if (regra.Imposto.Equals("ICMS"))
                        {
                            regra.CSTICMS.CodImposto = "ICMS";
                            regra.CSTICMS.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTICMS.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTICMS);

                        }
                        if (regra.Imposto.Equals("ISS"))
                        {
                            regra.CSTISS.CodImposto = "ISS";
                            regra.CSTISS.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTISS.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTISS);
                        }

                        if (regra.Imposto.Equals("PIS"))
                        {
                            regra.CSTPIS.CodImposto = "PIS";
                            regra.CSTPIS.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTPIS.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTPIS);
                        }

                        if (regra.Imposto.Equals("COF"))
                        {
                            regra.CSTCOFINS.CodImposto = "COF";
                            regra.CSTCOFINS.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTCOFINS.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTCOFINS);
                        }

                        if (regra.Imposto.Equals("II"))
                        {
                            regra.CSTII.CodImposto = "II";
                            regra.CSTII.EntSai = regra.Fato.Substring(0, 1);
                            regra.CSTII.Codigo = regra.CST;
                            CSTDAL.Ler(regra.CSTII);
                        }

                        
                        
                    }
                    // Built even when no row matched, in which case it holds the requested tax and
                    // whatever CST the key already carried; for example "PIS 01" after a match
                    // with CST "01".
                    result += regra.Imposto + " " + regra.CST;

                    // Verificando o resultado 
                    if (regra.Codigo.Equals(""))
                    {
                        // Replaces the text built above whenever no rule matched; the two Integrar
                        // overloads in this class ignore this return value.
                        result = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    // Caso ocorra alguma excessão, será lançada uma nova excessão com a sua descrição.
                    throw new Exception("CSTRegraDAL - Falha na integração. " + "\n" + ex.Message);
                }
                finally
                {
                    // Fechando o DataReader
                    if (reader != null)
                    {
                        // Closes the reader before the connection; both happen before the value is
                        // returned.
                        reader.Close();
                    }

                    // Fechando conexao com o banco.
                    if (conn != null)
                    {
                        // The using block disposes the connection as well; closing it here
                        // releases it back before the return.
                        conn.Close();
                    }
                }
                // "Tax CST" on a match, "Não Existe" otherwise.
                return result;
            }
        }
    }
}
