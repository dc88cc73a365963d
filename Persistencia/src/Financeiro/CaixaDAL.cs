/*
 * Reads, validates and writes cash accounts in the CaixaContas table and adjusts their balances,
 * with a new SqlConnection built from Parametro.Conexao for each database call. Incluir and
 * Alterar first run Consistir, whose field checks return concatenated messages where an empty
 * string means valid. They then call Ler(string), whose empty reply means the code already exists.
 * Each write opens a ReadCommitted TransactionScope with a 60-second timeout, runs its statement,
 * writes a LogDAL entry and then calls Complete, so an exception before Complete leaves the scope
 * uncompleted. Failures are rethrown as a plain Exception carrying a CaixaDAL prefix and the
 * original message.
 */
using Modelo.Cadastro;
using Modelo.Financeiro;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
using Caixa = Modelo.Financeiro.Caixa;
using Servico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// Holds no fields. GetLargura and GetAltura are the only instance members and every other
    /// member is static, so calls share no state and can be made in any order.
    /// </summary>
    public class CaixaDAL
    {
        /// <summary>
        /// Fills the given Caixa in place from the row whose Codigo matches local.Codigo and
        /// returns an empty string, or returns a not-found message and leaves the object as it was.
        /// Because of the inner join with Grupos, an account whose Grupo has no Grupos row is also
        /// reported as missing.
        /// </summary>
        public static string Ler(Caixa local)
        {
            string retorno = "";

            // Declared outside try so the finally block can close it even when ExecuteReader or
            // one of the Parse calls throws.
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    string cmd = "";
                    cmd += " select top 1 ";
                    cmd += "      CaixaContas.Seq, ";
                    cmd += "      CaixaContas.Codigo, ";
                    cmd += "      CaixaContas.Nome, ";
                    cmd += "      CaixaContas.Tradutor, ";
                    cmd += "      CaixaContas.Tipo, ";
                    cmd += "      case ";
                    cmd += "        when CaixaContas.Tipo = 'T' then 'Tesouraria' ";
                    cmd += "        when CaixaContas.Tipo = 'B' then 'Bancária' ";
                    cmd += "        when CaixaContas.Tipo = 'C' then 'Caixa' ";
                    cmd += "        when CaixaContas.Tipo = 'I' then 'Investimento' ";
                    cmd += "        when CaixaContas.Tipo = 'P' then 'Poupança' ";
                    cmd += "        else 'Caixa' ";
                    cmd += "      end as TipoNome, ";
                    cmd += "      CaixaContas.Saldo, ";
                    cmd += "      CaixaContas.SaldoBloqueado, ";
                    // Only LimiteCredito is coalesced to 0. A null in Saldo, SaldoBloqueado,
                    // PercJurosMes or LinhasExtrato becomes an empty string through ToString,
                    // Decimal.Parse then throws, and the error surfaces as the wrapped read
                    // failure.
                    cmd += "      coalesce(CaixaContas.LimiteCredito, 0) as LimiteCredito, ";
                    cmd += "      CaixaContas.PercJurosMes, ";
                    cmd += "      CaixaContas.Grupo, ";
                    cmd += "      Grupos.Nome as GrupoNome, ";
                    cmd += "      CaixaContas.LinhasExtrato, ";
                    cmd += "      CaixaContas.Edicao, ";
                    cmd += "      CaixaContas.Operador, ";
                    cmd += "      CaixaContas.Filial, ";
                    cmd += "      coalesce(CaixaContas.OperadorExclusivo, '') as OperadorExclusivo ";
                    cmd += "from CaixaContas, Grupos ";
                    cmd += "where CaixaContas.Codigo = @Codigo ";
                    cmd += "  and Grupos.Grupo = CaixaContas.Grupo ";

                    comm.CommandText = cmd;
                    comm.Parameters.Clear();

                    // The code is passed as a parameter, so its text never becomes part of the
                    // SQL.
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    bool tem = false;
                    reader = comm.ExecuteReader();
                    // top 1 allows at most one row, so this loop runs once or not at all; tem
                    // records which of the two happened.
                    while (reader.Read())
                    {
                        tem = true;
                        local.Seq = reader["Seq"].ToString();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Tradutor = reader["Tradutor"].ToString();
                        local.Tipo = reader["Tipo"].ToString();
                        local.TipoNome = reader["TipoNome"].ToString();
                        // ToString and Decimal.Parse both use the current culture here, so a
                        // stored decimal round-trips to the same value.
                        local.Saldo = Decimal.Parse(reader["Saldo"].ToString());
                        local.SaldoBloqueado = Decimal.Parse(reader["SaldoBloqueado"].ToString());
                        local.LimiteCredito = Decimal.Parse(reader["LimiteCredito"].ToString());
                        local.PercJurosMes = Decimal.Parse(reader["PercJurosMes"].ToString());
                        local.CodGrupo = reader["Grupo"].ToString();
                        local.GrupoNome = reader["GrupoNome"].ToString();
                        local.LinhasExtrato = Decimal.Parse(reader["LinhasExtrato"].ToString());
                        local.CodFilial = reader["Filial"].ToString();
                        local.OperadorExclusivo = reader["OperadorExclusivo"].ToString();
                    }
                    if (!tem)
                    {
                        retorno = "Não existe a conta caixa ";
                    }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is carried into the new exception; the original type and
                    // stack trace are not passed on. The other catch blocks do the same.
                    throw new Exception("CaixaDAL - Falha na leitura de caixa. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    // The using block would also dispose conn; closing it here only releases it a
                    // little earlier.
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// Existence check only. It returns an empty string when at least one account has the code
        /// and "Não Existe" when none does, so callers treat an empty reply as found. Incluir,
        /// Alterar and Excluir all rely on that inverted sense.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";

            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    comm.CommandText = "select count(*) from CaixaContas where Codigo = @Codigo " ;

                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) always yields one int row, so the cast receives a number even for
                    // an unknown code.
                    int qtde =(int) comm.ExecuteScalar();
                    if (qtde == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception ex) {
                    throw new Exception("CaixaDAL - Falha na leitura rápida de caixa. \n" + ex.Message);
                }
                finally
                {
                   
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// Inserts a new account after validation and a duplicate check, assigns its Seq inside the
        /// transaction, and returns an empty string on success. Invalid data or an existing code
        /// throws before the insert's connection is opened.
        /// </summary>
        public static string Incluir(Caixa local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("CaixaDAL - Erros detectados.\n" + retorno);
            }

            // An empty reply from Ler means the code is already present. This check runs on its
            // own connection before the scope exists, so it is not part of the insert's
            // transaction.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("CaixaDAL - Já existe o caixa.");
            }
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = TimeSpan.FromSeconds(60);

            // Required joins the caller's ambient transaction if there is one and otherwise starts
            // a new one. If the using block is left without Complete, the work enlisted in the
            // scope is rolled back.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        SqlDataReader reader = null;

                        conn.Open();
                        try
                        {
                            local.Seq = "";
                            // updlock and holdlock keep the rows read here locked until the
                            // transaction ends, so two concurrent inclusions cannot both read the
                            // same maximum. Only Seq values that sort below '0z' are considered.
                            // On an empty table MAX gives null and coalesce supplies the default.
                            comm.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqCx from CaixaContas with (updlock, holdlock)  where CaixaContas.Seq < '0z' ";
                            reader = comm.ExecuteReader();
                            while (reader.Read())
                            {
                                local.Seq = reader["SeqCx"].ToString();
                            }
                            reader.Close();

                            // coalesce already returns the default when no row qualifies, so this
                            // guard applies only when the stored maximum is itself an empty
                            // string.
                            if (local.Seq.Equals(""))
                            { local.Seq = "000000000001"; }
                            // The new Seq is whatever Util.Aproximar derives from that maximum,
                            // and the insert below uses it unchanged.
                            local.Seq = Util.Aproximar(local.Seq);

                            string cmd = "";
                            cmd += "  insert into CaixaContas ( ";
                            cmd += "  Seq, ";
                            cmd += "  Empresa, ";
                            cmd += "  Codigo, ";
                            cmd += "  Nome, ";
                            cmd += "  Tradutor, ";
                            cmd += "  Tipo, ";
                            cmd += "  Saldo, ";
                            cmd += "  SaldoX, ";
                            cmd += "  SaldoY, ";
                            cmd += "  SaldoBloqueado, ";
                            cmd += "  LimiteCredito, ";
                            cmd += "  PercJurosMes, ";
                            cmd += "  Grupo, ";
                            cmd += "  LinhasExtrato, ";
                            cmd += "  Edicao, ";
                            cmd += "  Operador, ";
                            cmd += "  Filial,  ";
                            cmd += "  OperadorExclusivo) ";
                            cmd += " Values ( ";
                            cmd += " @Seq, ";
                            // Empresa and Tradutor are fixed literals. All six balance and rate
                            // columns start at '0' whatever local holds. Only the fields bound as
                            // parameters below come from the object.
                            cmd += " '001', ";
                            cmd += " @Codigo, ";
                            cmd += " @Nome, ";
                            cmd += " ' ', ";
                            cmd += " @Tipo, ";
                            cmd += " '0', ";
                            cmd += " '0', ";
                            cmd += " '0', ";
                            cmd += " '0', ";
                            cmd += " '0', ";
                            cmd += " '0', ";
                            cmd += " @Grupo, ";
                            cmd += " @LinhasExtrato, ";
                            // Edicao is written into the SQL text from the local clock as a
                            // 16-digit yyyyMMddHHmmssff stamp, not passed as a parameter. Alterar
                            // builds it the same way.
                            cmd += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmd += " @Operador, ";
                            cmd += " @Filial, ";
                            cmd += " @OperadorExclusivo )";

                            comm.CommandText = cmd;
                            comm.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            comm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            comm.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            comm.Parameters.Add(new SqlParameter("@LinhasExtrato", local.LinhasExtrato.ToString()));
                            // A null Comum.CodOperador is sent as DBNull, because a parameter
                            // whose value is null counts as not supplied.
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            comm.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));

                            // A blank or whitespace-only OperadorExclusivo is stored as NULL. Ler
                            // and GetTable turn that back into an empty string through coalesce.
                            if (local.OperadorExclusivo.Trim().Equals(""))
                            {
                                comm.Parameters.Add(new SqlParameter("@OperadorExclusivo", System.DBNull.Value));
                            }
                            else
                            {
                                comm.Parameters.Add(new SqlParameter("@OperadorExclusivo", local.OperadorExclusivo));
                            }
                            comm.ExecuteNonQuery();
                            // Called before Complete, so the log write happens while the
                            // transaction is still open. If it throws, the catch rethrows and the
                            // insert is never completed.
                            Cadastro.LogDAL.Incluir(Comum.CodOperador,
                                                 "Caixa", local.Codigo, "INCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CaixaDAL - Falha na inclusão de caixa. \n" + ex.Message);
                        }
                        // Reached only on success, since every failure above throws.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates the editable columns of an existing account, matched by Codigo, after the same
        /// validation Incluir uses. Balances, limit and rate are not touched here. A missing code
        /// throws before the scope opens. The returned retorno is empty whenever execution gets
        /// that far.
        /// </summary>
        public static string Alterar(Caixa local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("CaixaDAL - Erros detectados.\n" + retorno);
            }
            // A non-empty reply from Ler means no account has this code.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("CaixaDAL - Não existe o caixa.");
            }
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string cmd = "";
                            cmd += " update CaixaContas set ";
                            cmd += "  Nome = @Nome, ";
                            cmd += "  Tipo = @Tipo, ";
                            cmd += "  Grupo = @Grupo, ";
                            cmd += "  LinhasExtrato = @LinhasExtrato, ";
                            cmd += "  Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmd += "  Operador = @Operador, ";
                            cmd += "  Filial = @Filial,  ";
                            cmd += "  OperadorExclusivo = @OperadorExclusivo ";
                            // Codigo is only the match key and is not in the set list, so this
                            // method cannot change an account's code.
                            cmd += " where Codigo = @Codigo ";

                            comm.CommandText = cmd;
                            comm.Connection = conn;
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            comm.Parameters.Add(new SqlParameter("@Tradutor", local.Tradutor));
                            comm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            comm.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            comm.Parameters.Add(new SqlParameter("@LinhasExtrato", local.LinhasExtrato.ToString()));
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                            comm.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));

                            if (local.OperadorExclusivo.Trim().Equals(""))
                            {
                                comm.Parameters.Add(new SqlParameter("@OperadorExclusivo", System.DBNull.Value));
                            }
                            else
                            {
                                comm.Parameters.Add(new SqlParameter("@OperadorExclusivo", local.OperadorExclusivo));
                            }
                            comm.ExecuteNonQuery();
                            // Logged with action ALTE and keyed by account code. AtualizarSaldo
                            // uses the same action but keys its log by entry number.
                            Cadastro.LogDAL.Incluir(Comum.CodOperador,
                                                "Caixa", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CaixaDAL - Falha na alteração de caixa. \n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the account with local.Codigo after an existence check. No Consistir validation
        /// runs, and Codigo is the only field read from local.
        /// </summary>
        public static string Excluir(Caixa local)
        {
            string retorno = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("CaixaDAL - Não existe o caixa.");
            }

            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {                            
                            comm.CommandText = " delete from CaixaContas where Codigo = @Codigo ";
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.ExecuteNonQuery();
                            // The log entry is written even if the delete matched no row, which
                            // can happen if the account vanished after the existence check.
                            Cadastro.LogDAL.Incluir(Comum.CodOperador,
                                                 "Caixa", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CaixaDAL - Falha na exclusão de caixa. \n" + ex.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Applies one entry to the account balance: DEP adds Valor and SAQ subtracts it. Any other
        /// Fato leaves Saldo unchanged but still runs the update and writes a log entry.
        /// </summary>
        public static string AtualizarSaldo(CaixaLancamento lancamento)
        {
            string retorno = "";
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            Caixa caixa = new Caixa();
                            caixa.Codigo = lancamento.Caixa.Codigo;
                            // Ler opens a second connection while conn is already open inside the
                            // scope. With System.Transactions, two open connections in one scope
                            // can promote the transaction to a distributed one.
                            retorno = Ler(caixa);
                            // variacao stays 0 unless the trimmed Fato equals DEP or SAQ exactly,
                            // and Equals is case-sensitive. Example: DEP with Valor 150 gives 150
                            // and the SQL adds 150; SAQ with Valor 40 gives -40; a Fato of "dep"
                            // matches neither and adds 0.
                            decimal variacao = 0;
                            if (lancamento.Fato.Trim().Equals("DEP"))
                            {
                                caixa.Saldo = caixa.Saldo + lancamento.Valor;
                                variacao = lancamento.Valor;
                            }
                            if (lancamento.Fato.Trim().Equals("SAQ"))
                            {
                                caixa.Saldo = caixa.Saldo - lancamento.Valor;
                                variacao = -lancamento.Valor;
                            }
                            // The change is applied to the stored Saldo in a single statement, so
                            // it does not depend on the value read above.
                            comm.CommandText = " update CaixaContas set Saldo = Saldo + @Valor where Codigo = @Codigo ";
                            // The account is matched by Codigo here, while GetSaldoAnterior links
                            // entries to an account through CaixaLancamentos.Conta = Seq.
                            comm.Parameters.Add(new SqlParameter("@Codigo", caixa.Codigo));
                            comm.Parameters.Add(new SqlParameter("@Valor", variacao));
                            comm.ExecuteNonQuery();
                            // The log is keyed by the entry's Numero rather than the account code,
                            // so balance changes are traced per entry.
                            Cadastro.LogDAL.Incluir(Comum.CodOperador,
                                                "Caixa", lancamento.Numero.ToString(), "ALTE", lancamento.Numero.ToString());
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CaixaDAL - Falha na atualização de saldo de caixa. \n" + ex.Message);
                        }
                        // If Ler found no account, the update matches no row and the method still
                        // returns an empty string.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates their messages, each ending in a newline, so one
        /// call reports all problems at once; an empty result means valid. The group, branch and
        /// operator checks hand off to other DAL classes. ConsistirTradutor is not among the checks
        /// run.
        /// </summary>
        public static string Consistir(Caixa local)
        {
            string retorno = "";

            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirGrupo(local.CodGrupo);
            // LinhasExtrato is a decimal, so it is converted to text for the numeric check; 50
            // becomes "50".
            retorno += ConsistirLinhasExtrato(local.LinhasExtrato.ToString());
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirOperadorExclusivo(local.OperadorExclusivo);
            return retorno;
        }

        /// <summary>
        /// Rejects a code that, after Util.LimparCaracteres, is empty, a single space, or longer
        /// than 23 characters, or that sorts after "z" under the culture-sensitive CompareTo.
        /// Example: "A10" passes, while "zz" sorts after "z" and is rejected. The message shows the
        /// cleaned code rather than the input.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Util.LimparCaracteres(codigo);
            if ((codigo.Equals("")) || (codigo.Equals(" ")) || codigo.Length > 23 || codigo.Length < 1 ||
                 codigo.CompareTo("z") > 0
              )
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Any non-empty reply from Util.ConsistirAlfa, called with 30, counts as invalid, and
            // the helper's own text is replaced by this message.
            if (!Util.ConsistirAlfa(x, 30).Equals("")) retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTradutor(string x)
        {
            string retorno = "";
            // Same pattern as ConsistirNome, with 6 passed to Util.ConsistirAlfa.
            if (!Util.ConsistirAlfa(x, 6).Equals("")) retorno = "Tradutor inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            // Accepted codes come from Caixa.TiposValidos through Util.ConsistirFaixa. Any
            // non-empty reply rejects the value.
            if (!Util.ConsistirFaixa(x, Caixa.TiposValidos).Equals("")) retorno = "Tipo inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGrupo(string x)
        {
            string retorno = "";
            // A non-empty reply from CaixaGrupoDAL.Ler is read as the group not being found, the
            // same empty-means-found sense as Ler(string) here.
            if (!CaixaGrupoDAL.Ler(x).Equals(""))
            {
                retorno = "Grupo inválido. " + x + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirFilial(string x)
        {
            string retorno = "";
            // Any non-empty reply from FilialDAL.Consistir marks the branch invalid and is
            // replaced by this message.
            if (!Cadastro.FilialDAL.Consistir(x).Equals(""))
            {
                retorno = "Filial inválida. " + x + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirLinhasExtrato(string x)
        {
            // Util.ConsistirNum receives 6, 1 and 999999. Any non-empty reply is swapped for this
            // message, so the helper's detail is lost.
            string retorno = Util.ConsistirNum(x, 6, 1, 999999);
            if (!retorno.Equals("")) retorno = "Número de linhas de extrato inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirOperadorExclusivo(string x)
        {
            string retorno = "";
            // An empty string skips the operator lookup, in line with Incluir and Alterar, which
            // store NULL for a blank value.
            if (!x.Equals(""))
            {

                if (!Cadastro.OperadorDAL.Consistir(x).Equals(""))
                {
                    retorno = "Operador inválida. " + x + Environment.NewLine;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns every account joined to its group and ordered by Codigo, each built as a new
        /// Caixa with the same mapping as Ler(Caixa). Accounts whose Grupo has no matching Grupos
        /// row are left out. An empty table gives an empty list, and one unparsable number aborts
        /// the whole read.
        /// </summary>
        public static IList<Caixa> GetTable()
        {
            IList<Caixa> lstRetorno = new List<Caixa>();
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                try
                {
                    string cmd = "";
                    cmd += " select ";
                    cmd += "      CaixaContas.Seq, ";
                    cmd += "      CaixaContas.Codigo, ";
                    cmd += "      CaixaContas.Nome, ";
                    cmd += "      CaixaContas.Tradutor, ";
                    cmd += "      CaixaContas.Tipo, ";
                    cmd += "      case ";
                    cmd += "        when CaixaContas.Tipo = 'T' then 'Tesouraria' ";
                    cmd += "        when CaixaContas.Tipo = 'B' then 'Bancária' ";
                    cmd += "        when CaixaContas.Tipo = 'C' then 'Caixa' ";
                    cmd += "        when CaixaContas.Tipo = 'I' then 'Investimento' ";
                    cmd += "        when CaixaContas.Tipo = 'P' then 'Poupança' ";
                    cmd += "        else 'Caixa' ";
                    cmd += "      end as TipoNome, ";
                    cmd += "      CaixaContas.Saldo, ";
                    cmd += "      CaixaContas.SaldoBloqueado, ";
                    cmd += "      coalesce(CaixaContas.LimiteCredito, 0) as LimiteCredito, ";
                    cmd += "      CaixaContas.PercJurosMes, ";
                    cmd += "      CaixaContas.Grupo, ";
                    cmd += "      Grupos.Nome as GrupoNome, ";
                    cmd += "      CaixaContas.LinhasExtrato, ";
                    cmd += "      CaixaContas.Edicao, ";
                    cmd += "      CaixaContas.Operador, ";
                    cmd += "      CaixaContas.Filial, ";
                    cmd += "      coalesce(CaixaContas.OperadorExclusivo, '') as OperadorExclusivo ";
                    cmd += "from CaixaContas, Grupos ";
                    cmd += "where Grupos.Grupo = CaixaContas.Grupo ";
                    cmd += " order by Codigo ";

                    comm.CommandText = cmd;

                    reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        Caixa local = new Caixa();
                        local.Seq = reader["Seq"].ToString();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Tradutor = reader["Tradutor"].ToString();
                        local.Tipo = reader["Tipo"].ToString();
                        local.TipoNome = reader["TipoNome"].ToString();
                        local.Saldo = Decimal.Parse(reader["Saldo"].ToString());
                        local.SaldoBloqueado = Decimal.Parse(reader["SaldoBloqueado"].ToString());
                        local.LimiteCredito = Decimal.Parse(reader["LimiteCredito"].ToString());
                        local.PercJurosMes = Decimal.Parse(reader["PercJurosMes"].ToString());
                        local.CodGrupo = reader["Grupo"].ToString();
                        local.GrupoNome = reader["GrupoNome"].ToString();
                        local.LinhasExtrato = Decimal.Parse(reader["LinhasExtrato"].ToString());
                        local.CodFilial = reader["Filial"].ToString();
                        local.OperadorExclusivo = reader["OperadorExclusivo"].ToString();

                        lstRetorno.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CaixaDAL - Falha na coleta de Caixas. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                // The list is returned only after the loop has read every row and the finally
                // block has closed the reader and connection.
                return lstRetorno;
            }

        }

        /// <summary>
        /// Rebuilds the balance as it stood before data by backing out, from the current Saldo,
        /// every entry dated at or after data. Example: Saldo 1000, with DEP 300 and SAQ 100 on or
        /// after data, gives 1000 + 100 - 300 = 800. If no account has the code, the query returns
        /// no row, ExecuteScalar gives null, and the call fails inside try as the wrapped
        /// exception.
        /// </summary>
        public static decimal GetSaldoAnterior(string conta, DateTime data)
        {

            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;
                decimal retorno = 0;
                try
                {
                    // If there are no SAQ rows or no DEP rows from @Data onward, that sum counts
                    // as 0, so the result is the current Saldo with those entries backed out.
                    string cmd = " select coalesce((CaixaContas.Saldo + ";
                    cmd += "   (select coalesce(sum(CaixaLancamentos.Valor), 0) ";
                    cmd += "      from CaixaLancamentos, CaixaContas  ";
                    cmd += "     where CaixaContas.Codigo = @Codigo ";
                    cmd += "       and CaixaLancamentos.Fato = 'SAQ' ";
                    // Entries are linked through Conta = Seq, not Codigo, so each subquery joins
                    // CaixaContas again to turn the code into its Seq.
                    cmd += "       and CaixaLancamentos.Conta = CaixaContas.Seq ";
                    cmd += "       and CaixaLancamentos.Datta >= @Data ";
                    cmd += "   ) - ";
                    cmd += "   (select coalesce(sum(CaixaLancamentos.Valor), 0) ";
                    cmd += "      from CaixaLancamentos, CaixaContas  ";
                    cmd += "     where CaixaContas.Codigo = @Codigo ";
                    cmd += "       and CaixaLancamentos.Fato = 'DEP' ";
                    cmd += "       and CaixaLancamentos.Conta = CaixaContas.Seq ";
                    cmd += "       and CaixaLancamentos.Datta >= @Data ";
                    cmd += "   )  ";
                    // The outer coalesce makes the whole result 0 when Saldo is null, because
                    // adding anything to null yields null.
                    cmd += " ), 0)  ";
                    cmd += " from CaixaContas ";
                    cmd += " where CaixaContas.Codigo = @Codigo ";
                    comm.CommandText = cmd;
                    comm.Parameters.Clear();

                    comm.Parameters.Add(new SqlParameter("@Codigo", conta));
                    comm.Parameters.Add(new SqlParameter("@Data", data));
                    retorno = decimal.Parse(comm.ExecuteScalar().ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception("CaixaDAL - Falha no cálculo de saldo anterior. \n" + ex.Message);
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return retorno;
            }

        }

        /// <summary>
        /// PesquisaDAL.Pesquisar fills the DataSet passed in with Nome and Codigo for every
        /// account, ordered by Codigo, and that same DataSet is returned.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet lstRetorno = new DataSet();

            Persistencia.Cadastro.PesquisaDAL.Pesquisar
                          (" select " +
                           "    Nome as Nome, " +
                           "    Codigo as Codigo " +
                           " from CaixaContas " +
                           " order by Codigo ", lstRetorno);
            return lstRetorno;
        }

        public static string GetQuery()
        {
            // Only SQL text is returned, with no filter or ordering; nothing runs against the
            // database here.
            return " select Codigo, Nome from CaixaContas ";
        }

        /// <summary>
        /// Unlike the rest of the class, this and GetAltura are instance methods, so callers need a
        /// CaixaDAL object to reach them; the numbers are returned as they stand.
        /// </summary>
        public int GetLargura() { return 230; }

        public int GetAltura() { return 300; }

        public static string GetTelaPermissao() { return "fmCaixa"; }

        /// <summary>
        /// "Caixa" is also the entity name that the write methods pass literally to LogDAL.Incluir.
        /// </summary>
        public static string GetNome() { return "Caixa"; }

    }
}
