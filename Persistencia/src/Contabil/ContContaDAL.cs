/*
 * Reads, validates, inserts, updates and deletes ledger accounts in the Contas table, together
 * with their zeroed balance rows in SaldosCont. Each public method opens its own SqlConnection
 * from Parametro.Conexao. Writes run inside a TransactionScope and call LogDAL before completing.
 * The Ler overloads are the shared lookup: they return an empty string when the account exists and
 * "Não Existe" otherwise, and Incluir, Alterar, Excluir, ConsistirContaSuperior and GetSuperior
 * test that string. Incluir and Alterar first run Consistir, which joins one message per failed
 * field check, and ConsistirPlano asks ContPlanoDAL whether the plan exists.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Transactions;
using System.Data;
using Modelo.Cadastro;
using Servico;
using Persistencia.Cadastro;
using Modelo.Contabil;

namespace Persistencia.Contabil
{
    /// <summary>
    /// Classe de persistência da entidade Conta do Módulo Contabil
    /// </summary>
    public class ContContaDAL

    {

        /// <summary>
        /// Realiza a leitura da conta
        /// </summary>
        public static String Ler(ContConta local)
        {
            // Empty means the account was found; every caller in this class tests Equals("") to
            // mean "exists", not "missing".
            String xRetorno = "";
            String xSql = "";

            // Declared outside the try so the finally block can close it even when ExecuteReader
            // throws.
            SqlDataReader xDados = null;

            using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
            {
                xConexao.Open();

                SqlCommand xComando = xConexao.CreateCommand();
                xComando.Connection = xConexao;

                try
                {

                    // Model field Nome is loaded from column Nome60 and NomeReduzido from column
                    // Nome; LerColecao, Incluir and Alterar use the same crossed mapping, so
                    // changing one requires changing all of them.
                    xSql += " select top 1 ";
                    xSql += " Contas.Seq, ";
                    xSql += " Contas.Plano, ";
                    xSql += " Contas.Codigo,  ";
                    xSql += " Contas.Nome, ";
                    xSql += " Contas.Nome60, ";
                    xSql += " Contas.DC, ";
                    xSql += " Contas.Tipo, ";
                    xSql += " Contas.Tradutor, ";
                    // A null parent yields empty strings both for the parent Seq and, through the
                    // correlated subquery on the same table, for the parent's Codigo, so readers
                    // never see DBNull here.
                    xSql += " coalesce(Contas.ContaSuperior, '') as ContaSuperiorSeq, ";
                    xSql += " coalesce((select Contas2.Codigo from Contas Contas2 where Contas2.Seq = Contas.ContaSuperior), '') as ContaSuperiorCodigo,";
                    xSql += " Contas.Grau, ";
                    xSql += " Contas.Natureza ";
                    xSql += " from Contas Contas ";

                    // An empty Seq selects lookup by plan plus code, which is why Ler(plano,
                    // conta) forces Seq to "". A filled Seq looks up by key alone, and plan and
                    // code are then ignored in the filter.
                    if (local.Seq.Equals(""))
                    {
                        xSql += "  where Contas.Plano  = @Plano ";
                        xSql += "    and Contas.Codigo = @Codigo ";
                    }
                    else
                    {
                        xSql += " where Contas.Seq = @Seq ";
                    }

                    xComando.CommandText = xSql;
                    // All three parameters are bound on both branches; the statement simply does
                    // not reference the ones its branch leaves out. Inputs are trimmed here, and
                    // every value read back is trimmed as well.
                    xComando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                    xComando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano.Trim()));
                    xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                    xDados = xComando.ExecuteReader();

                    // Clearing these before reading makes a miss detectable: with no row, Codigo
                    // stays empty and the check below reports "Não Existe". Fields not cleared
                    // here, such as CodPlano and NomeReduzido, keep the caller's values on a miss.
                    local.Codigo = "";
                    local.Nome = "";
                    local.Seq = "";


                    // Because of top 1, this loop runs at most once.
                    while (xDados.Read())
                    {
                        local.Seq = xDados["Seq"].ToString().Trim();
                        local.CodPlano = xDados["Plano"].ToString().Trim();
                        local.Codigo = xDados["Codigo"].ToString().Trim();
                        local.Nome = xDados["Nome60"].ToString().Trim();
                        local.NomeReduzido = xDados["Nome"].ToString().Trim();
                        local.Essencia = xDados["DC"].ToString().Trim();
                        local.Tipo = xDados["Tipo"].ToString().Trim();
                        local.Tradutor = xDados["Tradutor"].ToString().Trim();
                        local.SeqContaSuperior = xDados["ContaSuperiorSeq"].ToString().Trim();
                        local.CodContaSuperior = xDados["ContaSuperiorCodigo"].ToString().Trim();
                        // Grau goes through Int32.Parse on its text form, so a null or non-numeric
                        // column throws and is rewrapped by the catch below.
                        local.Grau = Int32.Parse(xDados["Grau"].ToString());
                        local.Natureza = xDados["Natureza"].ToString().Trim();
                    }

                    // Example: an unknown plan and code leave Codigo empty, so Nome becomes "Não
                    // Existe" and that text is returned; a found account returns "".
                    if (local.Codigo.Equals(""))
                    {
                        local.Nome = "Não Existe";
                        xRetorno = "Não Existe";
                    }

                }
                catch (Exception xErro)
                {
                    // Only the original message is carried into the new exception, prefixed with
                    // the class name.
                    throw new Exception("ContContaDAL - Falha na leitura de conta. \n" + xErro.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block then disposes
                    // the connection as well.
                    if (xDados != null)
                        xDados.Close();
                    if (xConexao != null)
                        xConexao.Close();
                }

                return xRetorno;
            }
        }





        /// <summary>
        /// Realiza a leitura da conta
        /// </summary>
        public static String Ler(String plano, String conta)
        {
            String xRetorno = "";

            // A throwaway ContConta: the data loaded into it is discarded, and only the existence
            // text is returned.
            ContConta xConta = new ContConta();
            xConta.CodPlano = plano;
            xConta.Codigo = conta;
            // An empty Seq routes the lookup to the plan-and-code branch.
            xConta.Seq = "";

            xRetorno = Ler(xConta);

            return xRetorno;
        }







        /// <summary>
        /// Realiza a leitura de uma coleção de contas
        /// </summary>
        public static IList<ContConta> LerColecao(String plano)
        {
            // Declarar as variáveis
            String xSql = "";

            // Criar as listas
            IList<ContConta> xListaContas = new List<ContConta>();

            // Buscar os dados
            SqlDataReader xDados = null;

            // Uses the same column mapping as the single-record Ler, filtered only by plan and
            // with no order by, so rows come back in whatever order the server returns. A plan
            // with no accounts yields an empty list rather than an error.
            using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
            {
                xConexao.Open();

                SqlCommand xComando = xConexao.CreateCommand();
                xComando.Connection = xConexao;

                try
                {

                    xSql += " select  ";
                    xSql += " Contas.Seq, ";
                    xSql += " Contas.Plano, ";
                    xSql += " Contas.Codigo,  ";
                    xSql += " Contas.Nome, ";
                    xSql += " Contas.Nome60, ";
                    xSql += " Contas.DC, ";
                    xSql += " Contas.Tipo, ";
                    xSql += " Contas.Tradutor, ";
                    xSql += " coalesce(Contas.ContaSuperior, '') as ContaSuperiorSeq, ";
                    xSql += " coalesce((select Contas2.Codigo from Contas Contas2 where Contas2.Seq = Contas.ContaSuperior), '') as ContaSuperiorCodigo,";
                    xSql += " Contas.Grau, ";
                    xSql += " Contas.Natureza ";
                    xSql += " from Contas Contas ";
                    xSql += "  where Contas.Plano  = @Plano ";

                    xComando.CommandText = xSql;
                    // plano is trimmed before binding. Because this happens inside the try, a null
                    // plano is reported as a collection read failure.
                    xComando.Parameters.Add(new SqlParameter("@Plano", plano.Trim()));
                    xDados = xComando.ExecuteReader();

                    while (xDados.Read())
                    {
                        ContConta xLocal = new ContConta();
                        xLocal.Seq = xDados["Seq"].ToString().Trim();
                        xLocal.CodPlano = xDados["Plano"].ToString().Trim();
                        xLocal.Codigo = xDados["Codigo"].ToString().Trim();
                        xLocal.Nome = xDados["Nome60"].ToString().Trim();
                        xLocal.NomeReduzido = xDados["Nome"].ToString().Trim();
                        xLocal.Essencia = xDados["DC"].ToString().Trim();
                        xLocal.Tipo = xDados["Tipo"].ToString().Trim();
                        xLocal.Tradutor = xDados["Tradutor"].ToString().Trim();
                        xLocal.SeqContaSuperior = xDados["ContaSuperiorSeq"].ToString().Trim();
                        xLocal.CodContaSuperior = xDados["ContaSuperiorCodigo"].ToString().Trim();
                        xLocal.Grau = Int32.Parse(xDados["Grau"].ToString());
                        xLocal.Natureza = xDados["Natureza"].ToString().Trim();

                        xListaContas.Add(xLocal);

                    }

                }
                catch (Exception xErro)
                {
                    throw new Exception("ContContaDAL - Falha na leitura de coleção de contas. \n" + xErro.Message);
                }
                finally
                {
                    if (xDados != null)
                        xDados.Close();
                    if (xConexao != null)
                        xConexao.Close();
                }

                // Retormar a coleção
                return xListaContas;
            }
        } // Fim de LerCOlecao









        /// <summary>
        /// Realiza a inclusão da conta
        /// </summary>
        public static String Incluir(ContConta local)
        {

            // Consistência
            String xCriticas = Consistir(local);
            // Validation errors are thrown rather than returned, so callers receive the joined
            // field messages in the exception text.
            if (!xCriticas.Equals(""))
            {
                throw new Exception("ContContaDAL - Erros detectados.\n" + xCriticas);
            }

            // Consistência de existência anterior
            if (Ler(local.CodPlano, local.Codigo).Equals(""))
            {
                // Ler returns "" when the account is found, so reaching here means the plan and
                // code are already taken.
                throw new Exception("ContContaDAL - Já existe a conta.");
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                // The connection opened inside the scope enlists in its ReadCommitted transaction
                // with a 60-second timeout. Leaving the scope without Complete rolls back both the
                // account row and its balance rows.
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        // Definir a nova seq
                        xComando.CommandText = " select max(Seq) from Contas with (updlock, holdlock) ";
                        // The next Seq comes from max(Seq) read in the same transaction; the
                        // updlock and holdlock hints make a second insert wait, so two cannot
                        // read the same maximum.
                        Object xMaximo = xComando.ExecuteScalar();
                        // Seq is held as a string. ExecuteScalar gives DBNull when Contas has no
                        // rows, and the first key is then the twelve-character value below.
                        String xSeq = (xMaximo == null || xMaximo == DBNull.Value) ? "" : (String)xMaximo;
                        if (xSeq.Equals(""))
                        {
                            xSeq = "000000000001";
                        }
                        else
                        {
                            // The next key is derived from the current maximum by Util.Aproximar.
                            // This step and the max query run before the try, so failures there
                            // surface without the class prefix, still inside the scope.
                            xSeq = Util.Aproximar(xSeq);
                        }

                        try
                        {

                            String xSql = "";
                            xSql += " insert into Contas ";
                            xSql += " (Seq, ";
                            xSql += "  Empresa, ";
                            xSql += "  Plano, ";
                            xSql += "  Codigo, ";
                            xSql += "  Nome, ";
                            xSql += "  DC, ";
                            xSql += "  Tipo, ";
                            xSql += "  Tradutor, ";
                            xSql += "  ContaSuperior,  ";
                            xSql += "  Grau,  ";
                            xSql += "  Edicao,  ";
                            xSql += "  Operador, ";
                            xSql += "  Nome60, ";
                            xSql += "  Natureza) ";
                            xSql += " Values ( ";
                            xSql += "  @Seq,  ";
                            // Empresa is always written as '001', whatever the input holds.
                            xSql += "  '001', ";
                            xSql += "  @Plano, ";
                            xSql += "  @Codigo, ";
                            xSql += "  @Nome, ";
                            xSql += "  @DC, ";
                            xSql += "  @Tipo, ";
                            xSql += "  @Tradutor, ";
                            xSql += "  @ContaSuperior, ";
                            xSql += "  @Grau, ";
                            // Edicao gets a 16-digit local timestamp (year through hundredths of a
                            // second), inlined as an unquoted numeric literal. The balance insert
                            // and Alterar write the same format as a quoted string.
                            xSql += " " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ",";
                            xSql += " @Operador, ";
                            xSql += "  @Nome60,  ";
                            xSql += "  @Natureza ";
                            xSql += ") ";

                            xComando.CommandText = xSql;
                            xComando.Parameters.Add(new SqlParameter("@Seq", xSeq));
                            xComando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                            xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            xComando.Parameters.Add(new SqlParameter("@Nome", local.NomeReduzido));
                            xComando.Parameters.Add(new SqlParameter("@DC", local.Essencia));
                            xComando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            xComando.Parameters.Add(new SqlParameter("@Tradutor", local.Tradutor));
                            xComando.Parameters.Add(new SqlParameter("@Grau", local.Grau));
                            xComando.Parameters.Add(new SqlParameter("@Nome60", local.Nome));
                            xComando.Parameters.Add(new SqlParameter("@Natureza", local.Natureza));
                            // A null operator code is sent as DBNull, because a SqlParameter whose
                            // value is null counts as not supplied.
                            xComando.Parameters.Add(new SqlParameter("@Operador", (Object)Comum.CodOperador ?? DBNull.Value));
                            // An empty parent Seq is stored as SQL NULL, which Ler's coalesce
                            // turns back into an empty string when read.
                            if (local.SeqContaSuperior.Equals(""))
                            {
                                xComando.Parameters.Add(new SqlParameter("@ContaSuperior", DBNull.Value));
                            }
                            else
                            {
                                xComando.Parameters.Add(new SqlParameter("@ContaSuperior", local.SeqContaSuperior));
                            }
                            xComando.ExecuteNonQuery();


                            // Saldos  da conta
                            xSql = "";
                            // Creates one balance row for the new account per row in Meses,
                            // copying that row's Datta and filling the seven value columns with
                            // '0'. If Meses is empty, no balance rows are created.
                            xSql += "  insert into SaldosCont ";
                            xSql += "  select ";
                            xSql += "  '001', ";
                            xSql += "  @Seq, ";
                            xSql += "  Datta, ";
                            xSql += "  '0', '0', '0', '0', '0', '0', '0', ";
                            xSql += "  '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            xSql += "  @Operador ";
                            xSql += "  from Meses ";

                            xComando.CommandText = xSql;
                            // The command object is reused, so the insert's parameters are cleared
                            // first; @Seq and @Operador are then rebound with the same values.
                            xComando.Parameters.Clear();
                            xComando.Parameters.Add(new SqlParameter("@Seq", xSeq));
                            xComando.Parameters.Add(new SqlParameter("@Operador", (Object)Comum.CodOperador ?? DBNull.Value));
                            xComando.ExecuteNonQuery();


                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Contas Contábeis", local.Codigo, "INCL", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();

                        }
                        catch (Exception xErro)
                        {
                            // This also catches failures from the log call, which runs before
                            // Complete. In every such case the scope is disposed uncommitted,
                            // undoing both inserts.
                            throw new Exception("ContContaDAL - Falha na inclusão de conta. \n" + xErro.Message);
                        }

                        // Success is signalled by an empty string, and failures always arrive as
                        // exceptions.
                        return "";
                    }
                }
            }
        }





        /// <summary>
        /// Realiza a alteração da conta
        /// </summary>
        public static String Alterar(ContConta local)
        {

            // Consistência
            String xCriticas = Consistir(local);
            // As in Incluir, invalid fields are reported by throwing.
            if (!xCriticas.Equals(""))
            {
                throw new Exception("ContContaDAL - Erros detectados.\n" + xCriticas);
            }

            // Consistência de existência anterior
            if (!Ler(local.CodPlano, local.Codigo).Equals(""))
            {
                // Existence is checked by plan and code, but the update below is keyed on
                // local.Seq, so the caller must supply the Seq of that same account.
                throw new Exception("ContContaDAL - Não existe a conta.");
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        try
                        {

                            String xSql = "";
                            // Plano, Codigo and ContaSuperior are not in the SET list, so this
                            // method never moves or re-parents an account. @Plano and @Codigo are
                            // bound below but not referenced.
                            xSql += " update Contas set ";
                            xSql += " Nome = @Nome, ";
                            xSql += " DC = @DC, ";
                            xSql += " Tipo = @Tipo, ";
                            xSql += " Tradutor = @Tradutor, ";
                            xSql += " Grau =  @Grau, ";
                            xSql += " Nome60 =  @Nome60, ";
                            xSql += " Natureza = @Natureza, ";
                            xSql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            xSql += " Operador = @Operador ";
                            xSql += " where Seq = @Seq ";

                            xComando.CommandText = xSql;
                            xComando.Connection = xConexao;
                            xComando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            xComando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                            xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            xComando.Parameters.Add(new SqlParameter("@Nome", local.NomeReduzido));
                            xComando.Parameters.Add(new SqlParameter("@DC", local.Essencia));
                            xComando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            xComando.Parameters.Add(new SqlParameter("@Tradutor", local.Tradutor));
                            xComando.Parameters.Add(new SqlParameter("@Grau", local.Grau));
                            xComando.Parameters.Add(new SqlParameter("@Nome60", local.Nome));
                            xComando.Parameters.Add(new SqlParameter("@Natureza", local.Natureza));
                            xComando.Parameters.Add(new SqlParameter("@Operador", (Object)Comum.CodOperador ?? DBNull.Value));
                            // An update that matches no Seq affects zero rows and raises nothing;
                            // the method then still logs, commits and returns xCriticas, which was
                            // verified empty above.
                            xComando.ExecuteNonQuery();

                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Contas Contábeis", local.Codigo, "ALTE", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();
                        }
                        catch (Exception xErro)
                        {
                            throw new Exception("ContContaDAL - Falha na alteração de conta. \n" + xErro.Message);
                        }

                        // Retorna mensagem
                        return xCriticas;
                    }
                }
            }
        }





        /// <summary>
        /// Realiza a exclusão da conta
        /// </summary>
        public static String Excluir(ContConta local)
        {
            String xRetorno = "";

            // Consistência de existência anterior
            if (!Ler(local.CodPlano, local.Codigo).Equals(""))
            {
                // Excluir runs no Consistir. It checks only existence by plan and code, and the
                // deletes then use local.Seq.
                throw new Exception("ContContaDAL - Não existe a conta.");
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        try
                        {
                            // Balance rows are deleted before the account row, both in the same
                            // transaction, so no SaldosCont row is left referring to a removed
                            // Seq.
                            xComando.CommandText = " delete from SaldosCont where SeqConta = @SeqConta ";
                            xComando.Parameters.Add(new SqlParameter("@SeqConta", local.Seq));
                            xComando.ExecuteNonQuery();

                            xComando.CommandText = " delete from Contas where Seq = @Seq ";
                            // The earlier @SeqConta parameter stays on the command, and this
                            // second statement references only @Seq.
                            xComando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            xComando.ExecuteNonQuery();

                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Contas Contábeis", local.Codigo, "EXCL", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();

                        }
                        catch (Exception xErro)
                        {
                            throw new Exception("ContContaDAL - Falha na exclusão de conta. \n" + xErro.Message);
                        }

                        return xRetorno;
                    }
                }
            }
        }





        /// <summary>
        /// Realiza a Consistencia geral dos campos
        /// </summary>
        public static String Consistir(ContConta local)
        {
            // Each check returns either "" or a message ending in a newline, so the joined text
            // lists every failed field, one per line. Natureza is not among the checks run here.
            String xCriticas = "";

            try
            {

                xCriticas += ConsistirPlano(local.CodPlano);
                xCriticas += ConsistirCodigo(local.Codigo);
                xCriticas += ConsistirNome(local.Nome);
                xCriticas += ConsistirNomeReduzido(local.NomeReduzido);
                xCriticas += ConsistirDC(local.Essencia);
                xCriticas += ConsistirTipo(local.Tipo);
                xCriticas += ConsistirTradutor(local.Tradutor);
                // The superior check receives the parent's code, not its Seq, and compares it with
                // the prefix derived from the account's own code.
                xCriticas += ConsistirContaSuperior(local.CodPlano, local.Codigo, local.CodContaSuperior);
                xCriticas += ConsistirGrau(local.Grau.ToString());

                return xCriticas;

            }
            catch (Exception xErro)
            {
                // The plan and superior lookups can throw, and their errors are wrapped once more
                // here.
                throw new Exception("ContContaDAL - Falha na consistência de conta. \n" + xErro.Message);
            }
        }


        /// <summary>
        /// Realiza a consistencia do campo Codigo do Plano
        /// </summary>
        public static String ConsistirPlano(String x)
        {
            String xRetorno = "";
            // ContPlanoDAL.Ler returns non-empty text when the plan is missing, so a non-empty
            // result means the plan is invalid.
            if (!ContPlanoDAL.Ler(x).Equals(""))
                xRetorno = "Plano inválido.  " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistência do Codigo da conta
        /// </summary>
        public static String ConsistirCodigo(String codigo)
        {

            String xRetorno = "";

            // The length rules apply to the result of Util.LimparCaracteres, and that same result
            // is what appears in the message.
            codigo = Util.LimparCaracteres(codigo);
            // Accepts 1 to 23 characters. CompareTo("z") is a culture-sensitive comparison, so
            // codes that sort after "z" under the current culture are rejected too. Example:
            // "1.1.01" passes, while an empty result fails.
            if ((codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 23 || codigo.Length < 1)
                || codigo.CompareTo("z") > 0)
            {
                xRetorno = "Código inválido. " + codigo + Environment.NewLine;
                return xRetorno;
            }

            return xRetorno;
        }


        /// <summary>
        /// Realiza a consistencia do campo Nome da conta
        /// </summary>
        public static String ConsistirNome(String x)
        {
            String xRetorno = "";
            // A non-empty result from Util.ConsistirAlfa means invalid. The limit is 60 for this
            // name, stored in Nome60, against 30 for the reduced name.
            if (!Util.ConsistirAlfa(x, 60).Equals(""))
                xRetorno = "Nome inválido. " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Nome.
        /// </summary>
        public static String ConsistirNomeReduzido(String x)
        {
            String xRetorno = "";
            if (!Util.ConsistirAlfa(x, 30).Equals(""))
                xRetorno = "Nome reduzido inválido. " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo DC (Essência)
        /// </summary>
        public static String ConsistirDC(String x)
        {
            String xRetorno = "";
            // The accepted values are passed to Util.ConsistirFaixa as a pipe-separated list.
            if (!Util.ConsistirFaixa(x, "D|C").Equals(""))
                xRetorno = "Essência (Devedora ou Credora) inválida.  " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Tipo da conta
        /// </summary>
        public static String ConsistirTipo(String x)
        {
            String xRetorno = "";
            if (!Util.ConsistirFaixa(x, "A|S").Equals(""))
                xRetorno = "Tipo (Analítica ou Sintética) inválido.  " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Tradutor da conta
        /// </summary>
        public static String ConsistirTradutor(String x)
        {
            String xRetorno = "";
            // Uses Util.ConsistirAlfaBranco rather than ConsistirAlfa, with 6 as the limit.
            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                xRetorno = "Tradutor inválido. " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Conta de Superior
        /// </summary>
        public static String ConsistirContaSuperior(String plano, String conta, String contaSuperior)
        {
            String xRetorno = "";

            // Finds the last '.' in the account code; the expected parent code is everything
            // before it. Example: "1.1.01" has dots at positions 1 and 3, so xPonto ends at 3 and
            // the expected parent is "1.1". A code with no dot leaves xPonto at 0, so its parent
            // must be empty.
            int xTamanhoConta = conta.Length;
            int xPonto = 0;
            // The padding is appended after the length was taken, so the loop never scans it and
            // Substring(0, xPonto) stays within the original characters.
            conta = conta + "    ";

            int i = 0;
            while (i < xTamanhoConta)
            {
                if (conta.Substring(i, 1).Equals("."))
                {
                    xPonto = i;
                }
                i++;
            }

            // Only the superior is trimmed; the account code is compared exactly as given.
            if (!contaSuperior.Trim().Equals(conta.Substring(0, xPonto)))
            {
                xRetorno = "Conta superior deduzida inválida.  " + contaSuperior + " " + conta.Substring(0, xPonto) + Environment.NewLine;
            }

            if (!contaSuperior.Trim().Equals(""))
            {
                // A non-empty parent must exist in the same plan. This assignment replaces the
                // deduction message above rather than appending to it.
                if (!Ler(plano, contaSuperior).Equals(""))
                    xRetorno = "Conta superior inválida.  " + contaSuperior + Environment.NewLine;
            }

            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Grau da conta
        /// </summary>
        public static String ConsistirGrau(String x)
        {
            String xRetorno = "";
            // Unlike the other checks, this returns its message directly, and the message starts
            // with a space.
            if (!Util.ConsistirNum(x, 0, 0, 16).Equals(""))
                return " Grau inválido. " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Natureza da conta
        /// </summary>
        public static String ConsistirNatureza(String x)
        {
            String xRetorno = "";
            // The accepted natures are 1 to 5 and 9.
            if (!Util.ConsistirFaixa(x, "1|2|3|4|5|9").Equals(""))
                xRetorno = "Natureza inválida.  " + x + Environment.NewLine;
            return xRetorno;
        }





        #region Controle do objeto

        /// <summary>
        /// Monta a expressão sql básica da Conta
        /// </summary>
        public static String GetQuery()
        {
            // Nome60 is exposed under the alias Nome, so lists built from this query show the long
            // name.
            return " select Codigo, Nome60 as Nome from Contas ";
        }

        /// <summary>
        /// Setar os códigos da Conta Superior.
        /// </summary>
        public static String GetSuperior(ContConta conta)
        {
            String xRetorno = "";

            // Applies the same last-dot rule as ConsistirContaSuperior, but to conta.Codigo
            // without padding. The results are written into conta in place.
            int xTamanhoConta = conta.Codigo.Length;
            int xPonto = 0;

            int i = 0;
            while (i < xTamanhoConta)
            {
                if (conta.Codigo.Substring(i, 1).Equals("."))
                {
                    xPonto = i;
                }
                i++;
            }

            // A code without a dot gives an empty parent code.
            conta.CodContaSuperior = conta.Codigo.Substring(0, xPonto);

            // Inicializar a busca
            ContConta xBusca = new ContConta();
            xBusca.CodPlano = conta.CodPlano;
            xBusca.Codigo = conta.CodContaSuperior;
            xBusca.Seq = "";
            // Ler clears xBusca.Seq before reading, so on a miss it is already empty. The reset
            // below keeps SeqContaSuperior empty whenever the parent is not found.
            xRetorno = Ler(xBusca);
            if (!xRetorno.Equals(""))
            {
                xBusca.Seq = "";
            }

            conta.SeqContaSuperior = xBusca.Seq;

            // Always returns ""; the results are in conta.CodContaSuperior and
            // conta.SeqContaSuperior.
            return "";
        }

        /// <summary>
        /// Retorna a altura da tela de cadastro
        /// </summary>
        public int GetAltura()
        {
            // Unlike most members, GetAltura and GetLargura are instance methods, so a
            // ContContaDAL object is needed to call them.
            return 300;
        }


        /// <summary>
        /// Informa a tela a ser usada para permissão de senha
        /// </summary>
        public static String GetTelaPermissao()
        {
            return "fmContContas";
        }

        /// <summary>
        /// Informa o nome do cadastro a ser usado
        /// </summary>
        public static String GetNome()
        {
            return "Conta";
        }
        #endregion



        public int GetLargura() { return 230; }
    }
}
