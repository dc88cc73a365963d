/*
 * Reads, inserts, updates and deletes links between a record of one kind (product, client,
 * supplier, seller, cash account, asset, cost center, branch) and an accounting account within a
 * plan. Each kind is stored in its own Meta table. The kind code in CodVinculo picks the SQL for
 * every operation through a chain of separate if blocks on exact string matches. Ler fills the
 * passed ContVinculo from the matching row and returns "" when the row is found or "Não Existe"
 * when it is not. Incluir, Alterar and Excluir call Ler first to require the link's absence or
 * presence. Each write then binds shared parameters through Parametrizar and runs inside a
 * 60-second read-committed TransactionScope, writing a log entry before completing.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Transactions;
using Modelo;
using Modelo.Cadastro;
using Modelo.Contabil;
using Servico;

namespace Persistencia.Contabil
{
    /// <summary>
    /// Keeps no state between calls: each operation opens its own connection from
    /// Modelo.Cadastro.Parametro.Conexao. Every member is static except GetLargura and GetAltura.
    /// </summary>
    public class ContVinculoDAL
    {
        /// <summary>
        /// Looks up a link by kind, plan and code, and copies the found row into local, overwriting
        /// CodPlano, Codigo, Seq, Nome, SeqConta, CodConta and NomeConta. Returns "" when a row was
        /// read and "Não Existe" when the query found nothing. When CodVinculo matches none of the
        /// eight kinds, it returns "" without running any query. A failure is rethrown with the SQL
        /// text appended.
        /// </summary>
        public static string Ler(ContVinculo local)
        {
            string resultado = "";
            string query = "";
            // Declared outside the try so that finally can close it. It stays null when the method
            // returns or fails before ExecuteReader.
            SqlDataReader rs = null;
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                // CreateCommand already binds the command to the connection. The command has no
                // using of its own and lives only as long as the connection's block.
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    // query is still empty here. Each matching branch below sets CommandText again
                    // once its text is complete.
                    comando.CommandText = query;

                    // Kinds are compared with case-sensitive Equals, so "produto" matches no
                    // branch, and a null CodVinculo throws and is wrapped by the catch. For
                    // product links, the incoming Codigo is an alternative product code that is
                    // translated to SeqProduto through Alternativos.
                    if (local.CodVinculo.Equals("PRODUTO"))
                    {
                        query += " select top 1 ";
                        query += " MetaProdutos.Plano, ";
                        query += " MetaProdutos.SeqProduto as Seq, ";
                        query += " MetaProdutos.SeqConta,  ";
                        query += " Alternativos.Codigo,  ";
                        query += " Alternativos.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        // The tables are joined with comma syntax, and the where clause carries
                        // every join condition. top 1 caps the result at one row, so the read loop
                        // below runs at most once.
                        query += " from MetaProdutos, Alternativos, Contas ";
                        query += " where Alternativos.Codigo = @Codigo ";
                        query += "   and MetaProdutos.Plano = @Plano";
                        query += "   and MetaProdutos.SeqProduto = Alternativos.SeqProduto ";
                        query += "   and Contas.Seq = MetaProdutos.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    // Client, supplier, seller, cost center and branch links keep the entity code
                    // directly in the Meta table's Codigo column. That column is returned under
                    // the alias Seq so the reader can treat every kind alike.
                    if (local.CodVinculo.Equals("CLIENTE"))
                    {
                        query += " select top 1 ";
                        query += " MetaClientes.Plano, ";
                        query += " MetaClientes.Codigo as Seq, ";
                        query += " MetaClientes.SeqConta,  ";
                        query += " Clientes.Codigo,  ";
                        query += " Clientes.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaClientes, Clientes, Contas ";
                        query += " where MetaClientes.Plano = @Plano ";
                        query += "   and MetaClientes.Codigo = @Codigo ";
                        query += "   and Clientes.Codigo = MetaClientes.Codigo ";
                        query += "   and Contas.Seq      = MetaClientes.SeqConta";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    // Supplier links read their code and name from the Clientes table, the same
                    // table used for client links; only the Meta table differs.
                    if (local.CodVinculo.Equals("FORNEC"))
                    {
                        query += " select top 1 ";
                        query += " MetaFornec.Plano, ";
                        query += " MetaFornec.Codigo as Seq, ";
                        query += " MetaFornec.SeqConta,  ";
                        query += " Clientes.Codigo,  ";
                        query += " Clientes.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaFornec, Clientes, Contas ";
                        query += " where MetaFornec.Plano = @Plano ";
                        query += "   and MetaFornec.Codigo = @Codigo ";
                        query += "   and Clientes.Codigo = MetaFornec.Codigo ";
                        query += "   and Contas.Seq = MetaFornec.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    if (local.CodVinculo.Equals("VENDEDOR"))
                    {
                        query += " select top 1 ";
                        query += " MetaVendedores.Plano, ";
                        query += " MetaVendedores.Codigo as Seq, ";
                        query += " MetaVendedores.SeqConta,  ";
                        query += " Vendedores.Codigo,  ";
                        query += " Vendedores.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaVendedores, Vendedores, Contas ";
                        query += " where MetaVendedores.Plano = @Plano ";
                        query += "   and MetaVendedores.Codigo = @Codigo ";
                        query += "   and Vendedores.Codigo = MetaVendedores.Codigo ";
                        query += "   and Contas.Seq = MetaVendedores.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    // Cash-account links work like products: the code is matched in CaixaContas,
                    // whose Seq joins to MetaCaixa.SeqCaixa.
                    if (local.CodVinculo.Equals("CCAIXA"))
                    {
                        query += " select top 1 ";
                        query += " MetaCaixa.Plano, ";
                        query += " MetaCaixa.SeqCaixa as Seq, ";
                        query += " MetaCaixa.SeqConta,  ";
                        query += " CaixaContas.Codigo,  ";
                        query += " CaixaContas.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaCaixa, CaixaContas, Contas ";
                        query += " where CaixaContas.Codigo = @Codigo";
                        query += "   and MetaCaixa.Plano = @Plano ";
                        query += "   and MetaCaixa.SeqCaixa = CaixaContas.Seq ";
                        query += "   and Contas.Seq = MetaCaixa.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    // Asset links are the only kind matched through local.Seq against
                    // MetaBens.SeqBem rather than through a code. Bens.Codigo is then read back
                    // into local.Codigo.
                    if (local.CodVinculo.Equals("BEM"))
                    {
                        query += " select top 1 ";
                        query += " MetaBens.Plano, ";
                        query += " MetaBens.SeqBem as Seq, ";
                        query += " MetaBens.SeqConta,  ";
                        query += " Bens.Codigo,  ";
                        query += " Bens.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaBens, Bens, Contas ";
                        query += " where MetaBens.Plano = @Plano ";
                        query += "   and MetaBens.SeqBem = @Seq ";
                        query += "   and Bens.Seq = MetaBens.SeqBem ";
                        query += "   and Contas.Seq = MetaBens.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    }

                    if (local.CodVinculo.Equals("CCUSTO"))
                    {
                        query += " select top 1 ";
                        query += " MetaCCusto.Plano, ";
                        query += " MetaCCusto.Codigo as Seq, ";
                        query += " MetaCCusto.SeqConta,  ";
                        query += " CCustos.Codigo,  ";
                        query += " CCustos.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaCCusto, CCustos, Contas ";
                        query += " where MetaCCusto.Plano = @Plano ";
                        query += "   and MetaCCusto.Codigo = @Codigo ";
                        query += "   and CCustos.Codigo = MetaCCusto.Codigo ";
                        query += "   and Contas.Seq = MetaCCusto.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    if (local.CodVinculo.Equals("FILIAL"))
                    {
                        query += " select top 1 ";
                        query += " MetaFiliais.Plano, ";
                        query += " MetaFiliais.Codigo as Seq, ";
                        query += " MetaFiliais.SeqConta,  ";
                        query += " Filiais.Codigo,  ";
                        query += " Filiais.Nome,  ";
                        query += " Contas.Codigo as ContaCodigo,  ";
                        query += " Contas.Nome as ContaNome ";
                        query += " from MetaFiliais, Filiais, Contas ";
                        query += " where MetaFiliais.Plano = @Plano ";
                        query += "   and MetaFiliais.Codigo = @Codigo ";
                        query += "   and Filiais.Codigo = MetaFiliais.Codigo ";
                        query += "   and Contas.Seq = MetaFiliais.SeqConta ";
                        comando.CommandText = query;
                        comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
                        comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    }

                    // No kind matched, so there is no SQL to run. The result is "" and local is
                    // left untouched, and finally still runs with rs null.
                    if (query.Equals("")) return resultado;

                    rs = comando.ExecuteReader();
                    // Codigo and Nome are cleared before reading, so an empty result leaves Codigo
                    // as "", which the check below turns into "Não Existe". The other fields keep
                    // the caller's values when no row comes back.
                    local.Codigo = "";
                    local.Nome = "";
                    while (rs.Read())
                    {
                        // Each column is trimmed, so padded char columns lose their trailing
                        // spaces. A DBNull column becomes "" through ToString.
                        local.CodPlano = rs["Plano"].ToString().Trim();
                        local.Codigo = rs["Codigo"].ToString().Trim();
                        local.Seq = rs["Seq"].ToString().Trim();
                        local.Nome = rs["Nome"].ToString().Trim();
                        local.SeqConta = rs["SeqConta"].ToString().Trim();
                        local.CodConta = rs["ContaCodigo"].ToString().Trim();
                        local.NomeConta = rs["ContaNome"].ToString().Trim();
                    }

                    // The check uses the trimmed Codigo, so a found row whose code column is null
                    // or blank is also reported as "Não Existe".
                    if (local.Codigo.Equals(""))
                    {
                        resultado = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    // Wraps any failure, including one from a null CodVinculo. The SQL text that
                    // was built is appended after a newline.
                    throw new Exception("ContVinculoDAL - Falha na leitura de conta vinculada. " + e.Message + "\n" + query);
                }
                finally
                {
                    // Closes the reader before the connection. The enclosing using disposes the
                    // connection again when the block exits.
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                // resultado is either "" or "Não Existe" at this point.
                return resultado;
            }
        }

        public static string Ler(string vinculo, string plano, string seq)
        {
            string resultado = "";
            ContVinculo local = new ContVinculo();

            local.CodVinculo = vinculo;
            local.CodPlano = plano;
            local.Codigo = seq;
            local.Seq = seq;

            resultado = ContVinculoDAL.Ler(local);
            return resultado;
        }

        /// <summary>
        /// Inserts a new link in this order: validate with Consistir, refuse if Ler finds the link,
        /// resolve SeqConta from the plan and account code, resolve Seq from the code for PRODUTO
        /// and CCAIXA, then insert and log inside one transaction scope. Returns "" on success;
        /// every failure surfaces as an exception.
        /// </summary>
        public static string Incluir(ContVinculo local)
        {
            string resultado = ContVinculoDAL.Consistir(local);
            if (!resultado.Equals(""))
            {
                // The collected validation messages become the exception text, and nothing is
                // written.
                throw new Exception("ContVinculiDAL - Erros detectados.\n" + resultado);
            }

            // Ler returns "" when the link is found, so a found link raises the "already exists"
            // error. The key passed is local.Seq, which serves as both the code and the sequence
            // in the lookup.
            if (ContVinculoDAL.Ler(local.CodVinculo, local.CodPlano, local.Seq).Equals(""))
            {
                throw new Exception("ContVinculiDAL - Já existe o vínculo.");
            }

            // Required joins an ambient transaction if the caller already has one and otherwise
            // starts a new one. The connection opened inside the scope enlists in it.
            var options = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                using (SqlCommand comando = conexao.CreateCommand())
                {

                    conexao.Open();

                    try
                    {
                        // Seq is blanked before ContContaDAL.Ler(conta) runs, and conta.Seq is
                        // copied afterwards. The insert therefore stores whatever sequence that
                        // call left in conta.
                        ContConta conta = new ContConta();
                        conta.Seq = "";
                        conta.CodPlano = local.CodPlano;
                        conta.Codigo = local.CodConta;
                        ContContaDAL.Ler(conta);

                        local.SeqConta = conta.Seq;

                        

                        string query = "";

                        if (local.CodVinculo.Equals("PRODUTO"))
                        {
                            query += " insert into MetaProdutos ( ";
                            query += " MetaProdutos.Empresa, ";
                            query += " MetaProdutos.Plano, ";
                            query += " MetaProdutos.SeqProduto, ";
                            query += " MetaProdutos.SeqConta,  ";
                            query += " MetaProdutos.Edicao,  ";
                            query += " MetaProdutos.Operador  ";

                            // Products are stored by sequence. The code in local.Codigo is looked
                            // up through ProdutoDAL.Ler, and local.Seq is replaced by produto.Seq,
                            // which then fills SeqProduto through @Seq.
                            Modelo.Cadastro.Produto produto = new Modelo.Cadastro.Produto();
                            produto.Codigo = local.Codigo;
                            produto.Seq = "";
                            Persistencia.Cadastro.ProdutoDAL.Ler(produto);

                            local.Seq = produto.Seq;
                        }

                        // Client-style tables name their key column Codigo, but the insert still
                        // binds it from @Seq. For these kinds, local.Seq must carry the entity
                        // code.
                        if (local.CodVinculo.Equals("CLIENTE"))
                        {
                            query += " insert into MetaClientes ( ";
                            query += " MetaClientes.Empresa, ";
                            query += " MetaClientes.Plano, ";
                            query += " MetaClientes.Codigo, ";
                            query += " MetaClientes.SeqConta,  ";
                            query += " MetaClientes.Edicao,  ";
                            query += " MetaClientes.Operador  ";
                        }

                        if (local.CodVinculo.Equals("FORNEC"))
                        {
                            query += " insert into MetaFornec ( ";
                            query += " MetaFornec.Empresa, ";
                            query += " MetaFornec.Plano, ";
                            query += " MetaFornec.Codigo, ";
                            query += " MetaFornec.SeqConta,  ";
                            query += " MetaFornec.Edicao,  ";
                            query += " MetaFornec.Operador  ";
                        }

                        if (local.CodVinculo.Equals("BEM"))
                        {
                            query += " insert into MetaBens ( ";
                            query += " MetaBens.Empresa, ";
                            query += " MetaBens.Plano, ";
                            query += " MetaBens.SeqBem, ";
                            query += " MetaBens.SeqConta,  ";
                            query += " MetaBens.Edicao,  ";
                            query += " MetaBens.Operador  ";
                        }

                        if (local.CodVinculo.Equals("CCAIXA"))
                        {
                            query += " insert into MetaCaixa ( ";
                            query += " MetaCaixa.Empresa, ";
                            query += " MetaCaixa.Plano, ";
                            query += " MetaCaixa.SeqCaixa, ";
                            query += " MetaCaixa.SeqConta,  ";
                            query += " MetaCaixa.Edicao,  ";
                            query += " MetaCaixa.Operador  ";

                            // Same translation as for products: the cash-account code is turned
                            // into the sequence returned by CaixaDAL.Ler before it is stored in
                            // SeqCaixa.
                            Modelo.Financeiro.Caixa caixa = new Modelo.Financeiro.Caixa();
                            caixa.Codigo = local.Codigo;
                            caixa.Seq = "";
                            Persistencia.Financeiro.CaixaDAL.Ler(caixa);

                            local.Seq = caixa.Seq;
                        }

                        if (local.CodVinculo.Equals("CCUSTO"))
                        {
                            query += " insert into MetaCCusto ( ";
                            query += " MetaCCusto.Empresa, ";
                            query += " MetaCCusto.Plano, ";
                            query += " MetaCCusto.Codigo, ";
                            query += " MetaCCusto.SeqConta,  ";
                            query += " MetaCCusto.Edicao,  ";
                            query += " MetaCCusto.Operador  ";
                        }

                        if (local.CodVinculo.Equals("FILIAL"))
                        {
                            query += " insert into MetaFiliais ( ";
                            query += " MetaFiliais.Empresa, ";
                            query += " MetaFiliais.Plano, ";
                            query += " MetaFiliais.Codigo, ";
                            query += " MetaFiliais.SeqConta,  ";
                            query += " MetaFiliais.Edicao,  ";
                            query += " MetaFiliais.Operador  ";
                        }

                        if (local.CodVinculo.Equals("VENDEDOR"))
                        {
                            query += " insert into MetaVendedores ( ";
                            query += " MetaVendedores.Empresa, ";
                            query += " MetaVendedores.Plano, ";
                            query += " MetaVendedores.Codigo, ";
                            query += " MetaVendedores.SeqConta,  ";
                            query += " MetaVendedores.Edicao,  ";
                            query += " MetaVendedores.Operador  ";
                        }

                        // Shared tail for all kinds. Empresa is fixed at '001', the third column
                        // gets @Seq, Edicao gets the current time and Operador gets the current
                        // operator code.
                        query += ") ";
                        query += " values ( ";
                        query += " '001', ";
                        query += " @Plano, ";
                        query += " @Seq, ";
                        query += " @SeqConta, ";
                        // The time is formatted as 16 digits (four-digit year, then month, day,
                        // hour, minute, second and hundredths of a second). It is spliced into the
                        // SQL unquoted, so the server receives a numeric literal rather than a
                        // parameter.
                        query += " " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ",";
                        query += " @Operador ";
                        query += " ) ";

                        comando.CommandText = query;
                        // Parametrizar adds its five shared parameters for every kind, and this
                        // statement references @Plano, @Seq and @SeqConta from them. @Operador is
                        // added separately because it comes from Modelo.Cadastro.Comum rather than
                        // from local.
                        ContVinculoDAL.Parametrizar(comando, local);
                        comando.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                        comando.ExecuteNonQuery();

                        // The log entry is written before scope.Complete(). If it throws, Complete
                        // is not reached, and disposing the scope rolls back the insert.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Vínculos Contábeis", local.Codigo, "INCL", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception e)
                    {
                        // Wraps only failures from inside the scope. The validation and existence
                        // exceptions above are thrown before the try and keep their own messages.
                        throw new Exception("ContVinculoDAL - Falha na inclusão de conta vinculada. " + e.Message);
                    }
                    // resultado is "" here, because a non-empty Consistir result would already
                    // have thrown.
                    return resultado;
                }
            }
            }
        }

        /// <summary>
        /// Repoints an existing link to another account. Validation is the same as in Incluir, but
        /// here the link must already exist. Only SeqConta, Edicao and Operador change, and the
        /// Meta row is located by plan plus Codigo or Seq.
        /// </summary>
        public static string Alterar(ContVinculo local)
        {
            string resultado = ContVinculoDAL.Consistir(local);
            if (!resultado.Equals(""))
            {
                throw new Exception("ContVinculiDAL - Erros detectados.\n" + resultado);
            }

            // The lookup key here is local.Codigo, where Incluir uses local.Seq. A non-empty
            // result ("Não Existe") aborts the update.
            if (!ContVinculoDAL.Ler(local.CodVinculo, local.CodPlano, local.Codigo).Equals(""))
            {
                throw new Exception("ContVinculiDAL - Não existe o vínculo.");
            }

            var options = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                using (SqlCommand comando = conexao.CreateCommand())
                {


                    conexao.Open();

                    try
                    {
                        // The account code is resolved to its sequence exactly as in Incluir.
                        ContConta conta = new ContConta();
                        conta.Seq = "";
                        conta.CodPlano = local.CodPlano;
                        conta.Codigo = local.CodConta;
                        ContContaDAL.Ler(conta);

                        local.SeqConta = conta.Seq;

                        // SET clause shared by all kinds. Unlike in the insert, Edicao is quoted
                        // here, so it reaches the server as a string literal.
                        string parte = "";
                        parte += " SeqConta = @SeqConta,  ";
                        parte += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        parte += " Operador = @Operador ";

                        string query = "";

                        // The PRODUTO, CCAIXA and BEM updates match on @Seq, taken from local.Seq
                        // as given, because this method does not translate a code into a sequence
                        // the way Incluir does. The other kinds match on @Codigo.
                        if (local.CodVinculo.Equals("PRODUTO"))
                        {
                            query += " update MetaProdutos set ";
                            query += parte;
                            query += " where SeqProduto = @Seq ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("CLIENTE"))
                        {
                            query += " update MetaClientes set ";
                            query += parte;
                            query += " where Codigo = @Codigo ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("FORNEC"))
                        {
                            query += " update MetaFornec set ";
                            query += parte;
                            query += " where Codigo = @Codigo ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("CCAIXA"))
                        {
                            query += " update MetaCaixa set ";
                            query += parte;
                            query += " where SeqCaixa = @Seq ";
                            query += "   and Plano = @Plano ";
                        }

                        // Intermediate assignment only. CommandText is set again after the
                        // remaining branches, and that later value is the one executed.
                        comando.CommandText = query;

                        if (local.CodVinculo.Equals("CCUSTO"))
                        {
                            query += " update MetaCCusto set ";
                            query += parte;
                            query += " where Codigo = @Codigo ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("FILIAL"))
                        {
                            query += " update MetaFiliais set ";
                            query += parte;
                            query += " where Codigo = @Codigo ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("VENDEDOR"))
                        {
                            query += " update MetaVendedores set ";
                            query += parte;
                            query += " where Codigo = @Codigo ";
                            query += "   and Plano = @Plano ";
                        }

                        if (local.CodVinculo.Equals("BEM"))
                        {
                            query += " update MetaBens set ";
                            query += parte;
                            query += " where SeqBem = @Seq ";
                            query += "   and Plano = @Plano ";
                        }



                        // Final statement text for whichever kind matched. Reassigning the
                        // connection repeats what CreateCommand already set.
                        comando.CommandText = query;
                        comando.Connection = conexao;
                        // Adds the five shared parameters plus @Operador. The update references
                        // @SeqConta, @Operador, @Plano, and either @Seq or @Codigo.
                        ContVinculoDAL.Parametrizar(comando, local);
                        comando.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                        comando.ExecuteNonQuery();

                        // As in Incluir, a failure while logging prevents scope.Complete and rolls
                        // the update back.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Vínculos Contábeis", local.Codigo, "ALTE", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception e)
                    {
                        throw new Exception("ContVinculoDAL - Falha na alteração de conta vinculada. " + e.Message);
                    }
                    return resultado;
                }
            }
            }
        }

        /// <summary>
        /// Deletes a link. Consistir is not called here; the existence check is the only guard. The
        /// row is matched by plan plus Codigo for code-keyed kinds, or plan plus Seq for PRODUTO,
        /// CCAIXA and BEM.
        /// </summary>
        public static string Excluir(ContVinculo local)
        {
            string resultado = "";

            // Same existence test as Alterar, keyed by local.Codigo; "Não Existe" aborts the
            // delete.
            if (!ContVinculoDAL.Ler(local.CodVinculo, local.CodPlano, local.Codigo).Equals(""))
            {
                throw new Exception("ContVinculoDAL - Não existe o vínculo.");
            }

            var options = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                using (SqlCommand comando = conexao.CreateCommand())
                {

                    conexao.Open();
                    try
                    {
                        // Each branch assigns the whole statement directly. Only one branch can
                        // match, because the kind codes are distinct.
                        if (local.CodVinculo.Equals("PRODUTO"))
                        {
                            comando.CommandText = " delete from MetaProdutos where Plano = @Plano and SeqProduto = @Seq ";
                        }

                        if (local.CodVinculo.Equals("CLIENTE"))
                        {
                            comando.CommandText = " delete from MetaClientes where Plano = @Plano and Codigo = @Codigo ";
                        }

                        if (local.CodVinculo.Equals("FORNEC"))
                        {
                            comando.CommandText = " delete from MetaFornec where Plano = @Plano and Codigo = @Codigo ";
                        }

                        if (local.CodVinculo.Equals("CCAIXA"))
                        {
                            comando.CommandText = " delete from MetaCaixa where Plano = @Plano and SeqCaixa = @Seq ";
                        }

                        if (local.CodVinculo.Equals("CCUSTO"))
                        {
                            comando.CommandText = " delete from MetaCCusto where Plano = @Plano and Codigo = @Codigo ";
                        }

                        if (local.CodVinculo.Equals("FILIAL"))
                        {
                            comando.CommandText = " delete from MetaFiliais where Plano = @Plano and Codigo = @Codigo ";
                        }

                        if (local.CodVinculo.Equals("VENDEDOR"))
                        {
                            comando.CommandText = " delete from MetaVendedores where Plano = @Plano and Codigo = @Codigo ";
                        }

                        if (local.CodVinculo.Equals("BEM"))
                        {
                            comando.CommandText = " delete from MetaBens where Plano = @Plano and SeqBem = @Seq ";
                        }

                        // Parameters are added after the text is chosen. The delete uses @Plano
                        // and either @Codigo or @Seq.
                        ContVinculoDAL.Parametrizar(comando, local);
                        comando.ExecuteNonQuery();

                        // Logged with action "EXCL" before completion, so a failure here also
                        // undoes the delete.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Vínculos Contábeis", local.Codigo, "EXCL", local.Codigo);

                        scope.Complete();
                    }
                    catch (Exception e)
                    {
                        throw new Exception("ContVinculoDAL - Falha na exclusão de conta vinculada. " + e.Message);
                    }
                    return resultado;
                }
            }
            }
        }

        /// <summary>
        /// Collects validation messages from four checks into one string: plan first, then code,
        /// kind and account. Each check returns "" or a single line ending in Environment.NewLine,
        /// so an overall "" means valid. For example, a bad plan "P9" plus a bad account "C1"
        /// yields " Plano inválido.  P9" and " Conta Inválida C1" on two lines. Exceptions from the
        /// checks are wrapped, so a null CodVinculo surfaces here as a consistency failure.
        /// </summary>
        public static string Consistir(ContVinculo local)
        {
            string resultado = "";
            try
            {
                resultado += ContVinculoDAL.ConsistirPlano(local.CodPlano);

                // This runs before ConsistirVinculo. An unknown kind code matches no branch in
                // ConsistirCodigo and adds nothing, leaving the report to the kind check.
                resultado += ContVinculoDAL.ConsistirCodigo(local.CodVinculo, local.Codigo);

                resultado += ContVinculoDAL.ConsistirVinculo(local.CodVinculo);

                resultado += ContVinculoDAL.ConsistirConta(local.CodPlano, local.CodConta);

                return resultado;
            }
            catch (Exception e)
            {
                throw new Exception("ContVinculoDAL - Falha na consistência de conta vinculada. " + e.Message);
            }
        }

        /// <summary>
        /// Any non-empty return from ContPlanoDAL.Ler(x) counts as an invalid plan, and the plan
        /// code is echoed in the message.
        /// </summary>
        public static string ConsistirPlano(string x)
        {
            string resultado = "";

            if (!ContPlanoDAL.Ler(x).Equals("")) resultado = " Plano inválido.  " + x + Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// Checks that the linked code exists in its own register, chosen by kind. CLIENTE and
        /// FORNEC both go through CliforDAL.Consistir, so suppliers are checked against the same
        /// register as clients. Only one branch can match per call.
        /// </summary>
        public static string ConsistirCodigo(string vinculo,string x)
        {
            string resultado = "";

            if (vinculo.Equals("PRODUTO"))
            {
                if (!Persistencia.Cadastro.ProdutoDAL.Consistir(x).Equals("")) resultado = " Produto inválido.  " + x + Environment.NewLine;
            }

            if (vinculo.Equals("CLIENTE"))
            {
                if (!Persistencia.Cadastro.CliforDAL.Consistir(x).Equals("")) resultado = " Cliente inválido.  " + x + Environment.NewLine;
            }

            if (vinculo.Equals("FORNEC"))
            {
                if (!Persistencia.Cadastro.CliforDAL.Consistir(x).Equals("")) resultado = " Fornecedor inválido.  " + x + Environment.NewLine;
            }


            if (vinculo.Equals("BEM"))
            {
            }

            // Cash accounts are checked with CaixaDAL.Ler(x) rather than with a Consistir method,
            // and any non-empty return counts as invalid.
            if (vinculo.Equals("CCAIXA"))
            {
                if (!Persistencia.Financeiro.CaixaDAL.Ler(x).Equals("")) resultado = " Conta Caixa inválida.  " + x + Environment.NewLine;
            }

            if (vinculo.Equals("CCUSTO"))
            {
                if (!Persistencia.Cadastro.CCustoDAL.Consistir(x).Equals("")) resultado = " C Custo inválido.  " + x + Environment.NewLine;
            }

            if (vinculo.Equals("FILIAL"))
            {
                if (!Persistencia.Cadastro.FilialDAL.Consistir(x).Equals("")) resultado = " Filial inválido.  " + x + Environment.NewLine;
            }

            if (vinculo.Equals("VENDEDOR"))
            {
                if (!Persistencia.Cadastro.VendedorDAL.Consistir(x).Equals("")) resultado = " Vendedor inválido.  " + x + Environment.NewLine;
            }

            return resultado;
        }

        /// <summary>
        /// Delegates to Util.ConsistirFaixa against ContVinculo.VinculosValidos. Any non-empty
        /// answer yields one " Vínculo inválido." line naming the code.
        /// </summary>
        public static string ConsistirVinculo(string x)
        {
            string resultado = "";

            if (!Util.ConsistirFaixa(x, Modelo.Contabil.ContVinculo.VinculosValidos).Equals("")) resultado = " Vínculo inválido.  " + x + Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// The account is checked within the given plan through ContContaDAL.Ler(plano, x), and any
        /// non-empty result means the account is invalid.
        /// </summary>
        public static string ConsistirConta(string plano, string x)
        {
            string resultado = "";

            if (!ContContaDAL.Ler(plano, x).Equals("")) resultado = " Conta Inválida " + x + Environment.NewLine;
            return resultado;
        }

        public static void Parametrizar(SqlCommand comando, ContVinculo local)
        {
            comando.Parameters.Add(new SqlParameter("@Plano", local.CodPlano));
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
            comando.Parameters.Add(new SqlParameter("@SeqConta", local.SeqConta));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
        }

        /// <summary>
        /// Returns a fixed select over FiltrosCont, with no where clause and no parameters.
        /// </summary>
        public static string GetQuery()
        {
            return " select Codigo, Nome, Fato, Ordem from FiltrosCont ";
        }

        /// <summary>
        /// Instance method, so a caller needs an object, unlike the static members. It returns the
        /// constant 230.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        /// <summary>
        /// Instance method like GetLargura; it returns the constant 300.
        /// </summary>
        public int GetAltura()
        {
            return 300;
        }

        /// <summary>
        /// Returns the fixed string "fmContVinculo".
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmContVinculo";
        }

        /// <summary>
        /// Returns "ContVinculo", the same text as the model class name.
        /// </summary>
        public static string GetNome()
        {
            return "ContVinculo";
        }
    }
}
