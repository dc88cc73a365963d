/*
 * Reads, checks, inserts, updates and deletes RPA rows in SQL Server through ADO.NET, using static
 * methods that each open their own connection from Parametro.Conexao. Ler(RPA) fills a model
 * object from one row joined with Clientes, and Ler(decimal) only tells whether a number exists.
 * Incluir and Alterar first run Consistir, then use that existence check, and then write inside a
 * TransactionScope through Parametrizar. Excluir uses only the existence check. Each write also
 * records a LogDAL entry before the scope completes. Returned strings carry messages, with an
 * empty string meaning success or "found", while database failures are rethrown as new exceptions
 * whose text starts with "RPADAL -".
 */
using Modelo.Cadastro;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Stateless data access class: every operation is static except GetLargura and GetAltura, and
    /// nothing is kept between calls.
    /// </summary>
    public class RPADAL
    {
        /// <summary>
        /// Fills the given RPA in place from the row whose Numero equals local.Numero and returns
        /// an empty string. If no row matches, the object keeps its old values and the returned
        /// text names the missing number.
        /// </summary>
        public static string Ler(Modelo.Cadastro.RPA local)
        {
            string ret = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand comm = cn.CreateCommand();
                comm.Connection = cn;
                try
                {
                    // Most columns are wrapped in coalesce, so NULLs come back as 0, '' or the
                    // current server time and never reach the parsing code below as DBNull.
                    string sql = "";
                    sql += " select top 1  ";
                    sql += " RPA.Numero, ";
                    sql += " RPA.Fornecedor, ";
                    sql += " Clientes.Nome, ";
                    sql += " Clientes.CContabil, ";
                    sql += " coalesce(RPA.SeqLanCaixa, '') as SeqLanCaixa, ";
                    // A NULL Situacao reads as 'A', but SituacaoNome tests the raw column, so in
                    // that case the name comes back as an empty string rather than 'Aberta'.
                    sql += " coalesce(RPA.Situacao, 'A') as Situacao, ";
                    sql += " case ";
                    sql += "   when RPA.Situacao = 'A' then 'Aberta' ";
                    sql += "   when RPA.Situacao = 'L' then 'Liquidada' ";
                    sql += "   when RPA.Situacao = 'C' then 'Cancelada' ";
                    sql += "   when RPA.Situacao = 'X' then 'Externa' ";
                    sql += " else RPA.Situacao ";
                    sql += " end as SituacaoNome, ";
                    sql += " coalesce(RPA.Datta, getdate()) as Datta, ";
                    sql += " coalesce(RPA.VrServico, 0) as VrServico, ";
                    sql += " coalesce(RPA.VrIR, 0) as VrIR, ";
                    sql += " coalesce(RPA.VrINSS, 0) as VrINSS, ";
                    sql += " coalesce(RPA.VrSEST, 0) as VrSEST, ";
                    sql += " coalesce(RPA.Valor, 0) as Valor, ";
                    sql += " coalesce(RPA.Dependentes, 0) as Dependentes, ";
                    sql += " coalesce(RPA.VrDedDep, 0) as VrDedDep, ";
                    sql += " coalesce(RPA.PercBaseINSS, 0) as PercBaseINSS, ";
                    sql += " coalesce(RPA.AliqINSS, 0) as AliqINSS, ";
                    sql += " coalesce(RPA.PercBaseIR, 0) as PercBaseIR, ";
                    sql += " coalesce(RPA.PercBaseSEST, 0) as PercBaseSEST, ";
                    sql += " coalesce(RPA.AliqSEST, 0) as AliqSEST, ";
                    sql += " coalesce(RPA.VrAP, 0) as VrAP, ";
                    sql += " coalesce(RPA.Adiantamento, 0) as Adiantamento, ";
                    sql += " coalesce(RPA.Autorizacao, '') as Autorizacao, ";
                    sql += " coalesce(RPA.VrISS, 0) as VrISS, ";
                    sql += " coalesce(RPA.PercBaseISS, 0) as PercBaseISS, ";
                    sql += " coalesce(RPA.AliqISS, 0) as AliqISS, ";
                    // Missing competence and due dates default to the server's current time, so
                    // the model always receives a parseable date.
                    sql += " coalesce(RPA.DattaCompetencia, getdate()) as DattaCompetencia, ";
                    sql += " coalesce(RPA.DattaPrevista, getdate()) as DattaPrevista, ";
                    sql += " coalesce(RPA.BaseIR, 0) as BaseIR, ";
                    sql += " coalesce(RPA.BaseAP, 0) as BaseAP ";
                    // Inner join through the old comma syntax: an RPA whose Fornecedor has no
                    // matching Clientes.Codigo is reported as missing, even though the RPA row
                    // exists.
                    sql += "   from RPA, Clientes ";
                    sql += "  where Numero = @Numero ";
                    sql += "    and Clientes.Codigo = RPA.Fornecedor ";
                    comm.CommandText = sql;
                    comm.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    dr = comm.ExecuteReader();
                    // With top 1 the loop runs at most once, so this flag only records whether any
                    // row came back.
                    bool temRegistro = false;
                    while (dr.Read())
                    {
                        temRegistro = true;
                        // Each value goes through its string form and back through Decimal.Parse
                        // or DateTime.Parse, so both conversions use the current culture.
                        local.Numero = Decimal.Parse(dr["Numero"].ToString());
                        // CodFornecedor is filled from RPA.Fornecedor. What gets saved back as
                        // @Fornecedor is therefore this
                        // value.
                        local.CodFornecedor = dr["Fornecedor"].ToString();
                        local.Situacao = dr["Situacao"].ToString();
                        local.SituacaoNome = dr["SituacaoNome"].ToString();
                        // A NULL SeqLanCaixa is read as an empty string, and Parametrizar turns a
                        // blank value back into DBNull, so a missing link survives a
                        // read-then-save round trip.
                        local.SeqLanCaixa = dr["SeqLanCaixa"].ToString();
                        local.Data = DateTime.Parse(dr["Datta"].ToString());
                        local.VrServico = Decimal.Parse(dr["VrServico"].ToString());
                        local.VrIR = Decimal.Parse(dr["VrIR"].ToString());
                        local.VrINSS = Decimal.Parse(dr["VrINSS"].ToString());
                        local.VrSEST = Decimal.Parse(dr["VrSEST"].ToString());
                        local.Valor = Decimal.Parse(dr["Valor"].ToString());
                        local.Dependentes = Decimal.Parse(dr["Dependentes"].ToString());
                        local.VrDedDep = Decimal.Parse(dr["VrDedDep"].ToString());
                        local.PercBaseINSS = Decimal.Parse(dr["PercBaseINSS"].ToString());
                        local.AliqINSS = Decimal.Parse(dr["AliqINSS"].ToString());
                        local.PercBaseIR = Decimal.Parse(dr["PercBaseIR"].ToString());
                        local.PercBaseSEST = Decimal.Parse(dr["PercBaseSEST"].ToString());
                        local.AliqSEST = Decimal.Parse(dr["AliqSEST"].ToString());
                        local.VrAP = Decimal.Parse(dr["VrAP"].ToString());
                        local.Adiantamento = Decimal.Parse(dr["Adiantamento"].ToString());
                        local.Autorizacao = dr["Autorizacao"].ToString();
                        local.VrISS = Decimal.Parse(dr["VrISS"].ToString());
                        local.PercBaseISS = Decimal.Parse(dr["PercBaseISS"].ToString());
                        local.AliqISS = Decimal.Parse(dr["AliqISS"].ToString());
                        local.DataCompetencia = DateTime.Parse(dr["DattaCompetencia"].ToString());
                        local.DataPrevista = DateTime.Parse(dr["DattaPrevista"].ToString());
                        local.BaseIR = Decimal.Parse(dr["BaseIR"].ToString());
                        local.BaseAP = Decimal.Parse(dr["BaseAP"].ToString());
                    }
                    if (!temRegistro)
                    {
                        ret = "Não existe RPA " + local.Numero.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Only the message of the caught exception is carried over; its type and stack
                    // trace are not passed on as an inner exception.
                    throw new Exception("RPADAL - Falha na leitura de RPA. \n" + ex.Message);
                }
                finally
                {
                    // The reader must be closed before the connection; the using block would also
                    // dispose the connection, so this Close is a second, explicit release.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Finds the RPA linked to a cash-entry sequence and returns its Numero. If several RPAs
        /// share the sequence, top 1 returns one of them with no defined order.
        /// </summary>
        public static decimal LerViaLancamento(string seq)
        {
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand comm = cn.CreateCommand();
                comm.Connection = cn;
                // 0 is returned when nothing matches, which cannot clash with a stored number
                // because ConsistirNumero only accepts values starting at 1.
                decimal numero = 0;
                try
                {
                    string sql = "";
                    sql += " select top 1  ";
                    sql += " RPA.Numero ";
                    sql += "   from RPA ";
                    sql += "  where SeqLanCaixa = @NumeroLanCaixa ";
                    comm.CommandText = sql;
                    comm.Parameters.Add(new SqlParameter("@NumeroLanCaixa", seq));
                    dr = comm.ExecuteReader();
                    while (dr.Read())
                    {
                        numero = Decimal.Parse(dr["Numero"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("RPADAL - Falha na leitura de RPA via lançamento de caixa. \n" + ex.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return numero;
            }
        }

        /// <summary>
        /// Existence check used by Incluir, Alterar and Excluir. It returns an empty string when
        /// the number exists and "Não Existe" when it does not, so callers test for "" to mean
        /// "found".
        /// </summary>
        public static string Ler(decimal numero)
        {
            string ret = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand comm = cn.CreateCommand();
                comm.Connection = cn;
                try
                {
                    comm.CommandText = "select count(*) from RPA where Numero = @Numero ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(new SqlParameter("@Numero", numero));
                    // count(*) comes back from SQL Server as an int, so the direct cast holds. For
                    // example, one row for the number gives 1 and ret stays empty.
                    int count = (int)comm.ExecuteScalar();
                    if (count == 0)
                    {
                        ret = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("RPADAL - Falha na leitura rápida de RPA. \n" + ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Inserts a new RPA. Validation failures and an existing number are thrown as exceptions
        /// rather than returned, so a normal return is always the empty string.
        /// </summary>
        public static string Incluir(RPA local)
        {
            decimal numero = local.Numero;
            // Consistir runs first, so a record with bad fields is rejected before the database is
            // touched. All messages are joined into one exception text.
            string ret = Consistir(local);
            if (!ret.Equals(""))
            {
                throw new Exception("RPADAL - Erros detectados \n" + ret);
            }
            // The existence check runs outside the transaction below, so it only reflects the
            // table at the time of the check.
            if (Ler(numero).Equals(""))
            {
                throw new Exception("RPADAL - Já existe a RPA.");
            }
            // ReadCommitted with a 60-second timeout. If the scope has not completed by then, the
            // transaction is aborted and the insert is rolled back.
            TransactionOptions optionsTran = new TransactionOptions();
            optionsTran.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            optionsTran.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope escopoTran = new TransactionScope(TransactionScopeOption.Required, optionsTran))
            {
                // The connection is opened inside the scope so that it enlists in the ambient
                // transaction. Opening it earlier would leave the insert outside it.
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into RPA (  ";
                            sql += " RPA.Empresa, ";
                            sql += " RPA.Numero, ";
                            sql += " RPA.Fornecedor, ";
                            sql += " RPA.SeqLanCaixa, ";
                            sql += " RPA.Situacao,  ";
                            sql += " RPA.Datta,  ";
                            sql += " RPA.VrServico, ";
                            sql += " RPA.VrIR, ";
                            sql += " RPA.VrINSS, ";
                            sql += " RPA.VrSEST, ";
                            sql += " RPA.Valor, ";
                            sql += " RPA.Edicao, ";
                            sql += " RPA.Operador, ";
                            sql += " RPA.Dependentes, ";
                            sql += " RPA.VrDedDep, ";
                            sql += " RPA.PercBaseINSS, ";
                            sql += " RPA.AliqINSS, ";
                            sql += " RPA.PercBaseIR, ";
                            sql += " RPA.PercBaseSEST, ";
                            sql += " RPA.AliqSEST, ";
                            sql += " RPA.VrAP, ";
                            sql += " RPA.Adiantamento, ";
                            sql += " RPA.Autorizacao, ";
                            sql += " RPA.VrISS, ";
                            sql += " RPA.PercBaseISS, ";
                            sql += " RPA.AliqISS, ";
                            sql += " RPA.DattaCompetencia, ";
                            sql += " RPA.DattaPrevista, ";
                            sql += " RPA.BaseIR, ";
                            sql += " RPA.BaseAP  ";
                            sql += " ) values ( ";
                            // Empresa is written as the fixed literal '001' rather than as a
                            // parameter, so every RPA inserted here belongs to that company code.
                            sql += " '001', ";
                            sql += " @Numero, ";
                            sql += " @Fornecedor, ";
                            sql += " @SeqLanCaixa, ";
                            sql += " @Situacao,  ";
                            sql += " @Datta,  ";
                            sql += " @VrServico, ";
                            sql += " @VrIR, ";
                            sql += " @VrINSS, ";
                            sql += " @VrSEST, ";
                            sql += " @Valor, ";
                            // Edicao is a 16-character local timestamp (year, month, day, hour,
                            // minute, second and hundredths) built in .NET and embedded in the SQL
                            // text, so it reflects the client clock, not the server's.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @Dependentes, ";
                            sql += " @VrDedDep, ";
                            sql += " @PercBaseINSS, ";
                            sql += " @AliqINSS, ";
                            sql += " @PercBaseIR, ";
                            sql += " @PercBaseSEST, ";
                            sql += " @AliqSEST, ";
                            sql += " @VrAP, ";
                            sql += " @Adiantamento, ";
                            sql += " @Autorizacao, ";
                            sql += " @VrISS, ";
                            sql += " @PercBaseISS, ";
                            sql += " @AliqISS, ";
                            sql += " @DattaCompetencia, ";
                            sql += " @DattaPrevista, ";
                            sql += " @BaseIR, ";
                            sql += " @BaseAP  ";
                            sql += " ) ";
                            comm.CommandText = sql;
                            Parametrizar(comm, local);
                            // Parametrizar does not add @Operador, so each caller must add it. A
                            // null operator code is stored as an empty string.
                            comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            comm.ExecuteNonQuery();
                            // The log call comes before Complete. If it throws, the scope is
                            // disposed without completing and the inserted row is rolled back with
                            // it.
                            LogDAL.Incluir(Comum.CodOperador, "RPA", numero.ToString(), "INCL", numero.ToString());
                            escopoTran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("RPADAL - Falha na inclusão de RPA. \n" + ex.Message);
                        }
                        // Reached only after a successful insert, because every failure above
                        // leaves through an exception.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates an existing RPA with the same validation as Incluir. Here an empty result from
        /// Ler means the row exists, so anything else is treated as missing.
        /// </summary>
        public static string Alterar(RPA local)
        {
            decimal numero = local.Numero;
            string ret = Consistir(local);
            if (!ret.Equals(""))
            {
                throw new Exception("RPADAL - Erros detectados \n" + ret);
            }
            if (!Ler(numero).Equals(""))
            {
                throw new Exception("RPADAL - Não existe a RPA.");
            }
            TransactionOptions optionsTran = new TransactionOptions();
            optionsTran.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            optionsTran.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope escopoTran = new TransactionScope(TransactionScopeOption.Required, optionsTran))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " update RPA set  ";
                            // Numero is set to the same value the where clause filters on, so an
                            // update can never renumber an RPA; @Numero is used twice from one
                            // parameter.
                            sql += " Numero = @Numero, ";
                            sql += " Fornecedor = @Fornecedor, ";
                            sql += " SeqLanCaixa = @SeqLanCaixa, ";
                            sql += " Situacao = @Situacao,  ";
                            sql += " Datta = @Datta,  ";
                            sql += " VrServico = @VrServico, ";
                            sql += " VrIR = @VrIR, ";
                            sql += " VrINSS = @VrINSS, ";
                            sql += " VrSEST = @VrSEST, ";
                            sql += " Valor = @Valor, ";
                            // Edicao is refreshed with the same client-side 16-character timestamp
                            // format used on insert.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " Dependentes = @Dependentes, ";
                            sql += " VrDedDep = @VrDedDep, ";
                            sql += " PercBaseINSS = @PercBaseINSS, ";
                            sql += " AliqINSS = @AliqINSS, ";
                            sql += " PercBaseIR = @PercBaseIR, ";
                            sql += " PercBaseSEST = @PercBaseSEST, ";
                            sql += " AliqSEST = @AliqSEST, ";
                            sql += " VrAP = @VrAP, ";
                            sql += " Adiantamento = @Adiantamento, ";
                            sql += " Autorizacao = @Autorizacao, ";
                            sql += " VrISS = @VrISS, ";
                            sql += " PercBaseISS = @PercBaseISS, ";
                            sql += " AliqISS = @AliqISS, ";
                            sql += " DattaCompetencia = @DattaCompetencia, ";
                            sql += " DattaPrevista = @DattaPrevista, ";
                            sql += " BaseIR = @BaseIR, ";
                            sql += " BaseAP = @BaseAP  ";
                            sql += " where Numero = @Numero  ";                            
                            comm.CommandText = sql;
                            Parametrizar(comm, local);
                            comm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            comm.CommandText = sql;
                            comm.Connection = cn;
                            comm.ExecuteNonQuery();
                            // Logged as "ALTE" inside the transaction, so a logging failure undoes
                            // the update as well.
                            LogDAL.Incluir(Comum.CodOperador, "RPA", numero.ToString(), "ALTE", numero.ToString());
                            escopoTran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("RPADAL - Falha na alteração de RPA. \n" + ex.Message);
                        }
                        // ret still holds Consistir's output, which must be empty to get here, so
                        // success returns "".
                        return ret;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an RPA by number after confirming it exists. Unlike Incluir and Alterar it does
        /// not run Consistir, so a record with invalid fields can still be deleted.
        /// </summary>
        public static string Excluir(RPA local)
        {
            string ret = "";
            if (!Ler(local.Numero).Equals(""))
            {
                throw new Exception("RPADAL - Não existe a RPA.");
            }
            TransactionOptions optionsTran = new TransactionOptions();
            optionsTran.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            optionsTran.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope escopoTran = new TransactionScope(TransactionScopeOption.Required, optionsTran))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // The parameter is named @NumeroEX, so it depends on nothing that
                            // Parametrizar adds.
                            comm.CommandText = " delete from RPA where Numero = @NumeroEX ";
                            comm.Parameters.Add(new SqlParameter("@NumeroEX", local.Numero));
                            comm.ExecuteNonQuery();
                            // Logged as "EXCL" before Complete. If logging fails, the delete is
                            // rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "RPA", local.Numero.ToString(), "EXCL", local.Numero.ToString());
                            escopoTran.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("RPADAL - Falha na exclusão de RPA. \n" + ex.Message);
                        }
                        return ret;
                    }
                }
            }
        }

        // Consistir
        public static string Consistir(Modelo.Cadastro.RPA local)
        {
            // Runs every field check and joins their messages, each ending in a newline. An empty
            // result means the record is valid, and any non-empty text is treated as a rejection
            // by Incluir and Alterar.
            string ret = "";
            try
            {
                // Numbers and dates are checked in their ToString form, so the text seen by the
                // validators follows the current culture's formatting.
                ret += ConsistirNumero(local.Numero.ToString());
                ret += ConsistirFornecedor(local.CodFornecedor);
                // A null CodFornecedor or SeqLanCaixa would throw in the called checks; the catch
                // below turns that into a consistency failure instead of a message.
                ret += ConsistirLanCaixa(local.SeqLanCaixa);
                ret += ConsistirSituacao(local.Situacao);
                ret += ConsistirData(local.Data.ToString());
                ret += ConsistirData(local.DataPrevista.ToString());
                ret += ConsistirData(local.DataCompetencia.ToString());
                // Valor uses a stricter check than the amounts below: ConsistirValor has a lower
                // limit of 0.01 where ConsistirBase has 0, so a zero total is rejected while zero
                // tax values pass.
                ret += ConsistirValor(local.Valor.ToString());
                ret += ConsistirBase(local.VrServico.ToString());
                ret += ConsistirBase(local.VrIR.ToString());
                ret += ConsistirBase(local.VrINSS.ToString());
                ret += ConsistirBase(local.VrSEST.ToString());
                ret += ConsistirBase(local.VrDedDep.ToString());
                ret += ConsistirBase(local.VrAP.ToString());
                ret += ConsistirBase(local.Adiantamento.ToString());
                ret += ConsistirBase(local.VrISS.ToString());
                ret += ConsistirBase(local.BaseIR.ToString());
                ret += ConsistirBase(local.BaseAP.ToString());
                // Percentages and rates share one check. PercBaseAP and AliqAP are validated here
                // even though Parametrizar does not send them to the database.
                ret += ConsistirAliq(local.PercBaseINSS.ToString());
                ret += ConsistirAliq(local.AliqINSS.ToString());
                ret += ConsistirAliq(local.PercBaseIR.ToString());
                ret += ConsistirAliq(local.PercBaseSEST.ToString());
                ret += ConsistirAliq(local.AliqSEST.ToString());
                ret += ConsistirAliq(local.PercBaseAP.ToString());
                ret += ConsistirAliq(local.AliqAP.ToString());
                ret += ConsistirAliq(local.PercBaseISS.ToString());
                ret += ConsistirAliq(local.AliqISS.ToString());
                ret += ConsistirDependentes(local.Dependentes.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("RPADAL - Falha na consistência de RPA. \n" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Every Consistir helper follows one pattern: any non-empty reply from the underlying
        /// validator counts as failure, and its own text is replaced by a fixed message that echoes
        /// the value.
        /// </summary>
        public static string ConsistirNumero(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirNum(x, 0, 1, 999999).Equals(""))
            {
                ret = " Número inválido. " + x + Environment.NewLine;
            }
            return ret;
        }

        /// <summary>
        /// The supplier code is valid only when CliforDAL.Consistir returns an empty string.
        /// </summary>
        public static string ConsistirFornecedor(string x)
        {
            string ret = "";
            string mens = CliforDAL.Consistir(x);
            if (!mens.Equals(""))
            {
                ret = " Fornecedor Inválido " + x + Environment.NewLine;
            }
            return ret;
        }
        
        public static string ConsistirLanCaixa(string x)
        {
            string ret = "";
            // An empty sequence is accepted because the cash-entry link is optional. Otherwise the
            // entry must be found by CaixaLancamentoDAL.Ler, which signals success with an empty
            // string.
            if (x.Equals("")) return "";
            Modelo.Financeiro.CaixaLancamento l = new Modelo.Financeiro.CaixaLancamento();
            l.Seq = x;
            string mens = Persistencia.Financeiro.CaixaLancamentoDAL.Ler(l);            
            if (!mens.Equals(""))
            {
                ret = " Lançamento de Caixa Inválido " + x + Environment.NewLine;
            }
            return ret;
        }

        /// <summary>
        /// Checks an authorization code against AdiantamentoFornecedorDAL.Ler; Consistir does not
        /// call it, so Autorizacao is saved without this lookup.
        /// </summary>
        public static string ConsistirAutorizacao(string x)
        {
            string ret = "";
            Modelo.Financeiro.AdiantamentoContrato l = new Modelo.Financeiro.AdiantamentoContrato();
            l.Codigo = x;
            string mens = Persistencia.Financeiro.AdiantamentoFornecedorDAL.Ler(l);
            if (!mens.Equals(""))
            {
                ret = " Autorização inválida " + x + Environment.NewLine;
            }
            return ret;
        }

        /// <summary>
        /// The allowed codes A, L, C and X are the same four that Ler maps to Aberta, Liquidada,
        /// Cancelada and Externa.
        /// </summary>
        public static string ConsistirSituacao(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirFaixa(x, "A|L|C|X").Equals("")) ret = 
                "Situação inválida.  " + x + Environment.NewLine;
            return ret;
        }

        /// <summary>
        /// The date text and both limits are passed straight to Servico.Util.ConsistirData, which
        /// decides what counts as valid.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirData(x, 7200, 7200).Equals("")) return
                " Data inválida. " + x + Environment.NewLine; else return ret;
        }

        /// <summary>
        /// Used only for the total Valor; the 0.01 lower limit is what separates it from
        /// ConsistirBase.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirNum(x, 2, Decimal.Parse("0.01"), 999999999).Equals("")) ret =
                " Valor inválido.  " + x + Environment.NewLine;
            return ret;
        }

        /// <summary>
        /// Rate check with 4 passed as the first numeric argument and limits 0 to 999, shared by
        /// every percentage and aliquot field.
        /// </summary>
        public static string ConsistirAliq(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999).Equals("")) ret =
                " Alíquota inválida.  " + x + Environment.NewLine;
            return ret;
        }

        /// <summary>
        /// Amount check with a lower limit of 0, shared by the service value, the taxes, the
        /// deductions, the advance and the bases.
        /// </summary>
        public static string ConsistirBase(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999999999).Equals("")) ret =
                " Valor inválido.  " + x + Environment.NewLine;
            return ret;
        }

        /// <summary>
        /// Dependents are checked with 0 as the first argument and limits 0 to 30.
        /// </summary>
        public static string ConsistirDependentes(string x)
        {
            string ret = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 30).Equals("")) ret =
                " Número de dependentes inválido.  " + x + Environment.NewLine;
            return ret;
        }
               

        // Ferramentas
        public static string GetQuery()
        {
            // Fixed query over Bancos returning Codigo and Nome; it does not read the RPA table.
            return " select Codigo, Nome from Bancos ";
        }

        // Windows form
        public int GetLargura()
        {
            // Fixed size values; unlike the other helpers these are instance methods, so they need
            // an RPADAL object.
            return 230;
        }
        public int GetAltura()
        {
            return 300;
        }

        /// <summary>
        /// Fixed screen name "fmBancos", returned as is.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmBancos";
        }

        public static string GetNome()
        {
            return "Banco";
        }

        public static void Parametrizar(SqlCommand comando, RPA local)
        {
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Fornecedor", local.CodFornecedor));
            comando.Parameters.Add(new SqlParameter("@Situacao", local.Situacao));
            comando.Parameters.Add(new SqlParameter("@Datta", local.Data));            
            comando.Parameters.Add(new SqlParameter("@VrServico", local.VrServico));
            comando.Parameters.Add(new SqlParameter("@VrIR", local.VrIR));
            comando.Parameters.Add(new SqlParameter("@VrINSS", local.VrINSS));
            comando.Parameters.Add(new SqlParameter("@VrSEST", local.VrSEST));
            comando.Parameters.Add(new SqlParameter("@Valor", local.Valor));
            comando.Parameters.Add(new SqlParameter("@Dependentes", local.Dependentes));
            comando.Parameters.Add(new SqlParameter("@VrDedDep", local.VrDedDep));
            comando.Parameters.Add(new SqlParameter("@PercBaseINSS", local.PercBaseINSS));
            comando.Parameters.Add(new SqlParameter("@AliqINSS", local.AliqINSS));
            comando.Parameters.Add(new SqlParameter("@PercBaseIR", local.PercBaseIR));
            comando.Parameters.Add(new SqlParameter("@PercBaseSEST", local.PercBaseSEST));
            comando.Parameters.Add(new SqlParameter("@AliqSEST", local.AliqSEST));
            comando.Parameters.Add(new SqlParameter("@VrAP", local.VrAP));
            comando.Parameters.Add(new SqlParameter("@Adiantamento", local.Adiantamento));
            comando.Parameters.Add(new SqlParameter("@Autorizacao", local.Autorizacao));
            comando.Parameters.Add(new SqlParameter("@VrISS", local.VrISS));
            comando.Parameters.Add(new SqlParameter("@PercBaseISS", local.PercBaseISS));
            comando.Parameters.Add(new SqlParameter("@AliqISS", local.AliqISS));
            comando.Parameters.Add(new SqlParameter("@DattaCompetencia", local.DataCompetencia));
            comando.Parameters.Add(new SqlParameter("@DattaPrevista", local.DataPrevista));
            comando.Parameters.Add(new SqlParameter("@BaseIR", local.BaseIR));
            comando.Parameters.Add(new SqlParameter("@BaseAP  ", local.BaseAP));
            // A null SeqLanCaixa makes Trim throw, so callers must supply at least an empty
            // string. Blank or whitespace-only values are stored as NULL, and other values are
            // stored trimmed.
            if (local.SeqLanCaixa.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", local.SeqLanCaixa.Trim()));
            }
        }

    }
}
