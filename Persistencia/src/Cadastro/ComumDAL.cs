/*
 * Loads the session-wide values held in the static Comum class (company, branch, operator and
 * restriction codes) from one AreaComum row chosen by its Seq key. Other data-access classes read
 * these afterwards. For example, CestDAL stamps Comum.CodOperador on each write and log entry, so
 * Ler must run first for those to carry an operator.
 */
using System;
using System.Data.SqlClient;

using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
public class ComumDAL
{
    private string estaTela = typeof(ComumDAL).Name;

    /// <summary>
    /// Returns an empty string whenever it completes; read failures are thrown as a wrapped
    /// exception instead of being reported in the result.
    /// </summary>
    public static String Ler(String seq)
    {

        String erro = "";


        SqlConnection conn = new SqlConnection(Parametro.Conexao);
        SqlDataReader dataReader = null;
        try
        {

            conn.Open();
            SqlCommand comm = new SqlCommand();
            comm.CommandText = " select top 1 Datta, Empresa, RazaoSocial, Filial, FilialNome,  LocalFat, Operador, OperadorNome, OperadorLiberacao, OperadorGrupo,  FilialRestrita, ClienteRestrito, FornecedorRestro, VendedorRestrito,  Tela, DLL    from AreaComum   where Seq = @Seq ";
            comm.Connection = conn;

            SqlParameter pSeq = new SqlParameter("@Seq", seq);
            comm.Parameters.Add(pSeq);


            dataReader = comm.ExecuteReader();

            // Comum.Data is preset to three days before now. If no row matches Seq, it keeps that
            // value while every other Comum field is left as it was.
            Comum.Data = DateTime.Now.AddDays(-3);
            while (dataReader.Read())
            {

                // The Datta column is converted through its string form and parsed with the
                // current culture, so a value that DateTime.Parse cannot read throws and is
                // wrapped below.
                Comum.Data = DateTime.Parse(dataReader["Datta"].ToString());
                Comum.Empresa = dataReader["Empresa"].ToString();
                Comum.RazaoSocial = dataReader["RazaoSocial"].ToString();
                Comum.CodFilial = dataReader["Filial"].ToString();
                Comum.FilialNome = dataReader["FilialNome"].ToString();
                Comum.LocalFaturamento = dataReader["LocalFat"].ToString();
                Comum.CodOperador = dataReader["Operador"].ToString();
                Comum.OperadorNome = dataReader["OperadorNome"].ToString();
                Comum.OperadorLiberacao = dataReader["OperadorLiberacao"].ToString();
                Comum.OperadorGrupo = dataReader["OperadorGrupo"].ToString();
                Comum.CodFilialRestrita = dataReader["FilialRestrita"].ToString();
                Comum.CodClienteRestrito = dataReader["ClienteRestrito"].ToString();
                Comum.CodFornecedorRestrito = dataReader["FornecedorRestro"].ToString();
                Comum.CodVendedorRestrito = dataReader["VendedorRestrito"].ToString();
                Comum.Tela = dataReader["Tela"].ToString();
                Comum.DLL = dataReader["DLL"].ToString();

            }

        }
        catch (Exception e)
        {
            throw new Exception("ComumDAL - Falha na leitura na leitura de área comum. \n" +
                                    e.Message);
        }
        finally
        {
            if (dataReader != null) dataReader.Close();
            if (conn != null) conn.Close();
        }

        return erro;
    }


}
}
