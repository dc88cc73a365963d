/*
 * Reads, validates, inserts, updates and deletes supplier advance contracts in SQL Server,
 * together with their links to cash entries (AdiantamentosFornecCx) and to payable bills
 * (AdiantamentosFornecCap). Ler fills an AdiantamentoContrato with the stored row, with totals
 * derived from the linked cash entries and bills, and with the lists of those links. The write
 * methods use Ler as an existence test, since it returns an empty string when the contract was
 * found and a message otherwise. Each write first runs its checks, whose helpers return "" for
 * valid input or a message, then executes inside a ReadCommitted TransactionScope with a 60-second
 * timeout that commits only when Complete is reached. GetProximo proposes the next contract code
 * from the highest stored one.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Financeiro;
using Persistencia;
using Persistencia.Cadastro;
using Servico;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// All members are static and hold no state; each database method opens its own connection from
    /// Modelo.Cadastro.Parametro.Conexao.
    /// </summary>
    public class AdiantamentoFornecedorDAL
    {
        /// <summary>
        /// Loads the contract whose Codigo is already set on contrato, overwriting its fields and
        /// replacing its Titulos and Lancamentos lists. Returns "" on success, or "Não existe o
        /// adiantamento de fornecedor " when no row matched. Any database or parse failure is
        /// rethrown as a plain Exception carrying the original message.
        /// </summary>
        public static string Ler(AdiantamentoContrato contrato)
        {
            string resultado = "";
            // Declared outside the try so the finally block can close whichever reader is open
            // when an exception occurs.
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                // The same command object serves all three queries, and each reader is closed
                // before the next ExecuteReader so that only one is open on the connection at a
                // time.
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    //
                    //  ler o adiantamento
                    //
                    string cmdtexto = "";
                    cmdtexto += " select top 1 ";
                    cmdtexto += "   AdiantamentosFornec.Codigo, ";
                    cmdtexto += "   AdiantamentosFornec.Fornecedor, ";
                    cmdtexto += "   Clientes.Nome as CliforNome, ";
                    // Nulls are replaced in SQL so the Parse calls below do not receive empty text
                    // for these columns; a missing Datta falls back to the server's current date
                    // and time.
                    cmdtexto += "   coalesce(AdiantamentosFornec.Datta, getdate()) as Datta, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.OperadorAutorizacao, '') as OperadorAutorizacao, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.Valor, 0) as Valor, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.Saldo, 0) as SaldoGravado, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.Observacao, '') as Observacao, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.Natureza, '') as Natureza,";
                    cmdtexto += "   coalesce(Naturezas.Nome, '') as NaturezaNome, ";
                    cmdtexto += "   AdiantamentosFornec.CCusto, ";
                    cmdtexto += "   CCustos.Nome as CCustoNome, ";
                    cmdtexto += "   AdiantamentosFornec.Tipo, ";
                    cmdtexto += "   case ";
                    cmdtexto += "     when AdiantamentosFornec.Tipo = 'A' then 'Adiantamento' ";
                    cmdtexto += "     when AdiantamentosFornec.Tipo = 'R' then 'RPA' ";
                    cmdtexto += "     when AdiantamentosFornec.Tipo = 'V' then 'Vale' ";
                    cmdtexto += "     else AdiantamentosFornec.Tipo ";
                    cmdtexto += "   end as TipoNome, ";
                    cmdtexto += "   coalesce(AdiantamentosFornec.RPA, 0) as RPA, ";
                    cmdtexto += "   AdiantamentosFornec.Edicao, ";
                    cmdtexto += "   AdiantamentosFornec.Operador, ";
                    cmdtexto += "   AdiantamentosFornec.Aplicacao, ";
                    cmdtexto += "   case ";
                    cmdtexto += "     when AdiantamentosFornec.Aplicacao = 'S' then 'Sim' ";
                    cmdtexto += "     when AdiantamentosFornec.Aplicacao = 'N' then 'Não' ";
                    cmdtexto += "     else AdiantamentosFornec.Aplicacao ";
                    cmdtexto += "   end as AplicacaoNome, ";
                    cmdtexto += "   AdiantamentosFornec.Estatus, ";
                    cmdtexto += "   case ";
                    cmdtexto += "     when AdiantamentosFornec.Estatus = 'A' then 'Ativa' ";
                    cmdtexto += "     when AdiantamentosFornec.Tipo = 'I' then 'Inativa' ";
                    cmdtexto += "     else AdiantamentosFornec.Estatus ";
                    cmdtexto += "   end as EstatusNome, ";
                    // Vr Adiantado sums the values of linked cash entries whose Fato is 'SAQ', and
                    // the next subquery does the same for 'DEP' as Vr Devolvido. coalesce turns
                    // "no linked entries" into 0 instead of null.
                    cmdtexto += " coalesce((select sum(CaixaLancamentos.Valor) ";
                    cmdtexto += "             from CaixaLancamentos, AdiantamentosFornecCx ";
                    cmdtexto += "            where AdiantamentosFornecCX.Codigo = AdiantamentosFornec.Codigo ";
                    cmdtexto += "              and CaixaLancamentos.Seq  = AdiantamentosFornecCx.SeqLanCaixa ";
                    cmdtexto += "              and CaixaLancamentos.Fato = 'SAQ' ";
                    cmdtexto += "         ), 0) as 'Vr Adiantado', ";
                    cmdtexto += " coalesce((select sum(CaixaLancamentos.Valor) ";
                    cmdtexto += "             from CaixaLancamentos, AdiantamentosFornecCx ";
                    cmdtexto += "            where AdiantamentosFornecCX.Codigo = AdiantamentosFornec.Codigo ";
                    cmdtexto += "              and CaixaLancamentos.Seq  = AdiantamentosFornecCx.SeqLanCaixa ";
                    cmdtexto += "              and CaixaLancamentos.Fato = 'DEP' ";
                    cmdtexto += "         ), 0) as 'Vr Devolvido', ";
                    // The applied total sums AdiantamentosFornecCap.VrAplicado of the linked bills,
                    // the same value the per-title list loaded further down uses.
                    cmdtexto += " coalesce((select sum(AdiantamentosFornecCap.VrAplicado) ";
                    cmdtexto += "             from AdiantamentosFornecCap, CPagar ";
                    cmdtexto += "            where AdiantamentosFornecCap.Codigo = AdiantamentosFornec.Codigo ";
                    cmdtexto += "              and CPagar.Seq = AdiantamentosFornecCap.SeqCPagar ";
                    cmdtexto += "         ), 0) as 'Vr Aplicado', ";
                    // Saldo is recomputed here rather than taken from the stored Saldo column:
                    // authorized value minus money paid out plus money returned. For example,
                    // Valor 1000 with SAQ entries totalling 700 and DEP entries totalling 100
                    // gives 1000 - 700 + 100 = 400.
                    cmdtexto += " coalesce(AdiantamentosFornec.Valor, 0) - ";
                    cmdtexto += "          coalesce((select sum(CaixaLancamentos.Valor) ";
                    cmdtexto += "                      from CaixaLancamentos, AdiantamentosFornecCx ";
                    cmdtexto += "                     where AdiantamentosFornecCX.Codigo = AdiantamentosFornec.Codigo ";
                    cmdtexto += "                       and CaixaLancamentos.Seq  = AdiantamentosFornecCx.SeqLanCaixa ";
                    cmdtexto += "                       and CaixaLancamentos.Fato = 'SAQ' ";
                    cmdtexto += "                   ), 0) + ";
                    cmdtexto += "          coalesce((select sum(CaixaLancamentos.Valor) ";
                    cmdtexto += "                      from CaixaLancamentos, AdiantamentosFornecCx ";
                    cmdtexto += "                     where AdiantamentosFornecCX.Codigo = AdiantamentosFornec.Codigo ";
                    cmdtexto += "                       and CaixaLancamentos.Seq  = AdiantamentosFornecCx.SeqLanCaixa ";
                    cmdtexto += "                       and CaixaLancamentos.Fato = 'DEP' ";
                    cmdtexto += "                   ), 0) ";
                    cmdtexto += "                   as Saldo ";
                    // Comma joins act as inner joins, so a contract whose Fornecedor, CCusto or
                    // Natureza has no matching row in Clientes, CCustos or Naturezas returns no
                    // row and is reported as nonexistent. Natureza is compared before any
                    // coalesce, so a null Natureza also finds no match.
                    cmdtexto += "  from AdiantamentosFornec, Clientes, Naturezas, CCustos ";
                    cmdtexto += "  where AdiantamentosFornec.Codigo = @Codigo ";
                    cmdtexto += "    and Clientes.Codigo = AdiantamentosFornec.Fornecedor ";
                    cmdtexto += "    and CCustos.Codigo = AdiantamentosFornec.CCusto ";
                    cmdtexto += "    and Naturezas.Codigo = AdiantamentosFornec.Natureza ";
                    cm.CommandText = cmdtexto;
                    // contrato.Codigo is bound as a parameter rather than concatenated into the
                    // SQL text.
                    cm.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                    dr = cm.ExecuteReader();
                    Boolean retorno = false;
                    // With top 1 the loop runs at most once; retorno records whether it ran.
                    while (dr.Read())
                    {
                        retorno = true;
                        contrato.Codigo = dr["Codigo"].ToString().Trim();
                        contrato.CodClifor = dr["Fornecedor"].ToString().Trim();
                        contrato.CliforNome = dr["CliforNome"].ToString().Trim();
                        // Values are turned into text and parsed back; default ToString and Parse
                        // both use the current culture, so the round trip depends on that culture
                        // staying the same within the call.
                        contrato.Data = DateTime.Parse(dr["Datta"].ToString());
                        contrato.CodOperadorAutorizacao = dr["OperadorAutorizacao"].ToString().Trim();
                        contrato.ValorAutorizado = Decimal.Parse(dr["Valor"].ToString());
                        contrato.ValorAdiantado = Decimal.Parse(dr["Vr Adiantado"].ToString());
                        contrato.ValorDevolvido = Decimal.Parse(dr["Vr Devolvido"].ToString());
                        contrato.ValorAplicado = Decimal.Parse(dr["Vr Aplicado"].ToString());
                        contrato.Saldo = Decimal.Parse(dr["Saldo"].ToString());
                        contrato.Observacao = dr["Observacao"].ToString().Trim();
                        contrato.CodNatureza = dr["Natureza"].ToString().Trim();
                        contrato.NaturezaNome = dr["NaturezaNome"].ToString().Trim();
                        contrato.CodCCusto = dr["CCusto"].ToString().Trim();
                        contrato.CCustoNome = dr["CCustoNome"].ToString().Trim();
                        contrato.Tipo = dr["Tipo"].ToString().Trim();
                        contrato.TipoNome = dr["TipoNome"].ToString().Trim();
                        // Status is derived here, not read from Estatus. A contract is Fechado
                        // only when the authorized value equals the applied value and also equals
                        // the net paid out (SAQ minus DEP). For example, Valor 500, applied 500,
                        // SAQ 600 and DEP 100 give 500 = 500 = 500, so the status is "F". With DEP
                        // 50 the net is 550 and the status stays "A".
                        contrato.Status = "A";
                        contrato.StatusNome = "Aberto";
                        if (contrato.ValorAutorizado == contrato.ValorAplicado
                            &&
                            contrato.ValorAutorizado == (contrato.ValorAdiantado - contrato.ValorDevolvido))
                        {
                            contrato.Status = "F";
                            contrato.StatusNome = "Fechado";
                        }
                    }
                    // The message ends with a space and does not include the code that was looked
                    // up.
                    if (!retorno)
                    {
                        resultado = @"Não existe o adiantamento de fornecedor ";
                    }
                    // Closed before the command is reused, so that a second reader is not opened
                    // on the connection while this one is still open.
                    if (dr != null) { dr.Close(); }
                    //
                    //  ler os títulos de contas a pagar baixados
                    //
                    contrato.Titulos.Clear();
                    cmdtexto = "";
                    cmdtexto += " select ";
                    cmdtexto += "   AdiantamentosFornecCap.SeqCPagar, ";
                    cmdtexto += "   coalesce(AdiantamentosFornecCap.Transacao, '') as Transacao, ";
                    cmdtexto += "   coalesce(AdiantamentosFornecCap.VrAplicado, 0) as VrAplicado ";
                    cmdtexto += "  from AdiantamentosFornecCap ";
                    cmdtexto += "  where AdiantamentosFornecCap.Codigo = @CodigoCap ";
                    cm.CommandText = cmdtexto;
                    // Cleared because the command still carries @Codigo from the first query.
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@CodigoCap", contrato.Codigo));
                    dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        AdiantamentoTitulo titulo = new AdiantamentoTitulo();
                        // Each link row becomes one AdiantamentoTitulo; a null Transacao arrives
                        // as "" because of the coalesce.
                        titulo.SeqTitulo = dr["SeqCPagar"].ToString();
                        titulo.SeqTransacao = dr["Transacao"].ToString();
                        titulo.ValorAplicado = Decimal.Parse(dr["VrAplicado"].ToString());
                        contrato.Titulos.Add(titulo);
                    }
                    if (dr != null){ dr.Close(); }
                    //
                    //  ler os lançamentos de caixa
                    //
                    contrato.Lancamentos.Clear();
                    cmdtexto = "";
                    cmdtexto += " select ";
                    cmdtexto += "   AdiantamentosFornecCx.SeqLanCaixa ";
                    cmdtexto += "  from AdiantamentosFornecCx ";
                    cmdtexto += "  where AdiantamentosFornecCx.Codigo = @CodigoCx ";
                    cm.CommandText = cmdtexto;
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@CodigoCx", contrato.Codigo));
                    dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        // Lancamentos holds only the cash-entry Seq values; Excluir loads each
                        // entry through CaixaLancamentoDAL to get its Fato and Valor.
                        contrato.Lancamentos.Add(dr["SeqLanCaixa"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // The original exception type is not preserved; callers see only the prefixed
                    // message text.
                    throw new Exception("AdiantamentoFornecedorDAL - Falha na leitura de adiantamento de fornecedor. \n" + ex.Message);
                }
                finally
                {
                    // A reader already closed above may be closed again here, which
                    // SqlDataReader.Close tolerates. cn is also disposed by the using block.
                    if (dr != null){ dr.Close(); }
                    if (cn != null){ cn.Close(); }
                }
                return resultado;
            }
        }

        /// <summary>
        /// Overload used by the write methods as an existence test. It reads into a throwaway
        /// contract and returns only Ler's message, where "" means found.
        /// </summary>
        public static string Ler( string codigo)
        {
            AdiantamentoContrato contrato = new AdiantamentoContrato();
            contrato.Codigo = codigo;
            return Ler(contrato);
        }

        /// <summary>
        /// Finds which contract a cash entry belongs to by its SeqLanCaixa. Returns the contract
        /// Codigo, or "" when the entry is not linked. Failures are rethrown with the original
        /// message.
        /// </summary>
        public static string LerViaLancamento(string seq)
        {
            string resultado = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    //
                    //  ler o código do adiantamento
                    //
                    string cmdtexto = "";
                    cmdtexto += " select top 1 ";
                    cmdtexto += "   AdiantamentosFornecCx.Codigo ";
                    cmdtexto += "  from AdiantamentosFornecCx ";
                    cmdtexto += "  where AdiantamentosFornecCx.SeqLanCaixa = @Seq ";
                    cm.CommandText = cmdtexto;
                    cm.Parameters.Add(new SqlParameter("@Seq", seq));
                    dr = cm.ExecuteReader();
                    // Because of top 1 without an order by, an entry linked to several contracts
                    // yields only one of their codes.
                    while (dr.Read())
                    {
                        resultado = dr["Codigo"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("AdiantamentoFornecedorDAL - Falha na leitura de lançamentos de adiantamento de fornecedor. \n" + ex.Message);
                }
                finally
                {
                    if (dr != null) { dr.Close(); }
                    if (cn != null) { cn.Close(); }
                }
                return resultado;
            }
        }

        /// <summary>
        /// Validates the contract, confirms through Ler that the code is not yet stored, and
        /// inserts the master row in a transaction. Returns "" on success and throws with a message
        /// on any failure.
        /// </summary>
        public static string Incluir(AdiantamentoContrato contrato)
        {
            // All field errors are reported together in one exception before the database is
            // checked for the code.
            string resultado = Consistir(contrato);
            if (!resultado.Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Erros detectados.\n" + resultado);
            }
            // Ler returns "" when it finds the code, so an empty answer means the contract already
            // exists and insertion is refused.
            if (Ler(contrato.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Já existe o contrato.");
            }
            // If an exception leaves the block before scope.Complete, disposing the scope rolls
            // the insert back.
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = 
                new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Round-tripping through ToShortDateString drops the time of day, so
                            // Datta is stored at midnight of the chosen day.
                            contrato.Data = DateTime.Parse(contrato.Data.ToShortDateString());
                            string cmdtexto = "";
                            cmdtexto += "  insert into AdiantamentosFornec ( ";
                            cmdtexto += " Empresa, ";
                            cmdtexto += " Codigo, ";
                            cmdtexto += " Fornecedor, ";
                            cmdtexto += " Datta, ";
                            cmdtexto += " OperadorAutorizacao, ";
                            cmdtexto += " Valor, ";
                            cmdtexto += " Saldo, ";
                            cmdtexto += " Observacao, ";
                            cmdtexto += " Natureza, ";
                            cmdtexto += " CCusto, ";
                            cmdtexto += " Edicao, ";
                            cmdtexto += " Operador, ";
                            cmdtexto += " Tipo, ";
                            cmdtexto += " Motorista, ";
                            cmdtexto += " RPA, ";
                            cmdtexto += " Aplicacao, ";
                            cmdtexto += " Estatus ";
                            cmdtexto += " ) Values ( ";
                            // Empresa is fixed to '001'. Motorista and RPA are inserted as null,
                            // Aplicacao as 'N' and Estatus as 'A'.
                            cmdtexto += " '001', ";
                            cmdtexto += " @Codigo, ";
                            cmdtexto += " @Clifor, ";
                            cmdtexto += " @Datta, ";
                            // @Operador fills both OperadorAutorizacao and Operador, so the
                            // authorizing operator recorded is the logged-in operator. @Valor
                            // likewise fills both Valor and Saldo, so a new contract starts with
                            // its stored Saldo equal to the authorized value.
                            cmdtexto += " @Operador, ";
                            cmdtexto += " @Valor, ";
                            cmdtexto += " @Valor, ";
                            cmdtexto += " @Observacao, ";
                            cmdtexto += " @Natureza, ";
                            cmdtexto += " @CCusto, ";
                            cmdtexto += " @Edicao, ";
                            cmdtexto += " @Operador, ";
                            cmdtexto += " @Tipo, ";
                            cmdtexto += " null, ";
                            cmdtexto += " null, ";
                            cmdtexto += " 'N', ";
                            cmdtexto += " 'A' ";
                            cmdtexto += " ) ";
                            cm.CommandText = cmdtexto;
                            // Parametrizar adds the contract fields. @Edicao and @Operador are
                            // added afterwards because they come from the clock and the logged-in
                            // operator rather than from the contract.
                            Parametrizar(cm, contrato);
                            // Edicao is a 16-digit timestamp made of a four-digit year, then
                            // month, day, hour (24-hour), minute, second and hundredths of a
                            // second.
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();
                            // The log call sits inside the scope before Complete, so an exception
                            // from it prevents the insert from being committed.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "AdiantamentoFornecedor", contrato.Codigo.ToString(), "INCL", contrato.Codigo.ToString());
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na inclusão de adiantamento de fornecedor. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Links an existing cash entry (seqLancamento) to contract contrato in
        /// AdiantamentosFornecCx. Ler's SAQ and DEP totals follow these links. Refuses when Ler
        /// cannot find the contract.
        /// </summary>
        public static string IncluirRemessa(string contrato, string seqLancamento)
        {
            // A non-empty Ler message means the contract was not found.
            if (!Ler(contrato).Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Não existe o contrato.");
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string cmdtexto = "";
                            cmdtexto += " insert into AdiantamentosFornecCx ( ";
                            cmdtexto += " Empresa, ";
                            cmdtexto += " Codigo, ";
                            cmdtexto += " SeqLanCaixa, ";
                            cmdtexto += " Edicao, ";
                            cmdtexto += " Operador ";
                            cmdtexto += " ) values ( ";
                            cmdtexto += " '001', ";
                            cmdtexto += " @Contrato, ";
                            cmdtexto += " @SeqLanCaixa, ";
                            cmdtexto += " @Edicao, ";
                            cmdtexto += " @Operador ";
                            cmdtexto += " )";
                            cm.CommandText = cmdtexto;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Contrato", contrato));
                            cm.Parameters.Add(new SqlParameter("@SeqLanCaixa", seqLancamento));
                            // Uses the same 16-digit Edicao stamp and logged-in operator as
                            // Incluir; no log entry is written for this link.
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na inclusão de remessa de adiantamento de fornecedor. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Records that part of a contract was applied to a payable bill, storing titulo.Codigo,
        /// titulo.SeqTitulo and titulo.ValorAplicado in AdiantamentosFornecCap. The VrAplicado
        /// stored here is what Ler sums into ValorAplicado, so it decides when the contract counts
        /// as Fechado.
        /// </summary>
        public static string IncluirTitulo(AdiantamentoTitulo titulo)
        {
            if (!Ler(titulo.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Não existe o contrato.");
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string cmdtexto = "";
                            cmdtexto += " insert into AdiantamentosFornecCap ( ";
                            cmdtexto += " Empresa, ";
                            cmdtexto += " Codigo, ";
                            cmdtexto += " SeqCPagar, ";
                            cmdtexto += " Edicao, ";
                            cmdtexto += " Operador, ";
                            cmdtexto += " Transacao, ";
                            cmdtexto += " VrAplicado ";
                            cmdtexto += " ) values ( ";
                            cmdtexto += " '001', ";
                            cmdtexto += " @Contrato, ";
                            cmdtexto += " @SeqCPagar, ";
                            cmdtexto += " @Edicao, ";
                            cmdtexto += " @Operador, ";
                            // Transacao is inserted as null, and Ler reads it back as "".
                            cmdtexto += " null, ";
                            cmdtexto += " @VrAplicado ";
                            cmdtexto += " )";
                            cm.CommandText = cmdtexto;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Contrato", titulo.Codigo));
                            cm.Parameters.Add(new SqlParameter("@SeqCPagar", titulo.SeqTitulo));
                            cm.Parameters.Add(new SqlParameter("@VrAplicado", titulo.ValorAplicado));
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na inclusão de título aplicado de adiantamento de fornecedor. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates the editable fields of an existing contract after validation; Fornecedor, Tipo
        /// and the other columns set at insertion are left as they were. Returns Consistir's
        /// result, which is "" by the time the update runs.
        /// </summary>
        public static string Alterar(AdiantamentoContrato contrato)
        {
            string resultado = Consistir(contrato);
            if (!resultado.Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Erros detectados.\n" + resultado);
            }
            // Requires the contract to exist: a non-empty Ler message aborts before any
            // transaction is opened.
            if (!Ler(contrato.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoFornecedorDAL - Não existe o contrato.");
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            contrato.Data = DateTime.Parse(contrato.Data.ToShortDateString());
                            string cmdtexto = "";
                            // The stored Saldo column is not updated here; Ler computes Saldo from
                            // Valor and the linked cash entries instead.
                            cmdtexto += " update AdiantamentosFornec set ";
                            cmdtexto += " Datta = @Datta, ";
                            cmdtexto += " Valor = @Valor, ";
                            cmdtexto += " Observacao = @Observacao, ";
                            cmdtexto += " Natureza = @Natureza, ";
                            cmdtexto += " CCusto = @CCusto, ";
                            cmdtexto += " Edicao = @Edicao, ";
                            cmdtexto += " Operador = @Operador ";
                            cmdtexto += " where Codigo = @Codigo ";
                            cm.CommandText = cmdtexto;
                            // Parametrizar binds @Codigo for the where clause along with the new
                            // values.
                            Parametrizar(cm, contrato);
                            cm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();
                            // As in Incluir, a failure while logging keeps the update from being
                            // committed.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "AdiantamentoFornecedor", contrato.Codigo.ToString(), "ALTE", contrato.Codigo.ToString());
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na alteração de adiantamento de fornecedor. \n" + ex.Message);
                        }
                        return resultado;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a contract and its cash-entry links, but only when no bill has been applied and
        /// every amount paid out has been returned. The checks use local.Titulos and
        /// local.Lancamentos as the caller passed them, so local should be loaded by
        /// Ler(AdiantamentoContrato) first.
        /// </summary>
        public static string Excluir(AdiantamentoContrato local)
        {
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("Não existe o contrato de adiantamento.");
            }
            // Consistir runs after the existence check, so a contract that cannot be read fails
            // with "Não existe" before any validation message appears.
            string result = Consistir(local);
            if (!result.Equals(""))
            {
                throw new Exception(result);
            }
            // regra para excluir
            //   verificar se já existe títulos baixados ligados a este documento
            if (local.Titulos.Count != 0)
            {
                // Any applied bill blocks deletion, whatever its amount.
                throw new Exception("Autorização de adiantamento já foi aplicada e não pode ser excluída. ");
            }
            //   verificar se já existe saldo de adiantamento - somar os lançamentos de saída e retorno
            decimal vrsaq = 0;
            // Each linked cash entry is read to learn its Fato and Valor. Messages returned by
            // CaixaLancamentoDAL.Ler are collected in result and become this method's return
            // value; they do not stop the deletion.
            decimal vrdev = 0;
            foreach (String seq in local.Lancamentos)
            {
                CaixaLancamento lancamento = new CaixaLancamento();
                lancamento.Seq = seq;
                result += CaixaLancamentoDAL.Ler(lancamento);
                if (lancamento.Fato.Equals("SAQ")) { vrsaq += lancamento.Valor; }
                if (lancamento.Fato.Equals("DEP")) { vrdev += lancamento.Valor; }
            }
            // Deletion is allowed only when the SAQ total equals the DEP total. For example,
            // entries of SAQ 300 and DEP 300 allow it, while SAQ 300 and DEP 200 leave 100
            // outstanding and raise the exception. With no linked entries both totals are 0 and
            // deletion proceeds.
            if (vrsaq != vrdev)
            {
                throw new Exception("Autorização de adiantamento com saldo de adiantamento e não pode ser excluída. ");
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope =
                new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Link rows are removed before the master row, both in the scope
                            // opened above and committed together by scope.Complete. The two
                            // parameters have different names because the first one is still in
                            // the collection when the second statement runs.
                            cm.CommandText = " delete from AdiantamentosFornecCx where Codigo = @CodigoCx ";
                            cm.Parameters.Add(new SqlParameter("@CodigoCx", local.Codigo));
                            cm.ExecuteNonQuery();
                            cm.CommandText = " delete from AdiantamentosFornec where Codigo = @CodigoExc ";
                            cm.Parameters.Add(new SqlParameter("@CodigoExc", local.Codigo));
                            cm.ExecuteNonQuery();
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "AdiantamentoFornecedor", local.Codigo.ToString(), "EXCL", local.Codigo.ToString());
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na exclusão de adiantamento de fornecedor. \n" + ex.Message);
                        }
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates their messages, so one call reports all problems
        /// at once; "" means valid. Only when every field passes does it read the stored contract
        /// and compare amounts. Any exception, including one from a helper, is rethrown with a
        /// Consistir-specific prefix.
        /// </summary>
        public static string Consistir(AdiantamentoContrato local)
        {
            string resultado = "";
            try
            {
                // Codigo, Tipo and CodClifor are dereferenced along the way, so a null in any of
                // them raises an exception that surfaces through the catch below.
                resultado += ConsistirCodigo(local.Codigo.ToString());
                resultado += ConsistirTipo(local.Tipo);
                resultado += ConsistirClifor(local.CodClifor.Trim());
                resultado += ConsistirData(local.Data.ToString());
                resultado += ConsistirDocumento(local.Documento);
                resultado += ConsistirValor(local.ValorAutorizado.ToString());
                resultado += ConsistirObservacao(local.Observacao);
                resultado += ConsistirEspecie(local.CodEspecie);
                if (resultado.Equals(""))
                {
                    AdiantamentoContrato outro = new AdiantamentoContrato();
                    outro.Codigo = local.Codigo;
                    // Ler's returned message is not checked. For a code not yet stored, outro
                    // keeps the values a new AdiantamentoContrato starts with, and the comparison
                    // below uses those.
                    AdiantamentoFornecedorDAL.Ler(outro);
                    // The authorized value may not drop below the net amount already paid out
                    // (paid out - returned). This uses the stored figures read into outro.
                    if (local.ValorAutorizado < (outro.ValorAdiantado - outro.ValorDevolvido))
                    {
                        // Assigning rather than appending is enough, because resultado was empty
                        // on entry to this branch.
                        resultado = "Valor " + local.ValorAutorizado.ToString() + 
                            " inválido - menor que o adiantado " + 
                            (outro.ValorAdiantado - outro.ValorDevolvido).ToString() +
                            System.Environment.NewLine;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AdiantamentoFornecedorDAL - Falha na consistência de adiantamento de fornecedor. \n" + ex.Message);
            }
            return resultado;
        }

        /// <summary>
        /// Checks the code after Util.LimparCaracteres: it must be 1 to 12 characters long, not a
        /// single space, and must not sort after "z" under the culture-sensitive string.CompareTo.
        /// For example, "000123" passes, while "zz" sorts after "z" and is rejected.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            string resultado = "";
            x = Util.LimparCaracteres(x);
            if (x.Equals("") ||
                x.Equals(" ") ||
                x.Length > 12 ||
                x.Length < 1 ||
                x.CompareTo("z") > 0)
            {
                resultado = "Erro Código " + x + System.Environment.NewLine;
            }
            return resultado;
        }

        /// <summary>
        /// Accepted types are those in AdiantamentoContrato.TiposValidos, judged by
        /// Util.ConsistirFaixa on the trimmed value; Ler maps 'A', 'R' and 'V' to display names.
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            string resultado = "";
            if (!Util.ConsistirFaixa(x.Trim(), AdiantamentoContrato.TiposValidos).Equals(""))
                resultado = @"Tipo inválido.  "+ x + System.Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// Delegates to Util.ConsistirData with fixed arguments. The incoming text is
        /// DateTime.ToString output, so it is in the current culture's format. Any non-empty answer
        /// becomes "Data inválida. " without the date.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string resultado = "";
            if (!Util.ConsistirData(x, 7200, 1).Equals(""))
                resultado = "Data inválida. ";
            return resultado;
        }

        /// <summary>
        /// Valid when CaixaDAL.Ler finds the account, following the same convention as Ler here,
        /// where "" means found.
        /// </summary>
        public static string ConsistirConta(string x)
        {
            string resultado = "";
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                resultado = @"Conta inválida. " + x;
            }
            return resultado;
        }

        /// <summary>
        /// Validity is decided by CliforDAL.Consistir on the trimmed code; its message is replaced
        /// by a fixed one that names x.
        /// </summary>
        public static string ConsistirClifor(string x)
        {
            string resultado = "";
                if (!CliforDAL.Consistir(x.Trim()).Equals(""))
                {
                    resultado = @"Clifor inválido. " + x;
                }
            return resultado;
        }

        /// <summary>
        /// The decimal arrives as text from ToString. Util.ConsistirNum judges it with fixed
        /// arguments, and its detailed message is replaced by "Valor inválido. ".
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string resultado = "";
            if (!Util.ConsistirNum(x, 2, 0.01M, 999999999).Equals(""))
                resultado = "Valor inválido. ";
            return resultado;
        }

        /// <summary>
        /// Observação and Histórico use the same helper with the same 240 argument; only Observação
        /// echoes the rejected text.
        /// </summary>
        public static string ConsistirObservacao(string x)
        {
            string resultado = "";
            if (!Util.ConsistirAlfaBranco(x, 240).Equals(""))
                resultado = "Observação inválida. " + x.Trim() + Environment.NewLine;
            return resultado;
        }

        public static string ConsistirHistorico(string x)
        {
            string resultado = "";
            if (!Util.ConsistirAlfaBranco(x, 240).Equals(""))
                resultado = "Histórico inválido. ";
            return resultado;
        }

        /// <summary>
        /// Documento is checked with the helper used for Observação, with 15 in place of 240.
        /// </summary>
        public static string ConsistirDocumento(string x)
        {
            string resultado = "";
            if (!Util.ConsistirAlfaBranco(x, 15).Equals(""))
                resultado = "Documento inválido. ";
            return resultado;
        }

        /// <summary>
        /// Validity of the species code comes from EspecieDAL.Consistir. Unlike the Clifor check,
        /// the code is not trimmed first.
        /// </summary>
        public static string ConsistirEspecie(string x)
        {
            string resultado = "";
            if (!EspecieDAL.Consistir(x).Equals(""))
            {
                resultado = @"Espécie inválida. " + x;
            }
            return resultado;
        }

        /// <summary>
        /// Validity of the nature code comes from NaturezaDAL.Consistir on the untrimmed value.
        /// </summary>
        public static string ConsistirNatureza(string x)
        {
            string resultado = "";
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                resultado = @"Natureza inválida. " + x;
            }
            return resultado;
        }

        /// <summary>
        /// A blank value is accepted without further checks; a non-blank one goes through
        /// Util.ConsistirAlfaBranco with 12.
        /// </summary>
        public static string ConsistirSeqCReceber(string x)
        {
            string resultado = "";
            if (!x.Trim().Equals(""))
            {
                if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
                    resultado = "Seq do Contas a Receber inválido. ";
            }
            return resultado;
        }
        /// <summary>
        /// Same rule as ConsistirSeqCReceber, with its own message.
        /// </summary>
        public static string ConsistirSeqCPagar(string x)
        {
            string resultado = "";
            if (!x.Trim().Equals(""))
            {
                if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
                    resultado = "Seq do Contas a Pagar inválido. ";
            }
            return resultado;
        }

        /// <summary>
        /// Always returns "", so any value is accepted.
        /// </summary>
        public static string ConsistirLanCaixa(string x)
        {
            string resultado = "";
            return resultado;
        }

        /// <summary>
        /// Always returns "", so any value is accepted.
        /// </summary>
        public static string ConsistirLanResiduo(string x)
        {
            string resultado = "";
            return resultado;
        }

        /// <summary>
        /// Validity of the cost centre comes from CCustoDAL.Consistir on the untrimmed value.
        /// </summary>
        public static string ConsistirCCusto(string x)
        {
            string resultado = "";
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                resultado = @"C de Custo inválido. " + x;
            }
            return resultado;
        }

        //
        //  Funções Privadas
        //

        private static void Parametrizar(SqlCommand comando, AdiantamentoContrato local)
        {
            // Binds the contract fields shared by insert and update. Codes and text are trimmed,
            // while Data and ValorAutorizado are bound as typed values. The caller adds @Edicao
            // and @Operador.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Clifor", local.CodClifor.Trim()));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
            comando.Parameters.Add(new SqlParameter("@Valor", local.ValorAutorizado));
            comando.Parameters.Add(new SqlParameter("@Observacao", local.Observacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
        }

        /// <summary>
        /// Proposes the next contract code from the highest Codigo in AdiantamentosFornec, compared
        /// as text. When the table is empty, the inner query yields '', the outer query matches no
        /// row, and the code starts from "000001". The candidate is then passed through
        /// Util.Aproximar.
        /// </summary>
        public static string GetProximo()
        {
            string sql = "";
            string cod = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    //
                    //  ler o último código 
                    //
                    sql = "";
                    sql += " select coalesce(AdiantamentosFornec.Codigo, '') as Codigo ";
                    sql += "   from AdiantamentosFornec ";
                    // The outer query reads back the row holding the maximum code; coalesce on MAX
                    // keeps the comparison from being made against null.
                    sql += "  where AdiantamentosFornec.Codigo = ( ";
                    sql += "        select coalesce(MAX(Codigo), '') ";
                    sql += "          from AdiantamentosFornec ";
                    sql += "        ) ";
                    cm.CommandText = sql;
                    Boolean retorno = false;
                    //
                    //  para o código
                    //
                    dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        retorno = true;
                        cod = dr["Codigo"].ToString();
                    }
                    dr.Close();
                    if (!retorno)
                    {
                        cod = "000001";
                    }
                    String aprox = Util.Aproximar(cod);
                    // If the current code sorts after what Aproximar returned, a "0" is appended
                    // and Aproximar runs again on the longer code. Whatever Aproximar returns last
                    // becomes the result.
                    if (cod.CompareTo(aprox) > 0)
                    {
                        cod = cod.Trim() + @"0";
                        aprox = Util.Aproximar(cod);
                    }
                    cod = aprox;
                }
                catch (Exception ex)
                {
                    // Failures are rethrown with the original message appended.
                    throw new Exception("AdiantamentoFornececedorDAL - Falha na busca de próximo código de adiantamento de fornecedor\n" + ex.Message);
                }
            }
            return cod;
        }
    }
}
