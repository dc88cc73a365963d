using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;



namespace Persistencia.Chat
{
    /// <summary>
    /// Data access for chat classes in table ChatClasses, keyed by Codigo. Every member but
    /// GetLargura and GetAltura is static. Writes check the input, confirm the row exists or not,
    /// then change the table and log the change in one transaction.
    /// </summary>
    public class ChatClasseDAL
    {
        #region Ler
        /// <summary>
        /// Fills Nome, and Codigo again, on the given object from the row whose Codigo matches.
        /// Returns an empty string when the row is found and a message when it is not. Callers test
        /// for the empty string to decide whether the class exists, so the text of the message
        /// carries no meaning. A database failure throws instead of returning.
        /// </summary>
        public static string Ler(Modelo.Chat.ChatClasse local)
        {
            // Declaração de variável
            string erro = "";            
            // Declared outside the try so the finally block can close the reader even when
            // ExecuteReader throws.
            SqlDataReader drLocal = null;
            // Define a conexão
            using (SqlConnection conTransacao = new System.Data.SqlClient.SqlConnection
                (Modelo.Cadastro.Parametro.Conexao))
            {
                // define conexão
                conTransacao.Open();
                // define comando 
                System.Data.SqlClient.SqlCommand cmTransacao1 = conTransacao.CreateCommand();
                // CreateCommand already binds the connection, so this assignment changes nothing.
                cmTransacao1.Connection = conTransacao;
            try
            {
                // Prepara a consulta da tabela
                cmTransacao1.CommandText = " select top 1 Codigo, Nome  " +
                                 "   from ChatClasses  " +
                                 "  where Codigo = @Codigo ";
                // The key is passed exactly as given, with no trim. The Ler(string) overload trims
                // before calling this.
                cmTransacao1.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                // Seleciona a tabela
                drLocal = cmTransacao1.ExecuteReader();
                // Carrega a tabela
                // Verifica se encontrou
                bool encontrou = false;
                // Percorre o resultado da consulta (apenas um registro)
                while (drLocal.Read())
                {
                    // The query asks for top 1, so this loop runs at most once. The flag only
                    // tells found from not found.
                    encontrou = true;
                    // Codigo is read back from the database, so the caller's object ends up
                    // holding the stored form of the key.
                    local.Codigo = drLocal["Codigo"].ToString();
                    local.Nome = drLocal["Nome"].ToString();
                }
                // Se não encontrou
                if (!encontrou)
                {
                    // Any non-empty value means "not found" to Incluir, Alterar and Excluir.
                    erro = "Não existe a classe. ";
                }

            }
            catch (Exception ex)
            {
                // Erro leitura tabela
                throw new Exception("ChatClasseDAL - Falha na leitura de classe. \n" + ex.Message);
            }
            finally
            {
                // Fecha tabela
                if (drLocal != null)
                {
                    // Closing the reader first frees the connection, which is then closed here and
                    // disposed again by the using block.
                    drLocal.Close();
                }
                // Fecha conexão
                if (conTransacao != null)
                {
                    // The connection comes from a using block, so it cannot be null here. The
                    // using block would also close it, so this explicit close is harmless.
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
        /// Checks by key alone: it trims the key, builds a throwaway object and returns the Ler
        /// result. An empty string means the class exists. A null key throws at Trim.
        /// </summary>
        public static string Ler(string x)
        {
            // Declaração de variável
            string erro = "";
            // Instancia
            Modelo.Chat.ChatClasse local = new Modelo.Chat.ChatClasse();
            // Carrega chave
            local.Codigo = x.Trim();
            // Chama a rotina
            erro = ChatClasseDAL.Ler(local);
            // Retorno da situação encontrada
            return erro;
        }
        #endregion Ler Chave

        #region Incluir
        /// <summary>
        /// Adds a class. It throws when validation fails, when the key already exists, or when the
        /// insert or the log fails. It returns an empty string on success.
        /// </summary>
        public static string Incluir(Modelo.Chat.ChatClasse local)
        {
            // Declaração de variável
            string erro;

            // Codigo and Nome are copied before validation. The values that get stored are these
            // copies, trimmed.
            string codigo = local.Codigo;
            string nome = local.Nome;
      
            // carrrega
            // Consiste
            erro = ChatClasseDAL.Consistir(codigo, nome);
            // Verifica se consistiu
            if (!erro.Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatClasseDAL - Erros detectados.\n" +
                    erro);
            }
            // Verifica se já existe
            if (ChatClasseDAL.Ler(codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatClasseDAL - Já existe a classe.");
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
                        // Complete is the last step inside the try. Any exception from the insert
                        // or from LogDAL.Incluir skips it, and disposing the scope then rolls back
                        // both the row and the log entry. This holds only if LogDAL enlists in the
                        // same ambient transaction.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " insert into ChatClasses " +
                               " (Codigo, Nome) " +
                               " Values (@Codigo, @Nome )";
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            // Nome is trimmed here, but ConsistirNome checked the untrimmed value,
                            // so the length check applies to the text before the trim.
                            cmTransacao.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão de log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatClasse", codigo, "INCL", codigo);
                            // Completa transação
                            scoTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            // This value is never returned because the next line throws.
                            erro = "Falha";
                            // Monta mensagem de erro
                            throw new Exception("ChatClasseDAL - Falha na inclusão de classe. \n" + ex.Message);
                        }
                        // Returning inside the using blocks still disposes the scope. Complete has
                        // already been called, so the insert commits.
                        return "";
                    }
                }
            }
        }
        #endregion Incluir

        #region Alterar
        /// <summary>
        /// Changes Nome for an existing Codigo. It throws when validation fails, when the row is
        /// missing, or when the update fails. It returns an empty string on success, because erro
        /// holds the empty Consistir result.
        /// </summary>
        public static string Alterar(Modelo.Chat.ChatClasse local)
        {
            // Declaração de variáveis
            string erro;

            // carrrega

            string codigo = local.Codigo;
            // Codigo is the key and is never updated. Only Nome changes.
            string nome = local.Nome;
      
            // Consiste
            erro = ChatClasseDAL.Consistir(codigo, nome);
            // Verifica se consistiu
            if (!erro.Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatClasseDAL - Erros detectados.\n" +
                    erro);
            }
            // Verifica se existe
            if (!ChatClasseDAL.Ler(codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatClasseDAL - Não existe a classe.");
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
                        // Same pattern as Incluir: the update and its log entry commit together or
                        // not at all.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " update ChatClasses set " +
                                " Nome = @Nome " +
                                " where Codigo = @Codigo ";
                            // Indica a conexão
                            cmTransacao.Connection = conTransacao;
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            // The row was checked before the transaction began, so if a concurrent
                            // delete happens in between, this update matches no rows and no error
                            // is raised.
                            cmTransacao.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão de log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatClasse", codigo, "ALTE",
                                codigo);
                            // Completa transação
                            scoTransacao.Complete();
                        }
                        catch (Exception ex)
                        {
                            // This value is never returned because the next line throws.
                            erro = "Falha";
                            // Monta mensagem de erro
                            throw new Exception("ChatClasseDAL - Falha na alteração de classe. \n" + ex.Message);
                        }
                        // erro still holds the empty string from validation at this point.
                        return erro;
                    }
                }
            }
        }
        #endregion Alterar

        #region Excluir
        /// <summary>
        /// Deletes by Codigo. It throws when the row does not exist or the delete fails, and
        /// returns an empty string otherwise. The existence check trims the key, but the delete
        /// below uses it untrimmed.
        /// </summary>
        public static string Excluir(Modelo.Chat.ChatClasse local)
        {
            // Declaração de variáveis
            string erro = "";

            // Verifica se existe
            if (!ChatClasseDAL.Ler(local.Codigo).Equals(""))
            {
                // Monta a lista de erros
                throw new Exception("ChatClasseDAL - Não existe a classe.");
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

                        // The delete and its log entry commit together, because Complete is the
                        // last statement in the try.
                        try
                        {
                            // Prepara comando de acesso ao banco
                            cmTransacao.CommandText = " delete from ChatClasses where Codigo = @Codigo ";
                            // Parâmetros e valores
                            cmTransacao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            // Executa comando
                            cmTransacao.ExecuteNonQuery();

                            // Chama a rotina de inclusão log
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatClasse", local.Codigo,"EXCL",
                            local.Codigo);
                            // Completa transação
                            scoTransacao.Complete();

                        }
                        catch (Exception ex)
                        {
                            // Monta mensagem de erro
                            throw new Exception("ChatClasseDAL - Falha na exclusão de classe. \n" + ex.Message);
                        }
                        return erro;
                    }
                }
            }
        }
        #endregion Excluir

        #region Consistir
        /// <summary>
        /// Joins the code and name errors into one text, with one line per problem. An empty result
        /// means the input is valid.
        /// </summary>
        public static string Consistir(string codigo, string nome)
        {
            // Declaração de variáveis
            string erro = "";
   
            // Consistir o código
            erro += ConsistirCodigo(codigo);

            // Consistir nome 
            erro += ConsistirNome(nome);

            // Retorno do resultado
            return erro;
        }
        #endregion Consistir

        #region Consistir
        /// <summary>
        /// Same checks as Consistir(codigo, nome), reading the values from the object.
        /// </summary>
        public static string Consistir(Modelo.Chat.ChatClasse local)
        {
            // Declaração de variáveis
            string erro = "";

            
            // Verifica se itens foram informados
            erro += ConsistirCodigo(local.Codigo);

            // Consistir nome 
            erro += ConsistirNome(local.Nome);

            // Retorno do resultado
            return erro;
        }
        #endregion Consistir

        #region Consistir Codigo
        /// <summary>
        /// Accepts a code of 1 to 20 characters, measured after LimparCaracteres, that does not
        /// sort after "z" under the current culture's string comparison. For example, "ABC" passes,
        /// and a code beginning with "zz" fails. The message includes the cleaned code.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            // Declaração de variáveis
            string erro = "";
            // Verifica se código foi informado
            // Verifica se é inválido
            codigo = Util.LimparCaracteres(codigo);
            // Length < 1 repeats the Equals("") test. Both are kept as written.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                // Each message ends with NewLine so that the messages joined in Consistir stay on
                // separate lines.
                erro = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir Codigo

        #region Consistir Nome
        /// <summary>
        /// The name must pass Util.ConsistirAlfa with a limit of 256. The message echoes the
        /// rejected name.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            // Declaração de variável
            string erro = "";
            // Retorno do nome
            if (!Util.ConsistirAlfa(x, 256).Equals(""))
                erro = "Nome da classe inválido.  " + x + System.Environment.NewLine;
            // Retorno do resultado
            return erro;
        }
        #endregion Consistir Nome

        #region GetCombo
        /// <summary>
        /// Name and Codigo columns, ordered by code, filled into a DataSet through PesquisaDAL for
        /// combo boxes.
        /// </summary>
        public static DataSet GetCombo()
        {
            // Declaração de variáveis
            DataSet local = new DataSet();
            // Chama pesquisa
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                "   Nome as Nome, " +
                "   Codigo as Codigo " +
                " from ChatClasses " +
                " order by Codigo ", local);
            // Retorno do resultado
            return local;
        }
        #endregion Combo

        #region GetTable
        /// <summary>
        /// Every class, ordered by code, as model objects. An empty table gives an empty list, not
        /// null.
        /// </summary>
        public static IList<Modelo.Chat.ChatClasse> GetTable()
        {
            // Declaração de variáveis
            IList<Modelo.Chat.ChatClasse> local = new List<Modelo.Chat.ChatClasse>();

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
                // CreateCommand already set this connection, so the assignment is redundant.
                cmTransacao.Connection = conTransacao;
            // The reader and the connection are closed in finally, whether reading succeeds or
            // fails.
            try
            {
                // Prepara a consulta da tabela
                string stringSQL = "";
                // The query is a fixed string with no user input.
                stringSQL += " select ";
                stringSQL += " ChatClasses.Codigo, ";
                stringSQL += " ChatClasses.Nome ";
                stringSQL += " from ChatClasses";
                stringSQL += " order by Codigo ";
                cmTransacao.CommandText = stringSQL;

                // Seleciona a tabela
                drLocal = cmTransacao.ExecuteReader();
                // Carrega a tabela
                // Percorre a tabela
                while (drLocal.Read())
                {
                    // Instancia
                    Modelo.Chat.ChatClasse item = new Modelo.Chat.ChatClasse();
                    // ToString turns a DBNull into an empty string, so a null column becomes ""
                    // and not null.
                    item.Codigo = drLocal["Codigo"].ToString();
                    item.Nome = drLocal["Nome"].ToString();
                    // Adiciona item
                    local.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Erro leitura tabela
                throw new Exception("ChatClasseDAL - Falha na coleta de consultores. \n" + ex.Message);
            }
            finally
            {
                // Fecha tabela
                if (drLocal != null)
                {
                    // Closing the reader releases the connection before the explicit close.
                    drLocal.Close();
                }
                // Fecha conexão
                if (conTransacao != null)
                {
                    conTransacao.Close();
                }
            }
            // Retorno do resultado
            return local;
            }
        }
        #endregion GetTable

        #region GetQuery
        /// <summary>
        /// Returns SQL text only. Columns are Codigo and Nome, with no order by.
        /// </summary>
        public static string GetQuery()
        {
            // Declaração de variáveis

            string sql = " select Codigo, Nome from ChatClasses ";

            // Retorno do resultado
            return sql;
        }
        #endregion GetQuery

        #region Tabela
        /// <summary>
        /// Instance members, unlike the rest of the class: a caller needs an instance to get the
        /// grid size.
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
        /// This name ties the class to a screen name used for permission checks.
        /// </summary>
        public static string GetTelaPermissao()
        {
            // Retorno do resultado
            return "fmChatClasses";
        }
        #endregion GetTelaPermissao

        #region GetNome
        /// <summary>
        /// Display name for the entity.
        /// </summary>
        public static string GetNome()
        {
            // Retorno do resultado
            return "Chat Classe";
        }
        #endregion GetNome

    } // Fim da classe
} // Fim do namespace
