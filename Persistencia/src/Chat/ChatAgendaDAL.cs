/*
 * Reads, validates and writes chat agenda rows in the ChatAgendas table through ADO.NET, with one
 * fresh SqlConnection per call built from Parametro.Conexao. Incluir, Alterar and Excluir each
 * first call Ler(int), whose empty string means the row exists and a message means it does not.
 * Each then runs its SQL and a LogDAL entry inside one TransactionScope, which is completed only
 * after both succeed. Incluir and Alterar also run Consistir first, which concatenates the
 * messages of the ConsistirXxx checks; an empty result means valid. Every failure is rethrown as a
 * plain Exception whose text is prefixed with the class name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Modelo.Chat;

namespace Persistencia.Chat
{
    /// <summary>
    /// All data methods are static; only GetLargura and GetAltura need an instance.
    /// </summary>
    public class ChatAgendaDAL
    {
        /// <summary>
        /// Fills the passed agenda in place, looked up by its Numero. Returns an empty string when
        /// found and a message when not. local.Chater and local.Consultor must already be non-null,
        /// because their Codigo is assigned and each is then passed to its own DAL's Ler to load
        /// the rest of its fields.
        /// </summary>
        public static string Ler(ChatAgenda local)
        {
            // Stays empty unless no row matches, so callers test it with Equals("") in the same
            // way as the other Ler.
            string retorno = "";
            // Declared outside the try so the finally block can close the reader even when
            // ExecuteReader or a parse fails.
            SqlDataReader dr1 = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";
                    // top 1 together with the key filter means the read loop below runs at most
                    // once.
                    sql += " select top 1 ";
                    sql += " ChatAgendas.Numero, ";
                    sql += " ChatAgendas.Data, ";
                    sql += " ChatAgendas.DuracaoPrevista, ";
                    sql += " ChatAgendas.Chater, ";
                    sql += " ChatAgendas.Consultor, ";
                    sql += " ChatAgendas.Detalhamento, ";
                    sql += " ChatAgendas.Status, ";
                    sql += " case ";
                    sql += "   when ChatAgendas.Status = 'A' then 'Aberta' ";
                    sql += "   when ChatAgendas.Status = 'I' then 'Fechada' ";
                    sql += " else ChatAgendas.Status ";
                    sql += " end as StatusNome, ";
                    sql += " ChatAgendas.Motivo, ";
                    sql += " ChatAgendas.Origem ";
                    sql += "   from ChatAgendas ";
                    sql += "  where ChatAgendas.Numero = @Numero ";

                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    dr1 = comando.ExecuteReader();
                    bool temRegistro = false;
                    // A matching row copies every column into local and then reloads the consultor
                    // and the chater by the codes just read. Numeric and date columns go through
                    // ToString and Parse, so a NULL there raises a FormatException, which the
                    // catch below rewraps.
                    while (dr1.Read())
                    {
                        temRegistro = true;
                        local.Numero = int.Parse(dr1["Numero"].ToString());
                        local.Data = DateTime.Parse(dr1["Data"].ToString());
                        local.DuracaoPrevista = int.Parse(dr1["DuracaoPrevista"].ToString());
                        local.Chater.Codigo = dr1["Chater"].ToString();
                        local.Consultor.Codigo = dr1["Consultor"].ToString();
                        local.Detalhamento = dr1["Detalhamento"].ToString();
                        local.Status = dr1["Status"].ToString();
                        local.Motivo = dr1["Motivo"].ToString();
                        local.Origem = dr1["Origem"].ToString();

                        //Le o Consultor
                        Persistencia.Chat.ChatConsultorDAL.Ler(local.Consultor);

                        //Le o Chater
                        Persistencia.Chat.ChatChaterDAL.Ler(local.Chater);
                    }
                    // Zero rows leave local untouched apart from what the caller set, and only the
                    // message tells the caller that nothing was found.
                    if (!temRegistro)
                        retorno = "Não existe a agenda. ";
                }
                catch (Exception excecao)
                {
                    // Only the message text of the original exception is kept; its type and stack
                    // trace are not passed on.
                    throw new Exception("ChatAgendaDAL - Falha na leitura de agenda. \n" + excecao.Message);
                }
                finally
                {
                    #region
                    // Closes the reader before the connection, since the reader holds that
                    // connection open; the using block disposes the connection again afterwards.
                    if (dr1 != null)
                        dr1.Close();
                    if (conexao != null)
                        conexao.Close();
                    #endregion
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check by count(*) that loads nothing. It returns "" when at least one row has
        /// Numero x and "Não existe a agenda. " when none does. Incluir, Alterar and Excluir all
        /// rely on this inverted convention.
        /// </summary>
        public static string Ler(int x)
        {
            string retorno = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {

                    comando.CommandText = "select count(*) from ChatAgendas where Numero = @Numero ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Numero", x));
                    // count(*) returns an int in SQL Server, so the direct cast of the scalar is
                    // valid here.
                    int numero = (int)comando.ExecuteScalar();
                    if (numero == 0)
                    {
                        retorno = "Não existe a agenda. ";
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("ChatAgendaDAL - Falha na leitura rápida de agenda. \n" + excecao.Message);
                }
                finally
                {
                    if (conexao != null)
                        conexao.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Validates the agenda, refuses an existing Numero, inserts the row, writes the new
        /// identity back into local.Numero and logs INCL. It returns "" on success and throws on
        /// every failure.
        /// </summary>
        public static string Incluir(ChatAgenda local)
        {
            // Validation comes before any database write, so invalid data never opens a
            // transaction.
            string erro = Consistir(local);
            if (!erro.Equals(""))
                throw new Exception("ChatAgendaDAL - Erros detectados.\n" + erro);
            // An empty result means a row with this Numero already exists. For example, a new
            // agenda with Numero 0 and no such row gets the message back, so the insert goes
            // ahead.
            if (Ler(local.Numero).Equals(""))
                throw new Exception("ChatAgendaDAL - Já existe a agenda.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            // ReadCommitted with a 60-second timeout. If the scope is still open after that time,
            // the transaction is aborted.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            // With Required, the scope joins an ambient transaction if one exists. The connection
            // is opened inside the scope so that it can enlist in that transaction.
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    string sql = "";
                    sql += " insert into ChatAgendas ( ";
                    sql += " Data, ";
                    sql += " DuracaoPrevista, ";
                    sql += " Chater, ";
                    sql += " Consultor, ";
                    sql += " Detalhamento, ";
                    sql += " Status, ";
                    sql += " Motivo, ";
                    sql += " Origem ";
                    sql += " ) Values ( ";
                    sql += " @Data, ";
                    sql += " @DuracaoPrevista, ";
                    sql += " @Chater, ";
                    sql += " @Consultor,  ";
                    sql += " @Detalhamento, ";
                    sql += " @Status, ";
                    sql += " @Motivo, ";
                    sql += " @Origem ";
                    sql += ")";
                    // Runs in the same batch as the insert, so scope_identity returns the Numero
                    // that the database generated for this row. The insert text does not use the
                    // @Numero parameter that Parametrizar adds.
                    sql += " select cast(scope_identity() as int) ";

                    comando.CommandText = sql;
                    Parametrizar(comando, local);
                    // The caller's object receives the new key. The log entry below uses it, and
                    // so can any later Alterar or Excluir.
                    local.Numero = (int)comando.ExecuteScalar();

                    //Gera o LOG
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatAgendas", local.Numero.ToString(), "INCL", local.Numero.ToString());

                    // Reached only when both the insert and the log write succeeded. An exception
                    // skips it, so disposing the scope rolls the work back or marks the ambient
                    // transaction as aborted.
                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    // The throw happens inside the using blocks, so the scope is disposed without
                    // Complete and the insert does not commit.
                    throw new Exception("ChatAgendaDAL - Falha na inclusão de agenda. \n" + excecao.Message);
                }
                return "";
            }
            #endregion
        }

        /// <summary>
        /// Same flow as Incluir, but every column except the key is overwritten for the row whose
        /// Numero matches, and the log entry uses ALTE. It returns the Consistir result, which is
        /// always empty at this point.
        /// </summary>
        public static string Alterar(ChatAgenda local)
        {
            string erro = Consistir(local);
            if (!erro.Equals(""))
                throw new Exception("ChatAgendaDAL - Erros detectados.\n" + erro);
            // A non-empty result means no row has this Numero, so there is nothing to update.
            if (!Ler(local.Numero).Equals(""))
                throw new Exception("ChatAgendaDAL - Não existe a agenda.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();

                try
                {
                    string sql = "";
                    sql += " update ChatAgendas set ";
                    sql += " Data = @Data, ";
                    sql += " DuracaoPrevista = @DuracaoPrevista, ";
                    sql += " Chater = @Chater, ";
                    sql += " Consultor = @Consultor, ";
                    sql += " Detalhamento = @Detalhamento, ";
                    sql += " Status = @Status, ";
                    sql += " Motivo = @Motivo, ";
                    sql += " Origem = @Origem ";
                    sql += " where Numero = @Numero ";

                    comando.CommandText = sql;
                    comando.Connection = conexao;
                    Parametrizar(comando, local);
                    // The affected-row count is not checked. A row deleted between the existence
                    // check and this statement leads to a log entry without any update.
                    comando.ExecuteNonQuery();

                    //Gera o LOG
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatAgendas", local.Numero.ToString(), "ALTE", local.Numero.ToString());

                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    throw new Exception("ChatAgendaDAL - Falha na alteração de agenda. \n" + excecao.Message);
                }
                return erro;
            }
            #endregion
        }

        /// <summary>
        /// Deletes by Numero after the same existence check, without running Consistir, and logs
        /// EXCL in the same transaction. It returns "" on success.
        /// </summary>
        public static string Excluir(ChatAgenda local)
        {
            string erro = "";
            if (!Ler(local.Numero).Equals(""))
                throw new Exception("ChatAgendaDAL - Não existe a agenda.");

            #region // ScopeOption.Required: Se já existe uma transação na thread então a conexão será aberta dentro da thread.
            var options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (var trans = new TransactionScope(TransactionScopeOption.Required, options))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    // The key is the only parameter, so only local.Numero has to be set on the
                    // agenda passed in.
                    comando.CommandText = " delete from ChatAgendas where Numero = @Numero ";
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    comando.ExecuteNonQuery();

                    //Gera o LOG
                    Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "ChatAgendas", local.Numero.ToString(), "EXCL", local.Numero.ToString());

                    trans.Complete();
                }
                catch (System.Exception excecao)
                {
                    throw new Exception("ChatAgendaDAL - Falha na exclusão de agenda. \n" + excecao.Message);
                }
                return erro;
            }
            #endregion
        }

        /// <summary>
        /// Runs every field check in a fixed order and joins their messages, so the caller sees all
        /// invalid fields at once, one per line. Chater and Consultor are checked against the
        /// database, so this method opens connections. A null Chater, Consultor or Status raises an
        /// exception, which is rewrapped.
        /// </summary>
        public static string Consistir(ChatAgenda local)
        {
            string retorno = "";
            try
            {
                // Numbers and the date are converted with ToString before checking, so the date
                // check receives the current culture's text form of local.Data.
                retorno += ConsistirNumero(local.Numero.ToString());
                retorno += ConsistirData(local.Data.ToString());
                retorno += ConsistirDuracaoPrevista(local.DuracaoPrevista.ToString());
                retorno += ConsistirChater(local.Chater.Codigo);
                retorno += ConsistirConsultor(local.Consultor.Codigo);
                retorno += ConsistirDetalhamento(local.Detalhamento);
                retorno += ConsistirStatus(local.Status);
                retorno += ConsistirMotivo(local.Motivo);
                retorno += ConsistirOrigem(local.Origem);
                return retorno;
            }
            catch (Exception excecao)
            {
                throw new Exception("ChatAgendaDAL - Falha na consistência de agenda. \n" + excecao.Message);
            }
        }

        /// <summary>
        /// A non-empty result from Servico.Util.ConsistirNum with the bounds 0 and 99999 counts as
        /// a failure. The message includes the value that was rejected.
        /// </summary>
        public static string ConsistirNumero(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals(""))
                retorno = "Dias inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Passes 7200 and 720 to Servico.Util.ConsistirData. Any non-empty reply makes the date
        /// invalid.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals(""))
                retorno = " Data inválida. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The same numeric check as Numero, but with the limits 1 and 9999.
        /// </summary>
        public static string ConsistirDuracaoPrevista(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 0, 1, 9999).Equals(""))
                retorno = "Duração prevista inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Consistir does not call this check; it is available to callers with the limits 0 and 23.
        /// </summary>
        public static string ConsistirHora(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 23).Equals(""))
                retorno = "Hora inválida.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Consistir does not call this check either; it uses the limits 1 and 9999.
        /// </summary>
        public static string ConsistirMaximoAgendado(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 0, 1, 9999).Equals(""))
                retorno = "Número máximo de agendas inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Valid only when ChatChaterDAL.Ler(x) returns an empty string. This follows the same
        /// convention as Ler(int) in this class.
        /// </summary>
        public static string ConsistirChater(string x)
        {
            string retorno = "";
            if (!Persistencia.Chat.ChatChaterDAL.Ler(x).Equals(""))
                retorno = "Chater inválido.  " + x + System.Environment.NewLine;

            return retorno;
        }

        /// <summary>
        /// Valid only when ChatConsultorDAL.Ler(x) returns an empty string.
        /// </summary>
        public static string ConsistirConsultor(string x)
        {
            string retorno = "";
            if (!Persistencia.Chat.ChatConsultorDAL.Ler(x).Equals(""))
                retorno = "Consultor inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDetalhamento(string x)
        {
            string retorno = "";
            // Limits the text to 4000 through Servico.Util.ConsistirAlfa.
            if (!Servico.Util.ConsistirAlfa(x, 4000).Equals(""))
                retorno = "Detalhamento inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Servico.Util.ConsistirFaixa gets the list A|F, so only A or F passes. The label case in
        /// Ler maps A and I.
        /// </summary>
        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "A|F").Equals(""))
                retorno = "Status inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirMotivo(string x)
        {
            string retorno = "";
            // Uses ConsistirAlfaBranco with the limit 60. Origem uses the same routine and the
            // same limit.
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals(""))
                retorno = "Notivo inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirOrigem(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals(""))
                retorno = "Origem inválido.  " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Lists the open agendas whose consultor code and chater code both fall inside the given
        /// inclusive ranges, earliest Data first. Each item carries only the key, Data, the
        /// chater's name and phone, the consultor's name and the detail text. Codes are not filled
        /// in. None of the four bounds may be null.
        /// </summary>
        public static IList<ChatAgenda> GetTable(string consultorInf, string consultorSup, string chaterInf, string chaterSup)
        {
            IList<ChatAgenda> list = new List<ChatAgenda>();
            SqlDataReader dr1 = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = " select  ";
                    sql += "ChatAgendas.Numero as Agenda, ";
                    sql += "ChatAgendas.Data as Data, ";
                    sql += "ChatChaters.Codigo as Chater, ";
                    sql += "ChatChaters.Nome as ChaterNome, ";
                    sql += "ChatChaters.Telefone as Telefone, ";
                    sql += "ChatConsultores.Nome as Consultor, ";
                    sql += "ChatAgendas.Detalhamento as Detalhes ";
                    // Old-style comma join. The two equality conditions below turn it into an
                    // inner join, so an agenda whose chater or consultor has no matching row is
                    // left out.
                    sql += "from ChatAgendas, ChatChaters, ChatConsultores ";
                    // Only Status A is listed, whatever the ranges are.
                    sql += "where ChatAgendas.Status     = 'A' ";
                    // The between comparison uses the column's string collation. For example, the
                    // bounds "A" and "C" include "B1" but not "C1", because "C1" sorts after "C".
                    sql += "  and ChatAgendas.Consultor  between @ConsultorInf and @ConsultorSup ";
                    sql += "  and ChatAgendas.Chater     between @ChaterInf and @ChaterSup ";
                    sql += "  and ChatChaters.Codigo     = ChatAgendas.Chater ";
                    sql += "  and ChatConsultores.Codigo = ChatAgendas.Consultor ";
                    sql += "order by ChatAgendas.Data ";

                    comando.CommandText = sql;
                    // The bounds are trimmed before binding, so padded input from a caller still
                    // compares against the stored codes.
                    comando.Parameters.Add(new SqlParameter("@ConsultorInf", consultorInf.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ConsultorSup", consultorSup.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ChaterInf", chaterInf.Trim()));
                    comando.Parameters.Add(new SqlParameter("@ChaterSup", chaterSup.Trim()));
                    dr1 = comando.ExecuteReader();

                    while (dr1.Read())
                    {
                        // Each row gets a new ChatAgenda. Nested fields are assigned directly, so
                        // the constructor must create Chater and Consultor.
                        ChatAgenda local = new ChatAgenda();
                        local.Numero = int.Parse(dr1["Agenda"].ToString());
                        local.Data = DateTime.Parse(dr1["Data"].ToString());
                        local.Chater.Nome = dr1["ChaterNome"].ToString();
                        local.Chater.Telefone = dr1["Telefone"].ToString();
                        local.Consultor.Nome = dr1["Consultor"].ToString();
                        local.Detalhamento = dr1["Detalhes"].ToString();
                        list.Add(local);
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("ChatAgendaDAL - Falha na coleta de agendas. \n" + excecao.Message);
                }
                finally
                {
                    #region
                    if (dr1 != null)
                        dr1.Close();
                    if (conexao != null)
                        conexao.Close();
                    #endregion
                }
                return list;
            }
        }

        /// <summary>
        /// Returns a fixed select over five columns, with no filter or order.
        /// </summary>
        public static string GetQuery()
        {
            return " select Numero, Data, Chater, Consultor, Detalhamento from ChatAgendas ";
        }

        /// <summary>
        /// A fixed value of 230 that callers can read.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        /// <summary>
        /// A fixed value of 300 that callers can read.
        /// </summary>
        public int GetAltura()
        {
            return 300;
        }

        /// <summary>
        /// Returns a fixed string, with no database access.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return "fmChatAgendas";
        }

        public static string GetNome()
        {
            return "Chat Agendas";
        }

        public static void Parametrizar(SqlCommand comando, ChatAgenda local)
        {
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Data", local.Data));
            comando.Parameters.Add(new SqlParameter("@DuracaoPrevista", local.DuracaoPrevista));
            // Trim is called on each string field, so a null Codigo, Detalhamento, Status, Motivo
            // or Origem throws here, inside the caller's try, and is rewrapped there.
            comando.Parameters.Add(new SqlParameter("@Chater", local.Chater.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Consultor", local.Consultor.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Detalhamento", local.Detalhamento.Trim()));
            comando.Parameters.Add(new SqlParameter("@Status", local.Status.Trim()));
            comando.Parameters.Add(new SqlParameter("@Motivo", local.Motivo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Origem", local.Origem.Trim()));
        }
    }
}
