/*
 * Reads, validates, inserts, updates and deletes transporter rows in the Transp table over
 * ADO.NET, and supplies the list query, combo data and fixed labels used around them. Results and
 * failures travel as strings: an empty string means found or valid, and any other text is a
 * message. Incluir and Alterar first run the field checks in Consistir(Transportadora), then the
 * existence check in Consistir(string), and throw if either answer is wrong. Every write runs
 * inside a ReadCommitted TransactionScope with a 60-second timeout and records an audit entry
 * through LogDAL.Incluir before completing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Modelo;
using Modelo.Cadastro;
using Servico;


namespace Persistencia.Cadastro {
  public class TransportadoraDAL {
    /// <summary>
    /// Fills the given Transportadora in place from the row whose Codigo matches local.Codigo and
    /// returns an empty string. When no row matches, it returns "Não existe transportadora "
    /// followed by the code and leaves the object's fields as they were. The caller must supply an
    /// object whose Endereco and Fornecedor are already set, because the loop writes into them, and
    /// Fornecedor must be an Agente for the cast to succeed.
    /// </summary>
    public static string Ler(Transportadora local) {
      string retorno = "";

      // Declared outside the try so the finally block can close it; it stays null if ExecuteReader
      // is never reached.
      SqlDataReader rd = null;
      using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cm = cn.CreateCommand();
        cm.Connection = cn;
        try {
          string sql = "";
          sql += "  select top 1 ";
          sql += "  Transp.Codigo, ";
          sql += "  Transp.Nome, ";
          sql += "  Transp.Placa, ";
          sql += "  Transp.Endereco, ";
          sql += "  Transp.Municipio, ";
          sql += "  Transp.Estado, ";
          sql += "  Transp.Pais, ";
          sql += "  Transp.Via, ";
          // These CASE expressions decode the stored one-letter codes into display names in SQL,
          // so each row carries both code and name. Any unmatched Via, including NULL, reads as
          // Rodoviária.
          sql += "  case";
          sql += "   when Transp.Via = 'R' then 'Rodoviária'";
          sql += "   when Transp.Via = 'A' then 'Aérea'";
          sql += "   when Transp.Via = 'M' then 'Marítima'";
          sql += "   when Transp.Via = 'F' then 'Ferroviária'";
          sql += "   else 'Rodoviária' ";
          sql += "  end as ViaNome, ";
          sql += "  Transp.Fornecedor, ";
          sql += "  Transp.Estatus, ";
          // Any Estatus other than 'A', including NULL, is reported as Inativo.
          sql += "  case";
          sql += "   when Transp.Estatus = 'A' then 'Ativo'";
          sql += "   else 'Inativo' ";
          sql += "  end as StatusNome, ";
          sql += "  Transp.Tipo, ";
          // An unknown Tipo yields a single space, which the Trim at the TipoNome assignment turns
          // into an empty string.
          sql += "  case";
          sql += "    when Transp.Tipo = 'C' then 'Cliente ou Sem Frete ' ";
          sql += "    when Transp.Tipo = 'T' then 'Transportadora' ";
          sql += "    when Transp.Tipo = 'A' then 'Autônomo' ";
          sql += "    when Transp.Tipo = 'P' then 'Próprio' ";
          sql += "    else ' ' ";
          sql += "  end as TipoNome, ";
          sql += "  Transp.EspecieVeiculo, ";
          sql += "  Transp.TipoVeiculo, ";
          sql += "  Transp.MarcaVeiculo, ";
          sql += "  Transp.ModeloVeiculo, ";
          sql += "  Transp.CorVeiculo, ";
          sql += "  Transp.AnoVeiculo, ";
          sql += "  Transp.ANTT, ";
          sql += "  Transp.Peso, ";
          sql += "  Transp.Cubagem, ";
          sql += "  Transp.Cifob, ";
          // An unknown Cifob is echoed back as its own name, so a stored '7' gives CifobNome '7'.
          sql += "  case";
          sql += "   when Cifob = '0' then 'CIF'";
          sql += "   when Cifob = '1' then 'FOB'";
          sql += "   when Cifob = '2' then 'FOB Terceiros'";
          sql += "   when Cifob = '3' then 'Transp Próprio Remetente'";
          sql += "   when Cifob = '4' then 'Transp próprio Destinário'";
          sql += "   when Cifob = '9' then 'Sem Ocorrência de Transporte'";
          sql += "   else Cifob ";
          sql += "  end as CifobNome ";
          sql += "   from Transp ";
          sql += "  where Transp.Codigo = @Codigo ";
          cm.CommandText = sql;
          cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

          rd = cm.ExecuteReader();
          // Records whether any row came back; with top 1 the loop body runs at most once.
          bool existe = false;
          while (rd.Read()) {
            existe = true;
            local.Codigo = rd["Codigo"].ToString();
            local.Nome = rd["Nome"].ToString();
            local.Placa = rd["Placa"].ToString();
            local.Endereco.Logradouro = rd["Endereco"].ToString();
            local.Endereco.CodMunicipio = rd["Municipio"].ToString();
            local.Endereco.Estado = rd["Estado"].ToString();
            local.Endereco.Pais = rd["Pais"].ToString();
            local.Via = rd["Via"].ToString();
            local.ViaNome = rd["ViaNome"].ToString().Trim();
            ((Agente)local.Fornecedor).Codigo = rd["Fornecedor"].ToString().Trim();
            local.Status = rd["Estatus"].ToString().Trim();
            local.StatusNome = rd["StatusNome"].ToString().Trim();
            local.Tipo = rd["Tipo"].ToString().Trim();
            local.TipoNome = rd["TipoNome"].ToString().Trim();
             
            local.EspecieVeiculo = rd["EspecieVeiculo"].ToString().Trim();
            local.TipoVeiculo = rd["TipoVeiculo"].ToString().Trim();
            local.MarcaVeiculo = rd["MarcaVeiculo"].ToString().Trim();
            local.ModeloVeiculo = rd["ModeloVeiculo"].ToString().Trim();
            local.CorVeiculo = rd["CorVeiculo"].ToString().Trim();
            local.AnoVeiculo = rd["AnoVeiculo"].ToString().Trim();
            local.ANTT = rd["ANTT"].ToString().Trim();
            // Peso and Cubagem go through ToString and then decimal.Parse. A NULL column becomes
            // an empty string, decimal.Parse throws on it, and the catch below rewraps that
            // exception.
            local.Peso = decimal.Parse(rd["Peso"].ToString().Trim());
            local.Cubagem = decimal.Parse(rd["Cubagem"].ToString().Trim());
            local.Cifob = rd["Cifob"].ToString().Trim();
            local.CifobNome = rd["CifobNome"].ToString().Trim();

            // Runs after Fornecedor's Codigo has been copied from the row, so the supplier is
            // looked up by the stored code.
            CliforDAL.Ler(local.Fornecedor);
          }
          if (!existe) {
            retorno = "Não existe transportadora "+local.Codigo;
          }
        }
        catch (Exception ex) {
          // Any failure, including a cast or parse error, is rethrown as a plain Exception that
          // carries only the inner message after this prefix.
          throw new Exception("TransportadoraDAL - Falha na leitura de transportadora. \n" + ex.Message);
        }
        finally {
          // Closes the reader before the connection; the using block then disposes the connection
          // as well.
          if (rd != null) rd.Close();
          if (cn != null) cn.Close();
        }
        return retorno;
      }

    }


    /// <summary>
    /// Quick existence check. It returns an empty string when at least one Transp row has the
    /// trimmed code, and "Não Existe" when none does. So Incluir proceeds only on a non-empty
    /// answer, while Alterar and Excluir proceed only on an empty one. A null code throws at Trim
    /// inside the try and surfaces as the wrapped exception.
    /// </summary>
    public static string Consistir(string codigo) {
      string result = "";
      using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cm = cn.CreateCommand();
        cm.Connection = cn;
        try {
          cm.CommandText = "select count(*) from Transp where Codigo = @Codigo ";
          cm.Parameters.Clear();
          cm.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
          // count(*) comes back as an int, so the cast matches. A count of 2 returns "" just as 1
          // does.
          int cont = (Int32)cm.ExecuteScalar();
          if (cont == 0) result = "Não Existe";
        }
        catch (Exception ex) {
          throw new Exception("TransportadoraDAL - Falha na consistência rápida de transportadora. \n" + ex.Message);
        }
        finally {
          if (cn != null) cn.Close();
        }
        return result;
      }

    }


    /// <summary>
    /// Validation order matters: the field checks run first, so messages for every bad field arrive
    /// together in one exception. The duplicate check runs next, and only then is the transaction
    /// opened. The method returns "" on success, and every failure throws.
    /// </summary>
    public static string Incluir(Transportadora local) {
      string strValida = Consistir(local);
      if (!strValida.Equals("")) {
        throw new Exception("TransportadoraDAL - Erros detectados \n" + strValida);
      }

      // An empty answer means the code is already stored, so the insert is refused.
      if (Consistir(local.Codigo).Equals("")) {
        throw new Exception("TransportadoraDAL - Já existe a transportadora.");
      }

      // Alterar and Excluir use the same isolation level and timeout.
      var transactionOptions = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
      // Required joins an ambient transaction if the caller has one; otherwise it starts a new
      // one.
      using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
      {
        using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand cm = cn.CreateCommand())
          {
            // The connection is opened inside the scope so it can enlist in the scope's
            // transaction.
            cn.Open();
            try {

              string sql = "";
              sql += " insert into Transp ( ";
              sql += " Empresa, ";
              sql += " Codigo, ";
              sql += " Nome, ";
              sql += " Placa, ";
              sql += " Endereco, ";
              sql += " Municipio, ";
              sql += " Estado, ";
              sql += " Pais, ";
              sql += " Via, ";
              sql += " Fornecedor, ";
              sql += " Estatus, ";
              sql += " Tipo, ";

           
              sql += " Edicao, ";
              sql += " Operador, ";
              sql += " EspecieVeiculo, ";
              sql += " TipoVeiculo, ";
              sql += " MarcaVeiculo, ";
              sql += " ModeloVeiculo, ";
              sql += " CorVeiculo, ";
              sql += " AnoVeiculo, ";
              sql += " ANTT, ";
              sql += " Peso, ";
              sql += " Cubagem, ";
              sql += " Cifob ";
              sql += " ) Values ( ";
              // Empresa is always written as this literal; it is neither a parameter nor taken
              // from the object.
              sql += " '001', ";
              sql += " @Codigo, ";
              sql += " @Nome, ";
              sql += " @Placa, ";
              sql += " @Endereco, ";
              sql += " @Municipio, ";
              sql += " @Estado, ";
              sql += " @Pais, ";
              sql += " @Via, ";
              sql += " @Fornecedor, ";
              sql += " @Estatus, ";
              sql += " @Tipo, ";


              // Edicao is the local clock formatted as 16 digits: four-digit year, month, day,
              // 24-hour hour, minute, second and hundredths. It is spliced in as a quoted literal
              // and contains only digits.
              sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
              sql += " @Operador, ";

              sql += " @EspecieVeiculo, ";
              sql += " @TipoVeiculo, ";
              sql += " @MarcaVeiculo, ";
              sql += " @ModeloVeiculo, ";
              sql += " @CorVeiculo, ";
              sql += " @AnoVeiculo, ";
              sql += " @ANTT, ";
              sql += " @Peso, ";
              sql += " @Cubagem, ";
              sql += " @Cifob";
              sql += " ) ";
              cm.CommandText = sql;
              cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
              cm.Parameters.Add(new SqlParameter("@Placa", local.Placa));
              cm.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
              cm.Parameters.Add(new SqlParameter("@Municipio", local.Endereco.CodMunicipio));
              cm.Parameters.Add(new SqlParameter("@Estado", local.Endereco.Estado));
              cm.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
              cm.Parameters.Add(new SqlParameter("@Via", local.Via));
              cm.Parameters.Add(new SqlParameter("@Fornecedor", ((Agente)local.Fornecedor).Codigo));
              cm.Parameters.Add(new SqlParameter("@Estatus", local.Status));
              cm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
              // Concatenating with "" turns the operator code into a string; a null value becomes
              // an empty string.
              cm.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
              cm.Parameters.Add(new SqlParameter("@EspecieVeiculo", local.EspecieVeiculo));
              cm.Parameters.Add(new SqlParameter("@TipoVeiculo", local.TipoVeiculo));
              cm.Parameters.Add(new SqlParameter("@MarcaVeiculo", local.MarcaVeiculo));
              cm.Parameters.Add(new SqlParameter("@ModeloVeiculo", local.ModeloVeiculo));
              cm.Parameters.Add(new SqlParameter("@CorVeiculo", local.CorVeiculo));
              cm.Parameters.Add(new SqlParameter("@AnoVeiculo", local.AnoVeiculo));
              cm.Parameters.Add(new SqlParameter("@ANTT", local.ANTT));
              cm.Parameters.Add(new SqlParameter("@Peso", local.Peso));
              cm.Parameters.Add(new SqlParameter("@Cubagem", local.Cubagem));
              cm.Parameters.Add(new SqlParameter("@Cifob", local.Cifob));
              cm.ExecuteNonQuery();

              // The audit entry with action "INCL" is written before Complete. If it throws,
              // Complete is skipped, the catch rethrows, and disposing the scope without Complete
              // rolls back the work enlisted in it.
              LogDAL.Incluir(Comum.CodOperador, "Transportadora", local.Codigo, "INCL", local.Codigo);
              // Complete only marks the scope as successful; the commit happens when the outermost
              // scope is disposed.
              transactionScope.Complete();
            }
            catch (Exception ex) {
              throw new Exception("TransportadoraDAL - Falha na inclusão de transportadora. \n" + ex.Message);
            }

            // Reached only after Complete; every failure path above throws instead.
            return "";
          }
        }

      }
    }


    /// <summary>
    /// Applies the same field checks, then requires the code to exist, because a non-empty answer
    /// from Consistir(string) means it is missing. It rewrites every column except Empresa and
    /// Codigo; Codigo only selects the row. It returns strValida, which is always empty here
    /// because any non-empty value has already thrown.
    /// </summary>
    public static string Alterar(Transportadora local) {
      string strValida = Consistir(local);
      if (!strValida.Equals("")) {
        throw new Exception("TransportadoraDAL - Erros detectados \n" + strValida);
      }
      if (!Consistir(local.Codigo).Equals("")) {
        throw new Exception("TransportadoraDAL - Não existe a transportadora.");
      }
      
      var transactionOptions = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
      using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
      {
        using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand cm = cn.CreateCommand())
          {
            cn.Open();
            try {
              string sql = "";
              sql += " update Transp set ";
              sql += " Nome = @Nome, ";
              sql += " Placa = @Placa, ";
              sql += " Endereco = @Endereco, ";
              sql += " Municipio = @Municipio, ";
              sql += " Estado = @Estado, ";
              sql += " Pais = @Pais, ";
              sql += " Via = @Via, ";
              sql += " Fornecedor = @Fornecedor, ";
              sql += " Estatus = @Estatus, ";
              sql += " Tipo = @Tipo, ";
              sql += " EspecieVeiculo = @EspecieVeiculo, ";
              sql += " TipoVeiculo = @TipoVeiculo, ";
              sql += " MarcaVeiculo = @MarcaVeiculo, ";
              sql += " ModeloVeiculo = @ModeloVeiculo, ";
              sql += " CorVeiculo = @CorVeiculo, ";
              sql += " AnoVeiculo = @AnoVeiculo, ";
              sql += " ANTT = @ANTT, ";
              sql += " Peso = @Peso, ";
              sql += " Cubagem = @Cubagem, ";
              sql += " Cifob = @Cifob, ";


              // Edicao is refreshed with the same 16-digit timestamp format used on insert.
              sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
              sql += " Operador = @Operador ";
              sql += " where Codigo = @Codigo ";
              cm.CommandText = sql;
              cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
              cm.Parameters.Add(new SqlParameter("@Placa", local.Placa));
              cm.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
              cm.Parameters.Add(new SqlParameter("@Municipio", local.Endereco.CodMunicipio));
              cm.Parameters.Add(new SqlParameter("@Estado", local.Endereco.Estado));
              cm.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
              cm.Parameters.Add(new SqlParameter("@Via", local.Via));
              cm.Parameters.Add(new SqlParameter("@Fornecedor", ((Agente)local.Fornecedor).Codigo));
              cm.Parameters.Add(new SqlParameter("@Estatus", local.Status));
              cm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
              cm.Parameters.Add(new SqlParameter("@EspecieVeiculo", local.EspecieVeiculo));
              cm.Parameters.Add(new SqlParameter("@TipoVeiculo", local.TipoVeiculo));
              cm.Parameters.Add(new SqlParameter("@MarcaVeiculo", local.MarcaVeiculo));
              cm.Parameters.Add(new SqlParameter("@ModeloVeiculo", local.ModeloVeiculo));
              cm.Parameters.Add(new SqlParameter("@CorVeiculo", local.CorVeiculo));
              cm.Parameters.Add(new SqlParameter("@AnoVeiculo", local.AnoVeiculo));
              cm.Parameters.Add(new SqlParameter("@ANTT", local.ANTT));
              cm.Parameters.Add(new SqlParameter("@Peso", local.Peso));
              cm.Parameters.Add(new SqlParameter("@Cubagem", local.Cubagem));
              cm.Parameters.Add(new SqlParameter("@Cifob", local.Cifob));
              // SqlClient binds by parameter name, so the order of these Add calls does not have
              // to follow the SQL text.
              cm.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
              cm.ExecuteNonQuery();

              // Logged as "ALTE" inside the scope, with the same rollback behaviour as the insert
              // path.
              LogDAL.Incluir(Comum.CodOperador, "Transportadora", local.Codigo, "ALTE", local.Codigo);
              transactionScope.Complete();
            }
            catch (Exception ex) {
              throw new Exception("TransportadoraDAL - Falha na inclusão de alteração. \n" + ex.Message);
            }
            return strValida;
          }
        }

      }
    }


    /// <summary>
    /// Deletion skips the field checks and only requires the code to exist. It removes every row
    /// with that Codigo, logs "EXCL" inside the transaction and returns "".
    /// </summary>
    public static string Excluir(Transportadora local) {
      string result = "";
      if (!Consistir(local.Codigo).Equals("")) {
        throw new Exception("TransportadoraDAL - Não existe a transportadora.");
      }

      
      var transactionOptions = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
      using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
      {
        using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
        {
          using (SqlCommand cm = cn.CreateCommand())
          {
            cn.Open();
            try {
              cm.CommandText = " delete from Transp where Codigo = @Codigo ";
              cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
              cm.ExecuteNonQuery();

              LogDAL.Incluir(Comum.CodOperador, "Transportadora", local.Codigo, "EXCL", local.Codigo);
              transactionScope.Complete();
            }
            catch (Exception ex) {
              throw new Exception("TransportadoraDAL - Falha na exclusão de transportadora. \n" + ex.Message);
            }
            return result;
          }
        }

      }
    }

    // ISSO AQUI É CONSISTIR DE VERDADE =========================================
    public static string Consistir(Transportadora local) {
      // Runs every field check in turn and concatenates their messages, each ending in
      // Environment.NewLine. A record with a bad Nome and a bad Placa therefore yields two lines,
      // and an empty result means all checks passed. The object itself is not modified.
      string strValida = "";
      try {
        strValida += ConsistirCodigo(local.Codigo);
        strValida += ConsistirNome(local.Nome);
        strValida += ConsistirPlaca(local.Placa);
        strValida += ConsistirEndereco(local.Endereco.Logradouro);
        strValida += ConsistirMunicipio(local.Endereco.CodMunicipio);
        strValida += ConsistirEstado(local.Endereco.Estado);
        strValida += ConsistirVia(local.Via);
        strValida += ConsistirFornecedor(((Agente)local.Fornecedor).Codigo);
        strValida += ConsistirStatus(local.Status);
        strValida += ConsistirTipo(local.Tipo);
        strValida += ConsistirEspecieVeiculo(local.EspecieVeiculo);
        strValida += ConsistirTipoVeiculo(local.TipoVeiculo);
        strValida += ConsistirMarcaVeiculo(local.MarcaVeiculo);
        strValida += ConsistirModeloVeiculo(local.ModeloVeiculo);
        strValida += ConsistirCorVeiculo(local.CorVeiculo);
        strValida += ConsistirAnoVeiculo(local.AnoVeiculo);
        strValida += ConsistirANTT(local.ANTT);
        // Peso and Cubagem are decimals, converted to text with the current culture's ToString
        // before the numeric check.
        strValida += ConsistirPeso(local.Peso.ToString());
        strValida += ConsistirCubagem(local.Cubagem.ToString());
        strValida += ConsistirCifob(local.Cifob.ToString());
      }
      catch (Exception ex) {
        // Exceptions raised inside the checks, such as a null Fornecedor code reaching Trim, are
        // rewrapped with this prefix.
        throw new Exception("TransportadoraDAL - Falha na consistência de transportadora. \n" + ex.Message);
      }

      return strValida;
    }
    /// <summary>
    /// Cleans the code with Util.LimparCaracteres, then rejects it if it is empty, a single space,
    /// longer than 6 characters, or sorts after "z" under culture-sensitive CompareTo. For example,
    /// a cleaned seven-character code fails on length, and "z1" fails because it sorts after "z".
    /// The message shows the cleaned value.
    /// </summary>
    public static string ConsistirCodigo(string codigo) {
      string result = "";
      codigo = Util.LimparCaracteres(codigo);
      if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1 || codigo.CompareTo("z") > 0) {
        result = "Código inválido. " + codigo + Environment.NewLine;
      }
      return result;
    }

    /// <summary>
    /// A non-empty reply from Util.ConsistirAlfa counts as failure. The message echoes the raw
    /// value.
    /// </summary>
    public static string ConsistirNome(string x) {
      string result = "";
      if (!Util.ConsistirAlfa(x, 27).Equals("")) result = "Nome inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirPlaca(string x) {
      string result = "";
      // Same pattern as the Nome check, with 10 passed to Util.ConsistirAlfa.
      if (!Util.ConsistirAlfa(x, 10).Equals("")) result = "Placa  inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirEndereco(string x) {
      string result = "";
      // Uses the ConsistirAlfaBranco variant with 27, unlike Nome, which uses ConsistirAlfa.
      if (!Util.ConsistirAlfaBranco(x, 27).Equals("")) result = "Endereço inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirMunicipio(string x) {
      string result = "";
      // Receives Endereco.CodMunicipio, the same value that is stored in the Municipio column.
      if (!Util.ConsistirAlfa(x, 15).Equals("")) result = "Municipio inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirEstado(string x) {
      // Util.IsEstado returns a bool, so this check branches directly instead of comparing a
      // message with "".
      if (Util.IsEstado(x))
        return "";
      else
        return "Sigla estado inválida. " + x + Environment.NewLine;
    }
    public static string ConsistirVia(string x) {
      string result = "";
      // The allowed letters are the same ones the select statements decode. For example, "X" is
      // rejected here, although the SQL would display such a value as Rodoviária.
      if (!Util.ConsistirFaixa(x, "R|A|M|F").Equals("")) result = "Via inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirStatus(string x) {
      string result = "";
      if (!Util.ConsistirFaixa(x, "A|I").Equals("")) result = "Status inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirFornecedor(string x) {
      string result = "";
      // Delegates to CliforDAL.Consistir with the trimmed supplier code, and any non-empty answer
      // rejects it. A null code throws at Trim.
      if (!CliforDAL.Consistir(x.Trim()).Equals("")) result = "Fornecedor inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirTipo(string x) {
      string result = "";
      // The allowed letters match the four cases that TipoNome decodes.
      if (!Util.ConsistirFaixa(x, "C|T|A|P").Equals("")) result = "Tipo inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirEspecieVeiculo(string x) {
      string result = "";
      // The vehicle text fields all use ConsistirAlfaBranco: 30 is passed for espécie, tipo,
      // marca, modelo and ANTT, and 15 for cor and ano. AnoVeiculo is therefore checked as text,
      // not as a number.
      if (!Util.ConsistirAlfaBranco(x, 30).Equals("")) result = "Espécie veículo inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirTipoVeiculo(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 30).Equals("")) result = "Tipo veículo inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirMarcaVeiculo(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 30).Equals("")) result = "Marca veículo inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirModeloVeiculo(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 30).Equals("")) result = "Modelo veículo inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirCorVeiculo(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 15).Equals("")) result = "Cor veículo inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirAnoVeiculo(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 15).Equals("")) result = "Ano veículo inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirANTT(string x) {
      string result = "";
      if (!Util.ConsistirAlfaBranco(x, 30).Equals("")) result = "ANTT inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirPeso(string x) {
      string result = "";
      // Cubagem below is checked with exactly the same arguments to Util.ConsistirNum.
      if (!Util.ConsistirNum(x, 0, 0, 99999).Equals("")) result = "Peso inválido. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirCubagem(string x) {
      string result = "";
      if (!Util.ConsistirNum(x, 0, 0, 99999).Equals("")) result = "Cubagem inválida. " + x + Environment.NewLine;
      return result;
    }
    public static string ConsistirCifob(string x) {
      string result = "";
      // The allowed codes are exactly the six that CifobNome decodes in the select statements.
      if (!Util.ConsistirFaixa(x, "0|1|2|3|4|9").Equals("")) result = "Cifob inválido. " + x + Environment.NewLine;
      return result;
    }


    /// <summary>
    /// Returns the Nome and Codigo of every row, ordered by Codigo, in a new DataSet that is passed
    /// to PesquisaDAL.Pesquisar for filling.
    /// </summary>
    public static DataSet GetCombo() {
      DataSet result = new DataSet();
      PesquisaDAL.Pesquisar(" select    Nome as Nome,    Codigo as Codigo  from Transp  order by Codigo ", result);
      return result;
    }
    public static string GetQuery() {
      // Uses the same columns and CASE decodings as Ler, but without top 1 or a where clause, so
      // it lists every transporter. A change to a decoding in one of the two queries must be
      // mirrored in the other to keep them in agreement.
      return " select   Codigo,   Nome,   Placa,   Endereco,   Municipio,   Estado,   Pais,   Via,   case   when Via = 'R' then 'Rodoviária'   when Via = 'A' then 'Aérea'   when Via = 'M' then 'Marítima'   when Via = 'F' then 'Ferroviária'   else 'Rodoviária'   end as ViaNome,   Fornecedor,   Estatus,   case   when Estatus = 'A' then 'Ativo'   else 'Inativo'   end as StatusNome,   Tipo,   case    when Tipo = 'C' then 'Cliente ou Sem Frete '     when Tipo = 'T' then 'Transportadora'     when Tipo = 'A' then 'Autônomo'     when Tipo = 'P' then 'Próprio'     else ' '   end as TipoNome,   EspecieVeiculo,   TipoVeiculo,   MarcaVeiculo,   ModeloVeiculo,   CorVeiculo,   AnoVeiculo,   ANTT,   Peso,   Cubagem,   Cifob,   case   when Cifob = '0' then 'CIF'   when Cifob = '1' then 'FOB'   when Cifob = '2' then 'FOB Terceiros'   when Cifob = '3' then 'Transp Próprio Remetente'   when Cifob = '4' then 'Transp próprio Destinário'   when Cifob = '9' then 'Sem Ocorrência de Transporte'   else Cifob   end as CifobNome    from Transp ";
    }
    /// <summary>
    /// Unlike the rest of the class, this method and GetAltura are instance members, so callers
    /// need an object to reach them. They return the fixed values 900 and 600.
    /// </summary>
    public int GetLargura() {
      return 900;
    }
    public int GetAltura() {
      return 600;
    }
    public static string GetTelaPermissao() {
      // Returns the fixed string "fmTransportadores".
      return "fmTransportadores";
    }
    public static string GetNome() {
      // The same label that every write passes to LogDAL.Incluir as its entity name.
      return "Transportadora";
    }
  }
}
