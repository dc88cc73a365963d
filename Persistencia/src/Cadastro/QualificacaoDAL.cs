/*
 * Reads, validates and writes rows of the Qualificacoes table in SQL Server, each method opening
 * its own connection from Modelo.Cadastro.Parametro.Conexao. The field checks return an empty
 * string when a value passes and a message line when it fails, and Consistir(Qualificacao) joins
 * them. Incluir and Alterar run those checks first, and all three writers run the existence probe
 * Consistir(string) outside any transaction. Each writer then runs its SQL and a LogDAL.Incluir
 * entry inside a ReadCommitted TransactionScope that is completed only after both succeed.
 * Database failures are rethrown as a new Exception whose message adds a class-name prefix to the
 * inner message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Cadastro;
using Modelo;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro {
    /// <summary>
    /// Every method is static and opens a new connection per call, so callers may use the methods
    /// in any order without setup.
    /// </summary>
    public class QualificacaoDAL {
        private string linea = Environment.NewLine;

        /// <summary>
        /// Fills the given object in place from the row whose Codigo matches local.Codigo and
        /// returns an empty string on success. When no row matches, the object is left untouched
        /// and a "does not exist" message is returned instead of an exception.
        /// </summary>
        public static string Ler(Modelo.Cadastro.Qualificacao local) {
            string resultado = "";

            SqlDataReader rs = null;

            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                cnn.Open();

                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try {
                    string cmdtext = "";
                    cmdtext += " select top 1 ";
                    cmdtext += " Codigo, ";
                    cmdtext += " Nome, ";
                    cmdtext += " Peso ";
                    cmdtext += " from Qualificacoes ";
                    cmdtext += " where Codigo = @Codigo ";

                    cmd.CommandText = cmdtext;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    rs = cmd.ExecuteReader();

                    // Read() yields at most one row because of "top 1", so this flag only tells
                    // whether that row existed.
                    Boolean passou = false;

                    while (rs.Read()) {
                        passou = true;
                        local.Codigo = rs["Codigo"].ToString();
                        local.Nome = rs["Nome"].ToString();
                        // Peso goes through its text form, so decimal.Parse uses the current
                        // culture's separator; a column value of 2.5 parses only where that
                        // culture reads "2.5" that way.
                        local.Peso = decimal.Parse(rs["Peso"].ToString());
                    }

                    if (!passou) {
                        resultado = "Não existe a qualificação. ";
                    }


                } catch (Exception e) {
                    throw new Exception("QualificacaoDAL - Falha na leitura de qualificacao. \n" + e.Message);
                } finally {
                    if (rs != null) {
                        rs.Close();
                    }
                    if (cnn != null)
                        cnn.Close();
                }

                return resultado;
            }
        }

        /// <summary>
        /// This has the opposite sense of a validation check: it returns an empty string when the
        /// code exists and a message when count(*) is 0. Callers test against "" with that in mind.
        /// </summary>
        public static string Consistir(string codigo) {
            string resultado = "";

            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                cnn.Open();

                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try {
                    cmd.CommandText = "select count(*) from Qualificacoes where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from SQL Server as an int, which makes the direct cast
                    // valid.
                    int total = (int)cmd.ExecuteScalar();
                    if (total == 0) {
                        resultado = "Não existe a qualificação.";
                    }
                } catch (Exception e) {
                    throw new Exception("QualificacaoDAL - Falha na leitura rápida de qualificação. \n" + e.Message);
                } finally {
                    if (cnn != null)
                        cnn.Close();
                }

                return resultado;
            }
        }


        /// <summary>
        /// Returns "" on success; every failure, including a field error or a code already present,
        /// is thrown as an exception rather than returned.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.Qualificacao local) {

            String resultado = Consistir(local);
            if (!resultado.Equals("")) {
                throw new Exception("QualificacaoDAL - Erros detectados.\n" + resultado);
            }

            // An empty result from the probe means a row with this code already exists, so
            // inclusion is refused.
            if (Consistir(local.Codigo).Equals("")) {
                throw new Exception("QualificacaoDAL - Já existe a qualificação.");
            }

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            // Opening the connection inside this scope enlists it, so if any step throws before
            // Complete, disposing the scope rolls back the insert.
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes)) {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                    using (SqlCommand cmd = cnn.CreateCommand()) {
                        cnn.Open();

                        try {
                            string cmdtext = "";
                            cmdtext += " insert into Qualificacoes ( ";
                            cmdtext += " Empresa,  ";
                            cmdtext += " Codigo, ";
                            cmdtext += " Nome, ";
                            cmdtext += " Peso, ";
                            cmdtext += " Edicao, ";
                            cmdtext += " Operador ";
                            cmdtext += " ) Values ( ";
                            // The Empresa column is always written as the literal '001'.
                            cmdtext += " '001', ";
                            cmdtext += " @Codigo, ";
                            cmdtext += " @Nome, ";
                            cmdtext += " @Peso, ";
                            // Edicao is a 16-character stamp: four-digit year, month, day, 24-hour
                            // hour, minutes, seconds and hundredths of a second, taken from local
                            // time.
                            cmdtext += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdtext += " @Operador ";
                            cmdtext += " )";

                            cmd.CommandText = cmdtext;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Peso", local.Peso));
                            // The null-coalescing falls back to an empty string when no operator
                            // is set.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            cmd.ExecuteNonQuery();

                            // The log entry is written before Complete, so an exception here skips
                            // Complete and the insert is not committed.
                            LogDAL.Incluir(Comum.CodOperador, "Qualificacao", local.Codigo, "INCL", local.Codigo);

                            transacao.Complete();

                        } catch (Exception e) {
                            throw new Exception("QualificacaoDAL - Falha na inclusão de qualificação. \n" + e.Message);
                        }

                        return "";
                    }
                }
            }
        }


        /// <summary>
        /// Requires the code to exist; only Nome, Peso, Edicao and Operador change, and Codigo
        /// stays the row key.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.Qualificacao local) {

            String resultado = Consistir(local);
            if (!resultado.Equals("")) {
                throw new Exception("QualificacaoDAL - Erros detectados.\n" + resultado);
            }

            // A non-empty probe result means no row has this code, so the update is refused.
            if (!Consistir(local.Codigo).Equals("")) {
                throw new Exception("QualificacaoDAL - Não existe a qualificação.");
            }

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes)) {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                    using (SqlCommand cmd = cnn.CreateCommand()) {
                        cnn.Open();

                        try {
                            string cmdtext = "";
                            cmdtext += " update Qualificacoes set ";
                            cmdtext += " Nome = @Nome, ";
                            cmdtext += " Peso = @Peso, ";
                            cmdtext += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            cmdtext += " Operador = @Operador ";
                            cmdtext += " where Codigo = @Codigo ";

                            cmd.CommandText = cmdtext;
                            cmd.Connection = cnn;
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Peso", local.Peso));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "Qualificacao", local.Codigo, "ALTE", local.Codigo);

                            transacao.Complete();

                        } catch (Exception e) {
                            throw new Exception("QualificacaoDAL - Falha na alteração de qualificação. \n" + e.Message);
                        }

                        // resultado is always "" here, because any non-empty validation result
                        // threw above.
                        return resultado;
                    }
                }
            }
        }


        /// <summary>
        /// Unlike Incluir and Alterar, deletion skips the field checks and only requires that the
        /// code exist.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.Qualificacao local) {
            string resultado = "";

            if (!Consistir(local.Codigo).Equals("")) {
                throw new Exception("QualificacaoDAL - Não existe a qualificação.");
            }

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes)) {
                using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                    using (SqlCommand cmd = cnn.CreateCommand()) {
                        cnn.Open();

                        try {
                            cmd.CommandText = " delete from Qualificacoes where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "Qualificacao", local.Codigo, "EXCL", local.Codigo);

                            transacao.Complete();

                        } catch (Exception e) {
                            // The code is trimmed in the message so padding does not appear in the
                            // error text.
                            throw new Exception("QualificacaoDAL - Falha na exclusão de qualificação com código " + local.Codigo.Trim() + "\n" + e.Message);
                        }

                        return resultado;
                    }
                }
            }
        }


        /// <summary>
        /// Joins the three field messages; an empty result means every field passed. A code longer
        /// than four characters and an invalid name, for example, give two message lines.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.Qualificacao local) {
            string resultado = "";
            resultado += ConsistirCodigo(local.Codigo);
            resultado += ConsistirNome(local.Nome);
            resultado += ConsistirPeso(local.Peso.ToString());
            return resultado;
        }

        /// <summary>
        /// The code is cleaned by Servico.Util.LimparCaracteres first, and the message shows the
        /// cleaned value, not the input.
        /// </summary>
        public static string ConsistirCodigo(string codigo) {
            String resultado = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            // A code fails when it is empty, a single space, longer than four characters, or sorts
            // after "z" by culture-aware comparison. "ABCDE" fails on length, and "zz" fails
            // because it sorts after "z".
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 || codigo.CompareTo("z") > 0) {
                resultado = "Código inválido. " + codigo + Environment.NewLine;
            }
            return resultado;
        }

        public static String ConsistirNome(string x) {
            String resultado = "";
            // The rule itself lives in Servico.Util.ConsistirAlfa, called with 40; any non-empty
            // reply from it marks the name invalid.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals(""))
                resultado = "Nome invalido. " + x + Environment.NewLine;
            return resultado;
        }
        public static String ConsistirPeso(string x) {
            String resultado = "";
            // Peso is passed as its current-culture text together with the bounds 0m and 999m, and
            // any non-empty reply from Servico.Util.ConsistirNum marks it invalid.
            if (!Servico.Util.ConsistirNum(x, 0, 0m, 999m).Equals(""))
                resultado = "Peso invalido. " + x + Environment.NewLine;
            return resultado;
        }

        /// <summary>
        /// Returns a new object for every row, sorted by Codigo; an empty table gives an empty
        /// list, not null.
        /// </summary>
        public static IList<Modelo.Cadastro.Qualificacao> GetTable() {
            IList<Modelo.Cadastro.Qualificacao> resultado = new List<Modelo.Cadastro.Qualificacao>();

            SqlDataReader rs = null;

            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao)) {
                cnn.Open();

                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try {
                    string cmdtext = "";
                    cmdtext += " select  ";
                    cmdtext += " Codigo,  ";
                    cmdtext += " Nome,  ";
                    cmdtext += " Peso  ";
                    cmdtext += " from Qualificacoes ";
                    cmdtext += " order by Codigo ";

                    cmd.CommandText = cmdtext;

                    rs = cmd.ExecuteReader();

                    while (rs.Read()) {
                        Modelo.Cadastro.Qualificacao temp = new Modelo.Cadastro.Qualificacao();
                        temp.Codigo = rs["Codigo"].ToString();
                        temp.Nome = rs["Nome"].ToString();
                        temp.Peso = decimal.Parse(rs["Peso"].ToString());
                        resultado.Add(temp);
                    }

                } catch (Exception e) {
                    throw new Exception("QualificacaoDAL - Falha na coleta de qualificações. \n" + e.Message);
                } finally {
                    if (rs != null) {
                        rs.Close();
                    }
                    if (cnn != null) {
                        cnn.Close();
                    }
                }

                return resultado;
            }
        }

        /// <summary>
        /// Responsável em preparar um dataset tipo select nome, codigo from 
        /// </summary>
        public static DataSet GetCombo() {
            // The query and this new DataSet go to PesquisaDAL.Pesquisar, and the same DataSet is
            // returned with its columns aliased Nome and Codigo.
            DataSet retorno = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                   "   Nome as Nome, " +
                                   "   Codigo as Codigo " +
                                   " from Qualificacoes " +
                                  " order by Codigo ", retorno);
            return retorno;
        }
    }
}
