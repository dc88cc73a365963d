/*
 * Reads, creates, updates and deletes CaixaContas rows and adjusts their balance, using status
 * strings in which "" means success or found. Ler fills a Caixa from one joined row and returns ""
 * or "Não Existe"; Incluir, Alterar and Excluir test that result for existence. Each Consistir
 * method returns "" when valid or a message. Every write runs in its own ReadCommitted
 * TransactionScope with a 60-second timeout, logs through LogDAL.Incluir and completes the scope
 * only after both succeed. Failures inside the try blocks are rethrown as an Exception naming the
 * class and method, while validation problems come back as returned text.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class CaixaDAL
    {
        /// <summary>
        /// Class name used as the prefix of exception messages in the instance methods; the static
        /// Ler and AtualizarSaldo cannot read an instance field, so they spell the class name as a
        /// literal.
        /// </summary>
        private string estaTela = typeof(CaixaDAL).Name;

        /// <summary>
        /// Le o caixa baseado em uma instancia pre-carregada do modelo
        /// </summary>
        public static string Ler(Caixa local)
        {
            // Returns "" when a row was found and copied into local and "Não Existe" when none
            // matched; any exception replaces the result. local.Codigo is both the search key on
            // input and the found flag on output.
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    // The join with Grupos means an account whose Grupo has no Grupos row is
                    // reported as missing, and top 1 copies at most one row even if Codigo
                    // repeats. TipoNome turns the one-letter Tipo into a label, with any unlisted
                    // letter shown as 'Caixa': 'B' becomes 'Bancária', 'X' becomes 'Caixa'.
                    // LimiteCredito is coalesced to 0 and a null OperadorExclusivo to '' so the
                    // reads below get a usable value.
                    cmm.CommandText =
                        " select top 1 " +
                        "        CaixaContas.Seq, " +
                        "        CaixaContas.Codigo, " +
                        "        CaixaContas.Nome, " +
                        "        CaixaContas.Tradutor, " +
                        "        CaixaContas.Tipo, " +
                        "        case " +
                        "          when CaixaContas.Tipo = 'T' then 'Tesouraria' " +
                        "          when CaixaContas.Tipo = 'B' then 'Bancária' " +
                        "          when CaixaContas.Tipo = 'C' then 'Caixa' " +
                        "          when CaixaContas.Tipo = 'I' then 'Investimento' " +
                        "          when CaixaContas.Tipo = 'P' then 'Poupança' " +
                        "          else 'Caixa' " +
                        "        end as TipoNome, " +
                        "        CaixaContas.Saldo, " +
                        "        CaixaContas.SaldoBloqueado, " +
                        "        coalesce(CaixaContas.LimiteCredito, 0) as LimiteCredito, " +
                        "        CaixaContas.PercJurosMes, " +
                        "        CaixaContas.Grupo, " +
                        "        Grupos.Nome as GrupoNome, " +
                        "        CaixaContas.LinhasExtrato, " +
                        "        CaixaContas.Edicao, " +
                        "        CaixaContas.Operador, " +
                        "        CaixaContas.Filial, " +
                        "        case " +
                        "          when CaixaContas.OperadorExclusivo is null then '' " +
                        "          else CaixaContas.OperadorExclusivo " +
                        "        end as OperadorExclusivo " +
                        "   from CaixaContas, Grupos " +
                        "   where CaixaContas.Codigo = @Codigo " +
                        "     and Grupos.Grupo = CaixaContas.Grupo ";
                    // Codigo goes in as a parameter rather than being concatenated into the SQL
                    // text.
                    cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));  // Primary Key

                    reader = cmm.ExecuteReader();
                    // Clearing Codigo and Nome before reading makes Codigo the found flag: with no
                    // row it stays "" and the check below reports "Não Existe". The other fields
                    // keep whatever local held before, so after a miss they still show old values.
                    local.Codigo = "";
                    local.Nome = "";

                    // With top 1 this loop runs at most once.
                    while (reader.Read())
                    {
                        local.Seq = reader["Seq"].ToString();
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Tradutor = reader["Tradutor"].ToString();
                        local.Tipo = reader["Tipo"].ToString();
                        local.TipoNome = reader["TipoNome"].ToString();
                        // A DBNull turns into an empty string through ToString, and decimal.Parse
                        // throws on that, so a null in Saldo, SaldoBloqueado, PercJurosMes or
                        // LinhasExtrato ends in the general catch as "Falha na leitura". Parsing
                        // uses the current culture.
                        local.Saldo = decimal.Parse(reader["Saldo"].ToString());
                        local.SaldoBloqueado = decimal.Parse(reader["SaldoBloqueado"].ToString());
                        local.LimiteCredito = decimal.Parse(reader["LimiteCredito"].ToString());
                        local.PercJurosMes = decimal.Parse(reader["PercJurosMes"].ToString());
                        local.CodGrupo = reader["Grupo"].ToString();
                        local.GrupoNome = reader["GrupoNome"].ToString();
                        local.LinhasExtrato = decimal.Parse(reader["LinhasExtrato"].ToString());
                        local.CodFilial = reader["Filial"].ToString();
                        local.OperadorExclusivo = reader["OperadorExclusivo"].ToString();
                    }
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (SqlException erro)
                {
                    retorno = "Falha";
                    // The SqlException is wrapped, so callers receive a plain Exception whose
                    // message carries the server error number.
                    throw new Exception("CaixaDAL\n Ler \n Falha na query. " +
                        "\n\n" + erro.Number.ToString() + " " + erro.Message);
                }
                catch (Exception erro)
                {
                    retorno = "Falha";
                    throw new Exception("CaixaDAL\n Ler \n Falha na leitura. " +
                        "\n\n" + erro.Message);
                }
                finally
                {
                    // The reader is closed first, then the connection; the using block disposes
                    // the connection again afterwards.
                    if (reader != null) { reader.Close(); }
                    if (cnn != null) { cnn.Close(); }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Versao sobrecarregada de ler() para preencher uma nova instancia do modelo
        /// </summary>
        public static string Ler(string codigo)
        {
            // Builds a fresh Caixa so callers get only the status string; the filled instance is
            // discarded. Incluir, Alterar and Excluir use this overload for their existence
            // checks.
            Caixa local = new Caixa();
            local.Codigo = codigo;
            return Ler(local);
        }

        /// <summary>
        /// Validates, checks that the code is new, then in one transaction takes the next Seq and
        /// inserts; returns "" on success, a message for invalid data or a duplicate, and throws on
        /// database failure.
        /// </summary>
        public string Incluir(Caixa local)
        {
            // All field messages are concatenated, so any non-empty result stops the insert and is
            // returned as it is.
            string retorno = Consistir(local);

            if (!retorno.Equals(""))
            {
                return retorno;
            }

            // Ler returns "" when the code is found, so "" here means the account already exists.
            if (Ler(local.Codigo).Equals(""))
            {
                return "Já existe.";
            }

            // The existence check above runs before this scope is opened, outside its transaction.
            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            // Required joins an ambient transaction when the caller already has one and starts a
            // new one otherwise; without the Complete call below, the scope does not commit.
            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        SqlDataReader reader = null;

                        cnn.Open();

                        try
                        {
                            string seq = "";

                            // updlock and holdlock keep the range read for MAX locked until the
                            // transaction ends, so two concurrent inclusions cannot read the same
                            // maximum and build the same Seq. Only Seq values that sort below '0z'
                            // are considered, and coalesce supplies '000000000001' when there are
                            // none.
                            cmm.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqCx from CaixaContas with (updlock, holdlock) " +
                                              "  where CaixaContas.Seq < '0z' ";
                            reader = cmm.ExecuteReader();

                            while (reader.Read())
                            {
                                seq = reader["SeqCx"].ToString();
                            }
                            reader.Close();

                            // MAX with coalesce returns one row even on an empty table, so this is
                            // a second guard for the same starting value.
                            if (seq.Equals(""))
                            {
                                seq = "000000000001";
                            }

                            // The new key is whatever Util.Aproximar derives from the current
                            // maximum; it is written back into local so the caller sees the Seq
                            // that was inserted.
                            seq = Util.Aproximar(seq);
                            local.Seq = seq;

                            // Empresa is fixed at '001', Tradutor at a single space, and Saldo,
                            // SaldoX, SaldoY, SaldoBloqueado, LimiteCredito and PercJurosMes start
                            // at '0'; the values local holds for those fields are not inserted.
                            cmm.CommandText = 
                                "  insert into CaixaContas " +
                                "   (" +
                                "   Seq, " +
                                "   Empresa, " +
                                "   Codigo, " +
                                "   Nome, " +
                                "   Tradutor, " +
                                "   Tipo, " +
                                "   Saldo, " +
                                "   SaldoX, " +
                                "   SaldoY, " +
                                "   SaldoBloqueado, " +
                                "   LimiteCredito, " +
                                "   PercJurosMes, " +
                                "   Grupo, " +
                                "   LinhasExtrato, " +
                                "   Edicao, " +
                                "   Operador, " +
                                "   Filial,  " +
                                "   OperadorExclusivo " +
                                "  ) " +
                                "  Values " +
                                "  ( " +
                                "  @Seq, " +
                                "  '001', " +
                                "  @Codigo, " +
                                "  @Nome, " +
                                "  ' ', " +
                                "  @Tipo, " +
                                "  '0', " +
                                "  '0', " +
                                "  '0', " +
                                "  '0', " +
                                "  '0', " +
                                "  '0', " +
                                "  @Grupo, " +
                                "  @LinhasExtrato, @Edicao, @Operador, " +
                                "  @Filial, " +
                                "  @OperadorExclusivo " +
                                " )";
                            cmm.Parameters.Add(new SqlParameter("@Seq", local.Seq)); // Primary Key
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo)); // Primary Key
                            cmm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            cmm.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            // LinhasExtrato is sent as its ToString text, the same form Consistir
                            // validated.
                            cmm.Parameters.Add(new SqlParameter("@LinhasExtrato", local.LinhasExtrato.ToString()));
                            // Edicao is the local time as a 16-character stamp of year, month,
                            // day, hour, minute, second and hundredths; Alterar writes the same
                            // format.
                            cmm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // A null operator code is stored as an empty string.
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmm.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                            // A blank OperadorExclusivo is stored as NULL, and Ler turns NULL back
                            // into '', so the value round-trips. Trim is called on it, so
                            // local.OperadorExclusivo must not be null.
                            if (local.OperadorExclusivo.Trim().Equals(""))
                            {
                                cmm.Parameters.Add(new SqlParameter("@OperadorExclusivo", System.DBNull.Value));
                            }
                            else
                            {
                                cmm.Parameters.Add(new SqlParameter("@OperadorExclusivo", local.OperadorExclusivo));
                            }
                            cmm.ExecuteNonQuery();

                            // Logging happens inside the scope, so an exception here jumps to the
                            // catch, Complete is skipped and the scope does not commit.
                            LogDAL.Incluir(Comum.CodOperador, "Caixa", local.Codigo, "INCL", local.Codigo);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";

                            // Every failure, SQL or other, becomes a plain Exception prefixed with
                            // estaTela; the scope is then disposed without Complete.
                            throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. \n\n" + erro.Message);
                        }

                        // Success returns ""; validation and duplicate messages were returned
                        // earlier.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Same validation as Incluir, then an update by Codigo in its own transaction; returns "",
        /// a message, or throws.
        /// </summary>
        public string Alterar(Caixa local)
        {
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }

            // Here a non-empty Ler result means the account was not found.
            if (!Ler(local.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            // Only descriptive columns change; Seq, Empresa, Tradutor and every
                            // balance column keep their stored values. The row is matched by
                            // Codigo, not by Seq.
                            cmm.CommandText = 
                                " update CaixaContas set " +
                                "   Nome = @Nome, " +
                                "   Tipo = @Tipo, " +
                                "   Grupo = @Grupo, " +
                                "   LinhasExtrato = @LinhasExtrato, " +
                                "   Edicao = @Edicao, " +
                                "   Operador = @Operador, " +
                                "   Filial = @Filial,  " +
                                "   OperadorExclusivo = @OperadorExclusivo " +
                                "  where Codigo = @Codigo ";
                            cmm.Connection = cnn;
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo)); // Primary Key
                            cmm.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            cmm.Parameters.Add(new SqlParameter("@Tradutor", local.Tradutor));
                            cmm.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                            cmm.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
                            cmm.Parameters.Add(new SqlParameter("@LinhasExtrato", local.LinhasExtrato.ToString()));
                            cmm.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmm.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                            if (local.OperadorExclusivo.Trim().Equals(""))
                            {
                                cmm.Parameters.Add(new SqlParameter("@OperadorExclusivo", System.DBNull.Value));
                            }
                            else
                            {
                                cmm.Parameters.Add(new SqlParameter("@OperadorExclusivo", local.OperadorExclusivo));
                            }
                                // If Codigo matches no row, for example because it was deleted
                                // after the check above, the update affects nothing, no error is
                                // raised and the log entry is still written.
                                cmm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador, "Caixa", local.Codigo, "ALTE", local.Codigo);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + erro.Message);
                        }
                        // retorno still holds the "" from Consistir here, since any message was
                        // returned earlier.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the account by code after an existence check, with no field validation; returns
        /// "" or "Não existe." and throws on failure.
        /// </summary>
        public string Excluir(Caixa local)
        {
            string retorno = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                return "Não existe.";
            }

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            // Matching on Codigo alone removes every CaixaContas row with this
                            // code.
                            cmm.CommandText = " delete from CaixaContas where Codigo = @Codigo ";
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmm.ExecuteNonQuery();

                            // The log uses the code as both key and detail, with action EXCL.
                            LogDAL.Incluir(Comum.CodOperador, "Caixa", local.Codigo, "EXCL", local.Codigo);

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + erro.Message);
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a DEP or SAQ movement from a CaixaLancamento to the account named by CodConta,
        /// returning "" on success and throwing otherwise; it does no validation of its own.
        /// </summary>
        public static string AtualizarSaldo(CaixaLancamento local)
        {
            string retorno = "";

            TransactionOptions opTran = new TransactionOptions();
            opTran.IsolationLevel = IsolationLevel.ReadCommitted;
            opTran.Timeout = TimeSpan.FromSeconds(60.0);

            using (TransactionScope scopoTran = new TransactionScope(TransactionScopeOption.Required, opTran))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            Caixa caixaLocal = new Caixa();

                            caixaLocal.Codigo = local.CodConta;
                            // The balance is read through Ler and the change is computed in memory,
                            // then added to the stored Saldo. The result of Ler is not checked. If the account is
                            // missing, Codigo comes back "" and the update matches no row.
                            retorno = CaixaDAL.Ler(caixaLocal);
                            // saldoLido keeps the balance as read so that only the change is sent
                            // to the database.
                            decimal saldoLido = caixaLocal.Saldo;

                            // Fato is compared after Trim; any value other than DEP or SAQ leaves
                            // Saldo as read, so Variacao is 0 and the update and log still run.
                            // Example: Saldo 100 and DEP with Valor 25 give 125 and Variacao 25;
                            // SAQ with Valor 25 gives 75 and Variacao -25.
                            if (local.Fato.Trim().Equals("DEP"))
                            {
                                caixaLocal.Saldo = caixaLocal.Saldo + local.Valor;
                            }
                            if (local.Fato.Trim().Equals("SAQ"))
                            {
                                caixaLocal.Saldo = caixaLocal.Saldo - local.Valor;
                            }

                            // Adding @Variacao to the stored Saldo, instead of writing
                            // caixaLocal.Saldo, applies the movement to whatever the row holds at
                            // update time, so a change committed between Ler and this statement is
                            // kept.
                            cmm.CommandText = " update CaixaContas set Saldo = Saldo + @Variacao where Codigo = @Codigo ";
                            cmm.Parameters.Add(new SqlParameter("@Codigo", caixaLocal.Codigo));
                            cmm.Parameters.Add(new SqlParameter("@Variacao", caixaLocal.Saldo - saldoLido));

                            cmm.ExecuteNonQuery();

                            // The log key is the movement's Numero rather than the account code,
                            // with action ALTE.
                            LogDAL.Incluir(Comum.CodOperador, "Caixa", local.Numero.ToString(), "ALTE", 
                                local.Numero.ToString());

                            scopoTran.Complete();
                        }
                        catch (Exception erro)
                        {
                            retorno = "Falha";

                            throw new Exception("CaixaDAL\n Incluir \n Falha na atualização de saldo. " +
                                "\n Mensagem: " + erro.Message);
                        }

                        // The status Ler left in retorno is not returned; success always yields
                        // "".
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Runs every field check and concatenates the messages, so "" means all passed and several
        /// failures arrive joined in one string. Tradutor is not checked here.
        /// </summary>
        public string Consistir(Caixa local)
        {
            String retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirGrupo(local.CodGrupo);
            retorno += ConsistirLinhasExtrato(local.LinhasExtrato.ToString());
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirOperadorExclusivo(local.OperadorExclusivo);

            return retorno;
        }

        public string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Util.LimparCaracteres(codigo);
            // LimparCaracteres runs first, so these tests see the cleaned code. It must have 1 to
            // 23 characters and must not sort after "z" under the culture-aware CompareTo: "zz"
            // compares greater than "z" and is rejected. The message has no trailing space, so it
            // runs straight into the next one.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 23 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                retorno = "Erro Código";
            }

            return retorno;
        }

        public string ConsistirNome(string x)
        {
            string retorno = "";
            // Util.ConsistirAlfa is called with 30; any non-empty result becomes this fixed
            // message.
            if (!Util.ConsistirAlfa(x, 30).Equals("")) retorno = "Nome inválido. ";
            return retorno;
        }

        /// <summary>
        /// Same pattern as ConsistirNome, passing 6 instead of 30.
        /// </summary>
        public string ConsistirTradutor(string x)
        {
            string retorno = "";
            if (!Util.ConsistirAlfa(x, 6).Equals("")) retorno = "Tradutor inválido. ";
            return retorno;
        }

        public string ConsistirTipo(string x)
        {
            string retorno = "";
            // The list given to Util.ConsistirFaixa holds the same five letters that the CASE in
            // Ler turns into names; the message appends the rejected value.
            if (!Util.ConsistirFaixa(x, "T|B|C|I|P").Equals("")) retorno = "Tipo inválido.  " + x;
            return retorno;
        }

        public string ConsistirGrupo(string x)
        {
            string retorno = "";
            // A group is valid when CaixaGrupoDAL.Ler finds it and returns ""; each call queries
            // the database.
            if (!CaixaGrupoDAL.Ler(x).Equals(""))
            {
                retorno = "Grupo inválido. " + x;
            }
            return retorno;
        }

        public string ConsistirFilial(string x)
        {
            string retorno = "";
            // The branch is looked up through FilialDAL.Ler, and any non-empty result counts as
            // invalid.
            if (!FilialDAL.Ler(x).Equals(""))
            {
                retorno = "Filial inválida. " + x;
            }
            return retorno;
        }

        public string ConsistirLinhasExtrato(string x)
        {
            // Util.ConsistirNum receives the text with 6, 1 and 999999; any message it returns is
            // replaced by this one followed by the value.
            string retorno = Util.ConsistirNum(x, 6, 1, 999999);
            if (!retorno.Equals("")) retorno = "Número de linhas de extrato inválido. " + x;
            return retorno;
        }

        public string ConsistirOperadorExclusivo(string x)
        {
            string retorno = "";

            // An empty OperadorExclusivo is allowed and means none. A non-empty value must be an
            // operator that OperadorDAL.Consistir accepts.
            if (!x.Equals(""))
            {
                if (!OperadorDAL.Consistir(x).Equals(""))
                {
                    retorno = "Operador inválida. " + x;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Fixed SQL listing Codigo and Nome of every account, with no filter or ordering.
        /// </summary>
        public string GetQuery()
        {
            return " select Codigo, Nome from CaixaContas ";
        }

        /// <summary>
        /// GetLargura, GetAltura, GetTelaPermissao and GetNome return constants and read no state.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public string GetTelaPermissao()
        {
            return "fmCaixa";
        }

        public string GetNome()
        {
            return "Caixa";
        }
    }
}
