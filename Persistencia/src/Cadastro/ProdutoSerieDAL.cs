/*
 * Reads, validates, inserts, updates and deletes rows of ProdutosSeries, where one serial number
 * is tied to one product, for the Modelo.Cadastro.ProdutoSerie model. Callers find a serial by the
 * product's code from Alternativos plus the serial, and the first Ler fills the model, including
 * SeqProduto, which the update and delete use as their key. Incluir and Alterar first run
 * Consistir, then the counting Ler to check that the serial exists or not, and only then write
 * inside a ReadCommitted TransactionScope with a 60-second timeout that also covers the LogDAL
 * entry. Validation and lookup methods report problems as returned text, where an empty string
 * means success, while write failures are rethrown as exceptions prefixed with the class name.
 */
using System;
using System.Data.SqlClient;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every member is static and opens its own connection from Modelo.Cadastro.Parametro.Conexao,
    /// so no state is shared between calls.
    /// </summary>
    public class ProdutoSerieDAL
    {
        /// <summary>
        /// Fills the given model from the row that matches local.CodProduto and local.CodSerie, and
        /// returns an empty string when found or a "not found" message otherwise; it never throws
        /// for a missing row.
        /// </summary>
        public static String Ler(Modelo.Cadastro.ProdutoSerie local)
        {
            SqlDataReader leitura = null;
            SqlCommand comando;
            String retorno = "";

            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                comando = cn.CreateCommand();
                comando.Connection = cn;
                try
                {
                    String sql = "";
                    sql += " select top 1 ";
                    sql += "   ProdutosSeries.SeqProduto, ";
                    sql += "   ProdutosSeries.Serie, ";
                    // Nullable columns are coalesced so the reader never returns DBNull for them;
                    // the dates fall back to 1900-01-01, which the ConsistirData* methods below
                    // treat as "no date" and exempt from the range check.
                    sql += "   coalesce(ProdutosSeries.FlagEmEstoque, 'S') as FlagEmEstoque, ";
                    // A missing branch falls back to a code taken from Filiais with top 1, so
                    // CodFilial comes back non-empty whenever Filiais has a row.
                    sql += "   coalesce(ProdutosSeries.Filial, (select top 1 Codigo from Filiais)) as Filial, ";
                    sql += "   coalesce(ProdutosSeries.Fabricante, '') as Fabricante, ";
                    sql += "   coalesce(ProdutosSeries.NFSerieFabricante, '') as NFSerieFabricante, ";
                    sql += "   coalesce(ProdutosSeries.NFNumeroFabricante, '') as NFNumeroFabricante, ";
                    sql += "   coalesce(ProdutosSeries.NFDattaFabricante, '1900-01-01') as NFDattaFabricante, ";
                    sql += "   coalesce(ProdutosSeries.DattaGarantia, '1900-01-01') as DattaGarantia, ";
                    sql += "   coalesce(ProdutosSeries.DattaGarantiaExt, '1900-01-01') as DattaGarantiaExt, ";
                    // Posicao is not coalesced; a NULL here reaches the model as an empty string,
                    // because DBNull.ToString() returns "".
                    sql += "   ProdutosSeries.Posicao ";
                    // The product code is looked up through Alternativos, so the caller supplies
                    // an alternative code and receives the internal SeqProduto in return.
                    sql += "   from ProdutosSeries, Alternativos ";
                    sql += "  where Alternativos.Codigo       = @CodProduto ";
                    sql += "    and ProdutosSeries.SeqProduto = Alternativos.SeqProduto ";
                    sql += "    and ProdutosSeries.Serie      = @Codigo ";
                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@CodProduto", local.CodProduto));
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.CodSerie));
                    leitura = comando.ExecuteReader();
                    Boolean encontrou = false;
                    // With top 1 the loop runs at most once; encontrou only records whether that
                    // single row existed.
                    while (leitura.Read())
                    {
                        encontrou = true;
                        local.SeqProduto = leitura["SeqProduto"].ToString();
                        local.CodSerie = leitura["Serie"].ToString();
                        local.FlagEmEstoque = leitura["FlagEmEstoque"].ToString();
                        local.CodFilial = leitura["Filial"].ToString();
                        local.Fabricante = leitura["Fabricante"].ToString();
                        local.NFSerieFabricante = leitura["NFSerieFabricante"].ToString();
                        local.NFNumeroFabricante = leitura["NFNumeroFabricante"].ToString();
                        // The dates go through text and back with DateTime.Parse, so both sides
                        // use the current culture; the coalesced default becomes 1 January 1900.
                        local.NFDataFabricante = DateTime.Parse(leitura["NFDattaFabricante"].ToString());
                        local.DataGarantia = DateTime.Parse(leitura["DattaGarantia"].ToString());
                        local.DataGarantiaExtendida = DateTime.Parse(leitura["DattaGarantiaExt"].ToString());
                        local.Posicao = leitura["Posicao"].ToString();
                    }
                    if (!encontrou)
                    {
                        // Trim is applied to CodProduto only, so a null CodProduto would throw
                        // here and surface as the wrapped read failure below.
                        retorno = "Não existe série de produto " + local.CodProduto.Trim() + " " + local.CodSerie;
                    }
                }
                catch (Exception erro)
                {
                    // Any failure, whether in SQL or in date parsing, is rethrown with only the
                    // original message, so the inner exception and its stack are not kept.
                    throw new Exception("ProdutoSerieDAL - Falha na leitura de série de produto. \n" + erro.Message);
                }
                finally
                {
                    if (leitura != null)
                    {
                        leitura.Close();
                    }

                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Quick existence check that counts the matches without loading the row: it returns ""
        /// when at least one row exists and "Não Existe" when the count is zero, which is the
        /// opposite polarity from what a caller might expect.
        /// </summary>
        public static String Ler(String codProduto, String codSerie)
        {
            SqlDataReader leitura = null;
            SqlCommand comando;
            String retorno = "";

            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                comando = cn.CreateCommand();
                comando.Connection = cn;
                try
                {
                    comando.CommandText = " select count(*) from ProdutosSeries, Alternativos  ";
                    comando.CommandText += " where Alternativos.Codigo = @CodProduto ";
                    comando.CommandText += "   and ProdutosSeries.SeqProduto = Alternativos.SeqProduto ";
                    comando.CommandText += "   and ProdutosSeries.Serie = @CodSerie ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@CodProduto", codProduto));
                    comando.Parameters.Add(new SqlParameter("@CodSerie", codSerie));
                    // count(*) comes back from SQL Server as an int, so the direct cast holds; any
                    // other failure is wrapped below.
                    int quantidade = (int) comando.ExecuteScalar();
                    if (quantidade == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoSerieDAL - Falha na leitura rápida de série de produto. \n" + erro.Message);
                }
                finally
                {
                    if (leitura != null)
                    {
                        leitura.Close();
                    }

                    if (cn != null)
                    {
                        cn.Close();
                    }
                }

                return retorno;
            }
        }

        /// <summary>
        /// Inserts a new serial after validation, and returns "" on success; every error path
        /// throws instead of returning text.
        /// </summary>
        public static String Incluir(Modelo.Cadastro.ProdutoSerie local)
        {
            // Consistir joins the messages of every field check; any non-empty text means at least
            // one field failed, and all the failures are reported together.
            String retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("ProdutoSerieDAL - Erros detectados. \n" + retorno);
            }

            // The counting Ler returns "" when the serial already exists, so an empty result here
            // means a duplicate and blocks the insert.
            if (Ler(local.CodProduto, local.CodSerie).Equals(""))
            {
                throw new Exception("ProdutoSerieDAL - Já existe série " + local.CodSerie.Trim() + " do rpoduto " + local.CodProduto.Trim());
            }

            // ReadCommitted with a 60-second limit; if the work runs past the timeout, the
            // transaction is aborted instead of committed.
            System.Transactions.TransactionOptions to = new System.Transactions.TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = System.TimeSpan.FromSeconds(60.00);

            // Required joins an ambient transaction if the caller already has one, so the insert
            // then commits or rolls back with the caller's work.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            String sql = "";
                            sql += " insert into ProdutosSeries ( ";
                            sql += " SeqProduto, ";
                            sql += " Serie, ";
                            sql += " FlagEmEstoque, ";
                            sql += " Filial, ";
                            sql += " Fabricante, ";
                            sql += " NFSerieFabricante, ";
                            sql += " NFNumeroFabricante, ";
                            sql += " NFDattaFabricante, ";
                            sql += " Empresa,  ";
                            sql += " Edicao, ";
                            sql += " Operador, ";
                            sql += " DattaGarantia, ";
                            sql += " DattaGarantiaExt, ";
                            sql += " Posicao ";
                            sql += " ) Values ( ";
                            sql += " @SeqProduto, ";
                            sql += " @Serie, ";
                            sql += " @FlagEmEstoque, ";
                            sql += " @Filial, ";
                            sql += " @Fabricante, ";
                            sql += " @NFSerieFabricante, ";
                            sql += " @NFNumeroFabricante, ";
                            sql += " @NFDattaFabricante, ";
                            sql += " '001', ";
                            // Edicao is stamped with the local time as 16 digits (year down to
                            // hundredths of a second), for example 2024-03-05 14:07:09.42 becomes
                            // 2024030514070942; only digits come from this format, and it is
                            // written into the SQL text.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @DattaGarantia, ";
                            sql += " @DattaGarantiaExt, ";
                            sql += " @Posicao ";
                            sql += ")";
                            cm.CommandText = sql;
                            // Parametrizar clears the parameter list first, so @Operador has to be
                            // added after it or it would be lost.
                            Parametrizar(cm, local);
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();

                            // The log entry is written before Complete, so a failure while logging
                            // also leaves the scope uncompleted and the insert is not committed.
                            Persistencia.Cadastro.LogDAL.Incluir(
                                Modelo.Cadastro.Comum.CodOperador,
                                "Serie",
                                local.SeqProduto + " " + local.CodSerie,
                                "INCL",
                                local.SeqProduto + " " + local.CodSerie);

                            // Complete runs only after both the insert and the log succeed; if
                            // anything before it throws, disposing the scope rolls the transaction
                            // back.
                            ts.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoSerieDAL - Falha na inclusão de série de produto. \n" + erro.Message);
                        }

                        // Reaching this point means that Consistir returned empty and nothing
                        // threw, so the result is always "".
                        retorno = "";
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Updates an existing serial after validation; the row is located by SeqProduto and Serie,
        /// so local.SeqProduto must already be filled in, for example by the first Ler.
        /// </summary>
        public static String Alterar(Modelo.Cadastro.ProdutoSerie local)
        {
            String retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                throw new Exception("ProdutoSerieDAL - Erros detectados. \n" + retorno);
            }

            // Existence is checked through the alternative code, while the update below matches on
            // SeqProduto; both must refer to the same product for the check to mean anything.
            if (!Ler(local.CodProduto, local.CodSerie).Equals(""))
            {
                throw new Exception("Não existe serie " + local.CodSerie.Trim() + " do produto " + local.CodProduto.Trim());
            }

            System.Transactions.TransactionOptions to = new System.Transactions.TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = System.TimeSpan.FromSeconds(60.00);

            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            String sql = "";
                            sql += " update ProdutosSeries set ";
                            // SeqProduto and Serie are set to the same values used in the where
                            // clause, so the key columns keep their values and only the other
                            // fields change.
                            sql += " SeqProduto = @SeqProduto, ";
                            sql += " Serie = @Serie, ";
                            sql += " FlagEmEstoque = @FlagEmEstoque, ";
                            sql += " Filial = @Filial, ";
                            sql += " Fabricante = @Fabricante, ";
                            sql += " NFSerieFabricante = @NFSerieFabricante, ";
                            sql += " NFNumeroFabricante = @NFNumeroFabricante, ";
                            sql += " NFDattaFabricante = @NFDattaFabricante, ";
                            // Edicao takes a fresh timestamp on every update, while Empresa is
                            // left untouched because only the insert sets it.
                            sql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " Operador = @Operador, ";
                            sql += " DattaGarantia = @DattaGarantia, ";
                            sql += " DattaGarantiaExt = @DattaGarantiaExt, ";
                            sql += " Posicao = @Posicao ";
                            sql += " where SeqProduto = @SeqProduto ";
                            sql += "   and Serie = @Serie ";
                            cm.CommandText = sql;
                            cm.Connection = cn;
                            Parametrizar(cm, local);
                            cm.Parameters.Add(new SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));
                            cm.ExecuteNonQuery();

                            Persistencia.Cadastro.LogDAL.Incluir(
                               Modelo.Cadastro.Comum.CodOperador,
                               "Serie",
                               local.SeqProduto + " " + local.CodSerie,
                               "ALTE",
                               local.SeqProduto + " " + local.CodSerie);

                            // As in Incluir, the update and its ALTE log entry commit together or
                            // not at all.
                            ts.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoSerieDAL - Falha na alteração de série de produto. \n" + erro.Message);
                        }

                        // Still holds the empty text from Consistir, since any failure would have
                        // thrown before this point.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a serial without running Consistir; like Alterar, it needs local.SeqProduto to
        /// be set, because the delete matches on SeqProduto and the serial.
        /// </summary>
        public static String Excluir(Modelo.Cadastro.ProdutoSerie local)
        {
            String retorno = "";

            // A non-empty result from the counting Ler means that the serial does not exist, so
            // there is nothing to delete and the call throws.
            if (!Ler(local.CodProduto, local.CodSerie).Equals(""))
            {
                throw new Exception("Não existe serie " + local.CodSerie.Trim() + " do produto " + local.CodProduto.Trim());
            }

            System.Transactions.TransactionOptions to = new System.Transactions.TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            to.Timeout = System.TimeSpan.FromSeconds(60.00);

            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, to))
            {
                using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            String sql = "";
                            sql += " delete from ProdutosSeries ";
                            sql += " where SeqProduto = @SeqProduto ";
                            sql += "   and Serie      = @Codigo ";
                            cm.CommandText = sql;
                            // Parametrizar is not used here; only the two key values are bound,
                            // under the names that this statement uses.
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
                            cm.Parameters.Add(new SqlParameter("@Codigo", local.CodSerie));
                            cm.ExecuteNonQuery();

                            // The log records the EXCL action with the same "SeqProduto Serie" key
                            // that the insert and update use, so the three log entries line up.
                            Persistencia.Cadastro.LogDAL.Incluir(
                               Modelo.Cadastro.Comum.CodOperador,
                               "Serie",
                               local.SeqProduto + " " + local.CodSerie,
                               "EXCL",
                               local.SeqProduto + " " + local.CodSerie);

                            ts.Complete();
                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoSerieDAL - Falha na exclusão de série de produto. \n" + erro.Message);
                        }

                        return retorno;
                    }
                }
            }
        }


        /// <summary>
        /// Runs every field check in a fixed order and joins their messages; each message ends with
        /// a newline, so the result is one message per invalid field, or "" when all pass.
        /// </summary>
        public static String Consistir(Modelo.Cadastro.ProdutoSerie local)
        {
            String retorno = "";
            retorno += ConsistirSeqProduto(local.SeqProduto);
            retorno += ConsistirCodigo(local.CodSerie);
            retorno += ConsistirFlagEmEstoque(local.FlagEmEstoque);
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirFabricante(local.Fabricante);
            retorno += ConsistirNFSerieFabricante(local.NFSerieFabricante);
            retorno += ConsistirNFNumeroFabricante(local.NFNumeroFabricante);
            // The dates are turned into text with the current culture, so ConsistirData and
            // DateTime.Parse inside the checks read them in that same culture.
            retorno += ConsistirNFDataFabricante(local.NFDataFabricante.ToString());
            retorno += ConsistirDataGarantia(local.DataGarantia.ToString());
            retorno += ConsistirDataGarantiaExtendida(local.DataGarantiaExtendida.ToString());
            retorno += ConsistirPosicao(local.Posicao);
            return retorno;
        }

        /// <summary>
        /// Delegates to ProdutoDAL.ConsistirSeq and only rewords its result; x.Trim() in the
        /// message assumes that x is not null.
        /// </summary>
        public static String ConsistirSeqProduto(String x)
        {
            String retorno = "";
            if (!Persistencia.Cadastro.ProdutoDAL.ConsistirSeq(x).Equals("")) retorno = " Seq produto inválida. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Checks a cleaned copy of the serial; because the parameter is reassigned locally, the
        /// caller's CodSerie stays unchanged.
        /// </summary>
        public static String ConsistirCodigo(String codigo)
        {
            String retorno = "";
            codigo = Servico.Util.LimparCaracteres(codigo);
            // Rejects a code that is empty after cleaning, a single space, longer than 32
            // characters, or sorting after "z" in a culture comparison; for example "zz" compares
            // greater than "z" and fails, while "AB12" passes.
            if (codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 32 || codigo.Length < 1 || codigo.CompareTo("z") > 0)
            {
                retorno = "Erro Código " + codigo + Environment.NewLine;
            }
            return retorno;
        }
        
        /// <summary>
        /// Accepts only the values listed in "S|N", as checked by Util.ConsistirFaixa, which
        /// matches the 'S' default that the read applies to a missing flag.
        /// </summary>
        public static String ConsistirFlagEmEstoque(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")) retorno = "Em estoque inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// Any non-empty answer from FilialDAL.Consistir is treated as an invalid branch; its own
        /// text is replaced by this message.
        /// </summary>
        public static String ConsistirFilial(String x)
        {
            String retorno = "";
            if (!Persistencia.Cadastro.FilialDAL.Consistir(x).Equals(""))
            {
                return retorno = "Código da Filial inválido. " + x.Trim() + Environment.NewLine;
            }
            else return retorno;
        }

        /// <summary>
        /// Delegates to Util.ConsistirAlfaBranco with a limit of 30; the two fiscal note fields
        /// below use the same check with limits of 4 and 10.
        /// </summary>
        public static String ConsistirFabricante(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 30).Equals("")) retorno = "Nome do fabricante inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        public static String ConsistirNFSerieFabricante(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 4).Equals("")) retorno = "Número de série da nota do fabricante inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }

        public static String ConsistirNFNumeroFabricante(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "Número da nota do fabricante inválido. " + x.Trim() + Environment.NewLine;
            return retorno;
        }
        
        /// <summary>
        /// Runs in two stages: first ConsistirData checks that the text is a date, and only then is
        /// it parsed; 1900-01-01, the value that Ler uses for a missing date, skips the second
        /// check with the bounds 5000 and 5000.
        /// </summary>
        public static String ConsistirNFDataFabricante(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirData(x).Equals(""))
            {
                return retorno = "Data da nota do fabricante não formatada. " + x.Trim() + Environment.NewLine;
            }
            else
            {
                // DateTime.Parse is reached only when the format check returned empty, and the
                // comparison uses the yyyyMMdd form, so any time of day on 1900-01-01 still counts
                // as no date.
                if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
                {
                    if (!Servico.Util.ConsistirData(x, 5000, 5000).Equals("")) retorno = "Data da nota do fabricante inválida. " + x.Trim() + Environment.NewLine;
                }
                return retorno;
            }
        }
        /// <summary>
        /// Same two-stage rule as the note date: a format check first, then a range check that is
        /// skipped for the 1900-01-01 value meaning no date.
        /// </summary>
        public static String ConsistirDataGarantia(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirData(x).Equals(""))
            {
                return retorno = "Data de garantia não formatada. " + x.Trim() + Environment.NewLine;
            }
            else
            {
                if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
                {
                    if (!Servico.Util.ConsistirData(x, 5000, 5000).Equals("")) retorno = "Data de garantia inválida. " + x.Trim() + Environment.NewLine;
                }
                return retorno;
            }
        }
        /// <summary>
        /// Same two-stage rule, applied to the extended warranty date.
        /// </summary>
        public static String ConsistirDataGarantiaExtendida(String x)
        {
            String retorno = "";
            if (!Servico.Util.ConsistirData(x).Equals(""))
            {
                return retorno = "Data de garantia extendida não formatada. " + x.Trim() + Environment.NewLine;
            }
            else
            {
                if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
                {
                    if (!Servico.Util.ConsistirData(x, 5000, 5000).Equals("")) retorno = "Data de garantia extendida inválida. " + x.Trim() + Environment.NewLine;
                }
                return retorno;
            }
        }
        /// <summary>
        /// Treats any non-empty result from ProdPosicaoDAL.Ler as an invalid position; whether an
        /// empty Posicao, read from a NULL column, passes depends on that call.
        /// </summary>
        public static String ConsistirPosicao(String x)
        {
            String retorno = "";
            if (!Persistencia.Producao.ProdPosicaoDAL.Ler(x).Equals(""))
            {
                return retorno = "Código da posição inválido. " + x.Trim() + Environment.NewLine;
            }
            else return retorno;
        }

        public static void Parametrizar(SqlCommand comando, Modelo.Cadastro.ProdutoSerie local)
        {
            comando.Parameters.Clear();
            comando.Parameters.Add(new SqlParameter("@Serie", local.CodSerie));
            comando.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
            comando.Parameters.Add(new SqlParameter("@FlagEmEstoque", local.FlagEmEstoque));
            comando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
            comando.Parameters.Add(new SqlParameter("@Fabricante", local.Fabricante));
            comando.Parameters.Add(new SqlParameter("@NFSerieFabricante", local.NFSerieFabricante));
            comando.Parameters.Add(new SqlParameter("@NFNumeroFabricante", local.NFNumeroFabricante));
            comando.Parameters.Add(new SqlParameter("@NFDattaFabricante", local.NFDataFabricante));
            comando.Parameters.Add(new SqlParameter("@DattaGarantia", local.DataGarantia));
            comando.Parameters.Add(new SqlParameter("@DattaGarantiaExt", local.DataGarantiaExtendida));
            comando.Parameters.Add(new SqlParameter("@Posicao", local.Posicao));
        }
    }
}
