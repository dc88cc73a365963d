/*
 * Reads, validates, inserts, updates and deletes rows of the ContratosTipos table, and supplies
 * that table's rows for lists and record navigation. Every method is static and opens its own
 * SqlConnection from Parametro.Conexao. Incluir and Alterar first run the field checks
 * (Consistir(ContratoTipo), then ConsistirCodigo and ConsistirNome), then the existence check
 * Consistir(string). Only then do they write inside a TransactionScope, together with a
 * LogDAL.Incluir entry. Errors reach callers in two ways: validation and lookup methods return a
 * message string that is empty on success, while write failures are thrown as new Exception
 * objects carrying the inner message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo;
using Modelo.Comercial;
using Modelo.Cadastro;
using Servico;
using Persistencia.Cadastro;
using System.Transactions;

namespace Persistencia.Comercial
{
    /// <summary>
    /// Row operations that return a string use an empty string for success and otherwise carry the
    /// messages to show.
    /// </summary>
    public class ContratoTipoDAL
    {

        /// <summary>
        /// Function para ler o tipo de contrato. retornando a leitura.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Ler(ContratoTipo tipo)
        {
            string ms = "";

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    string SQL = "";
                    SQL += " select ";
                    SQL += " ContratosTipos.Codigo, ";
                    SQL += " ContratosTipos.Denominacao as Nome ";
                    SQL += "   from ContratosTipos ";
                    SQL += "  where ContratosTipos.Codigo = @Codigo ";

                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SqlParameter("@Codigo", tipo.Codigo));

                    rd = cmd.ExecuteReader();
                    // tag records whether any row was read. If several rows matched, each pass
                    // would overwrite tipo, so the last row would win.
                    bool tag = false;
                    while (rd.Read())
                    {
                        tag = true;
                        // ler

                        tipo.Codigo = rd["Codigo"].ToString().Trim();
                        tipo.Nome = rd["Nome"].ToString().Trim();
                    }
                    if (tag == false)
                    {
                        ms = "Não existe o tipo de contrato. " + tipo.Codigo;
                    }

                }
                catch (Exception ex)
                {
                    // Only the message text of the inner exception is kept; its type and stack are
                    // not passed on.
                    throw new Exception("ContratoTipoDAL - Falha na leitura de tipo de contrato.\n" + ex.Message);
                }
                finally
                {
                    // Closing the reader before the connection lets the finally block run safely
                    // even when ExecuteReader threw and rd is still null.
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return ms;
            }
        }


        /// <summary>
        /// Function para Consistir o tipo de contrato se já existe.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Consistir(string tipo)
        {
            string ms = "";

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    cmd.CommandText = "select count(*) from ContratosTipos where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", tipo.Trim()));
                    // count(*) comes back from SQL Server as an int, so the direct cast works. The
                    // comparison follows the database collation, not C# string rules.
                    int amount = (int)cmd.ExecuteScalar();
                    if (amount == 0)
                    {
                        ms = "Não existe o tipo de contrato.";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("ContratoTipoDAL - Falha na consistência de tipo de contrato. \n" + ex.Message);
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return ms;
            }
        }


        /// <summary>
        /// Função para incluir o tipo de contrato.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Incluir(ContratoTipo tipo)
        {
            string erros = Consistir(tipo);
            if (!erros.Equals(""))
            {
                throw new Exception("ContratoTipoDAL - Erros detectados.\n" + erros);
            }

            if (Consistir(tipo.Codigo).Equals(""))
            {
                throw new Exception("ContratoTipoDAL - Já existe o tipo de contrato.");
            }

            // ReadCommitted with a 60-second timeout. The connection opened inside the scope
            // enlists in it, so the insert is only kept if Complete is reached.
            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL;
                        SQL = "";
                        SQL += " insert into ContratosTipos ( ";
                        SQL += " Empresa, ";
                        SQL += " Codigo, ";
                        SQL += " Denominacao, ";
                        SQL += " Edicao, ";
                        SQL += " Operador  ";
                        SQL += " ) Values ( ";
                        // Empresa is always stored as the literal '001'. Edicao gets the local
                        // time as 16 digits: year, month, day, hour, minute, second and hundredths
                        // of a second.
                        SQL += " '001', ";
                        SQL += " @Codigo, ";
                        SQL += " @Nome, ";
                        SQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        SQL += " @Operador ";
                        SQL += " ) ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        // The code is stored trimmed and upper-cased, while the name is only
                        // trimmed.
                        cmd.Parameters.Add(new SqlParameter("@Codigo", tipo.Codigo.Trim().ToUpper()));
                        cmd.Parameters.Add(new SqlParameter("@Nome", tipo.Nome.Trim()));
                        // When Comum.CodOperador is null, the cast to object lets ?? swap in
                        // DBNull.Value, which SqlParameter requires for a SQL NULL.
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                        cmd.ExecuteNonQuery();

                        // The log entry is written before Complete. If LogDAL.Incluir throws,
                        // Complete is skipped and disposing the scope rolls back the insert.
                        LogDAL.Incluir(Comum.CodOperador, "ContratosTipos", tipo.Codigo, "INCL", tipo.Codigo);

                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("ContratoTipoDAL - Falha na inclusão de tipo de contrato. \n" + ex.Message);
                    }

                    // Any failure has already been thrown by this point, so success always returns
                    // an empty string.
                    return "";
                }
            }

        }


        /// <summary>
        /// Função para alterar o tipo de contrato.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Alterar(ContratoTipo tipo)
        {
            string erros = Consistir(tipo);
            if (!erros.Equals(""))
            {
                throw new Exception("ContratoTipoDAL - Erros detectados.\n" + erros);
            }

            if (!Consistir(tipo.Codigo).Equals(""))
            {
                throw new Exception("ContratoTipoDAL - Não existe o tipo de contrato.");
            }

            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL;
                        SQL = "";
                        SQL += " update ContratosTipos  set ";
                        SQL += " Denominacao = @Nome, ";
                        SQL += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        SQL += " Operador = @Operador ";
                        // The where clause matches the trimmed, upper-cased code, the same form
                        // that Incluir stores.
                        SQL += " where Codigo = @Codigo ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", tipo.Codigo.Trim().ToUpper()));
                        cmd.Parameters.Add(new SqlParameter("@Nome", tipo.Nome.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        // The log action here is "ALTE", where Incluir uses "INCL" and Excluir
                        // uses "EXCL". Each is written with the code as both the key and the
                        // detail.
                        LogDAL.Incluir(Comum.CodOperador, "ContratosTipos", tipo.Codigo, "ALTE", tipo.Codigo);

                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("ContratoTipoDAL - Falha na alteração de tipo de contrato. \n" + ex.Message);
                    }

                    // erros was checked to be empty above, so this returns an empty string.
                    return erros;
                }

            }

        }


        /// <summary>
        /// Função para excluir o tipo de contrato.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Excluir(ContratoTipo tipo)
        {
            string ms = "";

            if (!Consistir(tipo.Codigo).Equals(""))
            {
                throw new Exception("ContratoTipoDAL - Não existe a tipo de contrato.");
            }

            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL = "";
                        SQL += " delete from ContratosTipos ";
                        SQL += " where Codigo = @Codigo ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        // Unlike Incluir and Alterar, the code is trimmed but not upper-cased
                        // before it is matched.
                        cmd.Parameters.Add(new SqlParameter("@Codigo", tipo.Codigo.Trim()));
                        cmd.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "ContratosTipos", tipo.Codigo, "EXCL", tipo.Codigo);

                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("ContratoTipoDAL - Falha na exclusão de tipo de contrato. \n" + ex.Message);
                    }

                    return ms;
                }
            }

        }


        /// <summary>
        /// Função para consistir o tipo de contrato.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public static string Consistir(ContratoTipo tipo)
        {
            string ms = "";
            try
            {
                ms += ConsistirCodigo(tipo.Codigo);
                ms += ConsistirNome(tipo.Nome);
            }
            catch (Exception ex)
            {
                throw new Exception("ContratoTipoDAL - Falha na consistência de tipo de contrato. \n" + ex.Message);
            }

            return ms;
        }


        /// <summary>
        /// Função para consistir o codigo.
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public static string ConsistirCodigo(string codigo)
        {
            // The checks run on the text returned by Util.LimparCaracteres, and that cleaned text
            // is what appears in the message.
            string ms = "";
            codigo = Util.LimparCaracteres(codigo);
            // A code is accepted only when it is 1 to 6 characters long after cleaning. The "" and
            // " " tests come first; for example, "ABCDEFG" (7 characters) is rejected by the
            // length test.
            if (codigo.Equals("")
                || codigo.Equals(" ")
                || codigo.Length > 6
                || codigo.Length < 1)
            {
                ms = "Código inválido. " + codigo + Environment.NewLine;
            }
            else if (codigo.CompareTo("z") > 0)
            {
                ms = "Código inválido. " + codigo + Environment.NewLine;
            }
            return ms;
        }


        /// <summary>
        /// Função para consistir o Nome.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirNome(string x)
        {
            string ms = Util.ConsistirAlfa(x, 20);
            if (!ms.Equals(""))
                ms = "Nome inválido. " + x + Environment.NewLine;
            return ms;
        }



        /// <summary>
        /// Função para atualizar o combo.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            //==========================================================================
            string SQL = "";
            SQL += " select ";
            SQL += "   Denominacao as Nome, ";
            SQL += "   Codigo as Codigo ";
            SQL += " from ContratosTipos ";
            SQL += " order by Codigo ";

            PesquisaDAL.Pesquisar(SQL, ds);

            return ds;

        }


        /// <summary>
        /// Função para obter a lista de tipos de contrato.
        /// </summary>
        /// <returns></returns>
        public static IList<ContratoTipo> GetTable()
        {
            IList<ContratoTipo> lista = new List<ContratoTipo>();

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    //==========================================================================
                    string SQL = "";
                    SQL += " select  ";
                    SQL += " Codigo,  ";
                    SQL += " Denominacao  ";
                    SQL += " from ContratosTipos ";
                    SQL += " order by Codigo ";

                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();

                    while (rd.Read())
                    {
                        ContratoTipo tipo = new ContratoTipo();

                        tipo.Codigo = rd["Codigo"].ToString();
                        tipo.Nome = rd["Denominacao"].ToString();

                        lista.Add(tipo);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("ContratoTipoDAL - Falha na coleta de tipos de contratos. \n" + ex.Message);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return lista;
            }
        }


        /// <summary>
        /// Função para obter o último código, o último registrado no diário e o próximo código.
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public static string[] GetProximo(string codigo)
        {
            string[] posicao = new string[3];

            string SQL = "";

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {

                    //==========================================================================
                    SQL = " select coalesce(max(ContratosTipos.Codigo), '') as Codigo from ContratosTipos ";
                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        posicao[0] = rd["Codigo"].ToString();
                    }
                    // Each reader is closed before the next ExecuteReader, because the same
                    // command and connection are reused.
                    rd.Close();

                    //==========================================================================
                    SQL = " select Diario2.Registro ";
                    SQL += " from Diario2 ";
                    SQL += " where Diario2.Numero in  ";
                    // If several journal rows share the highest Numero, the loop below keeps the
                    // Registro of the last one read.
                    SQL += " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'ContratosTipos') ";

                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        posicao[1] = rd["Registro"].ToString();
                    }
                    rd.Close();

                    //==========================================================================
                    SQL = " select top 1 ContratosTipos.Codigo from ContratosTipos where ContratosTipos.Codigo > @Codigo order by ContratosTipos.Codigo ";

                    cmd.CommandText = SQL;
                    // The earlier queries had no parameters; clearing here keeps only @Codigo for
                    // this query.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));

                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        posicao[2] = rd["Codigo"].ToString();
                    }
                    rd.Close();

                }
                catch (Exception ex)
                {
                    throw new Exception("ContratoTipoDAL - Falha na leitura da tipo de contrato seguinte. \n" + ex.Message);
                }
                finally
                {
                    // rd may already be closed by the steps above; calling Close again is
                    // harmless.
                    if (rd != null) rd.Close();
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return posicao;
            }
        }



    }
}
