/*
 * Does the same read, validate, insert, update and delete work as the Despesas data access above,
 * here for the PedidosMotivos table with columns Codigo, Nome and Texto. Incluir and Alterar
 * validate through Consistir. Incluir, Alterar and Excluir check existence with the count-based
 * Ler(string), where an empty reply means the code exists, and run their statement plus a
 * LogDAL.Incluir entry inside a TransactionScope committed only after Complete. PseudoExcluir runs
 * the delete in a scope it never completes, so it reports whether a deletion would succeed without
 * keeping it. GetCombo sends a name-and-code query to PesquisaDAL.Pesquisar.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro {
    /// <summary>
    /// Tabela que contém descrição dos motivos da solicitação/resposta de pedido relacionado a viagem.
    /// </summary>
    public class PedidoMotivoDAL {
        /// <summary>
        /// Fills the given motivo from the row matching its Codigo and returns "" when found, or a
        /// message naming the searched code when not. Unlike the Despesa reader, the fields are not
        /// cleared first, so on a miss the object keeps the values the caller set.
        /// </summary>
        public static string Ler(PedidoMotivo motivo) {
            string msgRetorno = "";
            SqlDataReader reader = null;

            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao)) {

                // Opened before the try, so a failure to connect is not wrapped with the
                // PedidoMotivoDAL prefix.
                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {
                    var cmdTXT = "";
                    // top 1 limits the loop below to a single pass.
                    cmdTXT += " select top 1 ";
                    cmdTXT += " Codigo, ";
                    cmdTXT += " Nome, ";
                    cmdTXT += " Texto ";
                    cmdTXT += " from PedidosMotivos ";
                    cmdTXT += " where Codigo = @Codigo ";
                    cmdLocal.CommandText = cmdTXT;

                    cmdLocal.Parameters.Add(new SqlParameter("@Codigo", motivo.Codigo));

                    reader = cmdLocal.ExecuteReader();

                    // The flag is the only way to tell a found row from a miss, since the object's
                    // fields are not reset.
                    bool flag = false;
                    while (reader.Read()) {
                        flag = true;
                        // A DBNull column turns into "" through ToString.
                        motivo.Codigo = reader["Codigo"].ToString();
                        motivo.Nome = reader["Nome"].ToString();
                        motivo.Texto = reader["Texto"].ToString();
                    }

                    if (!flag) {
                        msgRetorno = "Não existe motivo de pedido " + motivo.Codigo;
                    }

                } catch (Exception objException) {
                    throw new Exception("PedidoMotivoDAL - Falha na leitura de PedidoMotivo. \n" + objException.Message);
                } finally {
                    // The reader is closed before the connection; the using disposes the
                    // connection afterwards regardless.
                    if (reader != null) {
                        reader.Close();
                    }
                    if (objConn != null) {
                        objConn.Close();
                    }
                }

                return msgRetorno;
            }
        }

        /// <summary>
        /// result "" é ok. metodo que usa count para saber se existe o motivo já.
        /// </summary>
        public static string Ler(string codigo) {

            // Returns "" when at least one row has the code and "Não Existe" when the count is
            // zero; a count of 0 gives "Não Existe", and 1 gives "". This overload uses no reader,
            // so its finally only closes the connection.
            string msgRetorno = "";


            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao)) {

                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {

                    cmdLocal.CommandText = "select count(*) from PedidosMotivos where Codigo = @Codigo ";
                    cmdLocal.Parameters.Clear();
                    cmdLocal.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // count(*) is an int, so the cast holds, and only zero counts as missing.
                    int resultado = (int)cmdLocal.ExecuteScalar();
                    if (resultado == 0) {
                        msgRetorno = "Não Existe";
                    }


                } catch (Exception objException) {
                    throw new Exception("PedidoMotivoDAL - Falha na leitura rápida de PedidoMotivo. \n" + objException.Message);
                } finally {
                    if (objConn != null) {
                        objConn.Close();
                    }
                }
                return msgRetorno;
            }

        }

        /// <summary>
        /// Grava os dados de PedidoMotivo no banco de dados 
        /// </summary>
        public static string Incluir(PedidoMotivo motivo) {
            // Validation runs first and throws with all accumulated field messages before any
            // existence check or connection.
            string msgErro = Consistir(motivo);
            if (!msgErro.Equals("")) {
                throw new Exception("PedidoMotivoDAL - Erros detectados. \n" + msgErro);
            }

            // verificar se já existe usando o ler rápido.
            if (Ler(motivo.Codigo).Equals("")) {
                // Reached when Ler(string) returned "", meaning the code already exists, so
                // nothing is inserted.
                throw new Exception("PedidoMotivoDAL - Já existe o motivo.");
            }

            // Uses ReadCommitted with a 60-second timeout. Required joins a caller's ambient
            // transaction if there is one, and then the final commit depends on the outer scope.
            var cmdTransactionOptions = new TransactionOptions {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions)) {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmdLocal = conn.CreateCommand()) {

                        // Opening the connection inside the scope enlists it, so the insert is
                        // undone unless Complete runs.
                        conn.Open();

                        //instruir o comando sql
                        try {
                            //Codigo, Nome, Texto
                            var cmdTXT = "";
                            cmdTXT += " insert into PedidosMotivos ( ";
                            cmdTXT += " Empresa,  ";
                            cmdTXT += " Codigo, ";
                            cmdTXT += " Nome, ";
                            cmdTXT += " Texto, ";
                            cmdTXT += " Edicao, ";
                            cmdTXT += " Operador ";
                            cmdTXT += " ) Values ( ";
                            // Empresa is written as the literal '001'; no query here filters on
                            // it.
                            cmdTXT += " '001', ";
                            cmdTXT += " @Codigo, ";
                            cmdTXT += " @Nome, ";
                            cmdTXT += " @Texto, ";
                            // Edicao is the local time as yyyyMMddHHmmssff, 16 digits: year (4),
                            // month, day, hour, minute, second and hundredths (2 each), inlined as
                            // a quoted literal.
                            cmdTXT += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdTXT += " @Operador ";
                            cmdTXT += " )";
                            cmdLocal.CommandText = cmdTXT;

                            //SQL Injection
                            cmdLocal.Parameters.Clear();
                            // Values go in exactly as the object holds them, with no Trim or
                            // ToUpper, unlike the Despesa insert. ConsistirCodigo has already
                            // limited the code to 1 to 4 uppercase letters or digits.
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", motivo.Codigo));
                            cmdLocal.Parameters.Add(new SqlParameter("@Nome", motivo.Nome));
                            cmdLocal.Parameters.Add(new SqlParameter("@Texto", motivo.Texto));
                            cmdLocal.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            //executar a instrução
                            cmdLocal.ExecuteNonQuery();

                            // Logged before Complete, so a failure in LogDAL.Incluir leaves the
                            // scope uncompleted and the insert rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "PedidoMotivo", motivo.Codigo, "INCL", motivo.Codigo);

                            scope.Complete();
                        } catch (Exception objException) {
                            // Every failure inside the try is rethrown with this prefix and only
                            // the inner message.
                            throw new Exception("PedidoMotivoDAL - Falha na inclusão de PedidoMotivo. \n" + objException.Message);
                        }
                    }
                    // The method returns after Complete, and the scope's disposal on leaving the
                    // using then commits.
                    return "";
                }
            }


        }

        /// <summary>
        /// Altera os dados de PedidoMotivo no banco de dados 
        /// </summary>
        public static string Alterar(PedidoMotivo motivo) {

            // Uses the same validation and gate as Incluir, inverted: a non-empty Ler reply means
            // the code is absent, so the update is refused.
            string msgErro = Consistir(motivo);
            if (!msgErro.Equals("")) {
                throw new Exception("PedidoMotivoDAL - Erros detectados. \n" + msgErro);
            }

            // verificar se não existe usando o ler rápido.
            if (!Ler(motivo.Codigo).Equals("")) {
                throw new Exception("PedidoMotivoDAL - Não existe o motivo.");
            }

            var cmdTransactionOptions = new TransactionOptions {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions)) {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmdLocal = conn.CreateCommand()) {

                        conn.Open();
                        try {

                            var cmdTXT = "";
                            cmdTXT += " update PedidosMotivos set ";
                            cmdTXT += " Nome = @Nome, ";
                            cmdTXT += " Texto = @Texto, ";
                            // Edicao is restamped with the current 16-digit time, so it tracks the
                            // latest change.
                            cmdTXT += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdTXT += " Operador = @Operador ";
                            // Rows are matched on Codigo alone, using the code as given.
                            cmdTXT += " where Codigo = @Codigo ";
                            cmdLocal.CommandText = cmdTXT;
                            cmdLocal.Connection = conn;

                            //SQL Injection
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", motivo.Codigo));
                            cmdLocal.Parameters.Add(new SqlParameter("@Nome", motivo.Nome));
                            cmdLocal.Parameters.Add(new SqlParameter("@Texto", motivo.Texto));
                            cmdLocal.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            //executar a instrução
                            cmdLocal.ExecuteNonQuery();

                            // ALTE marks updates in the log, next to INCL and EXCL. It is written
                            // inside the same scope before Complete.
                            LogDAL.Incluir(Comum.CodOperador, "PedidoMotivo", motivo.Codigo, "ALTE", motivo.Codigo);

                            scope.Complete();
                        } catch (Exception objException) {
                            throw new Exception("PedidoMotivoDAL - Falha na alteração de PedidoMotivo. \n" + objException.Message);
                        }
                        // Always "" here, because a non-empty msgErro was thrown earlier.
                        return msgErro;
                    }
                }
            }
        }

        /// <summary>
        /// Exclui os dados de PedidoMotivo no banco de dados 
        /// </summary>
        public static string Excluir(PedidoMotivo motivo) {
            // No Consistir runs before deleting. The only precondition is that Ler(string) finds
            // the code.
            string msgRetorno = "";

            if (!Ler(motivo.Codigo).Equals("")) {
                throw new Exception("PedidoMotivoDAL - Não existe o motivo.");
            }

            var cmdTransactionOptions = new TransactionOptions {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions)) {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmdLocal = conn.CreateCommand()) {

                        conn.Open();
                        try {

                            cmdLocal.CommandText = " delete from PedidosMotivos where Codigo = @Codigo ";
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", motivo.Codigo));
                            cmdLocal.ExecuteNonQuery();

                            // The delete and its EXCL log entry commit together when Complete
                            // runs, or neither does.
                            LogDAL.Incluir(Comum.CodOperador, "PedidoMotivo", motivo.Codigo, "EXCL", motivo.Codigo);

                            scope.Complete();
                        } catch (SqlException x) {
                            if (x.Number == 547) {
                                throw new Exception("PedidoMotivoDAL - Falha na exclusão do PedidoMotivo com código " + motivo.Codigo.Trim() + " que já foi usado em outra ocasião. \n " + x.Number + " " + x.Message);
                            } else {
                                throw new Exception("PedidoMotivoDAL - Falha na exclusão do PedidoMotivo com código " + motivo.Codigo.Trim() + "\n " + x.Number + " " + x.Message);
                            }
                        } catch (Exception objException) {
                            // Catches failures that are not SqlException, such as one thrown from
                            // LogDAL.Incluir, and still leaves the scope uncompleted.
                            throw new Exception("PedidoMotivoDAL - Falha na exclusão de PedidoMotivo com código " + motivo.Codigo.Trim() + "\n" + objException.Message);
                        }
                        return msgRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Testa a exclusão de PedidoMotivo no banco de dados sem efetivá-la
        /// </summary>
        public static string PseudoExcluir(PedidoMotivo local) {
            // Runs the real delete inside a transaction scope, then disposes the scope without
            // Complete, so the row is rolled back. Only the outcome is kept: "" if the delete went
            // through, otherwise the failure text, returned rather than thrown. No log entry is
            // written.
            string msgLocal = "";

            // A missing code returns "Não existe." straight away, with no scope opened.
            if (!Ler(local.Codigo).Equals("")) {
                return "Não existe.";
            }

            var cmdTransactionOptions = new TransactionOptions {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, cmdTransactionOptions)) {

                using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmdLocal = conn.CreateCommand()) {

                        conn.Open();
                        try {

                            cmdLocal.CommandText = " delete from PedidosMotivos where Codigo = @Codigo ";
                            cmdLocal.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmdLocal.ExecuteNonQuery();

                            // Disposing without Complete is what undoes the delete; nothing here
                            // ever calls Complete.
                            scope.Dispose();
                        } catch (Exception objException) {
                            // The failure becomes the return value instead of an exception, so a
                            // caller can test whether a motivo can be deleted without a try/catch.
                            msgLocal = "PedidoMotivoDAL - Falha na exclusão de PedidoMotivo. \n" + objException.Message;
                        }
                        return msgLocal;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the code, name and text messages in that order. An empty result means all
        /// passed, and each failing field adds one newline-terminated line.
        /// </summary>
        public static string Consistir(PedidoMotivo local) {
            string msgErro = "";
            msgErro += ConsistirCodigo(local.Codigo);
            msgErro += ConsistirNome(local.Nome);
            msgErro += ConsistirTexto(local.Texto);
            return msgErro;
        }

        /// <summary>
        /// 0-9, A-Z, de 1 a 4 caracteres.
        /// </summary>
        public static string ConsistirCodigo(string codigo) {
            string msgRetorno = "";
            // Allows one to four digits or uppercase letters. "A1" and "ZZ99" pass; "ZZ991", "a1"
            // and "" fail, and a null code makes Regex.IsMatch throw.
            var regexCodigo = @"(^[0-9A-Z]{1,4}$)";
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, regexCodigo)) {
                msgRetorno = "Código inválido. " + codigo + Environment.NewLine; ;
            }

            return msgRetorno;
        }

        /// <summary>
        /// nome limite 30, aceita nulo OK
        /// </summary>
        public static string ConsistirNome(string x) {
            string msgRetorno = "";
            // Hands the limit 30 to Util.ConsistirAlfa; any non-empty reply counts as a failure
            // and is replaced by this message.
            if (!Util.ConsistirAlfa(x, 30).Equals(""))
                msgRetorno = "Nome invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// texto limite 180, aceita nulo OK
        /// </summary>
        public static string ConsistirTexto(string x) {
            string msgRetorno = "";
            // Works like ConsistirNome but with the limit 180 for the longer Texto column.
            if (!Util.ConsistirAlfa(x, 180).Equals(""))
                msgRetorno = "Texto invalido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Coleta os dados de PedidoMotivos do banco de dados.
        /// </summary>
        public static IList<PedidoMotivo> GetTable() {
            // Yields an empty list, not null, when the table is empty. Items follow the Codigo
            // order of the query.
            IList<PedidoMotivo> lista = new List<PedidoMotivo>();
            SqlDataReader reader = null;

            using (SqlConnection objConn = new SqlConnection(Parametro.Conexao)) {

                objConn.Open();

                SqlCommand cmdLocal = objConn.CreateCommand();
                cmdLocal.Connection = objConn;

                try  //  *** Banco ****
                {
                    var cmdTXT = "";
                    cmdTXT += " select  ";
                    cmdTXT += " Codigo,  ";
                    cmdTXT += " Nome,  ";
                    cmdTXT += " Texto  ";
                    cmdTXT += " from PedidosMotivos ";
                    cmdTXT += " order by Codigo ";

                    cmdLocal.CommandText = cmdTXT;

                    reader = cmdLocal.ExecuteReader();

                    while (reader.Read()) {
                        // Each row gives a fresh PedidoMotivo holding only Codigo, Nome and Texto;
                        // NULL columns become "".
                        PedidoMotivo motivo = new PedidoMotivo();
                        motivo.Codigo = reader["Codigo"].ToString();
                        motivo.Nome = reader["Nome"].ToString();
                        motivo.Texto = reader["Texto"].ToString();
                        lista.Add(motivo);
                    }

                } catch (Exception objException) {
                    throw new Exception("PedidoMotivoDAL - Falha na coleta de PedidoMotivos. \n" + objException.Message);
                } finally {
                    if (reader != null) {
                        reader.Close();
                    }
                    if (objConn != null) {
                        objConn.Close();
                    }
                }
                return lista;
            }
        }

        /// <summary>
        /// Gera um conjunto de dados para ser usado pelo ComboBox.
        /// </summary>

        public static DataSet GetCombo() {

            // The DataSet is created here and handed with the query to PesquisaDAL.Pesquisar, and
            // the same object is returned with whatever that call placed in it.
            DataSet ds = new DataSet();

            var cmdTXT = "";
            cmdTXT += " select  ";
            // Nome comes first and Codigo second, each aliased to its own name, so the result
            // columns are called Nome and Codigo. Rows are ordered by Codigo.
            cmdTXT += "  Nome as Nome,  ";
            cmdTXT += "  Codigo as Codigo  ";
            cmdTXT += "from PedidosMotivos  ";
            cmdTXT += "order by Codigo ";

            PesquisaDAL.Pesquisar(cmdTXT, ds);

            return ds;
        }
    }
}
