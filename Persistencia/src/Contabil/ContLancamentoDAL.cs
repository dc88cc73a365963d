/*
 * Reads, validates, inserts, deletes and updates accounting entries in the Lancamentos table, and
 * keeps the monthly SaldosCont balances in step for each entry's accounts and all of their parent
 * accounts. Incluir validates through Consistir, resolves account codes to Seqs, takes the next
 * Numero in the lot, inserts the row and posts both sides through EfetivarADebito and
 * EfetivarACredito inside one TransactionScope. Excluir first reloads the stored entry with Ler,
 * deletes it and runs the same posting routines with operation "E"; Alterar chains Excluir and
 * Incluir. Problems come back as a returned message string, empty on success, or as an exception
 * whose message starts with the class name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Contabil
{
    /// <summary>
    /// Holds no state. Ler, Incluir and Excluir each open their own connection from
    /// Modelo.Cadastro.Parametro.Conexao, and the two posting routines work on the connection and
    /// command their caller passes in.
    /// </summary>
    public class ContLancamentoDAL
    {

        /// <summary>
        /// Loads one entry into local. It looks the entry up by Seq when Seq is non-zero, and
        /// otherwise by Plano, Datta, Lote and Numero, then overwrites every mapped field with the
        /// stored values. Returns "" when a row is found and "Não Existe" when none is; database or
        /// parse failures surface as an exception. Excluir relies on this overwrite so that it
        /// reverses the amounts actually stored.
        /// </summary>
        public static string Ler(Modelo.Contabil.ContLancamento local)
        {
            string msg = "";
            SqlDataReader result = null;

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Lancamentos.Seq, ";
                    sql += " Lancamentos.Plano,  ";
                    sql += " Lancamentos.Datta, ";
                    sql += " Lancamentos.Lote, ";
                    sql += " Lancamentos.Numero, ";
                    sql += " coalesce(Lancamentos.ContaDebito, '') as ContaDebito, ";
                    // Each account Seq is turned into its Codigo and Nome by a subquery. coalesce
                    // yields '' when the entry has no account on that side or when the Seq matches
                    // no row in Contas.
                    sql += " coalesce((select Codigo from Contas where Contas.Seq = Lancamentos.ContaDebito), '') as ContaDebitoCodigo, ";
                    sql += " coalesce((select Nome from Contas where Contas.Seq = Lancamentos.ContaDebito), '') as ContaDebitoNome, ";
                    sql += " coalesce(Lancamentos.ContaCredito, '') as ContaCredito, ";
                    sql += " coalesce((select Codigo from Contas where Contas.Seq = Lancamentos.ContaCredito), '') as ContaCreditoCodigo, ";
                    sql += " coalesce((select Nome from Contas where Contas.Seq = Lancamentos.ContaCredito), '') as ContaCreditoNome, ";
                    sql += " Lancamentos.Valor, ";
                    sql += " Lancamentos.Texto, ";
                    sql += " Lancamentos.Historico, ";
                    sql += " Lancamentos.TipoFechamento, ";
                    sql += " Lancamentos.DattaReferencia, ";
                    sql += " Lancamentos.Documento, ";
                    sql += " Lancamentos.Especie, ";
                    sql += " Especies.Nome as EspecieNome, ";
                    sql += " coalesce(Lancamentos.FiltroGerador, '') as FiltroGerador, ";
                    sql += " Lancamentos.Tic, ";
                    sql += " Lancamentos.TicInterno, ";
                    sql += " Lancamentos.Natureza, ";
                    sql += " Naturezas.Nome as NaturezaNome, ";
                    sql += " Lancamentos.Arquivo, ";
                    sql += " Lancamentos.Transacao, ";
                    sql += " Lancamentos.Padrao, ";
                    sql += " coalesce(Lancamentos.SeqMV, '') as SeqMV, ";
                    sql += " coalesce(Lancamentos.SeqCaixaLanc, '') as SeqCaixaLanc, ";
                    sql += " coalesce(Lancamentos.SeqDepreciacao, '') as SeqDepreciacao, ";
                    sql += " coalesce(Lancamentos.SeqAdiantamento,'') as SeqAdiantamento, ";
                    sql += " Lancamentos.CCusto ";
                    // Naturezas and Especies are inner-joined through the where clause. An entry
                    // whose Natureza or Especie code has no row in those tables is therefore not
                    // returned, and Ler reports it as missing.
                    sql += " from Naturezas, Especies, Lancamentos ";


                    if (local.Seq == 0)
                    {
                        sql += "  where Lancamentos.Plano  = @Plano ";
                        sql += "    and Lancamentos.Datta = @Datta ";
                        sql += "    and Lancamentos.Lote = @Lote ";
                        sql += "    and Lancamentos.Numero = @Numero ";
                    }
                    else
                    {
                        sql += " where Lancamentos.Seq = @Seq ";
                    }

                    // Both branches above open the where clause, so these join conditions can
                    // follow either one with "and".
                    sql += " and Naturezas.Codigo = Lancamentos.Natureza  ";
                    sql += " and Especies.Codigo = Lancamentos.Especie  ";


                    comando.CommandText = sql;
                    // All five parameters are always added, whichever key is used. SQL Server
                    // accepts parameters that the statement does not reference, so the unused ones
                    // have no effect.
                    comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                    comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
                    comando.Parameters.Add(new SqlParameter("@Lote", local.Lote));
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));

                    result = comando.ExecuteReader();
                    // Numero and Seq are cleared before reading. If no row comes back, the caller
                    // does not keep the number or Seq it searched with.
                    local.Numero = 0;
                    local.Seq = 0;
                    // With top 1 this loop runs at most once. When the key matches several rows,
                    // the row it picks is not defined because the query has no order by.
                    while (result.Read())
                    {
                        // Values pass through ToString and Parse, so decimal and date text is
                        // converted in the current culture in both directions.
                        local.Seq = decimal.Parse(result["Seq"].ToString());
                        local.CodPlano = result["Plano"].ToString().Trim();
                        local.Data = DateTime.Parse(result["Datta"].ToString());
                        local.Lote = result["Lote"].ToString().Trim();
                        local.Numero = decimal.Parse(result["Numero"].ToString());

                        local.SeqContaDebito = result["ContaDebito"].ToString().Trim();
                        local.NomeContaDebito = result["ContaDebitoNome"].ToString().Trim();
                        local.CodContaDebito = result["ContaDebitoCodigo"].ToString().Trim();

                        local.SeqContaCredito = result["ContaCredito"].ToString().Trim();
                        local.NomeContaCredito = result["ContaCreditoNome"].ToString().Trim();
                        local.CodContaCredito = result["ContaCreditoCodigo"].ToString().Trim();

                        local.Valor = decimal.Parse(result["Valor"].ToString());
                        local.CodTexto = result["Texto"].ToString().Trim();
                        local.Historico = result["Historico"].ToString().Trim();
                        local.TipoFechamento = result["TipoFechamento"].ToString().Trim();
                        local.DataReferencia = DateTime.Parse(result["DattaReferencia"].ToString());
                        local.Documento = result["Documento"].ToString().Trim();
                        local.CodEspecie = result["Especie"].ToString().Trim();
                        local.NomeEspecie = result["EspecieNome"].ToString().Trim();
                        local.CodFiltroGerador = result["FiltroGerador"].ToString().Trim();
                        local.Tic = result["Tic"].ToString().Trim();
                        local.TicInterno = result["TicInterno"].ToString().Trim();
                        local.CodNatureza = result["Natureza"].ToString().Trim();
                        local.NomeNatureza = result["NaturezaNome"].ToString().Trim();
                        local.Arquivo = result["Arquivo"].ToString().Trim();
                        local.Transacao = result["Transacao"].ToString().Trim();
                        local.Padrao = result["Padrao"].ToString().Trim();
                        local.SeqMV = result["SeqMV"].ToString().Trim();
                        local.SeqCaixaLancamento = result["SeqCaixaLanc"].ToString().Trim();
                        local.SeqDepreciacao = result["SeqDepreciacao"].ToString().Trim();
                        local.SeqAdiantamento = result["SeqAdiantamento"].ToString().Trim();
                        local.CodCCusto = result["CCusto"].ToString().Trim();

                    }

                    // "Não Existe" is returned while Seq is still 0 after reading, whether the
                    // lookup was by key or by Seq.
                    if (local.Seq == 0)
                    {
                        msg = "Não Existe";
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("ContLancamentoDAL - Falha na leitura de lançamento. \n" + erro.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The enclosing using disposes the
                    // connection again, and closing twice is harmless.
                    if (result != null) result.Close();
                    if (conexao != null) conexao.Close();
                }
                return msg;
            }
        }


        /// <summary>
        /// Efetivação do Lançamento, gravando os arquivos PartDobra
        /// </summary>
        /// <returns>String de Errors</returns>
        public static string Incluir(Modelo.Contabil.ContLancamento lancamento)
        {
            //consistindo dados
            string msg = Consistir(lancamento);
            // Consistir runs every check and joins their messages, so this exception lists all
            // problems at once, one per line.
            if (!msg.Equals(""))
            {
                throw new Exception("ContLancamentoDAL - Erros detectados.\n" + msg);
            }

            // Account codes are resolved to Seqs before the transaction opens. An empty code
            // leaves the Seq empty; Parametrizar then stores NULL and the posting routine for that
            // side returns without doing anything.
            lancamento.SeqContaDebito = "";
            if (!lancamento.CodContaDebito.Equals(""))
            {
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta
                {
                    CodPlano = lancamento.CodPlano,
                    Codigo = lancamento.CodContaDebito,
                    Seq = ""
                };

                // ContContaDAL.Ler looks the account up by plan and code and fills conta.Seq.
                // Consistir has already checked that the account exists.
                Persistencia.Contabil.ContContaDAL.Ler(conta);

                lancamento.SeqContaDebito = conta.Seq;
            }

            lancamento.SeqContaCredito = "";
            if (!lancamento.CodContaCredito.Equals(""))
            {
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta
                {
                    CodPlano = lancamento.CodPlano,
                    Codigo = lancamento.CodContaCredito,
                    Seq = ""
                };
                Persistencia.Contabil.ContContaDAL.Ler(conta);
                lancamento.SeqContaCredito = conta.Seq;
            }

            //ampliando o tempo permitido para execução de uma transação
            TransactionOptions opcao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            //criando o escopo da transação
            using (TransactionScope escopo = new TransactionScope(TransactionScopeOption.Required, opcao))
            {
                //foca para abrir a conexão
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        //realizando a abertura e uma transação
                        conexao.Open();

                        try
                        {
                            // lendo o numero automático   
                            string sql = "";
                            // The next Numero is the highest one already in the same Plano, Datta
                            // and Lote, plus one. Existing numbers 1, 2 and 5 give 6; an empty lot
                            // gives coalesce 0 + 1 = 1. The read and the insert run in the same
                            // ReadCommitted transaction.
                            sql += " select coalesce(max(Numero), 0) ";
                            sql += "   from Lancamentos ";
                            sql += "  where Lancamentos.Plano = @Plano ";
                            sql += "    and Lancamentos.Datta = @Datta ";
                            sql += "    and Lancamentos.Lote = @Lote ";

                            comando.CommandText = sql;
                            comando.Parameters.Add(new SqlParameter("@Plano", lancamento.CodPlano.Trim()));
                            comando.Parameters.Add(new SqlParameter("@Datta", lancamento.Data));
                            comando.Parameters.Add(new SqlParameter("@Lote", lancamento.Lote.Trim()));
                            lancamento.Numero = (decimal)comando.ExecuteScalar() + 1;
                            // Cleared because Parametrizar adds @Plano, @Datta and @Lote again;
                            // otherwise the insert would carry each of these names twice.
                            comando.Parameters.Clear();
                            // The round trip through ToShortDateString drops the time of day, so
                            // only the date is stored in Datta and DattaReferencia.
                            lancamento.Data = DateTime.Parse(lancamento.Data.ToShortDateString());
                            lancamento.DataReferencia = DateTime.Parse(lancamento.DataReferencia.ToShortDateString());

                            //gravando o registro
                            sql = " insert into Lancamentos ( ";
                            sql += " Empresa,  ";
                            sql += " Plano,  ";
                            sql += " Datta, ";
                            sql += " Lote, ";
                            sql += " Numero, ";
                            sql += " ContaDebito, ";
                            sql += " ContaCredito, ";
                            sql += " Valor, ";
                            sql += " Texto, ";
                            sql += " Historico, ";
                            sql += " TipoFechamento, ";
                            sql += " DattaReferencia, ";
                            sql += " Documento, ";
                            sql += " Especie, ";
                            sql += " FiltroGerador, ";
                            sql += " Tic, ";
                            sql += " TicInterno, ";
                            sql += " Natureza, ";
                            sql += " Arquivo, ";
                            sql += " Transacao, ";
                            sql += " Padrao, ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " SeqMV, ";
                            sql += " SeqCaixaLanc, ";
                            sql += " SeqDepreciacao, ";
                            sql += " SeqAdiantamento, ";
                            sql += " CCusto ";

                            // With output inserted.Seq, the ExecuteScalar below returns the Seq
                            // the database assigned to the new row.
                            sql += " ) output inserted.Seq values ( ";

                            // Empresa is always written as '001'; no field of the entry sets it.
                            sql += " '001',  ";
                            sql += " @Plano,  ";
                            sql += " @Datta, ";
                            sql += " @Lote, ";
                            sql += " @Numero, ";
                            sql += " @ContaDebito, ";
                            sql += " @ContaCredito, ";
                            sql += " @Valor, ";
                            sql += " @Texto, ";
                            sql += " @Historico, ";
                            sql += " @TipoFechamento, ";
                            sql += " @DattaReferencia, ";
                            sql += " @Documento, ";
                            sql += " @Especie, ";
                            sql += " @FiltroGerador, ";
                            sql += " @Tic, ";
                            sql += " @TicInterno, ";
                            sql += " @Natureza, ";
                            sql += " @Arquivo, ";
                            sql += " @Transacao, ";
                            sql += " @Padrao, ";
                            sql += " @Edicao, ";
                            sql += " @Operador, ";
                            sql += " @SeqMV, ";
                            sql += " @SeqCaixa, ";
                            sql += " @SeqDepreciacao, ";
                            sql += " @SeqAdiantamento, ";
                            sql += " @CCusto ";

                            sql += " ) ";

                            comando.CommandText = sql;
                            Parametrizar(comando, lancamento);
                            // Edicao records when the row was saved as a 16-character digit
                            // string, from year down to hundredths of a second.
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));

                            // seqGerado serves only as the log key. lancamento.Seq keeps whatever
                            // value it had before.
                            string seqGerado = comando.ExecuteScalar().ToString();

                            // Credit posting runs only if debit posting returned "". Both routines
                            // return "" or throw, so in practice both always run. Debit goes
                            // first, but the two write separate SaldosCont columns apart from the
                            // shared balances, which they adjust additively.
                            msg = EfetivarADebito(lancamento, "I", conexao, comando);
                            if (msg.Equals(""))
                            {
                                msg = EfetivarACredito(lancamento, "I", conexao, comando);
                            }

                            // The log row records the table, the new Seq, the operation "INCL" and
                            // a description joined from plan, date and number.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Lançamentos", seqGerado, "INCL", lancamento.CodPlano + " " + lancamento.Data.ToString() + lancamento.Numero.ToString());
                            // Complete is reached only when every step has succeeded. Any
                            // exception skips it, and disposing the scope then rolls back the
                            // insert and the balance updates made on this connection.
                            escopo.Complete();
                        }
                        catch (Exception erro)
                        {
                            // Every failure in the transaction is rethrown with this prefix and
                            // the inner message. Only the message text is kept, not the original
                            // exception.
                            throw new Exception("ContLancamentoDAL - Falha na inclusão de lançamento. \n" + erro.Message);
                        }

                        return msg;
                    }
                }
            }
        }


        /// <summary>
        /// Alteração do lançamento, excluindo e incluindo novamente
        /// </summary>
        public static string Alterar(Modelo.Contabil.ContLancamento local)
        {
            // An update runs as two separate transactions: a delete with reversal, then a fresh
            // insert. If the insert fails, the delete has already committed. The entry also gets a
            // new Numero at the end of its lot.
            // The stored entry is deleted through a copy of its key: Excluir reads it back, which would
            // put the stored values over the changed ones.
            string msg = Excluir(new Modelo.Contabil.ContLancamento { CodPlano = local.CodPlano, Data = local.Data, Lote = local.Lote, Numero = local.Numero, Seq = local.Seq });
            // Excluir throws when the entry is missing, and after that it can only return "". Once
            // it returns, the old row and its balances are already gone.
            if (!msg.Equals(""))
            {
                throw new Exception("ContLancamentoDAL - Erros detectados.\n" + msg);
            }

            // Incluir validates local again, resolves its account codes, takes the next Numero in
            // the lot and posts its amounts. Validation of the new values therefore happens only
            // after the old entry has been removed.
            msg = Incluir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("ContLancamentoDAL - Erros detectados.\n" + msg);
            }

            // A normal end always returns ""; any failure reaches the caller as an exception.
            return "";
        }


        /// <summary>
        /// Exclusão do Lançamento, efetivando a exclusão dos arquivos PartDobra
        /// </summary>
        /// <returns>String de Errors</returns>
        public static string Excluir(Modelo.Contabil.ContLancamento local)
        {
            string msg = "";

            //lendo o código anterior
            if (!ContLancamentoDAL.Ler(local).Equals(""))
            {
                throw new Exception("ContLancamentoDAL - Não existe o lançamento.");
            }

            //ampliando o tempo permitido para execução de uma transação
            TransactionOptions opcao = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            //criando o escopo da transação
            using (TransactionScope escopo = new TransactionScope(TransactionScopeOption.Required, opcao))
            {
                //foca para abrir a conexão
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        //realizando a abertura e uma transação
                        conexao.Open();

                        try
                        {
                            // Deletes by the Seq that Ler has just filled in, even when the caller
                            // located the entry by its Plano, Datta, Lote and Numero key.
                            comando.CommandText = " delete from Lancamentos where Seq = @Seq ";
                            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            comando.ExecuteNonQuery();

                            // These are the same posting routines used by the insert; the
                            // operation code "E" takes the amounts back.
                            msg = EfetivarADebito(local, "E", conexao, comando);
                            if (msg.Equals(""))
                            {
                                msg = EfetivarACredito(local, "E", conexao, comando);
                            }

                            // The log entry uses the Seq both as key and as description, with the
                            // operation code "EXCL".
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Lancamentos", local.Seq.ToString(), "EXCL", local.Seq.ToString());
                            // As in Incluir, the delete and the reversal are committed only when
                            // no exception occurred before this point.
                            escopo.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ContLancamentoDAL - Falha na exclusão de lançamento. \n" + erro.Message);
                        }

                        return msg;
                    }
                }
            }
        }


        /// <summary>
        /// Consistir dados 
        /// </summary>
        public static string Consistir(Modelo.Contabil.ContLancamento local)
        {
            // Every check runs even after one has failed, and the messages are concatenated; an
            // empty result means the entry passed. Several checks query the database through other
            // DAL classes.
            string msg = "";

            try
            {

                msg += ConsistirPlano((local.CodPlano));
                // The date is passed as text and parsed back inside ConsistirData, in the current
                // culture.
                msg += ConsistirData((local.Data.ToString()));
                msg += ConsistirLote((local.Lote));
                msg += ConsistirNumero((local.Numero.ToString()));
                // Both accounts are checked against the same plan. An empty code passes here and
                // is rejected only by ConsistirContas, when both sides are empty.
                msg += ConsistirConta(local.CodPlano, (local.CodContaDebito));
                msg += ConsistirConta(local.CodPlano, (local.CodContaCredito));
                msg += ConsistirContas((local.CodContaDebito), (local.CodContaCredito));
                msg += ConsistirValor((local.Valor.ToString()));
                // The closing type chosen here decides which SaldosCont columns the posting
                // routines change.
                msg += ConsistirTipoFechamento((local.TipoFechamento));
                msg += ConsistirCodHistorico((local.CodTexto));
                msg += ConsistirHistorico((local.Historico));

                return msg;
            }
            catch (Exception erro)
            {
                throw new Exception("ContLancamentoDAL - Falha na consistência de lançamento. \n" + erro.Message);
            }
        }

        /// <summary>
        /// ContPlanoDAL.Ler returns "" when the plan exists, and any other result is reported as an
        /// invalid plan.
        /// </summary>
        public static string ConsistirPlano(string x)
        {
            string msg = "";
            if (!Persistencia.Contabil.ContPlanoDAL.Ler(x).Equals(""))
                msg = "Plano inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Adds up to three messages: one when Servico.Util rejects the date, one when
        /// ContMesDAL.Ler cannot find the accounting month, and one when that month's Status is not
        /// "A". A date can be well formed and still be refused because its month is closed.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirData(x, 7200, 7200) != "")
                msg += "Data inválida. " + x + System.Environment.NewLine;

            // CRITICA DE LANÇAMENTO DE MÊS ABERTO/FECHADO

            DateTime Data = DateTime.Parse(x);
            Modelo.Contabil.ContMes mes = new Modelo.Contabil.ContMes();
            // The month of the date, as Meses keys it (yyyymm).
            mes.Data = Data.Year * 100 + Data.Month;
            // As with the other Ler methods, a non-empty result means the month row was not found.
            if (!Persistencia.Contabil.ContMesDAL.Ler(mes).Equals(""))
            {
                msg += "Data não criada para controle de aberto ou fechado. " + x + System.Environment.NewLine;
            }
            if (!mes.Status.Equals("A"))
            {
                msg += "Data não está aberta para lançamentos. " + x + System.Environment.NewLine;
            }

            return msg;
        }
        /// <summary>
        /// Any non-empty result from Servico.Util.ConsistirAlfa is reported as an invalid lot.
        /// </summary>
        public static string ConsistirLote(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirAlfa(x, 3) != "")
                msg = "Lote inválido. " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Checks the number before Incluir replaces it with the next number in the lot.
        /// </summary>
        public static string ConsistirNumero(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirNum(x, 0, 0, 999999) != "")
                msg = "Número inválido. " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// An empty code returns "" without a lookup. A failed lookup replaces the message from Ler
        /// with a fixed text, and the check that Tipo is "A" appends its own line after it. A
        /// single account can therefore produce two messages.
        /// </summary>
        public static string ConsistirConta(string plano, string conta)
        {
            string msg = "";
            if (!conta.Equals(""))
            {
                Modelo.Contabil.ContConta l = new Modelo.Contabil.ContConta();
                l.CodPlano = plano;
                l.Codigo = conta;
                l.Seq = "";
                msg = Persistencia.Contabil.ContContaDAL.Ler(l);
                if (msg != "")
                    msg = "Conta inválida - Não existe.  " + conta + System.Environment.NewLine;
                if (!l.Tipo.Equals("A"))
                    msg += "Conta inválida - Não é analítica.  " + conta + System.Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Either account alone is enough, so an entry can be debit-only or credit-only. The
        /// posting routines skip the empty side.
        /// </summary>
        public static string ConsistirContas(string contaDebito, string contaCredito)
        {
            string msg = "";
            if (contaDebito == "" && contaCredito == "")
            {
                return "Pelo menos uma conta deve ser informada. " + System.Environment.NewLine;
            }

            return msg;
        }


        /// <summary>
        /// Any non-empty result from Servico.Util.ConsistirNum is reported as an invalid value.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirNum(x, 2, (decimal.Parse("0.01")), 999999999) != "")
                msg = "Valor inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// N posts to both the cumulative and the monthly columns, A only to the cumulative ones,
        /// and M only to the monthly ones.
        /// </summary>
        public static string ConsistirTipoFechamento(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirFaixa(x, "N|A|M") != "")
                msg = "Tipo de fechamento inválido. Deve ser N, A ou M.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Delegates to TextoDAL.Consistir; any non-empty result counts as an invalid history code.
        /// </summary>
        public static string ConsistirCodHistorico(string x)
        {
            string msg = "";
            if (Persistencia.Cadastro.TextoDAL.Consistir(x) != "")
                msg = "Código do histórico inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Checks the free history text through Servico.Util.ConsistirAlfa with a length of 240.
        /// </summary>
        public static string ConsistirHistorico(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirAlfa(x, 240) != "")
                msg = "Histórico inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Delegates to EspecieDAL.Consistir and reports any non-empty result.
        /// </summary>
        public static string ConsistirEspecie(string x)
        {
            string msg = "";
            if (Persistencia.Cadastro.EspecieDAL.Consistir(x) != "")
                msg = "Espécie inválida.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Delegates to NaturezaDAL.Consistir and reports any non-empty result.
        /// </summary>
        public static string ConsistirNatureza(string x)
        {
            string msg = "";
            if (Persistencia.Cadastro.NaturezaDAL.Consistir(x) != "")
                msg = "Natureza inválida.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Delegates to CCustoDAL.Consistir and reports any non-empty result.
        /// </summary>
        public static string ConsistirCCusto(string x)
        {
            string msg = "";
            if (Persistencia.Cadastro.CCustoDAL.Consistir(x) != "")
                msg = "C Custo inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Uses ConsistirAlfaBranco with a length of 15 and reports any non-empty result as an
        /// invalid document.
        /// </summary>
        public static string ConsistirDocumento(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirAlfaBranco(x, 15) != "")
                msg = "Documento inválido.  " + x + System.Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Uses ConsistirAlfaBranco with a length of 10 and reports any non-empty result as an
        /// invalid file.
        /// </summary>
        public static string ConsistirArquivo(string x)
        {
            string msg = "";
            if (Servico.Util.ConsistirAlfaBranco(x, 10) != "")
                msg = "Arquivo inválido.  " + x + System.Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Adds every insert parameter to comando, which must not already hold parameters with
        /// these names. Optional references that are blank after trimming are stored as NULL. Ler
        /// reads them back as '', through coalesce or through DBNull.ToString, so blank values
        /// survive a save and reload.
        /// </summary>
        public static void Parametrizar(SqlCommand comando, Modelo.Contabil.ContLancamento local)
        {
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
            comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
            comando.Parameters.Add(new SqlParameter("@Lote", local.Lote));
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Valor", local.Valor));
            comando.Parameters.Add(new SqlParameter("@Texto", local.CodTexto));
            comando.Parameters.Add(new SqlParameter("@Historico", local.Historico));
            comando.Parameters.Add(new SqlParameter("@TipoFechamento", local.TipoFechamento));
            comando.Parameters.Add(new SqlParameter("@DattaReferencia", local.DataReferencia));
            comando.Parameters.Add(new SqlParameter("@Documento", local.Documento));
            comando.Parameters.Add(new SqlParameter("@Especie", local.CodEspecie));
            comando.Parameters.Add(new SqlParameter("@Tic", local.Tic));
            comando.Parameters.Add(new SqlParameter("@TicInterno", local.TicInterno));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza));
            comando.Parameters.Add(new SqlParameter("@Arquivo", local.Arquivo));
            comando.Parameters.Add(new SqlParameter("@Transacao", local.Transacao));
            comando.Parameters.Add(new SqlParameter("@Padrao", local.Padrao));

            // The Trim calls assume these string fields are not null; a null value throws here,
            // and Incluir wraps the exception.
            if (local.CodCCusto.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@CCusto", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto));
            }

            if (local.SeqContaDebito.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@ContaDebito", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@ContaDebito", local.SeqContaDebito));
            }

            if (local.SeqContaCredito.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@ContaCredito", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@ContaCredito", local.SeqContaCredito));
            }

            if (local.CodFiltroGerador.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@FiltroGerador", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@FiltroGerador", local.CodFiltroGerador));
            }


            if (local.SeqMV.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqMV", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqMV", local.SeqMV));
            }

            if (local.SeqCaixaLancamento.Trim().Equals(""))
            {
                // The name @SeqCaixa is the one the insert's values list uses for the SeqCaixaLanc
                // column.
                comando.Parameters.Add(new SqlParameter("@SeqCaixa", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqCaixa", local.SeqCaixaLancamento));
            }


            if (local.SeqDepreciacao.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqDepreciacao", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqDepreciacao", local.SeqDepreciacao));
            }


            if (local.SeqAdiantamento.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqAdiantamento", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqAdiantamento", local.SeqAdiantamento));
            }

        }

        /// <summary>
        /// Returns a select of Codigo and Nome60, aliased Nome, from Contas with no where clause,
        /// so it lists the accounts of every plan.
        /// </summary>
        public static string GetQuery()
        {
            return " select Codigo, Nome60 as Nome from Contas ";
        }

        /// <summary>
        /// Instance method returning the constant 230.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        /// <summary>
        /// Instance method returning the constant 300.
        /// </summary>
        public int GetAltura()
        {
            return 300;
        }
        /// <summary>
        /// Returns the constant name "fmContContas".
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmContContas";
        }
        /// <summary>
        /// Returns the constant label "Conta".
        /// </summary>
        public static string GetNome()
        {
            return "Conta";
        }


        /// <summary>
        /// Applies the debit side of lan to SaldosCont for the debit account and every ancestor,
        /// covering the entry's month and all later months. It runs on the caller's connection and
        /// command, so it joins the caller's transaction and overwrites comando's text and
        /// parameters. Returns "" when there is no debit account or after both updates; failures
        /// throw.
        /// </summary>
        private static string EfetivarADebito(Modelo.Contabil.ContLancamento lan, string operacao, SqlConnection conexao, SqlCommand comando)
        {
            SqlDataReader result = null;

            string seqConta = lan.SeqContaDebito;
            string sql = "";

            // An entry with no debit account leaves all debit balances unchanged.
            if (seqConta.Equals(""))
            {
                return "";
            }

            try
            {

                //contas superiores
                IList<string> contas = new List<string>();
                // The list starts with the account itself, so it is never empty and the Count > 0
                // blocks below always run.
                contas.Add(seqConta);

                bool temSuperior = true;
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta();
                // Climbs one level of ContaSuperior per query and stops when a row has no parent
                // or the Seq matches no row. An account with parent P and grandparent G ends with
                // the list [account, P, G].
                while (temSuperior)
                {
                    sql = "";
                    sql += " select top 1 ";
                    sql += " coalesce(Contas.ContaSuperior, '') as ContaSuperiorSeq ";
                    sql += " from Contas ";
                    sql += " where Contas.Seq = @Seq ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Seq", seqConta.Trim()));
                    result = comando.ExecuteReader();
                    conta.SeqContaSuperior = "";
                    while (result.Read())
                    {
                        conta.SeqContaSuperior = result["ContaSuperiorSeq"].ToString().Trim();
                    }

                    // Closed before the next query because, unless MARS is enabled, one connection
                    // cannot run another command while a reader is open.
                    result.Close();

                    if (!conta.SeqContaSuperior.Equals(""))
                    {
                        seqConta = conta.SeqContaSuperior;
                        contas.Add(conta.SeqContaSuperior);
                    }
                    else
                    {
                        temSuperior = false;
                    }
                }

                // Worked values for Valor 100: with N, saldo is -100, debito 100 and mensal 100.
                // With M, only mensal is 100. With A, saldo is -100 and debito 100, while mensal
                // stays 0. Any other type leaves all three at 0, so the updates add nothing.
                decimal valorSaldo = 0;
                decimal valorDebito = 0;
                decimal valorMensal = 0;


                if (lan.TipoFechamento.Equals("N"))
                {
                    valorSaldo = valorSaldo - lan.Valor;
                    valorDebito = lan.Valor;
                    valorMensal = lan.Valor;
                }

                if (lan.TipoFechamento.Equals("M"))
                {
                    valorMensal = lan.Valor;
                }

                if (lan.TipoFechamento.Equals("A"))
                {
                    valorSaldo = valorSaldo - lan.Valor;
                    valorDebito = lan.Valor;
                }

                // The month key is Year * 100 + Month. For year Y and month 7 it is Y * 100 + 7,
                // so keys of later months always compare greater. The second update relies on this
                // with "Datta > @dataEfetivacao".
                // An exclusion ("E") takes the amounts back.
                if (operacao.Equals("E")) { valorSaldo = -valorSaldo; valorDebito = -valorDebito; valorMensal = -valorMensal; }
                decimal data = lan.Data.Year * 100 + lan.Data.Month;

                //atualizando as contas superiores
                //atualizando a mensal
                sql = "";
                sql = "";
                // Updates the entry's own month. For N with 100: Debito +100, SaldoAtual -100,
                // DebitoMensal +100, SaldoMensal -100. A debit lowers the balance columns, while
                // the credit routine raises them.
                sql += " update SaldosCont ";
                sql += "    set Debito              = Debito + @debito, ";
                sql += "        SaldoAtual          = (SaldoAtual - @debito), ";
                sql += "        DebitoMensal        = (DebitoMensal + @debitoMensal), ";
                sql += "        SaldoMensal         = (SaldoMensal - @debitoMensal) ";
                sql += "  where SaldosCont.Datta    = @dataEfetivacao ";

                // Builds "and (SeqConta = @SeqConta0 or SeqConta = @SeqConta1 ...)". p counts in
                // the same order as q in the parameter loop below, so each name matches contas[q].
                int j = 0;
                int p = 0;
                if (contas.Count > 0)
                {
                    foreach (string conta2 in contas)
                    {
                        if (j == 0)
                        {
                            sql += " and (SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        else
                        {
                            sql += " or SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        j = 1;
                        p++;
                    }
                    sql += " ) ";
                }

                comando.CommandText = sql;
                comando.Parameters.Clear();
                comando.Parameters.Add(new SqlParameter("@dataEfetivacao", data));
                comando.Parameters.Add(new SqlParameter("@debito", valorDebito));
                comando.Parameters.Add(new SqlParameter("@debitoMensal", valorMensal));
                for (int q = 0; q < contas.Count; q++)
                {
                    comando.Parameters.Add(new SqlParameter("@SeqConta" + q, contas[q].Trim()));
                }
                // Only rows that already exist for this month and these accounts are changed; no
                // SaldosCont rows are created here.
                comando.ExecuteNonQuery();


                //atualizando a sumarizada
                sql = "";
                // Carries the change into every later month. SaldoAnterior receives valorSaldo,
                // which is negative for a debit, and SaldoAtual drops by @debito. With N or A at
                // 100 both fall by 100; with M neither changes, because monthly-only amounts are
                // not carried forward.
                sql += " update SaldosCont ";
                sql += "    set SaldoAnterior       = (SaldoAnterior + @saldoAnterior), ";
                sql += "        SaldoAtual          = (SaldoAtual - @debito) ";
                sql += "  where SaldosCont.Datta    > @dataEfetivacao ";
                j = 0;
                p = 0;
                if (contas.Count > 0)
                {
                    foreach (string conta2 in contas)
                    {
                        if (j == 0)
                        {
                            sql += " and (SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        else
                        {
                            sql += " or SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        j = 1;
                        p++;
                    }
                    sql += " ) ";
                }

                comando.CommandText = sql;
                comando.Parameters.Clear();
                comando.Parameters.Add(new SqlParameter("@dataEfetivacao", data));
                comando.Parameters.Add(new SqlParameter("@saldoAnterior", valorSaldo));
                comando.Parameters.Add(new SqlParameter("@debito", valorDebito));
                for (int q = 0; q < contas.Count; q++)
                {
                    comando.Parameters.Add(new SqlParameter("@SeqConta" + q, contas[q].Trim()));
                }
                comando.ExecuteNonQuery();

                return "";
            }
            catch (Exception erro)
            {
                // Wraps any database failure from either update or from the hierarchy walk, and
                // Incluir or Excluir then wraps it again.
                throw new Exception("ContLancamentoDAL\n Incluir \n Falha na efetivação a Débito. \n\n" + erro.Message);
            }
        }



        /// <summary>
        /// Efetivar a crédito
        /// </summary>
        private static string EfetivarACredito(Modelo.Contabil.ContLancamento lan, string operacao, SqlConnection conexao, SqlCommand comando)
        {
            SqlDataReader result = null;

            // Mirrors EfetivarADebito for the credit account and its ancestors, with the opposite
            // signs, on the same connection and command.
            string seqConta = lan.SeqContaCredito;
            string sql = "";

            // An entry with no credit account leaves all credit balances unchanged.
            if (seqConta.Equals(""))
            {
                return "";
            }

            try
            {
                //contas superiores
                IList<string> contas = new List<string>();
                contas.Add(seqConta);

                bool temSuperior = true;
                Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta();
                // Climbs ContaSuperior the same way as the debit routine, one query per level,
                // until no parent is returned.
                while (temSuperior)
                {
                    conta.Seq = seqConta.Trim();

                    sql = "";
                    sql += " select top 1 ";
                    sql += " coalesce(Contas.ContaSuperior, '') as ContaSuperiorSeq ";
                    sql += " from Contas ";
                    sql += " where Contas.Seq = @Seq ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Seq", seqConta.Trim()));
                    result = comando.ExecuteReader();
                    conta.SeqContaSuperior = "";
                    while (result.Read())
                    {
                        conta.SeqContaSuperior = result["ContaSuperiorSeq"].ToString().Trim();
                    }

                    // Closed before the next command on the shared connection, for the same reason
                    // as in the debit routine.
                    result.Close();

                    if (!conta.SeqContaSuperior.Equals(""))
                    {
                        seqConta = conta.SeqContaSuperior;
                        contas.Add(conta.SeqContaSuperior);
                    }
                    else
                    {
                        temSuperior = false;
                    }
                }

                // Worked values for Valor 100: with N, saldo is +100, credito 100 and mensal 100.
                // With M, only mensal is 100. With A, saldo is +100 and credito 100. Any other
                // type leaves all three at 0.
                decimal valorSaldo = 0;
                decimal valorCredito = 0;
                decimal valorMensal = 0;


                if (lan.TipoFechamento.Equals("N"))
                {
                    valorSaldo = valorSaldo + lan.Valor;
                    valorCredito = lan.Valor;
                    valorMensal = lan.Valor;
                }

                if (lan.TipoFechamento.Equals("M"))
                {
                    valorMensal = lan.Valor;
                }

                if (lan.TipoFechamento.Equals("A"))
                {
                    valorSaldo = valorSaldo + lan.Valor;
                    valorCredito = lan.Valor;
                }

                // An exclusion ("E") takes the amounts back.
                if (operacao.Equals("E")) { valorSaldo = -valorSaldo; valorCredito = -valorCredito; valorMensal = -valorMensal; }
                decimal data = lan.Data.Year * 100 + lan.Data.Month;
                //atualizando as contas superiores
                //atualizando a mensal
                sql = "";
                // Updates the entry's own month. For N with 100: Credito +100, SaldoAtual +100,
                // CreditoMensal +100, SaldoMensal +100. With "E" the same amounts are taken away.
                sql += " update SaldosCont ";
                sql += "    set Credito             = Credito + @credito, ";
                sql += "        SaldoAtual          = SaldoAtual + @credito, ";
                sql += "        CreditoMensal       = (CreditoMensal + @creditoMensal), ";
                sql += "        SaldoMensal         = (SaldoMensal + @creditoMensal) ";
                sql += "  where SaldosCont.Datta    = @dataEfetivacao ";

                // The same "and (... or ...)" filter over @SeqConta0 to @SeqConta{n-1}, numbered
                // in list order.
                int i = 0;
                int p = 0;
                if (contas.Count > 0)
                {
                    foreach (string conta1 in contas)
                    {
                        if (i == 0)
                        {
                            sql += " and (SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        else
                        {
                            sql += " or SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        i = 1;
                        p++;
                    }
                    sql += " ) ";
                }

                comando.CommandText = sql;
                comando.Parameters.Clear();
                comando.Parameters.Add(new SqlParameter("@dataEfetivacao", data));
                comando.Parameters.Add(new SqlParameter("@credito", valorCredito));
                comando.Parameters.Add(new SqlParameter("@creditoMensal", valorMensal));
                for (int q = 0; q < contas.Count; q++)
                {
                    comando.Parameters.Add(new SqlParameter("@SeqConta" + q, contas[q].Trim()));
                }
                comando.ExecuteNonQuery();

                //atualizando a sumarizada
                sql = "";
                // Later months: SaldoAnterior and SaldoAtual both rise by the credited amount for
                // N or A, and stay unchanged for M.
                sql += " update SaldosCont ";
                sql += "    set SaldoAnterior       = (SaldoAnterior + @saldoAnterior), ";
                sql += "        SaldoAtual          = (SaldoAtual + @credito) ";
                sql += "  where SaldosCont.Datta    > @dataEfetivacao ";

                i = 0;
                p = 0;
                if (contas.Count > 0)
                {
                    foreach (string conta2 in contas)
                    {
                        if (i == 0)
                        {
                            sql += " and (SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        else
                        {
                            sql += " or SaldosCont.SeqConta = @SeqConta" + p + " ";
                        }
                        i = 1;
                        p++;
                    }
                    sql += " ) ";
                }

                comando.CommandText = sql;
                comando.Parameters.Clear();
                comando.Parameters.Add(new SqlParameter("@dataEfetivacao", data));
                comando.Parameters.Add(new SqlParameter("@saldoAnterior", valorSaldo));
                comando.Parameters.Add(new SqlParameter("@credito", valorCredito));
                for (int q = 0; q < contas.Count; q++)
                {
                    comando.Parameters.Add(new SqlParameter("@SeqConta" + q, contas[q].Trim()));
                }
                comando.ExecuteNonQuery();

                return "";
            }
            catch (Exception erro)
            {
                // Wraps any failure of the credit posting; the caller adds its own prefix on top
                // of this one.
                throw new Exception("ContLancamentoDAL\n Incluir \n Falha na efetivação a Crébito. \n\n" + erro.Message);
            }
        }

    }
}
