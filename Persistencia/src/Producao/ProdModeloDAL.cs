/*
 * Reads and maintains rows of the PcpTipoGuias table through ProdModelo objects, each row keyed by
 * Codigo and carrying a Nome. The write methods share one order: Incluir and Alterar first run
 * Consistir on the fields, then each write method calls the string Ler overload to check whether
 * the code exists, then runs one statement and a LogDAL.Incluir call inside a 60-second
 * ReadCommitted TransactionScope before calling Complete. Both Ler overloads return "Não Existe"
 * when the code is absent and an empty string when it is present, and the write methods throw
 * based on that result. Each call opens its own connection from Parametro.Conexao, and database
 * errors are rethrown as a new Exception whose message ends with the original message.
 */
using Modelo.Cadastro;
using Modelo.Producao;
using Persistencia.Cadastro;
using Servico;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;
using Modelo;
using System.Collections.Generic;
using System;

namespace  Persistencia.Producao {
    public class ProdModeloDAL {
        /// <summary>
        /// Looks up the row for local.Codigo and overwrites local.Codigo and local.Nome with what
        /// it finds. If no row matches, both fields are left empty and "Não Existe" is returned;
        /// otherwise it returns an empty string.
        /// </summary>
        public static string Ler(ProdModelo local) {
            string tmp = "";
            SqlDataReader registro = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                cn.Open();
                SqlCommand cmm = cn.CreateCommand();
                cmm.Connection = cn;

                try {
                    string cmdTexto = "";
                    cmdTexto += " select top 1 Codigo, Nome ";
                    cmdTexto += "   from PcpTipoGuias ";
                    cmdTexto += "  where Codigo = @Codigo ";

                    cmm.CommandText = cmdTexto;
                    // The parameter takes local.Codigo here, before the fields are cleared below,
                    // so the query still searches for the caller's code.
                    cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    registro = cmm.ExecuteReader();

                    // The fields are cleared before reading so that a missing row leaves them
                    // empty instead of holding the caller's values. The empty Codigo is what the
                    // check below uses to detect absence.
                    local.Codigo = "";
                    local.Nome = "";

                    while (registro.Read()) {
                        local.Codigo = registro["Codigo"].ToString();
                        local.Nome = registro["Nome"].ToString();
                    }
                    // Absence is judged from the read-back Codigo, so a matching row whose Codigo
                    // column is empty also yields "Não Existe".
                    if (local.Codigo.Equals("")) {
                        tmp = "Não Existe";
                    }
                } catch (Exception erro) {
                    throw new Exception("ProdGuiaDAL - Falha na leitura de guia de produção. \n" + erro.Message);
                } finally {
                    if (registro != null) {
                        registro.Close();
                    }
                    if (cn != null) {
                        cn.Close();
                    }
                }
                return tmp;
            }

        }
        /// <summary>
        /// Checks existence without reading any columns. It counts the matching rows and returns
        /// "Não Existe" only when the count is zero; any count of one or more returns an empty
        /// string.
        /// </summary>
        public static string Ler(string x) {
            string tmp = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                cn.Open();
                SqlCommand cmm = cn.CreateCommand();
                cmm.Connection = cn;

                try {
                    cmm.CommandText = "select count(*) from PcpTipoGuias where Codigo = @Codigo ";
                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@Codigo", x));
                    int qtde = (int)cmm.ExecuteScalar();
                    if (qtde == 0) {
                        tmp = "Não Existe";
                    }
                } catch (Exception erro) {
                    throw new Exception("ProdGuiaDAL - Falha na leitura rápida de tipo de guia de produção. \n" + erro.Message);
                } finally {
                    if (cn != null) {
                        cn.Close();
                    }
                }
                return tmp;
            }

        }
        /// <summary>
        /// Validates the code and name and refuses a code that already exists. It then inserts the
        /// row and logs the insertion in one transaction, and returns an empty string on success.
        /// </summary>
        public static string Incluir(ProdModelo local) {
            string codigo = local.Codigo;
            string nome = local.Nome;
            string consistencia = Consistir(codigo, nome);
            if (!consistencia.Equals("")) {
                throw new Exception("ProdModeloDAL - Erros detectados.\n" + consistencia);
            }
            // An empty result from Ler means the code was found, so a duplicate code stops the
            // insert here.
            if (Ler(codigo).Equals("")) {
                throw new Exception("ProdModeloDAL - Já existe o modelo.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            // If anything before Complete throws, including the log call, the scope is disposed
            // without completing and the insert is rolled back.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions)) {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmm = cn.CreateCommand()) {
                        cn.Open();

                        try {

                            string cmdTexto = "";
                            cmdTexto += " insert into PcpTipoGuias ";
                            cmdTexto += " (Empresa, Codigo, Nome, NomeRelato, Descricao, Edicao, Operador) ";
                            cmdTexto += " values ( ";
                            // The Empresa column is always written as '001'. The code is also
                            // stored in NomeRelato and the name in Descricao, so those columns
                            // start as copies.
                            cmdTexto += " '001', ";
                            cmdTexto += " @Codigo, ";
                            cmdTexto += " @Nome, ";
                            cmdTexto += " @Codigo, ";
                            cmdTexto += " @Nome, ";
                            cmdTexto += " @Edicao, ";
                            cmdTexto += " @Operador ";
                            cmdTexto += ") ";

                            cmm.CommandText = cmdTexto;
                            cmm.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            cmm.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            // Edicao holds the current local time as 16 digits, running from the
                            // four-digit year through hundredths of a second.
                            cmm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // When no operator code is set, an empty string is stored instead of
                            // null.
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmm.ExecuteNonQuery();

                            //log
                            LogDAL.Incluir(Comum.CodOperador, "ProdGuia", codigo, "INCL", codigo);

                            transactionScope.Complete();
                        } catch (Exception erro) {
                            throw new Exception("ProdGuiaDAL - Falha na inclusão de guia de produção. \n" + erro.Message);
                        }
                        return "";
                    }
                }
            }
        }
        /// <summary>
        /// Validates the fields, requires that the code exists, and then updates only Nome for that
        /// code, logging the change in the same transaction.
        /// </summary>
        public static string Alterar(ProdModelo local) {

            string codigo = local.Codigo;
            string nome = local.Nome;

            string consistencia = Consistir(codigo, nome);
            if (!consistencia.Equals("")) {
                throw new Exception("ProdModeloDAL - Erros detectados.\n" + consistencia);
            }
            // A non-empty result from Ler means "Não Existe", so updating an unknown code throws
            // here.
            if (!Ler(codigo).Equals("")) {
                throw new Exception("ProdModeloDAL - Não existe o modelo.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions)) {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmm = cn.CreateCommand()) {
                        cn.Open();

                        try {
                            cmm.CommandText = " update PcpTipoGuias set  Nome = @Nome "
                                + " where Codigo = @Codigo ";
                            cmm.Connection = cn;
                            cmm.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                            cmm.Parameters.Add(new SqlParameter("@Nome", nome.Trim()));
                            cmm.ExecuteNonQuery();

                            //log
                            LogDAL.Incluir(Comum.CodOperador, "ProdGuia", codigo, "ALTE", codigo);

                            transactionScope.Complete();
                        } catch (Exception erro) {
                            throw new Exception("ProdGuiaDAL - Falha na alteração de guia de produção. \n" + erro.Message);
                        }
                        // At this point consistencia is always empty, because any non-empty value
                        // already caused a throw above.
                        return consistencia;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the row for local.Codigo after confirming that it exists. No field validation
        /// runs first, and the code is used as given rather than trimmed.
        /// </summary>
        public static string Excluir(ProdModelo local) {
            string tmp = "";
            if (!Ler(local.Codigo).Equals("")) {
                throw new Exception("ProdModeloDAL - Não existe o modelo.");
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions)) {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand cmm = cn.CreateCommand()) {
                        cn.Open();

                        try {
                            cmm.CommandText = " delete from PcpTipoGuias where Codigo = @Codigo ";
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmm.ExecuteNonQuery();
                            //log
                            LogDAL.Incluir(Comum.CodOperador, "ProdGuia", local.Codigo, "EXCL", local.Codigo);

                            transactionScope.Complete();
                        } catch (Exception erro) {
                            throw new Exception("ProdGuiaDAL - Falha na exclusão de guia de produção. \n" + erro.Message);
                        }
                        return tmp;
                    }
                }
            }
        }
        /// <summary>
        /// Joins the code and name checks into one text. Each failing check adds one line ending in
        /// a newline, so an empty result means both checks passed. For example, if both checks
        /// fail, the result has two lines.
        /// </summary>
        public static string Consistir(string codigo, string nome) {
            string consistencia = "";
            consistencia += ConsistirCodigo(codigo);
            consistencia += ConsistirNome(nome);
            return consistencia;
        }
        /// <summary>
        /// Does the same as the string overload, but takes the values from a ProdModelo.
        /// </summary>
        public static string Consistir(ProdModelo local) {
            string consistencia = "";
            consistencia += ConsistirCodigo(local.Codigo);
            consistencia += ConsistirNome(local.Nome);
            return consistencia;
        }
        /// <summary>
        /// Returns an error line for the code after it passes through Util.LimparCaracteres, or an
        /// empty string if the code is accepted.
        /// </summary>
        public static string ConsistirCodigo(string codigo) {
            string tmp = "";
            codigo = Util.LimparCaracteres(codigo);
            // The code is rejected if it is empty, a single space, or longer than 16 characters.
            // It is also rejected if it sorts after "z" under the current culture's ordering, so
            // "za" is rejected while "y9" passes.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 16 || codigo.Length < 1
                || codigo.CompareTo("z") > 0) {
                tmp = "Erro Código" + codigo + Environment.NewLine;
            }
            return tmp;
        }
        public static string ConsistirNome(string x) {
            string tmp = "";
            // ConsistirNome treats any non-empty result from Util.ConsistirAlfa as a failure, and
            // includes the rejected name in the message.
            if (!Util.ConsistirAlfa(x, 40).Equals("")) tmp = "Nome da guia inválido.  " + x + Environment.NewLine;
            return tmp;
        }
        /// <summary>
        /// Returns every row as a ProdModelo in ascending Codigo order, filling only Codigo and
        /// Nome. If the table is empty, the result is an empty list, not null.
        /// </summary>
        public static IList<ProdModelo> GetTable() {

            IList<ProdModelo> lista = new List<ProdModelo>();

            SqlDataReader registro = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao)) {
                cn.Open();
                SqlCommand cmm = cn.CreateCommand();
                cmm.Connection = cn;

                try {

                    string cmdTexto = "";

                    cmdTexto += " select  ";
                    cmdTexto += " Codigo,  ";
                    cmdTexto += " Nome  ";
                    cmdTexto += " from PcpTipoGuias ";
                    cmdTexto += " order by Codigo ";

                    cmm.CommandText = cmdTexto;
                    registro = cmm.ExecuteReader();

                    while (registro.Read()) {

                        ProdModelo objeto = new ProdModelo();

                        objeto.Codigo = registro["Codigo"].ToString();
                        objeto.Nome = registro["Nome"].ToString();
                        lista.Add(objeto);

                    }
                } catch (Exception erro) {

                    throw new Exception("ProdPosicaoDAL - Falha na coleta de posições. \n" + erro.Message);
                } finally {
                    if (registro != null) {
                        registro.Close();
                    }
                    if (cn != null) {
                        cn.Close();
                    }
                }
                return lista;

            }

        }
        /// <summary>
        /// Hands the query text and a new DataSet to PesquisaDAL.Pesquisar and returns that same
        /// DataSet. The columns come out as Nome then Codigo, and the query has no ORDER BY, so row
        /// order is not fixed.
        /// </summary>
        public static DataSet GetCombo() {

            DataSet registro = new DataSet();

            string cmdTexto = "";

            cmdTexto += " select ";
            cmdTexto += " PcpTipoGuias.Nome as Nome, ";
            cmdTexto += " PcpTipoGuias.Codigo as Codigo ";
            cmdTexto += " from PcpTipoGuias ";

            PesquisaDAL.Pesquisar(cmdTexto, registro);
            return registro;
        }
    }
    //fim classe ProdModeloDAL
}
