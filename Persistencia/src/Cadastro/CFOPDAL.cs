/*
 * Stores, reads, validates and lists CFOP records in a SQL Server table with static ADO.NET calls.
 * Ler, Consistir(string) and the three write methods each open their own SqlConnection from
 * Modelo.Cadastro.Parametro.Conexao. Incluir and Alterar follow the same path. First
 * Consistir(CFOP) validates the fields and gathers one message line per failing field. Then
 * Consistir(string) checks whether the code exists. Last, the write and a LogDAL entry run inside
 * one TransactionScope that completes only if both succeed. Excluir skips field validation and
 * only checks existence, and Parametrizar binds the model's fields for both the insert and the
 * update.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Groups CFOP data access with small lookup helpers for screens. Only GetLargura and GetAltura
    /// are instance members, so those two need a CFOPDAL object and every other member is called on
    /// the type.
    /// </summary>
    public class CFOPDAL
    {
        /// <summary>
        /// Fills the given cfop in place from the row whose Codigo equals cfop.Codigo. Returns ""
        /// when a row was found, or a "Não existe a CFOP" message when none was. A missing row is
        /// reported through the return value, not an exception, unlike Alterar and Excluir. Only
        /// cfop.Codigo is read on entry, and when nothing matches the other fields are left as they
        /// were.
        /// </summary>
        public static string Ler(Modelo.Cadastro.CFOP cfop)
        {
            string strRetorno = "";
            // Declared outside the try so the finally block can close it; it stays null if the
            // command fails before ExecuteReader returns, which the null check there covers.
            SqlDataReader dr = null;

            // The connection is opened before the try, so a failure to open escapes without the
            // "Falha na leitura" wrapping.
            using (var connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                connection.Open();

                SqlCommand comando = connection.CreateCommand();
                comando.Connection = connection;

                try
                {
                    //MontarSQL
                    string strSql;
                    strSql = "";
                    strSql = strSql + " select top 1 ";
                    strSql = strSql + " Codigo, ";
                    strSql = strSql + " ContraPartida, ";
                    strSql = strSql + " Nome, ";
                    strSql = strSql + " NomeExtenso, ";
                    strSql = strSql + " Bonificacao, ";
                    strSql = strSql + " Dentro, ";
                    strSql = strSql + " Alteravel, ";
                    // Texto can be NULL in the table; the CASE turns NULL into '' so the reader
                    // yields an empty string, matching Parametrizar, which writes NULL when Texto
                    // is "".
                    strSql = strSql + " case ";
                    strSql = strSql + "     when CFOP.Texto is null then '' ";
                    strSql = strSql + "     else CFOP.Texto ";
                    strSql = strSql + "   end as Texto, ";
                    strSql = strSql + " EntSai, ";
                    // EntSaiNome is a display label derived in SQL: 'E' gives 'Entrada', while
                    // 'S', any other value and NULL all give 'Saída'.
                    strSql = strSql + " case ";
                    strSql = strSql + "     when CFOP.EntSai = 'E' then 'Entrada' ";
                    strSql = strSql + "     when CFOP.EntSai = 'S' then 'Saída' ";
                    strSql = strSql + "   else 'Saída' ";
                    strSql = strSql + "   end as EntSaiNome, ";
                    strSql = strSql + " Destinacao, ";
                    // DestinacaoNome maps the five codes accepted by ConsistirDestinacao to
                    // labels; any other value or NULL falls to 'Revenda', so the label is never
                    // empty.
                    strSql = strSql + " case ";
                    strSql = strSql + "     when CFOP.Destinacao = 'R' then 'Revenda' ";
                    strSql = strSql + "     when CFOP.Destinacao = 'I' then 'Industrialização' ";
                    strSql = strSql + "     when CFOP.Destinacao = 'C' then 'Consumo' ";
                    strSql = strSql + "     when CFOP.Destinacao = 'S' then 'Prestação de Serviço' ";
                    strSql = strSql + "     when CFOP.Destinacao = 'A' then 'Ativo Imobilizado' ";
                    strSql = strSql + "   else 'Revenda' ";
                    strSql = strSql + "   end as DestinacaoNome, ";
                    strSql = strSql + " Descricao, ";
                    strSql = strSql + " EntFornec, ";
                    strSql = strSql + " EntCliente, ";
                    strSql = strSql + " EntTransf, ";
                    strSql = strSql + " EntInterna, ";
                    strSql = strSql + " EntProd, ";
                    strSql = strSql + " EntConsignacao, ";
                    strSql = strSql + " EntMatTerceiros, ";
                    strSql = strSql + " SaiFornec, ";
                    strSql = strSql + " SaiCliente, ";
                    strSql = strSql + " SaiTransf, ";
                    strSql = strSql + " SaiInterna, ";
                    strSql = strSql + " SaiProd, ";
                    strSql = strSql + " SaiConsignacao, ";
                    strSql = strSql + " SaiMatTerceiros ";
                    strSql = strSql + "   from CFOP ";
                    // The code is bound as a parameter; with 'top 1' at most one row comes back,
                    // so the loop below runs once or not at all.
                    strSql = strSql + "  where Codigo = @Codigo ";

                    comando.CommandText = strSql;
                    comando.Parameters.Add(new SqlParameter("@Codigo", cfop.Codigo));

                    //Executar SQL
                    dr = comando.ExecuteReader();

                    // The only way the not-found case is detected, since the reader itself is not
                    // checked for rows beforehand.
                    bool bLido = false;
                    while (dr.Read())
                    {
                        bLido = true;
                        // dr[...] gives DBNull for a NULL column and DBNull's ToString() is "", so
                        // after a successful read none of these model fields is null.
                        cfop.Codigo = dr["Codigo"].ToString();                        
                        cfop.ContraPartida = dr["ContraPartida"].ToString();
                        cfop.Nome = dr["Nome"].ToString();
                        cfop.NomeExtenso = dr["NomeExtenso"].ToString();
                        cfop.Bonificacao = dr["Bonificacao"].ToString();
                        cfop.Dentro = dr["Dentro"].ToString();
                        cfop.Alteravel = dr["Alteravel"].ToString();
                        cfop.Texto = dr["Texto"].ToString();
                        cfop.EntSai = dr["EntSai"].ToString();
                        cfop.EntSaiNome = dr["EntSaiNome"].ToString();
                        cfop.Destinacao = dr["Destinacao"].ToString();
                        cfop.DestinacaoNome = dr["DestinacaoNome"].ToString();
                        cfop.Descricao = dr["Descricao"].ToString();
                        cfop.EntFornec = dr["EntFornec"].ToString();
                        cfop.EntCliente = dr["EntCliente"].ToString();
                        cfop.EntTransf = dr["EntTransf"].ToString();
                        cfop.EntInterna = dr["EntInterna"].ToString();
                        cfop.EntProd = dr["EntProd"].ToString();
                        cfop.EntConsignacao = dr["EntConsignacao"].ToString();
                        cfop.EntMatTerceiros = dr["EntMatTerceiros"].ToString();
                        cfop.SaiFornec = dr["SaiFornec"].ToString();
                        cfop.SaiCliente = dr["SaiCliente"].ToString();
                        cfop.SaiTransf = dr["SaiTransf"].ToString();
                        cfop.SaiInterna = dr["SaiInterna"].ToString();
                        cfop.SaiProd = dr["SaiProd"].ToString();
                        cfop.SaiConsignacao = dr["SaiConsignacao"].ToString();
                        cfop.SaiMatTerceiros = dr["SaiMatTerceiros"].ToString();
                    }
                    if (!bLido)
                    {
                        // cfop.Codigo still holds the searched value here, because no row
                        // overwrote it.
                        strRetorno = "Não existe a CFOP " + cfop.Codigo;
                    }
                }
                catch (Exception e)
                {
                    // Any failure in building, running or reading is rethrown as a plain Exception
                    // carrying the original message after a line break; the original exception is
                    // not attached as InnerException, so callers can only inspect the text.
                    throw new Exception("CFOPDAL - Falha na leitura de CFOP. " + "\n" + e.Message);
                }
                finally
                {
                    // Runs on both success and failure, so the reader is released even when the
                    // rethrow above fires.
                    if (dr != null) dr.Close();
                    if (connection != null) connection.Close();
                }

                // Reached only when no exception escaped; "" means the row was found and copied
                // into cfop.
                return strRetorno;
            }
        }

        /// <summary>
        /// Existence lookup by code that returns "" when at least one CFOP row has the code and
        /// "Não Existe" when none does. Callers depend on this polarity: Incluir rejects on "",
        /// while Alterar, Excluir and ConsistirContraPartida reject on a non-empty result.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string strRetorno = "";

            using (var connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                // As in Ler, opening happens outside the try, so a connection failure is not
                // wrapped by the message below.
                connection.Open();

                SqlCommand comando = connection.CreateCommand();
                comando.Connection = connection;

                try
                {
                    //MontarSQL
                    comando.CommandText = "select count(*) from CFOP where Codigo = @Codigo ";

                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back as an int in SQL Server, so the cast from the boxed
                    // scalar holds. For example, 1 matching row leaves strRetorno "" and 0 rows
                    // gives "Não Existe"; duplicate codes would count 2 and still read as
                    // existing.
                    int intResult = (int)comando.ExecuteScalar();
                    if (intResult == 0)
                    {
                        strRetorno = "Não Existe";
                    }
                }
                catch (Exception e)
                {
                    // Incluir, Alterar and Excluir call this before entering their own try blocks,
                    // so an error raised here reaches their callers without their "Falha na ..."
                    // wrapping.
                    throw new Exception("CFOPDAL - Falha na consistência rápida de cfop." + e.Message);

                }
                finally
                {
                    if (connection != null) connection.Close();
                }
                return strRetorno;
            }
        }

        /// <summary>
        /// Inserts a new CFOP. It validates all fields, refuses a code that already exists, then
        /// inserts the row and writes an "INCL" log entry inside one transaction. Returns "" on
        /// success and throws on every failure; validation errors arrive inside the exception
        /// message as one line per failing field.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.CFOP local)
        {
            //Consistir Inclusão
            string strRetorno = Consistir(local);
            // Consistir(local) resolves to the CFOP overload; any accumulated message aborts
            // before the insert's connection is opened.
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CFOPDAL - Erros detectados." + "\n" + strRetorno);
            }
            // Consistir(string) returns "" exactly when the code is already stored, so "" here
            // means a duplicate.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("CFOPDAL - Já existe a CFOP");
            }

            //Inicar Transação
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // ReadCommitted with a 60-second timeout. If the scope is disposed without Complete(),
            // everything enlisted in it is rolled back, so the insert is undone when anything
            // before scope.Complete() throws, including the LogDAL call.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                //Criar a conexao com o banco
                using (var connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (var comando = connection.CreateCommand())
                    {
                        // Opened after the scope exists: a SqlConnection enlists in the ambient
                        // transaction when it opens (by default), so opening it before the scope
                        // would leave the insert outside the transaction.
                        connection.Open();

                        try
                        {
                            //Montar SQL
                            string strSql = "";
                            strSql = strSql + " insert into CFOP ( ";
                            strSql = strSql + " Empresa, ";
                            strSql = strSql + " Codigo, ";
                            strSql = strSql + " ContraPartida, ";
                            strSql = strSql + " Nome, ";
                            strSql = strSql + " NomeExtenso, ";
                            strSql = strSql + " Bonificacao, ";
                            strSql = strSql + " Dentro, ";
                            strSql = strSql + " Alteravel, ";
                            strSql = strSql + " Texto, ";
                            strSql = strSql + " EntSai, ";
                            strSql = strSql + " Destinacao, ";
                            strSql = strSql + " Descricao, ";
                            strSql = strSql + " EntFornec, ";
                            strSql = strSql + " EntCliente, ";
                            strSql = strSql + " EntTransf, ";
                            strSql = strSql + " EntInterna, ";
                            strSql = strSql + " EntProd, ";
                            strSql = strSql + " EntConsignacao, ";
                            strSql = strSql + " EntMatTerceiros, ";
                            strSql = strSql + " SaiFornec, ";
                            strSql = strSql + " SaiCliente, ";
                            strSql = strSql + " SaiTransf, ";
                            strSql = strSql + " SaiInterna, ";
                            strSql = strSql + " SaiProd, ";
                            strSql = strSql + " SaiConsignacao, ";
                            strSql = strSql + " SaiMatTerceiros, ";
                            strSql = strSql + " Edicao, ";
                            strSql = strSql + " Operador ";
                            strSql = strSql + " ) Values ( ";
                            // Empresa is not taken from the model; every inserted row gets the
                            // literal '001'.
                            strSql = strSql + " '001', ";
                            strSql = strSql + " @Codigo, ";
                            strSql = strSql + " @ContraPartida, ";
                            strSql = strSql + " @Nome, ";
                            strSql = strSql + " @NomeExtenso, ";
                            strSql = strSql + " @Bonificacao, ";
                            strSql = strSql + " @Dentro, ";
                            strSql = strSql + " @Alteravel, ";
                            strSql = strSql + " @Texto, ";
                            strSql = strSql + " @EntSai, ";
                            strSql = strSql + " @Destinacao, ";
                            strSql = strSql + " @Descricao, ";
                            strSql = strSql + " @EntFornec, ";
                            strSql = strSql + " @EntCliente, ";
                            strSql = strSql + " @EntTransf, ";
                            strSql = strSql + " @EntInterna, ";
                            strSql = strSql + " @EntProd, ";
                            strSql = strSql + " @EntConsignacao, ";
                            strSql = strSql + " @EntMatTerceiros, ";
                            strSql = strSql + " @SaiFornec, ";
                            strSql = strSql + " @SaiCliente, ";
                            strSql = strSql + " @SaiTransf, ";
                            strSql = strSql + " @SaiInterna, ";
                            strSql = strSql + " @SaiProd, ";
                            strSql = strSql + " @SaiConsignacao, ";
                            strSql = strSql + " @SaiMatTerceiros, ";
                            strSql = strSql + " @Edicao, ";                            
                            strSql = strSql + " @Operador ";
                            strSql = strSql + " ) ";
                            // The column list and the value list must stay in the same order, 28
                            // entries each. Parametrizar supplies every named parameter except
                            // @Edicao and @Operador, which are added right after it.
                            comando.CommandText = strSql;

                            //Executar Parametrizar Comando                                
                            Parametrizar(comando, local);
                            // Edicao is a 16-character local-time stamp of two-digit fields after
                            // the four-digit year: month, day, 24-hour hour, minute, second and
                            // hundredths of a second. Because of this layout, values compare in
                            // time order as plain text.
                            comando.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Prefixing "" turns the operator code into a string; a null operator
                            // becomes "" instead of throwing.
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            //Executar SQL
                            comando.ExecuteNonQuery();

                            //Incluir Log
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CFOP", local.Codigo, "INCL", local.Codigo);
                         
                            //Confirmar Transacao
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Wraps failures from the insert or the log call. Since
                            // scope.Complete() was not reached, disposing the scope on the way out
                            // rolls back the insert.
                            throw new Exception("CFOPDAL - Falha na inclusão de CFOP. " + "\n" + ex.Message);
                        }

                        // The commit happens when the scope is disposed as this return leaves the
                        // using blocks. A failure at that moment throws out of the method instead
                        // of returning "", and the catch above does not wrap it.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates every column of the row matching local.Codigo except Codigo and Empresa, then
        /// logs "ALTE" in the same transaction. It runs the same field validation as Incluir and
        /// requires the code to exist. Returns "" on success and throws otherwise.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.CFOP local)
        {
            //Consistir Alteração
            string strRetorno = Consistir(local);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CFOPDAL - Erros detectados." + "\n" + strRetorno);
            }
            //Verificar existência
            if (!Consistir(local.Codigo).Equals(""))
            {
                // Consistir(string) returns non-empty text when no row has the code, so reaching
                // here means the record is missing.
                throw new Exception("CFOPDAL - Não existe a CFOP.");
            }

            //Inicar Transação
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Same transaction setup as Incluir; the connection opened below enlists on Open, so
            // the update and the log entry commit or roll back together.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                //Criar a conexao com o banco
                using (var connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (var comando = connection.CreateCommand())
                    {
                        connection.Open();

                        try
                        {
                            //Montar SQL
                            string strSql = "";
                            strSql = strSql + " update CFOP set ";
                            strSql = strSql + " ContraPartida = @ContraPartida, ";
                            strSql = strSql + " Nome = @Nome, ";
                            strSql = strSql + " NomeExtenso = @NomeExtenso, ";
                            strSql = strSql + " Bonificacao = @Bonificacao, ";
                            strSql = strSql + " Dentro = @Dentro, ";
                            strSql = strSql + " Alteravel = @Alteravel, ";
                            strSql = strSql + " Texto = @Texto, ";
                            strSql = strSql + " EntSai = @EntSai, ";
                            strSql = strSql + " Destinacao = @Destinacao, ";
                            strSql = strSql + " Descricao = @Descricao, ";
                            strSql = strSql + " EntFornec = @EntFornec, ";
                            strSql = strSql + " EntCliente = @EntCliente, ";
                            strSql = strSql + " EntTransf = @EntTransf, ";
                            strSql = strSql + " EntInterna = @EntInterna, ";
                            strSql = strSql + " EntProd = @EntProd, ";
                            strSql = strSql + " EntConsignacao = @EntConsignacao, ";
                            strSql = strSql + " EntMatTerceiros = @EntMatTerceiros, ";
                            strSql = strSql + " SaiFornec = @SaiFornec, ";
                            strSql = strSql + " SaiCliente = @SaiCliente, ";
                            strSql = strSql + " SaiTransf = @SaiTransf, ";
                            strSql = strSql + " SaiInterna = @SaiInterna, ";
                            strSql = strSql + " SaiProd = @SaiProd, ";
                            strSql = strSql + " SaiConsignacao = @SaiConsignacao, ";
                            strSql = strSql + " SaiMatTerceiros = @SaiMatTerceiros, ";
                            strSql = strSql + " Edicao = @Edicao, ";
                            strSql = strSql + " Operador = @Operador ";
                            // @Codigo appears only in the where clause, so the stored code itself
                            // is never changed by this statement.
                            strSql = strSql + " where Codigo = @Codigo ";

                            comando.CommandText = strSql;
                            comando.Connection = connection;

                            // Binds the same 25 values as for the insert; here @Codigo only
                            // selects the row.
                            Parametrizar(comando, local);
                            comando.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));

                            //Executar SQL
                            comando.ExecuteNonQuery();

                            //Incluir Log
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CFOP", local.Codigo, "ALTE", local.Codigo);
                       
                            //Confirmar Transacao
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CFOPDAL - Falha na alteração de CFOP. " + "\n" + ex.Message);
                        }
                        // Always "" at this point, since a non-empty validation result threw
                        // before the transaction began.
                        return strRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row with local.Codigo and logs "EXCL" in one transaction. Only local.Codigo
        /// is read and no field validation runs. A missing code throws before any change is made.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.CFOP local)
        {
            string strRetorno = "";
            //Verificar exclusao
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("CFOPDAL - Não existe a CFOP.");
            }


            //Inicar Transação
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                //Criar a conexao com o banco
                using (var connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (var comando = connection.CreateCommand())
                    {
                        connection.Open();

                        try
                        {
                            //Montar SQL
                            comando.CommandText = " delete from CFOP where Codigo = @Codigo ";                           
                            // Only @Codigo is bound; Parametrizar is not called because the
                            // statement names no other parameter.
                            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            //Executar SQL
                            comando.ExecuteNonQuery();

                            //Incluir Log
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CFOP", local.Codigo, "EXCL", local.Codigo);
                           
                            //Confirmar Transacao
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            // As in Incluir, the delete is rolled back because this exception
                            // leaves the scope before Complete().
                            throw new Exception("CFOPDAL - Falha na exclusão de CFOP. " + "\n" + ex.Message);
                        }

                        return strRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs each field validator listed below and concatenates their messages; each failing
        /// check adds one line ending in Environment.NewLine, so the result is "" only when all of
        /// them pass. Example: code "51.02" with EntSai "X" gives two lines, "Código inválido.
        /// 51.02" and "Indicador de entrada ou saída inválido. X". The ContraPartida and Texto
        /// checks reach the database, so this call can open connections.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.CFOP local)
        {
            string strRetorno = "";
            // A null field makes a validator throw, for instance Regex.IsMatch or Trim on null.
            // The catch turns that into an exception rather than a message line, so Incluir and
            // Alterar then throw with this text.
            try
            {
                // The call order here sets the order of the message lines in the result.
                strRetorno += ConsistirCodigo(local.Codigo);
                strRetorno += ConsistirNome(local.Nome);
                strRetorno += ConsistirContraPartida(local.Codigo, local.ContraPartida);
                strRetorno += ConsistirNome(local.Nome);
                strRetorno += ConsistirNomeExtenso(local.NomeExtenso);
                strRetorno += ConsistirAlteravel(local.Alteravel);
                strRetorno += ConsistirBonificacao(local.Bonificacao);
                strRetorno += ConsistirDentro(local.Dentro);
                strRetorno += ConsistirTexto(local.Texto);
                strRetorno += ConsistirEntSai(local.EntSai);
                strRetorno += ConsistirDestinacao(local.Destinacao);
                strRetorno += ConsistirDescricao(local.Descricao);
                strRetorno += ConsistirEntFornec(local.EntFornec);
                strRetorno += ConsistirEntCliente(local.EntCliente);
                strRetorno += ConsistirEntTransf(local.EntTransf);
                strRetorno += ConsistirEntInterna(local.EntInterna);
                strRetorno += ConsistirEntConsignacao(local.EntConsignacao);
                strRetorno += ConsistirEntMatTerceiros(local.EntMatTerceiros);
                strRetorno += ConsistirSaiFornec(local.SaiFornec);
                strRetorno += ConsistirSaiCliente(local.SaiCliente);
                strRetorno += ConsistirSaiTransf(local.SaiTransf);
                strRetorno += ConsistirSaiInterna(local.SaiInterna);
                strRetorno += ConsistirSaiConsignacao(local.SaiConsignacao);
                strRetorno += ConsistirSaiMatTerceiros(local.SaiMatTerceiros);

            }
            catch (Exception e)
            {
                throw new Exception("CFOPDAL - Falha na consistência de CFOP. " + "\n" + e.Message);
            }
            return strRetorno;
        }
        
        /// <summary>
        /// Accepts 1 to 6 characters, each a digit or an uppercase letter A–Z. "5102" and "A1"
        /// pass, while "", "51.02", "5102a" and "1234567" fail. A null code throws
        /// ArgumentNullException from Regex.IsMatch.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string strRetorno = "";
            //Verificar Codigo
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                strRetorno = "Código inválido. " + codigo + Environment.NewLine;
            }

            return strRetorno;
        }

        /// <summary>
        /// Checks that the counterpart code names a stored CFOP. When the counterpart equals the
        /// record's own code no lookup runs, so a new CFOP may name itself even though it is not
        /// stored yet. Because contraPartida is a string, Consistir binds here to the database
        /// lookup overload, not to the record validator.
        /// </summary>
        public static string ConsistirContraPartida(string codigo, string contraPartida)
        {
            string strRetorno = "";
            // The cleaned value is used only for this check; local.ContraPartida is stored by
            // Parametrizar exactly as the caller set it.
            contraPartida = Servico.Util.LimparCaracteres(contraPartida);

            // Exact, case-sensitive comparison of the raw code against the cleaned counterpart.
            if( !codigo.Equals(contraPartida))
            {
                //Verificar ContraPartida
                if (!Consistir(contraPartida).Equals(""))
                {
                    strRetorno = "Contra partida inválida. " + contraPartida + Environment.NewLine;
                }
            }       
            return strRetorno;
        }

        /// <summary>
        /// Delegates to Servico.Util.ConsistirAlfa with 60 as its second argument and treats any
        /// non-empty result as a failure; the rejected value is echoed in the message.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string strRetorno = "";
            //Verificar Nome
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals(""))
                strRetorno = "Nome inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// Same pattern as ConsistirNome, with 40 passed to ConsistirAlfa.
        /// </summary>
        public static string ConsistirNomeExtenso(string x)
        {
            string strRetorno = "";
            //Verificar NomeExtenso
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals(""))
                strRetorno = "Nome Alterável inválido" + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// ConsistirFaixa receives the allowed values as a pipe-separated list, here "S|N", and a
        /// non-empty result marks the field invalid; the other S|N flag validators below follow
        /// this pattern and differ only in the message.
        /// </summary>
        public static string ConsistirAlteravel(string x)
        {
            string strRetorno = "";
            //Verificar Alteravel
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de alterável inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirBonificacao(string x)
        {
            string strRetorno = "";
            //Verificar Bonificacao
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Bonificação inválida. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirDentro(string x)
        {
            string strRetorno = "";
            //Verificar Dentro
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador dentro estado inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// Texto is optional, so blank or whitespace-only values pass without a lookup. Otherwise
        /// the value is cleaned with LimparCaracteres, trimmed and checked through
        /// TextoDAL.Consistir, and a non-empty result rejects it. A whitespace-only Texto that
        /// passes here is stored as given, because Parametrizar maps only exactly "" to NULL.
        /// </summary>
        public static string ConsistirTexto(string x)
        {
            string strRetorno = "";
            //Verificar Texto
            if (!x.Trim().Equals(""))
            {
                x = Servico.Util.LimparCaracteres(x);
                if (!TextoDAL.Consistir(x.Trim()).Equals(""))
                {
                     strRetorno = "Texto inválido. " + x + Environment.NewLine;
                }
            }
            return strRetorno;
        }
        /// <summary>
        /// Allows only the two codes that Ler's EntSaiNome CASE names.
        /// </summary>
        public static string ConsistirEntSai(string x)
        {
            string strRetorno = "";
            //Verificar EntSai
            if (!Servico.Util.ConsistirFaixa(x, "E|S").Equals(""))
                strRetorno = "Indicador de entrada ou saída inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// The five allowed codes are the same five that Ler's DestinacaoNome CASE maps to labels.
        /// </summary>
        public static string ConsistirDestinacao(string x)
        {
            string strRetorno = "";
            //Verificar Destinacao
            if (!Servico.Util.ConsistirFaixa(x, "R|I|C|S|A").Equals(""))
                strRetorno = "Destinação inválida. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// Descricao is checked with 250 as ConsistirAlfa's second argument; it is also the text
        /// after the code in the Nome built by GetCombo.
        /// </summary>
        public static string ConsistirDescricao(string x)
        {
            string strRetorno = "";
            //Verificar Descricao
            if (!Servico.Util.ConsistirAlfa(x, 250).Equals(""))
                strRetorno = "Descrição inválida. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// These Ent/Sai flags are the columns GetCombo(fato, dentro) filters on with = 'S'.
        /// </summary>
        public static string ConsistirEntFornec(string x)
        {
            string strRetorno = "";
            //Verificar EntFornec
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de entrada de fornecedor inválida. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirEntCliente(string x)
        {
            string strRetorno = "";
            //Verificar EntCliente
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de entrada de cliente inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirEntTransf(string x)
        {
            string strRetorno = "";
            //Verificar EntTransf
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de entrada por transferência inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirEntInterna(string x)
        {
            string strRetorno = "";
            //Verificar EntInterna
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador entrada interna inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirEntConsignacao(string x)
        {
            string strRetorno = "";
            //Verificar EntConsignacao
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de entrada por consignacao inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirEntMatTerceiros(string x)
        {
            string strRetorno = "";
            //Verificar EntMatTerceiros
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de entrada de material de terceiros inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        /// <summary>
        /// Same S|N check; SaiFornec is the column selected by fato "SF" in GetCombo.
        /// </summary>
        public static string ConsistirSaiFornec(string x)
        {
            string strRetorno = "";
            //Verificar SaiFornec
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída de fornecedor inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirSaiCliente(string x)
        {
            string strRetorno = "";
            //Verificar SaiCliente
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída de cliente inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirSaiTransf(string x)
        {
            string strRetorno = "";
            //Verificar SaiTransf
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída por transferência inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirSaiInterna(string x)
        {
            string strRetorno = "";
            //Verificar SaiInterna
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída interna inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirSaiConsignacao(string x)
        {
            string strRetorno = "";
            //Verificar SaiConsignacao
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída por consignacao inválido. " + x + Environment.NewLine;

            return strRetorno;
        }
        public static string ConsistirSaiMatTerceiros(string x)
        {
            string strRetorno = "";
            //Verificar SaiMatTerceiros
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                strRetorno = "Indicador de saída de material de terceiros inválido. " + x + Environment.NewLine;

            return strRetorno;
        }

        /// <summary>
        /// Builds a list of all CFOPs ordered by Codigo and fills it into a new DataSet through
        /// PesquisaDAL.Pesquisar. Both columns are right-trimmed, so a Codigo stored as "5102  "
        /// with Descricao "Venda" gives Nome "5102 Venda" and Codigo "5102".
        /// </summary>
        public static System.Data.DataSet GetCombo()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            PesquisaDAL.Pesquisar("" +
                " select " +
                "   (rtrim(Codigo) + ' ' + rtrim(Descricao)) as Nome, " +
                "   rtrim(Codigo) as Codigo " +
                " from CFOP " +
                " order by Codigo ", ds);

            return ds;
        }

        /// <summary>
        /// Same kind of list, filtered by Dentro and optionally by one flag chosen by fato. Unlike
        /// the overload above, Codigo and Descricao are not right-trimmed, so padding stays in both
        /// columns and inside Nome.
        /// </summary>
        public static System.Data.DataSet GetCombo(string fato, string dentro)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string sSql;
            sSql = "";
            sSql = sSql + " select ";
            sSql = sSql + "   (Codigo + ' ' + Descricao) as Nome, ";
            sSql = sSql + "   Codigo as Codigo ";
            sSql = sSql + " from CFOP ";
            // dentro is trimmed and its single quotes are doubled so the value stays inside one
            // SQL string literal; a null dentro throws NullReferenceException.
            sSql = sSql + " where Dentro = '" + dentro.Trim().Replace("'", "''") + "' ";

            // At most one of these eight codes matches: fato "SC" with dentro "N" gives where
            // Dentro = 'N' and SaiCliente = 'S'. Any other fato, including "", adds no flag
            // filter, and a null fato throws NullReferenceException.
            if (fato.Equals("EF")) sSql += "  and EntFornec = 'S' ";
            if (fato.Equals("EC")) sSql += "  and EntCliente = 'S' ";
            if (fato.Equals("EI")) sSql += "  and EntInterna = 'S' ";
            if (fato.Equals("ET")) sSql += "  and EntTransf = 'S' ";
            if (fato.Equals("SF")) sSql += "  and SaiFornec = 'S' ";
            if (fato.Equals("SC")) sSql += "  and SaiCliente = 'S' ";
            if (fato.Equals("SI")) sSql += "  and SaiInterna = 'S' ";
            if (fato.Equals("ST")) sSql += "  and SaiTransf = 'S' ";
            
            // The order by is appended after all filters, so it must stay last in the statement.
            sSql = sSql + " order by Codigo ";
            PesquisaDAL.Pesquisar(sSql, ds);
            return ds;
        }

        /// <summary>
        /// Returns only the query text, with no where or order by clause; the caller is the one
        /// that runs it.
        /// </summary>
        public static string GetQueryF1()
        {
            string strRetorno;
            strRetorno = "";
            strRetorno = strRetorno + " select Codigo, Nome from CFOP ";
            return strRetorno;
        }

        /// <summary>
        /// Returns a fixed value; as an instance method it is reached only through a CFOPDAL
        /// object, unlike the static members.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        /// <summary>
        /// Returns a fixed identifier to callers; nothing in this class reads it.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmCFOPs";
        }

        /// <summary>
        /// Same text as the table name and the entity name passed to LogDAL.Incluir.
        /// </summary>
        public static string GetNome()
        {
            return "CFOP";
        }

        private static void Parametrizar(SqlCommand comando, Modelo.Cadastro.CFOP local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@ContraPartida", local.ContraPartida));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@NomeExtenso", local.NomeExtenso));
            comando.Parameters.Add(new SqlParameter("@Bonificacao", local.Bonificacao));
            comando.Parameters.Add(new SqlParameter("@Dentro", local.Dentro));
            comando.Parameters.Add(new SqlParameter("@Alteravel", local.Alteravel));
            comando.Parameters.Add(new SqlParameter("@EntSai", local.EntSai));
            comando.Parameters.Add(new SqlParameter("@Destinacao", local.Destinacao));
            comando.Parameters.Add(new SqlParameter("@Descricao", local.Descricao));
            comando.Parameters.Add(new SqlParameter("@EntFornec", local.EntFornec));
            comando.Parameters.Add(new SqlParameter("@EntCliente", local.EntCliente));
            comando.Parameters.Add(new SqlParameter("@EntTransf", local.EntTransf));
            comando.Parameters.Add(new SqlParameter("@EntInterna", local.EntInterna));
            comando.Parameters.Add(new SqlParameter("@EntProd", local.EntProd));
            comando.Parameters.Add(new SqlParameter("@EntConsignacao", local.EntConsignacao));
            comando.Parameters.Add(new SqlParameter("@EntMatTerceiros", local.EntMatTerceiros));
            comando.Parameters.Add(new SqlParameter("@SaiFornec", local.SaiFornec));
            comando.Parameters.Add(new SqlParameter("@SaiCliente", local.SaiCliente));
            comando.Parameters.Add(new SqlParameter("@SaiTransf", local.SaiTransf));
            comando.Parameters.Add(new SqlParameter("@SaiInterna", local.SaiInterna));
            comando.Parameters.Add(new SqlParameter("@SaiProd", local.SaiProd));
            comando.Parameters.Add(new SqlParameter("@SaiConsignacao", local.SaiConsignacao));
            comando.Parameters.Add(new SqlParameter("@SaiMatTerceiros", local.SaiMatTerceiros));
            // An empty Texto is written as NULL and Ler turns NULL back into "", so "" survives a
            // save and a load unchanged. A null Texto throws NullReferenceException at this
            // Equals.
            if (local.Texto.Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@Texto", System.DBNull.Value));
            } else
            {
                comando.Parameters.Add(new SqlParameter("@Texto", local.Texto));
            }
        }
    }
}
