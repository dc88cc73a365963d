/*
 * Reads, validates, inserts, updates and deletes rows of the ReceitasTipos table, with each method
 * opening its own SqlConnection from Modelo.Cadastro.Parametro.Conexao. Incluir, Alterar and
 * Excluir first call the count-based Ler(string) to check whether the code exists. Each then runs
 * its statement and a LogDAL.Incluir call inside one ReadCommitted TransactionScope with a
 * 60-second timeout, completing it only after both succeed. Incluir and Alterar first validate
 * through Consistir, whose concatenated messages are empty when the record is valid. Failures
 * surface as System.Exception, with a message prefixed by the class name that carries the inner
 * message.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
  public class ReceitaTipoDAL
  {
    /// <summary>
    /// Fills the given object from the row matching its Codigo and returns an empty string. If no
    /// row matches, it returns a not-found message and leaves the object's fields untouched.
    /// Because the query takes top 1, the loop body runs at most once, and temRegistro records
    /// whether it ran.
    /// </summary>
    public static string Ler(Modelo.Cadastro.ReceitaTipo local)
    {
      string retorno = "";
      SqlDataReader sqlReader = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;
        try
        {
          string sql = "";
          sql += " select top 1 ";
          sql += " Codigo, ";
          sql += " Nome ";
          sql += " from ReceitasTipos ";
          sql += " where Codigo = @Codigo ";
          cmd.CommandText = sql;
          cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
          sqlReader = cmd.ExecuteReader();

          bool temRegistro = false;
          while (sqlReader.Read())
          {
            temRegistro = true;
            local.Codigo = sqlReader["Codigo"].ToString();
            local.Nome = sqlReader["Nome"].ToString();
          }
          if (!temRegistro)
          {
            retorno = "Não existe tipo de receita " + local.Codigo;
            //Não existe Registro
          }
        }
        catch (System.Exception ex)
        {
          // The original exception is not attached; only its Message is carried into the new text.
          throw new System.Exception("ReceitaTipoDAL - Falha na leitura de tipo de receita. \n" + ex.Message);
        }
        finally
        {
          // The reader is closed before the connection on every path, including after the rethrow
          // above.
          if (sqlReader != null) sqlReader.Close();
          if (cn != null) cn.Close();
        }
        return retorno;
      }
    }

    /// <summary>
    /// Quick existence check that returns an empty string when at least one row has this code, and
    /// "Não Existe" when the count is zero. Callers rely on this sense: an empty result means the
    /// record exists.
    /// </summary>
    public static string Ler(string codigo)
    {
      string retorno = "";
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;
        try
        {
          cmd.CommandText = "select count(*) from ReceitasTipos where Codigo = @Codigo ";
          cmd.Parameters.Clear();
          cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
          // SQL Server returns count(*) as int, so the direct cast holds. A code matching several
          // rows still gives a nonzero count and an empty result.
          int qtos = (int) cmd.ExecuteScalar();
          if (qtos == 0) retorno = "Não Existe";
        }
        catch (System.Exception ex)
        {
          throw new System.Exception("ReceitaTipoDAL - Falha na leitura rápida de tipo de receita. \n" + ex.Message);
        }
        finally
        {
          if (cn != null) cn.Close();
        }
        return retorno;
      }
    }

    /// <summary>
    /// Inserts a new type after validation. Problems are thrown rather than returned, so a normal
    /// return is always an empty string.
    /// </summary>
    public static string Incluir(Modelo.Cadastro.ReceitaTipo local)
    {
      string erro = Consistir(local);
      if (!erro.Equals(""))
        throw new System.Exception("ReceitaTipoDAL - Erros detectados. \n" + erro);

      // An empty result from Ler(string) means the code is already present, so the insert is
      // refused before any transaction starts.
      if (ReceitaTipoDAL.Ler(local.Codigo).Equals(""))
        throw new System.Exception("ReceitaTipoDAL - Já existe o tipo.");

      TransactionOptions op = new TransactionOptions();
      op.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      op.Timeout = System.TimeSpan.FromSeconds(60);
      // TransactionScopeOption.Required joins the caller's ambient transaction if there is one,
      // and otherwise starts a new one. The connection opened inside the scope enlists in it.
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, op))
      {
        using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
        {
          using (SqlCommand cmd = cn.CreateCommand())
          {
            cn.Open();
            try
            {
              string sql = "";
              sql += " insert into ReceitasTipos ( ";
              sql += " Codigo, ";
              sql += " Nome ";
              sql += " ) Values ( ";
              sql += " @Codigo, ";
              sql += " @Nome ";
              sql += " )";

              cmd.CommandText = sql;
              cmd.Parameters.Clear();

              cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));

              cmd.ExecuteNonQuery();
              // The log entry is written before Complete. If logging throws, the scope is disposed
              // uncompleted and the insert rolls back with it.
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ReceitaTipo", local.Codigo, "INCL",
                             local.Codigo);
              scope.Complete();
            }
            catch (System.Exception ex)
            {
              throw new System.Exception("ReceitaTipoDAL - Falha na inclusão de tipo de receita. \n" + ex.Message);
            }

            return "";
          }
        }
      }
    }

    /// <summary>
    /// Changes only Nome, because Codigo identifies the row. The returned erro is the empty
    /// validation result, since a non-empty one would already have thrown.
    /// </summary>
    public static string Alterar(Modelo.Cadastro.ReceitaTipo local)
    {
      string erro = Consistir(local);
      if (!erro.Equals(""))
        throw new System.Exception("ReceitaTipoDAL - Erros detectados. \n" + erro);

      // A non-empty result here means the count was zero, so there is no row to update.
      if (!ReceitaTipoDAL.Ler(local.Codigo).Equals(""))
        throw new System.Exception("ReceitaTipoDAL - Não existe o tipo.");

      TransactionOptions op = new TransactionOptions();
      op.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      op.Timeout = System.TimeSpan.FromSeconds(60);
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, op))
      {
        using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
        {
          using (SqlCommand cmd = cn.CreateCommand())
          {
            cn.Open();
            try
            {
              string sql = "";
              sql += " update ReceitasTipos set ";
              sql += " Nome = @Nome ";
              sql += " where Codigo = @Codigo ";
              cmd.CommandText = sql;
              cmd.Connection = cn;

              cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
              cmd.ExecuteNonQuery();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ReceitaTipo", local.Codigo, "ALTE",
                             local.Codigo);
              scope.Complete();
            }
            catch (System.Exception ex)
            {
              throw new System.Exception("ReceitaTipoDAL - Falha na alteração de tipo de receita. \n" + ex.Message);
            }

            return erro;
          }
        }
      }
    }

    /// <summary>
    /// Deletes the row for local.Codigo without running Consistir, so only existence is checked
    /// beforehand.
    /// </summary>
    public static string Excluir(Modelo.Cadastro.ReceitaTipo local)
    {
      string erro = "";
      if (!ReceitaTipoDAL.Ler(local.Codigo).Equals(""))
        throw new System.Exception("ReceitaTipoDAL - Não existe o tipo.");

      TransactionOptions op = new TransactionOptions();
      op.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      op.Timeout = System.TimeSpan.FromSeconds(60);
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, op))
      {
        using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
        {
          using (SqlCommand cmd = cn.CreateCommand())
          {
            cn.Open();
            try
            {
              cmd.CommandText = " delete from ReceitasTipos where Codigo = @Codigo ";
              cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cmd.ExecuteNonQuery();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ReceitaTipo", local.Codigo, "EXCL",
                             local.Codigo);
              scope.Complete();
            }
            catch (SqlException ex)
            {
              // SQL Server error 547 is a constraint conflict. On a delete it arises when another
              // table still references this code, which is why the message mentions prior use.
              if (ex.Number == 547)
                throw new System.Exception("ReceitaTipoDAL - Falha na exclusão de tipo de receita com código " +
                                           local.Codigo.Trim() + " que já foi usado em outra ocasião. \n " +
                                           ex.Number.ToString() + " " + ex.Message);
              else
                throw new System.Exception("ReceitaTipoDAL - Falha na exclusão de tipó de receita com código " +
                                           local.Codigo.Trim() + "\n " + ex.Number.ToString() + " " + ex.Message);
            }
            catch (System.Exception ex)
            {
              // Failures that are not SqlException land here. They also leave the scope
              // uncompleted, so the delete rolls back.
              throw new System.Exception("ReceitaTipoDAL - Falha na exclusão de tipo de receita com código " +
                                         local.Codigo.Trim() + "\n" + ex.Message);
            }

            return erro;
          }
        }
      }
    }

    /// <summary>
    /// Runs both field checks and concatenates their messages, each ending in a newline. An empty
    /// result means valid; a bad code together with a bad name yields two lines.
    /// </summary>
    public static string Consistir(Modelo.Cadastro.ReceitaTipo local)
    {
      string retorno = "";
      retorno += ConsistirCodigo(local.Codigo);
      retorno += ConsistirNome(local.Nome);
      return retorno;
    }

    public static string ConsistirCodigo(string codigo)
    {
      string retorno = "";
      codigo = Servico.Util.LimparCaracteres(codigo);
      // The cleaned code is rejected when it is empty, a single space, or longer than 10
      // characters. It is also rejected when it sorts after "z" under String.CompareTo, which is
      // culture-sensitive: "abc" passes, but "zz" compares greater than "z" and fails.
      if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 10 || codigo.Length < 1 ||
          codigo.CompareTo("z") > 0)
        retorno = "Código inválido. " + codigo + System.Environment.NewLine;
      return retorno;
    }

    public static string ConsistirNome(string x)
    {
      string retorno = "";
      // ConsistirAlfa signals a problem by returning non-empty text. That text is discarded and
      // replaced by a generic message that shows the raw name.
      if (!Servico.Util.ConsistirAlfa(x, 40).Equals(""))
        retorno = "Nome invalido. " + x + System.Environment.NewLine;
      return retorno;
    }

    /// <summary>
    /// Returns every row as a new ReceitaTipo, ordered by Codigo. An empty table gives an empty
    /// list, not null.
    /// </summary>
    public static IList<Modelo.Cadastro.ReceitaTipo> GetTable()
    {
      IList<Modelo.Cadastro.ReceitaTipo> retorno = new List<Modelo.Cadastro.ReceitaTipo>();
      SqlDataReader sqlReader = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;
        try
        {
          string sql = "";
          sql += " select  ";
          sql += " Codigo,  ";
          sql += " Nome  ";
          sql += " from ReceitasTipos ";
          sql += " order by Codigo ";
          cmd.CommandText = sql;

          sqlReader = cmd.ExecuteReader();
          while (sqlReader.Read())
          {
            Modelo.Cadastro.ReceitaTipo local = new Modelo.Cadastro.ReceitaTipo();
            local.Codigo = sqlReader["Codigo"].ToString();
            local.Nome = sqlReader["Nome"].ToString();
            retorno.Add(local);
          }
        }
        catch (System.Exception ex)
        {
          throw new System.Exception("ReceitaTipoDAL - Falha na coleta de tipos de receita. \n" + ex.Message);
        }
        finally
        {
          if (sqlReader != null) sqlReader.Close();
          if (cn != null) cn.Close();
        }
        return retorno;
      }
    }

    /// <summary>
    /// PesquisaDAL.Pesquisar receives the DataSet that is then returned. The union adds a 'Nenhum'
    /// row with an empty Codigo, and order by 2 sorts on Codigo: with codes A and B the rows come
    /// out as '', A, B, so the placeholder is first. The placeholder branch reads top 1 from
    /// ReceitasTipos, so an empty table yields no placeholder row either.
    /// </summary>
    public static DataSet GetCombo()
    {
      DataSet retorno = new DataSet();
      Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                  "    Nome as Nome," +
                                                  "    Codigo as Codigo " +
                                                  " from ReceitasTipos " +
                                                  " union " +
                                                  " select " +
                                                  " top 1 " +
                                                  "    'Nenhum' as Nome, " +
                                                  "    '' as Codigo " +
                                                  " from ReceitasTipos" +
                                                  " order by 2 ",
                                                  retorno);
      return retorno;
    }


    /// <summary>
    /// The class holds no instance state and every other member is static, so this constructor only
    /// allows an instance to be created.
    /// </summary>
    public ReceitaTipoDAL()
    {
    }
  }
}
