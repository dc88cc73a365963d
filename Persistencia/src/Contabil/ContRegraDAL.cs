/*
 * Manages accounting rules stored in FiltrosCont, each with its value rows in FiltrosContMasc, and
 * turns business movements into ledger entries in Lancamentos. Ler loads a rule and its rows into
 * a ContRegra. Filtrar finds the rule whose code ranges cover an event and then loads it through
 * Ler. Incluir, Alterar and Excluir validate with Consistir, bind values through the two
 * Parametrizar overloads and write everything inside one TransactionScope. Each Classificar
 * overload fills a ContRegra from a movement and calls Limpar, Filtrar and Integrar in that order.
 * The same ContRegra object carries the event data, the matched rule and the amounts from step to
 * step.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using System.Transactions;

namespace Persistencia.Contabil
{
    /// <summary>
    /// Data access for accounting rules (FiltrosCont) and their per-value rows (FiltrosContMasc).
    /// It also turns business events into ledger entries. Methods return an empty string on
    /// success, or a message otherwise.
    /// </summary>
    public class ContRegraDAL
    {
        #region Regras
        /// <summary>
        /// Ler Regra Contábil
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Ler(Modelo.Contabil.ContRegra local)
        {
            // Empty means the rule was found. "Não Existe" is returned when no row matches the
            // code.
            String Retorno = "";
            // Holds the header query first and the value-row query second; the same command object
            // runs both in turn.
            String strscmd = "";

            // Declared outside the try so the finally block can close whichever reader is open at
            // that point, the first or the second.
            SqlDataReader drLeitor = null;
            // Each call opens its own connection from the shared connection string, so a lookup
            // never shares a reader with the caller's connection.
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();

                // This one command runs both queries, so parameters added for the first query are
                // still attached when the second runs.
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    strscmd = "";
                    // Takes at most one header row for the code. The lower and upper bound columns
                    // (I/S pairs) are the ranges that Filtrar compares event codes against.
                    strscmd = strscmd + " select top 1 ";
                    strscmd = strscmd + " FiltrosCont.Codigo, ";
                    strscmd = strscmd + " FiltrosCont.Fato, ";
                    strscmd = strscmd + " FiltrosCont.Ordem,  ";
                    strscmd = strscmd + " FiltrosCont.Nome, ";
                    strscmd = strscmd + " FiltrosCont.AgenteI, ";
                    strscmd = strscmd + " FiltrosCont.AgenteS, ";
                    strscmd = strscmd + " FiltrosCont.NatOperacaoI, ";
                    strscmd = strscmd + " FiltrosCont.NatOperacaoS, ";
                    strscmd = strscmd + " FiltrosCont.NaturezaI, ";
                    strscmd = strscmd + " FiltrosCont.NaturezaS, ";
                    strscmd = strscmd + " FiltrosCont.EspecieI, ";
                    strscmd = strscmd + " FiltrosCont.EspecieS, ";
                    strscmd = strscmd + " FiltrosCont.OSI, ";
                    strscmd = strscmd + " FiltrosCont.OSS, ";
                    strscmd = strscmd + " FiltrosCont.GFI, ";
                    strscmd = strscmd + " FiltrosCont.GFS, ";
                    strscmd = strscmd + " FiltrosCont.PortadorI, ";
                    strscmd = strscmd + " FiltrosCont.PortadorS, ";
                    strscmd = strscmd + " FiltrosCont.ContaCaixaI, ";
                    strscmd = strscmd + " FiltrosCont.ContaCaixaS, ";
                    strscmd = strscmd + " FiltrosCont.CPGI, ";
                    strscmd = strscmd + " FiltrosCont.CPGS, ";
                    strscmd = strscmd + " FiltrosCont.CFOPI, ";
                    strscmd = strscmd + " FiltrosCont.CFOPS, ";
                    strscmd = strscmd + " FiltrosCont.OperadorI, ";
                    strscmd = strscmd + " FiltrosCont.OperadorS, ";
                    strscmd = strscmd + " FiltrosCont.DestinacaoI, ";
                    strscmd = strscmd + " FiltrosCont.DestinacaoS, ";
                    strscmd = strscmd + " FiltrosCont.FilialI, ";
                    strscmd = strscmd + " FiltrosCont.FilialS, ";
                    strscmd = strscmd + " FiltrosCont.RegiaoFiscalOrigemI, ";
                    strscmd = strscmd + " FiltrosCont.RegiaoFiscalOrigemS, ";
                    strscmd = strscmd + " FiltrosCont.RegiaoFiscalDestinoI, ";
                    strscmd = strscmd + " FiltrosCont.RegiaoFiscalDestinoS, ";
                    strscmd = strscmd + " FiltrosCont.FormaNegociacaoI, ";
                    strscmd = strscmd + " FiltrosCont.FormaNegociacaoS, ";
                    strscmd = strscmd + " FiltrosCont.PadraoI, ";
                    strscmd = strscmd + " FiltrosCont.PadraoS, ";
                    strscmd = strscmd + " FiltrosCont.LocalFatI, ";
                    strscmd = strscmd + " FiltrosCont.LocalFatS, ";
                    strscmd = strscmd + " FiltrosCont.GrupoI, ";
                    strscmd = strscmd + " FiltrosCont.GrupoS, ";
                    strscmd = strscmd + " FiltrosCont.Edicao, ";
                    strscmd = strscmd + " FiltrosCont.Operador, ";
                    strscmd = strscmd + " FiltrosCont.SubgrupoI, ";
                    strscmd = strscmd + " FiltrosCont.SubgrupoS ";


                    strscmd = strscmd + " from FiltrosCont ";
                    strscmd = strscmd + " where FiltrosCont.Codigo = @Codigo ";



                    // Only the text changes between the two queries; the parameter collection is
                    // kept on the command.
                    cm.CommandText = strscmd;
                    // The caller's Codigo is the lookup key. The model is then cleared and
                    // refilled from the row.
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));


                    // The header reader stays open while its single row is copied, and it is
                    // closed just before the value-row query runs.
                    drLeitor = cm.ExecuteReader();

                    // ler...
                    local.Codigo = "";
                    // Codigo is blanked first so an empty result can be detected at the end. If no
                    // row is read, the code stays empty.
                    local.Nome = "";

                    // Because of top 1 this loop runs at most once. The value-row query sits
                    // inside it, so rows are loaded only when the header exists.
                    while (drLeitor.Read())
                    {
                        // Codigo is overwritten with the trimmed stored value, and that trimmed
                        // value is what the value-row query and each row's Codigo use.
                        local.Codigo = drLeitor["Codigo"].ToString().Trim();
                        local.Fato = drLeitor["Fato"].ToString().Trim();
                        local.Ordem = drLeitor["Ordem"].ToString().Trim();
                        local.Nome = drLeitor["Nome"].ToString().Trim();
                        local.AgenteI = drLeitor["AgenteI"].ToString().Trim();
                        local.AgenteS = drLeitor["AgenteS"].ToString().Trim();
                        // The NatOperacao columns map to the model's TipoNota fields; the same
                        // renaming appears in Parametrizar, so both directions stay consistent.
                        local.TipoNotaI = drLeitor["NatOperacaoI"].ToString().Trim();
                        local.TipoNotaS = drLeitor["NatOperacaoS"].ToString().Trim();
                        local.NaturezaI = drLeitor["NaturezaI"].ToString().Trim();
                        local.NaturezaS = drLeitor["NaturezaS"].ToString().Trim();
                        local.EspecieI = drLeitor["EspecieI"].ToString().Trim();
                        local.EspecieS = drLeitor["EspecieS"].ToString().Trim();
                        local.OSI = drLeitor["OSI"].ToString().Trim();
                        local.OSS = drLeitor["OSS"].ToString().Trim();
                        // GF columns map to Fase, Portador to Carteira and, below, FormaNegociacao
                        // to Transacao; the SQL names and model names differ on purpose in these
                        // pairs.
                        local.FaseI = drLeitor["GFI"].ToString().Trim();
                        local.FaseS = drLeitor["GFS"].ToString().Trim();
                        local.CarteiraI = drLeitor["PortadorI"].ToString().Trim();
                        local.CarteiraS = drLeitor["PortadorS"].ToString().Trim();
                        local.ContaCaixaI = drLeitor["ContaCaixaI"].ToString().Trim();
                        local.ContaCaixaS = drLeitor["ContaCaixaS"].ToString().Trim();
                        local.CPGI = drLeitor["CPGI"].ToString().Trim();
                        local.CPGS = drLeitor["CPGS"].ToString().Trim();
                        local.CFOPI = drLeitor["CFOPI"].ToString().Trim();
                        local.CFOPS = drLeitor["CFOPS"].ToString().Trim();
                        local.OperadorI = drLeitor["OperadorI"].ToString().Trim();
                        local.OperadorS = drLeitor["OperadorS"].ToString().Trim();
                        local.DestinacaoI = drLeitor["DestinacaoI"].ToString().Trim();
                        local.DestinacaoS = drLeitor["DestinacaoS"].ToString().Trim();
                        local.FilialI = drLeitor["FilialI"].ToString().Trim();
                        local.FilialS = drLeitor["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = drLeitor["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = drLeitor["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = drLeitor["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = drLeitor["RegiaoFiscalDestinoS"].ToString().Trim();
                        local.TransacaoI = drLeitor["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = drLeitor["FormaNegociacaoS"].ToString().Trim();
                        local.PadraoI = drLeitor["PadraoI"].ToString().Trim();
                        local.PadraoS = drLeitor["PadraoS"].ToString().Trim();
                        local.LocalFatI = drLeitor["LocalFatI"].ToString().Trim();
                        local.LocalFatS = drLeitor["LocalFatS"].ToString().Trim();
                        local.GrupoI = drLeitor["GrupoI"].ToString().Trim();
                        local.GrupoS = drLeitor["GrupoS"].ToString().Trim();
                        local.SubgrupoI = drLeitor["SubgrupoI"].ToString().Trim();
                        local.SubgrupoS = drLeitor["SubgrupoS"].ToString().Trim();

                        // Upper bounds that sort above "z" are clamped to "z". This keeps every
                        // stored range within the range the validation of codes accepts.
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        // Only the upper (S) bounds are clamped; lower bounds are kept as read
                        // from the row.
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.TipoNotaS.CompareTo("z") > 0) local.TipoNotaS = "z";
                        if (local.EspecieS.CompareTo("z") > 0) local.EspecieS = "z";
                        if (local.OSS.CompareTo("z") > 0) local.OSS = "z";
                        if (local.FaseS.CompareTo("z") > 0) local.FaseS = "z";
                        if (local.CarteiraS.CompareTo("z") > 0) local.CarteiraS = "z";
                        if (local.ContaCaixaS.CompareTo("z") > 0) local.ContaCaixaS = "z";
                        if (local.CPGS.CompareTo("z") > 0) local.CPGS = "z";
                        if (local.CFOPS.CompareTo("z") > 0) local.CFOPS = "z";
                        if (local.OperadorS.CompareTo("z") > 0) local.OperadorS = "z";
                        if (local.DestinacaoS.CompareTo("z") > 0) local.DestinacaoS = "z";
                        if (local.FilialS.CompareTo("z") > 0) local.FilialS = "z";
                        if (local.RegiaoFiscalOrigemS.CompareTo("z") > 0) local.RegiaoFiscalOrigemS = "z";
                        if (local.RegiaoFiscalDestinoS.CompareTo("z") > 0) local.RegiaoFiscalDestinoS = "z";
                        if (local.TransacaoS.CompareTo("z") > 0) local.TransacaoS = "z";
                        if (local.PadraoS.CompareTo("z") > 0) local.PadraoS = "z";
                        if (local.LocalFatS.CompareTo("z") > 0) local.LocalFatS = "z";
                        if (local.GrupoS.CompareTo("z") > 0) local.GrupoS = "z";
                        if (local.SubgrupoS.CompareTo("z") > 0) local.SubgrupoS = "z";
                        //--------------------
                        // masc
                        //-------------------- 
                        strscmd = "";
                        // Every nullable column is wrapped in coalesce with a single space, and
                        // the Trim on reading turns that space into an empty string in the model.
                        strscmd = strscmd + " select ";
                        strscmd = strscmd + " FiltrosContMasc.Mascara, ";
                        strscmd = strscmd + " FiltrosContMasc.Campo, ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebTipo, ' ') as DebTipo, ";
                        // Type letters get display names for the UI: C, M, P and R are translated,
                        // and any other stored letter is passed through unchanged as its own name.
                        strscmd = strscmd + " case ";
                        strscmd = strscmd + "   when FiltrosContMasc.DebTipo = 'C' then 'Conta' ";
                        strscmd = strscmd + "   when FiltrosContMasc.DebTipo = 'M' then 'Vinculada' ";
                        strscmd = strscmd + "   when FiltrosContMasc.DebTipo = 'P' then 'PréConta' ";
                        strscmd = strscmd + "   when FiltrosContMasc.DebTipo = 'R' then 'Rateio' ";
                        strscmd = strscmd + " else FiltrosContMasc.DebTipo ";
                        strscmd = strscmd + " end as DebTipoNome, ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebConta, ' ') as DebConta,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebAgente, ' ') as DebAgente,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebPlano, ' ') as DebPlano,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebRateio, ' ') as DebRateio,  ";
                        // The account columns hold a Seq; these subselects resolve it to the
                        // account code and its 60-character name. An unknown Seq yields a blank
                        // code and name.
                        strscmd = strscmd + " coalesce((select Codigo ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.DebConta), ' ') as DebContaCodigo, ";
                        strscmd = strscmd + " coalesce((select Nome60 ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.DebConta), ' ') as DebContaNome, ";


                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredTipo, ' ') as CredTipo,  ";
                        strscmd = strscmd + " case ";
                        strscmd = strscmd + "   when FiltrosContMasc.CredTipo = 'C' then 'Conta' ";
                        strscmd = strscmd + "   when FiltrosContMasc.CredTipo = 'M' then 'Vinculada' ";
                        strscmd = strscmd + "   when FiltrosContMasc.CredTipo = 'P' then 'PréConta' ";
                        strscmd = strscmd + "   when FiltrosContMasc.CredTipo = 'R' then 'Rateio' ";
                        strscmd = strscmd + " else FiltrosContMasc.CredTipo ";
                        strscmd = strscmd + " end as CredTipoNome, ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredConta, ' ') as CredConta,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredAgente, ' ') as CredAgente,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredPlano, ' ') as CredPlano,  ";
                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredRateio, ' ') as CredRateio,  ";
                        strscmd = strscmd + " coalesce((select Codigo ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.CredConta), ' ') as CredContaCodigo, ";
                        strscmd = strscmd + " coalesce((select Nome60 ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.CredConta), ' ') as CredContaNome, ";

                        // Texto holds a text code; the subselect fetches its body so the row
                        // carries both the code and the readable text.
                        strscmd = strscmd + " coalesce(FiltrosContMasc.Texto, ' ') as Texto,  ";
                        strscmd = strscmd + " coalesce((select Texto ";
                        strscmd = strscmd + "    from Textos ";
                        strscmd = strscmd + "   where Textos.Codigo = FiltrosContMasc.Texto), ' ') as TextoTexto, ";

                        // The pre-account is resolved only to its code, not its name, for both
                        // debit and credit sides.
                        strscmd = strscmd + " coalesce(FiltrosContMasc.DebPreConta, ' ') as DebPreConta, ";
                        strscmd = strscmd + " coalesce((select Codigo ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.DebPreConta), ' ') as DebPreContaCodigo, ";


                        strscmd = strscmd + " coalesce(FiltrosContMasc.CredPreConta, ' ') as CredPreConta, ";
                        strscmd = strscmd + " coalesce((select Codigo ";
                        strscmd = strscmd + "    from Contas ";
                        strscmd = strscmd + "   where Contas.Seq = FiltrosContMasc.CredPreConta), ' ') as CredPreContaCodigo ";



                        strscmd = strscmd + " from FiltrosContMasc ";
                        // This uses a separate parameter name because @Codigo is still attached to
                        // the same command from the first query.
                        strscmd = strscmd + " where FiltrosContMasc.Codigo = @Codigo2 ";









                        // The command now holds @Codigo from the header query plus @Codigo2 below;
                        // only @Codigo2 is referenced by this text.
                        cm.CommandText = strscmd;

                        // Bound to the trimmed header code, so value rows are matched against the
                        // same key that was just read.
                        cm.Parameters.Add(new SqlParameter("@Codigo2", local.Codigo));

                        // The first reader must be closed before the command runs again on the
                        // same connection. A connection holds only one open reader here.
                        drLeitor.Close();
                        // Reassigning drLeitor means the finally block closes this second reader.
                        drLeitor = cm.ExecuteReader();
                        while (drLeitor.Read())
                        {

                            // A new row object per record; Codigo is copied from the header so the
                            // row can later be written back with the same key.
                            Modelo.Contabil.ContRegraMascara aux = new Modelo.Contabil.ContRegraMascara();
                            aux.Codigo = local.Codigo;
                            aux.Mascara = drLeitor["Mascara"].ToString().Trim();
                            aux.TipoValor = drLeitor["Campo"].ToString().Trim();

                            // DebEspecie holds the type letter and DebEspecieNome its display name
                            // from the SQL case expression.
                            aux.DebEspecie = drLeitor["DebTipo"].ToString().Trim();
                            aux.DebEspecieNome = drLeitor["DebTipoNome"].ToString().Trim();
                            // DebContaSeq is the internal key, while DebContaCodigo and
                            // DebContaNome are the user-facing account code and name.
                            aux.DebContaSeq = drLeitor["DebConta"].ToString().Trim();
                            aux.DebContaCodigo = drLeitor["DebContaCodigo"].ToString().Trim();
                            aux.DebContaNome = drLeitor["DebContaNome"].ToString().Trim();
                            aux.DebVinculo = drLeitor["DebAgente"].ToString().Trim();
                            aux.DebPlano = drLeitor["DebPlano"].ToString().Trim();
                            aux.DebRateio = drLeitor["DebRateio"].ToString().Trim();

                            aux.DebPreContaSeq = drLeitor["DebPreConta"].ToString().Trim();
                            aux.DebPreContaCodigo = drLeitor["DebPreContaCodigo"].ToString().Trim();

                            aux.CredEspecie = drLeitor["CredTipo"].ToString().Trim();
                            aux.CredEspecieNome = drLeitor["CredTipoNome"].ToString().Trim();
                            aux.CredContaSeq = drLeitor["CredConta"].ToString().Trim();
                            aux.CredContaCodigo = drLeitor["CredContaCodigo"].ToString().Trim();
                            aux.CredContaNome = drLeitor["CredContaNome"].ToString().Trim();
                            aux.CredVinculo = drLeitor["CredAgente"].ToString().Trim();
                            aux.CredPlano = drLeitor["CredPlano"].ToString().Trim();
                            aux.CredRateio = drLeitor["CredRateio"].ToString().Trim();

                            aux.CredPreContaSeq = drLeitor["CredPreConta"].ToString().Trim();
                            aux.CredPreContaCodigo = drLeitor["CredPreContaCodigo"].ToString().Trim();

                            aux.CodTexto = drLeitor["Texto"].ToString().Trim();
                            aux.Texto = drLeitor["TextoTexto"].ToString().Trim();


                            // The legacy type "N" is read as "C" (Conta).
                            if (aux.DebEspecie.Equals("N")) aux.DebEspecie = "C";
                            // Applied to the credit side too, so both sides use C from here on.
                            if (aux.CredEspecie.Equals("N")) aux.CredEspecie = "C";

                            // For Conta and Rateio types the link is fixed text. ConsistirVinculo
                            // later requires exactly "CONTA" or "RATEIO" for them.
                            if (aux.DebEspecie.Equals("C")) aux.DebVinculo = "CONTA";
                            if (aux.DebEspecie.Equals("R")) aux.DebVinculo = "RATEIO";
                            if (aux.CredEspecie.Equals("C")) aux.CredVinculo = "CONTA";
                            if (aux.CredEspecie.Equals("R")) aux.CredVinculo = "RATEIO";

                            // Rows are appended to the existing list, so the caller should pass a
                            // rule whose Mascaras list is empty.
                            local.Mascaras.Add(aux);
                        }
                    }
                    // Codigo is still empty only when the first query returned no row.
                    if (local.Codigo.Equals(""))
                    {
                        // The caller receives this text; Ler(String), Filtrar, Incluir, Alterar
                        // and Excluir all test for empty versus non-empty only.
                        Retorno = "Não Existe";
                    }



                }
                catch (Exception ex)
                {
                    // Any failure is rethrown with the message prefixed. The original exception
                    // type and stack are not kept.
                    throw new Exception("ContRegraDAL - Falha na leitura de regra contábil. " + ex.Message);
                }
                finally
                {

                    // Closes the reader and connection explicitly; the using block would dispose
                    // the connection as well, so a second close is harmless.
                    if (drLeitor != null) { drLeitor.Close(); }
                    if (cn != null) { cn.Close(); }

                }
            }
            // Returned only when no exception was thrown; failures leave through the rethrow
            // instead.
            return Retorno;
        }
        /// <summary>
        /// Ler Regra Contábil
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static String Ler(String x)
        {
            // Convenience overload: it loads into a fresh rule and keeps only the status text.
            // Callers use "" as "exists".
            String Retorno = "";
            // A throwaway model is used so the caller's own object is not overwritten or given
            // extra value rows.
            Modelo.Contabil.ContRegra local = new Modelo.Contabil.ContRegra();
            local.Codigo = x;
            Retorno = Ler(local);

            return Retorno;
        }
        /// <summary>
        /// Returns the highest entry number for the plan, date and lot, or 0 when there is none.
        /// The same value is also written to lan.Numero.
        /// </summary>
        public static Decimal LerMaiorLancamento(Modelo.Contabil.ContLancamento lan)
        {
            // Starts at zero so the method returns 0 if the reader yields no row.
            Decimal retorno = new Decimal();
            retorno = 0;
            String strscmd = "";
            // Because MAX is coalesced to 0, the query returns exactly one row even when no
            // entries exist; for a new lot it returns 0.
            strscmd = strscmd + " select top 1 coalesce(MAX(Lancamentos.Numero), 0) as Numero";
            strscmd = strscmd + "   from Lancamentos ";
            strscmd = strscmd + "  where Lancamentos.Plano = @Plano ";
            strscmd = strscmd + "    and Lancamentos.Datta = @Data ";
            strscmd = strscmd + "    and Lancamentos.Lote = @Lote ";

            SqlDataReader drLeitor = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    cm.CommandText = strscmd;
                    // Plan, date and lot together select the numbering sequence; entries in
                    // another lot on the same day do not affect the result.
                    cm.Parameters.Add(new SqlParameter("@Plano", lan.CodPlano));
                    // The date is passed as text in yyyyMMdd form. The column is compared with
                    // that form.
                    cm.Parameters.Add(new SqlParameter("@Data", lan.Data.ToString("yyyyMMdd")));
                    cm.Parameters.Add(new SqlParameter("@Lote", lan.Lote));
                    drLeitor = cm.ExecuteReader();

                    while (drLeitor.Read()) //achou o registro..
                    {
                        // The database value is read back as text and parsed, so lan.Numero and
                        // the return value are equal.
                        lan.Numero = Decimal.Parse(drLeitor["Numero"].ToString());
                        retorno = lan.Numero;
                    }
                }
                catch (Exception ex)
                {
                    // Set before the rethrow; the caller receives the exception rather than this
                    // value.
                    retorno = 0;
                    throw new Exception("ContFiltroDAL - Falha na leitura de maior lançamento. " + ex.Message);
                }
                finally
                {

                    if (drLeitor != null) { drLeitor.Close(); }
                    if (cn != null) { cn.Close(); }

                }
            }
            return retorno;


        }
        /// <summary>
        /// Filtrar todos os campos
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Filtrar(Modelo.Contabil.ContRegra local)
        {
            // Empty means a rule matched and was fully loaded into the model by Ler. "Não Existe"
            // means no rule covers the event.
            string Retorno = "";
            // Only used inside the try, which builds one query.
            string strscmd;
            strscmd = "";

            SqlDataReader drLeitor = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    strscmd = "";
                    // Only the code is needed here; the full rule, ranges and value rows are
                    // loaded afterwards by Ler.
                    strscmd = strscmd + " select top 1 ";
                    strscmd = strscmd + " FiltrosCont.Codigo ";
                    strscmd = strscmd + " from FiltrosCont ";
                    // A rule matches when Fato is equal and every event code lies inside the
                    // rule's inclusive lower/upper range for that dimension. Taking top 1 without
                    // an order gives whichever matching row the server returns first.
                    strscmd = strscmd + " where  ";
                    strscmd = strscmd + " FiltrosCont.Fato = @Fato ";
                    strscmd = strscmd + " and @Agente between FiltrosCont.AgenteI and FiltrosCont.AgenteS ";
                    strscmd = strscmd + " and @NatOperacao between FiltrosCont.NatOperacaoI and FiltrosCont.NatOperacaoS ";
                    strscmd = strscmd + " and @Natureza between FiltrosCont.NaturezaI and FiltrosCont.NaturezaS ";
                    strscmd = strscmd + " and @Especie between FiltrosCont.EspecieI and FiltrosCont.EspecieS ";
                    strscmd = strscmd + " and @OS between FiltrosCont.OSI and FiltrosCont.OSS ";
                    strscmd = strscmd + " and @GF between FiltrosCont.GFI and FiltrosCont.GFS ";
                    strscmd = strscmd + " and @Carteira between FiltrosCont.PortadorI and FiltrosCont.PortadorS ";
                    strscmd = strscmd + " and @ContaCaixa between FiltrosCont.ContaCaixaI and FiltrosCont.ContaCaixaS ";
                    strscmd = strscmd + " and @CPG between FiltrosCont.CPGI and FiltrosCont.CPGS ";
                    strscmd = strscmd + " and @CFOP between FiltrosCont.CFOPI and FiltrosCont.CFOPS ";
                    strscmd = strscmd + " and @Operador between FiltrosCont.OperadorI and FiltrosCont.OperadorS ";
                    strscmd = strscmd + " and @Destinacao between FiltrosCont.DestinacaoI and FiltrosCont.DestinacaoS ";
                    strscmd = strscmd + " and @Filial between FiltrosCont.FilialI and FiltrosCont.FilialS ";
                    strscmd = strscmd + " and @RegiaoFiscalOrigem between FiltrosCont.RegiaoFiscalOrigemI and FiltrosCont.RegiaoFiscalOrigemS ";
                    strscmd = strscmd + " and @RegiaoFiscalDestino between FiltrosCont.RegiaoFiscalDestinoI and FiltrosCont.RegiaoFiscalDestinoS ";
                    strscmd = strscmd + " and @Transacao between FiltrosCont.FormaNegociacaoI and FiltrosCont.FormaNegociacaoS ";
                    strscmd = strscmd + " and @Padrao between FiltrosCont.PadraoI and FiltrosCont.PadraoS ";
                    strscmd = strscmd + " and @LocalFat between FiltrosCont.LocalFatI and FiltrosCont.LocalFatS ";
                    strscmd = strscmd + " and @Grupo between FiltrosCont.GrupoI and FiltrosCont.GrupoS ";
                    strscmd = strscmd + " and @Subgrupo between FiltrosCont.SubgrupoI and FiltrosCont.SubgrupoS ";

                    cm.CommandText = strscmd;

                    // Fato is an exact match, unlike every other dimension, which is a range test.
                    cm.Parameters.Add(new SqlParameter("@Fato", local.Fato));
                    cm.Parameters.Add(new SqlParameter("@Agente", local.CodAgente));
                    // The nature-of-operation value comes from TipoNota, not from a Cod* field
                    // like the other dimensions.
                    cm.Parameters.Add(new SqlParameter("@NatOperacao", local.TipoNota));
                    cm.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza));
                    cm.Parameters.Add(new SqlParameter("@Especie", local.CodEspecie));
                    cm.Parameters.Add(new SqlParameter("@OS", local.CodOS));
                    cm.Parameters.Add(new SqlParameter("@GF", local.CodFase));
                    cm.Parameters.Add(new SqlParameter("@Carteira", local.CodCarteira));
                    cm.Parameters.Add(new SqlParameter("@ContaCaixa", local.CodContaCaixa));
                    cm.Parameters.Add(new SqlParameter("@CPG", local.CodCPG));
                    cm.Parameters.Add(new SqlParameter("@CFOP", local.CodCFOP));
                    cm.Parameters.Add(new SqlParameter("@Operador", local.CodOperador));
                    // Destinacao and Padrao are passed as stored on the model, without a Cod
                    // prefix, the same as TipoNota.
                    cm.Parameters.Add(new SqlParameter("@Destinacao", local.Destinacao));
                    cm.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                    cm.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", local.CodRegiaoFiscalOrigem));
                    cm.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", local.CodRegiaoFiscalDestino));
                    cm.Parameters.Add(new SqlParameter("@Transacao", local.CodTransacao));
                    cm.Parameters.Add(new SqlParameter("@Padrao", local.Padrao));
                    cm.Parameters.Add(new SqlParameter("@LocalFat", local.CodLocalFat));
                    cm.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                    // If group or subgroup are not set on the model, the value sent is whatever
                    // the model holds for them, and it must still fall inside each rule's range to
                    // match.
                    cm.Parameters.Add(new SqlParameter("@Subgrupo", local.CodSubgrupo));

                    // The filter parameters stay bound to this command; Ler opens its own
                    // connection, so it does not use this command.
                    drLeitor = cm.ExecuteReader();

                    // ler...
                    local.Codigo = "";

                    while (drLeitor.Read())
                    {
                        // Overwrites the cleared code; with top 1 at most one value is assigned.
                        local.Codigo = drLeitor["Codigo"].ToString().Trim();


                    }

                    if (local.Codigo.Equals(""))
                    {
                        // No rule is loaded in this case, so the model keeps no value rows from
                        // Ler and Integrar has none from a rule to post.
                        Retorno = "Não Existe";
                    }
                    else
                    {
                        // The whole rule, including its value rows, replaces the filter fields in
                        // the same object. Callers then pass this object to Integrar.
                        Ler(local);
                    }
                }
                catch (Exception ex)
                {
                    // The wrapped message keeps only the inner exception's text.
                    throw new Exception("ContFiltroDAL - Falha na leitura para filtragem. " + ex.Message);
                }
                finally
                {

                    if (drLeitor != null) { drLeitor.Close(); }
                    if (cn != null) { cn.Close(); }

                }
            }
            return Retorno;
        }
        /// <summary>
        /// Incluir
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Incluir(Modelo.Contabil.ContRegra local)
        {
            // Validation runs first. All messages are gathered and thrown together, and nothing is
            // written if any check fails.
            String Retorno = Consistir(local);
            // Consistir also checks plans, accounts, allotments and texts through other DALs, so
            // validation can touch the database before any write.
            if (!Retorno.Equals(""))
            {
                throw new Exception("ContRegraDAL - Erros detectados.\n" + Retorno);
            }
            // excessões
            if (Ler(local.Codigo).Equals("")) // existe já..
            {
                // Ler(String) returns an empty string when the code exists, so a rule that is
                // already stored blocks the insert; this check runs outside the transaction.
                throw new Exception("ContRegraDAL - Já existe a regra.");

            }


            // Header, value rows and log entry commit together. They commit only if trn.Complete
            // is reached, and any exception rolls all of them back.
            TransactionOptions trnOptions = new TransactionOptions();
            // Read committed with a sixty-second limit; if the scope has not completed in that
            // time, the transaction is aborted.
            trnOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trnOptions.Timeout = TimeSpan.FromSeconds(60);



            // Required joins an ambient transaction if the caller already has one; otherwise a new
            // one is started here.
            using (TransactionScope trn = new TransactionScope(TransactionScopeOption.Required, trnOptions))
            {
                // Opening the connection inside the scope enlists it in the transaction, so every
                // statement on it commits or rolls back together.
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        // Opened inside the using blocks so it is enlisted before the first
                        // statement runs.
                        cn.Open();
                        try
                        {
                            String strscmd;

                            strscmd = "";
                            // Inserts the header with every range pair in the same column order as
                            // the values list; parameters are matched by name, not position.
                            strscmd = strscmd + " insert into FiltrosCont ";
                            strscmd = strscmd + " (FiltrosCont.Empresa, ";
                            strscmd = strscmd + " FiltrosCont.Codigo, ";
                            strscmd = strscmd + " FiltrosCont.Fato, ";
                            strscmd = strscmd + " FiltrosCont.Ordem,  ";
                            strscmd = strscmd + " FiltrosCont.Nome, ";
                            strscmd = strscmd + " FiltrosCont.AgenteI, ";
                            strscmd = strscmd + " FiltrosCont.AgenteS, ";
                            strscmd = strscmd + " FiltrosCont.NatOperacaoI, ";
                            strscmd = strscmd + " FiltrosCont.NatOperacaoS, ";
                            strscmd = strscmd + " FiltrosCont.NaturezaI, ";
                            strscmd = strscmd + " FiltrosCont.NaturezaS, ";
                            strscmd = strscmd + " FiltrosCont.EspecieI, ";
                            strscmd = strscmd + " FiltrosCont.EspecieS, ";
                            strscmd = strscmd + " FiltrosCont.OSI, ";
                            strscmd = strscmd + " FiltrosCont.OSS, ";
                            strscmd = strscmd + " FiltrosCont.GFI, ";
                            strscmd = strscmd + " FiltrosCont.GFS, ";
                            strscmd = strscmd + " FiltrosCont.PortadorI, ";
                            strscmd = strscmd + " FiltrosCont.PortadorS, ";
                            strscmd = strscmd + " FiltrosCont.ContaCaixaI, ";
                            strscmd = strscmd + " FiltrosCont.ContaCaixaS, ";
                            strscmd = strscmd + " FiltrosCont.CPGI, ";
                            strscmd = strscmd + " FiltrosCont.CPGS, ";
                            strscmd = strscmd + " FiltrosCont.CFOPI, ";
                            strscmd = strscmd + " FiltrosCont.CFOPS, ";
                            strscmd = strscmd + " FiltrosCont.OperadorI, ";
                            strscmd = strscmd + " FiltrosCont.OperadorS, ";
                            strscmd = strscmd + " FiltrosCont.DestinacaoI, ";
                            strscmd = strscmd + " FiltrosCont.DestinacaoS, ";
                            strscmd = strscmd + " FiltrosCont.FilialI, ";
                            strscmd = strscmd + " FiltrosCont.FilialS, ";
                            strscmd = strscmd + " FiltrosCont.RegiaoFiscalOrigemI, ";
                            strscmd = strscmd + " FiltrosCont.RegiaoFiscalOrigemS, ";
                            strscmd = strscmd + " FiltrosCont.RegiaoFiscalDestinoI, ";
                            strscmd = strscmd + " FiltrosCont.RegiaoFiscalDestinoS, ";
                            strscmd = strscmd + " FiltrosCont.FormaNegociacaoI, ";
                            strscmd = strscmd + " FiltrosCont.FormaNegociacaoS, ";
                            strscmd = strscmd + " FiltrosCont.PadraoI, ";
                            strscmd = strscmd + " FiltrosCont.PadraoS, ";
                            strscmd = strscmd + " FiltrosCont.LocalFatI, ";
                            strscmd = strscmd + " FiltrosCont.LocalFatS, ";
                            strscmd = strscmd + " FiltrosCont.GrupoI, ";
                            strscmd = strscmd + " FiltrosCont.GrupoS, ";
                            strscmd = strscmd + " FiltrosCont.Edicao,";
                            strscmd = strscmd + " FiltrosCont.Operador, ";
                            strscmd = strscmd + " FiltrosCont.SubgrupoI, ";
                            strscmd = strscmd + " FiltrosCont.SubgrupoS ";
                            strscmd = strscmd + ") ";
                            strscmd = strscmd + " values ( ";
                            // The company column is always written as '001'.
                            strscmd = strscmd + " '001', ";
                            // @Codigo is supplied by Parametrizar along with all range bounds.
                            strscmd = strscmd + " @Codigo, ";
                            strscmd = strscmd + " @Fato, ";
                            strscmd = strscmd + " @Ordem, ";
                            strscmd = strscmd + " @Nome, ";
                            strscmd = strscmd + " @AgenteI, ";
                            strscmd = strscmd + " @AgenteS, ";
                            strscmd = strscmd + " @NatOperacaoI, ";
                            strscmd = strscmd + " @NatOperacaoS, ";
                            strscmd = strscmd + " @NaturezaI, ";
                            strscmd = strscmd + " @NaturezaS, ";
                            strscmd = strscmd + " @EspecieI, ";
                            strscmd = strscmd + " @EspecieS, ";
                            strscmd = strscmd + " @OSI, ";
                            strscmd = strscmd + " @OSS, ";
                            strscmd = strscmd + " @GFI, ";
                            strscmd = strscmd + " @GFS, ";
                            strscmd = strscmd + " @PortadorI, ";
                            strscmd = strscmd + " @PortadorS, ";
                            strscmd = strscmd + " @ContaCaixaI, ";
                            strscmd = strscmd + " @ContaCaixaS, ";
                            strscmd = strscmd + " @CPGI, ";
                            strscmd = strscmd + " @CPGS, ";
                            strscmd = strscmd + " @CFOPI, ";
                            strscmd = strscmd + " @CFOPS, ";
                            strscmd = strscmd + " @OperadorI, ";
                            strscmd = strscmd + " @OperadorS, ";
                            strscmd = strscmd + " @DestinacaoI, ";
                            strscmd = strscmd + " @DestinacaoS, ";
                            strscmd = strscmd + " @FilialI, ";
                            strscmd = strscmd + " @FilialS, ";
                            strscmd = strscmd + " @RegiaoFiscalOrigemI, ";
                            strscmd = strscmd + " @RegiaoFiscalOrigemS, ";
                            strscmd = strscmd + " @RegiaoFiscalDestinoI, ";
                            strscmd = strscmd + " @RegiaoFiscalDestinoS, ";
                            strscmd = strscmd + " @FormaNegociacaoI, ";
                            strscmd = strscmd + " @FormaNegociacaoS, ";
                            strscmd = strscmd + " @PadraoI, ";
                            strscmd = strscmd + " @PadraoS, ";
                            strscmd = strscmd + " @LocalFatI, ";
                            strscmd = strscmd + " @LocalFatS, ";
                            strscmd = strscmd + " @GrupoI, ";
                            strscmd = strscmd + " @GrupoS, ";
                            strscmd = strscmd + " @Edicao, ";
                            strscmd = strscmd + " @Operador, ";
                            strscmd = strscmd + " @SubgrupoI, ";
                            strscmd = strscmd + " @SubgrupoS ";
                            strscmd = strscmd + " ) ";



                            // The text is set before parameters are added; the parameters then
                            // stay on the command until a row Parametrizar clears them.
                            cm.CommandText = strscmd;
                            // Binds the code, fact, name, order and every range pair; @Edicao and
                            // @Operador are added after it because Parametrizar does not supply
                            // them.
                            Parametrizar(cm, local);
                            // The edit stamp is local time as yyyyMMddHHmmssff, for example
                            // 2024031514302512 for 14:30:25.12.
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Concatenating with an empty string turns the operator code into text
                            // before it is bound.
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador + ""));


                            // The header must be inserted before the row loop, because the first
                            // row's Parametrizar clears these parameters from the command.
                            cm.ExecuteNonQuery(); //atualiza

                            // atualizar grade
                            foreach (Modelo.Contabil.ContRegraMascara mas in local.Mascaras)
                            {
                                // The same insert text is used for every row; only the parameter
                                // values change.
                                cm.CommandText = EditarGrade(mas);
                                // This overload clears the command's parameters first, then
                                // resolves account codes to Seq on the row object and binds that
                                // row's values.
                                Parametrizar(cm, mas);
                                cm.ExecuteNonQuery();
                            }


                            // The log is written inside the scope; if LogDAL uses its own
                            // connection, opening it here enlists it in the same ambient
                            // transaction.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Filtros Contábeis", local.Codigo, "INCL", local.Codigo);
                            // Without Complete, disposing the scope rolls back the header, the
                            // rows and the log entry together.
                            trn.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Thrown while still inside the scope, so leaving the using block
                            // rolls everything back.
                            throw new Exception("ContRegraDAL - Falha na inclusão de regra contábil. " + ex.Message);
                        }
                        // Retorno still holds Consistir's empty result, so a successful insert
                        // returns an empty string.
                        return Retorno;
                    }
                }
            }

        }
        /// <summary>
        /// Alterar regra
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Alterar(Modelo.Contabil.ContRegra local)
        {
            // The same validation as Incluir runs before any database change.
            String Retorno = Consistir(local);
            if (!Retorno.Equals(""))
            {
                throw new Exception("ContRegraDAL - Erros detectados.\n" + Retorno);
            }
            // excessões
            if (!Ler(local.Codigo).Equals("")) // não existe já..
            {
                // Ler(String) returns a non-empty message when the code is not stored, so only
                // existing rules can be changed.
                throw new Exception("ContRegraDAL - Não existe a regra.");

            }

            // The same transaction settings as Incluir: read committed and a sixty-second timeout.
            TransactionOptions trnOptions = new TransactionOptions();
            trnOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trnOptions.Timeout = TimeSpan.FromSeconds(60);



            using (TransactionScope trn = new TransactionScope(TransactionScopeOption.Required, trnOptions))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Empresa and Codigo are not in the set list, so the rule keeps its
                            // key and company; every range pair, name, order and fact is replaced.
                            cm.CommandText = ""
                            + " update FiltrosCont set "
                            + " FiltrosCont.Fato = @Fato, "
                            + " FiltrosCont.Ordem = @Ordem,  "
                            + " FiltrosCont.Nome = @Nome, "
                            + " FiltrosCont.AgenteI = @AgenteI, "
                            + " FiltrosCont.AgenteS = @AgenteS, "
                            + " FiltrosCont.NatOperacaoI = @NatOperacaoI, "
                            + " FiltrosCont.NatOperacaoS = @NatOperacaoS, "
                            + " FiltrosCont.NaturezaI = @NaturezaI, "
                            + " FiltrosCont.NaturezaS = @NaturezaS, "
                            + " FiltrosCont.EspecieI = @EspecieI, "
                            + " FiltrosCont.EspecieS = @EspecieS, "
                            + " FiltrosCont.OSI = @OSI, "
                            + " FiltrosCont.OSS = @OSS, "
                            + " FiltrosCont.GFI = @GFI, "
                            + " FiltrosCont.GFS = @GFS, "
                            + " FiltrosCont.PortadorI = @PortadorI, "
                            + " FiltrosCont.PortadorS = @PortadorS, "
                            + " FiltrosCont.ContaCaixaI = @ContaCaixaI, "
                            + " FiltrosCont.ContaCaixaS = @ContaCaixaS, "
                            + " FiltrosCont.CPGI = @CPGI, "
                            + " FiltrosCont.CPGS = @CPGS, "
                            + " FiltrosCont.CFOPI = @CFOPI, "
                            + " FiltrosCont.CFOPS = @CFOPS, "
                            + " FiltrosCont.OperadorI = @OperadorI, "
                            + " FiltrosCont.OperadorS = @OperadorS, "
                            + " FiltrosCont.DestinacaoI = @DestinacaoI, "
                            + " FiltrosCont.DestinacaoS = @DestinacaoS, "
                            + " FiltrosCont.FilialI = @FilialI, "
                            + " FiltrosCont.FilialS = @FilialS, "
                            + " FiltrosCont.RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, "
                            + " FiltrosCont.RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, "
                            + " FiltrosCont.RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, "
                            + " FiltrosCont.RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, "
                            + " FiltrosCont.FormaNegociacaoI = @FormaNegociacaoI, "
                            + " FiltrosCont.FormaNegociacaoS = @FormaNegociacaoS, "
                            + " FiltrosCont.PadraoI = @PadraoI, "
                            + " FiltrosCont.PadraoS = @PadraoS, "
                            + " FiltrosCont.LocalFatI = @LocalFatI, "
                            + " FiltrosCont.LocalFatS = @LocalFatS, "
                            + " FiltrosCont.GrupoI = @GrupoI, "
                            + " FiltrosCont.GrupoS = @GrupoS, "
                            + " FiltrosCont.SubgrupoI = @SubgrupoI, "
                            + " FiltrosCont.SubgrupoS = @SubgrupoS, "
                            + " Edicao = @Edicao, "
                            + " Operador = @Operador "
                            + " where Codigo = @Codigo ";


                            // Parametrizar for the rule adds @Codigo, which the where clause uses.
                            cm.Connection = cn;
                            // Parametrizar supplies every parameter named in the update, including
                            // the ones that are not changed by this statement.
                            Parametrizar(cm, local);
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador + ""));


                            // The header is updated first, while the rule parameters are still
                            // bound to the command.
                            cm.ExecuteNonQuery(); //atualiza

                            //excluir grade....
                            cm.CommandText = " delete from FiltrosContMasc where Codigo = @Codigo2 ";
                            // This is a new name because @Codigo is still bound on this command.
                            cm.Parameters.Add(new SqlParameter("@Codigo2", local.Codigo));
                            // All existing value rows for the code are removed, and the loop below
                            // re-inserts the current list, so the stored rows always mirror
                            // local.Mascaras.
                            cm.ExecuteNonQuery(); //atualiza


                            // An empty list leaves the rule with no value rows after the delete.
                            foreach (Modelo.Contabil.ContRegraMascara mas in local.Mascaras)
                            {
                                cm.CommandText = EditarGrade(mas);
                                // Clears the command's parameters, which also drops @Codigo and
                                // @Codigo2 before this row's values are bound.
                                Parametrizar(cm, mas);


                                cm.ExecuteNonQuery();
                            }



                            // The log entry commits with the update; a failure before Complete
                            // removes it too.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Filtros Contábeis", local.Codigo, "ALTE", local.Codigo);
                            trn.Complete();
                        }
                        catch (Exception ex)
                        {
                            Retorno = "Falha";
                            throw new Exception("ContRegraDAL - Falha na alteração de regra contábil. " + ex.Message);
                        }
                        // Returns Consistir's empty result on success.
                        return Retorno;
                    }
                }
            }

        }
        /// <summary>
        /// Builds the insert for one value row. Its parameter names end in 1 where they would clash
        /// with the rule parameters on a reused command. Company is fixed as '001'.
        /// </summary>
        public static String EditarGrade(Modelo.Contabil.ContRegraMascara local)
        {
            string Retorno;
            Retorno = "";
            // Every column in the insert lists the table name as a prefix; the values list below
            // must stay in the same column order.
            Retorno = Retorno + " insert into FiltrosContMasc ( ";
            Retorno = Retorno + " FiltrosContMasc.Empresa, ";
            Retorno = Retorno + " FiltrosContMasc.Codigo, ";
            Retorno = Retorno + " FiltrosContMasc.Mascara, ";
            Retorno = Retorno + " FiltrosContMasc.Campo, ";
            Retorno = Retorno + " FiltrosContMasc.DebTipo, ";
            Retorno = Retorno + " FiltrosContMasc.DebConta, ";
            Retorno = Retorno + " FiltrosContMasc.DebAgente, ";
            Retorno = Retorno + " FiltrosContMasc.DebPlano, ";
            Retorno = Retorno + " FiltrosContMasc.DebRateio, ";
            Retorno = Retorno + " FiltrosContMasc.CredTipo, ";
            Retorno = Retorno + " FiltrosContMasc.CredConta, ";
            Retorno = Retorno + " FiltrosContMasc.CredAgente, ";
            Retorno = Retorno + " FiltrosContMasc.CredPlano, ";
            Retorno = Retorno + " FiltrosContMasc.CredRateio, ";
            Retorno = Retorno + " FiltrosContMasc.Texto, ";
            Retorno = Retorno + " FiltrosContMasc.Edicao, ";
            Retorno = Retorno + " FiltrosContMasc.Operador, ";
            Retorno = Retorno + " FiltrosContMasc.DebPreConta, ";
            Retorno = Retorno + " FiltrosContMasc.CredPreConta ";

            Retorno = Retorno + ") ";
            Retorno = Retorno + " values ( ";
            // Company is a literal in the statement, matching the header insert.
            Retorno = Retorno + " '001', ";
            Retorno = Retorno + " @Codigo1, ";
            Retorno = Retorno + " @Mascara, ";
            Retorno = Retorno + " @Campo, ";
            Retorno = Retorno + " @DebTipo, ";
            Retorno = Retorno + " @DebConta, ";
            Retorno = Retorno + " @DebAgente, ";
            Retorno = Retorno + " @DebPlano, ";
            Retorno = Retorno + " @DebRateio, ";
            Retorno = Retorno + " @CredTipo, ";
            Retorno = Retorno + " @CredConta, ";
            Retorno = Retorno + " @CredAgente, ";
            Retorno = Retorno + " @CredPlano, ";
            Retorno = Retorno + " @CredRateio, ";
            Retorno = Retorno + " @Texto, ";
            // @Edicao1 and @Operador1 are bound per row in Parametrizar, giving each row its own
            // edit stamp.
            Retorno = Retorno + " @Edicao1,";
            Retorno = Retorno + " @Operador1, ";
            Retorno = Retorno + " @DebPreConta, ";
            Retorno = Retorno + " @CredPreConta ";

            Retorno = Retorno + " ) ";
            return Retorno;
        }
        /// <summary>
        /// Excluir 
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Excluir(Modelo.Contabil.ContRegra local)
        {
            // Excluir does not call Consistir; it only needs the code.
            String Retorno = "";

            // excessões
            if (!Ler(local.Codigo).Equals(""))
            {
                // Ler(String) returns a non-empty message when the code is not stored, so deleting
                // a missing rule raises an error.
                throw new Exception("ContRegraDAL - Não existe a regra.");

            }
            // The same transaction settings as insert and update.
            TransactionOptions trnOptions = new TransactionOptions();
            trnOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trnOptions.Timeout = TimeSpan.FromSeconds(60);


            using (TransactionScope trn = new TransactionScope(TransactionScopeOption.Required, trnOptions))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Child value rows are deleted before the rule header so no orphaned
                            // rows remain if the header delete succeeds.
                            cm.CommandText = " delete from FiltrosContMasc where Codigo = @Codigo ";
                            // Only the code from the model is used; its other fields and value
                            // rows play no part in the delete.
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cm.ExecuteNonQuery();
                            // The header is removed by the same code after its value rows.
                            cm.CommandText = " delete from FiltrosCont where Codigo = @Codigo1 ";
                            // @Codigo is already bound, so the second statement gets its own name.
                            cm.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
                            // Both deletes run on the enlisted connection, so they commit or roll
                            // back as one unit.
                            cm.ExecuteNonQuery();



                            // The log entry is written inside the scope, so it exists only if both
                            // deletes commit.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Filtros Contábeis", local.Codigo, "EXCL", local.Codigo);
                            trn.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Wrapped and thrown inside the scope, which rolls back both deletes.
                            throw new Exception("ContRegraDAL - Falha na exclusão de regra contábil. " + ex.Message);
                        }
                        // Always an empty string when no exception occurs.
                        return Retorno;
                    }
                }
            }
        }
        /// <summary>
        /// Consistir 
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Consistir(Modelo.Contabil.ContRegra local)
        {
            // Messages from every check are concatenated, each ending in a newline. An empty
            // result means the rule and all its value rows are valid.
            String Retorno = "";
            try
            {
                // Header checks run once, before any value-row check.
                Retorno = Retorno + ConsistirCodigo(local.Codigo);
                Retorno = Retorno + ConsistirFato(local.Fato);
                Retorno = Retorno + ConsistirNome(local.Nome);
                Retorno = Retorno + ConsistirOrdem(local.Ordem);
                // Each value row adds its own messages; a rule with no rows is checked only on its
                // header.
                foreach (Modelo.Contabil.ContRegraMascara mas in local.Mascaras)
                {
                    Retorno = Retorno + ConsistirMascara(mas.Mascara);
                    // The debit plan is checked for every row, whatever the debit type.
                    Retorno = Retorno + ConsistirPlano(mas.DebPlano);
                    Retorno = Retorno + ConsistirTipoValor(mas.TipoValor);
                    Retorno = Retorno + ConsistirVinculo(mas.DebEspecie, mas.DebVinculo);
                    Retorno = Retorno + ConsistirConta(mas.DebEspecie, mas.DebPlano, mas.DebContaCodigo);
                    Retorno = Retorno + ConsistirPlano(mas.CredPlano);
                    Retorno = Retorno + ConsistirVinculo(mas.CredEspecie, mas.CredVinculo);
                    Retorno = Retorno + ConsistirConta(mas.CredEspecie, mas.CredPlano, mas.CredContaCodigo);
                    // Texto is checked for every row through TextoDAL.Consistir.
                    Retorno = Retorno + ConsistirTexto(mas.CodTexto);


                }


            }
            catch (Exception ex)
            {
                // Exceptions from any check, including database lookups, become one wrapped
                // exception.
                throw new Exception("ContRegraDAL - Falha na consistência de regra contábil. " + ex.Message);
            }



            return Retorno;
        }
        public static String ConsistirCodigo(String x)
        {
            string Retorno = "";


            // LimparCaracteres cleans the code first, and the cleaned value is what the checks and
            // the error message use.
            x = Servico.Util.LimparCaracteres(x);


            // The code is checked after LimparCaracteres. It must be 1 to 6 characters, not a
            // single space, and not sort above "z", which matches the clamp in Ler.
            if (x.Equals("") || x.Equals(" ") || x.Length > 6 || x.Length < 1 || x.CompareTo("z") > 0)
            {
                // For example, a seven-character code such as "ABCDEFG" fails the length test and
                // produces "Erro Código. ABCDEFG".
                Retorno = "Erro Código. " + x + Environment.NewLine;
            }

            return Retorno;
        }
        public static String ConsistirFato(String x)
        {
            string Retorno = "";
            // Allowed facts are the listed codes only, separated by |.
            if (!Servico.Util.ConsistirFaixa(x, "SF|SC|SI|ST|EF|EC|EI|ET|SAQ|DEP|REC|PAG|PAT|PATB|AAC|AAF").Equals("")) Retorno = "Fato inválido.  " + x + Environment.NewLine;

            // An empty string means the fact is one of the listed codes.
            return Retorno;
        }
        public static String ConsistirNome(String x)
        {
            string Retorno = "";
            // The name must pass ConsistirAlfa with a limit of 45.
            if (!Servico.Util.ConsistirAlfa(x, 45).Equals("")) Retorno = "Nome inválido. " + x.Trim() + Environment.NewLine;

            // Empty when ConsistirAlfa accepts the name.
            return Retorno;
        }
        public static String ConsistirOrdem(String x)
        {
            string Retorno = "";
            // Ordem may be blank (ConsistirAlfaBranco), with up to 6 characters.
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals("")) Retorno = "Ordem inválida. " + x + Environment.NewLine;

            // Empty when the order is blank or within six characters.
            return Retorno;
        }
        public static String ConsistirMascara(String x)
        {
            string Retorno = "";
            // The mask must pass ConsistirAlfa with a limit of six characters, the same size as a
            // rule code.
            if (!Servico.Util.ConsistirAlfa(x, 6).Equals("")) Retorno = "Máscara inválida. " + x + Environment.NewLine;

            return Retorno;
        }
        public static String ConsistirPlano(String x)
        {
            string Retorno = "";
            // The plan is valid when ContPlanoDAL.Ler returns an empty string for it.
            if (!Contabil.ContPlanoDAL.Ler(x).Equals("")) Retorno = "Plano inválido.  " + x + Environment.NewLine;

            // A plan is accepted only when it can be read, so a blank plan fails unless
            // ContPlanoDAL accepts it.
            return Retorno;
        }
        public static String ConsistirTipoValor(String x)
        {
            string Retorno = "";
            // The allowed value types come from ContRegra.ValoresValidos; Integrar maps each code
            // to one of the rule's amounts.
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Contabil.ContRegra.ValoresValidos).Equals("")) Retorno = "Tipo de valor inválido.  " + x + Environment.NewLine;

            return Retorno;
        }
        public static String ConsistirEspecie(String x)
        {
            string Retorno = "";
            // The type is uppercased before comparison, so lowercase letters are accepted.
            if (!Servico.Util.ConsistirFaixa(x.ToUpper(), Modelo.Contabil.ContRegra.EspeciesValidas).Equals("")) Retorno = "Espécie inválida.  " + x + Environment.NewLine;

            return Retorno;
        }
        /// <summary>
        /// Each rule below can replace the previous message, so only the last failing condition is
        /// reported.
        /// </summary>
        public static String ConsistirVinculo(String especie, String x)
        {
            string Retorno = "";
            // The link is uppercased and checked against ContRegra.VinculosValidos; any later rule
            // that fails replaces this message.
            if (!Servico.Util.ConsistirFaixa(x.ToUpper(), Modelo.Contabil.ContRegra.VinculosValidos).Equals("")) Retorno = "Vínculo inválido. " + x + Environment.NewLine;

            // Type C requires the link CONTA, and type R requires RATEIO. No other type may use
            // either word.
            if (especie.ToUpper().Equals("C")) if (!x.ToUpper().Equals("CONTA")) Retorno = "Vínculo Inválido (para espécie Conta deve ser Conta).  " + x + Environment.NewLine;
            if (especie.ToUpper().Equals("R")) if (!x.ToUpper().Equals("RATEIO")) Retorno = "Vínculo Inválido (para espécie Rateio deve ser Rateio).  " + x + Environment.NewLine;

            // For example, type M with link CONTA fails here, because CONTA is reserved for type
            // C.
            if ((!especie.ToUpper().Equals("C")) && (!especie.ToUpper().Equals("R")))
                if (x.ToUpper().Equals("CONTA") || x.ToUpper().Equals("RATEIO"))
                    Retorno = "Vínculo Inválido (Não pode ser Rateio nem Conta).  " + x + Environment.NewLine;


            return Retorno;
        }
        public static String ConsistirConta(String especie, String plano, String x)
        {
            string Retorno = "";
            string retornoLeitura = "";
            // Conta and PréConta types need an account that exists in the given plan. Both the
            // letter and the long name are accepted.
            if (especie.ToUpper().Equals("C") || especie.ToUpper().Equals("CONTA") || especie.ToUpper().Equals("P") || especie.ToUpper().Equals("PRÉ CONTA"))
            {
                // ContContaDAL.Ler(plano, x) returns an empty string when the account code exists
                // in that plan.
                retornoLeitura = Contabil.ContContaDAL.Ler(plano, x);
                if (!retornoLeitura.Equals(""))
                {
                    Retorno = "Conta Inválida " + x + Environment.NewLine;
                }
            }
            // verificar se ta em branco..
            if (especie.ToUpper().Equals("M") || especie.ToUpper().Equals("CONTA VINCULADA"))
            {
                // A linked account (M) gets its account from the agent when entries are posted, so
                // no account code may be stored on the row.
                if (!x.Trim().Equals("")) Retorno = "Conta deveria estar em branco.  " + x + Environment.NewLine;
            }
            // verificar se rateio existe!!
            if (especie.ToUpper().Equals("R") || especie.ToUpper().Equals("RATEIO"))
            {
                // For R the value passed in x is checked as an allotment code with
                // ContRateioDAL.Ler.
                retornoLeitura = Persistencia.Contabil.ContRateioDAL.Ler(x);
                if (!retornoLeitura.Equals(""))
                {
                    Retorno = "Rateio Inválido " + x + Environment.NewLine;
                }
            }



            // Only one type branch applies to a given letter, so at most one message comes back.
            return Retorno;
        }
        public static String ConsistirTexto(String x)
        {
            string Retorno = "";
            // TextoDAL.Consistir decides what a valid text code is; any non-empty answer becomes
            // this message.
            if (!Persistencia.Cadastro.TextoDAL.Consistir(x).Equals("")) Retorno = "Texto inválido.  " + x + Environment.NewLine;

            return Retorno;
        }


        // parametrizar
        public static void Parametrizar(SqlCommand comando, Modelo.Contabil.ContRegra local)
        {
            // Rule parameters for insert and update. @Edicao and @Operador are added by the caller
            // after this.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            // Parameters are bound by name, so their order here need not match the column order of
            // the insert or update.
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@AgenteI", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@AgenteS", local.AgenteS));
            // TipoNota fields go to the NatOperacao columns, the reverse of the mapping in Ler.
            comando.Parameters.Add(new SqlParameter("@NatOperacaoI", local.TipoNotaI));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoS", local.TipoNotaS));
            comando.Parameters.Add(new SqlParameter("@NaturezaI", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@NaturezaS", local.NaturezaS));
            comando.Parameters.Add(new SqlParameter("@EspecieI", local.EspecieI));
            comando.Parameters.Add(new SqlParameter("@EspecieS", local.EspecieS));
            comando.Parameters.Add(new SqlParameter("@OSI", local.OSI));
            comando.Parameters.Add(new SqlParameter("@OSS", local.OSS));
            // Fase goes to GF, Carteira to Portador and Transacao to FormaNegociacao, mirroring
            // Ler.
            comando.Parameters.Add(new SqlParameter("@GFI", local.FaseI));
            comando.Parameters.Add(new SqlParameter("@GFS", local.FaseS));
            comando.Parameters.Add(new SqlParameter("@PortadorI", local.CarteiraI));
            comando.Parameters.Add(new SqlParameter("@PortadorS", local.CarteiraS));
            comando.Parameters.Add(new SqlParameter("@ContaCaixaI", local.ContaCaixaI));
            comando.Parameters.Add(new SqlParameter("@ContaCaixaS", local.ContaCaixaS));
            comando.Parameters.Add(new SqlParameter("@CPGI", local.CPGI));
            comando.Parameters.Add(new SqlParameter("@CPGS", local.CPGS));
            comando.Parameters.Add(new SqlParameter("@CFOPI", local.CFOPI));
            comando.Parameters.Add(new SqlParameter("@CFOPS", local.CFOPS));
            comando.Parameters.Add(new SqlParameter("@OperadorI", local.OperadorI));
            comando.Parameters.Add(new SqlParameter("@OperadorS", local.OperadorS));
            comando.Parameters.Add(new SqlParameter("@DestinacaoI", local.DestinacaoI));
            comando.Parameters.Add(new SqlParameter("@DestinacaoS", local.DestinacaoS));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            // The destination pair is added before the origin pair; because binding is by name
            // this has no effect.
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoI", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoS", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoI", local.TransacaoI));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoS", local.TransacaoS));
            comando.Parameters.Add(new SqlParameter("@PadraoI", local.PadraoI));
            comando.Parameters.Add(new SqlParameter("@PadraoS", local.PadraoS));
            comando.Parameters.Add(new SqlParameter("@LocalFatI", local.LocalFatI));
            comando.Parameters.Add(new SqlParameter("@LocalFatS", local.LocalFatS));
            comando.Parameters.Add(new SqlParameter("@GrupoI", local.GrupoI));
            comando.Parameters.Add(new SqlParameter("@GrupoS", local.GrupoS));
            comando.Parameters.Add(new SqlParameter("@SubgrupoI", local.SubgrupoI));
            comando.Parameters.Add(new SqlParameter("@SubgrupoS", local.SubgrupoS));


        }
        /// <summary>
        /// Resolves account codes to their Seq and binds one value row. This mutates the row: the
        /// stored Seq fields are rebuilt from plan and code each time.
        /// </summary>
        public static void Parametrizar(SqlCommand comando, Modelo.Contabil.ContRegraMascara local)
        {
            // pré-conta e conta
            local.DebContaSeq = "";
            // All four Seq fields are reset, so a row whose type is not an account type is stored
            // with empty account Seqs.
            local.DebPreContaSeq = "";
            local.CredContaSeq = "";
            local.CredPreContaSeq = "";
            // Both the letter and the long name are accepted, the same pairs that ConsistirConta
            // accepts.
            if (local.DebEspecie.Equals("C") || local.DebEspecie.Equals("CONTA") || local.DebEspecie.Equals("P") || local.DebEspecie.Equals("PRÉ CONTA"))
            {
                // A temporary account model carries plan and code into the lookup, and receives
                // the Seq back.
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta();
                local.DebPreContaSeq = "";
                conta.Seq = "";
                conta.CodPlano = local.DebPlano;
                conta.Codigo = local.DebContaCodigo;
                // The lookup runs while the row is being bound, so inside Incluir and Alterar it
                // runs within the open transaction scope.
                String retornoLeitura = Persistencia.Contabil.ContContaDAL.Ler(conta);
                // The Seq is filled only when the account is found. Otherwise it stays empty, and
                // the pre-account is later stored as NULL.
                if (retornoLeitura.Equals(""))
                {
                    local.DebContaSeq = conta.Seq;
                    // The pre-account is stored as the same account Seq as the main account.
                    local.DebPreContaSeq = conta.Seq;
                }
            }
            // The credit side follows the same rule as the debit side, with its own plan and code.
            if (local.CredEspecie.Equals("C") || local.CredEspecie.Equals("CONTA") || local.CredEspecie.Equals("P") || local.CredEspecie.Equals("PRÉ CONTA"))
            {
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta();
                conta.Seq = "";
                local.CredPreContaSeq = "";
                conta.CodPlano = local.CredPlano;
                conta.Codigo = local.CredContaCodigo;
                String retornoLeitura = Persistencia.Contabil.ContContaDAL.Ler(conta);
                if (retornoLeitura.Equals(""))
                {
                    // The account and pre-account Seq are both taken from this one lookup.
                    local.CredContaSeq = conta.Seq;
                    local.CredPreContaSeq = conta.Seq;
                }
            }



            // Clearing drops the rule parameters and any previous row's parameters. Without it, a
            // second row on the same command would add duplicate names.
            comando.Parameters.Clear();


            // @Codigo1 is this row's code; Ler copies the header code into every row, so rows
            // written back keep the rule's key.
            comando.Parameters.Add(new SqlParameter("@Codigo1", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Mascara", local.Mascara));
            comando.Parameters.Add(new SqlParameter("@Campo", local.TipoValor));
            comando.Parameters.Add(new SqlParameter("@DebTipo", local.DebEspecie));
            // For non-account types this binds an empty string, unlike the pre-account, which is
            // sent as NULL.
            comando.Parameters.Add(new SqlParameter("@DebConta", local.DebContaSeq));
            comando.Parameters.Add(new SqlParameter("@DebAgente", local.DebVinculo));
            comando.Parameters.Add(new SqlParameter("@DebPlano", local.DebPlano));
            comando.Parameters.Add(new SqlParameter("@DebRateio", local.DebRateio));
            comando.Parameters.Add(new SqlParameter("@CredTipo", local.CredEspecie));
            comando.Parameters.Add(new SqlParameter("@CredConta", local.CredContaSeq));
            comando.Parameters.Add(new SqlParameter("@CredAgente", local.CredVinculo));
            comando.Parameters.Add(new SqlParameter("@CredPlano", local.CredPlano));
            comando.Parameters.Add(new SqlParameter("@CredRateio", local.CredRateio));
            comando.Parameters.Add(new SqlParameter("@Texto", local.CodTexto));
            // Each row is stamped when it is bound, so rows of one rule can differ by hundredths
            // of a second.
            comando.Parameters.Add(new SqlParameter("@Edicao1", DateTime.Now.ToString("yyyyMMddHHmmssff")));
            comando.Parameters.Add(new SqlParameter("@Operador1", Modelo.Cadastro.Comum.CodOperador + ""));

            // An empty pre-account is sent as NULL, not as an empty string.
            if (local.DebPreContaSeq.Equals(""))
            {
                // DBNull.Value makes the column NULL instead of an empty string.
                comando.Parameters.Add(new SqlParameter("@DebPreConta", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@DebPreConta", local.DebPreContaSeq));
            }

            if (local.CredPreContaSeq.Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@CredPreConta", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@CredPreConta", local.CredPreContaSeq));
            }



        }
        #endregion
        #region Métodos Comuns a Todas Classes
        /// <summary>
        /// Listing query used by generic lookup screens: code, name, fact and order.
        /// </summary>
        public static String GetQuery()
        {
            String strSelect = "";
            // Returns only the statement text; callers add their own filters or ordering.
            strSelect = strSelect + " select Codigo, Nome, Fato, Ordem from FiltrosCont ";


            return strSelect;
        }
        public int GetLargura()
        {
            // Returns a fixed value; this and GetAltura are instance methods, while the other
            // shared methods are static.
            return 230;
        }
        public int GetAltura()
        {
            return 300;
        }
        public static String GetTelaPermissao()
        {
            // The returned string is used as the permission key for this data set.
            return "fmFiltrosCont";
        }
        public static String GetNome()
        {
            // A fixed name returned for callers that list this data set.
            return "FiltroCont";
        }
        #endregion
        #region Classificação
        /// <summary>
        /// Re-integrates a goods/services movement. Ledger entries from the previous run for the
        /// session are always removed first. Operation "C" only removes them, and a status other
        /// than "N" removes without posting again.
        /// </summary>
        public static String Classificar(String operacao, Modelo.Cadastro.MV mv)
        {
            // Collects messages from filtering and integration; it is returned with a prefix at
            // the end.
            String Retorno = "";
            // A fresh rule per call, so no amounts or value rows carry over from an earlier
            // classification.
            Modelo.Contabil.ContRegra regra = new Modelo.Contabil.ContRegra();
            regra.SeqSessao = mv.SeqSessao;
            // Limpar only reads SeqSessao; the operation letter does not change what it removes.
            regra.Operacao = "C";
            // Clearing happens before the early returns, so cancelling or reclassifying never
            // leaves entries from an earlier run.
            Limpar(regra);

            // Operation C ends here with an empty string after the clearing.
            if (operacao.Equals("C")) return Retorno;
            // Only status N posts entries; any other status ends here with the earlier entries
            // already removed.
            if (!mv.Status.Equals("N")) return Retorno;
            //reinicialiar...

            regra.Operacao = "I";
            // Fato decides which rules can match in Filtrar and whether items are posted one by
            // one.
            regra.Fato = mv.Fato;
            regra.CodFilial = mv.Filial.Codigo;
            regra.CodLocalFat = mv.CodLocalFat;
            regra.TipoNota = mv.TipoNota;
            regra.CodNatureza = mv.Natureza.Codigo;
            regra.Destinacao = mv.Destinacao;
            // The issue date is the default ledger date and is replaced by the arrival date for
            // entry facts.
            regra.Data = mv.DataEmissao;
            // For entry facts the ledger date is the arrival date instead of the issue date.
            if (mv.Fato.Equals("EC") || mv.Fato.Equals("EF") || mv.Fato.Equals("ET") || mv.Fato.Equals("EI") || mv.Fato.Equals("EP"))
            {
                regra.Data = mv.DataChegada;
            }
            // Integrar stores this Seq on each entry as SeqMV.
            regra.Seq = mv.Seq;
            // Numero fills the #01 and #07 placeholders in the entry history.
            regra.Numero = mv.Numero;
            regra.CodAgente = mv.Agente.Codigo;
            regra.AgenteNome = mv.Agente.Nome;
            regra.AgenteCodContabil = mv.Agente.CodigoContabil;
            regra.CodCPG = mv.CPG.Codigo;
            regra.CodTransacao = mv.Transacao.Codigo;
            regra.CodCFOP = mv.CFOP.Codigo;
            regra.Padrao = mv.Padrao;
            regra.CodCCusto = mv.CodCCusto;
            regra.SeqSessao = mv.SeqSessao;

            // With no items, product and OS stay as the new rule holds them.
            if (mv.Itens.Count > 0)
            {
                // OS is filled with the first item's product code, not with an order code.
                regra.CodProduto = ((Modelo.Cadastro.MVItem)mv.Itens[0]).Produto.Codigo;
                regra.CodOS = ((Modelo.Cadastro.MVItem)mv.Itens[0]).Produto.Codigo;
            }
            // The document text is series plus number; for example series "1" and number 123 give
            // "1 123".
            regra.Documento = mv.Serie.Codigo.Trim() + " " + mv.Numero.ToString();
            regra.DocumentoData = mv.DataEmissao;
            // Tic and the observation text are copied through to the rule; Integrar writes Tic on
            // every entry.
            regra.Tic = mv.Tic;
            regra.Observacao = mv.TextoObserv;

            // Cost totals add up cost × quantity × proportion for every item. For example, 2 units
            // at 10.00 with proportion 0.5 add 10.00.
            foreach (Modelo.Cadastro.NotaItem item in mv.Itens)
            {
                // Costs accumulate over all items for the document-level posting; the item branch
                // later replaces them with per-item values.
                regra.ValorCusto = regra.ValorCusto + (((Modelo.Cadastro.MVItem)item).Custo * item.Quantidade * ((Modelo.Cadastro.MVItem)item).Proporcao);
                regra.ValorCustoMedio = regra.ValorCustoMedio + (((Modelo.Cadastro.MVItem)item).CustoMedioAtual * item.Quantidade * ((Modelo.Cadastro.MVItem)item).Proporcao);


                // Tax types are compared after ToUpper, and each known type adds to one total.
                // ICMR goes to ValorST and COF to ValorCOFINS; unknown types are ignored.
                foreach (Modelo.Cadastro.MVImposto imp in ((Modelo.Cadastro.MVItem)item).Impostos)
                {
                    // Taxes flagged "N" (no credit/debit) are not summed into any tax value.
                    if (!imp.FlagCredDeb.Equals("N"))
                    {
                        if (imp.TipoImposto.ToUpper().Equals("IPI")) regra.ValorIPI = regra.ValorIPI + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("ICMS")) regra.ValorICMS = regra.ValorICMS + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("ICMR")) regra.ValorST = regra.ValorST + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("ISS")) regra.ValorISS = regra.ValorISS + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("PIS")) regra.ValorPIS = regra.ValorPIS + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("COF")) regra.ValorCOFINS = regra.ValorCOFINS + imp.Valor;
                        if (imp.TipoImposto.ToUpper().Equals("II")) regra.ValorII = regra.ValorII + imp.Valor;
                    }
                }
            }
            // Deductions are summed by uppercased type into separate totals; types not listed are
            // ignored. These totals are never reset in the item branch.
            foreach (Modelo.Cadastro.MVDeducao ded in mv.Deducoes)
            {
                if (ded.Tipo.ToUpper().Equals("PREV")) regra.ValorDeducaoPrev = regra.ValorDeducaoPrev + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("IR")) regra.ValorDeducaoIR = regra.ValorDeducaoIR + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("SEST")) regra.ValorDeducaoSest = regra.ValorDeducaoSest + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("APESP")) regra.ValorDeducaoApesp = regra.ValorDeducaoApesp + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("COFINS")) regra.ValorDeducaoCofins = regra.ValorDeducaoCofins + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("OUTROS")) regra.ValorDeducaoOutros = regra.ValorDeducaoOutros + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("PIS")) regra.ValorDeducaoPis = regra.ValorDeducaoPis + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("CSL")) regra.ValorDeducaoCsll = regra.ValorDeducaoCsll + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("PCC")) regra.ValorDeducaoPcc = regra.ValorDeducaoPcc + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("ISS")) regra.ValorDeducaoIss = regra.ValorDeducaoIss + ded.Valor;
                if (ded.Tipo.ToUpper().Equals("INC")) regra.ValorDeducaoInc = regra.ValorDeducaoInc + ded.Valor;
            }



            // Rule matching uses the document-level fields. Per-item group and subgroup are only
            // set later, in the item branch, so they are not part of this match.
            Retorno = Filtrar(regra);
            // Facts SI and EP post one set of entries per item. Every other fact posts once for
            // the whole document.
            if (!mv.Fato.Equals("SI") && !mv.Fato.Equals("EP")) // não faz itens
            {
                // Set again before posting; Filtrar and Ler do not touch Operacao.
                regra.Operacao = "I";
                // Document totals feed the value types NOTA, VALOR, MERCAD, SERVICO, DESCONTO and
                // ACRESC.
                regra.Valor = mv.Valor;
                regra.ValorMercadoria = mv.VrMercadoria;
                regra.ValorServico = mv.VrServico;
                // VrDespesaDentro is the amount used for the ACRESC value type.
                regra.ValorAcrescimo = mv.VrDespesaDentro;
                regra.ValorDesconto = mv.VrDesconto;

                // Integrar's messages are appended; if no rule matched, Retorno already holds "Não
                // Existe".
                Retorno = Retorno + Integrar(regra);
                // A marker text with the fact is appended after each posting.
                Retorno = Retorno + " Pós Integrar " + regra.Fato + Environment.NewLine;
            }
            else // faz itens
            {
                // The same regra object is reused for every item. Per-item fields, including
                // values and taxes, are overwritten each pass.
                foreach (Modelo.Cadastro.NotaItem item in mv.Itens)
                {
                    // Per-item documents add the item number; for example "1 123" with item 2
                    // becomes "1 123 2".
                    regra.Documento = mv.Serie.Codigo.Trim() + " " + mv.Numero.ToString() + " " + ((Modelo.Cadastro.MVItem)item).Item.ToString();
                    regra.SeqProduto = ((Modelo.Cadastro.MVItem)item).Produto.Seq;
                    regra.CodProduto = ((Modelo.Cadastro.MVItem)item).Produto.Codigo;
                    // Group, subgroup and product become available for the history and pre-account
                    // codes of this item's entries.
                    regra.CodGrupo = ((Modelo.Cadastro.MVItem)item).Produto.Grupo.Codigo;
                    regra.CodSubgrupo = ((Modelo.Cadastro.MVItem)item).Produto.Subgrupo.Codigo;
                    regra.ProdutoTipo = ((Modelo.Cadastro.MVItem)item).Produto.Tipo;
                    // Each item's own CFOP replaces the document CFOP on the rule before posting.
                    regra.CodCFOP = ((Modelo.Cadastro.MVItem)item).CFOP.Codigo;
                    regra.Quantidade = item.Quantidade;
                    regra.ProdutoNome = ((Modelo.Cadastro.MVItem)item).Nome;
                    // Item cost is computed fresh here, replacing the document-wide sum built
                    // earlier.
                    regra.ValorCusto = ((Modelo.Cadastro.MVItem)item).Custo * item.Quantidade * ((Modelo.Cadastro.MVItem)item).Proporcao;
                    regra.ValorCustoMedio = ((Modelo.Cadastro.MVItem)item).CustoMedioAtual * item.Quantidade * ((Modelo.Cadastro.MVItem)item).Proporcao;
                    // The item value feeds the NOTA and VALOR types for this item's entries.
                    regra.Valor = ((Modelo.Cadastro.MVItem)item).Valor;
                    // All tax totals are zeroed so each item posts only its own taxes.
                    regra.ValorIPI = 0;
                    regra.ValorICMS = 0;
                    regra.ValorST = 0;
                    regra.ValorISS = 0;
                    regra.ValorPIS = 0;
                    regra.ValorCOFINS = 0;
                    regra.ValorII = 0;
                    // The same filtering as the document loop: taxes flagged N are skipped and
                    // only known types add up.
                    foreach (Modelo.Cadastro.MVImposto imp in ((Modelo.Cadastro.MVItem)item).Impostos)
                    {
                        if (!imp.FlagCredDeb.Equals("N"))
                        {
                            if (imp.TipoImposto.ToUpper().Equals("IPI")) regra.ValorIPI = regra.ValorIPI + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("ICMS")) regra.ValorICMS = regra.ValorICMS + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("ICMR")) regra.ValorST = regra.ValorST + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("ISS")) regra.ValorISS = regra.ValorISS + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("PIS")) regra.ValorPIS = regra.ValorPIS + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("COF")) regra.ValorCOFINS = regra.ValorCOFINS + imp.Valor;
                            if (imp.TipoImposto.ToUpper().Equals("II")) regra.ValorII = regra.ValorII + imp.Valor;
                        }
                    }
                    // Both values are zeroed before one of them is set for this item.
                    regra.ValorMercadoria = 0;
                    regra.ValorServico = 0;
                    // Natureza "M" puts the item value into merchandise; anything else goes to
                    // services. The other field is zero for this item.
                    if (((Modelo.Cadastro.MVItem)item).Produto.Natureza.Equals("M"))
                    {
                        regra.ValorMercadoria = ((Modelo.Cadastro.MVItem)item).Valor;
                    }
                    else
                    {
                        regra.ValorServico = ((Modelo.Cadastro.MVItem)item).Valor;
                    }

                    // Each item posts its own entries through the same loaded value rows.
                    Retorno = Retorno + Integrar(regra);
                    Retorno = Retorno + " Pós Integrar EI/SU " + regra.Fato + Environment.NewLine;
                }
            }

            // The prefix is added once, in front of all collected messages.
            return "ContRegraDAL: " + Retorno;

        }
        /// <summary>
        /// Integrates a cash movement. Entries from the previous run under the same transaction are
        /// removed first, and "C" only removes them.
        /// </summary>
        public static String Classificar(String operacao, Modelo.Financeiro.CaixaLancamento lancx)
        {
            // Filled with lookup and filter messages, then returned without a prefix.
            String Retorno = "";
            Modelo.Contabil.ContRegra regra = new Modelo.Contabil.ContRegra();
            // Limpar only reads SeqSessao, so the operation letter does not affect clearing.
            regra.Operacao = "C";
            regra.CodTransacao = lancx.Transacao;
            // The cash transaction doubles as the session, so Integrar stamps entries with it and
            // Limpar finds them on the next run.
            regra.SeqSessao = lancx.Transacao;
            Limpar(regra);

            // Cancelling ends after clearing; no lookups run.
            if (operacao.Equals("C")) return Retorno;

            // When the movement is tied to an RPA, its service, tax and deduction values feed the
            // rule.
            Decimal nRPA = Persistencia.Cadastro.RPADAL.LerViaLancamento(lancx.Seq);
            if (nRPA != 0)
            {
                Modelo.Cadastro.RPA rpa = new Modelo.Cadastro.RPA();
                rpa.Numero = nRPA;
                // Retorno is reused; if the RPA cannot be read, its message remains and is
                // returned with the rest.
                Retorno = Persistencia.Cadastro.RPADAL.Ler(rpa);
                if (Retorno.Equals(""))
                {
                    // The RPA number becomes the document reference and its date the document
                    // date.
                    regra.Documento = rpa.Numero.ToString();
                    regra.DocumentoData = rpa.Data;
                    regra.ValorServico = rpa.Valor;
                    regra.ValorISS = rpa.VrISS;
                    // The full RPA value feeds both the SERVICO and PAGO value types.
                    regra.ValorPago = rpa.Valor;
                    // VrINSS feeds the PREV EMP value type, while VrAP, VrIR and VrSEST feed the
                    // matching deduction types.
                    regra.ValorPrevEmp = rpa.VrINSS;
                    regra.ValorDeducaoPrev = rpa.VrAP;
                    regra.ValorDeducaoIR = rpa.VrIR;
                    regra.ValorDeducaoSest = rpa.VrSEST;
                    regra.CodAgente = rpa.CodFornecedor;
                    regra.AgenteNome = rpa.NomeFornecedor;
                }
            }
            // Without an RPA, a linked client advance supplies the agent. nRPA is set to 1 only as
            // a marker that data was found.
            if (nRPA == 0)
            {
                // verificar recebimento de cliente
                Modelo.Financeiro.AdiantamentoContrato ac = new Modelo.Financeiro.AdiantamentoContrato();
                // Returns the advance code when the movement is linked to one, otherwise an empty
                // string.
                Retorno = Persistencia.Financeiro.AdiantamentoClienteDAL.LerViaLancamento(lancx.Seq);
                if (!Retorno.Equals(""))
                {
                    ac.Codigo = Retorno;
                    Retorno = Persistencia.Financeiro.AdiantamentoClienteDAL.Ler(ac);
                    if (Retorno.Equals(""))
                    {
                        // The client code becomes the agent only until the cash box assignment
                        // below replaces it.
                        regra.CodAgente = ac.CodClifor;
                        // Filtrar calls Ler when a rule matches, and Ler sets Nome to the rule's
                        // name.
                        regra.Nome = ac.CliforNome;
                        // Marks that agent data came from an advance; nRPA is not read after this
                        // point.
                        nRPA = 1;
                    }

                }

            }


            //-------------------------------------------------------

            regra.Operacao = "I";
            // The movement fact is the starting fact; a linked payable or receivable replaces it.
            regra.Fato = lancx.Fato;
            regra.CodFilial = lancx.Titulo.Filial.Codigo;
            // The agent is overwritten here with the cash box's branch code, replacing any agent
            // set above. A linked payable or receivable below sets it again.
            regra.CodAgente = lancx.Caixa.CodFilial;
            // The cash box name is the agent name unless a linked title changes the agent.
            regra.AgenteNome = lancx.Caixa.Nome;
            // The cash box code is kept separately from the agent code.
            regra.CodCaixa = lancx.Caixa.Codigo;
            regra.CodNatureza = lancx.CodNatureza;
            regra.Padrao = lancx.Padrao;
            regra.CodCCusto = lancx.CodCCusto;
            regra.CodTransacao = lancx.Transacao;
            regra.Data = lancx.Data;
            regra.Documento = lancx.Documento;
            regra.DocumentoData = lancx.DataDoc;
            regra.Tic = lancx.Tic;
            regra.Seq = lancx.Seq;
            regra.Numero = lancx.Numero;
            // Especie is set here and matched against the rule's EspecieI and EspecieS range.
            regra.CodEspecie = lancx.CodEspecie;
            regra.Tic = lancx.Tic;
            regra.Observacao = lancx.Texto;




            // A linked payable turns the fact into PAG, whatever the movement fact was.
            if (!lancx.SeqCPagar.Equals(""))
            {
                // Payables are read by Seq from CPagarDAL; a read error leaves its message in
                // Retorno and no title data is used.
                Modelo.Financeiro.Titulo t = new Modelo.Financeiro.Titulo();
                t.Seq = lancx.SeqCPagar;
                Retorno = Persistencia.Financeiro.CPagarDAL.Ler(t);
                if (Retorno.Equals(""))
                {
                    // PAG replaces the movement fact, so only rules for PAG can match.
                    regra.Fato = "PAG";
                    regra.CodFilial = t.Filial.Codigo;
                    regra.CodAgente = t.CodClifor;
                    // The document text names the branch, title number, installment and client or
                    // supplier.
                    regra.Documento = "Pagamento da conta: Filial: " + t.Filial.Codigo.Trim() + " Número: " + t.Numero.ToString() + " Parcela: " + t.Parcela + " de " + t.CodClifor.Trim() + " " + t.CliforNome;
                    regra.DocumentoData = t.DataEmissao;
                    // VrPago feeds the PAGO value type; discount, surcharge and cancelled amounts
                    // feed their own types.
                    regra.ValorPago = t.VrPago;
                    regra.ValorDesconto = t.VrDesconto;
                    regra.ValorAcrescimo = t.VrAcrescimo;
                    regra.ValorCancelado = t.VrCancelado;
                    // A DEP on a payable negates the amounts. Negative amounts make Integrar post
                    // a reversal.
                    if (lancx.Fato.Equals("DEP"))
                    {
                        // The rule's Valor is negated here, before it is assigned from the
                        // movement further down.
                        regra.Valor = regra.Valor * -1;
                        regra.ValorPago = regra.ValorPago * -1;
                        regra.ValorDesconto = regra.ValorDesconto * -1;
                        regra.ValorAcrescimo = regra.ValorAcrescimo * -1;
                        regra.ValorCancelado = regra.ValorCancelado * -1;
                    }

                }
            }

            // A linked receivable turns the fact into REC. If both payable and receivable are
            // linked, this one wins.
            if (!lancx.SeqCReceber.Equals(""))
            {
                Modelo.Financeiro.Titulo t = new Modelo.Financeiro.Titulo();
                t.Seq = lancx.SeqCReceber;
                // Receivables are read by Seq from CReceberDAL in the same way.
                Retorno = Persistencia.Financeiro.CReceberDAL.Ler(t);
                if (Retorno.Equals(""))
                {
                    // REC replaces the fact, even when PAG was set just above.
                    regra.Fato = "REC";
                    regra.CodFilial = t.Filial.Codigo;
                    regra.CodAgente = t.CodClifor;
                    regra.Documento = "Recebimento da conta: Filial: " + t.Filial.Codigo.Trim() + " Número: " + t.Numero.ToString() + " Parcela: " + t.Parcela + " de " + t.CodClifor.Trim() + " " + t.CliforNome;
                    regra.DocumentoData = t.DataEmissao;
                    // The title's paid amount is the RECEBIDO value type for receivables.
                    regra.ValorRecebido = t.VrPago;
                    regra.ValorDesconto = t.VrDesconto;
                    regra.ValorAcrescimo = t.VrAcrescimo;
                    regra.ValorCancelado = t.VrCancelado;
                    // A SAQ on a receivable negates the amounts, so it posts as a reversal.
                    if (lancx.Fato.Equals("SAQ"))
                    {
                        // Negated amounts post as reversals in Integrar, with debit and credit
                        // swapped.
                        regra.Valor = regra.Valor * -1;
                        regra.ValorRecebido = regra.ValorRecebido * -1;
                        regra.ValorDesconto = regra.ValorDesconto * -1;
                        regra.ValorAcrescimo = regra.ValorAcrescimo * -1;
                        regra.ValorCancelado = regra.ValorCancelado * -1;
                    }
                }
            }



            // Lookup messages above accumulate in Retorno together with the filter result.
            Retorno = Retorno + Filtrar(regra);


            // Restored before posting, so the rule passed to Integrar is in insert mode.
            regra.Operacao = "I";
            // The movement value is set after filtering and replaces any value negated above.
            regra.Valor = lancx.Valor;
            // If no rule matched, Retorno already holds "Não Existe" from Filtrar.
            Retorno = Retorno + Integrar(regra);
            Retorno = Retorno + " Pós Integrar " + regra.Fato + Environment.NewLine;




            // Returns every collected message, with nothing added in front.
            return Retorno;
        }
        /// <summary>
        /// Integrates an advance applied to a title. Clearing and the "C" only-clear rule work as
        /// in the other overloads, keyed by the advance transaction.
        /// </summary>
        public static String Classificar(String operacao, Modelo.Financeiro.Titulo fin, Modelo.Financeiro.AdiantamentoTitulo adiant)
        {
            // Collects filter and posting messages for the caller.
            String Retorno = "";
            Modelo.Contabil.ContRegra regra = new Modelo.Contabil.ContRegra();


            // Clearing works by the advance's transaction, so earlier postings for that advance
            // are removed first.
            regra.Operacao = "C";
            regra.CodTransacao = adiant.SeqTransacao;
            regra.SeqSessao = adiant.SeqTransacao;

            Limpar(regra);


            // Cancelling ends after clearing.
            if (operacao.Equals("C")) return Retorno;

            regra.Operacao = "I";

            // The fact comes from the advance; every other dimension comes from the title.
            regra.Fato = adiant.Fato;
            regra.CodFilial = fin.Filial.Codigo;
            regra.CodAgente = fin.CodClifor;
            regra.AgenteNome = fin.CliforNome;
            regra.CodCaixa = fin.Caixa.Codigo;
            regra.CodNatureza = fin.Natureza.Codigo;
            regra.Padrao = fin.Padrao;
            regra.CodCCusto = fin.CCusto.Codigo;
            regra.CodTransacao = fin.Transacao;
            // The title's payment date is the ledger date.
            regra.Data = fin.DataPag;
            regra.Documento = fin.Documento;
            regra.DocumentoData = fin.DataEmissao;

            regra.Tic = fin.Tic;
            regra.Seq = fin.Seq;
            regra.Numero = fin.Numero;
            // The title's type and nature take part in the rule match.
            regra.CodEspecie = fin.Especie.Codigo;
            regra.Tic = fin.Tic;
            regra.Observacao = fin.Texto;



            // When a rule matches, Ler replaces the rule fields and loads the value rows.
            Retorno = Retorno + Filtrar(regra);


            regra.Operacao = "I";
            // Only the applied part of the advance is posted.
            regra.Valor = adiant.ValorAplicado;
            // Only the applied amount is set, so value types other than NOTA and VALOR post zero
            // unless set elsewhere.
            Retorno = Retorno + Integrar(regra);
            Retorno = Retorno + " Pós Integrar " + regra.Fato + Environment.NewLine;




            return Retorno;
        }
        /// <summary>
        /// Integrar 
        /// </summary>
        /// <param name="regra"></param>
        /// <returns></returns>
        public static String Integrar(Modelo.Contabil.ContRegra regra)
        {
            // Collects one message per inserted entry.
            String retorno = "";
            // Holds the amount for the current value row, and is reduced as allotment quotas take
            // their shares.
            decimal valor;
            valor = 0;


            // valor is not reset per row, so an unknown TipoValor reuses the previous row's
            // amount.
            foreach (Modelo.Contabil.ContRegraMascara local in regra.Mascaras)
            {
                //lancamentos...
                if (local.TipoValor.Equals("NOTA")) valor = regra.Valor;
                // NOTA and VALOR both use the rule's main Valor.
                if (local.TipoValor.Equals("VALOR")) valor = regra.Valor;
                if (local.TipoValor.Equals("MERCAD")) valor = regra.ValorMercadoria;
                if (local.TipoValor.Equals("SERVICO")) valor = regra.ValorServico;
                if (local.TipoValor.Equals("DESCONTO")) valor = regra.ValorDesconto;
                if (local.TipoValor.Equals("ACRESC")) valor = regra.ValorAcrescimo;
                if (local.TipoValor.Equals("CUSTO")) valor = regra.ValorCusto;
                if (local.TipoValor.Equals("CUSTOMED")) valor = regra.ValorCustoMedio;
                if (local.TipoValor.Equals("ISS")) valor = regra.ValorISS;
                if (local.TipoValor.Equals("ICMS")) valor = regra.ValorICMS;
                // ICMR selects the ST total built from ICMR taxes.
                if (local.TipoValor.Equals("ICMR")) valor = regra.ValorST;
                if (local.TipoValor.Equals("IPI")) valor = regra.ValorIPI;
                if (local.TipoValor.Equals("PIS")) valor = regra.ValorPIS;
                if (local.TipoValor.Equals("COF")) valor = regra.ValorCOFINS;
                if (local.TipoValor.Equals("II")) valor = regra.ValorII;
                if (local.TipoValor.Equals("PAGO")) valor = regra.ValorPago;
                if (local.TipoValor.Equals("RECEBIDO")) valor = regra.ValorRecebido;
                if (local.TipoValor.Equals("CANCELADO")) valor = regra.ValorCancelado;
                if (local.TipoValor.Equals("DESCFIN")) valor = regra.ValorDescFinanceiro;
                if (local.TipoValor.Equals("ACRESFIN")) valor = regra.ValorAcrescFinanceiro;
                if (local.TipoValor.Equals("DEDPREV")) valor = regra.ValorDeducaoPrev;
                if (local.TipoValor.Equals("DEDIR")) valor = regra.ValorDeducaoIR;
                if (local.TipoValor.Equals("DEDSEST")) valor = regra.ValorDeducaoSest;
                if (local.TipoValor.Equals("DEDAPESP")) valor = regra.ValorDeducaoApesp;
                if (local.TipoValor.Equals("DEDCOFIN")) valor = regra.ValorDeducaoCofins;
                if (local.TipoValor.Equals("DEDOUTRO")) valor = regra.ValorDeducaoOutros;
                if (local.TipoValor.Equals("DEDPIS")) valor = regra.ValorDeducaoPis;
                if (local.TipoValor.Equals("DEDCSLL")) valor = regra.ValorDeducaoCsll;
                if (local.TipoValor.Equals("DEDISS")) valor = regra.ValorDeducaoIss;
                if (local.TipoValor.Equals("DEDPCC")) valor = regra.ValorDeducaoPcc;
                if (local.TipoValor.Equals("DEDINC")) valor = regra.ValorDeducaoInc;
                if (local.TipoValor.Equals("CREDISS")) valor = regra.ValorCreditoISS;
                if (local.TipoValor.Equals("CREDCOF")) valor = regra.ValorCreditoCofins;
                if (local.TipoValor.Equals("CREDPIS")) valor = regra.ValorCreditoPis;
                if (local.TipoValor.Equals("COMISSAO")) valor = regra.ValorComissao;
                // The code includes a space and must match exactly.
                if (local.TipoValor.Equals("PREV EMP")) valor = regra.ValorPrevEmp;
                if (local.TipoValor.Equals("DEPR.ACU")) valor = regra.ValorDeprecAcumulada;

                // Rows whose amount is zero post nothing.
                if (valor == 0) continue; // nada



                // Linked (M) accounts are resolved from the agent through the link table and then
                // treated as a plain account. The row object itself is changed, so the rule should
                // not be reused for another agent.
                if (local.DebEspecie.Equals("M"))
                {
                    // An empty code comes back when the agent has no link for that plan.
                    local.DebContaCodigo = BuscarMetaConta(local.DebVinculo, local.DebPlano, regra.CodAgente);
                    local.DebContaSeq = "";
                    // The row is changed to type C in place, so the code below treats it as a
                    // plain account.
                    local.DebEspecie = "C";

                }
                if (local.CredEspecie.Equals("M"))
                {
                    local.CredContaCodigo = BuscarMetaConta(local.CredVinculo, local.CredPlano, regra.CodAgente);
                    local.CredContaSeq = "";
                    local.CredEspecie = "C";
                }
                
                // preconta
                if (local.DebEspecie.Equals("P"))
                {
                    // For example, pre-account "2101" and agent "C001" give "2101C001"; with link
                    // PRODUTO and product "P9" the result is "2101C001P9".
                    local.DebPreContaCodigo = local.DebPreContaCodigo.Trim() + regra.CodAgente.Trim();

                    if (local.DebVinculo.Equals("PRODUTO"))
                    {
                        local.DebPreContaCodigo = local.DebPreContaCodigo.Trim() + regra.CodProduto.Trim();
                    }
                    
                    local.DebContaCodigo = local.DebPreContaCodigo;
                    // The Seq is cleared, so the entry depends on the built code to identify the
                    // account.
                    local.DebContaSeq = "";
                    local.DebEspecie = "C";
                }
                if (local.CredEspecie.Equals("P"))
                {
                    local.CredPreContaCodigo = local.CredPreContaCodigo.Trim() + regra.CodAgente.Trim();

                    if (local.CredVinculo.Equals("PRODUTO"))
                    {
                        local.CredPreContaCodigo = local.CredPreContaCodigo.Trim() + regra.CodProduto.Trim();
                    }
                    local.CredContaCodigo = local.CredPreContaCodigo;
                    local.CredContaSeq = "";
                    local.CredEspecie = "C";
                }


                // Only one side may be allotted. Debit Rateio takes priority, and the credit
                // allotment is used only when the debit side is not R.
                Modelo.Contabil.ContRateio rateio = new Modelo.Contabil.ContRateio();
                // ContRateioDAL.Ler fills the quotas for the allotment code.
                if (local.DebEspecie.Equals("R"))
                {
                    rateio.Codigo = local.DebRateio;
                    Persistencia.Contabil.ContRateioDAL.Ler(rateio); //insiro as cotas ao movimento...
                }
                else
                    if (local.CredEspecie.Equals("R"))
                    {
                        rateio.Codigo = local.CredRateio;
                        Persistencia.Contabil.ContRateioDAL.Ler(rateio); //insiro as cotas ao movimento...
                    }
                // conta sem rateio conta é a principal!
                if (rateio.Cotas.Count == 0)
                {
                    // Without an allotment, one 100% quota with an empty account stands in, so the
                    // C sides supply the accounts.
                    Modelo.Contabil.ContRateioCota cota = new Modelo.Contabil.ContRateioCota();
                    cota.Percentual = 100;
                    cota.Conta.Seq = "";
                    rateio.Cotas.Add(cota);
                }

                Decimal divi;
                // Remaining percentage still to be handed out; each quota subtracts its own
                // percentage.
                divi = 100;

                foreach (Modelo.Contabil.ContRateioCota cota in rateio.Cotas)
                {
                    Modelo.Contabil.ContLancamento lan = new Modelo.Contabil.ContLancamento();
                    // All generated entries go to lot "500" in the debit plan.
                    lan.Lote = "500";
                    // The debit plan is used even when the credit side names a different plan.
                    lan.CodPlano = local.DebPlano;
                    // The quota account starts on both sides. An account-type (C) side then
                    // replaces it with its own account.
                    lan.SeqContaDebito = cota.Conta.Seq;
                    // The quota account fills the allotted side; an account-type side is replaced
                    // below.
                    lan.CodContaDebito = cota.Conta.Codigo;
                    lan.SeqContaCredito = cota.Conta.Seq;

                    // After the M and P conversions above, C covers those types too.
                    if (local.DebEspecie.Equals("C"))
                    {
                        lan.SeqContaDebito = local.DebContaSeq;
                        lan.CodContaDebito = local.DebContaCodigo;
                    }
                    if (local.CredEspecie.Equals("C"))
                    {
                        lan.SeqContaCredito = local.CredContaSeq;
                        lan.CodContaCredito = local.CredContaCodigo;
                    }
                    // Once 100% has been handed out, further quotas post nothing.
                    if (divi == 0) { break; };

                    
                    // Each quota takes its share of what is left, truncated to cents, and the
                    // remainder moves to the next quota. The last quota therefore absorbs
                    // rounding. For example, 100.00 split 33.33/33.33/33.34 gives 33.33, then
                    // 66.67/66.67×33.33 = 33.33, then 33.34, which adds up to exactly 100.00.
                    lan.Valor = Math.Truncate(100 * (valor / divi * cota.Percentual)) / 100;
                    // With a single 100% quota the truncation still applies: 150.567 becomes
                    // 150.56.
                    divi = divi - cota.Percentual;
                    // Negative amounts truncate toward zero, so -10.005 becomes -10.00 before the
                    // sign swap below.
                    valor = valor - lan.Valor;



                    // The row's text code selects the history template.
                    lan.CodTexto = local.CodTexto;
                    // Entries are written with closing type N.
                    lan.TipoFechamento = "N";
                    lan.CodNatureza = regra.CodNatureza;
                    // The rule date is the entry date and also the reference date.
                    lan.Data = regra.Data;
                    // The matched rule's code is stored so each entry records which rule produced
                    // it.
                    lan.CodFiltroGerador = regra.Codigo;
                    // The session is stored as the transaction, which lets Limpar remove these
                    // entries on the next run.
                    lan.Transacao = regra.SeqSessao;
                    lan.Padrao = regra.Padrao;
                    // The fact is stored on the entry as its internal Tic.
                    lan.TicInterno = regra.Fato;
                    lan.DataReferencia = regra.Data;
                    lan.Tic = regra.Tic;
                    lan.Arquivo = "";
                    lan.CodCCusto = regra.CodCCusto;
                    lan.CodTexto = local.CodTexto;


                    lan.Historico = "";
                    // The text body is read by code for every quota, so one template can produce
                    // several entries.
                    Modelo.Cadastro.Texto tex = new Modelo.Cadastro.Texto();
                    tex.Codigo = lan.CodTexto;
                    // History starts from the text body. It stays empty when the text code is not
                    // found.
                    String retornoLeitura = Persistencia.Cadastro.TextoDAL.Ler(tex);
                    if (retornoLeitura.Equals("")) lan.Historico = tex.Corpo.Trim();

                    // Placeholders are "#" plus two digits: #01 and #07 become the document
                    // number, and #02 becomes the date as dd/MM/yyyy. Other codes are dropped
                    // along with their digits. For example, "NF #01" becomes "NF 123".
                    String historico = "";
                    // The loop walks the template one character at a time and builds the result in
                    // historico.
                    int n = lan.Historico.Length;
                    int i = 0;
                    while (i < n)
                    {
                        if (lan.Historico.Substring(i, 1).Equals("#"))
                        {
                            String marcador = "";
                            // The two characters after the "#" are taken as the marker code.
                            marcador = lan.Historico.Substring(i + 1, 2);
                            if (marcador.Equals("01"))
                            {
                                historico = historico + regra.Numero.ToString();
                            }
                            if (marcador.Equals("02"))
                            {
                                historico = historico + regra.Data.ToString("dd/MM/yyyy");
                            }
                            if (marcador.Equals("07"))
                            {
                                historico = historico + regra.Numero.ToString();
                            }

                            // Together with the increment below, this skips the "#" and both
                            // marker digits.
                            i = i + 2;
                        }
                        else historico = historico + lan.Historico.Substring(i, 1);
                        // Moves past the current character whether it was copied or was the "#".
                        i++;
                    };
                    // The expanded text replaces the template on the entry.
                    lan.Historico = historico;
                    // A negative entry amount swaps debit and credit and prefixes "ESTORNO ".
                    // The entry amount is made positive.
                    if (lan.Valor < 0)
                    {
                        // The amount becomes positive; the sign is shown only by the swapped sides
                        // and the prefix.
                        lan.Valor = lan.Valor * -1;
                        // On a reversal the Seqs come from the row's own sides, not from the quota
                        // account.
                        lan.SeqContaDebito = local.CredContaSeq;
                        lan.SeqContaCredito = local.DebContaSeq;
                        // ContLancamentoDAL.Incluir takes the accounts from the codes, so the
                        // codes are swapped too.
                        String codContaDebito = lan.CodContaDebito;
                        lan.CodContaDebito = lan.CodContaCredito;
                        lan.CodContaCredito = codContaDebito;
                        // The prefix is added after placeholder expansion, so "NF 123" becomes
                        // "ESTORNO NF 123".
                        lan.Historico = lan.Historico.Insert(0, "ESTORNO ");
                    }

                    // Numbering reads the current highest number for plan, date and lot.
                    lan.Numero = LerMaiorLancamento(lan);
                    // SeqMV receives the movement Seq from the Classificar overload that built the
                    // rule.
                    lan.SeqMV = regra.Seq;
                    // The message from each insert is appended with a fixed label, so a fully
                    // successful run still returns text.
                    retorno = retorno + Persistencia.Contabil.ContLancamentoDAL.Incluir(lan) + " Inclusão de Lançamento em Integrar ";




                }
            }


            // Returns an empty string when no row had a non-zero amount.
            return retorno;
        }

        /// <summary>
        /// Finds the account linked to an agent for a link type and plan. It returns an empty code
        /// when no link is found.
        /// </summary>
        public static String BuscarMetaConta(String vinculo, string plano, string agente)
        {
            // The link is looked up by link type, plan and agent code.
            Modelo.Contabil.ContVinculo vin = new Modelo.Contabil.ContVinculo();
            vin.CodVinculo = vinculo; 
            vin.CodPlano = plano; 
            vin.Codigo = agente;
            // ContVinculoDAL.Ler fills CodConta when the link exists.
            String Retorno = Persistencia.Contabil.ContVinculoDAL.Ler(vin);
            if (!Retorno.Equals(""))
            {
                // The account is cleared on a failed lookup, so no stale value is returned.
                vin.CodConta = "";
            }


            // Returns the linked account code, or an empty string.
            return vin.CodConta;


        }
        /// <summary>
        /// Limpar Contabilidade
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static String Limpar(Modelo.Contabil.ContRegra local)
        {
            // Holds the message from the last delete, or stays empty when the session has no
            // entries.
            String Retorno = "";
            String strscmd = "";

            SqlDataReader drLeitor = null;
            // A separate connection keeps the reader open while entries are deleted one by one.
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();

                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    // Only Seq is used; the other columns are selected but not read.
                    strscmd = "";
                    strscmd = strscmd + " select ";
                    strscmd = strscmd + "   Lancamentos.Seq, ";
                    strscmd = strscmd + "   coalesce(Lancamentos.SeqMV, ' ') as SeqMV, ";
                    strscmd = strscmd + "   coalesce(Lancamentos.SeqCaixalanc, ' ') as SeqCaixa, ";
                    strscmd = strscmd + "   coalesce(Lancamentos.SeqDepreciacao, ' ') as SeqDepreciacao ";


                    strscmd = strscmd + " from Lancamentos ";
                    // Every entry of the session is removed, whatever fact or rule generated it.
                    strscmd = strscmd + " where Lancamentos.Transacao = @SeqSessao ";





                    cm.CommandText = strscmd;
                    // SeqSessao is matched against the entry's Transacao column, where Integrar
                    // wrote the session.
                    cm.Parameters.Add(new SqlParameter("@SeqSessao", local.SeqSessao));


                    drLeitor = cm.ExecuteReader();

                    // ler...
                    Decimal SeqMV = -1;



                    while (drLeitor.Read())
                    {

                        // The entry's Seq is parsed into SeqMV and identifies the entry to delete.
                        SeqMV = Decimal.Parse(drLeitor["Seq"].ToString().Trim());




                        Modelo.Contabil.ContLancamento lan = new Modelo.Contabil.ContLancamento();
                        // Only the Seq is set; ContLancamentoDAL.Excluir finds the entry by it.
                        lan.Seq = SeqMV;
                        // Deletes run while the reader is still open. ContLancamentoDAL therefore
                        // has to use its own connection.
                        Retorno = Persistencia.Contabil.ContLancamentoDAL.Excluir(lan);
                    }
                }
                catch (Exception ex)
                {
                    // A failing delete stops the loop and is rethrown with this prefix; entries
                    // deleted before it stay deleted.
                    throw new Exception("ContRegraDAL - Falha na limpeza. " + ex.Message);
                }
                finally
                {

                    if (drLeitor != null) { drLeitor.Close(); }
                    if (cn != null) { cn.Close(); }

                }
            }
            // Only the last delete message is returned; the Classificar overloads do not read it.
            return Retorno;
        }
        #endregion
    }
}
