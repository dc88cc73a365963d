/*
 * Manages tax regions stored in Regioes, where a row counts as a tax region only when Tipo is 'FS'
 * or 'VF'. Both Ler overloads, the update, the delete, GetCombo and GetTable all apply that
 * filter, while Incluir always writes 'FS', so rows with another Tipo under the same code stay
 * invisible to these methods. Incluir and Alterar validate first; all three writers then check
 * existence with the count-based Ler and run their statement plus an audit entry inside a
 * read-committed 60 second TransactionScope, completing it after both. GetCombo hands its query to
 * PesquisaDAL and returns the filled DataSet, and GetTable builds model objects ordered by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Modelo.Cadastro;
using System.Transactions;
using Modelo;
using Servico;
using System.Data;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for tax regions stored in Regioes. Reads accept only rows whose Tipo is 'FS' or
    /// 'VF', and inserts always write 'FS'.
    /// </summary>
    public class RegiaoFiscalDAL
    {
        /// <summary>
        /// Fills local by code among FS and VF rows. It returns "" on a hit and a message on a
        /// miss, leaving local unchanged on a miss.
        /// </summary>
        public static string Ler(RegiaoFiscal local)
        {
            string retorno = "";
            // Starts as null so the finally block closes the reader only when ExecuteReader
            // actually produced one.
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                // The connection opens before the try, so an open failure is not wrapped with the
                // "Falha na leitura" message.
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    // The parentheses keep the Tipo alternatives grouped, so the code condition
                    // applies to both.
                    instrucao.CommandText = " select top 1 Codigo, Nome "
                                            + "   from Regioes "
                                            + "  where Codigo = @Codigo "                                            
                                            + "   and (Tipo = 'FS' or Tipo = 'VF')";

                    instrucao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    registro = instrucao.ExecuteReader();
                    bool achou = false;
                    // top 1 limits this to one pass; if an FS row and a VF row share a code, only
                    // one of them fills local.
                    while (registro.Read())
                    {
                        achou = true;
                        // On a hit the stored values overwrite the caller's Codigo and Nome.
                        local.Codigo = registro["Codigo"].ToString();
                        local.Nome = registro["Nome"].ToString();
                    }
                    if (!achou)
                    {
                        // On a miss local is untouched, so the message repeats the code the caller
                        // asked for.
                        retorno = "Não existe região fiscal " + local.Codigo;
                    }
                }
                catch (Exception erro)
                {
                    // Any failure, including a failed read, is rethrown as a plain Exception
                    // keeping only the inner message.
                    throw new Exception("RegiaoDAL - Falha na leitura de região. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check restricted to FS and VF. It returns "" when found and "Não Existe"
        /// otherwise. A code present only under another Tipo counts as not existing.
        /// </summary>
        public static string Ler(string codigo)
        {
            string retorno = "";
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    // For example, a code stored only with some other Tipo gives a count of 0 and
                    // therefore "Não Existe".
                    instrucao.CommandText = "select count(*) from Regioes where Codigo = @Codigo and (Tipo = 'FS' or Tipo = 'VF') ";
                    instrucao.Parameters.Clear();
                    instrucao.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // The unboxing cast matches the int that SQL Server returns for count(*).
                    Int32 x = (Int32)instrucao.ExecuteScalar();
                    if (x == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("RegiaoDAL - Falha na leitura rápida de região. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Adds a region after validation. It throws when an FS or VF row with this code already
        /// exists.
        /// </summary>
        public static string Incluir(RegiaoFiscal local)
        {
            // Consistir gathers every failing message, so code and name problems are reported
            // together.
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("RegiaoFiscalDAL - Erros detectados. \n" + erros);
            }
            // An empty answer means an FS or VF row with this code already exists, so the insert
            // is refused.
            if (RegiaoFiscalDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegiaoFiscalDAL - Já existe a região fiscal.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            // Required joins a transaction the caller already has, or starts a new one.
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        // Opened inside the scope so the insert and the audit entry share the
                        // ambient transaction.
                        con.Open();
                        try
                        {
                            // Empresa is fixed to '001' and Tipo to 'FS'; nothing in this class
                            // changes Tipo later, so regions created here remain FS.
                            instrucao.CommandText = " insert into Regioes " +
                                                    "  (Empresa, Codigo, Nome, Tipo, Edicao, Operador) " +
                                                    " Values ('001', @Codigo, @Nome, 'FS', @Edicao, @Operador)";

                            instrucao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Operador is passed as Comum.CodOperador itself, while Alterar passes
                            // its ToString().
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            instrucao.ExecuteNonQuery();
                            // The audit entry is written inside the scope before Complete, so a
                            // logging failure also undoes the insert.
                            LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "INCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            // Complete was not reached when this throws, so disposing the scope
                            // rolls back the insert.
                            throw new Exception("RegiaoDAL - Falha na inclusão de região. \n" + erro.Message);
                        }

                        // The commit happens when the scope is disposed after this return, outside
                        // the try, so a commit failure reaches the caller unwrapped.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Renames an existing region. The existence check and the update are both limited to
        /// FS and VF.
        /// </summary>
        public static string Alterar(RegiaoFiscal local)
        {
            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("RegiaoFiscalDAL - Erros detectados. \n" + erros);
            }
            // A non-empty answer means no FS or VF row has this code, so there is nothing to
            // rename.
            if (!RegiaoFiscalDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegiaoFiscalDAL - Não existe a região.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            // Every FS or VF row with the code is updated; if one of each exists,
                            // both receive the new name.
                            instrucao.CommandText = " update Regioes set " +
                                                    "  Nome = @Nome, " +
                                                    "  Edicao = @Edicao, " +
                                                    "  Operador = @Operador " +
                                                    " where Codigo = @Codigo and (Tipo = 'FS' or Tipo = 'VF') ";

                            instrucao.Connection = con;
                            instrucao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            instrucao.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            instrucao.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // The operator code is written in its string form here.
                            instrucao.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador.ToString()));
                            instrucao.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "ALTE", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("RegiaoDAL - Falha na alteração de região. \n" + erro.Message);
                        }

                        // Always "", since any validation message already caused a throw.
                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by code once the FS or VF existence check passes. The delete statement is
        /// limited to FS and VF as well.
        /// </summary>
        public static string Excluir(RegiaoFiscal local)
        {
            string erros = "";
            // Only existence is checked; the code and name are not validated before deleting.
            if (!RegiaoFiscalDAL.Ler(local.Codigo).Equals(""))
            {
                throw new Exception("RegiaoFiscalDAL - Não existe a região.");
            }

            TransactionOptions _to = new TransactionOptions();
            _to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            _to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, _to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand instrucao = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            // Removes every FS and VF row with the code, for example both an FS
                            // and a VF row sharing it, while rows of other Tipo values stay.
                            instrucao.CommandText = " delete from Regioes where Codigo = @Codigo and (Tipo = 'FS' or Tipo = 'VF') ";

                            instrucao.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            instrucao.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "RegiaoFiscal", local.Codigo, "EXCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("RegiaoDAL - Falha na exclusão de região. \n" + erro.Message);
                        }

                        // Always "", because erros is never assigned after its declaration.
                        return erros;
                    }
                }
            }
        }

        /// <summary>
        /// All messages are concatenated, and an empty result means the region is valid.
        /// </summary>
        public static string Consistir(RegiaoFiscal local)
        {
            string retorno = "";
            // Both checks run even when the first fails, and each failing check adds one line.
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            return retorno;
        }

        /// <summary>
        /// The code must hold 1 to 6 characters after LimparCaracteres, must not be a single space,
        /// and must not sort after "z".
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // The cleaned value is what gets checked and shown in the message.
            codigo = Servico.Util.LimparCaracteres(codigo);
            // For example, a seven character code fails because 7 exceeds the limit of 6.
            if (codigo.Equals("") ||
                codigo.Equals(" ") ||
                codigo.Length > 6 ||
                codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                // The trailing new line keeps each message on its own line after concatenation in
                // Consistir.
                retorno = "Código inválido. " + codigo + System.Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// The name is not cleaned here before the check, unlike ProdutoSubgrupoDAL.ConsistirNome.
        /// The limit passed to Util.ConsistirAlfa is 20.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // The raw name goes to Util.ConsistirAlfa, and the message echoes it unchanged; only
            // whether the answer is empty matters.
            if (!Util.ConsistirAlfa(x, 20).Equals(""))
                retorno = "Nome inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Combo source with trailing spaces removed from both columns. Nome comes first in the
        /// select list.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet set = new DataSet();
            // rtrim drops trailing blanks and the aliases keep the original column names; there is
            // no order by, so row order is whatever the database returns.
            PesquisaDAL.Pesquisar("select rtrim(Nome) as Nome, rtrim(Codigo) as Codigo from Regioes where Tipo = 'FS' or Tipo = 'VF' ", set);
            return set;
        }

        /// <summary>
        /// Returns the FS and VF regions ordered by code. The list is empty when there are none,
        /// and any failure is rethrown with the inner message.
        /// </summary>
        public static IList<RegiaoFiscal> GetTable()
        {
            // Created before the query, so a table without FS or VF rows yields an empty list
            // rather than null.
            IList<RegiaoFiscal> lista = new List<RegiaoFiscal>();
            SqlDataReader registro = null;
            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                // Opened outside the try, so a connection failure escapes without the "Falha na
                // coleta" wrapper.
                con.Open();
                SqlCommand instrucao = con.CreateCommand();
                instrucao.Connection = con;
                try
                {
                    // The text is built piece by piece; the spaces inside each piece keep the
                    // keywords separated once joined.
                    string textoSQL = "";
                    textoSQL += " select  ";
                    textoSQL += " Codigo,  ";
                    textoSQL += " Nome  ";
                    textoSQL += " from Regioes ";
                    textoSQL += " where (Tipo = 'FS' or Tipo = 'VF')";
                    textoSQL += " order by Codigo ";
                    instrucao.CommandText = textoSQL;
                    
                    registro = instrucao.ExecuteReader();
                    
                    while (registro.Read())
                    {                        
                        // A new object per row, so each list entry is independent of the others.
                        RegiaoFiscal local = new RegiaoFiscal();
                        local.Codigo = registro["Codigo"].ToString();
                        local.Nome = registro["Nome"].ToString();                        
                        lista.Add(local);
                    }
                }
                catch (Exception erro)
                {
                    // The partially filled list is discarded, since the exception leaves the
                    // method before the return.
                    throw new Exception("RegiaoFiscalDAL - Falha na coleta de regiões fiscais. \n" + erro.Message);
                }
                finally
                {
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                // The return sits inside the using block; the finally block has already closed the
                // reader and the connection when it runs.
                return lista;
            }   
        }
        }
}
