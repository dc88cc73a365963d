/*
 * Reads and writes rows of the Impostos table for a Modelo.Cadastro.Imposto object, keyed by its
 * Codigo. Ler fills the passed object in place. Incluir and Alterar first run every field check in
 * Consistir(Imposto), then use the count-based Consistir(string) to require that the code is
 * absent or present; Excluir runs only the presence check. Each write then opens a 60-second
 * ReadCommitted TransactionScope, runs one statement on a new connection, records an audit entry
 * through LogDAL.Incluir and completes the scope. Validation problems surface as concatenated
 * message lines, and database failures as a rethrown Exception with a prefixed message.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Holds only static methods and no fields; every call builds its own connection from
    /// Modelo.Cadastro.Parametro.Conexao, so calls share nothing beyond what an ambient transaction
    /// supplies.
    /// </summary>
    public class ImpostoDAL
    {
        #region Métodos de consultas...

        /// <summary>
        /// Looks up the row whose Codigo equals local.Codigo and copies its columns into local,
        /// overwriting what the caller set. The caller must set Codigo beforehand, since it is the
        /// only input read. Returns "" when the row is found and a "Não existe o imposto" message
        /// when it is not; query or conversion failures are thrown instead.
        /// </summary>
        public static string Ler(Modelo.Cadastro.Imposto local)
        {
            string x = "";
            // Declared outside the try so the finally block can close it; it stays null if
            // ExecuteReader never ran.
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                // Open runs before the try, so a failure to connect is not wrapped by the catch
                // below and reaches the caller as the original exception.
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    string sql = "";
                    // top 1 together with the equality on Codigo makes the reader return at most
                    // one row, so the loop below runs once or not at all.
                    sql += " select top 1 ";
                    sql += " Impostos.Codigo, ";
                    sql += " Impostos.TipoImposto, ";
                    sql += " Impostos.Aliquota, ";
                    sql += " Impostos.PercRedBase, ";
                    sql += " Impostos.PercAgregado, ";
                    sql += " Impostos.TotalECF, ";
                    sql += " Impostos.QuadroNF, ";
                    sql += " Impostos.FlagSomaNota, ";
                    // These case expressions turn each flag code into a label, for example '+'
                    // becomes 'Soma na Nota'; a code not listed falls through the else and comes
                    // back unchanged.
                    sql += "  case";
                    sql += "    when Impostos.FlagSomaNota = 'N' then 'Neutro' ";
                    sql += "    when Impostos.FlagSomaNota = '+' then 'Soma na Nota' ";
                    sql += "    when Impostos.FlagSomaNota = '-' then 'Subtrai da Nota' ";
                    sql += "    when Impostos.FlagSomaNota = '&' then 'Soma no Item' ";
                    sql += "    when Impostos.FlagSomaNota = '#' then 'Subtrai do Item' ";
                    sql += "    else Impostos.FlagSomaNota ";
                    sql += "  end as FlagSomaNotaNome, ";
                    sql += " Impostos.FlagCredDeb, ";
                    sql += " case ";
                    sql += "    when Impostos.FlagCredDeb = 'N' then 'Neutro' ";
                    sql += "    when Impostos.FlagCredDeb = 'C' then 'Crédito' ";
                    sql += "    when Impostos.FlagCredDeb = 'D' then 'Débito' ";
                    sql += "    else Impostos.FlagCredDeb ";
                    sql += " end as FlagCredDebNome, ";
                    sql += " Impostos.FlagSomaICMS, ";
                    sql += " Impostos.FlagSomaICMR, ";
                    sql += " Impostos.FlagSomaIPI, ";
                    sql += " Impostos.FlagSomaISS, ";
                    sql += " Impostos.FlagSomaRed, ";
                    sql += "  case";
                    sql += "    when Impostos.FlagSomaRed = 'N' then 'Neutro' ";
                    sql += "    when Impostos.FlagSomaRed = '+' then 'Soma' ";
                    sql += "    when Impostos.FlagSomaRed = '-' then 'Subtrai' ";
                    sql += "    else Impostos.FlagSomaRed ";
                    sql += "  end as FlagSomaRedNome, ";
                    sql += " Impostos.EsquemaLF, ";
                    sql += " Impostos.PercAproveitamento, ";
                    sql += " Impostos.ModalidadeBC, ";
                    sql += " Impostos.FlagDifal, ";
                    sql += " Impostos.AliquotaDifal, ";
                    sql += " Impostos.AliquotaFCP, ";
                    sql += " Impostos.CodEnquadramentoIPI, ";
                    sql += " Impostos.MotivoDesoneraICMS, ";
                    sql += " Impostos.AliquotaSimples ";
                    sql += " from Impostos ";
                    sql += " where Impostos.Codigo = @Codigo ";
                    cm.CommandText = sql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cm.ExecuteReader();
                    // achou records whether any row came back, because the loop by itself cannot
                    // tell a missing row from a found one.
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;

                        // Codigo and TipoImposto are trimmed and upper-cased, so a stored " icm1"
                        // comes back as "ICM1"; the other text columns are only trimmed.
                        local.Codigo = dr["Codigo"].ToString().Trim().ToUpper();
                        local.TipoImposto = dr["TipoImposto"].ToString().ToUpper().Trim();
                        // decimal.Parse works on the column's text under the current culture; a
                        // NULL column gives an empty string, Parse throws a FormatException and
                        // the catch below rewraps it, so every numeric column must hold a value
                        // for Ler to succeed.
                        local.Aliquota = decimal.Parse(dr["Aliquota"].ToString());
                        local.PercRedBase = decimal.Parse(dr["PercRedBase"].ToString());
                        local.PercAgregado = decimal.Parse(dr["PercAgregado"].ToString());
                        local.TotalECF = dr["TotalECF"].ToString().Trim();
                        local.QuadroNF = decimal.Parse(dr["QuadroNF"].ToString());
                        local.FlagSomaNota = dr["FlagSomaNota"].ToString().Trim();
                        local.FlagCredDeb = dr["FlagCredDeb"].ToString().Trim();
                        local.FlagSomaICMS = dr["FlagSomaICMS"].ToString().Trim();
                        local.FlagSomaICMR = dr["FlagSomaICMR"].ToString().Trim();
                        local.FlagSomaIPI = dr["FlagSomaIPI"].ToString().Trim();
                        local.FlagSomaISS = dr["FlagSomaISS"].ToString().Trim();
                        local.FlagSomaRed = dr["FlagSomaRed"].ToString().Trim();
                        local.CodEsquemaLF = dr["EsquemaLF"].ToString().Trim();
                        local.PercAproveitamento = decimal.Parse(dr["PercAproveitamento"].ToString());
                        local.ModalidadeBC = dr["ModalidadeBC"].ToString().Trim();
                        local.FlagDifal = dr["FlagDifal"].ToString().Trim();
                        local.AliquotaDifal = decimal.Parse(dr["AliquotaDifal"].ToString());
                        local.AliquotaFCP = decimal.Parse(dr["AliquotaFCP"].ToString());
                        local.CodEnquadramentoIPI = dr["CodEnquadramentoIPI"].ToString().Trim();
                        local.MotivoDesoneraICMS = dr["MotivoDesoneraICMS"].ToString().Trim();
                        local.AliquotaSimples = decimal.Parse(dr["AliquotaSimples"].ToString());
                    }
                    // Returning from inside the try still runs the finally block, so the reader
                    // and connection are closed on this path too.
                    if (!achou)
                    {
                        x = "Não existe o imposto " + local.Codigo;
                        return x;
                    }
                }
                catch (Exception excpt)
                {
                    // Callers see a plain Exception whose Message is this prefix, a line break and
                    // the inner message; the inner exception object is not attached.
                    throw new Exception("ImpostoDAL - Falha na leitura de imposto. \n" + excpt.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    // Closing here and again when the using block ends does no harm, since Close
                    // on an already closed connection does nothing.
                    if (cn != null) cn.Close();
                }
                return x;
            }
        }

        #endregion Métodos de consultas...

        #region Métodos que manipulam o banco de dados...

        /// <summary>
        /// Existence check by counting rows with the given code. Returns "" when at least one row
        /// exists and a "Não existe o imposto." message when the count is zero, so an empty result
        /// means "exists": Incluir treats "" as a duplicate, while Alterar and Excluir treat a
        /// non-empty reply as a missing row.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string x = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                try
                {
                    cm.CommandText = "select count(*) from Impostos where Codigo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as an int, so the direct cast holds; a count of 2 or
                    // more is reported the same as 1.
                    int y = (int)cm.ExecuteScalar();
                    if (y == 0)
                    {
                        x = "Não existe o imposto. ";
                    }
                }
                catch (Exception excpt)
                {
                    // Same wrapping as in Ler: only the message text of the original failure is
                    // kept.
                    throw new Exception("ImpostoDAL - Falha na consistência rápida de imposto. \n" + excpt.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return x;
            }
        }

        /// <summary>
        /// Adds a new row. The order is field validation, then the duplicate check, then the insert
        /// and audit entry inside one transaction scope. Both checks throw before the insert
        /// connection opens. Returns "" on success; every failure is thrown, never returned.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.Imposto local)
        {
            string x = Consistir(local);
            // x holds every failing field's message, each ending in a newline, so the thrown text
            // lists all problems at once.
            if (x != "")
            {
                throw new Exception("ImpostoDAL - Erros detectados. \n" + x);
            }

            // An empty reply from the count check means a row with this code already exists, so
            // here the empty reply is the failure case. This check runs on its own connection
            // before the scope is opened.
            if (Consistir(local.Codigo) == "")
            {
                throw new Exception("ImpostoDAL - Já existe o imposto.");
            }

            // ReadCommitted with a 60-second timeout; Alterar and Excluir build the same options.
            // With TransactionScopeOption.Required, a scope already active in the caller is joined
            // instead of a new one being started.
            TransactionOptions option = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, 0, 60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // The connection is opened inside the scope, which is where an enlisting
                    // connection joins the ambient transaction; as in Ler, Open sits outside the
                    // try and its failures are not rewrapped.
                    cn.Open();
                    try
                    {
                        string sql = "";
                        sql += " insert into Impostos ( ";
                        sql += " Empresa, ";
                        sql += " Codigo, ";
                        sql += " TipoImposto, ";
                        sql += " Aliquota, ";
                        sql += " PercRedBase, ";
                        sql += " PercAgregado, ";
                        sql += " TotalECF, ";
                        sql += " QuadroNF, ";
                        sql += " FlagSomaNota, ";
                        sql += " FlagCredDeb, ";
                        sql += " FlagSomaICMS, ";
                        sql += " FlagSomaICMR, ";
                        sql += " FlagSomaIPI, ";
                        sql += " FlagSomaISS, ";
                        sql += " FlagSomaRed, ";
                        sql += " EsquemaLF, ";
                        sql += " PercAproveitamento, ";
                        sql += " Edicao, ";
                        sql += " Operador, ";
                        sql += " ModalidadeBC, ";
                        sql += " STFlagDevido, ";
                        sql += " STAliquota, ";
                        sql += " STPercRedBase, ";
                        sql += " STPercMVA, ";
                        sql += " STModalidadeBC, ";
                        sql += " STFlagCredDeb, ";
                        sql += " STFlagSomaNota, ";
                        sql += " STEsquemaLF, ";
                        sql += " STFlagSomaRed, ";
                        sql += " STPercAproveitamento, ";
                        sql += " STTotalECF, ";
                        sql += " STQuadroNF, ";
                        sql += " FlagDifal, ";
                        sql += " AliquotaDifal, ";
                        sql += " AliquotaFCP, ";
                        sql += " CodEnquadramentoIPI, ";
                        sql += " MotivoDesoneraICMS, ";
                        sql += " AliquotaSimples ";
                        sql += " ) values ( ";
                        // Empresa does not come from the model: every row inserted here gets the
                        // literal '001', and Alterar never updates it.
                        sql += " '001', ";
                        sql += " @Codigo, ";
                        sql += " @TipoImposto, ";
                        sql += " @Aliquota, ";
                        sql += " @PercRedBase, ";
                        sql += " @PercAgregado, ";
                        sql += " @TotalECF, ";
                        sql += " @QuadroNF, ";
                        sql += " @FlagSomaNota, ";
                        sql += " @FlagCredDeb, ";
                        sql += " @FlagSomaICMS, ";
                        sql += " @FlagSomaICMR, ";
                        sql += " @FlagSomaIPI, ";
                        sql += " @FlagSomaISS, ";
                        sql += " @FlagSomaRed, ";
                        sql += " @EsquemaLF, ";
                        sql += " @PercAproveitamento, ";
                        // Edicao is built from the local clock as yyyyMMddHHmmssff: four digits of
                        // year, then two each for month, day, hour, minute, second and hundredths
                        // of a second, sixteen characters in all. It is concatenated into the
                        // statement as a quoted literal rather than passed as a parameter.
                        sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql += " @Operador, ";
                        sql += " @ModalidadeBC, ";
                        // Twelve literals fill the twelve ST columns listed above, in order:
                        // STFlagDevido 'N', STAliquota '0', STPercRedBase '0', STPercMVA '0',
                        // STModalidadeBC 'N', STFlagCredDeb 'N', STFlagSomaNota 'N', STEsquemaLF
                        // '', STFlagSomaRed 'N', STPercAproveitamento '0', STTotalECF 'A',
                        // STQuadroNF '2'. The pairing is positional, so adding or removing a
                        // column in either list shifts every later value. Alterar never touches
                        // these columns.
                        sql += " 'N', '0', '0', '0', 'N', 'N', 'N', '', 'N', '0', 'A', '2', ";
                        sql += " @FlagDifal, ";
                        sql += " @AliquotaDifal, ";
                        sql += " @AliquotaFCP, ";
                        sql += " @CodEnquadramentoIPI, ";
                        sql += " @MotivoDesoneraICMS, ";
                        sql += " @AliquotaSimples ";
                        sql += " )";
                        cm.CommandText = sql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        cm.Parameters.Add(new SqlParameter("@TipoImposto", local.TipoImposto));
                        cm.Parameters.Add(new SqlParameter("@Aliquota", local.Aliquota));
                        cm.Parameters.Add(new SqlParameter("@PercRedBase", local.PercRedBase));
                        cm.Parameters.Add(new SqlParameter("@PercAgregado", local.PercAgregado));
                        cm.Parameters.Add(new SqlParameter("@TotalECF", local.TotalECF));
                        cm.Parameters.Add(new SqlParameter("@QuadroNF", local.QuadroNF));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaNota", local.FlagSomaNota));
                        cm.Parameters.Add(new SqlParameter("@FlagCredDeb", local.FlagCredDeb));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaICMS", local.FlagSomaICMS));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaICMR", local.FlagSomaICMR));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaIPI", local.FlagSomaIPI));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaISS", local.FlagSomaISS));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaRed", local.FlagSomaRed));
                        // The EsquemaLF column is fed from CodEsquemaLF, not from the EsquemaLF
                        // property. Ler reads this column back into CodEsquemaLF.
                        cm.Parameters.Add(new SqlParameter("@EsquemaLF", local.CodEsquemaLF));
                        cm.Parameters.Add(new SqlParameter("@PercAproveitamento", local.PercAproveitamento));
                        // A null operator code is replaced by "", because a SqlParameter whose
                        // Value is null is treated as not supplied and the command would fail; the
                        // log call below still receives CodOperador as it is.
                        cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                        cm.Parameters.Add(new SqlParameter("@ModalidadeBC", local.ModalidadeBC));
                        cm.Parameters.Add(new SqlParameter("@FlagDifal", local.FlagDifal));
                        cm.Parameters.Add(new SqlParameter("@AliquotaDifal", local.AliquotaDifal));
                        cm.Parameters.Add(new SqlParameter("@AliquotaFCP", local.AliquotaFCP));
                        cm.Parameters.Add(new SqlParameter("@CodEnquadramentoIPI", local.CodEnquadramentoIPI));
                        cm.Parameters.Add(new SqlParameter("@MotivoDesoneraICMS", local.MotivoDesoneraICMS));
                        cm.Parameters.Add(new SqlParameter("@AliquotaSimples", local.AliquotaSimples));
                        // A failure here, such as a key violation, goes to the catch below without
                        // reaching Complete.
                        cm.ExecuteNonQuery();

                        // The audit entry is written with action "INCL" and the code passed twice.
                        // It runs before Complete, so if it throws, the scope is disposed without
                        // completing and work enlisted in it is rolled back.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Imposto", local.Codigo, "INCL", local.Codigo);

                        // Complete is the last step inside the try; without it, disposing the
                        // scope at the end of the using rolls the transaction back.
                        ts.Complete();
                    }
                    catch (Exception excpt)
                    {
                        // Thrown while still inside the scope's using, so the scope is disposed
                        // uncompleted as the exception unwinds.
                        throw new Exception("ImpostoDAL - Falha na inclusão de imposto. \n" + excpt.Message);
                    }
                    // Reached only after a completed insert; the commit happens when the scope is
                    // disposed on leaving the using block, or later through the outer scope if one
                    // was joined.
                    return "";
                }
            }
        }

        /// <summary>
        /// Rewrites every editable column of an existing row matched by Codigo. It follows the same
        /// order as Incluir: field validation, then the existence check, then the update plus an
        /// "ALTE" audit entry in one scope. Empresa and the ST columns set at insert are not in the
        /// update list and keep their stored values.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.Imposto local)
        {
            string x = Consistir(local);
            if (x != "")
            {
                throw new Exception("ImpostoDAL - Erros detectados. \n" + x);
            }

            // Here a non-empty reply from the count check is the failure: it means no row has this
            // code.
            if (Consistir(local.Codigo) != "")
            {
                throw new Exception("ImpostoDAL - Não existe o imposto.");
            }

            TransactionOptions option = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, 0, 60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    try
                    {
                        string sql = "";
                        sql += " update Impostos set ";
                        sql += " TipoImposto = @TipoImposto, ";
                        sql += " Aliquota = @Aliquota, ";
                        sql += " PercRedBase = @PercRedBase, ";
                        sql += " PercAgregado = @PercAgregado, ";
                        sql += " TotalECF = @TotalECF, ";
                        sql += " QuadroNF = @QuadroNF, ";
                        sql += " FlagSomaNota = @FlagSomaNota, ";
                        sql += " FlagCredDeb = @FlagCredDeb, ";
                        sql += " FlagSomaICMS = @FlagSomaICMS, ";
                        sql += " FlagSomaICMR = @FlagSomaICMR, ";
                        sql += " FlagSomaIPI = @FlagSomaIPI, ";
                        sql += " FlagSomaISS = @FlagSomaISS, ";
                        sql += " FlagSomaRed = @FlagSomaRed, ";
                        sql += " EsquemaLF = @EsquemaLF, ";
                        sql += " PercAproveitamento = @PercAproveitamento, ";
                        // Edicao is refreshed with the same sixteen-digit timestamp format as on
                        // insert, so it tracks the latest change.
                        sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql += " Operador = @Operador, ";
                        sql += " ModalidadeBC = @ModalidadeBC, ";
                        sql += " FlagDifal = @FlagDifal, ";
                        sql += " AliquotaDifal = @AliquotaDifal, ";
                        sql += " AliquotaFCP = @AliquotaFCP, ";
                        sql += " CodEnquadramentoIPI = @CodEnquadramentoIPI, ";
                        sql += " MotivoDesoneraICMS = @MotivoDesoneraICMS, ";
                        sql += " AliquotaSimples = @AliquotaSimples ";
                        // Codigo appears only in the where clause, so this method cannot rename a
                        // code; a different Codigo in local simply targets a different row.
                        sql += " where Codigo = @Codigo ";
                        cm.Connection = cn;
                        cm.CommandText = sql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        cm.Parameters.Add(new SqlParameter("@TipoImposto", local.TipoImposto));
                        cm.Parameters.Add(new SqlParameter("@Aliquota", local.Aliquota));
                        cm.Parameters.Add(new SqlParameter("@PercRedBase", local.PercRedBase));
                        cm.Parameters.Add(new SqlParameter("@PercAgregado", local.PercAgregado));
                        cm.Parameters.Add(new SqlParameter("@TotalECF", local.TotalECF));
                        cm.Parameters.Add(new SqlParameter("@QuadroNF", local.QuadroNF));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaNota", local.FlagSomaNota));
                        cm.Parameters.Add(new SqlParameter("@FlagCredDeb", local.FlagCredDeb));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaICMS", local.FlagSomaICMS));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaICMR", local.FlagSomaICMR));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaIPI", local.FlagSomaIPI));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaISS", local.FlagSomaISS));
                        cm.Parameters.Add(new SqlParameter("@FlagSomaRed", local.FlagSomaRed));
                        cm.Parameters.Add(new SqlParameter("@EsquemaLF", local.CodEsquemaLF));
                        cm.Parameters.Add(new SqlParameter("@PercAproveitamento", local.PercAproveitamento));
                        cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                        cm.Parameters.Add(new SqlParameter("@ModalidadeBC", local.ModalidadeBC));
                        cm.Parameters.Add(new SqlParameter("@FlagDifal", local.FlagDifal));
                        cm.Parameters.Add(new SqlParameter("@AliquotaDifal", local.AliquotaDifal));
                        cm.Parameters.Add(new SqlParameter("@AliquotaFCP", local.AliquotaFCP));
                        cm.Parameters.Add(new SqlParameter("@CodEnquadramentoIPI", local.CodEnquadramentoIPI));
                        cm.Parameters.Add(new SqlParameter("@MotivoDesoneraICMS", local.MotivoDesoneraICMS));
                        cm.Parameters.Add(new SqlParameter("@AliquotaSimples", local.AliquotaSimples));
                        cm.ExecuteNonQuery();

                        // Logged as "ALTE" before Complete, with the same roll-back-on-throw
                        // behaviour as in Incluir.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Imposto", local.Codigo, "ALTE", local.Codigo);

                        ts.Complete();
                        // x is "" here, since non-empty validation output was already thrown; the
                        // commit happens when the scope is disposed after this return.
                        return x;
                    }
                    catch (Exception excpt)
                    {
                        throw new Exception("ImpostoDAL - Falha na alteração de imposto. \n" + excpt.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row with local.Codigo. Only Codigo is read from local and no field
        /// validation runs, so a partly filled object is enough. Existence is checked first, then
        /// the delete and an "EXCL" audit entry share one transaction scope.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.Imposto local)
        {
            string x = "";
            if (Consistir(local.Codigo) != "")
            {
                throw new Exception("ImpostoDAL - Não existe o imposto.");
            }

            TransactionOptions option = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, 0, 60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, option))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    try
                    {
                        // Every row matching the code is removed by this single statement.
                        cm.CommandText = " delete from Impostos where Codigo = @Codigo ";
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        cm.ExecuteNonQuery();

                        // Logged as "EXCL" before Complete, so a failure in the log write leaves
                        // the delete uncommitted.
                        Persistencia.Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Imposto", local.Codigo, "EXCL", local.Codigo);

                        ts.Complete();
                        return x;
                    }
                    catch (Exception excpt)
                    {
                        throw new Exception("ImpostoDAL - Falha na exclusão de imposto. \n" + excpt.Message);
                    }
                }
            }
        }

        #endregion Métodos que manipulam o banco de dados...

        #region Métodos auxiliares...

        /// <summary>
        /// Runs every field check and concatenates their messages. Each check returns "" or one
        /// line ending in Environment.NewLine, so the result is "" only when all checks pass;
        /// otherwise it lists every failing field in this order. Decimal fields are converted to
        /// text with ToString() under the current culture before they are checked.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.Imposto local)
        {
            string x = "";
            x += ConsistirCodigo(local.Codigo);
            x += ConsistirTipoImposto(local.TipoImposto);
            x += ConsistirAliquota(local.Aliquota.ToString());
            x += ConsistirPercRedBase(local.PercRedBase.ToString());
            x += ConsistirPercAgregado(local.PercAgregado.ToString());
            x += ConsistirTotalECF(local.TotalECF);
            x += ConsistirQuadroNF(local.QuadroNF.ToString());
            x += ConsistirFlagSomaNota(local.FlagSomaNota);
            x += ConsistirFlagDebCred(local.FlagCredDeb);
            x += ConsistirFlagSomaICMS(local.FlagSomaICMS);
            // FlagSomaICMR is checked by ConsistirFlagSomaST, so its message reads "Flag soma ST".
            x += ConsistirFlagSomaST(local.FlagSomaICMR);
            x += ConsistirFlagSomaIPI(local.FlagSomaIPI);
            x += ConsistirFlagSomaISS(local.FlagSomaISS);
            x += ConsistirFlagSomaReducao(local.FlagSomaRed);
            // CodEsquemaLF is the property checked, the same one written to the EsquemaLF column.
            x += ConsistirEsquemaLF(local.CodEsquemaLF);
            x += ConsistirPercAproveitamento(local.PercAproveitamento.ToString());
            x += ConsistirModalidadeBC(local.ModalidadeBC);
            x += ConsistirFlagDifal(local.FlagDifal);
            x += ConsistirAliquotaDifal(local.AliquotaDifal.ToString());
            x += ConsistirAliquotaFCP(local.AliquotaFCP.ToString());
            x += ConsistirCodigoEnquadramentoIPI(local.CodEnquadramentoIPI);
            x += ConsistirMotivoDesoneracaoICMS(local.MotivoDesoneraICMS);
            x += ConsistirAliquotaSimples(local.AliquotaSimples.ToString());
            return x;
        }

        /// <summary>
        /// Accepts 1 to 6 characters, each an uppercase ASCII letter or a digit. "ICM1" passes;
        /// "icm1" fails on case, "" fails on length, "ABCDEFG" fails with seven characters, and a
        /// space anywhere fails. A null code makes Regex.IsMatch throw ArgumentNullException
        /// instead of returning a message.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string x = "";
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,6}$)"))
            {
                x = "Código inválido. " + codigo + Environment.NewLine;
            }
            return x;
        }

        /// <summary>
        /// Like every helper below, it returns "" or a single line with the rejected value
        /// appended, built whenever the called checker gives a non-empty reply; here the checker is
        /// ConsistirFaixa against TipoValidos.
        /// </summary>
        public static string ConsistirTipoImposto(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.TipoValidos) != "") y = "Tipo de imposto inválido. " + x + Environment.NewLine;
            return y;
        }

        /// <summary>
        /// The text is checked with ConsistirNum using 4, 0 and 999; this is the only numeric check
        /// in this class with 999 as the last argument, while most of the others pass 4, 0 and 100.
        /// </summary>
        public static string ConsistirAliquota(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 999) != "") y = "Alíquota inválida. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirPercRedBase(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Percentual de redução da base inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirPercAgregado(string x)
        {
            string y = "";
            // Validates PercAgregado, although its message calls the value MVA.
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Percentual de MVA inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirTotalECF(string x)
        {
            string y = "";
            // TotalECF is checked with ConsistirAlfaBranco and 6; CodEnquadramentoIPI uses the
            // same helper with 3.
            if (Servico.Util.ConsistirAlfaBranco(x, 6) != "") y = "Totalizador de ECF inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirQuadroNF(string x)
        {
            string y = "";
            // QuadroNF is the only numeric check here that passes 2, 0 and 2.
            if (Servico.Util.ConsistirNum(x, 2, 0, 2) != "") y = "Quadro NF inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagSomaNota(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasNotaValidas) != "") y = "Flag soma nota inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagDebCred(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.FlagsDebitoCreditoValidos) != "") y = "Flag débito crédito inválido. " + x + Environment.NewLine;
            return y;
        }

        /// <summary>
        /// The ICMS, ST, IPI and ISS flags reuse SomasNotaValidas, the same list as FlagSomaNota,
        /// so changing that list changes what all five flags accept.
        /// </summary>
        public static string ConsistirFlagSomaICMS(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasNotaValidas) != "") y = "Flag soma ICMS inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagSomaST(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasNotaValidas) != "") y = "Flag soma ST inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagSomaIPI(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasNotaValidas) != "") y = "Flag soma IPI inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagSomaISS(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasNotaValidas) != "") y = "Flag soma ISS inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagSomaReducao(string x)
        {
            string y = "";
            // FlagSomaRed is the one sum flag checked against its own list, SomasReducaoValidas.
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.SomasReducaoValidas) != "") y = "Flag soma redução inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirEsquemaLF(string x)
        {
            string y = "";
            // Checks the code through RegraFiscalDAL.Consistir rather than a fixed list; any
            // non-empty reply marks it invalid.
            if (Persistencia.Cadastro.RegraFiscalDAL.Consistir(x) != "") y = "Regra fiscal (esquema LF) inválida. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirPercAproveitamento(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Percentual de aproveitamento inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirModalidadeBC(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.ModalidadesBCValidos) != "") y = "Modalidade de formação da base de cálculo inválida. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirFlagDifal(string x)
        {
            string y = "";
            // The allowed values are given inline as "S|N" rather than taken from a list on
            // Modelo.Cadastro.Imposto.
            if (Servico.Util.ConsistirFaixa(x, "S|N") != "") y = "Flag difal inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirAliquotaDifal(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Alíquota difal inválida. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirAliquotaFCP(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Alíquota de FCP inválida. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirCodigoEnquadramentoIPI(string x)
        {
            string y = "";
            if (Servico.Util.ConsistirAlfaBranco(x, 3) != "") y = "Código de enquadramento do IPI inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirMotivoDesoneracaoICMS(string x)
        {
            string y = "";
            // Checked against MotivosDesoneracaoValidos on Modelo.Cadastro.Imposto.
            if (Servico.Util.ConsistirFaixa(x, Modelo.Cadastro.Imposto.MotivosDesoneracaoValidos) != "") y = "Motivo de desoneração de ICMS inválido. " + x + Environment.NewLine;
            return y;
        }

        public static string ConsistirAliquotaSimples(string x)
        {
            string y = "";
            // Checked like the other percentages, with ConsistirNum and 4, 0 and 100.
            if (Servico.Util.ConsistirNum(x, 4, 0, 100) != "") y = "Alíquota do simples inválida. " + x + Environment.NewLine;
            return y;
        }


        #endregion Métodos auxiliares...

    }
}
