/*
 * Reads, validates, inserts, updates and deletes rows of the Equipes table through parameterized
 * SqlClient commands, each opening and closing its own connection. Incluir and Alterar first run
 * the field checks in Consistir(Equipe), then use Consistir(string) as an existence probe, and
 * only then write. Each write runs inside a ReadCommitted TransactionScope with a 60-second
 * timeout, together with a LogDAL.Incluir call. Validation problems and "not found" cases come
 * back as message strings, with an empty string meaning success, while database failures are
 * rethrown as Exception with a class-specific prefix.
 */
using Modelo.Cadastro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Text.RegularExpressions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every data method is static and shares no state beyond Parametro.Conexao and
    /// Comum.CodOperador; the instance methods at the end only return fixed settings.
    /// </summary>
    public class EquipeDAL
    {
        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Ler(Equipe local)
        {
            // Stays empty when the row is found, so callers test for "" to know the read
            // succeeded.
            string mensagem = "";
            SqlDataReader dr = null;
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    string sqlComando = "";
                    sqlComando += " select top 1 Codigo, Nome, XComissao, XPreco, OpVinculado ";
                    sqlComando += "   from Equipes ";
                    sqlComando += "  where Codigo = @Codigo ";
                    SqlCmd.CommandText = sqlComando;
                    // The Codigo already set on the passed object is the lookup key, and the same
                    // object is filled in place with the row's values.
                    SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = SqlCmd.ExecuteReader();
                    Boolean achou = false;
                    // Because of "top 1" this loop runs at most once; achou records whether it
                    // ran.
                    while (dr.Read())
                    {
                        achou = true;
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        // A NULL column reads as an empty string through ToString, which
                        // Decimal.Parse rejects; that FormatException is caught below and rethrown
                        // with the read-failure prefix.
                        local.XComissao = Decimal.Parse(dr["XComissao"].ToString());
                        local.XPreco = Decimal.Parse(dr["XPreco"].ToString());
                        local.OpVinculado = dr["OpVinculado"].ToString();
                    }
                    if (achou == false)
                    {
                        // On a miss the object keeps whatever values the caller put in it, and
                        // only this message signals the failure.
                        mensagem = "Não existe equipe " + local.Codigo;
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("EquipeDAL - Falha na leitura de equipe" + "." + " \n" + error.Message);
                }
                finally
                {
                    if (dr != null) { dr.Close(); }
                    if (SqlCon != null) { SqlCon.Close(); }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// //CONSISTIR////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(string codigo)
        {
            string mensagem = "";
            SqlDataReader dr = null;
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    SqlCmd.CommandText = "select count(*) from Equipes" + " where Codigo = @Codigo ";
                    SqlCmd.Parameters.Clear();
                    SqlCmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back from ExecuteScalar as an int, so the cast holds even
                    // when the count is zero.
                    int qtd = (int)SqlCmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        mensagem = "Não Existe";
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("EquipeDAL - Falha na consistência de equipe" + "." + " \n" + error.Message);
                }
                finally
                {
                    if (dr != null) { dr.Close(); }
                    if (SqlCon != null) { SqlCon.Close(); }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// //INCLUIR/////////////////////////////////////////////////////////////
        /// </summary>
        public static string Incluir(Equipe local)
        {
            // Field validation runs first, so an invalid code is reported as a format error before
            // any existence query is made.
            string erro = Consistir(local);
            if (erro.Equals("") == false)
            {
                return erro;
            }
            // An empty result from the existence probe means the code is already in the table,
            // which blocks the insert.
            if (Consistir(local.Codigo).Equals(""))
            {
                return "Já existe.";
            }
            // Both probes above run before this scope is opened and outside it, so another writer
            // could still insert the same code between the check and the insert.
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        // The connection is opened after the scope is created, so it enlists in
                        // the ambient transaction.
                        SqlCon.Open();
                        try
                        {
                            SqlCmd.CommandText = " insert into Equipes  (Empresa, Codigo, Nome, XComissao, Edicao, Operador, XPreco, OpVinculado)" +
                                " Values ('001', @Codigo, @Nome, @XComissao, @Edicao, @Operador,  @XPreco, @OpVinculado)";
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            SqlCmd.Parameters.Add(new SqlParameter("@XComissao", Decimal.Parse(local.XComissao.ToString())));
                            // Edicao is a 16-digit stamp running from the four-digit year down to
                            // hundredths of a second, so values sort in time order as plain
                            // strings.
                            SqlCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            SqlCmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            SqlCmd.Parameters.Add(new SqlParameter("@XPreco", Decimal.Parse(local.XPreco.ToString())));
                            SqlCmd.Parameters.Add(new SqlParameter("@OpVinculado", local.OpVinculado));
                            SqlCmd.ExecuteNonQuery();
                            // The log call comes before Complete, so it runs while the scope is
                            // still open; if it throws, Complete is skipped and disposing the
                            // scope rolls back the insert.
                            LogDAL.Incluir(Comum.CodOperador, "Equipe", local.Codigo, "INCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("EquipeDAL - Falha na inclusão de equipe" + "." + " \n" + error.Message);
                        }
                        return "";
                    }
                }
            }
        }


        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Alterar(Equipe local)
        {

            // Checks are run in the same order as in Incluir, but here a non-empty existence
            // result means the row is missing.
            string erro = Consistir(local);
            if (erro.Equals("") == false)
            {
                return erro;
            }
            if (Consistir(local.Codigo).Equals("") == false)
            {
                return "Não existe.";
            }

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            SqlCmd.CommandText = " update Equipes set " +
                                " Nome = @Nome, " +
                                " XComissao = @XComissao, " +
                                " Edicao = @Edicao, " +
                                " Operador = @Operador, " +
                                " XPreco = @XPreco, " +
                                " OpVinculado = @OpVinculado " +
                                " where Codigo = @Codigo ";
                            // This reassigns the connection the command was created from; no other
                            // connection is involved.
                            SqlCmd.Connection = SqlCon;
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            SqlCmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // The decimal is turned into a string and parsed back in the current
                            // culture, which gives back the same value as the field.
                            SqlCmd.Parameters.Add(new SqlParameter("@XComissao", Decimal.Parse(local.XComissao.ToString())));
                            SqlCmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            SqlCmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            SqlCmd.Parameters.Add(new SqlParameter("@XPreco", Decimal.Parse(local.XPreco.ToString())));
                            SqlCmd.Parameters.Add(new SqlParameter("@OpVinculado", local.OpVinculado));
                            // A zero-row update is not detected, but the existence probe above has
                            // already required the code to be present.
                            SqlCmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Equipe", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("EqupeDAL - Falha na alteração de equipe" + "." + " \n" + error.Message);
                        }
                        // erro is necessarily "" at this point, because a non-empty value returned
                        // early.
                        return erro;
                    }
                }
            }
        }


        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Excluir(Equipe local)
        {
            string erro = "";
            if (Consistir(local.Codigo).Equals("") == false)
            {
                return "Não existe.";
            }

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand SqlCmd = SqlCon.CreateCommand())
                    {
                        SqlCon.Open();
                        try
                        {
                            SqlCmd.CommandText = " delete from Equipes where Codigo = @Codigo ";
                            SqlCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            // The delete and its log entry are committed together only when
                            // Complete is reached; any exception inside leaves the scope
                            // uncommitted and rolls it back.
                            SqlCmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Equipe", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception error)
                        {
                            throw new Exception("EquipeDAL - Falha na exclusão de equipe" + "." + " \n" + error.Message);
                        }
                        // Always "" here; "not found" is handled by the early return above.
                        return erro;
                    }
                }
            }
        }


        /// <summary>
        /// //CONSISTIR//////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(Equipe local)
        {
            string erro = "";
            erro += ConsistirCodigo(local.Codigo);
            erro += Servico.Util.ConsistirAlfa(local.Nome, 30);
            // The decimal is passed as its culture-formatted string, so the numeric check sees the
            // same decimal separator the current culture produces.
            erro += ConsistirXComissao(local.XComissao.ToString());
            erro += ConsistirXPreco(local.XPreco.ToString());
            erro += ConsistirOpVinculado(local.OpVinculado);
            return erro;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string erro = "";
            // Regex.IsMatch throws ArgumentNullException on a null input, so a null Codigo
            // surfaces as an exception rather than a message.
            if (Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,6}$)") == false)
            {
                erro = "Código inválido. " + codigo + Environment.NewLine;
            }
            return erro;
        }

        public static string ConsistirXComissao(string x)
        {
            string mensagem = "";
            // Any non-empty reply from Util.ConsistirNum is replaced by this class's own message,
            // which includes the rejected text.
            if (Servico.Util.ConsistirNum(x, 4, 0, 999).Equals("") == false)
                mensagem = "XComissão Inválido. " + x + System.Environment.NewLine;
            return mensagem;
        }

        public static string ConsistirNome(string x)
        {
            string mensagem = "";
            // The limit of 40 passed here differs from the 30 used for Nome inside
            // Consistir(Equipe), and only the latter is applied by the insert and update paths.
            if (Servico.Util.ConsistirAlfa(x, 40).Equals("") == false)
                mensagem = "Nome Inválido. " + x + System.Environment.NewLine;
            return mensagem;
        }

        public static string ConsistirXPreco(string x)
        {
            string mensagem = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 999).Equals("") == false)
                mensagem = "XComissão Inválido. " + x + System.Environment.NewLine;
            return mensagem;
        }

        public static string ConsistirOpVinculado(string x)
        {
            string mensagem = "";
            // Whatever OperadorDAL.Consistir returns, any non-empty reply is swapped for a generic
            // message that names the rejected value.
            mensagem = OperadorDAL.Consistir(x);
            if (mensagem.Equals("") == false)
                mensagem = "Operador inválido. " + x + System.Environment.NewLine;
            return mensagem;
        }

        //GETTABLE

        public static IList<Equipe> GetTable()
        {
            IList<Equipe> alist = new List<Equipe>();
            SqlDataReader dr = null;
            using (SqlConnection SqlCon = new SqlConnection(Parametro.Conexao))
            {
                SqlCon.Open();
                SqlCommand SqlCmd = SqlCon.CreateCommand();
                SqlCmd.Connection = SqlCon;
                try
                {
                    string sqlComando = "";
                    sqlComando += " select  ";
                    sqlComando += " Equipes.Codigo,  ";
                    sqlComando += " Equipes.Nome,  ";
                    // coalesce only covers NULL; blank strings are handled by the check after the
                    // row is read.
                    sqlComando += " coalesce(Equipes.OpVinculado, '1313') as OpVinculado, ";
                    sqlComando += " Equipes.XComissao, ";
                    sqlComando += " Equipes.XPreco ";
                    sqlComando += " from Equipes ";
                    sqlComando += " order by Codigo ";
                    SqlCmd.CommandText = sqlComando;
                    dr = SqlCmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Equipe local = new Equipe();
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        local.OpVinculado = dr["OpVinculado"].ToString();
                        local.XComissao = Decimal.Parse(dr["XComissao"].ToString());
                        local.XPreco = Decimal.Parse(dr["XPreco"].ToString());
                        // Covers values that are empty or only whitespace, so every returned team
                        // ends up with a non-blank OpVinculado.
                        if (local.OpVinculado.Trim().Equals(""))
                            local.OpVinculado = "1313";
                        alist.Add(local);
                    }
                }
                catch (Exception error)
                {
                    throw new Exception("EquipeDAL - Falha na coleta de equipes" + "." + " \n" + error.Message);
                }
                finally
                {
                    // The reader is closed before the connection, and the using block disposes the
                    // connection again afterwards.
                    if (dr != null) { dr.Close(); }
                    if (SqlCon != null) { SqlCon.Close(); }
                }
            }
            return alist;
        }

        /// <summary>
        /// Returns a DataSet that PesquisaDAL fills from the query, with columns Nome and Codigo
        /// ordered by Codigo.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(" select    Nome as Nome,    Codigo as Codigo  from Equipes  order by Codigo ", ds);
            return ds;
        }

        /// <summary>
        /// Unlike the static data methods, these instance members only return fixed values: the
        /// base query selecting Codigo and Nome, a width of 230, a height of 300, a permission
        /// string and the display name.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Equipes "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Equipes"; }
    }
}
