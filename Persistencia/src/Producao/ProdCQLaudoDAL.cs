/*
 * Reads, validates and saves quality-control reports (laudos) for product lots, each with a list
 * of exam results. The reports are stored in CQLaudos and their exams in CQLaudosExames. Ler loads
 * a report by number, or by product code and lot, and then loads its exams. Editar runs Consistir,
 * derives the overall result from the exams, and writes the header and all exams inside one
 * transaction. GetExames fills a report with the product's standard exams, each marked "A FAZER",
 * and GerarLaudo uses it to create a new report for a lot. Every public method opens and closes
 * its own connection from Modelo.Cadastro.Parametro.Conexao.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using System.Collections.Generic;
using System.Linq;

// Classe de persistência de Laudos de qualidade de lotes

namespace Persistencia.Producao
{
    /// <summary>
    /// Stateless class: every member is static and works only on the model objects passed in, so
    /// calls can be made in any order without setup.
    /// </summary>
    public class ProdCQLaudoDAL
    {
        // Lê o laudo para alteração, visualização ou exclusão
        public static string Ler(Modelo.Producao.ProdCQLaudo laudo)
        {
            // An empty string means the report was found; the only other value returned is the
            // not-found message, while database errors are thrown instead.
            string retorno = "";
            SqlDataReader rs = null;
            // The one connection and command are reused for both queries below, which is why the
            // first reader has to be closed before the exam query runs.
            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    string txt = "";

                    // Lê o laudo
                    txt = "";
                    // "top 1" limits the result to a single row, so the read loop below fills the
                    // model at most once even if several reports match the product and lot.
                    txt += " select top 1  ";
                    txt += " CQLaudos.Numero, ";
                    txt += " CQLaudos.SeqProduto, ";
                    txt += " Produtos.Codigo, ";
                    txt += " Produtos.Nome, ";
                    txt += " CQLaudos.Lote, ";
                    txt += " CQLaudos.Responsavel, ";
                    txt += " CQLaudos.Analista, ";
                    txt += " CQLaudos.Resultado, ";
                    txt += " CQLaudos.Datta, ";
                    txt += " CQLaudos.Descricao ";
                    txt += " from CQLaudos, Produtos ";
                    // Numero 0 means "find by product and lot": for example CodProduto "P1" and
                    // Lote "L5" match through Produtos.Seq. Any other number looks the report up
                    // directly and uses the join only to bring back the product code and name.
                    if (laudo.Numero == 0)
                    {
                        txt += "  where Produtos.Codigo = @Codigo";
                        txt += "    and CQLaudos.SeqProduto = Produtos.Seq";
                        txt += "    and CQLaudos.Lote = @Lote ";
                    }
                    else
                    {
                        txt += "  where CQLaudos.Numero = @Numero";
                        txt += "    and Produtos.Seq = CQLaudos.SeqProduto ";
                    }

                    cmd.CommandText = txt;
                    cmd.Parameters.Clear();
                    // All three parameters are added on both branches; each query text only
                    // references the ones it needs.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", laudo.CodProduto));
                    cmd.Parameters.Add(new SqlParameter("@Lote", laudo.Lote.Numero));
                    cmd.Parameters.Add(new SqlParameter("@Numero", laudo.Numero));
                    rs = cmd.ExecuteReader();

                    // achou records whether the read loop ran at least once, which is how the
                    // not-found case is detected.
                    bool achou = false;
                    while (rs.Read())
                    {
                        achou = true;
                        // Numero is overwritten with the stored number, so a search by product and
                        // lot leaves the real report number in the model for the exam query below.
                        laudo.Numero = decimal.Parse(rs["Numero"].ToString());
                        laudo.SeqProduto = rs["SeqProduto"].ToString();
                        laudo.CodProduto = rs["Codigo"].ToString();
                        laudo.ProdutoNome = rs["Nome"].ToString();
                        laudo.Descricao = rs["Descricao"].ToString();
                        laudo.Lote.CodProduto = rs["Codigo"].ToString();
                        laudo.Lote.Numero = rs["Lote"].ToString();
                        laudo.Responsavel = rs["Responsavel"].ToString();
                        laudo.Analista = rs["Analista"].ToString();
                        laudo.Resultado = rs["Resultado"].ToString();
                        laudo.Data = DateTime.Parse(rs["Datta"].ToString());
                        laudo.Descricao = rs["Descricao"].ToString();

                        // Carrega dados do lote no modelo
                        Persistencia.Cadastro.ProdutoLoteDAL.Ler(laudo.Lote);
                    }

                    // A missing report does not stop the method: the exam query still runs with
                    // the unchanged Numero, and Exames is cleared and refilled with whatever it
                    // returns.
                    if (!achou)
                    {
                        retorno = "Não existe o laudo.";
                    }

                    // Fecha o objeto
                    if (rs != null) rs.Close();

                    // Lê exames do laudo
                    txt = "";
                    // The first reader is closed above because a SqlConnection serves only one
                    // open DataReader at a time unless multiple active result sets are enabled.
                    txt += " select ";
                    txt += " CQLaudosExames.Exame, ";
                    txt += " CQLaudosExames.Descricao, ";
                    txt += " CQLaudosExames.Resultado, ";
                    txt += " CQLaudosExames.Especificacao, ";
                    txt += " CQLaudosExames.ResultadoNumerico, ";
                    txt += " CQLaudosExames.ResultadoDescritivo ";
                    txt += " from CQLaudosExames ";
                    txt += "  where CQLaudosExames.Laudo = @Numero";
                    cmd.CommandText = txt;
                    cmd.Parameters.Clear();
                    // laudo.Numero is either the number passed in or the one just read from
                    // CQLaudos.
                    cmd.Parameters.Add(new SqlParameter("@Numero", laudo.Numero));
                    rs = cmd.ExecuteReader();
                    // Clearing first means repeated calls replace the exam list instead of adding
                    // to it.
                    laudo.Exames.Clear();
                    while (rs.Read())
                    {
                        Modelo.Producao.ProdCQLaudoExame pCQ = new Modelo.Producao.ProdCQLaudoExame();

                        pCQ.NumLaudo = laudo.Numero;
                        pCQ.CodExame = rs["Exame"].ToString();
                        pCQ.Descricao = rs["Descricao"].ToString();
                        pCQ.Resultado = rs["Resultado"].ToString();
                        pCQ.Especificacao = rs["Especificacao"].ToString();
                        pCQ.ResultadoNumerico = decimal.Parse(rs["ResultadoNumerico"].ToString());
                        pCQ.ResultadoDescritivo = rs["ResultadoDescritivo"].ToString();

                        laudo.Exames.Add(pCQ);
                    }
                }
                catch (Exception erro)
                {
                    // Any failure, including a parse error on a column value, is rethrown with
                    // this class prefix and only the inner message, so the original stack trace is
                    // not kept.
                    throw new Exception("ProdCQLaudoDAL - Falha na leitura de laudo de qualidade. \n" + erro.Message);
                }
                finally
                {
                    // The reader may still be open if an exception came in the middle of a read
                    // loop, so it is closed here before the connection.
                    if (rs != null) rs.Close();
                    if (cnn != null) cnn.Close();
                }
            }

            return retorno;
        }

        // Faz uma leitura simples na tabela de laudos para rápida verificação
        public static string Ler(decimal numero)
        {
            // Returns "" when the number exists and "Não Existe" when it does not; it does not
            // load any report data.
            string retorno = "";
            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    string txt = "";
                    txt += "select count(*) ";
                    txt += "from CQLaudos ";
                    txt += " where CQLaudos.Numero = @Numero ";
                    cmd.CommandText = txt;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Numero", numero));

                    // count(*) comes back from SQL Server as an int, so the direct cast holds. For
                    // example, 0 rows gives the "Não Existe" message, and 1 row leaves the result
                    // empty.
                    int existe = (int)cmd.ExecuteScalar();
                    if (existe == 0)
                    {
                        retorno = "Não Existe";
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdCQLaudoDAL - Falha na leitura rápida de laudo de qualidade. \n" + erro.Message);
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }

            return retorno;
        }

        // Inclui ou edita laudo
        public static string Editar(Modelo.Producao.ProdCQLaudo laudo)
        {
            // novo makes the header work (product lookup, deleting old exams, and the insert or
            // update of CQLaudos) run only on the first pass of the exam loop.
            bool novo = true;
            // Dados do produto
            Modelo.Cadastro.Produto produto = new Modelo.Cadastro.Produto();
            // Calcula o resultado do laudo a partir dos exames
            string resultadoDoLaudo = "APROVADO";
            // The stored result starts as APROVADO. Any REPROVADO wins at once and ends the scan,
            // and "A FAZER" is kept only if no REPROVADO follows. For example, [A FAZER, APROVADO]
            // gives "A FAZER", [A FAZER, REPROVADO] gives "REPROVADO", and an empty list gives
            // "APROVADO". The comparison ignores case through ToUpper.
            foreach (Modelo.Producao.ProdCQLaudoExame q in laudo.Exames)
            {
                if (q.Resultado.ToUpper().Equals("REPROVADO"))
                {
                    resultadoDoLaudo = "REPROVADO";
                    break;
                }
                if (q.Resultado.ToUpper().Equals("A FAZER"))
                {
                    resultadoDoLaudo = "A FAZER";
                }
            }
            // Inicia a transação
            var opcoes = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            // The scope is ReadCommitted with a 60-second timeout. Unless Complete is reached,
            // disposing it rolls back the delete, the header write and all exam inserts together.
            using (TransactionScope TS = new TransactionScope(TransactionScopeOption.Required, opcoes))
            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand cmd = cnn.CreateCommand())
            {
                // The connection is opened inside the scope, so it enlists in the ambient
                // transaction.
                cnn.Open();
                try
                {
                    // Consiste o laudo
                    string retorno = Consistir(laudo);
                    // Validation runs before any write, so invalid input leaves the database
                    // untouched; all messages are joined into the thrown exception.
                    if (!retorno.Equals(""))
                    {
                        throw new Exception("ProdCQLaudoDAL - Erros detectados.\n" + retorno);
                    }

                    // Para os exames e grava-los
                    foreach (Modelo.Producao.ProdCQLaudoExame q in laudo.Exames.DefaultIfEmpty())
                    {
                        // The loop runs over Exames.DefaultIfEmpty(), so an empty list still gives
                        // one null pass. That pass writes the header, and the null check below
                        // then skips the exam insert.
                        string txt = "";

                        // Aproveita e grava o resultado do laudo completo
                        if (novo)
                        {
                            // Setting novo to false right away keeps the header block from running
                            // again for the second and later exams.
                            novo = false;

                            // Instancia o produto para achar a sequência
                            produto.Codigo = laudo.CodProduto;
                            produto.Seq = "";
                            // The product is read by code only, with Seq blanked, to get the Seq
                            // that CQLaudos stores in SeqProduto.
                            Persistencia.Cadastro.ProdutoDAL.Ler(produto);

                            // Apaga os exames antigos se já existir
                            txt += " delete from CQLaudosExames ";
                            txt += " where Laudo = @Numero ";
                            cmd.CommandText = txt;
                            cmd.Connection = cnn;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Numero", laudo.Numero));
                            // Deleting all exams for the number and inserting the current list
                            // afterwards makes an edit replace the whole exam set. For a new
                            // report the number is still 0 at this point, so exams stored under
                            // laudo 0 are the ones deleted.
                            cmd.ExecuteNonQuery();

                            // Acha o número do próximo laudo
                            if (laudo.Numero == 0)
                            {
                                // The next number is the largest existing one plus one: an empty
                                // table gives coalesce 0, so 1, and a maximum of 41 gives 42. This
                                // read runs inside the same transaction as the insert that
                                // follows.
                                txt = "select coalesce(max(Numero), 0) from CQLaudos ";
                                cmd.CommandText = txt;
                                // The scalar is cast to decimal, so it relies on CQLaudos.Numero
                                // coming back as a decimal type.
                                laudo.Numero = (decimal)cmd.ExecuteScalar();
                                laudo.Numero++;

                                // Acerta a data porque grava diferente no SQL
                                laudo.Data = DateTime.Parse(laudo.Data.ToShortDateString());

                                // Grava o laudo
                                txt = "";
                                // The Empresa column is always written as the literal '001' here,
                                // and the update branch never changes it.
                                txt += " insert into CQLaudos ( ";
                                txt += " Numero, ";
                                txt += " SeqProduto, ";
                                txt += " Lote, ";
                                txt += " Responsavel, ";
                                txt += " Analista, ";
                                txt += " Resultado, ";
                                txt += " Datta, ";
                                txt += " Descricao, ";
                                txt += " Empresa, ";
                                txt += " Edicao, ";
                                txt += " Operador ";
                                txt += " ) values ( ";
                                txt += " @Numero, ";
                                txt += " @SeqProduto, ";
                                txt += " @Lote, ";
                                txt += " @Responsavel, ";
                                txt += " @Analista, ";
                                txt += " @Resultado, ";
                                txt += " @Datta, ";
                                txt += " @Descricao, ";
                                txt += " '001', ";
                                txt += " @Edicao, ";
                                txt += " @Operador ";
                                txt += " ) ";
                            }
                            else
                            {
                                // Grava o laudo
                                txt = "";
                                // For an existing report, every header column except Numero and
                                // Empresa is rewritten from the model.
                                txt += " update CQLaudos set ";
                                txt += " SeqProduto = @SeqProduto, ";
                                txt += " Lote = @Lote, ";
                                txt += " Responsavel = @Responsavel, ";
                                txt += " Analista =  @Analista, ";
                                txt += " Resultado = @Resultado, ";
                                txt += " Datta = @Datta, ";
                                txt += " Descricao = @Descricao, ";
                                txt += " Edicao = @Edicao, ";
                                txt += " Operador = @Operador ";
                                txt += " where Numero = @Numero ";
                            }

                            cmd.CommandText = txt;
                            cmd.Parameters.Clear();
                            // One parameter set serves both the insert and the update, because
                            // both statements use the same names.
                            cmd.Parameters.Add(new SqlParameter("@Numero", laudo.Numero));
                            cmd.Parameters.Add(new SqlParameter("@SeqProduto", produto.Seq.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Lote", laudo.Lote.Numero.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Responsavel", laudo.Responsavel.Trim()));
                            cmd.Parameters.Add(new SqlParameter("@Analista", laudo.Analista));
                            // The stored result is the one derived from the exams above, not
                            // laudo.Resultado, which is only validated.
                            cmd.Parameters.Add(new SqlParameter("@Resultado", resultadoDoLaudo));
                            cmd.Parameters.Add(new SqlParameter("@Datta", laudo.Data));
                            cmd.Parameters.Add(new SqlParameter("@Descricao", laudo.Descricao));
                            // Edicao is a 16-character local timestamp down to hundredths of a
                            // second; for example 14:05:09.37 on 3 March of year 2024 gives
                            // "2024030314050937".
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // A null operator code is sent as DBNull, because SqlParameter needs
                            // DBNull to write NULL.
                            cmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                            cmd.ExecuteNonQuery();
                        }

                        // Only the null pass that DefaultIfEmpty adds for an empty list is skipped
                        // here, after the header has been written.
                        if (q == null) continue;

                        // Grava o exame
                        txt = "";
                        txt += " insert into CQLaudosExames ( ";
                        txt += " Laudo, ";
                        txt += " Exame, ";
                        txt += " Descricao, ";
                        txt += " Resultado, ";
                        txt += " Especificacao, ";
                        txt += " Edicao, ";
                        txt += " Operador, ";
                        txt += " ResultadoNumerico, ";
                        txt += " ResultadoDescritivo ";
                        txt += " ) values ( ";
                        txt += " @Laudo, ";
                        txt += " @CodExame, ";
                        txt += " @Descricao, ";
                        txt += " @Resultado, ";
                        txt += " @Especificacao, ";
                        txt += " @Edicao, ";
                        txt += " @Operador, ";
                        txt += " @ResultadoNumerico, ";
                        txt += " @ResultadoDescritivo ";
                        txt += " ) ";

                        // Grava os dados
                        cmd.CommandText = txt;
                        cmd.Parameters.Clear();
                        // laudo.Numero already holds the newly assigned number for a new report,
                        // so the exams point to the right header.
                        cmd.Parameters.Add(new SqlParameter("@Laudo", laudo.Numero));
                        cmd.Parameters.Add(new SqlParameter("@CodExame", q.CodExame.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Descricao", q.Descricao.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Resultado", q.Resultado));
                        cmd.Parameters.Add(new SqlParameter("@Especificacao", q.Especificacao.Trim()));
                        // Edicao is computed again for each exam, so its value can differ slightly
                        // from the header's.
                        cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Modelo.Cadastro.Comum.CodOperador ?? DBNull.Value));
                        cmd.Parameters.Add(new SqlParameter("@ResultadoNumerico", q.ResultadoNumerico));
                        cmd.Parameters.Add(new SqlParameter("@ResultadoDescritivo", q.ResultadoDescritivo));
                        cmd.ExecuteNonQuery();
                    }

                    // Grava log de operações
                    Persistencia.Cadastro.LogDAL.Incluir(
                        Modelo.Cadastro.Comum.CodOperador,
                        "ProdCQLaudo",
                        laudo.Numero.ToString(),
                        "INCL",
                        laudo.Numero.ToString()
                        );

                    // The log entry is written before Complete, so it is inside the same scope as
                    // the report data.
                    TS.Complete();
                }
                catch (Exception erro)
                {
                    // Reaching here means Complete was not called, so the using blocks dispose the
                    // scope and the changes are rolled back before the wrapped exception leaves.
                    throw new Exception("ProdCQLaudoDAL - Falha na edição de laudo de qualidade. \n" + erro.Message);
                }
                // On success the result is always empty; errors are reported only by exception.
                return "";
            }
        }

        #region Consistências
        // Consistências centralizadas na camada DAL
        public static string ConsistirNumero(string x)
        {
            // Each Consistir method returns "" when the value is valid, or one message ending in a
            // newline, so Consistir can join them. A non-empty answer from
            // Servico.Util.ConsistirNum with these arguments marks the number as invalid.
            string retorno = "";

            // Número
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999999).Equals("")) retorno = "Número de laudo inválido.  " + x + Environment.NewLine;

            // Retorna os dados
            return retorno;
        }

        // DAL de produto consiste código em branco e produto existente
        public static string ConsistirProduto(string x)
        {
            // The product must first pass ProdutoDAL.Consistir. Only then is it read to check that
            // lot control is "S" and status is "A".
            string retorno = "";

            // Consiste produto
            if (!Persistencia.Cadastro.ProdutoDAL.Consistir(x).Equals("")) retorno = "Código produto inválido.  " + x + Environment.NewLine;

            // Consiste se não possui outros dados
            if (retorno.Equals(""))
            {
                // Instancia produto
                Modelo.Cadastro.Produto produto = new Modelo.Cadastro.Produto();
                produto.Seq = "";
                produto.Codigo = x;
                Persistencia.Cadastro.ProdutoDAL.Ler(produto);
                // Both checks assign rather than append, so a product that fails both is reported
                // only as inactive.
                if (!produto.Lote.Equals("S")) retorno = "Produto inválido - Sem controle de lote.  " + x + Environment.NewLine;
                if (!produto.Status.Equals("A")) retorno = "Produto inválido - Inativo.  " + x + Environment.NewLine;
            }

            // Retorna os dados
            return retorno;
        }

        // DAL de lote consiste código lote
        public static string ConsistirLote(string codProduto, string codLote)
        {
            // This wraps ProdutoLoteDAL.Consistir, so whatever it rejects is reported here with
            // the lot code.
            string retorno = "";

            // Consiste lote
            if (!Persistencia.Cadastro.ProdutoLoteDAL.Consistir(codProduto, codLote).Equals("")) retorno = "Lote inválido.  " + codLote + Environment.NewLine;

            // Retorna os dados
            return retorno;
        }

        // Consiste se produto possui mais de um laudo para o mesmo lote
        public static string ConsistirDuplicidadeLote(string codProduto, string codLote)
        {
            string retorno = "";

            // Instancia o laudo
            Modelo.Producao.ProdCQLaudo laudo = new Modelo.Producao.ProdCQLaudo();
            // A temporary report with Numero 0 makes Ler search by product code and lot instead of
            // by number.
            laudo.CodProduto = codProduto;
            laudo.Lote.Numero = codLote;

            // Carrega laudos
            laudo.Numero = 0;
            // Ler returns "" when it finds a report, so an empty answer means a duplicate. This
            // message has no trailing newline, unlike the others. The call also loads that
            // report's exams into the temporary object.
            if (Ler(laudo).Equals("")) retorno = "Já existe laudo para este produto com este lote.  ";

            // Retorna os dados
            return retorno;
        }

        public static string ConsistirResponsavel(string x)
        {
            string retorno = "";
            // Responsible name must pass ConsistirAlfa with a limit of 60.
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals("")) retorno = "Responsável inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirAnalista(string x)
        {
            string retorno = "";
            // Same rule as the responsible name, with the same limit of 60.
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals("")) retorno = "Analista inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirResultadoLaudo(string x)
        {
            string retorno = "";
            // Checks the header result against ProdCQLaudo.ResultadosValidos. Exams use a separate
            // list in ProdCQLaudoExame.
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Producao.ProdCQLaudo.ResultadosValidos).Equals("")) retorno = "Resultado do laudo inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirData(string x)
        {
            string retorno = "";
            // The date is checked as text; Consistir passes laudo.Data.ToString(), so the string
            // format follows the current culture.
            if (!Servico.Util.ConsistirData(x, 72000, 72000).Equals("")) retorno = " Data inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDescricao(string x)
        {
            string retorno = "";
            // The same 900-character rule is used for both the report description and each exam
            // description.
            if (!Servico.Util.ConsistirAlfa(x, 900).Equals("")) retorno = "Descrição inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirExame(string x)
        {
            string retorno = "";
            // An exam code is valid only when ProdCQExameDAL.Ler returns "" for it.
            if (!ProdCQExameDAL.Ler(x).Equals("")) retorno = "Exame inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirResultado(string x)
        {
            string retorno = "";
            // Exam results are checked against the exam class's own ResultadosValidos list.
            if (!Servico.Util.ConsistirFaixa(x, Modelo.Producao.ProdCQLaudoExame.ResultadosValidos).Equals("")) retorno = "Resultado de exame inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEspecificacao(string x)
        {
            string retorno = "";
            // Uses ConsistirAlfaBranco, not ConsistirAlfa, with a limit of 900.
            if (!Servico.Util.ConsistirAlfaBranco(x, 900).Equals("")) retorno = "Especificação inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirResultadoNumerico(string x)
        {
            string retorno = "";
            // Exam numeric results are checked with 4 as the second argument and the range
            // -99999999 to 99999999.
            if (!Servico.Util.ConsistirNum(x, 4, -99999999, 99999999).Equals("")) retorno = "Resultado numérico inválido.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirResultadoDescritivo(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 100).Equals("")) retorno = "Resultado descritivo inválida.  " + x + Environment.NewLine;
            return retorno;
        }

        public static string Consistir(Modelo.Producao.ProdCQLaudo laudo)
        {
            // Runs every check and joins the messages, so one call reports all problems at once;
            // an empty result means the report can be saved.
            string retorno = "";

            // Aqui, chama outros consistir
            retorno += ConsistirNumero(laudo.Numero.ToString());
            retorno += ConsistirProduto(laudo.CodProduto);
            retorno += ConsistirLote(laudo.CodProduto, laudo.Lote.Numero);
            // The duplicate-lot check runs only for a new report (Numero 0) and only when the
            // number, product and lot checks have all passed, because it queries by that product
            // and lot.
            if (retorno.Equals("")) if (laudo.Numero == 0) retorno += ConsistirDuplicidadeLote(laudo.CodProduto, laudo.Lote.Numero);
            retorno += ConsistirResponsavel(laudo.Responsavel);
            retorno += ConsistirAnalista(laudo.Analista);
            retorno += ConsistirResultadoLaudo(laudo.Resultado);
            // Data is a DateTime, so it is turned into text here to match the string-based check.
            retorno += ConsistirData(laudo.Data.ToString());
            retorno += ConsistirDescricao(laudo.Descricao);

            // Para cada exame, consistir os dados
            foreach (Modelo.Producao.ProdCQLaudoExame exame in laudo.Exames)
            {
                // Each exam is checked one field at a time, with the same rules used in Editar's
                // writes.
                retorno += ConsistirExame(exame.CodExame);
                retorno += ConsistirDescricao(exame.Descricao);
                retorno += ConsistirResultado(exame.Resultado);
                retorno += ConsistirEspecificacao(exame.Especificacao);
                retorno += ConsistirResultadoNumerico(exame.ResultadoNumerico.ToString());
                retorno += ConsistirResultadoDescritivo(exame.ResultadoDescritivo);

                // Faz a consistência manual de exames em duplicidade
                int cont = 0;
                // The count includes the exam itself, so cont greater than 1 means its code
                // appears more than once. With codes [A, B, A], both A entries count 2 and are
                // each reported.
                foreach (Modelo.Producao.ProdCQLaudoExame exameRepetido in laudo.Exames)
                {
                    if (exame.CodExame.Equals(exameRepetido.CodExame)) cont++;
                }
                if (cont > 1)
                {
                    // This assigns rather than appends, so the returned text holds this message
                    // plus messages from later exams, and the earlier ones are dropped.
                    retorno = "Exame em duplicidade - Inativo.  " + exame.CodExame + Environment.NewLine;
                }
            }

            // The same duplicate code can appear more than once in the result, once for each time
            // it occurs.
            return retorno;
        }
        #endregion

        // Retorna dados dos exames
        public static IList<Modelo.Producao.ProdCQLaudoExame> GetTable(Modelo.Producao.ProdCQLaudo laudo)
        {
            // Instancia lista de exames
            IList<Modelo.Producao.ProdCQLaudoExame> listaExames = new List<Modelo.Producao.ProdCQLaudoExame>();

            // Busca exames do laudo
            SqlDataReader rs = null;
            // Returns a new list and leaves laudo.Exames untouched; only laudo.Numero is read from
            // the report.
            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string txt = "";
                    txt += " select  ";
                    txt += " CQLaudosExames.Exame,  ";
                    txt += " CQLaudosExames.Descricao,  ";
                    txt += " CQLaudosExames.Resultado,  ";
                    txt += " CQLaudosExames.Especificacao,  ";
                    txt += " CQLaudosExames.ResultadoNumerico,  ";
                    txt += " CQLaudosExames.ResultadoDescritivo ";
                    txt += " from CQLaudosExames ";
                    txt += " where CQLaudosExames.Laudo = @Numero ";
                    // Exams come back sorted by exam code, unlike in Ler, where no order is set.
                    txt += " order by CQLaudosExames.Exame";
                    cmd.CommandText = txt;

                    // Parâmetros
                    cmd.Parameters.Add(new SqlParameter("@Numero", laudo.Numero));

                    // Executa
                    rs = cmd.ExecuteReader();

                    // Para cada exame, grava o registro na lista
                    while (rs.Read())
                    {

                        Modelo.Producao.ProdCQLaudoExame exame = new Modelo.Producao.ProdCQLaudoExame();
                        // Values are trimmed here but NumLaudo is not set, so callers get exams
                        // without the report number.
                        exame.CodExame = rs["Exame"].ToString().Trim();
                        exame.Descricao = rs["Descricao"].ToString().Trim();
                        exame.Resultado = rs["Resultado"].ToString().Trim();
                        exame.Especificacao = rs["Especificacao"].ToString().Trim();
                        exame.ResultadoNumerico = decimal.Parse(rs["ResultadoNumerico"].ToString().Trim());
                        exame.ResultadoDescritivo = rs["ResultadoDescritivo"].ToString().Trim();

                        listaExames.Add(exame);
                    }

                }
                catch (Exception erro)
                {
                    throw new Exception("ProdCQLaudoDAL - Falha na coleta de exames de laudo de qualidade \n" + erro.Message);
                }
                finally
                {
                    if (rs != null) rs.Close();
                    if (cnn != null) cnn.Close();
                }

                // The list is returned inside the using block; the finally block above has already
                // closed the reader and connection.
                return listaExames;
            }
        }

        /// <summary>
        /// Replaces the report's exams with the product's standard exam list from CQExamesProdutos,
        /// looked up by product code, ready for results to be entered.
        /// </summary>
        public static void GetExames(Modelo.Producao.ProdCQLaudo laudo)
        {
            // Apaga os exames que estão na lista
            laudo.Exames.Clear();

            // Rastreia exames e inclui na list
            SqlDataReader rs = null;
            using (SqlConnection cnn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                try
                {
                    string txt = "";
                    txt += " select  ";
                    txt += " Produtos.Seq,  ";
                    txt += " CQExamesProdutos.Exame,  ";
                    txt += " CQExamesProdutos.SeqProduto,  ";
                    txt += " CQExamesProdutos.Descricao,  ";
                    txt += " CQExamesProdutos.Especificacao,  ";
                    txt += " CQExamesProdutos.LimiteInferior,  ";
                    txt += " CQExamesProdutos.LimiteSuperior ";
                    txt += " from Produtos, CQExamesProdutos ";
                    txt += " where Produtos.Codigo = @CodProduto ";
                    txt += "   and CQExamesProdutos.SeqProduto = Produtos.Seq ";
                    txt += " order by CQExamesProdutos.Exame";
                    cmd.CommandText = txt;
                    // Only the product code is used; a product with no standard exams leaves
                    // Exames empty and SeqProduto unchanged.
                    cmd.Parameters.Add(new SqlParameter("@CodProduto", laudo.CodProduto));

                    // Executa
                    rs = cmd.ExecuteReader();

                    while (rs.Read())
                    {
                        Modelo.Producao.ProdCQLaudoExame e = new Modelo.Producao.ProdCQLaudoExame();

                        // Lê dados
                        laudo.SeqProduto = rs["Seq"].ToString().Trim();
                        e.CodExame = rs["Exame"].ToString().Trim();
                        e.Descricao = rs["Descricao"].ToString().Trim();
                        // Every exam starts as "A FAZER", so a report built from this list is
                        // saved by Editar with the overall result "A FAZER".
                        e.Resultado = "A FAZER";
                        e.Especificacao = rs["Especificacao"].ToString().Trim();

                        // Inclui na lista
                        laudo.Exames.Add(e);
                    }
                }
                catch (Exception erro)
                {
                    throw new Exception("ProdCQLaudoDAL - Falha na coleta de exames de um produto para o laudo de qualidade \n" + erro.Message);
                }
                finally
                {
                    if (rs != null) rs.Close();
                    if (cnn != null) cnn.Close();
                }
            }
        }

        // Gera laudo
        public static void GerarLaudo(Modelo.Cadastro.ProdutoLote lote)
        {
            // A new report is built from the lot, and Numero 0 sends Editar down the insert path
            // and the duplicate-lot check. A second call for the same lot therefore fails with the
            // duplicate message.
            Modelo.Producao.ProdCQLaudo laudo = new Modelo.Producao.ProdCQLaudo();
            laudo.Numero = 0;
            laudo.CodProduto = lote.CodProduto;
            laudo.SeqProduto = lote.SeqProduto;
            laudo.Lote = lote;
            // If the product has no standard exams the list is empty, and Editar then writes only
            // the header row.
            GetExames(laudo);
            try
            {
                // Editar runs validation, takes the next number and writes everything in one
                // transaction; on success laudo.Numero holds the new number, but it is not
                // returned to the caller.
                Editar(laudo);
            }
            catch (Exception erro)
            {
                // Only failures from Editar get this prefix; an error in GetExames above keeps its
                // own message.
                throw new Exception("ProdCQLaudoDAL - Falha geração automática de laudo de qualidade \n" + erro.Message);
            }
        }
    }
}
