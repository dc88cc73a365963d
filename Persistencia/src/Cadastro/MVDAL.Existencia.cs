/*
 * Answers existence questions against the MV and MVItens tables, and reads lists of Seq values
 * from any given query. Each method opens its own SqlConnection from Parametro.Conexao, runs one
 * command and disposes the connection when its using block ends, so calls share no state and can
 * come in any order. The three Consistir methods share one contract: an empty string means a
 * matching row exists, and a Portuguese message means none was found. Failures inside their try
 * blocks are rethrown as a plain Exception combining a fixed prefix with the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public partial class MVDAL
    {
        /// <summary>
        /// Looks up a note by the four-part key filial, serie, numero and fato. The three string
        /// parts are trimmed before binding, so ' 001 ' matches '001', while numero is bound as
        /// given. A null string argument throws inside the try and surfaces as the wrapped
        /// exception.
        /// </summary>
        public static string Consistir(string filial, string serie, decimal numero, string fato)
        {
            string msg = "";
            SqlDataReader rd = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                try
                {
                    string sql = "";
                    sql += "  select top 1 ";
                    sql += "  MV.Seq ";
                    sql += "  from MV ";
                    sql += "  where MV.Filial = @Filial ";
                    sql += "    and MV.Serie = @Serie ";
                    sql += "    and MV.Numero = @Numero ";
                    sql += "    and MV.Fato = @Fato ";

                    cmd.CommandText = sql;

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Filial", filial.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Serie", serie.Trim()));
                    cmd.Parameters.Add(new SqlParameter("@Numero", numero));
                    cmd.Parameters.Add(new SqlParameter("@Fato", fato.Trim()));

                    // Because of select top 1 the reader yields at most one row, so the loop below
                    // only records whether Read succeeded once; the Seq value itself is never
                    // read.
                    rd = cmd.ExecuteReader();

                    bool linha = false;

                    while (rd.Read())
                    {
                        linha = true;
                    }

                    if (!linha)
                    {
                        msg = "Não existe nota com este fato, filial, série e número.";
                    }
                }
                catch (Exception ex)
                {
                    // Only the Message of the original exception is kept, after a newline; its
                    // type and stack are lost, so callers cannot catch a SqlException here.
                    throw new Exception("MVDAL - Falha na consistencia de nota via fato, filial, série e número.\n" + ex.Message);
                }

                // Reached only when the try block completed, since the catch always rethrows; the
                // reader is closed before the connection is disposed.
                rd.Close();

                return msg;
            }
        }
        /// <summary>
        /// Same check keyed only by MV.Seq, passed as a string and trimmed before binding, for
        /// example '  42 ' is sent as '42'.
        /// </summary>
        public static string Consistir(string seq)
        {
            string msg = "";
            SqlDataReader rd = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                try
                {
                    string sql = "";
                    sql += "  select top 1 ";
                    sql += "  MV.Seq ";
                    sql += "  from MV ";
                    sql += "  where MV.Seq = @Seq ";

                    cmd.CommandText = sql;

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", seq.Trim()));

                    rd = cmd.ExecuteReader();

                    bool linha = false;

                    while (rd.Read())
                    {
                        linha = true;
                    }

                    if (!linha)
                    {
                        msg = "Não existe nota com este seq.";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("MVDAL - Falha na consistencia de nota via seq.\n" + ex.Message);
                }

                rd.Close();

                return msg;
            }
        }
        /// <summary>
        /// Same contract as the note checks, but the Seq is looked up in the item table MVItens,
        /// not in MV.
        /// </summary>
        public static string ConsistirItem(string seq)
        {
            string msg = "";
            SqlDataReader rd = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                try
                {
                    string sql = "";
                    sql += "  select top 1 ";
                    sql += "  MVItens.Seq ";
                    sql += "  from MVItens ";
                    sql += "  where MVItens.Seq = @Seq ";

                    cmd.CommandText = sql;

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Seq", seq.Trim()));

                    rd = cmd.ExecuteReader();

                    bool linha = false;

                    while (rd.Read())
                    {
                        linha = true;
                    }

                    if (!linha)
                    {
                        msg = "Não existe item de nota com este seq.";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("MVDAL - Falha na consistencia de item de nota via seq.\n" + ex.Message);
                }

                rd.Close();

                return msg;
            }
        }

        /// <summary>
        /// Runs the given SQL text unchanged and with no parameters, collecting the Seq column of
        /// every row as a trimmed string in read order. The query must return a column named Seq or
        /// the indexer throws; a NULL Seq becomes an empty string, and no rows gives an empty list.
        /// Exceptions here are not wrapped.
        /// </summary>
        public static IList<string> LerColecao(string query)
        {
            IList<string> colecao = new List<string>();
            SqlDataReader rd = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;

                cmd.CommandText = query;

                cmd.Parameters.Clear();
                rd = cmd.ExecuteReader();

                while (rd.Read())
                {
                    string item = rd["Seq"].ToString().Trim();
                    
                    colecao.Add(item);
                }
                rd.Close();

                return colecao;

            }
        }
    }
}
