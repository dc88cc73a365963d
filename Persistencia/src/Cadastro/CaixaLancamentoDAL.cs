/*
 * Reads, inserts, updates and deletes cash entries in the CaixaLancamentos table, finding each by
 * Numero, and validates their fields. Ler fills a CaixaLancamento from one row joined with its
 * account, species, nature and optional cost center. It returns an empty string when the row is
 * found and "Não Existe" when it is not, and the write methods use that answer as their existence
 * check. Incluir and Alterar run Consistir first; Excluir does not. All three then work inside a
 * 60-second read-committed TransactionScope, where Incluir also assigns the next Seq and Numero,
 * and Incluir and Excluir adjust the account balance through CaixaDAL.AtualizarSaldo before
 * logging through LogDAL. Validation problems come back as concatenated message strings, while
 * database and parse failures are thrown as exceptions whose text starts with the class name.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Ler is static and is called by the write methods as their existence check. Everything else
    /// is an instance member and uses the estaTela field for its exception text.
    /// </summary>
    public class CaixaLancamentoDAL
    {

        // ----- Construtor da classe -----
        public CaixaLancamentoDAL()
        {
        }
        // ----- Construtor da classe -----


        // ----- Leitura -----

        public static string Ler(CaixaLancamento local)
        {
            // Stays empty when the row is found. Only the miss case below changes it, because
            // failures throw instead of returning.
            string retorno = "";
            // Declared outside the try so the finally block can close it.
            SqlDataReader registro = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // The connection is opened outside the try, so a failure to connect propagates as
                // the raw exception, not as the wrapped messages below.
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Inner joins with Especies, Naturezas and CaixaContas mean that an entry
                    // whose species, nature or account has no matching row is not returned, so it
                    // reads as missing. CCustos is a left join, so a missing cost center only
                    // gives '' for CCusto and CCustoNome. The case expressions turn the Fato and
                    // Tipo codes into display names, and an unknown code is shown as 'Saque' or
                    // 'Caixa'. The coalesces give the optional dates a parseable value, because a
                    // NULL would reach DateTime.Parse as an empty string and throw.
                    comando.CommandText =

                        " select top 1 " +
                        "        CaixaLancamentos.Seq, " +
                        "        CaixaLancamentos.Datta, " +
                        "        CaixaLancamentos.Numero, " +
                        "        CaixaLancamentos.Fato, " +
                        "        case " +
                        "          when CaixaLancamentos.Fato = 'SAQ' then 'Saque' " +
                        "          when CaixaLancamentos.Fato = 'DEP' then 'Depósito' " +
                        "          else 'Saque' " +
                        "        end as FatoNome, " +
                        "        CaixaLancamentos.Conta as SeqConta, " +
                        "        CaixaContas.Codigo as ContaCodigo, " +
                        "        CaixaContas.Nome as ContaNome, " +
                        "        CaixaLancamentos.Valor, " +
                        "        CaixaLancamentos.Texto, " +
                        "        CaixaLancamentos.Historico, " +
                        "        coalesce(CaixaLancamentos.DattaDoc, '1900-01-01') as DattaDoc, " +
                        "        CaixaLancamentos.Documento, " +
                        "        CaixaLancamentos.Especie, " +
                        "        Especies.Nome as EspecieNome, " +
                        "        CaixaLancamentos.Tic, " +
                        "        CaixaLancamentos.TicInterno, " +
                        "        CaixaLancamentos.Natureza, " +
                        "        Naturezas.Nome as NaturezaNome, " +
                        "        CaixaLancamentos.Arquivo, " +
                        "        CaixaLancamentos.Transacao, " +
                        "        CaixaLancamentos.Padrao, " +
                        "        CaixaLancamentos.TipoMovCaixa, " +
                        "        coalesce(CaixaLancamentos.DattaBatimento, '1900-01-01') as DattaBatimento, " +
                        "        coalesce(CaixaLancamentos.DattaCompensacao, '1900-01-01') as DattaCompensacao, " +
                        "        CaixaLancamentos.Tipo, " +
                        "        case " +
                        "          when CaixaLancamentos.Tipo = 'T' then 'Tesouraria' " +
                        "          when CaixaLancamentos.Tipo = 'B' then 'Bancária' " +
                        "          when CaixaLancamentos.Tipo = 'C' then 'Caixa' " +
                        "          when CaixaLancamentos.Tipo = 'I' then 'Investimento' " +
                        "          when CaixaLancamentos.Tipo = 'P' then 'Poupança' " +
                        "          else 'Caixa' " +
                        "        end as TipoNome, " +
                        "        CaixaLancamentos.Turno, " +
                        "        CaixaLancamentos.TurnoECF, " +
                        "        coalesce(CaixaLancamentos.SeqCReceber, '') as SeqCReceber, " +
                        "        coalesce(CaixaLancamentos.SeqCPagar, '') as SeqCPagar, " +
                        "        coalesce(CaixaLancamentos.CCusto, '') as CCusto, " +
                        "        coalesce(CCustos.Nome, '') as CCustoNome, " +
                        "        CaixaLancamentos.Edicao, " +
                        "        CaixaLancamentos.Operador " +
                        "  from Especies, Naturezas, CaixaContas, CaixaLancamentos " +
                        "       left join CCustos " +
                        "              on CCustos.Codigo = CaixaLancamentos.CCusto " +
                        "  where CaixaLancamentos.Numero = @Numero " +
                        "    and CaixaContas.Seq = CaixaLancamentos.Conta " +
                        "    and Especies.Codigo = CaixaLancamentos.Especie " +
                        "    and Naturezas.Codigo = CaixaLancamentos.Natureza ";
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));

                    registro = comando.ExecuteReader();

                    // This is a sentinel. If no row comes back, Numero stays -1; that is how the
                    // miss is detected below, and the caller's object keeps the -1. A found row
                    // overwrites it with the stored number.
                    local.Numero = -1;
                    // Because of top 1, this loop runs at most once. When it runs, every field of
                    // the caller's object is overwritten from the row.
                    while (registro.Read())
                    {
                        local.Seq = registro["Seq"].ToString();
                        // Datta is not coalesced, so a NULL here throws, and the general catch
                        // reports it as a read failure.
                        local.Data = DateTime.Parse(registro["Datta"].ToString());
                        local.Numero = decimal.Parse(registro["Numero"].ToString());
                        local.Fato = registro["Fato"].ToString();
                        local.FatoNome = registro["FatoNome"].ToString();
                        local.SeqConta = registro["SeqConta"].ToString();
                        local.CodConta = registro["ContaCodigo"].ToString();
                        local.ContaNome = registro["ContaNome"].ToString();
                        local.Valor = decimal.Parse(registro["Valor"].ToString());
                        local.Texto = registro["Texto"].ToString();
                        local.Historico = registro["Historico"].ToString();
                        local.DataDoc = DateTime.Parse(registro["DattaDoc"].ToString());
                        local.Documento = registro["Documento"].ToString();
                        local.CodEspecie = registro["Especie"].ToString();
                        local.EspecieNome = registro["EspecieNome"].ToString();
                        local.Tic = registro["Tic"].ToString();
                        local.TicInterno = registro["TicInterno"].ToString();
                        local.CodNatureza = registro["Natureza"].ToString();
                        local.NaturezaNome = registro["NaturezaNome"].ToString();
                        local.Arquivo = registro["Arquivo"].ToString();
                        local.Transacao = registro["Transacao"].ToString();
                        local.Padrao = registro["Padrao"].ToString();
                        local.TipoMovCaixa = registro["TipoMovCaixa"].ToString();
                        local.DataBatimento = DateTime.Parse(registro["DattaBatimento"].ToString());
                        local.DataCompensacao = DateTime.Parse(registro["DattaCompensacao"].ToString());
                        local.Tipo = registro["Tipo"].ToString();
                        local.Turno = registro["Turno"].ToString();
                        local.TurnoECF = registro["TurnoECF"].ToString();
                        // These four come back as '' when stored as NULL. This matches
                        // Parametrizar, which turns a blank SeqCReceber or SeqCPagar into NULL on
                        // write.
                        local.SeqCReceber = registro["SeqCReceber"].ToString();
                        local.SeqCPagar = registro["SeqCPagar"].ToString();
                        local.CodCCusto = registro["CCusto"].ToString();
                        local.CCustoNome = registro["CCustoNome"].ToString();
                    }

                    if (local.Numero < 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (SqlException erro)
                {
                    retorno = "Falha";
                    // SqlException is caught first so that its server error Number goes into the
                    // message. The generic catch below only sees other failures, such as a parse
                    // error while copying fields.
                    throw new Exception("CaixaLancamentoDAL\n Ler \n Falha na query. \n\n" + erro.Number.ToString() + " " + erro.Message);
                }
                catch (Exception erro)
                {
                    retorno = "Falha";
                    throw new Exception("CaixaLancamentoDAL\n Ler \n Falha na leitura. \n\n" + erro.Message);
                }
                finally
                {
                    // Runs on every path, including after a rethrow, so the reader and the
                    // connection are released even when the method throws.
                    if (registro != null) { registro.Close(); }
                    if (conexao != null) { conexao.Close(); }
                }
                return retorno;
            }
        }


        /// <summary>
        /// Existence probe. It copies the number into a throwaway entry, so the caller gets only
        /// the status string ("" when found) and none of the row's fields.
        /// </summary>
        public static string Ler(decimal numero)
        {
            CaixaLancamento local = new CaixaLancamento();
            local.Numero = numero;
            return Ler(local);
        }
        // ----- Leitura -----


        // ----- Inclusão -----
        public string Incluir(CaixaLancamento local)
        {
            // Consistir checks the Numero the caller supplied. That number must pass
            // ConsistirNumero even though the stored number is recomputed inside the transaction.
            string retorno = Consistir(local);

            string comandoLog = "";

            if (!retorno.Equals("")) { return retorno; }
            // Ler answers "" only when a row with this number exists, so an empty answer means a
            // duplicate. "Não Existe" lets the insert go ahead. The check uses the caller's
            // number, not the one assigned below.
            if (Ler(local.Numero).Equals("")) { return "Já existe."; }

            // TransactionScope defaults to Serializable; these options lower it to ReadCommitted
            // and abort the transaction if it has not completed within 60 seconds.
            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope escopoTransacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {

                // The connection is opened inside the scope, so its commands join the ambient
                // transaction, and the locks taken below last until that transaction commits or
                // rolls back.
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        SqlDataReader registro = null;

                        try
                        {
                            // ----- Seq -----
                            string seqNovo = "";
                            // With updlock and holdlock, the range read here stays locked until
                            // the transaction ends, so concurrent inserts wait at this statement.
                            // Only Seq values that sort below '0z' count toward the maximum. On an
                            // empty table the coalesce supplies '000000000001'.
                            comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from CaixaLancamentos with (updlock, holdlock) where CaixaLancamentos.Seq < '0z' ";
                            // The command came from this connection, so opening comando.Connection
                            // opens the connection created above.
                            comando.Connection.Open();
                            registro = comando.ExecuteReader();
                            while (registro.Read())
                            {
                                seqNovo = registro["Seq"].ToString();
                            }
                            // Each reader is closed before the command runs again, because a
                            // connection without multiple active result sets allows only one open
                            // reader at a time.
                            registro.Close();
                            // Applies the same default when the read returns an empty string
                            // instead of NULL.
                            if (seqNovo.Equals("")) { seqNovo = "000000000001"; }
                            // The maximum read above is passed to Util.Aproximar, and its result
                            // becomes the entry's Seq.
                            seqNovo = Util.Aproximar(seqNovo);
                            local.Seq = seqNovo;
                            // ----- Seq -----


                            // ----- Número -----
                            decimal maior = 1;

                            // The next Numero is MAX+1, and an empty table gives 0+1 = 1. The
                            // locked Seq read above makes a second insert wait, so two cannot
                            // read the same maximum.
                            comando.CommandText = " select coalesce (MAX(Numero), 0) as Numero from CaixaLancamentos ";
                            registro = comando.ExecuteReader();
                            while (registro.Read())
                            {
                                maior = decimal.Parse(registro["Numero"].ToString());
                            }
                            registro.Close();
                            // Overwrites the number the caller passed. After a successful insert,
                            // the caller's object carries the stored number. For example, with 41
                            // as the current maximum, the entry becomes 42.
                            local.Numero = maior + 1;
                            // ----- Número -----


                            // ----- Seq Conta -----
                            comando.CommandText = " select Seq from CaixaContas where Codigo = @CodigoConta ";
                            // If no account has this code, the loop never runs and SeqConta keeps
                            // whatever the caller's object held. The @CodigoConta parameter stays
                            // in the command's collection during the insert that follows, which
                            // does not reference it.
                            comando.Parameters.Add(new SqlParameter("@CodigoConta", local.CodConta.Trim()));
                            registro = comando.ExecuteReader();
                            while (registro.Read())
                            {
                                local.SeqConta = registro["Seq"].ToString();
                            }
                            registro.Close();
                            // ----- Seq Conta -----


                            // ----- Incluir -----
                            comando.CommandText =

                                "  insert into CaixaLancamentos ( " +
                                "  Seq, " +
                                "  Empresa, " +
                                "  Datta, " +
                                "  Numero, " +
                                "  Fato, " +
                                "  Conta, " +
                                "  Valor, " +
                                "  Texto, " +
                                "  Historico, " +
                                "  DattaDoc, " +
                                "  Documento, " +
                                "  Especie, " +
                                "  Tic, " +
                                "  TicInterno, " +
                                "  Natureza, " +
                                "  Arquivo, " +
                                "  Transacao, " +
                                "  Padrao, " +
                                "  TipoMovCaixa, " +
                                "  DattaBatimento, " +
                                "  DattaCompensacao, " +
                                "  Tipo, " +
                                "  Turno, " +
                                "  TurnoECF, " +
                                "  SeqCReceber, " +
                                "  SeqCPagar, " +
                                "  CCusto, " +
                                "  Edicao, " +
                                "  Operador " +
                                "  ) " +
                                "  Values ( " +
                                "  @Seq, " +
                                "  '001', " +
                                "  @Datta, " +
                                "  @Numero, " +
                                "  @Fato, " +
                                "  @Conta, " +
                                "  @Valor, " +
                                "  @Texto, " +
                                "  @Historico, " +
                                "  @DattaDoc, " +
                                "  @Documento, " +
                                "  @Especie, " +
                                "  @Tic, " +
                                "  @TicInterno, " +
                                "  @Natureza, " +
                                "  @Arquivo, " +
                                "  @Transacao, " +
                                "  @Padrao, " +
                                "  @TipoMovCaixa, " +
                                "  @DattaBatimento, " +
                                "  @DattaCompensacao, " +
                                "  @Tipo, " +
                                "  @Turno, " +
                                "  @TurnoECF, " +
                                "  @SeqCReceber, " +
                                "  @SeqCPagar, " +
                                "  @CCusto, " +
                                "  @Edicao, " +
                                "  @Operador) ";
                            // Every insert writes the literal '001' into Empresa. All other values
                            // come from this parameter set plus the two added next.
                            Parametrizar(comando, local);
                            // Edicao gets a 16-digit stamp of the current local time: a four-digit
                            // year, then two digits each for month, day, hour, minute, second and
                            // hundredths. Operador gets the current operator code from Comum.
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            comandoLog = comando.CommandText;

                            comando.ExecuteNonQuery();


                            // Runs after the insert with the fully filled entry, including the new
                            // Numero and the SeqConta looked up above.
                            CaixaDAL.AtualizarSaldo(local);


                            // Writes the log entry with action code INCL under the new number,
                            // inside the scope and before Complete.
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", local.Numero.ToString(), "INCL", local.Numero.ToString());


                            // This is the last step. An exception from the insert, the balance
                            // update or the log write skips it, and disposing the scope then rolls
                            // the insert back.
                            escopoTransacao.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            // The message carries the class name from estaTela. The value shown
                            // after "Seq:" is the account's SeqConta, not the entry's Seq.
                            throw new Exception(estaTela + "\n Incluir \n" +
                                                            " Falha na inclusão. Seq: " + local.SeqConta + 
                                                            "\n Mensagem: " + erro.Message);
                        }
                        // Reached only when the insert succeeds. Validation and duplicate answers
                        // were returned earlier, and failures throw.
                        return "";
                    }
                }
            }
        }
        // ----- Inclusão -----


        // ----- Alteração -----
        public string Alterar(CaixaLancamento local)
        {
            // Same validation as Incluir, but here Numero selects the row to change, so it must be
            // the stored number.
            string retorno = Consistir(local);
            if (!retorno.Equals("")) { return retorno; }
            // Ler answers "" only when the row exists, so any other answer, including "Não
            // Existe", means there is nothing to update.
            if (!Ler(local.Numero).Equals("")) { return "Não existe."; }

            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope escopoTransacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {

                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // Opened inside the scope, so the update and the log write share the
                        // ambient transaction.
                        conexao.Open();

                        try
                        {
                            // Only these columns change. Seq, Datta, Numero, Fato, Conta, Valor,
                            // Transacao, SeqCReceber and SeqCPagar stay as stored even though
                            // Parametrizar supplies them, and no balance update follows the edit.
                            comando.CommandText =
                                " update CaixaLancamentos set " +
                                "  Texto = @Texto, " +
                                "  Historico = @Historico, " +
                                "  DattaDoc = @DattaDoc, " +
                                "  Documento = @Documento, " +
                                "  Especie = @Especie, " +
                                "  Tic = @Tic, " +
                                "  TicInterno = @TicInterno, " +
                                "  Natureza = @Natureza, " +
                                "  Arquivo = @Arquivo, " +
                                "  Padrao = @Padrao, " +
                                "  TipoMovCaixa = @TipoMovCaixa, " +
                                "  DattaBatimento = coalesce(@DattaBatimento, DattaBatimento), " +
                                "  DattaCompensacao = coalesce(@DattaCompensacao, DattaCompensacao), " +
                                "  Tipo = @Tipo, " +
                                "  Turno = @Turno, " +
                                "  TurnoECF = @TurnoECF, " +
                                "  CCusto = @CCusto, " +
                                "   Edicao = @Edicao, " +
                                "   Operador = @Operador " +
                                "  where Numero = @Numero ";
                            // Parametrizar trims every string field, so Seq, Fato, SeqConta and
                            // the other string fields must be non-null here, even though the
                            // update ignores some of them.
                            Parametrizar(comando, local);
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            // Logged with action code ALTE inside the scope. A failure here rolls
                            // the update back.
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", local.Numero.ToString(), "ALTE", local.Numero.ToString());


                            escopoTransacao.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + erro.Message);
                        }
                        // Returns the empty string from Consistir on success. Failures throw
                        // instead of returning.
                        return retorno;
                    }
                }
            }
        }
        // ----- Alteração -----


        // ----- Exclusão -----
        public string Excluir(CaixaLancamento local)
        {
            string retorno = "";
            // No Consistir here. Deletion only needs an entry with this Numero to exist.
            if (!Ler(local.Numero).Equals("")) { return "Não existe."; }

            TransactionOptions opcoesTransacao = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope escopoTransacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {

                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // Opened inside the scope, so the delete, the balance change and the log
                        // write stand or fall together.
                        conexao.Open();

                        try
                        {
                            comando.CommandText =
                                " delete from CaixaLancamentos where Numero = @Numero ";
                            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));

                            comando.ExecuteNonQuery();


                            // Runs after the delete and inside the scope, so it is rolled back
                            // if the log write fails. The entry is undone by applying its
                            // opposite: a deleted deposit takes its value out again, a deleted
                            // withdrawal puts it back.
                            local.Fato = local.Fato.Trim().Equals("DEP") ? "SAQ" : "DEP";
                            // The balance is adjusted from the Valor and account fields of the
                            // object passed in, not from the deleted row, so the caller must
                            // supply the stored values. Any Fato other than "DEP" is flipped to
                            // "DEP". The flipped Fato stays on the caller's object after the
                            // method returns.
                            CaixaDAL.AtualizarSaldo(local);


                            // Logged with action code EXCL under the deleted number.
                            LogDAL.Incluir(Comum.CodOperador, "CaixaLancamento", local.Numero.ToString(), "EXCL", local.Numero.ToString());


                            escopoTransacao.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + erro.Message);
                        }
                        return retorno;
                    }
                }
            }
        }
        // ----- Exclusão -----


        // ----- Consistências -----
        public string Consistir(CaixaLancamento local)
        {
            // Concatenates the messages of seven field checks; an empty result means all seven
            // passed. Several failures read as one line. For example, a bad date and a bad text
            // give "Data inválida. Texto inválido. ". The other field checks in this section are
            // not called here.
            string retorno = "";

            // Data, Numero and Valor are converted to text with the current culture and then
            // checked as strings.
            retorno += ConsistirData(local.Data.ToString());
            retorno += ConsistirNumero(local.Numero.ToString());
            retorno += ConsistirFato(local.Fato);
            retorno += ConsistirConta(local.CodConta);
            retorno += ConsistirValor(local.Valor.ToString());
            retorno += ConsistirTexto(local.Texto);
            retorno += ConsistirHistorico(local.Historico);

            return retorno;
        }

        public string ConsistirNumero(string x)
        {
            string retorno = "";
            // The Util helpers answer "" when the text is accepted. Each check in this section
            // replaces any other answer with its own fixed message, so the helper's wording never
            // reaches the caller.
            if (!Util.ConsistirNum(x, 0, 0, 999999).Equals("")) retorno = "Número inválido. ";
            return retorno;
        }

        public string ConsistirData(string x)
        {
            string retorno = "";
            // Passes 7200 and 1 to Util.ConsistirData, while the optional dates below pass 72000
            // and 1.
            if (!Util.ConsistirData(x, 7200, 1).Equals("")) retorno = "Data inválida. ";
            return retorno;
        }

        public string ConsistirFato(string x)
        {
            string retorno = "";
            // The allowed values are given as a pipe-separated list. The rejected value is
            // appended to the message, so a bad Fato shows up in the text.
            if (!Util.ConsistirFaixa(x, "SAQ|DEP").Equals("")) retorno = "Fato inválido.  " + x;
            return retorno;
        }

        public string ConsistirConta(string x)
        {
            string retorno = "";

            // A non-empty answer from CaixaDAL.Ler rejects the account code, and the code is
            // appended to the message.
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                retorno = "Conta inválida. " + x;
            }

            return retorno;
        }

        public string ConsistirValor(string x)
        {
            string retorno = "";
            // Passes 2, 0.01 and 999999999 to Util.ConsistirNum, against 0, 0 and 999999 for
            // Numero.
            if (!Util.ConsistirNum(x, 2, (decimal)0.01, 999999999).Equals("")) retorno = "Número inválido. ";
            return retorno;
        }

        public string ConsistirTexto(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals("")) retorno = "Texto inválido. ";
            return retorno;
        }

        public string ConsistirHistorico(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 240).Equals("")) retorno = "Histórico inválido. ";
            return retorno;
        }

        public string ConsistirDataDoc(string x)
        {
            string retorno = "";
            // Blank or whitespace-only input passes without a date check. x must not be null,
            // because Trim is called on it first.
            if (x.Trim().Equals("")) { return retorno; }
            if (!Util.ConsistirData(x, 72000, 1).Equals("")) retorno = "Data do documento inválida. ";
            return retorno;
        }

        public string ConsistirDocumento(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Documento inválido. ";
            return retorno;
        }

        public string ConsistirEspecie(string x)
        {
            string retorno = "";

            // Same pattern as ConsistirConta, but delegates to EspecieDAL.Consistir; a non-empty
            // answer rejects the code and appends it.
            if (!EspecieDAL.Consistir(x).Equals(""))
            {
                retorno = "Espécie inválida. " + x;
            }

            return retorno;
        }

        public string ConsistirTic(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 2).Equals("")) retorno = "Tic inválido. ";
            return retorno;
        }

        public string ConsistirTicInterno(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals("")) retorno = "Tic interno inválido. ";
            return retorno;
        }

        public string ConsistirNatureza(string x)
        {
            string retorno = "";

            // A non-empty answer from NaturezaDAL.Consistir rejects the code, and the code is
            // appended to the message.
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                retorno = "Natureza inválida. " + x;
            }

            return retorno;
        }

        public string ConsistirArquivo(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "Arquivo inválido. ";
            return retorno;
        }

        public string ConsistirTransacao(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 12).Equals("")) retorno = "Transação inválido. ";
            return retorno;
        }

        public string ConsistirPadrao(string x)
        {
            string retorno = "";
            // Same list check as ConsistirFato, with "X|Y" as the list.
            if (!Util.ConsistirFaixa(x, "X|Y").Equals("")) retorno = "Padrão inválido.  " + x;
            return retorno;
        }

        public string ConsistirTipoMovCaixa(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 2).Equals("")) retorno = "Tipo de movimento de caixa inválido. ";
            return retorno;
        }

        public string ConsistirDataBatimento(string x)
        {
            string retorno = "";
            // Same rule as ConsistirDataDoc: blank passes, and anything else goes to the 72000 / 1
            // date check.
            if (x.Trim().Equals("")) { return retorno; }
            if (!Util.ConsistirData(x, 72000, 1).Equals("")) retorno = "Data do batimento inválida. ";
            return retorno;
        }

        public string ConsistirDataCompensacao(string x)
        {
            string retorno = "";
            // Same rule as ConsistirDataDoc: blank passes, and anything else goes to the 72000 / 1
            // date check.
            if (x.Trim().Equals("")) { return retorno; }
            if (!Util.ConsistirData(x, 72000, 1).Equals("")) retorno = "Data de compensação inválida. ";
            return retorno;
        }

        public string ConsistirTipo(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 1).Equals("")) retorno = "Tipo de lançamento inválido. ";
            return retorno;
        }

        public string ConsistirTurno(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 12).Equals("")) retorno = "Turno inválido. ";
            return retorno;
        }

        public string ConsistirTurnoECF(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfaBranco(x, 22).Equals("")) retorno = "Turno ECF inválido. ";
            return retorno;
        }

        public string ConsistirSeqCReceber(string x)
        {
            string retorno = "";
            // Blank passes, consistent with Parametrizar storing a blank SeqCReceber as NULL.
            if (x.Trim().Equals("")) { return retorno; }
            if (!Util.ConsistirAlfaBranco(x, 12).Equals("")) retorno = "Seq do Contas a Receber inválido. ";
            return retorno;
        }

        public string ConsistirSeqCPagar(string x)
        {
            string retorno = "";
            // Blank passes, consistent with Parametrizar storing a blank SeqCPagar as NULL.
            if (x.Trim().Equals("")) { return retorno; }
            if (!Util.ConsistirAlfaBranco(x, 12).Equals("")) retorno = "Seq do Contas a Pagar inválido. ";
            return retorno;
        }

        public string ConsistirCCusto(string x)
        {
            string retorno = "";

            // A non-empty answer from CCustoDAL.Ler rejects the code. Unlike the blank-tolerant
            // checks above, this one has no early return for blank input.
            if (!CCustoDAL.Ler(x).Equals(""))
            {
                retorno = "C de Custo inválido. " + x;
            }

            return retorno;
        }
        // ----- Consistências -----


        // ----- Dados Pesquisa -----
        public string GetQuery()
        {
            // Lists every account's Codigo and Nome, with no filter and no order.
            string _Query =

                " select Codigo, Nome from CaixaContas ";

            return _Query;
        }

        public int GetLargura()
        {
            // Fixed value with no computation; GetAltura below works the same way.
            int _Largura = 230;
            return _Largura;
        }

        public int GetAltura()
        {
            int _Altura = 300;
            return _Altura;
        }
        // ----- Dados Pesquisa -----


        // ----- Diversos -----
        public string GetTelaPermissao()
        {
            // Both values in this section are constants and name withdrawals, even though the
            // class also records deposits.
            string _TelaPermissao = "fmCaixaSaques";
            return _TelaPermissao;
        }

        public string GetNome()
        {
            string _Nome = "Caixa Saque";
            return _Nome;
        }
        // ----- Diversos -----


        // ----- Funções -----
        private void Parametrizar(SqlCommand comando, CaixaLancamento local)
        {
            // Adds the parameter set used by both the insert and the update. Every string field is
            // trimmed, so stored values carry no leading or trailing spaces, and a null field
            // throws here before any SQL runs.
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
            // Numero and Valor are sent as decimals, and Data and DataDoc as DateTime values, with
            // no trimming or conversion.
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
            comando.Parameters.Add(new SqlParameter("@Fato", local.Fato.Trim()));
            comando.Parameters.Add(new SqlParameter("@Conta", local.SeqConta.Trim()));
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
            // DattaBatimento and DattaCompensacao go as NULL, whatever the entry holds: an insert
            // stores NULL (read back as 1900-01-01 through the coalesce), an update keeps the
            // stored dates.
            comando.Parameters.Add(new SqlParameter("@DattaBatimento", System.DBNull.Value));
            comando.Parameters.Add(new SqlParameter("@DattaCompensacao", System.DBNull.Value));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Turno", local.Turno.Trim()));
            comando.Parameters.Add(new SqlParameter("@TurnoECF", local.TurnoECF.Trim()));
            // CCusto is sent trimmed even when blank, so a blank cost center is stored as ''
            // rather than NULL. This differs from SeqCReceber and SeqCPagar below.
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
            // A blank or whitespace-only value becomes NULL. For example, "   " is stored as NULL
            // and comes back as '' through Ler's coalesce.
            if (local.SeqCReceber.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqCReceber", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqCReceber", local.SeqCReceber.Trim()));
            }
            if (local.SeqCPagar.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqCPagar", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqCPagar", local.SeqCPagar.Trim()));
            }
        }
        // ----- Funções -----


        // ----- Instância -----
        string estaTela = typeof(CaixaLancamentoDAL).Name;
        // ----- Instância -----


    }
}
