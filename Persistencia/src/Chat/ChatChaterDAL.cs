/*
 * Reads, validates, inserts, updates and deletes rows of the ChatChaters table through a
 * ChatChater object, and supplies browse queries and navigation values for its screen. Ler fills
 * the object from one row and then loads the linked class, activity, territory, consultant and
 * Clifor through their own DAL classes. Incluir and Alterar first run Consistir, and all three
 * writers first check existence through Ler. Each then writes inside a 60-second ReadCommitted
 * TransactionScope together with a LogDAL entry. Most methods return a string in which "" means
 * success or "found", and any other text is a message.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Modelo;
using Modelo.Chat;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using System.Transactions;

namespace Persistencia.Chat {
  /// <summary>
  /// All members are static except GetLargura and GetAltura, so the class keeps no state of its
  /// own; each database method opens its own connection from Parametro.Conexao.
  /// </summary>
  public class ChatChaterDAL {

    /// <summary>
    /// Looks the row up by local.Codigo and overwrites the object's fields in place. It returns ""
    /// when a row was found and "Não existe o chater. " when none was. The sub-objects Classe,
    /// Atividade, Territorio, Clifor, Consultor, Supervisor and Diretor must already be non-null,
    /// because their Codigo is assigned directly.
    /// </summary>
    public static string Ler(ChatChater local) {
      String strRetorno = "";
      SqlDataReader rsLeitura = null;
      using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
        conn.Open();
        SqlCommand comando = conn.CreateCommand();
        comando.Connection = conn;

        try {
          String vSql = "";
          vSql += " select top 1 ";
          vSql += " ChatChaters.Codigo, ";
          vSql += " ChatChaters.Classe, ";
          vSql += " ChatChaters.Atividade, ";
          vSql += " ChatChaters.Territorio, ";
          // A NULL Clifor comes back as '', so the emptiness test below can detect "no Clifor".
          // Parametrizar writes NULL for a blank Clifor, so the value round-trips.
          vSql += " coalesce(ChatChaters.Clifor, '') as Clifor, ";
          vSql += " ChatChaters.Nome, ";
          vSql += " ChatChaters.Telefone, ";
          vSql += " ChatChaters.Contato, ";
          vSql += " ChatChaters.Detalhamento, ";
          vSql += " ChatChaters.Status, ";
          vSql += " case ";
          vSql += "   when ChatChaters.Status = 'A' then 'Ativo' ";
          vSql += "   when ChatChaters.Status = 'I' then 'Inativo' ";
          vSql += "   when ChatChaters.Status = 'B' then 'Bloqueado' ";
          vSql += " else 'Ativo' ";
          vSql += " end as StatusNome, ";
          vSql += " ChatChaters.Razao, ";
          vSql += " ChatChaters.Dias, ";
          vSql += " ChatChaters.Potencial, ";
          vSql += " ChatChaters.Consultor, ";
          vSql += " ChatChaters.Supervisor, ";
          vSql += " ChatChaters.Diretor, ";
          vSql += " ChatChaters.AcessoAtendimentoTecnico, ";
          // Same fallback: only 'N' shows as 'Não', and every other value, NULL included, shows as
          // 'Sim'.
          vSql += " case ";
          vSql += "   when ChatChaters.AcessoAtendimentoTecnico = 'S' then 'Sim' ";
          vSql += "   when ChatChaters.AcessoAtendimentoTecnico = 'N' then 'Não' ";
          vSql += " else 'Sim' ";
          vSql += " end as AcessoAtendimentoNome, ";
          vSql += " ChatChaters.EMail ";
          vSql += "   from ChatChaters ";
          vSql += "  where ChatChaters.Codigo = @Codigo ";
          comando.CommandText = vSql;
          // The code is sent exactly as held in the object; the string overload trims it before
          // calling here.
          comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
          rsLeitura = comando.ExecuteReader();

          bool blnAchou = false;
          // With top 1 the loop runs at most once. blnAchou records whether it ran, so the
          // not-found message can be set after the loop.
          while (rsLeitura.Read()) {
            blnAchou = true;
            local.Codigo = rsLeitura["Codigo"].ToString();
            local.Classe.Codigo = rsLeitura["Classe"].ToString();
            local.Atividade.Codigo = rsLeitura["Atividade"].ToString();
            local.Territorio.Codigo = rsLeitura["Territorio"].ToString();
            local.Clifor.Codigo = rsLeitura["Clifor"].ToString();
            local.Nome = rsLeitura["Nome"].ToString();
            local.Telefone = rsLeitura["Telefone"].ToString();
            local.Contato = rsLeitura["Contato"].ToString();
            local.Detalhamento = rsLeitura["Detalhamento"].ToString();
            // Status is trimmed, so a value with trailing spaces still matches the A|I|B check in
            // ConsistirStatus.
            local.Status = rsLeitura["Status"].ToString().Trim();
            local.StatusNome = rsLeitura["StatusNome"].ToString();
            local.Razao = rsLeitura["Razao"].ToString();
            // int.Parse throws on a NULL or non-numeric column value; the catch below rewraps that
            // as a read failure.
            local.Dias = int.Parse(rsLeitura["Dias"].ToString());
            local.Potencial = int.Parse(rsLeitura["Potencial"].ToString());
            local.Consultor.Codigo = rsLeitura["Consultor"].ToString();
            local.Supervisor.Codigo = rsLeitura["Supervisor"].ToString();
            local.Diretor.Codigo = rsLeitura["Diretor"].ToString();
            local.AcessoAtendimentoTecnico = rsLeitura["AcessoAtendimentoTecnico"].ToString();
            local.AcessoAtendimentoTecnicoNome = rsLeitura["AcessoAtendimentoNome"].ToString();
            local.EMail = rsLeitura["EMail"].ToString();

            //obter sub-entidades
            ChatConsultorDAL.Ler(local.Consultor);
            // Each linked DAL, like the consultant call above, fills its sub-object in place from
            // the Codigo just set. Their returned strings are not checked here.
            ChatClasseDAL.Ler(local.Classe);
            TerritorioDAL.Ler(local.Territorio);
            ChatAtividadeDAL.Ler(local.Atividade);
            // The Clifor code is saved and the sub-object blanked first. A row without a Clifor
            // therefore ends with empty Codigo and Nome, not values left from an earlier use of
            // the same object. CliforDAL.Ler runs only when a code exists.
            String strClifor = local.Clifor.Codigo;
            local.Clifor.Codigo = "";
            local.Clifor.Nome = "";
            if (!strClifor.Equals("")) {
              local.Clifor.Codigo = strClifor;
              CliforDAL.Ler(local.Clifor);
            }

          }

          // Not-found is reported as a return value, not an exception; callers such as Incluir and
          // Alterar decide what it means.
          if (!blnAchou) 
            strRetorno = "Não existe o chater. ";

        } catch (Exception Ex) {
          // Any failure, including those from the sub-entity reads, is rethrown as a plain
          // Exception carrying only the inner message text.
          throw new Exception("ChatConsultorDAL - Falha na leitura de chater. \n" + Ex.Message);
        } finally {
          // Closing here covers both the normal path and the rethrow; the using block disposes the
          // connection again afterwards.
          if (rsLeitura != null) rsLeitura.Close();
          if (conn != null) conn.Close();
        }
        return strRetorno;
      }
    }

    /// <summary>
    /// Overload used as an existence check. It reads into a fresh ChatChater built from the trimmed
    /// code, so the caller's object is not overwritten by database values. A null x throws on Trim.
    /// It returns "" when the row exists.
    /// </summary>
    public static string Ler(String x) {
      string strRetorno = "";
      ChatChater local = new ChatChater();
      local.Codigo = x.Trim();
      strRetorno = Ler(local);
      return strRetorno;
    }

    /// <summary>
    /// Validation errors and an existing code both throw rather than return; on success the method
    /// returns "".
    /// </summary>
    public static string Incluir(ChatChater local) {
      string strRetorno = Consistir(local);
      if (!strRetorno.Equals("")) {
        throw new Exception("ChatChaterDAL - Erros detectados.\n" + strRetorno);
      }
      // Ler returning "" means the row was found, so here "" triggers the duplicate error.
      // Example: inserting code "C01" when "C01" is stored makes Ler return "", and the insert is
      // refused.
      if (Ler(local.Codigo).Equals("")) {
        throw new Exception("ChatChaterDAL - Já existe o chater.");
      }

      // ReadCommitted with a 60-second timeout; Alterar and Excluir build the same options.
      TransactionOptions options = new TransactionOptions();
      options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      options.Timeout = TimeSpan.FromSeconds(60);
      // The insert and the LogDAL entry run inside this scope. If either throws, Complete is never
      // reached, and disposing the scope rolls the transaction back.
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options)) {
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
          using (SqlCommand comando = conn.CreateCommand()) {
            conn.Open();
            try {
              String vSql = "";
              vSql += " insert into ChatChaters ( ";
              vSql += " Codigo, ";
              vSql += " Classe, ";
              vSql += " Atividade, ";
              vSql += " Territorio, ";
              vSql += " Clifor, ";
              vSql += " Nome, ";
              vSql += " Telefone, ";
              vSql += " Contato, ";
              vSql += " Detalhamento, ";
              vSql += " Status, ";
              vSql += " Razao, ";
              vSql += " Dias, ";
              vSql += " Potencial, ";
              vSql += " Consultor, ";
              vSql += " Supervisor, ";
              vSql += " Diretor, ";
              vSql += " AcessoAtendimentoTecnico, ";
              vSql += " EMail, ";
              // Empresa has no ChatChater field; the insert fills it with the fixed literal '001',
              // and Alterar never changes it.
              vSql += " Empresa ";
              vSql += " ) Values ( ";
              vSql += " @Codigo, ";
              vSql += " @Classe, ";
              vSql += " @Atividade, ";
              vSql += " @Territorio, ";
              vSql += " @Clifor, ";
              vSql += " @Nome, ";
              vSql += " @Telefone, ";
              vSql += " @Contato, ";
              vSql += " @Detalhamento, ";
              vSql += " @Status, ";
              vSql += " @Razao, ";
              vSql += " @Dias, ";
              vSql += " @Potencial, ";
              vSql += " @Consultor, ";
              vSql += " @Supervisor, ";
              vSql += " @Diretor, ";
              // The parameter is named @Acesso rather than after its column, so Parametrizar must
              // keep that name.
              vSql += " @Acesso, ";
              vSql += " @EMail, ";
              vSql += " '001' ";
              vSql += " )";
              comando.CommandText = vSql;
              // Parametrizar adds every parameter, including @Codigo and @Clifor, so the SQL text
              // and its list of names must stay in step.
              Parametrizar(comando, local);
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Comum.CodOperador, "ChatChaters", local.Codigo, "INCL", local.Codigo);
              // Complete comes after the log entry, so the row and its log commit together or not
              // at all.
              scope.Complete();
            } catch (Exception Ex) {
              throw new Exception("ChatChaterDAL - Falha na inclusão de chater. \n" + Ex.Message);
            }
            // Reached only after Complete; every failure has already thrown.
            return "";
          }
        }
      }
    }

    /// <summary>
    /// Same validation as Incluir, but the existence check is inverted: a non-empty Ler result
    /// means the row is missing. Returns "" on success.
    /// </summary>
    public static string Alterar(ChatChater local) {
      string strRetorno = Consistir(local);
      if (!strRetorno.Equals("")) {
        throw new Exception("ChatChaterDAL - Erros detectados.\n" + strRetorno);
      }
      if (!Ler(local.Codigo).Equals("")) {
        throw new Exception("ChatChaterDAL - Não existe o chater.");
      }

      TransactionOptions options = new TransactionOptions();
      options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      options.Timeout = TimeSpan.FromSeconds(60);
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options)) {
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
          using (SqlCommand comando = conn.CreateCommand()) {
            conn.Open();
            try {
              String vSql = "";
              // Codigo appears only in the where clause, so this method cannot change a record's
              // key; Empresa is left as stored.
              vSql += " update ChatChaters set ";
              vSql += " Classe = @Classe, ";
              vSql += " Atividade = @Atividade, ";
              vSql += " Territorio = @Territorio, ";
              vSql += " Clifor = @Clifor, ";
              vSql += " Nome = @Nome, ";
              vSql += " Telefone = @Telefone, ";
              vSql += " Contato = @Contato, ";
              vSql += " Detalhamento = @Detalhamento, ";
              vSql += " Status = @Status, ";
              vSql += " Razao = @Razao, ";
              vSql += " Dias = @Dias, ";
              vSql += " Potencial = @Potencial, ";
              vSql += " Consultor = @Consultor, ";
              vSql += " Supervisor = @Supervisor, ";
              vSql += " Diretor = @Diretor, ";
              vSql += " AcessoAtendimentoTecnico = @Acesso, ";
              vSql += " EMail = @EMail ";
              vSql += " where Codigo = @Codigo ";
              comando.CommandText = vSql;
              comando.Connection = conn;
              Parametrizar(comando, local);
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Comum.CodOperador, "ChatChaters", local.Codigo, "ALTE", local.Codigo);
              scope.Complete();
            } catch (Exception Ex) {
              strRetorno = "Falha";
              throw new Exception("ChatChaterDAL - Falha na alteração de chater. \n" + Ex.Message);
            }
            return strRetorno;
          }
        }
      }
    }

    /// <summary>
    /// Only existence is checked, with no Consistir call. The delete and a log entry with operation
    /// EXCL then run in one scope.
    /// </summary>
    public static string Excluir(ChatChater local) {
      string strRetorno = "";
      if (!Ler(local.Codigo).Equals("")) {
        throw new Exception("ChatChaterDAL - Não existe o chater.");
      }

      TransactionOptions options = new TransactionOptions();
      options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
      options.Timeout = TimeSpan.FromSeconds(60);
      using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options)) {
        using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
          using (SqlCommand comando = conn.CreateCommand()) {
            conn.Open();
            try {
              comando.CommandText = " delete from ChatChaters where Codigo = @Codigo ";
              // Only @Codigo is needed, so Parametrizar is not called; unlike in Parametrizar, the
              // code is passed untrimmed.
              comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              comando.ExecuteNonQuery();
              LogDAL.Incluir(Comum.CodOperador, "ChatChaters", local.Codigo, "EXCL", local.Codigo);
              scope.Complete();
            } catch (Exception Ex) {
              strRetorno = "Falha";
              throw new Exception("ChatChaterDAL - Falha na exclusão de chater. \n" + Ex.Message);
            }
            return strRetorno;
          }
        }
      }
    }

    /// <summary>
    /// Runs each field check and concatenates their messages. Each message ends with a newline, so
    /// the result lists every problem at once, and "" means the object passed. Supervisor and
    /// Diretor are not among the checked fields.
    /// </summary>
    public static string Consistir(ChatChater local) {
      String strRetorno = "";
      try {
        strRetorno += ConsistirCodigo(local.Codigo);
        strRetorno += ConsistirClasse(local.Classe.Codigo);
        strRetorno += ConsistirAtividade(local.Atividade.Codigo);
        strRetorno += ConsistirTerritorio(local.Territorio.Codigo);
        strRetorno += ConsistirNome(local.Nome);
        strRetorno += ConsistirTelefone(local.Telefone);
        strRetorno += ConsistirContato(local.Contato);
        strRetorno += ConsistirDetalhamento(local.Detalhamento);
        strRetorno += ConsistirStatus(local.Status);
        strRetorno += ConsistirRazao(local.Razao);
        // Dias and Potencial are ints turned into text, so they go through the same string-based
        // checks as typed input.
        strRetorno += ConsistirDias(local.Dias.ToString());
        strRetorno += ConsistirPotencial(local.Potencial.ToString());
        strRetorno += ConsistirConsultor(local.Consultor.Codigo);
        strRetorno += ConsistirAcessoAtendimento(local.AcessoAtendimentoTecnico);
        strRetorno += ConsistirClifor(local.Clifor.Codigo);
        strRetorno += ConsistirEMail(local.EMail);
        return strRetorno;
      } catch (Exception Ex) {
        throw new Exception("ChatConsultorDAL - Falha na consistência de chater. \n" + Ex.Message);
      }
    }

    /// <summary>
    /// Rejects an empty or single-space code, one longer than 20 characters, or one that sorts
    /// after "z" under culture-aware string.CompareTo. The check and the message use the text after
    /// Servico.Util.LimparCaracteres. Example: "abc" passes and "zz" fails because it sorts after
    /// "z".
    /// </summary>
    public static string ConsistirCodigo(String codigo) {
      String strRetorno = "";
      codigo = Servico.Util.LimparCaracteres(codigo);
      if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 20 || codigo.Length < 1 || (codigo.CompareTo("z") > 0)) {
        strRetorno = "Código inválido. " + codigo + System.Environment.NewLine;
      }
      return strRetorno;
    }

    /// <summary>
    /// There is no blank exemption: even an empty code goes to ChatClasseDAL.Ler, and any non-empty
    /// result from it counts as invalid.
    /// </summary>
    public static string ConsistirClasse(string x) {
      String strRetorno = "";
      if (!ChatClasseDAL.Ler(x).Equals(""))
        strRetorno = "Classe inválida.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirAtividade(string x) {
      String strRetorno = "";
      if (!ChatAtividadeDAL.Ler(x).Equals(""))
        strRetorno = "Atividade inválida.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// Clifor is optional: a blank code passes, and otherwise CliforDAL.Consistir, not Ler,
    /// decides.
    /// </summary>
    public static string ConsistirClifor(string x) {
      String strRetorno = "";
      if (!x.Trim().Equals("")) {
        if (!CliforDAL.Consistir(x).Equals(""))
          strRetorno = "Clifor inválido.  " + x + System.Environment.NewLine;
      }
      return strRetorno;
    }

    /// <summary>
    /// Territorio is optional in the same way, while Classe, Atividade and Consultor get no blank
    /// exemption.
    /// </summary>
    public static string ConsistirTerritorio(string x) {
      String strRetorno = "";
      if (!x.Trim().Equals("")) {
        if (!TerritorioDAL.Ler(x).Equals(""))
          strRetorno = "Território inválido.  " + x + System.Environment.NewLine;
      }
      return strRetorno;
    }

    /// <summary>
    /// Nome and Razao pass 256 to ConsistirAlfa; Telefone, Contato and Detalhamento pass 60, 90 and
    /// 4000.
    /// </summary>
    public static string ConsistirNome(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfa(x, 256).Equals(""))
        strRetorno = "Nome inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirTelefone(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfa(x, 60).Equals(""))
        strRetorno = "Telefone inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirContato(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfa(x, 90).Equals(""))
        strRetorno = "Contato inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirDetalhamento(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfa(x, 4000).Equals(""))
        strRetorno = "Detalhamento inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirStatus(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirFaixa(x, "A|I|B").Equals(""))
        strRetorno = "Status inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirRazao(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfa(x, 256).Equals(""))
        strRetorno = "Razão inválida.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// The two checks assign rather than append, so when both fail only the integer message
    /// remains. Example: "abc" fails both and returns the "Deve ser um inteiro" text. From
    /// Consistir the input is an int's ToString, so TryParse succeeds there.
    /// </summary>
    public static string ConsistirDias(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirNum(x, 0, 0, 9999).Equals(""))
        strRetorno = "Dias inválido.  " + x + System.Environment.NewLine;
      int nDias;
      if (!int.TryParse(x, out nDias))
        strRetorno = "Dias inválido.  Deve ser um inteiro. " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// Same two-step pattern, with the bounds 0 and 99999 named in the first message; nDias serves
    /// only as the TryParse target.
    /// </summary>
    public static string ConsistirPotencial(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals(""))
        strRetorno = "Potencial inválido.  Não numérico, menor que zero ou maior que 99999. " + x + System.Environment.NewLine;
      int nDias;
      if (!int.TryParse(x, out nDias))
        strRetorno = "Potencial inválido.  Deve ser um inteiro. " + x + System.Environment.NewLine;
      return strRetorno;
    }

    public static string ConsistirConsultor(string x) {
      String strRetorno = "";
      if (!ChatConsultorDAL.Ler(x).Equals(""))
        strRetorno = "Consultor inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// Only S and N are accepted, matching the Sim/Não mapping in Ler.
    /// </summary>
    public static string ConsistirAcessoAtendimento(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
        strRetorno = "Acesso ao atendimento inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// Uses ConsistirAlfaBranco instead of ConsistirAlfa. Parametrizar also passes EMail untrimmed,
    /// unlike the other text fields.
    /// </summary>
    public static string ConsistirEMail(string x) {
      String strRetorno = "";
      if (!Servico.Util.ConsistirAlfaBranco(x, 256).Equals(""))
        strRetorno = "EMail inválido.  " + x + System.Environment.NewLine;
      return strRetorno;
    }

    /// <summary>
    /// Returns three navigation values read over one connection. Slot 0 holds the highest Codigo,
    /// or "" when the table is empty. Slot 1 holds the Registro of the newest Diario2 entry for
    /// screen 'ChatChaters'. Slot 2 holds the first Codigo after the given one. Slots 1 and 2 stay
    /// null when nothing matches. Example: with codes "A1" and "B2", codigo "A1" gives "B2" and
    /// codigo "B2" gives null.
    /// </summary>
    public static String[] GetProximo(string codigo) {
      String[] arrRetorno = new String[3];
      string strQuery = "";
      SqlDataReader rsLeitura = null;
      using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
        conn.Open();
        SqlCommand comando = conn.CreateCommand();
        comando.Connection = conn;
        try {
          // obter o último código
          strQuery = " select coalesce(max(ChatChaters.Codigo), '') as Codigo from ChatChaters ";
          comando.CommandText = strQuery;
          rsLeitura = comando.ExecuteReader();
          while (rsLeitura.Read()) {
            arrRetorno[0] = rsLeitura["Codigo"].ToString();
          }
          // Each reader is closed before the next ExecuteReader on the same command and
          // connection. The command is reused, so only its CommandText changes between queries.
          rsLeitura.Close();
          // obter o último visitado
          strQuery = " select Diario2.Registro ";
          strQuery += " from Diario2 ";
          strQuery += " where Diario2.Numero in  ";
          strQuery += " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'ChatChaters') ";
          comando.CommandText = strQuery;
          rsLeitura = comando.ExecuteReader();
          while (rsLeitura.Read()) {
            arrRetorno[1] = rsLeitura["Registro"].ToString();
          }
          rsLeitura.Close();
          //obter o proximo código após o desejado
          strQuery = " select top 1 ChatChaters.Codigo from ChatChaters where ChatChaters.Codigo > @Codigo order by ChatChaters.Codigo ";
          comando.CommandText = strQuery;
          // @Codigo is added just before the third query, because the first two take no
          // parameters.
          comando.Parameters.Add(new SqlParameter("@Codigo", codigo));
          rsLeitura = comando.ExecuteReader();
          while (rsLeitura.Read()) {
            arrRetorno[2] = rsLeitura["Codigo"].ToString();
          }
          rsLeitura.Close();
        } catch (Exception Ex) {
          throw new Exception("ChatChaterDAL - Falha na leitura da chater seguinte. \n" + Ex.Message);
        } finally {
          if (rsLeitura != null) rsLeitura.Close();
          if (conn != null) conn.Close();
        }
        return arrRetorno;
      }
    }

    /// <summary>
    /// Returns SQL text for the caller to run, matching the argument anywhere in Nome or Razao
    /// regardless of case. The argument is trimmed, upper-cased and has single quotes doubled
    /// before it is inlined into the LIKE literal. Example: "d'avila" becomes '%D''AVILA%'.
    /// </summary>
    public static String GetQuery(String argumento) {
      String strRetorno = "";
      strRetorno += " select Codigo, Nome, Razao, Classe, Atividade, Consultor, Supervisor, Diretor ";
      strRetorno += " from ChatChaters ";
      strRetorno += " where upper(ChatChaters.Nome)  like upper('%" + argumento.Trim().ToUpper().Replace("'", "''") + "%') ";
      strRetorno += "    or upper(ChatChaters.Razao) like upper('%" + argumento.Trim().ToUpper().Replace("'", "''") + "%') ";
      return strRetorno;
    }

    /// <summary>
    /// Unfiltered listing with fewer columns than the search query above.
    /// </summary>
    public static String GetQuery() {
      String strRetorno = "";
      strRetorno += " select Codigo, Nome, Classe, Atividade, Consultor ";
      strRetorno += " from ChatChaters ";
      return strRetorno;
    }

    /// <summary>
    /// Fixed 800 values for width and height; these two are instance methods, unlike the rest of
    /// the class.
    /// </summary>
    public Int32 GetLargura() {
      return 800;
    }
    public Int32 GetAltura() {
      return 800;
    }
    /// <summary>
    /// Constant screen identifier, paired with the constant display name below.
    /// </summary>
    public static string GetTelaPermissao() {
      return "fmChatChater";
    }
    public static string GetNome() {
      return "Chat Chater";
    }

    /// <summary>
    /// Adds all named parameters used by the insert and update statements. Text values are trimmed,
    /// except EMail, and Dias and Potencial go in as ints. The names must match the placeholders in
    /// both statements.
    /// </summary>
    public static void Parametrizar(SqlCommand comando, ChatChater local) {
      comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Classe", local.Classe.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Atividade", local.Atividade.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Territorio", local.Territorio.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Nome", local.Nome.Trim()));
      comando.Parameters.Add(new SqlParameter("@Telefone", local.Telefone.Trim()));
      comando.Parameters.Add(new SqlParameter("@Contato", local.Contato.Trim()));
      comando.Parameters.Add(new SqlParameter("@Detalhamento", local.Detalhamento.Trim()));
      comando.Parameters.Add(new SqlParameter("@Status", local.Status.Trim()));
      comando.Parameters.Add(new SqlParameter("@Razao", local.Razao.Trim()));
      comando.Parameters.Add(new SqlParameter("@Dias", local.Dias));
      comando.Parameters.Add(new SqlParameter("@Potencial", local.Potencial));
      comando.Parameters.Add(new SqlParameter("@Consultor", local.Consultor.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Supervisor", local.Supervisor.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Diretor", local.Diretor.Codigo.Trim()));
      comando.Parameters.Add(new SqlParameter("@Acesso", local.AcessoAtendimentoTecnico.Trim()));
      comando.Parameters.Add(new SqlParameter("@EMail", local.EMail));
      // A blank Clifor is written as NULL rather than '', and Ler turns NULL back into '' with
      // coalesce.
      if (local.Clifor.Codigo.Trim().Equals("")) {
        comando.Parameters.Add(new SqlParameter("@Clifor", System.DBNull.Value));
      } else {
        comando.Parameters.Add(new SqlParameter("@Clifor", local.Clifor.Codigo.Trim()));
      }
    }

  }
}
