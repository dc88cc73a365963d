/*
 * Reads, validates, inserts and updates advance records in the Adiantamentos table, each tied to a
 * cash entry and to client, nature and cost-centre rows. Ler fills an Adiantamento from one joined
 * row and then looks up the cash account through the stored cash entry. Incluir and Alterar first
 * run Consistir, then use Ver to check whether the record exists, and then write inside a
 * 60-second ReadCommitted TransactionScope. Incluir posts the cash entry through
 * CaixaLancamentoDAL before inserting the advance, so both commit or roll back together.
 * Parametrizar supplies the shared command parameters for both writes.
 */
namespace Persistencia.Cadastro
{
  using System;
  using System.Data.SqlClient;
  using System.Transactions;
  using Modelo.Cadastro;
  using Servico;

  public class AdiantamentoDAL
  {
    /// <summary>
    /// Class name used as the first line of the exception messages thrown by Incluir and Alterar.
    /// </summary>
    private string estaTela = typeof(AdiantamentoDAL).Name;

    /// <summary>
    /// Returns "" when the advance with local.Seq is found and its fields are copied into local, or
    /// "Não Existe" otherwise; database and parse errors are rethrown as a new Exception with the
    /// query or read context, not returned.
    /// </summary>
    public static string Ler(Modelo.Cadastro.Adiantamento local)
    {
      string resposta = "";
      SqlDataReader leitor = null;
      using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
      {
        conexao.Open();
        SqlCommand comando = conexao.CreateCommand();
        comando.Connection = conexao;
        try
        {
          // Inner joins to Clientes, Naturezas and CCustos mean an advance whose client, nature or
          // cost centre row is missing is reported as not existing. The case expressions map an
          // unknown Tipo to 'Ad Cliente' and an unknown Operacao to 'Adiantamento'. The four
          // nullable links are coalesced to '' so they read back as empty strings, which
          // Parametrizar turns into NULL again when saving.
          comando.CommandText = @" select top 1         Adiantamentos.Seq,         Adiantamentos.Tipo,         case           when Adiantamentos.Tipo = 'AC' then 'Ad Cliente'           when Adiantamentos.Tipo = 'AF' then 'Ad Fornecedor'           else 'Ad Cliente'         end as TipoNome,         Adiantamentos.Operacao,         case           when Adiantamentos.Operacao = 'AD' then 'Adiantamento'           when Adiantamentos.Operacao = 'AP' then 'Aplicação'           else 'Adiantamento'         end as OperacaoNome,         Adiantamentos.Clifor,         Clientes.Nome as CliforNome,         Adiantamentos.Datta,         Adiantamentos.Valor,         Adiantamentos.Observacao,         Adiantamentos.Documento,         Adiantamentos.Natureza,         Naturezas.Nome as NaturezaNome,         Adiantamentos.CCusto,         CCustos.Nome as CCustoNome,         coalesce(Adiantamentos.SeqCPagar, '') as SeqCPagar,         coalesce(Adiantamentos.SeqCReceber, '') as SeqCReceber,         coalesce(Adiantamentos.SeqLanCaixa, '') as SeqLanCaixa,         coalesce(Adiantamentos.SeqLanResiduo, '') as SeqLanresiduo,         Adiantamentos.Edicao,         Adiantamentos.Operador   from Adiantamentos, Clientes, Naturezas, CCustos   where Adiantamentos.Seq = @Seq     and Clientes.Codigo = Adiantamentos.Clifor     and CCustos.Codigo = Adiantamentos.CCusto     and Naturezas.Codigo = Adiantamentos.Natureza ";
          comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
          leitor = comando.ExecuteReader();
          // Seq is reset to -1 so that it stays negative when no row is read, which is the
          // not-found signal checked below.
          local.Seq = -1;
          while (leitor.Read())
          {
            // Each value is turned into text and parsed again, so the text form from the reader
            // must suit decimal.Parse and DateTime.Parse under the current culture.
            local.Seq = decimal.Parse(leitor["Seq"].ToString());
            local.Data = DateTime.Parse(leitor["Datta"].ToString());
            local.Tipo = leitor["Tipo"].ToString();
            local.TipoNome = leitor["TipoNome"].ToString();
            local.Operacao = leitor["Operacao"].ToString();
            local.OperacaoNome = leitor["OperacaoNome"].ToString();
            local.CodClifor = leitor["Clifor"].ToString();
            local.CliforNome = leitor["CliforNome"].ToString();
            local.Data = DateTime.Parse(leitor["Datta"].ToString());
            local.Valor = decimal.Parse(leitor["Valor"].ToString());
            local.Observacao = leitor["Observacao"].ToString();
            local.Documento = leitor["Documento"].ToString();
            local.CodNatureza = leitor["Natureza"].ToString();
            local.NaturezaNome = leitor["NaturezaNome"].ToString();
            local.CodCCusto = leitor["CCusto"].ToString();
            local.CCustoNome = leitor["CCustoNome"].ToString();
            local.SeqCReceber = leitor["SeqCReceber"].ToString();
            local.SeqCPagar = leitor["SeqCPagar"].ToString();
            local.SeqLanCaixa = leitor["SeqLanCaixa"].ToString();
            local.SeqLanResiduo = leitor["SeqLanResiduo"].ToString();
          }

          if (local.Seq < 0)
          {
            resposta = "Não Existe";
          }
          // The account is the one of the advance's cash entry.
          leitor.Close();
          comando.CommandText = " select CaixaContas.Codigo, CaixaContas.Seq from CaixaLancamentos, CaixaContas where CaixaLancamentos.Seq = @SeqLanCaixa and CaixaContas.Seq = CaixaLancamentos.Conta ";
          comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", local.SeqLanCaixa));
          leitor = comando.ExecuteReader();
          while (leitor.Read())
          {
            local.CodCaixa = leitor["Codigo"].ToString();
            local.SeqCaixa = leitor["Seq"].ToString();
          }
        }
        catch (SqlException sqle)
        {
          resposta = "Falha";
          throw new Exception("AdiantamentoDAL\n Ler \n Falha na query. \n\n" + sqle.Number.ToString() + " " + sqle.Message);
        }
        catch (Exception falha)
        {
          resposta = "Falha";
          throw new Exception("AdiantamentoDAL\n Ler \n Falha na leitura. \n\n" + falha.Message);
        }
        finally
        {
          // Closing here covers both the normal path and the rethrow paths; the using block also
          // disposes the connection afterwards.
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
    /// Checks existence by Seq alone: "" means the advance exists, "Não Existe" means it does not.
    /// The fields read are lost with the temporary object.
    /// </summary>
    public static string Ver(decimal seq)
    {
      Adiantamento local = new Adiantamento();
      local.Seq = seq;
      return Ler(local);
    }
    
    /// <summary>
    /// Returns the validation messages if any, "Já existe." when Ver finds the Seq, or "" after
    /// both the cash entry and the advance are written. Any exception during the write is rethrown
    /// with the Seq, and the scope rolls back because Complete was not reached.
    /// </summary>
    public string Incluir(Modelo.Cadastro.Adiantamento local)
    {
      string resposta = Consistir(local);
      if (!resposta.Equals(""))
      {
        return resposta;
      }

      if (Ver(local.Seq).Equals(""))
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
            try
            {
              //LANÇA NO CAIXA
              CaixaLancamento lancamento = new CaixaLancamento();
              CaixaLancamentoDAL dalLancamento = new CaixaLancamentoDAL();
              // A client advance (Tipo "AC") posts a deposit ("DEP"); every other type posts a
              // withdrawal ("SAQ").
              lancamento.Fato = "SAQ";
              if (local.Tipo.Equals("AC"))
              {
                lancamento.Fato = "DEP";
              }

              lancamento.Valor = local.Valor;
              lancamento.Data = local.Data;
              lancamento.CodConta = local.CodCaixa;
              lancamento.SeqConta = local.SeqCaixa;
              lancamento.Historico = "Adiantamento";
              lancamento.CodNatureza = local.CodNatureza;
              lancamento.Tipo = "R";
              lancamento.CodCCusto = local.CodCCusto;
              // If the cash entry is refused, its message is returned before Complete, so the
              // scope rolls back and no advance is inserted without its cash entry.
              resposta = dalLancamento.Incluir(lancamento);
              if (!resposta.Equals("")) { return resposta; }
              // The new cash entry's Seq is stored on the advance so that Parametrizar writes it
              // into SeqLanCaixa and Ler can later find the cash account from it.
              local.SeqLanCaixa = lancamento.Seq;

              // "output inserted.Seq" makes ExecuteScalar return the Seq the database generated;
              // Empresa is always written as '001'.
              comando.CommandText = @"  insert into Adiantamentos (  Tipo,  Operacao,  Clifor,  Datta,  Valor,  Observacao,  Documento,  Natureza,  CCusto,  SeqCPagar,  SeqCReceber,  SeqLanCaixa,  SeqLanResiduo,  Empresa,  Edicao,  Operador )  output inserted.Seq Values (  @Tipo,  @Operacao,  @Clifor,  @Datta,  @Valor,  @Observacao,  @Documento,  @Natureza,  @CCusto,  @SeqCPagar,  @SeqCReceber,  @SeqLanCaixa,  @SeqLanResiduo,  '001', @Edicao, @Operador) ";
              Parametrizar(comando, local);
              // Edicao is a 16-digit stamp ordered from year down to hundredths of a second, so
              // comparing two stamps as text also orders them in time.
              comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
              comando.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
              string seqGerado = comando.ExecuteScalar().ToString();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CaixaLancamento", seqGerado, "INCL", seqGerado);
              transacao.Complete();
            }
            catch (Exception falha)
            {
              resposta = "Falha";
              throw new Exception(estaTela + 
                                "\n Incluir \n Falha na inclusão. Seq: "
                                            + local.Seq + 
                                            "\n Mensagem: "
                                            + falha.Message);
            }

            return "";
          }
        }
      }
    }

    /// <summary>
    /// Returns the validation messages, "Não existe." when Ver does not find the Seq, or "" after
    /// the update. The full record is validated even though only some columns change.
    /// </summary>
    public string Alterar(Modelo.Cadastro.Adiantamento local)
    {
      string resposta = Consistir(local);
      if (!resposta.Equals(""))
      {
        return resposta;
      }

      if (!Ver(local.Seq).Equals(""))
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

              // Only Observacao, Documento, Natureza, CCusto and the edit stamp change; type,
              // operation, client, date, value and the linked entries stay as inserted.
              comando.CommandText = @" update Adiantamentos set  Observacao = @Observacao,  Documento = @Documento,  Natureza = @Natureza,  CCusto = @CCusto,   Edicao = @Edicao,   Operador = @Operador  where Seq = @Seq ";
              Parametrizar(comando, local);
              comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
              comando.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador.ToString()));
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Adiantamento", local.Seq.ToString(), "ALTE", local.Seq.ToString());
              transacao.Complete();
            }
            catch (Exception falha)
            {
              resposta = "Falha";
              throw new Exception(estaTela + 
                                 "\n Alterar \n Falha na alteração. \n\n" 
                                             + falha.Message);
            }

            return resposta;
          }
        }
      }
    }

    /// <summary>
    /// Runs every field check and joins their messages; an empty result means the record is valid.
    /// Every check runs, so one call reports all problems at once, e.g. a bad type and a bad value
    /// give "Tipo inválido.  XX" followed by "Valor inválido. ".
    /// </summary>
    public string Consistir(Modelo.Cadastro.Adiantamento local)
    {
      string erro = "";
      erro += ConsistirNumero(local.Seq.ToString());
      erro += ConsistirTipo(local.Tipo);
      erro += ConsistirOperacao(local.Operacao);
      erro += ConsistirClifor(local.CodClifor.Trim());
      erro += ConsistirData(local.Data.ToString());
      erro += ConsistirNumero(local.Seq.ToString());
      erro += ConsistirDocumento(local.Documento);
      erro += ConsistirConta(local.CodCaixa);
      erro += ConsistirValor(local.Valor.ToString());
      erro += ConsistirTexto(local.Texto);
      erro += ConsistirObservacao(local.Observacao);
      erro += ConsistirEspecie(local.CodEspecie);
      erro += ConsistirNatureza(local.CodNatureza);
      erro += ConsistirCCusto(local.CodCCusto);
      return erro;
    }

    public string ConsistirNumero(string x)
    {
      string erro = "";
      // Accepts whole numbers from 0 to 999999 (zero decimals).
      if (!Util.ConsistirNum(x, 0, 0, 999999).Equals(""))
        erro = "Número inválido. ";
      return erro;
    }

    public string ConsistirTipo(string x)
    {
      string erro = "";
      // Only "AC" or "AF" are accepted after trimming; the rejected value is appended to the
      // message.
      if (!Util.ConsistirFaixa(x.Trim(), "AC|AF").Equals(""))
        erro = "Tipo inválido.  " + x;
      return erro;
    }

    public string ConsistirOperacao(string x)
    {
      string erro = "";
      // Only "AD" or "AP" are accepted after trimming.
      if (!Util.ConsistirFaixa(x.Trim(), "AD|AP").Equals(""))
        erro = "Operação inválida.  " + x;
      return erro;
    }

    public string ConsistirData(string x)
    {
      string erro = "";
      if (!Util.ConsistirData(x, 7200, 1).Equals(""))
        erro = "Data inválida. ";
      return erro;
    }


    public string ConsistirConta(string x)
    {
      string erro = "";
      // Any non-empty reply from CaixaDAL.Ler for this code makes the cash account invalid.
      if (!CaixaDAL.Ler(x).Equals(""))
      {
        erro = "Conta inválida. " + x;
      }
      return erro;
    }

    public string ConsistirClifor(string x)
    {
      string erro = "";
      if (!CliforDAL.Consistir(x.Trim()).Equals(""))
      {
        erro = "Clifor inválido. " + x;
      }
      return erro;
    }

    public string ConsistirValor(string x)
    {
      string erro = "";
      // Accepts values with up to two decimals from 0.01 to 999999999, so a zero or negative value
      // is rejected.
      if (!Util.ConsistirNum(x, 2, 0.01m, 999999999).Equals(""))
        erro = "Valor inválido. ";
      return erro;
    }

    public string ConsistirTexto(string x)
    {
      string erro = "";
      if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
        erro = "Código de texto inválido. ";
      return erro;
    }

    public string ConsistirObservacao(string x)
    {
      string erro = "";
      if (!Util.ConsistirAlfaBranco(x, 240).Equals(""))
        erro = "Observação inválida. ";
      return erro;
    }

    public string ConsistirHistorico(string x)
    {
      string erro = "";
      if (!Util.ConsistirAlfaBranco(x, 240).Equals(""))
        erro = "Histórico inválido. ";
      return erro;
    }

    public string ConsistirDocumento(string x)
    {
      string erro = "";
      if (!Util.ConsistirAlfaBranco(x, 15).Equals(""))
        erro = "Documento inválido. ";
      return erro;
    }

    public string ConsistirEspecie(string x)
    {
      string erro = "";
      if (!EspecieDAL.Consistir(x).Equals(""))
      {
        erro = "Espécie inválida. " + x;
      }
      return erro;
    }

    public string ConsistirNatureza(string x)
    {
      string erro = "";
      if (!NaturezaDAL.Consistir(x).Equals(""))
      {
        erro = "Natureza inválida. " + x;
      }
      return erro;
    }

    public string ConsistirSeqCReceber(string x)
    {
      string erro = "";
      // A blank link is accepted, so an advance need not point to a receivable; only a non-blank
      // value is checked.
      if (!x.Trim().Equals(""))
      {
        if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
          erro = "Seq do Contas a Receber inválido. ";
      }
      return erro;
    }

    public string ConsistirSeqCPagar(string x)
    {
      string erro = "";
      // A blank link is accepted; only a non-blank value is checked.
      if (!x.Trim().Equals(""))
      {
        if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
          erro = "Seq do Contas a Pagar inválido. ";
      }
      return erro;
    }

    public string ConsistirLanCaixa(string x)
    {
      string erro = "";

      return erro;
    }

    public string ConsistirLanResiduo(string x)
    {
      string erro = "";

      return erro;
    }

    public string ConsistirCCusto(string x)
    {
      string erro = "";
      // Any non-empty reply from CCustoDAL.Ler for this code makes the cost centre invalid.
      if (!CCustoDAL.Ler(x).Equals(""))
      {
        erro = "C de Custo inválido. " + x;
      }
      return erro;
    }

    /// <summary>
    /// Listing query with the columns shown when browsing advances.
    /// </summary>
    public string GetQuery()
    {
      return " select Seq, Tipo, Operacao, Clifor, Datta, Valor from Adiantamentos ";
    }

    /// <summary>
    /// Width and height values (230 and 300) returned for the screen that shows this data.
    /// </summary>
    public int GetLargura()
    {
      return 230;
    }

    public int GetAltura()
    {
      return 300;
    }

    /// <summary>
    /// Name of the screen used for permission checks on this data.
    /// </summary>
    public string GetTelaPermissao()
    {
      return "fmAdiantamentos";
    }

    public string GetNome()
    {
      return "Adiantamentos";
    }

    private void Parametrizar(SqlCommand comando, Modelo.Cadastro.Adiantamento local)
    {
      comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
      comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Operacao", local.Operacao.Trim()));
      comando.Parameters.Add(new SqlParameter("@Clifor", local.CodClifor.Trim()));
      comando.Parameters.Add(new SqlParameter("@Datta", local.Data));
      comando.Parameters.Add(new SqlParameter("@Valor", local.Valor));
      comando.Parameters.Add(new SqlParameter("@Observacao", local.Observacao));
      comando.Parameters.Add(new SqlParameter("@Documento", local.Documento));
      comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
      comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
      // A blank link is stored as NULL rather than ''; Ler coalesces NULL back to '', so an
      // unlinked advance survives a read and save unchanged.
      if (local.SeqCReceber.Trim().Equals(""))
      {
        comando.Parameters.Add(new SqlParameter("@SeqCReceber", DBNull.Value));
      }
      else
      {
        comando.Parameters.Add(new SqlParameter("@SeqCReceber", local.SeqCReceber.Trim()));
      }

      if (local.SeqCPagar.Trim().Equals(""))
      {
        comando.Parameters.Add(new SqlParameter("@SeqCPagar", DBNull.Value));
      }
      else
      {
        comando.Parameters.Add(new SqlParameter("@SeqCPagar", local.SeqCPagar.Trim()));
      }

      if (local.SeqLanCaixa.Trim().Equals(""))
      {
        comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", DBNull.Value));
      }
      else
      {
        comando.Parameters.Add(new SqlParameter("@SeqLanCaixa", local.SeqLanCaixa.Trim()));
      }

      if (local.SeqLanResiduo.Trim().Equals(""))
      {
        comando.Parameters.Add(new SqlParameter("@SeqLanResiduo", DBNull.Value));
      }
      else
      {
        comando.Parameters.Add(new SqlParameter("@SeqLanResiduo", local.SeqLanResiduo.Trim()));
      }
    }
  }
}
