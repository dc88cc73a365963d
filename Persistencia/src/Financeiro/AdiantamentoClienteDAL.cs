/*
 * Reads, creates, changes and deletes customer advance contracts stored in AdiantamentosClientes,
 * along with their link tables to cash entries (AdiantamentosClientesCx) and to receivables
 * (AdiantamentosClientesCar). Ler fills an AdiantamentoContrato with the header row, totals
 * computed in SQL from the linked cash entries and applied receivables, and the lists of linked
 * titles and cash sequences. It returns an empty string when the contract exists, and each writer
 * uses it that way as an existence check before acting. Writers validate through Consistir where
 * they call it, then run their statements inside a TransactionScope with read-committed isolation
 * and a 60-second timeout. Incluir, Alterar and Excluir also log through LogDAL. Every Consistir
 * helper returns "" on success or a one-line message ending in a newline, so results can simply be
 * concatenated.
 */
using Modelo.Cadastro;
using Modelo.Financeiro;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
using System;
using System.Data.SqlClient;
using System.Transactions;
using Persistencia.Cadastro;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// All members except GetLargura and GetAltura are static. Each method opens its own connection
    /// from Parametro.Conexao, so calls share no state besides the database and Comum.CodOperador.
    /// That value is written as the operator on every insert and update and is sent as an empty
    /// string when null.
    /// </summary>
    public class AdiantamentoClienteDAL
    {
        /// <summary>
        /// Loads the contract whose Codigo is already set on contrato, overwriting its fields in
        /// place, then reloads Titulos and Lancamentos from the two link tables. Returns "" when
        /// the header row is found and a "does not exist" message otherwise. Any database or parse
        /// failure is rethrown with a prefix. The three readers run one after another on the same
        /// command and connection. Each reader is closed before the next ExecuteReader, because a
        /// SqlConnection without multiple active result sets allows only one open reader at a time.
        /// </summary>
        public static string Ler(AdiantamentoContrato contrato)
        {
            String Mensagem = "";
            // Declared outside the try so the finally block can close whichever reader is still
            // open when an exception interrupts the sequence of queries.
            SqlDataReader dr = null;

            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comando = conn.CreateCommand();
                comando.Connection = conn;

                try
                {
                    String sql = "";

                    // The inner joins to Clientes, Naturezas and CCustos mean a contract whose
                    // customer, nature or cost centre row is missing returns no row and is
                    // reported as nonexistent. A null Natureza or CCusto also fails its join,
                    // since null never equals a code.
                    sql += " select top 1 ";
                    sql += "   AdiantamentosClientes.Codigo, ";
                    sql += "   AdiantamentosClientes.Cliente as Clifor, ";
                    sql += "   Clientes.Nome as CliforNome, ";
                    sql += "   coalesce(AdiantamentosClientes.Datta, getdate()) as Datta, ";
                    sql += "   coalesce(AdiantamentosClientes.OperadorAutorizacao, '') as OperadorAutorizacao, ";
                    sql += "   coalesce(AdiantamentosClientes.Valor, 0) as Valor, ";
                    sql += "   coalesce(AdiantamentosClientes.Saldo, 0) as SaldoGravado, ";
                    sql += "   coalesce(AdiantamentosClientes.Observacao, '') as Observacao, ";
                    sql += "   coalesce(AdiantamentosClientes.Natureza, '') as Natureza,";
                    sql += "   coalesce(Naturezas.Nome, '') as NaturezaNome, ";
                    sql += "   AdiantamentosClientes.CCusto, ";
                    sql += "   CCustos.Nome as CCustoNome, ";
                    sql += "   AdiantamentosClientes.Edicao, ";
                    sql += "   AdiantamentosClientes.Operador, ";
                    sql += "   AdiantamentosClientes.Aplicacao, ";
                    sql += "   case ";
                    sql += "     when AdiantamentosClientes.Aplicacao = 'S' then 'Sim' ";
                    sql += "     when AdiantamentosClientes.Aplicacao = 'N' then 'Não' ";
                    sql += "     else AdiantamentosClientes.Aplicacao ";
                    sql += "   end as AplicacaoNome, ";
                    // Vr Adiantado sums the linked cash entries with Fato 'DEP', and Vr Devolvido
                    // those with Fato 'SAQ'. Coalesce turns "no linked entries" into 0 instead of
                    // null, so the decimal.Parse calls below always get a number.
                    sql += " coalesce((select sum(CaixaLancamentos.Valor) ";
                    sql += "             from CaixaLancamentos, AdiantamentosClientesCx ";
                    sql += "            where AdiantamentosClientesCX.Codigo = AdiantamentosClientes.Codigo ";
                    sql += "              and CaixaLancamentos.Seq  = AdiantamentosClientesCx.SeqLanCaixa ";
                    sql += "              and CaixaLancamentos.Fato = 'DEP' ";
                    sql += "         ), 0) as 'Vr Adiantado', ";
                    sql += " coalesce((select sum(CaixaLancamentos.Valor) ";
                    sql += "             from CaixaLancamentos, AdiantamentosClientesCx ";
                    sql += "            where AdiantamentosClientesCX.Codigo = AdiantamentosClientes.Codigo ";
                    sql += "              and CaixaLancamentos.Seq  = AdiantamentosClientesCx.SeqLanCaixa ";
                    sql += "              and CaixaLancamentos.Fato = 'SAQ' ";
                    sql += "         ), 0) as 'Vr Devolvido', ";
                    // Vr Aplicado sums the VrAplicado stored on the link rows, the same value the
                    // applied receivables loaded further down use.
                    sql += " coalesce((select sum(AdiantamentosClientesCar.VrAplicado) ";
                    sql += "             from AdiantamentosClientesCar, CReceber ";
                    sql += "            where AdiantamentosClientesCar.Codigo = AdiantamentosClientes.Codigo ";
                    sql += "              and CReceber.Seq = AdiantamentosClientesCar.SeqCReceber ";
                    sql += "         ), 0) as 'Vr Aplicado', ";
                    // Saldo is computed fresh as Valor minus deposits plus withdrawals. Example:
                    // Valor 1000, deposits 600, withdrawals 100 gives 1000 - 600 + 100 = 500. The
                    // subqueries repeat those of Vr Adiantado and Vr Devolvido, so any change to
                    // one must be made to both.
                    sql += " coalesce(AdiantamentosClientes.Valor, 0) - ";
                    sql += "          coalesce((select sum(CaixaLancamentos.Valor) ";
                    sql += "                      from CaixaLancamentos, AdiantamentosClientesCx ";
                    sql += "                     where AdiantamentosClientesCX.Codigo = AdiantamentosClientes.Codigo ";
                    sql += "                       and CaixaLancamentos.Seq  = AdiantamentosClientesCx.SeqLanCaixa ";
                    sql += "                       and CaixaLancamentos.Fato = 'DEP' ";
                    sql += "                   ), 0) + ";
                    sql += "          coalesce((select sum(CaixaLancamentos.Valor) ";
                    sql += "                      from CaixaLancamentos, AdiantamentosClientesCx ";
                    sql += "                     where AdiantamentosClientesCX.Codigo = AdiantamentosClientes.Codigo ";
                    sql += "                       and CaixaLancamentos.Seq  = AdiantamentosClientesCx.SeqLanCaixa ";
                    sql += "                       and CaixaLancamentos.Fato = 'SAQ' ";
                    sql += "                   ), 0) ";
                    sql += "                   as Saldo ";
                    sql += "  from AdiantamentosClientes, Clientes, Naturezas, CCustos ";
                    sql += "  where AdiantamentosClientes.Codigo = @Codigo ";
                    sql += "    and Clientes.Codigo = AdiantamentosClientes.Cliente ";
                    sql += "    and CCustos.Codigo = AdiantamentosClientes.CCusto ";
                    sql += "    and Naturezas.Codigo = AdiantamentosClientes.Natureza ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));

                    dr = comando.ExecuteReader();

                    Boolean ok = false;
                    // With top 1 this loop runs at most once; ok only records whether the header
                    // row was found.
                    while (dr.Read())
                    {
                        ok = true;
                        contrato.Codigo = dr["Codigo"].ToString();
                        contrato.CodClifor = dr["Clifor"].ToString();
                        contrato.CliforNome = dr["CliforNome"].ToString();
                        // Numbers and the date are converted via ToString and then parsed back in
                        // the same process culture. Datta falls back to the server's current date
                        // when null, and the numeric columns fall back to 0.
                        contrato.Data = DateTime.Parse(dr["Datta"].ToString());
                        contrato.CodOperadorAutorizacao = dr["OperadorAutorizacao"].ToString();
                        contrato.ValorAutorizado = decimal.Parse(dr["Valor"].ToString());
                        contrato.ValorAdiantado = decimal.Parse(dr["Vr Adiantado"].ToString());
                        contrato.ValorDevolvido = decimal.Parse(dr["Vr Devolvido"].ToString());
                        contrato.ValorAplicado = decimal.Parse(dr["Vr Aplicado"].ToString());
                        contrato.Saldo = decimal.Parse(dr["Saldo"].ToString());
                        contrato.Observacao = dr["Observacao"].ToString().Trim();
                        contrato.CodNatureza = dr["Natureza"].ToString();
                        contrato.NaturezaNome = dr["NaturezaNome"].ToString();
                        contrato.CodCCusto = dr["CCusto"].ToString();
                        contrato.CCustoNome = dr["CCustoNome"].ToString();
                        // Status starts as open and is switched to closed only when the authorised
                        // value has been fully applied to receivables and also equals the net cash
                        // paid out. Example: Valor 1000, applied 1000, deposits 1100, withdrawals
                        // 100 gives 1000 = 1000 and 1000 = 1100 - 100, so "F". With only 900
                        // applied it stays "A".
                        contrato.Status = "A";
                        contrato.StatusNome = "Aberto";
                        if (contrato.ValorAutorizado == contrato.ValorAplicado
                                         && contrato.ValorAutorizado == (contrato.ValorAdiantado - contrato.ValorDevolvido))
                        {
                            contrato.Status = "F";
                            contrato.StatusNome = "Fechado";
                        }
                    }

                    // When no header row is found, the contract keeps whatever values it held on
                    // entry. Its title and cash lists are still cleared and reloaded from the link
                    // tables below by the same code.
                    if (!ok)
                    {
                        Mensagem = "Não existe o adiantamento de cliente ";
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }

                    // Titulos
                    contrato.Titulos.Clear();

                    sql = "";
                    sql += " select ";
                    sql += "   AdiantamentosClientesCar.SeqCReceber, ";
                    sql += "   coalesce(AdiantamentosClientesCar.Transacao, '') as Transacao, ";
                    sql += "   coalesce(AdiantamentosClientesCar.VrAplicado, 0) as VrAplicado ";
                    sql += "  from AdiantamentosClientesCar ";
                    sql += "  where AdiantamentosClientesCar.Codigo = @CodigoCar ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@CodigoCar", contrato.Codigo));

                    dr = comando.ExecuteReader();

                    while (dr.Read())
                    {
                        AdiantamentoTitulo titulo = new AdiantamentoTitulo();
                        titulo.SeqTitulo = dr["SeqCReceber"].ToString();
                        titulo.SeqTransacao = dr["Transacao"].ToString();
                        titulo.ValorAplicado = decimal.Parse(dr["VrAplicado"].ToString());
                        contrato.Titulos.Add(titulo);
                    }

                    if (dr != null)
                    {
                        dr.Close();
                    }

                    // Lançamentos
                    contrato.Lancamentos.Clear();

                    // Lancamentos receives only the cash-entry sequence numbers. Excluir later
                    // loads each one through CaixaLancamentoDAL to learn its Fato and Valor.
                    sql = "";
                    sql += " select ";
                    sql += "   AdiantamentosClientesCx.SeqLanCaixa ";
                    sql += "  from AdiantamentosClientesCx ";
                    sql += "  where AdiantamentosClientesCx.Codigo = @CodigoCx ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@CodigoCx", contrato.Codigo));

                    dr = comando.ExecuteReader();

                    while (dr.Read())
                    {
                        contrato.Lancamentos.Add(dr["SeqLanCaixa"].ToString());
                    }

                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                catch (Exception e)
                {
                    // Callers see a plain Exception whose message is this prefix followed by the
                    // original message text.
                    throw new Exception("AdiantamentoClienteDAL - Falha na leitura de adiantamento. " + e.Message);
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
                // Reached only when no exception was thrown; "" here means the contract was found
                // and loaded.
                return Mensagem;
            }
        }

        /// <summary>
        /// Ler o contrato associado ao lançamento de caixa. (Método criado para a origem dos lançamentos de caixa).
        /// </summary>
        /// <param name="seq">Seq. do Lançamento no Caixa.</param>
        public static string LerViaLancamento(string seq)
        {
            // Unlike Ler, the string returned here is the code of the contract linked to the cash
            // entry, and "" means no link exists. A cash entry linked to several contracts yields
            // just one of them, because of top 1 with no ordering.
            String Mensagem = "";
            SqlDataReader dr = null;

            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comando = conn.CreateCommand();
                comando.Connection = conn;

                try
                {
                    String sql = "";

                    sql += " select top 1 ";
                    sql += "   AdiantamentosClientesCx.Codigo ";
                    sql += "  from AdiantamentosClientesCx ";
                    sql += "  where AdiantamentosClientesCx.SeqLanCaixa = @Seq ";

                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@Seq", seq));

                    dr = comando.ExecuteReader();

                    while (dr.Read())
                    {
                        // Runs at most once because of top 1; Mensagem carries the found code, not
                        // an error text.
                        Mensagem = dr["Codigo"].ToString();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("AdiantamentoClienteDAL - Falha na leitura de adiantamento via lancamento. " + e.Message);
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

               return Mensagem;
            }
        }

        /// <summary>
        /// Builds a throwaway contract, so the caller gets only the found/not-found result and the
        /// loaded values are discarded. Each writer below relies on this: "" means the contract
        /// exists, and anything else means it is missing.
        /// </summary>
        public static string Ler(string codigo)
        {
            AdiantamentoContrato contrato = new AdiantamentoContrato();
            contrato.Codigo = codigo;
            return Ler(contrato);
        }

        /// <summary>
        /// Validates, refuses an existing code, then inserts the header row with Empresa '001',
        /// Saldo equal to Valor, Aplicacao 'N' and an Edicao timestamp, and logs "INCL". Validation
        /// failures and duplicates throw before any transaction is opened. Returns "" on success.
        /// </summary>
        public static string Incluir(AdiantamentoContrato contrato)
        {
            string Mensagem = Consistir(contrato);

            if (!Mensagem.Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Erros detectados.\n" + Mensagem);
            }

            // Ler returns "" when the code is already stored, so an empty result here means a
            // duplicate and the insert is refused.
            if (Ler(contrato.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Já existe o adiantamento.");
            }

            // Unless Complete is called, the TransactionScope rolls back work on connections
            // enlisted in it. A failure after ExecuteNonQuery, for example in LogDAL.Incluir,
            // therefore leaves the insert undone. The connection is opened inside the scope so
            // that it enlists.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Garantir que a data seja apenas Data, sem hora.
                            contrato.Data = DateTime.Parse(contrato.Data.ToShortDateString());

                            string sql = "";
                            comando.CommandText =
                            sql += "  insert into AdiantamentosClientes ( ";

                            sql += " Empresa, ";
                            sql += " Codigo, ";
                            sql += " Cliente, ";
                            sql += " Datta, ";
                            sql += " OperadorAutorizacao, ";
                            sql += " Valor, ";
                            sql += " Saldo, ";
                            sql += " Observacao, ";
                            sql += " Natureza, ";
                            sql += " CCusto, ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " Aplicacao ";
                            sql += " ) Values ( ";
                            // The same @Valor parameter fills both Valor and Saldo, so a new
                            // contract starts with its whole authorised value as its stored
                            // balance.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @Clifor, ";
                            sql += " @Datta, ";
                            sql += " @CodOperador, ";
                            sql += " @Valor, ";
                            sql += " @Valor, ";
                            sql += " @Observacao, ";
                            sql += " @Natureza, ";
                            sql += " @CCusto, ";
                            // Edicao is an inline 16-character local timestamp in yyyyMMddHHmmssff
                            // form, from year down to hundredths of a second. The same pattern is
                            // used by every writer in this class.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @CodOperador, ";
                            sql += " 'N' ) ";

                            string SQL = sql;

                            comando.CommandText = SQL;

                            // Parametrizar supplies @Codigo, @Clifor, @Datta, @Valor, @Observacao,
                            // @Natureza and @CCusto from the contract. @CodOperador is added
                            // separately because it comes from Comum rather than from the
                            // contract.
                            Parametrizar(comando, contrato);
                            comando.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));
                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "AdiantamentoCliente", contrato.Codigo.ToString(), "INCL", contrato.Codigo.ToString());

                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("AdiantamentoClienteDAL - Falha na inclusão de adiantamento " + e.Message);
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Links an existing cash entry to a contract by inserting an AdiantamentosClientesCx row.
        /// Once linked, that entry's value counts toward Vr Adiantado or Vr Devolvido in Ler,
        /// according to its Fato. Throws when the contract is missing, since Ler then returns a
        /// message. Writes no log entry. Returns "" on success.
        /// </summary>
        public static string IncluirRemessa(string contrato, string seqLancamento)
        {
            if (!Ler(contrato).Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Não existe o contrato.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into AdiantamentosClientesCx ( ";
                            sql += " Empresa, ";
                            sql += " Codigo, ";
                            sql += " SeqLanCaixa, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            sql += " ) values ( ";
                            sql += " '001', ";
                            sql += " @Contrato, ";
                            sql += " @SeqLanCaixa, ";
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @CodOperador ";
                            sql += " )";

                            comando.CommandText = sql;
                            comando.Parameters.Clear();
                            comando.Parameters.Add(new SqlParameter("@Contrato", contrato));
                            comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", seqLancamento));
                            comando.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));
                            comando.ExecuteNonQuery();

                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("AdiantamentoClienteDAL - Falha na inclusão de remessa de adiantamento de cliente. \n" + e.Message);
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Records that part of the advance was applied to a receivable by inserting an
        /// AdiantamentosClientesCar row keyed by titulo.Codigo and titulo.SeqTitulo. Its VrAplicado
        /// then adds into Vr Aplicado in Ler and can bring the contract to status "F". Transacao is
        /// written as null. Throws when the contract does not exist.
        /// </summary>
        public static string IncluirTitulo(AdiantamentoTitulo titulo)
        {
            if (!Ler(titulo.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Não existe o contrato.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into AdiantamentosClientesCar ( ";
                            sql += " Empresa, ";
                            sql += " Codigo, ";
                            sql += " SeqCReceber, ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " Transacao, ";
                            sql += " VrAplicado ";
                            sql += " ) values ( ";
                            sql += " '001', ";
                            sql += " @Contrato, ";
                            sql += " @SeqCReceber, ";
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @CodOperador, ";
                            sql += " null, ";
                            sql += " @VrAplicado ";
                            sql += " )";

                            comando.CommandText = sql;
                            comando.Parameters.Clear();
                            comando.Parameters.Add(new SqlParameter("@Contrato", titulo.Codigo));
                            comando.Parameters.Add(new SqlParameter("@SeqCReceber", titulo.SeqTitulo));
                            comando.Parameters.Add(new SqlParameter("@VrAplicado", titulo.ValorAplicado));
                            comando.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));
                            comando.ExecuteNonQuery();

                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("AdiantamentoFornecedorDAL - Falha na inclusão de título aplicado de adiantamento de cliente. \n" + e.Message);
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Revalidates and requires the contract to exist, then updates date, value, observation,
        /// document, nature, cost centre, Edicao and operator. The customer, Saldo and Aplicacao
        /// columns are left untouched. Consistir includes the check that the new value is not below
        /// the net cash already paid out. Returns "" on success.
        /// </summary>
        public static string Alterar(AdiantamentoContrato contrato)
        {
            string Mensagem = Consistir(contrato);
            if (!Mensagem.Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Erros detectados.\n" + Mensagem);
            }

            if (!Ler(contrato.Codigo).Equals(""))
            {
                throw new Exception("AdiantamentoClienteDAL - Não existe o contrato.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Garantir que a data seja apenas Data, sem hora.
                            contrato.Data = DateTime.Parse(contrato.Data.ToShortDateString());

                            string sql = "";
                            sql += " update AdiantamentosClientes set ";
                            sql += " Datta = @Datta, ";
                            sql += " Valor = @Valor, ";
                            sql += " Observacao = @Observacao, ";
                            sql += " Documento = @Documento, ";
                            sql += " Natureza = @Natureza, ";
                            sql += " CCusto = @CCusto, ";
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @CodOperador ";
                            sql += " where Codigo = @Codigo ";

                            comando.CommandText = sql;
                            Parametrizar(comando, contrato);
                            comando.Parameters.Add(new SqlParameter("@CodOperador", Comum.CodOperador ?? ""));
                            // Documento is added here because Parametrizar does not supply it; a
                            // null document is sent as an empty string. The where clause uses
                            // Parametrizar's trimmed, uppercased @Codigo.
                            comando.Parameters.Add(new SqlParameter("@Documento", contrato.Documento ?? ""));
                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "AdiantamentoCliente", contrato.Codigo.ToString(), "ALTE", contrato.Codigo.ToString());
                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            Mensagem = "Falha";
                            throw new Exception("AdiantamentoClienteDAL - Falha na alteração de adiantamento. " + e.Message);
                        }

                        return Mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a contract only when it exists, passes Consistir, has no applied titles in
        /// local.Titulos, and its linked cash entries net to zero. The title and cash lists are
        /// taken from local, not reread, so the caller must have loaded local, for example through
        /// Ler(AdiantamentoContrato).
        /// </summary>
        public static string Excluir(AdiantamentoContrato local)
        {
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("Não existe o contrato de adiantamento.");
            }

            string Mensagem = Consistir(local);

            if (!Mensagem.Equals(""))
            {
                throw new Exception(Mensagem);
            }

            // Verificar se já foi aplicado algum título do autorizado...
            if (local.Titulos.Count != 0)
            {
                throw new Exception("Autorização de adiantamento já foi aplicada e não pode ser excluída. ");
            }

            // Primeiro: Verificar se tem o adiantamento com saldo...
            decimal adiantado = 0;
            decimal devolvido = 0;

            // Each linked cash entry is reloaded through CaixaLancamentoDAL.Ler. Its returned text
            // is appended to Mensagem, which becomes this method's return value. Example: deposits
            // of 500 with withdrawals of 500 pass; deposits of 500 with withdrawals of 300 leave
            // 200 outstanding and throw.
            foreach (String seq in local.Lancamentos)
            {
                CaixaLancamento cl = new CaixaLancamento();
                cl.Seq = seq;

                Mensagem += CaixaLancamentoDAL.Ler(cl);
                // Entries whose Fato is neither SAQ nor DEP are left out of both totals.
                if (cl.Fato.Equals("SAQ")) devolvido += cl.Valor;
                if (cl.Fato.Equals("DEP")) adiantado += cl.Valor;
            }

            if (devolvido != adiantado)
            {
                throw new Exception("Autorização de adiantamento com saldo de adiantamento e não pode ser excluída. ");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";

                            // Ordem importa, caso contrario dispara erro de integralizade de dados...
                            sql = " delete from AdiantamentosClientesCx where Codigo = @CodigoCx ";
                            // Only the cash links and the header row are deleted. Receivable links
                            // need no delete, because a non-empty Titulos was already refused
                            // above.
                            comando.CommandText = sql;
                            comando.Parameters.Add(new SqlParameter("@CodigoCx", local.Codigo));
                            comando.ExecuteNonQuery();

                            // The command's parameters are not cleared between statements, so
                            // @CodigoCx is still present. The second statement therefore needs a
                            // different name, @CodigoExc, to avoid adding a duplicate parameter.
                            sql = " delete from AdiantamentosClientes where Codigo = @CodigoExc ";
                            comando.CommandText = sql;
                            comando.Parameters.Add(new SqlParameter("@CodigoExc", local.Codigo));
                            comando.ExecuteNonQuery();

                            // Log
                            LogDAL.Incluir(Comum.CodOperador, "AdiantamentoCliente", local.Codigo.ToString(), "EXCL", local.Codigo.ToString());

                            transacao.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("AdiantamentoClienteDAL - Falha na exclusão de adiantamento. " + e.Message);
                        }

                        return Mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates the messages, so the caller sees all problems at
        /// once. Because ConsistirCodigo runs twice, a bad code is reported twice. A null string
        /// field throws at Trim and is rethrown wrapped with the prefix below.
        /// </summary>
        public static string Consistir(AdiantamentoContrato local)
        {
            String Mensagem = "";
            try
            {
                Mensagem += ConsistirCodigo(local.Codigo.ToString());
                Mensagem += ConsistirTipo(local.Tipo.Trim());
                Mensagem += ConsistirClifor(local.CodClifor.Trim());
                Mensagem += ConsistirData(local.Data.ToString());
                Mensagem += ConsistirCodigo(local.Codigo.ToString());
                Mensagem += ConsistirDocumento(local.Documento);
                Mensagem += ConsistirValor(local.ValorAutorizado.ToString());
                Mensagem += ConsistirTexto(local.Texto);
                Mensagem += ConsistirObservacao(local.Observacao);
                Mensagem += ConsistirEspecie(local.CodEspecie);

                // Aqui, consistir se o valor informado é menor que o adiantado, não permitir a mudança...
                if (Mensagem.Equals(""))
                {
                    // Reading into a fresh object leaves local untouched, and Ler's return value
                    // is ignored. A code with no stored row is therefore compared against the
                    // fresh object's initial values. Example: stored deposits 800 and withdrawals
                    // 200 give a net of 600. A ValorAutorizado of 500 fails with "Valor 500
                    // inválido - menor que o adiantado 600", while 600 or more passes.
                    AdiantamentoContrato c = new AdiantamentoContrato();
                    c.Codigo = local.Codigo;
                    Ler(c);

                    if (local.ValorAutorizado < 
                                            (c.ValorAdiantado - c.ValorDevolvido))
                    {
                        // This branch runs only when Mensagem is still empty, so plain assignment
                        // loses no earlier message.
                        Mensagem = "Valor " + local.ValorAutorizado + " inválido - menor que o adiantado " +
                                    (c.ValorAdiantado - c.ValorDevolvido) + System.Environment.NewLine;
                    }
                }

                return Mensagem;
            }
            catch (Exception e)
            {
                throw new Exception("AdiantamentoClienteDAL - Falha na consistência de adiantamento. " + e.Message);
            }
        }

        /// <summary>
        /// Every Consistir helper below follows one pattern. A non-empty reply from the underlying
        /// check means failure; its text is discarded and a fixed message naming the rejected
        /// value, plus a newline, is returned instead.
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfa(x, 12).Equals(""))
                Mensagem = "Código inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        /// <summary>
        /// TiposValidos from AdiantamentoContrato is passed to ConsistirFaixa as the allowed set. x
        /// is trimmed here even though Consistir has already trimmed it.
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirFaixa(x.Trim(), AdiantamentoContrato.TiposValidos).Equals(""))
                Mensagem = "Tipo inválido.  " + x + System.Environment.NewLine;
            return Mensagem;
        }

        /// <summary>
        /// The accepted operations are supplied inline as the string "AD|AP", rather than from a
        /// constant as in ConsistirTipo.
        /// </summary>
        public static string ConsistirOperacao(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirFaixa(x.Trim(), "AD|AP").Equals(""))
                Mensagem = "Operação inválida.  " + x + System.Environment.NewLine;
            return Mensagem;
        }

        /// <summary>
        /// Consistir passes Data.ToString(), so the check receives the current culture's
        /// date-and-time text.
        /// </summary>
        public static string ConsistirData(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirData(x, 7200, 1).Equals(""))
                Mensagem = "Data inválida. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        /// <summary>
        /// CaixaDAL.Ler is treated with the same convention as Ler here: "" means the account
        /// exists, and anything else makes it invalid.
        /// </summary>
        public static string ConsistirCaixa(string x)
        {
            String Mensagem = "";
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                Mensagem = "Conta inválida. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// Trims the code before delegating to CliforDAL.Consistir; a null code throws at Trim.
        /// </summary>
        public static string ConsistirClifor(string x)
        {
            String Mensagem = "";
            if (!CliforDAL.Consistir(x.Trim()).Equals(""))
            {
                Mensagem = "Clifor inválido. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// Consistir passes ValorAutorizado.ToString(), so the text is in the current culture's
        /// decimal format. The bounds 0.01 and 999999999 are handed to ConsistirNum.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0.01M, 999999999).Equals(""))
                Mensagem = "Valor inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirTexto(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals(""))
                Mensagem = "Código de texto inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirObservacao(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 240).Equals(""))
                Mensagem = "Observação inválida. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirHistorico(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 240).Equals(""))
                Mensagem = "Histórico inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirDocumento(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals(""))
                Mensagem = "Documento inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirArquivo(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals(""))
                Mensagem = "Arquivo inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirTic(string x)
        {
            String Mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 2).Equals(""))
                Mensagem = "Tic marcador inválido. " + x + System.Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirEspecie(string x)
        {
            String Mensagem = "";
            if (!EspecieDAL.Consistir(x).Equals(""))
            {
                Mensagem = "Espécie inválida. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        public static string ConsistirNatureza(string x)
        {
            String Mensagem = "";
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                Mensagem = "Natureza inválida. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// A blank sequence is accepted without further checks; only a non-blank value reaches
        /// ConsistirAlfaBranco. A null value throws at Trim.
        /// </summary>
        public static string ConsistirSeqCReceber(string x)
        {
            string Mensagem = "";
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals(""))
                    Mensagem = "Seq do Contas a Receber inválido. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// Same rule as ConsistirSeqCReceber, with its own message for the payables sequence.
        /// </summary>
        public static string ConsistirSeqCPagar(string x)
        {
            String Mensagem = "";
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals(""))
                    Mensagem = "Seq do Contas a Pagar inválido. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// ConsistirLanCaixa and ConsistirLanResiduo both return "" for any input.
        /// </summary>
        public static string ConsistirLanCaixa(string x)
        {
            String Mensagem = "";
            return Mensagem;
        }
        public static string ConsistirLanResiduo(string x)
        {
            String Mensagem = "";
            return Mensagem;
        }

        public static string ConsistirCCusto(string x)
        {
            String Mensagem = "";
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                Mensagem = "C de Custo inválido. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// Runs the same cost-centre check, with the same message, as ConsistirCCusto.
        /// </summary>
        public static string ConsistirSeJaFoiUsado(string x)
        {
            String Mensagem = "";
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                Mensagem = "C de Custo inválido. " + x + System.Environment.NewLine;
            }
            return Mensagem;
        }

        /// <summary>
        /// Returns a fixed listing query over the Adiantamentos table's Seq, Tipo, Operacao,
        /// Clifor, Datta and Valor columns, with no filter or ordering.
        /// </summary>
        public static string GetQuery()
        {
            return " select Seq, Tipo, Operacao, Clifor, Datta, Valor from Adiantamentos ";
        }

        /// <summary>
        /// GetLargura and GetAltura are instance methods, unlike the rest of the class, so they
        /// need an AdiantamentoClienteDAL object; they return the fixed values 230 and 300.
        /// </summary>
        public int GetLargura() { return 230; }

        public int GetAltura() { return 300; }

        /// <summary>
        /// GetTelaPermissao and GetNome return fixed names: the permission screen identifier and
        /// the display name.
        /// </summary>
        public static string GetTelaPermissao() { return "fmAdiantamentos"; }

        public static string GetNome() { return "Adiantamentos"; }

        /// <summary>
        /// Adds the parameters shared by Incluir and Alterar. Codigo is trimmed and uppercased, so
        /// " ab1" is sent as "AB1". Any null string field throws NullReferenceException here; both
        /// callers run this inside their try, so the error comes back wrapped.
        /// </summary>
        private static void Parametrizar(SqlCommand comando, AdiantamentoContrato local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim().ToUpper()));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Clifor", local.CodClifor.Trim()));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
            comando.Parameters.Add(new SqlParameter("@Valor", local.ValorAutorizado));
            comando.Parameters.Add(new SqlParameter("@Observacao", local.Observacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
        }

        /// <summary>
        /// Finds the highest stored code and passes it through Servico.Util.Aproximar to produce
        /// the suggested next code. MAX compares codes as text, so "000010" beats "000009" only
        /// because both have the same width. Nothing is inserted or reserved here.
        /// </summary>
        public static string GetProximo()
        {
            string proximo = "";

            SqlDataReader dr = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comando = conn.CreateCommand();
                comando.Connection = conn;

                try
                {
                    String sql = "";

                    // The outer select returns the row equal to the maximum. On an empty table MAX
                    // yields '', which matches no row unless some row has an empty code, so ok
                    // stays false.
                    sql += " select coalesce(AdiantamentosClientes.Codigo, '') as Codigo ";
                    sql += "   from AdiantamentosClientes ";
                    sql += "  where AdiantamentosClientes.Codigo = ( ";
                    sql += "        select coalesce(MAX(Codigo), '') ";
                    sql += "          from AdiantamentosClientes ";
                    sql += "        ) ";

                    comando.CommandText = sql;

                    Boolean ok = false;
                    dr = comando.ExecuteReader();
                    while (dr.Read())
                    {
                        ok = true;
                        proximo = dr["Codigo"].ToString();
                    }

                    // Closed explicitly because this method has no finally. On an exception the
                    // using block still disposes the connection.
                    dr.Close();

                    // With no rows the code starts from "000001" before going through Aproximar
                    // like any other value.
                    if (!ok)
                    {
                        proximo = "000001";
                    }

                    string aprox = Servico.Util.Aproximar(proximo);
                    // If the current code sorts after Aproximar's result, a "0" is appended to the
                    // trimmed code and Aproximar runs again on that longer text. The second result
                    // is used without another comparison.
                    if (proximo.CompareTo(aprox) > 0)
                    {
                        proximo = proximo.Trim() + "0";
                        aprox = Servico.Util.Aproximar(proximo);
                    }
                    proximo = aprox;
                }
                catch (Exception e)
                {
                    throw new Exception("AdiantamentoClienteDAL - Falha na busca de próximo código de adiantamento de cliente\n" + e.Message);
                }
            }
            return proximo;
        }
    }
}
