/*
 * Reads, validates and writes index records kept in two tables: a header row in Indices and dated
 * value rows in IndicesDattas, linked by the same Codigo. Incluir and Alterar run Consistir first,
 * then the quick Ler(string) existence check. They write the header and call Editar inside one
 * TransactionScope, which completes only after the LogDAL entry is written. Excluir follows the
 * same pattern without validation. Ler(Indice) loads a header and its values into an existing
 * object, and GetCombo builds a selection list. Failures are rethrown as a plain Exception whose
 * message starts with "IndiceDAL -".
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Modelo;
using Modelo.Cadastro;
using Servico;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own; each method that queries directly
    /// opens a fresh connection from Parametro.Conexao and closes it before returning.
    /// </summary>
    public class IndiceDAL
    {
        #region Métodos de Consulta
        /// <summary>
        /// Fills the given object in place, using its Codigo as the key. Returns "" when the index
        /// is found and a not-found message otherwise, so callers test for the empty string. The
        /// left join yields one row per value, and each row rewrites the same Codigo, Nome and
        /// Observacao.
        /// </summary>
        public static string Ler(Indice local)
        {
            string msgRetorno = "";

            SqlDataReader dataReader = null;

            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cx.Open();

                SqlCommand cmd = cx.CreateCommand();
                cmd.Connection = cx;
                try
                {
                    string strQuery = "";
                    strQuery += " select ";
                    strQuery += " Indice.Codigo, ";
                    strQuery += " coalesce(Indice.Nome, ' ') as Nome, ";
                    strQuery += " coalesce(Indice.Observacao, ' ') as Observacao, ";
                    strQuery += " coalesce(IndiceData.Codigo, '') as CodigoData, ";
                    strQuery += " coalesce(IndiceData.Datta, 0) as Data, ";
                    strQuery += " coalesce(IndiceData.Valor, 0) as Valor ";
                    strQuery += "   from Indices Indice ";
                    strQuery += "        left join IndicesDattas IndiceData ";
                    strQuery += "               on IndiceData.Codigo = Indice.Codigo ";
                    strQuery += "  where Indice.Codigo = @Codigo ";
                    cmd.CommandText = (strQuery);

                    // The code travels as a parameter, so its text is never spliced into the SQL.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    dataReader = cmd.ExecuteReader();

                    bool ok = false;

                    // Datas is emptied before reading so that reloading an object does not stack
                    // new values on old ones; if the index is missing, the list is left empty.
                    local.Datas.Clear();
                    while (dataReader.Read())
                    {
                        ok = true;
                        local.Codigo = dataReader["Codigo"].ToString();
                        local.Nome = dataReader["Nome"].ToString();
                        local.Observacao = dataReader["Observacao"].ToString();
                        // The left join keeps an index that has no values, and that row carries
                        // an empty CodigoData. Only rows whose CodigoData matches the index code are
                        // turned into values, so an index with no values loads with an empty Datas
                        // list.
                        if (dataReader["Codigo"].ToString().Equals(dataReader["CodigoData"].ToString()))
                        {
                            IndiceData dataX = new IndiceData();
                            dataX.Codigo = dataReader["CodigoData"].ToString();
                            // Date and value are read back as text and parsed again, so parsing
                            // follows the current culture's formats.
                            dataX.Data = DateTime.Parse(dataReader["Data"].ToString());
                            dataX.Valor = decimal.Parse(dataReader["Valor"].ToString());
                            local.Datas.Add(dataX);
                        }
                    }

                    // ok is set by any returned row, so an index whose only row comes from the
                    // left join with no values still counts as found.
                    if (!ok)
                        msgRetorno = "Não existe índice " + local.Codigo;

                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na leitura de índices. " + '\n' + e.Message);
                }
                finally
                {

                    // The reader is closed before the connection; the enclosing using block would
                    // dispose the connection in any case.
                    if (dataReader != null)
                        dataReader.Close();

                    if (cx != null)
                        cx.Close();
                }

                return msgRetorno;
            }
        }

        /// <summary>
        /// Quick existence test. It returns "" when at least one Indices row has this code and "Não
        /// Existe" when none does. Incluir, Alterar and Excluir read the empty string as "exists".
        /// </summary>
        public static string Ler(string codigo)
        {
            string msgRetorno = "";

            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {

                cx.Open();
                SqlCommand cmd = cx.CreateCommand();
                cmd.Connection = cx;
                try
                {
                    //carrega o Indice Rapidamente para ver a existencia 
                    cmd.CommandText = ("select count(*) from Indices where Codigo = @Codigo ");
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // SQL Server returns count(*) as an int, so ExecuteScalar's boxed result
                    // unboxes directly with this cast.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                        msgRetorno = "Não Existe";

                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na leitura rápida de índice. " + '\n' + e.Message);
                }
                finally
                {
                    if (cx != null)
                        cx.Close();

                }

                return msgRetorno;
            }
        }

        #endregion

        #region Métodos de Edição

        /// <summary>
        /// Rejects the record before any transaction opens, either when Consistir reports anything
        /// or when the code already exists. Any later failure is wrapped and rethrown; Complete is
        /// then skipped, so disposing the scope rolls back the header and the value rows. Returns
        /// "" on success.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.Indice Indice)
        {
            string msgRetorno = Consistir(Indice);
            if (!msgRetorno.Equals(""))
                throw new Exception("IndiceDAL - Erros detectados. " + '\n' + msgRetorno);
            // Ler(string) gives "" exactly when the code exists, so an empty result here means a
            // duplicate.
            if (Ler(Indice.Codigo).Equals(""))
            {
                throw new Exception("IndiceDAL - Já existe o índice.");
            }

            System.Transactions.TransactionOptions trano = new System.Transactions.TransactionOptions();
            trano.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The whole scope, including Editar's work and the log entry, must finish within 60
            // seconds or the transaction aborts.
            trano.Timeout = TimeSpan.FromSeconds(60); //60 segundos
            using (System.Transactions.TransactionScope myTrans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trano))
            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand cmd = cx.CreateCommand())
            {
                cx.Open();
                try
                {

                    string strQuery = "";
                    strQuery += " insert into Indices ( ";
                    strQuery += " Empresa, ";
                    strQuery += " Codigo, ";
                    strQuery += " Nome, ";
                    strQuery += " Observacao, ";
                    strQuery += " Edicao, ";
                    strQuery += " Operador  ";
                    strQuery += " ) Values ( ";
                    strQuery += " '001', ";
                    strQuery += " @Codigo, ";
                    strQuery += " @Nome, ";
                    strQuery += " @Observacao, ";
                    // Edicao receives the local time as a 16-character stamp, four-digit year down
                    // to hundredths of a second, written into the SQL text itself.
                    strQuery += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    strQuery += " @Operador ";
                    strQuery += " ) ";
                    cmd.CommandText = (strQuery);

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", Indice.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Nome", Indice.Nome));
                    cmd.Parameters.Add(new SqlParameter("@Observacao", Indice.Observacao));
                    // A null operator code is sent as DBNull.Value, so the column receives NULL
                    // instead of the parameter being left without a value.
                    cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                    // The header goes in first. Editar then opens its own scope with Required,
                    // which joins this ambient transaction, so its delete and inserts roll back
                    // with the header if anything after them fails.
                    cmd.ExecuteNonQuery();

                    //Grava as datas e os valores do indice
                    Editar(Indice);

                    //Grava no Log de Mudanca
                    LogDAL.Incluir(Comum.CodOperador, "Indice", Indice.Codigo, "INCL", Indice.Codigo);

                    //Fecha a Transacao
                    myTrans.Complete();
                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na inclusão de índice. " + '\n' + e.Message);
                }
            }
            return "";
        }

        /// <summary>
        /// Applies the same guards as Incluir with the existence test reversed, so a missing code
        /// throws. Only Nome, Observacao, Edicao and Operador are updated, while Codigo stays the
        /// key. The value set is then rewritten through Editar. Returns the validation message,
        /// which is "" by this point.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.Indice Indice)
        {
            string msgRetorno = Consistir(Indice);
            if (!msgRetorno.Equals(""))
                throw new Exception("IndiceDAL - Erros detectados. " + '\n' + msgRetorno);
            // A non-empty result from Ler(string) means no header row has this code.
            if (!Ler(Indice.Codigo).Equals(""))
            {
                throw new Exception("IndiceDAL - Não existe o índice.");
            }

            System.Transactions.TransactionOptions trano = new System.Transactions.TransactionOptions();
            trano.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trano.Timeout = TimeSpan.FromSeconds(60); //60 segundos
            using (System.Transactions.TransactionScope myTrans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trano))
            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand cmd = cx.CreateCommand())
            {
                cx.Open();
                try
                {

                    string strQuery = "";
                    strQuery += " update Indices  set ";
                    strQuery += " Nome = @Nome, ";
                    strQuery += " Observacao = @Observacao, ";
                    strQuery += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    strQuery += " Operador = @Operador ";
                    strQuery += " where Codigo = @Codigo ";
                    cmd.CommandText = (strQuery);

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", Indice.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Nome", Indice.Nome));
                    cmd.Parameters.Add(new SqlParameter("@Observacao", Indice.Observacao));
                    cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));

                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    //Grava as datas e os valores do indice
                    Editar(Indice);

                    // The log entry uses the action code "ALTE"; Incluir writes "INCL" and Excluir
                    // writes "EXCL".
                    LogDAL.Incluir(Comum.CodOperador, "Indice", Indice.Codigo, "ALTE", Indice.Codigo);
                    myTrans.Complete();

                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na alteração de índice. " + '\n' + e.Message);
                }
                return msgRetorno;
            }
        }

        /// <summary>
        /// Replaces an index's whole value set. It deletes every IndicesDattas row for the code,
        /// then inserts one row per entry in Datas, so the object must hold the full list; an empty
        /// list leaves the index with no values. Called from Incluir or Alterar, its Required scope
        /// joins theirs; called alone, it commits on its own. It does no validation, so callers run
        /// Consistir first.
        /// </summary>
        public static string Editar(Modelo.Cadastro.Indice Indice)
        {
            string msgRetorno = "";
            string strQuery;
            System.Transactions.TransactionOptions trano = new System.Transactions.TransactionOptions();
            trano.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trano.Timeout = TimeSpan.FromSeconds(60);
            using (System.Transactions.TransactionScope myTrans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trano))
            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand cmd = cx.CreateCommand())
            {
                cx.Open();
                try
                {
                    cmd.CommandText = " delete from IndicesDattas  where IndicesDattas.Codigo = @Codex ";
                    cmd.Parameters.Add(new SqlParameter("@Codex", Indice.Codigo));
                    cmd.ExecuteNonQuery();
                    // The delete's parameter is removed so the loop starts from an empty
                    // collection.
                    cmd.Parameters.Clear();

                    for (int i = 0; i < Indice.Datas.Count; i++)
                    {
                        strQuery = "";
                        strQuery += " insert into IndicesDattas ( ";
                        strQuery += " Empresa, ";
                        strQuery += " Codigo, ";
                        strQuery += " Datta, ";
                        strQuery += " Valor, ";
                        strQuery += " Edicao, ";
                        strQuery += " Operador ";
                        strQuery += " ) values ( ";
                        strQuery += " '001', ";
                        strQuery += " @Codigo, ";
                        strQuery += " @Data, ";
                        strQuery += " @Valor, ";
                        // Each inserted row gets its own stamp, taken when its SQL text is built.
                        strQuery += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        strQuery += " @Operador ";
                        strQuery += " ) ";
                        cmd.CommandText = strQuery;

                        // Clearing on every pass leaves the command with exactly this entry's four
                        // values.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", Indice.Codigo));
                        cmd.Parameters.Add(new SqlParameter("@Data", Indice.Datas[i].Data));
                        cmd.Parameters.Add(new SqlParameter("@Valor", Indice.Datas[i].Valor));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                        cmd.ExecuteNonQuery();

                    }
                    myTrans.Complete();
                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na edição de índice e valor. " + '\n' + e.Message);
                }
                return msgRetorno;
            }
        }

        /// <summary>
        /// Throws when the code does not exist. Otherwise it deletes the value rows before the
        /// header in one scope and logs "EXCL". Consistir is not called, so only Codigo is read
        /// from the object.
        /// </summary>
        public static string Excluir(Indice Indice)
        {
            string msgRetorno = "";
            if (!Ler(Indice.Codigo).Equals(""))
            {
                throw new Exception("IndiceDAL - Não existe o índice.");
            }

            System.Transactions.TransactionOptions trano = new System.Transactions.TransactionOptions();
            trano.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trano.Timeout = TimeSpan.FromSeconds(60);
            using (System.Transactions.TransactionScope myTrans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trano))
            using (SqlConnection cx = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand cmd = cx.CreateCommand())
            {
                cx.Open();
                try
                {
                    // Value rows go first so that no IndicesDattas row is left pointing at a
                    // removed header.
                    cmd.CommandText = " delete from IndicesDattas where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", Indice.Codigo));
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = " delete from Indices where Codigo = @Codigo ";
                    // The collection is cleared and the parameter added again so the second delete
                    // carries exactly one @Codigo.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", Indice.Codigo));
                    cmd.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Indice", Indice.Codigo, "EXCL", Indice.Codigo);
                    myTrans.Complete();

                }
                catch (Exception e)
                {
                    throw new Exception("IndiceDAL - Falha na exclusão de índice. " + '\n' + e.Message);
                }
                return msgRetorno;
            }
        }
        #endregion

        #region Métodos de Consistência
        /// <summary>
        /// Runs every field check and concatenates the messages, each ending in a newline; an empty
        /// result means valid. For example, Codigo "ab1" with valid other fields yields "Código
        /// inválido. ab1" plus a newline. A null Codigo or Datas makes a check throw, and that
        /// exception is rethrown with the IndiceDAL prefix.
        /// </summary>
        public static string Consistir(Indice Indice)
        {
            string msgRetorno = "";
            try
            {
                msgRetorno = ConsistirCodigo(Indice.Codigo);
                msgRetorno += ConsistirNome(Indice.Nome);
                msgRetorno += ConsistirObservacao(Indice.Observacao);
                for (int i = 0; i < Indice.Datas.Count; i++)
                    msgRetorno += ConsistirParcela(Indice.Datas[i]);
            }
            catch (Exception e)
            {
                throw new Exception("IndiceDAL - Falha na consistência de índice. " + '\n' + e.Message);
            }
            return msgRetorno;
        }

        /// <summary>
        /// Date and value are turned into text with ToString under the current culture before the
        /// Util checks see them; both messages are concatenated.
        /// </summary>
        public static string ConsistirParcela(Modelo.Cadastro.IndiceData ind)
        {
            string msgRetorno = "";
            try
            {
                msgRetorno += ConsistirData(ind.Data.ToString());
                msgRetorno += ConsistirValor(ind.Valor.ToString());
            }
            catch (Exception e)
            {
                throw new Exception("IndiceDAL - Falha na consistência de valor e data de índice. " + '\n' + e.Message);
            }
            return msgRetorno;
        }

        /// <summary>
        /// Accepts one to six characters, each a digit or an uppercase letter A to Z. "AB12"
        /// passes, while "ab12" (lowercase) and "ABCDEFG" (seven characters) fail. A null code
        /// makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string msgRetorno = "";
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,6}$)"))
                msgRetorno = "Código inválido. " + codigo + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Any non-empty message from Util.ConsistirAlfa, called with 40 as its second argument, is
        /// replaced by a fixed text followed by the rejected value and a newline.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string msgRetorno = Util.ConsistirAlfa(x, 40);
            if (!msgRetorno.Equals("")) msgRetorno = "Nome inválido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Uses Util.ConsistirAlfaBranco with 75 as its second argument; any complaint is replaced
        /// by a fixed text plus the value.
        /// </summary>
        public static string ConsistirObservacao(string x)
        {
            string msgRetorno = Util.ConsistirAlfaBranco(x, 75);
            if (!msgRetorno.Equals("")) msgRetorno = "Observacao inválida. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Passes the value text to Util.ConsistirNum with the arguments 2, 0 and 99999999; any
        /// complaint is replaced by a fixed text plus the value.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string msgRetorno = Util.ConsistirNum(x, 2, 0, 99999999);
            if (!msgRetorno.Equals("")) msgRetorno = "Valor inválido. " + x + Environment.NewLine;
            return msgRetorno;
        }

        /// <summary>
        /// Passes the date text to Util.ConsistirData with the arguments 76500 and 36500; any
        /// complaint is replaced by a fixed text plus the value.
        /// </summary>
        public static string ConsistirData(string x)
        {
            string msgRetorno = Util.ConsistirData(x, 76500, 36500);
            if (!msgRetorno.Equals("")) msgRetorno = "Data inválida. " + x + Environment.NewLine;
            return msgRetorno;
        }

        #endregion

        #region Combo de Índice
        /// <summary>
        /// Builds a two-column list of Nome and Codigo from every index plus a "Nenhum" entry with
        /// an empty code. The query runs through PesquisaDAL.Pesquisar with ds, which is then
        /// returned.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            // The "Nenhum" row comes from select top 1 over Indices, so it appears only when the
            // table has at least one row. Union drops duplicate rows, and order by 2 sorts on
            // Codigo, so the empty code sorts ahead of any non-empty code and "Nenhum" comes
            // first.
            PesquisaDAL.Pesquisar(
                    " select " +
                    "    Nome as Nome, " +
                    "    Codigo as Codigo " +
                    " from Indices " +
                    " union " +
                    " select top 1 " +
                    "    'Nenhum' as Nome, " +
                    "    '' as Codigo " +
                    " from Indices " +
                    " order by 2 ", ds);
            return ds;
        }
        #endregion

    }
}
