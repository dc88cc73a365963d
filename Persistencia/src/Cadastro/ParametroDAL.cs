/*
 * Reads, validates, saves and loads system parameters kept in three SQL Server tables. Parametros
 * holds each code's base value, ParamEmp holds company overrides written under the fixed company
 * '001', and ParamGrupos holds overrides for each operator group. Ler fetches one base row and
 * also serves as the existence check inside Consistir, which Gravar runs on each item before it
 * clears and rewrites override rows inside one transaction. GetTable lists every parameter beside
 * its company and group values, falling back to the base value when no override exists. Carga
 * reads all three layers in base, company, group order and copies each value into static fields,
 * so the most specific layer present wins.
 */
using Modelo.Cadastro;
using Servico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for parameters. Every data method is static, and each one that touches the
    /// database opens its own connection or goes through PesquisaDAL, so none shares a connection
    /// with its caller. The instance methods at the end only return fixed values.
    /// </summary>
    public class ParametroDAL
    {
        #region Métodos
        /// <summary>
        /// Lê os dados dos parametros
        /// </summary>
        public static string Ler(string codigo, Parametro local)
        {
            // Returns an empty string when the code exists and a message starting with 'Não existe
            // parâmetro' when it does not. Callers such as ConsistirCodigo treat any non-empty
            // result as a validation error. The found row's fields are copied into the caller's
            // local object.
            string retorno = "";
            // Declared outside the try so that the finally block can close it whether or not
            // ExecuteReader succeeded.
            SqlDataReader reader = null;

            // The connection string comes from the static Parametro.Conexao, so it must be set
            // before this or any other database method here is called.
            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = sqlConnection.CreateCommand();
                sqlCommand.Connection = sqlConnection;

                try
                {
                    string sSql = "";
                    // With top 1 the read loop below runs at most once, so local ends up holding
                    // the single matching row.
                    sSql += " select top 1 ";
                    sSql += " Codigo, ";
                    sSql += " Denominacao, ";
                    sSql += " Texto, ";
                    sSql += " FlagAlfaNum, ";
                    sSql += " ValorAlfa,  ";
                    sSql += " ValorNumerico ";
                    sSql += "   from Parametros ";
                    sSql += "  where Codigo = @Codigo ";

                    sqlCommand.CommandText = sSql;
                    // The code is bound as a parameter rather than concatenated into the SQL, so
                    // quotes inside it need no escaping.
                    sqlCommand.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    reader = sqlCommand.ExecuteReader();
                    bool existe = false;
                    // Only Codigo and Denominacao are cleared beforehand. When the code is
                    // missing, Texto, FlagAlfaNum, ValorAlfa and ValorNumerico keep whatever the
                    // caller's object already held.
                    local.Codigo = "";
                    local.Denominacao = "";
                    while (reader.Read())
                    {
                        existe = true;
                        local.Codigo = reader["Codigo"].ToString();
                        local.Denominacao = reader["Denominacao"].ToString();
                        local.Texto = reader["Texto"].ToString();
                        local.FlagAlfaNum = reader["FlagAlfaNum"].ToString();
                        local.ValorAlfa = reader["ValorAlfa"].ToString();
                        // A NULL ValorNumerico becomes an empty string here, and decimal.Parse
                        // rejects it with a FormatException. That lands in the catch below and
                        // surfaces as a read failure, not as a missing parameter. Both ToString
                        // and Parse use the current culture.
                        local.ValorNumerico = decimal.Parse(reader["ValorNumerico"].ToString());
                    }
                    if (!(existe))
                    {
                        retorno = "Não existe parâmetro " + local.Codigo;
                    }
                }
                catch (Exception excecao)
                {
                    // Wraps any failure, including the parse above, in a new Exception whose text
                    // is this prefix plus the original message. The original exception is not
                    // attached as the inner exception.
                    throw new Exception("ParametroDAL - Falha na leitura de parâmetro. \n" + excecao.Message);
                }
                finally
                {
                    // Runs on success and on failure. The reader is closed before the connection,
                    // and the using block disposes the connection again on exit.
                    if (!(reader == null)) reader.Close();
                    if (!(sqlConnection == null)) sqlConnection.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check only. It fills a throwaway Parametro and returns the same empty or error
        /// string as the two-argument Ler.
        /// </summary>
        public static string Ler(string codParametro)
        {
            Parametro parametro = new Parametro();
            return Ler(codParametro, parametro);
        }

        /// <summary>
        /// Grava os dados de um determinado parâmetro
        /// </summary>
        public static string Gravar(IList<Parametro> parametros)
        {
            // Uses ReadCommitted with a 60-second timeout. If the scope is still open after 60
            // seconds, the transaction is aborted.
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Required joins a caller's ambient transaction if one exists and otherwise starts a
            // new one. The delete and all inserts below therefore commit or roll back together.
            using (TransactionScope transactionScope = new
                TransactionScope(TransactionScopeOption.Required, transactionOptions
            ))
            {
                using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                    {
                        // Opened inside the TransactionScope so that the connection enlists in the
                        // ambient transaction.
                        sqlConnection.Open();
                        try
                        {
                            // primeiro makes at most one delete run per call, and the first item's
                            // Grupo decides which one. An empty Grupo wipes every ParamEmp row for
                            // any company; a non-empty one wipes only that group's ParamGrupos
                            // rows. Later items never delete, even if their Grupo differs from the
                            // first item's.
                            bool primeiro = true;
                            foreach (Parametro x in parametros)
                            {
                                // Validation runs for each item before its insert. One bad item
                                // throws, and because Complete is then never reached, the delete
                                // and any earlier inserts are rolled back. Example: an item whose
                                // Codigo is absent from Parametros makes Consistir return a 'Não
                                // existe parâmetro' message, which aborts the whole save.
                                string retorno = Consistir(x);
                                if (!retorno.Equals(""))
                                {
                                    throw new Exception(
                                       "ParametroDAL - Erros detectados. \n" + retorno
                                    );
                                }
                                string sSql = "";
                                // A blank or empty Grupo, after trimming, means a company-wide
                                // value; anything else is an operator-group value.
                                if (x.Grupo.Trim().Equals(""))
                                {
                                    if (primeiro)
                                    {
                                        // Wipes every ParamEmp row. From here on, the table holds
                                        // only the empty-Grupo items of this call.
                                        sqlCommand.CommandText = " delete from ParamEmp ";
                                        sqlCommand.ExecuteNonQuery();
                                        primeiro = false;
                                    }
                                    sSql += " insert into ParamEmp ( ";
                                    sSql += " Empresa,  ";
                                    sSql += " Codigo,  ";
                                    sSql += " FlagAlteravel, ";
                                    sSql += " ValorNumerico,  ";
                                    sSql += " ValorAlfa,  ";
                                    sSql += " Edicao,  ";
                                    sSql += " Operador ";
                                    sSql += " ) values ( ";
                                    // The company is fixed at '001' and FlagAlteravel at 'S' for
                                    // every row written.
                                    sSql += " '001', ";
                                    sSql += " @Codigo, ";
                                    sSql += " 'S', ";
                                    sSql += " @ValorNumerico, ";
                                    sSql += " @ValorAlfa, ";
                                    // Edicao is stamped from the local clock as sixteen
                                    // characters: year, month, day, hour, minute, second and
                                    // hundredths of a second. The value is built into the SQL text
                                    // rather than passed as a parameter.
                                    sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    sSql += " @Operador ";
                                    sSql += " ) ";

                                    sqlCommand.CommandText = sSql;
                                }
                                else
                                {
                                    if (primeiro)
                                    {
                                        sqlCommand.CommandText =
                                            " delete from ParamGrupos where ParamGrupos.OperadoresGrupo = @Grupo ";
                                        // Binds only @Grupo for the delete. The Clear further down
                                        // replaces it with the insert's parameters.
                                        sqlCommand.Parameters.Clear();
                                        sqlCommand.Parameters.Add(new SqlParameter("@Grupo", x.Grupo));
                                        sqlCommand.ExecuteNonQuery();
                                        primeiro = false;
                                    }
                                    sSql += " insert into ParamGrupos ( ";
                                    sSql += " Empresa,  ";
                                    sSql += " Codigo,  ";
                                    sSql += " OperadoresGrupo, ";
                                    sSql += " FlagAlteravel, ";
                                    sSql += " ValorNumerico,  ";
                                    sSql += " ValorAlfa,  ";
                                    sSql += " Edicao,  ";
                                    sSql += " Operador ";
                                    sSql += " ) values ( ";
                                    sSql += " '001',  ";
                                    sSql += " @Codigo, ";
                                    sSql += " @Grupo, ";
                                    sSql += " 'S', ";
                                    sSql += " @ValorNumerico, ";
                                    sSql += " @ValorAlfa, ";
                                    sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    sSql += " @Operador ";
                                    sSql += " ) ";

                                    sqlCommand.CommandText = sSql;
                                }
                                // Parameters are rebound on every iteration, and @Grupo is added
                                // even for the ParamEmp insert, whose SQL does not use it.
                                sqlCommand.Parameters.Clear();
                                sqlCommand.Parameters.Add(new SqlParameter("@Codigo", x.Codigo));
                                sqlCommand.Parameters.Add(new SqlParameter("@Grupo", x.Grupo));
                                sqlCommand.Parameters.Add(new SqlParameter("@ValorAlfa", x.ValorAlfa));
                                sqlCommand.Parameters.Add(new SqlParameter("@ValorNumerico", x.ValorNumerico));
                                // Concatenating with an empty string turns Comum.CodOperador into
                                // a string whatever its type, and a null becomes an empty string.
                                sqlCommand.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                                sqlCommand.ExecuteNonQuery();
                            } // foreach
                            // Writes a single log entry per save, with the operator code and
                            // action 'ALTE', after all inserts and before Complete.
                            LogDAL.Incluir(Comum.CodOperador, "Parametro", "", "ALTE", "");
                            // The commit point. It is reached only when every item validated and
                            // inserted; leaving the using block without it rolls everything back.
                            transactionScope.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // Any failure, from validation or from SQL, is rewrapped with this
                            // prefix. Validation messages therefore arrive with two prefixes:
                            // first 'Erros detectados', then 'Falha na edição'.
                            throw new Exception(
                                "ParametroDAL - Falha na edição de parâmetro. \n" + excecao.Message
                            );
                        }
                        // Reached only on success. The method reports failure by throwing and
                        // always returns an empty string.
                        return "";
                    } // using SqlCommand
                } // using SqlConnection
            } // using TransactionScope
        }

        /// <summary>
        /// Consiste os dados gerais de um Parâmetro
        /// </summary>
        public static string Consistir(Parametro parametro)
        {
            // Concatenates the four field checks. Each check returns an empty string when its
            // field is valid, so an empty result means the whole parameter passed, and any text is
            // the combined error messages. Codigo is checked against the database, Grupo against
            // operator groups, and the two values against format rules.
            string retorno = "";
            retorno = ConsistirCodigo(parametro.Codigo);
            retorno += ConsistirGrupo(parametro.Grupo);
            retorno += ConsistirValorAlfa(parametro.ValorAlfa);
            retorno += ConsistirValorNumerico(parametro.ValorNumerico.ToString());
            return retorno;
        }

        /// <summary>
        /// Consiste o campo codigo (pk)
        /// </summary>
        public static string ConsistirCodigo(string x)
        {
            // Reuses Ler as an existence test: a code found in Parametros yields an empty string,
            // and a missing one yields the 'Não existe parâmetro' message. Each call opens its own
            // connection.
            return (Ler(x));
        }

        /// <summary>
        /// Consite o campo grupo
        /// </summary>
        public static string ConsistirGrupo(string x)
        {
            // An empty Grupo is valid and skips the lookup. A non-empty one is passed to
            // OperadorGrupoDAL.Ler, whose returned string becomes part of the error text.
            if (x.Equals("")) return ("");
            return (OperadorGrupoDAL.Ler(x));
        }

        /// <summary>
        /// Consite o campo ValorAlfa
        /// </summary>
        public static string ConsistirValorAlfa(string x)
        {
            // Delegates to Servico.Util.ConsistirAlfaBranco, passing 50 as the limit argument.
            return (Servico.Util.ConsistirAlfaBranco(x, 50));
        }

        /// <summary>
        /// Consite o campo ValorNumerico
        /// </summary>
        public static string ConsistirValorNumerico(string x)
        {
            // The decimal is turned into text with ToString before ConsistirNum checks it, with 9
            // as the limit argument.
            return (Servico.Util.ConsistirNum(x, 9));
        }


        /// <summary>
        /// Busca dados para a table
        /// </summary>
        public static IList<Parametro> GetTable(string grupo)
        {
            // Gets one item per Parametros row. Each item carries the base value and the effective
            // company and group values, all as text.
            IList<Parametro> lista = new List<Parametro>();
            SqlDataReader reader = null;

            using (SqlConnection sqlConnection = new SqlConnection(Parametro.Conexao))
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = sqlConnection.CreateCommand();
                sqlCommand.Connection = sqlConnection;

                try
                {
                    string sSql = "";
                    sSql += " select Parametros.Codigo, ";
                    sSql += " Parametros.Denominacao as Denominacao, ";
                    sSql += " Parametros.Texto as Texto, ";
                    sSql += " Parametros.ValorNumerico, ";
                    sSql += " Parametros.ValorAlfa, ";
                    sSql += " Parametros.FlagAlfaNum, ";
                    // Each coalesce takes the override when a matching row exists and falls back
                    // to the base Parametros value otherwise. Example: code 000200 with base 50, a
                    // ParamEmp value of 80 and no group row gives ValorNumericoEmpresa 80 and
                    // ValorNumericoGrupo 50. The ParamEmp subqueries do not filter by Empresa.
                    sSql += " coalesce((select ValorNumerico from ParamEmp where ParamEmp.Codigo = Parametros.Codigo), Parametros.ValorNumerico) as  ValorNumericoEmpresa, ";
                    sSql += " coalesce((select ValorAlfa from ParamEmp where ParamEmp.Codigo = Parametros.Codigo), Parametros.ValorAlfa) as  ValorAlfaEmpresa, ";
                    // @Grupo limits group overrides to the requested operator group, so other
                    // groups' rows never appear.
                    sSql += " coalesce((select ValorNumerico from ParamGrupos where ParamGrupos.Codigo = Parametros.Codigo and ParamGrupos.OperadoresGrupo = @Grupo), Parametros.ValorNumerico) as  ValorNumericoGrupo, ";
                    sSql += " coalesce((select ValorAlfa from ParamGrupos where ParamGrupos.Codigo = Parametros.Codigo and ParamGrupos.OperadoresGrupo = @Grupo), Parametros.ValorAlfa) as  ValorAlfaGrupo ";
                    sSql += " from Parametros ";
                    // Sorts by Codigo, then Denominacao, then Texto, which are the first three
                    // selected columns.
                    sSql += " order by 1, 2, 3 ";

                    sqlCommand.CommandText = sSql;
                    sqlCommand.Parameters.Clear();
                    // The group is trimmed before matching, so padding around the argument does
                    // not prevent a match.
                    sqlCommand.Parameters.Add(new SqlParameter("@Grupo", grupo.Trim()));
                    reader = sqlCommand.ExecuteReader();
                    while (reader.Read())
                    {
                        Modelo.Cadastro.Parametro item = new Modelo.Cadastro.Parametro();
                        // Codigo and FlagAlfaNum are trimmed; the value columns, Denominacao and
                        // Texto are copied untrimmed.
                        item.Codigo = reader["Codigo"].ToString().Trim();
                        item.FlagAlfaNum = reader["FlagAlfaNum"].ToString().Trim();
                        // For numeric parameters ('N'), the numeric columns are copied into the
                        // ValorAlfa fields as text, so callers read all three values from the same
                        // string properties regardless of type. Any other flag takes the
                        // alphanumeric columns. The ValorNumerico property is not set here.
                        if (item.FlagAlfaNum.Equals("N"))
                        {
                            item.ValorAlfa = reader["ValorNumerico"].ToString();
                            item.ValorAlfaEmpresa = reader["ValorNumericoEmpresa"].ToString();
                            item.ValorAlfaGrupo = reader["ValorNumericoGrupo"].ToString();
                        }
                        else
                        {
                            item.ValorAlfa = reader["ValorAlfa"].ToString();
                            item.ValorAlfaEmpresa = reader["ValorAlfaEmpresa"].ToString();
                            item.ValorAlfaGrupo = reader["ValorAlfaGrupo"].ToString();
                        }
                        item.Denominacao = reader["Denominacao"].ToString();
                        item.Texto = reader["Texto"].ToString();

                        lista.Add(item);
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception
                       ("ParametroDAL - Falha na coleta de Parâmetros. \n" + excecao.Message
                    );
                }
                finally
                {
                    if (!(reader == null)) reader.Close();
                    if (!(sqlConnection == null)) sqlConnection.Close();
                }
                return lista;
            }
        }

        /// <summary>
        /// Lê todos os dados dos parametros 
        /// </summary>
        public static void Carga(string prefixo)
        {
            DataSet dataSet = new DataSet();
            dataSet.Clear();
            string sSql = "";

            // The union tags each source with a Tipo: '1' for base values from Parametros, '2' for
            // company '001' overrides from ParamEmp, and '3' for overrides of the current operator
            // group from ParamGrupos.
            sSql += " select '1' as Tipo, ";
            sSql += "       Parametros.Codigo, ";
            sSql += "       Parametros.ValorNumerico, ";
            sSql += "       Parametros.ValorAlfa ";
            sSql += "  from Parametros ";
            sSql += " union all ";
            sSql += " select '2' as Tipo, ";
            sSql += "       ParamEmp.Codigo, ";
            sSql += "       ParamEmp.ValorNumerico, ";
            sSql += "       ParamEmp.ValorAlfa ";
            sSql += "  from ParamEmp ";
            sSql += "  where ParamEmp.Empresa = '001' ";
            sSql += " union all ";
            sSql += " select '3' as Tipo, ";
            sSql += "       ParamGrupos.Codigo, ";
            sSql += "       ParamGrupos.ValorNumerico, ";
            sSql += "       ParamGrupos.ValorAlfa ";
            sSql += "  from ParamGrupos ";
            // The operator group is embedded in the SQL text, trimmed and with single quotes
            // doubled, so a quote inside the group name stays part of the literal.
            sSql += "  where ParamGrupos.OperadoresGrupo = '" + Comum.OperadorGrupo.Trim().Replace("'", "''") + "' ";
            // Ordering by Tipo applies the rows base first, then company, then group. Since every
            // match below overwrites the same static field, the last layer present wins. Example:
            // code 000200 with base 50, company 80 and group 100 leaves NumMaxLinha at 100;
            // without the group row it stays at 80. Rows with the same Tipo come in no defined
            // order.
            sSql += " order by 1 ";

            try
            {
                // PesquisaDAL.Pesquisar runs the query and fills dataSet; only its first table is
                // read.
                PesquisaDAL.Pesquisar(sSql, dataSet);
                DataTable dataTable = dataSet.Tables[0];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow row = dataTable.Rows[i];
                    // Codes are trimmed and upper-cased before matching, so a stored 'def001 '
                    // still matches DEF001.
                    string codigo = row["Codigo"].ToString().Trim().ToUpper();
                    string valorAlfa = row["ValorAlfa"].ToString().Trim();
                    // A NULL ValorNumerico in any row of any layer makes decimal.Parse throw,
                    // which aborts the whole load through the catch below. Static fields already
                    // set by earlier rows keep their new values.
                    decimal valorNumerico = decimal.Parse(row["ValorNumerico"].ToString().Trim());

                    // Each code is compared in its own if, with no else, so every row is tested
                    // against every code. A code with no matching if is read and ignored.
                    // Alphanumeric values are stored upper-cased, and numeric codes take
                    // valorNumerico instead.
                    if (codigo.Equals("000100")) Modelo.Cadastro.Parametro.SaldoNeg = valorAlfa.ToUpper();
                    if (codigo.Equals("000150")) Modelo.Cadastro.Parametro.SaldoTipoVer = valorAlfa.ToUpper();
                    if (codigo.Equals("000160")) Modelo.Cadastro.Parametro.SaldoCCusto = valorAlfa.ToUpper();
                    if (codigo.Equals("000200")) Modelo.Cadastro.Parametro.NumMaxLinha = valorNumerico;
                    if (codigo.Equals("000300")) Modelo.Cadastro.Parametro.CNPJErrado = valorAlfa.ToUpper();
                    if (codigo.Equals("000400")) Modelo.Cadastro.Parametro.CNPJDuplo = valorAlfa.ToUpper();
                    if (codigo.Equals("000500")) Modelo.Cadastro.Parametro.CreditoAVista = valorAlfa.ToUpper();
                    if (codigo.Equals("000600")) Modelo.Cadastro.Parametro.VendCliente = valorAlfa.ToUpper();
                    if (codigo.Equals("000700")) Modelo.Cadastro.Parametro.TrocaCodProprio = valorAlfa.ToUpper();
                    if (codigo.Equals("000800")) Modelo.Cadastro.Parametro.ComplCheque = valorAlfa.ToUpper();
                    if (codigo.Equals("000900")) Modelo.Cadastro.Parametro.ComplCartao = valorAlfa.ToUpper();
                    if (codigo.Equals("001000")) Modelo.Cadastro.Parametro.ComplConvenio = valorAlfa.ToUpper();
                    if (codigo.Equals("001100")) Modelo.Cadastro.Parametro.ContabReal = valorAlfa.ToUpper();
                    if (codigo.Equals("001200")) Modelo.Cadastro.Parametro.PrecoLiquido = valorAlfa.ToUpper();
                    if (codigo.Equals("001400")) Modelo.Cadastro.Parametro.TipoReclass = valorAlfa.ToUpper();
                    if (codigo.Equals("001500")) Modelo.Cadastro.Parametro.MovCliInativo = valorAlfa.ToUpper();
                    if (codigo.Equals("001600")) Modelo.Cadastro.Parametro.MovPrInativo = valorAlfa.ToUpper();
                    if (codigo.Equals("001700")) Modelo.Cadastro.Parametro.ExclNota = valorAlfa.ToUpper();
                    if (codigo.Equals("001800")) Modelo.Cadastro.Parametro.DeduzTarifa = valorAlfa.ToUpper();
                    if (codigo.Equals("001900")) Modelo.Cadastro.Parametro.DiasAntesNota = valorNumerico;
                    if (codigo.Equals("002000")) Modelo.Cadastro.Parametro.DiasAntesFin = valorNumerico;
                    if (codigo.Equals("002100")) Modelo.Cadastro.Parametro.NumVenNota = valorNumerico;
                    if (codigo.Equals("002200")) Modelo.Cadastro.Parametro.ReversaoFinanceira = valorAlfa.ToUpper();
                    if (codigo.Equals("002300")) Modelo.Cadastro.Parametro.CredCliente = valorAlfa.ToUpper();
                    if (codigo.Equals("002400")) Modelo.Cadastro.Parametro.CredFornec = valorAlfa.ToUpper();
                    if (codigo.Equals("002450")) Modelo.Cadastro.Parametro.LimiteLiberacao = valorNumerico;
                    if (codigo.Equals("002600")) Modelo.Cadastro.Parametro.RetemEstoque = valorNumerico;
                    if (codigo.Equals("002700")) Modelo.Cadastro.Parametro.Reserva = valorAlfa.ToUpper();
                    if (codigo.Equals("002800")) Modelo.Cadastro.Parametro.PrecosProporcionais = valorAlfa.ToUpper();
                    if (codigo.Equals("002900")) Modelo.Cadastro.Parametro.NumMaxItensNota = valorNumerico;
                    // FundoDeTela, Logomarca, DiretorioNFe and DiretorioPersonal keep their
                    // original case; every other alphanumeric value assigned in this method is
                    // upper-cased.
                    if (codigo.Equals("003000")) Modelo.Cadastro.Parametro.FundoDeTela = valorAlfa;
                    if (codigo.Equals("003050")) Modelo.Cadastro.Parametro.Logomarca = valorAlfa;
                    if (codigo.Equals("003100")) Modelo.Cadastro.Parametro.VrLimiteItemPedido = valorNumerico;
                    if (codigo.Equals("003200")) Modelo.Cadastro.Parametro.ELFPDV = valorAlfa.ToUpper();
                    if (codigo.Equals("003300")) Modelo.Cadastro.Parametro.ReceberIgualNota = valorAlfa.ToUpper();
                    if (codigo.Equals("003350")) Modelo.Cadastro.Parametro.PagarIgualNota = valorAlfa.ToUpper();
                    if (codigo.Equals("003400")) Modelo.Cadastro.Parametro.PercCorrForaEstado = valorNumerico;
                    if (codigo.Equals("003500")) Modelo.Cadastro.Parametro.NotaLaser = valorAlfa.ToUpper();
                    if (codigo.Equals("003600")) Modelo.Cadastro.Parametro.AtualUltFornecedor = valorAlfa.ToUpper();
                    if (codigo.Equals("003700")) Modelo.Cadastro.Parametro.ArredondaImpostos = valorAlfa.ToUpper();
                    if (codigo.Equals("003800")) Modelo.Cadastro.Parametro.NFe = valorAlfa.ToUpper();
                    if (codigo.Equals("003900")) Modelo.Cadastro.Parametro.LimiteDesconto = valorNumerico;
                    if (codigo.Equals("004000")) Modelo.Cadastro.Parametro.MesmoPreco = valorAlfa.ToUpper();
                    if (codigo.Equals("004100")) Modelo.Cadastro.Parametro.VrLiqTitulo = valorAlfa.ToUpper();
                    if (codigo.Equals("004200")) Modelo.Cadastro.Parametro.GastoCCusto = valorAlfa.ToUpper();
                    if (codigo.Equals("004300")) Modelo.Cadastro.Parametro.BloqueioMes = valorAlfa.ToUpper();
                    if (codigo.Equals("004400")) Modelo.Cadastro.Parametro.DiretorioNFe = valorAlfa;
                    if (codigo.Equals("004450")) Modelo.Cadastro.Parametro.DiretorioPersonal = valorAlfa;
                    if (codigo.Equals("004500")) Modelo.Cadastro.Parametro.NumCaracCodProduto = valorNumerico;
                    if (codigo.Equals("004550")) Modelo.Cadastro.Parametro.NumCaracCodPesavel = valorNumerico;
                    if (codigo.Equals("004600")) Modelo.Cadastro.Parametro.ContagemObrigSC = valorAlfa.ToUpper();
                    if (codigo.Equals("004700")) Modelo.Cadastro.Parametro.ContagemObrigEF = valorAlfa.ToUpper();
                    if (codigo.Equals("004800")) Modelo.Cadastro.Parametro.PrazoHabilitacao = valorNumerico;
                    if (codigo.Equals("004900")) Modelo.Cadastro.Parametro.AliqHistSC = valorAlfa.ToUpper();
                    if (codigo.Equals("005000")) Modelo.Cadastro.Parametro.AliqHistEF = valorAlfa.ToUpper();
                    if (codigo.Equals("005100")) Modelo.Cadastro.Parametro.AliqHistST = valorAlfa.ToUpper();
                    if (codigo.Equals("005200")) Modelo.Cadastro.Parametro.GravarXMLBanco = valorAlfa.ToUpper();
                    if (codigo.Equals("005400")) Modelo.Cadastro.Parametro.InverteFinanceiro = valorAlfa.ToUpper();
                    if (codigo.Equals("005500")) Modelo.Cadastro.Parametro.GravarFinECF = valorAlfa.ToUpper();
                    if (codigo.Equals("005600")) Modelo.Cadastro.Parametro.NomeNomeExtraNFe = valorAlfa.ToUpper();
                    if (codigo.Equals("005700")) Modelo.Cadastro.Parametro.CodNomeCliNFe = valorAlfa.ToUpper();
                    if (codigo.Equals("005800")) Modelo.Cadastro.Parametro.ExibirPrecoMinimo = valorAlfa.ToUpper();
                    if (codigo.Equals("005900")) Modelo.Cadastro.Parametro.CalculoCustoVenda = valorAlfa.ToUpper();
                    if (codigo.Equals("006000")) Modelo.Cadastro.Parametro.QualidadeMinima = valorNumerico;
                    if (codigo.Equals("006100")) Modelo.Cadastro.Parametro.Qualificacao = valorAlfa.ToUpper();
                    if (codigo.Equals("006200")) Modelo.Cadastro.Parametro.PresumidoDanfe = valorAlfa.ToUpper();
                    if (codigo.Equals("006300")) Modelo.Cadastro.Parametro.Espera = valorNumerico;
                    if (codigo.Equals("006400")) Modelo.Cadastro.Parametro.OrigemCarteira = valorAlfa.ToUpper();
                    if (codigo.Equals("006500")) Modelo.Cadastro.Parametro.ChancesSenhaErrada = valorNumerico;
                    if (codigo.Equals("006700")) Modelo.Cadastro.Parametro.MultiplicadorPedido = valorAlfa.ToUpper();
                    if (codigo.Equals("006800")) Modelo.Cadastro.Parametro.UsarAliqSimples = valorAlfa.ToUpper();
                    if (codigo.Equals("006910")) Modelo.Cadastro.Parametro.VerPrecoVenda1 = valorAlfa.ToUpper();
                    if (codigo.Equals("006920")) Modelo.Cadastro.Parametro.VerPrecoVenda2 = valorAlfa.ToUpper();
                    if (codigo.Equals("006930")) Modelo.Cadastro.Parametro.VerPrecovenda3 = valorAlfa.ToUpper();
                    if (codigo.Equals("006940")) Modelo.Cadastro.Parametro.VerPrecoVenda4 = valorAlfa.ToUpper();
                    if (codigo.Equals("007000")) Modelo.Cadastro.Parametro.ProdutoSerieUnico = valorAlfa.ToUpper();
                    if (codigo.Equals("007100")) Modelo.Cadastro.Parametro.PedidoComLote = valorAlfa.ToUpper();
                    if (codigo.Equals("007200")) Modelo.Cadastro.Parametro.IPIDesconto = valorAlfa.ToUpper();
                    if (codigo.Equals("007250")) Modelo.Cadastro.Parametro.PISCOFINSDesconto = valorAlfa.ToUpper();
                    if (codigo.Equals("007300")) Modelo.Cadastro.Parametro.ProdTabPreco = valorAlfa.ToUpper();
                    if (codigo.Equals("007400")) Modelo.Cadastro.Parametro.SistemaWMS = valorAlfa.ToUpper();
                    if (codigo.Equals("007900")) Modelo.Cadastro.Parametro.LoteQuarentena = valorAlfa.ToUpper();
                    if (codigo.Equals("007200")) Modelo.Cadastro.Parametro.CalculoVolume = valorAlfa.ToUpper();

                    // DEF codes fill the static fields of Iniciante, following the same
                    // layer-by-layer overwrite rule.
                    if (codigo.Equals("DEF001")) Modelo.Cadastro.Iniciante.ContaCaixa = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF002")) Modelo.Cadastro.Iniciante.CatCredito = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF003")) Modelo.Cadastro.Iniciante.CFOPEntDentro = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF004")) Modelo.Cadastro.Iniciante.CFOPEntFora = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF005")) Modelo.Cadastro.Iniciante.CFOPSaiDentro = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF006")) Modelo.Cadastro.Iniciante.CFOPSaiFora = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF007")) Modelo.Cadastro.Iniciante.Cliente = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF008")) Modelo.Cadastro.Iniciante.Fornecedor = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF009")) Modelo.Cadastro.Iniciante.Comprador = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF010")) Modelo.Cadastro.Iniciante.Vendedor = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF011")) Modelo.Cadastro.Iniciante.Equipe = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF012")) Modelo.Cadastro.Iniciante.Transportador = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF013")) Modelo.Cadastro.Iniciante.Carteira = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF014")) Modelo.Cadastro.Iniciante.CCusto = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF015")) Modelo.Cadastro.Iniciante.Conta = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF016")) Modelo.Cadastro.Iniciante.CPG = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF017")) Modelo.Cadastro.Iniciante.Texto = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF018")) Modelo.Cadastro.Iniciante.Especie = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF019")) Modelo.Cadastro.Iniciante.Natureza = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF020")) Modelo.Cadastro.Iniciante.Padrao = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF021")) Modelo.Cadastro.Iniciante.GrupoCCusto = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF022")) Modelo.Cadastro.Iniciante.GrupoNatureza = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF023")) Modelo.Cadastro.Iniciante.GrupoProduto = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF024")) Modelo.Cadastro.Iniciante.GrupoImpostos = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF025")) Modelo.Cadastro.Iniciante.GrupoPrecos = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF026")) Modelo.Cadastro.Iniciante.SubgrupoProduto = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF027")) Modelo.Cadastro.Iniciante.Familia = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF028")) Modelo.Cadastro.Iniciante.TipoDoc = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF029")) Modelo.Cadastro.Iniciante.Territorio = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF030")) Modelo.Cadastro.Iniciante.RegiaoFiscal = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF031")) Modelo.Cadastro.Iniciante.Pessoa = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF032")) Modelo.Cadastro.Iniciante.Sexo = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF033")) Modelo.Cadastro.Iniciante.XComissao = valorNumerico;
                    if (codigo.Equals("DEF034")) Modelo.Cadastro.Iniciante.LiberacaoCPagar = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF035")) Modelo.Cadastro.Iniciante.Mix = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF036")) Modelo.Cadastro.Iniciante.Transacao = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF037")) Modelo.Cadastro.Iniciante.Plano = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF038")) Modelo.Cadastro.Iniciante.Lote = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF039")) Modelo.Cadastro.Iniciante.CST = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF039")) Modelo.Cadastro.Iniciante.CSTICMSEntrada = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF039")) Modelo.Cadastro.Iniciante.CSTICMSSaida = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF040")) Modelo.Cadastro.Iniciante.Unidade = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF041")) Modelo.Cadastro.Iniciante.PrazoEntrega = valorNumerico;
                    if (codigo.Equals("DEF042")) Modelo.Cadastro.Iniciante.NaturezaEntrada = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF043")) Modelo.Cadastro.Iniciante.NaturezaSaida = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF044")) Modelo.Cadastro.Iniciante.TransacaoEntrada = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF045")) Modelo.Cadastro.Iniciante.TransacaoSaida = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF046")) Modelo.Cadastro.Iniciante.ModeloNota = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF047")) Modelo.Cadastro.Iniciante.ModeloFinanceiro = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF048")) Modelo.Cadastro.Iniciante.ModeloPedido = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF049")) Modelo.Cadastro.Iniciante.JurosAoDia = valorNumerico;
                    if (codigo.Equals("DEF050")) Modelo.Cadastro.Iniciante.DiasDePermanencia = valorNumerico;
                    if (codigo.Equals("DEF051")) Modelo.Cadastro.Iniciante.SerieSC = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF052")) Modelo.Cadastro.Iniciante.SerieEF = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF053")) Modelo.Cadastro.Iniciante.SerieSI = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF054")) Modelo.Cadastro.Iniciante.SerieST = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF056")) Modelo.Cadastro.Iniciante.TicSC = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF057")) Modelo.Cadastro.Iniciante.TicEF = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF058")) Modelo.Cadastro.Iniciante.TicSI = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF060")) Modelo.Cadastro.Iniciante.TicST = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF061")) Modelo.Cadastro.Iniciante.TicRC = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF062")) Modelo.Cadastro.Iniciante.TicPG = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF063")) Modelo.Cadastro.Iniciante.CFOPSaiInterna = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF064")) Modelo.Cadastro.Iniciante.CFOPSaiTransf = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF065")) Modelo.Cadastro.Iniciante.CFOPEntTransf = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF066")) Modelo.Cadastro.Iniciante.Marca = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF067")) Modelo.Cadastro.Iniciante.EspecieNota = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF068")) Modelo.Cadastro.Iniciante.Editor = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF069")) Modelo.Cadastro.Iniciante.LiberacaoOS = valorAlfa.ToUpper();
                    if (codigo.Equals("DEF070")) Modelo.Cadastro.Iniciante.CCustoCQ = valorAlfa.ToUpper();

                    // Codes starting with PV, PC, PI or PT form four parallel families with the
                    // same layout: a two-letter prefix followed by a four-character suffix.
                    // Substring(0, 2) needs codes of at least two characters; a shorter code
                    // throws and aborts the load.
                    if (codigo.Substring(0, 2).Equals("PV") || codigo.Substring(0, 2).Equals("PC") ||
                        codigo.Substring(0, 2).Equals("PI") || codigo.Substring(0, 2).Equals("PT"))
                    {
                        // Only the family named by prefixo is applied, and all four families write
                        // to the same Ped* fields. Example: with prefixo 'PC', row PC0300 sets
                        // PedQAcima from its numeric value, while PV0300 is ignored. A prefixo
                        // outside the four families sets none of these fields.
                        if (codigo.Substring(0, 2).Equals(prefixo))
                        {
                            // Substring(2, 4) takes the third to sixth characters, so a code of
                            // the chosen family shorter than six characters throws.
                            if (codigo.Substring(2, 4).Equals("0100")) Modelo.Cadastro.Parametro.PedControle = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("0200")) Modelo.Cadastro.Parametro.PedAceitacao = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("0300")) Modelo.Cadastro.Parametro.PedQAcima = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0400")) Modelo.Cadastro.Parametro.PedQAbaixo = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0500")) Modelo.Cadastro.Parametro.PedVrAcima = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0600")) Modelo.Cadastro.Parametro.PedVrAbaixo = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0700")) Modelo.Cadastro.Parametro.PedDiasAntes = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0800")) Modelo.Cadastro.Parametro.PedDiasDepois = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("0900")) Modelo.Cadastro.Parametro.PedItensFora = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1000")) Modelo.Cadastro.Parametro.PedItensDentro = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1100")) Modelo.Cadastro.Parametro.PedLiberacao = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1200")) Modelo.Cadastro.Parametro.PedAltLiberado = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1300")) Modelo.Cadastro.Parametro.PedDiasCancel = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("1400")) Modelo.Cadastro.Parametro.PedDiasEntrega = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("1500")) Modelo.Cadastro.Parametro.PedCancSaldo = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1600")) Modelo.Cadastro.Parametro.PedCPGAlteravel = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1700")) Modelo.Cadastro.Parametro.PedEntraQ = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1800")) Modelo.Cadastro.Parametro.PedAgrupaItens = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("1900")) Modelo.Cadastro.Parametro.PedDescCascata = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("2000")) Modelo.Cadastro.Parametro.PedAltComissao = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("2100")) Modelo.Cadastro.Parametro.PedNumItens = valorNumerico;
                            if (codigo.Substring(2, 4).Equals("2200")) Modelo.Cadastro.Parametro.PedTab = valorAlfa.ToUpper();
                            if (codigo.Substring(2, 4).Equals("2300")) Modelo.Cadastro.Parametro.PedTabItensPedidos = valorAlfa.ToUpper();
                        }
                    }
                }
                dataSet.Dispose();
            }
            catch (Exception excecao)
            {
                // Load failures, including parse and substring errors, are rewrapped with this
                // prefix. Fields already assigned are not reset.
                throw new Exception("ParametroDAL - Falha na carga.\n" + excecao.Message);
            }
        }
        #endregion
        /// <summary>
        /// An instance member, unlike the static methods above. It lists every Parametros row
        /// unfiltered, with an empty literal as the Grupo column.
        /// </summary>
        public string GetQuery() { return " select Codigo, '' as Grupo, Denominacao, FlagAlfaNum, ValorNumerico, ValorAlfa, Texto from Parametros "; }
        /// <summary>
        /// Returns the fixed number 230; GetAltura returns 300. No code here reads either value.
        /// </summary>
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Parâmetros"; }
    }
}
