/*
 * Reads, validates and rewrites the quality exams attached to a product in the CQExamesProdutos
 * table. Product codes are resolved to a product sequence through the Alternativos table, and rows
 * are keyed by that sequence plus the exam code. The Ler overloads and GetTable read through that
 * join, Consistir and its helpers build a text of error lines in which an empty string means
 * valid, and Editar runs Consistir on each exam before replacing the product's exam set inside one
 * transaction. Every method opens its own connection from Modelo.Cadastro.Parametro.Conexao, and
 * failures are rethrown as a new Exception that carries only the original message text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Producao
{
    public class ProdCQExameProdutoDAL
    {
        /// <summary>
        /// Fills the given exam from the database, matching on its CodProduto and CodExame. It
        /// returns "Não Existe" when no row matches and an empty string when one does. The argument
        /// is changed in place: on a match, CodExame, SeqProduto, Descricao, Especificacao and both
        /// limits are overwritten, while CodProduto is left as passed in.
        /// </summary>
        public static string Ler(Modelo.Producao.ProdCQExameProduto exame)
        {
            string mensagem = "";
            SqlDataReader data = null;
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;
                try
                {
                    string text = "";
                    text += " select top 1  ";
                    text += " CQExamesProdutos.Exame, ";
                    text += " CQExamesProdutos.SeqProduto, ";
                    text += " CQExamesProdutos.Descricao, ";
                    text += " CQExamesProdutos.Especificacao, ";
                    text += " CQExamesProdutos.LimiteInferior, ";
                    text += " CQExamesProdutos.LimiteSuperior ";
                    text += " from CQExamesProdutos, Alternativos ";
                    text += "  where Alternativos.Codigo = @CodProduto ";
                    text += "    and CQExamesProdutos.SeqProduto = Alternativos.SeqProduto ";
                    text += "    and CQExamesProdutos.Exame = @CodExame ";
                    cmd.CommandText = text;
                    // Parameters are bound by name, so adding @CodExame before @CodProduto does
                    // not affect which placeholder each value fills.
                    cmd.Parameters.Add(new SqlParameter("@CodExame", exame.CodExame));
                    cmd.Parameters.Add(new SqlParameter("@CodProduto", exame.CodProduto));
                    data = cmd.ExecuteReader();
                    // Clearing CodExame before reading makes it the not-found flag. If the reader
                    // returns no row, CodExame stays "" and the check below reports "Não Existe".
                    // The caller's original exam code is lost in that case.
                    exame.CodExame = "";
                    // Because of "top 1", this loop runs at most once. If several alternative
                    // codes map to the same sequence, only one joined row is read.
                    while (data.Read())
                    {
                        exame.CodExame = data["Exame"].ToString();
                        exame.SeqProduto = data["SeqProduto"].ToString();
                        exame.Descricao = data["Descricao"].ToString();
                        exame.Especificacao = data["Especificacao"].ToString();
                        // The limits are parsed from their string form, so the text the column
                        // produces must be a valid decimal for decimal.Parse.
                        exame.LimiteInferior = decimal.Parse(data["LimiteInferior"].ToString());
                        exame.LimiteSuperior = decimal.Parse(data["LimiteSuperior"].ToString());
                    }
                    if (exame.CodExame.Equals(""))
                    {
                        mensagem = "Não Existe";
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception("ProdCQExameProdutoDAL - Falha na leitura de exame de qualidade x produto. \n" + exception.Message);
                }
                finally
                {
                    // The reader is closed before the connection. Both are checked for null
                    // because a failure in ExecuteReader leaves data unassigned.
                    if (data is object)
                    {
                        data.Close();
                    }
                    if (conexao is object)
                    {
                        conexao.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// A lighter existence check for the same join, returning only a count so that no model
        /// object is loaded or changed. For example, a count of 0 returns "Não Existe", and a count
        /// of 1 or more returns "".
        /// </summary>
        public static string Ler(string codProduto, string codExame)
        {
            string mensagem = "";
            using (SqlConnection connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                connection.Open();
                SqlCommand comando = connection.CreateCommand();
                comando.Connection = connection;
                try
                {
                    string text = "";
                    text += "select count(*) ";
                    text += "from CQExamesProdutos, Alternativos ";
                    text += " where Alternativos.Codigo = @CodProduto ";
                    text += "   and CQExamesProdutos.SeqProduto = Alternativos.SeqProduto ";
                    text += "   and CQExamesProdutos.Exame = @CodExame ";
                    comando.CommandText = text;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@CodProduto", codProduto));
                    comando.Parameters.Add(new SqlParameter("@CodExame", codExame));
                    // count(*) comes back as an int from SQL Server, which is why the direct cast
                    // from the scalar object works.
                    int num = (int)comando.ExecuteScalar();
                    if (num == 0)
                    {
                        mensagem = "Não Existe";
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception("ProdCQExameProdutoDAL - Falha na leitura rápida de exame de qualidade x produto. \n" + exception.Message);
                }
                finally
                {
                    if (connection is object)
                    {
                        connection.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Replaces the stored exams of a product with the list in produto.Exames, inside one
        /// ReadCommitted transaction with a 60-second timeout. Each item is validated before it is
        /// written, and the first invalid one aborts the whole edit. The caller's produto object is
        /// modified: Codigo, Seq and whatever ProdutoDAL.Ler fills are taken from the first item.
        /// It returns "" on success and otherwise throws.
        /// </summary>
        public static string Editar(Modelo.Cadastro.Produto produto)
        {
            bool limpa = true;
            string codProduto = "";
            TransactionOptions transactionOptions = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60.0)
            };
            // The connection is opened inside the scope, so it enlists in the ambient transaction.
            // Because Complete is only reached after the last insert and the log call, any
            // exception rolls back both the delete and the inserts already made.
            using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection connection = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = connection.CreateCommand())
                    {
                        connection.Open();
                        try
                        {
                            // If Exames is empty, nothing is deleted or inserted. The log entry is
                            // still written with an empty product code, and the scope completes.
                            foreach (Modelo.Producao.ProdCQExameProduto item in produto.Exames)
                            {
                                string mensagens = ProdCQExameProdutoDAL.Consistir(item);
                                if (!mensagens.Equals(""))
                                {
                                    // This exception is caught by the outer catch below, so the
                                    // caller sees both prefixes followed by the validation lines.
                                    throw new Exception("ProdCQExameProdutoDAL - Erros detectados.\n" + mensagens);
                                }
                                string text = "";
                                // The limpa flag makes the delete run once, on the first item
                                // only. All later inserts reuse produto.Seq resolved from that
                                // first item's CodProduto, so every exam in the list is stored
                                // under the first item's product.
                                if (limpa)
                                {
                                    limpa = false;
                                    produto.Codigo = item.CodProduto;
                                    produto.Seq = "";
                                    // Seq is cleared before the read so that the product is looked
                                    // up by Codigo. The resulting produto.Seq becomes the key for
                                    // both the delete and the inserts.
                                    Cadastro.ProdutoDAL.Ler(produto);
                                    // The delete removes every exam row for the product sequence.
                                    // The @CodExame parameter added below is not referenced by
                                    // this statement.
                                    text += " delete from CQExamesProdutos ";
                                    text += " where SeqProduto = @SeqProduto ";
                                    comando.CommandText = text;
                                    comando.Connection = connection;
                                    comando.Parameters.Clear();
                                    comando.Parameters.Add(new SqlParameter("@CodExame", item.CodExame.Trim()));
                                    comando.Parameters.Add(new SqlParameter("@SeqProduto", produto.Seq.Trim()));
                                    comando.ExecuteNonQuery();
                                }
                                text = "";
                                text += " insert into CQExamesProdutos ( ";
                                text += " Exame, ";
                                text += " SeqProduto, ";
                                text += " Descricao, ";
                                text += " Especificacao, ";
                                text += " LimiteInferior, ";
                                text += " LimiteSuperior, ";
                                text += " Edicao, ";
                                text += " Operador ";
                                text += " ) values ( ";
                                text += " @CodExame, ";
                                text += " @SeqProduto, ";
                                text += " @Descricao, ";
                                text += " @Especificacao, ";
                                text += " @LimiteInferior, ";
                                text += " @LimiteSuperior, ";
                                text += " @Edicao, ";
                                text += " @Operador ";
                                text += " ) ";
                                comando.CommandText = text;
                                comando.Parameters.Clear();
                                comando.Parameters.Add(new SqlParameter("@CodExame", item.CodExame.Trim()));
                                comando.Parameters.Add(new SqlParameter("@SeqProduto", produto.Seq.Trim()));
                                comando.Parameters.Add(new SqlParameter("@Descricao", item.Descricao.Trim()));
                                comando.Parameters.Add(new SqlParameter("@Especificacao", item.Especificacao.Trim()));
                                comando.Parameters.Add(new SqlParameter("@LimiteInferior", item.LimiteInferior));
                                comando.Parameters.Add(new SqlParameter("@LimiteSuperior", item.LimiteSuperior));
                                // Edicao is stored as a 16-digit text stamp running from year
                                // through hundredths of a second, taken from the local clock.
                                comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                                // A null operator code is sent as DBNull, because a SqlParameter
                                // with a null value would not be sent as SQL NULL.
                                comando.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                                comando.ExecuteNonQuery();
                                // After the loop this holds the last item's product code, which is
                                // the one recorded in the log entry.
                                codProduto = item.CodProduto;
                            }
                            // The log call runs inside the same transaction scope. A failure there
                            // therefore also rolls back the rewritten exams.
                            Cadastro.LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "ProdCQExameProduto", codProduto.Trim(), "INCL", codProduto);
                            transactionScope.Complete();
                        }
                        catch (Exception exception)
                        {
                            throw new Exception("ProdCQExameProdutoDAL - Falha na edição de exame de qualidade X produto. \n" + exception.Message);
                        }
                        finally
                        {
                            connection.Close();
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the messages from each field check, so several problems are reported
        /// together as separate lines. An empty result means the exam passed all six checks. Both
        /// limits go through the same range check after conversion to text.
        /// </summary>
        public static string Consistir(Modelo.Producao.ProdCQExameProduto exame)
        {
            string text = "";
            text += ConsistirExame(exame.CodExame);
            text += ConsistirProduto(exame.CodProduto);
            text += ConsistirDescricao(exame.Descricao);
            text += ConsistirEspecificacao(exame.Especificacao);
            text += ConsistirLimite(exame.LimiteInferior.ToString());
            return text + ConsistirLimite(exame.LimiteSuperior.ToString());
        }

        /// <summary>
        /// ProdCQExameDAL.Ler is treated as returning an empty string when the exam exists. Any
        /// other result marks the exam code as invalid.
        /// </summary>
        public static string ConsistirExame(string x)
        {
            string text = "";
            if (!ProdCQExameDAL.Ler(x).Equals(""))
            {
                text = "Exame inválido.  " + x + Environment.NewLine;
            }
            return text;
        }

        /// <summary>
        /// Validates the product code first, and only if that passes loads the product to check its
        /// flags. A product must have Lote equal to "S" and Status equal to "A".
        /// </summary>
        public static string ConsistirProduto(string x)
        {
            string text = "";
            if (!Cadastro.ProdutoDAL.Consistir(x).Equals(""))
            {
                text = "Código produto inválido.  " + x + Environment.NewLine;
            }
            if (text.Equals(""))
            {
                Modelo.Cadastro.Produto produto = new Modelo.Cadastro.Produto();
                produto.Seq = "";
                produto.Codigo = x;
                Cadastro.ProdutoDAL.Ler(produto);
                // Both flag checks assign to text rather than append to it. For a product with
                // Lote "N" and Status "I", only the "Inativo" message is returned.
                if (!produto.Lote.Equals("S"))
                {
                    text = "Produto inválido - Sem controle de lote.  " + x + Environment.NewLine;
                }
                if (!produto.Status.Equals("A"))
                {
                    text = "Produto inválido - Inativo.  " + x + Environment.NewLine;
                }
            }
            return text;
        }

        /// <summary>
        /// Description validation goes through Servico.Util.ConsistirAlfa with a length of 900, and
        /// any non-empty result is turned into one error line that echoes the value.
        /// </summary>
        public static string ConsistirDescricao(string x)
        {
            string text = "";
            if (!Servico.Util.ConsistirAlfa(x, 900).Equals(""))
            {
                text = "Descrição inválida.  " + x + Environment.NewLine;
            }
            return text;
        }

        /// <summary>
        /// Same shape as the description check, but it uses ConsistirAlfaBranco, so the rules for
        /// an acceptable specification are those of that helper rather than ConsistirAlfa.
        /// </summary>
        public static string ConsistirEspecificacao(string x)
        {
            string text = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 900).Equals(""))
            {
                text = "Especificação inválida.  " + x + Environment.NewLine;
            }
            return text;
        }

        public static string ConsistirLimite(string x)
        {
            string text = "";
            // The accepted range is from -99999999 to 99999999, with the value passed in as text.
            if (!Servico.Util.ConsistirNum(x, 4, new decimal(-99999999), new decimal(99999999)).Equals(""))
            {
                text = "Limite inválido.  " + x + Environment.NewLine;
            }
            return text;
        }

        /// <summary>
        /// Lists every exam for product codes between the two bounds. The comparison is inclusive
        /// at both ends and follows the database's string ordering. Results are sorted by product
        /// code and then by exam code, and every text field is trimmed. A product sequence with
        /// several alternative codes in range yields one row per code for each exam, with
        /// CodProduto set to that alternative code.
        /// </summary>
        public static IList<Modelo.Producao.ProdCQExameProduto> GetTable(string codProdutoInferior, string codProdutoSuperior)
        {
            List<Modelo.Producao.ProdCQExameProduto> list = new List<Modelo.Producao.ProdCQExameProduto>();
            SqlDataReader data = null;
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;
                try
                {
                    string text = "";
                    text += " select  ";
                    text += " CQExamesProdutos.Exame,  ";
                    text += " Alternativos.Codigo,  ";
                    text += " CQExamesProdutos.SeqProduto,  ";
                    text += " CQExamesProdutos.Descricao,  ";
                    text += " CQExamesProdutos.Especificacao,  ";
                    text += " CQExamesProdutos.LimiteInferior,  ";
                    text += " CQExamesProdutos.LimiteSuperior ";
                    text += " from CQExamesProdutos, Alternativos ";
                    text += " where Alternativos.Codigo between @CodProdutoInf and @CodProdutoSup ";
                    text += "   and CQExamesProdutos.SeqProduto = Alternativos.SeqProduto ";
                    text += " order by Alternativos.Codigo, CQExamesProdutos.Exame";
                    cmd.CommandText = text;
                    cmd.Parameters.Add(new SqlParameter("@CodProdutoInf", codProdutoInferior));
                    cmd.Parameters.Add(new SqlParameter("@CodProdutoSup", codProdutoSuperior));
                    data = cmd.ExecuteReader();
                    while (data.Read())
                    {
                        Modelo.Producao.ProdCQExameProduto exame = new Modelo.Producao.ProdCQExameProduto();
                        exame.CodExame = data["Exame"].ToString().Trim();
                        exame.CodProduto = data["Codigo"].ToString().Trim();
                        exame.SeqProduto = data["SeqProduto"].ToString().Trim();
                        exame.Descricao = data["Descricao"].ToString().Trim();
                        exame.Especificacao = data["Especificacao"].ToString().Trim();
                        // As in Ler, the limits must parse as decimals from their text form, or
                        // the whole listing fails with the wrapped message.
                        exame.LimiteInferior = decimal.Parse(data["LimiteInferior"].ToString().Trim());
                        exame.LimiteSuperior = decimal.Parse(data["LimiteSuperior"].ToString().Trim());
                        list.Add(exame);
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception("ProdCQExameProdutoDAL - Falha na coleta de exames de qualidade x produtos. \n" + exception.Message);
                }
                finally
                {
                    if (data is object)
                    {
                        data.Close();
                    }
                    if (conexao is object)
                    {
                        conexao.Close();
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Lists all products by using the bounds "" and "z". A code that sorts after "z", such as
        /// "zz", falls outside this range.
        /// </summary>
        public static IList<Modelo.Producao.ProdCQExameProduto> GetTable()
        {
            return GetTable("", "z");
        }

        /// <summary>
        /// Passing the same code as both bounds restricts the between clause to that single
        /// alternative code.
        /// </summary>
        public static IList<Modelo.Producao.ProdCQExameProduto> GetTable(string codProduto)
        {
            return GetTable(codProduto, codProduto);
        }
    }
}
