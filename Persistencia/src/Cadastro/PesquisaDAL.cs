/*
 * Runs a caller-supplied select text and fills the caller's DataSet with its rows, after stripping
 * some characters and checking that the text starts with SELECT.
 */
using Modelo.Cadastro;
using System;
using System.Data;
using System.Data.SqlClient;
using Modelo;


namespace Persistencia.Cadastro
{
    public class PesquisaDAL
    {
        /// <summary>
        /// The returned string is always empty. Every failure, including the format checks below,
        /// surfaces as an exception whose message carries the PesquisaDAL prefix.
        /// </summary>
        public static string Pesquisar(string comando, DataSet ds)
        {
            string msg = "";

            try
            {
                // Each semicolon becomes "?"; whatever runs is rolled back below, so no change is kept.
                comando = comando.Replace(";", "?");
                comando = comando.Replace("\\", "");
                comando = comando.Replace('\0'.ToString(), "");
                comando = comando.Replace('\r'.ToString(), "");
                comando = comando.Replace('\u001b'.ToString(), "");
                // A trimmed length of at least 8 also guarantees that the Substring(0, 7) below
                // has enough characters.
                if (comando.Trim().Length < 8) throw new Exception("PesquisaDAL - Query mal formatada - tamenho menor que o mínimo. ");
                // The test ignores case and passes only "SELECT" at the start or after exactly one
                // space. "  select x", with two spaces, fails because its first seven characters
                // are "  selec".
                if (!comando.Substring(0, 6).ToUpper().Equals("SELECT") && !comando.Substring(0, 7).ToUpper().Equals(" SELECT")) throw new Exception("PesquisaDAL - Query mal formatada - não é um select. ");

                // C# Conexão ao BD
                SqlConnection sqlCon = new SqlConnection(Parametro.Conexao);

                // C# Query (SELECT..)
                SqlDataAdapter sqlComm = new SqlDataAdapter(comando, sqlCon);

                sqlCon.Open();
                SqlTransaction tx = sqlCon.BeginTransaction();
                try
                {
                    // SqlClient requires a command on a connection with a pending local
                    // transaction to carry that transaction, or execution throws.
                    sqlComm.SelectCommand.Transaction = tx;
                    SqlCommandBuilder Sql = new SqlCommandBuilder(sqlComm);
                    sqlComm.Fill(ds, "Pesquisa");
                }
                finally
                {
                    // The transaction is never committed, so nothing the text changes is kept.
                    tx.Dispose();
                    sqlCon.Close();
                }
            }
            catch (Exception excecao)
            {
                throw new Exception("PesquisaDAL - Falha na leitura de pesquisa. \n" + excecao.Message);
            }
            return msg;
        }
    }

}
