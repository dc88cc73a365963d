/*
 * Reads, creates and updates rows of the Meses table, where each accounting month is stored as a
 * yyyyMM decimal with a status of A or F, and answers whether dates fall in open months. Every
 * write method first calls Ler to check existence, then does its SQL inside a ReadCommitted
 * TransactionScope with a 60-second timeout, writes a log entry, and calls Complete last. Incluir
 * only accepts the month right after the latest stored month or right before the earliest one, and
 * it copies the preceding month's SaldosCont rows into the new month. Validation failures come
 * back as message strings, and an empty string means success.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;

using Modelo.Cadastro;
using Persistencia;
using Servico;

namespace Persistencia.Contabil
{
    public class ContMesDAL
    {
        /// <summary>
        /// Loads the month whose Datta equals local.Data into local. It returns "" when a row is
        /// found and "Não Existe" otherwise. Callers such as Incluir and Alterar test for "" to
        /// mean the month exists.
        /// </summary>
        public static string Ler(Modelo.Contabil.ContMes local)
        {
            string retorno = "";
            SqlDataReader Dr = null;
            using (SqlConnection Conexao = new SqlConnection(Parametro.Conexao))
            {
                Conexao.Open();
                SqlCommand comm = Conexao.CreateCommand();
                comm.Connection = Conexao;

                try
                {
                    // executar a query
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Datta, ";
                    sql += " Estatus  ";
                    sql += " from Meses ";
                    sql += " where Datta = @Datta ";
                    comm.CommandText = sql;
                    // local.Data is sent as a parameter, not concatenated into the SQL, so its
                    // yyyyMM value reaches the query unchanged.
                    comm.Parameters.Add(new SqlParameter("@Datta", local.Data));

                    Dr = comm.ExecuteReader();

                    bool encontrei = false;
                    // With top 1, this loop runs at most once; its only job is to set the found
                    // flag and copy the row's fields back into the caller's object.
                    while (Dr.Read())
                    {
                        encontrei = true;

                        local.Data = Decimal.Parse(Dr["Datta"].ToString());
                        local.Status = Dr["Estatus"].ToString();
                    }

                    // A missing month is reported as closed ("F") on the object, but callers that
                    // look only at the returned message treat it as not found.
                    if (!encontrei)
                    {
                        local.Status = "F";
                        retorno = "Não Existe";
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("ContMesDAL - Falha na leitura de mês contábil. \n" + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block would also
                    // dispose the connection on any exit path.
                    if (Dr != null)
                        Dr.Close();
                    if (Conexao != null)
                        Conexao.Close();
                }

                return retorno;

            }
        }

        /// <summary>
        /// Convenience overload that wraps a bare yyyyMM value in a new ContMes, so the loaded
        /// status is discarded and only the found/not-found message is returned.
        /// </summary>
        public static string Ler(decimal x)
        {
            string retorno = "";

            Modelo.Contabil.ContMes local = new Modelo.Contabil.ContMes();
            local.Data = x;

            retorno = ContMesDAL.Ler(local);

            return retorno;
        }

        public static string Incluir(Modelo.Contabil.ContMes local)
        {
            // Ler returns "" when the month is found, so an empty result here means the month is
            // already registered.
            if (ContMesDAL.Ler(local.Data).Equals(""))
            {
                return "Já existe.";
            }

            TransactionOptions transOpcoes = new TransactionOptions();
            transOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transOpcoes.Timeout = TimeSpan.FromSeconds(60);
            // The connection opened inside this scope enlists in it, so any early return below
            // disposes the scope without Complete and nothing is committed.
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, transOpcoes))
            {
                using (SqlConnection Conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = Conexao.CreateCommand())
                    {
                        Conexao.Open();

                        string retorno = "";

                        Decimal myData = DateTime.Now.Year * 100 + DateTime.Now.Month;

                        comm.CommandText = " select coalesce(max(Datta), 0) from Meses ";
                        // An empty table yields 0, which the branch below replaces with the
                        // current month.
                        Decimal dataMesMax = (Decimal)comm.ExecuteScalar();

                        if (dataMesMax == Decimal.Zero)
                        {
                            dataMesMax = DateTime.Now.Year * 100 + DateTime.Now.Month;
                        }
                        else
                        {
                            // Computes the month after the latest one. For example, 202412 + 1 =
                            // 202413, which ends in 13, so adding 88 gives 202501.
                            dataMesMax = dataMesMax + Decimal.One;
                            if (dataMesMax % 100 == 13)
                                dataMesMax = dataMesMax + 88;
                        }


                        comm.CommandText = " select coalesce(min(Datta), 0) from Meses ";
                        Decimal dataMesMin = (Decimal)comm.ExecuteScalar();

                        if (dataMesMin == Decimal.Zero)
                        {
                            dataMesMin = DateTime.Now.Year * 100 + DateTime.Now.Month;
                        }
                        else
                        {
                            // Computes the month before the earliest one. For example, 202501 - 1
                            // = 202500, which ends in 00, so subtracting 88 gives 202412.
                            dataMesMin = dataMesMin - Decimal.One;
                            if (dataMesMin % 100 == 0)
                                dataMesMin = dataMesMin - 88;
                        }

                        // verifica se está no range
                        if (local.Data != dataMesMax && local.Data != dataMesMin)
                        {
                            // With stored months 202401 through 202405, only 202406 or 202312
                            // pass; on an empty table, both bounds are the current month, so only
                            // that month is accepted.
                            return "Data " + local.Data.ToString() + " inválida. " +
                                "\nDiferente de " + dataMesMax.ToString() + " e de " + dataMesMin.ToString() + Environment.NewLine;
                        }

                        // ConsistirFaixa returning anything other than "" means the status is
                        // outside the A|F list.
                        if (!Servico.Util.ConsistirFaixa(local.Status, "A|F").Equals(""))
                        {
                            return "Status (Aberto ou Fechado) inválido.  " + local.Status + Environment.NewLine;
                        }


                        try
                        {
                            // executar a query
                            string sql1 = "";
                            sql1 += " insert into Meses ( ";
                            sql1 += " Empresa, ";
                            sql1 += " Datta, ";
                            sql1 += " Estatus, ";
                            sql1 += " Edicao, ";
                            sql1 += " Operador ";
                            sql1 += " ) values ( ";
                            sql1 += " '001', ";
                            sql1 += " @Datta, ";
                            sql1 += " @Estatus, ";
                            // Edicao is a timestamp formatted as digits and embedded directly in
                            // the SQL text, not passed as a parameter.
                            sql1 += DateTime.Now.ToString("yyyyMMddHHmmssff") + ", ";
                            sql1 += " @Operador ";
                            sql1 += " ) ";
                            comm.CommandText = sql1;
                            comm.Parameters.Add(new SqlParameter("@Datta", local.Data));
                            comm.Parameters.Add(new SqlParameter("@Estatus", local.Status));
                            // A null operator code is stored as a database NULL rather than
                            // failing parameter creation.
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                            comm.ExecuteNonQuery();


                            // Uses the same rollover rule as the minimum bound to find the
                            // preceding month, whose balances seed the new one (for example,
                            // 202501 gives 202412).
                            myData = local.Data - Decimal.One;
                            if (myData % 100 == 0)
                                myData = myData - 88;

                            string sql2 = "";
                            // Copies every SaldosCont row of the preceding month under the new
                            // month. SaldoAtual goes into two columns, and the remaining value
                            // columns are zeros. If the preceding month has no rows, nothing is
                            // copied.
                            sql2 += " insert into SaldosCont select ";
                            sql2 += " Empresa, ";
                            sql2 += " SeqConta, ";
                            sql2 += " @DattaNova, ";
                            sql2 += " SaldoAtual, ";
                            sql2 += " '0', '0', ";
                            sql2 += " SaldoAtual, ";
                            sql2 += " '0', '0', '0', ";
                            sql2 += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql2 += " @Operador ";
                            sql2 += " from SaldosCont ";
                            sql2 += " where  SaldosCont.Datta    = @Datta ";
                            comm.CommandText = sql2;
                            // The insert's parameters are cleared because @Datta is reused here
                            // with the preceding month's value, and adding it again would
                            // duplicate the name.
                            comm.Parameters.Clear();
                            comm.Parameters.Add(new SqlParameter("@DattaNova", local.Data));
                            comm.Parameters.Add(new SqlParameter("@Datta", myData));
                            // Unlike the Meses insert, a null operator code here becomes an empty
                            // string through concatenation.
                            comm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador + ""));
                            comm.ExecuteNonQuery();

                            // The log runs before Complete, so an exception here reaches the
                            // catch, the scope ends uncommitted, and both inserts are rolled back.
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Meses Contábeis", local.Data.ToString(), "INCL", local.Data.ToString());

                            trans.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            throw new Exception("ContMesDAL - Falha na inclusão de mês contábil. \n" + ex.Message);
                        }

                        return retorno;
                    }
                }
            }
        }

        public static string Alterar(Modelo.Contabil.ContMes local)
        {
            // Status is checked before any database access, so an invalid status never opens a
            // connection.
            if (!Servico.Util.ConsistirFaixa(local.Status, "A|F").Equals(""))
            {
                return "Status (Aberto ou Fechado) inválido.  " + local.Status + Environment.NewLine;
            }

            // A non-empty message from Ler means the month is not registered, so there is nothing
            // to update.
            if (!ContMesDAL.Ler(local.Data).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions transOpcoes = new TransactionOptions();
            transOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transOpcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, transOpcoes))
            {
                using (SqlConnection Conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comm = Conexao.CreateCommand())
                    {
                        Conexao.Open();

                        string retorno = "";
                        try
                        {
                            // executar a query
                            string sql = "";
                            // Only Estatus and the audit columns change; Datta identifies the row
                            // and is never rewritten.
                            sql += " update Meses set ";
                            sql += " Estatus = @Estatus, ";
                            sql += " Edicao = " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ", ";
                            sql += " Operador  = @Operador ";
                            sql += " where Datta = @Datta ";
                            comm.CommandText = sql;
                            comm.Parameters.Add(new SqlParameter("@Datta", local.Data));
                            comm.Parameters.Add(new SqlParameter("@Estatus", local.Status));
                            comm.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                            comm.Connection = Conexao;
                            comm.ExecuteNonQuery();

                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Meses Contábeis", local.Data.ToString(), "ALTE", local.Data.ToString());

                            trans.Complete();

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("ContMesDAL - Falha na alteração de mês contábil. \n" + ex.Message);
                        }

                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the messages from each field check; an empty result means every check
        /// passed.
        /// </summary>
        public static string Consistir(Modelo.Contabil.ContMes local)
        {
            string retorno = "";
            retorno += ConsistirData(local.Data.ToString());
            retorno += ConsistirStatus(local.Status);

            return retorno;
        }
        public static string ConsistirData(string x)
        {
            string retorno = "";

            // The yyyyMM value is checked as text, and any non-empty answer from the helper is
            // turned into this module's own message.
            if (!Servico.Util.ConsistirData(x, 7200, 7200).Equals(""))
                return " Data inválida. " + x + Environment.NewLine;

            return retorno;
        }
        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "A|F").Equals(""))
                retorno = " Status inválido. Deve ser A ou F.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string GetQuery()
        {
            // Returns the unfiltered base query, so callers can append their own where or order by
            // clauses.
            string sql = " select Datta, Estatus from Meses ";

            return sql;
        }

        /// <summary>
        /// Reports whether the month containing the given date is open. A month that is not
        /// registered counts as open, and only a stored status of F returns false.
        /// </summary>
        public static bool GetAbertura(DateTime data)
        {
            bool retorno = true;

            Modelo.Contabil.ContMes local = new Modelo.Contabil.ContMes();
            // Builds the month key from the date; for example, 15 March 2024 becomes 2024 * 100 +
            // 3 = 202403.
            local.Data = data.Year * 100 + data.Month;

            string msg = ContMesDAL.Ler(local);
            if (msg.Equals(""))
            {
                if (local.Status.Equals("A")) retorno = true;
                if (local.Status.Equals("F")) retorno = false;
            }

            return retorno;
        }


        /// <summary>
        /// Reports whether every month from the earlier date through the later one is open, and
        /// stops at the first closed month. The arguments may be given in either order.
        /// </summary>
        public static bool GetAbertura(DateTime data1, DateTime data2)
        {
            bool retorno = true;
            DateTime data;

            // Swaps the dates so the loop always moves forward from the earlier one.
            if (data1 > data2)
            {
                data = data2;
                data2 = data1;
                data1 = data;
            }

            for (int i = 0; i < 10000; i++)
            {
                // Offsets are always taken from data1 rather than from the previous step, so the
                // day of month does not drift. For example, 31 January gives 29 February 2024 and
                // then 31 March.
                data = data1.AddMonths(i);
                retorno = ContMesDAL.GetAbertura(data);
                if (!retorno) break;
                // This test comes after the lookup, so the month whose date first passes data2 is
                // also checked. For example, from 10 January to 20 March, April 10 is looked up
                // before the loop ends, and its result is what gets returned.
                if (data > data2) break;
            }

            return retorno;
        }

    }
}
