/*
 * Keeps CNAB collection contracts in the CNABContratos table and their numbered variables in
 * CNABVariaveis. Ler loads a contract and copies each variable's Constante into a typed property
 * chosen by its Campo number. Incluir first builds and saves a 20-field layout through
 * CriarLayout, then inserts the contract header, and Editar rewrites the variable rows. Alterar
 * updates the header and then calls Editar, and Excluir removes the variables before the contract.
 * Every write runs inside a ReadCommitted TransactionScope with a 60-second timeout, so nested
 * calls join the caller's transaction. The Consistir methods return error text, where an empty
 * string means valid, and callers branch on that convention throughout.
 */
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Modelo.Financeiro;
using Persistencia.Cadastro;
using Servico;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// The readers, the existence check and the numeric-setting checks are static. The writes and
    /// the header and variable checks are instance methods, because Incluir and Alterar call
    /// Consistir and Editar through this.
    /// </summary>
    public class CNABContratoDAL
    {
        /// <summary>
        /// Fills the given contract in place from the database and returns "" when it is found, or
        /// an error message when no row matches Filial and Codigo. Database failures are rethrown
        /// as a plain Exception whose message keeps only the inner message, prefixed with the class
        /// name.
        /// </summary>
        public static string Ler(CNABContrato local)
        {
            string msgErro = "";
            // The reader is declared outside the try block so the finally block can close
            // whichever reader is open at that moment, the header reader or the variable reader.
            SqlDataReader reader = null;
            using (var cnx = new SqlConnection(Parametro.Conexao))
            {
                cnx.Open();
                var cmd = cnx.CreateCommand();
                cmd.Connection = cnx;
                try
                {
                    string cmdText = "";
                    cmdText += " select top 1 ";
                    cmdText += " CNABContratos.Filial, ";
                    cmdText += " CNABContratos.Codigo, ";
                    cmdText += " coalesce(CNABContratos.Nome, ' ') as Nome,";
                    cmdText += " coalesce(CNABContratos.Layout, ' ') as Layout, ";
                    cmdText += " coalesce(CNABContratos.Banco, ' ') as Banco, ";
                    cmdText += " coalesce(CNABContratos.Portador, ' ') as Portador, ";
                    cmdText += " coalesce(CNABContratos.Observacao, ' ') as Observacao ";
                    cmdText += "from CNABContratos ";
                    cmdText += "where CNABContratos.Filial = @Filial ";
                    cmdText += "  and CNABContratos.Codigo = @Codigo ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Clear();
                    // The keys are trimmed only for this header lookup; the variable query below
                    // uses the values read back from the row instead.
                    cmd.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                    reader = cmd.ExecuteReader();
                    // Stays false when the top 1 query returns no row, and that case becomes the
                    // "Não Existe" message rather than an exception.
                    bool existe = false;
                    while (reader.Read())
                    {
                        existe = true;
                        // These assignments overwrite the caller's key fields with the stored
                        // values. The variable query then uses the stored values, including any
                        // padding they have, so it matches CNABVariaveis rows on exactly what was
                        // saved.
                        local.Filial.Codigo = reader["Filial"].ToString();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Layout = reader["Layout"].ToString();
                        local.CodBanco = reader["Banco"].ToString();
                        local.CodCarteira = reader["Portador"].ToString();
                        local.Observacoes = reader["Observacao"].ToString();
                        // The same command object is reused for the second query, so its text and
                        // parameters are replaced completely before it runs again.
                        cmdText = "";
                        cmdText += " select ";
                        cmdText += " CNABVariaveis.Filial, ";
                        cmdText += " CNABVariaveis.CodigoContrato, ";
                        cmdText += " CNABVariaveis.CodigoLayout as Layout,";
                        cmdText += " CNABVariaveis.Tipo, ";
                        // A null Campo is read as 1, so such a row is treated as the agency field
                        // by the mapping below.
                        cmdText += " coalesce(CNABVariaveis.Campo, 1) as Campo, ";
                        // The description is not stored with the variable. It is looked up from
                        // the layout definition that has the same layout code, Tipo and Campo, and
                        // becomes a single space when no definition matches.
                        cmdText += " coalesce((select top 1 CNABLayoutesDef.Descricao  ";
                        cmdText += "           from CNABLayoutesDef  ";
                        cmdText += "           where CNABLayoutesDef.Codigo = CNABVariaveis.CodigoLayout ";
                        cmdText += "             and CNABLayoutesDef.Tipo   = CNABVariaveis.Tipo ";
                        cmdText += "             and CNABLayoutesDef.Campo  = CNABVariaveis.Campo ";
                        cmdText += "          ), ' ') as Descricao, ";
                        cmdText += " coalesce(CNABVariaveis.Constante, ' ') as Constante, ";
                        cmdText += " coalesce(CNABVariaveis.Alteravel, 'N') as Alteravel ";

                        cmdText += "from CNABVariaveis ";

                        cmdText += "where CNABVariaveis.Filial = @Filial ";
                        cmdText += "  and CNABVariaveis.CodigoContrato = @Codigo ";
                        // Ordering by Campo means that when two rows share a Campo number, the one
                        // read last sets the mapped property.
                        cmdText += " order by CNABVariaveis.Campo ";
                        cmd.CommandText = cmdText;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo));
                        cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        // The header reader must be closed before the second ExecuteReader,
                        // because a SqlConnection without multiple active result sets allows only
                        // one open reader. After the inner loop, the outer while calls Read on the
                        // exhausted variable reader, gets false, and ends. The top 1 query also
                        // yields at most one header row.
                        if (reader != null)
                            reader.Close();
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            CNABVariavel variavel = new CNABVariavel();
                            variavel.CodFilial = reader["Filial"].ToString();
                            variavel.CodContrato = reader["CodigoContrato"].ToString();
                            variavel.CodLayout = reader["Layout"].ToString();
                            variavel.Tipo = reader["Tipo"].ToString();
                            // Campo travels through its string form, so ToString and decimal.Parse
                            // both use the current culture.
                            variavel.Campo = decimal.Parse(reader["Campo"].ToString());
                            variavel.Constante = reader["Constante"].ToString();
                            variavel.FlagAlteravel = reader["Alteravel"].ToString();
                            variavel.Descricao = reader["Descricao"].ToString();

                            // The list is appended to without being cleared. Loading the same
                            // object twice therefore lists each variable twice, while the mapped
                            // properties simply take the later values.
                            local.Variaveis.Add(variavel);
                            // Each Campo number from 0 to 19 selects one property, matching the
                            // numbering that CriarLayout writes. For example, a row with Campo 3
                            // and Constante "12345" sets Conta to "12345". A Campo outside 0 to 19
                            // is kept in Variaveis but sets no property.
                            if (variavel.Campo == 0) local.ContratoBanco = variavel.Constante;
                            if (variavel.Campo == 1) local.Agencia = variavel.Constante;
                            if (variavel.Campo == 2) local.DigitoAgencia = variavel.Constante;
                            if (variavel.Campo == 3) local.Conta = variavel.Constante;
                            if (variavel.Campo == 4) local.DigitoConta = variavel.Constante;
                            if (variavel.Campo == 5) local.CarteiraPadrao = variavel.Constante;
                            if (variavel.Campo == 6) local.VariacaoCarteiraPadrao = variavel.Constante;
                            // Fields 7, 8, 9, 13, 14, 15 and 19 are parsed with decimal.Parse. A
                            // blank constant, such as the single space that coalesce produces for
                            // a null, throws FormatException, which reaches the caller as the
                            // wrapped read-failure exception. Field 15 created by CriarLayout
                            // holds "400" and parses to 400.
                            if (variavel.Campo == 7) local.TipoCarteiraPadrao = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 8) local.TipoFormaCadastramento = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 9) local.TipoImpressao = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 10) local.CodCliente = variavel.Constante;
                            if (variavel.Campo == 11) local.CodClienteDV = variavel.Constante;
                            if (variavel.Campo == 12) local.CodTransmissao = variavel.Constante;
                            if (variavel.Campo == 13) local.PercentualMulta = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 14) local.PercentualMora = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 15) local.LayoutRemessa = decimal.Parse(variavel.Constante);
                            if (variavel.Campo == 16) local.Instrucao01 = variavel.Constante;
                            if (variavel.Campo == 17) local.Instrucao02 = variavel.Constante;
                            if (variavel.Campo == 18) local.Instrucao03 = variavel.Constante;
                            if (variavel.Campo == 19) local.DiasProtesto = decimal.Parse(variavel.Constante);
                        }
                    }
                    if (!existe)
                    {
                        msgErro = "Não Existe o Contrato CNAB ";
                    }
                }
                catch (System.Exception e)
                {

                    // The original exception object is not passed on; only its Message text is
                    // kept in the new exception.
                    throw new System.Exception("CNABContratoDAL - Falha na leitura de contrato CNAB. \n" + e.Message);
                }
                finally
                {
                    // Closing here also covers the path where an exception left a reader open. The
                    // using block then disposes the connection after it has been closed.
                    if (reader != null) reader.Close();
                    if (cnx != null)
                    {
                        cnx.Close();
                    }
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Replaces the contract's in-memory variables with one variable per definition of the
        /// layout named in local.Layout. Nothing is written to the database, so Editar is needed to
        /// persist the result.
        /// </summary>
        public static string PopularVariaveis(CNABContrato local)
        {
            string msgErro = "";
            SqlDataReader reader = null;
            using (var cnx = new SqlConnection(Parametro.Conexao))
            {
                cnx.Open();
                var cmd = cnx.CreateCommand();
                cmd.Connection = cnx;
                try
                {
                    CNABLayout layout = new CNABLayout();
                    layout.Codigo = local.Layout;
                    // CNABLayoutDAL.Ler fills layout.Definicoes. Only an empty return is treated
                    // as success; otherwise that message is returned unchanged and the existing
                    // variables are left untouched.
                    msgErro = CNABLayoutDAL.Ler(layout);
                    if (msgErro.Equals(""))
                    {
                        // Clearing happens only after the layout loaded, so a failed lookup keeps
                        // the current list.
                        local.Variaveis.Clear();
                        foreach (CNABLayoutDef def in layout.Definicoes)
                        {
                            CNABVariavel variavel = new CNABVariavel();

                            variavel.CodFilial = local.Filial.Codigo;
                            variavel.CodContrato = local.Codigo;
                            variavel.CodLayout = local.Layout;
                            variavel.Tipo = def.Tipo;
                            variavel.Campo = def.Campo;
                            variavel.Constante = def.Constante;
                            // Variables copied from a layout all start marked "N" for Alteravel,
                            // and each takes the definition's own Constante as its starting value.
                            variavel.FlagAlteravel = "N";
                            variavel.Descricao = def.Descricao;
                            local.Variaveis.Add(variavel);
                        }
                    }
                }
                catch (System.Exception e)
                {

                    throw new System.Exception("CNABContratoDAL - Falha na população de variáveis de contrato CNAB. \n" + e.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (cnx != null)
                    {
                        cnx.Close();
                    }
                }
                return msgErro;
            }
        }
        /// <summary>
        /// A fast existence test that returns "" when at least one contract matches the branch and
        /// code, and a message when the count is 0. The inverted convention matters to callers:
        /// Incluir treats "" as a duplicate, while Alterar and Excluir treat a non-empty result as
        /// missing.
        /// </summary>
        public static string Ler(string filial, string codigo)
        {
            string msgErro = "";
            using (var cnx = new SqlConnection(Parametro.Conexao))
            {
                cnx.Open();
                var cmd = cnx.CreateCommand();
                cmd.Connection = cnx;
                try
                {
                    cmd.CommandText = "select count(*) from CNABContratos where Filial = @CodFilial and Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", filial));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) comes back from SQL Server as an int, so the direct cast is exact.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        msgErro = "Não existe o contrato CNAB ";
                    }
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("CNABContratoDAL - Falha na leitura rápida de contrato de CNAB. \n" + e.Message);
                }
                finally
                {
                    if (cnx != null)
                    {
                        cnx.Close();
                    }
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Creates the contract, its layout and its variables in one transaction. Validation errors
        /// and duplicates throw before any transaction is opened. A layout error is returned as
        /// text, while a database failure is thrown.
        /// </summary>
        public string Incluir(CNABContrato contrato)
        {
            string msgErro = "";
            msgErro = Consistir(contrato);
            if (!msgErro.Equals(""))
            {
                throw new System.Exception("CNABContratoDAL - Erros detectados na inclusão de contrato CNAB. \n" + msgErro);
            }
            // An empty result from Ler means the row already exists, so the insert is refused.
            if (Ler(contrato.Filial.Codigo, contrato.Codigo).Equals(""))
            {
                throw new System.Exception("CNABContratoDAL - Já existe o contrato a ser incluído.");
            }
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = System.TimeSpan.FromSeconds(60);
            // TransactionScopeOption.Required joins any ambient transaction, and the connection
            // opened inside the scope enlists in it. If the scope is disposed without Complete,
            // every write made under it, including those from CriarLayout and Editar, is rolled
            // back.
            using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection cnx = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = cnx.CreateCommand())
            {
                cnx.Open();
                try
                {
                    // The layout must exist before the contract refers to it. Returning early
                    // leaves the scope incomplete, so the layout insert is discarded as well.
                    msgErro = CriarLayout(contrato);
                    if (!msgErro.Equals("")) return msgErro;
                    // The same "<code>V8" formula CriarLayout uses for the layout's Codigo, so the
                    // header and every variable Editar writes point at the layout just created.
                    // For example, code " AB1 " becomes "AB1V8".
                    contrato.Layout = contrato.Codigo.Trim() + "V8";
                    string cmdText = "";
                    cmdText += "  insert into CNABContratos ( ";
                    cmdText += "  Empresa, ";
                    cmdText += "  Filial, ";
                    cmdText += "  Codigo, ";
                    cmdText += "  Nome, ";
                    cmdText += "  Layout, ";
                    cmdText += "  Banco, ";
                    cmdText += "  Portador, ";
                    cmdText += "  Observacao, ";
                    cmdText += "  Edicao, ";
                    cmdText += "  Operador ";
                    cmdText += "  ) Values ( ";
                    // Empresa is always written as the literal '001'; it is not taken from the
                    // contract.
                    cmdText += " '001', ";
                    cmdText += " @CodFilial, ";
                    cmdText += " @Codigo, ";
                    cmdText += " @Nome, ";
                    cmdText += " @Layout, ";
                    cmdText += " @Banco, ";
                    cmdText += " @Portador, ";
                    cmdText += " @Observacao, ";
                    cmdText += " @Edicao, ";
                    cmdText += " @Operador ";
                    cmdText += " ) ";
                    cmd.CommandText = cmdText;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", contrato.Filial.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Nome", contrato.Nome));
                    cmd.Parameters.Add(new SqlParameter("@Layout", contrato.Layout));
                    cmd.Parameters.Add(new SqlParameter("@Banco", contrato.CodBanco));
                    cmd.Parameters.Add(new SqlParameter("@Portador", contrato.CodCarteira));
                    cmd.Parameters.Add(new SqlParameter("@Observacao", contrato.Observacoes));
                    // The edit stamp is a 16-character string built from the local clock, running
                    // from the year down to hundredths of a second, with no separators.
                    cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    // A null operator is sent as DBNull because an SqlParameter whose Value is
                    // null counts as not supplied, and the command would then fail.
                    cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));
                    cmd.ExecuteNonQuery();
                    // Editar opens its own Required scope, which joins this transaction. Its inner
                    // Complete only votes, so the variable rows commit only when this scope
                    // completes.
                    this.Editar(contrato);
                    LogDAL.Incluir(Comum.CodOperador, "CNABContrato", contrato.Codigo, "INCL", contrato.Codigo);
                    // Complete is reached only after the header, the variables and the log call
                    // have all succeeded; any exception before it leaves everything uncommitted.
                    tx.Complete();
                }
                catch (System.Exception e)
                {

                    throw new System.Exception("CNABContratoDAL - Falha na inclusão de contrato CNAB. \n" + e.Message);
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Updates the header and rewrites all variables of an existing contract. It throws when
        /// validation fails or when the contract does not exist, and returns "" on success.
        /// </summary>
        public string Alterar(CNABContrato local)
        {
            string msgErro = "";
            msgErro = Consistir(local);
            if (!msgErro.Equals(""))
            {
                throw new System.Exception("CNABContratoDAL - Erros detectados na alteração de contrato CNAB. \n" + msgErro);
            }
            // A non-empty result from Ler means no row matched, so there is nothing to update.
            if (!Ler(local.Filial.Codigo, local.Codigo).Equals(""))
            {
                throw new System.Exception("CNABContratoDAL - Não existe o contrato a ser alterado.");
            }
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = System.TimeSpan.FromSeconds(60);
            using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection cnx = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = cnx.CreateCommand())
            {
                cnx.Open();
                try
                {
                    string cmdText = "";
                    // Layout is not part of the update, so the contract stays linked to its
                    // layout. Editar still writes local.Layout into every variable row, so that
                    // property must already hold the stored layout code.
                    cmdText += " update CNABContratos set ";
                    cmdText += "  Nome = @Nome, ";
                    cmdText += "  Banco = @Banco, ";
                    cmdText += "  Portador = @Portador, ";
                    cmdText += "  Observacao = @Observacao, ";
                    cmdText += "  Edicao = @Edicao, ";
                    cmdText += "  Operador = @Operador ";
                    cmdText += " where Filial = @CodFilial ";
                    cmdText += "   and Codigo = @Codigo ";
                    cmd.CommandText = cmdText;
                    cmd.Connection = cnx;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", local.Filial.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                    cmd.Parameters.Add(new SqlParameter("@Banco", local.CodBanco));
                    cmd.Parameters.Add(new SqlParameter("@Portador", local.CodCarteira));
                    cmd.Parameters.Add(new SqlParameter("@Observacao", local.Observacoes));
                    cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));
                    cmd.ExecuteNonQuery();
                    // Rewrites all variable rows from local.Variaveis within the same transaction
                    // as the header update.
                    this.Editar(local);
                    LogDAL.Incluir(Comum.CodOperador, "CNABContrato", local.Codigo, "ALTE", local.Codigo);
                    tx.Complete();
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("CNABContratoDAL - Falha na alteração de contrato CNAB. \n" + e.Message);
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Unlike Incluir and Alterar, a missing contract is reported as a returned message rather
        /// than an exception. Database failures are still thrown.
        /// </summary>
        public string Excluir(CNABContrato local)
        {
            string msgErro = "";
            if (!Ler(local.Filial.Codigo, local.Codigo).Equals(""))
            {
                return "Não existe o contrato CNAB para excluir.";
            }
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = System.TimeSpan.FromSeconds(60);
            using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection cnx = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = cnx.CreateCommand())
            {
                cnx.Open();
                try
                {
                    // Variables go first, in the same transaction, so no CNABVariaveis rows remain
                    // for a contract whose header has been deleted. If either delete fails, both
                    // are rolled back.
                    cmd.CommandText = " delete from CNABVariaveis where Filial = @CodFilial and CodigoContrato = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", local.Filial.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = " delete from CNABContratos where Filial = @CodFilial and Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", local.Filial.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cmd.ExecuteNonQuery();
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CNABContrato", local.Codigo, "EXCL", local.Codigo);
                    tx.Complete();
                }
                catch (System.Exception e)
                {

                    throw new System.Exception("CNABContratoDAL - Falha na exclusão de contrato CNAB. \n" + e.Message);
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Replaces the stored variables with exactly the contents of contrato.Variaveis. An empty
        /// list therefore leaves the contract with no variable rows. When it is called alone, this
        /// method commits its own transaction.
        /// </summary>
        public string Editar(CNABContrato contrato)
        {
            string msgErro = "";
            var options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = System.TimeSpan.FromSeconds(60);
            using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection cnx = new SqlConnection(Parametro.Conexao))
            using (SqlCommand cmd = cnx.CreateCommand())
            {
                cnx.Open();
                try
                {
                    // Deleting first and then reinserting means the stored set matches the list
                    // even when items were removed or renumbered. Duplicate Campo values in the
                    // list are inserted as separate rows.
                    cmd.CommandText = " delete from CNABVariaveis where Filial = @CodFilial and CodigoContrato = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@CodFilial", contrato.Filial.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Codigo", contrato.Codigo));
                    cmd.ExecuteNonQuery();

                    foreach (CNABVariavel variavel in contrato.Variaveis)
                    {

                        string cmdText = "";
                        cmdText += "  insert into CNABVariaveis ( ";
                        cmdText += "  Empresa, ";
                        cmdText += "  Filial, ";
                        cmdText += "  CodigoContrato, ";
                        cmdText += "  CodigoLayout, ";
                        cmdText += "  Tipo, ";
                        cmdText += "  Campo, ";
                        cmdText += "  Constante, ";
                        cmdText += "  Alteravel, ";
                        cmdText += "  Edicao, ";
                        cmdText += "  Operador ";
                        cmdText += "  ) Values ( ";
                        cmdText += " '001', ";
                        cmdText += " @Filial, ";
                        cmdText += " @CodigoContrato, ";
                        cmdText += " @CodigoLayout, ";
                        cmdText += " @Tipo, ";
                        cmdText += " @Campo, ";
                        cmdText += " @Constante, ";
                        cmdText += " @Alteravel, ";
                        cmdText += " @Edicao, ";
                        cmdText += " @Operador ";
                        cmdText += " ) ";
                        cmd.CommandText = cmdText;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Filial", contrato.Filial.Codigo));
                        cmd.Parameters.Add(new SqlParameter("@CodigoContrato", contrato.Codigo));
                        // The layout code comes from the contract, not from variavel.CodLayout, so
                        // every row gets the contract's current layout.
                        cmd.Parameters.Add(new SqlParameter("@CodigoLayout", contrato.Layout));
                        cmd.Parameters.Add(new SqlParameter("@Tipo", variavel.Tipo));
                        cmd.Parameters.Add(new SqlParameter("@Campo", variavel.Campo));
                        cmd.Parameters.Add(new SqlParameter("@Constante", variavel.Constante));
                        cmd.Parameters.Add(new SqlParameter("@Alteravel", variavel.FlagAlteravel));
                        // The statement text has no @Descricao placeholder, so this value is not
                        // written to CNABVariaveis; Ler rebuilds descriptions from CNABLayoutesDef
                        // instead.
                        cmd.Parameters.Add(new SqlParameter("@Descricao", variavel.Descricao));
                        cmd.Parameters.Add(new SqlParameter("@Edicao", System.DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? System.DBNull.Value));
                        cmd.ExecuteNonQuery();
                    }
                    // When Editar runs inside Incluir or Alterar, this Complete does not commit
                    // anything by itself; the outer scope decides the outcome.
                    tx.Complete();
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("CNABContratoDAL - Falha na edição variáveis de contrato CNAB. \n" + e.Message);
                }
                return msgErro;
            }
        }
        /// <summary>
        /// Collects every header error into one string, with each message ending in a newline, so
        /// the caller sees all the problems at once. An empty result means the contract is
        /// acceptable.
        /// </summary>
        public string Consistir(CNABContrato local)
        {
            string msgErro = "";
            msgErro += ConsistirFilial(local.Filial.Codigo);
            msgErro += ConsistirCodigo(local.Codigo);
            msgErro += ConsistirNome(local.Nome);
            msgErro += ConsistirBanco(local.CodBanco);
            msgErro += ConsistirCarteira(local.CodCarteira);
            msgErro += ConsistirObservacao(local.Observacoes);

            // Variables are checked only when the header is clean, so a bad header hides any
            // variable errors until it is corrected.
            if (msgErro.Equals(""))
            {
                for (int i = 0; i < local.Variaveis.Count; i++)
                {
                    // Each variable contributes up to two messages, one for Campo and one for
                    // Constante. Tipo and Alteravel are not checked on this path.
                    msgErro += ConsistirCampo(local.Variaveis[i].Campo.ToString());
                    msgErro += ConsistirConstante(local.Variaveis[i].Constante);
                }
            }
            return msgErro;
        }
        /// <summary>
        /// A branch is valid when FilialDAL.Consistir returns "". The rejected value is echoed back
        /// in the message.
        /// </summary>
        public string ConsistirFilial(string x)
        {
            string msgErro = "";
            if (!FilialDAL.Consistir(x).Equals(""))
            {
                msgErro = "Filial inválida. " + x + System.Environment.NewLine;
            }
            return msgErro;
        }
        /// <summary>
        /// Checks the code after Util.LimparCaracteres has processed it, and the message shows the
        /// processed value rather than the original.
        /// </summary>
        public string ConsistirCodigo(string codigo)
        {
            string msgErro = "";
            codigo = Util.LimparCaracteres(codigo);
            // A code must be 1 to 6 characters long, not a single space, and must not sort after
            // "z" under the culture-aware CompareTo. For example, "AB1" passes, "ABCDEFG" fails on
            // length, and "zz" fails because it sorts after "z".
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                msgErro = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return msgErro;
        }
        public string ConsistirNome(string x)
        {
            string msgErro = "";
            // The name is checked by Util.ConsistirAlfa with a size of 40, and any non-empty
            // result is replaced by a single generic message.
            if (!Util.ConsistirAlfa(x, 40).Equals("")) msgErro = "Nome inválido. " + x + System.Environment.NewLine;
            return msgErro;
        }
        /// <summary>
        /// The layout code is valid when CNABLayoutDAL.Ler, given only the code, returns "".
        /// </summary>
        public string ConsistirLayout(string x)
        {
            string msgErro = "";
            if (!CNABLayoutDAL.Ler(x).Equals(""))
            {
                msgErro = "Layout inválida. " + x + System.Environment.NewLine;
            }
            return msgErro;
        }
        public string ConsistirBanco(string x)
        {
            string msgErro = "";
            if (!BancoDAL.Consistir(x).Equals(""))
            {
                msgErro = "Banco inválido. " + x + System.Environment.NewLine;
            }
            return msgErro;
        }
        public string ConsistirCarteira(string x)
        {
            string msgErro = "";
            if (!CarteiraDAL.Consistir(x).Equals(""))
            {
                msgErro = "Carteira inválida. " + x + System.Environment.NewLine;
            }
            return msgErro;
        }
        /// <summary>
        /// The same pattern as the name check, but with a size of 250. Any detail from Util is
        /// discarded in favour of one fixed message.
        /// </summary>
        public string ConsistirObservacao(string x)
        {
            string msgErro = Util.ConsistirAlfa(x, 250);
            if (!msgErro.Equals("")) msgErro = "Observação inválida. " + x + System.Environment.NewLine;
            return msgErro;
        }
        public string ConsistirCampo(string x)
        {
            // The Campo text is checked by Util.ConsistirNum with the arguments 0, 0m and 20m. The
            // numbers 0 to 19 produced by CriarLayout are the values the Ler mapping understands.
            string msgErro = Util.ConsistirNum(x, 0, 0m, 20m);
            if (!msgErro.Equals(""))
            {
                msgErro = "Campo em variável inválido. " + x + System.Environment.NewLine;
            }
            return msgErro;
        }
        public string ConsistirTipo(string x)
        {
            // The type is accepted only if Util.ConsistirFaixa finds it in
            // CNABVariavel.TiposValidos.
            string msgErro = Util.ConsistirFaixa(x, CNABVariavel.TiposValidos);
            if (!msgErro.Equals("")) msgErro = "Tipo em variável inválido. " + x + System.Environment.NewLine;
            return msgErro;
        }
        public string ConsistirConstante(string x)
        {
            // Uses the blank-accepting variant with a size of 50, because many variables created
            // by CriarLayout carry no constant.
            string msgErro = Util.ConsistirAlfaBranco(x, 50);
            if (!msgErro.Equals("")) msgErro = "Constante em variável inválida. " + x + System.Environment.NewLine;
            return msgErro;
        }
        public string ConsistirAlteravel(string x)
        {
            // The Alteravel flag is checked against CNABVariavel.FlagsAlteraveisValidos;
            // PopularVariaveis always sets it to "N".
            string msgErro = Util.ConsistirFaixa(x, CNABVariavel.FlagsAlteraveisValidos);
            if (!msgErro.Equals("")) msgErro = "Indicador de alterável em variável inválido. " + x + System.Environment.NewLine;
            return msgErro;
        }
        /// <summary>
        /// These static checks reject only 0. Any other integer, negative values included, returns
        /// "".
        /// </summary>
        public static string ConsistirTipoCarteira(int tipoFormaCarteira)
        {
            string msgErro = "";
            if (tipoFormaCarteira.Equals(0))
            {
                msgErro = "Tipo de Carteira Padrão inválido.";
            }
            return msgErro;

        }
        public static string ConsistirTipoFormaCadastramento(int tipoFormaCadastramento)
        {
            string msgErro = "";
            if (tipoFormaCadastramento.Equals(0))
            {
                msgErro = "Tipo de Forma de Cadastramento inválido.";
            }
            return msgErro;
        }
        public static string ConsistirTipoImpressao(int tipoImpressao)
        {
            string msgErro = "";
            if (tipoImpressao.Equals(0))
            {
                msgErro = "Tipo de Impressão inválido.";
            }
            return msgErro;

        }
        /// <summary>
        /// The message mentions 240 or 400, but the test itself rejects only 0, so 240, 400 or any
        /// other non-zero number passes.
        /// </summary>
        public static string ConsistirLayoute(int layoute)
        {
            string msgErro = "";
            if (layoute.Equals(0))
            {
                msgErro = "Tipo de Layoute inválido." + System.Environment.NewLine +
                          "O tipo do layoute dever ser 240 ou 400.";
            }
            return msgErro;

        }
        public static string ConsistirMora(string mora)
        {
            // Only the numeric format is checked, with 0 passed to Util.ConsistirNum. The message
            // tells the user to enter 0 when there is no late interest.
            string msgErro = Util.ConsistirNum(mora, 0);
            if (!msgErro.Equals(""))
                msgErro = "% de Juros de Mora informado em formato inválido." + System.Environment.NewLine +
                          "Informe 0 caso não haja Juros de Mora.";

            return msgErro;
        }
        public static string ConsistirMulta(string multa)
        {
            string msgErro = Util.ConsistirNum(multa, 0);
            if (!msgErro.Equals(""))
                msgErro = "% de Multa informado em formato inválido." + System.Environment.NewLine +
                          "Informe 0 caso não haja Multa.";

            return msgErro;
        }
        public static string ConsistirDiasprotesto(string dias)
        {
            // Checked the same way as mora and multa; the message asks for a whole number without
            // points or commas.
            string msgErro = Util.ConsistirNum(dias, 0);
            if (!msgErro.Equals(""))
                msgErro = "O número de Dias para Protesto deve ser informado sem pontos ou virgula." + System.Environment.NewLine +
                          "Informe 0 caso não haja Protesto.";

            return msgErro;
        }
        /// <summary>
        /// Returns a DataSet with Nome and Codigo for every contract in every branch, ordered by
        /// Codigo, filled by PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet dataSet = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                  "   Nome as Nome," +
                  "    Codigo as Codigo " +
                  " from CNABContratos " +
                  " order by Codigo "
                  , dataSet);
            return dataSet;
        }

        /// <summary>
        /// Cria o layout CNAB V8 do contrato.
        /// As variáveis do contrato (tabela CNABVariaveis) usam os campos:
        /// 0 - ContratoBanco,
        /// 1 - Agencia,
        /// 2 - DigitoAgencia,
        /// 3 - Conta,
        /// 4 - DigitoConta,
        /// 5 - CarteiraPadrao,
        /// 6 - VariacaoCarteiraPadrao,
        /// 7 - TipoCarteiraPadrao,
        /// 8 - TipoFormaCadastramento,
        /// 9 - TipoImpressao,
        /// 10 - CodCliente,
        /// 11 - CodClienteDV,
        /// 12 - CodTransmissao,
        /// 13 - PercentualMulta,
        /// 14 - PercentualMora,
        /// 15 - LayoutRemessa,
        /// 16 - Instrucao01,
        /// 17 - Instrucao02,
        /// 18 - Instrucao03,
        /// 19 - DiasProtesto
        /// </summary>
        public string CriarLayout(CNABContrato contrato)
        {
            // Returns the result of the layout insert, "" on success. Exceptions are rethrown with
            // only their message kept. Incluir relies on this being called inside its open
            // transaction scope.
            string msgErro = "";
            try
            {
                CNABLayoutDAL layoutDal = new CNABLayoutDAL();

                CNABLayout layout = new CNABLayout();
                // Must match the formula in Incluir, otherwise the contract and its variables
                // would point at a layout code that was never created.
                layout.Codigo = contrato.Codigo.Trim() + "V8";
                layout.Nome = contrato.Nome;
                //0 a 19 Totais 20
                for (int i = 0; i < 20; i++)
                {
                    CNABLayoutDef layoutDef = new CNABLayoutDef();
                    // All 20 definitions use type "D", and their Campo values run from 0 to 19 in
                    // loop order. The switch only sets descriptions and the few default constants.
                    layoutDef.Tipo = "D";
                    layoutDef.Campo = i;
                    switch (i)
                    {
                        case 0:
                            layoutDef.Descricao = "Contrato no Banco";
                            break;
                        case 1:
                            layoutDef.Descricao = "Agência";
                            break;
                        case 2:
                            layoutDef.Descricao = "Dígito da Agência";
                            break;
                        case 3:
                            layoutDef.Descricao = "Conta";
                            break;
                        case 4:
                            layoutDef.Descricao = "Dígito da Conta";
                            break;
                        case 5:
                            layoutDef.Descricao = "Carteira Padrão";
                            break;
                        case 6:
                            layoutDef.Descricao = "Variação da Carteira Padrão";
                            break;
                        case 7:
                            layoutDef.Descricao = "Tipo da Carteira Padrão";
                            break;
                        case 8:
                            layoutDef.Descricao = "Tipo Forma Cadastramento";
                            break;
                        case 9:
                            layoutDef.Descricao = "Tipo de Impressão";
                            break;
                        case 10:
                            layoutDef.Descricao = "Código da Empresa no Banco";
                            break;
                        case 11:
                            layoutDef.Descricao = "Dígito do Código do Cliente no Banco";
                            break;
                        case 12:
                            layoutDef.Descricao = "Código de Transmissão";
                            break;
                        case 13:
                            layoutDef.Descricao = "ContaPercentual de Multa";
                            // Fines, interest and protest days default to "0" so that the
                            // decimal.Parse calls in Ler succeed for them. Definitions without a
                            // case-specific constant keep whatever default CNABLayoutDef gives
                            // them.
                            layoutDef.Constante = 0.ToString();
                            break;
                        case 14:
                            layoutDef.Descricao = "Percentual de Mora";
                            layoutDef.Constante = 0.ToString();
                            break;
                        case 15:
                            layoutDef.Descricao = "Layout de Remessa";
                            // The remittance layout defaults to "400", which Ler parses into
                            // LayoutRemessa as 400.
                            layoutDef.Constante = "400";
                            break;
                        case 16:
                            layoutDef.Descricao = "Instrução 01";
                            break;
                        case 17:
                            layoutDef.Descricao = "Instrução 02";
                            break;
                        case 18:
                            layoutDef.Descricao = "Instrução 03";
                            break;
                        case 19:
                            layoutDef.Descricao = "Dias para Protesto";
                            layoutDef.Constante = 0.ToString();
                            break;
                    }
                    layout.Definicoes.Add(layoutDef);
                }
                // A non-empty message from CNABLayoutDAL.Incluir is passed up unchanged, and
                // Incluir then returns it without inserting the contract.
                msgErro = layoutDal.Incluir(layout);
            }
            catch (System.Exception e)
            {
                throw new System.Exception("CNABContratoDAL - Falha na criação de layout de contrato CNAB. \n" + e.Message);
            }
            return msgErro;
        }
    }
}
