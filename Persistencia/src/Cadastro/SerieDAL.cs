/*
 * Reads, validates, inserts, updates and deletes rows of the Series table, keyed by branch
 * (Filial) and series code, and supplies the listing query and screen settings. Ler loads every
 * flag column for one key into a Serie and returns "" for found or "Não Existe" for absent; Ver
 * builds the Serie from the two key values. Incluir and Alterar run Consistir, which checks each
 * field and looks up the branch through FilialDAL, before the existence check; Excluir only checks
 * existence. Each write and its LogDAL.Incluir entry run in one TransactionScope.
 */
#region

using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;
using Servico;

#endregion

namespace Persistencia.Cadastro
{
    public class SerieDAL
    {
        /// <summary>
        /// Class name used as the first line of the exception messages from the write methods; Ler
        /// uses the fixed label "SerieDAL".
        /// </summary>
        private string estaTela = typeof(SerieDAL).Name;

        /// <summary>
        ///     Faz a leitura de Serie pela chave primária.
        /// </summary>
        public static string Ler(Serie local)
        {
            // Both Codigo and CodFilial must be set before the call. Only Codigo is blanked before
            // reading, so on a miss CodFilial and the flag fields keep whatever the caller had;
            // the return value is the signal to rely on.
            string retorno = "";
            SqlDataReader registro = null;

            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                // Opened before the try, so a failure to connect propagates without the wrapping
                // done by the catches.
                con.Open();

                SqlCommand cmd = con.CreateCommand();
                cmd.Connection = con;

                try
                {
                    // The key is the pair Filial and Serie; the same series code under two
                    // branches is two separate records.
                    cmd.CommandText = @" select top 1 Serie, Filial, Federal, Estadual, Municipal, Sintegra, ECF, Propria, Terceiros, Eletronica
                                   from Series
                                  where Filial = @Filial 
                                    and Serie  = @Codigo ";

                    // Parameters are bound by name, so adding @Codigo before @Filial does not
                    // matter.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));

                    registro = cmd.ExecuteReader();

                    //
                    //  Lê o registro de Serie.
                    //
                    local.Codigo = "";
                    // With top 1 the loop runs at most once; each column is copied as text through
                    // ToString.
                    while (registro.Read())
                    {
                        local.Codigo = registro["Serie"].ToString();
                        local.CodFilial = registro["Filial"].ToString();
                        local.Federal = registro["Federal"].ToString();
                        local.Estadual = registro["Estadual"].ToString();
                        local.Municipal = registro["Municipal"].ToString();
                        local.Sintegra = registro["Sintegra"].ToString();
                        local.ECF = registro["ECF"].ToString();
                        local.Propria = registro["Propria"].ToString();
                        local.Terceiros = registro["Terceiros"].ToString();
                        local.Eletronica = registro["Eletronica"].ToString();
                    }
                    //
                    //  Verifica se existe Série.
                    //
                    if (local.Codigo.Equals(""))
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (SqlException mySqlException)
                {
                    retorno = "Falha";
                    // The message lists the label, the operation, a short reason and the SQL error
                    // number and text on separate lines; the original exception is not kept as
                    // InnerException.
                    throw new Exception("SerieDAL" +
                                        "\n Ler " + "\n Falha na query. " +
                                        "\n\n" + mySqlException.Number +
                                        " " + mySqlException.Message);
                }
                catch (Exception exception)
                {
                    retorno = "Falha";
                    throw new Exception("SerieDAL" + "\n Ler " + "\n Falha na leitura. " +
                                        "\n\n" + exception.Message);
                }
                finally
                {
                    // Runs after success and after the rethrow alike, closing the reader before
                    // the connection.
                    if (registro != null)
                    {
                        registro.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        ///     Faz a leitura de Serie pela chave primária.
        /// </summary>
        public static string Ver(string filial, string codigo)
        {
            // Works on a new Serie, so nothing the caller holds is changed; only the found or
            // absent text returns.
            Serie serie = new Serie();
            serie.CodFilial = filial;
            serie.Codigo = codigo;
            return Ler(serie);
        }

        /// <summary>
        ///     Faz a inclusão do registro na base de dados.
        /// </summary>
        public string Incluir(Serie local)
        {
            // Any non-empty Consistir text, which may hold several messages, is returned unchanged
            // and nothing is written.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // Ver returns "" when the branch and code pair exists, so an empty result means a
            // duplicate.
            if (Ver(local.CodFilial, local.Codigo).Equals(""))
            {
                return "Já existe.";
            }
            // Insert and log share one read-committed transaction that is aborted past 60 seconds.
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            // Complete runs only after the insert and LogDAL.Incluir both return; an exception
            // skips it and disposing the scope rolls the insert back.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        // Opened inside the scope so the connection can enlist in the ambient
                        // transaction.
                        con.Open();
                        try
                        {
                            // Empresa is fixed at '001'; Edicao and Operador come from the clock
                            // and Comum.CodOperador, not from the Serie.
                            cmd.CommandText = " insert into Series " +
                                              "  (Empresa, " +
                                              "   Filial, " +
                                              "   Serie, " +
                                              "   Federal, " +
                                              "   Estadual, " +
                                              "   Municipal, " +
                                              "   Sintegra, " +
                                              "   ECF, " +
                                              "   Propria, " +
                                              "   Terceiros, " +
                                              "   Edicao, " +
                                              "   Operador, " +
                                              "   Eletronica) " +
                                              " Values " +
                                              " ('001', " +
                                              "   @Filial, " +
                                              "   @Serie, " +
                                              "   @Federal," +
                                              "  @Estadual," +
                                              "  @Municipal," +
                                              "  @Sintegra," +
                                              "  @ECF," +
                                              "  @Propria," +
                                              "  @Terceiros, " +
                                              "  @Edicao," +
                                              "  @Operador" +
                                              "  ,@Eletronica)";

                            // Every @name used in the text above must be added exactly once; their
                            // order here need not follow the column list because binding is by
                            // name.
                            cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                            cmd.Parameters.Add(new SqlParameter("@Serie", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Federal", local.Federal));
                            cmd.Parameters.Add(new SqlParameter("@Estadual", local.Estadual));
                            cmd.Parameters.Add(new SqlParameter("@Municipal", local.Municipal));
                            cmd.Parameters.Add(new SqlParameter("@Sintegra", local.Sintegra));
                            cmd.Parameters.Add(new SqlParameter("@ECF", local.ECF));
                            cmd.Parameters.Add(new SqlParameter("@Propria", local.Propria));
                            cmd.Parameters.Add(new SqlParameter("@Terceiros", local.Terceiros));
                            cmd.Parameters.Add(new SqlParameter("@Eletronica", local.Eletronica));
                            // Edicao is local time as a 16-digit string from year to hundredths of
                            // a second, which sorts in time order as text.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            cmd.ExecuteNonQuery();
                            // Include logs only the series code, with action "INCL", so entries
                            // for the same code in different branches share one key.
                            LogDAL.Incluir(Comum.CodOperador, "Serie", local.Codigo, "INCL", local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception exception)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Incluir " + "\n Falha na inclusão. " + "\n\n" +
                                                exception.Message);
                        }
                        // Reached only on success, since the catch always throws.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        ///     Faz alteração do registro na base de dados.
        /// </summary>
        public string Alterar(Serie local)
        {
            // Updates every flag but never the key; a changed branch or code is looked up as
            // another record and gets "Não existe." if absent.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // Ver returns "Não Existe" for an absent key, so any non-empty text stops the update.
            if (!Ver(local.CodFilial, local.Codigo).Equals(""))
            {
                return "Não existe.";
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            // The where clause uses both key columns, so only the one branch's row
                            // changes.
                            cmd.CommandText = " update Series set " +
                                              " Federal = @Federal," +
                                              " Estadual = @Estadual," +
                                              " Municipal = @Municipal," +
                                              " Sintegra = @Sintegra," +
                                              " ECF = @ECF," +
                                              " Propria = @Propria," +
                                              " Terceiros = @Terceiros," +
                                              " Eletronica = @Eletronica," +
                                              " Edicao = @Edicao, " +
                                              " Operador = @Operador " +
                                              " where Filial = @Filial " +
                                              "   and Serie  = @Serie ";

                            // Same named parameters as the insert, bound by name whatever their
                            // order.
                            cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                            cmd.Parameters.Add(new SqlParameter("@Serie", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Federal", local.Federal));
                            cmd.Parameters.Add(new SqlParameter("@Estadual", local.Estadual));
                            cmd.Parameters.Add(new SqlParameter("@Municipal", local.Municipal));
                            cmd.Parameters.Add(new SqlParameter("@Sintegra", local.Sintegra));
                            cmd.Parameters.Add(new SqlParameter("@ECF", local.ECF));
                            cmd.Parameters.Add(new SqlParameter("@Propria", local.Propria));
                            cmd.Parameters.Add(new SqlParameter("@Terceiros", local.Terceiros));
                            cmd.Parameters.Add(new SqlParameter("@Eletronica", local.Eletronica));
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));

                            cmd.ExecuteNonQuery();
                            // Logged with action "ALTE" and, as on include, keyed by the series
                            // code alone.
                            LogDAL.Incluir(Comum.CodOperador, "Serie", local.Codigo, "ALTE", local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception exception)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Alterar " +
                                                "\n Falha na alteração. " + "\n\n" + exception.Message);
                        }
                        // retorno still holds the empty Consistir result, so success returns "".
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        ///     Faz exclusão do registro na base de dados.
        /// </summary>
        public string Excluir(Serie local)
        {
            // Only existence is checked before deleting; no field is validated.
            string retorno = "";
            if (!Ver(local.CodFilial, local.Codigo).Equals(""))
            {
                return "Não existe.";
            }
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection con = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        con.Open();
                        try
                        {
                            // Both key columns are in the filter, so the same code under other
                            // branches is left alone.
                            cmd.CommandText = @" delete from Series
                                  where Filial = @Filial 
                                    and Serie  = @Codigo ";

                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
                            cmd.ExecuteNonQuery();
                            // The delete log key joins branch and code with a space, e.g. branch
                            // "01" and series "1" give "01 1", while include and update log the
                            // code alone.
                            LogDAL.Incluir(Comum.CodOperador, "Serie", local.CodFilial + " " + local.Codigo, "EXCL",
                                           local.CodFilial + " " + local.Codigo);
                            ts.Complete();
                        }
                        catch (Exception exception)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Excluir " + "\n Falha na exclusão. " + "\n\n" +
                                                exception.Message);
                        }
                        // retorno is still "" here, since the catch always throws.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        ///     Faz as consistências dos campos.
        /// </summary>
        public string Consistir(Serie local)
        {
            // Runs every field check and concatenates the messages, so all problems come back at
            // once; "" means valid. The branch check reads the database through FilialDAL, so
            // validation alone costs a query.
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirFederal(local.Federal);
            retorno += ConsistirEstadual(local.Estadual);
            retorno += ConsistirMunicipal(local.Municipal);
            retorno += ConsistirSintegra(local.Sintegra);
            retorno += ConsistirECF(local.ECF);
            retorno += ConsistirPropria(local.Propria);
            retorno += ConsistirTerceiros(local.Terceiros);
            retorno += ConsistirEletronica(local.Eletronica);

            return retorno;
        }

        //===========================================================================================
        // Faz consistência do campo Código.
        public string ConsistirCodigo(string codigo)
        {
            // The cleaned code is only checked; the Serie keeps the code as passed and that is
            // what gets stored.
            string retorno = "";

            //// Elimina os caracteres.
            codigo = Util.LimparCaracteres(codigo);

            // Consiste o campo Código.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 4 || codigo.Length < 1 ||
                codigo.CompareTo("z") > 0)
            {
                // Reached when the cleaned code is empty, a lone space, over 4 characters, or
                // sorts after "z" in culture comparison; e.g. "1" and "U" pass, "12345" fails on
                // length.
                retorno = "Código da série inválido. ";
            }
            return retorno;
        }

        // Faz consistência do campo filial.
        public string ConsistirFilial(string x)
        {
            // Any non-empty result from FilialDAL.Ler rejects the branch; the message carries the
            // cleaned code, not the one the Serie holds.
            string retorno = "";
            //// Elimina os caracteres.
            x = Util.LimparCaracteres(x);

            // Verifica se Cod. filial existe.
            if (!FilialDAL.Ler(x).Equals(""))
            {
                retorno = "Filial inválida " + x;
            }
            return retorno;
        }

        /// <summary>
        /// The raw value, without LimparCaracteres, goes to Util.ConsistirFaixa with the list
        /// "S|N"; any non-empty result rejects it and the message appends the value.
        /// </summary>
        public string ConsistirFederal(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Federal inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check as ConsistirFederal, applied to the Estadual flag.
        /// </summary>
        public string ConsistirEstadual(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Estadual inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check, applied to the Municipal flag.
        /// </summary>
        public string ConsistirMunicipal(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Municipal inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check, applied to the Sintegra flag.
        /// </summary>
        public string ConsistirSintegra(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Sintegra inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check, applied to the ECF flag.
        /// </summary>
        public string ConsistirECF(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "ECF inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check, applied to the Propria flag.
        /// </summary>
        public string ConsistirPropria(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Emissão Própria inválido" + x;

            return retorno;
        }

        /// <summary>
        /// Same "S|N" check, applied to the Terceiros flag.
        /// </summary>
        public string ConsistirTerceiros(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                retorno = "Emissão de Terceiros inválido " + x;

            return retorno;
        }

        /// <summary>
        /// Unlike the other flags, Eletronica is checked against the list "N|E|M" rather than
        /// "S|N".
        /// </summary>
        public string ConsistirEletronica(string x)
        {
            string retorno = "";
            // Consiste campo.
            if (!Util.ConsistirFaixa(x, "N|E|M").Equals(""))
                retorno = "Eletrônica inválido " + x;

            return retorno;
        }

        //===========================================================================================
        // Obter a query .
        public string GetQuery()
        {
            // The listing joins Filiais to show the branch name. A series whose branch has no
            // Filiais row does not appear. The search returns the first column, the series.
            return @" select  Series.Serie, 
                              Filiais.Nome, 
                              Series.Federal,
                              Series.Estadual,
                              Series.Municipal,
                              Series.Sintegra,
                              Series.ECF,
                              Series.Propria,
                              Series.Terceiros,
                              Series.Eletronica
                     from Series, Filiais
                    where Filiais.Codigo = Series.Filial ";
        }

        //===========================================================================================
        // Obter a largura da tela.
        public int GetLargura()
        {
            return 230;
        }

        //===========================================================================================
        // Obter a altura da tela.
        public int GetAltura()
        {
            return 300;
        }

        //===========================================================================================
        // Obter o nome da tela.
        public string GetTelaPermissao()
        {
            // This class returns the screen name "fmSeries", whereas the other DALs in this
            // document return "!".
            return "fmSeries";
        }

        //===========================================================================================
        // Obter o nome da tela.
        public string GetNome()
        {
            return "Serie";
        }
    } // fim da classe SerieDAL
} // fim do namespace Persistencia.Cadastro
