/*
 * Checks whether orders or order items exist in SQL Server and turns each check's result into a
 * message string. Incluir and Alterar instead tag a Pedido with an operation code and hand it to
 * Editar. Each check opens its own connection from Parametro.Conexao and runs a parameterized
 * count(*). An empty string means at least one matching row was found; otherwise the string says
 * what is missing. Any failure after the connection opens is rethrown as a plain Exception
 * carrying a PedidoDAL prefix and the original message.
 */
using System;
using System.Linq;
using Modelo;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Persistencia;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        /// <summary>
        /// Looks up Pedidos by Seq. For example, 0 matching rows returns "Não existe pedido com
        /// este Seq 42" for seq "42", while 1 or more rows returns "".
        /// </summary>
        public static string Consistir(string seq)
        {
            string retorno = "";
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                SqlCommand Comm = Conn.CreateCommand();
                Comm.Connection = Conn;
                try
                {
                    Comm.CommandText = "select count(*) from Pedidos where Seq = @Seq ";
                    Comm.Parameters.Clear();
                    Comm.Parameters.Add(new SqlParameter("@Seq", seq));
                    // SQL Server returns count(*) as int, so the direct cast holds. Duplicate Seq
                    // rows still count as existing.
                    int iPedido = (int)Comm.ExecuteScalar();
                    if (iPedido == 0)
                    {
                        retorno = "Não existe pedido com este Seq " + seq;
                    }
                }
                catch (Exception ex)
                {
                    // Only the original message is kept, not the inner exception, so callers lose
                    // the stack trace. Errors from Conn.Open happen before the try and are not
                    // wrapped.
                    throw new Exception("PedidoDAL - Falha na consistência de pedido pelo Seq. \n" + ex.Message);
                }
                finally
                {
                    // Runs even when the wrapped exception is thrown. The using block then
                    // disposes the already closed connection.
                    if (Conn != null) Conn.Close();
                }
                return retorno;
            }
        }
        /// <summary>
        /// Same check as Consistir(seq), but against PedidosItens.
        /// </summary>
        public static string ConsistirItem(string seq)
        {
            string retorno = "";
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                SqlCommand Comm = Conn.CreateCommand();
                Comm.Connection = Conn;
                try
                {
                    Comm.CommandText = "select count(*) from PedidosItens where Seq = @Seq ";
                    Comm.Parameters.Clear();
                    Comm.Parameters.Add(new SqlParameter("@Seq", seq));
                    int iPedido = (int)Comm.ExecuteScalar();
                    if (iPedido == 0)
                    {
                        retorno = "Não existe item de pedido com este seq " + seq;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PedidoDAL - Falha na consistência de item de pedido pelo seq. \n" + ex.Message);
                }
                finally
                {
                    if (Conn != null) Conn.Close();
                }
                return retorno;
            }
        }
        /// <summary>
        /// Looks up an order by the composite key Fato, Filial and Codigo. All three must match the
        /// same row.
        /// </summary>
        public static string Consistir(string fato, string filial, string codigo)
        {
            string retorno = "";
            using (SqlConnection Conn = new SqlConnection(Parametro.Conexao))
            {
                Conn.Open();
                SqlCommand Comm = Conn.CreateCommand();
                Comm.Connection = Conn;
                try
                {
                    string sSQL = "";
                    sSQL = sSQL + " select count(*) ";
                    sSQL = sSQL + "   from Pedidos ";
                    sSQL = sSQL + "  where Fato = @Fato ";
                    sSQL = sSQL + "    and Filial = @Filial ";
                    sSQL = sSQL + "    and Codigo = @Codigo ";
                    Comm.CommandText = sSQL;
                    Comm.Parameters.Clear();
                    Comm.Parameters.Add(new SqlParameter("@Fato", fato));
                    Comm.Parameters.Add(new SqlParameter("@Filial", filial));
                    Comm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    int iPedido = (int)Comm.ExecuteScalar();
                    if (iPedido == 0)
                    {
                        // Fato and filial are trimmed only for the message. The query uses the
                        // values exactly as passed, and codigo is shown untrimmed.
                        retorno = "Não existe pedido  " + fato.Trim() + " " + filial.Trim() + " " + codigo;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PedidoDAL - Falha na consistência de pedido via código. \n" + ex.Message);
                }
                finally
                {
                    if (Conn != null) Conn.Close();
                }
                return retorno;
            }
        }
        /// <summary>
        /// Sets Operacao to "INCL" on the caller's object before delegating. The change stays on
        /// the pedido after the call.
        /// </summary>
        public static string Incluir(Pedido pedido)
        {
            pedido.Operacao = "INCL";
            return Editar(pedido);
        }
        /// <summary>
        /// Same as Incluir, but with "ALTE".
        /// </summary>
        public static string Alterar(Pedido pedido)
        {
            pedido.Operacao = "ALTE";
            return Editar(pedido);
        }
    }
}
