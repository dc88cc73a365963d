/*
 * Reads, validates, inserts, updates and deletes rows of the Especies table (payment kinds) on SQL
 * Server. Every data method opens its own SqlConnection from Parametro.Conexao and wraps database
 * errors in an Exception whose message starts with "EspecieDAL - ". Incluir and Alterar first run
 * the field checks in Consistir(Especie), then an existence check through Consistir(string), and
 * only then open a TransactionScope for the write plus a LogDAL entry. Excluir does only the
 * existence check. The remaining static members return a combo DataSet, a listing query and fixed
 * names used by the rest of the program.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Modelo.Cadastro;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class EspecieDAL
    {
        /// <summary>
        /// Loads the row whose Codigo equals local.Codigo into the same object and returns "" when
        /// a row was read. Otherwise it returns a "Não existe espécie" message with the code, and
        /// the fields of local keep their previous values. cn.Open runs before the try, so a
        /// failure to connect reaches the caller without the "Falha na leitura" prefix.
        /// </summary>
        public static string Ler(Especie local)
        {
            string retorno = "";
            SqlDataReader dados = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;

                try
                {
                    string strSql = "";
                    strSql += " select top 1 ";
                    strSql += " Codigo, ";
                    strSql += " Tipo, ";
                    // Turns the one-character Tipo code into a display label, so the reader
                    // returns both the raw code and TipoNome. Any code not listed here, for
                    // example 'O', comes back as 'Outros'.
                    strSql += " case";
                    strSql += "   when Tipo = 'C' then 'Cheque' ";
                    strSql += "   when Tipo = '$' then 'Dinheiro' ";
                    strSql += "   when Tipo = 'R' then 'Cartão de Crédito' ";
                    strSql += "   when Tipo = 'B' then 'Cartão de Débito' ";
                    strSql += "   when Tipo = 'D' then 'Duplicata / Boleto' ";
                    strSql += "   when Tipo = 'P' then 'Promissória' ";
                    strSql += "   when Tipo = 'K' then 'Carnet' ";
                    strSql += "   when Tipo = 'V' then 'Convênio' ";
                    strSql += "   else 'Outros' ";
                    strSql += " end as TipoNome, ";

                    strSql += " Nome, ";
                    strSql += " EndTef, ";
                    strSql += " PermitePrazo, ";
                    // Each S/N flag is returned twice: raw for editing and as a Sim/Não label. Any
                    // value other than 'S', including NULL, gives 'Não'.
                    strSql += " case";
                    strSql += "   when PermitePrazo = 'S' then 'Sim'";
                    strSql += " else  'Não' ";
                    strSql += " end as PermitePrazoNome, ";
                    strSql += " FlagCaixa, ";
                    strSql += " case";
                    strSql += "   when FlagCaixa = 'S' then 'Sim'";
                    strSql += " else  'Não' ";
                    strSql += " end as FlagCaixaNome, ";

                    strSql += " FlagPDV,  ";
                    strSql += " case";
                    strSql += "   when FlagPDV = 'S' then 'Sim'";
                    strSql += " else  'Não' ";
                    strSql += " end as FlagPDVNome ";

                    strSql += "   from Especies ";
                    strSql += "  where Codigo = @Codigo ";

                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    dados = cmd.ExecuteReader();
                    bool resultado = false;
                    // The query uses top 1, so the loop body runs at most once; resultado records
                    // whether that happened. Codigo is reread from the row, so local.Codigo takes
                    // the value stored in the database.
                    while (dados.Read())
                    {
                        resultado = true;
                        local.Codigo = dados["Codigo"].ToString();
                        local.Tipo = dados["Tipo"].ToString();
                        local.TipoNome = dados["TipoNome"].ToString();
                        local.Nome = dados["Nome"].ToString();
                        local.EndTef = dados["EndTef"].ToString();
                        local.PermitePrazo = dados["PermitePrazo"].ToString();
                        local.PermitePrazoNome = dados["PermitePrazoNome"].ToString();
                        local.FlagCaixa = dados["FlagCaixa"].ToString();
                        local.FlagCaixaNome = dados["FlagCaixaNome"].ToString();

                        local.FlagPDV = dados["FlagPDV"].ToString();
                        local.FlagPDVNome = dados["FlagPDVNome"].ToString();
                    }
                    if (resultado == false)
                    {
                        retorno = "Não existe espécie " + local.Codigo;
                    }
                }
                catch (System.Exception error)
                {
                    throw new System.Exception("EspecieDAL - Falha na leitura. \n" + error.Message);
                }
                finally
                {
                    if (dados != null)
                        dados.Close();
                    if (cn != null)
                        cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Quick existence check with inverted meaning: it returns "" when at least one row has
        /// this Codigo and "Não Existe" when none does. Callers must therefore read an empty result
        /// as "exists", not as "valid". ExecuteScalar on count(*) yields a boxed int, which makes
        /// the cast to int work.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string retorno = "";

            SqlDataReader dados = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = "select count(*) from Especies where Codigo = @Codigo ";
                    cmd.Parameters.Clear();

                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    int existe = (int)cmd.ExecuteScalar();
                    if (existe == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (System.Exception error)
                {
                    throw new System.Exception("EspecieDAL - Falha na consistência rápida de espécie. \n" + error.Message);
                }
                finally
                {
                    if (dados != null)
                        dados.Close();
                    if (cn != null)
                        cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Inserts a new Especie. The field checks must return "" and the code must not exist yet,
        /// otherwise an exception is thrown. The validation messages gathered by Consistir(local)
        /// are not passed on; only "Erros detectados" reaches the caller. On success it returns "".
        /// </summary>
        public static string Incluir(Especie local)
        {
            string retorno = Consistir(local);
            if (retorno.Equals(""))
            {
                // Consistir(string) returns "" when the code is found, so an empty result here
                // means a duplicate. This check uses its own connection and runs before the
                // TransactionScope is created, outside the transaction.
                if (Consistir(local.Codigo).Equals(""))
                {
                    throw new System.Exception("EspecieDAL - Já existe a espécie a incluir.");
                }
                else
                {
                    // ReadCommitted isolation with a 60-second timeout. The same options are used
                    // by Alterar and Excluir.
                    var options = new TransactionOptions()
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = TimeSpan.FromSeconds(60)
                    };
                    // The connection is created and opened inside the scope, so it enlists in the
                    // ambient transaction. If anything throws before scope.Complete, disposing the
                    // scope rolls the insert back.
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                    using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                    {
                        using (SqlCommand cmd = cn.CreateCommand())
                        {
                            cn.Open();
                            try
                            {
                                // Empresa is fixed to '001' and FlagPagamento/FlagRecebimento to
                                // "S". Edicao is not a parameter: the current time, formatted as
                                // yyyyMMddHHmmssff, is pasted into the SQL as a 16-digit numeric
                                // literal made of year, month, day, hour, minute, second and
                                // hundredths.
                                cmd.CommandText = " insert into Especies " +
                                                  " (Empresa,    Codigo,   Tipo,   Nome,   EndTEF,   PermitePrazo,   FlagCaixa,   Edicao,    Operador,    FlagPDV,   FlagPagamento,    FlagRecebimento) " +
                                                  " Values ('001', @Codigo, @Tipo, @Nome, @EndTEF, @PermitePrazo, @FlagCaixa, " +
                      System.DateTime.Now.ToString("yyyyMMddHHmmssff") + ", @Operador,  @FlagPDV, @FlagPagamento, @FlagRecebimento)";

                                cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                                cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                                cmd.Parameters.Add(new SqlParameter("@EndTEF", local.EndTef));
                                cmd.Parameters.Add(new SqlParameter("@PermitePrazo", local.PermitePrazo));
                                cmd.Parameters.Add(new SqlParameter("@FlagCaixa", local.FlagCaixa));
                                cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                cmd.Parameters.Add(new SqlParameter("@FlagPDV", local.FlagPDV));
                                cmd.Parameters.Add(new SqlParameter("@FlagPagamento", "S"));
                                cmd.Parameters.Add(new SqlParameter("@FlagRecebimento", "S"));

                                cmd.ExecuteNonQuery();

                                // The log entry is written before scope.Complete. A failure while
                                // logging therefore skips Complete and undoes the insert along
                                // with it.
                                Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "Especie", local.Codigo, "INCL", local.Codigo);
                                scope.Complete();
                            }

                            catch (System.Exception error)
                            {
                                throw new System.Exception("EspecieDAL - Falha na inclusão de espécie. \n" + error.Message);
                            }
                        }
                        return "";
                    }
                }
            }
            else
            {
                throw new System.Exception("EspecieDAL - Erros detectados.");
            }
        }

        /// <summary>
        /// Updates an existing Especie by Codigo. It uses the same validation and transaction
        /// pattern as Incluir, but here an empty result from Consistir(string) is required, because
        /// it means the row exists. On success it returns retorno, which is "" at that point.
        /// </summary>
        public static string Alterar(Especie local)
        {
            string retorno = Consistir(local);
            if (retorno.Equals(""))
            {
                if (!Consistir(local.Codigo).Equals(""))
                {
                    throw new System.Exception("EspecieDAL - Não existe a espécie a alterar.");
                }
                else
                {
                    var options = new TransactionOptions()
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = TimeSpan.FromSeconds(60)
                    };
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                    using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                    {
                        using (SqlCommand cmd = cn.CreateCommand())
                        {
                            cn.Open();
                            try
                            {
                                cmd.Connection = cn;
                                // Parameters are added before CommandText is set. SqlCommand binds
                                // them by name when the command runs, so the order makes no
                                // difference.
                                cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
                                cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                                cmd.Parameters.Add(new SqlParameter("@EndTEF", local.EndTef));
                                cmd.Parameters.Add(new SqlParameter("@PermitePrazo", local.PermitePrazo));
                                cmd.Parameters.Add(new SqlParameter("@FlagCaixa", local.FlagCaixa));
                                cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                cmd.Parameters.Add(new SqlParameter("@FlagPDV", local.FlagPDV));

                                // Codigo is only used in the where clause and is never changed.
                                // Empresa, FlagPagamento and FlagRecebimento are not part of the
                                // set list, so they keep the values written at insert time. Edicao
                                // gets a fresh timestamp literal, as in Incluir.
                                cmd.CommandText = " update Especies " +
                                                  " set " +
                                                  "  Tipo = @Tipo, " +
                                                  "  Nome = @Nome, " +
                                                  "  EndTEF = @EndTEF, " +
                                                  "  PermitePrazo = @PermitePrazo, " +
                                                  "  FlagCaixa = @FlagCaixa, " +
                                                  "  Edicao = " + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + ", " +
                                                  "  Operador = @Operador, " +
                                                  "  FlagPDV = @FlagPDV " +
                                                  "  where Codigo = @Codigo ";

                                cmd.Parameters.Add(new SqlParameter("@FlagPagamento", "S"));
                                cmd.Parameters.Add(new SqlParameter("@FlagRecebimento", "S"));

                                cmd.ExecuteNonQuery();

                                Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "Especie", local.Codigo, "ALTE", local.Codigo);
                                scope.Complete();
                            }

                            catch (System.Exception error)
                            {
                                throw new System.Exception("EspecieDAL - Falha na alteração de espécie. \n" + error.Message);
                            }
                        }
                        return retorno;
                    }
                }
            }
            else
            {
                throw new System.Exception("EspecieDAL - Erros detectados.");
            }
        }

        /// <summary>
        /// Deletes the row with local.Codigo. Only the existence check runs first; the field checks
        /// are skipped, so only Codigo needs to be filled. It returns "" on success.
        /// </summary>
        public static string Excluir(Especie local)
        {
            string retorno = "";
            if (Consistir(local.Codigo) != "")
            {
                throw new System.Exception("EspecieDAL - Não existe a espécie a excluir.");
            }
            else
            {
                var options = new TransactionOptions()
                {
                    IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                    Timeout = TimeSpan.FromSeconds(60)
                };
                using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();

                        try
                        {
                            cmd.CommandText = " delete " +
                                              "   from Especies " +
                                              "  where Codigo = @Codigo ";

                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            // The log is written inside the same scope as the delete, using the
                            // action code "EXCL" in place of "INCL"/"ALTE".
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "Especie", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }

                        catch (System.Exception error)
                        {
                            throw new System.Exception("EspecieDAL - Falha na exclusão de espécie. \n" + error.Message);
                        }
                    }
                    return retorno;
                }
            }
        }

        /// <summary>
        /// Runs every field check in a fixed order (Codigo, Tipo, Nome, EndTef, PermitePrazo,
        /// FlagCaixa, FlagPDV) and joins their messages. Each message ends with a newline, so the
        /// result is one line per failed field. An empty string means every field passed.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.Especie local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirEndTEF(local.EndTef);
            retorno += ConsistirPermitePrazo(local.PermitePrazo);
            retorno += ConsistirFlagCaixa(local.FlagCaixa);
            retorno += ConsistirFlagPDV(local.FlagPDV);
            return retorno;
        }

        /// <summary>
        /// Accepts one to eight characters made only of digits and uppercase A–Z after
        /// LimparCaracteres has run. For example, "AB12" passes, "ab12" fails on the lowercase
        /// letters and "123456789" fails at nine characters. The cleaned value is used only for the
        /// check and the message; the caller's Especie.Codigo is not changed.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,8}$)"))
            {
                retorno = "Código inválido. " + codigo + System.Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Any non-empty result from Servico.Util.ConsistirAlfa, called with the cleaned text and
        /// 20, counts as invalid. The message shows the cleaned text, not the original.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!Servico.Util.ConsistirAlfa(x, 20).Equals(""))
                retorno = "Nome inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks Tipo against the pipe-separated list through ConsistirFaixa, without cleaning it
        /// first. 'O' is accepted here but has no branch of its own in the SQL case expressions, so
        /// it is shown through the else branch as 'Outros'.
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "C|$|R|B|D|P|K|V|O").Equals(""))
                retorno = "Tipo inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Like ConsistirNome, but it uses ConsistirAlfaBranco with 20 on the cleaned text.
        /// </summary>
        public static string ConsistirEndTEF(string x)
        {
            string retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            if (!Servico.Util.ConsistirAlfaBranco(x, 20).Equals(""))
                retorno = "Endereço TEF inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Only "S" or "N" pass, through ConsistirFaixa. Unlike the earlier checks, this message
        /// and the two flag messages below start with a space.
        /// </summary>
        public static string ConsistirPermitePrazo(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = " Permite prazo inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFlagCaixa(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = " Flag caixa inválido. " + x + System.Environment.NewLine;
            return retorno;
        }
        public static string ConsistirFlagPDV(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = " Flag PDV inválido. " + x + System.Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Returns a DataSet of Nome and Codigo over all rows, ordered by Codigo, filled by
        /// PesquisaDAL.Pesquisar. No parameters are used, so no filter is applied.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet dwCombo = new DataSet();
            string strSql = "";
            strSql += " select  ";
            strSql += "   Nome as Nome, ";
            strSql += "   Codigo as Codigo ";
            strSql += "  from Especies ";
            strSql += " order by Codigo ";

            Persistencia.Cadastro.PesquisaDAL.Pesquisar(strSql, dwCombo);
            return dwCombo;
        }

        /// <summary>
        /// Listing query with no where clause. Unlike Ler, the aliases Tipo, PermitePrazo, Caixa
        /// and PDV hold the display labels rather than the raw codes, and EndTef is not selected.
        /// </summary>
        public static string GetQuery()
        {
            return " select  Codigo, case   when Tipo = 'C' then 'Cheque'    when Tipo = '$' then 'Dinheiro'    when Tipo = 'R' then 'Cartão de Crédito'    when Tipo = 'B' then 'Cartão de Débito'    when Tipo = 'D' then 'Duplicata / Boleto'    when Tipo = 'P' then 'Promissória'    when Tipo = 'K' then 'Carnet'    when Tipo = 'V' then 'Convênio'    else 'Outros'  end as Tipo, Nome, case   when PermitePrazo = 'S' then 'Sim' else  'Não'  end as PermitePrazo,   case   when FlagCaixa = 'S' then 'Sim' else  'Não'  end as Caixa,   case   when FlagPDV = 'S' then 'Sim' else  'Não'  end as PDV from Especies ";
        }

        /// <summary>
        /// Fixed width and height of 600. Unlike the other members these are instance methods, so
        /// they need an EspecieDAL object.
        /// </summary>
        public int GetLargura()
        {
            return 600;
        }
        public int GetAltura()
        {
            return 600;
        }

        /// <summary>
        /// Returns the screen name "fmEspecies" that this class reports for permission purposes.
        /// </summary>
        public static string GetTelaPermissao()
        {
            return ("fmEspecies");
        }

        /// <summary>
        /// Returns "Especie", the same table name passed to LogDAL.Incluir by the write methods.
        /// </summary>
        public static string GetNome()
        {
            return ("Especie");
        }

    }
}
