#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

#endregion

namespace Persistencia.Cadastro
{
    /// <summary>
    /// All members except the Parcelas field are static. Ler, the string Consistir, Incluir,
    /// Alterar, Excluir and the two-argument Integrar each open their own SqlConnection from
    /// Parametro.Conexao, while Parametrizar and GravarCondicoes work on a command the caller has
    /// already set up.
    /// </summary>
    public class RegraCreditoDAL
    {
        // Lista de parcelas:
        public List<MVParcela> Parcelas;

        // Ler por chave primária
        public static string Ler(RegraCredito local)
        {
            // Returns an empty string when the rule is found and copied into local, or a not-found
            // message otherwise. Failures after the connection opens are rethrown as an Exception
            // whose message starts with the class prefix and keeps the original text.
            string erros = "";

            string comando = "";

            // Starts as null so the finally block can tell whether any reader was opened before it
            // tries to close one.
            SqlDataReader registro = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Opening happens before the try, so a failure to connect reaches the caller as
                // the original exception, without the prefix added by the catch.
                conexao.Open();

                SqlCommand cmm = conexao.CreateCommand();
                cmm.Connection = conexao;

                try
                {
                    // Pesquisa
                    comando = comando + " select top 1 ";
                    // Selects the rule columns in the order the object is filled below; PadraoI
                    // and PadraoS are not read.
                    comando = comando + " FiltrosCPG.Codigo, ";
                    comando = comando + " FiltrosCPG.Fato, ";
                    comando = comando + " FiltrosCPG.Ordem,  ";
                    comando = comando + " FiltrosCPG.Nome, ";
                    comando = comando + " FiltrosCPG.AgenteI, ";
                    comando = comando + " FiltrosCPG.AgenteS, ";
                    comando = comando + " FiltrosCPG.NatOperacaoI, ";
                    comando = comando + " FiltrosCPG.NatOperacaoS, ";
                    comando = comando + " FiltrosCPG.CatCredI, ";
                    comando = comando + " FiltrosCPG.CatCredS, ";
                    comando = comando + " FiltrosCPG.CFOPI, ";
                    comando = comando + " FiltrosCPG.CFOPS, ";
                    comando = comando + " FiltrosCPG.OperadorI, ";
                    comando = comando + " FiltrosCPG.OperadorS, ";
                    comando = comando + " FiltrosCPG.DestinacaoI, ";
                    comando = comando + " FiltrosCPG.DestinacaoS, ";
                    comando = comando + " FiltrosCPG.FilialI, ";
                    comando = comando + " FiltrosCPG.FilialS, ";
                    comando = comando + " FiltrosCPG.RegiaoFiscalOrigemI, ";
                    comando = comando + " FiltrosCPG.RegiaoFiscalOrigemS, ";
                    comando = comando + " FiltrosCPG.RegiaoFiscalDestinoI, ";
                    comando = comando + " FiltrosCPG.RegiaoFiscalDestinoS, ";
                    comando = comando + " FiltrosCPG.RegiaoVendasI, ";
                    comando = comando + " FiltrosCPG.RegiaoVendasS, ";
                    comando = comando + " FiltrosCPG.FormaNegociacaoI, ";
                    comando = comando + " FiltrosCPG.FormaNegociacaoS, ";
                    comando = comando + " FiltrosCPG.LocalFatI, ";
                    comando = comando + " FiltrosCPG.LocalFatS, ";
                    comando = comando + " FiltrosCPG.NaturezaI, ";
                    comando = comando + " FiltrosCPG.NaturezaS, ";
                    comando = comando + " FiltrosCPG.Edicao, ";
                    comando = comando + " FiltrosCPG.Operador, ";
                    comando = comando + " FiltrosCPG.ValorI, ";
                    comando = comando + " FiltrosCPG.ValorS, ";
                    comando = comando + " FiltrosCPG.TipoAgenteI, ";
                    comando = comando + " FiltrosCPG.TipoAgenteS ";
                    comando = comando + " from FiltrosCPG ";
                    comando = comando + " where FiltrosCPG.Codigo = @Codigo ";

                    cmm.CommandText = comando;
                    // The key is trimmed before the lookup. A null Codigo makes Trim throw here,
                    // and the catch wraps that exception.
                    cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                    registro = cmm.ExecuteReader();
                    // Stays false unless the query returns a row, and so decides between the empty
                    // result and the not-found message.
                    bool flag1 = false;
                    // The query uses top 1, so this body runs at most once. After the inner reader
                    // is drained, this outer Read is called on that second reader, returns false,
                    // and the loop ends.
                    while (registro.Read())
                    {
                        flag1 = true;
                        // Atualizando o objeto:
                        local.Codigo = registro["Codigo"].ToString().Trim();
                        local.Fato = registro["Fato"].ToString().Trim();
                        local.Ordem = registro["Ordem"].ToString().Trim();
                        local.Nome = registro["Nome"].ToString().Trim();
                        local.AgenteI = registro["AgenteI"].ToString().Trim();
                        local.AgenteS = registro["AgenteS"].ToString().Trim();
                        // Several property names differ from their columns: NatOperacao maps to
                        // TipoNota, CatCred to CategoriaCredito, RegiaoVendas to Territorio,
                        // FormaNegociacao to Transacao and LocalFat to LocalFaturamento.
                        // Parametrizar uses the same mapping in reverse.
                        local.TipoNotaI = registro["NatOperacaoI"].ToString().Trim();
                        local.TipoNotaS = registro["NatOperacaoS"].ToString().Trim();
                        local.CategoriaCreditoI = registro["CatCredI"].ToString().Trim();
                        local.CategoriaCreditoS = registro["CatCredS"].ToString().Trim();
                        local.CFOPI = registro["CFOPI"].ToString().Trim();
                        local.CFOPS = registro["CFOPS"].ToString().Trim();
                        local.OperadorI = registro["OperadorI"].ToString().Trim();
                        local.OperadorS = registro["OperadorS"].ToString().Trim();
                        local.DestinacaoI = registro["DestinacaoI"].ToString().Trim();
                        local.DestinacaoS = registro["DestinacaoS"].ToString().Trim();
                        local.FilialI = registro["FilialI"].ToString().Trim();
                        local.FilialS = registro["FilialS"].ToString().Trim();
                        local.RegiaoFiscalOrigemI = registro["RegiaoFiscalOrigemI"].ToString().Trim();
                        local.RegiaoFiscalOrigemS = registro["RegiaoFiscalOrigemS"].ToString().Trim();
                        local.RegiaoFiscalDestinoI = registro["RegiaoFiscalDestinoI"].ToString().Trim();
                        local.RegiaoFiscalDestinoS = registro["RegiaoFiscalDestinoS"].ToString().Trim();
                        local.TerritorioI = registro["RegiaoVendasI"].ToString().Trim();
                        local.TerritorioS = registro["RegiaoVendasS"].ToString().Trim();
                        local.TransacaoI = registro["FormaNegociacaoI"].ToString().Trim();
                        local.TransacaoS = registro["FormaNegociacaoS"].ToString().Trim();
                        local.LocalFaturamentoI = registro["LocalFatI"].ToString().Trim();
                        local.LocalFaturamentoS = registro["LocalFatS"].ToString().Trim();
                        local.NaturezaI = registro["NaturezaI"].ToString().Trim();
                        local.NaturezaS = registro["NaturezaS"].ToString().Trim();
                        // decimal.Parse uses the current culture. A NULL column turns into an
                        // empty string through ToString, Parse then throws FormatException, and
                        // the catch wraps it.
                        local.ValorI = decimal.Parse(registro["ValorI"].ToString().Trim());
                        local.ValorS = decimal.Parse(registro["ValorS"].ToString().Trim());
                        local.TipoAgenteI = registro["TipoAgenteI"].ToString().Trim();
                        local.TipoAgenteS = registro["TipoAgenteS"].ToString().Trim();
                        // Ajuste de "Sup.Até = z"
                        if (local.AgenteS.CompareTo("z") > 0) local.AgenteS = "z";
                        // string.CompareTo compares with the current culture, so each upper bound
                        // that sorts after "z", such as "zz", is cut back to "z", and bounds at or
                        // below "z" are kept. ValorS is numeric and is not clamped.
                        if (local.TipoNotaS.CompareTo("z") > 0) local.TipoNotaS = "z";
                        if (local.CategoriaCreditoS.CompareTo("z") > 0) local.CategoriaCreditoS = "z";
                        if (local.CFOPS.CompareTo("z") > 0) local.CFOPS = "z";
                        if (local.OperadorS.CompareTo("z") > 0) local.OperadorS = "z";
                        if (local.DestinacaoS.CompareTo("z") > 0) local.DestinacaoS = "z";
                        if (local.FilialS.CompareTo("z") > 0) local.FilialS = "z";
                        if (local.RegiaoFiscalOrigemS.CompareTo("z") > 0) local.RegiaoFiscalOrigemS = "z";
                        if (local.RegiaoFiscalDestinoS.CompareTo("z") > 0) local.RegiaoFiscalDestinoS = "z";
                        if (local.TerritorioS.CompareTo("z") > 0) local.TerritorioS = "z";
                        if (local.TransacaoS.CompareTo("z") > 0) local.TransacaoS = "z";
                        if (local.LocalFaturamentoS.CompareTo("z") > 0) local.LocalFaturamentoS = "z";
                        if (local.NaturezaS.CompareTo("z") > 0) local.NaturezaS = "z";
                        if (local.TipoAgenteS.CompareTo("z") > 0) local.TipoAgenteS = "z";

                        // The first reader must be closed before the same command and connection
                        // can run the second query, because a connection allows only one open
                        // reader unless multiple active result sets are enabled in the connection
                        // string.
                        registro.Close();

                        // Pesquisando CPGs
                        comando = "";
                        comando = comando + " select CPG ";
                        comando = comando + " from FiltrosCPGCPG ";
                        comando = comando + " where Codigo = @Codigo ";
                        cmm.CommandText = comando;
                        // Removes the @Codigo parameter left from the first query before adding it
                        // again. The value now is the trimmed code read back from the row.
                        cmm.Parameters.Clear();
                        cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        registro = cmm.ExecuteReader();
                        while (registro.Read())
                        {
                            CPG cpg = new CPG();

                            cpg.Codigo = registro["CPG"].ToString().Trim();
                            // Each linked code becomes a CPG filled by CPGDAL.Ler. It is appended
                            // to whatever local.Condicoes already holds, since the list is not
                            // cleared in this method.
                            CPGDAL.Ler(cpg);

                            local.Condicoes.Add(cpg);
                        }
                    }

                    // Se não achou:
                    if (!flag1)
                    {
                        // A missing rule is reported through the returned text, not through an
                        // exception.
                        erros = "Não existe regra de crédito " + local.Codigo;
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("CreditoRegraDAL - Falha na leitura de regra de crédito. " + erro.Message);
                }
                finally
                {
                    // If the failure came before ExecuteReader, the reader is still null.
                    // Otherwise registro points to whichever reader was opened last, the first or
                    // the second.
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }

                return erros;
            }
        }

        // Consistir (se tem qualquer registro com a cahve passada):
        public static string Consistir(string x)
        {
            // Checks only whether the key exists. It returns "Não Existe" when no FiltrosCPG row
            // has this Codigo and an empty string when at least one does, so callers must read an
            // empty result as "present".
            string erros = "";

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand cmm = conexao.CreateCommand();
                cmm.Connection = conexao;
                try
                {
                    // count(*) with no grouping always returns exactly one row, so ExecuteScalar
                    // yields a value even when nothing matches (count 0).
                    cmm.CommandText = "select count(*) from FiltrosCPG where Codigo = @Codigo ";
                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // The count comes back boxed as int. A duplicated code gives a count above 1
                    // and still counts as present.
                    int flag = (int) cmm.ExecuteScalar();
                    if (flag == 0)
                    {
                        erros = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("CreditoRegraDAL - Falha na leitura rápida de regra de crédito. \n" + erro.Message);
                }
                finally
                {
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }

                return erros;
            }
        }

        // Incluir
        public static string Incluir(RegraCredito local)
        {
            // Field validation comes first. Any accumulated message aborts the insert with an
            // exception, so on success the returned erros is always empty.
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("RegraCreditoDAL - Erros detectados. \n" + erros);
            }

            // REGRA: CODIGO  NECESSÁRIO
            if (Consistir(local.Codigo).Equals(""))
            {
                // An empty answer from the string overload means the code already exists, so
                // inclusion stops before any transaction starts. This check opens its own
                // connection outside the scope below.
                throw new Exception("RegraCreditoDAL - Já existe a regra.");
            }

            // Aqui começa a transação para persistir a regra de forma atômica:
            TransactionOptions transacao = new TransactionOptions();
            // ReadCommitted with a 60-second timeout. Because the scope is Required, these
            // statements join an ambient transaction if the caller already has one, instead of
            // starting a new one.
            transacao.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transacao.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transacao))
            {
                // abrindo conexão:
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = conexao.CreateCommand())
                    {
                        // The connection is opened inside the scope, so its commands enlist in the
                        // ambient transaction.
                        conexao.Open();

                        try
                        {
                            // Insert:
                            string comando = "";
                            // The column list and the values list must stay in the same order.
                            // Empresa, PadraoI and PadraoS are filled with literals and Edicao
                            // with a timestamp, so none of these four has a parameter.
                            comando = comando + " insert into FiltrosCPG ( ";
                            comando = comando + " Empresa, ";
                            comando = comando + " Codigo, ";
                            comando = comando + " Fato, ";
                            comando = comando + " Ordem,  ";
                            comando = comando + " Nome, ";
                            comando = comando + " AgenteI, ";
                            comando = comando + " AgenteS, ";
                            comando = comando + " NatOperacaoI, ";
                            comando = comando + " NatOperacaoS, ";
                            comando = comando + " CatCredI, ";
                            comando = comando + " CatCredS, ";
                            comando = comando + " CFOPI, ";
                            comando = comando + " CFOPS, ";
                            comando = comando + " OperadorI, ";
                            comando = comando + " OperadorS, ";
                            comando = comando + " DestinacaoI, ";
                            comando = comando + " DestinacaoS, ";
                            comando = comando + " FilialI, ";
                            comando = comando + " FilialS, ";
                            comando = comando + " RegiaoFiscalOrigemI, ";
                            comando = comando + " RegiaoFiscalOrigemS, ";
                            comando = comando + " RegiaoFiscalDestinoI, ";
                            comando = comando + " RegiaoFiscalDestinoS, ";
                            comando = comando + " RegiaoVendasI, ";
                            comando = comando + " RegiaoVendasS, ";
                            comando = comando + " FormaNegociacaoI, ";
                            comando = comando + " FormaNegociacaoS, ";
                            comando = comando + " LocalFatI, ";
                            comando = comando + " LocalFatS, ";
                            comando = comando + " PadraoI, ";
                            comando = comando + " PadraoS, ";
                            comando = comando + " NaturezaI, ";
                            comando = comando + " NaturezaS, ";
                            comando = comando + " Edicao,";
                            comando = comando + " Operador, ";
                            comando = comando + " ValorI, ";
                            comando = comando + " ValorS, ";
                            comando = comando + " TipoAgenteI, ";
                            comando = comando + " TipoAgenteS ";
                            comando = comando + " ) values ( ";
                            comando = comando + " '001', ";
                            comando = comando + " @Codigo, ";
                            comando = comando + " @Fato, ";
                            comando = comando + " @Ordem, ";
                            comando = comando + " @Nome, ";
                            comando = comando + " @AgenteI, ";
                            comando = comando + " @AgenteS, ";
                            comando = comando + " @NatOperacaoI, ";
                            comando = comando + " @NatOperacaoS, ";
                            comando = comando + " @CatCredI, ";
                            comando = comando + " @CatCredS, ";
                            comando = comando + " @CFOPI, ";
                            comando = comando + " @CFOPS, ";
                            comando = comando + " @OperadorI, ";
                            comando = comando + " @OperadorS, ";
                            comando = comando + " @DestinacaoI, ";
                            comando = comando + " @DestinacaoS, ";
                            comando = comando + " @FilialI, ";
                            comando = comando + " @FilialS, ";
                            comando = comando + " @RegiaoFiscalOrigemI, ";
                            comando = comando + " @RegiaoFiscalOrigemS, ";
                            comando = comando + " @RegiaoFiscalDestinoI, ";
                            comando = comando + " @RegiaoFiscalDestinoS, ";
                            comando = comando + " @RegiaoVendasI, ";
                            comando = comando + " @RegiaoVendasS, ";
                            comando = comando + " @FormaNegociacaoI, ";
                            comando = comando + " @FormaNegociacaoS, ";
                            comando = comando + " @LocalFatI, ";
                            comando = comando + " @LocalFatS, ";
                            // PadraoI and PadraoS are written as an empty string and "z". No other
                            // method in this class selects or updates them.
                            comando = comando + " '', ";
                            comando = comando + " 'z', ";
                            comando = comando + " @NaturezaI, ";
                            comando = comando + " @NaturezaS, ";
                            // Edicao is built from the local clock as 16 digits: a four-digit
                            // year, then month, day, hour, minute, second and hundredths of a
                            // second at two digits each. It is concatenated into the SQL text
                            // rather than passed as a parameter.
                            comando = comando + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            comando = comando + " @Operador, ";
                            comando = comando + " @ValorI, ";
                            comando = comando + " @ValorS, ";
                            comando = comando + " @TipoAgenteI, ";
                            comando = comando + " @TipoAgenteS ";
                            comando = comando + " ) ";
                            cmm.CommandText = comando;
                            // Parametrizar adds every placeholder except @Operador, which is added
                            // next. Both must be present before ExecuteNonQuery, or SQL Server
                            // reports an undeclared variable.
                            Parametrizar(cmm, local);
                            // Concatenating with an empty string passes CodOperador in its string
                            // form.
                            cmm.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            cmm.ExecuteNonQuery();

                            // Must run after the insert because it replaces CommandText and clears
                            // the parameters of this shared command. Since it uses the same
                            // command, the link rows are written inside the same transaction.
                            GravarCondicoes(cmm, local);

                            // Inclui log:
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CPG", local.Codigo, "INCL", local.Codigo);

                            // Marks the scope for commit. An exception before this point leaves
                            // the scope incomplete, and disposing it at the end of the using rolls
                            // back the rule row and its links.
                            scope.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("CreditoRegraDAL - Falha na inclusão de regra de crédito. " + erro.Message);
                        }

                        return erros;
                    }
                }
            }
        }

        // Alterar
        public static string Alterar(RegraCredito local)
        {
            // Validates the fields exactly as Incluir does before touching the database.
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("RegraCreditoDAL - Erros detectados. \n" + erros);
            }

            // REGRA: CODIGO  NECESSÁRIO
            if (!Consistir(local.Codigo).Equals(""))
            {
                // A non-empty answer from the string overload means no row has this code, so an
                // update of an absent rule throws before any transaction starts.
                throw new Exception("RegraCreditoDAL - Não existe a regra.");
            }


            // Aqui começa a transação para persistir a regra de forma atômica:
            TransactionOptions transacao = new TransactionOptions();
            // Uses the same isolation level, timeout and Required scope as Incluir.
            transacao.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transacao.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transacao))
            {
                // abrindo conexão:
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = conexao.CreateCommand())
                    {
                        conexao.Open();


                        try
                        {
                            string comando = "";
                            // Every rule column except Empresa, Codigo, PadraoI and PadraoS is
                            // overwritten. Codigo only selects the row, so this method cannot
                            // change a rule's key.
                            comando = comando + " update FiltrosCPG set ";
                            comando = comando + " Fato = @Fato, ";
                            comando = comando + " Ordem = @Ordem, ";
                            comando = comando + " Nome = @Nome, ";
                            comando = comando + " AgenteI = @AgenteI, ";
                            comando = comando + " AgenteS = @AgenteS, ";
                            comando = comando + " NatOperacaoI = @NatOperacaoI, ";
                            comando = comando + " NatOperacaoS = @NatOperacaoS, ";
                            comando = comando + " CatCredI = @CatCredI, ";
                            comando = comando + " CatCredS = @CatCredS, ";
                            comando = comando + " CFOPI = @CFOPI, ";
                            comando = comando + " CFOPS = @CFOPS, ";
                            comando = comando + " OperadorI = @OperadorI, ";
                            comando = comando + " OperadorS = @OperadorS, ";
                            comando = comando + " DestinacaoI = @DestinacaoI, ";
                            comando = comando + " DestinacaoS = @DestinacaoS, ";
                            comando = comando + " FilialI = @FilialI, ";
                            comando = comando + " FilialS = @FilialS, ";
                            comando = comando + " RegiaoFiscalOrigemI = @RegiaoFiscalOrigemI, ";
                            comando = comando + " RegiaoFiscalOrigemS = @RegiaoFiscalOrigemS, ";
                            comando = comando + " RegiaoFiscalDestinoI = @RegiaoFiscalDestinoI, ";
                            comando = comando + " RegiaoFiscalDestinoS = @RegiaoFiscalDestinoS, ";
                            comando = comando + " RegiaoVendasI = @RegiaoVendasI, ";
                            comando = comando + " RegiaoVendasS = @RegiaoVendasS, ";
                            comando = comando + " FormaNegociacaoI = @FormaNegociacaoI, ";
                            comando = comando + " FormaNegociacaoS = @FormaNegociacaoS, ";
                            comando = comando + " LocalFatI = @LocalFatI, ";
                            comando = comando + " LocalFatS = @LocalFatS, ";
                            comando = comando + " NaturezaI = @NaturezaI, ";
                            comando = comando + " NaturezaS = @NaturezaS, ";
                            // Edicao is refreshed with the same 16-digit timestamp format used on
                            // insert.
                            comando = comando + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            comando = comando + " Operador = @Operador, ";
                            comando = comando + " ValorI = @ValorI, ";
                            comando = comando + " ValorS = @ValorS, ";
                            comando = comando + " TipoAgenteI = @TipoAgenteI, ";
                            comando = comando + " TipoAgenteS = @TipoAgenteS ";
                            comando = comando + " where Codigo = @Codigo ";

                            cmm.CommandText = comando;
                            cmm.Connection = conexao;
                            Parametrizar(cmm, local);
                            cmm.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            cmm.ExecuteNonQuery();

                            // GravarCondicoes deletes all existing links for this code before
                            // inserting the current list, so removed conditions disappear and the
                            // stored set matches local.Condicoes.
                            GravarCondicoes(cmm, local);

                            // Inclui log:
                            LogDAL.Incluir(Comum.CodOperador, "Filtros CPG", local.Codigo, "ALTE", local.Codigo);

                            // Commits only after the update, the link rewrite and the log call
                            // have all returned without throwing.
                            scope.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("CreditoRegraDAL - Falha na alteração de regra de crédito. " + erro.Message);
                        }

                        return erros;
                    }
                }
            }
        }

        // Excluir
        public static string Excluir(RegraCredito local)
        {
            // No field validation runs here. The code only has to exist, and erros is returned
            // empty on success.
            string erros = "";

            // REGRA: CODIGO  NECESSÁRIO
            if (!Consistir(local.Codigo).Equals(""))
            {
                // Thrown when the string overload of Consistir reports that the code is absent.
                throw new Exception("RegraCreditoDAL - Não existe a regra.");
            }

            // Aqui começa a transação para persistir a regra de forma atômica:
            TransactionOptions transacao = new TransactionOptions();
            transacao.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transacao.Timeout = TimeSpan.FromSeconds(60);


            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transacao))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = conexao.CreateCommand())
                    {
                        conexao.Open();


                        try
                        {
                            // Link rows in FiltrosCPGCPG are deleted first, so no link is left
                            // pointing at a removed rule code. Both deletes share the transaction,
                            // so either both take effect or neither does.
                            cmm.CommandText = " delete from FiltrosCPGCPG where Codigo = @Codigo ";
                            // The parameter collection is cleared before each statement because
                            // the same command object runs both deletes.
                            cmm.Parameters.Clear();
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmm.ExecuteNonQuery();

                            cmm.CommandText = " delete from FiltrosCPG where Codigo = @Codigo ";
                            cmm.Parameters.Clear();
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmm.ExecuteNonQuery();

                            // Inclui log:
                            LogDAL.Incluir(Comum.CodOperador, "Filtros Crédito", local.Codigo, "EXCL", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("CreditoRegraDAL - Falha na exclusão de regra de crédito. " + erro.Message);
                        }

                        return erros;
                    }
                }
            }
        }

        // Consistir
        public static string Consistir(RegraCredito local)
        {
            // Concatenates the messages of each field check, and each message ends with a newline.
            // An empty return means every check passed, and several failures come back on separate
            // lines.
            string erros = "";

            try
            {
                erros = erros + ConsistirCodigo(local.Codigo);
                erros = erros + ConsistirFato(local.Fato);
                erros = erros + ConsistirNome(local.Nome);
                erros = erros + ConsistirOrdem(local.Ordem);

                // Each linked condition is checked by its code through ConsistirCPG. An empty
                // Condicoes list adds nothing, so a rule with no conditions passes.
                foreach (CPG cpg in local.Condicoes)
                {
                    erros = erros + ConsistirCPG(cpg.Codigo);
                }
            }
            catch (Exception erro)
            {
                // Exceptions from the helpers, for example a database error inside
                // CPGDAL.Consistir, are rethrown with this prefix instead of being returned as
                // text.
                throw new Exception("CreditoRegraDAL - Falha na consistência de regra de crédito. " + erro.Message);
            }

            return erros;
        } // fim-Consistir

        public static string ConsistirCodigo(string x)
        {
            string erros = "";

            // The code first goes through Util.LimparCaracteres, and both the checks and the
            // message use that result.
            x = Util.LimparCaracteres(x);
            // Rejects a code that is empty, a single space, longer than 6 characters, or sorts
            // after "z" under culture-sensitive CompareTo. A cleaned code of 7 characters fails on
            // length, and "zz" fails on ordering.
            if ((x.Equals("")) || (x.Equals(" ")) || (x.Length > 6) ||
                (x.Length < 1) || (x.CompareTo("z") > 0))
            {
                erros = "Código inválido. " + x + Environment.NewLine;
            }

            return erros;
        } // fim-ConsistirCodigo

        public static string ConsistirFato(string x)
        {
            string erros = "";

            // Util.ConsistirFaixa receives the value and a pipe-separated list of five fact codes.
            // Any non-empty result from it marks the fact invalid.
            if (!Util.ConsistirFaixa(x, "PDV|SF|SC|EF|EC").Equals("")) erros = "Fato inválido.  " + x + Environment.NewLine;

            return erros;
        } // fim-ConsistirFato


        public static string ConsistirNome(string x)
        {
            string erros = "";

            // Passes the name to Util.ConsistirAlfa with 45 as its second argument. A non-empty
            // answer marks the name invalid, and the message shows the name trimmed.
            if (!Util.ConsistirAlfa(x, 45).Equals("")) erros = "Nome inválido. " + x.Trim() + Environment.NewLine;

            return erros;
        } // fim-ConsistirNome

        public static string ConsistirOrdem(string x)
        {
            string erros = "";

            // Uses Util.ConsistirAlfaBranco with 6, a different helper from the one used for Nome.
            // A non-empty answer marks the order invalid.
            if (!Util.ConsistirAlfaBranco(x, 6).Equals("")) erros = "Ordem inválida. " + x + Environment.NewLine;

            return erros;
        } // fim-ConsistirOrdem

        
        public static string ConsistirCPG(string x)
        {
            string erros = "";

            // Any non-empty answer from CPGDAL.Consistir marks the condition code invalid.
            if (!CPGDAL.Consistir(x).Equals("")) erros = "Condição de pagamento inválida.  " + x + Environment.NewLine;

            return erros;
        } // fim-ConsistirCPG

        // Metodo para fornecer parametros:
        public static void Parametrizar(SqlCommand comando, RegraCredito local)
        {
            // Adds one parameter for each placeholder shared by the insert and the update. It
            // neither clears the collection nor adds @Operador, so callers start from an empty
            // command and add @Operador themselves. A null property gives a parameter with no
            // value, which SQL Server rejects as not supplied.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@Ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@AgenteI", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@AgenteS", local.AgenteS));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoI", local.TipoNotaI));
            comando.Parameters.Add(new SqlParameter("@NatOperacaoS", local.TipoNotaS));
            comando.Parameters.Add(new SqlParameter("@CatCredI", local.CategoriaCreditoI));
            comando.Parameters.Add(new SqlParameter("@CatCredS", local.CategoriaCreditoS));
            comando.Parameters.Add(new SqlParameter("@CFOPI", local.CFOPI));
            comando.Parameters.Add(new SqlParameter("@CFOPS", local.CFOPS));
            comando.Parameters.Add(new SqlParameter("@OperadorI", local.OperadorI));
            comando.Parameters.Add(new SqlParameter("@OperadorS", local.OperadorS));
            comando.Parameters.Add(new SqlParameter("@DestinacaoI", local.DestinacaoI));
            comando.Parameters.Add(new SqlParameter("@DestinacaoS", local.DestinacaoS));
            comando.Parameters.Add(new SqlParameter("@FilialI", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@FilialS", local.FilialS));
            // Destino is added before Origem, the reverse of their order in the SQL text. That
            // causes no problem because SqlClient binds parameters by name.
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoI", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalDestinoS", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemI", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigemS", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@RegiaoVendasI", local.TerritorioI));
            comando.Parameters.Add(new SqlParameter("@RegiaoVendasS", local.TerritorioS));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoI", local.TransacaoI));
            comando.Parameters.Add(new SqlParameter("@FormaNegociacaoS", local.TransacaoS));
            comando.Parameters.Add(new SqlParameter("@LocalFatI", local.LocalFaturamentoI));
            comando.Parameters.Add(new SqlParameter("@LocalFatS", local.LocalFaturamentoS));
            comando.Parameters.Add(new SqlParameter("@NaturezaI", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@NaturezaS", local.NaturezaS));
            // ValorI and ValorS are passed as their typed values, so their SQL type comes from the
            // property type rather than from text.
            comando.Parameters.Add(new SqlParameter("@ValorI", local.ValorI));
            comando.Parameters.Add(new SqlParameter("@ValorS", local.ValorS));
            comando.Parameters.Add(new SqlParameter("@TipoAgenteI", local.TipoAgenteI));
            comando.Parameters.Add(new SqlParameter("@TipoAgenteS", local.TipoAgenteS));
        } // fim-Parametrizar


        // Query de pesquisa
        public static string GetQuery() {
            // Only builds and returns the listing query (code, name and fact of every rule, sorted
            // by code); it executes nothing.
            string cmd = "";

            cmd = cmd + " select  ";
            cmd = cmd + "   FiltrosCPG.Codigo, ";
            cmd = cmd + "   FiltrosCPG.Nome, ";
            cmd = cmd + "   FiltrosCPG.Fato ";
            cmd = cmd + " from FiltrosCPG ";
            cmd = cmd + " order by Codigo ";

            return cmd;
        }

        // Prenche datatable para Integracao
        public static DataSet Integrar(MV mv)
        {
            // Pesquisando regra de crédito para este movimento:
            RegraCredito regra = new RegraCredito();
            // Copies single values from the movement into the RegraCredito properties that have no
            // I/S suffix. The two-argument Integrar then tests each one against a stored range.
            // Only Fato is trimmed.
            regra.Fato = mv.Fato.Trim(); // OBS: Fato se refere a operacao Descrição no mecanismo
            regra.Agente = mv.Agente.Codigo;
            regra.CategoriaCredito = mv.Agente.CodCategoriaCredito;
            regra.CFOP = mv.CFOP.Codigo;
            regra.Operador = mv.CodOperador;
            regra.Destinacao = mv.CFOP.Destinacao;
            regra.Filial = mv.Filial.Codigo;
            regra.RegiaoFiscalOrigem = mv.Filial.CodRegiaoFiscal;
            regra.RegiaoFiscalDestino = mv.Agente.CodRegiaoFiscal;
            regra.Territorio = mv.Agente.CodTerritorio;
            regra.Transacao = mv.Transacao.Codigo;
            regra.LocalFaturamento = mv.CodLocalFat;
            regra.Natureza = mv.Natureza.Codigo;
            regra.Valor = mv.Valor;
            regra.TipoAgente = mv.Agente.Tipo;
            // TipoNota is taken from the movement here, while the order overload sets it to "N".
            regra.TipoNota = mv.TipoNota;
            List<MVParcela> parcelas = mv.Parcelas;

            return Integrar(regra, parcelas);
        }

        // Prenche datatable para Integracao
        public static DataSet Integrar(Pedido pedido)
        {
            // Pesquisando regra de crédito para este movimento:
            RegraCredito regra = new RegraCredito();
            // Same mapping as the movement overload, reading the same fields from the order.
            regra.Fato = pedido.Fato.Trim(); // OBS: Fato se refere aoperacao Descrição no mecanismo
            regra.Agente = pedido.Agente.Codigo;
            regra.CategoriaCredito = pedido.Agente.CodCategoriaCredito;
            regra.CFOP = pedido.CFOP.Codigo;
            regra.Operador = pedido.CodOperador;
            regra.Destinacao = pedido.CFOP.Destinacao;
            regra.Filial = pedido.Filial.Codigo;
            regra.RegiaoFiscalOrigem = pedido.Filial.CodRegiaoFiscal;
            regra.RegiaoFiscalDestino = pedido.Agente.CodRegiaoFiscal;
            regra.Territorio = pedido.Agente.CodTerritorio;
            regra.Transacao = pedido.Transacao.Codigo;
            regra.LocalFaturamento = pedido.CodLocalFat;
            regra.Natureza = pedido.Natureza.Codigo;
            regra.Valor = pedido.Valor;
            regra.TipoAgente = pedido.Agente.Tipo;
            // TipoNota is not read from the order; every order gets "N".
            regra.TipoNota = "N";
            List<MVParcela> parcelas = pedido.Parcelas;

            return Integrar(regra, parcelas);
        }

        // Prenche datatable para Integracao
        public static DataSet Integrar(RegraCredito regra, List<MVParcela> parcelas)
        {
            // The DataSet is handed to PesquisaDAL.Pesquisar, together with either the query for
            // the matched rule's conditions or the query for the message row, and is returned to
            // the caller.
            DataSet dados = new DataSet();

            string cmd = "";
            // Fato must match exactly, and every other value must lie inside its inclusive BETWEEN
            // range under the database's comparison rules. When several rules match, the sort by
            // Ordem and then Codigo decides which single row top 1 returns.
            cmd = cmd + " select  top 1 ";
            cmd = cmd + " Codigo ";
            cmd = cmd + " from FiltrosCPG ";
            cmd = cmd + " where FiltrosCPG.Fato = @Fato ";
            cmd = cmd + "   and @Agente between FiltrosCPG.AgenteI and FiltrosCPG.AgenteS ";
            cmd = cmd + "   and @CatCredito between FiltrosCPG.CatCredI and FiltrosCPG.CatCredS ";
            cmd = cmd + "   and @CFOP between FiltrosCPG.CFOPI and FiltrosCPG.CFOPS ";
            cmd = cmd + "   and @Operador between FiltrosCPG.OperadorI and FiltrosCPG.OperadorS ";
            cmd = cmd + "   and @Destinacao between FiltrosCPG.DestinacaoI and FiltrosCPG.DestinacaoS ";
            cmd = cmd + "   and @Filial between FiltrosCPG.FilialI and FiltrosCPG.FilialS ";
            cmd = cmd + "   and @RegiaoFiscalOrigem between FiltrosCPG.RegiaoFiscalOrigemI and FiltrosCPG.RegiaoFiscalOrigemS ";
            cmd = cmd + "   and @RegiaoFiscalDestino between FiltrosCPG.RegiaoFiscalDestinoI and FiltrosCPG.RegiaoFiscalDestinoS ";
            cmd = cmd + "   and @RegiaoVendas between FiltrosCPG.RegiaoVendasI and FiltrosCPG.RegiaoVendasS ";
            cmd = cmd + "   and @Transacao between FiltrosCPG.FormaNegociacaoI and FiltrosCPG.FormaNegociacaoS ";
            cmd = cmd + "   and @LocalFat between FiltrosCPG.LocalFatI and FiltrosCPG.LocalFatS ";
            cmd = cmd + "   and @Natureza between FiltrosCPG.NaturezaI and FiltrosCPG.NaturezaS ";
            cmd = cmd + "   and @Valor between FiltrosCPG.ValorI and FiltrosCPG.ValorS ";
            cmd = cmd + "   and @TipoAgente between FiltrosCPG.TipoAgenteI and FiltrosCPG.TipoAgenteS ";
            cmd = cmd + " order by FiltrosCPG.Ordem, FiltrosCPG.Codigo ";

            SqlDataReader registro = null;
            // The reader and the connection are closed in finally whether or not a rule matched.
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand cmm = conexao.CreateCommand();
                cmm.Connection = conexao;

                try
                {
                    cmm.CommandText = cmd;
                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@Fato", regra.Fato));
                    cmm.Parameters.Add(new SqlParameter("@Agente", regra.Agente));
                    cmm.Parameters.Add(new SqlParameter("@CatCredito", regra.CategoriaCredito));
                    cmm.Parameters.Add(new SqlParameter("@CFOP", regra.CFOP));
                    cmm.Parameters.Add(new SqlParameter("@Operador", regra.Operador));
                    cmm.Parameters.Add(new SqlParameter("@Destinacao", regra.Destinacao));
                    cmm.Parameters.Add(new SqlParameter("@Filial", regra.Filial));
                    cmm.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", regra.RegiaoFiscalOrigem));
                    cmm.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", regra.RegiaoFiscalDestino));
                    cmm.Parameters.Add(new SqlParameter("@RegiaoVendas", regra.Territorio));
                    cmm.Parameters.Add(new SqlParameter("@Transacao", regra.Transacao));
                    cmm.Parameters.Add(new SqlParameter("@LocalFat", regra.LocalFaturamento));
                    cmm.Parameters.Add(new SqlParameter("@Natureza", regra.Natureza));
                    cmm.Parameters.Add(new SqlParameter("@Valor", regra.Valor));
                    cmm.Parameters.Add(new SqlParameter("@TipoAgente", regra.TipoAgente));

                    registro = cmm.ExecuteReader();
                    // Cleared before reading, so an empty Codigo afterwards signals that no rule
                    // matched, whatever value the caller left in it.
                    regra.Codigo = "";
                    // top 1 limits this loop to one pass. The chosen Codigo is stored untrimmed
                    // but trimmed when it is placed into the next query.
                    while (registro.Read())
                    {
                        regra.Codigo = registro["Codigo"].ToString();

                        cmd = "";
                        cmd = cmd + " select ";
                        cmd = cmd + "   CPG.Nome, ";
                        cmd = cmd + "   CPG.Codigo ";
                        cmd = cmd + " from FiltrosCPGCPG, CPG ";
                        // The code is embedded as a literal with each single quote doubled, so a
                        // quote inside the code stays part of the string value instead of ending
                        // it.
                        cmd = cmd + " where FiltrosCPGCPG.Codigo = '" + regra.Codigo.Trim().Replace("'", "''") + "' ";
                        cmd = cmd + "   and CPG.Codigo = FiltrosCPGCPG.CPG ";
                        // order by 2 sorts the conditions by the second selected column,
                        // CPG.Codigo.
                        cmd = cmd + " order by 2 ";

                        PesquisaDAL.Pesquisar(cmd, dados);
                    }

                    // Não achou regra, cria linha com mensagem:
                    if (regra.Codigo.Equals(""))
                    {
                        // A select without FROM yields exactly one row, so the caller still gets a
                        // Nome and a Codigo to show, with Codigo set to "...".
                        cmd = "";
                        cmd = cmd + " select ";
                        cmd = cmd + "   'Nenhuma condição selecionada' as Nome, ";
                        cmd = cmd + "   '...' as Codigo ";
                        cmd = cmd + " order by 2 ";

                        PesquisaDAL.Pesquisar(cmd, dados);
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("CreditoRegraDAL - Falha na integração de crédito. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
            }

            return dados;
        } // fim-Integrar

  
        // Método para calcular as parcelas a partir da condição de pagamento.
        public static bool Calcular(CPG cpg, List<MVParcela> parcelas)
        {
            // Desmembrar a cpg selecionada em mvparcela
            decimal totalDesdobrar = cpg.ValorDebito;

            // Lendo o cpg em questão:
            string res = CPGDAL.Ler(cpg);
            // Returns false when CPGDAL.Ler reports an error for the condition, and parcelas is
            // not touched in that case. totalDesdobrar was taken from cpg.ValorDebito before this
            // read.
            if (!res.Equals(""))
                return false;

            // Prepara mvparcela:
            parcelas.Clear();

            // Conforme o tipo da cpg ramifica
            switch (cpg.Tipo)
            {
                // CPG Lancamento:
                case "L":
                    // For type "L", a single entry named "LDB" carries the whole debit in
                    // ValorBruto at 100 percent, with Situacao "P".
                    MVParcela ln = new MVParcela();
                    ln.Parcela = "LDB";
                    ln.Situacao = "P";
                    ln.Taxa = 100;
                    ln.ValorBruto = totalDesdobrar;
                    parcelas.Add(ln);
                    break;

                // CPG Crediario:
                case "C":
                    // A down-payment entry is created only for a non-zero PercEntrada. Values over
                    // 100 are capped at 100, and the cap is written back into cpg itself.
                    if (cpg.PercEntrada != 0)
                    {
                        // Criando registro de entrada
                        MVParcela entrada = new MVParcela();
                        entrada.Parcela = "ENT";
                        if (cpg.PercEntrada > 100)
                            cpg.PercEntrada = 100;
                        entrada.Taxa = cpg.PercEntrada;
                        // The entry is due on the base date and is recorded as settled ("L") with
                        // motive "P".
                        entrada.DataVenc = cpg.DataBase;
                        entrada.Situacao = "L";
                        entrada.Motivo = "P";
                        // Cents are truncated, not rounded. A 123.45 debit at 10 percent gives
                        // 1234.5, which truncates to 1234 and is divided by 100 to give 12.34.
                        entrada.Valor = ((Math.Truncate((cpg.ValorDebito * cpg.PercEntrada)))/100);
                        // Only the remainder after the down payment is spread over the instalments
                        // below.
                        totalDesdobrar = totalDesdobrar - entrada.Valor;
                        entrada.CodEspecie = "K";
                        entrada.ValorBruto = entrada.Valor;

                        parcelas.Add(entrada);
                    }

                    // Criando registro das parcelas
                    for (int i = 0; i < cpg.NumPrestacoes; i++)
                    {
                        MVParcela parcela = new MVParcela();

                        // Instalments are labelled with a zero-based three-digit counter: "000",
                        // "001" and so on. A NumPrestacoes of 0 skips this loop, so no division by
                        // zero occurs.
                        parcela.Parcela = i.ToString("000");
                        // The percentage left after the down payment is split evenly. Example
                        // with 20 percent down and 4 instalments: 80/4 = 20 for each.
                        parcela.Taxa = ((100-cpg.PercEntrada) / cpg.NumPrestacoes);
                        // Instalment i falls i+1 months after DataBase, so the first one is one
                        // month out.
                        parcela.DataVenc = cpg.DataBase.AddMonths(i + 1); // parcela inicia 1-30 dias
                        parcela.Situacao = "A";
                        parcela.Motivo = "A";
                        // The balance still to split is divided by the instalments still left,
                        // truncated to whole cents, so the last one takes the odd cents. Example:
                        // 35.00 in 3 gives 11.66, then 23.34/2 = 11.67, then 11.67.
                        parcela.Valor = (Math.Truncate(((totalDesdobrar * 100) / (cpg.NumPrestacoes - i)))) / 100;
                        // ValorBruto keeps the amount before expenses, and it is the value the
                        // final difference check sums.
                        parcela.ValorBruto = parcela.Valor;
                        totalDesdobrar = totalDesdobrar - parcela.Valor;
                        parcela.CodEspecie = "K";
                        // The fixed expense is shared over the balance this instalment was taken
                        // from, as in the "P" branch; the last instalment brings totalDesdobrar to
                        // zero. Expenses are computed only when that balance is positive, as in
                        // the "P" branch, so with nothing to split (no debit, or all of it down)
                        // VrDespesas stays 0.
                        if (parcela.Valor + totalDesdobrar > 0)
                            parcela.VrDespesas = (parcela.Valor * cpg.PercDespesaFinanceira / 100) + ((cpg.ValorDespesaFinanceira / (totalDesdobrar + parcela.Valor)) * parcela.Valor) + cpg.CustoBoleto;
                        // In this branch expenses are added on top, so Valor becomes the gross
                        // share plus VrDespesas while ValorBruto excludes them.
                        parcela.Valor = parcela.Valor + parcela.VrDespesas;
                        parcelas.Add(parcela);
                    }
                    break;

                // CPG Condicional:
                case "P":
                    //Criando registro das parcelas
                    decimal somaTaxas = 0;
                    // The first pass sums the configured rates so the gap to 100 can be found. For
                    // example, rates of 33, 33 and 33 sum to 99, leaving 1.
                    foreach (CPGParcela cpgParcela in cpg.Parcelas)
                    {
                        // Tira divergencia das taxas
                        somaTaxas = somaTaxas + cpgParcela.Taxa;
                    }
                    // This difference can be positive or negative, and it is added to the first
                    // parcel's rate.
                    somaTaxas = 100 - somaTaxas;
                    foreach (CPGParcela cpgParcela in cpg.Parcelas)
                    {
                        MVParcela parcela = new MVParcela();

                        // Tira divergencia das taxas
                        cpgParcela.Taxa = cpgParcela.Taxa + somaTaxas;
                        // Reset after the first parcel, so only that parcel absorbs the
                        // difference; with 33/33/33 the first becomes 34. The change is written
                        // into the condition's own CPGParcela objects.
                        somaTaxas = 0;

                        // Each counting form sets DataVenc. A FormaContagem outside these five
                        // leaves DataVenc at the value a new MVParcela starts with.
                        switch (cpgParcela.FormaContagem)
                        {
                            //Data Fixa (Na tabela só funciona para um mês a frente.
                            //Pode se usar qualquer dia de vencimento)
                            case "DF": //OK
                                {
                                    // The stored fixed date is used as it is, without reference to
                                    // DataBase.
                                    parcela.DataVenc = cpgParcela.DataFixa;
                                    break;
                                }

                            //Dias contados a partir do final do mês com acrescimo dos dias.
                            case "FM": //OK
                                {
                                    //Considerar dias = 0
                                    parcela.DataVenc = cpg.DataBase;
                                    parcela.DataVenc = parcela.DataVenc.AddMonths(1);
                                    // Moves to day 1 of the next month before Dias is added. For a
                                    // DataBase on the 20th with Dias 10, the 20th of the next
                                    // month goes back to the 1st and then forward to the 11th.
                                    parcela.DataVenc = parcela.DataVenc.AddDays(1 - parcela.DataVenc.Day);
                                    // Convert.ToInt16 throws when Dias cannot be converted to a
                                    // 16-bit integer, and the exception leaves Calcular.
                                    parcela.DataVenc = parcela.DataVenc.AddDays(Convert.ToInt16(cpgParcela.Dias));
                                    break;
                                }

                            //Dias contados a partir do 15 do proximo mês.
                            case "FQ": //OK
                                {
                                    parcela.DataVenc = cpg.DataBase;
                                    parcela.DataVenc = parcela.DataVenc.AddMonths(1);
                                    // The cutoff is day 16 of the next month. A day before 16
                                    // moves forward to the 16th of that month; any later day moves
                                    // to day 1 of the month after. A DataBase on the 5th with Dias
                                    // 0 gives the 16th of the next month, and one on the 20th
                                    // gives the 1st two months later.
                                    if (parcela.DataVenc.Day < 16)
                                        parcela.DataVenc = parcela.DataVenc.AddDays(16 - parcela.DataVenc.Day);
                                    else{
                                        parcela.DataVenc = parcela.DataVenc.AddMonths(1);
                                        parcela.DataVenc = parcela.DataVenc.AddDays(1 - parcela.DataVenc.Day);
                                    }
                                    parcela.DataVenc = parcela.DataVenc.AddDays(Convert.ToInt16(cpgParcela.Dias));
                                    break;
                                }

                            //Dias contados a partir do primeiro dia do mês atual acrescidos dos dias.
                            case "IM": //OK
                                {
                                    parcela.DataVenc = cpg.DataBase;
                                    // Goes back to day 1 of the DataBase month and then adds Dias.
                                    // With Dias 0, the due date is the first of the current month,
                                    // which can be earlier than DataBase.
                                    parcela.DataVenc = parcela.DataVenc.AddDays(1 - parcela.DataVenc.Day);
                                    parcela.DataVenc = parcela.DataVenc.AddDays(Convert.ToInt16(cpgParcela.Dias));
                                    break;
                                }

                            //Dias corridos (Se a data cair em um final de semana somar mais um ou dois dias)
                            case "EM": 
                                {
                                    // Counts Dias straight from DataBase. The weekend shift for
                                    // this form and every other form happens after the switch.
                                    parcela.DataVenc = cpg.DataBase.AddDays(Convert.ToInt16(cpgParcela.Dias));
                                    break;

                                }
                        }

                        // Ajuste de data para não cair em sabado ou domingo.
                        if (parcela.DataVenc.DayOfWeek.Equals(DayOfWeek.Sunday))
                        {
                            // Sunday moves forward one day and Saturday two days, so both land on
                            // Monday.
                            parcela.DataVenc = parcela.DataVenc.AddDays(1);
                        } 
                        if (parcela.DataVenc.DayOfWeek.Equals(DayOfWeek.Saturday))
                        {
                            parcela.DataVenc = parcela.DataVenc.AddDays(2);
                        }
                        
                        // The parcel keeps the label configured in the condition. It starts as
                        // open and becomes settled only when FlagPaga is exactly "S".
                        parcela.Parcela = cpgParcela.Parcela;
                        parcela.Situacao = "A";
                        parcela.SituacaoNome = "Aberta";
                        parcela.Motivo = "A";
                        parcela.MotivoNome = "Aberta";
                        // Se a cpg possui a flag paga
                        if (cpgParcela.FlagPaga.Equals("S"))
                        {
                            parcela.Situacao = "L";
                            parcela.SituacaoNome = "Liquidada";
                            parcela.Motivo = "P";
                            parcela.MotivoNome = "Pago";
                        }

                        // Taxa here already includes the first-parcel correction made above.
                        parcela.Taxa = cpgParcela.Taxa;
                        // Each parcel is computed from the full debit, not from the remainder.
                        // 100.00 at 34 percent gives 3400, which truncates and divides to 34.00.
                        parcela.Valor = (Math.Truncate((cpg.ValorDebito * cpgParcela.Taxa)) / 100);
                        parcela.ValorBruto = parcela.Valor;
                        // totalDesdobrar still holds the balance before this parcel is subtracted,
                        // so the fixed expense share is this parcel's fraction of that balance.
                        if (parcela.Valor + totalDesdobrar > 0) {
                            parcela.VrDespesas = (parcela.Valor * cpg.PercDespesaFinanceira / 100) + ((cpg.ValorDespesaFinanceira / totalDesdobrar) * parcela.Valor) + cpg.CustoBoleto;
                        }
                        
                        parcela.CodCarteira = cpgParcela.Carteira.Codigo;
                        parcela.CarteiraNome = cpgParcela.Carteira.Nome;
                        parcela.CodEspecie = cpgParcela.Especie.Codigo;
                        parcela.EspecieNome = cpgParcela.Especie.Nome;
                        parcela.CodNatureza = cpgParcela.Natureza.Codigo;
                        parcela.NaturezaNome = cpgParcela.Natureza.Nome;
                        // The balance is reduced by the value before expenses, before those
                        // expenses are taken off Valor below.
                        totalDesdobrar = totalDesdobrar - parcela.Valor;

                        // Truncating again keeps Valor at whole cents before the expenses come
                        // off.
                        parcela.Valor = (Math.Truncate(parcela.Valor * 100) / 100);
                        // This is the opposite of the "C" branch: expenses are subtracted, so
                        // Valor is net of VrDespesas while ValorBruto keeps the gross share.
                        parcela.Valor = parcela.Valor - parcela.VrDespesas;
                        // Parcels whose net value is zero or below are not added, so their gross
                        // share is absent from the sum checked below.
                        if (parcela.Valor > 0) {
                            parcelas.Add(parcela);
                        }
                    }
                    break;
            }

            // Faz ajuste de diferença
            decimal somaParcelas = 0;
            // Sums ValorBruto, the amounts before expenses, over the parcels that were added.
            for (int i = 0; i < parcelas.Count; i++)
            {
                somaParcelas = somaParcelas + parcelas[i].ValorBruto;
            }

            // Any difference from the debit is folded into the first entry's Valor, which is the
            // down payment when one exists. Three parcels of 33.33 sum to 99.99 against a 100.00
            // debit, so parcelas[0].Valor rises by 0.01.
            if (somaParcelas != cpg.ValorDebito)
               parcelas[0].Valor = (parcelas[0].Valor - somaParcelas) + cpg.ValorDebito;

            // true means only that the condition was read; it does not show whether any parcel was
            // produced.
            return true;
        }


        // Auxiliar para gravar as Condicoes:
        public static void GravarCondicoes(SqlCommand comando, RegraCredito regra)
        {
            // Montando o comando:
            string cmd = "";
            try
            {
                // Deletes every existing link for the rule, then inserts one row per condition in
                // list order, so a code that appears twice in Condicoes is inserted twice. It
                // reuses the caller's command, connection and transaction, and clears the
                // command's parameters, so anything the command held before is lost.
                comando.CommandText = " delete from FiltrosCPGCPG where Codigo = @Codigo ";
                comando.Parameters.Clear();
                comando.Parameters.Add(new SqlParameter("@Codigo", regra.Codigo));
                comando.ExecuteNonQuery();

                for (int i = 0; i < regra.Condicoes.Count; i++)
                {
                    cmd = "";
                    cmd = cmd + " insert into FiltrosCPGCPG ( ";
                    cmd = cmd + " Empresa, ";
                    cmd = cmd + " Codigo, ";
                    cmd = cmd + " CPG, ";
                    cmd = cmd + " Edicao, ";
                    cmd = cmd + " Operador ";
                    cmd = cmd + " ) values ( ";
                    cmd = cmd + " '001', ";
                    cmd = cmd + " @Codigo, ";
                    cmd = cmd + " @CPG, ";
                    // Each link row gets its own Edicao timestamp in the same 16-digit format.
                    cmd = cmd + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    cmd = cmd + " @Operador ";
                    cmd = cmd + " ) ";

                    comando.CommandText = cmd;
                    // Parameters are cleared for each row because the same command object runs
                    // again for every condition.
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", regra.Codigo));
                    comando.Parameters.Add(new SqlParameter("@CPG", regra.Condicoes[i].Codigo));
                    comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                // When this runs inside Incluir or Alterar, the rethrown exception keeps their
                // scope from reaching Complete, so the rule row written earlier is rolled back
                // too.
                throw new Exception("RegraCreditoDAL - Falha na inclusão de condição de pagamento em regra de crédito. \n" + erro.Message);
            }
        } 
    } // fim-classe
} // fim-namespace
