/*
 * Stores, checks and deletes pricing rules in the FiltrosPrecos table, and uses them to price MV
 * and Pedido items. Writes run Consistir, then the string overload of Ler as an existence check,
 * then the statement plus LogDAL.Incluir in one TransactionScope, so the row and the log entry
 * commit or roll back together. Parametrizar binds the named parameters shared by insert and
 * update after clearing the collection, so @CodOperador is added after it. Item pricing copies
 * document, item and product values into a new RegraPreco. Integrar(RegraPreco, Produto) then
 * takes a customer table price, or the first matching rule by Ordem and Codigo, and derives a
 * truncated price.
 */
using System;

using System.Data.SqlClient;
using System.Transactions;

using Modelo;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static and the class holds no state between calls. Each method that runs a
    /// query opens, uses and closes its own SqlConnection built from Parametro.Conexao.
    /// </summary>
    public class RegraPrecoDAL
    {
        /// <summary>
        /// Loads the rule with local.Codigo into the same object. It returns "" when found, or a
        /// message when no row exists, and in that case leaves local unchanged. Numeric and date
        /// columns are parsed with the current culture, so a NULL in any of them fails and is
        /// rethrown.
        /// </summary>
        public static String Ler(RegraPreco local)
        {
            // Stays empty unless the read loop finds no row, which is how callers tell a loaded
            // rule from a missing one.
            String retorno = "";
            // Holds the statement text, built by concatenation with one column per line.
            string strSQL = "";

            // Declared outside the try so the finally block can close it. It is still null if the
            // failure happens before ExecuteReader, which the null check there handles.
            SqlDataReader dr = null;
            using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
            {
                // Opening happens before the try, so a failure to connect reaches the caller as
                // the original exception rather than the wrapped read failure. The using block
                // still disposes the connection.
                cx.Open();

                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;
                try
                {
                    #region Consulta Código

                    // Every column read by name in the loop below must appear in this list under
                    // the same name or alias. Otherwise the reader lookup throws and the read is
                    // reported as failed.
                    strSQL = "";
                    // top 1 caps the result at one row, so even if Codigo were repeated in the
                    // table, the loop below runs at most once and fills local from a single row.
                    strSQL += " select top 1 ";
                    strSQL += " FiltrosPrecos.Codigo, ";
                    strSQL += " FiltrosPrecos.Fato, ";
                    strSQL += " FiltrosPrecos.Ordem,  ";
                    strSQL += " FiltrosPrecos.Nome, ";
                    strSQL += " FiltrosPrecos.PrecoBase, ";
                    strSQL += " FiltrosPrecos.XCorrecao, ";
                    strSQL += " FiltrosPrecos.XMinimo, ";
                    strSQL += " FiltrosPrecos.XMaximo, ";
                    strSQL += " FiltrosPrecos.Decimais, ";
                    // The alias keeps the name TabPrecos for the reader lookup, and with coalesce
                    // a rule saved without a table reads back as an empty code.
                    strSQL += " coalesce(FiltrosPrecos.TabPrecos, '') as TabPrecos, ";
                    strSQL += " FiltrosPrecos.AgenteI, ";
                    strSQL += " FiltrosPrecos.AgenteS, ";
                    strSQL += " FiltrosPrecos.NatOperacaoI, ";
                    strSQL += " FiltrosPrecos.NatOperacaoS, ";
                    strSQL += " FiltrosPrecos.GrPrecoAgenteI, ";
                    strSQL += " FiltrosPrecos.GrPrecoAgenteS, ";
                    strSQL += " FiltrosPrecos.QuantidadeI, ";
                    strSQL += " FiltrosPrecos.QuantidadeS, ";
                    strSQL += " FiltrosPrecos.NBMI, ";
                    strSQL += " FiltrosPrecos.NBMS, ";
                    strSQL += " FiltrosPrecos.CFOPI, ";
                    strSQL += " FiltrosPrecos.CFOPS, ";
                    strSQL += " FiltrosPrecos.OperadorI, ";
                    strSQL += " FiltrosPrecos.OperadorS, ";
                    strSQL += " FiltrosPrecos.DestinacaoI, ";
                    strSQL += " FiltrosPrecos.DestinacaoS, ";
                    strSQL += " FiltrosPrecos.FilialI, ";
                    strSQL += " FiltrosPrecos.FilialS, ";
                    strSQL += " FiltrosPrecos.RegiaoFiscalOrigemI, ";
                    strSQL += " FiltrosPrecos.RegiaoFiscalOrigemS, ";
                    strSQL += " FiltrosPrecos.RegiaoFiscalDestinoI, ";
                    strSQL += " FiltrosPrecos.RegiaoFiscalDestinoS, ";
                    strSQL += " FiltrosPrecos.FormaNegociacaoI, ";
                    strSQL += " FiltrosPrecos.FormaNegociacaoS, ";
                    strSQL += " FiltrosPrecos.LocalFatI, ";
                    strSQL += " FiltrosPrecos.LocalFatS, ";
                    strSQL += " FiltrosPrecos.GrupoI, ";
                    strSQL += " FiltrosPrecos.GrupoS, ";
                    strSQL += " FiltrosPrecos.DattaI, ";
                    strSQL += " FiltrosPrecos.DattaS, ";
                    strSQL += " FiltrosPrecos.ProdutoI, ";
                    strSQL += " FiltrosPrecos.ProdutoS, ";
                    strSQL += " FiltrosPrecos.NaturezaI, ";
                    strSQL += " FiltrosPrecos.NaturezaS, ";
                    strSQL += " FiltrosPrecos.Edicao, ";
                    strSQL += " FiltrosPrecos.Operador, ";
                    strSQL += " FiltrosPrecos.VendedorI, ";
                    strSQL += " FiltrosPrecos.VendedorS, ";
                    strSQL += " FiltrosPrecos.TerritorioI, ";
                    strSQL += " FiltrosPrecos.TerritorioS, ";
                    strSQL += " FiltrosPrecos.GrupoPrecoI, ";
                    strSQL += " FiltrosPrecos.GrupoPrecoS, ";
                    strSQL += " FiltrosPrecos.CCustoI, ";
                    strSQL += " FiltrosPrecos.CCustoS, ";
                    strSQL += " FiltrosPrecos.PrecosMarkup, ";
                    strSQL += " FiltrosPrecos.Margem, ";
                    strSQL += " FiltrosPrecos.Comissao, ";
                    strSQL += " FiltrosPrecos.CabComissao, ";
                    strSQL += " FiltrosPrecos.CustoFixo, ";
                    strSQL += " FiltrosPrecos.CabCustoFixo, ";
                    strSQL += " FiltrosPrecos.IPI, ";
                    strSQL += " FiltrosPrecos.CabIPI, ";
                    strSQL += " FiltrosPrecos.ICMS, ";
                    strSQL += " FiltrosPrecos.CabICMS, ";
                    strSQL += " FiltrosPrecos.ST, ";
                    strSQL += " FiltrosPrecos.CabST, ";
                    strSQL += " FiltrosPrecos.MVA, ";
                    strSQL += " FiltrosPrecos.CabMVA, ";
                    strSQL += " FiltrosPrecos.PIS, ";
                    strSQL += " FiltrosPrecos.CabPIS, ";
                    strSQL += " FiltrosPrecos.COFINS, ";
                    strSQL += " FiltrosPrecos.CabCOFINS, ";
                    strSQL += " FiltrosPrecos.Outros, ";
                    strSQL += " FiltrosPrecos.CabOutros, ";
                    strSQL += " FiltrosPrecos.FornecedorProdutoI, ";
                    strSQL += " FiltrosPrecos.FornecedorProdutoS, ";
                    strSQL += " FiltrosPrecos.GrupoImpostosProdI, ";
                    strSQL += " FiltrosPrecos.GrupoImpostosProdS, ";
                    strSQL += " FiltrosPrecos.GrupoImpostosAgenteI, ";
                    strSQL += " FiltrosPrecos.GrupoImpostosAgenteS ";

                    strSQL += " from FiltrosPrecos ";

                    // The match is equality under the column's collation, so whether case matters
                    // is decided by the database, not by this code.
                    strSQL += " where FiltrosPrecos.Codigo = @Codigo ";

                    cm.CommandText = strSQL;
                    // local.Codigo serves as the lookup key here. After a hit it is overwritten
                    // with the stored code, trimmed.
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cm.ExecuteReader();

                    Boolean flag= false;
                    // Because of top 1 this body runs zero or one time, and flag records which.
                    while (dr.Read())
                    {
                        // If a parse below throws, the fields already copied stay changed on
                        // local, and the exception replaces any return value.
                        flag = true;

                        // Text columns are trimmed, so any padding the column returns is removed
                        // before the values reach the object and the bound checks below.
                        local.Codigo = dr["Codigo"].ToString().Trim();
                        local.Fato = dr["Fato"].ToString().Trim();
                        local.Ordem = dr["Ordem"].ToString().Trim();
                        local.Nome = dr["Nome"].ToString().Trim();
                        local.PrecoBase = dr["PrecoBase"].ToString().Trim();
                        // Numeric columns pass through text. ToString and Decimal.Parse both use
                        // the current culture, so the value round-trips whatever that culture's
                        // decimal separator is.
                        local.XCorrecao = Decimal.Parse(dr["XCorrecao"].ToString().Trim());
                        local.XMinimo = Decimal.Parse(dr["XMinimo"].ToString().Trim());
                        local.XMaximo = Decimal.Parse(dr["XMaximo"].ToString().Trim());
                        local.Decimais = Decimal.Parse(dr["Decimais"].ToString().Trim());
                        // The object field is CodTabPreco while the column is TabPrecos, and
                        // Parametrizar undoes the same renaming when the rule is saved.
                        local.CodTabPreco = dr["TabPrecos"].ToString().Trim();
                        local.AgenteI = dr["AgenteI"].ToString().Trim();
                        local.AgenteS = dr["AgenteS"].ToString().Trim();
                        local.NatOperacaoI = dr["NatOperacaoI"].ToString().Trim();
                        local.NatOperacaoS = dr["NatOperacaoS"].ToString().Trim();
                        // The GrPrecoAgente columns fill the GrupoPrecoAgente properties. A search
                        // by column name will not find these assignments.
                        local.GrupoPrecoAgenteI = dr["GrPrecoAgenteI"].ToString().Trim();
                        local.GrupoPrecoAgenteS = dr["GrPrecoAgenteS"].ToString().Trim();
                        local.QuantidadeI = Decimal.Parse(dr["QuantidadeI"].ToString().Trim());
                        local.QuantidadeS = Decimal.Parse(dr["QuantidadeS"].ToString().Trim());
                        // NBMI and NBMS are the table's names for the NCMI and NCMS bounds on the
                        // object, and Parametrizar maps them back the same way.
                        local.NCMI = dr["NBMI"].ToString().Trim();
                        local.NCMS = dr["NBMS"].ToString().Trim();
                        local.CFOPI = dr["CFOPI"].ToString().Trim();
                        local.CFOPS = dr["CFOPS"].ToString().Trim();
                        local.OperadorI = dr["OperadorI"].ToString().Trim();
                        local.OperadorS = dr["OperadorS"].ToString().Trim();
                        local.DestinacaoI = dr["DestinacaoI"].ToString().Trim();
                        local.DestinacaoS = dr["DestinacaoS"].ToString().Trim();
                        local.FilialI = dr["FilialI"].ToString().Trim();
                        local.FilialS = dr["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = dr["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = dr["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = dr["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = dr["RegiaoFiscalDestinoS"].ToString().Trim();
                        // The FormaNegociacao columns map to the Transacao properties, and the
                        // LocalFat columns two lines down map to LocalFaturamento.
                        local.TransacaoI = dr["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = dr["FormaNegociacaoS"].ToString().Trim();
                        local.LocalFaturamentoI = dr["LocalFatI"].ToString().Trim();
                        local.LocalFaturamentoS = dr["LocalFatS"].ToString().Trim();
                        local.GrupoI = dr["GrupoI"].ToString().Trim();
                        local.GrupoS = dr["GrupoS"].ToString().Trim();
                        // Dates also round-trip through text in the current culture.
                        // DateTime.ToString() with no format keeps whole seconds only, so any
                        // fraction of a second stored in DattaI or DattaS is dropped here.
                        local.DataI = DateTime.Parse(dr["DattaI"].ToString().Trim());
                        local.DataS = DateTime.Parse(dr["DattaS"].ToString().Trim());
                        local.ProdutoI = dr["ProdutoI"].ToString().Trim();
                        local.ProdutoS = dr["ProdutoS"].ToString().Trim();
                        local.NaturezaI = dr["NaturezaI"].ToString().Trim();
                        local.NaturezaS = dr["NaturezaS"].ToString().Trim();
                        local.VendedorI = dr["VendedorI"].ToString().Trim();
                        local.VendedorS = dr["VendedorS"].ToString().Trim();
                        local.TerritorioI = dr["TerritorioI"].ToString().Trim();
                        local.TerritorioS = dr["TerritorioS"].ToString().Trim();
                        local.GrupoPrecoI = dr["GrupoPrecoI"].ToString().Trim();
                        local.GrupoPrecoS = dr["GrupoPrecoS"].ToString().Trim();
                        local.CCustoI = dr["CCustoI"].ToString().Trim();
                        local.CCustoS = dr["CCustoS"].ToString().Trim();
                        // The FornecedorProduto columns map to FornecedorI and FornecedorS, and
                        // the two GrupoImpostos pairs below also use shorter names in the table.
                        local.FornecedorI = dr["FornecedorProdutoI"].ToString().Trim();
                        local.FornecedorS = dr["FornecedorProdutoS"].ToString().Trim();
                        local.GrupoImpostosProdutoI = dr["GrupoImpostosProdI"].ToString().Trim();
                        local.GrupoImpostosProdutoS = dr["GrupoImpostosProdS"].ToString().Trim();
                        local.GrupoImpostosAgenteI = dr["GrupoImpostosAgenteI"].ToString().Trim();
                        local.GrupoImpostosAgenteS = dr["GrupoImpostosAgenteS"].ToString().Trim();
                        // Upper bounds above "z" are lowered to "z", so callers see "z" as the
                        // widest upper bound. If the object is saved again, the stored value
                        // changes to "z".
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        // String.CompareTo is a culture-sensitive comparison, so "above z" is
                        // judged by the current culture's ordering, not by the database collation.
                        // For example, "zz" compares above "z" and is lowered, while "Az" is left
                        // as it is.
                        if (local.NatOperacaoS.CompareTo("z") > 0) local.NatOperacaoS = "z";
                        if (local.GrupoPrecoAgenteS.CompareTo("z") > 0) local.GrupoPrecoAgenteS = "z";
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
                        if (local.VendedorS.CompareTo("z") > 0) local.VendedorS = "z";
                        if (local.GrupoPrecoS.CompareTo("z") > 0) local.GrupoPrecoS = "z";
                        if (local.TerritorioS.CompareTo("z") > 0) local.TerritorioS = "z";
                        if (local.FornecedorS.CompareTo("z") > 0) local.FornecedorS = "z";
                        if (local.GrupoImpostosProdutoS.CompareTo("z") > 0) local.GrupoImpostosProdutoS = "z";
                        if (local.GrupoImpostosAgenteS.CompareTo("z") > 0) local.GrupoImpostosAgenteS = "z";                    
                        
                        // These columns are parsed without Trim, unlike those above. The text of a
                        // decimal carries no padding, so the parsed value is the same either way.
                        local.Margem = Decimal.Parse(dr["Margem"].ToString());
                        // The Cab header texts are copied without Trim, so any padding the column
                        // returns stays on the object and is written back as it is by
                        // Parametrizar.
                        local.CabComissao = dr["CabComissao"].ToString();
                        local.Comissao = Decimal.Parse(dr["Comissao"].ToString());
                        local.CabCustoFixo = dr["CabCustoFixo"].ToString();
                        local.CustoFixo = Decimal.Parse(dr["CustoFixo"].ToString());
                        local.CabIPI = dr["CabIPI"].ToString();
                        local.IPI = Decimal.Parse(dr["IPI"].ToString());
                        local.CabICMS = dr["CabICMS"].ToString();
                        local.ICMS = Decimal.Parse(dr["ICMS"].ToString());
                        local.CabST = dr["CabST"].ToString();
                        local.ST = Decimal.Parse(dr["ST"].ToString());
                        local.CabMVA = dr["CabMVA"].ToString();
                        local.MVA = Decimal.Parse(dr["MVA"].ToString());
                        local.CabPIS = dr["CabPIS"].ToString();
                        local.PIS = Decimal.Parse(dr["PIS"].ToString());
                        local.CabCOFINS = dr["CabCOFINS"].ToString();
                        local.COFINS = Decimal.Parse(dr["COFINS"].ToString());
                        local.CabOutros = dr["CabOutros"].ToString();
                        local.Outros = Decimal.Parse(dr["Outros"].ToString());
                        
                        // Multiplicador is the same sum of percentages that the price lookup uses
                        // as Margem. For example, Margem 10 and ICMS 18 with every other column 0
                        // gives 28.
                        local.Multiplicador = local.Margem +
                                              local.Comissao +
                                              local.CustoFixo +
                                              local.IPI +
                                              local.ICMS +
                                              local.ST +
                                              local.MVA +
                                              local.PIS + 
                                              local.COFINS +
                                              local.Outros;
                    }

                    // flag is only set when a row was read, so an unknown code leaves every field
                    // of local as the caller passed it.
                    if (!flag)
                    {
                        // local.Codigo still holds the code as passed, because the loop that
                        // overwrites it never ran, so the message names the code that was asked
                        // for.
                        retorno = "Não existe A regra de preço " + local.Codigo;
                    }

                    #endregion

                }
                catch (Exception ex)
                {
                    // Read failures are rethrown with only the original message, and the inner
                    // exception is dropped.
                    throw new Exception("PrecoRegraDAL - Falha na leitura de regra de preço. " + ex.Message);
                }
                finally
                {
                    // dr is null when the failure came before ExecuteReader, for example while the
                    // command was being set up.
                    if (dr != null)
                    {
                        // The reader is closed before the connection it reads from.
                        dr.Close();
                    }
                    if (cx != null)
                    {
                        cx.Close();
                    }
                }
                // Reached only when nothing was thrown. The finally block has already closed the
                // reader and the connection, and using disposes the connection as the method
                // returns.
                return retorno;
            }
        }

        /// <summary>
        /// Existence check. It returns "" when at least one row has the code and "Não Existe" when
        /// none does. Callers depend on this inverted meaning.
        /// </summary>
        public static String Ler(string x)
        {
            // Empty by default, which here means a row exists. Only a zero count changes it.
            String retorno = "";

            using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
            {
                // As in the other overload, a failure to open the connection happens outside the
                // try and is not wrapped.
                cx.Open();

                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;
                try
                {
                    #region Consulta

                    // count(*) counts every row with the code, so a duplicated code still gives a
                    // non-zero count and the same empty result as a single row.
                    cm.CommandText = "select count(*) from FiltrosPrecos where Codigo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", x));

                    // count(*) comes back as an int, so the cast holds.
                    int n = (int)cm.ExecuteScalar();

                    // Any positive count leaves retorno empty, and "Não Existe" is returned only
                    // for zero. Incluir, Alterar and Excluir compare the result only with "", so
                    // any non-empty text would work the same for them.
                    if (n == 0)
                    {
                        retorno = "Não Existe";
                    }

                    #endregion

                }
                catch (Exception ex)
                {
                    // Unlike the other read, this message puts the original text on a new line
                    // after the prefix.
                    throw new Exception("PrecoRegraDAL - Falha na leitura rápida de regra de preço. \n" + ex.Message);
                }
                finally
                {
                    if (cx != null)
                    {
                        cx.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Validates, refuses a duplicate code, then inserts the row and writes the audit log
        /// inside one transaction scope. It returns "" on success, and every failure is thrown as
        /// an exception.
        /// </summary>
        public static String Incluir(RegraPreco local)
        {
            string strSQL = "";
            // Consistir returns every failing message joined by line breaks. Any non-empty result
            // stops the insert before a connection is opened.
            String retorno = Consistir(local);

            if (!retorno.Equals(""))
            {
                // All field messages go out in one exception, each already ending with
                // Environment.NewLine, so the caller can show them as a list.
                throw new System.Exception("RegraPrecoDAL - Erros detectados \n" + retorno);
            }

            // Ler(string) returns "" when the code exists, so an empty result here means a
            // duplicate.
            if (Ler(local.Codigo) == "")
            {
                // The existence check runs on its own connection and finishes before the
                // TransactionScope below is created, so it is not part of that scope.
                throw new System.Exception("RegraPrecoDAL - Já existe a regra.");
            }

            // ReadCommitted with a 60-second timeout. If the scope is disposed without Complete,
            // the insert is rolled back.
            TransactionOptions TO = new TransactionOptions();
            // Without this setting, a TransactionScope would use Serializable, its default level.
            TO.IsolationLevel = IsolationLevel.ReadCommitted;
            // If the scope is still open after 60 seconds, the transaction is aborted and the
            // insert cannot commit.
            TO.Timeout = TimeSpan.FromSeconds(60);

            // Required joins an ambient transaction when the caller already has one. In that case
            // Complete here only votes, and the outer scope decides whether the insert and the log
            // commit.
            using (TransactionScope TS = new TransactionScope(TransactionScopeOption.Required, TO))
            {
                // The command, connection and scope are disposed in reverse order when the method
                // leaves, so the scope is disposed last, after the connection is closed.
                using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cx.CreateCommand())
                    {
                        // A connection opened inside the scope enlists in its transaction unless
                        // the connection string turns enlistment off, and that is what puts the
                        // insert under the scope.
                        cx.Open();
                        try
                        {
                            #region Insert
                            
                            strSQL = "";
                            // The column list and the values list are positional: the Nth column
                            // gets the Nth value. A column added here needs a value at the same
                            // position below and, if that value is a parameter, a binding in
                            // Parametrizar.
                            strSQL += " insert into FiltrosPrecos ( ";
                            // Empresa is filled by a literal, not a parameter, and Parametrizar
                            // binds nothing for it.
                            strSQL += " FiltrosPrecos.Empresa, ";
                            strSQL += " FiltrosPrecos.Codigo, ";
                            strSQL += " FiltrosPrecos.Fato, ";
                            strSQL += " FiltrosPrecos.Ordem,  ";
                            strSQL += " FiltrosPrecos.Nome, ";
                            strSQL += " FiltrosPrecos.PrecoBase,  ";
                            strSQL += " FiltrosPrecos.XCorrecao,  ";
                            strSQL += " FiltrosPrecos.XMinimo,  ";
                            strSQL += " FiltrosPrecos.XMaximo,  ";
                            strSQL += " FiltrosPrecos.Decimais,  ";
                            strSQL += " FiltrosPrecos.TabPrecos,  ";
                            strSQL += " FiltrosPrecos.AgenteI, ";
                            strSQL += " FiltrosPrecos.AgenteS, ";
                            strSQL += " FiltrosPrecos.NatOperacaoI, ";
                            strSQL += " FiltrosPrecos.NatOperacaoS, ";
                            strSQL += " FiltrosPrecos.GrPrecoAgenteI, ";
                            strSQL += " FiltrosPrecos.GrPrecoAgenteS, ";
                            strSQL += " FiltrosPrecos.QuantidadeI, ";
                            strSQL += " FiltrosPrecos.QuantidadeS, ";
                            strSQL += " FiltrosPrecos.NBMI, ";
                            strSQL += " FiltrosPrecos.NBMS, ";
                            strSQL += " FiltrosPrecos.CFOPI, ";
                            strSQL += " FiltrosPrecos.CFOPS, ";
                            strSQL += " FiltrosPrecos.OperadorI, ";
                            strSQL += " FiltrosPrecos.OperadorS, ";
                            strSQL += " FiltrosPrecos.DestinacaoI, ";
                            strSQL += " FiltrosPrecos.DestinacaoS, ";
                            strSQL += " FiltrosPrecos.FilialI, ";
                            strSQL += " FiltrosPrecos.FilialS, ";
                            strSQL += " FiltrosPrecos.RegiaoFiscalOrigemI, ";
                            strSQL += " FiltrosPrecos.RegiaoFiscalOrigemS, ";
                            strSQL += " FiltrosPrecos.RegiaoFiscalDestinoI, ";
                            strSQL += " FiltrosPrecos.RegiaoFiscalDestinoS, ";
                            strSQL += " FiltrosPrecos.FormaNegociacaoI, ";
                            strSQL += " FiltrosPrecos.FormaNegociacaoS, ";
                            strSQL += " FiltrosPrecos.PadraoI, ";
                            strSQL += " FiltrosPrecos.PadraoS, ";
                            strSQL += " FiltrosPrecos.LocalFatI, ";
                            strSQL += " FiltrosPrecos.LocalFatS, ";
                            strSQL += " FiltrosPrecos.GrupoI, ";
                            strSQL += " FiltrosPrecos.GrupoS, ";
                            // DattaI and DattaS take the parameters @DattaI and @DattaS, which
                            // Parametrizar binds from DataI and DataS.
                            strSQL += " FiltrosPrecos.DattaI, ";
                            strSQL += " FiltrosPrecos.DattaS, ";
                            strSQL += " FiltrosPrecos.ProdutoI, ";
                            strSQL += " FiltrosPrecos.ProdutoS, ";
                            strSQL += " FiltrosPrecos.NaturezaI, ";
                            strSQL += " FiltrosPrecos.NaturezaS, ";
                            strSQL += " FiltrosPrecos.VendedorI, ";
                            strSQL += " FiltrosPrecos.VendedorS, ";
                            // Parametrizar binds neither Edicao nor Operador. Edicao gets a
                            // timestamp literal, and Operador gets @CodOperador, which this method
                            // adds.
                            strSQL += " FiltrosPrecos.Edicao,";
                            strSQL += " FiltrosPrecos.Operador, ";
                            strSQL += " FiltrosPrecos.TerritorioI, ";
                            strSQL += " FiltrosPrecos.TerritorioS, ";
                            strSQL += " FiltrosPrecos.GrupoPrecoI, ";
                            strSQL += " FiltrosPrecos.GrupoPrecoS, ";
                            strSQL += " FiltrosPrecos.CCustoI, ";
                            strSQL += " FiltrosPrecos.CCustoS, ";
                            // The column is PrecosMarkup but its parameter is @PrecoMarkup, and
                            // that spelling must match in both this statement and Parametrizar.
                            strSQL += " FiltrosPrecos.PrecosMarkup, ";
                            strSQL += " FiltrosPrecos.Margem, ";
                            strSQL += " FiltrosPrecos.Comissao, ";
                            strSQL += " FiltrosPrecos.CabComissao, ";
                            strSQL += " FiltrosPrecos.CustoFixo, ";
                            strSQL += " FiltrosPrecos.CabCustoFixo, ";
                            strSQL += " FiltrosPrecos.IPI, ";
                            strSQL += " FiltrosPrecos.CabIPI, ";
                            strSQL += " FiltrosPrecos.ICMS, ";
                            strSQL += " FiltrosPrecos.CabICMS, ";
                            strSQL += " FiltrosPrecos.ST, ";
                            strSQL += " FiltrosPrecos.CabST, ";
                            strSQL += " FiltrosPrecos.MVA, ";
                            strSQL += " FiltrosPrecos.CabMVA, ";
                            strSQL += " FiltrosPrecos.PIS, ";
                            strSQL += " FiltrosPrecos.CabPIS, ";
                            strSQL += " FiltrosPrecos.COFINS, ";
                            strSQL += " FiltrosPrecos.CabCOFINS, ";
                            strSQL += " FiltrosPrecos.Outros, ";
                            strSQL += " FiltrosPrecos.CabOutros, ";
                            strSQL += " FiltrosPrecos.FornecedorProdutoI, ";
                            strSQL += " FiltrosPrecos.FornecedorProdutoS, ";
                            strSQL += " FiltrosPrecos.GrupoImpostosProdI, ";
                            strSQL += " FiltrosPrecos.GrupoImpostosProdS, ";
                            strSQL += " FiltrosPrecos.GrupoImpostosAgenteI, ";
                            strSQL += " FiltrosPrecos.GrupoImpostosAgenteS ";
                            strSQL += " ) values ( ";
                            // Empresa is always '001'. PadraoI and PadraoS are written as '' and
                            // 'z', and Parametrizar does not set them.
                            strSQL += " '001', ";
                            // Each @name here must match a parameter added by Parametrizar or by
                            // this method. An unmatched name makes ExecuteNonQuery fail for a
                            // missing parameter, and the catch reports it as a failed insert.
                            strSQL += " @Codigo, ";
                            strSQL += " @Fato, ";
                            strSQL += " @Ordem, ";
                            strSQL += " @Nome, ";
                            strSQL += " @PrecoBase, ";
                            strSQL += " @XCorrecao, ";
                            strSQL += " @XMinimo, ";
                            strSQL += " @XMaximo, ";
                            strSQL += " @Decimais, ";
                            strSQL += " @TabPrecos, ";
                            strSQL += " @AgenteI, ";
                            strSQL += " @AgenteS, ";
                            strSQL += " @NatOperacaoI, ";
                            strSQL += " @NatOperacaoS, ";
                            strSQL += " @GrPrecoAgenteI, ";
                            strSQL += " @GrPrecoAgenteS, ";
                            strSQL += " @QuantidadeI, ";
                            strSQL += " @QuantidadeS, ";
                            strSQL += " @NBMI, ";
                            strSQL += " @NBMS, ";
                            strSQL += " @CFOPI, ";
                            strSQL += " @CFOPS, ";
                            strSQL += " @OperadorI, ";
                            strSQL += " @OperadorS, ";
                            strSQL += " @DestinacaoI, ";
                            strSQL += " @DestinacaoS, ";
                            strSQL += " @FilialI, ";
                            strSQL += " @FilialS, ";
                            strSQL += " @RegiaoFiscalOrigemI, ";
                            strSQL += " @RegiaoFiscalOrigemS, ";
                            strSQL += " @RegiaoFiscalDestinoI, ";
                            strSQL += " @RegiaoFiscalDestinoS, ";
                            strSQL += " @FormaNegociacaoI, ";
                            strSQL += " @FormaNegociacaoS, ";
                            strSQL += " '', ";
                            strSQL += " 'z', ";
                            strSQL += " @LocalFatI, ";
                            strSQL += " @LocalFatS, ";
                            strSQL += " @GrupoI, ";
                            strSQL += " @GrupoS, ";
                            strSQL += " @DattaI, ";
                            strSQL += " @DattaS, ";
                            strSQL += " @ProdutoI, ";
                            strSQL += " @ProdutoS, ";
                            strSQL += " @NaturezaI, ";
                            strSQL += " @NaturezaS, ";
                            strSQL += " @VendedorI, ";
                            strSQL += " @VendedorS, ";
                            // Edicao is stamped with the local clock as 16 digits, down to
                            // hundredths of a second. For example, 2.5 s after 14:03:07 on a given
                            // day ends in "14030950".
                            strSQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            // Fills the Operador column with the current operator taken from
                            // Comum.CodOperador.
                            strSQL += " @CodOperador, ";
                            strSQL += " @TerritorioI, ";
                            strSQL += " @TerritorioS, ";
                            strSQL += " @GrupoPrecoI, ";
                            strSQL += " @GrupoPrecoS, ";
                            strSQL += " @CCustoI, ";
                            strSQL += " @CCustoS, ";
                            strSQL += " @PrecoMarkup, ";
                            strSQL += " @Margem, ";
                            strSQL += " @Comissao, ";
                            strSQL += " @CabComissao, ";
                            strSQL += " @CustoFixo, ";
                            strSQL += " @CabCustoFixo, ";
                            strSQL += " @IPI, ";
                            strSQL += " @CabIPI, ";
                            strSQL += " @ICMS, ";
                            strSQL += " @CabICMS, ";
                            strSQL += " @ST, ";
                            strSQL += " @CabST, ";
                            strSQL += " @MVA, ";
                            strSQL += " @CabMVA, ";
                            strSQL += " @PIS, ";
                            strSQL += " @CabPIS, ";
                            strSQL += " @COFINS, ";
                            strSQL += " @CabCOFINS, ";
                            strSQL += " @Outros, ";
                            strSQL += " @CabOutros, ";
                            strSQL += " @FornecedorProdutoI, ";
                            strSQL += " @FornecedorProdutoS, ";
                            strSQL += " @GrupoImpostosProdI, ";
                            strSQL += " @GrupoImpostosProdS, ";
                            strSQL += " @GrupoImpostosAgenteI, ";
                            strSQL += " @GrupoImpostosAgenteS ";
                            strSQL += " ) ";

                            cm.CommandText = strSQL;

                            // Parametrizar starts by clearing the command's parameters, so it must
                            // run before @CodOperador is added. In the other order the operator
                            // parameter would be removed and the insert would fail without it.
                            Parametrizar(cm, local);
                            // The operator code is sent as "" when none is set, so the value
                            // passed is never a C# null.
                            cm.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));

                            // A database error here, such as a key or type conflict, throws into
                            // the catch below and leaves the scope uncompleted.
                            cm.ExecuteNonQuery();

                            // Complete is only reached after the log call returns, so a failing
                            // log call leaves the scope uncompleted and the insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Preco", local.Codigo, "INCL", local.Codigo);

                            // Complete only marks the scope. The commit happens when the scope is
                            // disposed at the end of its using block.
                            TS.Complete();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Throwing from here leaves the scope without Complete, so its
                            // disposal rolls back the insert and any log work enlisted in the same
                            // transaction.
                            throw new Exception("PrecoRegraDAL - Falha na inclusão de regra de preço. " + ex.Message);
                        }
                        // retorno can only be empty here, since a non-empty Consistir result would
                        // have thrown earlier.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Validates, requires the rule to exist, then updates every editable column and writes the
        /// audit log in one scope. Empresa, Codigo and the Padrao bounds are not changed.
        /// </summary>
        public static String Alterar(RegraPreco local)
        {
            string strSQL = "";
            // Uses the same validation as Incluir, and any message stops the update before a
            // connection is opened.
            String retorno = Consistir(local);

            if (!retorno.Equals(""))
            {
                throw new System.Exception("RegraPrecoDAL - Erros detectados \n" + retorno);
            }

            // Ler(string) returns a non-empty text when the code is missing, so any text means the
            // rule is not there to update.
            if (Ler(local.Codigo) != "")
            {
                // Update and delete both require Ler(string) to return "", the opposite of the
                // duplicate test in Incluir.
                throw new System.Exception("RegraPrecoDAL - Não existe a regra.");
            }

            TransactionOptions TO = new TransactionOptions();
            TO.IsolationLevel = IsolationLevel.ReadCommitted;
            // Uses the same isolation level and 60-second timeout as Incluir and Excluir.
            TO.Timeout = TimeSpan.FromSeconds(60);

            // As in Incluir, Required joins a caller's ambient transaction if there is one.
            using (TransactionScope TS = new TransactionScope(TransactionScopeOption.Required, TO))
            {
                using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cx.CreateCommand())
                    {
                        // Opened inside the scope, so the update enlists in it.
                        cx.Open();
                        try
                        {
                            #region Update

                            strSQL = "";
                            // Codigo appears only in the where clause, so an update never changes
                            // the key of a row.
                            strSQL += " update FiltrosPrecos set ";
                            strSQL += " Fato = @Fato, ";
                            strSQL += " Ordem = @Ordem, ";
                            strSQL += " Nome = @Nome, ";
                            strSQL += " PrecoBase = @PrecoBase, ";
                            strSQL += " XCorrecao = @XCorrecao, ";
                            strSQL += " XMinimo = @XMinimo, ";
                            strSQL += " XMaximo = @XMaximo, ";
                            strSQL += " Decimais = @Decimais, ";
                            strSQL += " TabPrecos = @TabPrecos, ";
                            strSQL += " AgenteI = @AgenteI, ";
                            strSQL += " AgenteS = @AgenteS, ";
                            strSQL += " NatOperacaoI = @NatOperacaoI, ";
                            strSQL += " NatOperacaoS = @NatOperacaoS, ";
                            strSQL += " GrPrecoAgenteI = @GrPrecoAgenteI, ";
                            strSQL += " GrPrecoAgenteS = @GrPrecoAgenteS, ";
                            strSQL += " QuantidadeI = @QuantidadeI, ";
                            strSQL += " QuantidadeS = @QuantidadeS, ";
                            strSQL += " NBMI = @NBMI, ";
                            strSQL += " NBMS = @NBMS, ";
                            strSQL += " CFOPI = @CFOPI, ";
                            strSQL += " CFOPS = @CFOPS, ";
                            strSQL += " OperadorI = @OperadorI, ";
                            strSQL += " OperadorS = @OperadorS, ";
                            strSQL += " DestinacaoI = @DestinacaoI, ";
                            strSQL += " DestinacaoS = @DestinacaoS, ";
                            strSQL += " FilialI = @FilialI, ";
                            strSQL += " FilialS = @FilialS, ";
                            strSQL += " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            strSQL += " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            strSQL += " RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, ";
                            strSQL += " RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, ";
                            strSQL += " FormaNegociacaoI = @FormaNegociacaoI, ";
                            strSQL += " FormaNegociacaoS = @FormaNegociacaoS, ";
                            strSQL += " LocalFatI = @LocalFatI, ";
                            strSQL += " LocalFatS = @LocalFatS, ";
                            strSQL += " GrupoI = @GrupoI, ";
                            strSQL += " GrupoS = @GrupoS, ";
                            strSQL += " DattaI = @DattaI, ";
                            strSQL += " DattaS = @DattaS, ";
                            strSQL += " ProdutoI = @ProdutoI, ";
                            strSQL += " ProdutoS = @ProdutoS, ";
                            strSQL += " NaturezaI = @NaturezaI, ";
                            strSQL += " NaturezaS = @NaturezaS, ";
                            strSQL += " VendedorI = @VendedorI, ";
                            strSQL += " VendedorS = @VendedorS, ";
                            // Edicao is restamped on every change, in the same format used on
                            // insert.
                            strSQL += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            // Operador is overwritten on each update, so after an update it holds
                            // the operator who made that update.
                            strSQL += " Operador = @CodOperador, ";
                            strSQL += " TerritorioI = @TerritorioI, ";
                            strSQL += " TerritorioS = @TerritorioS, ";
                            strSQL += " GrupoPrecoI = @GrupoPrecoI, ";
                            strSQL += " GrupoPrecoS = @GrupoPrecoS, ";
                            strSQL += " CCustoI = @CCustoI, ";
                            strSQL += " CCustoS = @CCustoS, ";
                            strSQL += " PrecosMarkup = @PrecoMarkup, ";
                            strSQL += " Margem = @Margem, ";
                            strSQL += " Comissao = @Comissao, ";
                            strSQL += " CabComissao = @CabComissao, ";
                            strSQL += " CustoFixo = @CustoFixo, ";
                            strSQL += " CabCustoFixo = @CabCustoFixo, ";
                            strSQL += " IPI = @IPI, ";
                            strSQL += " CabIPI = @CabIPI, ";
                            strSQL += " ICMS = @ICMS, ";
                            strSQL += " CabICMS = @CabICMS, ";
                            strSQL += " ST = @ST, ";
                            strSQL += " CabST = @CabST, ";
                            strSQL += " MVA = @MVA, ";
                            strSQL += " CabMVA = @CabMVA, ";
                            strSQL += " PIS = @PIS, ";
                            strSQL += " CabPIS = @CabPIS, ";
                            strSQL += " COFINS = @COFINS, ";
                            strSQL += " CabCOFINS = @CabCOFINS, ";
                            strSQL += " Outros = @Outros, ";
                            strSQL += " CabOutros = @CabOutros, ";
                            strSQL += " FornecedorProdutoI = @FornecedorProdutoI, ";
                            strSQL += " FornecedorProdutoS = @FornecedorProdutoS, ";
                            strSQL += " GrupoImpostosProdI = @GrupoImpostosProdI, ";
                            strSQL += " GrupoImpostosProdS = @GrupoImpostosProdS, ";
                            strSQL += " GrupoImpostosAgenteI = @GrupoImpostosAgenteI, ";
                            strSQL += " GrupoImpostosAgenteS = @GrupoImpostosAgenteS ";
                            // @Codigo is bound by Parametrizar from local.Codigo, which Consistir
                            // has already checked.
                            strSQL += " where Codigo = @Codigo ";

                            cm.CommandText = strSQL;
                            cm.Connection = cx;

                            // Must come before the @CodOperador line for the same reason as in
                            // Incluir: Parametrizar clears the parameter collection.
                            Parametrizar(cm, local);
                            cm.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));

                            // Runs inside the scope, and nothing is committed until Complete is
                            // called and the scope is disposed.
                            cm.ExecuteNonQuery();

                            // As with insert, the update is committed only if the log call
                            // succeeds.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Preço", local.Codigo, "ALTE", local.Codigo);

                            // Marks the scope complete. The commit happens when the using block
                            // disposes it.
                            TS.Complete();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // An exception here skips Complete, so the scope rolls back the update
                            // on disposal.
                            throw new Exception("PrecoRegraDAL - Falha na alteração de regra de preço. " + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by code after checking that the rule exists. No validation is run, so only
        /// Codigo needs to be set.
        /// </summary>
        public static String Excluir(RegraPreco local)
        {
            // Nothing changes retorno, so a successful delete returns "" and every failure is
            // thrown.
            String retorno = "";

            // A non-empty result from Ler(string) means no row has this code, so there is nothing
            // to delete.
            if (Ler(local.Codigo) != "")
            {
                throw new System.Exception("RegraPrecoDAL - Não existe a regra.");
            }

            // Uses the same transaction settings as Incluir and Alterar.
            TransactionOptions TO = new TransactionOptions();
            TO.IsolationLevel = IsolationLevel.ReadCommitted;
            TO.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope TS = new TransactionScope(TransactionScopeOption.Required, TO))
            {
                using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cm = cx.CreateCommand())
                    {
                        // Opened inside the scope, so the delete enlists in it.
                        cx.Open();

                        try
                        {
                            #region Delete

                            // The parameter name @Codigo1 is used only here, and it must match the
                            // name added on the next line.
                            cm.CommandText = " delete from FiltrosPrecos where Codigo = @Codigo1 ";
                            cm.Parameters.Add( new SqlParameter("@Codigo1", local.Codigo)); 
                            // Deletes every row whose Codigo matches, whatever their count.
                            cm.ExecuteNonQuery();

                            // The delete is committed only if the log call succeeds.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Preco", local.Codigo, "EXCL", local.Codigo);

                            // The commit follows when the scope is disposed.
                            TS.Complete();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Thrown before Complete, so the delete is rolled back.
                            throw new Exception("PrecoRegraDAL - Falha na exclusão de regra de preço. " + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        #region Regras de consistência

        /// <summary>
        /// Runs every field check and joins their messages, one per line. An empty result means the
        /// rule is valid. Range fields (the I/S pairs) and dates are not checked here.
        /// </summary>
        public static String Consistir(RegraPreco local)
        {
            // Collects messages from each check in call order. An empty string after the last
            // check means every check passed.
            String retorno = "";

            // A check that throws is turned into one exception here instead of a message. One case
            // is a null string field on which an instance method is called.
            try
            {
                // The order of these calls fixes the order of the lines in the returned text.
                retorno += ConsistirCodigo(local.Codigo);
                retorno += ConsistirFato(local.Fato);
                retorno += ConsistirNome(local.Nome);
                retorno += ConsistirOrdem(local.Ordem);
                retorno += ConsistirPrecoBase(local.PrecoBase);
                // Decimal fields are turned into text with the current culture, because the
                // numeric checks take strings.
                retorno += ConsistirCorrecao(local.XCorrecao.ToString());
                retorno += ConsistirMinimo(local.XMinimo.ToString());
                retorno += ConsistirMaximo(local.XMaximo.ToString());
                retorno += ConsistirDecimais(local.Decimais.ToString());
                // An empty table code passes this check, and the next call decides whether it may
                // be empty.
                retorno += ConsistirTabelaPrecos(local.CodTabPreco);
                // This is checked after the table code itself, so a bad code with PrecoBase TAB
                // can produce two messages.
                retorno += ConsistirTabelaPrecos(local.PrecoBase, local.CodTabPreco);

                // Margem has no header field, so it is the only percentage checked without a
                // ConsistirCabecalho call before it.
                retorno += ConsistirPercentual(local.Margem.ToString());
                // Each header and its percentage are checked as a pair, header first.
                retorno += ConsistirCabecalho(local.CabComissao);
                retorno += ConsistirPercentual(local.Comissao.ToString());

                retorno += ConsistirCabecalho(local.CabCustoFixo);
                retorno += ConsistirPercentual(local.CustoFixo.ToString());

                retorno += ConsistirCabecalho(local.CabIPI);
                retorno += ConsistirPercentual(local.IPI.ToString());

                retorno += ConsistirCabecalho(local.CabICMS);
                retorno += ConsistirPercentual(local.ICMS.ToString());

                retorno += ConsistirCabecalho(local.CabST);
                retorno += ConsistirPercentual(local.ST.ToString());

                retorno += ConsistirCabecalho(local.CabMVA);
                retorno += ConsistirPercentual(local.MVA.ToString());

                retorno += ConsistirCabecalho(local.CabPIS);
                retorno += ConsistirPercentual(local.PIS.ToString());

                retorno += ConsistirCabecalho(local.CabCOFINS);
                retorno += ConsistirPercentual(local.COFINS.ToString());

                retorno += ConsistirCabecalho(local.CabOutros);
                // Outros is the last of the ten percentages that Integrar adds into one Margem.
                retorno += ConsistirPercentual(local.Outros.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("PrecoRegraDAL - Falha na consistência de regra de preço. " + ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// The code is cleaned of invalid characters first, then must be 1 to 6 characters long and
        /// not sort above "z". The message shows the cleaned value.
        /// </summary>
        public static String ConsistirCodigo(string x)
        {
            string retorno = "";
            // The cleaned value replaces x, so both the checks and the message use what
            // Util.LimparCaracteres returned, not the original input.
            x = Servico.Util.LimparCaracteres(x);

            // The tests run on the cleaned text. For example, "ABC1234" has 7 characters and
            // fails, "zz" fails because it compares above "z" in the current culture, and a single
            // space is caught by the explicit " " test.
            if (x.Equals("") ||
                x.Equals(" ") ||
                x.Length > 6 ||
                x.Length < 1 ||
                x.CompareTo("z") > 0)
            {
                // Each message ends with Environment.NewLine so that Consistir can join the
                // messages one per line.
                retorno = "Código inválido. " + x + Environment.NewLine;
            }

            return retorno;

        }

        /// <summary>
        /// Passes the test to Util.ConsistirFaixa with RegraPreco.FatosValidos, and any non-empty
        /// answer is reported as an invalid fato.
        /// </summary>
        public static String ConsistirFato(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirFaixa(x, RegraPreco.FatosValidos).Equals(""))            
                retorno = "Fato inválido.  " + x + Environment.NewLine;

            return retorno;

        }

        /// <summary>
        /// Calls Util.ConsistirAlfa with 45 and reports any non-empty answer. The message shows the
        /// name trimmed.
        /// </summary>
        public static String ConsistirNome(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirAlfa(x, 45).Equals(""))
                retorno = "Nome inválido. " + x.Trim() + Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Calls Util.ConsistirAlfaBranco with 6. Unlike the name check, the message shows the
        /// value untrimmed.
        /// </summary>
        public static String ConsistirOrdem(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals(""))
                retorno = "Ordem inválida. " + x + Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Checks PrecoBase against RegraPreco.PrecosValidos. The codes Integrar acts on are PVD1
        /// to PVD4, CST, CMD, CVD, PENT and TAB.
        /// </summary>
        public static String ConsistirPrecoBase(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirFaixa(x, RegraPreco.PrecosValidos).Equals(""))
            {
                retorno = "Preço base inválido.  " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// The factor must be in 0..999 with up to 4 decimals. A factor of 0 is accepted, and it
        /// yields a price of 0.
        /// </summary>
        public static String ConsistirCorrecao(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirNum(x, 4, 0, 999).Equals(""))
            {
                retorno = "Fator de correção inválido. " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same limits as the correction factor. Integrar multiplies the grossed-up price
        /// by this factor to get the minimum.
        /// </summary>
        public static String ConsistirMinimo(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirNum(x, 4, 0, 999).Equals(""))
            {
                retorno = "Fator de mínimo de faixa inválido. " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same limits again. Integrar multiplies the grossed-up price by this factor to
        /// get the maximum.
        /// </summary>
        public static String ConsistirMaximo(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirNum(x, 4, 0, 999).Equals(""))
            {
                retorno = "Fator de máximo de faixa inválido. " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// Only 0 to 4 decimals pass. The rounding step handles up to 8 places, and any value below
        /// 3 truncates to 2 places.
        /// </summary>
        public static String ConsistirDecimais(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirNum(x, 0, 0, 4).Equals(""))
            {
                retorno = "Número de casas decimais inválido. " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// An empty code is accepted here. Whether a table is required depends on PrecoBase and is
        /// checked in the overload below.
        /// </summary>
        public static String ConsistirTabelaPrecos(string x)
        {
            string retorno = "";

            // The test is exact, so a code made of spaces is sent to TabelaPrecoDAL.Consistir,
            // while Parametrizar trims such a code and stores it as NULL.
            if (!x.Equals(""))
            {
                // Any non-empty answer from TabelaPrecoDAL.Consistir counts as an invalid table.
                if (!TabelaPrecoDAL.Consistir(x).Equals(""))
                    retorno = "Tabela de preço inválida.  " + x + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// The table code is required when PrecoBase is "TAB" and must be empty otherwise. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        public static String ConsistirTabelaPrecos(string precoBase, string tabela)
        {
            string retorno = "";

            // The two branches test opposite conditions, so at most one message comes back. For
            // example, PrecoBase PVD1 with table T1 gives the "desnecessária" message, and TAB
            // with an empty table gives the "deve ser informada" one.
            if (!precoBase.Equals("TAB"))
            {
                if (!tabela.Equals(""))
                    retorno = "Tabela de preço desnecessária.  " + tabela + Environment.NewLine;
            }
            if (precoBase.Equals("TAB"))
            {
                if (tabela.Equals(""))
                    retorno = "Tabela de preço deve ser informada.  " + tabela + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Used for every Cab header field. It calls Util.ConsistirAlfa with 16 and shows the value
        /// trimmed in the message.
        /// </summary>
        public static String ConsistirCabecalho(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirAlfa(x, 16).Equals(""))
                retorno = "Cabeçalho inválido. " + x.Trim() + Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Each percentage is checked only on its own range of 0..100. Their sum is not checked,
        /// and the price lookup divides by 100 minus that sum.
        /// </summary>
        public static String ConsistirPercentual(string x)
        {
            string retorno = "";

            // Passes 0 decimal places and the range 0 to 100 to Util.ConsistirNum. Each of the ten
            // percentages in Consistir goes through this one check.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 100).Equals(""))
            {
                retorno = "Percentual de correção inválido. " + x + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// A quantity must be in 0..999999999 with up to 4 decimals. Consistir does not call this
        /// check.
        /// </summary>
        public static String ConsistirQuantidade(string x)
        {
            string retorno = "";

            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999999).Equals(""))
            {
                retorno = "Quantidade inválida. " + x + Environment.NewLine;
            }

            return retorno;
        }


        public static void Parametrizar(SqlCommand comando, RegraPreco local)
        {
            // Clearing first drops any parameter left from an earlier use of the command. It is
            // also why anything a caller adds must come after this call.
            comando.Parameters.Clear();
            // Used by both statements: the insert writes it into Codigo, and the update uses it in
            // its where clause.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@PrecoBase", local.PrecoBase));
            // Decimal values are passed as decimals, so no culture formatting happens on the way
            // to the database.
            comando.Parameters.Add(new SqlParameter("@XCorrecao", local.XCorrecao));
            comando.Parameters.Add(new SqlParameter("@XMinimo", local.XMinimo));
            comando.Parameters.Add(new SqlParameter("@XMaximo", local.XMaximo));
            comando.Parameters.Add(new SqlParameter("@Decimais", local.Decimais));

            comando.Parameters.Add(new SqlParameter("@AgenteI", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@AgenteS", local.AgenteS));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoI", local.NatOperacaoI));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoS", local.NatOperacaoS));
            comando.Parameters.Add(new SqlParameter("@GrPrecoAgenteI", local.GrupoPrecoAgenteI));
            comando.Parameters.Add(new SqlParameter("@GrPrecoAgenteS", local.GrupoPrecoAgenteS));
            comando.Parameters.Add(new SqlParameter("@QuantidadeI", local.QuantidadeI));
            comando.Parameters.Add(new SqlParameter("@QuantidadeS", local.QuantidadeS));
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
            // Parameters are matched by name, so listing destination before origin here does not
            // change which column each one fills.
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
            // DataI and DataS go in as values, not text, and become the DattaI and DattaS columns.
            comando.Parameters.Add(new SqlParameter("@DattaI", local.DataI));
            comando.Parameters.Add(new SqlParameter("@DattaS", local.DataS));
            comando.Parameters.Add(new SqlParameter("@ProdutoI", local.ProdutoI));
            comando.Parameters.Add(new SqlParameter("@ProdutoS", local.ProdutoS));
            comando.Parameters.Add(new SqlParameter("@NaturezaI", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@NaturezaS", local.NaturezaS));
            comando.Parameters.Add(new SqlParameter("@VendedorI", local.VendedorI));
            comando.Parameters.Add(new SqlParameter("@VendedorS", local.VendedorS));
            comando.Parameters.Add(new SqlParameter("@TerritorioI", local.TerritorioI));
            comando.Parameters.Add(new SqlParameter("@TerritorioS", local.TerritorioS));
            comando.Parameters.Add(new SqlParameter("@GrupoPrecoI", local.GrupoPrecoI));
            comando.Parameters.Add(new SqlParameter("@GrupoPrecoS", local.GrupoPrecoS));
            comando.Parameters.Add(new SqlParameter("@CCustoI", local.CCustoI));
            comando.Parameters.Add(new SqlParameter("@CCustoS", local.CCustoS));
            // The property PrecosMarkup feeds the parameter spelled @PrecoMarkup.
            comando.Parameters.Add(new SqlParameter("@PrecoMarkup", local.PrecosMarkup));
            comando.Parameters.Add(new SqlParameter("@Margem", local.Margem));
            comando.Parameters.Add(new SqlParameter("@Comissao", local.Comissao));
            comando.Parameters.Add(new SqlParameter("@CabComissao", local.CabComissao));
            comando.Parameters.Add(new SqlParameter("@CustoFixo", local.CustoFixo));
            comando.Parameters.Add(new SqlParameter("@CabCustoFixo", local.CabCustoFixo));
            comando.Parameters.Add(new SqlParameter("@IPI", local.IPI));
            comando.Parameters.Add(new SqlParameter("@CabIPI", local.CabIPI));
            comando.Parameters.Add(new SqlParameter("@ICMS", local.ICMS));
            comando.Parameters.Add(new SqlParameter("@CabICMS", local.CabICMS));
            comando.Parameters.Add(new SqlParameter("@ST", local.ST));
            comando.Parameters.Add(new SqlParameter("@CabST", local.CabST));
            comando.Parameters.Add(new SqlParameter("@MVA", local.MVA));
            comando.Parameters.Add(new SqlParameter("@CabMVA", local.CabMVA));
            comando.Parameters.Add(new SqlParameter("@PIS", local.PIS));
            comando.Parameters.Add(new SqlParameter("@CabPIS", local.CabPIS));
            comando.Parameters.Add(new SqlParameter("@COFINS", local.COFINS));
            comando.Parameters.Add(new SqlParameter("@CabCOFINS", local.CabCOFINS));
            comando.Parameters.Add(new SqlParameter("@Outros", local.Outros));
            comando.Parameters.Add(new SqlParameter("@CabOutros", local.CabOutros));
            comando.Parameters.Add(new SqlParameter("@FornecedorProdutoI", local.FornecedorI));
            comando.Parameters.Add(new SqlParameter("@FornecedorProdutoS", local.FornecedorS));
            comando.Parameters.Add(new SqlParameter("@GrupoImpostosProdI", local.GrupoImpostosProdutoI));
            comando.Parameters.Add(new SqlParameter("@GrupoImpostosProdS", local.GrupoImpostosProdutoS));
            comando.Parameters.Add(new SqlParameter("@GrupoImpostosAgenteI", local.GrupoImpostosAgenteI));
            comando.Parameters.Add(new SqlParameter("@GrupoImpostosAgenteS", local.GrupoImpostosAgenteS));

            // A blank table code is stored as NULL. Reads turn it back into '' through coalesce.
            // CodTabPreco must not be null, or Trim throws.
            if (local.CodTabPreco.Trim().Equals(""))
            {
                // DBNull.Value is how SqlClient is told to send SQL NULL for a parameter.
                comando.Parameters.Add(new SqlParameter("@TabPrecos", System.DBNull.Value)); 
            }
            else
            {
                // A non-blank code is sent as given, spaces included, after Consistir has checked
                // it through TabelaPrecoDAL.
                comando.Parameters.Add(new SqlParameter("@TabPrecos", local.CodTabPreco));
            }
        }
        #endregion

        #region Queries

        /// <summary>
        /// Lists FiltrosPrecos rows ordered by Codigo, as text for the caller to run.
        /// </summary>
        public static String GetQuery()
        {
            // Only builds text. The caller runs it, so no connection is opened here.
            string strSQL = "";

            strSQL += " select  ";
            strSQL += "   FiltrosPrecos.Codigo, ";
            strSQL += "   FiltrosPrecos.Nome, ";
            strSQL += "   FiltrosPrecos.Fato, ";
            strSQL += "   FiltrosPrecos.PrecoBase ";
            strSQL += " from FiltrosPrecos ";
            // Rows come back sorted by Codigo in the database collation.
            strSQL += " order by Codigo ";

            return strSQL;
        }

        #endregion

        #region Integrar Custo

        /// <summary>
        /// Prices every item of the invoice in order, with one set of database round trips per
        /// item. An item that fails stops the loop, and the items before it keep their new prices.
        /// </summary>
        public static void Integrar(MV nota)
        {
            // Each item gets its own call, and each call opens and closes its own connection. No
            // transaction ties the items together.
            foreach (MVItem item in nota.Itens)
            {
                // Prices are written onto the item object as each call returns.
                RegraPrecoDAL.Integrar(nota, item);
            }
        }

        /// <summary>
        /// Prices every item of the order in order. A failure stops the loop, and the items already
        /// processed keep their new prices.
        /// </summary>
        public static void Integrar(Pedido pedido)
        {
            // Follows the same loop as the MV overload, one call and one connection per item.
            foreach (PedidoItem item in pedido.Itens)
            {
                RegraPrecoDAL.Integrar(pedido, item);
            }
        }
        
        /// <summary>
        /// Builds the filter values for one invoice item, finds the price, and copies the unit
        /// price with its minimum and maximum back onto the item. Every navigation property used
        /// here (Agente, Produto and its NCM, Grupo, GrupoPreco and GrupoImposto, CFOP, Filial,
        /// Transacao, Natureza) must be non-null, or a NullReferenceException is thrown before any
        /// query runs.
        /// </summary>
        public static void Integrar(MV nota, MVItem item)
        {
            // A fresh RegraPreco carries the filter values in and the price results out. It is
            // never saved.
            RegraPreco local = new RegraPreco();

            // Some document fatos are looked up under their counterpart code, so each pair shares
            // one set of rules. For example, an EC document is priced with the SC rules.
            local.Fato = nota.Fato;
            // These ifs are not chained with else, but no mapped result equals a code tested after
            // it, so each fato changes at most once. A fato outside these five, such as SC itself,
            // is used as it is.
            if (local.Fato.Equals("EC")) local.Fato = "SC";
            if (local.Fato.Equals("SF")) local.Fato = "EF";
            if (local.Fato.Equals("EI")) local.Fato = "SI";
            if (local.Fato.Equals("ET")) local.Fato = "ST";
            if (local.Fato.Equals("SP")) local.Fato = "EP";

            // Agente is a range filter and, for fatos SC and EF, also the customer looked up in
            // the customer price tables.
            local.Agente = nota.Agente.Codigo;
            // TipoNota is later compared with each rule's NatOperacaoI and NatOperacaoS bounds
            // through the @TipoNota parameter.
            local.NatOperacao = nota.TipoNota;
            local.GrupoPrecoAgente = nota.Agente.CodGrupoPreco;
            // QuantidadeReal is compared with the QuantidadeI to QuantidadeS range of each rule.
            local.Quantidade = item.QuantidadeReal;
            local.NCM = item.Produto.NCM.Codigo;
            // The CFOP filter comes from the item, while Destinacao two lines down comes from the
            // CFOP of the whole MV.
            local.CFOP = item.CFOP.Codigo;
            local.Operador = nota.CodOperador;
            local.Destinacao = nota.CFOP.Destinacao;
            local.Filial = nota.Filial.Codigo;
            // The origin region comes from Filial and the destination region from Agente.
            local.RegiaoFiscalOrigem = nota.Filial.CodRegiaoFiscal;
            local.RegiaoFiscalDestino = nota.Agente.CodRegiaoFiscal;
            local.Transacao = nota.Transacao.Codigo;
            local.LocalFaturamento = nota.CodLocalFat;
            local.Grupo = item.Produto.Grupo.Codigo;
            // DataEmissao is matched against each rule's DattaI to DattaS range, inclusive at both
            // ends.
            local.Data = nota.DataEmissao;
            // Produto.Codigo is both a range filter and the key used against Alternativos when a
            // price table is read.
            local.Produto = item.Produto.Codigo;
            local.Natureza = nota.Natureza.Codigo;
            // Vendedor is taken from the item, not from the MV, so items of one MV can match
            // different rules.
            local.Vendedor = item.CodVendedor;
            local.Territorio = nota.Agente.CodTerritorio;
            local.GrupoPreco = item.Produto.GrupoPreco.Codigo;
            local.CCusto = nota.CodCCusto;
            local.Fornecedor = item.Produto.CodFornecedor;
            local.GrupoImpostosProduto = item.Produto.GrupoImposto.Codigo;
            local.GrupoImpostosAgente = nota.Agente.CodGrupoImposto;
            

            // Only the three price fields are copied back. The matched rule code and factors stay
            // on local and are discarded with it.
            RegraPrecoDAL.Integrar(local, item.Produto);
            item.PrecoUnitTab = local.PrecoUnitTab;
            item.PrecoUnitTabMin = local.PrecoUnitTabMin;
            item.PrecoUnitTabMax = local.PrecoUnitTabMax;
        }

        /// <summary>
        /// Same as the invoice version, but for an order item. NatOperacao is fixed at "N" and the
        /// date used is DataPedido.
        /// </summary>
        public static void Integrar(Pedido pedido, PedidoItem item)
        {
            RegraPreco local = new RegraPreco();

            // Uses the same fato mapping as the MV overload.
            local.Fato = pedido.Fato;
            if (local.Fato.Equals("EC")) local.Fato = "SC";
            if (local.Fato.Equals("SF")) local.Fato = "EF";
            if (local.Fato.Equals("EI")) local.Fato = "SI";
            if (local.Fato.Equals("ET")) local.Fato = "ST";
            if (local.Fato.Equals("SP")) local.Fato = "EP";

            local.Agente = pedido.Agente.Codigo;
            // Orders carry no note type, so the fixed value "N" must fall inside a rule's
            // NatOperacao range for that rule to match an order.
            local.NatOperacao = "N";
            // From here on the values come from the same places as in the MV overload, with pedido
            // in place of nota.
            local.GrupoPrecoAgente = pedido.Agente.CodGrupoPreco;
            local.Quantidade = item.QuantidadeReal;
            local.NCM = item.Produto.NCM.Codigo;
            local.CFOP = item.CFOP.Codigo;
            local.Operador = pedido.CodOperador;
            local.Destinacao = pedido.CFOP.Destinacao;
            local.Filial = pedido.Filial.Codigo;
            local.RegiaoFiscalOrigem = pedido.Filial.CodRegiaoFiscal;
            local.RegiaoFiscalDestino = pedido.Agente.CodRegiaoFiscal;
            local.Transacao = pedido.Transacao.Codigo;
            local.LocalFaturamento = pedido.CodLocalFat;
            local.Grupo = item.Produto.Grupo.Codigo;
            // DataPedido takes the place of DataEmissao in the date range test.
            local.Data = pedido.DataPedido;
            local.Produto = item.Produto.Codigo;
            local.Natureza = pedido.Natureza.Codigo;
            local.Vendedor = item.CodVendedor;
            local.Territorio = pedido.Agente.CodTerritorio;
            local.GrupoPreco = item.Produto.GrupoPreco.Codigo;
            local.CCusto = pedido.CodCCusto;
            local.Fornecedor = item.Produto.CodFornecedor;
            local.GrupoImpostosProduto = item.Produto.GrupoImposto.Codigo;
            local.GrupoImpostosAgente = pedido.Agente.CodGrupoImposto;


            // As in the MV overload, only the three prices reach the item.
            RegraPrecoDAL.Integrar(local, item.Produto);
            item.PrecoUnitTab = local.PrecoUnitTab;
            item.PrecoUnitTabMin = local.PrecoUnitTabMin;
            item.PrecoUnitTabMax = local.PrecoUnitTabMax;
        }

        /// <summary>
        /// Fills PrecoUnitTab, PrecoUnitTabMin and PrecoUnitTabMax on the rule passed in, using the
        /// filter values already set on it. It also overwrites Codigo, PrecoBase, the factors,
        /// Decimais, CodTabPreco and Margem with those of the matched rule, or with the defaults.
        /// </summary>
        public static void Integrar(RegraPreco regra, Produto produto)
        {
            
            // One command carries up to three queries in turn: the customer table, the rule search
            // and the rule's price table.
            string strSQL = "";

            #region Query Regras

            strSQL = "";
            // top 1 together with the order by at the end returns a single rule: the lowest Ordem,
            // and the lowest Codigo among rules with the same Ordem.
            strSQL += " select top 1 ";
            strSQL += " Codigo, ";
            strSQL += " PrecoBase, ";
            strSQL += " XCorrecao, ";
            strSQL += " XMinimo, ";
            strSQL += " XMaximo, ";
            strSQL += " Decimais, ";
            // A TAB rule saved with no table reads back here as an empty code.
            strSQL += " coalesce(TabPrecos, '') as TabPrecos, ";
            // All percentage columns are added into one Margem. The sum must stay below 100 for
            // the gross-up below to give a positive price.
            strSQL += " (Margem + Comissao + CustoFixo + IPI + ICMS + ST + MVA + PIS + COFINS + Outros) as Margem ";
            // If any one of the ten summed columns is NULL, SQL makes the whole sum NULL, and
            // parsing it below fails into the catch.
            strSQL += " from FiltrosPrecos ";
            // Each filter is an inclusive "between" of an I (lower) and an S (upper) bound. Text
            // bounds are compared with the database collation, so a rule that covers every code
            // needs bounds wide enough in that ordering.
            strSQL += " where FiltrosPrecos.Fato = @Fato ";
            // Each between includes both bounds, so a rule whose AgenteI and AgenteS hold the same
            // code matches only that agent.
            strSQL += "   and @Agente between FiltrosPrecos.AgenteI and FiltrosPrecos.AgenteS ";
            strSQL += "   and @TipoNota between FiltrosPrecos.NatOperacaoI and FiltrosPrecos.NatOperacaoS ";
            strSQL += "   and @GrPrecoAgente between FiltrosPrecos.GrPrecoAgenteI and FiltrosPrecos.GrPrecoAgenteS ";
            strSQL += "   and @Quantidade between FiltrosPrecos.QuantidadeI and FiltrosPrecos.QuantidadeS ";
            strSQL += "   and @NCM between FiltrosPrecos.NBMI and FiltrosPrecos.NBMS ";
            strSQL += "   and @CFOP between FiltrosPrecos.CFOPI and FiltrosPrecos.CFOPS ";
            strSQL += "   and @Operador between FiltrosPrecos.OperadorI and FiltrosPrecos.OperadorS ";
            strSQL += "   and @Destinacao between FiltrosPrecos.DestinacaoI and FiltrosPrecos.DestinacaoS ";
            strSQL += "   and @Filial between FiltrosPrecos.FilialI and FiltrosPrecos.FilialS ";
            strSQL += "   and @RegiaoFiscalOrigem between FiltrosPrecos.RegiaoFiscalOrigemI and FiltrosPrecos.RegiaoFiscalOrigemS ";
            strSQL += "   and @RegiaoFiscalDestino between FiltrosPrecos.RegiaoFiscalDestinoI and FiltrosPrecos.RegiaoFiscalDestinoS ";
            strSQL += "   and @Transacao between FiltrosPrecos.FormaNegociacaoI and FiltrosPrecos.FormaNegociacaoS ";
            strSQL += "   and @LocalFat between FiltrosPrecos.LocalFatI and FiltrosPrecos.LocalFatS ";
            strSQL += "   and @Grupo between FiltrosPrecos.GrupoI and FiltrosPrecos.GrupoS ";
            // A rule applies only on dates from DattaI to DattaS, both included.
            strSQL += "   and @Datta between FiltrosPrecos.DattaI and FiltrosPrecos.DattaS ";
            strSQL += "   and @Produto between FiltrosPrecos.ProdutoI and FiltrosPrecos.ProdutoS ";
            strSQL += "   and @Natureza between FiltrosPrecos.NaturezaI and FiltrosPrecos.NaturezaS ";
            strSQL += "   and @Vendedor between FiltrosPrecos.VendedorI and FiltrosPrecos.VendedorS ";
            strSQL += "   and @Territorio between FiltrosPrecos.TerritorioI and FiltrosPrecos.TerritorioS ";
            strSQL += "   and @GrupoPreco between FiltrosPrecos.GrupoPrecoI and FiltrosPrecos.GrupoPrecoS ";
            strSQL += "   and @CCusto between FiltrosPrecos.CCustoI and FiltrosPrecos.CCustoS ";
            strSQL += "   and @FornecedorProduto between FiltrosPrecos.FornecedorProdutoI and FiltrosPrecos.FornecedorProdutoS ";
            strSQL += "   and @GrupoImpostosProd between FiltrosPrecos.GrupoImpostosProdI and FiltrosPrecos.GrupoImpostosProdS ";
            strSQL += "   and @GrupoImpostosAgente between FiltrosPrecos.GrupoImpostosAgenteI and FiltrosPrecos.GrupoImpostosAgenteS ";
            // If Ordem is stored as text, it sorts by characters, so an Ordem of "10" comes before
            // "9".
            strSQL += " order by FiltrosPrecos.Ordem, FiltrosPrecos.Codigo ";

            #endregion

            // dr is shared by the customer-table, rule and price-table readers. Each reader is
            // closed before the next one opens, and finally closes the last.
            SqlDataReader dr = null;
            using (SqlConnection cx = new SqlConnection(Parametro.Conexao))
            {
                // Opened outside the try, so a connection failure is not wrapped in the
                // integration message.
                cx.Open();
                // The command is created once and reused, with its CommandText and parameters
                // replaced before each query.
                SqlCommand cm = cx.CreateCommand();
                cm.Connection = cx;
                try
                {
                    // These defaults give the price when no rule matches. The result is the
                    // product's PrecoVenda1, unchanged apart from truncation to 2 places.
                    regra.Codigo = "";
                    // With these defaults and no matching rule, a PrecoVenda1 of 12.345 gives
                    // 12.345 × 1 × 100 / 100 = 12.345, truncated to 12.34, and Min and Max both
                    // end at 12.34.
                    regra.PrecoBase = "PVD1";
                    regra.XCorrecao = 1;
                    regra.XMaximo = 1;
                    regra.XMinimo = 1;
                    regra.Decimais = 2;
                    regra.CodTabPreco = "";
                    regra.Margem = 0;
                    // Results start at zero, so for fatos other than SI and ST an unrecognised
                    // PrecoBase starts the arithmetic below from 0.
                    regra.PrecoUnitTab = 0;
                    regra.PrecoUnitTabMin = 0;
                    regra.PrecoUnitTabMax = 0;

                    // Fatos SI and ST start from CustoMedio. This only matters if the rule lookup
                    // leaves PrecoBase with no known value. Otherwise the base chosen below
                    // replaces it, and Min and Max are always recomputed after that.
                    if (regra.Fato.Equals("SI") || regra.Fato.Equals("ST"))
                    {
                        regra.PrecoUnitTab = produto.CustoMedio;
                        regra.PrecoUnitTabMin = produto.CustoMedio;
                        regra.PrecoUnitTabMax = produto.CustoMedio;
                    }

                    // Because of the fato mapping in the callers, EC documents arrive here as SC
                    // and SF documents as EF, so they also try the customer table first.
                    if (regra.Fato.Equals("SC") ||
                        regra.Fato.Equals("EF"))
                    {
                        #region Tabela de preço cliente x produto

                        // Price from the customer's own table for this product. Alternativos maps
                        // the product code to SeqProduto, which TabPrecosProdutos is keyed by.
                        // When several rows match, the last row read wins.
                        string strSQLCliente = "";
                        // coalesce turns a NULL price into 0, which Parse accepts and which then
                        // sends the item on to the rule search.
                        strSQLCliente += " select coalesce(TabPrecosProdutos.Preco, 0) as Preco, ";
                        strSQLCliente += "        coalesce(TabPrecosProdutos.PrecoMinimo, 0) as PrecoMinimo, ";
                        strSQLCliente += "        coalesce(TabPrecosProdutos.PrecoMaximo, 0) as PrecoMaximo ";
                        // The three tables are joined in the where clause: the customer's tables,
                        // the product's SeqProduto from Alternativos, and the TabPrecosProdutos
                        // rows where both meet.
                        strSQLCliente += "   from TabPrecosClientes, TabPrecosProdutos, Alternativos ";
                        strSQLCliente += "  where TabPrecosClientes.Cliente    = @Cliente ";
                        strSQLCliente += "    and Alternativos.Codigo          = @Produto ";
                        strSQLCliente += "    and TabPrecosProdutos.Tabela     = TabPrecosClientes.Tabela ";
                        strSQLCliente += "    and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";

                        cm.CommandText = strSQLCliente;
                        cm.Parameters.Clear();
                        // The customer is the Agente code from the document.
                        cm.Parameters.Add(new SqlParameter("@Cliente", regra.Agente));
                        // The product is matched through Alternativos.Codigo, not through a column
                        // of the price table itself.
                        cm.Parameters.Add(new SqlParameter("@Produto", regra.Produto));

                        dr = cm.ExecuteReader();

                        while (dr.Read())
                        {
                            // As in Ler, the decimal passes through text in the current culture
                            // and back.
                            regra.PrecoUnitTab = Decimal.Parse(dr["Preco"].ToString());
                            regra.PrecoUnitTabMin = Decimal.Parse(dr["PrecoMinimo"].ToString());
                            regra.PrecoUnitTabMax = Decimal.Parse(dr["PrecoMaximo"].ToString());
                        }

                        // A customer table price above zero ends the method here. The rule query,
                        // the correction factor, the margin and the truncation are all skipped,
                        // and Min and Max stay as stored in the table. A zero price, or no row at
                        // all, falls through to the rules.
                        if (regra.PrecoUnitTab > 0) return;

                        // The reader must be closed before the same command runs the rule query,
                        // because a connection allows only one open reader by default.
                        if (dr != null) dr.Close();


                        #endregion
                    }

                    #region Integração.

                    // Puts back the rule search text kept in strSQL.
                    cm.CommandText = strSQL;

                    // Clearing removes @Cliente and @Produto left by the customer query, and
                    // @Produto is added again below with the same value.
                    cm.Parameters.Clear();
                    // Fato is matched by equality, not as a range, so a rule serves only one fato
                    // after the callers' mapping.
                    cm.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                    cm.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                    // The parameter is named @TipoNota, but its value is NatOperacao. The MV
                    // overload fills that from TipoNota, and the Pedido overload sets it to "N".
                    cm.Parameters.Add(new SqlParameter("@TipoNota", regra.NatOperacao));
                    cm.Parameters.Add(new SqlParameter("@GrPrecoAgente", regra.GrupoPrecoAgente));
                    cm.Parameters.Add(new SqlParameter("@Quantidade", regra.Quantidade));
                    cm.Parameters.Add(new SqlParameter("@NCM", regra.NCM));
                    cm.Parameters.Add(new SqlParameter("@CFOP", regra.CFOP));
                    cm.Parameters.Add(new SqlParameter("@Operador", regra.Operador));
                    cm.Parameters.Add(new SqlParameter("@Destinacao", regra.Destinacao));
                    cm.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    cm.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                    cm.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", regra.RegiaoFiscalDestino));
                    cm.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                    cm.Parameters.Add(new SqlParameter("@LocalFat", regra.LocalFaturamento));
                    cm.Parameters.Add(new SqlParameter("@Grupo", regra.Grupo));
                    cm.Parameters.Add(new SqlParameter("@Datta", regra.Data));
                    cm.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                    cm.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));
                    cm.Parameters.Add(new SqlParameter("@Vendedor", regra.Vendedor));
                    cm.Parameters.Add(new SqlParameter("@Territorio", regra.Territorio));
                    cm.Parameters.Add(new SqlParameter("@GrupoPreco", regra.GrupoPreco));
                    cm.Parameters.Add(new SqlParameter("@CCusto", regra.CCusto));
                    cm.Parameters.Add(new SqlParameter("@FornecedorProduto", regra.Fornecedor));
                    cm.Parameters.Add(new SqlParameter("@GrupoImpostosProd", regra.GrupoImpostosProduto));
                    // Every parameter named in strSQL is added above. A name left out makes the
                    // query fail, and the catch reports a failed integration.
                    cm.Parameters.Add(new SqlParameter("@GrupoImpostosAgente", regra.GrupoImpostosAgente));

                    // For fatos other than SC and EF this is the first reader on the connection.
                    // For those two, the customer reader has already been closed.
                    dr = cm.ExecuteReader();


                    // At most one row comes back because of top 1. With no row, the defaults set
                    // earlier stay in place.
                    while (dr.Read())
                    {
                        regra.Codigo = dr["Codigo"].ToString().Trim();
                        // Trimmed, so a stored code with trailing spaces still equals one of the
                        // codes tested below.
                        regra.PrecoBase = dr["PrecoBase"].ToString().Trim();
                        regra.XCorrecao = Decimal.Parse(dr["XCorrecao"].ToString());
                        regra.XMinimo = Decimal.Parse(dr["XMinimo"].ToString());
                        regra.XMaximo = Decimal.Parse(dr["XMaximo"].ToString());
                        regra.Decimais = Decimal.Parse(dr["Decimais"].ToString());
                        regra.CodTabPreco = dr["TabPrecos"].ToString().Trim();
                        // Margem now holds the sum of the ten percentages, not the rule's own
                        // Margem column.
                        regra.Margem = Decimal.Parse(dr["Margem"].ToString());
                    }

                    // PrecoBase codes are compared exactly. A code not listed here leaves
                    // PrecoUnitTab at whatever it already holds: 0, or CustoMedio for SI and ST.
                    if (regra.PrecoBase.Equals("PVD1"))
                        regra.PrecoUnitTab = produto.PrecoVenda1;

                    // Each test is separate and compares the whole code, so at most one of them
                    // matches a given PrecoBase.
                    if (regra.PrecoBase.Equals("PVD2"))
                        regra.PrecoUnitTab = produto.PrecoVenda2;

                    if (regra.PrecoBase.Equals("PVD3"))
                        regra.PrecoUnitTab = produto.PrecoVenda3;

                    if (regra.PrecoBase.Equals("PVD4"))
                        regra.PrecoUnitTab = produto.PrecoVenda4;

                    // CST takes Custo, CMD takes CustoMedio, CVD takes CustoVenda and PENT takes
                    // CustoEntrada from the product.
                    if (regra.PrecoBase.Equals("CST"))
                        regra.PrecoUnitTab = produto.Custo;

                    if (regra.PrecoBase.Equals("CMD"))
                        regra.PrecoUnitTab = produto.CustoMedio;

                    if (regra.PrecoBase.Equals("CVD"))
                        regra.PrecoUnitTab = produto.CustoVenda;

                    if (regra.PrecoBase.Equals("PENT"))
                        regra.PrecoUnitTab = produto.CustoEntrada;

                    // A table-based price takes Preco, Min and Max straight from the rule's price
                    // table and returns at once. XCorrecao, Margem and Decimais are not applied.
                    // If the product has no row in the table, all three stay 0.
                    if (regra.PrecoBase.Equals("TAB"))
                    {
                        #region Tabela de produtos

                        // strSQL is reused for the table query. The rule search has already run,
                        // so its text is no longer needed.
                        strSQL = "";
                        strSQL += " select coalesce(TabPrecosProdutos.Preco, 0) as Preco, ";
                        strSQL += "        coalesce(TabPrecosProdutos.PrecoMinimo, 0) as PrecoMinimo, ";
                        strSQL += "        coalesce(TabPrecosProdutos.PrecoMaximo, 0) as PrecoMaximo ";
                        strSQL += "   from TabPrecosProdutos, Alternativos ";
                        // The product code goes through Alternativos to SeqProduto as in the
                        // customer query, but the table comes from the rule's CodTabPreco.
                        strSQL += "  where Alternativos.Codigo          = @Produto ";
                        strSQL += "    and TabPrecosProdutos.Tabela     = @TabPrecos ";
                        strSQL += "    and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";

                        // The rule reader is closed before the table query reuses the command.
                        if (dr != null)
                        {
                            dr.Close();
                        }
                        cm.CommandText = strSQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                        // If CodTabPreco is empty, an empty table code is what the query searches
                        // for.
                        cm.Parameters.Add(new SqlParameter("@TabPrecos", regra.CodTabPreco));

                        dr = cm.ExecuteReader();

                        // If several rows match, the last one read sets all three prices.
                        while (dr.Read())
                        {
                            regra.PrecoUnitTab = Decimal.Parse(dr["Preco"].ToString());
                            regra.PrecoUnitTabMin = Decimal.Parse(dr["PrecoMinimo"].ToString());
                            regra.PrecoUnitTabMax = Decimal.Parse(dr["PrecoMaximo"].ToString());
                        }

                        // Returning from inside the try still runs finally, which closes this
                        // reader and the connection.
                        return;

                        #endregion
                    }

                    // Multiplying by XCorrecao before or after the gross-up gives the same value
                    // apart from decimal rounding, since both steps are plain multiplications.
                    regra.PrecoUnitTab *= regra.XCorrecao;
                    // Grosses the price up so that Margem ends up as a share of the final price,
                    // not of the base. For example, a base of 10 with XCorrecao 1.1 gives 11, and
                    // Margem 20 then gives 11 * 100 / 80 = 13.75. Margem here is the sum of all
                    // ten percentage columns from the query.
                    regra.PrecoUnitTab *= (100 / (100 - regra.Margem));
                    // Min and Max come from the already grossed-up price. With 13.75 and XMinimo
                    // 0.9, Min is 12.375 before truncation.
                    regra.PrecoUnitTabMin = regra.PrecoUnitTab * regra.XMinimo;
                    // Continuing the example above with XMaximo 1.2, Max is 13.75 × 1.2 = 16.5
                    // before truncation, and 16.50 after it.
                    regra.PrecoUnitTabMax = regra.PrecoUnitTab * regra.XMaximo;

                    // The scale defaults to 2 decimal places. Decimais values of 0, 1 or 2, and
                    // any value not listed below, all truncate to 2 places.
                    int n1 = 100;

                    // Decimais is a decimal compared with whole numbers, so both 3 and 3.0 select
                    // a scale of 1000, which is three places.
                    if (regra.Decimais == 3) n1 = 1000;
                    if (regra.Decimais == 4) n1 = 10000;
                    if (regra.Decimais == 5) n1 = 100000;
                    if (regra.Decimais == 6) n1 = 1000000;
                    if (regra.Decimais == 7) n1 = 10000000;
                    // Eight places is the finest scale available here.
                    if (regra.Decimais == 8) n1 = 100000000;

                    // This truncates and does not round. With 2 places, 12.379 becomes 12.37, and
                    // 12.375 becomes 12.37 as well.
                    regra.PrecoUnitTab = (Math.Truncate(regra.PrecoUnitTab * n1)) / n1;
                    // Math.Truncate cuts toward zero, so a negative value such as -12.379 becomes
                    // -12.37, not -12.38.
                    regra.PrecoUnitTabMin = (Math.Truncate(regra.PrecoUnitTabMin * n1)) / n1;
                    // Min and Max are truncated with the same scale as the price.
                    regra.PrecoUnitTabMax = (Math.Truncate(regra.PrecoUnitTabMax * n1)) / n1;

                    #endregion
                }
                catch (Exception ex)
                {
                    // Every failure, including a parse error, is rethrown with only the message
                    // text, so the original stack trace is lost.
                    throw new Exception("PrecoRegraDAL - Falha na integração de preço. \n" + ex.Message);
                }
                finally
                {
                    // Closes the last reader opened. Earlier readers were closed before the
                    // command moved on.
                    if (dr != null) dr.Close();
                    if (cx != null)
                    {
                        // Closing here and the disposal by using both run. Closing a connection
                        // that is already closed does nothing.
                        cx.Close();
                    }
                }
            }
        }

        #endregion
    }
}
