/*
 * Manages rows of the ChatContatos table. Each row is identified by an integer Numero assigned by
 * the database and refers by key to a chater, a consultor, an assunto, a resultado and an optional
 * agenda. Ler fills a ChatContato, then passes the referenced objects to their own DAL classes to
 * be filled. It returns "" when the row exists and a message otherwise. Incluir and Alterar first
 * validate through Consistir, whose checks use those DALs to confirm each reference exists;
 * Excluir only checks that the contact exists. Each write then runs and logs inside a
 * ReadCommitted TransactionScope. Parametrizar binds one shared parameter set for insert and
 * update, storing agenda 0 as NULL; Ler maps NULL back to 0.
 */
using Modelo.Cadastro;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Persistencia.Chat
{
    /// <summary>
    /// Holds no fields. Every method opens its own connection, and Ler and the reference checks
    /// also call the related DALs' Ler methods.
    /// </summary>
    public class ChatContatoDAL
    {
        // *** Ler pricipal ***
        public static string Ler(Modelo.Chat.ChatContato contato)
        {
            // Empty when the contact is found, otherwise the not-found text; callers rely on this
            // inverted convention.
            string Mensagem = "";
            SqlDataReader leitura = null;
            //
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                //
                try
                {
                    // comando sql de consulta
                    string sql = "";
                    // top 1 means the loop below fills contato at most once.
                    sql += " select top 1 ";
                    sql += " ChatContatos.Numero, ";
                    sql += " ChatContatos.Tipo, ";
                    sql += " ChatContatos.Data, ";
                    sql += " ChatContatos.Chater, ";
                    sql += " ChatContatos.Contatados, ";
                    sql += " ChatContatos.Consultor, ";
                    sql += " ChatContatos.Duracao, ";
                    sql += " ChatContatos.Assunto, ";
                    // coalesce turns a NULL agenda into 0, so int.Parse below receives a number
                    // and 0 stands for "no agenda".
                    sql += " coalesce(ChatContatos.Agenda, 0) as Agenda, ";
                    sql += " ChatContatos.Resultado, ";
                    sql += " ChatContatos.Detalhamento ";
                    sql += "   from ChatContatos ";
                    sql += "  where ChatContatos.Numero = @Numero ";
                    //
                    cmd.CommandText = sql;
                    cmd.Parameters.Add(new SqlParameter("@Numero", contato.Numero));
                    //
                    leitura = cmd.ExecuteReader();
                    bool encontrou = false;
                    while (leitura.Read())
                    {
                        encontrou = true;
                        //
                        contato.Numero = int.Parse(leitura["Numero"].ToString());
                        contato.Tipo = leitura["Tipo"].ToString();
                        contato.Data = DateTime.Parse(leitura["Data"].ToString());
                        // Only Codigo is set on the nested objects here; the DAL calls after the
                        // assignments fill in the rest. The nested objects must already exist,
                        // since the code assigns into them rather than creating them.
                        contato.Chater.Codigo = leitura["Chater"].ToString();
                        contato.Contatados = leitura["Contatados"].ToString();
                        contato.Consultor.Codigo = leitura["Consultor"].ToString();
                        contato.Duracao = int.Parse(leitura["Duracao"].ToString());
                        contato.Assunto.Codigo = leitura["Assunto"].ToString();
                        contato.Agenda.Numero = int.Parse(leitura["Agenda"].ToString());
                        contato.Resultado.Codigo = leitura["Resultado"].ToString();
                        contato.Detalhamento = leitura["Detalhamento"].ToString();
                        //
                        // Lendo o consultor
                        Persistencia.Chat.ChatConsultorDAL.Ler(contato.Consultor);
                        // Lendo o chater
                        Persistencia.Chat.ChatChaterDAL.Ler(contato.Chater);
                        // Lendo o assunto
                        Persistencia.Chat.ChatAssuntoDAL.Ler(contato.Assunto);
                        // Lendo a agenda
                        if (contato.Agenda.Numero > 0)
                        {
                            // Only a positive agenda number is looked up, so the 0 produced by
                            // coalesce is skipped. The messages returned by all four related reads
                            // are ignored, so a missing related row does not make this Ler report
                            // failure.
                            Persistencia.Chat.ChatAgendaDAL.Ler(contato.Agenda);
                        }
                    }
                    if (!encontrou)
                    {
                        // Example: Numero 999 with no row leaves contato unchanged and returns
                        // this message.
                        Mensagem = "Não existe o contato. ";
                    }
                }
                catch (Exception excecao)
                {
                    // Failures in cnn.Open sit outside the try and propagate unwrapped.
                    throw new Exception("ChatContatoDAL - Falha na leitura de contato. \n" + excecao.Message);
                }
                finally
                {
                    // The reader is closed before the connection, after the related reads have
                    // already run while it was open.
                    if (leitura != null)
                    {
                        leitura.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
                return Mensagem;
            }
        }

        // *** Ler alternativo ***
        public static string Ler(int x)
        {
            string Mensagem = "";
            //
            Modelo.Chat.ChatContato contato = new Modelo.Chat.ChatContato();
            // Only Numero is set; the other fields keep the constructor's values until Ler fills
            // them.
            contato.Numero = x;
            //
            Mensagem = Ler(contato);
            return Mensagem;
        }

        // *** Incluir ***
        public static string Incluir(Modelo.Chat.ChatContato local)
        {
            // Consistir also runs ConsistirNumero, so even a new contact's Numero must pass that
            // check, although the insert does not store it.
            string Mensagem = Consistir(local);
            if (!Mensagem.Equals(""))
            {
                throw new Exception("ChatContatoDAL - Erros detectados.\n" + Mensagem);
            }
            // An empty Ler result means a contact with this Numero already exists. For example,
            // with Numero 0 the insert proceeds only if no row has Numero 0.
            if (Ler(local.Numero).Equals(""))
            {
                throw new Exception("ChatContatoDAL - Já existe o contato.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            string sql = "";
                            // Numero is absent from the column list; the database generates it,
                            // and the value is read back after the insert.
                            sql += " insert into ChatContatos ( ";
                            sql += " Tipo, ";
                            sql += " Data, ";
                            sql += " Chater, ";
                            sql += " Contatados, ";
                            sql += " Consultor, ";
                            sql += " Duracao, ";
                            sql += " Assunto, ";
                            sql += " Agenda, ";
                            sql += " Resultado, ";
                            sql += " Detalhamento ";
                            sql += " ) Values ( ";
                            sql += " @Tipo, ";
                            sql += " @Data, ";
                            sql += " @Chater, ";
                            sql += " @Contatados, ";
                            sql += " @Consultor, ";
                            sql += " @Duracao, ";
                            sql += " @Assunto, ";
                            sql += " @Agenda, ";
                            sql += " @Resultado, ";
                            sql += " @Detalhamento ";
                            sql += ")";
                            //
                            cmd.CommandText = sql;
                            //
                            Parametrizar(cmd, local);
                            //
                            cmd.ExecuteNonQuery();
                            //
                            SqlDataReader leitor = null;
                            // Runs on the same connection and inside the same scope as the insert.
                            // @@Identity returns the last identity value generated in this
                            // session, which is then copied back into local.Numero.
                            cmd.CommandText = " select @@Identity as NovoNumero; ";
                            // The command still carries the insert's parameters; they are sent
                            // with this select, which references none of them.
                            leitor = cmd.ExecuteReader();
                            while (leitor.Read())
                            {
                                // Overwrites the caller's Numero, so after a successful call local
                                // holds the new key that the log entry below also uses.
                                local.Numero = int.Parse(leitor["NovoNumero"].ToString());
                            }
                            // Closed explicitly because this reader is not in a using block; it
                            // must be closed before the connection is disposed.
                            leitor.Close();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatContatos", local.Numero.ToString(), "INCL", local.Numero.ToString());
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            Mensagem = "Falha";
                            // Throwing before Complete rolls back the insert, so a failed identity
                            // read or log call leaves no new row.
                            throw new Exception("ChatContatoDAL - Falha na inclusão de contato. \n" + excecao.Message);
                        }
                        // Success always returns ""; the new key reaches the caller only through
                        // local.Numero.
                        return "";
                    }
                }
            }
        }

        // *** Alterar ***
        public static string Alterar(Modelo.Chat.ChatContato local)
        {
            string Mensagem = Consistir(local);
            if (!Mensagem.Equals(""))
            {
                throw new Exception("ChatContatoDAL - Erros detectados.\n" + Mensagem);
            }
            // Inverted check: a non-empty Ler result means the contact is missing, so the update
            // is refused.
            if (!Ler(local.Numero).Equals(""))
            {
                throw new Exception("ChatContatoDAL - Não existe o contato.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            string sql = "";
                            sql += " update ChatContatos set ";
                            sql += " Tipo = @Tipo, ";
                            sql += " Data = @Data, ";
                            sql += " Chater = @Chater, ";
                            sql += " Contatados = @Contatados, ";
                            sql += " Consultor = @Consultor, ";
                            sql += " Duracao = @Duracao, ";
                            sql += " Assunto = @Assunto, ";
                            sql += " Agenda = @Agenda, ";
                            sql += " Resultado = @Resultado, ";
                            sql += " Detalhamento = @Detalhamento ";
                            // Parametrizar binds @Numero together with every column, so all listed
                            // fields are overwritten with the values currently in local.
                            sql += " where Numero = @Numero ";
                            //
                            cmd.CommandText = sql;
                            cmd.Connection = cnn;
                            //
                            Parametrizar(cmd, local);
                            //
                            cmd.ExecuteNonQuery();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatContatos", local.Numero.ToString(), "ALTE", local.Numero.ToString());
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            Mensagem = "Falha";
                            // The update is rolled back because Complete was not reached.
                            throw new Exception("ChatContatoDAL - Falha na alteração de contato. \n" + excecao.Message);
                        }
                        // Still "" at this point, since validation text would have caused a throw
                        // earlier.
                        return Mensagem;
                    }
                }
            }
        }

        // *** Excluir ***
        public static string Excluir(Modelo.Chat.ChatContato local)
        {
            string Mensagem = "";
            // Only existence is verified before deleting; no field validation runs.
            if (!Ler(local.Numero).Equals(""))
            {
                throw new Exception("ChatContatoDAL - Não existe o contato.");
            }
            //
            TransactionOptions opcoesTransacao = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoesTransacao))
            {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        try
                        {
                            cmd.CommandText = " delete from ChatContatos where Numero = @Numero ";
                            cmd.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                            cmd.ExecuteNonQuery();
                            //
                            Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ChatContatos", local.Numero.ToString(), "EXCL", local.Numero.ToString());
                            //
                            transacao.Complete();
                        }
                        catch (Exception excecao)
                        {
                            Mensagem = "Falha";
                            // The delete and any log entry are undone when the scope is disposed
                            // without Complete.
                            throw new Exception("ChatContatoDAL - Falha na exclusão de contato. \n" + excecao.Message);
                        }
                        return Mensagem;
                    }
                }
            }
        }

        // *** Consistir ***
        public static string Consistir(Modelo.Chat.ChatContato local)
        {
            string Mensagem = "";
            try
            {
                // Each check adds "" or one line ending in NewLine, so the order of these calls
                // sets the order of lines in the thrown message.
                Mensagem += ConsistirNumero(local.Numero.ToString());
                // local.Tipo.ToString() and the nested .Codigo reads throw NullReferenceException
                // when those values are null; the catch below reports that as a consistency
                // failure.
                Mensagem += ConsistirTipo(local.Tipo.ToString());
                Mensagem += ConsistirData(local.Data.ToString());
                // The chater, consultor, assunto, resultado and agenda checks call the related
                // DALs' Ler methods, so validating a contact performs several database reads.
                Mensagem += ConsistirChater(local.Chater.Codigo);
                Mensagem += ConsistirContatados(local.Contatados);
                Mensagem += ConsistirConsultor(local.Consultor.Codigo);
                Mensagem += ConsistirDuracao(local.Duracao.ToString());
                Mensagem += ConsistirAssunto(local.Assunto.Codigo);
                Mensagem += ConsistirAgenda(local.Agenda.Numero.ToString());
                Mensagem += ConsistirResultado(local.Resultado.Codigo.ToString());
                Mensagem += ConsistirDetalhamento(local.Detalhamento);

                return Mensagem;
            }
            catch (Exception excecao)
            {
                Mensagem = "Falha";
                // Any exception raised while checking, including database errors from the
                // reference lookups, is rethrown with this prefix.
                throw new Exception("ChatContatoDAL - Falha na consistência de contato. \n" + excecao.Message);
            }
        }

        public static string ConsistirNumero(string x)
        {
            string Mensagem = "";
            // Any non-empty text from ConsistirNum, called with the arguments 0, 0 and 99999,
            // marks the number invalid.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals(""))
                Mensagem = "Número inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirTipo(string x)
        {
            string Mensagem = "";
            // Accepts only values that ConsistirFaixa finds in the pipe-separated list T, C, A, S;
            // GetTable later filters on T and S.
            if (!Servico.Util.ConsistirFaixa(x, "T|C|A|S").Equals(""))
                Mensagem = "Tipo inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirData(string x)
        {
            string Mensagem = "";
            // x is the DateTime's ToString in the current culture. Unlike the other checks, this
            // message leaves out the rejected value.
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals(""))
                Mensagem = " Data inválida. " + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirChater(string x)
        {
            string Mensagem = "";
            // A code is valid only when ChatChaterDAL.Ler finds it, that is, when Ler returns "".
            if (!ChatChaterDAL.Ler(x).Equals(""))
                Mensagem = "Chater inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirContatados(string x)
        {
            string Mensagem = "";
            // ConsistirAlfa is called with 60 here and with 4000 for Detalhamento; any non-empty
            // result rejects the text.
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals(""))
                Mensagem = "Contatado inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirConsultor(string x)
        {
            string Mensagem = "";
            // Same reference rule as the chater check: the consultor must exist.
            if (!Persistencia.Chat.ChatConsultorDAL.Ler(x).Equals(""))
                Mensagem = "Consultor inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirDuracao(string x)
        {
            string Mensagem = "";
            // Duracao is an int, so x is its decimal text; for example, 15 is passed as "15" to
            // ConsistirNum with 0, 1 and 999.
            if (!Servico.Util.ConsistirNum(x, 0, 1, 999).Equals(""))
                Mensagem = "Duração inválida.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirAssunto(string x)
        {
            string Mensagem = "";
            // The assunto must be found by ChatAssuntoDAL.Ler for the contact to pass.
            if (!ChatAssuntoDAL.Ler(x).Equals(""))
                Mensagem = "Assunto inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirResultado(string x)
        {
            string Mensagem = "";
            // The resultado code must be found by ChatResultadoDAL.Ler.
            if (!ChatResultadoDAL.Ler(x).Equals(""))
                Mensagem = "Resultado inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        public static string ConsistirAgenda(string x)
        {
            string Mensagem = "";
            // Works in two stages: the text must first pass ConsistirNum, and only then is it
            // parsed and looked up.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals(""))
            {
                Mensagem = "Número da agenda inválido.  " + x + Environment.NewLine;
                return Mensagem;
            }
            else
            {
                int numeroAgenda = int.Parse(x);
                // 0 means no agenda and skips the lookup, matching Parametrizar, which stores 0 as
                // NULL. For example, "0" returns "", while "125" passes only if
                // ChatAgendaDAL.Ler(125) finds it.
                if (numeroAgenda != 0)
                {
                    if (!ChatAgendaDAL.Ler(numeroAgenda).Equals(""))
                        Mensagem = "Agenda inválida.  " + x + Environment.NewLine;
                }
                return Mensagem;
            }
        }

        public static string ConsistirDetalhamento(string x)
        {
            string Mensagem = "";
            // ConsistirAlfa is called with 4000; any non-empty result rejects the detail text.
            if (!Servico.Util.ConsistirAlfa(x, 4000).Equals(""))
                Mensagem = "Detalhamento inválido.  " + x + Environment.NewLine;
            return Mensagem;
        }

        // *** Grid ***
        public static IList<Modelo.Chat.ChatContato> GetTable(string origem, string consultorInf, string consultorSup, string chaterInf, string chaterSup)
        {
            // Returns an empty list, not null, when nothing matches.
            IList<Modelo.Chat.ChatContato> lista = new List<Modelo.Chat.ChatContato>();
            SqlDataReader leitura = null;
            //
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                //
                try
                {
                    // comando sql de consulta
                    string sql = " select  top 50 ";
                    // top 50 combined with the descending Data order below returns the 50 most
                    // recent matching contacts.
                    sql += "ChatContatos.Numero as Numero, ";
                    sql += "ChatContatos.Data as Data, ";
                    sql += "ChatConsultores.Nome as Consultor, ";
                    sql += "ChatChaters.Nome as Chater, ";
                    sql += "ChatContatos.Contatados as Contato, ";
                    sql += "ChatContatos.Detalhamento as Detalhes, ";
                    sql += "ChatContatos.Resultado as Resultado, ";
                    sql += "ChatContatos.Duracao as Duracao ";
                    // The comma joins, together with the two Codigo equalities, act as inner
                    // joins, so a contact whose chater or consultor has no matching row is left
                    // out.
                    sql += "from ChatContatos, ChatChaters, ChatConsultores ";
                    // between includes both ends. Passing the same code as Inf and Sup selects
                    // that single consultor or chater; comparison follows the column collation.
                    sql += "where ChatContatos.Consultor between @ConsultorInf and @ConsultorSup ";
                    sql += "  and ChatContatos.Chater    between @ChaterInf and @ChaterSup ";
                    sql += "  and ChatChaters.Codigo = ChatContatos.Chater ";
                    sql += "  and ChatConsultores.Codigo = ChatContatos.Consultor ";
                    // Only origem "fmChatAtendimentos" narrows the list to Tipo T or S; any other
                    // origem lists every type.
                    if (origem.Equals("fmChatAtendimentos"))
                    {
                        sql += " and (ChatContatos.Tipo = 'T' or ChatContatos.Tipo = 'S') ";
                    }
                    sql += "order by ChatContatos.Data Desc ";
                    //
                    cmd.CommandText = sql;
                    // Each bound is trimmed, so a null bound throws NullReferenceException, which
                    // the catch wraps.
                    cmd.Parameters.Add(new SqlParameter("@ConsultorInf", consultorInf.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@ConsultorSup", consultorSup.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@ChaterInf", chaterInf.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@ChaterSup", chaterSup.Trim()));
                    //
                    leitura = cmd.ExecuteReader();
                    while (leitura.Read())
                    {
                        Modelo.Chat.ChatContato contato = new Modelo.Chat.ChatContato();
                        //
                        contato.Numero = int.Parse(leitura["Numero"].ToString());
                        contato.Data = DateTime.Parse(leitura["Data"].ToString());
                        // The grid fills Nome rather than Codigo on the nested objects, because
                        // the query returns names from the joined tables.
                        contato.Consultor.Nome = leitura["Consultor"].ToString();
                        contato.Chater.Nome = leitura["Chater"].ToString();
                        contato.Contatados = leitura["Contato"].ToString();
                        contato.Detalhamento = leitura["Detalhes"].ToString();
                        contato.Resultado.Nome = leitura["Resultado"].ToString();
                        contato.Duracao = int.Parse(leitura["Duracao"].ToString());
                        //
                        lista.Add(contato);
                    }
                }
                catch (Exception excecao)
                {
                    // Only failures after cnn.Open carry this prefix.
                    throw new Exception("ChatContatoDAL - Falha na coleta de contatos. \n" + excecao.Message);
                }
                finally
                {
                    if (leitura != null)
                    {
                        leitura.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
                return lista;
            }
        }

        // *** Query ***
        public static string GetQuery()
        {
            // Returns unfiltered query text for a caller to run; nothing is executed here.
            return " select Numero, Data, Tipo, Chater, Contatados, Consultor, Detalhamento, Resultado from ChatContatos ";
        }

        // *** Auxiliar ***
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            // Fixed identifier string, in the same form as the origem value that GetTable tests.
            return "fmChatContatos";
        }

        public static string GetNome()
        {
            return "Chat Contatos";
        }

        public static void Parametrizar(SqlCommand comando, Modelo.Chat.ChatContato local)
        {
            // Binds every parameter used by the insert and the update, matched to the SQL text by
            // name. @Numero is bound for the insert too, although its text does not reference it.
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            comando.Parameters.Add(new SqlParameter("@Data", local.Data));
            // Trim requires non-null codes and text. Both callers run Consistir first, and the
            // Codigo reads there fail on null nested objects before this point.
            comando.Parameters.Add(new SqlParameter("@Chater", local.Chater.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Contatados", local.Contatados.Trim()));
            comando.Parameters.Add(new SqlParameter("@Consultor", local.Consultor.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Duracao", local.Duracao));
            comando.Parameters.Add(new SqlParameter("@Assunto", local.Assunto.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Resultado", local.Resultado.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Detalhamento", local.Detalhamento.Trim()));
            // Agenda 0 is stored as NULL; Ler's coalesce turns NULL back into 0, so the value
            // round-trips unchanged.
            if (local.Agenda.Numero == 0)
            {
                comando.Parameters.Add(new SqlParameter("@Agenda", System.DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@Agenda", local.Agenda.Numero));
            }
        }
    }
}
