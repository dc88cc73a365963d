/*
 * Reads and writes price tables in SQL Server: a header row in TabPrecos, its product prices in
 * TabPrecosProdutos and the clients assigned to it in TabPrecosClientes. The read methods each
 * open their own connection from Parametro.Conexao and fill either the passed TabelaPreco or a new
 * object. The write methods first validate through the Consistir family, then run inside a
 * TransactionScope. When Incluir or Alterar calls EditarPrecos, the child rows join the same
 * ambient transaction as the header write. Validators return an empty string for valid input and a
 * message ending in a newline otherwise, so several results can be concatenated into one report.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{

    /// <summary>
    /// Stateless data-access class: every member is static and keeps no fields, so each call opens
    /// and closes its own connection and shares nothing with other calls except the database and
    /// Comum.CodOperador.
    /// </summary>
    public class TabelaPrecoDAL
    {

        /* *****************************************************************************************
        * Classe   : TabelaPrecoDAL* Objetivo : Classe responsavel por manipular os dados de TabelaPreco no banco de dados.
        * ***************************************************************************************** */


        /* *****************************************************************************************
        * Metodo   : Ler * Objetivo : Método que retorna um objeto com acesso ao banco de dados
        * ***************************************************************************************** */
        public static string Ler(TabelaPreco local)
        {
            // Stays empty when the table is found, so callers test for the empty string to know
            // the read succeeded; only database failures throw.
            string msgRetorno = "";

            SqlDataReader dr = null;

            // The using block disposes the connection even if the catch below rethrows, so the
            // explicit Close in finally adds no separate path.
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;


                try
                {
                    String sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo, ";
                    sql += " Nome ";
                    sql += " from TabPrecos ";
                    // The caller's Codigo is the lookup key, and the loop below then overwrites
                    // Codigo and Nome on that same object with the stored values.
                    sql += " where Codigo = @Codigo ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cm.ExecuteReader();
                    bool flag = false;
                    // With top 1 this loop runs at most once; the flag records whether a row came
                    // back at all.
                    while (dr.Read())
                    {
                        flag = true;
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                    }
                    // A missing table is reported through the return value, not an exception, and
                    // the object keeps whatever Codigo and Nome it already had.
                    if (!flag)
                    {
                        msgRetorno = "Não existe a tabela de preco " ;
                    }
                }
                catch (Exception erro)
                {
                    // Callers see a plain Exception whose message is this prefix, a newline and
                    // the original message; the original exception type is not kept.
                    throw new Exception("TabelaPrecoDAL - Falha na leitura de tabela de preco. \n" + erro.Message);
                }
                finally
                {
                    // The reader must be closed before the connection it streams from; both closes
                    // run whether or not the query failed.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }

                return msgRetorno;
            }
        }

        /* *****************************************************************************************
        * Metodo   : AgregarPrecos * Objetivo : Método que carrega os precos de produtos na tabela
        * ***************************************************************************************** */
        public static string AgregarPrecos(TabelaPreco local)
        {
            // Always returned empty; failures surface only as exceptions.
            string msgRetorno = "";

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;


                try
                {
                    String sql = "";
                    sql += " select ";
                    sql += " Produtos.Codigo, ";
                    sql += " Produtos.Nome, ";
                    sql += " TabPrecosProdutos.Preco, ";
                    sql += " TabPrecosProdutos.PrecoMinimo, ";
                    sql += " TabPrecosProdutos.PrecoMaximo ";
                    // Comma join with the link in the where clause behaves as an inner join, so a
                    // price row whose SeqProduto has no row in Produtos is left out of the list.
                    sql += " from TabPrecosProdutos, Produtos ";
                    sql += " where TabPrecosProdutos.Tabela = @Codigo ";
                    sql += "   and Produtos.Seq = TabPrecosProdutos.SeqProduto ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cm.ExecuteReader();
                    // Clearing first makes the call replace the object's product list rather than
                    // append to it, so calling it twice does not duplicate entries.
                    local.Produtos.Clear();
                    while (dr.Read())
                    {
                        TabelaPrecoProduto tabProduto = new TabelaPrecoProduto();
                        tabProduto.CodProduto = dr["Codigo"].ToString();
                        tabProduto.NomeProduto = dr["Nome"].ToString();
                        // Each price goes through ToString and Decimal.Parse; a NULL column reads
                        // as an empty string, Parse throws, and the catch below rewraps that
                        // error.
                        tabProduto.Preco = Decimal.Parse( dr["Preco"].ToString());
                        tabProduto.PrecoMinimo = Decimal.Parse( dr["PrecoMinimo"].ToString());
                        tabProduto.PrecoMaximo = Decimal.Parse( dr["PrecoMaximo"].ToString());
                        local.Produtos.Add(tabProduto);
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na leitura para agregar preços de produtos de tabela de preco. \n" + erro.Message);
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

                // Empty on success, as with Ler; the loaded data is on local.Produtos.
                return msgRetorno;
            }
        }

        /* *****************************************************************************************
        * Metodo   : AgregarClifor * Objetivo : Método que carrega os clientes na tabela
        * ***************************************************************************************** */
        public static string AgregarClifor(TabelaPreco local)
        {
            // Always returned empty; the result is the refilled local.Clientes.
            string msgRetorno = "";

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;


                try
                {
                    String sql = "";
                    sql += " select ";
                    sql += " TabPrecosClientes.Cliente, ";
                    sql += " Clientes.Nome ";
                    // Inner join by Clientes.Codigo, so a client code with no row in Clientes is
                    // not returned.
                    sql += " from TabPrecosClientes, Clientes ";
                    sql += " where TabPrecosClientes.Tabela = @Codigo ";
                    sql += "   and Clientes.Codigo = TabPrecosClientes.Cliente ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cm.ExecuteReader();
                    // Replaces, not appends, the object's client list, leaving it empty when the
                    // table has no clients.
                    local.Clientes.Clear();
                    while (dr.Read())
                    {
                        TabelaPrecoCliente tabCliente = new TabelaPrecoCliente();
                        tabCliente.CodCliente = dr["Cliente"].ToString();
                        tabCliente.NomeCliente = dr["Nome"].ToString();
                        local.Clientes.Add(tabCliente);
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na leitura para agregar clifor de tabela de preco. \n" + erro.Message);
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

                // The caller reads the clients from local.Clientes; the string carries no
                // information here.
                return msgRetorno;
            }
        }


        /* *****************************************************************************************
        * Metodo   : Ler * Objetivo : Método que retornar um preço de produto para delivery de tabela
        * ***************************************************************************************** */
        public static TabelaPrecoProduto Ler(string tabPreco, string codProduto)
        {
            // Returned even when nothing matches; then CodProduto stays unset and the prices keep
            // their default values, so callers cannot tell "no price" from a zero price by the
            // return alone.
            TabelaPrecoProduto tabProduto = new TabelaPrecoProduto();

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    String sql = "";
                    sql += " select top 1 ";
                    sql += " Preco, ";
                    sql += " PrecoMinimo, ";
                    sql += " PrecoMaximo ";
                    // The product code is resolved through Alternativos to the SeqProduto key, so
                    // any code listed there for the product finds its price in the given table.
                    sql += " from TabPrecosProdutos, Alternativos ";
                    sql += " where Alternativos.Codigo = @Codigo ";
                    sql += "   and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";
                    sql += "   and TabPrecosProdutos.Tabela = @Tabela ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Tabela", tabPreco));
                    cm.Parameters.Add(new SqlParameter("@Codigo", codProduto));
                    dr = cm.ExecuteReader();
                    // At most one iteration because of top 1; CodProduto is set only when a row
                    // exists.
                    while (dr.Read())
                    {

                        tabProduto.CodProduto = codProduto;
                        // Parsing the string form of each column means a NULL price makes
                        // Decimal.Parse throw, which the catch turns into the failure message
                        // below.
                        tabProduto.Preco = Decimal.Parse(dr["Preco"].ToString());
                        tabProduto.PrecoMinimo = Decimal.Parse(dr["PrecoMinimo"].ToString());
                        tabProduto.PrecoMaximo = Decimal.Parse(dr["PrecoMaximo"].ToString());
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na leitura de tabela de preco. \n" + erro.Message);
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

                // Built new on every call; nothing here is cached between calls.
                return tabProduto;
            }
        }

        /* *****************************************************************************************
        * Metodo   : GetPreco * Objetivo : Método que retornar um preço de produto para delivery de tabela no cadastro de cliente
        * ***************************************************************************************** */
        public static TabelaPrecoProduto GetPreco(string codCliente, string codProduto)
        {
            // Same shape as the table-based read: with no matching row the object comes back with
            // default prices and CodProduto unset.
            TabelaPrecoProduto tabProduto = new TabelaPrecoProduto();

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    String sql = "";
                    sql += " select top 1 ";
                    sql += " Preco, ";
                    sql += " PrecoMinimo, ";
                    sql += " PrecoMaximo ";
                    sql += " from TabPrecosProdutos, Alternativos ";
                    sql += " where Alternativos.Codigo = @Codigo ";
                    sql += "   and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";
                    // The table is not given by the caller but taken from every table the client
                    // is assigned to; if the client is in several tables with a price for this
                    // product, top 1 has no order by to choose among them.
                    sql += "   and TabPrecosProdutos.Tabela in (select TabPrecosClientes.Tabela from TabPrecosClientes where TabPrecosClientes.Cliente = @Cliente) ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Cliente", codCliente));
                    cm.Parameters.Add(new SqlParameter("@Codigo", codProduto));
                    dr = cm.ExecuteReader();
                    // Runs at most once; fills the price triple from whichever single row top 1
                    // returned.
                    while (dr.Read())
                    {

                        tabProduto.CodProduto = codProduto;
                        tabProduto.Preco = Decimal.Parse(dr["Preco"].ToString());
                        tabProduto.PrecoMinimo = Decimal.Parse(dr["PrecoMinimo"].ToString());
                        tabProduto.PrecoMaximo = Decimal.Parse(dr["PrecoMaximo"].ToString());
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na busca de preço na tabela por cliente. \n" + erro.Message);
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

                // Returned whether or not a row was found; see the note at its construction for
                // how to tell the cases apart.
                return tabProduto;
            }
        }


        /* *****************************************************************************************
        * Metodo   : Consistir * Objetivo : Método que consiste a existência da tabela de preco
        * ***************************************************************************************** */
        public static string Consistir(string codigo)
        {
            // Empty means the code exists; the message is set only when no TabPrecos row has this
            // code, which is the reverse of the usual "empty is good" reading callers must keep in
            // mind.
            string msgRetorno = "";

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    cm.CommandText = "select count(*) from TabPrecos where Codigo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as an int boxed in an object, so the direct cast holds
                    // for this query.
                    int i = (int)cm.ExecuteScalar();
                    // Zero rows means absent; any positive count, duplicates included, counts as
                    // present.
                    if (i == 0)
                    {
                        msgRetorno = "Não existe a tabela de preco.";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na consistencia rápida de tabela de preço. \n" + erro.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
                return msgRetorno; 
            }
        }

        /* *****************************************************************************************
        * Metodo   : Incluir * Objetivo : Método que inclui uma tabela de preco
        * ***************************************************************************************** */
        public static string Incluir(TabelaPreco local)
        {
            // Validates every field, product and client first; all messages are joined into one so
            // the caller sees every problem at once.
            string msgRetorno = Consistir(local);
            if (msgRetorno != "")
            {
                throw new Exception("TabelaPrecoDAL - Erros detectados.\n" + msgRetorno);
            }
            // Consistir(string) returns empty when the code already exists, so an empty result
            // here means a duplicate and the insert is refused.
            if (Consistir(local.Codigo) == "")
            {
                throw new Exception("TabelaPrecoDAL - Já existe a tabela de preco.");
            }

            // ReadCommitted with a 60-second limit; if the work runs longer the scope aborts and
            // nothing written below is kept.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // The scope is created before the connection so the connection enlists in it when it
            // opens; header, child rows and log entry then commit or roll back together.
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cm = cn.CreateCommand())
            {
                cn.Open();
                try
                {
                    String sql = "";
                    sql += " insert into TabPrecos ( ";
                    sql += " Empresa,  ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Edicao, ";
                    sql += " Operador ";
                    sql += " ) Values ( ";
                    sql += " '001', ";
                    sql += " @Codigo, ";
                    sql += " @Nome, ";
                    // The edit stamp is written into the SQL text as a literal built from the
                    // local clock in yyyyMMddHHmmssff form, 16 digits down to hundredths of a
                    // second, not sent as a parameter.
                    sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    sql += " @Operador ";
                    sql += " )";
                    cm.CommandText = sql;
                    cm.Parameters.Clear(); 
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                    cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    cm.ExecuteNonQuery();

                    // Runs after the header insert; because its own scope uses Required, its
                    // deletes and inserts join this transaction rather than committing on their
                    // own.
                    EditarPrecos(local);

                    // The log entry is written inside the same scope, so a failed insert leaves no
                    // log row behind.
                    LogDAL.Incluir(Comum.CodOperador, "TabelaPreco", local.Codigo, "INCL", local.Codigo);

                    // Only this call marks the outer scope for commit; if anything above throws,
                    // disposing the scope without it rolls everything back.
                    tr.Complete();
                }
                catch (Exception erro)
                {
                    // The catch rethrows inside the using, so the scope is disposed uncompleted
                    // and the insert, child rows and log are rolled back.
                    throw new Exception("TabelaPrecoDAL - Falha na inclusão de tabela de preço. \n" + erro.Message);
                }
                return "";
            }
        }


        /* *****************************************************************************************
        * Metodo   : Alterar * Objetivo : Método que altera uma tabela de preco
        * ***************************************************************************************** */
        public static string Alterar(TabelaPreco local)
        {
            // Same full validation as an insert; any message aborts before the database is
            // touched.
            string msgRetorno = Consistir(local);
            if (msgRetorno != "")
            {
                throw new Exception("TabelaPrecoDAL - Erros detectados.\n" + msgRetorno);
            }
            // A non-empty result means the code is not in TabPrecos, so there is nothing to
            // update.
            if (Consistir(local.Codigo) != "")
            {
                throw new Exception("TabelaPrecoDAL - Tabela de preço não existe.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cm = cn.CreateCommand())
            {
                cn.Open();

                try
                {
                    String sql = "";
                    sql += " update TabPrecos set ";
                    sql += " Nome = @Nome, ";
                    // Each update refreshes the edit stamp from the local clock and records the
                    // current operator.
                    sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    sql += " Operador = @Operador ";
                    sql += " where Codigo = @Codigo ";

                    cm.CommandText = sql;
                    cm.Connection = cn;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                    cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                    cm.ExecuteNonQuery();

                    // Product and client rows are rebuilt from the object's lists, so entries the
                    // user removed disappear from the database in this same transaction.
                    EditarPrecos(local);

                    LogDAL.Incluir(Comum.CodOperador, "TabelaPreco", local.Codigo, "ALTE", local.Codigo);

                    tr.Complete();
                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na alteração de tabela de preço. \n" + erro.Message);
                }
                // Empty at this point, since any validation message already caused a throw above.
                return msgRetorno;
            }
        }

        /* *****************************************************************************************
        * Metodo   : Excluir * Objetivo : Método que exclui uma tabela de preco
        * ***************************************************************************************** */

        public static string Excluir(TabelaPreco local)
        {
            string msgRetorno = "" ;
            // Only the existence of the code is checked; fields and lists are not validated for a
            // delete.
            if (Consistir(local.Codigo) != "")
            {
                throw new Exception("TabelaPrecoDAL - Não existe a tabela de preço.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cm = cn.CreateCommand())
            {
                cn.Open();

                try
                {
                    // Child rows go first so no price or client row is left referring to a header
                    // code that no longer exists.
                    cm.CommandText = " delete from TabPrecosProdutos where Tabela = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cm.ExecuteNonQuery();

                    cm.CommandText = " delete from TabPrecosClientes where Tabela = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cm.ExecuteNonQuery();

                    // The header is deleted last, after both child tables are cleared.
                    cm.CommandText = " delete from TabPrecos where Codigo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cm.ExecuteNonQuery();


                    // Logged with the deleted code inside the transaction, so a rolled-back delete
                    // leaves no log entry.
                    LogDAL.Incluir(Comum.CodOperador, "TabelaPreco", local.Codigo, "EXCL", local.Codigo);

                    tr.Complete();
                }
                catch (Exception erro)
                {
                    // The code is trimmed into the message; a null Codigo would make this line
                    // itself throw while building the message.
                    throw new Exception("TabelaPrecoDAL - Falha na exclusão de tabela de preco " + local.Codigo.Trim() + "\n" + erro.Message);
                }
                return msgRetorno;
            }
        }

        /* *****************************************************************************************
        * Metodo   : EditarPrecos * Objetivo : Método que edita produtos e clientes na tabela de preço
        * ***************************************************************************************** */

        public static string EditarPrecos(TabelaPreco local)
        {

            // Can run alone or inside Incluir and Alterar; its options match theirs, which a
            // joined scope requires.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);
            // With Required this scope joins an existing ambient transaction; calling Complete
            // here then does not commit anything until the outer scope also completes.
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cm = cn.CreateCommand())
            {
                cn.Open();

                try
                {
            
                    try
                    {
                        // Delete-then-insert: every product price of the table is dropped and
                        // rebuilt from local.Produtos, so an empty list leaves the table with no
                        // prices.
                        cm.CommandText = " delete from TabPrecosProdutos where Tabela = @Codigo ";
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        cm.ExecuteNonQuery();

                        // One insert per item on the same command, clearing parameters each time
                        // so names from the previous row do not linger.
                        foreach (TabelaPrecoProduto item in local.Produtos)
                        {
                            String sql = "";
                            sql += " insert into TabPrecosProdutos ( ";
                            sql += " Empresa,  ";
                            sql += " Tabela, ";
                            sql += " SeqProduto, ";
                            sql += " Preco, ";
                            sql += " PrecoMinimo, ";
                            sql += " PrecoMaximo, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            sql += " ) Values ( ";
                            sql += " '001', ";
                            sql += " @Codigo, ";
                            // The product code is turned into the SeqProduto key through
                            // Alternativos, the same mapping the price reads use.
                            sql += " (select top 1 Alternativos.SeqProduto from Alternativos where Alternativos.Codigo = @CodProduto), ";
                            sql += " @Preco, ";
                            sql += " @PrecoMinimo, ";
                            sql += " @PrecoMaximo, ";
                            // The stamp is taken per row, so rows inserted in one call can carry
                            // different hundredths.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " )";

                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cm.Parameters.Add(new SqlParameter("@CodProduto", item.CodProduto));
                            cm.Parameters.Add(new SqlParameter("@Preco", item.Preco));
                            cm.Parameters.Add(new SqlParameter("@PrecoMinimo", item.PrecoMinimo));
                            cm.Parameters.Add(new SqlParameter("@PrecoMaximo", item.PrecoMaximo));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cm.ExecuteNonQuery();

                        }
                    }
                    catch (Exception erro)
                    {
                        // Wraps product-stage errors; the outer catch wraps again, so the final
                        // message reads edition prefix, then this prefix, then the database
                        // message, each on its own line.
                        throw new Exception("TabelaPrecoDAL - Falha na inclusão de preços de produtos na tabela de preço. \n" + erro.Message);
                    }


                    try
                    {
                        // Same replace-all pattern for clients: the table's existing assignments
                        // are removed before the list is reinserted.
                        cm.CommandText = " delete from TabPrecosClientes where Tabela = @Codigo ";
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        cm.ExecuteNonQuery();

                        foreach (TabelaPrecoCliente item in local.Clientes)
                        {
                            String sql = "";
                            sql += " insert into TabPrecosClientes ( ";
                            sql += " Empresa,  ";
                            sql += " Cliente, ";
                            sql += " Tabela, ";
                            sql += " Edicao, ";
                            sql += " Operador ";
                            sql += " ) Values ( ";
                            sql += " '001', ";
                            sql += " @Cliente, ";
                            sql += " @Tabela, ";
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador ";
                            sql += " )";

                            cm.CommandText = sql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Tabela", local.Codigo));
                            cm.Parameters.Add(new SqlParameter("@Cliente", item.CodCliente));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cm.ExecuteNonQuery();
                        }
                    }
                    catch (Exception erro)
                    {
                        // Client-stage errors get their own prefix so the message says which half
                        // of the rebuild failed.
                        throw new Exception("TabelaPrecoDAL - Falha na inclusão de clientes na tabela de preço. \n" + erro.Message);
                    }


                    // Completes only after both stages finish; a failure in either leaves the
                    // scope uncompleted and both stages roll back.
                    tr.Complete();
                }
                catch (Exception erro)
                {
                    // Second level of wrapping; the inner stage messages are kept in the text
                    // after this prefix.
                    throw new Exception("TabelaPrecoDAL - Falha na edição de produtos e clientes de tabela de preço. \n" + erro.Message);
                }
                return "";
            }
        }



        /* *****************************************************************************************
        * Metodo   : Consistir * Objetivo : Método que consiste rapidamente os dados de um objeto
        *            Consiste apenas campos fundamentais.
        * ***************************************************************************************** */
        public static string Consistir(TabelaPreco local)
        {
            // Concatenates the messages of every check; each one ends with a newline, so the
            // result is a multi-line report that is empty only when all checks pass.
            string msgRetorno = "";
            msgRetorno += ConsistirCodigo(local.Codigo);
            msgRetorno += ConsistirNome(local.Nome);
            // Each product is checked for existence, for each price in range, and for the price
            // lying between its minimum and maximum.
            foreach (TabelaPrecoProduto item in local.Produtos)
            {
                msgRetorno += ConsistirProduto(item.CodProduto);
                msgRetorno += ConsistirPreco(item.Preco.ToString());
                msgRetorno += ConsistirPrecoMinimo(item.PrecoMinimo.ToString());
                msgRetorno += ConsistirPrecoMaximo(item.PrecoMaximo.ToString());
                msgRetorno += ConsistirPrecoCoerente(item.Preco.ToString(), item.PrecoMinimo.ToString(), item.PrecoMaximo.ToString());
            }

            // Only existence is checked for clients; duplicate client codes in the list are not
            // detected here.
            foreach (TabelaPrecoCliente item in local.Clientes)
            {
                msgRetorno += ConsistirClifor(item.CodCliente);
            }

            // Empty means valid; Incluir and Alterar throw with this text when it is not empty.
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirCodigo * Objetivo : Método que consiste o campo código
        * ***************************************************************************************** */
        public static string ConsistirCodigo(string codigo)
        {
            string msgRetorno = "";
            // The code is cleaned before testing, and the message shows the cleaned value rather
            // than what was passed in.
            codigo = Util.LimparCaracteres(codigo);
            // Accepts 1 to 6 characters that do not sort after "z" under the current culture's
            // comparison; for example "A01" passes, while "zz" and a 7-character code fail.
            if ((codigo.Equals("")) || (codigo.Equals(" ")) || (codigo.Length > 6) || (codigo.Length < 1)
               || ((codigo.CompareTo("z")) > 0))
            {
                msgRetorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirNome * Objetivo : Método que consiste o campo nome
        * ***************************************************************************************** */
        public static string ConsistirNome(string x)
        {
            string msgRetorno = "";
            // The 80 passed to Util.ConsistirAlfa is the limit applied to the name; any non-empty
            // result from it is replaced with this module's own message.
            if (!Util.ConsistirAlfa(x, 80).Equals("")) msgRetorno = "Nome invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirProduto * Objetivo : Método que consiste a existencia do produto
        * ***************************************************************************************** */
        public static string ConsistirProduto(string x)
        {
            // Any message from the product lookup is replaced by one naming the offending code, so
            // the caller sees which product failed.
            string msgRetorno = ProdutoDAL.Consistir(x);
            if (msgRetorno != "")
            {
                msgRetorno = "Produto inválido. " + x + Environment.NewLine;
            }
            return msgRetorno;
        }


        /* *****************************************************************************************
        * Metodo   : ConsistirPreco * Objetivo : Método que consiste o campo preco
        * ***************************************************************************************** */
        public static string ConsistirPreco(string x)
        {
            string msgRetorno = "";
            // The range 0.0001 to 9999999 given to Util.ConsistirNum means a zero price is
            // rejected; the decimal is checked in its string form.
            if (!Util.ConsistirNum(x, 8, 0.0001M, 9999999M).Equals("")) msgRetorno = "Preço invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirPrecoMinimo * Objetivo : Método que consiste o campo preco minimo
        * ***************************************************************************************** */
        public static string ConsistirPrecoMinimo(string x)
        {
            string msgRetorno = "";
            // Same limits as the main price, so the minimum cannot be zero either.
            if (!Util.ConsistirNum(x, 8, 0.0001M, 9999999M).Equals("")) msgRetorno = "Preço mínimo invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirPrecoMaximo * Objetivo : Método que consiste o campo preco maximo
        * ***************************************************************************************** */
        public static string ConsistirPrecoMaximo(string x)
        {
            string msgRetorno = "";
            // Same range check as the other two prices; coherence between them is tested
            // separately.
            if (!Util.ConsistirNum(x, 8, 0.0001M, 9999999M).Equals("")) msgRetorno = "Preço maximo invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirPrecoCoerente * Objetivo : Método que consiste precos do produto
        * ***************************************************************************************** */
        public static string ConsistirPrecoCoerente(string x, string min, string max)
        {
            // Stays empty unless all three values pass the range check and then break the
            // ordering; a price already reported as out of range is not reported again here.
            string msgRetorno = "";
            // Requires min ≤ price ≤ max: for example price 10 with min 12 and max 20 fails
            // because 10 < 12, and min 5 with max 3 fails even if the price is 4.
            if(Util.ConsistirNum(x, 8, 0.0001M, 9999999M).Equals(""))
                if(Util.ConsistirNum(min, 8, 0.0001M, 9999999M).Equals(""))
                    if(Util.ConsistirNum(max, 8, 0.0001M, 9999999M).Equals(""))
                        if((Decimal.Parse(x) < Decimal.Parse(min)) || (Decimal.Parse(x) > Decimal.Parse(max)) || 
                            (Decimal.Parse(min) > Decimal.Parse(max))) 
                            msgRetorno = "Preços incoerentes - invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : ConsistirClifor * Objetivo : Método que consiste existencia de clifor no sistema
        * ***************************************************************************************** */
        public static string ConsistirClifor(string x)
        {
            // The lookup's message is replaced by one naming the client code, as with products.
            string msgRetorno = CliforDAL.Consistir(x);
            if (msgRetorno != "")
            {
                msgRetorno = "Clifor inválido. " + x + Environment.NewLine;
            }
            return msgRetorno;
        }

        /* *****************************************************************************************
        * Metodo   : GetTable * Objetivo : Método que retornar uma lista de objetos tabela de preco
        * ***************************************************************************************** */
        public static IList<TabelaPreco> GetTable()
        {
            // Empty list, not null, when TabPrecos has no rows.
            IList<TabelaPreco> lista = new List<TabelaPreco>();

            SqlDataReader dr = null;

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;


                try
                {
                    String sql = "";
                    // Only code and name are read; the product and client lists of each item are
                    // not loaded here and need AgregarPrecos and AgregarClifor.
                    sql += " select  ";
                    sql += " Codigo,  ";
                    sql += " Nome  ";
                    sql += " from TabPrecos ";
                    sql += " order by Codigo ";
                    cm.CommandText = sql;
                    dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        // A new object per row, so list entries share no state.
                        TabelaPreco local = new TabelaPreco();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        lista.Add(local);
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("TabelaPrecoDAL - Falha na coleta de tabelas de preços. \n" + erro.Message);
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

                // Rows come back ordered by Codigo as the query asks.
                return lista;
            }
        }

        /* *****************************************************************************************
        * Metodo   : GetCombo * Objetivo : Método que retorna uma lista com códigos e nomes para combobox
        * ***************************************************************************************** */
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            // The query and the new DataSet are handed to PesquisaDAL.Pesquisar and that same
            // DataSet is returned, with Nome before Codigo in the column order.
            PesquisaDAL.Pesquisar(
                " select " +
                "   Nome as Nome, " +
                "   Codigo as Codigo " +
                " from TabPrecos " +
                " order by Codigo ", ds);
            return ds;
        }


    }
}
