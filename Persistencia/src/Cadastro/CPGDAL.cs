/*
 * Reads, lists, validates and writes payment terms, kept as a header row in table CPG with zero or
 * more instalment rows in CPGParc linked by Codigo, on SQL Server through the connection string in
 * Parametro.Conexao. Ler and GetTable run the same left join, where CASE expressions add display
 * names, and rebuild CPG objects with their Parcelas list from the flat rows. Incluir and Alterar
 * first run Consistir(CPG), which joins the messages of a chain of field and instalment
 * validators. They then use the count-based Consistir(string) to require that the code be absent
 * or present. Only after both checks do they write header, instalments and a LogDAL entry inside
 * one TransactionScope. Excluir deletes instalments and then the header the same way, and the last
 * members return SQL text or fixed values for lookup lists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// The class has no fields, so calls share no state beyond the database and the two static
    /// inputs Parametro.Conexao and Comum.CodOperador. Every data-access method opens and closes
    /// its own connection. The five members at the end are instance methods, while all the others
    /// are static.
    /// </summary>
    public class CPGDAL
    {
        /// <summary>
        /// Fills the caller's CPG in place, looking the term up by local.Codigo. It returns "" when
        /// at least one row matched, or a "not found" message otherwise. Header fields are
        /// overwritten and Parcelas is rebuilt from the joined rows. Database and parse failures
        /// surface as a plain Exception whose message starts with the class name.
        /// </summary>
        public static string Ler(CPG local)
        {
            string nErro = "";
            // Declared outside the try so the finally block can close it; it stays null if the
            // command fails before ExecuteReader returns.
            SqlDataReader reader = null;
            using (SqlConnection oCn = new SqlConnection(Parametro.Conexao))
            {
                // Open runs before the try, so a failure to connect propagates as the original
                // SqlException rather than being wrapped with the CPGDAL prefix.
                oCn.Open();
                SqlCommand oCmd = oCn.CreateCommand();
                oCmd.Connection = oCn;
                try
                {
                    // The left join yields one row per instalment, or a single row with NULL
                    // instalment columns when the term has none. The coalesce calls and CASE
                    // defaults turn most of those NULLs into placeholders, for example
                    // CodigoParcela becomes a single space, which is how the loop below tells the
                    // empty side of the join apart.
                    string cmdTxt = "";
                    cmdTxt += " select ";
                    cmdTxt += " CPG.Codigo, ";
                    cmdTxt += " CPG.Nome, ";
                    cmdTxt += " CPG.Tipo, ";
                    // Any Tipo other than 'C' or 'L', NULL included, is labelled 'Parcelada', so
                    // TipoNome is never NULL even for codes outside the three known ones; Tipo
                    // itself is still read back raw.
                    cmdTxt += " case";
                    cmdTxt += "   when CPG.Tipo = 'P' then 'Parcelada' ";
                    cmdTxt += "   when CPG.Tipo = 'C' then 'Crediário' ";
                    cmdTxt += "   when CPG.Tipo = 'L' then 'Livre de Débito' ";
                    cmdTxt += "   else 'Parcelada' ";
                    cmdTxt += " end as TipoNome, ";
                    cmdTxt += " CPG.PercEntrada, ";
                    cmdTxt += " CPG.NumPrestacoes, ";
                    cmdTxt += " CPG.DiaVencPrest, ";
                    cmdTxt += " coalesce(CPG.TaxaCredito, 0) as TaxaCredito, ";
                    cmdTxt += " CPG.XComissao, ";
                    cmdTxt += " CPG.Estatus as Status, ";
                    // The database column is Estatus and is aliased to Status for the reader;
                    // every value other than 'I' gets the label 'Ativa'.
                    cmdTxt += " case";
                    cmdTxt += "   when CPG.Estatus = 'A' then 'Ativa' ";
                    cmdTxt += "   when CPG.Estatus = 'I' then 'Inativa' ";
                    cmdTxt += "   else 'Ativa' ";
                    cmdTxt += " end as StatusNome, ";
                    cmdTxt += " CPG.ValorMinimo, ";
                    cmdTxt += " coalesce(CPGParc.Codigo, ' ') as CodigoParcela, ";
                    cmdTxt += " coalesce(CPGParc.Parcela, ' ') as Parcela, ";
                    // Normalises the counting mode: a NULL or any value outside EM, IM, FM and FQ
                    // reads back as 'EM', so the object never receives an unknown code from the
                    // database, and the name CASE below applies the same fallback.
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaContagem = 'EM' then 'EM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'IM' then 'IM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FM' then 'FM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FQ' then 'FQ' ";
                    cmdTxt += "   else 'EM' ";
                    cmdTxt += " end as FormaContagem, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaContagem = 'EM' then 'Dias da Emissão' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'IM' then 'Dias do Início do Mês' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FM' then 'Dias Fora do Mês' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FQ' then 'Dias Fora da Quinzena' ";
                    cmdTxt += "   else 'Dias da Emissão' ";
                    cmdTxt += " end as FormaContagemNome, ";
                    cmdTxt += " coalesce(CPGParc.Dias, 0) as Dias, ";
                    cmdTxt += " coalesce(CPGParc.Taxa, 0) as Taxa, ";
                    cmdTxt += " coalesce(CPGParc.Variacao, 0) as Variacao, ";
                    // The table column is spelled DattaFixa and is aliased to DataFixa. The
                    // coalesce supplies a fixed placeholder date so DateTime.Parse never receives
                    // an empty string from a NULL.
                    cmdTxt += " coalesce(CPGParc.DattaFixa, '1900-01-01') as DataFixa, ";
                    cmdTxt += " coalesce(CPGParc.FlagPaga, 'N') as FlagPaga, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FlagPaga = 'S' then 'Sim' ";
                    cmdTxt += "   when CPGParc.FlagPaga = 'N' then 'Não' ";
                    cmdTxt += "   else 'Não' ";
                    cmdTxt += " end as FlagPagaNome, ";
                    // From here the instalment columns are selected raw. They are parsed only on
                    // rows carrying a real instalment. On such a row a NULL numeric value reaches
                    // Decimal.Parse as "" and throws FormatException, which the catch below wraps.
                    cmdTxt += " CPGParc.Natureza, ";
                    // The database column Portador is exposed as Carteira and ends up in the
                    // instalment's Carteira.Codigo.
                    cmdTxt += " CPGParc.Portador as Carteira, ";
                    cmdTxt += " CPGParc.Especie, ";
                    cmdTxt += " CPGParc.XComissao, ";
                    cmdTxt += " CPGParc.DescIncond, ";
                    cmdTxt += " CPGParc.TaxaPermanencia, ";
                    cmdTxt += " CPGParc.DiasPermanencia, ";
                    cmdTxt += " CPGParc.TaxaAdminist, ";
                    cmdTxt += " CPGParc.FormaReajuste, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'NN' then 'Parcela Não Indexada' ";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'SF' then 'Parcela Indexada no Faturamento' ";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'SP' then 'Parcela Indexada no Pagamento' ";
                    cmdTxt += "   else 'Parcela Não Indexada' ";
                    cmdTxt += " end as FormaReajusteNome, ";
                    cmdTxt += " coalesce(CPGParc.Indice, '') as Indice, ";
                    cmdTxt += " CPGParc.PercMulta, ";
                    cmdTxt += " CPGParc.Bandeira ";
                    cmdTxt += "   from CPG ";
                    cmdTxt += "        left join CPGParc ";
                    cmdTxt += "               on CPGParc.Codigo = CPG.Codigo ";
                    cmdTxt += "  where CPG.Codigo = @Codigo ";
                    oCmd.CommandText = cmdTxt;
                    // Bound as a parameter from the code the caller put in local.Codigo; SQL
                    // Server's = ignores trailing spaces, so a padded and an unpadded code find
                    // the same row.
                    oCmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    reader = oCmd.ExecuteReader();
                    bool encontrou = false;
                    // Cleared before reading so that calling Ler twice on the same object does not
                    // duplicate instalments, and so a term without instalments ends with an empty
                    // list.
                    local.Parcelas.Clear();
                    while (reader.Read())
                    {
                        // Header fields are reassigned on every joined row. Each row carries the
                        // same header values, so the last write simply repeats the first. Example:
                        // a term with three instalments sets Nome three times to the same text.
                        encontrou = true;
                        local.Codigo = reader["Codigo"].ToString().Trim();
                        local.Nome = reader["Nome"].ToString().Trim();
                        local.Tipo = reader["Tipo"].ToString().Trim();
                        local.TipoNome = reader["TipoNome"].ToString().Trim();
                        // The value goes through ToString and Decimal.Parse, both using the
                        // current culture, so the text round-trips. A NULL header value such as
                        // PercEntrada or ValorMinimo becomes "" and throws.
                        local.PercEntrada = Decimal.Parse(reader["PercEntrada"].ToString());
                        local.NumPrestacoes = Decimal.Parse(reader["NumPrestacoes"].ToString());
                        local.DiaVencPrestacao = Decimal.Parse(reader["DiaVencPrest"].ToString());
                        local.TaxaCredito = Decimal.Parse(reader["TaxaCredito"].ToString());
                        local.XComissao = Decimal.Parse(reader["XComissao"].ToString());
                        local.Status = reader["Status"].ToString().Trim();
                        local.ValorMinimo = Decimal.Parse(reader["ValorMinimo"].ToString());
                        // Tells a real instalment from the empty side of the join. Without an
                        // instalment, CodigoParcela is the coalesced single space, which does not
                        // equal a code accepted by ConsistirCodigo, so no CPGParcela is added for
                        // that row.
                        if (reader["Codigo"].ToString().Equals(reader["CodigoParcela"].ToString()))
                        {
                            CPGParcela cpgParcela = new CPGParcela();
                            cpgParcela.CodCPG = reader["CodigoParcela"].ToString().Trim();
                            cpgParcela.Parcela = reader["Parcela"].ToString().Trim();
                            cpgParcela.FormaContagem = reader["FormaContagem"].ToString().Trim();
                            cpgParcela.FormaContagemNome = reader["FormaContagemNome"].ToString().Trim();
                            cpgParcela.Dias = Decimal.Parse(reader["Dias"].ToString());
                            cpgParcela.Taxa = Decimal.Parse(reader["Taxa"].ToString());
                            cpgParcela.Variacao = Decimal.Parse(reader["Variacao"].ToString());
                            // Natureza, Carteira and Especie are nested objects on CPGParcela.
                            // Only their Codigo is set here, so this line depends on the
                            // CPGParcela constructor having created them.
                            cpgParcela.Natureza.Codigo = reader["Natureza"].ToString().Trim();
                            cpgParcela.Carteira.Codigo = reader["Carteira"].ToString().Trim();
                            cpgParcela.Especie.Codigo = reader["Especie"].ToString().Trim();
                            cpgParcela.DescIncond = Decimal.Parse(reader["DescIncond"].ToString());
                            cpgParcela.TaxaPermanencia = Decimal.Parse(reader["TaxaPermanencia"].ToString());
                            cpgParcela.DiasPermanencia = Decimal.Parse(reader["DiasPermanencia"].ToString());
                            cpgParcela.TaxaAdminist = Decimal.Parse(reader["TaxaAdminist"].ToString());
                            cpgParcela.FormaReajuste = reader["FormaReajuste"].ToString().Trim();
                            cpgParcela.FormaReajusteNome = reader["FormaReajusteNome"].ToString().Trim();
                            cpgParcela.Indice = reader["Indice"].ToString().Trim();
                            cpgParcela.PercMulta = Decimal.Parse(reader["PercMulta"].ToString());
                            // The parsed value is the real DattaFixa of the instalment; Incluir
                            // and Alterar overwrite DataFixa with the current time on every save.
                            cpgParcela.DataFixa = DateTime.Parse(reader["DataFixa"].ToString());
                            cpgParcela.FlagPaga = reader["FlagPaga"].ToString().Trim();
                            cpgParcela.FlagPagaNome = reader["FlagPagaNome"].ToString().Trim();
                            cpgParcela.Bandeira = reader["Bandeira"].ToString().Trim();
                            local.Parcelas.Add(cpgParcela);
                        }
                    }
                    // encontrou is set by any row, so a term with no instalments still counts as
                    // found through the single header row the left join returns.
                    if (!encontrou)
                    {
                        nErro = "Não existe condição de pagamento " + local.Codigo;
                    }
                }
                catch (Exception f)
                {
                    // Only the inner message text is kept and no inner exception is attached, so
                    // callers cannot tell a SQL error from a parse error except by reading the
                    // text.
                    throw new Exception("CPGDAL - Falha na leitura de condição de pagamento. \n" + f.Message);
                }
                finally
                {
                    // The reader is closed first because an open reader keeps the connection busy.
                    // The using block would dispose the connection in any case, and closing it
                    // twice is harmless.
                    if (reader != null) { reader.Close(); }
                    if (oCn != null) { oCn.Close(); }
                }
                return nErro;
            }
        }

        /// <summary>
        /// Existence check used by Incluir, Alterar and Excluir. It returns "" when some CPG row
        /// has this code and the non-empty "Não Existe" text when none does. Callers test only for
        /// emptiness, so "" here means "exists", the reverse of how the validation methods use "".
        /// </summary>
        public static string Consistir(string codigo)
        {
            string strRetorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText =
                      "select count(*) from CPG " +
                      "where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    // SQL Server returns count(*) as int, so the unboxing cast matches the
                    // scalar's type; any count above zero counts as existing.
                    int x = (int)cmd.ExecuteScalar();
                    if (x == 0)
                    {
                        strRetorno = "N" + "ão" + " Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CPGDAL - Falha na consistência rápida de condição de pagamento. \n" + ex.Message);
                }
                finally
                {
                    if (cn != null) { cn.Close(); }
                }
                return strRetorno;
            }
        }

        /// <summary>
        /// Inserts a new term and all its instalments in one transaction and returns "" on success.
        /// Failed validation and an already used code both throw before the write connection opens.
        /// The caller's instalment objects are modified during the insert.
        /// </summary>
        public static string Incluir(CPG cpg)
        {
            // Validation comes first, and its joined messages go into a single exception so the
            // caller sees every failing field at once, one per line.
            string nErro = Consistir(cpg);
            if (!nErro.Equals("")) throw new Exception("CPGDAL - Erros detectados.\n" + nErro);
            // An empty result from the existence check means the code is already stored, hence the
            // throw; this check runs on its own connection before the transaction scope starts.
            if (Consistir(cpg.Codigo).Equals(""))
            {
                throw new Exception("CPGDAL - Já existe a condição.");
            }

            // ReadCommitted is set explicitly because a TransactionScope otherwise uses
            // Serializable. The timeout bounds the whole scope, covering the header, all
            // instalment inserts and the log call.
            TransactionOptions txon = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            // The connection opened inside this scope enlists in its ambient transaction. Nothing
            // written through it commits until Complete runs. LogDAL.Incluir is also called inside
            // the scope before Complete, so an exception from it likewise leaves the inserts
            // uncommitted.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, txon))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string cmdTxt = "";
                            cmdTxt += " insert into CPG ( ";
                            cmdTxt += " Empresa, ";
                            cmdTxt += " Codigo, ";
                            cmdTxt += " Nome, ";
                            cmdTxt += " Tipo, ";
                            cmdTxt += " PercEntrada, ";
                            cmdTxt += " NumPrestacoes, ";
                            cmdTxt += " DiaVencPrest, ";
                            cmdTxt += " TaxaCredito, ";
                            cmdTxt += " XComissao, ";
                            cmdTxt += " Estatus,  ";
                            cmdTxt += " Edicao, ";
                            cmdTxt += " Operador,  ";
                            cmdTxt += " ValorMinimo ";
                            cmdTxt += " ) Values ( ";
                            // Empresa is always stored as '001'. The header XComissao column is
                            // written as the literal '1' rather than from cpg.XComissao, which
                            // this method never reads.
                            cmdTxt += " '001', ";
                            cmdTxt += " @Codigo, ";
                            cmdTxt += " @Nome, ";
                            cmdTxt += " @Tipo, ";
                            cmdTxt += " @PercEntrada, ";
                            cmdTxt += " @NumPrestacoes, ";
                            cmdTxt += " @DiaVencPrest, ";
                            cmdTxt += " @TaxaCredito, ";
                            cmdTxt += " '1', ";
                            cmdTxt += " @Status, ";
                            // Edicao is a text stamp of local time in the yyyyMMddHHmmssff
                            // pattern: 16 characters, year through hundredths of a second. It is
                            // concatenated into the statement instead of being bound as a
                            // parameter.
                            cmdTxt += " '" + String.Format("{0:yyyyMMddHHmmssff}", DateTime.Now) + "', ";
                            cmdTxt += " @Operador, ";
                            cmdTxt += " @ValorMinimo ";
                            cmdTxt += " ) ";
                            cmd.CommandText = cmdTxt;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", cpg.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", cpg.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", cpg.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@PercEntrada", cpg.PercEntrada));
                            cmd.Parameters.Add(new SqlParameter("@NumPrestacoes", cpg.NumPrestacoes));
                            cmd.Parameters.Add(new SqlParameter("@DiaVencPrest", cpg.DiaVencPrestacao));
                            cmd.Parameters.Add(new SqlParameter("@TaxaCredito", cpg.TaxaCredito));
                            cmd.Parameters.Add(new SqlParameter("@Status", cpg.Status));
                            // A missing operator code is sent as "" because a parameter whose
                            // value is C# null is treated by SqlClient as not supplied and the
                            // command would fail.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.Parameters.Add(new SqlParameter("@ValorMinimo", cpg.ValorMinimo));
                            cmd.ExecuteNonQuery();

                            // One insert per list element on the same command. Parameters are
                            // cleared each time so names from the previous statement do not
                            // collide. Every element is inserted, including ones with an empty
                            // Parcela, which Alterar skips.
                            for (int i = 0; i < cpg.Parcelas.Count; i++)
                            {
                                cmdTxt = "";
                                cmdTxt += " insert into CPGParc ( ";
                                cmdTxt += " Empresa, ";
                                cmdTxt += " Codigo, ";
                                cmdTxt += " Parcela, ";
                                cmdTxt += " FormaContagem, ";
                                cmdTxt += " Dias, ";
                                cmdTxt += " Taxa, ";
                                cmdTxt += " Variacao, ";
                                cmdTxt += " DattaFixa, ";
                                cmdTxt += " FlagPaga, ";
                                cmdTxt += " Natureza, ";
                                cmdTxt += " Portador, ";
                                cmdTxt += " Especie, ";
                                cmdTxt += " XComissao, ";
                                cmdTxt += " DescIncond, ";
                                cmdTxt += " TaxaPermanencia, ";
                                cmdTxt += " DiasPermanencia, ";
                                cmdTxt += " TaxaAdminist, ";
                                cmdTxt += " Edicao, ";
                                cmdTxt += " Operador, ";
                                cmdTxt += " FormaReajuste, ";
                                cmdTxt += " Indice, ";
                                cmdTxt += " PercMulta, ";
                                cmdTxt += " Bandeira ";
                                cmdTxt += " ) values ( ";
                                cmdTxt += " '001', ";
                                cmdTxt += " @Codigo, ";
                                cmdTxt += " @Parcela, ";
                                cmdTxt += " @FormaContagem, ";
                                cmdTxt += " @Dias, ";
                                cmdTxt += " @Taxa, ";
                                cmdTxt += " @Variacao, ";
                                cmdTxt += " @DattaFixa, ";
                                cmdTxt += " @FlagPaga, ";
                                cmdTxt += " @Natureza, ";
                                cmdTxt += " @Carteira,  ";
                                cmdTxt += " @Especie,  ";
                                cmdTxt += " @XComissao, ";
                                cmdTxt += " @DescIncond, ";
                                cmdTxt += " @TaxaPermanencia, ";
                                cmdTxt += " @DiasPermanencia, ";
                                cmdTxt += " @TaxaAdminist, ";
                                cmdTxt += " '" + String.Format("{0:yyyyMMddHHmmssff}", DateTime.Now) + "', ";
                                cmdTxt += " @Operador, ";
                                cmdTxt += " @FormaReajuste, ";
                                cmdTxt += " @Indice, ";
                                cmdTxt += " @PercMulta, ";
                                cmdTxt += " @Bandeira ";
                                cmdTxt += " ) ";
                                // These three assignments change the caller's CPGParcela objects
                                // before the insert. DataFixa becomes the current time, XComissao
                                // becomes 1 and DescIncond becomes 0, whatever values they held.
                                // After the call the passed objects show what was stored.
                                cpg.Parcelas[i].DataFixa = DateTime.Now;
                                cpg.Parcelas[i].XComissao = 1;
                                cpg.Parcelas[i].DescIncond = 0;
                                cmd.CommandText = cmdTxt;
                                cmd.Parameters.Clear();
                                // The code comes from each instalment's CodCPG, not from
                                // cpg.Codigo, so the caller must have set CodCPG to the new term's
                                // code. Alterar binds cpg.Codigo instead.
                                cmd.Parameters.Add(new SqlParameter("@Codigo", cpg.Parcelas[i].CodCPG));
                                cmd.Parameters.Add(new SqlParameter("@Parcela", cpg.Parcelas[i].Parcela));
                                cmd.Parameters.Add(new SqlParameter("@FormaContagem", cpg.Parcelas[i].FormaContagem));
                                cmd.Parameters.Add(new SqlParameter("@Dias", cpg.Parcelas[i].Dias));
                                cmd.Parameters.Add(new SqlParameter("@Taxa", cpg.Parcelas[i].Taxa));
                                cmd.Parameters.Add(new SqlParameter("@Variacao", cpg.Parcelas[i].Variacao));
                                cmd.Parameters.Add(new SqlParameter("@DattaFixa", cpg.Parcelas[i].DataFixa));
                                cmd.Parameters.Add(new SqlParameter("@FlagPaga", cpg.Parcelas[i].FlagPaga));
                                cmd.Parameters.Add(new SqlParameter("@Natureza", cpg.Parcelas[i].Natureza.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Carteira", cpg.Parcelas[i].Carteira.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Especie", cpg.Parcelas[i].Especie.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@XComissao", cpg.Parcelas[i].XComissao));
                                cmd.Parameters.Add(new SqlParameter("@DescIncond", cpg.Parcelas[i].DescIncond));
                                cmd.Parameters.Add(new SqlParameter("@TaxaPermanencia", cpg.Parcelas[i].TaxaPermanencia));
                                cmd.Parameters.Add(new SqlParameter("@DiasPermanencia", cpg.Parcelas[i].DiasPermanencia));
                                cmd.Parameters.Add(new SqlParameter("@TaxaAdminist", cpg.Parcelas[i].TaxaAdminist));
                                cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                                cmd.Parameters.Add(new SqlParameter("@FormaReajuste", cpg.Parcelas[i].FormaReajuste));
                                cmd.Parameters.Add(new SqlParameter("@Indice", cpg.Parcelas[i].Indice));
                                cmd.Parameters.Add(new SqlParameter("@PercMulta", cpg.Parcelas[i].PercMulta));
                                cmd.Parameters.Add(new SqlParameter("@Bandeira", cpg.Parcelas[i].Bandeira));
                                cmd.ExecuteNonQuery();
                            }
                            LogDAL.Incluir(Comum.CodOperador, "CPG", cpg.Codigo, "INCL", cpg.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            // The catch sits inside the scope's using block, so the rethrow leaves
                            // the scope without Complete having run. Disposing the scope then
                            // rolls back the header and any instalments already inserted.
                            throw new Exception("CPGDAL - Falha na inclusão de condição de pagamento. \n" + ex.Message);
                        }
                        // Reached only after Complete; the validation result was necessarily "" to
                        // get here, so the literal matches it.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Replaces an existing term in one transaction. It updates the header, deletes every
        /// CPGParc row of the code, then inserts the instalments from cpg. The stored set ends up
        /// exactly as the list, minus entries whose Parcela is empty. Validation and the existence
        /// check run first, outside the scope.
        /// </summary>
        public static string Alterar(CPG cpg)
        {
            string nErro = Consistir(cpg);
            if (!nErro.Equals("")) throw new Exception("CPGDAL - Erros detectados.\n" + nErro);
            // A non-empty existence result means no row has this code, so there is nothing to
            // update.
            if (!Consistir(cpg.Codigo).Equals(""))
            {
                throw new Exception("CPGDAL - Não existe a condição.");
            }

            string msgControle = "";
            TransactionOptions txon = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, txon))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string cmdTxt = "";
                            // The update leaves Empresa, XComissao and Codigo untouched. Codigo is
                            // only the key in the where clause, so a term cannot change its code
                            // through this method.
                            cmdTxt += " update CPG  set ";
                            cmdTxt += " Nome = @Nome, ";
                            cmdTxt += " Tipo = @Tipo, ";
                            cmdTxt += " PercEntrada = @PercEntrada, ";
                            cmdTxt += " NumPrestacoes = @NumPrestacoes, ";
                            cmdTxt += " DiaVencPrest = @DiaVencPrest, ";
                            cmdTxt += " TaxaCredito = @TaxaCredito, ";
                            cmdTxt += " Estatus = @Status, ";
                            cmdTxt += " ValorMinimo = @ValorMinimo, ";
                            cmdTxt += " Edicao = '" + String.Format("{0:yyyyMMddHHmmssff}", DateTime.Now) + "', ";
                            cmdTxt += " Operador = @Operador ";
                            cmdTxt += " where Codigo = @Codigo ";
                            cmd.CommandText = cmdTxt;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", cpg.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", cpg.Nome));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", cpg.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@PercEntrada", cpg.PercEntrada));
                            cmd.Parameters.Add(new SqlParameter("@NumPrestacoes", cpg.NumPrestacoes));
                            cmd.Parameters.Add(new SqlParameter("@DiaVencPrest", cpg.DiaVencPrestacao));
                            cmd.Parameters.Add(new SqlParameter("@TaxaCredito", cpg.TaxaCredito));
                            cmd.Parameters.Add(new SqlParameter("@Status", cpg.Status));
                            cmd.Parameters.Add(new SqlParameter("@ValorMinimo", cpg.ValorMinimo));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.ExecuteNonQuery();

                            cmd.Parameters.Clear();
                            // The existing instalments are deleted and the list reinserted rather
                            // than matched one by one. Entries removed from the list disappear,
                            // and every remaining instalment gets a fresh Edicao. If any insert
                            // fails, the update and this delete roll back with it.
                            cmd.CommandText = " delete from CPGParc " +
                                              " where CPGParc.Codigo = @Codex ";
                            cmd.Parameters.Add(new SqlParameter("@Codex", cpg.Codigo));
                            cmd.ExecuteNonQuery();

                            cmd.Parameters.Clear();
                            for (int i = 0; i < cpg.Parcelas.Count; i++)
                            {
                                // Blank entries are skipped, so a caller can leave an empty row in
                                // the list without storing it. They still went through
                                // ConsistirParcelas during validation.
                                if (cpg.Parcelas[i].Parcela.Equals("")) { continue; }
                                cmdTxt = "";
                                cmdTxt += " insert into CPGParc ( ";
                                cmdTxt += " Empresa,  ";
                                cmdTxt += " Codigo,  ";
                                cmdTxt += " Parcela, ";
                                cmdTxt += " FormaContagem, ";
                                cmdTxt += " Dias, ";
                                cmdTxt += " Taxa, ";
                                cmdTxt += " Variacao, ";
                                cmdTxt += " DattaFixa, ";
                                cmdTxt += " FlagPaga, ";
                                cmdTxt += " Natureza, ";
                                cmdTxt += " Portador, ";
                                cmdTxt += " Especie,  ";
                                cmdTxt += " XComissao, ";
                                cmdTxt += " DescIncond, ";
                                cmdTxt += " TaxaPermanencia,  ";
                                cmdTxt += " DiasPermanencia,  ";
                                cmdTxt += " TaxaAdminist,  ";
                                cmdTxt += " Edicao, ";
                                cmdTxt += " Operador, ";
                                cmdTxt += " FormaReajuste, ";
                                cmdTxt += " Indice, ";
                                cmdTxt += " PercMulta, ";
                                cmdTxt += " Bandeira ";
                                cmdTxt += " ) values ( ";
                                cmdTxt += " '001', ";
                                // Bound from cpg.Codigo, so every reinserted instalment belongs to
                                // the term being updated whatever its CodCPG holds.
                                cmdTxt += " @Codalt, ";
                                cmdTxt += " @Parcela, ";
                                cmdTxt += " @FormaContagem, ";
                                cmdTxt += " @Dias, ";
                                cmdTxt += " @Taxa, ";
                                cmdTxt += " @Variacao,  ";
                                cmdTxt += " @DattaFixa, ";
                                cmdTxt += " @FlagPaga, ";
                                cmdTxt += " @Natureza, ";
                                cmdTxt += " @Carteira, ";
                                cmdTxt += " @Especie, ";
                                cmdTxt += " @XComissao, ";
                                cmdTxt += " @DescIncond,  ";
                                cmdTxt += " @TaxaPermanencia, ";
                                cmdTxt += " @DiasPermanencia, ";
                                cmdTxt += " @TaxaAdminist, ";
                                cmdTxt += " '" + String.Format("{0:yyyyMMddHHmmssff}", DateTime.Now) + "', ";
                                cmdTxt += " @Operador, ";
                                cmdTxt += " @FormaReajuste, ";
                                cmdTxt += " @Indice, ";
                                cmdTxt += " @PercMulta, ";
                                cmdTxt += " @Bandeira ";
                                cmdTxt += " ) ";
                                // Same overwrite as in Incluir: the caller's objects end with the
                                // current time, XComissao 1 and DescIncond 0.
                                cpg.Parcelas[i].DataFixa = DateTime.Now;
                                cpg.Parcelas[i].XComissao = 1;
                                cpg.Parcelas[i].DescIncond = 0;
                                msgControle = cpg.Parcelas[i].Parcela + " " + cpg.Parcelas[i].FormaContagem + " " + i.ToString();
                                cmd.CommandText = cmdTxt;
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SqlParameter("@Codalt", cpg.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Parcela", cpg.Parcelas[i].Parcela));
                                cmd.Parameters.Add(new SqlParameter("@FormaContagem", cpg.Parcelas[i].FormaContagem));
                                cmd.Parameters.Add(new SqlParameter("@Dias", cpg.Parcelas[i].Dias));
                                cmd.Parameters.Add(new SqlParameter("@Taxa", cpg.Parcelas[i].Taxa));
                                cmd.Parameters.Add(new SqlParameter("@Variacao", cpg.Parcelas[i].Variacao));
                                cmd.Parameters.Add(new SqlParameter("@DattaFixa", cpg.Parcelas[i].DataFixa));
                                cmd.Parameters.Add(new SqlParameter("@FlagPaga", cpg.Parcelas[i].FlagPaga));
                                cmd.Parameters.Add(new SqlParameter("@Natureza", cpg.Parcelas[i].Natureza.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Carteira", cpg.Parcelas[i].Carteira.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Especie", cpg.Parcelas[i].Especie.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@XComissao", cpg.Parcelas[i].XComissao));
                                cmd.Parameters.Add(new SqlParameter("@DescIncond", cpg.Parcelas[i].DescIncond));
                                cmd.Parameters.Add(new SqlParameter("@TaxaPermanencia", cpg.Parcelas[i].TaxaPermanencia));
                                cmd.Parameters.Add(new SqlParameter("@DiasPermanencia", cpg.Parcelas[i].DiasPermanencia));
                                cmd.Parameters.Add(new SqlParameter("@TaxaAdminist", cpg.Parcelas[i].TaxaAdminist));
                                cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                                cmd.Parameters.Add(new SqlParameter("@FormaReajuste", cpg.Parcelas[i].FormaReajuste));
                                cmd.Parameters.Add(new SqlParameter("@Indice", cpg.Parcelas[i].Indice));
                                cmd.Parameters.Add(new SqlParameter("@PercMulta", cpg.Parcelas[i].PercMulta));
                                cmd.Parameters.Add(new SqlParameter("@Bandeira", cpg.Parcelas[i].Bandeira));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            // Written inside the scope before Complete, so a failure here leaves
                            // the update, delete and inserts uncommitted.
                            LogDAL.Incluir(Comum.CodOperador, "CPG", cpg.Codigo, "ALTE", cpg.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CPGDAL - Falha na alteração de condição de pagamento. \n" + ex.Message);
                        }
                        // nErro is "" at this point because any non-empty validation result threw
                        // before the transaction started.
                        return nErro;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a term and its instalments in one transaction after confirming the code exists.
        /// Unlike Incluir and Alterar it runs no field validation, so only cpg.Codigo is read.
        /// </summary>
        public static string Excluir(CPG cpg)
        {
            string strRetorno = "";
            // A non-empty existence result means the code is not stored, so there is nothing to
            // delete and the method throws instead of silently succeeding.
            if (!Consistir(cpg.Codigo).Equals(""))
            {
                throw new Exception("CPGDAL - Não existe a condição.");
            }
            TransactionOptions txon = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, txon))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Instalments go first, so no CPGParc row is left referring to a code
                            // whose header has been removed. Both deletes commit or roll back
                            // together.
                            cmd.CommandText = " delete from CPGParc where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", cpg.Codigo));
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from CPG where Codigo = @Codigo ";
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", cpg.Codigo));
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "CPG", cpg.Codigo, "EXCL", cpg.Codigo);
                            ts.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CPGDAL - Falha na exclusão de condição de pagamento. \n" + ex.Message);
                        }
                        return strRetorno;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the header validators and then ConsistirParcelas for each instalment, concatenating
        /// the results. Each piece is "" or a message ending in a newline, so "" means the object
        /// passed and anything else lists every failure, one per line. XComissao is not checked. A
        /// null code makes Regex.IsMatch throw ArgumentNullException, which is wrapped here.
        /// </summary>
        public static string Consistir(CPG cpg)
        {
            string strRetorno = "";
            try
            {
                // Plain assignment starts the string; every later check appends, so one failing
                // field does not stop the others from being reported.
                strRetorno = ConsistirCodigo(cpg.Codigo);
                strRetorno += ConsistirTipo(cpg.Tipo);
                strRetorno += ConsistirNome(cpg.Nome);
                strRetorno += ConsistirStatus(cpg.Status);
                // The Util checks take text, so numbers are formatted with decimal.ToString() in
                // the current culture before checking. Example: 12.5m becomes "12.5" or "12,5"
                // depending on the culture's decimal separator.
                strRetorno += ConsistirValorMinimo(cpg.ValorMinimo.ToString());
                strRetorno += ConsistirPercEntrada(cpg.PercEntrada.ToString());
                strRetorno += ConsistirNumPrest(cpg.NumPrestacoes.ToString());
                strRetorno += ConsistirDiaVencPrest(cpg.DiaVencPrestacao.ToString());
                strRetorno += ConsistirTaxaCredito(cpg.TaxaCredito.ToString());
                for (int i = 0; i < cpg.Parcelas.Count; i++)
                {
                    strRetorno += ConsistirParcelas(cpg.Parcelas[i]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("CPGDAL - Falha na consistência de condição de pagamento. \n" + ex.Message);
            }
            return strRetorno;
        }
        /// <summary>
        /// Validates one instalment by appending the result of one check per field. XComissao,
        /// DescIncond and DataFixa are not checked, and Incluir and Alterar overwrite those three
        /// anyway. A bad instalment adds its messages to the term's overall result.
        /// </summary>
        public static string ConsistirParcelas(CPGParcela parc)
        {
            string strRetorno = "";
            try
            {
                strRetorno += ConsistirParcela(parc.Parcela);
                strRetorno += ConsistirFormaContagem(parc.FormaContagem);
                strRetorno += ConsistirDias(parc.Dias.ToString());
                strRetorno += ConsistirTaxa(parc.Taxa.ToString());
                strRetorno += ConsistirVariacao(parc.Variacao.ToString());
                strRetorno += ConsistirFlagPaga(parc.FlagPaga);
                // Natureza, Carteira and Especie are validated by their own DAL classes' Consistir
                // methods, using only the nested objects' Codigo.
                strRetorno += ConsistirNatureza(parc.Natureza.Codigo);
                strRetorno += ConsistirCarteira(parc.Carteira.Codigo);
                strRetorno += ConsistirEspecie(parc.Especie.Codigo);
                strRetorno += ConsistirTaxaPermanencia(parc.TaxaPermanencia.ToString());
                strRetorno += ConsistirDiasPermanencia(parc.DiasPermanencia.ToString());
                strRetorno += ConsistirTaxaAdminist(parc.TaxaAdminist.ToString());
                strRetorno += ConsistirFormaReajuste(parc.FormaReajuste);
                strRetorno += ConsistirIndice(parc.Indice);
                strRetorno += ConsistirMulta(parc.PercMulta.ToString());
                strRetorno += ConsistirBandeira(parc.Bandeira);
            }
            catch (Exception ex)
            {
                throw new Exception("CPGDAL - Falha na consistência de parcela de condição de pagamento. \n" + ex.Message);
            }
            return strRetorno;
        }

        /// <summary>
        /// Accepts one to three characters, each a digit or an uppercase ASCII letter; the
        /// parentheses only group. Example: "A1" and "007" pass; "a1", "ABCD" and "" fail. The
        /// message includes the rejected code.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string strRetorno = "";
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,3}$)"))
            {
                strRetorno = "C" + "ódigo inválido. " + codigo + Environment.NewLine;
            }
            return strRetorno;
        }

        /// <summary>
        /// Delegates to Util.ConsistirAlfa with 24. Any non-empty reply is replaced by this class's
        /// own message, so the Util wording never reaches the caller. All the wrappers below follow
        /// this pattern with different helpers and arguments.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string strRetorno = Servico.Util.ConsistirAlfa(x, 24);
            if (!strRetorno.Equals("")) strRetorno = "Nome inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirTipo(string x)
        {
            // The accepted values come from CPG.TiposValidos through ConsistirFaixa. The message
            // starts with a space and no period, unlike most siblings.
            string strRetorno = Servico.Util.ConsistirFaixa(x, CPG.TiposValidos);
            if (!strRetorno.Equals("")) strRetorno = " Tipo inválido " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirStatus(string x)
        {
            // The accepted set is CPG.StatussValidos, checked the same way as Tipo.
            string strRetorno = Servico.Util.ConsistirFaixa(x, CPG.StatussValidos);
            if (!strRetorno.Equals("")) strRetorno = " Status inválido " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirValorMinimo(string x)
        {
            // ConsistirNum receives the text followed by 2, zero and 99999999. The numeric
            // wrappers differ only in these three arguments and in their message.
            string strRetorno = Servico.Util.ConsistirNum(x, 2, Decimal.Zero, 99999999);
            if (!strRetorno.Equals("")) strRetorno = "Valor Mínimo inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirPercEntrada(string x)
        {
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Percentual de Entrada inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirNumPrest(string x)
        {
            // Passes 0, zero and 9999 after the text.
            string strRetorno = Servico.Util.ConsistirNum(x, 0, Decimal.Zero, 9999);
            if (!strRetorno.Equals("")) strRetorno = "Número de Prestações inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirDiaVencPrest(string x)
        {
            // Passes one rather than zero as the third argument and 31 as the fourth; it is the
            // only numeric check here with one as that argument.
            string strRetorno = Servico.Util.ConsistirNum(x, 0, Decimal.One, 31);
            if (!strRetorno.Equals("")) strRetorno = "Dia do Vencimento inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirTaxaCredito(string x)
        {
            // Passes 4, zero and 9999, a larger fourth argument than the other rate checks, which
            // pass 100.
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 9999);
            if (!strRetorno.Equals("")) strRetorno = "Taxa de Crédito inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirParcela(string x)
        {
            // Uses ConsistirAlfa with 3, so an instalment label goes through the same helper as
            // the term name with a smaller argument.
            string strRetorno = Servico.Util.ConsistirAlfa(x, 3);
            if (!strRetorno.Equals("")) strRetorno = "Parcela inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirTaxa(string x)
        {
            // Passes 0.0001 as the third argument where the other four-place checks pass zero.
            string strRetorno = Servico.Util.ConsistirNum(x, 4, 0.0001M, 100);
            if (!strRetorno.Equals("")) strRetorno = "Taxa para divisão das parcelas inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirFormaContagem(string x)
        {
            // The accepted set is CPGParcela.FormasContagemValidas; Ler's CASE maps unknown stored
            // codes to 'EM', but values set in memory are only checked here.
            string strRetorno = Servico.Util.ConsistirFaixa(x, CPGParcela.FormasContagemValidas);
            if (!strRetorno.Equals("")) strRetorno = "Forma de contagem inválida " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirDias(string x)
        {
            // Passes 0, zero and 10000 after the text.
            string strRetorno = Servico.Util.ConsistirNum(x, 0, Decimal.Zero, 10000);
            if (!strRetorno.Equals("")) strRetorno = "Dias inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirVariacao(string x)
        {
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Variação do valor inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirFlagPaga(string x)
        {
            // The accepted set is CPGParcela.FlagPagasValidos.
            string strRetorno = Servico.Util.ConsistirFaixa(x, CPGParcela.FlagPagasValidos);
            if (!strRetorno.Equals("")) strRetorno = "Indicador de parcela paga inválido " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirNatureza(string x)
        {
            string strRetorno = "";
            // Any non-empty reply from NaturezaDAL.Consistir counts as a failure, so the actual
            // rule lives in that class.
            strRetorno = NaturezaDAL.Consistir(x);
            if (!strRetorno.Equals("")) strRetorno = "Natureza inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirEspecie(string x)
        {
            string strRetorno = "";
            // Any non-empty reply from EspecieDAL.Consistir counts as a failure.
            strRetorno = EspecieDAL.Consistir(x);
            if (!strRetorno.Equals("")) strRetorno = "Espécie inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirCarteira(string x)
        {
            string strRetorno = "";
            // Any non-empty reply from CarteiraDAL.Consistir counts as a failure. The value
            // validated is the one stored in the Portador column.
            strRetorno = CarteiraDAL.Consistir(x);
            if (!strRetorno.Equals("")) strRetorno = "Carteira inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirTaxaPermanencia(string x)
        {
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Taxa de Permanência inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirDiasPermanencia(string x)
        {
            // Passes 0, zero and 100 after the text.
            string strRetorno = Servico.Util.ConsistirNum(x, 0, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Dias de Permanência inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirTaxaAdminist(string x)
        {
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Taxa Administrativa inválida. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirFormaReajuste(string x)
        {
            // The accepted set is CPGParcela.FormasReajusteValidas.
            string strRetorno = Servico.Util.ConsistirFaixa(x, CPGParcela.FormasReajusteValidas);
            if (!strRetorno.Equals("")) strRetorno = " Forma de reajuste inválida " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirIndice(string x)
        {
            // Uses the ConsistirAlfaBranco helper with 6 instead of ConsistirAlfa; Bandeira uses
            // the same helper with 18.
            string strRetorno = Servico.Util.ConsistirAlfaBranco(x, 6);
            if (!strRetorno.Equals("")) strRetorno = "Índice inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirMulta(string x)
        {
            string strRetorno = Servico.Util.ConsistirNum(x, 4, Decimal.Zero, 100);
            if (!strRetorno.Equals("")) strRetorno = "Percentual de multa inválido. " + x + Environment.NewLine;
            return strRetorno;
        }
        public static string ConsistirBandeira(string x)
        {
            string strRetorno = Servico.Util.ConsistirAlfaBranco(x, 18);
            if (!strRetorno.Equals("")) strRetorno = " Bandeira inválida. " + x + Environment.NewLine;
            return strRetorno;
        }

        /// <summary>
        /// Loads every term with its instalments in one query ordered by code and groups the flat
        /// rows into one CPG per code. An empty CPG table yields an empty list. Failures are
        /// wrapped like those in Ler.
        /// </summary>
        public static IList<CPG> GetTable()
        {
            string recebeu = "";
            string nAntes = "";
            // The first group's object is created before the loop. Each later group gets a new one
            // only after the previous one has been added to the list.
            CPG local = new CPG();
            IList<CPG> table = new List<CPG>();
            SqlDataReader reader = null;
            using (SqlConnection oCn = new SqlConnection(Parametro.Conexao))
            {
                oCn.Open();
                SqlCommand oCmd = oCn.CreateCommand();
                oCmd.Connection = oCn;
                try
                {

                    string cmdTxt = "";
                    cmdTxt += " select ";
                    cmdTxt += " CPG.Codigo, ";
                    cmdTxt += " CPG.Nome, ";
                    cmdTxt += " CPG.Tipo, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPG.Tipo = 'P' then 'Parcelada' ";
                    cmdTxt += "   when CPG.Tipo = 'C' then 'Crediário' ";
                    cmdTxt += "   when CPG.Tipo = 'L' then 'Livre de Débito' ";
                    cmdTxt += "   else 'Parcelada' ";
                    cmdTxt += " end as TipoNome, ";
                    cmdTxt += " CPG.PercEntrada, ";
                    cmdTxt += " CPG.NumPrestacoes, ";
                    cmdTxt += " CPG.DiaVencPrest, ";
                    cmdTxt += " coalesce(CPG.TaxaCredito, 0) as TaxaCredito, ";
                    cmdTxt += " CPG.XComissao, ";
                    cmdTxt += " CPG.Estatus as Status, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPG.Estatus = 'A' then 'Ativa' ";
                    cmdTxt += "   when CPG.Estatus = 'I' then 'Inativa' ";
                    cmdTxt += "   else 'Ativa' ";
                    cmdTxt += " end as StatusNome, ";
                    cmdTxt += " CPG.ValorMinimo, ";
                    cmdTxt += " coalesce(CPGParc.Codigo, ' ') as CodigoParcela, ";
                    cmdTxt += " coalesce(CPGParc.Parcela, ' ') as Parcela, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaContagem = 'EM' then 'EM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'IM' then 'IM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FM' then 'FM' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FQ' then 'FQ' ";
                    cmdTxt += "   else 'EM' ";
                    cmdTxt += " end as FormaContagem, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaContagem = 'EM' then 'Dias da Emissão' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'IM' then 'Dias do Início do Mês' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FM' then 'Dias Fora do Mês' ";
                    cmdTxt += "   when CPGParc.FormaContagem = 'FQ' then 'Dias Fora da Quinzena' ";
                    cmdTxt += "   else 'Dias da Emissão' ";
                    cmdTxt += " end as FormaContagemNome, ";
                    cmdTxt += " coalesce(CPGParc.Dias, 0) as Dias, ";
                    cmdTxt += " coalesce(CPGParc.Taxa, 0) as Taxa, ";
                    cmdTxt += " coalesce(CPGParc.Variacao, 0) as Variacao, ";
                    cmdTxt += " coalesce(CPGParc.DattaFixa, '1900-01-01') as DataFixa, ";
                    cmdTxt += " coalesce(CPGParc.FlagPaga, 'N') as FlagPaga, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FlagPaga = 'S' then 'Sim' ";
                    cmdTxt += "   when CPGParc.FlagPaga = 'N' then 'Não' ";
                    cmdTxt += "   else 'Não' ";
                    cmdTxt += " end as FlagPagaNome, ";
                    cmdTxt += " CPGParc.Natureza, ";
                    cmdTxt += " CPGParc.Portador as Carteira, ";
                    cmdTxt += " CPGParc.Especie, ";
                    cmdTxt += " CPGParc.XComissao, ";
                    cmdTxt += " CPGParc.DescIncond, ";
                    cmdTxt += " CPGParc.TaxaPermanencia, ";
                    cmdTxt += " CPGParc.DiasPermanencia, ";
                    cmdTxt += " CPGParc.TaxaAdminist, ";
                    cmdTxt += " CPGParc.FormaReajuste, ";
                    cmdTxt += " case";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'NN' then 'Parcela Não Indexada' ";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'SF' then 'Parcela Indexada no Faturamento' ";
                    cmdTxt += "   when CPGParc.FormaReajuste = 'SP' then 'Parcela Indexada no Pagamento' ";
                    cmdTxt += "   else 'Parcela Não Indexada' ";
                    cmdTxt += " end as FormaReajusteNome, ";
                    cmdTxt += " coalesce(CPGParc.Indice, '') as Indice, ";
                    cmdTxt += " CPGParc.PercMulta, ";
                    cmdTxt += " CPGParc.Bandeira ";
                    cmdTxt += "   from CPG ";
                    cmdTxt += "        left join CPGParc ";
                    cmdTxt += "               on CPGParc.Codigo = CPG.Codigo ";
                    cmdTxt += "  order by CPG.Codigo ";
                    oCmd.CommandText = cmdTxt;
                    reader = oCmd.ExecuteReader();
                    while (reader.Read())
                    {
                        recebeu = reader["Codigo"].ToString().Trim();
                        // Rows are ordered by Codigo, so the joined rows of one term arrive
                        // together and grouping by a change of Codigo keeps each term in a
                        // single entry with all its instalments.
                        if (!recebeu.Trim().Equals(nAntes.Trim()))
                        {
                            // nAntes is "" only before the first row, so no empty CPG is added
                            // when the first code is seen.
                            if (!nAntes.Equals(""))
                            {
                                table.Add(local);
                                local = new CPG();
                            }
                        }
                        nAntes = recebeu.Trim();
                        // Unlike Ler, the header and instalment text values are stored without
                        // Trim, so they keep any padding the database returns.
                        local.Codigo = reader["Codigo"].ToString();
                        local.Nome = reader["Nome"].ToString();
                        local.Tipo = reader["Tipo"].ToString();
                        local.TipoNome = reader["TipoNome"].ToString();
                        local.PercEntrada = Decimal.Parse(reader["PercEntrada"].ToString());
                        local.NumPrestacoes = Decimal.Parse(reader["NumPrestacoes"].ToString());
                        local.DiaVencPrestacao = Decimal.Parse(reader["DiaVencPrest"].ToString());
                        local.TaxaCredito = Decimal.Parse(reader["TaxaCredito"].ToString());
                        local.XComissao = Decimal.Parse(reader["XComissao"].ToString());
                        local.Status = reader["Status"].ToString();
                        local.ValorMinimo = Decimal.Parse(reader["ValorMinimo"].ToString());
                        if (reader["Codigo"].ToString().Equals(reader["CodigoParcela"].ToString()))
                        {
                            // This loop copies fewer instalment fields than Ler. Variacao,
                            // Natureza, Carteira, Especie and the instalment XComissao are not
                            // read, so they keep whatever CPGParcela starts with.
                            CPGParcela cpgParcela = new CPGParcela();
                            cpgParcela.CodCPG = reader["CodigoParcela"].ToString();
                            cpgParcela.Parcela = reader["Parcela"].ToString();
                            cpgParcela.FormaContagem = reader["FormaContagem"].ToString();
                            cpgParcela.FormaContagemNome = reader["FormaContagemNome"].ToString();
                            cpgParcela.Dias = Decimal.Parse(reader["Dias"].ToString());
                            cpgParcela.Taxa = Decimal.Parse(reader["Taxa"].ToString());
                            cpgParcela.DescIncond = Decimal.Parse(reader["DescIncond"].ToString());
                            cpgParcela.TaxaPermanencia = Decimal.Parse(reader["TaxaPermanencia"].ToString());
                            cpgParcela.DiasPermanencia = Decimal.Parse(reader["DiasPermanencia"].ToString());
                            cpgParcela.TaxaAdminist = Decimal.Parse(reader["TaxaAdminist"].ToString());
                            cpgParcela.FormaReajuste = reader["FormaReajuste"].ToString();
                            cpgParcela.FormaReajusteNome = reader["FormaReajusteNome"].ToString();
                            cpgParcela.Indice = reader["Indice"].ToString();
                            cpgParcela.PercMulta = Decimal.Parse(reader["PercMulta"].ToString());
                            cpgParcela.DataFixa = DateTime.Parse(reader["DataFixa"].ToString());
                            cpgParcela.FlagPaga = reader["FlagPaga"].ToString();
                            cpgParcela.FlagPagaNome = reader["FlagPagaNome"].ToString();
                            cpgParcela.Bandeira = reader["Bandeira"].ToString();
                            local.Parcelas.Add(cpgParcela);
                        }
                    }
                    // The last group is never followed by a change of code inside the loop, so it
                    // is added here. The check keeps an empty result set from producing a blank
                    // CPG.
                    if (!nAntes.Equals(""))
                    {
                        table.Add(local);
                        nAntes = local.Codigo.Trim();
                    }
                }
                catch (Exception f)
                {
                    throw new Exception("CPGDAL - Falha na coleta de CPGs. \n" + f.Message);
                }
                finally
                {
                    if (reader != null) { reader.Close(); }
                    if (oCn != null) { oCn.Close(); }
                }
                return table;
            }
        }

        /// <summary>
        /// Returns a DataSet filled by PesquisaDAL.Pesquisar with Nome and Codigo, Nome listed
        /// first, trailing blanks removed by rtrim and rows ordered by code.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet table = new DataSet();
            PesquisaDAL.Pesquisar(
                " select " +
                "   rtrim(Nome) as Nome, " +
                "   rtrim(Codigo) as Codigo " +
                " from CPG " +
                " order by Codigo ", table);
            return table;
        }
        /// <summary>
        /// Only builds SQL text; nothing runs here. The Tipo column it yields is the display label
        /// from the same CASE as Ler, not the stored code.
        /// </summary>
        public static string GetQueryF1()
        {
            return " select " +
                   " CPG.Codigo, " +
                   " CPG.Nome, " +
                   " case " +
                   "  when CPG.Tipo = 'P' then 'Parcelada' " +
                   "   when CPG.Tipo = 'C' then 'Crediário' " +
                   "   when CPG.Tipo = 'L' then 'Livre de Débito' " +
                   "   else 'Parcelada' " +
                   " end as Tipo " +
                   " from CPG " +
                   "  order by CPG.Codigo ";
        }
        /// <summary>
        /// Instance members returning fixed values: a simple code and name query, the numbers 230
        /// and 300, the string "!" and the title text. A caller needs a CPGDAL object to use them.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from CPG "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Condições de Pagamento"; }
    }
}
