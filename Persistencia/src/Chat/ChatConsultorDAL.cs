/*
 * Reads, validates, inserts, updates and deletes rows of the ChatConsultores table, mapping each
 * row to a Modelo.Chat.ChatConsultor that carries its operator code, e-mail, commercial-access
 * flag and vendor code. The write methods share one path: Consistir collects field errors, the
 * string-keyed Ler checks whether the code exists, and only then a TransactionScope wraps the SQL
 * statement together with a LogDAL entry. Lookups report "not found" through a returned message
 * and signal database failures by throwing, so callers treat an empty string as success. Each call
 * opens and closes its own connection from Parametro.Conexao, and the class keeps no fields
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Servico;


namespace Persistencia.Chat
{
    /// <summary>
    /// Static data-access methods for chat consultants; only the two size getters are instance
    /// members.
    /// </summary>
    public class ChatConsultorDAL
    {
        #region Ler
        /// <summary>
        /// Looks up a consultant by local.Codigo and fills the same object in place. Returns an
        /// empty string when a row was found and "Não existe o consultor. " otherwise, leaving the
        /// object's fields untouched when nothing matches. Query or reader failures are rethrown as
        /// a new Exception carrying the original message.
        /// </summary>
        public static string Ler(Modelo.Chat.ChatConsultor local)
        {
            // Declaração de variável
            string erro = "";
            // Declared outside the try so the finally block can close whichever reader was opened;
            // it stays null if ExecuteReader itself throws.
            SqlDataReader drLocal = null;
            // Define a conexão
            using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
            {
                // define conexão
                conTransacao.Open();
                // define comando 
                System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand();
                cmTransacao.Connection = conTransacao;
                try
                {
                    // Prepara a consulta da tabela
                    string stringSQL = " select top 1 ";
                    stringSQL += " Codigo, ";
                    stringSQL += " Nome, ";
                    stringSQL += " Operador, ";
                    stringSQL += " EMail, ";
                    stringSQL += " AcessoComercial, ";
                    stringSQL += " Vendedor ";
                    stringSQL += "   from ChatConsultores ";
                    stringSQL += "  where Codigo = @Codigo ";
                    cmTransacao.CommandText = stringSQL;
                    // The code is sent as a parameter and compared exactly as the caller gave it;
                    // only the string overload trims it first.
                    cmTransacao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    // Seleciona a tabela
                    drLocal = cmTransacao.ExecuteReader();
                    // Carrega a tabela
                    // Percorre o resultado da consulta
                    bool encontrou = false;
                    // Apenas um registro é esperado
                    while (drLocal.Read())
                    {
                        // top 1 limits the result to a single row, so this loop runs at most once
                        // and acts as an "if found" test.
                        encontrou = true;
                        local.Codigo = drLocal["Codigo"].ToString();
                        local.Nome = drLocal["Nome"].ToString();
                        // Writes into the nested Operador object, so local.Operador must already
                        // be an instance or this throws inside the try and is reported as a read
                        // failure.
                        local.Operador.Codigo = drLocal["Operador"].ToString();
                        // DBNull column values become empty strings through ToString, so null
                        // columns come back as "" rather than null.
                        local.EMail = drLocal["EMail"].ToString();
                        local.AcessoComercial = drLocal["AcessoComercial"].ToString();
                        local.CodVendedor = drLocal["Vendedor"].ToString();
                    }
                    // Se não encontrou
                    if (!encontrou)
                    {
                        // Not-found is a returned message, not an exception; Incluir, Alterar and
                        // Excluir rely on this to test whether a code exists.
                        erro = "Não existe o consultor. ";
                    }

                }
                catch (Exception ex)
                {
                    erro = "Falha";
                    // Erro leitura tabela
                    throw new Exception("ChatConsultorDAL - Falha na leitura de consultor. \n" + ex.Message);
                }
                finally
                {
                    // Fecha tabela
                    if (drLocal != null)
                    {
                        // The reader is closed before the connection; the surrounding using would
                        // dispose the connection in any case.
                        drLocal.Close();
                    }
                    // Fecha conexão
                    if (conTransacao != null)
                    {
                        conTransacao.Close();
                    }
                }
                // Retorno do resultado
                return erro;
            }
        }
        #endregion Ler

        #region Ler Chave
        /// <summary>
        /// Existence check by key used by the write methods. It builds a fresh ChatConsultor with
        /// the trimmed code and discards it, so the caller's object is never overwritten. Returns
        /// "" when the code exists. Example: Ler(" C01 ") searches for "C01".
        /// </summary>
        public static string Ler(string x)
        {
            // Declaração de variável
            string erro = "";
            // Instancia
            Modelo.Chat.ChatConsultor local = new Modelo.Chat.ChatConsultor();
            // Carrega chave
            local.Codigo = x.Trim();
            // Chama a rotina
            erro = ChatConsultorDAL.Ler(local);
            // Retorno da situação encontrada
            return erro;
        }
        #endregion Ler Chave


        #region LerOperador
        /// <summary>
        /// Finds the consultant linked to consultor.Operador.Codigo and fills the whole object from
        /// that row, including Codigo. Returns "" on success or "Não existe consultor para este
        /// operador. " when no consultant has that operator. SQL errors and other errors are
        /// wrapped with different messages, the SQL one including the server error number.
        /// </summary>
        public static string LerOperador(Modelo.Chat.ChatConsultor consultor)
        {
            // Declaração de variável
            string erro = "";
            // Define DataReader
            SqlDataReader drLocal = null;
            // Define a conexão
            using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
            {
                // define conexão
                conTransacao.Open();
                // define comando 
                System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand();
                cmTransacao.Connection = conTransacao;
                try
                {
                    // Prepara a consulta da tabela
                    string stringSQL = " select top 1 ";
                    stringSQL += " Codigo, ";
                    stringSQL += " Nome, ";
                    stringSQL += " Operador, ";
                    stringSQL += " EMail, ";
                    stringSQL += " AcessoComercial, ";
                    stringSQL += " Vendedor ";
                    stringSQL += " from ChatConsultores ";
                    // With top 1 and no order by, if several consultants share one operator the
                    // query does not fix which of them is returned.
                    stringSQL += " where Operador = @Operador ";
                    cmTransacao.CommandText = stringSQL;
                    // The operator code is bound as given, without trimming.
                    cmTransacao.Parameters.Add(new SqlParameter("@Operador", consultor.Operador.Codigo));

                    // Seleciona a tabela
                    drLocal = cmTransacao.ExecuteReader();
                    // Carrega a tabela
                    // Percorre o resultado da consulta
                    bool encontrou = false;
                    // Apenas um registro é esperado
                    while (drLocal.Read())
                    {
                        encontrou = true;
                        // Carrega o objeto
                        consultor.Codigo = drLocal["Codigo"].ToString();
                        consultor.Nome = drLocal["Nome"].ToString();
                        consultor.Operador.Codigo = drLocal["Operador"].ToString();
                        consultor.EMail = drLocal["EMail"].ToString();
                        consultor.AcessoComercial = drLocal["AcessoComercial"].ToString();
                        consultor.CodVendedor = drLocal["Vendedor"].ToString();
                    }
                    // Se não encontrou
                    if (!encontrou)
                    {
                        // Returned, not thrown, so a caller can tell "no consultant for this
                        // operator" apart from a database failure, which always throws.
                        erro = "Não existe consultor para este operador. ";
                    }

                }
                catch (SqlException ex)
                {
                    // SqlException is caught before the general Exception because C# rejects a
                    // more specific catch placed after a catch that already covers it.
                    erro = "Falha";
                    // Erro leitura tabela
                    throw new Exception("ChatConsultorDAL\n Ler Operador\n Falha na query. \n\n" +
                        ex.Number + " " + ex.Message);
                }
                catch (Exception ex1)
                {
                    erro = "Falha";
                    // Erro leitura tabela
                    throw new Exception("ChatConsultorDAL\n Ler \n Falha na leitura de operador. \n\n" + ex1.Message);
                }
                finally
                {
                    // Fecha tabela
                    if (drLocal != null)
                    {
                        drLocal.Close();
                    }
                    // Fecha conexão
                    if (conTransacao != null)
                    {
                        conTransacao.Close();
                    }
                }
                // Retorno do resultado
                return erro;
            }
        }
        #endregion LerOperador

        #region Incluir
        /// <summary>
        /// Inserts a new consultant: validates all fields, refuses an existing code, then writes
        /// the row and a log entry in one transaction. Ler returning "" means the code was found,
        /// and that case throws "already exists". Returns "" on success; every failure is thrown,
        /// with validation messages joined one per line.
        /// </summary>
        public static string Incluir(Modelo.Chat.ChatConsultor local)
        {
            // Declaração de variável
            string erro = Consistir(local);
            // Verifica se consistiu
            if (!erro.Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatConsultorDAL - Erros detectados.\n" +
                    erro);
            }
            // Verifica se já existe
            if (ChatConsultorDAL.Ler(local.Codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatConsultorDAL - Já existe o consultor.");
            }
            // Inicia a transação
            TransactionOptions optTransacao = new TransactionOptions();
            // Associa opções de transação - Nivel de bloqueio
            optTransacao.IsolationLevel =
                System.Transactions.IsolationLevel.ReadCommitted;
            // Associa opções de transação - Time out
            optTransacao.Timeout =
                TimeSpan.FromSeconds(
                60);
            // Abrindo nova area para transacao
            using (TransactionScope scoTransacao = new TransactionScope(
                    TransactionScopeOption.Required, optTransacao))
            {
                // Define a conexão                   
                using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
                {
                    // Define comando de acesso                       
                    using (System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand())
                    {
                        // Abre conexão
                        conTransacao.Open();
                        // The connection opened inside the TransactionScope enlists in it, and
                        // Complete is reached only after both the insert and the LogDAL call
                        // succeed; if either throws, the scope is disposed without Complete and
                        // the insert is rolled back. The Empresa column gets a fixed literal from
                        // the statement text, not a value from the model.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " insert into ChatConsultores " +
                               " (Codigo, Nome, Operador, EMail, AcessoComercial, Vendedor, Empresa) " +
                               " Values (@Codigo, @Nome, @Operador, @EMail, @Comercial, @Vendedor, '001' )";
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                            // Every value is trimmed before binding, so a null Nome, EMail,
                            // AcessoComercial or vendor code throws here and surfaces as an
                            // inclusion failure.
                            cmTransacao.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            // Only the operator's code is stored; Operador.Nome is not written.
                            cmTransacao.Parameters.Add(new SqlParameter("@Operador", local.Operador.Codigo.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@EMail", local.EMail.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@Comercial", local.AcessoComercial.Trim()));
                            // CodVendedor is stored in the Vendedor column.
                            cmTransacao.Parameters.Add(new SqlParameter("@Vendedor", local.CodVendedor.Trim()));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão de log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatConsultores", local.Codigo, "INCL", local.Codigo);
                            // Completa transação
                            scoTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Monta mensagem de erro
                            throw new Exception("ChatConsultorDAL - Falha na inclusão de consultor. \n" + ex.Message);
                        }
                        // Reached only after Complete; every failure has already left the method
                        // through an exception, so the return value is always empty.
                        return "";
                    }
                }
            }
        }
        #endregion Incluir

        #region Alterar
        /// <summary>
        /// Rewrites every non-key column of the consultant with the given Codigo, after the same
        /// validation as Incluir. Here a non-empty Ler result means the code is missing, which
        /// throws. The code itself cannot be changed through this method because it only appears in
        /// the where clause.
        /// </summary>
        public static string Alterar(Modelo.Chat.ChatConsultor local)
        {
            // Declaração de variáveis
            string erro = Consistir(local);

            // Verifica se consistiu
            if (!erro.Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatConsultorDAL - Erros detectados.\n" +
                    erro);
            }
            // Verifica se existe
            if (!ChatConsultorDAL.Ler(local.Codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatConsultorDAL - Não existe o consultor.");
            }
            // Inicia a transação
            TransactionOptions optTransacao = new TransactionOptions();
            // Associa opções de transação - Nivel de bloqueio
            optTransacao.IsolationLevel =
                System.Transactions.IsolationLevel.ReadCommitted;
            // Associa opções de transação - Time out
            optTransacao.Timeout =
                TimeSpan.FromSeconds(
                60);
            // Abrindo nova area para transacao
            using (TransactionScope scoTransacao = new TransactionScope(
                    TransactionScopeOption.Required, optTransacao))
            {
                // Define a conexão                   
                using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
                {
                    // Define comando de acesso                       
                    using (System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand())
                    {
                        // Abre conexão
                        conTransacao.Open();
                        // Same transaction pattern as Incluir: the update and the log entry both
                        // succeed before Complete, otherwise the update is rolled back.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " update ChatConsultores set " +
                                " Nome = @Nome, " +
                                " Operador = @Operador, " +
                                " EMail = @EMail, " +
                                " AcessoComercial = @Comercial, " +
                                " Vendedor = @Vendedor " +
                                " where Codigo = @Codigo ";
                            // Indica a conexão
                            cmTransacao.Connection = conTransacao;
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@Operador", local.Operador.Codigo.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@EMail", local.EMail.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@Comercial", local.AcessoComercial.Trim()));
                            cmTransacao.Parameters.Add(new SqlParameter("@Vendedor", local.CodVendedor.Trim()));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão de log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatConsultores", local.Codigo, "ALTE",
                                local.Codigo);
                            // Completa transação
                            scoTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Monta mensagem de erro
                            throw new Exception("ChatConsultorDAL - Falha na alteração de consultor. \n" + ex.Message);
                        }
                        // erro still holds Consistir's empty result at this point, so success
                        // returns "".
                        return erro;

                    }
                }
            }
        }
        #endregion Alterar

        #region Excluir
        /// <summary>
        /// Deletes the consultant by code after checking that it exists, logging the deletion in
        /// the same transaction. No field validation runs first, and only Codigo is read from
        /// local.
        /// </summary>
        public static string Excluir(Modelo.Chat.ChatConsultor local)
        {
            // Declaração de variáveis
            string erro = "";

            // Verifica se existe
            if (!ChatConsultorDAL.Ler(local.Codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatConsultorDAL - Não existe o consultor.");
            }
            // Inicia a transação
            TransactionOptions optTransacao = new TransactionOptions();
            // Associa opções de transação - Nivel de bloqueio
            optTransacao.IsolationLevel =
                System.Transactions.IsolationLevel.ReadCommitted;
            // Associa opções de transação - Time out
            optTransacao.Timeout =
                TimeSpan.FromSeconds(
                60);
            // Abrindo nova area para transacao
            using (TransactionScope scoTransacao = new TransactionScope(
                    TransactionScopeOption.Required, optTransacao))
            {
                // Define a conexão                   
                using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
                {
                    // Define comando de acesso                       
                    using (System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand())
                    {
                        // Abre conexão
                        conTransacao.Open();

                        // The delete binds local.Codigo as given, while the existence check above
                        // went through Ler(string), which trims it first.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " delete from ChatConsultores where Codigo = @Codigo ";
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatConsultores", local.Codigo,"EXCL",
                                local.Codigo);
                            // Completa transação
                            scoTransacao.Complete();

                        }
                        catch (Exception ex)
                        {
                            // Monta mensagem de erro
                            throw new Exception("ChatConsultorDAL - Falha na exclusão de consultor. \n" + ex.Message);
                        }
                        // Always "" when reached; failures are thrown instead.
                        return erro;
                    }
                }
            }
        }
        #endregion Excluir

        #region Consistir
        /// <summary>
        /// Runs every field check and concatenates their messages, each of which ends in a newline,
        /// so the result lists one problem per line and is empty only when all checks pass. Any
        /// exception from a check, such as a null Operador, is rethrown with a consistency-failure
        /// prefix. Example: a bad code plus a bad e-mail yield two lines, "Código inválido. ..."
        /// followed by "EMail inválido. ...".
        /// </summary>
        public static string Consistir(Modelo.Chat.ChatConsultor local)
        {
            // Declaração de variáveis
            string erro = "";

            // Verifica se itens foram informados
            try
            {
                erro += ConsistirCodigo(local.Codigo);
                erro += ConsistirNome(local.Nome);
                // Reads local.Operador.Codigo, so a null Operador throws here and is caught below.
                erro += ConsistirOperador(local.Operador.Codigo);
                erro += ConsistirEMail(local.EMail);
                erro += ConsistirAcessoComercial(local.AcessoComercial);
                erro += ConsistirVendedor(local.CodVendedor);
                // Retorno do resultado
                return erro;
            }
            catch (Exception ex)
            {
                // Monta mensagem de erro
                throw new Exception("ChatConsultorDAL - Falha na consistência de consultor. \n" + ex.Message);
            }
        }
        #endregion Consistir

        #region Consistir Codigo
        /// <summary>
        /// Validates a consultant code after Util.LimparCaracteres has processed it; the error
        /// message shows the processed value, not the raw input.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            // Declaração de variáveis
            string erro = "";
            // Verifica se código foi informado
            // Verifica se é inválido
            codigo = Util.LimparCaracteres(codigo);
            // Rejects an empty code, a single space, a code longer than 20 characters, and a code
            // that sorts after "z" under the culture-sensitive CompareTo. Example: "C01" passes;
            // "zz" compares greater than "z" and is rejected.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                // Ends with a newline so Consistir can join messages one per line.
                erro = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir Codigo

        #region Consistir Nome
        /// <summary>
        /// Delegates to Util.ConsistirAlfa with 256 as its size argument; any non-empty result from
        /// it is reported as an invalid name with a fixed message.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            // Declaração de variável
            string erro = "";
            // Retorno do nome
            if (!Util.ConsistirAlfa(x, 256).Equals(""))
                erro = "Nome inválido.  " + x + System.Environment.NewLine;
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir Nome

        #region Consistir Operador
        /// <summary>
        /// Treats any non-empty message from OperadorDAL.Consistir as invalid and replaces it with
        /// a single line naming the operator code.
        /// </summary>
        public static string ConsistirOperador(string x)
        {
            // Declaração de variável
            string erro = "";
            // Verifica operador
            if (!OperadorDAL.Consistir(x).Equals(""))
            {
                erro = "Operador inválido. " + x + System.Environment.NewLine;
            }
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir Operador

        #region ConsistirAcessoComercial
        /// <summary>
        /// Accepts only what Util.ConsistirFaixa allows for the list "S|N"; the helper's own
        /// message is discarded in favour of a fixed one.
        /// </summary>
        public static string ConsistirAcessoComercial(string x)
        {
            // Declaração de variável
            string erro = "";
            // Retorno do nome
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                erro = "Acesso comercial inválido.  " + x + System.Environment.NewLine;
            // Retorno do resultado
            return erro;
        }
        #endregion ConsistirAcessoComercial

        #region Consistir EMail
        /// <summary>
        /// Uses Util.ConsistirAlfaBranco with 256, a different helper from the one used for the
        /// name; its message is replaced with a fixed one.
        /// </summary>
        public static string ConsistirEMail(string x)
        {
            // Declaração de variável
            string erro = "";
            // Retorno do nome
            if (!Util.ConsistirAlfaBranco(x, 256).Equals(""))
                erro = "EMail inválido.  " + x + System.Environment.NewLine;
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir EMail

        #region Consistir Vendedor
        /// <summary>
        /// Same pattern as ConsistirOperador, delegating to VendedorDAL.Consistir for the value
        /// held in CodVendedor.
        /// </summary>
        public static string ConsistirVendedor(string x)
        {
            // Declaração de variável
            string erro = "";
            // consiste
            if (!VendedorDAL.Consistir(x).Equals(""))
            {
                erro = "Vendedor inválido. " + x + System.Environment.NewLine;
            }
            // Retorno do resultado
            return erro;
        }
        #endregion ConsistirVendedor


        #region GetCombo
        /// <summary>
        /// Fills a DataSet with name and code pairs ordered by code through PesquisaDAL.Pesquisar;
        /// the Nome column comes first.
        /// </summary>
        public static DataSet GetCombo()
        {
            // Declaração de variáveis
            DataSet local = new DataSet();

            // Chama pesquisa
            PesquisaDAL.Pesquisar(" select " +
                "   ChatConsultores.Nome as Nome, " +
                "   ChatConsultores.Codigo as Codigo " +
                " from ChatConsultores " +
                " order by ChatConsultores.Codigo ", local);
            // Retorno do resultado
            return local;
        }
        #endregion Combo

        #region GetQuery
        /// <summary>
        /// Returns SQL text listing code, name, operator, e-mail and commercial-access columns; the
        /// Vendedor column is not in this list.
        /// </summary>
        public static string GetQuery()
        {
            // Declaração de variáveis
            string sql = " select Codigo, Nome, Operador, EMail, AcessoComercial from ChatConsultores ";

            // Retorno do resultado
            return sql;
        }
        #endregion GetQuery

        #region GetTable
        /// <summary>
        /// Loads every consultant together with its operator and vendor names, creating one
        /// ChatConsultor per row, ordered by code. Returns an empty list when no rows qualify;
        /// failures are rethrown with a collection-failure message.
        /// </summary>
        public static IList<Modelo.Chat.ChatConsultor> GetTable()
        {
            // Declaração de variáveis
            IList<Modelo.Chat.ChatConsultor> local = new List<Modelo.Chat.ChatConsultor>();

            // Declaração de variável
            SqlDataReader drLocal = null;
            // Define a conexão
            using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
            {
                // define conexão
                conTransacao.Open();
                // define comando 
                System.Data.SqlClient.SqlCommand cmTransacao = conTransacao.CreateCommand();
                cmTransacao.Connection = conTransacao;
                try
                {
                    // Prepara a consulta da tabela
                    string stringSQL = "";
                    stringSQL += " select ";
                    stringSQL += " ChatConsultores.Codigo, ";
                    stringSQL += " ChatConsultores.Nome, ";
                    stringSQL += " ChatConsultores.Operador, ";
                    // Aliased so the operator name does not clash with ChatConsultores.Nome when
                    // read by column name below.
                    stringSQL += " Operadores.Nome as OperadorNome, ";
                    stringSQL += " ChatConsultores.EMail, ";
                    stringSQL += " ChatConsultores.AcessoComercial, ";
                    stringSQL += " ChatConsultores.Vendedor, ";
                    stringSQL += " Vendedores.Nome as VendedorNome ";
                    // The comma join with the two where conditions acts as an inner join: a
                    // consultant whose Operador or Vendedor has no matching row in Operadores or
                    // Vendedores is left out of the list.
                    stringSQL += " from ChatConsultores, Operadores, Vendedores ";
                    stringSQL += " where Vendedores.Codigo = ChatConsultores.Vendedor ";
                    stringSQL += "   and Operadores.Codigo = ChatConsultores.Operador ";
                    stringSQL += " order by Codigo ";
                    cmTransacao.CommandText = stringSQL;

                    // Seleciona a tabela
                    drLocal = cmTransacao.ExecuteReader();
                    // Carrega a tabela
                    // Percorre a tabela
                    while (drLocal.Read())
                    {
                        // Instancia
                        Modelo.Chat.ChatConsultor item = new Modelo.Chat.ChatConsultor();
                        item.Codigo = drLocal["Codigo"].ToString();
                        item.Nome = drLocal["Nome"].ToString();
                        item.Operador.Codigo = drLocal["Operador"].ToString();
                        // Unlike Ler, this fills Operador.Nome and NomeVendedor from the joined
                        // tables.
                        item.Operador.Nome = drLocal["OperadorNome"].ToString();
                        item.EMail = drLocal["EMail"].ToString();
                        item.AcessoComercial = drLocal["AcessoComercial"].ToString();
                        item.CodVendedor = drLocal["Vendedor"].ToString();
                        item.NomeVendedor = drLocal["VendedorNome"].ToString();
                        // Adiciona item
                        local.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    // Erro leitura tabela
                    throw new Exception("ChatConsultorDAL - Falha na coleta de consultores. \n" + ex.Message);
                }
                finally
                {
                    // Fecha tabela
                    if (drLocal != null)
                    {
                        drLocal.Close();
                    }
                    // Fecha conexão
                    if (conTransacao != null)
                    {
                        // Runs even when reading fails; the exception thrown from catch still
                        // propagates once finally completes.
                        conTransacao.Close();
                    }
                }
                // Retorno do resultado
                return local;
            }
        }
        #endregion GetTable

        #region Tabela
        /// <summary>
        /// Instance methods returning fixed sizes, so callers need an instance of the class rather
        /// than the static members.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }
        #endregion Tabela

        #region GetTelaPermissao
        /// <summary>
        /// Fixed identifier string for this record type, returned unchanged on every call.
        /// </summary>
        public static string GetTelaPermissao()
        {
            // Retorno do resultado
            return "fmChatConsultores";
        }
        #endregion GetTelaPermissao

        #region GetNome
        /// <summary>
        /// Fixed display name for this record type.
        /// </summary>
        public static string GetNome()
        {
            // Retorno do resultado
            return "Chat Consultores";
        }
        #endregion GetNome

    } // Fim da classe
} // Fim do namespace
