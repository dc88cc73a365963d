/*
 * Reads, validates, inserts, updates and deletes product lot rows in the ProdutosLotes table of a
 * SQL Server database. It joins Produtos or Alternativos to turn a product code into its
 * SeqProduto. Every method opens its own connection from Parametro.Conexao, so calls share no
 * connection or state. Incluir and Alterar first run the field validators through
 * Consistir(ProdutoLote), then the existence check Consistir(code, lot), and only then write
 * inside a ReadCommitted TransactionScope together with a LogDAL audit entry. Parametrizar binds
 * the column parameters both writes share, and GetTable and GetProximo read the lots reachable
 * through an alternative product code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Transactions;
using Modelo.Cadastro;
using Servico;
using Persistencia.Producao;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// The methods share one convention. An empty string means success or valid input, and any
    /// other string is a message meant for the user. A database failure is rethrown as a new
    /// Exception whose message is a fixed prefix followed by the original message, and the original
    /// exception is not attached.
    /// </summary>
    public class ProdutoLoteDAL
    {
        /// <summary>
        /// Fills the given lot in place from the row matching lote.CodProduto and lote.Numero,
        /// where CodProduto is a product code and not a Seq. Returns "" when a row is found and a
        /// "does not exist" message otherwise. When no row is found, the lot object keeps the
        /// values it came in with.
        /// </summary>
        public static string Ler(ProdutoLote lote)
        {
            string msg = "";
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();

                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    string txtSql = "";
                    txtSql += " select top 1 ";
                    txtSql += "   ProdutosLotes.SeqProduto, ";
                    txtSql += "   ProdutosLotes.Lote, ";
                    txtSql += "   coalesce(ProdutosLotes.Saldo, 0) as Saldo, ";
                    // NULL dates come back as 1900-01-01. The ConsistirData* validators treat that
                    // day as "no date" and skip their range check, so a lot read here and written
                    // back still passes validation.
                    txtSql += "   coalesce(ProdutosLotes.DattaValidade, '1900-01-01') as DattaValidade, ";
                    txtSql += "   coalesce(ProdutosLotes.DattaLiberacao, '1900-01-01') as DattaLiberacao, ";
                    txtSql += "   coalesce(ProdutosLotes.MotivoNConf, '') as MotivoNConf, ";
                    txtSql += "   coalesce(ProdutosLotes.Descricao, '') as Descricao, ";
                    txtSql += "   coalesce(ProdutosLotes.DattaFabricacao, '1900-01-01') as DattaFabricacao, ";
                    // These columns have no coalesce. A NULL turns into an empty string through
                    // ToString, decimal.Parse then throws, and the catch reports it as a reading
                    // failure.
                    txtSql += "   ProdutosLotes.FatorCorrecao, ";
                    txtSql += "   ProdutosLotes.Quantidade, ";
                    txtSql += "   ProdutosLotes.QuantidadeLiberada, ";
                    txtSql += "   ProdutosLotes.SaldoLiberado, ";
                    txtSql += "   ProdutosLotes.SaldoQuarentena, ";
                    txtSql += "   ProdutosLotes.SaldoBloqueado, ";
                    txtSql += "   ProdutosLotes.OrdemUso, ";
                    txtSql += "   ProdutosLotes.VaiParaNFe ";
                    txtSql += "   from ProdutosLotes, Produtos ";
                    txtSql += "  where Produtos.Codigo           = @CodigoProduto ";
                    txtSql += "    and ProdutosLotes.SeqProduto  = Produtos.Seq ";
                    txtSql += "    and ProdutosLotes.Lote        = @NumeroLote ";

                    cmm.CommandText = txtSql;

                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@CodigoProduto", lote.CodProduto));
                    cmm.Parameters.Add(new SqlParameter("@NumeroLote", lote.Numero));
                    dr = cmm.ExecuteReader();

                    bool achou = false;

                    // Because of top 1 the loop body runs zero or one time, and achou records
                    // which of the two happened.
                    while (dr.Read())
                    {
                        achou = true;
                        lote.SeqProduto = dr["SeqProduto"].ToString();
                        lote.Numero = dr["Lote"].ToString();
                        lote.Saldo = decimal.Parse(dr["Saldo"].ToString());
                        lote.DataValidade = DateTime.Parse(dr["DattaValidade"].ToString());
                        lote.DataLiberacao = DateTime.Parse(dr["DattaLiberacao"].ToString());
                        lote.MotivoNConformidade = dr["MotivoNConf"].ToString();
                        lote.Descricao = dr["Descricao"].ToString();
                        lote.DataFabricacao = DateTime.Parse(dr["DattaFabricacao"].ToString());
                        lote.FatorCorrecao = decimal.Parse(dr["FatorCorrecao"].ToString());
                        lote.Quantidade = decimal.Parse(dr["Quantidade"].ToString());
                        lote.QuantidadeLiberada = decimal.Parse(dr["QuantidadeLiberada"].ToString());
                        lote.SaldoLiberado = decimal.Parse(dr["SaldoLiberado"].ToString());
                        lote.SaldoQuarentena = decimal.Parse(dr["SaldoQuarentena"].ToString());
                        lote.SaldoBloqueado = decimal.Parse(dr["SaldoBloqueado"].ToString());
                        lote.OrdemUso = dr["OrdemUso"].ToString();
                        lote.VaiParaNFe = dr["VaiParaNFe"].ToString();
                        // Keeps four decimal places by truncating toward zero instead of rounding.
                        // For example, 12.345678 times 10000 is 123456.78, which truncates to
                        // 123456 and divides back to 12.3456. A negative value such as -1.23456
                        // becomes -1.2345.
                        lote.Saldo = decimal.Truncate(lote.Saldo * 10000) / 10000;
                    }

                    if(!achou)
                    {
                        msg = "ProdutoLoteDAL - Não existe lote " + lote.Numero + " do produto " + lote.CodProduto;
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoLoteDAL - Falha na leitura de lote de produto. \n" + erro.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }

                return msg;
            }
        } // Ler

        /// <summary>
        /// Counts the lots matching a product code and lot number. Returns "" when at least one lot
        /// exists and a message when none does, so callers read "" as "exists". Incluir refuses
        /// when the result is "", while Alterar and Excluir refuse when it is not empty.
        /// </summary>
        public static string Consistir(string CodProduto, string codLote)
        {
            string msg = "";
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection (Parametro.Conexao))
            {
                cnn.Open();

                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    string txtSql = "";
                    txtSql += " select count(*) ";
                    txtSql += " from ProdutosLotes, Produtos  ";
                    txtSql += " where Produtos.Codigo = @CodProduto  ";
                    txtSql += "   and ProdutosLotes.SeqProduto = Produtos.Seq ";
                    txtSql += "   and ProdutosLotes.Lote = @CodLote ";

                    cmm.CommandText = txtSql;

                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@CodProduto", CodProduto));
                    cmm.Parameters.Add(new SqlParameter("@CodLote", codLote));

                    // count(*) always yields exactly one row, and SQL Server returns it as int, so
                    // the cast receives a number even when nothing matches.
                    int nRegistros = (int)cmm.ExecuteScalar();

                    if (nRegistros == 0)
                    {
                        msg = "Não existe o lote do produto. ";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoLoteDAL - Falha na consistência de lote de produto. \n" + erro.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }

                return msg;
            }
        } // Consistir

        /// <summary>
        /// Runs three steps in order. Field validation comes first, and any messages it produces
        /// are returned unchanged. Then comes the duplicate check by product code and lot number,
        /// and finally the insert and audit log inside one transaction. Returns "" on success.
        /// </summary>
        public static string Incluir(ProdutoLote local)
        {
            string retorno = Consistir(local);
            
            if (!retorno.Equals(""))
                return retorno;

            // Here an empty result from Consistir means the lot already exists, so "" is the case
            // that gets refused.
            if (Consistir(local.CodProduto, local.Numero).Equals("")) return "Já existe.";

            // TransactionScopeOption.Required joins an ambient transaction if the caller already
            // has one open, and the commit then also depends on that outer scope. The 60-second
            // timeout and ReadCommitted isolation apply to a new scope.
            TransactionOptions td = new TransactionOptions();
            td.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            td.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, td))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        // The connection is opened inside the scope, so with the default Enlist
                        // setting it joins the ambient transaction.
                        cnn.Open();

                        try
                        {
                            string txtSql = "";
                            txtSql += " insert into ProdutosLotes ( ";
                            txtSql += " SeqProduto, ";
                            txtSql += " Lote, ";
                            txtSql += " Saldo, ";
                            txtSql += " DattaValidade, ";
                            txtSql += " Empresa,  ";
                            txtSql += " Edicao, ";
                            txtSql += " Operador, ";
                            txtSql += " DattaLiberacao, ";
                            txtSql += " MotivoNConf, ";
                            txtSql += " Descricao, ";
                            txtSql += " DattaFabricacao, ";
                            txtSql += " FatorCorrecao, ";
                            txtSql += " Quantidade, ";
                            txtSql += " QuantidadeLiberada, ";
                            txtSql += " SaldoLiberado, ";
                            txtSql += " SaldoQuarentena, ";
                            txtSql += " SaldoBloqueado, ";
                            txtSql += " OrdemUso, ";
                            txtSql += " VaiParaNFe ";
                            txtSql += " ) Values ( ";
                            txtSql += " @SeqProduto, ";
                            txtSql += " @Lote, ";
                            txtSql += " @Saldo, ";
                            txtSql += " @DattaValidade, ";
                            // Empresa is fixed at '001' and is not taken from the lot. Edicao is
                            // the local clock formatted as yyyyMMddHHmmssff (down to hundredths of
                            // a second) and written straight into the SQL text as a literal.
                            txtSql += " '001', ";
                            txtSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            txtSql += " @Operador, ";
                            txtSql += " @DattaLiberacao, ";
                            txtSql += " @MotivoNConf, ";
                            txtSql += " @Descricao, ";
                            txtSql += " @DattaFabricacao, ";
                            txtSql += " @FatorCorrecao, ";
                            txtSql += " @Quantidade, ";
                            txtSql += " @QuantidadeLiberada, ";
                            txtSql += " @SaldoLiberado, ";
                            txtSql += " @SaldoQuarentena, ";
                            txtSql += " @SaldoBloqueado, ";
                            txtSql += " @OrdemUso, ";
                            txtSql += " @VaiParaNFe ";
                            txtSql += ")";

                            cmm.CommandText = txtSql;

                            // Parametrizar clears the parameter list, so @Operador has to be added
                            // after it. Added before, it would be removed and the insert would
                            // fail for a missing parameter. When no operator is set, an empty
                            // string is stored.
                            ProdutoLoteDAL.Parametrizar(cmm, local);
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            cmm.ExecuteNonQuery();

                            // The log call comes before Complete. If LogDAL.Incluir throws,
                            // Complete is skipped and disposing the scope rolls back the insert.
                            LogDAL.Incluir(Comum.CodOperador,
                                           "Lote",
                                           local.CodProduto + " " + local.Numero,
                                           "INCL",
                                           local.CodProduto + " " + local.Numero);

                            ts.Complete();

                        }
                        catch (Exception erro)
                        {
                            // Rethrowing leaves the scope without calling Complete, so nothing
                            // this call wrote is committed.
                            throw new Exception("ProdutoLoteDAL - Falha na inclusão de lote de produto. \n" + erro.Message);
                        }

                        return "";
                    }
                }
            }
        } // Incluir

        /// <summary>
        /// Follows the same sequence as Incluir but requires the lot to already exist. The
        /// existence check uses CodProduto, while the update finds the row by SeqProduto and Lote,
        /// so both must refer to the same product. Returns "", since retorno is empty by the time
        /// the write runs.
        /// </summary>
        public static string Alterar(ProdutoLote lote)
        {
            string retorno = Consistir(lote);

            if (!retorno.Equals(""))
                return retorno;

            if (!Consistir(lote.CodProduto, lote.Numero).Equals("")) return "Não existe.";

            TransactionOptions td = new TransactionOptions();
            td.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            td.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, td))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            string txtSql = "";
                            txtSql += " update ProdutosLotes set ";
                            txtSql += " SeqProduto = @SeqProduto, ";
                            txtSql += " Lote = @Lote, ";
                            txtSql += " Saldo = @Saldo, ";
                            txtSql += " DattaValidade = @DattaValidade, ";
                            txtSql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            txtSql += " Operador = @Operador, ";
                            txtSql += " DattaLiberacao = @DattaLiberacao, ";
                            txtSql += " MotivoNConf = @MotivoNConf, ";
                            txtSql += " Descricao = @Descricao, ";
                            txtSql += " DattaFabricacao = @DattaFabricacao, ";
                            txtSql += " FatorCorrecao = @FatorCorrecao, ";
                            txtSql += " Quantidade = @Quantidade, ";
                            txtSql += " QuantidadeLiberada = @QuantidadeLiberada, ";
                            txtSql += " SaldoLiberado = @SaldoLiberado, ";
                            txtSql += " SaldoQuarentena = @SaldoQuarentena, ";
                            txtSql += " SaldoBloqueado = @SaldoBloqueado, ";
                            txtSql += " OrdemUso = @OrdemUso, ";
                            txtSql += " VaiParaNFe = @VaiParaNFe ";
                            // The where clause uses the same @SeqProduto and @Lote values as the
                            // set list. These two columns are therefore rewritten with their own
                            // values, and this method cannot renumber a lot or move it to another
                            // product.
                            txtSql += " where SeqProduto = @SeqProduto ";
                            txtSql += "   and Lote       = @Lote ";

                            cmm.CommandText = txtSql;
                            cmm.Connection = cnn;

                            Parametrizar(cmm, lote);
                            cmm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));

                            cmm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador,
                                           "Lote",
                                           lote.CodProduto + " " + lote.Numero,
                                           "ALTE",
                                           lote.CodProduto + " " + lote.Numero);

                            ts.Complete();

                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoLoteDAL - Falha na alteração de lote de produto. \n" + erro.Message);
                        }

                        return retorno;

                    }
                }
            }
        } // Alterar

        /// <summary>
        /// This is an instance method, so callers need a ProdutoLoteDAL object. It deletes by
        /// product code and lot number without running the field validators. Returns "Não existe."
        /// when the lot is missing and "" after deleting it.
        /// </summary>
        public string Excluir(ProdutoLote local)
        {
            string retorno = "";

            if (!Consistir(local.CodProduto, local.Numero).Equals("")) return "Não existe.";

            TransactionOptions td = new TransactionOptions();
            td.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            td.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, td))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmm = cnn.CreateCommand())
                    {
                        cnn.Open();

                        try
                        {
                            string txtSql = "";
                            txtSql += " delete from ProdutosLotes ";
                            // The subquery matches every Produtos row with this code, so the
                            // delete covers the lot number under each such Seq.
                            txtSql += " where SeqProduto in (select Seq from Produtos where Codigo = @CodProduto) ";
                            txtSql += "   and Lote       = @Codigo ";

                            cmm.CommandText = txtSql;

                            cmm.Parameters.Clear();
                            // The product code is bound to the @CodProduto parameter here.
                            cmm.Parameters.Add(new SqlParameter("@CodProduto", local.CodProduto));
                            cmm.Parameters.Add(new SqlParameter("@Codigo", local.Numero));

                            cmm.ExecuteNonQuery();

                            LogDAL.Incluir(Comum.CodOperador,
                                           "Lote",
                                           local.CodProduto + " " + local.Numero,
                                           "EXCL",
                                           local.CodProduto + " " + local.Numero);

                            ts.Complete();

                        }
                        catch (Exception erro)
                        {
                            throw new Exception("ProdutoLoteDAL - Falha na exclusão de lote de produto. \n" + erro.Message);
                        }

                        return retorno;

                    }
                }
            }

        } // Excluir


        /// <summary>
        /// Concatenates the messages of all field validators, so several problems are reported at
        /// once, each ending in a line break. ConsistirCoerencia runs only when every field check
        /// passes, which means a lot with a bad field gets only field messages. Numbers and dates
        /// are turned into text with ToString under the current culture before the Util checks see
        /// them.
        /// </summary>
        public static string Consistir(ProdutoLote local)
        {
            string msg = "";

            msg += ConsistirSeqProduto(local.SeqProduto);
            msg += ConsistirNumeroLote(local.Numero);
            msg += ConsistirSaldo(local.Saldo.ToString());
            msg += ConsistirDataValidade(local.DataValidade.ToString());
            msg += ConsistirDescricao(local.Descricao);
            msg += ConsistirFatorCorrecao(local.FatorCorrecao.ToString());
            msg += ConsistirQuantidade(local.Quantidade.ToString());
            msg += ConsistirQuantidadeLiberada(local.QuantidadeLiberada.ToString());
            msg += ConsistirSaldoLiberado(local.SaldoLiberado.ToString());
            msg += ConsistirSaldoQuarentena(local.SaldoQuarentena.ToString());
            msg += ConsistirSaldoBloqueado(local.SaldoBloqueado.ToString());
            msg += ConsistirOrdemUso(local.OrdemUso);
            msg += ConsistirVaiParaNFe(local.VaiParaNFe);

            if (msg.Equals(""))
                msg += ConsistirCoerencia(local);

            return msg;
        }

        /// <summary>
        /// Wraps ProdutoDAL.Consistir for a product code. Any non-empty result becomes a single
        /// "invalid product" line showing the trimmed code.
        /// </summary>
        public static string ConsistirProduto(string x)
        {
            string msg = "";

            if (!ProdutoDAL.Consistir(x).Equals("")) msg = " Produto inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Same wrapping as ConsistirProduto, but for the sequence number, using
        /// ProdutoDAL.ConsistirSeq.
        /// </summary>
        public static string ConsistirSeqProduto(string x)
        {
            string msg = "";

            if (!ProdutoDAL.ConsistirSeq(x).Equals("")) msg = " Seq produto inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Cleans the code with Util.LimparCaracteres, then applies two checks. The first requires
        /// 1 to 16 characters, not a single space, sorting at or before "z" under culture-sensitive
        /// comparison. The regex then allows only 1 to 16 uppercase letters or digits. When both
        /// checks fail, the regex message overwrites the first one, so only "Código inválido." is
        /// returned.
        /// </summary>
        public static string ConsistirNumeroLote(string codigo)
        {
            string msg = "";

            codigo = Util.LimparCaracteres(codigo);

            if (!((!codigo.Equals("") && !codigo.Equals(" ") && codigo.Length <= 16 && codigo.Length >= 1) && codigo.CompareTo("z") <= 0))
            {
                msg = "Erro Código " + codigo + Environment.NewLine;
            }

            if (!Regex.IsMatch(codigo, @"(^[0-9A-Z]{1,16}$)"))
            {
                msg = "Código inválido. " + codigo + Environment.NewLine;
            }

            return msg;
        }

        /// <summary>
        /// Any non-empty result from Util.ConsistirNum, with the limits shown, is reduced to a
        /// single balance message.
        /// </summary>
        public static string ConsistirSaldo(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 8, 0.0m, 9999999).Equals("")) msg = "Saldo inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// A value that Util.ConsistirData rejects returns at once, so DateTime.Parse only ever
        /// sees text that passed that check. The date 1900-01-01, which Ler and GetTable use for
        /// NULL, is accepted without the second, bounded check.
        /// </summary>
        public static string ConsistirDataValidade(string x)
        {
            string msg = "";

            if (!Util.ConsistirData(x).Equals("")) return msg = "Data de validade não formatada. " + x.Trim() + Environment.NewLine;

            if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
            {
                if (!Util.ConsistirData(x, 5000, 5000).Equals("")) msg = "Data de validade inválida. " + x.Trim() + Environment.NewLine;
            }

            return msg;
        }

        /// <summary>
        /// Follows the same two-step rule as ConsistirDataValidade, with the 1900-01-01 exception,
        /// for the release date.
        /// </summary>
        public static string ConsistirDataLiberacao(string x)
        {
            string msg = "";

            if (!Util.ConsistirData(x).Equals("")) return msg = "Data de liberação não formatada. " + x.Trim() + Environment.NewLine;

            if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
            {
                if (!Util.ConsistirData(x, 5000, 5000).Equals("")) msg = "Data de liberacao inválida. " + x.Trim() + Environment.NewLine;
            }

            return msg;
        }

        /// <summary>
        /// An empty reason is accepted. Otherwise ProdMotivoDAL.Ler must return "" for the code.
        /// Only the exact empty string counts as "no reason" here, while Parametrizar trims first
        /// and stores NULL for a reason made only of spaces.
        /// </summary>
        public static string ConsistirMotivoNaoConformidade(string x)
        {
            string msg = "";

            if (!x.Equals(""))
            {
                if (!ProdMotivoDAL.Ler(x).Equals("")) msg = " Motivo de não conformidade inválido. " + x.Trim() + Environment.NewLine;
            }

            return msg;
        }

        /// <summary>
        /// Passes the description to Util.ConsistirAlfa with the limit 60 and returns one message
        /// if it fails.
        /// </summary>
        public static string ConsistirDescricao(string x)
        {
            string msg = "";

            if (!Util.ConsistirAlfa(x, 60).Equals("")) msg = " Descrição inválida. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        public static string ConsistirDataFabricacao(string x)
        {
            string msg = "";

            if (!Util.ConsistirData(x).Equals("")) return msg = "Data de fabricação não formatada. " + x.Trim() + Environment.NewLine;

            if (!DateTime.Parse(x).ToString("yyyyMMdd").Equals("19000101"))
            {
                if (!Util.ConsistirData(x, 5000, 5000).Equals("")) msg = "Data de fabricação inválida. " + x.Trim() + Environment.NewLine;
            }

            return msg;
        }

        /// <summary>
        /// Works like the quantity checks below, differing only in the arguments passed to
        /// Util.ConsistirNum.
        /// </summary>
        public static string ConsistirFatorCorrecao(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.001m, 9999).Equals("")) msg = "Fator de correção inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// This check and the four after it pass identical arguments to Util.ConsistirNum and
        /// differ only in their message text.
        /// </summary>
        public static string ConsistirQuantidade(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.0m, 99999999).Equals("")) msg = "Quantidade inválida. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        public static string ConsistirQuantidadeLiberada(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.0m, 99999999).Equals("")) msg = "Quantidade liberada inválida. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        public static string ConsistirSaldoLiberado(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.0m, 99999999).Equals("")) msg = "Saldo liberado inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        public static string ConsistirSaldoQuarentena(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.0m, 99999999).Equals("")) msg = "Saldo em quarentena inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        public static string ConsistirSaldoBloqueado(string x)
        {
            string msg = "";

            if (!Util.ConsistirNum(x, 4, 0.0m, 99999999).Equals("")) msg = "Saldo bloqueado inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// OrdemUso is also the descending sort key in GetTable. As text it sorts character by
        /// character, so "9" comes before "10" in that list.
        /// </summary>
        public static string ConsistirOrdemUso(string x)
        {
            string msg = "";

            if (!Util.ConsistirAlfaBranco(x, 16).Equals("")) msg = "Ordem de uso inválida. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Accepts only the values allowed by Util.ConsistirFaixa for the list "S|N".
        /// </summary>
        public static string ConsistirVaiParaNFe(string x)
        {
            string msg = "";

            if (!Util.ConsistirFaixa(x, "S|N").Equals("")) msg = "Indicador de vai para NFe inválido. " + x.Trim() + Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Applies three rules: Saldo must not exceed Quantidade, SaldoLiberado must not exceed
        /// Quantidade, and liberado plus quarentena plus bloqueado must not exceed Saldo. For
        /// example, Quantidade 100, Saldo 80, liberado 50, quarentena 20 and bloqueado 15 sum to
        /// 85, which is more than 80, so the lot is rejected. With bloqueado 10 the sum is 80 and
        /// the lot passes.
        /// </summary>
        public static string ConsistirCoerencia(ProdutoLote local)
        {
            string msg = "";

            if (!(local.Saldo <= local.Quantidade) ||
                !(local.SaldoLiberado <= local.Quantidade) ||
                 (local.SaldoBloqueado + local.SaldoLiberado + local.SaldoQuarentena) > local.Saldo) msg = "Quantitativos incoerentes. " + Environment.NewLine;

            return msg;
        }


        public static void Parametrizar(SqlCommand comando, ProdutoLote local)
        {
            comando.Parameters.Clear();

            comando.Parameters.Add(new SqlParameter("@Lote", local.Numero));
            comando.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
            comando.Parameters.Add(new SqlParameter("@Saldo", local.Saldo));
            comando.Parameters.Add(new SqlParameter("@DattaValidade", local.DataValidade));
            comando.Parameters.Add(new SqlParameter("@DattaLiberacao", local.DataLiberacao));
            comando.Parameters.Add(new SqlParameter("@Descricao", local.Descricao));
            comando.Parameters.Add(new SqlParameter("@DattaFabricacao", local.DataFabricacao));
            comando.Parameters.Add(new SqlParameter("@FatorCorrecao", local.FatorCorrecao));
            comando.Parameters.Add(new SqlParameter("@Quantidade", local.Quantidade));
            comando.Parameters.Add(new SqlParameter("@QuantidadeLiberada", local.QuantidadeLiberada));
            comando.Parameters.Add(new SqlParameter("@SaldoLiberado", local.SaldoLiberado));
            comando.Parameters.Add(new SqlParameter("@SaldoQuarentena", local.SaldoQuarentena));
            comando.Parameters.Add(new SqlParameter("@SaldoBloqueado", local.SaldoBloqueado));
            comando.Parameters.Add(new SqlParameter("@OrdemUso", local.OrdemUso));
            // VaiParaNFe is written as the lot object holds it.
            comando.Parameters.Add(new SqlParameter("@VaiParaNFe", local.VaiParaNFe));

            // A reason that is empty or blank after trimming is stored as NULL.
            // MotivoNConformidade must not be null here, or Trim throws.
            if (local.MotivoNConformidade.Trim().Equals(""))
                comando.Parameters.Add(new SqlParameter("@MotivoNConf", DBNull.Value));
            else
                comando.Parameters.Add(new SqlParameter("@MotivoNConf", local.MotivoNConformidade.Trim()));

        } // Parametrizar

        /// <summary>
        /// Takes the highest lot number among the lots of every product listed under the given code
        /// in Alternativos and passes it through Util.Aproximar to produce the returned code. max()
        /// on text compares strings under the column collation, so "9" ranks above "10".
        /// </summary>
        public static string GetProximo(string codProduto)
        {
            string txtSql = "";

            string codigo = "";

            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();

                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    // An aggregate with coalesce always returns one row, and its Codigo is an
                    // empty string when no lot exists.
                    txtSql += " select coalesce(max(ProdutosLotes.Lote), '') as Codigo ";
                    txtSql += "   from Alternativos, ProdutosLotes ";
                    txtSql += "  where Alternativos.Codigo = @CodProduto ";
                    txtSql += "    and ProdutosLotes.SeqProduto = Alternativos.SeqProduto ";

                    cmm.CommandText = txtSql;
                    cmm.Parameters.Add(new SqlParameter("@CodProduto", codProduto.Trim()));

                    bool achou = false;

                    dr = cmm.ExecuteReader();

                    while (dr.Read())
                    {
                        achou = true;

                        codigo = dr["Codigo"].ToString().Trim();
                    }

                    dr.Close();

                    if (!achou)
                    {
                        codigo = "0001";
                    }

                    // When the stored value sorts after what Util.Aproximar returned, a "0" is
                    // appended and Aproximar runs again on the longer text. That second result is
                    // returned without comparing again.
                    string x = Util.Aproximar(codigo);

                    if (codigo.CompareTo(x) > 0)
                    {
                        codigo = codigo.Trim() + "0";
                        x = Util.Aproximar(codigo);
                    }

                    codigo = x;
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoLoteDAL - Falha na busca de próximo código de lote.\n" + erro.Message);
                }
            }

            return codigo;
        }

        /// <summary>
        /// Lists every lot of every product sharing the Alternativos code, together with the
        /// product name and Fracao, ordered by OrdemUso descending. It also derives the release
        /// flags and the allocated and available quantities for each lot.
        /// </summary>
        public static IList<ProdutoLote> GetTable(string codProduto)
        {
            IList<ProdutoLote> lotes = new List<ProdutoLote>();
            SqlDataReader dr = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();

                SqlCommand cmm = cnn.CreateCommand();
                cmm.Connection = cnn;

                try
                {
                    string txtSql = "";
                    txtSql += " select ";
                    txtSql += "   Produtos.Codigo, ";
                    txtSql += "   Produtos.Nome, ";
                    txtSql += "   Produtos.Fracao, ";
                    txtSql += "   ProdutosLotes.SeqProduto, ";
                    txtSql += "   ProdutosLotes.Lote as Numero, ";
                    txtSql += "   coalesce(ProdutosLotes.Saldo, 0) as Saldo, ";
                    txtSql += "   coalesce(ProdutosLotes.DattaValidade, '1900-01-01') as DattaValidade, ";
                    txtSql += "   coalesce(ProdutosLotes.DattaLiberacao, '1900-01-01') as DattaLiberacao, ";
                    // Liberacao is 'S' once the release date has passed. Status is 'L' when
                    // released, 'R' when the release date is in the future and a reason is set,
                    // and 'Q' otherwise. A NULL release date fails both comparisons and gives 'N'
                    // and 'Q'. SQL Server pads strings with spaces when comparing them, so an
                    // empty reason equals ' ' and gives 'Q', as does a NULL reason.
                    txtSql += "   case ";
                    txtSql += "      when ProdutosLotes.DattaLiberacao <= getDate() then 'S' ";
                    txtSql += "      else 'N' ";
                    txtSql += "   end as Liberacao, ";
                    txtSql += "   case ";
                    txtSql += "      when ProdutosLotes.DattaLiberacao <= getDate() then 'L' ";
                    txtSql += "      when ProdutosLotes.DattaLiberacao > getDate() ";
                    txtSql += "           and ProdutosLotes.MotivoNConf <> ' ' then 'R' ";
                    txtSql += "      else 'Q' ";
                    txtSql += "   end as Status, ";
                    txtSql += "   coalesce(ProdutosLotes.MotivoNConf, '') as MotivoNConf, ";
                    txtSql += "   coalesce(ProdutosLotes.Descricao, '') as Descricao, ";
                    txtSql += "   coalesce(ProdutosLotes.DattaFabricacao, '1900-01-01') as DattaFabricacao, ";
                    txtSql += "   ProdutosLotes.FatorCorrecao, ";
                    txtSql += "   ProdutosLotes.Quantidade, ";
                    txtSql += "   ProdutosLotes.QuantidadeLiberada, ";
                    txtSql += "   ProdutosLotes.SaldoLiberado, ";
                    txtSql += "   ProdutosLotes.SaldoQuarentena, ";
                    txtSql += "   ProdutosLotes.SaldoBloqueado, ";
                    txtSql += "   ProdutosLotes.OrdemUso, ";
                    txtSql += "   ProdutosLotes.VaiParaNFe, ";
                    // QuantidadeAlocada sums the lot quantities tied to order items that are still
                    // open, meaning QPedida is greater than QExpedida + QCancelada, on orders
                    // whose Fato is not 'ST'. For example, QPedida 10, QExpedida 6 and QCancelada
                    // 4 make 10 > 10 false, so that item is not counted.
                    txtSql += "   (select coalesce(sum(PedidosLotes.Quantidade), 0) ";
                    txtSql += "      from PedidosLotes, PedidosItens, Pedidos ";
                    txtSql += "     where PedidosLotes.SeqProduto = ProdutosLotes.SeqProduto ";
                    txtSql += "       and PedidosLotes.Lote = ProdutosLotes.Lote ";
                    txtSql += "       and PedidosItens.Seq = PedidosLotes.SeqItem ";
                    txtSql += "       and PedidosItens.QPedida > (PedidosItens.QExpedida + PedidosItens.QCancelada) ";
                    txtSql += "       and Pedidos.Seq = PedidosItens.SeqPedido ";
                    txtSql += "       and Pedidos.Fato <> 'ST' ";
                    txtSql += "    ) as QuantidadeAlocada ";
                    txtSql += "   from Alternativos, ProdutosLotes, Produtos ";
                    txtSql += "  where Alternativos.Codigo = @CodProduto ";
                    txtSql += "    and ProdutosLotes.SeqProduto = Alternativos.SeqProduto ";
                    txtSql += "    and Produtos.Seq             = ProdutosLotes.SeqProduto ";
                    txtSql += "  order by ProdutosLotes.OrdemUso desc ";


                    cmm.CommandText = txtSql;

                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(new SqlParameter("@CodProduto", codProduto));
                    dr = cmm.ExecuteReader();

                    while (dr.Read())
                    {

                        ProdutoLote lot = new ProdutoLote();

                        lot.SeqProduto = dr["SeqProduto"].ToString();
                        lot.CodProduto = dr["Codigo"].ToString();
                        lot.ProdutoNome = dr["Nome"].ToString();
                        lot.Numero = dr["Numero"].ToString();
                        // The parse calls rely on the reader's ToString text, so a NULL in any
                        // non-coalesced numeric column throws and is reported as a collection
                        // failure.
                        lot.Saldo = decimal.Parse(dr["Saldo"].ToString());
                        lot.DataValidade = DateTime.Parse(dr["DattaValidade"].ToString());
                        lot.Liberacao = dr["Liberacao"].ToString();
                        lot.Status = dr["Status"].ToString();
                        lot.DataLiberacao = DateTime.Parse(dr["DattaLiberacao"].ToString());
                        lot.DataFabricacao = DateTime.Parse(dr["DattaFabricacao"].ToString());
                        lot.MotivoNConformidade = dr["MotivoNConf"].ToString();
                        lot.Descricao = dr["Descricao"].ToString();
                        lot.FatorCorrecao = decimal.Parse(dr["FatorCorrecao"].ToString());
                        lot.Quantidade = decimal.Parse(dr["Quantidade"].ToString());
                        lot.QuantidadeLiberada = decimal.Parse(dr["QuantidadeLiberada"].ToString());
                        lot.SaldoLiberado = decimal.Parse(dr["SaldoLiberado"].ToString());
                        lot.SaldoQuarentena = decimal.Parse(dr["SaldoQuarentena"].ToString());
                        lot.SaldoBloqueado = decimal.Parse(dr["SaldoBloqueado"].ToString());
                        lot.OrdemUso = dr["OrdemUso"].ToString();
                        lot.VaiParaNFe = dr["VaiParaNFe"].ToString();
                        lot.QuantidadeAlocada = decimal.Parse(dr["QuantidadeAlocada"].ToString());
                        // The available balance is the released balance minus the allocated
                        // quantity, floored at zero. SaldoLiberado 100 with 130 allocated gives
                        // -30, which is stored as 0, while 100 with 40 allocated gives 60.
                        lot.SaldoDisponivel = lot.SaldoLiberado - lot.QuantidadeAlocada;
                        lot.Fracao = decimal.Parse(dr["Fracao"].ToString());
                        if (lot.SaldoDisponivel < 0m) lot.SaldoDisponivel = 0m;

                        lotes.Add(lot);
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdutoLoteDAL - Falha na coleta de lotes do produto. \n" + erro.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cnn != null) cnn.Close();
                }

                return lotes;
            }
        } // GetTable

        /// <summary>
        /// Runs a fixed, unfiltered query through PesquisaDAL.Pesquisar into a new DataSet, sorted
        /// by Codigo, and returns that DataSet.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            PesquisaDAL.Pesquisar(" select    Nome as Nome,    Codigo as Codigo  from ProdutosLotes  order by Codigo ", ds);

            return ds;
        }

    }
}
