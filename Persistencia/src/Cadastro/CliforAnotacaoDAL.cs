/*
 * Reads, validates, inserts, updates and deletes client notes in the ClientesAnotacoes table,
 * keyed by Numero. Each write first checks existence through Ler(decimal), which returns "" when
 * the note is found, and then runs inside a 60-second ReadCommitted TransactionScope that commits
 * only after the change and its log entry both succeed. Incluir and Alterar run Consistir first
 * and return its messages without touching the database.
 */
namespace Persistencia.Cadastro
{
  using System;
  using System.Data.SqlClient;
  using System.Transactions;
  using Modelo.Cadastro;
  using Servico;

  public class CliforAnotacaoDAL
  {
    /// <summary>
    /// Class name used as the first line of the exception messages thrown by the write methods.
    /// </summary>
    private string estaTela = typeof(CliforAnotacaoDAL).Name;

    /// <summary>
    /// Returns "" when the note with local.Numero is found and copied into local, or "Não Existe"
    /// otherwise; database and parse errors are rethrown as a new Exception instead of being
    /// returned.
    /// </summary>
    public static string Ler(Modelo.Cadastro.CliforAnotacao local)
    {
      string resposta = "";
      string query = "";
      SqlDataReader leitor = null;
      using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
      {
        conexao.Open();
        SqlCommand comando = conexao.CreateCommand();
        comando.Connection = conexao;
        query += " select top 1 ";
        query += " Numero, ";
        query += " Datta, ";
        query += " Observacao ";
        query += " from ClientesAnotacoes ";
        query += " where Numero = @Numero ";
        try
        {
          comando.CommandText = query;
          comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
          leitor = comando.ExecuteReader();
          // Numero is reset to 0 so that it stays 0 when no row is read; as a result a note stored
          // with Numero 0 would also be reported as not existing.
          local.Numero = 0;
          while (leitor.Read())
          {
            local.Numero = decimal.Parse(leitor["Numero"].ToString());
            local.Data = DateTime.Parse(leitor["Datta"].ToString());
            local.Observacao = leitor["Observacao"].ToString();
          }

          if (local.Numero == 0)
          {
            resposta = "Não Existe";
          }
        }
        catch (SqlException sqle)
        {
          resposta = "Falha";
          throw new Exception("ClienteAnotacao\n Ler \n Falha na query. \n\n" + sqle.Number.ToString() + " " + sqle.Message);
        }
        catch (Exception falha)
        {
          resposta = "Falha";
          throw new Exception("ClienteAnotacao\n Ler \n Falha na leitura. \n\n" + falha.Message);
        }
        finally
        {
          if (leitor != null)
          {
            leitor.Close();
          }

          if (conexao != null)
          {
            conexao.Close();
          }
        }
      }

      return resposta;
    }

    /// <summary>
    /// Shorthand for an existence check by number; the fields read are discarded with the temporary
    /// object.
    /// </summary>
    public static string Ler(decimal numero)
    {
      string resposta = "";
      Modelo.Cadastro.CliforAnotacao local = new Modelo.Cadastro.CliforAnotacao();
      local.Numero = numero;
      resposta = Ler(local);
      return resposta;
    }
    
    public string Incluir(Modelo.Cadastro.CliforAnotacao local)
    {
      string resposta = Consistir(local);
      if (!resposta.Equals(""))
      {
        return resposta;
      }

      // Ler returns "" when the note is found, so "" here means the number is already in use.
      if (Ler(local.Numero).Equals(""))
      {
        return "Já existe.";
      }

      TransactionOptions opcoes = new TransactionOptions();
      opcoes.IsolationLevel = IsolationLevel.ReadCommitted;
      opcoes.Timeout = (TimeSpan.FromSeconds(60));
      using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes))
      {
        using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand comando = conexao.CreateCommand())
          {
            conexao.Open();
            String query = "";
            // Numero is not in the insert list, and Empresa is always written as '001'.
            query += "  insert into ClientesAnotacoes (";
            query += "  Datta, ";
            query += "  Clifor, ";
            query += "  Observacao, ";
            query += "  Empresa ) ";
            query += "  values ( ";
            query += "  @Datta, ";
            query += "  @Clifor,";
            query += "  @Observacao, ";
            query += "  '001' ) ";
            try
            {
              comando.CommandText = query;
              // The date is sent as a typed date value, independent of any culture format.
              comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
              comando.Parameters.Add(new SqlParameter("@Clifor", local.CodClifor));
              comando.Parameters.Add(new SqlParameter("@Observacao", local.Observacao));
              comando.ExecuteNonQuery();
              // The log entry records the Numero the caller passed, not a value read back from the
              // insert.
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ClienteAnotacao", local.Numero.ToString(), "INCL", local.Numero.ToString());
              transacao.Complete();
            }
            catch (Exception falha)
            {
              resposta = "Falha";
              throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. \n\n" + falha.Message);
            }

            return "";
          }
        }
      }
    }

    /// <summary>
    /// Returns the validation messages, "Não existe." when no note has this Numero, or "" after the
    /// update; failures are rethrown and roll back the scope.
    /// </summary>
    public string Alterar(Modelo.Cadastro.CliforAnotacao local)
    {
      string sql = "";
      string resposta = Consistir(local);
      if (!resposta.Equals(""))
      {
        return resposta;
      }

      if (!Ler(local.Numero).Equals(""))
      {
        return "Não existe.";
      }

      TransactionOptions opcoes = new TransactionOptions();
      opcoes.IsolationLevel = IsolationLevel.ReadCommitted;
      opcoes.Timeout = (TimeSpan.FromSeconds(60));
      using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes))
      {
        using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand comando = conexao.CreateCommand())
          {
            conexao.Open();
            sql += " update ClientesAnotacoes set ";
            sql += " Datta = @Datta, ";
            sql += " Clifor = @Clifor, ";
            sql += " Observacao = @Observacao ";
            // The update rewrites date, client and note text but never changes Numero or Empresa.
            sql += " where Numero = @Numero ";
            try
            {
              comando.CommandText = sql;
              comando.Connection = conexao;
              comando.Parameters.Add(new SqlParameter("@Numero", local.Numero.ToString()));
              comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
              comando.Parameters.Add(new SqlParameter("@Clifor", local.CodClifor));
              comando.Parameters.Add(new SqlParameter("@Observacao", local.Observacao));
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ClienteAnotacao", local.Numero.ToString(), "ALTE", local.Numero.ToString());
              transacao.Complete();
            }
            catch (Exception falha)
            {
              resposta = "Falha";
              throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + falha.Message);
            }

            return resposta;
          }
        }
      }
    }

    /// <summary>
    /// Deletes by Numero without running Consistir; only the existence check guards it. Returns
    /// "Não existe." when the note is missing, otherwise "".
    /// </summary>
    public string Excluir(Modelo.Cadastro.CliforAnotacao local)
    {
      string resposta = "";
      if (!Ler(local.Numero).Equals(""))
      {
        return "Não existe.";
      }

      TransactionOptions opcoes = new TransactionOptions();
      opcoes.IsolationLevel = IsolationLevel.ReadCommitted;
      opcoes.Timeout = (TimeSpan.FromSeconds(60));
      using (TransactionScope transacao = new TransactionScope(TransactionScopeOption.Required, opcoes))
      {
        using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand comando = conexao.CreateCommand())
          {
            conexao.Open();
            try
            {
              comando.CommandText = @" delete from ClientesAnotacoes where Numero = @Numero ";
              comando.Parameters.Add(new SqlParameter("@Numero", local.Numero.ToString()));
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ClienteAnotacao", local.Numero.ToString(), "EXCL", local.Numero.ToString());
              transacao.Complete();
            }
            catch (Exception falha)
            {
              resposta = "Falha";
              throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + falha.Message);
            }

            return resposta;
          }
        }
      }
    }

    /// <summary>
    /// Joins all field messages; an empty result means the note is valid.
    /// </summary>
    public string Consistir(Modelo.Cadastro.CliforAnotacao local)
    {
      string erro = "";
      erro += ConsistirNumero(local.Numero.ToString());
      erro += ConsistirData(local.Data.ToString());
      erro += ConsistirClifor(local.CodClifor);
      erro += ConsistirObservacao(local.Observacao);
      return erro;
    }

    public string ConsistirNumero(string numero)
    {
      string erro = "";
      // Accepts whole numbers from 0 to 999999.
      if (!Util.ConsistirNum(numero, 0, 0, 999999).Equals(""))
        erro = " Número Inválido. ";
      return erro;
    }

    public string ConsistirData(string x)
    {
      string erro = "";
      // A blank date text is accepted without checking; any other text is passed to
      // Util.ConsistirData with 60 * 24 * 50 = 72000 and 1.
      if (!x.Trim().Equals(""))
      {
        if (!Util.ConsistirData(x, (60 * 24 * 50), 1).Equals(""))
          erro = " Data inválida. ";
      }

      return erro;
    }

    public string ConsistirClifor(string x)
    {
      string resposta = "";
      if (!CliforDAL.Consistir(x).Equals(""))
      {
        resposta = " Clifor inválido. " + x;
      }

      return resposta;
    }

    public string ConsistirObservacao(string x)
    {
      string erro = "";
      // Uses ConsistirAlfa with 100, unlike the advance screen, which uses ConsistirAlfaBranco for
      // its observation.
      if (!Util.ConsistirAlfa(x, 100).Equals(""))
        erro = " Observação Inválida. ";
      return erro;
    }

    /// <summary>
    /// Listing query with the columns shown when browsing notes.
    /// </summary>
    public string GetQuery()
    {
      return " select Numero, Datta, Clifor, Observacao from ClientesAnotacoes ";
    }

    public int GetLargura()
    {
      return 230;
    }

    public int GetAltura()
    {
      return 300;
    }

    /// <summary>
    /// Name of the screen used for permission checks on notes.
    /// </summary>
    public string GetTelaPermissao()
    {
      return "fmClientesAnotacoes";
    }

    public string GetNome()
    {
      return "CliforAnotacao";
    }
  }
}
