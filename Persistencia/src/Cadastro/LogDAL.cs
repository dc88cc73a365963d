/*
 * Reads and writes rows of the Diario2 table. Incluir first runs Consistir, which checks the
 * fields one at a time through Util.ConsistirAlfa and stops at the first failure. It then inserts
 * the row inside a TransactionScope that joins any ambient transaction, so a caller's own scope
 * decides whether the log row commits. Ler loads one row by Numero into a Log object. GetQuery and
 * the remaining getters return fixed text and numbers for listing the table.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class LogDAL
    {
        /// <summary>
        /// Prefix of the exception messages thrown by Ler; it holds the type name of BancoDAL.
        /// </summary>
        private string estaTela = typeof(BancoDAL).Name;
        
        /// <summary>
        /// Fills local from the Diario2 row whose Numero matches. It returns an empty string when
        /// the row is found and "Não Existe" otherwise. Errors are rethrown as a plain Exception
        /// carrying estaTela and the method name, plus the SQL error number for a SqlException.
        /// </summary>
        public string Ler(decimal numero, Log local)
        {
            string retorno = "";
            SqlConnection cnn = new SqlConnection(Parametro.Conexao);
            SqlDataReader dr = null;
            try
            {
                cnn.Open();
                SqlCommand comm = new SqlCommand();
                comm.CommandText =
                " select top 1 Numero, Operador, Edicao, Tela, Linha, Operacao, Registro " +
                "   from Diario2 " +
                "  where Numero = @Numero "
                ;
                comm.Connection = cnn;
                SqlParameter param = new SqlParameter("@Numero", numero);
                comm.Parameters.Add(param);
                dr = comm.ExecuteReader();
                // These fields are reset before reading, so a missing row leaves Numero at 0,
                // which is the test below. Operador and Edicao are not reset and keep their
                // earlier values on a miss.
                local.Numero = 0;
                local.Tela = "";
                local.Linha = "";
                local.Operacao = "";
                local.Seq = "";
                while (dr.Read())
                {
                    // Numero is converted through its string form by Decimal.Parse, so that text
                    // must parse under the current culture.
                    local.Numero = Decimal.Parse(dr["Numero"].ToString());
                    local.Operador = dr["Operador"].ToString();
                    local.Edicao = dr["Edicao"].ToString();
                    local.Tela = dr["Tela"].ToString();
                    local.Linha = dr["Linha"].ToString();
                    local.Operacao = dr["Operacao"].ToString();
                    local.Seq = dr["Registro"].ToString();
                }
                if (local.Numero == 0) { retorno = "Não Existe"; }
            }
            catch (SqlException e)
            {
                retorno = "Falha";
                throw new Exception(estaTela + "\n\n Ler \n\n Falha na query. \n\n" + e.Number + " " + e.Message);
            }
            catch (Exception e)
            {
                retorno = "Falha";
                throw new Exception(estaTela + "\n\n Ler \n\n Falha na leitura. \n\n" + e.Message);
            }
            finally
            {
                // Runs on success and on both rethrow paths, and closes the reader before its
                // connection.
                if (dr != null) dr.Close();
                if (cnn != null) cnn.Close();
            }
            return retorno;
        }

        /// <summary>
        /// Returns the first validation message from Consistir without touching the database.
        /// Otherwise it inserts one Diario2 row and returns an empty string; a database error is
        /// rethrown with a LogDAL prefix.
        /// </summary>
        public static string Incluir(string operador, string tela, string linha, string operacao, string seq)
        {
            string retorno = Consistir(operador, tela, linha, operacao, seq);
            if (!retorno.Equals(""))
            {
                return retorno;
            }

            TransactionOptions txOpts = new TransactionOptions();
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOpts.Timeout = TimeSpan.FromSeconds(60);

            // Required joins an ambient transaction when one exists, as in ProdutoFamiliaDAL's
            // writes, so Complete here only votes and the row commits or rolls back with the
            // caller's work. With no ambient transaction, the insert commits when this scope ends
            // after Complete.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOpts))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cnn.Open();
                        string cmdText = "";
                        try
                        {
                            cmdText += " insert into Diario2 ( ";
                            cmdText += " Empresa, ";
                            cmdText += " Operador, ";
                            cmdText += " Edicao,  ";
                            cmdText += " Tela,  ";
                            cmdText += " Linha,  ";
                            cmdText += " Operacao, ";
                            cmdText += " Registro ";
                            cmdText += " ) values ( ";
                            // Empresa is always written as the literal '001'.
                            cmdText += " '001',  ";
                            cmdText += " @Operador, ";
                            cmdText += " @Edicao, ";
                            cmdText += " @Tela,  ";
                            cmdText += " @Linha,  ";
                            cmdText += " @Operacao,  ";
                            cmdText += " @Seq  ";
                            cmdText += " ) ";
                            cmd.CommandText = cmdText;
                            // The Operador column takes Comum.CodOperador with surrounding spaces
                            // trimmed; the operador argument is only validated.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.Trim()));
                            // Edicao is local time as 16 digits: year, month, day, hour, minute,
                            // second and hundredths. Text order is therefore time order, which the
                            // Edicao range in GetQuery relies on.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Tela", tela));
                            // SqlClient binds parameters by name, so their order here need not
                            // follow the column list.
                            cmd.Parameters.Add(new SqlParameter("@Operacao", operacao));
                            cmd.Parameters.Add(new SqlParameter("@Linha", linha));
                            cmd.Parameters.Add(new SqlParameter("@Seq", seq));
                            cmd.ExecuteNonQuery();
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            throw new Exception(
                                "LogDAL - Falha na inclusão de log. \n" + e.Message
                            );
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and returns the first failing message with the field
        /// name appended, or an empty string when all pass. A null operador, linha or seq throws at
        /// its Equals call.
        /// </summary>
        public static string Consistir(string operador, string tela, string linha, string operacao, string seq)
        {
            string retorno = "";

            // An empty or single-space value is checked as "." instead, and linha and seq get the
            // same treatment below. The substitution is local, so Incluir still stores the
            // original text.
            if (operador.Equals("") || operador.Equals(" ")) operador = ".";
            // Util.ConsistirAlfa is given size 4 for operador, 36 for tela and linha, 8 for
            // operacao and 30 for seq.
            retorno = ConsistirAlfa(operador, 4);
            if (!retorno.Equals(""))
                return retorno + " Operador";


            retorno = ConsistirAlfa(tela, 36);
            if (!retorno.Equals(""))
                return retorno + " Tela";


            if (linha.Equals("") || linha.Equals(" ")) linha = ".";
            retorno = ConsistirAlfa(linha, 36);
            if (!retorno.Equals(""))
                return retorno + " Linha";


            retorno = ConsistirAlfa(operacao, 8);
            if (!retorno.Equals(""))
                return retorno + " Operação";

            if (seq.Equals("") || seq.Equals(" ")) seq = ".";
            retorno = ConsistirAlfa(seq, 30);
            if (!retorno.Equals(""))
                return retorno + " Seq";


            return retorno;
        }

        public static string ConsistirAlfa(string alfa, int tamanho)
        {
            return Util.ConsistirAlfa(alfa, tamanho);
        }

        /// <summary>
        /// Returns the query body without the select keyword, so the caller must prefix it. Each
        /// filter is an inclusive between range, and all eight @...Inf and @...Sup parameters must
        /// be supplied. Edicao compares as text in the 16-digit form Incluir writes.
        /// </summary>
        public string GetQuery()
        {
            return
            " Numero, Operador, Edicao, Tela, Linha, Operacao, Registro " +
            "   from Diario2 " +
            "  where Edicao between @EdicaoInf and @EdicaoSup " +
            "    and Operacao between @OperacaoInf and @OperacaoSup " +
            "    and Operador between @OperadorInf and @OperadorSup " +
            "    and Tela between @TelaInf and @TelaSup "
            ;
        }

        /// <summary>
        /// GetLargura, GetAltura, GetTelaPermissao and GetNome return constants and read no state.
        /// </summary>
        public int GetLargura()
        {
            return 1000;
        }

        public int GetAltura()
        {
            return 600;
        }

        public string GetTelaPermissao()
        {
            return "!";
        }

        public string GetNome()
        {
            return "Log";
        }
    }
}
