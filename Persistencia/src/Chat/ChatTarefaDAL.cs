/*
 * Reads, validates, inserts, updates and deletes chat tasks. The tasks live in the ChatTarefas
 * table, and their history rows live in ChatTarefasDinamica. Each call opens its own ADO.NET
 * connection from Parametro.Conexao. Insert, update and delete first run the field checks in
 * Consistir(ChatTarefa) and the existence check in Consistir(int), where an empty string means no
 * problem, and then write inside a ReadCommitted TransactionScope that is completed only after the
 * log entry is written. Parametrizar loads one shared parameter set from the task object, so one
 * command can run the main statement and then the history insert. Failures are rethrown as a new
 * Exception whose message starts with the class name and the operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;
using Modelo.Cadastro;
using Modelo.Chat;

namespace Persistencia.Chat
{
    public class ChatTarefaDAL
    {
        /// <summary>
        /// Ler um registro da classe ChatTarefa
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static string Ler(ChatTarefa local)
        {
            // Variaveis
            string mensagem = "";
            string cm = "";
            SqlDataReader dr = null;

            // Abre a conexao
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Abre a conexao
                conexao.Open();

                // Cria o objeto command
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                // The try covers building and running the query and reading the rows; any failure
                // is rethrown with the read-failure prefix, and finally closes the reader and the
                // connection on every path.
                try
                {
                    // Configura a command
                    cm += " select ";
                    // Because of the left join below, the query returns one row per history entry
                    // of the task, each repeating the task's own columns. When the task has no
                    // history, it returns a single row whose history columns are null.
                    cm += " ChatTarefas.Numero, ";
                    cm += " ChatTarefas.Tipo, ";
                    cm += " ChatTarefas.Status, ";
                    cm += " ChatTarefas.Motivo, ";
                    cm += " ChatTarefas.Chater, ";
                    cm += " ChatTarefas.Data, ";
                    cm += " ChatTarefas.DataPrevTermino, ";
                    cm += " ChatTarefas.Consultor, ";
                    cm += " ChatTarefas.Executor, ";
                    cm += " ChatTarefas.Assunto, ";
                    cm += " ChatTarefas.Detalhamento, ";
                    cm += " ChatTarefas.Prioridade, ";
                    // Coalesce turns a missing history row into 0, which the loop below uses to
                    // skip building a ChatTarefaDinamica for that row.
                    cm += " coalesce(ChatTarefasDinamica.Numero, 0) as NumeroDinamica, ";
                    cm += " ChatTarefasDinamica.Tarefa as TarefaDinamica, ";
                    cm += " ChatTarefasDinamica.Status as StatusDinamica, ";
                    cm += " ChatTarefasDinamica.Motivo as MotivoDinamica,";
                    cm += " ChatTarefasDinamica.Data as DataDinamica, ";
                    cm += " ChatTarefasDinamica.Executor as ExecutorDinamica, ";
                    cm += " ChatTarefasDinamica.Detalhamento as DetalhamentoDinamica ";
                    cm += "   from ChatTarefas ";
                    cm += "        left join ChatTarefasDinamica ";
                    cm += "     on ChatTarefasDinamica.Tarefa = ChatTarefas.Numero ";
                    cm += "  where ChatTarefas.Numero = @Numero ";
                    comando.CommandText = cm;
                    // Only local.Numero is used as input; every other field of local is
                    // overwritten by the loop below.
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));

                    // Executa o comando
                    dr = comando.ExecuteReader();

                    // Laco de leitura do command
                    bool encontrou = false;
                    // Clearing first means a reused object does not keep history entries from an
                    // earlier read.
                    local.Dinamica.Clear();
                    // Every row rewrites the same task fields with the same values, and each row
                    // with a history number adds one entry. For example, three history rows leave
                    // Dinamica.Count equal to 3.
                    while (dr.Read())
                    {
                        // Resgata os dados
                        encontrou = true;
                        local.Numero = int.Parse(dr["Numero"].ToString());
                        local.Tipo = (dr["Tipo"].ToString());
                        local.Status = (dr["Status"].ToString());
                        local.Motivo = (dr["Motivo"].ToString());
                        // Only the codes of the related records come from this query; the Ler
                        // calls below fill in the rest of those objects.
                        local.Chater.Codigo = (dr["Chater"].ToString());
                        // Dates and numbers are parsed from the column's ToString text, so a null
                        // column (empty text) throws and ends up in the catch below.
                        local.Data = DateTime.Parse(dr["Data"].ToString());
                        local.DataPrevTermino = DateTime.Parse(dr["DataPrevTermino"].ToString());
                        local.Consultor.Codigo = (dr["Consultor"].ToString());
                        local.Executor.Codigo = (dr["Executor"].ToString());
                        local.Assunto.Codigo = (dr["Assunto"].ToString());
                        local.Detalhamento = (dr["Detalhamento"].ToString());
                        local.Prioridade = (dr["Prioridade"].ToString());

                        // These lookups run once per row and fill the consultant, executor, chater
                        // and subject objects already attached to local; their returned messages
                        // are not checked here.
                        ChatConsultorDAL.Ler(local.Consultor);
                        ChatConsultorDAL.Ler(local.Executor);
                        ChatChaterDAL.Ler(local.Chater);
                        ChatAssuntoDAL.Ler(local.Assunto);

                        ChatTarefaDinamica d = new ChatTarefaDinamica();
                        // A value of 0 means the left join found no history row for the task (see
                        // the coalesce above), so no entry is added.
                        if (int.Parse(dr["NumeroDinamica"].ToString()) > 0)
                        {
                            d.Numero = int.Parse(dr["NumeroDinamica"].ToString());
                            d.Tarefa.Numero = int.Parse(dr["TarefaDinamica"].ToString());
                            d.Status = dr["StatusDinamica"].ToString();
                            d.Motivo = dr["MotivoDinamica"].ToString();
                            d.Data = DateTime.Parse(dr["DataDinamica"].ToString());
                            d.Executor.Codigo = dr["ExecutorDinamica"].ToString();
                            d.Detalhamento = dr["DetalhamentoDinamica"].ToString();

                            // Fills the history entry's executor from its code, the same way the
                            // task's own executor is filled.
                            ChatConsultorDAL.Ler(d.Executor);

                            local.Dinamica.Add(d);
                        }

                    }
                    // No row at all means the number does not exist. The message is returned
                    // instead of thrown, and finally still closes the reader and the connection.
                    // An empty return therefore means the task was found and loaded.
                    if (!encontrou)
                    {
                        mensagem = "Não existe a tarefa.";
                        return mensagem;
                    }
                    
                       
                    
                }
                catch (Exception er)
                {
                    // Retorna o erro
                    throw new Exception("ChatTarefaDAL - Falha na leitura de tarefa. " + "\n" + er.Message);

                }
                finally
                {
                    // Fecha o dr
                    if (dr != null) dr.Close();

                    // Fecha a conexao
                    if (conexao != null) conexao.Close();

                }
               
                // Retorno
                return mensagem;
            }
        }

        /// <summary>
        /// Consiste uma existencia de registro da classe ChatTarefa
        /// </summary>
        /// <param name="numero"></param>
        /// <returns></returns>
        public static string Consistir(int numero)
        {
            // Variaveis
            string mensagem = "";

            // Abre a conexao
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Abre a conexao
                conexao.Open();

                // Cria o objeto command
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Configura o comando
                    comando.CommandText = "select count(*) from ChatTarefas where Numero = @Numero ";
                    comando.Parameters.Clear();
                    // count(*) never yields null, so a missing number gives 0 rather than a null
                    // scalar.
                    comando.Parameters.Add(new SqlParameter("@Numero", numero));

                    // Executa o comando
                    int registros = (int)comando.ExecuteScalar();

                    // Verifica se existe registros
                    if (registros == 0)
                    {
                        // An empty result therefore means the task exists. Callers read it both
                        // ways: Incluir needs it non-empty, while Alterar and Excluir need it
                        // empty.
                        mensagem = "Não existe a tarefa.";
                    }

                }
                catch (Exception er)
                {
                    // Retorna o erro
                    throw new Exception("ChatTarefaDAL - Falha na consistência de tarefa. " + "\n" + er.Message);

                }
                finally
                {
                    // Fecha a conexao
                    if (conexao != null) conexao.Close();

                }

                // Retorno
                return mensagem;
            }
        }

        /// <summary>
        /// Inclui um registro da classe ChatTarefa
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static string Incluir(ChatTarefa local)
        {
            // Variaveis
            string retorno = Persistencia.Chat.ChatTarefaDAL.Consistir(local);
            // The field checks run before any connection is opened. All their messages are joined
            // into one exception, so the caller sees every problem at once.
            if (!retorno.Equals(""))
            {
                throw new Exception("ChatTarefaDAL - Erros detectados." + "\n" + retorno);
            }
            // The existence check is read inverted here: an empty result means a task with this
            // number is already stored, and that blocks the insert.
            if (Persistencia.Chat.ChatTarefaDAL.Consistir(local.Numero).Equals(""))
            {
                throw new Exception("ChatTarefaDAL - Já existe a tarefa.");
            }


            // Controle
            TransactionOptions config = new TransactionOptions();
            // Isolation is ReadCommitted with a 60-second limit. If the scope is disposed without
            // Complete, both inserts are rolled back.
            config.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            config.Timeout = TimeSpan.FromSeconds(60);

            // Required joins an ambient transaction if the caller already has one; otherwise it
            // starts a new one.
            using (TransactionScope transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, config))
            {

                // Abre a conexao
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    // Abre a conexao
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it takes part in the
                        // transaction.
                        conexao.Open();

                        try
                        {
                            // Configura a SqlRys
                            string cm = "";
                            // Numero is not in the column list; the stored number is read back
                            // after the insert.
                            cm += " insert into ChatTarefas ";
                            cm += " (Tipo, ";
                            cm += " Status, ";
                            cm += " Motivo, ";
                            cm += " Chater, ";
                            cm += " Data, ";
                            cm += " DataPrevTermino, ";
                            cm += " Consultor, ";
                            cm += " Executor, ";
                            cm += " Assunto, ";
                            cm += " Detalhamento, ";
                            cm += " Prioridade ";
                            cm += " ) Values ( ";
                            cm += " @Tipo, ";
                            cm += " @Status, ";
                            cm += " @Motivo, ";
                            cm += " @Chater, ";
                            cm += " @Data, ";
                            cm += " @DataPrevTermino, ";
                            cm += " @Consultor, ";
                            cm += " @Executor, ";
                            cm += " @Assunto, ";
                            cm += " @Detalhamento, ";
                            cm += " @Prioridade ";
                            cm += ")";
                            comando.CommandText = cm;
                            // Parametrizar clears and reloads every parameter; this insert uses
                            // all of them except @Numero.
                            Parametrizar(comando, local);

                            // Executa o comando
                            comando.ExecuteNonQuery();

                            // Le automaticamente o numero gerado
                            SqlDataReader dr = null;
                            // @@Identity returns the last identity generated in this session, so
                            // inserts made by other sessions do not change the number read here.
                            // The value becomes local.Numero and is used for the history row and
                            // the log.
                            comando.CommandText = " select @@Identity as NovoNumero; ";
                            // The loop keeps the last value it reads, and the query yields a
                            // single row.
                            dr = comando.ExecuteReader();
                            while (dr.Read())
                            {
                                local.Numero = int.Parse(dr["NovoNumero"].ToString());
                            }
                            // The reader must be closed before the same connection can run the
                            // next command.
                            dr.Close();

                            // Dinamica
                            cm = "";
                            // The task's first history row repeats its status, motive, date,
                            // executor and detail.
                            cm += " insert into ChatTarefasDinamica (";
                            cm += " Tarefa, ";
                            cm += " Status, ";
                            cm += " Motivo, ";
                            cm += " Data, ";
                            cm += " Executor, ";
                            cm += " Detalhamento ";
                            cm += " ) Values ( ";
                            cm += " @Numero, ";
                            cm += " @Status, ";
                            cm += " @Motivo, ";
                            cm += " @Data, ";
                            cm += " @Executor, ";
                            cm += " @Detalhamento ";
                            cm += " ) ";
                            comando.CommandText = cm;
                            // Parametrizar is called again so that @Numero now holds the number
                            // just read back. Without this call, the history row would point at
                            // the number the object had before the insert.
                            Parametrizar(comando, local);

                            // Executa o comando
                            comando.ExecuteNonQuery();

                            // Grava historico
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatTarefa", local.Numero.ToString(), "INCL", local.Numero.ToString());

                            // Retorno
                            transacao.Complete();

                        }
                        catch (Exception er)
                        {
                            // Leaving through the throw skips Complete, so the scope rolls back
                            // the task and history inserts.
                            retorno = "Falha";
                            // Retorna o erro
                            throw new Exception("ChatTarefaDAL - Falha na inclusão de tarefa. " + "\n" + er.Message);

                        }

                        // Retorno
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Altera um registro da classe ChatTarefa
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static string Alterar(ChatTarefa local)
        {
            // Variaveis
            string retorno = Persistencia.Chat.ChatTarefaDAL.Consistir(local);
            // The same validation as in Incluir: every field message is collected and thrown
            // together before anything is written.
            if (!retorno.Equals(""))
            {
                throw new Exception("ChatTarefaDAL - Erros detectados." + "\n" + retorno);
            }
            // Here a non-empty result means the task is missing, so nothing is updated.
            if (!Persistencia.Chat.ChatTarefaDAL.Consistir(local.Numero).Equals(""))
            {
                throw new Exception("ChatTarefaDAL - Não existe a tarefa.");
            }

            // Controle
            TransactionOptions config = new TransactionOptions();
            config.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            config.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, config))
            {

                // Abre a conexao
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    // Abre a conexao
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            // Configura a SqlRys
                            string cm = "";
                            // Tipo, Data and Detalhamento are not in the set list, so the task row
                            // keeps the values it was inserted with. A new Detalhamento is stored
                            // only in the history row added below.
                            cm += " update ChatTarefas set ";
                            cm += " Status = @Status, ";
                            cm += " Motivo = @Motivo, ";
                            cm += " Chater = @Chater, ";
                            cm += " DataPrevTermino = @DataPrevTermino, ";
                            cm += " Consultor = @Consultor, ";
                            cm += " Executor = @Executor, ";
                            cm += " Assunto = @Assunto, ";
                            cm += " Prioridade = @Prioridade ";
                            cm += " where Numero = @Numero ";
                            comando.CommandText = cm;
                            comando.Connection = conexao;
                            Parametrizar(comando, local);

                            // Executa o comando
                            comando.ExecuteNonQuery();

                            // Dinamico
                            cm = "";
                            // Every successful update appends one history row holding the object's
                            // current status, motive, date, executor and detail, so the history
                            // grows by one row per call.
                            cm += " insert into ChatTarefasDinamica ( ";
                            cm += " Tarefa, ";
                            cm += " Status, ";
                            cm += " Motivo, ";
                            cm += " Data, ";
                            cm += " Executor, ";
                            cm += " Detalhamento ";
                            cm += " ) Values ( ";
                            cm += " @Numero, ";
                            cm += " @Status, ";
                            cm += " @Motivo, ";
                            cm += " @Data, ";
                            cm += " @Executor, ";
                            cm += " @Detalhamento ";
                            cm += " ) ";
                            comando.CommandText = cm;
                            // This resets the parameters, but the values are the same because
                            // local has not changed since the update.
                            Parametrizar(comando, local);

                            // Executa o comando
                            comando.ExecuteNonQuery();

                            // Grava historico
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatTarefas", local.Numero.ToString(), "ALTE", local.Numero.ToString());

                            // Retorno
                            transacao.Complete();
                        }
                        catch (Exception er)
                        {
                            // Retorna o erro
                            throw new Exception("ChatTarefaDAL - Falha na alteração de tarefa. " + "\n" + er.Message);

                        }

                        // Retorno
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Exclui um registro da classe ChatTarefa
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static string Excluir(ChatTarefa local)
        {
            // Variaveis
            string retorno = "";
            // Only existence is checked before deleting; no field validation runs for a delete.
            if (!Persistencia.Chat.ChatTarefaDAL.Consistir(local.Numero).Equals(""))
            {
                throw new Exception("ChatTarefaDAL - Não existe a tarefa.");
            }

            // Controle
            TransactionOptions config = new TransactionOptions();
            config.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            config.Timeout = TimeSpan.FromSeconds(60);

            // The delete and the log write share this scope; without Complete, the delete is
            // rolled back.
            using (TransactionScope transacao = new TransactionScope(System.Transactions.TransactionScopeOption.Required, config))
            {

                // Abre a conexao
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    // Abre a conexao
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            // Configura o comando
                            comando.CommandText = " delete from ChatTarefas where Numero = @Numero ";
                            // The statement removes the row from ChatTarefas only, matched by its
                            // number.
                            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));

                            // Executa o comando
                            comando.ExecuteNonQuery();

                            // Grava historico
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatTarefas", local.Numero.ToString(), "EXCL", local.Numero.ToString());

                            // Comita
                            transacao.Complete();
                        }
                        catch (Exception er)
                        {
                            // Retorna o erro
                            throw new Exception("ChatTarefaDAL - Falha na exclusão de tarefa. " + "\n" + er.Message);

                        }

                        // Retorno
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Consiste os dados da classe ChatTarefa
        /// </summary>
        /// <param name="local"></param>
        /// <returns></returns>
        public static string Consistir(ChatTarefa local)
        {
            // Variaveis
            string mensagem = "";

            // Each helper returns either "" or one message line ending in a newline, so the
            // combined text is empty only when every check passes. For example, a bad type and a
            // bad priority give two lines.
            try
            {
                // Parte fixa
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirNumero(local.Numero.ToString());
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirTipo(local.Tipo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirStatus(local.Status);
                // The allowed motives depend on the pair of task type and status, not on either
                // one alone.
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirMotivo(local.Tipo, local.Status, local.Motivo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirChater(local.Chater.Codigo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirData(local.Data.ToString());
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirDataPrevTermino(local.DataPrevTermino.ToString());
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirConsultor(local.Consultor.Codigo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirExecutor(local.Executor.Codigo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirAssunto(local.Assunto.Codigo);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirDetalhamento(local.Detalhamento);
                mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirPrioridade(local.Prioridade);


                // History entries are checked with the task's own Tipo, since they carry no type
                // of their own. With an empty Dinamica list, only the task fields are checked.
                foreach (ChatTarefaDinamica d in local.Dinamica)
                {
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirNumero(d.Numero.ToString());
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirStatus(d.Status);
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirMotivo(local.Tipo, d.Status, d.Motivo);
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirData(d.Data.ToString());
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirExecutor(d.Executor.Codigo);
                    mensagem += Persistencia.Chat.ChatTarefaDAL.ConsistirDetalhamento(d.Detalhamento);
                }
            }
            catch (Exception er)
            {
                // Retorna o erro
                throw new Exception("ChatTarefaDAL - Falha na consistência de tarefa. " + "\n" + er.Message);

            }

            // Retorno
            return mensagem;
        }

        public static string ConsistirNumero(string x)
        {
            string retorno = "";
            // Util.ConsistirNum returns "" when the text passes; any other result becomes this
            // field's message, with the rejected value appended.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals("")) retorno = "Número inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            // The allowed values come from ChatTarefa.TiposValidos and are matched by
            // Util.ConsistirFaixa; the later Status and Prioridade checks follow the same pattern
            // with their own lists.
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Chat.ChatTarefa.TiposValidos).Equals("")) retorno = "Tipo inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Chat.ChatTarefa.StatussValidos).Equals("")) retorno = "Status inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks motivo against a list chosen by the tipo/status pair. For any other type or
        /// status, no list applies and the result is "".
        /// </summary>
        public static string ConsistirMotivo(string tipo, string status, string motivo)
        {
            string retorno = "";
            // Example: tipo "T", status "F" and motivo "Pronto" is accepted, while tipo "C",
            // status "F" and motivo "Pronto" returns the invalid-motive message.
            if (tipo.Equals("T"))
            {
                if (status.Equals("A"))
                {
                    // Util.ConsistirFaixa receives the allowed values as one string separated by
                    // "|".
                    if (!Servico.Util.ConsistirFaixa(motivo, "Aguardando Autorização" + "|" + "Autorizado" + "|" + "Em Execução" + "|" + "Em Validação" + "|" + "Aguardando Chater").Equals("")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
                if (status.Equals("F"))
                {
                    if (!Servico.Util.ConsistirFaixa(motivo, "Não Autorizado" + "|" + "Pronto").Equals("")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
            }
            if (tipo.Equals("C"))
            {
                if (status.Equals("A"))
                {
                    // For this pair only one exact value is accepted, and the comparison with
                    // Equals is ordinal and case-sensitive.
                    if (!motivo.Equals("Em Negociação")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
                if (status.Equals("F"))
                {
                    if (!Servico.Util.ConsistirFaixa(motivo, "Perdido" + "|" + "Fechado").Equals("")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
            }
            if (tipo.Equals("A"))
            {
                if (status.Equals("A"))
                {
                    if (!Servico.Util.ConsistirFaixa(motivo, "Em Execução").Equals("")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
                if (status.Equals("F"))
                {
                    if (!motivo.Equals("Pronto")) retorno = "Motivo inválido.  " + motivo + System.Environment.NewLine;
                }
            }
            return retorno;
        }

        public static string ConsistirData(string x)
        {
            string retorno = "";
            // Both date fields are checked with the same Util.ConsistirData arguments. The date
            // arrives as DateTime.ToString text, so its format follows the current culture.
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals("")) retorno = " Data inválida. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDataPrevTermino(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals("")) retorno = " Data prevista de término inválida. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirChater(string x)
        {
            string retorno = "";
            // Any non-empty text from ChatChaterDAL.Ler(string) is taken as a failed lookup and
            // becomes this field's message. The consultant, executor and subject checks below
            // follow the same rule.
            if (!Persistencia.Chat.ChatChaterDAL.Ler(x).Equals("")) retorno = "Chater inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirConsultor(string x)
        {
            string retorno = "";
            if (!Persistencia.Chat.ChatConsultorDAL.Ler(x).Equals("")) retorno = "Consultor inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirExecutor(string x)
        {
            string retorno = "";
            // Executor is looked up in ChatConsultorDAL, the same source as Consultor, so an
            // executor code must exist as a consultant record.
            if (!Persistencia.Chat.ChatConsultorDAL.Ler(x).Equals("")) retorno = "Executor inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirAssunto(string x)
        {
            string retorno = "";
            if (!Persistencia.Chat.ChatAssuntoDAL.Ler(x).Equals("")) retorno = "Assunto inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDetalhamento(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 4000).Equals("")) retorno = "Detalhamento inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPrioridade(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Chat.ChatTarefa.PrioridadesValidas).Equals("")) retorno = "Prioridade inválida.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Monta uma tabela da classe ChatTarefa
        /// </summary>
        /// <param name="origem"></param>
        /// <param name="consultorInf"></param>
        /// <param name="consultorSup"></param>
        /// <param name="chaterInf"></param>
        /// <param name="chaterSup"></param>
        /// <returns></returns>
        public static IList<ChatTarefa> GetTable(string origem, string consultorInf, string consultorSup, string chaterInf, string chaterSup)
        {
            // Variaveis
            int tarefa = 0;
            // Tasks are added in ascending task number, and each one holds only the display fields
            // read below.
            IList<ChatTarefa> lista = new List<ChatTarefa>();
            SqlDataReader dr = null;

            // Abre a conexao
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Abre a conexao
                conexao.Open();

                // Cria o objeto command
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Configura a SqlRys
                    string cm = "";
                    // The joins are written as where-clause conditions, so they act as inner
                    // joins. A task appears only if it has at least one history row and matching
                    // chater, consultant, executor and subject records.
                    cm += " select  ";
                    cm += " ChatTarefasDinamica.Tarefa as Tarefa, ";
                    cm += " ChatTarefasDinamica.Numero as Dobra, ";
                    cm += " ChatTarefasDinamica.Data as Data, ";
                    cm += " ChatChaters.Nome as Chater, ";
                    cm += " ChatTarefasDinamica.Detalhamento as Detalhes, ";
                    // C1 and C2 are two aliases of ChatConsultores, so the consultant and executor
                    // names can both be read in one row.
                    cm += " C1.Nome as Consultor, ";
                    cm += " C2.Nome as Executor, ";
                    cm += " ChatAssuntos.Nome as Assunto, ";
                    cm += " ChatTarefas.Status as Status, ";
                    cm += " ChatTarefas.Prioridade as Prioridade ";
                    cm += " from ChatTarefas, ChatChaters, ChatTarefasDinamica, ChatConsultores C1, ChatConsultores C2, ChatAssuntos ";
                    // A task qualifies when either its consultant or its executor falls inside the
                    // consultant range, and its chater must also fall inside the chater range.
                    // Both ranges include their bounds.
                    cm += " where (ChatTarefas.Consultor between @ConsultorInf and @ConsultorSup   or ";
                    cm += "        ChatTarefas.Executor between  @ConsultorInf and @ConsultorSup) ";
                    cm += "   and ChatTarefas.Chater    between @ChaterInf and @ChaterSup ";
                    cm += "   and ChatChaters.Codigo = ChatTarefas.Chater ";
                    cm += "   and ChatTarefasDinamica.Tarefa = ChatTarefas.Numero ";
                    cm += "   and C1.Codigo = ChatTarefas.Consultor ";
                    cm += "   and C2.Codigo = ChatTarefas.Executor ";
                    cm += "   and ChatAssuntos.Codigo = ChatTarefas.Assunto ";
                    // When the caller passes this screen name as origem, only tasks of type T are
                    // returned.
                    if (origem.Equals("fmChatAtendimentos"))
                    {
                        cm += " and ChatTarefas.Tipo = 'T' ";
                    }
                    // Sorting by Tarefa and then Dobra keeps each task's rows next to each other,
                    // which the grouping loop below depends on.
                    cm += "   order by 1, 2 ";
                    comando.CommandText = cm;
                    // The range bounds are trimmed before binding.
                    comando.Parameters.Add(new SqlParameter("@ConsultorInf", consultorInf.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ConsultorSup", consultorSup.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ChaterInf", chaterInf.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ChaterSup", chaterSup.Trim()));

                    // Executa o comando
                    dr = comando.ExecuteReader();

                    // Laco de leitura de tabela
                    ChatTarefa novo = new ChatTarefa();
                    // The variable tarefa holds the number of the task being built and is 0 before
                    // the first row. For example, rows (5,1), (5,2) and (7,3) give task 5 with two
                    // entries, added when 7 starts, and task 7 with one entry, added after the
                    // loop.
                    while (dr.Read())
                    {
                        int idBd1 = int.Parse(dr["Tarefa"].ToString());
                        if (idBd1 != tarefa)
                        {
                            // This skips the empty object created before the first row.
                            if (tarefa != 0)
                            {
                                lista.Add(novo);
                            }
                            novo = new ChatTarefa();
                        }
                        tarefa = idBd1;
                        ChatTarefaDinamica din = new ChatTarefaDinamica();
                        // The task-level fields are rewritten on every row of the same task with
                        // the same values; only the history entry is new on each row.
                        novo.Numero = (int.Parse(dr["Tarefa"].ToString()));
                        novo.Chater.Nome = (dr["Chater"].ToString());
                        din.Numero = int.Parse(dr["Dobra"].ToString());
                        din.Data = DateTime.Parse(dr["Data"].ToString());
                        din.Executor.Nome = (dr["Executor"].ToString());
                        novo.Assunto.Nome = (dr["Assunto"].ToString());
                        din.Detalhamento = (dr["Detalhes"].ToString());
                        novo.Status = (dr["Status"].ToString());
                        novo.Prioridade = (dr["Prioridade"].ToString());
                        novo.Dinamica.Add(din);

                    }
                    // The last task is never followed by a change of number, so it is added here.
                    // With no rows at all, lista stays empty.
                    if (tarefa != 0)
                    {
                        lista.Add(novo);
                    }                    

                }
                catch (Exception er)
                {
                    // Retorna o erro
                    throw new Exception("ChatTarefaDAL - Falha na coleta de tarefas. " + "\n" + er.Message);

                }
                finally
                {
                    // Fecha o dr
                    if (dr != null) dr.Close();

                    // Fecha a conexao
                    if (conexao != null) conexao.Close();

                }

                // Retorno
                return lista;
            }
         }

        /// <summary>
        /// Le o proximo registro
        /// </summary>
        /// <param name="numero"></param>
        /// <returns></returns>
        public static string[] GetProximo(int numero)
        {
            // Variaveis
            string[] resultado = new string[3];
            // resultado holds three texts: the highest task number, the Registro of the newest
            // Diario2 row for the ChatTarefa screen, and the next task number after numero. An
            // entry stays null when its query returns no row.
            string cm = "";
            SqlDataReader dr = null;

            // Abre a conexao
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Abre a conexao
                conexao.Open();

                // Cria o objeto command
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Configura a command
                    cm = " select coalesce(max(ChatTarefas.Numero), 0) as Numero from ChatTarefas ";
                    // Coalesce makes an empty table return "0" instead of null.
                    comando.CommandText = cm;

                    // Executa o comando
                    dr = comando.ExecuteReader();

                    // Laco de leitura
                    while (dr.Read())
                    {
                        resultado[0] = dr["Numero"].ToString();
                    }
                    // Each reader is closed before the same connection runs the next query.
                    dr.Close();

                    // Configura a command
                    cm = " select Diario2.Registro ";
                    cm += " from Diario2 ";
                    cm += " where Diario2.Numero in  ";
                    // The inner select picks the highest Diario2 number whose Tela is
                    // 'ChatTarefa', and the outer select returns that row's Registro.
                    cm += " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'ChatTarefa') ";
                    comando.CommandText = cm;

                    // Executa o comando
                    dr = comando.ExecuteReader();

                    // Laco de leitura
                    while (dr.Read())
                    {
                        resultado[1] = dr["Registro"].ToString();
                    }
                    dr.Close();

                    // Configura a command
                    cm = " select top 1 ChatTarefas.Numero from ChatTarefas where ChatTarefas.Numero > @Numero order by ChatTarefas.Numero ";
                    // Example: with tasks 3, 8 and 12 and numero 8, resultado[2] is "12"; with
                    // numero 12 it stays null.
                    comando.CommandText = cm;
                    // Only this last query takes a parameter, so the parameter is added here
                    // rather than earlier.
                    comando.Parameters.Add(new SqlParameter("@Numero", numero));

                    // Executa o comando
                    dr = comando.ExecuteReader();

                    // Laco de leitura do comando
                    while (dr.Read())
                    {
                        resultado[2] = dr["Numero"].ToString();
                    }
                    dr.Close();

                }
                catch (Exception er)
                {
                    // Retorna o erro
                    throw new Exception("ChatTarefaDAL - Falha na leitura da tarefa seguinte. " + "\n" + er.Message);

                }
                finally
                {
                    // Fecha o dr
                    if (dr != null) dr.Close();

                    // Fecha a conexao
                    if (conexao != null) conexao.Close();

                }

                // Retorno
                return resultado;
            }
        }

        /// <summary>
        /// Monta a query da classe
        /// </summary>
        /// <returns></returns>
        public static string GetQuery()
        {
            // Monta o retorno
            return " select Numero, Data, Tipo, Chater, Consultor, Detalhamento from ChatTarefas ";
        }

        // Dados da classe
        public int GetLargura()
        {
            // Both size getters return fixed values and touch no data; unlike the rest of the
            // class, they are instance methods.
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            return "fmChatTarefas";
        }

        public static string GetNome()
        {
            return "Chat Tarefas";
        }

        // Rotinas Auxiliares

        public static void Parametrizar(SqlCommand comando, ChatTarefa local)
        {
            // Clearing first lets one command be reused for several statements. Every parameter is
            // added whatever the current SQL text is, and each statement here references only some
            // of them.
            comando.Parameters.Clear();
            // @Numero is read from local at call time, which is why Incluir calls this method
            // again after reading back the new number.
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            comando.Parameters.Add(new SqlParameter("@Status", local.Status));
            // Text fields are trimmed before binding, while Tipo and Status are bound as given.
            // Dates are bound as DateTime values, not as text.
            comando.Parameters.Add(new SqlParameter("@Motivo", local.Motivo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Chater", local.Chater.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Data", local.Data));
            comando.Parameters.Add(new SqlParameter("@DataPrevTermino", local.DataPrevTermino));
            comando.Parameters.Add(new SqlParameter("@Consultor", local.Consultor.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Executor", local.Executor.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Assunto", local.Assunto.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Detalhamento", local.Detalhamento.Trim()));
            comando.Parameters.Add(new SqlParameter("@Prioridade", local.Prioridade.Trim()));
        }



    }
}
