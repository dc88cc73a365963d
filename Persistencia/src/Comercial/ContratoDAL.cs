/*
 * Reads, validates and writes contracts (Contratos) and their item rows (ContratosItens), and
 * works out rental quantities from stock movement notes. Incluir and Alterar first run the full
 * field validation Consistir(Contrato), then check existence with Consistir(string), then write
 * the header and pass the item list to Editar, which matches it against the stored rows. The
 * header write, the item matching and the log call run inside one TransactionScope, and nothing is
 * committed unless trx.Complete is reached. Ler rebuilds a contract and its items from one joined
 * query, and Editar also uses it to see what is stored. Validators return accumulated message
 * text, where empty means valid, while database failures are rethrown as exceptions that carry the
 * inner message.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo;
using Modelo.Cadastro;
using Modelo.Comercial;
using Persistencia.Cadastro;
using Servico;

namespace Persistencia.Comercial
{
    /// <summary>
    /// Every member is static and opens its own SqlConnection from Parametro.Conexao, so no state
    /// is kept between calls and callers can use the methods in any order.
    /// </summary>
    public class ContratoDAL
    {
        /// <summary>
        /// Fills the given contrato in place, keyed by its Codigo. It returns an empty string when
        /// the contract is found and a "Não existe" message when it is not, so a missing contract
        /// is not an exception. The query yields one row per item with the header columns repeated,
        /// and the header fields are simply reassigned on every row.
        /// </summary>
        public static string Ler(Contrato contrato)
        {
            string msg = "";

            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    string sql = "";
                    sql += " select ";
                    sql += " Contratos.Codigo, ";
                    sql += " Contratos.Cliente, ";
                    // The subquery with coalesce gives NomeCliente an empty string instead of NULL
                    // when no Clientes row matches, so ToString().Trim() below always gets text.
                    sql += " coalesce((select top 1 Nome from Clientes where Clientes.Codigo = Contratos.Cliente), '') as ClienteNome, ";
                    sql += " Contratos.DiaFaturamento, ";
                    sql += " Contratos.CPG, ";
                    sql += " Contratos.Estatus as Status, ";
                    sql += " Contratos.Tipo, ";
                    sql += " ContratosTipos.Denominacao as TipoNome, ";
                    sql += " Contratos.Natureza, ";
                    // Every item column is coalesced, so a contract with no items still returns
                    // one row whose item columns hold '', 0 or 1900-01-01 rather than NULL.
                    // DataUltimoReajuste falls back to the start-of-billing date, not to
                    // 1900-01-01. Editar later turns the 1900-01-01 placeholders of the two "last"
                    // dates back into NULL.
                    sql += " Contratos.Texto, " +
                           " coalesce(ContratosItens.Contrato, '') as ContratoItem, " +
                           " coalesce(ContratosItens.Item, 0) as Item, " +
                           " coalesce(ContratosItens.SeqProduto, '') as SeqProduto, " +
                           " coalesce(ContratosItens.Descricao, '') as Descricao, " +
                           " coalesce(ContratosItens.Texto, '') as TextoItem, " +
                           " coalesce(ContratosItens.Quantidade, 0) as Quantidade, " +
                           " coalesce(ContratosItens.VrUnit, 0) as VrUnitario, " +
                           " coalesce(ContratosItens.SeqProdutolocado, '') as SeqProdutolocado, " +
                           " convert(Date, coalesce(ContratosItens.DattaInicioFaturamento, '1900-01-01')) as DataInicioFaturamento, " +
                           " coalesce(ContratosItens.Prestacoes, 0) as Prestacoes, " +
                           " convert(Date, coalesce(ContratosItens.DattaUltimoFaturamento, '1900-01-01')) as DataUltimoFaturamento, " +
                           " convert(Date, coalesce(ContratosItens.DattaUltimoReajuste, convert(Date, ContratosItens.DattaInicioFaturamento))) as DataUltimoReajuste, " +
                           " coalesce(ContratosItens.PeriodoReajuste, 0) as PeriodoReajuste, " +
                           " coalesce(ContratosItens.CFOP, '') as CFOP, " +
                           " coalesce(ContratosItens.Estatus, 'A') as StatusItem, " +
                           " coalesce(ContratosItens.Vendedor, '') as Vendedor " +
                              "   from ContratosTipos, Contratos " +
                              "        left join ContratosItens " +
                              "               on ContratosItens.Contrato = Contratos.Codigo "+
                              "  where Contratos.Codigo = @Codigo ";
                    // ContratosTipos is inner-joined through this condition, so a contract whose
                    // Tipo has no ContratosTipos row returns no rows at all and is reported as not
                    // existing.
                    sql += "    and ContratosTipos.Codigo = Contratos.Tipo ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                    reader = cmd.ExecuteReader();
                    bool achou = false;
                    // Clearing first means that reading into an object that already holds items
                    // replaces them instead of appending duplicates. When the contract is not
                    // found the list stays empty and the header fields keep their previous values.
                    contrato.Itens.Clear();
                    while (reader.Read())
                    {
                        achou = true;
                        contrato.Codigo = reader["Codigo"].ToString().Trim();
                        contrato.CodCliente = reader["Cliente"].ToString().Trim();
                        contrato.NomeCliente = reader["ClienteNome"].ToString().Trim();
                        contrato.DiaFaturamento = decimal.Parse(reader["DiaFaturamento"].ToString().Trim());
                        contrato.CodCPG = reader["CPG"].ToString().Trim();
                        contrato.Status = reader["Status"].ToString().Trim();
                        contrato.Tipo = reader["Tipo"].ToString().Trim();
                        contrato.CodNatureza = reader["Natureza"].ToString().Trim();
                        contrato.Texto = reader["Texto"].ToString().Trim();

                        // When a contract has no items, the left join produces ContratoItem = '',
                        // which differs from the contract code, so that row sets only the header
                        // and adds no empty item.
                        if (reader["Codigo"].ToString().Trim().Equals(reader["ContratoItem"].ToString().Trim()))
                        {
                            ContratoItem i = new ContratoItem();
                            i.Item = int.Parse(reader["Item"].ToString().Trim());
                            i.Produto.Seq = reader["SeqProduto"].ToString().Trim();
                            i.Descricao = reader["Descricao"].ToString().Trim();
                            i.Texto = reader["TextoItem"].ToString().Trim();
                            i.Quantidade = decimal.Parse(reader["Quantidade"].ToString());
                            i.VrUnitario = decimal.Parse(reader["VrUnitario"].ToString());
                            i.ProdutoLocado.Seq = reader["SeqProdutoLocado"].ToString().Trim();
                            i.DataInicioFaturamento = DateTime.Parse(reader["DataInicioFaturamento"].ToString().Trim());
                            i.Prestacoes = decimal.Parse(reader["Prestacoes"].ToString());
                            i.DataUltimoFaturamento = DateTime.Parse(reader["DataUltimoFaturamento"].ToString().Trim());
                            i.DataUltimoReajuste = DateTime.Parse(reader["DataUltimoReajuste"].ToString().Trim());
                            i.PeriodoReajuste = decimal.Parse(reader["PeriodoReajuste"].ToString());
                            i.CFOP = reader["CFOP"].ToString().Trim();
                            i.Status = reader["StatusItem"].ToString().Trim();
                            i.CodVendedor = reader["Vendedor"].ToString().Trim();
                            // Each item triggers one more product read, and a second one when a
                            // rented product sequence is present. A contract with n items
                            // therefore costs up to 2n extra reads after the main query.
                            ProdutoDAL.Ler(i.Produto);
                            if (!i.ProdutoLocado.Seq.Equals("")) ProdutoDAL.Ler(i.ProdutoLocado);
                            contrato.Itens.Add(i);
                        }
                    }
                    // The flag stays false only when the query returned no row, either because the
                    // code is unknown or because of the ContratosTipos join above.
                    if (!achou)
                    {
                        msg = "Não existe o contrato. " + contrato.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including a parse error on a malformed column, is rethrown with
                    // a fixed prefix and only the inner message, so the original exception type is
                    // lost.
                    throw new Exception("ContratoDAL - Falha na leitura de contrato.\n" + e.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The return below runs only after
                    // this finally block has completed.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// Existence check by code. It returns an empty string when at least one Contratos row has
        /// this Codigo and "Não existe o contrato." when the count is zero. Incluir, Alterar and
        /// Excluir all read an empty result as "exists".
        /// </summary>
        public static string Consistir(string contrato)
        {
            string msg = "";
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    cmd.CommandText = "select count(*) from Contratos where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", contrato));
                    // In SQL Server count(*) comes back as int, which is why the direct unboxing
                    // cast to int works here.
                    int nCnt = (int) cmd.ExecuteScalar();
                    if (nCnt == 0)
                    {
                        msg = "Não existe o contrato.";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ContratoDAL - Falha na consistência de contrato. \n" + e.Message);
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// Order of steps: full field validation, then a check that the code is not yet stored,
        /// then the header insert, then Editar for the items and the log entry, all in one
        /// transaction. Validation and existence errors are thrown before any transaction is
        /// opened.
        /// </summary>
        public static string Incluir(Contrato contrato)
        {
            string msg = Consistir(contrato);
            if (!msg.Equals("")) throw new Exception("ContratoDAL - Erros detectados.\n" + msg);

            // An empty result means a row with this code already exists, which makes the insert a
            // duplicate.
            if (Consistir(contrato.Codigo).Equals(""))
            {
                throw new Exception("ContratoDAL - Já existe o contrato.");
            }
            // ReadCommitted with a 60-second timeout. TransactionScopeOption.Required joins an
            // ambient transaction when the caller already has one and otherwise starts a new one.
            TransactionOptions trxSettings = new TransactionOptions();
            trxSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trxSettings.Timeout = new TimeSpan(0, 0, 60);
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, trxSettings))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into Contratos ( ";
                            sql += " Empresa, ";
                            sql += " Codigo, ";
                            sql += " Cliente, ";
                            sql += " DiaFaturamento, ";
                            sql += " CPG, ";
                            sql += " Estatus, ";
                            sql += " Tipo, ";
                            sql += " Natureza, ";
                            sql += " Texto, ";
                            sql += " Edicao, ";
                            sql += " Operador  ";
                            sql += " ) Values ( ";
                            // Empresa is written as the fixed literal '001' here, and the same
                            // literal is used in Editar and GravaContratoMV.
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            sql += " @Cliente, ";
                            sql += " @DiaFaturamento, ";
                            sql += " @CPG, ";
                            sql += " @Status, ";
                            sql += " @Tipo, ";
                            sql += " @Natureza, ";
                            sql += " @Texto, ";
                            // The Edicao stamp is built from the local clock as 16 digits: four
                            // for the year, then two each for month, day, hour, minute, second and
                            // hundredths. It is spliced into the SQL as a literal and not passed
                            // as a parameter.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Cliente", contrato.CodCliente));
                            cmd.Parameters.Add(new SqlParameter("@DiaFaturamento", contrato.DiaFaturamento));
                            cmd.Parameters.Add(new SqlParameter("@CPG", contrato.CodCPG));
                            cmd.Parameters.Add(new SqlParameter("@Status", contrato.Status));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", contrato.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Natureza", contrato.CodNatureza));
                            cmd.Parameters.Add(new SqlParameter("@Texto", contrato.Texto));
                            // The "?? ''" keeps the parameter from carrying a null value when no
                            // operator code is set.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.ExecuteNonQuery();
                            // Because nothing is stored for this new code yet, Editar finds no
                            // stored items and inserts every item in the list. Its own Required
                            // scope joins this transaction.
                            Editar(contrato);
                            LogDAL.Incluir(Comum.CodOperador, "Contrato", contrato.Codigo, "INCL", contrato.Codigo);
                            // Complete is the last step. If Editar or the log call throws first,
                            // the scope is disposed without completing and the header insert is
                            // rolled back.
                            trx.Complete();
                        }
                        catch (Exception e)
                        {
                            // Throwing from inside the using blocks leaves trx incomplete, so
                            // disposing it aborts the transaction.
                            throw new Exception("ContratoDAL - Falha na inclusão de contrato. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as Incluir, but it requires that the code already exists. It updates every
        /// header column except Empresa and Codigo, then passes the items to Editar to insert,
        /// update or delete item rows.
        /// </summary>
        public static string Alterar(Contrato contrato)
        {
            string msg = Consistir(contrato);
            if (!msg.Equals("")) throw new Exception("ContratoDAL - Erros detectados.\n" + msg);

            // A non-empty result means no Contratos row has this code, so there is nothing to
            // update.
            if (!Consistir(contrato.Codigo).Equals(""))
            {
                throw new Exception("ContratoDAL - Não existe o contrato.");
            }
            TransactionOptions trxSettings = new TransactionOptions();
            trxSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trxSettings.Timeout = new TimeSpan(0, 0, 60);
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, trxSettings))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " update Contratos  set ";
                            sql += " Cliente = @Cliente, ";
                            sql += " DiaFaturamento = @DiaFaturamento, ";
                            sql += " CPG = @CPG, ";
                            sql += " Estatus = @Status, ";
                            sql += " Tipo = @Tipo, ";
                            sql += " Natureza = @Natureza, ";
                            sql += " Texto = @Texto, ";
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador ";
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Cliente", contrato.CodCliente));
                            cmd.Parameters.Add(new SqlParameter("@DiaFaturamento", contrato.DiaFaturamento));
                            cmd.Parameters.Add(new SqlParameter("@CPG", contrato.CodCPG));
                            cmd.Parameters.Add(new SqlParameter("@Status", contrato.Status));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", contrato.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Natureza", contrato.CodNatureza));
                            cmd.Parameters.Add(new SqlParameter("@Texto", contrato.Texto));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                            // Editar compares the incoming item list with the stored one, so
                            // removing an item from contrato.Itens before this call deletes its
                            // row.
                            Editar(contrato);
                            LogDAL.Incluir(Comum.CodOperador, "Contrato", contrato.Codigo, "ALTE", contrato.Codigo);
                            trx.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ContratoDAL - Falha na alteração de contrato. \n" + e.Message);
                        }
                        // msg can only be empty here, since a non-empty validation result was
                        // thrown above.
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Incluir and Alterar, no field validation runs; only existence is checked before
        /// anything is deleted.
        /// </summary>
        public static string Excluir(Contrato contrato)
        {
            string msg = "";
            if (!Consistir(contrato.Codigo).Equals(""))
            {
                throw new Exception("ContratoDAL - Não existe a contrato.");
            }
            TransactionOptions trxSettings = new TransactionOptions();
            trxSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trxSettings.Timeout = new TimeSpan(0, 0, 60);
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, trxSettings))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            // Rows in ContratosMV, ContratosSeries and ContratosItens that
                            // reference the contract are removed before the Contratos row, all in
                            // the same transaction. Either every delete and the log entry are
                            // committed, or none of them are.
                            cmd.CommandText = " delete from ContratosMV where Contrato = @Codigo ";
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from ContratosSeries where Contrato = @Codigo ";
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from ContratosItens where Contrato = @Codigo ";
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from Contratos where Codigo = @Codigo ";
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                            cmd.ExecuteNonQuery();
                            // The log entry is written after all four deletes, so a failed delete
                            // never leaves an "EXCL" entry in a committed state.
                            LogDAL.Incluir(Comum.CodOperador, "Contrato", contrato.Codigo, "EXCL", contrato.Codigo);
                            trx.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ContratoDAL - Falha na exclusão de contrato. \n" + e.Message);
                        }
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the stored item rows match contrato.Itens by item number. Listed items already
        /// stored are updated, listed items not stored are inserted, and stored items not listed
        /// are deleted. Example: stored items 1, 2, 3 and incoming 2, 3, 4 give updates for 2 and
        /// 3, an insert for 4 and a delete for 1. An empty incoming list deletes every stored item.
        /// </summary>
        public static string Editar(Contrato contrato)
        {
            TransactionOptions trxSettings = new TransactionOptions();
            trxSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trxSettings.Timeout = new TimeSpan(0, 0, 60);
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, trxSettings))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            Contrato contratoArquivo = new Contrato();
                            contratoArquivo.Codigo = contrato.Codigo;
                            // The stored state is read into a separate Contrato before any item
                            // write in this call, so the caller's object is not overwritten. Ler
                            // opens its own connection while this scope is active.
                            Ler(contratoArquivo);

                            string sql = "";
                            // Matching is a nested scan on the Item number only, so the cost is
                            // the number of incoming items times the number of stored items.
                            foreach (ContratoItem item in contrato.Itens)
                            {
                                bool achou = false;
                                foreach (ContratoItem itemArq in contratoArquivo.Itens)
                                {
                                    if (item.Item == itemArq.Item)
                                    {
                                        achou = true;
                                        break;
                                    }
                                }

                                sql = "";
                                // The update sets neither DattaUltimoFaturamento nor
                                // DattaUltimoReajuste, so those two columns keep their stored
                                // values. They are written only when an item is inserted.
                                if (achou)
                                {
                                    sql += " update ContratosItens set ";
                                    sql += " SeqProduto = @SeqProduto, ";
                                    sql += " Descricao = @Descricao, ";
                                    sql += " Texto = @Texto, ";
                                    sql += " Quantidade = @Quantidade, ";
                                    sql += " VrUnit = @VrUnitario, ";
                                    sql += " SeqProdutoLocado = @SeqProdutoLocado, ";
                                    sql += " DattaInicioFaturamento = @DattaInicioFaturamento, ";
                                    sql += " Prestacoes = @Prestacoes, ";
                                    sql += " PeriodoReajuste = @PeriodoReajuste, ";
                                    sql += " CFOP = @CFOP, ";
                                    sql += " Estatus = @Status, ";
                                    sql += " Vendedor = @Vendedor, ";
                                    sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    sql += " Operador = @Operador ";
                                    sql += " where Contrato  = @Contrato ";
                                    sql += "   and Item      = @Item ";
                                }
                                else
                                {
                                    sql += " insert into ContratosItens ( ";
                                    sql += " Empresa, ";
                                    sql += " Contrato, ";
                                    sql += " Item, ";
                                    sql += " SeqProduto, ";
                                    sql += " Descricao, ";
                                    sql += " Texto, ";
                                    sql += " Quantidade, ";
                                    sql += " VrUnit, ";
                                    sql += " SeqProdutoLocado, ";
                                    sql += " DattaInicioFaturamento, ";
                                    sql += " Prestacoes, ";
                                    sql += " DattaUltimoFaturamento, ";
                                    sql += " DattaUltimoReajuste, ";
                                    sql += " PeriodoReajuste, ";
                                    sql += " CFOP, ";
                                    sql += " Estatus, ";
                                    sql += " Vendedor, ";
                                    sql += " Edicao, ";
                                    sql += " Operador ";
                                    sql += " ) values ( ";
                                    sql += " '001', ";
                                    sql += " @Contrato, ";
                                    sql += " @Item, ";
                                    sql += " @SeqProduto, ";
                                    sql += " @Descricao, ";
                                    sql += " @Texto, ";
                                    sql += " @Quantidade, ";
                                    sql += " @VrUnitario, ";
                                    sql += " @SeqProdutoLocado, ";
                                    sql += " @DattaInicioFaturamento, ";
                                    sql += " @Prestacoes, ";
                                    sql += " @DattaUltimoFaturamento, ";
                                    sql += " @DattaUltimoReajuste, ";
                                    sql += " @PeriodoReajuste, ";
                                    sql += " @CFOP, ";
                                    sql += " @Status, ";
                                    sql += " @Vendedor, ";
                                    sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    sql += " @Operador ";
                                    sql += " ) ";
                                }
                                // One parameter set serves both statements. The update simply does
                                // not reference the two "last" date parameters added below.
                                cmd.CommandText = sql;
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SqlParameter("@Contrato", contrato.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Item", item.Item));
                                cmd.Parameters.Add(new SqlParameter("@SeqProduto", item.Produto.Seq));
                                cmd.Parameters.Add(new SqlParameter("@Descricao", item.Descricao));
                                cmd.Parameters.Add(new SqlParameter("@Texto", item.Texto));
                                cmd.Parameters.Add(new SqlParameter("@Quantidade", item.Quantidade));
                                cmd.Parameters.Add(new SqlParameter("@VrUnitario", item.VrUnitario));
                                cmd.Parameters.Add(new SqlParameter("@DattaInicioFaturamento", item.DataInicioFaturamento));
                                cmd.Parameters.Add(new SqlParameter("@Prestacoes", item.Prestacoes));
                                cmd.Parameters.Add(new SqlParameter("@PeriodoReajuste", item.PeriodoReajuste));
                                cmd.Parameters.Add(new SqlParameter("@CFOP", item.CFOP));
                                cmd.Parameters.Add(new SqlParameter("@Status", item.Status));
                                cmd.Parameters.Add(new SqlParameter("@Vendedor", item.CodVendedor));
                                cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                                // A blank rented-product sequence is stored as NULL rather than as
                                // an empty string.
                                if (item.ProdutoLocado.Seq.Trim().Equals(""))
                                {
                                    cmd.Parameters.Add(new SqlParameter("@SeqProdutoLocado", DBNull.Value));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SqlParameter("@SeqProdutoLocado", item.ProdutoLocado.Seq.Trim()));
                                }
                                // 1900-01-01 is the placeholder Ler produces for a NULL date. It
                                // is mapped back to NULL here, so a date read as NULL is inserted
                                // as NULL again instead of as a real 1900 date. Any other date,
                                // for example the first day of a billing month, is sent as is.
                                if (item.DataUltimoReajuste.ToString("yyyyMMdd").Equals("19000101"))
                                {
                                    cmd.Parameters.Add(new SqlParameter("@DattaUltimoReajuste", DBNull.Value));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SqlParameter("@DattaUltimoReajuste", item.DataUltimoReajuste));
                                }
                                if (item.DataUltimoFaturamento.ToString("yyyyMMdd").Equals("19000101"))
                                {
                                    cmd.Parameters.Add(new SqlParameter("@DattaUltimoFaturamento", DBNull.Value));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SqlParameter("@DattaUltimoFaturamento", item.DataUltimoFaturamento));
                                }
                                cmd.ExecuteNonQuery();
                            }
                            // Second pass: each stored item whose number is missing from the
                            // incoming list has its row deleted, keyed by contract and item
                            // number.
                            foreach (ContratoItem itemArq in contratoArquivo.Itens)
                            {
                                bool achou = false;
                                foreach (ContratoItem item in contrato.Itens)
                                {
                                    if (item.Item == itemArq.Item)
                                    {
                                        achou = true;
                                        break;
                                    }
                                }

                                sql = "";
                                if (!achou)
                                {
                                    sql += " delete from ContratosItens ";
                                    sql += " where Contrato  = @Contrato ";
                                    sql += "   and Item      = @Item ";
                                    cmd.CommandText = sql;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@Contrato", contrato.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@Item", itemArq.Item));
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            // If Editar runs inside Incluir or Alterar, this Complete only votes
                            // for the shared transaction, and the outer scope still decides the
                            // commit.
                            trx.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ContratoDAL - Falha na edição de item de contrato. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Runs every header check and, for each item, every item check, joining all messages into
        /// one string. Each message ends with a newline, so two faults, such as a bad Codigo and a
        /// bad CFOP on one item, give two lines. An empty result means every check passed. Several
        /// checks read the database through other DAL classes.
        /// </summary>
        public static string Consistir(Contrato contrato)
        {
            string msg = "";
            try
            {
                msg = ConsistirCodigo(contrato.Codigo);
                msg += ConsistirCliente(contrato.CodCliente);
                msg += ConsistirDiaFaturamento(contrato.DiaFaturamento.ToString());
                msg += ConsistirCPG(contrato.CodCPG);
                msg += ConsistirStatus(contrato.Status);
                msg += ConsistirTipo(contrato.Tipo);
                msg += ConsistirNatureza(contrato.CodNatureza);
                msg += ConsistirTexto(contrato.Texto);

                foreach (ContratoItem item in contrato.Itens)
                {
                    // Item messages do not name the item, only the rejected value, so with several
                    // items the caller cannot always tell which one failed.
                    msg += ConsistirItem(item.Item.ToString());
                    msg += ConsistirSeqProduto(item.Produto.Seq);
                    msg += ConsistirDescricao(item.Descricao);
                    msg += ConsistirTextoItem(item.Texto);
                    msg += ConsistirQuantidade(item.Quantidade.ToString());
                    msg += ConsistirVrUnitario(item.VrUnitario.ToString());
                    msg += ConsistirSeqProdutoLocado(item.ProdutoLocado.Seq);
                    msg += ConsistirProdutoLocado(item.ProdutoLocado.Codigo);
                    // The three item dates share one validator and the same "Data inválida" text,
                    // so the message does not say which date was wrong.
                    msg += ConsistirData(item.DataInicioFaturamento.ToString());
                    msg += ConsistirPrestacoes(item.Prestacoes.ToString());
                    msg += ConsistirData(item.DataUltimoFaturamento.ToString());
                    msg += ConsistirData(item.DataUltimoReajuste.ToString());
                    msg += ConsistirPeriodoReajuste(item.PeriodoReajuste.ToString());
                    msg += ConsistirCFOP(item.CFOP);
                    msg += ConsistirStatusItem(item.Status);
                    msg += ConsistirVendedor(item.CodVendedor);
                }
            }
            catch (Exception e)
            {
                throw new Exception("ContratoDAL - Falha na consistência de contrato. \n" + e.Message);
            }
            return msg;
        }

        /// <summary>
        /// The code is passed through Util.LimparCaracteres and then rejected when it is empty, a
        /// single space, longer than 16 characters, or sorts after "z" under string.CompareTo. For
        /// example, a 17-character code fails on length alone.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string msg = "";
            codigo = Util.LimparCaracteres(codigo);
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 16 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                msg = "Erro Código " + codigo + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Like the other lookup wrappers below, it keeps only whether the lookup failed. It
        /// replaces the returned detail with its own line that quotes the value and ends in a
        /// newline, so messages stack in Consistir(Contrato).
        /// </summary>
        public static string ConsistirCliente(string x)
        {
            string msg = "";
            msg = CliforDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Cliente inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The decimal day is passed as text to Util.ConsistirNum with the arguments 0, 1 and 31.
        /// Any non-empty result is replaced by this method's own message.
        /// </summary>
        public static string ConsistirDiaFaturamento(string x)
        {
            string msg = Util.ConsistirNum(x, 0, 1, 31);
            if (!msg.Equals("")) msg = "Dia de faturamento do item inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirCPG(string x)
        {
            string msg = "";
            msg = CPGDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Condição de pagamento inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirStatus(string x)
        {
            // The status is checked against the list held in Contrato.StatusValidos; the item
            // status uses ContratoItem.StatusValidos instead.
            string msg = Util.ConsistirFaixa(x, Contrato.StatusValidos);
            if (!msg.Equals("")) msg = "Status inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirTipo(string x)
        {
            string msg = "";
            msg = ContratoTipoDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Tipo de contrato inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirNatureza(string x)
        {
            string msg = "";
            msg = NaturezaDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Natureza inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirTexto(string x)
        {
            // The header text uses ConsistirAlfaBranco with 980, the same call as the item text,
            // while the item description uses ConsistirAlfa with 40.
            string msg = Util.ConsistirAlfaBranco(x, 980);
            if (!msg.Equals("")) msg = "Texto inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirItem(string x)
        {
            string msg = Util.ConsistirNum(x, 0, 1, 9999);
            if (!msg.Equals("")) msg = "Número do item inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Two stages: the sequence must first pass ProdutoDAL.ConsistirSeq. Only then is the
        /// product read, and it is rejected unless its Natureza is "S", so every contract item must
        /// point to such a product.
        /// </summary>
        public static string ConsistirSeqProduto(string x)
        {
            string msg = "";
            msg = ProdutoDAL.ConsistirSeq(x);
            if (!msg.Equals("")) msg = "Seq de produto inválida. " + x + Environment.NewLine;
            if (msg.Equals(""))
            {
                Produto p = new Produto();
                p.Seq = x;
                ProdutoDAL.Ler(p);
                if (!p.Natureza.Equals("S")) msg = "Código informado não é de um serviço. " + x + Environment.NewLine;
            }
            return msg;
        }

        public static string ConsistirDescricao(string x)
        {
            string msg = Util.ConsistirAlfa(x, 40);
            if (!msg.Equals("")) msg = "Descrição do produto inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirTextoItem(string x)
        {
            string msg = Util.ConsistirAlfaBranco(x, 980);
            if (!msg.Equals("")) msg = "Texto do item inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirQuantidade(string x)
        {
            string msg = Util.ConsistirNum(x, 4, (decimal)0.0001, (decimal)999999999);
            if (!msg.Equals("")) msg = "Quantidade inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirVrUnitario(string x)
        {
            string msg = Util.ConsistirNum(x, 4, (decimal)0.0001, (decimal)999999999);
            if (!msg.Equals("")) msg = "Valor unitário inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// An empty sequence is accepted and means the item has no rented product. Otherwise the
        /// product must exist and have Serie "S", which fits CalculoLocacao counting rented units
        /// through serial rows in MVSerie and ContratosSeries.
        /// </summary>
        public static string ConsistirSeqProdutoLocado(string x)
        {
            string msg = "";
            if (!x.Equals(""))
            {
                msg = ProdutoDAL.ConsistirSeq(x);
                if (!msg.Equals("")) msg = "Seq de produto locado inválido. " + x + Environment.NewLine;
                if (msg.Equals(""))
                {
                    Produto p = new Produto();
                    p.Seq = x;
                    ProdutoDAL.Ler(p);
                    if (!p.Serie.Equals("S")) msg = "Produto locado tem que ter controle de série. " + x + Environment.NewLine;
                }
            }
            return msg;
        }

        /// <summary>
        /// Checks ProdutoLocado.Codigo rather than the sequence, and also accepts an empty value.
        /// </summary>
        public static string ConsistirProdutoLocado(string x)
        {
            string msg = "";
            if (!x.Equals(""))
            {
                msg = ProdutoDAL.Consistir(x);
                if (!msg.Equals("")) msg = "Código de produto locado inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Same lookup as ConsistirProdutoLocado but without the empty-value exemption, so an empty
        /// code is sent to ProdutoDAL.Consistir as is.
        /// </summary>
        public static string ConsistirCodProduto(string x)
        {
            string msg = "";
            msg = ProdutoDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Código de produto inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirData(string x)
        {
            string msg = Util.ConsistirData(x);
            if (!msg.Equals("")) msg = "Data inválida. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirPrestacoes(string x)
        {
            string msg = Util.ConsistirNum(x, 0, 1, 9999);
            if (!msg.Equals("")) msg = "Número de parcelas inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirPeriodoReajuste(string x)
        {
            string msg = Util.ConsistirNum(x, 0, 1, 9999);
            if (!msg.Equals("")) msg = "Número de meses para reajuste inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirCFOP(string x)
        {
            string msg = "";
            msg = CFOPDAL.Consistir(x);
            if (!msg.Equals("")) msg = "CFOP inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The item status is checked against ContratoItem.StatusValidos; Ler supplies 'A' when the
        /// stored value is NULL.
        /// </summary>
        public static string ConsistirStatusItem(string x)
        {
            string msg = Util.ConsistirFaixa(x, ContratoItem.StatusValidos);
            if (!msg.Equals("")) msg = "Status do item inválido. " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirVendedor(string x)
        {
            string msg = "";
            msg = VendedorDAL.Consistir(x);
            if (!msg.Equals("")) msg = "Vendedor inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Returns a quantity weighted by days for one contract item: units out at the last billing
        /// date, times dias, adjusted by the movements between that date and mv's emission date.
        /// All counts are restricted to the serial numbers linked to this contract item in
        /// ContratosSeries, the item's rented product, the contract's client, and notes with
        /// Estatus 'N' and TipoNota 'R'.
        /// </summary>
        public static decimal CalculoLocacao(Contrato contrato, ContratoItem item, MV mv, int dias)
        {
            decimal nQtd = 0;

            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    // The first query is a single scalar: the number of serial rows on 'EC' notes
                    // dated before DataUltimoFaturamento, minus the number of serial rows on 'SC'
                    // notes dated exactly on it. This query does not filter by branch.
                    string sql = "";
                    sql += " select ";
                    sql += " (select count(*) ";
                    sql += "    from MV, MVItens, MVCLientes, MVSerie ";
                    sql += "   where MV.Estatus = 'N' ";
                    sql += "     and MV.TipoNota = 'R' ";
                    sql += "     and MV.Fato = 'EC' ";
                    sql += "     and MVSerie.SeqItem = MVItens.Seq ";
                    // The date is spliced in as a yyyyMMdd literal, a form SQL Server reads as a
                    // date regardless of language settings. The comparison is strictly before.
                    sql += "     and convert(date, MV.DattaSaida) < '" + item.DataUltimoFaturamento.ToString("yyyyMMdd") + "' ";
                    sql += "     and MVItens.SeqNota = MV.Seq ";
                    sql += "     and MVItens.SeqProduto = @SeqProduto ";
                    sql += "     and MVClientes.SeqNota = MV.Seq ";
                    sql += "     and MVClientes.Cliente = @Cliente ";
                    sql += "     and MVSerie.Serie in (select ContratosSeries.Serie ";
                    sql += "                             from ContratosSeries ";
                    sql += "                            where ContratosSeries.Contrato = @Contrato ";
                    sql += "                              and ContratosSeries.Item = @Item ";
                    sql += "                          ) ";
                    // The subtraction runs in SQL, so the result can be negative when the 'SC'
                    // rows outnumber the 'EC' rows.
                    sql += " ) -  ";
                    sql += " (select count(*) ";
                    sql += "    from MV, MVItens, MVCLientes, MVSerie ";
                    sql += "   where MV.Estatus = 'N' ";
                    sql += "     and MV.TipoNota = 'R' ";
                    sql += "     and MV.Fato = 'SC' ";
                    sql += "     and MVSerie.SeqItem = MVItens.Seq ";
                    sql += "     and convert(date, MV.DattaSaida) = '" + item.DataUltimoFaturamento.ToString("yyyyMMdd") + "' ";
                    sql += "     and MVItens.SeqNota = MV.Seq ";
                    sql += "     and MVItens.SeqProduto = @SeqProduto ";
                    sql += "     and MVClientes.SeqNota = MV.Seq ";
                    sql += "     and MVClientes.Cliente = @Cliente ";
                    sql += "     and MVSerie.Serie in (select ContratosSeries.Serie ";
                    sql += "                             from ContratosSeries ";
                    sql += "                            where ContratosSeries.Contrato = @Contrato ";
                    sql += "                              and ContratosSeries.Item = @Item ";
                    sql += "                          ) ";
                    sql += " ) as quantidade ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Contrato", contrato.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@DataEmissao", mv.DataEmissao));
                    cmd.Parameters.Add(new SqlParameter("@SeqProduto", item.SeqProdutoLocado));
                    cmd.Parameters.Add(new SqlParameter("@Cliente", contrato.CodCliente));
                    cmd.Parameters.Add(new SqlParameter("@Item", item.Item));
                    reader = cmd.ExecuteReader();
                    // This call leaves contrato.Itens as the caller passed it.
                    while (reader.Read())
                    {
                        nQtd = decimal.Parse(reader["quantidade"].ToString());
                    }
                    // Example: 3 'EC' serial rows before the date and 1 'SC' row on it give 2, and
                    // with dias = 30 the running total becomes 60.
                    nQtd = nQtd * dias;

                    sql = "";
                    // With distinct, the rows of one invoice item (one per serial) count once.
                    sql += " select distinct ";
                    sql += "   MVItens.Seq, ";
                    sql += "   MV.Fato, ";
                    sql += "   MV.DattaEmissao, ";
                    sql += "   MVItens.Quantidade ";
                    sql += "   from MV, MVItens, MVClientes, MVSerie ";
                    sql += "  where MV.Estatus = 'N' ";
                    sql += "    and MV.TipoNota = 'R' ";
                    sql += "    and MV.Fato in ('SC', 'EC') ";
                    // between includes both end dates, so notes issued on DataUltimoFaturamento
                    // itself or on mv's emission date are included. Unlike the first query, this
                    // one only counts notes from mv's branch (Filial).
                    sql += "    and convert(date, MV.DattaEmissao) between '" + item.DataUltimoFaturamento.ToString("yyyyMMdd") + "' and '" + mv.DataEmissao.ToString("yyyyMMdd") + "' ";
                    sql += "    and MV.Filial = @Filial ";
                    sql += "    and MVItens.SeqNota = MV.Seq ";
                    sql += "    and MVItens.SeqProduto = @SeqProduto ";
                    sql += "    and MVClientes.SeqNota = MV.Seq ";
                    sql += "    and MVClientes.Cliente = @Cliente ";
                    sql += "    and MVSerie.SeqItem = MVItens.Seq ";
                    sql += "     and MVSerie.Serie in (select ContratosSeries.Serie ";
                    sql += "                             from ContratosSeries ";
                    sql += "                            where ContratosSeries.Contrato = @Contrato ";
                    sql += "                              and ContratosSeries.Item = @Item ";
                    sql += "                          ) ";
                    sql += " order by MV.DattaEmissao desc ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Contrato", contrato.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@DataEmissao", mv.DataEmissao));
                    cmd.Parameters.Add(new SqlParameter("@SeqProduto", item.SeqProdutoLocado));
                    cmd.Parameters.Add(new SqlParameter("@Cliente", contrato.CodCliente));
                    cmd.Parameters.Add(new SqlParameter("@Item", item.Item));
                    cmd.Parameters.Add(new SqlParameter("@Filial", mv.Filial.Codigo.Trim()));
                    // The first reader must be closed before running the second query on the same
                    // command and connection, because a SqlConnection allows only one open reader
                    // unless multiple active result sets are enabled.
                    reader.Close();
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        decimal nQtdDev = decimal.Parse(reader["Quantidade"].ToString().Trim());
                        // Each 'SC' movement adds dias times its quantity and each 'EC' movement
                        // subtracts it, whatever its date within the range. Continuing the
                        // example, 60 plus an 'SC' of 1 gives 90, and then an 'EC' of 2 gives 30.
                        if (reader["Fato"].ToString().Trim().Equals("SC"))
                        {
                            nQtd = nQtd + dias * nQtdDev;
                        }
                        if (reader["Fato"].ToString().Trim().Equals("EC"))
                        {
                            nQtd = nQtd - dias * nQtdDev;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ContratoDAL - Falha no cálculo de dias de locação.\n" + e.Message);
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
            }
            return nQtd;
        }

        /// <summary>
        /// Inserts one ContratosMV row linking a contract item to a note item sequence (SeqMVItem)
        /// and returns an empty string. Its Required scope joins a caller's ambient transaction
        /// when there is one, so the link commits or rolls back with that transaction. Excluir
        /// removes these rows first when a contract is deleted.
        /// </summary>
        public static string GravaContratoMV(Contrato contrato, ContratoMV contratoMV)
        {
            TransactionOptions trxSettings = new TransactionOptions();
            trxSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trxSettings.Timeout = new TimeSpan(0, 0, 60);
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, trxSettings))
            {
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        conn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into ContratosMV ( ";
                            sql += " Empresa, ";
                            sql += " Contrato, ";
                            sql += " Item, ";
                            sql += " SeqMVItem, ";
                            sql += " Edicao, ";
                            sql += " Operador  ";
                            sql += " ) Values ( ";
                            sql += " '001', ";
                            sql += " @Contrato, ";
                            sql += " @Item, ";
                            sql += " @SeqMVItem, ";
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Contrato", contrato.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Item", contratoMV.Item));
                            cmd.Parameters.Add(new SqlParameter("@SeqMVItem", contratoMV.SeqMVItem));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.ExecuteNonQuery();
                            trx.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception("ContratoDAL - Falha na inclusão de relacionamento contrato com mv. \n" + e.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Returns three strings: [0] the highest contract code, or '' when the table is empty; [1]
        /// the Registro of the Diario2 row with the highest Numero for Tela 'Contrato'; [2] the
        /// first contract code after codigo. An entry stays null when its query returns no row.
        /// </summary>
        public static string[] GetProximo(string codigo)
        {
            string[] nProx = new String[3];

            string sql = "";
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                try
                {
                    // max works on the string column, so the order is textual: between codes "9"
                    // and "10", max returns "9".
                    sql = " select coalesce(max(Contratos.Codigo), '') as Codigo from Contratos ";
                    cmd.CommandText = sql;
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        nProx[0] = reader["Codigo"].ToString();
                    }
                    reader.Close();

                    // If several rows share that highest Numero, the loop keeps the Registro of
                    // the last row read.
                    sql = " select Diario2.Registro ";
                    sql += " from Diario2 ";
                    sql += " where Diario2.Numero in  ";
                    sql += " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'Contrato') ";
                    cmd.CommandText = sql;
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        nProx[1] = reader["Registro"].ToString();
                    }
                    reader.Close();

                    // Example: with codes "A1", "A2" and "B1", codigo "A2" gives "B1", and codigo
                    // "B1" finds no row, so nProx[2] stays null. The value is trimmed before
                    // comparing.
                    sql = " select top 1 Contratos.Codigo from Contratos where Contratos.Codigo > @Codigo order by Contratos.Codigo ";
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        nProx[2] = reader["Codigo"].ToString();
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    // The prefix here reads "ContratosDAL", unlike the "ContratoDAL" prefix used
                    // in every other message in this class.
                    throw new Exception("ContratosDAL - Falha na leitura de contrato seguinte. \n" + e.Message);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                return nProx;
            }
        }
    }
}
