/*
 * Reads, checks, inserts, updates, deletes and settles payable titles in the CPagar table, mapping
 * each row to and from a Titulo. Ler fills the caller's Titulo in place and reports a missing row
 * through its returned message, while the write methods throw on any check or database failure.
 * Inserts, updates and payments first run the field checks in Consistir(Titulo). Updates,
 * deletions and payments also confirm that the branch, number and installment name an existing
 * row, and Parametrizar then binds the title's properties to the insert or update. Payments and
 * reversals post a cash entry through CaixaLancamentoDAL and then rewrite the title through
 * Alterar, all in one transaction scope. For the check and read methods, an empty string means
 * found or valid, and any other string is a message.
 */
using Modelo;
using Modelo.Cadastro;
using Modelo.Financeiro;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
using Persistencia.Cadastro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// Data access for payable titles in the CPagar table. Every method opens its own connection.
    /// Writes run inside a TransactionScope, so calls made inside one, such as Pagamento calling
    /// Alterar, join the caller's ambient transaction and commit or roll back with it.
    /// </summary>
    public class CPagarDAL
    {
        /// <summary>
        /// Leitura de conta a pagar.
        /// </summary>
        public static string Ler(Titulo local)
        {
            // msg stays empty when a row is found. It is the only way a missing title is reported,
            // because no exception is raised for that case.
            string msg = "";
            // Declared outside the try so the finally block can close it. It stays null when the
            // failure happens before ExecuteReader.
            SqlDataReader reader = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // The connection opens before the try, so a failure to connect reaches the caller
                // as the raw SqlException, without the CPagarDAL prefix the catch below adds.
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // The statement is built by appending fragments. Each fragment starts with
                    // spaces, so the keywords and column names never run together.
                    string sql = "";
                    // top 1 returns at most one row, so the read loop below fills local once at
                    // most, even if several rows share the branch, number and installment.
                    sql += "   select top 1 ";
                    sql += "   CPagar.Seq,  ";
                    sql += "   CPagar.Filial,  ";
                    // Every nullable column is wrapped in coalesce, so the parsing below never
                    // meets DBNull. Text columns fall back to a single space and amounts fall back
                    // to 0.
                    sql += "   coalesce(Filiais.Nome, ' ') as FilialNome,  ";
                    sql += "   CPagar.Numero,  ";
                    sql += "   CPagar.Parcela,  ";
                    sql += "   coalesce(CPagar.Fornecedor, ' ') as Fornecedor, ";
                    sql += "   coalesce(Clientes.Nome, ' ') as CliforNome,  ";
                    sql += "   coalesce(CPagar.Portador,  ' ') as Portador, ";
                    sql += "   coalesce(Portadores.Nome, ' ') as CarteiraNome,  ";
                    sql += "   coalesce(CPagar.Comprador, ' ') as Vendedor,  ";
                    sql += "   coalesce(Vendedores.Nome, ' ')  as VendedorNome,  ";
                    sql += "   coalesce(CPagar.Especie,  ' ') as Especie, ";
                    sql += "   coalesce(Especies.Nome, ' ') as EspecieNome,  ";
                    sql += "   coalesce(CPagar.Natureza,   ' ') as Natureza, ";
                    sql += "   coalesce(Naturezas.Nome, ' ') as NaturezaNome,  ";
                    sql += "   coalesce(CPagar.SeqNota,  ' ') as SeqNota, ";
                    sql += "   coalesce(MV.Serie,  ' ') as NotaSerie, ";
                    sql += "   coalesce(MV.Numero,  0) as NotaNumero, ";
                    sql += "   coalesce(CPagar.Situacao,  'A') as Situacao, ";
                    sql += "   case ";
                    sql += "     when CPagar.Situacao = 'A' then 'Aberto' ";
                    sql += "     when CPagar.Situacao = 'L' then 'Liquidado' ";
                    sql += "     else 'A' ";
                    sql += "   end as SituacaoNome, ";
                    sql += "   coalesce(CPagar.Motivo,  'A') as Motivo, ";
                    // Each case tests the raw column, not the coalesced value. For example, a null
                    // Motivo reads back as code A with the name Aberto, because coalesce supplies
                    // A and the case falls to its else branch.
                    sql += "   case ";
                    sql += "     when CPagar.Motivo = 'A' then 'Aberto' ";
                    sql += "     when CPagar.Motivo = 'P' then 'Pago' ";
                    sql += "     when CPagar.Motivo = 'R' then 'Renegociado' ";
                    sql += "     when CPagar.Motivo = 'C' then 'Cancelado' ";
                    sql += "     when CPagar.Motivo = 'D' then 'Aplicado' ";
                    sql += "     else 'Aberto' ";
                    sql += "   end as MotivoNome, ";
                    sql += "   coalesce(CPagar.Posicao,  'P') as Posicao, ";
                    sql += "   case ";
                    sql += "     when CPagar.Posicao = 'P' then 'Cart Própria' ";
                    sql += "     when CPagar.Posicao = 'E' then 'Execução' ";
                    sql += "     when CPagar.Posicao = 'V' then 'Vinculada' ";
                    sql += "     when CPagar.Posicao = 'C' then 'Cobrança' ";
                    sql += "     when CPagar.Posicao = 'D' then 'Desconto' ";
                    sql += "     else 'Cat Própria' ";
                    sql += "   end as PosicaoNome, ";
                    // A null due date, emission date or proposal date reads as the server's
                    // current date and time. Those properties can then carry a time of day until
                    // Incluir or Alterar truncate them.
                    sql += "   coalesce(CPagar.DattaVenc,  getDate()) as DattaVenc, ";
                    sql += "   coalesce(CPagar.DattaPag, '1900-01-01') as DattaPag, ";
                    sql += "   coalesce(CPagar.Valor,  0) as Valor, ";
                    sql += "   coalesce(CPagar.VrPago, 0) as VrPago, ";
                    sql += "   coalesce(CPagar.VrCancelado, 0) as VrCancelado,  ";
                    sql += "   coalesce(CPagar.VrDesconto, 0) as VrDesconto, ";
                    sql += "   coalesce(CPagar.VrAcrescimo, 0) as VrAcrescimo, ";
                    sql += "   coalesce(CPagar.VrVariacao, 0) as VrVariacao, ";
                    sql += "   coalesce(CPagar.Comissao, 0) as Comissao, ";
                    sql += "   coalesce(CPagar.NumExterno,  ' ') as NumExterno, ";
                    sql += "   coalesce(CPagar.Documento,  ' ') as Documento, ";
                    sql += "   coalesce(CPagar.DescIncond,  0) as DescIncond, ";
                    sql += "   coalesce(CPagar.TaxaPermanencia,  0) as TaxaPermanencia, ";
                    sql += "   coalesce(CPagar.DiasPermanencia,  0) as DiasPermanencia, ";
                    sql += "   coalesce(CPagar.TaxaAdminist,  0) as TaxaAdminist, ";
                    sql += "   coalesce(CPagar.FlagEmitido,  'N') as FlagEmitido, ";
                    sql += "   coalesce(CPagar.Tic,  ' ') as Tic, ";
                    sql += "   coalesce(CPagar.Bordero,  ' ') as Bordero, ";
                    sql += "   coalesce(CPagar.Transacao,  ' ') as Transacao, ";
                    sql += "   coalesce(CPagar.TransacaoReneg,  ' ') as TransacaoReneg, ";
                    sql += "   coalesce(CPagar.Padrao,  'X') as Padrao, ";
                    sql += "   coalesce(CPagar.Texto,  ' ') as Texto, ";
                    sql += "   coalesce(CPagar.Liberacao,  'F') as Liberacao, ";
                    sql += "   case ";
                    sql += "     when CPagar.Liberacao = 'L' then 'Liberado' ";
                    sql += "     when CPagar.Liberacao = 'F' then 'Não Liberado' ";
                    sql += "     else 'Não Liberado' ";
                    sql += "   end as LiberacaoNome, ";
                    sql += "   coalesce(CPagar.LiberacaoOperador, ' ') as LiberacaoOperador,  ";
                    sql += "   coalesce(CPagar.Edicao,  ' ') as Edicao, ";
                    sql += "   coalesce(CPagar.Operador,  ' ') as Operador, ";
                    sql += "   coalesce(CPagar.DattaEmissao,  getDate()) as DattaEmissao, ";
                    sql += "   coalesce(CPagar.FormaReajuste,  'NN') as FormaReajuste, ";
                    sql += "   case ";
                    sql += "     when CPagar.FormaReajuste = 'NN' then 'Não Reajustável' ";
                    sql += "     when CPagar.FormaReajuste = 'SF' then 'No Faturamento' ";
                    sql += "     when CPagar.FormaReajuste = 'SP' then 'No Pagamento' ";
                    sql += "     else 'Não Reajustável' ";
                    sql += "   end as FormaReajusteNome, ";
                    sql += "   coalesce(CPagar.Indice,  ' ') as Indice, ";
                    sql += "   coalesce(CPagar.VrIndexado,  0) as VrIndexado, ";
                    sql += "   coalesce(CPagar.DattaProposta,  getDate()) as DattaProposta, ";
                    sql += "   coalesce(CPagar.VrProposto,  0) as VrProposto, ";
                    sql += "   coalesce(CPagar.VrDespesas,  0) as VrDespesas, ";
                    // A null cost center reads as the highest code in CCustos. The join below uses
                    // the raw column, though, so CCustoNome stays a single space for that title.
                    sql += "   coalesce(CPagar.CCusto, (select max(Codigo) from CCustos)) as CCusto,  ";
                    sql += "   coalesce(CCustos.Nome, ' ') as CCustoNome,  ";
                    sql += "   coalesce(CPagar.PercMulta,  0) as PercMulta, ";
                    sql += "   coalesce(CPagar.CodigoBarra, ' ') as CodigoBarra ";
                    // The lookup tables are left-joined: a title whose supplier, holder, buyer,
                    // species, nature, cost center or branch has no matching row still reads, with
                    // a blank name. A title without an invoice reads with series ' ' and number 0.
                    sql += "    from CPagar ";
                    sql += "         left join Filiais on Filiais.Codigo = CPagar.Filial ";
                    sql += "         left join Clientes on Clientes.Codigo = CPagar.Fornecedor ";
                    sql += "         left join Portadores on Portadores.Codigo = CPagar.Portador ";
                    sql += "         left join Vendedores on Vendedores.Codigo = CPagar.Comprador ";
                    sql += "         left join Especies on Especies.Codigo = CPagar.Especie ";
                    sql += "         left join Naturezas on Naturezas.Codigo = CPagar.Natureza ";
                    sql += "         left join CCustos on CCustos.Codigo = CPagar.CCusto ";
                    // MV is matched by SeqNota. Parametrizar stores a blank invoice sequence as
                    // null, and the coalesce above turns that null back into a single space on
                    // read.
                    sql += "         left join MV on MV.Seq = CPagar.SeqNota ";

                    // Seq takes priority. Branch, number and installment are used only when Seq is
                    // an empty string.
                    if (local.Seq.Equals(""))
                    {
                        // Branch, number and installment together are the same key that
                        // Consistir(filial, numero, parcela) counts and that Incluir keeps unique
                        // by shifting the number.
                        sql += "   where CPagar.Filial  = @Filial ";
                        sql += "     and CPagar.Numero  = @Numero ";
                        sql += "     and CPagar.Parcela = @Parcela ";
                    }
                    else
                    {
                        // Seq is also the key that Alterar's update and Excluir's delete use to
                        // reach the row.
                        sql += "   where CPagar.Seq  = @Seq ";

                    }
                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    // All four parameters are always added. SQL Server ignores the ones the chosen
                    // WHERE clause does not reference.
                    comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                    // Seq, branch code and installment are trimmed, so padding on the caller's
                    // object does not change the match. A null value in any of them makes Trim
                    // throw, and the catch wraps that exception.
                    comando.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    comando.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));

                    reader = comando.ExecuteReader();
                    // flag records whether the reader produced a row. With top 1 it can become
                    // true only once.
                    bool flag = false;
                    while (reader.Read())
                    {
                        flag = true;
                        // Every field of local is overwritten from the row, including Seq and the
                        // key fields. After a lookup by branch, number and installment, the
                        // caller's object therefore also carries the stored Seq.
                        local.Seq = reader["Seq"].ToString();
                        local.Filial.Codigo = reader["Filial"].ToString();
                        local.Filial.Nome = reader["FilialNome"].ToString();
                        // Numbers and dates are converted through their string forms under the
                        // current culture, so a server value must format and parse back the same
                        // way. A parse failure goes to the catch below.
                        local.Numero = decimal.Parse(reader["Numero"].ToString());
                        local.Parcela = reader["Parcela"].ToString();
                        local.CodClifor = reader["Fornecedor"].ToString();
                        local.CliforNome = reader["CliforNome"].ToString();
                        local.CodCarteira = reader["Portador"].ToString();
                        local.CarteiraNome = reader["CarteiraNome"].ToString();
                        local.CodVendedor = reader["Vendedor"].ToString();
                        local.VendedorNome = reader["VendedorNome"].ToString();
                        local.Especie.Codigo = reader["Especie"].ToString();
                        local.Especie.Nome = reader["EspecieNome"].ToString();
                        local.Natureza.Codigo = reader["Natureza"].ToString();
                        local.Natureza.Nome = reader["NaturezaNome"].ToString();
                        // With no invoice, SeqMV receives the single space from the coalesce.
                        // Parametrizar treats that value as blank and writes null again on the
                        // next save.
                        local.SeqMV = reader["SeqNota"].ToString();
                        local.MVSerie = reader["NotaSerie"].ToString();
                        local.MVNumero = decimal.Parse(reader["NotaNumero"].ToString());
                        local.Situacao = reader["Situacao"].ToString();
                        local.SituacaoNome = reader["SituacaoNome"].ToString();
                        local.Motivo = reader["Motivo"].ToString();
                        local.MotivoNome = reader["MotivoNome"].ToString();
                        local.Posicao = reader["Posicao"].ToString();
                        local.PosicaoNome = reader["PosicaoNome"].ToString();
                        // Column and property names cross over here. DattaVenc and Valor hold the
                        // original due date and amount, while DattaProposta and VrProposto hold
                        // the current ones that the rest of the code calls DataVenc and Valor.
                        // Parametrizar maps them back the same way.
                        local.DataVencOriginal = DateTime.Parse(reader["DattaVenc"].ToString());
                        local.DataVenc = DateTime.Parse(reader["DattaProposta"].ToString());
                        // A null payment date comes back as the 1900-01-01 default, not as null.
                        local.DataPag = DateTime.Parse(reader["DattaPag"].ToString());
                        local.ValorOriginal = decimal.Parse(reader["Valor"].ToString());
                        local.Valor = decimal.Parse(reader["VrProposto"].ToString());
                        local.VrPago = decimal.Parse(reader["VrPago"].ToString());
                        local.VrCancelado = decimal.Parse(reader["VrCancelado"].ToString());
                        local.VrDesconto = decimal.Parse(reader["VrDesconto"].ToString());
                        local.VrAcrescimo = decimal.Parse(reader["VrAcrescimo"].ToString());
                        local.VrVariacao = decimal.Parse(reader["VrVariacao"].ToString());
                        local.Comissao = decimal.Parse(reader["Comissao"].ToString());
                        local.NumExterno = reader["NumExterno"].ToString();
                        local.Documento = reader["Documento"].ToString();
                        local.DescIncondicional = decimal.Parse(reader["DescIncond"].ToString());
                        local.TaxaPermanencia = decimal.Parse(reader["TaxaPermanencia"].ToString());
                        local.DiasPermanencia = decimal.Parse(reader["DiasPermanencia"].ToString());
                        local.TaxaAdminist = decimal.Parse(reader["TaxaAdminist"].ToString());
                        local.FlagEmitido = reader["FlagEmitido"].ToString();
                        local.Tic = reader["Tic"].ToString();
                        local.Bordero = reader["Bordero"].ToString();
                        local.Transacao = reader["Transacao"].ToString();
                        local.TransacaoReneg = reader["TransacaoReneg"].ToString();
                        local.Padrao = reader["Padrao"].ToString();
                        local.Texto = reader["Texto"].ToString();
                        local.Liberacao = reader["Liberacao"].ToString();
                        local.LiberacaoNome = reader["LiberacaoNome"].ToString();
                        local.FormaReajuste = reader["FormaReajuste"].ToString();
                        local.FormaReajusteNome = reader["FormaReajusteNome"].ToString();
                        local.LiberacaoOperador = reader["LiberacaoOperador"].ToString();
                        local.DataEmissao = DateTime.Parse(reader["DattaEmissao"].ToString());
                        local.Indice = reader["Indice"].ToString();
                        local.VrIndexado = decimal.Parse(reader["VrIndexado"].ToString());
                        local.VrDespesas = decimal.Parse(reader["VrDespesas"].ToString());
                        local.CCusto.Codigo = reader["CCusto"].ToString();
                        local.CCusto.Nome = reader["CCustoNome"].ToString();
                        local.PercMulta = decimal.Parse(reader["PercMulta"].ToString());
                        local.CodigoBarra = reader["CodigoBarra"].ToString();
                    }
                    // Only the number goes into the message. When the lookup was by Seq, this is
                    // whatever number the caller's object held before the call.
                    if (!flag)
                    {
                        msg = "Não existe conta a pagar " + local.Numero.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a parse of an unexpected column value, is rethrown
                    // with only the inner message, so the original stack trace is lost.
                    throw new Exception("CPagarDAL - Falha na leitura de c pagar. \n" + ex.Message);
                }
                finally
                {
                    // The reader is closed before the connection, and the using block then
                    // disposes the already closed connection.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
            }
            // By this point the using block has closed the connection, so the caller receives the
            // filled object and the message only.
            return msg;
        }

        /// <summary>
        /// Leitura dos adiantamentos utilizados.
        /// </summary>
        public static IList<AdiantamentoTitulo> LerAplicados(Selecao selecao, IList<AdiantamentoTitulo> adiantamentos)
        {
            // The caller's list is cleared and refilled in place, and the same instance is
            // returned. Earlier contents are therefore gone even if the query below then fails.
            adiantamentos.Clear();
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";
                    // distinct collapses rows that are equal in all four selected columns. Two
                    // applications with the same title, transaction, amount and nature come back
                    // as a single entry.
                    sql += " select distinct  ";
                    sql += "   AdiantamentosFornecCap.SeqCPagar as Seq, ";
                    sql += "   AdiantamentosFornecCap.Transacao, ";
                    sql += "   AdiantamentosFornecCap.VrAplicado as Valor, ";
                    // When the advance has no nature, the code of the first row read from
                    // Naturezas is used instead.
                    sql += "   coalesce(AdiantamentosFornec.Natureza, (select top 1 Codigo from Naturezas)) as Natureza ";
                    // CPagar is joined through the where clause, so only applications whose
                    // SeqCPagar matches an existing title are returned. The left join keeps
                    // applications whose advance header row is missing.
                    sql += "   from AdiantamentosFornecCap left join AdiantamentosFornec on AdiantamentosFornec.Codigo = AdiantamentosFornecCap.Codigo, CPagar ";
                    // Only settled titles count. A reversal through Pagamento sets Situacao back
                    // to A, so a reversed title's applications drop out of this list.
                    sql += "   where CPagar.Situacao = 'L' ";
                    sql += "     and CPagar.Seq = AdiantamentosFornecCap.SeqCPagar ";
                    // Dates go as yyyyMMdd strings, which SQL Server converts to datetime
                    // regardless of language settings. Between includes both ends. Because payment
                    // dates are stored at midnight, a title paid on the last day of the range is
                    // included.
                    string dataIni = selecao.DataInf.ToString("yyyyMMdd");
                    string dataFim = selecao.DataSup.ToString("yyyyMMdd");
                    sql += "     and CPagar.DattaPag between @DataIni and @DataFim ";
                    // Rows come back grouped by title and then by transaction, and the list keeps
                    // that order.
                    sql += " order by AdiantamentosFornecCap.SeqCPagar, AdiantamentosFornecCap.Transacao ";

                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@DataIni", dataIni));
                    comando.Parameters.Add(new SqlParameter("@DataFim", dataFim));
                    reader = comando.ExecuteReader();
                    while (reader.Read())
                    {
                        AdiantamentoTitulo adt = new AdiantamentoTitulo();
                        adt.SeqTitulo = reader["Seq"].ToString();
                        adt.SeqTransacao = reader["Transacao"].ToString();
                        // The applied amount is parsed from its string form under the current
                        // culture, like the amounts in Ler.
                        adt.ValorAplicado = decimal.Parse(reader["Valor"].ToString());
                        adt.CodNatureza = reader["Natureza"].ToString();
                        // Every entry is tagged with the fact code AAF. Callers can tell these
                        // apart from cash entries by that tag.
                        adt.Fato = "AAF";
                        adiantamentos.Add(adt);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CPagarDAL - Falha na leitura de c pagar aplicados. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                // The return sits inside the using block, so the finally block has already closed
                // the reader and the connection when the list is handed back.
                return adiantamentos;
            }
        }

        /// <summary>
        /// Consistência se existe a conta.
        /// </summary>
        public static string Consistir(string filial, decimal numero, string parcela)
        {
            // An empty result means at least one title has this branch, number and installment.
            // The values go to the query untrimmed, and SQL Server's string equality ignores
            // trailing spaces, so padded values still match.
            string msg = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    comando.CommandText = "select count(*) from CPagar where Filial = @Filial and numero = @Numero and Parcela = @Parcela ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Filial", filial));
                    comando.Parameters.Add(new SqlParameter("@Numero", numero));
                    comando.Parameters.Add(new SqlParameter("@Parcela", parcela));
                    // count(*) comes back as int, so the direct cast holds. A zero count produces
                    // the message.
                    int existe = (int)comando.ExecuteScalar();
                    if (existe == 0)
                    {
                        msg = "Não existe conta a pagar. ";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CPagarDAL - Falha na consistência via número de c pagar. \n" + ex.Message);
                }
                finally
                {
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return msg;
            }
        }
        
        /// <summary>
        /// Consiste a seq.
        /// </summary>
        public static string Consistir(string seq)
        {
            // Same count check as the three-part overload, keyed by Seq only. An empty result
            // means a row with that Seq exists.
            string msg = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    comando.CommandText = "select count(*) from CPagar where Seq = @Seq ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Seq", seq));
                    int existe = (int)comando.ExecuteScalar();
                    if (existe == 0)
                    {
                        msg = "Não existe conta a pagar.";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CPagarDAL - Falha na consistência via seq de c pagar. \n" + ex.Message);
                }
                finally
                {
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// Inclusão de titulo.
        /// </summary>
        public static string Incluir(Titulo titulo)
        {
            // Field validation runs before any database work. A nonempty result lists every
            // failing field, one per line, and nothing is written.
            string msg = Consistir(titulo);
            if (!msg.Equals(""))
            {
                // The exception carries the whole list from Consistir, so the caller sees every
                // failing field at once instead of only the first one.
                throw new Exception("CPagarDAL - Erros detectados.\n" + msg);
            }

            // Consistir returns an empty string when a title with this branch, number and
            // installment already exists. While that happens the number is raised by 1,000,000
            // until it is free. For example, if branch 01 title 457/A exists, the new one is
            // stored as 1000457/A, and if that is taken too, as 2000457/A.
            bool existe = true;
            // Each pass of this loop calls Consistir on its own connection, and all of it happens
            // before the transaction scope below starts.
            while (existe)
            {
                if (Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
                {
                    // GetProximo only looks at numbers below 1,000,000, so numbers shifted here
                    // never push up the next suggested number.
                    titulo.Numero += 1000000;
                }
                else
                {
                    // The loop stops at the first number for which the count check reports that no
                    // title exists.
                    existe = false;
                }
            }
            // ReadCommitted with a 60-second timeout, the same options every write method here
            // uses. When a scope already exists, Required joins it, and System.Transactions
            // requires a nested scope's isolation level to equal the outer one's.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            // Required starts a transaction when none is ambient and joins the caller's otherwise.
            // An insert made inside a larger scope therefore commits only when that scope
            // completes.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        SqlDataReader reader = null;

                        try
                        {
                            //-- seq
                            string seq = "";
                            // Only keys that sort below '0z' as strings take part in the max. When
                            // the table is empty, coalesce supplies the starting key.
                            comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from CPagar with (updlock, holdlock) where CPagar.Seq < '0z' ";
                            // The connection opens inside the scope, so by default it enlists in
                            // the ambient transaction. The seq select's locks and the insert below
                            // then belong to that transaction.
                            comando.Connection.Open();
                            reader = comando.ExecuteReader();
                            while (reader.Read())
                            {
                                seq = reader["Seq"].ToString();
                            }
                            // The reader must be closed before this connection runs another
                            // command. A connection allows only one open reader unless multiple
                            // active result sets are enabled.
                            reader.Close();
                            // This covers a read that returned no row at all, so the next step
                            // always gets a twelve-character seed.
                            if (seq.Equals(""))
                            {
                                seq = "000000000001";
                            }
                            // The value Aproximar returns becomes the new key. It is stored on
                            // titulo before Parametrizar runs, so the insert binds it and the
                            // caller sees it afterward.
                            seq = Servico.Util.Aproximar(seq);
                            titulo.Seq = seq;

                            //-- data primeiro vencimento
                            titulo.ValorOriginal = titulo.Valor;
                            // The original due date and amount are copied from the current ones
                            // only at insertion. Alterar never writes DattaVenc or Valor, so those
                            // columns keep these first values. For example, a title inserted with
                            // Valor 500 and later changed to 550 reads back with ValorOriginal 500
                            // and Valor 550.
                            titulo.DataVencOriginal = titulo.DataVenc;

                            //-- tratamento de datas
                            titulo.DataEmissao = DateTime.Parse(titulo.DataEmissao.ToShortDateString());
                            // The ToShortDateString and Parse round trip keeps only the date and
                            // drops the time of day. It depends on the current culture reading
                            // back its own short date format.
                            titulo.DataVenc = DateTime.Parse(titulo.DataVenc.ToShortDateString());
                            titulo.DataVencOriginal = DateTime.Parse(titulo.DataVencOriginal.ToShortDateString());

                            string sql = "";
                            // The column list and the Values list below are matched by position,
                            // so adding a column means adding its value or parameter at the same
                            // place in both.
                            sql += " insert into CPagar ( ";
                            sql += " Seq,  ";
                            sql += " Empresa,  ";
                            sql += " Filial,  ";
                            sql += " Numero,  ";
                            sql += " Parcela,  ";
                            sql += " Fornecedor,  ";
                            sql += " Portador,  ";
                            sql += " Comprador,  ";
                            sql += " Especie,  ";
                            sql += " Natureza,  ";
                            sql += " SeqNota, ";
                            sql += " Situacao,  ";
                            sql += " Motivo,  ";
                            sql += " Posicao,  ";
                            sql += " DattaVenc,  ";
                            sql += " DattaPag, ";
                            sql += " Valor,  ";
                            sql += " VrPago, ";
                            sql += " VrCancelado,  ";
                            sql += " VrDesconto,  ";
                            sql += " VrAcrescimo, ";
                            sql += " VrVariacao,  ";
                            sql += " Comissao, ";
                            sql += " NumExterno,  ";
                            sql += " Documento,  ";
                            sql += " DescIncond,  ";
                            sql += " TaxaPermanencia,  ";
                            sql += " DiasPermanencia,  ";
                            sql += " TaxaAdminist,  ";
                            sql += " FlagEmitido,  ";
                            sql += " Tic,  ";
                            sql += " Bordero,  ";
                            sql += " Transacao,  ";
                            sql += " TransacaoReneg,  ";
                            sql += " Padrao,  ";
                            sql += " Texto,  ";
                            sql += " Liberacao,  ";
                            sql += " LiberacaoOperador,  ";
                            sql += " Edicao,  ";
                            sql += " Operador,  ";
                            sql += " DattaEmissao,  ";
                            sql += " FormaReajuste,  ";
                            sql += " Indice,  ";
                            sql += " VrIndexado,  ";
                            sql += " DattaProposta,  ";
                            sql += " VrProposto,  ";
                            sql += " VrDespesas,  ";
                            sql += " CCusto, ";
                            sql += " PercMulta,  ";
                            sql += " CodigoBarra  ";
                            sql += " ) Values ( ";
                            sql += " @Seq, ";
                            // The company column is always written as '001' here. The value is not
                            // taken from the title.
                            sql += " '001', ";
                            sql += " @Filial,  ";
                            sql += " @Numero,  ";
                            sql += " @Parcela,  ";
                            sql += " @Fornecedor,  ";
                            sql += " @Portador,  ";
                            sql += " @Comprador,  ";
                            sql += " @Especie,  ";
                            sql += " @Natureza,  ";
                            sql += " @SeqNota, ";
                            sql += " @Situacao,  ";
                            sql += " @Motivo,  ";
                            sql += " @Posicao,  ";
                            sql += " @DattaVenc,  ";
                            sql += " @DattaPag, ";
                            sql += " @Valor,  ";
                            sql += " @VrPago, ";
                            sql += " @VrCancelado,  ";
                            sql += " @VrDesconto,  ";
                            sql += " @VrAcrescimo, ";
                            sql += " @VrVariacao,  ";
                            sql += " @Comissao, ";
                            sql += " @NumExterno,  ";
                            sql += " @Documento,  ";
                            sql += " @DescIncond,  ";
                            sql += " @TaxaPermanencia,  ";
                            sql += " @DiasPermanencia,  ";
                            sql += " @TaxaAdminist,  ";
                            sql += " @FlagEmitido,  ";
                            sql += " @Tic,  ";
                            sql += " @Bordero,  ";
                            sql += " @Transacao,  ";
                            sql += " @TransacaoReneg,  ";
                            sql += " @Padrao,  ";
                            sql += " @Texto,  ";
                            sql += " @Liberacao,  ";
                            sql += " @LiberacaoOperador,  ";
                            // The edit stamp is the local clock formatted as yyyyMMddHHmmssff, a
                            // 16-character string that includes hundredths of a second. It is
                            // built into the SQL text and is not passed as a parameter.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @DattaEmissao,  ";
                            sql += " @FormaReajuste,  ";
                            sql += " @Indice,  ";
                            sql += " @VrIndexado,  ";
                            sql += " @DattaProposta,  ";
                            sql += " @VrProposto,  ";
                            sql += " @VrDespesas,  ";
                            sql += " @CCusto, ";
                            sql += " @PercMulta,  ";
                            sql += " @CodigoBarra ) ";

                            // Parametrizar appends to the same command that ran the seq select.
                            // That select had no parameters, so no name is added twice.
                            comando.CommandText = sql;
                            Parametrizar(comando, titulo);
                            // Parametrizar does not add @Operador, so each caller supplies it from
                            // the logged-in operator.
                            comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            // A key or constraint violation raises a SqlException here, and the
                            // catch wraps it. The scope then ends without Complete.
                            comando.ExecuteNonQuery();

                            //-- log

                            LogDAL.Incluir(Comum.CodOperador, "CPagar", titulo.Numero.ToString(), "INCL", titulo.Numero.ToString());

                            // The log entry uses the stored number, which is the shifted one when
                            // the loop above moved it, while Alterar and Excluir log the Seq.
                            // Complete runs only after both the insert and the log call return.
                            transaction.Complete();
                        }
                        catch (Exception ex)
                        {
                            // After the rethrow, the using blocks dispose the scope without
                            // Complete. That rolls back the insert and any work the log call did
                            // in the same transaction.
                            throw new Exception("CPagarDAL - Falha na inclusão de conta a pagar. " + ex.Message);
                        }
                        // Reached only after Complete, so a normal return is always the empty
                        // string.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Alteração de titulo.
        /// </summary>
        public static string Alterar(Titulo titulo)
        {
            // Full field checking runs first, and its message goes into the exception, so an
            // invalid title never reaches the update.
            string msg = Consistir(titulo);
            if (!msg.Equals(""))
            {
                throw new Exception("CPagarDAL - Erros detectados.\n" + msg);
            }

            // A nonempty result here means no title has this branch, number and installment.
            // Throwing prevents an update that would match no row.
            if (!Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
            {
                throw new Exception("CPagarDAL - Não existe o título a pagar.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // The connection opens inside the scope, so the update enlists in the
                        // caller's ambient transaction or in the one this scope created.
                        conexao.Open();
                        try
                        {
                            //-- tratamento de datas
                            titulo.DataEmissao = DateTime.Parse(titulo.DataEmissao.ToShortDateString());
                            titulo.DataVenc = DateTime.Parse(titulo.DataVenc.ToShortDateString());
                            // The original due date is truncated here too, but this update does
                            // not write the DattaVenc column.
                            titulo.DataVencOriginal = DateTime.Parse(titulo.DataVencOriginal.ToShortDateString());

                            string sql = "";
                            // The SET list leaves Seq, Empresa, Filial, Numero, Parcela,
                            // Fornecedor, DattaVenc and Valor as they are. An update cannot move a
                            // title to another key or supplier, or change its original due date
                            // and amount.
                            sql += " update CPagar set ";
                            sql += " Portador = @Portador,  ";
                            sql += " Comprador = @Comprador,  ";
                            sql += " Especie = @Especie,  ";
                            sql += " Natureza = @Natureza,  ";
                            sql += " SeqNota = @SeqNota, ";
                            sql += " Situacao = @Situacao,  ";
                            sql += " Motivo = @Motivo,  ";
                            sql += " Posicao = @Posicao,  ";
                            sql += " DattaPag = @DattaPag, ";
                            sql += " VrPago = @VrPago, ";
                            sql += " VrCancelado = @VrCancelado,  ";
                            sql += " VrDesconto = @VrDesconto,  ";
                            sql += " VrAcrescimo = @VrAcrescimo, ";
                            sql += " VrVariacao = @VrVariacao,  ";
                            sql += " Comissao = @Comissao, ";
                            sql += " NumExterno = @NumExterno,  ";
                            sql += " Documento = @Documento,  ";
                            sql += " DescIncond = @DescIncond,  ";
                            sql += " TaxaPermanencia = @TaxaPermanencia,  ";
                            sql += " DiasPermanencia = @DiasPermanencia,  ";
                            sql += " TaxaAdminist = @TaxaAdminist,  ";
                            sql += " FlagEmitido = @FlagEmitido,  ";
                            sql += " Tic = @Tic,  ";
                            sql += " Bordero = @Bordero,  ";
                            sql += " Transacao = @Transacao,  ";
                            sql += " TransacaoReneg = @TransacaoReneg,  ";
                            sql += " Padrao = @Padrao,  ";
                            sql += " Texto = @Texto,  ";
                            sql += " Liberacao = @Liberacao,  ";
                            sql += " LiberacaoOperador = @LiberacaoOperador,  ";
                            sql += " DattaEmissao = @DattaEmissao,  ";
                            sql += " FormaReajuste = @FormaReajuste,  ";
                            sql += " Indice = @Indice,  ";
                            sql += " VrIndexado = @VrIndexado,  ";
                            sql += " DattaProposta = @DattaProposta,  ";
                            sql += " VrProposto = @VrProposto,  ";
                            sql += " VrDespesas = @VrDespesas,  ";
                            sql += " CCusto = @CCusto, ";
                            sql += " PercMulta = @PercMulta,  ";
                            sql += " CodigoBarra = @CodigoBarra, ";
                            // Every update restamps Edicao from the local clock and Operador from
                            // the current operator, like the insert does.
                            sql += "  Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += "  Operador = @Operador ";
                            // The WHERE clause uses Seq, while the existence check above uses
                            // branch, number and installment. Both must refer to the same row for
                            // the update to hit it.
                            sql += " where Seq = @Seq ";

                            comando.CommandText = sql;
                            // The command here is new, so Parametrizar's parameters cannot clash
                            // with earlier ones.
                            Parametrizar(comando, titulo);
                            comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            comando.ExecuteNonQuery();

                            //-- log
                            LogDAL.Incluir(Comum.CodOperador, "CPagar", titulo.Seq, "ALTE", titulo.Seq);
                            transaction.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CPagarDAL - Falha na alteração de C Pagar. \n" + ex.Message);
                        }
                        // msg is empty here, since a nonempty one threw at the top. Callers that
                        // test Alterar's result, such as both Pagamento overloads, see an empty
                        // string on every normal return.
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Exclusão de titulo.
        /// </summary>
        public static string Excluir(Titulo local)
        {
            // Unlike Alterar, deletion skips the field checks and only confirms that the branch,
            // number and installment exist.
            string msg = "";

            if (!Consistir(local.Filial.Codigo, local.Numero, local.Parcela).Equals(""))
            {
                throw new Exception("CPagarDAL - Não existe o título.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            string sql = "";
                            // The row is removed by Seq, so local.Seq must belong to the title
                            // whose key was checked above. Only the CPagar table is touched here.
                            sql = " delete from CPagar where Seq = @Seq ";
                            comando.CommandText = sql;
                            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            comando.ExecuteNonQuery();

                            //-- log
                            LogDAL.Incluir(Comum.CodOperador, "CPagar", local.Seq, "EXCL", local.Seq);
                            // The delete and its log entry commit together when Complete runs.
                            transaction.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CPagarDAL - Falha na exclusão de C Pagar. \n" + ex.Message);
                        }
                        // Always the empty string set at the start, since every failure throws.
                        return msg;
                    }
                }
            }
        }
        /// <summary>
        /// Pagamento do titulo.
        /// </summary>
        public static string Pagamento(Titulo titulo)
        {
            // PAG selects the payment branch of the shared method: a cash withdrawal, and the
            // title settled.
            return Pagamento(titulo, "PAG");
        }

        /// <summary>
        /// Estorno do titulo.
        /// </summary>
        public static string Estorno(Titulo titulo)
        {
            // EST selects the reversal branch, which posts the title's current VrPago back to the
            // cash account as a deposit.
            return Pagamento(titulo, "EST");
        }

        /// <summary>
        /// Pagamento ou estorno do titulo.
        /// </summary>
        public static string Pagamento(Titulo titulo, string operacao)
        {
            // Messages from the checks here are thrown as they are, without the CPagarDAL prefix
            // the other write methods add, although the catch below does not cover them.
            string msg = Consistir(titulo);
            if (!msg.Equals(""))
            {
                throw new Exception(msg);
            }

            if(!Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
            {
                throw new Exception("Não existe o título a pagar.");
            }

            // Only PAG and EST get past this check. Any other code throws before the scope opens,
            // so nothing is written.
            if(!operacao.Equals("PAG") && !operacao.Equals("EST"))
            {
                throw new Exception("Operação inválido. Diferente de REC para recebimento ou EST para estorno.");
            }
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            // Only the date part of the payment date is kept. It also becomes the
                            // cash entry date.
                            titulo.DataPag = DateTime.Parse(titulo.DataPag.ToShortDateString());

                            //-- monta o documento de lançamento
                            
                            CaixaLancamento cxLan = new CaixaLancamento();
                            cxLan.Data = titulo.DataPag;
                            // The cash account comes from titulo.Caixa, which Ler does not fill,
                            // so the caller must set its code before paying or reversing.
                            cxLan.Caixa.Codigo = titulo.Caixa.Codigo;
                            // The entry takes its species and nature from the title, so the cash
                            // movement is classified the same way as the title.
                            cxLan.CodEspecie = titulo.Especie.Codigo;
                            cxLan.CodNatureza = titulo.Natureza.Codigo;
                            // Loads the cash account into the entry before it is saved, filling
                            // its remaining fields from the code set above.
                            CaixaDAL.Ler(cxLan.Caixa);
                            // The cash amount is copied before the reversal branch zeroes VrPago.
                            // If this line moved below the branch, a reversal would post a zero
                            // deposit.
                            cxLan.Valor = titulo.VrPago;
                            // SeqCPagar links the cash entry back to this title by Seq, not by
                            // branch, number and installment.
                            cxLan.SeqCPagar = titulo.Seq;

                            if (operacao.Equals("PAG"))
                            {
                                // A payment is a cash withdrawal (SAQ) and sets the title to
                                // settled with reason paid.
                                cxLan.Fato = "SAQ";
                                // For branch 01, number 457 and installment A, this gives
                                // "Pagamento 01/457/A". The installment is not trimmed, so any
                                // padding it carries stays in the text.
                                cxLan.Historico = "Pagamento " + titulo.Filial.Codigo.Trim() + "/" + titulo.Numero.ToString().Trim() + "/" + titulo.Parcela;

                                //-- alterar título
                                titulo.Situacao = "L";
                                // Settlement does not depend on the amounts: the title becomes L
                                // and P whatever VrPago holds, and VrPago, the discount and the
                                // increase are written as the caller set them.
                                titulo.Motivo = "P";
                            }
                            else
                            {
                                // A reversal is a cash deposit (DEP). It returns the title to open
                                // and clears the paid, increase and discount amounts.
                                cxLan.Fato = "DEP";
                                cxLan.Historico = "Estorno de Pagamento " + titulo.Filial.Codigo.Trim() + "/" + titulo.Numero.ToString().Trim() + "/" + titulo.Parcela;

                                //-- alterar título
                                titulo.Situacao = "A";
                                // DataPag is not reset on reversal, so the date given by the
                                // caller is what Alterar writes to DattaPag.
                                titulo.Motivo = "A";
                                titulo.VrPago = 0;
                                titulo.VrAcrescimo = 0;
                                titulo.VrDesconto = 0;
                            }

                            // The cash entry is written before the title. If the entry fails, the
                            // title is left untouched.
                            msg = CaixaLancamentoDAL.Incluir(cxLan);
                            // A nonempty result from the cash entry is turned into an exception,
                            // so the scope ends without Complete and nothing from this call is
                            // kept.
                            if (!msg.Equals(""))
                            {
                                throw new Exception("CPagarDAL - Falha na gravação de lançamento no pagamento de c pagar.");
                            }

                            // Alterar opens its own Required scope, which joins this transaction.
                            // Its Complete does not commit anything by itself; the commit happens
                            // only at this method's Complete.
                            msg = Alterar(titulo);
                            // Alterar repeats the field checks and the existence check on the
                            // changed title before writing it. Its normal return is empty, so this
                            // branch only runs if that changes.
                            if (!msg.Equals(""))
                            {
                                throw new Exception("CPagarDAL - Falha na atualização no pagamento de c pagar.");
                            }
                            transaction.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Every failure, including the messages thrown just above and those
                            // from Alterar, is wrapped once more. The caller sees this prefix
                            // followed by the inner text.
                            throw new Exception("CPagarDAL - Falha no pagamento de c pagar. \n" + ex.Message);
                        }
                        // On success this is Alterar's empty result.
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Lançamento de caixa como pagamento.
        /// </summary>
        public static string Pagamento(CaixaLancamento lan)
        {
            // consistind registro
            string msg = CaixaLancamentoDAL.Consistir(lan);
            // Only the cash entry is checked at this point. Each title is checked later by
            // Alterar, inside the loop and inside the transaction.
            if (!msg.Equals(""))
            {
                throw new Exception(msg);
            }

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {

                            // The cash entry is written first. Then the titles in lan.Titulos are
                            // rewritten one by one in the same scope.
                            msg = CaixaLancamentoDAL.Incluir(lan);
                            if (!msg.Equals(""))
                            {
                                throw new Exception(msg);
                            }

                            // lendo titulos
                            foreach (Titulo titulo in lan.Titulos)
                            {
                                //-- alterar título
                                if (lan.Fato.Equals("DEP"))
                                {
                                    // A deposit reopens each title and a withdrawal settles it.
                                    // For any other fact code, Situacao keeps its current value
                                    // but the title is still rewritten. Motivo and the amounts are
                                    // written as the caller set them.
                                    titulo.Situacao = "A";
                                }
                                if (lan.Fato.Equals("SAQ"))
                                {
                                    titulo.Situacao = "L";
                                }
                                // A failure on any title aborts the whole scope, including the
                                // cash entry and the titles already updated.
                                msg = Alterar(titulo);
                                if (!msg.Equals(""))
                                {
                                    throw new Exception(msg);
                                }
                            }
                            // With an empty Titulos list, only the cash entry is committed.
                            transaction.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CPagarDAL - Falha no pagamento via lançamento de caixa de c pagar. \n" + ex.Message);
                        }
                        // On success this is the empty result of the last Alterar call, or of the
                        // cash entry when there were no titles.
                        return msg;
                    }
                }
            }
        }

        /// <summary>
        /// Consistência total.
        /// </summary>
        public static string Consistir(Titulo local)
        {
            // The checks are concatenated in a fixed order and no failing check stops the rest, so
            // one call reports every problem. Each failing check adds one line ending in
            // Environment.NewLine. An empty result means every check passed.
            string msg = "";
            try
            {
                // A null Filial, Natureza, Especie or CCusto property throws when its code is read
                // here, and the catch below wraps that exception.
                msg += ConsistirFilial(local.Filial.Codigo);
                msg += ConsistirNumero(local.Numero.ToString());
                msg += ConsistirParcela(local.Parcela);
                // Dates and numbers are validated through their string forms, so the result
                // depends on the current culture's formatting.
                msg += ConsistirDataVenc(local.DataVenc.ToString());
                msg += ConsistirValor(local.Valor.ToString());
                msg += ConsistirClifor(local.CodClifor);
                msg += ConsistirCarteira(local.CodCarteira);
                msg += ConsistirNatureza(local.Natureza.Codigo);
                msg += ConsistirVendedor(local.CodVendedor);
                msg += ConsistirEspecie(local.Especie.Codigo);
                msg += ConsistirCCusto(local.CCusto.Codigo);
                msg += ConsistirPosicao(local.Posicao);
                msg += ConsistirTaxaPermanencia(local.TaxaPermanencia.ToString());
                msg += ConsistirDiasPermanencia(local.DiasPermanencia.ToString());
                msg += ConsistirTaxaAdministrativa(local.TaxaAdminist.ToString());
                msg += ConsistirDescontoIncond(local.DescIncondicional.ToString());
                msg += ConsistirVarFinanceira(local.VrVariacao.ToString());
                msg += ConsistirComissao(local.Comissao.ToString());
                msg += ConsistirMultaAtraso(local.PercMulta.ToString());
                msg += ConsistirDataEmissao(local.DataEmissao.ToString());
                msg += ConsistirDocumento(local.Documento);
                msg += ConsistirTexto(local.Texto);
                msg += ConsistirNumExterno(local.NumExterno);
                msg += ConsistirCodigoBarra(local.CodigoBarra);
                msg += ConsistirTic(local.Tic);
            }
            catch (Exception ex)
            {
                // Exceptions raised inside the individual checks, such as a failing lookup in
                // another DAL, are wrapped with this prefix. Ordinary invalid values only add text
                // to msg.
                throw new Exception("CPagarDAL - Falha na consistência de C Pagar. \n" + ex.Message);
            }
            // The transaction, pattern, bordero, invoice sequence, internal Tic and cash checks
            // defined below are not among the checks concatenated above.
            return msg;
        }

        /// <summary>
        /// Consistência da filial.
        /// </summary>
        public static string ConsistirFilial(string x)
        {
            string msg = "";
            // The code treats any nonempty reply from FilialDAL.Consistir as invalid, the same
            // convention this class uses.
            if (!FilialDAL.Consistir(x).Equals(""))
            {
                // The message appends the rejected value and a line break, so several messages can
                // be concatenated into one list. Every check below follows the same pattern.
                msg = "Filial inválida. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência da numero.
        /// </summary>
        public static string ConsistirNumero(string x)
        {
            string msg = "";
            // Accepts whole numbers from 0 to 99999999. Shifted numbers from Incluir are assigned
            // after this check runs.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999999).Equals("")) msg = "Número inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da parcela.
        /// </summary>
        public static string ConsistirParcela(string x)
        {
            string msg = "";
            // The installment is checked in the form passed in, while Parametrizar stores the
            // trimmed form. The same holds for every text field checked below.
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) msg = "Parcela inválida. " + x + Environment.NewLine;
            return msg;
        }
        
        /// <summary>
        /// Consistência da data de vencimento.
        /// </summary>
        public static string ConsistirDataVenc(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirData(x,7200,7200).Equals("")) msg = "Data de vencimento inválida. " + x + Environment.NewLine;
            return msg;
        }
        
        /// <summary>
        /// Consistência do valor.
        /// </summary>
        public static string ConsistirValor(string x)
        {
            string msg = "";
            // The value must be at least 0.01, with at most two decimals, so a zero-value title is
            // rejected.
            if (!Servico.Util.ConsistirNum(x, 2, 0.01m, 999999999).Equals("")) msg = "Valor inválido. " + x + Environment.NewLine;
            return msg;
        }
        
        /// <summary>
        /// Consistência do Clifor.
        /// </summary>
        public static string ConsistirClifor(string x)
        {
            string msg = "";
            // The supplier code is written to the Fornecedor column. Any nonempty reply from
            // CliforDAL.Consistir rejects it.
            if (!CliforDAL.Consistir(x).Equals(""))
            {
                msg = "Clifor inválido. " + x + Environment.NewLine;
            }
            return msg;
        }
        
        /// <summary>
        /// Consistência do Carteira.
        /// </summary>
        public static string ConsistirCarteira(string x)
        {
            string msg = "";
            // The holder code is written to the Portador column. Here it is checked through
            // CarteiraDAL.
            if (!CarteiraDAL.Consistir(x).Equals(""))
            {
                msg = "Carteira inválida. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência da Natureza.
        /// </summary>
        public static string ConsistirNatureza(string x)
        {
            string msg = "";
            // A nature is required on every title. LerAplicados substitutes a default nature only
            // on read, and only for advances that have none.
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                msg = "Natureza inválida. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência do vendedor.
        /// </summary>
        public static string ConsistirVendedor(string x)
        {
            string msg = "";
            // The buyer code is written to the Comprador column and is checked through
            // VendedorDAL, which is why the message names both roles.
            if (!VendedorDAL.Consistir(x).Equals(""))
            {
                msg = "Vendedor / Comprador inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência da Especie.
        /// </summary>
        public static string ConsistirEspecie(string x)
        {
            string msg = "";
            // The species also becomes the cash entry's species in Pagamento, so a title must pass
            // this check before it can be paid.
            if (!EspecieDAL.Consistir(x).Equals(""))
            {
                msg = "Espécie inválida. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência do CCusto.
        /// </summary>
        public static string ConsistirCCusto(string x)
        {
            string msg = "";
            // A null cost center that Ler read back as the highest code is checked here like any
            // other code on the next update.
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                msg = "C de Custo inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência da posição.
        /// </summary>
        public static string ConsistirPosicao(string x)
        {
            string msg = "";
            // Accepts only the position codes D, E, V, C and P, the same codes Ler translates into
            // names.
            if (!Servico.Util.ConsistirFaixa(x, "D|E|V|C|P").Equals("")) msg = "Posição inválida.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da TaxaPermanencia.
        /// </summary>
        public static string ConsistirTaxaPermanencia(string x)
        {
            string msg = "";
            // Accepts amounts with up to two decimals from 0 to 9999999.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) msg = "Taxa de permanência inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do DiasPermanencia.
        /// </summary>
        public static string ConsistirDiasPermanencia(string x)
        {
            string msg = "";
            // Accepts whole days from 0 to 999.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999).Equals("")) msg = "Dias de permanência inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da Taxa administrativa.
        /// </summary>
        public static string ConsistirTaxaAdministrativa(string x)
        {
            string msg = "";
            // Accepts values with up to two decimals from 0 to 999.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) msg = "Taxa administrativa inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da Desconto Incondicional.
        /// </summary>
        public static string ConsistirDescontoIncond(string x)
        {
            string msg = "";
            // Unconditional discount is limited to the range 0 to 100.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 100).Equals("")) msg = "Desconto incondicional inválid0. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da Variação Financeira.
        /// </summary>
        public static string ConsistirVarFinanceira(string x)
        {
            string msg = "";
            // Limited to the range 0 to 9999999 with two decimals. The message text is shared with
            // the permanence rate check.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) msg = "Taxa de permanência inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência da Multa Por Atraso.
        /// </summary>
        public static string ConsistirMultaAtraso(string x)
        {
            string msg = "";
            // The late-payment penalty percentage accepts up to two decimals, from 0 to 999.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) msg = "Multa por atraso inválida. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do texto.
        /// </summary>
        public static string ConsistirTexto(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) msg = "Texto inválido. " + x + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Consistência da DataEmissao.
        /// </summary>
        public static string ConsistirDataEmissao(string x)
        {
            string msg = "";
            // An empty or blank string skips the date check.
            if (!x.Trim().Equals(""))
            {
                // The emission date is passed to ConsistirData with a different pair of limits
                // from the one the due date check uses.
                if (!Servico.Util.ConsistirData(x, 72000, 1).Equals("")) msg = "Data de emissão inválida. " + x + Environment.NewLine;
            }
            return msg;
        }
        /// <summary>
        /// Consistência da Documento.
        /// </summary>
        public static string ConsistirDocumento(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) msg = "Documento inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do Tic.
        /// </summary>
        public static string ConsistirTic(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 2).Equals("")) msg = "Tic inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do TicInterno.
        /// </summary>
        public static string ConsistirTicInterno(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals("")) msg = "Tic interno inválido. " + x + Environment.NewLine;
            return msg;
        }
        /// <summary>
        /// Consistência do transacao.
        /// </summary>
        public static string ConsistirTransacao(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) msg = "Transação inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do PADRAO.
        /// </summary>
        public static string ConsistirPadrao(string x)
        {
            string msg = "";
            // X and Y are the only accepted codes. Ler reads a null Padrao as X, which passes this
            // check.
            if (!Servico.Util.ConsistirFaixa(x, "X|Y").Equals("")) msg = "Padrão inválido.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do comissao.
        /// </summary>
        public static string ConsistirComissao(string x)
        {
            string msg = "";
            // Commission accepts amounts with up to two decimals, from 0 to 9999999, the same
            // range as the permanence rate.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) msg = "Valor da comissão inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do bordero.
        /// </summary>
        public static string ConsistirBordero(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) msg = "Borderô inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do SeqMV.
        /// </summary>
        public static string ConsistirSeqMV(string x)
        {
            string msg = "";
            // A blank SeqMV is allowed. Parametrizar stores it as null.
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) msg = "Seq da movimentação inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Consistência do código de barra.
        /// </summary>
        public static string ConsistirCodigoBarra(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) msg = "Código de barra inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do Num Externo.
        /// </summary>
        public static string ConsistirNumExterno(string x)
        {
            string msg = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) msg = "Número externo inválido. " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Consistência do caixa.
        /// </summary>
        public static string ConsistirCaixa(string x)
        {
            string msg = "";
            // The empty string from CaixaDAL.Ler means the cash account was found.
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                msg = "Caixa inválido. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Próximo número do título.
        /// </summary>
        public static decimal GetProximo(string codFilial)
        {
            // Returns one more than the highest number in the branch below 1,000,000, or 1 when
            // the branch has none. For example, stored numbers 455, 457 and 1000457 give 458.
            decimal proximo = 0;
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";
                    sql += " select max(Numero) ";
                    sql += "   from CPagar ";
                    // The branch code is trimmed before matching, as in Ler and Parametrizar.
                    sql += "  where Filial = @Filial ";
                    sql += "    and Numero < 1000000 ";

                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@Filial", codFilial.Trim()));
                    object resultado = comando.ExecuteScalar();
                    // max returns a single null row when no title matches, so both null and DBNull
                    // leave proximo at zero before the increment.
                    if (resultado != null && resultado != DBNull.Value)
                    {
                        // The unboxing cast needs the column to come back as decimal. Any other
                        // numeric type would throw InvalidCastException, which is then wrapped
                        // below.
                        proximo = (decimal)resultado;
                    }
                    // The number is only suggested and not reserved. If it is taken before the
                    // insert, Incluir shifts it by 1,000,000.
                    proximo++;
                }
                catch (Exception ex)
                {
                    throw new Exception("CPagarDAL - Falha na busca de próximo número. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return proximo;
            }
        }

        /// <summary>
        /// Cria query para seleção.
        /// </summary>
        public string GetQuery()
        {
            // These Get members are instance methods, unlike the rest of the class, and each
            // returns a fixed value without reading any state. The query lists Codigo and Nome
            // from CaixaContas.
            return " select Codigo, Nome from CaixaContas ";
        }

        /// <summary>
        /// Returns the fixed value 230.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        /// <summary>
        /// Returns the fixed value 300.
        /// </summary>
        public int GetAltura()
        {
            return 300;
        }

        public string GetTelaPermissao()
        {
            return "fmCPagar";
        }

        public string GetNome()
        {
            return "Contas a Pagar";
        }
        
        /// <summary>
        /// Parametriza o comando.
        /// </summary>
        private static void Parametrizar(SqlCommand comando, Titulo local)
        {
            // Parameters are appended without clearing, so the command must not already hold any
            // of these names. Every string property read here is trimmed, and a null one makes
            // Trim throw NullReferenceException.
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
            comando.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));
            comando.Parameters.Add(new SqlParameter("@Fornecedor", local.CodClifor.Trim()));
            comando.Parameters.Add(new SqlParameter("@Portador", local.CodCarteira.Trim()));
            comando.Parameters.Add(new SqlParameter("@Comprador", local.CodVendedor.Trim()));
            comando.Parameters.Add(new SqlParameter("@Especie", local.Especie.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.Natureza.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Situacao", local.Situacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Motivo", local.Motivo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Posicao", local.Posicao.Trim()));
            // DattaPag is always bound, so an update rewrites the payment date even while the
            // title is open.
            comando.Parameters.Add(new SqlParameter("@DattaVenc", local.DataVencOriginal));
            comando.Parameters.Add(new SqlParameter("@DattaPag", local.DataPag));
            comando.Parameters.Add(new SqlParameter("@Valor", local.ValorOriginal));
            comando.Parameters.Add(new SqlParameter("@VrPago", local.VrPago));
            comando.Parameters.Add(new SqlParameter("@VrCancelado", local.VrCancelado));
            comando.Parameters.Add(new SqlParameter("@VrDesconto", local.VrDesconto));
            comando.Parameters.Add(new SqlParameter("@VrAcrescimo", local.VrAcrescimo));
            comando.Parameters.Add(new SqlParameter("@VrVariacao", local.VrVariacao));
            comando.Parameters.Add(new SqlParameter("@Comissao", local.Comissao));
            comando.Parameters.Add(new SqlParameter("@NumExterno", local.NumExterno.Trim()));
            comando.Parameters.Add(new SqlParameter("@Documento", local.Documento.Trim()));
            comando.Parameters.Add(new SqlParameter("@DescIncond", local.DescIncondicional));
            comando.Parameters.Add(new SqlParameter("@TaxaPermanencia", local.TaxaPermanencia));
            comando.Parameters.Add(new SqlParameter("@DiasPermanencia", local.DiasPermanencia));
            comando.Parameters.Add(new SqlParameter("@TaxaAdminist", local.TaxaAdminist));
            comando.Parameters.Add(new SqlParameter("@FlagEmitido", local.FlagEmitido.Trim()));
            comando.Parameters.Add(new SqlParameter("@Tic", local.Tic.Trim()));
            comando.Parameters.Add(new SqlParameter("@Bordero", local.Bordero.Trim()));
            comando.Parameters.Add(new SqlParameter("@Transacao", local.Transacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@TransacaoReneg", local.TransacaoReneg.Trim()));
            comando.Parameters.Add(new SqlParameter("@Padrao", local.Padrao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Texto", local.Texto.Trim()));
            comando.Parameters.Add(new SqlParameter("@Liberacao", local.Liberacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@LiberacaoOperador", local.LiberacaoOperador.Trim()));
            comando.Parameters.Add(new SqlParameter("@DattaEmissao", local.DataEmissao));
            comando.Parameters.Add(new SqlParameter("@FormaReajuste", local.FormaReajuste.Trim()));
            comando.Parameters.Add(new SqlParameter("@Indice", local.Indice.Trim()));
            comando.Parameters.Add(new SqlParameter("@VrIndexado", local.VrIndexado));
            comando.Parameters.Add(new SqlParameter("@DattaProposta", local.DataVenc));
            comando.Parameters.Add(new SqlParameter("@VrProposto", local.Valor));
            comando.Parameters.Add(new SqlParameter("@VrDespesas", local.VrDespesas));
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CCusto.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@PercMulta", local.PercMulta));
            comando.Parameters.Add(new SqlParameter("@CodigoBarra", local.CodigoBarra.Trim()));
            // A blank invoice sequence is stored as SQL null instead of an empty string. This
            // keeps the MV join in Ler from matching on blank keys.
            if (local.SeqMV.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqNota", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new SqlParameter("@SeqNota", local.SeqMV.Trim()));

            }
        }
    }
}
