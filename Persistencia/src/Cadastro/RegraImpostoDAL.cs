/*
 * Reads, validates, inserts, updates and deletes tax rules in the FiltrosImp table, and uses those
 * rules to build and price the tax list of each invoice item. The maintenance path runs the field
 * checks and an existence count first, then opens a transaction scope that writes the row and a
 * log entry. The integration path starts at Integrar, which for each item either keeps a manually
 * set list or clears it, tries the product-specific Tributacao table and falls back to the range
 * rules in FiltrosImp. Calcular then walks the list in order, carrying each computed tax value
 * into the bases of the taxes after it. Every query in this class opens its own connection from
 * Parametro.Conexao, and the results also depend on the IPIDesconto, PISCOFINSDesconto and
 * ArredondaImpostos settings.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for the tax rules kept in FiltrosImp. Each rule holds pairs of lower (I) and
    /// upper (S) bounds that an invoice item is matched against. The class also finds the taxes
    /// owed for each item and computes their values.
    /// </summary>
    public class RegraImpostoDAL
    {
        /// <summary>
        /// Fills the given rule from FiltrosImp by its Codigo. Returns an empty string when found,
        /// or a message when no row exists. Database errors are rethrown with the original message
        /// appended.
        /// </summary>
        public static string Ler(RegraImposto local)
        {
            // Stays empty unless no row matches, so callers can treat an empty result as success
            // and any other text as the reason the rule could not be loaded.
            var mensagem = "";
            var textoSqlL = "";

            // Declared outside the try so the finally block can close it even when ExecuteReader,
            // a field read or the nested ImpostoDAL.Ler call throws part way through the row.
            SqlDataReader leitorSqlL = null;

            // The using block disposes the connection on every exit, including the rethrow from
            // the catch; the explicit Close in finally simply runs first and disposing a closed
            // connection is harmless.
            using (var conexaoSqlL = new SqlConnection(Parametro.Conexao))
            {
                // Open sits outside the try, so a failure to reach the database propagates as the
                // original exception instead of the wrapped "Falha na leitura" message.
                conexaoSqlL.Open();
                var comandoSqlL = conexaoSqlL.CreateCommand();
                comandoSqlL.Connection = conexaoSqlL;

                try
                {
                    // top 1 limits the result to a single row, so the while loop below runs its
                    // body at most once even if the table held the same Codigo more than once.
                    textoSqlL += " select top 1 ";
                    textoSqlL += " FiltrosImp.Codigo, ";
                    textoSqlL += " FiltrosImp.Fato, ";
                    textoSqlL += " FiltrosImp.Ordem,  ";
                    textoSqlL += " FiltrosImp.Nome, ";
                    textoSqlL += " FiltrosImp.Imposto, ";
                    textoSqlL += " FiltrosImp.ELF, ";
                    textoSqlL += " FiltrosImp.AgenteI, ";
                    textoSqlL += " FiltrosImp.AgenteS, ";
                    textoSqlL += " FiltrosImp.NatOperacaoI, ";
                    textoSqlL += " FiltrosImp.NatOperacaoS, ";
                    textoSqlL += " FiltrosImp.GrImpAgenteI, ";
                    textoSqlL += " FiltrosImp.GrImpAgenteS, ";
                    textoSqlL += " FiltrosImp.GrImpProdI, ";
                    textoSqlL += " FiltrosImp.GrImpProdS, ";
                    textoSqlL += " FiltrosImp.NBMI, ";
                    textoSqlL += " FiltrosImp.NBMS, ";
                    textoSqlL += " FiltrosImp.CSTI, ";
                    textoSqlL += " FiltrosImp.CSTS, ";
                    textoSqlL += " FiltrosImp.CFOPI, ";
                    textoSqlL += " FiltrosImp.CFOPS, ";
                    textoSqlL += " FiltrosImp.OperadorI, ";
                    textoSqlL += " FiltrosImp.OperadorS, ";
                    textoSqlL += " FiltrosImp.DestinacaoI, ";
                    textoSqlL += " FiltrosImp.DestinacaoS, ";
                    textoSqlL += " FiltrosImp.FilialI, ";
                    textoSqlL += " FiltrosImp.FilialS, ";
                    textoSqlL += " FiltrosImp.RegiaoFiscalOrigemI, ";
                    textoSqlL += " FiltrosImp.RegiaoFiscalOrigemS, ";
                    textoSqlL += " FiltrosImp.RegiaoFiscalDestinoI, ";
                    textoSqlL += " FiltrosImp.RegiaoFiscalDestinoS, ";
                    textoSqlL += " FiltrosImp.FormaNegociacaoI, ";
                    textoSqlL += " FiltrosImp.FormaNegociacaoS, ";
                    textoSqlL += " FiltrosImp.LocalFatI, ";
                    textoSqlL += " FiltrosImp.LocalFatS, ";
                    textoSqlL += " FiltrosImp.GrupoI, ";
                    textoSqlL += " FiltrosImp.GrupoS, ";
                    textoSqlL += " FiltrosImp.ProdutoI, ";
                    textoSqlL += " FiltrosImp.ProdutoS, ";
                    textoSqlL += " FiltrosImp.NaturezaI, ";
                    textoSqlL += " FiltrosImp.NaturezaS, ";
                    textoSqlL += " FiltrosImp.Edicao, ";
                    textoSqlL += " FiltrosImp.Operador, ";
                    textoSqlL += " FiltrosImp.TipoAgenteI, ";
                    textoSqlL += " FiltrosImp.TipoAgenteS, ";
                    textoSqlL += " FiltrosImp.NBMReduzidaI, ";
                    textoSqlL += " FiltrosImp.NBMReduzidaS, ";
                    textoSqlL += " FiltrosImp.Texto, ";
                    textoSqlL += " FiltrosImp.CestI, ";
                    textoSqlL += " FiltrosImp.CestS, ";
                    textoSqlL += " FiltrosImp.TipoContribuinteI, ";
                    textoSqlL += " FiltrosImp.TipoContribuinteS ";
                    textoSqlL += " from FiltrosImp ";
                    // The code is bound as a parameter, so its value never becomes part of the SQL
                    // text and quotes or spaces inside a code need no escaping.
                    textoSqlL += " where FiltrosImp.Codigo = @Codigo ";

                    comandoSqlL.CommandText = textoSqlL;
                    // local.Codigo is read here before the loop overwrites it, so the object
                    // passed in must already carry the code to look up; if no row is found the
                    // code stays as given.
                    comandoSqlL.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    
                    // The reader keeps the connection busy until it is closed in finally, which is
                    // why ImpostoDAL.Ler below has to work without this connection.
                    leitorSqlL = comandoSqlL.ExecuteReader();
                
                    var existe = false;
                    while (leitorSqlL.Read())
                    {
                        existe = true;

                        // ToString turns a NULL column into an empty string and Trim removes
                        // padding, so every string property filled here ends up non-null and
                        // without trailing spaces. Codigo is replaced by the stored, trimmed
                        // value, which can differ from the padded or spaced code the caller
                        // passed.
                        local.Codigo = leitorSqlL["Codigo"].ToString().Trim();
                        local.Fato = leitorSqlL["Fato"].ToString().Trim();
                        local.Ordem = leitorSqlL["Ordem"].ToString().Trim();
                        local.Nome = leitorSqlL["Nome"].ToString().Trim();
                        // Imposto and EsquemaFiscal must already exist on the object passed in,
                        // since only their Codigo is assigned here; a null reference would throw
                        // and reach the caller wrapped by the catch below.
                        local.Imposto.Codigo = leitorSqlL["Imposto"].ToString().Trim();
                        local.EsquemaFiscal.Codigo = leitorSqlL["ELF"].ToString().Trim();
                        local.AgenteI = leitorSqlL["AgenteI"].ToString().Trim();
                        local.AgenteS = leitorSqlL["AgenteS"].ToString().Trim();
                        local.NatOperacaoI = leitorSqlL["NatOperacaoI"].ToString().Trim();
                        local.NatOperacaoS = leitorSqlL["NatOperacaoS"].ToString().Trim();
                        local.GrupoImpostosAgenteI = leitorSqlL["GrImpAgenteI"].ToString().Trim();
                        local.GrupoImpostosAgenteS = leitorSqlL["GrImpAgenteS"].ToString().Trim();
                        local.GrupoImpostosProdutoI = leitorSqlL["GrImpProdI"].ToString().Trim();
                        local.GrupoImpostosProdutoS = leitorSqlL["GrImpProdS"].ToString().Trim();
                        // The NBM columns map to the NCM properties. Other renamed pairs are
                        // FormaNegociacao to Transacao, LocalFat to LocalFaturamento, GrImpAgente
                        // and GrImpProd to the GrupoImpostos properties and Texto to CodTexto;
                        // Parametrizar uses the same pairs on the way back to the table, so a new
                        // column must be added in both places.
                        local.NCMI = leitorSqlL["NBMI"].ToString().Trim();
                        local.NCMS = leitorSqlL["NBMS"].ToString().Trim();
                        local.CSTI = leitorSqlL["CSTI"].ToString().Trim();
                        local.CSTS = leitorSqlL["CSTS"].ToString().Trim();
                        local.CFOPI = leitorSqlL["CFOPI"].ToString().Trim();
                        local.CFOPS = leitorSqlL["CFOPS"].ToString().Trim();
                        local.OperadorI = leitorSqlL["OperadorI"].ToString().Trim();
                        local.OperadorS = leitorSqlL["OperadorS"].ToString().Trim();
                        local.DestinacaoI = leitorSqlL["DestinacaoI"].ToString().Trim();
                        local.DestinacaoS = leitorSqlL["DestinacaoS"].ToString().Trim();
                        local.FilialI = leitorSqlL["FilialI"].ToString().Trim();
                        local.FilialS = leitorSqlL["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = leitorSqlL["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = leitorSqlL["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = leitorSqlL["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = leitorSqlL["RegiaoFiscalDestinoS"].ToString().Trim();
                        // The payment form columns fill the Transacao range, which Regrar later
                        // matches against the note's Transacao code.
                        local.TransacaoI = leitorSqlL["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = leitorSqlL["FormaNegociacaoS"].ToString().Trim();
                        local.LocalFaturamentoI = leitorSqlL["LocalFatI"].ToString().Trim();
                        local.LocalFaturamentoS = leitorSqlL["LocalFatS"].ToString().Trim();
                        local.GrupoI = leitorSqlL["GrupoI"].ToString().Trim();
                        local.GrupoS = leitorSqlL["GrupoS"].ToString().Trim();
                        local.ProdutoI = leitorSqlL["ProdutoI"].ToString().Trim();
                        local.ProdutoS = leitorSqlL["ProdutoS"].ToString().Trim();
                        local.NaturezaI = leitorSqlL["NaturezaI"].ToString().Trim();
                        local.NaturezaS = leitorSqlL["NaturezaS"].ToString().Trim();
                        local.TipoAgenteI = leitorSqlL["TipoAgenteI"].ToString().Trim();
                        local.TipoAgenteS = leitorSqlL["TipoAgenteS"].ToString().Trim();
                        local.NCMReduzidaI = leitorSqlL["NBMReduzidaI"].ToString().Trim();
                        local.NCMReduzidaS = leitorSqlL["NBMReduzidaS"].ToString().Trim();
                        local.CodTexto = leitorSqlL["Texto"].ToString().Trim();
                        local.CestI = leitorSqlL["CestI"].ToString().Trim();
                        local.CestS = leitorSqlL["CestS"].ToString().Trim();
                        local.TipoContribuinteI = leitorSqlL["TipoContribuinteI"].ToString().Trim();
                        local.TipoContribuinteS = leitorSqlL["TipoContribuinteS"].ToString().Trim();

                        //define campos sem limites em z
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        // CompareTo uses the current culture's ordering. An upper bound such as
                        // "zz" sorts above "z" and is cut to "z"; a NULL bound reads as an empty
                        // string, sorts below "z" and is kept as it is, so it stays an empty upper
                        // limit.
                        if (local.NatOperacaoS.CompareTo("z") > 0) local.NatOperacaoS = "z";
                        if (local.GrupoImpostosAgenteS.CompareTo("z") > 0) local.GrupoImpostosAgenteS = "z";
                        if (local.GrupoImpostosProdutoS.CompareTo("z") > 0) local.GrupoImpostosProdutoS = "z";
                        if (local.NCMS.CompareTo("z") > 0) local.NCMS = "z";
                        if (local.CSTS.CompareTo("z") > 0) local.CSTS = "z";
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
                        if (local.TipoAgenteS.CompareTo("z") > 0) local.TipoAgenteS = "z";
                        if (local.NCMReduzidaS.CompareTo("z") > 0) local.NCMReduzidaS = "z";
                        if (local.CestS.CompareTo("z") > 0) local.CestS = "z";
                        // Only the upper (S) bounds are capped; the lower (I) bounds are left
                        // exactly as read, and ConsistirCodigo applies the same "z" ceiling to
                        // rule codes themselves.
                        if (local.TipoContribuinteS.CompareTo("z") > 0) local.TipoContribuinteS = "z";
                        
                        // Loads the full tax record for the code just read, so Imposto holds more
                        // than its code.
                        ImpostoDAL.Ler(local.Imposto);
                    }

                    // When no row matches, every property other than Codigo keeps whatever the
                    // caller had put in the object, so the caller should not read the other fields
                    // after a non-empty result.
                    if (!existe)
                    {
                        // The message names the code the caller asked for, because local.Codigo
                        // was never overwritten on this path.
                        mensagem = "Não existe regra de imposto " + local.Codigo;
                    }

                }
                catch (Exception excecao)
                {
                    // Any failure, including one raised inside ImpostoDAL.Ler, becomes a plain
                    // Exception whose text starts with the class name; the original exception is
                    // not attached as InnerException, so callers see only its message.
                    throw new Exception("RegraImpostoDAL - Falha na leitura de regra de imposto. " + excecao.Message);
                }
                finally
                {
                    // Closing the reader first ends the pending result set, so the connection
                    // Close that follows does not have to deal with an open reader.
                    if (leitorSqlL != null)
                    {
                        leitorSqlL.Close();
                    }
                    if (conexaoSqlL != null)
                    {
                        conexaoSqlL.Close();
                    }
                }
                // Reached only when no exception was thrown, so the value returned is either empty
                // or the not-found message built above.
                return mensagem;
            }
        }

        /// <summary>
        /// Returns an empty string when the code exists and a message when it does not. Callers
        /// test existence by comparing the result with "".
        /// </summary>
        public static string Consistir(string x)
        {
            // Empty means the code exists and a message means it does not; Incluir, Alterar and
            // Excluir all test the result in this sense.
            var mensagem = "";
            using (var conexaoSqlx = new SqlConnection(Parametro.Conexao))
            {
                // Opened before the try, so a connection failure escapes without the "consistência
                // rápida" prefix.
                conexaoSqlx.Open();
                var comandoSqlx = conexaoSqlx.CreateCommand();
                comandoSqlx.Connection = conexaoSqlx;

                try
                {
                    // count(*) counts every row with the code, so a duplicated code still gives a
                    // non-zero count and reads as existing, just like a single row.
                    comandoSqlx.CommandText = "select count(*) from FiltrosImp where Codigo = @Codigo ";
                    comandoSqlx.Parameters.Clear();
                    comandoSqlx.Parameters.Add(new SqlParameter("@Codigo", x));
                    // count(*) returns an int from SQL Server, so the direct cast holds.
                    int contador = (int)comandoSqlx.ExecuteScalar();
                    // A count of zero is the only case that produces a message; one or more rows
                    // leave the result empty.
                    if (contador == 0)
                    {
                        mensagem = "Não existe a regra de imposto. ";
                    }
                }
                catch (Exception excecao)
                {
                    // The \n puts the underlying database message on its own line under the class
                    // prefix.
                    throw new Exception("RegraImpostoDAL - Falha na consistência rápida de regra de imposto. \n" + excecao.Message);
                }
                finally
                {
                    if (conexaoSqlx != null)
                    {
                        conexaoSqlx.Close();
                    }
                }
                // Returns inside the using block, so the connection is disposed as the method
                // leaves.
                return mensagem;
            }
        }

        /// <summary>
        /// Validates the fields first, then refuses a code that already exists: an empty result
        /// from the existence check means the rule exists. The insert and the log entry run inside
        /// one transaction scope.
        /// </summary>
        public static string Incluir(RegraImposto local)
        {
            // Calls the overload that takes the whole rule, which runs every field check and
            // returns their joined messages; any text at all stops the insert before the database
            // is touched for writing.
            var mensagem = Consistir(local);
            if (!mensagem.Equals(""))
            {
                throw new Exception("RegraImpostoDAL - Erros detectados. \n" + mensagem);
            }

            // This existence check and the field checks run before the transaction scope opens,
            // each on its own connection, and an empty result here means a row with the code is
            // already present.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraImpostoDAL - Já existe a regra.");
            }

            //faz a inclusão do registro principal
            var opcoesTransacao = new TransactionOptions();
            // ReadCommitted applies to every connection that enlists in this scope, including the
            // one opened below for the insert.
            opcoesTransacao.IsolationLevel = IsolationLevel.ReadCommitted;
            // If the scope is still open after 60 seconds the transaction is aborted, and the
            // insert and anything else enlisted in it are not committed.
            opcoesTransacao.Timeout = TimeSpan.FromSeconds(60);
            // Required joins a transaction already open in the caller's context and creates a new
            // one otherwise; when it joins, Complete below only votes and the commit waits for the
            // outer scope.
            using (var transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (var conexaoSqlP = new SqlConnection(Parametro.Conexao))
                {
                    using (var comandoSqlP = conexaoSqlP.CreateCommand())
                    {
                        // The connection is opened inside the scope, which lets it enlist in the
                        // ambient transaction so the insert is undone if Complete is never
                        // reached.
                        conexaoSqlP.Open();

                        try
                        {
                            var textoSqlP = "";
                            textoSqlP += " insert into FiltrosImp ( ";
                            // Empresa is written only on insert; Alterar does not list it, so an
                            // update never changes the company of an existing rule.
                            textoSqlP += " FiltrosImp.Empresa, ";
                            textoSqlP += " FiltrosImp.Codigo, ";
                            textoSqlP += " FiltrosImp.Fato, ";
                            textoSqlP += " FiltrosImp.Ordem,  ";
                            textoSqlP += " FiltrosImp.Nome, ";
                            textoSqlP += " FiltrosImp.Imposto,  ";
                            textoSqlP += " FiltrosImp.ELF,  ";
                            textoSqlP += " FiltrosImp.AgenteI, ";
                            textoSqlP += " FiltrosImp.AgenteS, ";
                            textoSqlP += " FiltrosImp.NatOperacaoI, ";
                            textoSqlP += " FiltrosImp.NatOperacaoS, ";
                            textoSqlP += " FiltrosImp.GrImpAgenteI, ";
                            textoSqlP += " FiltrosImp.GrImpAgenteS, ";
                            textoSqlP += " FiltrosImp.GrImpProdI, ";
                            textoSqlP += " FiltrosImp.GrImpProdS, ";
                            textoSqlP += " FiltrosImp.NBMI, ";
                            textoSqlP += " FiltrosImp.NBMS, ";
                            textoSqlP += " FiltrosImp.CSTI, ";
                            textoSqlP += " FiltrosImp.CSTS, ";
                            textoSqlP += " FiltrosImp.CFOPI, ";
                            textoSqlP += " FiltrosImp.CFOPS, ";
                            textoSqlP += " FiltrosImp.OperadorI, ";
                            textoSqlP += " FiltrosImp.OperadorS, ";
                            textoSqlP += " FiltrosImp.DestinacaoI, ";
                            textoSqlP += " FiltrosImp.DestinacaoS, ";
                            textoSqlP += " FiltrosImp.FilialI, ";
                            textoSqlP += " FiltrosImp.FilialS, ";
                            textoSqlP += " FiltrosImp.RegiaoFiscalOrigemI, ";
                            textoSqlP += " FiltrosImp.RegiaoFiscalOrigemS, ";
                            textoSqlP += " FiltrosImp.RegiaoFiscalDestinoI, ";
                            textoSqlP += " FiltrosImp.RegiaoFiscalDestinoS, ";
                            textoSqlP += " FiltrosImp.FormaNegociacaoI, ";
                            textoSqlP += " FiltrosImp.FormaNegociacaoS, ";
                            textoSqlP += " FiltrosImp.LocalFatI, ";
                            textoSqlP += " FiltrosImp.LocalFatS, ";
                            // PadraoI and PadraoS are set only here; the update text in Alterar
                            // leaves them out, so they keep the values written at insert time.
                            textoSqlP += " FiltrosImp.PadraoI, ";
                            textoSqlP += " FiltrosImp.PadraoS, ";
                            textoSqlP += " FiltrosImp.GrupoI, ";
                            textoSqlP += " FiltrosImp.GrupoS, ";
                            textoSqlP += " FiltrosImp.ProdutoI, ";
                            textoSqlP += " FiltrosImp.ProdutoS, ";
                            textoSqlP += " FiltrosImp.NaturezaI, ";
                            textoSqlP += " FiltrosImp.NaturezaS, ";
                            textoSqlP += " FiltrosImp.Edicao,";
                            textoSqlP += " FiltrosImp.Operador, ";
                            textoSqlP += " FiltrosImp.TipoAgenteI, ";
                            textoSqlP += " FiltrosImp.TipoAgenteS, ";
                            textoSqlP += " FiltrosImp.NBMReduzidaI, ";
                            textoSqlP += " FiltrosImp.NBMReduzidaS, ";
                            textoSqlP += " FiltrosImp.Texto, ";
                            textoSqlP += " FiltrosImp.CestI, ";
                            textoSqlP += " FiltrosImp.CestS, ";
                            textoSqlP += " FiltrosImp.TipoContribuinteI, ";
                            textoSqlP += " FiltrosImp.TipoContribuinteS ";
                            textoSqlP += " ) values ( ";
                            // Empresa is always stored as "001".
                            textoSqlP += " '" + "001" + "', "; ;
                            textoSqlP += " @Codigo, ";
                            textoSqlP += " @Fato, ";
                            textoSqlP += " @Ordem, ";
                            textoSqlP += " @Nome, ";
                            textoSqlP += " @Imposto, ";
                            textoSqlP += " @ELF, ";
                            textoSqlP += " @AgenteI, ";
                            textoSqlP += " @AgenteS, ";
                            textoSqlP += " @NatOperacaoI, ";
                            textoSqlP += " @NatOperacaoS, ";
                            textoSqlP += " @GrImpAgenteI, ";
                            textoSqlP += " @GrImpAgenteS, ";
                            textoSqlP += " @GrImpProdI, ";
                            textoSqlP += " @GrImpProdS, ";
                            textoSqlP += " @NBMI, ";
                            textoSqlP += " @NBMS, ";
                            textoSqlP += " @CSTI, ";
                            textoSqlP += " @CSTS, ";
                            textoSqlP += " @CFOPI, ";
                            textoSqlP += " @CFOPS, ";
                            textoSqlP += " @OperadorI, ";
                            textoSqlP += " @OperadorS, ";
                            textoSqlP += " @DestinacaoI, ";
                            textoSqlP += " @DestinacaoS, ";
                            textoSqlP += " @FilialI, ";
                            textoSqlP += " @FilialS, ";
                            textoSqlP += " @RegiaoFiscalOrigemI, ";
                            textoSqlP += " @RegiaoFiscalOrigemS, ";
                            textoSqlP += " @RegiaoFiscalDestinoI, ";
                            textoSqlP += " @RegiaoFiscalDestinoS, ";
                            textoSqlP += " @FormaNegociacaoI, ";
                            textoSqlP += " @FormaNegociacaoS, ";
                            textoSqlP += " @LocalFatI, ";
                            textoSqlP += " @LocalFatS, ";
                            // PadraoI and PadraoS are stored as the open range '' to 'z'.
                            textoSqlP += " '', ";
                            textoSqlP += " 'z', ";
                            textoSqlP += " @GrupoI, ";
                            textoSqlP += " @GrupoS, ";
                            textoSqlP += " @ProdutoI, ";
                            textoSqlP += " @ProdutoS, ";
                            textoSqlP += " @NaturezaI, ";
                            textoSqlP += " @NaturezaS, ";
                            // Edicao holds the local time as a 16-digit string ending in
                            // hundredths of a second.
                            textoSqlP += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            textoSqlP += " @Operador, ";
                            textoSqlP += " @TipoAgenteI, ";
                            textoSqlP += " @TipoAgenteS, ";
                            textoSqlP += " @NBMReduzidaI, ";
                            textoSqlP += " @NBMReduzidaS, ";
                            textoSqlP += " @Texto, ";
                            textoSqlP += " @CestI, ";
                            textoSqlP += " @CestS, ";
                            textoSqlP += " @TipoContribuinteI, ";
                            textoSqlP += " @TipoContribuinteS ";
                            textoSqlP += " ) ";

                            // The text mixes literals for Empresa, the Padrao pair and Edicao with
                            // named parameters for every other column, so only the parameters come
                            // from the rule object.
                            comandoSqlP.CommandText = textoSqlP;
                            // Parametrizar adds every parameter except @Operador, which is added
                            // next.
                            Parametrizar(comandoSqlP, local);
                            comandoSqlP.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            // A failed insert, for example a duplicate key, throws here, skips the
                            // log entry and Complete, and the scope then rolls back when it is
                            // disposed.
                            comandoSqlP.ExecuteNonQuery();

                            // The log row records the operator, a fixed screen name, the rule code
                            // twice and the action code "INCL".
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Imposto", local.Codigo, "INCL", local.Codigo);

                            // Complete is called after the log entry, so the insert and the log
                            // commit together.
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // This throw leaves the transaction scope without Complete, so nothing
                            // written inside it is committed, and the caller sees the database
                            // message appended to the class prefix.
                            throw new Exception("ImpostoRegraDAL - Falha na inclusão de regra de regra de imposto. " + excecao.Message);
                        }
                        // Always empty at this point, because every failure above throws instead
                        // of returning a message.
                        return mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the fields, then requires that the rule exists: a non-empty result means it
        /// was not found. Every column is rewritten and Edicao is stamped again.
        /// </summary>
        public static string Alterar(RegraImposto local)
        {
            // The same field checks as Incluir run first, so an update can never store a rule that
            // an insert would have refused.
            var mensagem = Consistir(local);
            if (!mensagem.Equals(""))
            {
                throw new Exception("RegraImpostoDAL - Erros detectados. \n" + mensagem);
            }

            // A non-empty result from the code check means no row has this code, so there is
            // nothing to update.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraImpostoDAL - Não existe a regra.");
            }

            //faz a alteração do registro principal
            var opcoesTransacao = new TransactionOptions();
            opcoesTransacao.IsolationLevel = IsolationLevel.ReadCommitted;
            opcoesTransacao.Timeout = TimeSpan.FromSeconds(60);
            using (var transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (var conexaoSqlP = new SqlConnection(Parametro.Conexao))
                {
                    using (var comandoSqlP = conexaoSqlP.CreateCommand())
                    {
                        conexaoSqlP.Open();

                        try
                        {
                            var textoSqlP = "";
                            // The update sets every column except Empresa, Codigo, PadraoI and
                            // PadraoS; Codigo is used only in the where clause to find the row.
                            textoSqlP += " update FiltrosImp set ";
                            textoSqlP += " Fato = @Fato, ";
                            textoSqlP += " Ordem = @Ordem, ";
                            textoSqlP += " Nome = @Nome, ";
                            textoSqlP += " Imposto = @Imposto, ";
                            textoSqlP += " ELF = @ELF, ";
                            textoSqlP += " AgenteI = @AgenteI, ";
                            textoSqlP += " AgenteS = @AgenteS, ";
                            textoSqlP += " NatOperacaoI = @NatOperacaoI, ";
                            textoSqlP += " NatOperacaoS = @NatOperacaoS, ";
                            textoSqlP += " GrImpAgenteI = @GrImpAgenteI, ";
                            textoSqlP += " GrImpAgenteS = @GrImpAgenteS, ";
                            textoSqlP += " GrImpProdI = @GrImpProdI, ";
                            textoSqlP += " GrImpProdS = @GrImpProdS, ";
                            textoSqlP += " NBMI = @NBMI, ";
                            textoSqlP += " NBMS = @NBMS, ";
                            textoSqlP += " CSTI = @CSTI, ";
                            textoSqlP += " CSTS = @CSTS, ";
                            textoSqlP += " CFOPI = @CFOPI, ";
                            textoSqlP += " CFOPS = @CFOPS, ";
                            textoSqlP += " OperadorI = @OperadorI, ";
                            textoSqlP += " OperadorS = @OperadorS, ";
                            textoSqlP += " DestinacaoI = @DestinacaoI, ";
                            textoSqlP += " DestinacaoS = @DestinacaoS, ";
                            textoSqlP += " FilialI = @FilialI, ";
                            textoSqlP += " FilialS = @FilialS, ";
                            textoSqlP += " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            textoSqlP += " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            textoSqlP += " RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, ";
                            textoSqlP += " RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, ";
                            textoSqlP += " FormaNegociacaoI = @FormaNegociacaoI, ";
                            textoSqlP += " FormaNegociacaoS = @FormaNegociacaoS, ";
                            textoSqlP += " LocalFatI = @LocalFatI, ";
                            textoSqlP += " LocalFatS = @LocalFatS, ";
                            textoSqlP += " GrupoI = @GrupoI, ";
                            textoSqlP += " GrupoS = @GrupoS, ";
                            textoSqlP += " ProdutoI = @ProdutoI, ";
                            textoSqlP += " ProdutoS = @ProdutoS, ";
                            textoSqlP += " NaturezaI = @NaturezaI, ";
                            textoSqlP += " NaturezaS = @NaturezaS, ";
                            // Edicao is rewritten with the local time on each update, in the same
                            // 16-digit format Incluir uses, so it always reflects the latest
                            // write.
                            textoSqlP += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            textoSqlP += " Operador = @Operador, ";
                            textoSqlP += " TipoAgenteI = @TipoAgenteI, ";
                            textoSqlP += " TipoAgenteS = @TipoAgenteS, ";
                            textoSqlP += " NBMReduzidaI = @NBMReduzidaI, ";
                            textoSqlP += " NBMReduzidaS = @NBMReduzidaS, ";
                            textoSqlP += " Texto = @Texto, ";
                            textoSqlP += " CestI = @CestI, ";
                            textoSqlP += " CestS = @CestS, ";
                            textoSqlP += " TipoContribuinteI = @TipoContribuinteI, ";
                            textoSqlP += " TipoContribuinteS = @TipoContribuinteS ";
                            textoSqlP += " where Codigo = @Codigo ";

                            comandoSqlP.CommandText = textoSqlP;
                            comandoSqlP.Connection = conexaoSqlP;

                            // Parametrizar also adds @Codigo, which in this text feeds only the
                            // where clause, so the stored code itself cannot be changed through
                            // Alterar.
                            Parametrizar(comandoSqlP, local);
                            comandoSqlP.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            comandoSqlP.ExecuteNonQuery();

                            // The action code "ALTE" marks an update in the log, alongside "INCL"
                            // for insert and "EXCL" for delete.
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Imposto", local.Codigo, "ALTE", local.Codigo);

                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("ImpostoRegraDAL - Falha na alteração de regra de imposto. " + excecao.Message);
                        }
                        // Empty on success; every failure path above throws instead.
                        return mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a rule by Codigo after checking that it exists, and logs the deletion in the
        /// same transaction scope. The other fields of the rule are not used.
        /// </summary>
        public static string Excluir(RegraImposto local)
        {
            // Stays empty; the only outcomes are an empty result or an exception.
            var mensagem = "";

            // Only Codigo is read from the rule, and the existence check runs before the
            // transaction scope opens.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("RegraImpostoDAL - Não existe a regra.");
            }

            //faz a exclusão do registro principal
            var opcoesTransacao = new TransactionOptions();
            opcoesTransacao.IsolationLevel = IsolationLevel.ReadCommitted;
            opcoesTransacao.Timeout = TimeSpan.FromSeconds(60);
            using (var transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (var conexaoSqlE = new SqlConnection(Parametro.Conexao))
                {
                    using (var comandoSqlE = conexaoSqlE.CreateCommand())
                    {
                        conexaoSqlE.Open();

                        try
                        {
                            // The parameter is named @Codigo1; SqlClient binds by name, so only
                            // the name used in the text matters.
                            comandoSqlE.CommandText = " delete from FiltrosImp where Codigo = @Codigo1 ";
                            comandoSqlE.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
                            comandoSqlE.ExecuteNonQuery();

                            // The log entry uses the same screen name and code as the insert and
                            // update, with the action code "EXCL".
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Imposto", local.Codigo, "EXCL", local.Codigo);

                            // Complete is reached only after both the delete and the log call
                            // returned without error.
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("ImpostoRegraDAL - Falha na exclusão de regra de imposto. " + excecao.Message);
                        }
                        return mensagem;
                    }
                }
            }
        }
        
        /// <summary>
        /// Joins the messages of all field checks. An empty result means every field passed. The
        /// tax and fiscal scheme checks each query the database.
        /// </summary>
        public static string Consistir(RegraImposto local)
        {
            var mensagem = "";

            try
            {
                // Every check runs even after one fails, and each failing check ends its message
                // with a new line, so the result lists all problems at once, one per line.
                mensagem += ConsistirCodigo(local.Codigo);
                mensagem += ConsistirFato(local.Fato);
                mensagem += ConsistirNome(local.Nome);
                mensagem += ConsistirOrdem(local.Ordem);
                // Imposto and EsquemaFiscal must not be null here; their codes are looked up in
                // the database through ImpostoDAL and RegraFiscalDAL, so these two checks can fail
                // with a database error rather than a message.
                mensagem += ConsistirImposto(local.Imposto.Codigo);
                mensagem += ConsistirEsquema(local.EsquemaFiscal.Codigo);
            }
            catch (Exception excecao)
            {
                // A database failure inside the tax or scheme checks is wrapped again here, so its
                // text carries both the inner and this prefix.
                throw new Exception("ImpostoRegraDAL - Falha na consistência de regra de imposto. " + excecao.Message);
            }
            return mensagem;
        }

        /// <summary>
        /// Returns an empty string for a valid code and a message ending in a new line otherwise, a
        /// pattern every field check in this class follows.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string mensagem = "";
            // x is replaced before the test, so both the checks and the message use the cleaned
            // value rather than what the user typed.
            x = Servico.Util.LimparCaracteres(x);
            // After cleaning, the code must have 1 to 6 characters and must not sort above "z".
            if (x.Equals("") || x.Equals(" ") || x.Length > 6 || x.Length < 1 || x.CompareTo("z") > 0)
            {
                mensagem = "Código inválido. " + x + System.Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// An empty result from ConsistirFaixa means the value is accepted; any other text rejects
        /// it and the message shows the value unchanged.
        /// </summary>
        public static string ConsistirFato(string x)
        {
            string mensagem = "";
            // Fato must fall within the values listed in RegraImposto.FatosValidos.
            if (!Servico.Util.ConsistirFaixa(x, RegraImposto.FatosValidos).Equals(""))
                mensagem = "Fato inválido.  " + x + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// The message trims the name before showing it, unlike the other checks, which show the
        /// value as given.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string mensagem = "";
            // Nome must pass the alphanumeric check with at most 45 characters.
            if (!Servico.Util.ConsistirAlfa(x, 45).Equals(""))
                mensagem = "Nome inválido. " + x.Trim() + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// Regrar sorts matching rules by Ordem first, so this value decides which rule wins when
        /// several rules of the same tax type match one item.
        /// </summary>
        public static string ConsistirOrdem(string x)
        {
            string mensagem = "";
            // Ordem may be blank but is limited to 6 characters.
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals(""))
                mensagem = "Ordem inválida. " + x + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// ImpostoDAL.Consistir returns an empty string when the tax code passes, following the
        /// same empty-means-valid convention as this class.
        /// </summary>
        public static string ConsistirImposto(string x)
        {
            string mensagem = "";
            if (!ImpostoDAL.Consistir(x).Equals(""))
                mensagem = "Imposto inválido.  " + x + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// The fiscal scheme code is checked through RegraFiscalDAL with the same empty-means-valid
        /// convention.
        /// </summary>
        public static string ConsistirEsquema(string x)
        {
            string mensagem = "";
            if (!RegraFiscalDAL.Consistir(x).Equals(""))
                mensagem = "Esquema fiscal inválido.  " + x + System.Environment.NewLine;
            return mensagem;
        }

        /// <summary>
        /// Checks a text code through TextoDAL and, like the other checks, returns an empty string
        /// when it passes and a message ending in a new line when it does not.
        /// </summary>
        public static string ConsistirTexto(string x)
        {
            string mensagem = "";
            if (!TextoDAL.Consistir(x).Equals(""))
                mensagem = "Código de texto inválido.  " + x + System.Environment.NewLine;
            return mensagem;
        }

        public static void Parametrizar(SqlCommand comando, RegraImposto local)
        {
            // @Codigo fills the inserted code in Incluir and the where clause in Alterar.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@Imposto", local.Imposto.Codigo));
            comando.Parameters.Add(new SqlParameter("@ELF", local.EsquemaFiscal.Codigo));
            comando.Parameters.Add(new SqlParameter("@AgenteI", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@AgenteS", local.AgenteS));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoI", local.NatOperacaoI));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoS", local.NatOperacaoS));
            comando.Parameters.Add(new SqlParameter("@GrImpAgenteI", local.GrupoImpostosAgenteI));
            comando.Parameters.Add(new SqlParameter("@GrImpAgenteS", local.GrupoImpostosAgenteS));
            comando.Parameters.Add(new SqlParameter("@GrImpProdI", local.GrupoImpostosProdutoI));
            comando.Parameters.Add(new SqlParameter("@GrImpProdS", local.GrupoImpostosProdutoS));
            // The NCM range of the model is stored in the NBM columns.
            comando.Parameters.Add(new SqlParameter("@NBMI", local.NCMI));
            comando.Parameters.Add(new SqlParameter("@NBMS", local.NCMS));
            comando.Parameters.Add(new SqlParameter("@CSTI", local.CSTI));
            comando.Parameters.Add(new SqlParameter("@CSTS", local.CSTS));
            comando.Parameters.Add(new SqlParameter("@CFOPI", local.CFOPI));
            comando.Parameters.Add(new SqlParameter("@CFOPS", local.CFOPS));
            comando.Parameters.Add(new SqlParameter("@OperadorI", local.OperadorI));
            comando.Parameters.Add(new SqlParameter("@OperadorS", local.OperadorS));
            comando.Parameters.Add(new SqlParameter("@DestinacaoI", local.DestinacaoI));
            comando.Parameters.Add(new SqlParameter("@DestinacaoS", local.DestinacaoS));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoI", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoS", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            // The Transacao range of the model is stored in the FormaNegociacao columns.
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
            comando.Parameters.Add(new SqlParameter("@TipoAgenteI", local.TipoAgenteI));
            comando.Parameters.Add(new SqlParameter("@TipoAgenteS", local.TipoAgenteS));
            comando.Parameters.Add(new SqlParameter("@NBMReduzidaI", local.NCMReduzidaI));
            comando.Parameters.Add(new SqlParameter("@NBMReduzidaS", local.NCMReduzidaS));
            // CodTexto is stored in the Texto column.
            comando.Parameters.Add(new SqlParameter("@Texto", local.CodTexto));
            comando.Parameters.Add(new SqlParameter("@CestI", local.CestI));
            comando.Parameters.Add(new SqlParameter("@CestS", local.CestS));
            comando.Parameters.Add(new SqlParameter("@TipoContribuinteI", local.TipoContribuinteI));
            comando.Parameters.Add(new SqlParameter("@TipoContribuinteS", local.TipoContribuinteS));
        }

        /// <summary>
        /// SQL for listing rules by code, showing code, name, fact and tax.
        /// </summary>
        public static string GetQuery()
        {
            // Only the text is returned; the caller runs it, and the rows come back sorted by
            // Codigo in the order the column type gives.
            string textoSql = "";
            textoSql += " select  ";
            textoSql += "   FiltrosImp.Codigo, ";
            textoSql += "   FiltrosImp.Nome, ";
            textoSql += "   FiltrosImp.Fato, ";
            textoSql += "   FiltrosImp.Imposto ";
            textoSql += " from FiltrosImp ";
            textoSql += " order by Codigo ";
            return textoSql;
        }

        /// <summary>
        /// Applies Integrar to every item of the note, in list order.
        /// </summary>
        public static void Integrar(MV nota)
        {
            // Items are processed one at a time in list order, and each non-manual item can issue
            // up to eight queries: one against Tributacao and, when that finds nothing, one for
            // each of the seven tax types in Regrar.
            foreach (MVItem item in nota.Itens)
            {
                Integrar(nota, item);
            }
        }

        /// <summary>
        /// Builds the tax list for one item. With a manual flag the current taxes are kept and only
        /// recalculated. Otherwise the list is cleared, product-specific settings in Tributacao are
        /// tried first, and the range rules are tried only when those find nothing.
        /// </summary>
        public static void Integrar(MV nota, MVItem item)
        {
            // The lookup result is kept only locally; callers see the outcome solely through the
            // rebuilt and priced Impostos list of the item.
            bool encontrou = false;
            // With the manual flag set, the existing list is recalculated as it stands, including
            // any margin that an earlier Calcular pass copied into a tax from the product's MVA.
            if (item.FlagImpostoManual)
            {
                encontrou = true;
                Calcular(nota, item);
            }
            else
            {
                // Clearing first means that in this path one source fills the list, and since each
                // source adds at most one tax of each type, the rebuilt list never holds two taxes
                // of the same type.
                item.Impostos.Clear();

                // The fresh rule object carries the item's and note's single values as search
                // keys, not as ranges; only Tributar and Regrar read it.
                RegraImposto regra = new RegraImposto();
                regra.Fato = nota.Fato;
                // The product sequence is the one key Tributar matches exactly, with no wildcard.
                regra.SeqProduto = item.Produto.Seq;
                regra.Agente = nota.Agente.Codigo;
                regra.UFAgente = nota.Agente.Estado;
                regra.NatOperacao = nota.TipoNota;
                regra.GrupoImpostosAgente = nota.Agente.CodGrupoImposto;
                regra.GrupoImpostosProduto = item.Produto.GrupoImposto.Codigo;
                regra.NCM = item.Produto.NCM.Codigo;
                // Substring(1, 2) needs a CST code of at least three characters. A shorter code
                // throws. The first character is dropped and the next two are used for matching.
                regra.CST = item.Produto.CodCSTEntrada.Substring(1, 2);
                // The CFOP key is the item's own, while Destinacao two lines below is taken from
                // the note's CFOP.
                regra.CFOP = item.CFOP.Codigo;
                regra.Operador = nota.CodOperador;
                regra.Destinacao = nota.CFOP.Destinacao;
                regra.Filial = nota.Filial.Codigo;
                // The origin region comes from the branch and the destination region from the
                // agent, so a rule's region ranges describe where goods leave from and where they
                // go.
                regra.RegiaoFiscalOrigem = nota.Filial.CodRegiaoFiscal;
                regra.RegiaoFiscalDestino = nota.Agente.CodRegiaoFiscal;
                regra.Transacao = nota.Transacao.Codigo;
                regra.LocalFaturamento = nota.CodLocalFat;
                regra.Grupo = item.Produto.Grupo.Codigo;
                regra.Produto = item.Produto.Codigo;
                regra.Natureza = nota.Natureza.Codigo;
                regra.TipoAgente = nota.Agente.Tipo;
                // The reduced NCM code is matched against the NBMReduzida range, separately from
                // the full NCM code matched against the NBM range.
                regra.NCMReduzida = item.Produto.NCM.CodigoResumido;
                regra.Cest = item.Produto.CodCest;
                regra.TipoContribuinte = nota.Agente.TipoContribuinte;

                // When neither source matches, encontrou stays false but Calcular still runs, over
                // an empty list.
                encontrou = Tributar(nota, item, regra);
                if (!encontrou)
                {
                    // Regrar runs only when Tributar matched no row; a matched row with no tax
                    // marked "S" still counts as found, blocks this fallback and leaves the item
                    // with an empty list.
                    encontrou = Regrar(regra, nota, item);
                }
                // Prices whatever the lookups produced, so an item with no matching source ends
                // with an empty, unpriced list.
                Calcular(nota, item);
            }
        }

        /// <summary>
        /// Looks up the settings tied to this exact product sequence. Each other column matches
        /// either the item's value or a single space, which acts as a wildcard. Only the first row
        /// by Prioridade is used, lower values first. Each tax whose Devido flag is "S" is added to
        /// the item. The return value is true when any row matched, even if that row adds no tax.
        /// </summary>
        public static bool Tributar(MV nota, MVItem item, RegraImposto regra)
        {
            // Set to true as soon as a row is read, whether or not that row marks any tax as owed.
            bool encontrou = false;

            string textoSqlT = "";
            // top 1 with order by Prioridade makes the lowest Prioridade win; rows tied on
            // Prioridade come back in whatever order the database chooses.
            textoSqlT += " select top 1 ";
            textoSqlT += " Tributacao.Prioridade, ";
            textoSqlT += " Tributacao.Texto, ";
            textoSqlT += " Tributacao.DevidoIPI, ";
            textoSqlT += " Tributacao.PercAproveitamentoIPI, ";
            textoSqlT += " Tributacao.PercRedBaseIPI, ";
            textoSqlT += " Tributacao.PercAgregadoIPI, ";
            textoSqlT += " Tributacao.AliquotaIPI, ";
            textoSqlT += " Tributacao.SomaNotaIPI, ";
            textoSqlT += " Tributacao.SomaRedIPI, ";
            textoSqlT += " Tributacao.CredDebIPI, ";
            textoSqlT += " Tributacao.SomaIPIIPI, ";
            textoSqlT += " Tributacao.EsquemaLFIPI, ";
            textoSqlT += " Tributacao.QuadroIPI, ";
            textoSqlT += " Tributacao.CSTIPI, ";
            textoSqlT += " Tributacao.FormacaoBCIPI, ";
            textoSqlT += " Tributacao.ValorPautaIPI, ";
            textoSqlT += " Tributacao.DevidoICMS, ";
            textoSqlT += " Tributacao.PercAproveitamentoICMS, ";
            textoSqlT += " Tributacao.PercRedBaseICMS, ";
            textoSqlT += " Tributacao.PercAgregadoICMS, ";
            textoSqlT += " Tributacao.AliquotaICMS, ";
            textoSqlT += " Tributacao.SomaNotaICMS, ";
            textoSqlT += " Tributacao.SomaRedICMS, ";
            textoSqlT += " Tributacao.CredDebICMS, ";
            textoSqlT += " Tributacao.SomaIPIICMS, ";
            textoSqlT += " Tributacao.EsquemaLFIcmS, ";
            textoSqlT += " Tributacao.QuadroICMS, ";
            textoSqlT += " Tributacao.CSTICMS, ";
            textoSqlT += " Tributacao.FormacaoBCICMS, ";
            textoSqlT += " Tributacao.ValorPautaICMS, ";
            textoSqlT += " Tributacao.AliquotaSimplesICMS, ";
            textoSqlT += " Tributacao.FlagDifalICMS, ";
            textoSqlT += " Tributacao.AliquotaDifalICMS, ";
            textoSqlT += " Tributacao.AliquotaFCPICMS, ";
            textoSqlT += " Tributacao.DevidoST, ";
            textoSqlT += " Tributacao.PercAproveitamentoST, ";
            textoSqlT += " Tributacao.PercRedBaseST, ";
            textoSqlT += " Tributacao.PercAgregadoST, ";
            textoSqlT += " Tributacao.AliquotaST, ";
            textoSqlT += " Tributacao.SomaNotaST, ";
            textoSqlT += " Tributacao.SomaRedST, ";
            textoSqlT += " Tributacao.CredDebST, ";
            textoSqlT += " Tributacao.SomaIPIST, ";
            textoSqlT += " Tributacao.EsquemaLFST, ";
            textoSqlT += " Tributacao.QuadroST, ";
            textoSqlT += " Tributacao.CSTST, ";
            textoSqlT += " Tributacao.FormacaoBCST, ";
            textoSqlT += " Tributacao.ValorPautaST, ";
            textoSqlT += " Tributacao.DevidoISS, ";
            textoSqlT += " Tributacao.PercAproveitamentoISS, ";
            textoSqlT += " Tributacao.PercRedBaseISS, ";
            textoSqlT += " Tributacao.PercAgregadoISS, ";
            textoSqlT += " Tributacao.AliquotaISS, ";
            textoSqlT += " Tributacao.SomaNotaISS, ";
            textoSqlT += " Tributacao.SomaRedISS, ";
            textoSqlT += " Tributacao.CredDebISS, ";
            textoSqlT += " Tributacao.SomaIPIISS, ";
            textoSqlT += " Tributacao.EsquemaLFISS, ";
            textoSqlT += " Tributacao.QuadroISS, ";
            textoSqlT += " Tributacao.CSTISS, ";
            textoSqlT += " Tributacao.FormacaoBCISS, ";
            textoSqlT += " Tributacao.ValorPautaISS, ";
            textoSqlT += " Tributacao.DevidoPIS, ";
            textoSqlT += " Tributacao.PercAproveitamentoPIS, ";
            textoSqlT += " Tributacao.PercRedBasePIS, ";
            textoSqlT += " Tributacao.PercAgregadoPIS, ";
            textoSqlT += " Tributacao.AliquotaPIS, ";
            textoSqlT += " Tributacao.SomaNotaPIS, ";
            textoSqlT += " Tributacao.SomaRedPIS, ";
            textoSqlT += " Tributacao.CredDebPIS, ";
            textoSqlT += " Tributacao.SomaIPIPIS, ";
            textoSqlT += " Tributacao.EsquemaLFPIS, ";
            textoSqlT += " Tributacao.QuadroPIS, ";
            textoSqlT += " Tributacao.CSTPIS, ";
            textoSqlT += " Tributacao.FormacaoBCPIS, ";
            textoSqlT += " Tributacao.ValorPautaPIS, ";
            textoSqlT += " Tributacao.DevidoCOFINS, ";
            textoSqlT += " Tributacao.PercAproveitamentoCOFINS, ";
            textoSqlT += " Tributacao.PercRedBaseCOFINS, ";
            textoSqlT += " Tributacao.PercAgregadoCOFINS, ";
            textoSqlT += " Tributacao.AliquotaCOFINS, ";
            textoSqlT += " Tributacao.SomaNotaCOFINS, ";
            textoSqlT += " Tributacao.SomaRedCOFINS, ";
            textoSqlT += " Tributacao.CredDebCOFINS, ";
            textoSqlT += " Tributacao.SomaIPICOFINS, ";
            textoSqlT += " Tributacao.EsquemaLFCOFINS, ";
            textoSqlT += " Tributacao.QuadroCOFINS, ";
            textoSqlT += " Tributacao.CSTCOFINS, ";
            textoSqlT += " Tributacao.FormacaoBCCOFINS, ";
            textoSqlT += " Tributacao.ValorPautaCOFINS, ";
            textoSqlT += " Tributacao.DevidoII, ";
            textoSqlT += " Tributacao.PercAproveitamentoII, ";
            textoSqlT += " Tributacao.PercRedBaseII, ";
            textoSqlT += " Tributacao.PercAgregadoII, ";
            textoSqlT += " Tributacao.AliquotaII, ";
            textoSqlT += " Tributacao.SomaNotaII, ";
            textoSqlT += " Tributacao.SomaRedII, ";
            textoSqlT += " Tributacao.CredDebII, ";
            textoSqlT += " Tributacao.SomaIPIII, ";
            textoSqlT += " Tributacao.EsquemaLFII, ";
            textoSqlT += " Tributacao.QuadroII, ";
            textoSqlT += " Tributacao.CSTII, ";
            textoSqlT += " Tributacao.FormacaoBCII, ";
            textoSqlT += " Tributacao.ValorPautaII ";
            textoSqlT += "  from Tributacao ";
            // The product sequence has no wildcard alternative, so a product with no matching rows
            // of its own always falls through to Regrar.
            textoSqlT += " where Tributacao.SeqProduto          = @SeqProduto ";
            // A single space, not an empty string, marks a column that accepts any value.
            textoSqlT += "   and (Tributacao.Fato                = @Fato               or Tributacao.Fato                 = ' ') ";
            // SQL Server ignores trailing spaces when comparing strings with =, so a column
            // holding an empty string also acts as a wildcard, just like one holding a single
            // space.
            textoSqlT += "   and (Tributacao.FormaNegociacao     = @Transacao          or Tributacao.FormaNegociacao      = ' ') ";
            textoSqlT += "   and (Tributacao.Filial              = @Filial             or Tributacao.Filial               = ' ') ";
            // TipoNota is compared with the note type that Integrar stored in regra.NatOperacao.
            textoSqlT += "   and (Tributacao.TipoNota            = @TipoNota           or Tributacao.TipoNota             = ' ') ";
            textoSqlT += "   and (Tributacao.Agente              = @Agente             or Tributacao.Agente               = ' ') ";
            textoSqlT += "   and (Tributacao.TipoAgente          = @TipoAgente         or Tributacao.TipoAgente           = ' ') ";
            textoSqlT += "   and (Tributacao.GrImpAgente         = @GrImpAgente        or Tributacao.GrImpAgente          = ' ') ";
            textoSqlT += "   and (Tributacao.UFAgente            = @UFAgente           or Tributacao.UFAgente             = ' ') ";
            textoSqlT += "   and (Tributacao.CFOP                = @CFOP               or Tributacao.CFOP                 = ' ') ";
            textoSqlT += "   and (Tributacao.Natureza            = @Natureza           or Tributacao.Natureza             = ' ') ";
            textoSqlT += "   and (Tributacao.RegiaoFiscalOrigem  = @RegFiscalOrig      or Tributacao.RegiaoFiscalOrigem   = ' ') ";
            textoSqlT += "   and (Tributacao.RegiaoFiscalDestino = @RegFiscalDest      or Tributacao.RegiaoFiscalDestino  = ' ') ";
            textoSqlT += "  order by Tributacao.Prioridade ";

            SqlDataReader leitorSqlT = null;

            using (var conexaoSqlT = new SqlConnection(Parametro.Conexao))
            {
                // Opened outside the try, so a connection failure escapes without the "Tributação"
                // prefix and the finally block never runs for it.
                conexaoSqlT.Open();
                var comandoSqlT = conexaoSqlT.CreateCommand();
                comandoSqlT.Connection = conexaoSqlT;

                try
                {

                    comandoSqlT.CommandText = textoSqlT;
                    // Every parameter comes from the search rule built in Integrar; nota is not
                    // read in this method, and item is only used to receive the taxes.
                    comandoSqlT.Parameters.Add(new SqlParameter("@SeqProduto", regra.SeqProduto));
                    comandoSqlT.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                    comandoSqlT.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                    comandoSqlT.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    comandoSqlT.Parameters.Add(new SqlParameter("@TipoNota", regra.NatOperacao));
                    comandoSqlT.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                    comandoSqlT.Parameters.Add(new SqlParameter("@TipoAgente", regra.TipoAgente));
                    comandoSqlT.Parameters.Add(new SqlParameter("@GrImpAgente", regra.GrupoImpostosAgente));
                    comandoSqlT.Parameters.Add(new SqlParameter("@UFAgente", regra.UFAgente));
                    comandoSqlT.Parameters.Add(new SqlParameter("@CFOP", regra.CFOP));
                    comandoSqlT.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));
                    comandoSqlT.Parameters.Add(new SqlParameter("@RegFiscalOrig", regra.RegiaoFiscalOrigem));
                    comandoSqlT.Parameters.Add(new SqlParameter("@RegFiscalDest", regra.RegiaoFiscalDestino));

                    leitorSqlT = comandoSqlT.ExecuteReader();

                    regra.Codigo = "";
                    // Only an exact "S" counts as owed; any other value, including a NULL column
                    // read as an empty string, skips that tax entirely.
                    string flag = "N";

                    // With top 1 the loop body runs at most once, and the seven blocks inside add
                    // the owed taxes in the order IPI, ICMS, ICMR, ISS, PIS, COF, II.
                    while (leitorSqlT.Read())
                    {
                        encontrou = true;

                        flag = leitorSqlT["DevidoIPI"].ToString();
                        if (flag.Equals("S"))
                        {
                            // A new object is created for each owed tax, so no two entries on the
                            // list share an instance and Calcular can update each one
                            // independently.
                            MVImposto imposto = new MVImposto();
                            imposto.TipoImposto = "IPI";
                            // decimal.Parse uses the current culture and throws on null or empty
                            // columns. The failure surfaces as the wrapped exception below.
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoIPI"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFIPI"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaIPI"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseIPI"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoIPI"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroIPI"].ToString());
                            // For IPI the raw flag codes are copied into the Nome fields as well;
                            // the other tax types leave those fields unset here, while Regrar
                            // fills them with readable labels instead.
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaIPI"].ToString();
                            imposto.FlagSomaNotaNome = leitorSqlT["SomaNotaIPI"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebIPI"].ToString();
                            imposto.FlagCredDebNome = leitorSqlT["CredDebIPI"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaNotaIPI"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedIPI"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCIPI"].ToString();
                            // Taxes from Tributacao carry the code "Tribut" instead of a rule
                            // code.
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoICMS"].ToString();
                        if (flag.Equals("S"))
                        {
                            MVImposto imposto = new MVImposto();
                            // The ICMS block reads the same groups of columns as IPI plus the
                            // interstate difference, FCP and Simples values.
                            imposto.TipoImposto = "ICMS";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoICMS"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFICMS"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaICMS"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseICMS"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoICMS"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroICMS"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaICMS"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebICMS"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPIICMS"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedICMS"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCICMS"].ToString();
                            // Only the ICMS tax gets the difference, FCP and Simples values from
                            // this table; Calcular reads FlagDifal, AliquotaDifal and AliquotaFCP
                            // when pricing it.
                            imposto.FlagDifal = leitorSqlT["FlagDifalICMS"].ToString();
                            imposto.AliquotaDifal = decimal.Parse(leitorSqlT["AliquotaDifalICMS"].ToString());
                            imposto.AliquotaFCP = decimal.Parse(leitorSqlT["AliquotaFCPICMS"].ToString());
                            imposto.AliquotaSimples = decimal.Parse(leitorSqlT["AliquotaSimplesICMS"].ToString());
                            imposto.CodFiltro = "Tribut";
                            imposto.Codigo = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoST"].ToString();
                        if (flag.Equals("S"))
                        {                            
                            MVImposto imposto = new MVImposto();
                            // The columns ending in ST become a tax of type "ICMR", the name that
                            // Calcular's switch and Regrar's search both use.
                            imposto.TipoImposto = "ICMR";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoST"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFST"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaST"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseST"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoST"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroST"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaST"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebST"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPIST"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedST"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCST"].ToString();
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoISS"].ToString();
                        if (flag.Equals("S"))
                        {
                            MVImposto imposto = new MVImposto();
                            imposto.TipoImposto = "ISS";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoISS"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFISS"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaISS"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseISS"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoISS"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroISS"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaISS"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebISS"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPIISS"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedISS"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCISS"].ToString();
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoPIS"].ToString();
                        if (flag.Equals("S"))
                        {
                            MVImposto imposto = new MVImposto();
                            imposto.TipoImposto = "PIS";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoPIS"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFPIS"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaPIS"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBasePIS"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoPIS"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroPIS"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaPIS"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebPIS"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPIPIS"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedPIS"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCPIS"].ToString();
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoCOFINS"].ToString();
                        if (flag.Equals("S"))
                        {
                            MVImposto imposto = new MVImposto();
                            // The COFINS columns become type "COF", the name that Calcular and
                            // Regrar use for this tax.
                            imposto.TipoImposto = "COF";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoCOFINS"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFCOFINS"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaCOFINS"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseCOFINS"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoCOFINS"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroCOFINS"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaCOFINS"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebCOFINS"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPICOFINS"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedCOFINS"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCCOFINS"].ToString();
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }

                        flag = leitorSqlT["DevidoII"].ToString();
                        if (flag.Equals("S"))
                        {
                            MVImposto imposto = new MVImposto();
                            imposto.TipoImposto = "II";
                            imposto.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamentoII"].ToString());
                            imposto.CodEsquemaLF = leitorSqlT["EsquemaLFII"].ToString();
                            imposto.Aliquota = decimal.Parse(leitorSqlT["AliquotaII"].ToString());
                            imposto.PercRedBase = decimal.Parse(leitorSqlT["PercRedBaseII"].ToString());
                            imposto.PercAgregado = decimal.Parse(leitorSqlT["PercAgregadoII"].ToString());
                            imposto.QuadroNF = decimal.Parse(leitorSqlT["QuadroII"].ToString());
                            imposto.FlagSomaNota = leitorSqlT["SomaNotaII"].ToString();
                            imposto.FlagCredDeb = leitorSqlT["CredDebII"].ToString();
                            imposto.FlagSomaIPI = leitorSqlT["SomaIPIII"].ToString();
                            imposto.FlagSomaRed = leitorSqlT["SomaRedII"].ToString();
                            imposto.ModalidadeBC = leitorSqlT["FormacaoBCII"].ToString();
                            imposto.Codigo = "Tribut";
                            imposto.CodFiltro = "Tribut";
                            item.Impostos.Add(imposto);
                        }
                    }
                }
                catch (Exception excecao)
                {
                    // A parse failure on any owed tax aborts the whole item, and taxes added by
                    // earlier blocks in the same row stay on the list when the exception leaves
                    // Integrar.
                    throw new Exception("ImpostoRegraDAL - Falha na integração de imposto - Tributação. \n" + excecao.Message);
                }
                finally
                {
                    // The reader is closed even when parsing failed half way through the row.
                    if (leitorSqlT != null)
                    {
                        leitorSqlT.Close();
                    }
                    if (conexaoSqlT != null)
                    {
                        conexaoSqlT.Close();
                    }
                }
            }
            // Returned after the using block has disposed the connection; true means a row
            // existed, not that any tax was added.
            return encontrou;
        }

        public static bool Regrar(RegraImposto regra, MV nota, MVItem item)
        {
            bool encontrou = false;
            string cstImp = "";

            // The case index fixes the tax type and which CST of the item is compared with the
            // rule's CST range.
            for (int i = 0; i < 7; i++)
            {
                // Created on every pass but added only when a row is read, so a type with no
                // matching rule leaves nothing on the list.
                MVImposto impR = new MVImposto();
                switch (i)
                {
                    case 0:
                        // The type is written on the search rule's Imposto object, which is shared
                        // across passes, so after the loop it holds "II".
                        regra.Imposto.TipoImposto = "IPI";
                        // Each CST needs at least three characters or Substring throws before the
                        // query runs. Example: a CST of "050" gives "50", the value compared with
                        // the rule's CST range.
                        cstImp = item.CSTIPI.Substring(1, 2);
                        break;
                    case 1:
                        regra.Imposto.TipoImposto = "ICMS";
                        cstImp = item.CSTICMS.Substring(1, 2);
                        break;
                    case 2:
                        regra.Imposto.TipoImposto = "ICMR";
                        // ICMR takes the product's exit CST by default and switches to the entry
                        // CST on the next line when Fato starts with "E".
                        cstImp = item.Produto.CodCSTSaida.Substring(1, 2);
                        // For facts starting with "E", the entry CST of the product replaces the
                        // exit CST.
                        if (nota.Fato.Substring(0, 1).Equals("E")) cstImp = item.Produto.CodCSTEntrada.Substring(1, 2);
                        break;
                    case 3:
                        regra.Imposto.TipoImposto = "ISS";
                        // ISS uses the product's ISS CSTs, exit by default and entry when Fato
                        // starts with "E"; an empty Fato throws on Substring here and in the ICMR
                        // and II cases.
                        cstImp = item.Produto.CodCSTSaidaISS.Substring(1, 2);
                        if (nota.Fato.Substring(0, 1).Equals("E")) cstImp = item.Produto.CodCSTEntradaISS.Substring(1, 2);
                        break;
                    case 4:
                        regra.Imposto.TipoImposto = "PIS";
                        // PIS and COFINS use the CSTs stored on the item, not on the product, and
                        // do not depend on Fato.
                        cstImp = item.CSTPIS.Substring(1, 2);
                        break;
                    case 5:
                        regra.Imposto.TipoImposto = "COF";
                        cstImp = item.CSTCOFINS.Substring(1, 2);
                        break;
                    case 6:
                        regra.Imposto.TipoImposto = "II";
                        // II follows the same exit and entry choice as ICMR and ISS, using the
                        // product's II CSTs.
                        cstImp = item.Produto.CodCSTSaidaII.Substring(1, 2);
                        if (nota.Fato.Substring(0, 1).Equals("E")) cstImp = item.Produto.CodCSTEntradaII.Substring(1, 2);
                        break;
                }

                string textoSqlT = "";
                // top 1 with the order by below keeps only the first matching rule, sorted by
                // Ordem with Codigo breaking ties.
                textoSqlT += " select top 1 ";
                textoSqlT += " FiltrosImp.Codigo, ";
                textoSqlT += " FiltrosImp.Imposto, ";
                textoSqlT += " FiltrosImp.ELF, ";
                textoSqlT += " FiltrosImp.Texto, ";
                textoSqlT += " Impostos.TipoImposto, ";
                textoSqlT += " Impostos.Aliquota, ";
                textoSqlT += " Impostos.PercRedBase, ";
                textoSqlT += " Impostos.PercAgregado, ";
                textoSqlT += " Impostos.TotalECF, ";
                textoSqlT += " Impostos.QuadroNF, ";
                textoSqlT += " Impostos.FlagSomaNota, ";
                // The CASE expressions turn flag codes into labels for display; an unknown code is
                // passed through unchanged as its own label.
                textoSqlT += "  case";
                textoSqlT += "    when Impostos.FlagSomaNota = 'N' then 'Neutro' ";
                textoSqlT += "    when Impostos.FlagSomaNota = '+' then 'Soma na Nota' ";
                textoSqlT += "    when Impostos.FlagSomaNota = '-' then 'Subtrai da Nota' ";
                textoSqlT += "    when Impostos.FlagSomaNota = '&' then 'Soma no Item' ";
                textoSqlT += "    when Impostos.FlagSomaNota = '#' then 'Subtrai do Item' ";
                textoSqlT += "    else Impostos.FlagSomaNota ";
                textoSqlT += "  end as FlagSomaNotaNome, ";
                textoSqlT += " Impostos.FlagCredDeb, ";
                textoSqlT += " case ";
                textoSqlT += "    when Impostos.FlagCredDeb = 'N' then 'Neutro' ";
                textoSqlT += "    when Impostos.FlagCredDeb = 'C' then 'Crédito' ";
                textoSqlT += "    when Impostos.FlagCredDeb = 'D' then 'Débito' ";
                textoSqlT += "    else Impostos.FlagCredDeb ";
                textoSqlT += " end as FlagCredDebNome, ";
                textoSqlT += " Impostos.FlagSomaICMS, ";
                textoSqlT += " Impostos.FlagSomaICMR, ";
                textoSqlT += " Impostos.FlagSomaIPI, ";
                textoSqlT += " Impostos.FlagSomaISS, ";
                textoSqlT += " Impostos.FlagSomaRed, ";
                textoSqlT += "  case";
                textoSqlT += "    when Impostos.FlagSomaRed = 'N' then 'Neutro' ";
                textoSqlT += "    when Impostos.FlagSomaRed = '+' then 'Soma' ";
                textoSqlT += "    when Impostos.FlagSomaRed = '-' then 'Subtrai' ";
                textoSqlT += "    else Impostos.FlagSomaRed ";
                textoSqlT += "  end as FlagSomaRedNome, ";
                textoSqlT += " Impostos.PercAproveitamento, ";
                textoSqlT += " Impostos.ModalidadeBC, ";
                textoSqlT += " Impostos.FlagDifal, ";
                textoSqlT += " Impostos.AliquotaDifal, ";
                textoSqlT += " Impostos.AliquotaFCP, ";
                textoSqlT += " Impostos.CodEnquadramentoIPI, ";
                textoSqlT += " Impostos.MotivoDesoneraICMS, ";
                textoSqlT += " Impostos.AliquotaSimples ";
                // The comma join together with the conditions below acts as an inner join, so a
                // rule whose tax code has no row in Impostos never matches.
                textoSqlT += " from FiltrosImp, Impostos ";
                // Fato is compared exactly; it is the only rule column used without a range.
                textoSqlT += " where FiltrosImp.Fato = @Fato ";
                // BETWEEN compares strings, so values of different lengths sort by character and
                // not by number. "9" falls after "10".
                textoSqlT += "   and @Agente between FiltrosImp.AgenteI and FiltrosImp.AgenteS ";
                textoSqlT += "   and @TipoNota between FiltrosImp.NatOperacaoI and FiltrosImp.NatOperacaoS ";
                textoSqlT += "   and @GrImpAgente between FiltrosImp.GrImpAgenteI and FiltrosImp.GrImpAgenteS ";
                textoSqlT += "   and @GrImpProd between FiltrosImp.GrImpProdI and FiltrosImp.GrImpProdS ";
                textoSqlT += "   and @NCM between FiltrosImp.NBMI and FiltrosImp.NBMS ";
                // @CST is the two-character slice chosen above for the current tax type, so the
                // CST range is tested against a different CST on each pass.
                textoSqlT += "   and @CST between FiltrosImp.CSTI and FiltrosImp.CSTS ";
                textoSqlT += "   and @CFOP between FiltrosImp.CFOPI and FiltrosImp.CFOPS ";
                textoSqlT += "   and @Operador between FiltrosImp.OperadorI and FiltrosImp.OperadorS ";
                textoSqlT += "   and @Destinacao between FiltrosImp.DestinacaoI and FiltrosImp.DestinacaoS ";
                textoSqlT += "   and @Filial between FiltrosImp.FilialI and FiltrosImp.FilialS ";
                textoSqlT += "   and @RegiaoFiscalOrigem between FiltrosImp.RegiaoFiscalOrigemI and FiltrosImp.RegiaoFiscalOrigemS ";
                textoSqlT += "   and @RegiaoFiscalDestino between FiltrosImp.RegiaoFiscalDestinoI and FiltrosImp.RegiaoFiscalDestinoS ";
                textoSqlT += "   and @Transacao between FiltrosImp.FormaNegociacaoI and FiltrosImp.FormaNegociacaoS ";
                textoSqlT += "   and @LocalFat between FiltrosImp.LocalFatI and FiltrosImp.LocalFatS ";
                textoSqlT += "   and @Grupo between FiltrosImp.GrupoI and FiltrosImp.GrupoS ";
                textoSqlT += "   and @Produto between FiltrosImp.ProdutoI and FiltrosImp.ProdutoS ";
                textoSqlT += "   and @Natureza between FiltrosImp.NaturezaI and FiltrosImp.NaturezaS ";
                textoSqlT += "   and @TipoAgente between FiltrosImp.TipoAgenteI and FiltrosImp.TipoAgenteS ";
                textoSqlT += "   and @NCMReduzida between FiltrosImp.NBMReduzidaI and FiltrosImp.NBMReduzidaS ";
                textoSqlT += "   and @Cest between FiltrosImp.CestI and FiltrosImp.CestS ";
                textoSqlT += "   and @TipoContribuinte between FiltrosImp.TipoContribuinteI and FiltrosImp.TipoContribuinteS ";
                // The join to Impostos keeps only rules whose tax has the type being searched.
                textoSqlT += " and Impostos.Codigo = FiltrosImp.Imposto ";
                textoSqlT += " and Impostos.TipoImposto = @Imposto ";
                textoSqlT += " order by FiltrosImp.Ordem, FiltrosImp.Codigo ";

                SqlDataReader leitorSqlT = null;
                // A new connection is opened and closed for each tax type, seven in all for every
                // item that reaches this method.
                using (var conexaoSqlT = new SqlConnection(Parametro.Conexao))
                {
                    conexaoSqlT.Open();
                    var comandoSqlT = conexaoSqlT.CreateCommand();
                    comandoSqlT.Connection = conexaoSqlT;
                    try
                    {
                        comandoSqlT.CommandText = textoSqlT;
                        // A new MVImposto is created on every pass, so each tax type adds its own
                        // object.
                        comandoSqlT.Parameters.Clear();
                        comandoSqlT.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Imposto", regra.Imposto.TipoImposto));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                        comandoSqlT.Parameters.Add(new SqlParameter("@TipoNota", regra.NatOperacao));
                        comandoSqlT.Parameters.Add(new SqlParameter("@GrImpAgente", regra.GrupoImpostosAgente));
                        comandoSqlT.Parameters.Add(new SqlParameter("@GrImpProd", regra.GrupoImpostosProduto));
                        comandoSqlT.Parameters.Add(new SqlParameter("@NCM", regra.NCM));
                        // Trim removes surrounding spaces from the slice before it is compared, so
                        // padding does not push it outside a range.
                        comandoSqlT.Parameters.Add(new SqlParameter("@CST", cstImp.Trim()));
                        comandoSqlT.Parameters.Add(new SqlParameter("@CFOP", regra.CFOP));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Operador", regra.Operador));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Destinacao", regra.Destinacao));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                        comandoSqlT.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                        comandoSqlT.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", regra.RegiaoFiscalDestino));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                        comandoSqlT.Parameters.Add(new SqlParameter("@LocalFat", regra.LocalFaturamento));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Grupo", regra.Grupo));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Produto", regra.Produto));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));
                        comandoSqlT.Parameters.Add(new SqlParameter("@TipoAgente", regra.TipoAgente));
                        comandoSqlT.Parameters.Add(new SqlParameter("@NCMReduzida", regra.NCMReduzida));
                        comandoSqlT.Parameters.Add(new SqlParameter("@Cest", regra.Cest));
                        comandoSqlT.Parameters.Add(new SqlParameter("@TipoContribuinte", regra.TipoContribuinte));
                        
                        leitorSqlT = comandoSqlT.ExecuteReader();

                        // Reset before reading; the object is only added to the item when a row
                        // arrives.
                        impR.Codigo = "";
                        while (leitorSqlT.Read())
                        {
                            encontrou = true;

                            // The code combines the rule code and the tax code, separated by "/".
                            impR.Codigo = leitorSqlT["Codigo"].ToString() + "/" + leitorSqlT["Imposto"].ToString();
                            // TipoImposto comes from Impostos and equals the searched type because
                            // of the join condition on @Imposto.
                            impR.TipoImposto = leitorSqlT["TipoImposto"].ToString();
                            impR.CodEsquemaLF = leitorSqlT["ELF"].ToString();
                            impR.Aliquota = decimal.Parse(leitorSqlT["Aliquota"].ToString());
                            impR.PercRedBase = decimal.Parse(leitorSqlT["PercRedBase"].ToString());
                            impR.PercAgregado = decimal.Parse(leitorSqlT["PercAgregado"].ToString());
                            // TotalECF, FlagSomaICMS, FlagSomaICMR, FlagSomaISS,
                            // CodEnquadramentoIPI and MotivoDesoneraICMS are filled only on this
                            // path; taxes built by Tributar leave them unset.
                            impR.TotalECF = leitorSqlT["TotalECF"].ToString();
                            impR.QuadroNF = decimal.Parse(leitorSqlT["QuadroNF"].ToString());
                            impR.FlagSomaNota = leitorSqlT["FlagSomaNota"].ToString();
                            impR.FlagSomaNotaNome = leitorSqlT["FlagSomaNotaNome"].ToString();
                            impR.FlagCredDeb = leitorSqlT["FlagCredDeb"].ToString();
                            impR.FlagCredDebNome = leitorSqlT["FlagCredDebNome"].ToString();
                            impR.FlagSomaICMS = leitorSqlT["FlagSomaICMS"].ToString();
                            impR.FlagSomaICMR = leitorSqlT["FlagSomaICMR"].ToString();
                            impR.FlagSomaIPI = leitorSqlT["FlagSomaIPI"].ToString();
                            impR.FlagSomaISS = leitorSqlT["FlagSomaISS"].ToString();
                            impR.FlagSomaRed = leitorSqlT["FlagSomaRed"].ToString();
                            impR.FlagSomaRedNome = leitorSqlT["FlagSomaRedNome"].ToString();
                            impR.PercAproveitamento = decimal.Parse(leitorSqlT["PercAproveitamento"].ToString());
                            impR.ModalidadeBC = leitorSqlT["ModalidadeBC"].ToString();
                            impR.FlagDifal = leitorSqlT["FlagDifal"].ToString();
                            impR.AliquotaDifal = decimal.Parse(leitorSqlT["AliquotaDifal"].ToString());
                            impR.AliquotaFCP = decimal.Parse(leitorSqlT["AliquotaFCP"].ToString());
                            impR.CodEnquadramentoIPI = leitorSqlT["CodEnquadramentoIPI"].ToString();
                            impR.MotivoDesoneraICMS = leitorSqlT["MotivoDesoneraICMS"].ToString();
                            impR.AliquotaSimples = decimal.Parse(leitorSqlT["AliquotaSimples"].ToString());
                            item.Impostos.Add(impR);
                        }
                    }
                    catch (Exception excecao)
                    {
                        // A failure on one tax type stops the remaining types, and taxes added on
                        // earlier passes stay on the item.
                        throw new Exception("ImpostoRegraDAL - Falha na integração de imposto - regra. \n" + excecao.Message);
                    }
                    finally
                    {
                        if (leitorSqlT != null)
                        {
                            leitorSqlT.Close();
                        }
                        if (conexaoSqlT != null)
                        {
                            conexaoSqlT.Close();
                        }
                    }
                }
            }
            // True when at least one of the seven searches found a rule, even if the others found
            // none.
            return encontrou;
        }

        /// <summary>
        /// Computes base, reduction, added margin and value for each tax already on the item, in
        /// list order. Later taxes read the values of earlier ones through vrIPI, vrICMS, vrICMR,
        /// vrPIS and vrCOF. Tributar and Regrar add taxes in the order IPI, ICMS, ICMR, ISS, PIS,
        /// COF, II, so every tax that depends on another comes after it. If the list is built in a
        /// different order, those dependent values are still zero when they are read. Always
        /// returns true.
        /// </summary>
        public static bool Calcular(MV nota, MVItem item)
        {
            // These hold the last computed value of each tax type and are read by the taxes later
            // in the list; each starts at zero, so a tax that reads a type not yet computed adds
            // nothing for it.
            decimal vrIPI = 0;
            decimal vrICMS = 0;
            decimal vrICMR = 0;
            decimal vrISS = 0;
            decimal vrPIS = 0;
            decimal vrCOF = 0;
            decimal vrIMP = 0;

            // The list is walked in place and each tax object is updated directly, so the item
            // carries the results without any copy.
            foreach (MVImposto imposto in item.Impostos)
            {
                // A TipoImposto matching no case is skipped and keeps whatever values it already
                // had.
                switch (imposto.TipoImposto)
                {
                    case "IPI":
                        imposto.VrBase = item.Valor;
                        // With IPIDesconto "N", the IPI base is the item value minus the computed
                        // discount. Otherwise it is the full item value.
                        if (Parametro.IPIDesconto.Equals("N"))
                        {
                            // Example: item value 1000 with a computed discount of 50 gives an IPI
                            // base of 950.
                            imposto.VrBase = item.Valor - item.VrDescontoCalc;
                        }
                        // Only the exact value "S" selects rounding; any other setting truncates.
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            // Rates are whole percentages. Round and Truncate act on base times
                            // rate, which is the value in cents, and the result is then divided by
                            // 100, so amounts keep two decimals. Example: base 1000, PercRedBase
                            // 10, Aliquota 5 gives reduction 100, base 900, tax 45, and reduced
                            // tax 5 (100 * 5 / 100).
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            // decimal.Round with no mode rounds half to even, so a product of
                            // 1234.5 cents becomes 1234 and the tax 12.34, while 1235.5 becomes
                            // 1236 and the tax 12.36.
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            // The reduction amount is reused here and becomes the tax that the
                            // reduction avoids, not the amount taken off the base.
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            // Truncate drops the fraction of a cent where Round would round it.
                            // Example: base 333.33 at 12 percent is 3999.96 cents. That becomes
                            // 40.00 with rounding and 39.99 with truncation.
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        // Only the final tax value is passed on to later taxes, not the base or
                        // the reduction.
                        vrIPI = imposto.Valor;
                        break;
                    case "ICMS":
                        // The ICMS base starts from the full item value; neither discount
                        // parameter applies to it.
                        imposto.VrBase = item.Valor;
                        // This adds IPI to the ICMS base taken on the line above.
                        if (imposto.FlagSomaIPI.Equals("S") || imposto.FlagSomaIPI.Equals("+"))
                            imposto.VrBase = imposto.VrBase + vrIPI;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }

                        // The interstate difference is computed only when FlagDifal is "S" or "D".
                        // The second test reads the second character of FlagDifal only when the
                        // flag is longer than one letter.
                        if (imposto.FlagDifal.Equals("S") || imposto.FlagDifal.Equals("D"))
                        {
                            // Defaults to "1", but is replaced by the agent's contributor type
                            // before either formula reads it.
                            string vTipoContribAgente = "1";
                            // The share of the difference starts at 40 percent and depends on the
                            // current calendar year: 60 in 2017, 80 in 2018, 100 after that.
                            int percPartilha = 40;
                            // Divisor for the gross-up used only in mode "D"; it stays zero in
                            // mode "S", where it is never read.
                            decimal vRedPartilha = 0;
                            // Fato needs at least two characters here or Substring throws. When
                            // this test fails, nothing inside runs and VrDifal keeps whatever
                            // value it already had.
                            if (nota.Fato.Substring(1, 1).Equals("C") || (imposto.FlagDifal.Length > 1 && imposto.FlagDifal.Substring(1, 1).Equals("F")))
                            {
                                vTipoContribAgente = nota.Agente.TipoContribuinte;
                                if (DateTime.Now.Year == 2017) percPartilha = 60;
                                if (DateTime.Now.Year == 2018) percPartilha = 80;
                                if (DateTime.Now.Year > 2018) percPartilha = 100;
                                if (imposto.FlagDifal.Equals("D"))
                                {
                                    // Example: AliquotaDifal 18 gives a divisor of 0.82. A base of
                                    // 1000 with tax 120 becomes (1000 - 120) / 0.82 = 1073.17. The
                                    // divisor is forced to 1 when it would be zero, which happens
                                    // at a rate of 100, so the division cannot fail.
                                    vRedPartilha = 1 - (imposto.AliquotaDifal / 100);
                                    if (vRedPartilha == 0) vRedPartilha = 1;
                                    if (Parametro.ArredondaImpostos.Equals("S"))
                                    {
                                        // TipoContribuinte "1" subtracts the tax already computed.
                                        // Other types subtract the origin rate applied to the new
                                        // base.
                                        if (vTipoContribAgente.Equals("1"))
                                        {
                                            // Continuing the example above: with ICMS 120 the
                                            // difference is 1073.17 times 0.18 minus 120, which is
                                            // 73.1706; scaled to 7317.06 cents it rounds to 7317
                                            // and is stored as 73.17.
                                            imposto.BaseDifal = (decimal.Round(((imposto.VrBase - imposto.Valor) / vRedPartilha) * 100)) / 100;
                                            imposto.VrDifal = (decimal.Round((imposto.BaseDifal * (imposto.AliquotaDifal / 100) - imposto.Valor) * 100)) / 100;
                                        }
                                        else
                                        {
                                            imposto.BaseDifal = (decimal.Round(((imposto.VrBase - imposto.Valor) / vRedPartilha) * 100)) / 100;
                                            // Here the origin rate is applied to the grossed-up
                                            // base instead of reusing the ICMS value. With
                                            // Aliquota 12 the same base gives 193.1706 minus
                                            // 128.7804, which is 64.3902, stored as 64.39.
                                            imposto.VrDifal = (decimal.Round((imposto.BaseDifal * (imposto.AliquotaDifal / 100) - imposto.BaseDifal * (imposto.Aliquota / 100)) * 100)) / 100;
                                        }
                                        // The share is not rounded: 73.17 at a percPartilha of 40
                                        // gives 29.268, which keeps three decimals.
                                        imposto.VrPartilhaDifal = (imposto.VrDifal * percPartilha) / 100;
                                    }
                                    else
                                    {
                                        if (vTipoContribAgente.Equals("1"))
                                        {
                                            // Truncation gives the same 73.17 in the example,
                                            // since the fraction of a cent, 0.06, is dropped
                                            // either way; the results part only when that fraction
                                            // reaches half a cent.
                                            imposto.BaseDifal = (decimal.Truncate(((imposto.VrBase - imposto.Valor) / vRedPartilha) * 100)) / 100;
                                            imposto.VrDifal = (decimal.Truncate((imposto.BaseDifal * (imposto.AliquotaDifal / 100) - imposto.Valor) * 100)) / 100;
                                        }
                                        else
                                        {
                                            imposto.BaseDifal = (decimal.Truncate(((imposto.VrBase - imposto.Valor) / vRedPartilha) * 100)) / 100;
                                            imposto.VrDifal = (decimal.Truncate((imposto.BaseDifal * (imposto.AliquotaDifal / 100) - imposto.BaseDifal * (imposto.Aliquota / 100)) * 100)) / 100;
                                        }
                                        imposto.VrPartilhaDifal = (imposto.VrDifal * percPartilha) / 100;
                                    }
                                }
                                // Mode "S" is handled separately from mode "D"; each flag value
                                // runs only its own block.
                                if (imposto.FlagDifal.Equals("S"))
                                {
                                    // In mode "S" the difference is the destination rate applied
                                    // to the full base, minus the ICMS already computed. Example:
                                    // base 1000 at 18 percent is 180, and 180 - 120 gives 60.
                                    imposto.BaseDifal = imposto.VrBase;
                                    if (Parametro.ArredondaImpostos.Equals("S"))
                                    {
                                        // The destination amount is rounded to cents first, then
                                        // the ICMS is subtracted and the result rounded again.
                                        imposto.VrDifal = (decimal.Round((imposto.BaseDifal * imposto.AliquotaDifal))) / 100;
                                        imposto.VrDifal = (decimal.Round((imposto.VrDifal - imposto.Valor) * 100)) / 100;
                                        // Mode "S" takes the share from the tax's
                                        // AliquotaPartilhaDifal rather than from percPartilha.
                                        // Example: a difference of 60 with AliquotaPartilhaDifal
                                        // 80 gives 4800, stored as 48.00.
                                        imposto.VrPartilhaDifal = (decimal.Round((imposto.VrDifal * imposto.AliquotaPartilhaDifal))) / 100;
                                    }
                                    else
                                    {
                                        imposto.VrDifal = (decimal.Truncate((imposto.BaseDifal * imposto.AliquotaDifal))) / 100;
                                        imposto.VrDifal = (decimal.Truncate((imposto.VrDifal - imposto.Valor) * 100)) / 100;
                                        imposto.VrPartilhaDifal = (decimal.Truncate((imposto.VrDifal * imposto.AliquotaPartilhaDifal))) / 100;
                                    }
                                }
                            }
                            // A negative difference is stored as zero.
                            if (imposto.VrDifal < 0)
                                imposto.VrDifal = 0;
                        }

                        // FCP is always rounded, whatever the setting of ArredondaImpostos.
                        imposto.VrFCP = (decimal.Round(imposto.VrBase * imposto.AliquotaFCP)) / 100;

                        // BaseDifal is set to the final ICMS base after the interstate block.
                        imposto.BaseDifal = imposto.VrBase;

                        // Later taxes read this value. The recalculation after II changes the ICMS
                        // tax object but not this variable.
                        vrICMS = imposto.Valor;
                        break;
                    case "ICMR":
                        // ICMR starts from the full item value and does not apply either discount
                        // parameter.
                        imposto.VrBase = item.Valor;
                        // A margin of zero on the tax means the product's MVA is used instead.
                        if (imposto.PercAgregado == 0) imposto.PercAgregado = item.Produto.MVA;
                        // Only "+" adds IPI here, while the ICMS case above also accepts "S".
                        if (imposto.FlagSomaIPI.Equals("+")) imposto.VrBase = imposto.VrBase + vrIPI;
                        if (imposto.FlagSomaICMS.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMS;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            // The margin is added before the reduction. Example: base 1000 with
                            // margin 40 gives 400 added and a base of 1400. At 18 percent that is
                            // 252, and with ICMS 180 already owed the result is 72.
                            imposto.VrAgregado = decimal.Round(imposto.VrBase * imposto.PercAgregado) / 100;
                            imposto.VrBase = imposto.VrBase + imposto.VrAgregado;
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            // With rounding off the same steps truncate. Example: a base of
                            // 1400.50 at 18 percent is 25209.00 cents either way, but 1400.55
                            // gives 25209.90, which rounds to 252.10 and truncates to 252.09.
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrAgregado = decimal.Truncate(imposto.VrBase * imposto.PercAgregado) / 100;
                            imposto.VrBase = imposto.VrBase + imposto.VrAgregado;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        // The ICMS of the item is subtracted only when there is a margin. A
                        // negative result is stored as zero.
                        if (imposto.PercAgregado > 0) imposto.Valor = imposto.Valor - vrICMS;
                        // The subtraction runs after any MVA substitution, so a product with a
                        // positive MVA also triggers it even when the tax itself had no margin.
                        if (imposto.Valor < 0) imposto.Valor = 0;


                        // Recomputed from the final base, so VrRedImposto here no longer holds the
                        // value set in the block above.
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            // Example: a base of 1400 with reduction 10 becomes 1260 after the
                            // block above; this line then stores 126.00, where the block had
                            // stored the avoided tax, 25.20 at 18 percent.
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                        }

                        // FCP on the substitution base is always rounded, as it is for ICMS.
                        imposto.VrFCP = (decimal.Round(imposto.VrBase * imposto.AliquotaFCP)) / 100;

                        imposto.BaseDifal = imposto.VrBase;
                        // ISS, PIS, COF and II read this value, which already has the margin
                        // applied and the ICMS deducted.
                        vrICMR = imposto.Valor;
                        break;
                    case "ISS":
                        // ISS accepts only "+" flags and ignores the discount parameters.
                        imposto.VrBase = item.Valor;
                        if (imposto.FlagSomaIPI.Equals("+")) imposto.VrBase = imposto.VrBase + vrIPI;
                        if (imposto.FlagSomaICMS.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMS;
                        if (imposto.FlagSomaICMR.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMR;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        vrISS = imposto.Valor;
                        break;
                    case "PIS":
                        // The PIS base starts from the item value and may then drop the discount
                        // and add or subtract earlier taxes.
                        imposto.VrBase = item.Valor;
                        // With PISCOFINSDesconto "N", the PIS base excludes the computed discount.
                        // The flags then add "+" or subtract "-" taxes computed earlier.
                        if (Parametro.PISCOFINSDesconto.Equals("N"))
                        {
                            imposto.VrBase = item.Valor - item.VrDescontoCalc;
                        }                        
                        // Additions are applied before subtractions. Example: value 1000 with ICMS
                        // 180 and FlagSomaICMS "-" gives a base of 820; at 1.65 percent that is
                        // 1353 cents, or 13.53.
                        if (imposto.FlagSomaIPI.Equals("+")) imposto.VrBase = imposto.VrBase + vrIPI;
                        if (imposto.FlagSomaICMS.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMS;
                        if (imposto.FlagSomaICMR.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMR;
                        if (imposto.FlagSomaIPI.Equals("-")) imposto.VrBase = imposto.VrBase - vrIPI;
                        if (imposto.FlagSomaICMS.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMS;
                        if (imposto.FlagSomaICMR.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMR;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        // COF reads the same earlier taxes as PIS, not the PIS value itself.
                        vrPIS = imposto.Valor;
                        break;
                    case "COF":
                        imposto.VrBase = item.Valor;
                        // Same base rule as PIS, driven by the same parameter.
                        if (Parametro.PISCOFINSDesconto.Equals("N"))
                        {
                            imposto.VrBase = item.Valor - item.VrDescontoCalc;
                        }
                        if (imposto.FlagSomaIPI.Equals("+")) imposto.VrBase = imposto.VrBase + vrIPI;
                        if (imposto.FlagSomaICMS.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMS;
                        if (imposto.FlagSomaICMR.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMR;
                        if (imposto.FlagSomaIPI.Equals("-")) imposto.VrBase = imposto.VrBase - vrIPI;
                        if (imposto.FlagSomaICMS.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMS;
                        if (imposto.FlagSomaICMR.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMR;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        vrCOF = imposto.Valor;
                        break;
                    case "II":
                        // II starts from the full item value and ignores the discount parameters,
                        // then applies the same "+" and "-" flags as PIS and COF.
                        imposto.VrBase = item.Valor;
                        if (imposto.FlagSomaIPI.Equals("+")) imposto.VrBase = imposto.VrBase + vrIPI;
                        if (imposto.FlagSomaICMS.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMS;
                        if (imposto.FlagSomaICMR.Equals("+")) imposto.VrBase = imposto.VrBase + vrICMR;
                        if (imposto.FlagSomaIPI.Equals("-")) imposto.VrBase = imposto.VrBase - vrIPI;
                        if (imposto.FlagSomaICMS.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMS;
                        if (imposto.FlagSomaICMR.Equals("-")) imposto.VrBase = imposto.VrBase - vrICMR;
                        if (Parametro.ArredondaImpostos.Equals("S"))
                        {
                            imposto.VrRedImposto = decimal.Round(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Round(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Round(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        else
                        {
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrBase * imposto.PercRedBase) / 100;
                            imposto.VrBase = imposto.VrBase - imposto.VrRedImposto;
                            imposto.Valor = decimal.Truncate(imposto.VrBase * imposto.Aliquota) / 100;
                            imposto.VrRedImposto = decimal.Truncate(imposto.VrRedImposto * imposto.Aliquota) / 100;
                        }
                        // Stored for symmetry with the other types; no later case reads it.
                        vrIMP = imposto.Valor;
                        // After II, every ICMS on the item has its base rebuilt from the item
                        // value plus IPI, PIS and COFINS, and is then reduced and taxed again.
                        // ICMR and ISS values computed earlier from the old ICMS are not revised.
                        foreach (MVImposto impostoICMS in item.Impostos)
                        {
                            if (impostoICMS.TipoImposto.Equals("ICMS"))
                            {
                                // FlagSomaIPI is not consulted here and the II value itself is not
                                // added. Example: value 1000, IPI 50, PIS 16.50 and COFINS 76 give
                                // a base of 1142.50, and at 18 percent an ICMS of 205.65.
                                impostoICMS.VrBase = item.Valor + vrIPI + vrPIS + vrCOF;
                                // VrFCP, BaseDifal and the difference values of the ICMS are left
                                // as computed in its own case; only base, reduction and value
                                // change here.
                                if (Parametro.ArredondaImpostos.Equals("S"))
                                {
                                    impostoICMS.VrRedImposto = decimal.Round(impostoICMS.VrBase * impostoICMS.PercRedBase) / 100;
                                    impostoICMS.VrBase = impostoICMS.VrBase - impostoICMS.VrRedImposto;
                                    impostoICMS.Valor = decimal.Round(impostoICMS.VrBase * impostoICMS.Aliquota) / 100;
                                    impostoICMS.VrRedImposto = decimal.Round(impostoICMS.VrRedImposto * impostoICMS.Aliquota) / 100;
                                }
                                else
                                {
                                    impostoICMS.VrRedImposto = decimal.Truncate(impostoICMS.VrBase * impostoICMS.PercRedBase) / 100;
                                    impostoICMS.VrBase = impostoICMS.VrBase - impostoICMS.VrRedImposto;
                                    impostoICMS.Valor = decimal.Truncate(impostoICMS.VrBase * impostoICMS.Aliquota) / 100;
                                    impostoICMS.VrRedImposto = decimal.Truncate(impostoICMS.VrRedImposto * impostoICMS.Aliquota) / 100;
                                }
                            }
                        }
                        break;
                }
            }
            return true;
        }
    }
}
