/*
 * Reads, checks, inserts, updates and deletes cash-book entries (rows of CaixaLancamentos) in SQL
 * Server, with every method opening its own connection from Parametro.Conexao. Incluir, Alterar
 * and Excluir first call Ler by Numero, where an empty reply means "row found". Each then writes
 * inside a ReadCommitted TransactionScope of 60 seconds, which also holds the audit row from
 * LogDAL.Incluir and, for insert and delete, the balance update in CaixaDAL.AtualizarSaldo.
 * Incluir and Alterar run Consistir and then bind values through the shared Parametrizar helper.
 * Validators return concatenated message text, with "" meaning valid, and MontaWhere turns a
 * Selecao into a SQL filter fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Financeiro;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
using Caixa = Modelo.Financeiro.Caixa;
using Modelo.Cadastro;
using Servico;
using Persistencia.Cadastro;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// All members are static except the five Get* lookup settings near the end, which need an
    /// instance to be called.
    /// </summary>
    public class CaixaLancamentoDAL
    {
        // Classes de acesso a dados do lançamento de caixa. 
        // As demais funções de acesso a dados de caixa estão numa classe separada: CaixaDAL.
        // Versão: 1.0 Ano: 2018.

        // *********************************  leitura  *****************************************
        public static string Ler(CaixaLancamento local)
        {
            // Returns "" when a row was loaded into local and a message when no row matched;
            // database and parsing failures are rethrown as a plain Exception.
            string retorno = "";
            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // The connection is opened before the try, so a failure to connect reaches the
                // caller without the "CaixaLancamentoDAL Ler" wrapping used below.
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string query = "";
                    query += " select top 1 ";
                    query += "        CaixaLancamentos.Seq, ";
                    query += "        CaixaLancamentos.Datta, ";
                    query += "        CaixaLancamentos.Numero, ";
                    query += "        CaixaLancamentos.Fato, ";
                    // Any Fato code other than SAQ or DEP is named 'Saque'.
                    query += "        case ";
                    query += "          when CaixaLancamentos.Fato = 'SAQ' then 'Saque' ";
                    query += "          when CaixaLancamentos.Fato = 'DEP' then 'Depósito' ";
                    query += "          else 'Saque' ";
                    query += "        end as FatoNome, ";
                    query += "        CaixaLancamentos.Conta as SeqConta, ";
                    query += "        CaixaContas.Codigo as ContaCodigo, ";
                    query += "        CaixaContas.Nome as ContaNome, ";
                    query += "        CaixaLancamentos.Valor, ";
                    query += "        CaixaLancamentos.Texto, ";
                    query += "        CaixaLancamentos.Historico, ";
                    // The 1900-01-01 fallback keeps DateTime.Parse below from getting an empty
                    // string for a NULL date, so callers see that date where none is stored;
                    // DattaBatimento and DattaCompensacao get the same fallback, and a NULL
                    // TipoMovCaixa reads as 'RC'.
                    query += "        coalesce(CaixaLancamentos.DattaDoc, '1900-01-01') as DattaDoc, ";
                    query += "        CaixaLancamentos.Documento, ";
                    query += "        CaixaLancamentos.Especie, ";
                    query += "        Especies.Nome as EspecieNome, ";
                    query += "        CaixaLancamentos.Tic, ";
                    query += "        CaixaLancamentos.TicInterno, ";
                    query += "        CaixaLancamentos.Natureza, ";
                    query += "        Naturezas.Nome as NaturezaNome, ";
                    query += "        CaixaLancamentos.Arquivo, ";
                    query += "        CaixaLancamentos.Transacao, ";
                    query += "        CaixaLancamentos.Padrao, ";
                    query += "        coalesce(CaixaLancamentos.TipoMovCaixa, 'RC') as TipoMovCaixa, ";
                    query += "        coalesce(CaixaLancamentos.DattaBatimento, '1900-01-01') as DattaBatimento, ";
                    query += "        coalesce(CaixaLancamentos.DattaCompensacao, '1900-01-01') as DattaCompensacao, ";
                    query += "        CaixaLancamentos.Tipo, ";
                    query += "        case ";
                    query += "          when CaixaLancamentos.Tipo = 'T' then 'Tesouraria' ";
                    query += "          when CaixaLancamentos.Tipo = 'B' then 'Bancária' ";
                    query += "          when CaixaLancamentos.Tipo = 'C' then 'Caixa' ";
                    query += "          when CaixaLancamentos.Tipo = 'I' then 'Investimento' ";
                    query += "          when CaixaLancamentos.Tipo = 'P' then 'Poupança' ";
                    query += "          else 'Caixa' ";
                    query += "        end as TipoNome, ";
                    query += "        CaixaLancamentos.Turno, ";
                    query += "        CaixaLancamentos.TurnoECF, ";
                    // Parametrizar stores blank receivable and payable links as NULL; coalesce
                    // turns them back into '' so the object gets empty strings.
                    query += "        coalesce(CaixaLancamentos.SeqCReceber, '') as SeqCReceber, ";
                    query += "        coalesce(CaixaLancamentos.SeqCPagar, '') as SeqCPagar, ";
                    query += "        coalesce(CaixaLancamentos.CCusto, '') as CCusto, ";
                    query += "        coalesce(CCustos.Nome, '') as CCustoNome, ";
                    query += "        CaixaLancamentos.Edicao, ";
                    query += "        CaixaLancamentos.Operador ";
                    // Especies, Naturezas and CaixaContas are inner-joined through the where
                    // clause, so an entry whose Especie, Natureza or Conta has no matching row is
                    // reported as missing; CCustos is left-joined, so an unknown cost centre only
                    // yields an empty CCustoNome.
                    query += "  from Especies, Naturezas, CaixaContas, CaixaLancamentos ";
                    query += "       left join CCustos ";
                    query += "              on CCustos.Codigo = CaixaLancamentos.CCusto ";
                    // An empty Seq selects the search by Numero; any other Seq searches by Seq
                    // alone and Numero is ignored. A null Seq throws here.
                    if (local.Seq.Equals("")) // por nro
                    {
                        query += "  where CaixaLancamentos.Numero = @Numero ";
                    }
                    else // por seq
                    {
                        query += "  where CaixaLancamentos.Seq = @Seq ";
                    }
                    query += "    and CaixaContas.Seq = CaixaLancamentos.Conta ";
                    query += "    and Especies.Codigo = CaixaLancamentos.Especie ";
                    query += "    and Naturezas.Codigo = CaixaLancamentos.Natureza ";
                    comando.CommandText = query;
                    comando.Parameters.Clear();
                    // Both parameters are bound whichever branch built the text; the one the where
                    // clause does not mention is simply not used by the query.
                    comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    leitor = comando.ExecuteReader();
                    bool achou = false;

                    // With top 1 this loop runs at most once. It overwrites the caller's object,
                    // including Seq and Numero, and it needs local.Caixa to be non-null already.
                    while (leitor.Read())
                    {
                        achou = true;
                        local.Seq = leitor["Seq"].ToString().Trim();
                        // Dates go through ToString and DateTime.Parse, both in the current
                        // culture, so the round trip is consistent within one process.
                        local.Data = DateTime.Parse(leitor["Datta"].ToString());
                        local.Numero = decimal.Parse(leitor["Numero"].ToString());
                        local.Fato = leitor["Fato"].ToString().Trim();
                        local.FatoNome = leitor["FatoNome"].ToString().Trim();
                        // The account's Seq, Codigo and Nome are written into the nested Caixa
                        // object, not into the entry itself.
                        local.Caixa.Seq = leitor["SeqConta"].ToString().Trim();
                        local.Caixa.Codigo = leitor["ContaCodigo"].ToString().Trim();
                        local.Caixa.Nome = leitor["ContaNome"].ToString().Trim();
                        local.Valor = decimal.Parse(leitor["Valor"].ToString());
                        local.Texto = leitor["Texto"].ToString().Trim();
                        local.Historico = leitor["Historico"].ToString().Trim();
                        local.DataDoc = DateTime.Parse(leitor["DattaDoc"].ToString());
                        local.Documento = leitor["Documento"].ToString().Trim();
                        local.CodEspecie = leitor["Especie"].ToString().Trim();
                        local.EspecieNome = leitor["EspecieNome"].ToString().Trim();
                        local.Tic = leitor["Tic"].ToString().Trim();
                        local.TicInterno = leitor["TicInterno"].ToString().Trim();
                        local.CodNatureza = leitor["Natureza"].ToString().Trim();
                        local.NaturezaNome = leitor["NaturezaNome"].ToString().Trim();
                        local.Arquivo = leitor["Arquivo"].ToString().Trim();
                        local.Transacao = leitor["Transacao"].ToString().Trim();
                        local.Padrao = leitor["Padrao"].ToString().Trim();
                        local.TipoMovCaixa = leitor["TipoMovCaixa"].ToString().Trim();
                        local.DataBatimento = DateTime.Parse(leitor["DattaBatimento"].ToString());
                        local.DataCompensacao = DateTime.Parse(leitor["DattaCompensacao"].ToString());
                        local.Tipo = leitor["Tipo"].ToString().Trim();
                        local.Turno = leitor["Turno"].ToString().Trim();
                        local.TurnoECF = leitor["TurnoECF"].ToString().Trim();
                        local.SeqCReceber = leitor["SeqCReceber"].ToString().Trim();
                        local.SeqCPagar = leitor["SeqCPagar"].ToString().Trim();
                        local.CodCCusto = leitor["CCusto"].ToString().Trim();
                        local.CCustoNome = leitor["CCustoNome"].ToString().Trim();
                    }
                    // achou is what tells "no row", which gives a message, from "row loaded",
                    // which gives "".
                    if (!achou) { retorno = "Não existe o lançamento de caixa. "; };
                }
                catch (SqlException ex)
                {
                    retorno = "Falha";
                    // SqlException is caught first so its error Number stays in the message; the
                    // general catch below also wraps parse failures from the loop above.
                    throw new Exception("CaixaLancamentoDAL\n Ler \n Falha na query. \n\n" + ex.Number.ToString() + " " + ex.Message);
                }
                catch (Exception ex)
                {
                    retorno = "Falha";
                    throw new Exception("CaixaLancamentoDAL\n Ler \n Falha na leitura. \n\n" + ex.Message);
                }
                finally
                {
                    if (leitor != null) leitor.Close();
                    if (conexao != null) conexao.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Builds a fresh entry with only Numero set. Ler searches by number only when Seq equals
        /// "", so this relies on a new CaixaLancamento starting with an empty Seq. The loaded
        /// object is thrown away, and callers use only the returned text.
        /// </summary>
        public static string Ler(decimal numero)
        {
            CaixaLancamento lancamento = new CaixaLancamento();
            lancamento.Numero = numero;
            //busca
            return Ler(lancamento);
        }

        // *********************************  pesquisa  *****************************************

        public static IList<string> LerColecao(string query)
        {
            // Runs the caller's SQL text exactly as given and collects the trimmed Seq column of
            // each row in row order; the query must return a column named Seq. No rows gives an
            // empty list, and errors reach the caller unwrapped.
            IList<string> colecao = new List<string>();
            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                comando.CommandText = query;
                comando.Parameters.Clear(); // evita erro de nro errado de parametros
                leitor = comando.ExecuteReader();

                while (leitor.Read())
                {
                    string seq = leitor["Seq"].ToString().Trim();
                    colecao.Add(seq); // adiciona o item a coleção
                }
                // The reader is closed before returning, and the using block then disposes the
                // connection.
                leitor.Close();
                return colecao;
            }
        }
        // *********************************  manutenções  *****************************************

        public static string Incluir(CaixaLancamento lancamento)
        {
            // Validation looks at the entry as the caller filled it, including its Numero, even
            // though that Numero is replaced further down.
            string retorno = Consistir(lancamento);
            if (!retorno.Equals(""))
            {
                throw new Exception("CaixaLancamentoDAL - Erros detectados.\n" + retorno);
            }
            // busca
            string retlei = Ler(lancamento.Numero);
            if (retlei.Equals(""))
            {
                throw new Exception("CaixaLancamentoDAL - Já existe o lançamento.");
            }

            // Incluir, Alterar and Excluir all use these same options: ReadCommitted isolation and
            // a 60-second timeout for the whole scope.
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            // Opening the connection inside the scope enlists it. The insert, the balance update
            // and the log row therefore commit together at tran.Complete(), and any exception
            // before that leaves the scope incomplete, so everything rolls back on dispose.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        SqlDataReader leitor = null;
                        try
                        {
                            string codigo = "";
                            // updlock with holdlock keeps the range read here locked until the
                            // transaction ends, so a concurrent Incluir waits at this select
                            // instead of reading the same maximum. Only Seq values below '0z' are
                            // looked at, and an empty table yields '000000000001'.
                            comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from CaixaLancamentos with (updlock, holdlock) where CaixaLancamentos.Seq < '0z' ";
                            comando.Connection.Open();
                            leitor = comando.ExecuteReader();
                            while (leitor.Read())
                            {
                                codigo = leitor["Seq"].ToString();
                            }
                            leitor.Close();
                            if (codigo.Equals("")) { codigo = "000000000001"; }
                            // The maximum Seq read above goes through Util.Aproximar, and that
                            // result becomes the new entry's Seq.
                            codigo = Util.Aproximar(codigo);
                            lancamento.Seq = codigo;

                            decimal numero = 1;
                            // Numero becomes the highest stored number plus one: with 41 as the
                            // maximum the entry gets 42, and with no rows coalesce gives 0, so the
                            // first entry gets 1.
                            comando.CommandText = " select coalesce (MAX(Numero), 0) as Numero from CaixaLancamentos ";
                            leitor = comando.ExecuteReader();
                            while (leitor.Read())
                            {
                                numero = decimal.Parse(leitor["Numero"].ToString());
                            }
                            leitor.Close();
                            lancamento.Numero = numero + 1;

                            // Turning the date into a short date string and back drops the time of
                            // day, so an entry made at 14:35 is stored at midnight of that day;
                            // DataDoc is cut the same way.
                            lancamento.Data = DateTime.Parse(lancamento.Data.ToShortDateString());
                            lancamento.DataDoc = DateTime.Parse(lancamento.DataDoc.ToShortDateString());

                            string query = "";
                            query += "  insert into CaixaLancamentos ( ";
                            query += " Seq, ";
                            query += " Empresa, ";
                            query += " Datta, ";
                            query += " Numero, ";
                            query += " Fato, ";
                            query += " Conta, ";
                            query += " Valor, ";
                            query += " Texto, ";
                            query += " Historico, ";
                            query += " DattaDoc, ";
                            query += " Documento, ";
                            query += " Especie, ";
                            query += " Tic, ";
                            query += " TicInterno, ";
                            query += " Natureza, ";
                            query += " Arquivo, ";
                            query += " Transacao, ";
                            query += " Padrao, ";
                            query += " TipoMovCaixa, ";
                            query += " DattaBatimento, ";
                            query += " DattaCompensacao, ";
                            query += " Tipo, ";
                            query += " Turno, ";
                            query += " TurnoECF, ";
                            query += " SeqCReceber, ";
                            query += " SeqCPagar, ";
                            query += " CCusto, ";
                            query += " Edicao, ";
                            query += " Operador  ";
                            query += " ) Values ( ";
                            query += " @Seq, ";
                            // Empresa is always written as the literal '001', whatever the entry
                            // holds.
                            query += " '001', ";
                            query += " @Datta, ";
                            query += " @Numero, ";
                            query += " @Fato, ";
                            query += " @Conta, ";
                            query += " @Valor, ";
                            query += " @Texto, ";
                            query += " @Historico, ";
                            query += " @DattaDoc, ";
                            query += " @Documento, ";
                            query += " @Especie, ";
                            query += " @Tic, ";
                            query += " @TicInterno, ";
                            query += " @Natureza, ";
                            query += " @Arquivo, ";
                            query += " @Transacao, ";
                            query += " @Padrao, ";
                            query += " @TipoMovCaixa, ";
                            query += " @DattaBatimento, ";
                            query += " @DattaCompensacao, ";
                            query += " @Tipo, ";
                            query += " @Turno, ";
                            query += " @TurnoECF, ";
                            query += " @SeqCReceber, ";
                            query += " @SeqCPagar, ";
                            query += " @CCusto, ";
                            // Edicao gets the local clock as 16 characters in the form
                            // yyyyMMddHHmmssff, down to hundredths of a second, written straight
                            // into the SQL text instead of bound; Alterar stamps it the same way.
                            query += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            query += " @Operador ";
                            query += " ) ";
                            comando.CommandText = query;
                            // Parametrizar binds the entry's fields; @Operador is added here from
                            // Comum.CodOperador, with "" prepended so the code is sent as text.
                            Parametrizar(comando, lancamento);
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();
                            // The balance update runs in the same transaction, and its reply
                            // becomes Incluir's return value, so the caller gets whatever text
                            // CaixaDAL.AtualizarSaldo reports.
                            retorno = CaixaDAL.AtualizarSaldo(lancamento);

                            // log
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", lancamento.Numero.ToString(), "INCL", lancamento.Numero.ToString());
                            // Completion comes only after the row, the balance update and the log
                            // entry have all succeeded.
                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the scope, including failures from CaixaDAL and
                            // LogDAL, is rethrown as "Falha na inclusão" with only the inner
                            // message kept.
                            throw new Exception("CaixaLancamentoDAL - Falha na inclusão.\n" + ex.Message); ;
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the row or rows with the entry's Numero. Validation and the existence check run
        /// before the transaction starts, and no balance update follows, unlike Incluir and
        /// Excluir.
        /// </summary>
        public static string Alterar(CaixaLancamento lancamento)
        {
            string retorno = Consistir(lancamento);
            if (!retorno.Equals(""))
            {
                throw new Exception("CaixaLancamentoDAL - Erros detectados.\n" + retorno);
            }
            // busca
            string retlei = Ler(lancamento.Numero);
            // Here a non-empty reply from Ler means no row carries this Numero, so the update is
            // refused before any transaction opens.
            if (!retlei.Equals(""))
            {
                throw new Exception("CaixaLancamentoDAL - Não existe o lançamento.");
            }

            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // The connection is opened outside the try, so a failure to open it is not
                        // wrapped with "Falha na alteração", while Incluir's open is wrapped.
                        conexao.Open();
                        try
                        {
                            lancamento.Data = DateTime.Parse(lancamento.Data.ToShortDateString());
                            lancamento.DataDoc = DateTime.Parse(lancamento.DataDoc.ToShortDateString());

                            // The set list leaves Seq, Datta, Numero, Fato, Conta, Valor,
                            // Transacao, SeqCReceber and SeqCPagar alone, so those fields keep
                            // their stored values after Alterar even though Parametrizar binds
                            // them.
                            comando.CommandText = " update CaixaLancamentos set "
                                + " Texto = @Texto, "
                                + " Historico = @Historico, "
                                + " DattaDoc = @DattaDoc, "
                                + " Documento = @Documento, "
                                + " Especie = @Especie, "
                                + " Tic = @Tic, "
                                + " TicInterno = @TicInterno, "
                                + " Natureza = @Natureza, "
                                + " Arquivo = @Arquivo, "
                                + " Padrao = @Padrao, "
                                + " TipoMovCaixa = @TipoMovCaixa, "
                                + " DattaBatimento = coalesce(@DattaBatimento, DattaBatimento), "
                                + " DattaCompensacao = coalesce(@DattaCompensacao, DattaCompensacao), "
                                + " Tipo = @Tipo, "
                                + " Turno = @Turno, "
                                + " TurnoECF = @TurnoECF, "
                                + " CCusto = @CCusto,  "
                                + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', "
                                + "  Operador = @Operador "
                                + " where Numero = @Numero ";
                            Parametrizar(comando, lancamento);
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();
                            // log
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", lancamento.Numero.ToString(), "ALTE", lancamento.Numero.ToString());
                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CaixaLancamentoDAL - Falha na alteração. \n" + ex.Message); ;
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by Numero alone, so no validation runs and only local.Numero has to be set. The
        /// same object is then passed to the balance update.
        /// </summary>
        public static string Excluir(CaixaLancamento local) // retona vazio ou erro
        {
            string retorno = "";
            // busca
            string retlei = Ler(local.Numero);
            if (!retlei.Equals(""))
            {
                throw new Exception("CaixaLancamentoDAL - Não existe o lançamento");
            }

            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            comando.CommandText = " delete from CaixaLancamentos where Numero = @Numero ";
                            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                            comando.ExecuteNonQuery();

                            // The reply of CaixaDAL.AtualizarSaldo is not kept, so Excluir returns
                            // "" on success whatever it reports; if it throws, the delete is
                            // rolled back.
                            CaixaDAL.AtualizarSaldo(local);
                            // log
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", local.Numero.ToString(), "EXCL", local.Numero.ToString());
                            tran.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            throw new Exception("CaixaLancamentoDAL\n Excluir \n Falha na exclusão. \n\n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs eleven checks on the entry and joins their messages. Each message ends with a line
        /// break, so several failures come back as one multi-line text, and "" means every check
        /// passed.
        /// </summary>
        public static string Consistir(CaixaLancamento local)
        {
            string retorno = "";

            // Dates and numbers are handed to the validators as ToString text, in the current
            // culture.
            retorno += ConsistirData(local.Data.ToString());
            retorno += ConsistirNumero(local.Numero.ToString());
            retorno += ConsistirFato(local.Fato);
            // The account is checked by its Codigo, while Parametrizar stores Caixa.Seq in the
            // Conta column.
            retorno += ConsistirConta(local.Caixa.Codigo);
            retorno += ConsistirValor(local.Valor.ToString());
            retorno += ConsistirTexto(local.Texto);
            retorno += ConsistirHistorico(local.Historico);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirTipoMov(local.TipoMovCaixa);
            retorno += ConsistirSeqCReceber(local.SeqCReceber);
            retorno += ConsistirSeqCPagar(local.SeqCPagar);

            return retorno;
        }

        /// <summary>
        /// Most validators below follow one pattern: a helper returns "" when the value is
        /// acceptable, and any other reply is replaced by a fixed message that quotes the value and
        /// ends with a line break. The extra arguments are handed to the helpers as they stand.
        /// </summary>
        public static string ConsistirNumero(string x)
        {
            string retorno = "";
            if (!Util.ConsistirNum(x, 0, 0, 9999999).Equals(""))
                retorno = "Número inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// ConsistirDataDoc, ConsistirDataBatimento and ConsistirDataCompensacao call the same
        /// helper with 72000 instead of 7200, and those three let a blank value pass without
        /// calling it.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string retorno = "";
            if (!Util.ConsistirData(x, 7200, 1).Equals(""))
                retorno = "Data inválida. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The accepted codes come from CaixaLancamento.FatosValidos in the model, so changing that
        /// list changes what passes here; Ler's case expression only names SAQ and DEP.
        /// </summary>
        public static string ConsistirFato(string x)
        {
            string retorno = "";
            if (!Util.ConsistirFaixa(x, CaixaLancamento.FatosValidos).Equals(""))
                retorno = "Fato inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// A code is valid when CaixaDAL.Ler reports "" for it, the same found-means-empty
        /// convention as this file's Ler.
        /// </summary>
        public static string ConsistirConta(string x)
        {
            string retorno = "";
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                retorno = "Conta inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// The message reads the same as ConsistirNumero's; only the quoted value in the combined
        /// text tells the two apart.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string retorno = "";
            if (!Util.ConsistirNum(x, 2, 0.01M, 999999999).Equals(""))
                retorno = "Número inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTexto(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                retorno = "Texto inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirHistorico(string x)
        {
            string retorno = "";
            // 3*80 passes 240 to the helper.
            if (!Util.ConsistirAlfaBranco(x, 3*80).Equals(""))
                retorno = "Histórico inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Blank text skips the date check, so an entry with no document date passes.
        /// </summary>
        public static string ConsistirDataDoc(string x)
        {
            string retorno = "";
            if (!x.Trim().Equals(""))
            {
                if (!Util.ConsistirData(x, 72000, 1).Equals(""))
                    retorno = "Data do documento inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirDocumento(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 15).Equals(""))
                retorno = "Documento inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Hands the code to EspecieDAL.Consistir and replaces any reply with this file's message;
        /// ConsistirNatureza and ConsistirCCusto do the same with NaturezaDAL and CCustoDAL.
        /// </summary>
        public static string ConsistirEspecie(string x)
        {
            string retorno = "";
            if (!Persistencia.Cadastro.EspecieDAL.Consistir(x).Equals(""))
            {
                retorno = "Espécie inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirTic(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 2).Equals(""))
                retorno = "Tic inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTicInterno(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                retorno = "Tic interno inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNatureza(string x)
        {
            string retorno = "";
            if (!Persistencia.Cadastro.NaturezaDAL.Consistir(x).Equals(""))
            {
                retorno = "Natureza inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirArquivo(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 10).Equals(""))
                retorno = "Arquivo inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTransacao(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
                retorno = "Transação inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The allowed values are the literal list "X|Y" here, not a list taken from the model.
        /// </summary>
        public static string ConsistirPadrao(string x)
        {
            string retorno = "";

            if (!Util.ConsistirFaixa(x, "X|Y").Equals(""))
                retorno = "Padrão inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks only through ConsistirAlfaBranco with 2, while ConsistirTipoMov below, the one
        /// Consistir calls, checks against CaixaLancamento.TiposMovValidos.
        /// </summary>
        public static string ConsistirTipoMovCaixa(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 2).Equals(""))
                retorno = "Tipo de movimento de caixa inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDataBatimento(string x)
        {
            string retorno = "";
            if (!x.Trim().Equals(""))
            {
                if (!Util.ConsistirData(x, 72000, 1).Equals(""))
                    retorno = "Data do batimento inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirDataCompensacao(string x)
        {
            string retorno = "";
            if (!x.Trim().Equals(""))
            {
                if (!Util.ConsistirData(x, 72000, 1).Equals(""))
                    retorno = "Data de compensação inválida. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";

            if (!Util.ConsistirFaixa(x, CaixaLancamento.TiposValidos).Equals(""))
                retorno = "Tipo de lançamento inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipoMov(string x)
        {
            string retorno = "";

            if (!Util.ConsistirFaixa(x, CaixaLancamento.TiposMovValidos).Equals(""))
                retorno = "Tipo de movimentação de lançamento inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// This message carries neither the value nor a line break, unlike most validators;
        /// ConsistirTurnoECF below is the same.
        /// </summary>
        public static string ConsistirTurno(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
                retorno = "Turno inválido. ";
            return retorno;
        }

        public static string ConsistirTurnoECF(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 22).Equals(""))
                retorno = "Turno ECF inválido. ";
            return retorno;
        }

        /// <summary>
        /// A blank value means no receivable link and passes, and Parametrizar then writes NULL;
        /// ConsistirSeqCPagar treats a blank payable link the same way.
        /// </summary>
        public static string ConsistirSeqCReceber(string x)
        {
            string retorno = "";
            if (!x.Trim().Equals(""))
            {
                if (!CReceberDAL.Consistir(x).Equals(""))
                    retorno = "Seq do Contas a Receber inválido. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirSeqCPagar(string x)
        {
            string retorno = "";
            if (!x.Trim().Equals(""))
            {
                if (!CPagarDAL.Consistir(x).Equals(""))
                    retorno = "Seq do Contas a Pagar inválido. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the two link checks above, a blank cost centre is still handed to
        /// CCustoDAL.Consistir.
        /// </summary>
        public static string ConsistirCCusto(string x)
        {
            string retorno = "";
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                retorno = "C de Custo inválido. " + x + System.Environment.NewLine;
            }
            return retorno;
        }

        // *********************************  consulta  *****************************************

        public string GetQuery()
        {
            // The five instance Get* members configure a lookup over cash accounts: this query
            // lists Codigo and Nome of every CaixaContas row, GetLargura and GetAltura return 230
            // and 300, GetTelaPermissao returns "fmCaixaSaques" and GetNome returns "Caixa Saque".
            return " select Codigo, Nome from CaixaContas ";
        }

        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public string GetTelaPermissao()
        {
            return "fmCaixaSaques";
        }

        public string GetNome()
        {
            return "Caixa Saque";
        }

        /// <summary>
        /// Returns the highest Numero plus one, or 1 on an empty table, read outside any
        /// transaction and without locks. Incluir computes its own number inside its transaction,
        /// so the value from here can differ from the one an entry finally gets if another entry is
        /// added in between.
        /// </summary>
        public static decimal GetProximo()
        {
            // Este numero não é o código sequencial em si, é o numero presente na gestão , em formato crescente.
            string query = "";
            decimal retorno = 0;
            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    query += " select coalesce(max(CaixaLancamentos.Numero), 0) as Numero ";
                    query += "   from CaixaLancamentos ";
                    comando.CommandText = query;

                    leitor = comando.ExecuteReader();
                    bool achou = false;

                    while (leitor.Read())
                    {
                        achou = true;
                        retorno = decimal.Parse(leitor["Numero"].ToString());
                    }
                    leitor.Close();
                    if (!achou) { retorno = 0; };
                    retorno = retorno + 1;

                }
                catch (Exception ex)
                {
                    throw new Exception("CaixaLancamentoDAL - Falha na busca de próximo número de lançamento.\n" + ex.Message); ;
                }
            }
            return retorno;
        }

        // *********************************  funções auxiliares  ***********************************

        private static void Parametrizar(SqlCommand comando, CaixaLancamento local)
        {
            // Every string field of the entry is trimmed, so none may be null or the call throws;
            // Conta is bound from Caixa.Seq, not from the account code. The insert uses every
            // parameter bound here, while the update uses only some of them.
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato.Trim()));
            comando.Parameters.Add(new SqlParameter("@Conta", local.Caixa.Seq.Trim()));
            comando.Parameters.Add(new SqlParameter("@Valor", local.Valor));
            comando.Parameters.Add(new SqlParameter("@Texto", local.Texto.Trim()));
            comando.Parameters.Add(new SqlParameter("@Historico", local.Historico.Trim()));

            comando.Parameters.Add(new SqlParameter("@DattaDoc", local.DataDoc));
            comando.Parameters.Add(new SqlParameter("@Documento", local.Documento.Trim()));
            comando.Parameters.Add(new SqlParameter("@Especie", local.CodEspecie.Trim()));
            comando.Parameters.Add(new SqlParameter("@Tic", local.Tic.Trim()));
            comando.Parameters.Add(new SqlParameter("@TicInterno", local.TicInterno.Trim()));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
            comando.Parameters.Add(new SqlParameter("@Arquivo", local.Arquivo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Transacao", local.Transacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Padrao", local.Padrao.Trim()));
            comando.Parameters.Add(new SqlParameter("@TipoMovCaixa", local.TipoMovCaixa.Trim()));
            // Both dates go as NULL, whatever the entry holds: an insert stores NULL (read back as
            // 1900-01-01), an update keeps the stored dates.
            comando.Parameters.Add(new SqlParameter("@DattaBatimento", DBNull.Value));
            comando.Parameters.Add(new SqlParameter("@DattaCompensacao", DBNull.Value));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim())); 
            comando.Parameters.Add(new SqlParameter("@Turno", local.Turno.Trim()));
            comando.Parameters.Add(new SqlParameter("@TurnoECF", local.TurnoECF.Trim()));

            // An empty cost centre is stored as an empty string, not NULL; Ler's coalesce handles
            // both.
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
            // Blank receivable and payable links are written as NULL, and Ler turns NULL back into
            // "", so a blank link survives a save and a reload.
            if (local.SeqCReceber.Trim().Equals("")) {
                comando.Parameters.Add(new SqlParameter("@SeqCReceber", DBNull.Value));
            } else {   
                comando.Parameters.Add(new SqlParameter("@SeqCReceber", local.SeqCReceber.Trim()));
            }
            if (local.SeqCPagar.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqCPagar", DBNull.Value));
            } else {
                comando.Parameters.Add(new SqlParameter("@SeqCPagar", local.SeqCPagar.Trim()));
            }
        }

        /// <summary>
        /// Builds a filter fragment for callers that append it to their own where clause, with
        /// CaixaLancamentos and CaixaContas in their from list. Range bounds equal to "" and "z"
        /// for codes, or 0 and decimal.MaxValue for numbers, add no condition.
        /// </summary>
        public static string MontaWhere(Selecao selecao) // para uso geral
        {
            string retorno = "";

            // The fato block opens with " and (", so when it is present the fragment starts with "
            // and "; when it is absent, the first condition added below starts straight with its
            // parenthesis.
            if ((selecao.FatoSaque || selecao.FatoDeposito))
            {
                retorno += " and (";
                if (selecao.FatoSaque)
                {
                    retorno += "  CaixaLancamentos.Fato = 'SAQ' ";
                }
                if (selecao.FatoSF)
                {
                    if (!retorno.Equals("")) retorno += " or ";
                    retorno += "  CaixaLancamentos.Fato = 'DEP' ";
                }
                retorno += " ) ";
            }

            if (!selecao.CodCaixaInf.Equals("") || !selecao.CodCaixaSup.Equals("z"))
            {
                if (!retorno.Equals("")) retorno += " and ";
                // Single quotes in the codes are doubled so each bound stays inside its SQL string
                // literal; between compares the codes as text and includes both bounds.
                retorno += " ( CaixaContas.Codigo between '" + selecao.CodCaixaInf.Trim().Replace("'", "''") + "' and '" + selecao.CodCaixaSup.Trim().Replace("'", "''") + "') ";
            }

            if (selecao.NumeroInf != 0 || selecao.NumeroSup != decimal.MaxValue)
            {
                if (!retorno.Equals("")) retorno += " and ";
                // The numeric bounds are written into the SQL text directly, and between includes
                // both ends.
                retorno += " ( CaixaLancamentos.Numero between " + selecao.NumeroInf.ToString() + " and " + selecao.NumeroSup.ToString() + ") ";
            }

            if (!selecao.CodNaturezaInf.Equals("") || !selecao.CodNaturezaSup.Equals("z"))
            {
                if (!retorno.Equals("")) retorno += " and ";
                retorno += " ( CaixaLancamentos.Natureza between '" + selecao.CodNaturezaInf.Trim().Replace("'", "''") + "' and '" + selecao.CodNaturezaSup.Trim().Replace("'", "''") + "') ";
            }

            // A date filter is added when either bound differs from now minus or plus 30 years by
            // at least one whole day. TimeSpan.Days truncates, so a lower bound only 10 hours away
            // from now minus 30 years still gives Days 0 and counts as unchanged.
            if ((selecao.DataInf - DateTime.Now.AddYears(-30)).Days != 0 || (selecao.DataSup - DateTime.Now.AddYears(30)).Days != 0)
            {
                string ei = selecao.DataEmissaoInf.ToString("yyyyMMdd");
                string es = selecao.DataEmissaoSup.ToString("yyyyMMdd");
                if (!retorno.Equals("")) retorno += " and ";
                // The bounds go in as yyyyMMdd text, which SQL Server reads as a date whatever its
                // language setting; Incluir stores Datta at midnight, so both end days are
                // included.
                retorno += " ( CaixaLancamentos.Datta between '" + ei + "' and '" + es + "') ";
            }
            return retorno;
        }
    }
}
