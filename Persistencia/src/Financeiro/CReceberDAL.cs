/*
 * Reads, validates and writes receivable titles in the CReceber table, and posts receipts and
 * their reversals as cash entries tied to a title. Ler fills a caller's Titulo from one joined
 * query. Consistir(Titulo) chains the field validators into a single message. Incluir, Alterar and
 * Excluir validate first, then write inside a ReadCommitted TransactionScope, binding fields
 * through Parametrizar and logging through LogDAL. The Recebimento overloads insert a cash entry
 * through CaixaLancamentoDAL and then update titles through Alterar, whose nested scope joins
 * theirs so both commit together. The validation and write methods report through a string in
 * which "" means success, but the key-based Consistir overloads return "" when the row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Modelo.Financeiro;
using CaixaLancamento = Modelo.Financeiro.CaixaLancamento;
using Modelo;
using Servico;
using System.Transactions;
using Persistencia.Cadastro;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// Data access for receivable titles (table CReceber). Every method opens its own connection.
    /// The write paths run inside a Required TransactionScope, so a call made from another write
    /// path joins the caller's transaction rather than committing alone.
    /// </summary>
    public class CReceberDAL
    {
        #region Métodos Estáticos

        /// <summary>
        /// Carrega um objeto
        /// </summary>
        public static string Ler(Titulo local)
        {
            // The real output of Ler is the caller's Titulo, filled in place. The returned string
            // is only a not-found notice, "" when a row matched.
            string mensagem = "";
            // Declared outside the try so the finally block can close it even when ExecuteReader
            // or one of the parse steps throws.
            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Open runs before the try. A connection failure therefore escapes as the raw
                // SqlException, without the CReceberDAL prefix added by the catch below.
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";
                    // Top 1 has no order by. If more than one row matched the natural key, the
                    // server would decide which comes back. Incluir keeps Filial/Numero/Parcela
                    // distinct by moving the number, so normally only one row matches.
                    sql += "   select top 1 ";         
                    sql += "   CReceber.Seq,  ";
                    sql += "   CReceber.Filial,  ";
                    sql += "   Filiais.Nome as FilialNome,  ";
                    sql += "   CReceber.Numero,  ";
                    sql += "   CReceber.Parcela,  ";
                    sql += "   CReceber.Cliente,  ";
                    sql += "   Clientes.Nome as CliforNome,  ";
                    // Missing codes come back as a single space rather than as null or an empty
                    // string. Callers comparing a code with "" must Trim it first.
                    sql += "   coalesce(CReceber.Portador,  ' ') as Portador, ";
                    sql += "   coalesce(Portadores.Nome, ' ') as CarteiraNome,  ";
                    sql += "   coalesce(CReceber.Vendedor,  ' ') as Vendedor, ";
                    sql += "   coalesce(Vendedores.Nome, ' ') as VendedorNome,  ";
                    sql += "   coalesce(CReceber.Equipe,  ' ') as Equipe, ";
                    sql += "   coalesce(Equipes.Nome, ' ') as EquipeNome,  ";
                    sql += "   coalesce(CReceber.Especie,  ' ') as Especie, ";
                    sql += "   coalesce(Especies.Nome, ' ') as EspecieNome,  ";
                    sql += "   coalesce(CReceber.Natureza,  ' ') as Natureza, ";
                    sql += "   coalesce(Naturezas.Nome, ' ') as NaturezaNome,  ";
                    // A title with no movement reads back SeqMV as one space. Parametrizar trims
                    // that to empty and writes null again, so a read-then-save round trip keeps
                    // SeqNota null.
                    sql += "   coalesce(CReceber.SeqNota,  ' ') as SeqNota, ";
                    sql += "   coalesce(MV.Serie,  ' ') as NotaSerie, ";
                    sql += "   coalesce(MV.Numero,  0) as NotaNumero, ";
                    // A null status is read as 'A'. A title saved back after this read is treated
                    // as open, and Parametrizar then writes a null DattaPag for it.
                    sql += "   coalesce(CReceber.Situacao, 'A') as Situacao, ";
                    sql += "   case ";
                    sql += "     when CReceber.Situacao = 'A' then 'Aberto' ";
                    sql += "     when CReceber.Situacao = 'L' then 'Liquidado' ";
                    sql += "     else 'A' ";
                    sql += "   end as SituacaoNome, ";
                    sql += "   coalesce(CReceber.Motivo,  'A') as Motivo, ";
                    sql += "   case ";
                    sql += "     when CReceber.Motivo = 'A' then 'Aberto' ";
                    sql += "     when CReceber.Motivo = 'P' then 'Pago' ";
                    sql += "     when CReceber.Motivo = 'R' then 'Renegociado' ";
                    sql += "     when CReceber.Motivo = 'C' then 'Cancelado' ";
                    sql += "     when CReceber.Motivo = 'D' then 'Aplicado' ";
                    sql += "     else 'Aberto' ";
                    sql += "  end as MotivoNome, ";
                    // A null position reads as 'P'. Only the five codes in the CASE get a
                    // descriptive name. Any other stored code is shown as its own name, and
                    // ConsistirPosicao decides on save whether it is accepted.
                    sql += "   coalesce(CReceber.Posicao,  'P') as Posicao, ";
                    sql += "   case ";
                    sql += "     when CReceber.Posicao = 'P' then 'Cart Própria' ";
                    sql += "     when CReceber.Posicao = 'E' then 'Execução' ";
                    sql += "     when CReceber.Posicao = 'V' then 'Vinculada' ";
                    sql += "     when CReceber.Posicao = 'C' then 'Cobrança' ";
                    sql += "     when CReceber.Posicao = 'D' then 'Desconto' ";
                    sql += "     else CReceber.Posicao ";
                    sql += "   end as PosicaoNome, ";
                    // A null due date is replaced by the server's current date and time, time of
                    // day included. Such a title looks due at the moment of reading.
                    sql += "   coalesce(CReceber.DattaVenc,  getDate()) as DattaVenc, ";
                    // An unpaid title comes back with 1900-01-01 rather than null, so DataPag can
                    // always be parsed. Callers must treat that date as "no payment".
                    sql += "   coalesce(CReceber.DattaPag, '1900-01-01') as DattaPag, ";
                    sql += "   coalesce(CReceber.Valor,  0) as Valor, ";
                    sql += "   coalesce(CReceber.VrPago, 0) as VrPago, ";
                    sql += "   coalesce(CReceber.VrCancelado, 0) as VrCancelado,  ";
                    sql += "   coalesce(CReceber.VrDesconto, 0) as VrDesconto, ";
                    sql += "   coalesce(CReceber.VrAcrescimo, 0) as VrAcrescimo, ";
                    sql += "   coalesce(CReceber.VrVariacao, 0) as VrVariacao, ";
                    sql += "   coalesce(CReceber.Comissao, 0) as Comissao, ";
                    sql += "   coalesce(CReceber.NumExterno,  ' ') as NumExterno, ";
                    sql += "   coalesce(CReceber.Documento,  ' ') as Documento, ";
                    sql += "   coalesce(CReceber.DescIncond,  0) as DescIncond, ";
                    sql += "   coalesce(CReceber.TaxaPermanencia,  0) as TaxaPermanencia, ";
                    sql += "   coalesce(CReceber.DiasPermanencia,  0) as DiasPermanencia, ";
                    sql += "   coalesce(CReceber.TaxaAdminist,  0) as TaxaAdminist, ";
                    sql += "   coalesce(CReceber.FlagEmitido, 'N') as FlagEmitido, ";
                    sql += "   coalesce(CReceber.Tic,  ' ') as Tic, ";
                    sql += "   coalesce(CReceber.Bordero,  ' ') as Bordero, ";
                    sql += "   coalesce(CReceber.Transacao, ' ') as Transacao,  ";
                    sql += "   coalesce(CReceber.TransacaoReneg, ' ') as TransacaoReneg,   ";
                    sql += "   coalesce(CReceber.Padrao,  'X') as Padrao, ";
                    sql += "   coalesce(CReceber.Texto,  ' ') as Texto, ";
                    sql += "   coalesce(CReceber.Autorizacao,  ' ') as Autorizacao, ";
                    sql += "   coalesce(CReceber.Edicao,  ' ') as Edicao, ";
                    sql += "   coalesce(CReceber.Operador,  ' ') as Operador, ";
                    sql += "   coalesce(CReceber.DattaEmissao,  getDate()) as DattaEmissao, ";
                    // A null adjustment form reads as 'NN'. Only NN, SF and SP get a name, and
                    // other codes pass through unchanged.
                    sql += "   coalesce(CReceber.FormaReajuste, 'NN') as FormaReajuste,   ";
                    sql += "   case ";
                    sql += "     when CReceber.FormaReajuste = 'NN' then 'Não Reajustável' ";
                    sql += "     when CReceber.FormaReajuste = 'SF' then 'No Faturamento' ";
                    sql += "     when CReceber.FormaReajuste = 'SP' then 'No Pagamento' ";
                    sql += "     else CReceber.FormaReajuste ";
                    sql += "   end as FormaReajusteNome, ";
                    sql += "   coalesce(CReceber.Indice,  ' ') as Indice, ";
                    sql += "   coalesce(CReceber.VrIndexado,  0) as VrIndexado, ";
                    sql += "   coalesce(CReceber.DattaProposta,  getDate()) as DattaProposta, ";
                    sql += "   coalesce(CReceber.VrProposto,  0) as VrProposto, ";
                    sql += "   coalesce(CReceber.VrDespesas,  0) as VrDespesas, ";
                    sql += "   coalesce(CReceber.FlagIntegracao, ' ') as FlagIntegracao,  ";
                    // A null CCusto falls back to the highest cost-centre code. The join on
                    // CCustos.Codigo below still uses the raw column, though, so a null CCusto
                    // leaves CCustoNome blank.
                    sql += "   coalesce(CReceber.CCusto, (select max(Codigo) from CCustos)) as CCusto,  ";
                    sql += "   coalesce(CCustos.Nome, ' ') as CCustoNome,  ";
                    sql += "   coalesce(CReceber.PercMulta,  0) as percMulta, ";
                    sql += "   coalesce(CReceber.CodigoBarra, ' ') as CodigoBarra, ";
                    sql += "   coalesce(CReceber.Bandeira, ' ') as Bandeira ";
                    // These lookup tables are left-joined. A title whose Portador, Vendedor,
                    // Equipe, Especie, Natureza or CCusto has no matching row is still found,
                    // with a blank name for that lookup.
                    sql += "    from Filiais, Clientes, CReceber ";
                    sql += "         left join Portadores on Portadores.Codigo = CReceber.Portador ";
                    sql += "         left join Vendedores on Vendedores.Codigo = CReceber.Vendedor ";
                    sql += "         left join Equipes on Equipes.Codigo = CReceber.Equipe ";
                    sql += "         left join Especies on Especies.Codigo = CReceber.Especie ";
                    sql += "         left join Naturezas on Naturezas.Codigo = CReceber.Natureza ";
                    sql += "         left join CCustos on CCustos.Codigo = CReceber.CCusto ";
                    // With no matching movement, the note series reads as one space and the note
                    // number as 0.
                    sql += "         left join MV on MV.Seq = CReceber.SeqNota ";
                    // An empty Seq switches the lookup to the natural key Filial + Numero +
                    // Parcela. A non-empty Seq wins, and the other three fields are then ignored.
                    if (local.Seq.Equals(""))
                    {
                        sql += "   where CReceber.Filial  = @Filial ";
                        sql += "     and CReceber.Numero  = @Numero ";
                        sql += "     and CReceber.Parcela = @Parcela ";
                    }
                    else
                    {
                        sql += "   where CReceber.Seq  = @Seq ";
                    }
                    // These two conditions make the comma joins with Filiais and Clientes behave
                    // as inner joins. Unlike the left-joined lookups, a title whose branch or
                    // client code has no row is not found, and Ler reports it as missing.
                    sql += "     and Filiais.Codigo = CReceber.Filial ";
                    sql += "     and Clientes.Codigo = CReceber.Cliente ";
                                      
                    comando.CommandText = sql;
                    // The command is new, so Clear has nothing to remove. It only guarantees that
                    // the four parameters below are the whole set.
                    comando.Parameters.Clear();
                    // All four parameters are always added, whichever where clause was built. SQL
                    // Server ignores the ones the text does not reference.
                    comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                    // Filial.Codigo and Parcela are trimmed even for a lookup by Seq, so both must
                    // be non-null whichever key is used.
                    comando.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo.Trim()));
                    comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    comando.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));

                    // The reader holds the connection until the finally block closes it. No other
                    // command runs on this connection meanwhile.
                    leitor = comando.ExecuteReader();
                    bool leu = false;
                    // Top 1 guarantees at most one pass, so leu only records whether any row
                    // matched.
                    while (leitor.Read())
                    {
                        leu = true;
                        // Seq is overwritten from the row. After a lookup by
                        // Filial/Numero/Parcela, this is how the caller learns the Seq that
                        // Alterar, Excluir and Recebimento key their writes on.
                        local.Seq = leitor["Seq"].ToString();
                        local.Filial.Codigo = leitor["Filial"].ToString();
                        local.Filial.Nome = leitor["FilialNome"].ToString();
                        // Numeric columns are turned into text and parsed back under the current
                        // culture. Both steps use the same culture, so the value survives the
                        // round trip.
                        local.Numero = decimal.Parse(leitor["Numero"].ToString());
                        local.Parcela = leitor["Parcela"].ToString();
                        local.CodClifor = leitor["Cliente"].ToString();
                        local.CliforNome = leitor["CliforNome"].ToString();
                        local.CodCarteira = leitor["Portador"].ToString();
                        local.CarteiraNome = leitor["CarteiraNome"].ToString();
                        local.CodVendedor = leitor["Vendedor"].ToString();
                        local.VendedorNome = leitor["VendedorNome"].ToString();
                        // The team is read from the row here, but Parametrizar replaces it with
                        // the seller's team on every write.
                        local.Equipe.Codigo = leitor["Equipe"].ToString();
                        local.Equipe.Nome = leitor["EquipeNome"].ToString();
                        local.Especie.Codigo = leitor["Especie"].ToString();
                        local.Especie.Nome = leitor["EspecieNome"].ToString();
                        local.Natureza.Codigo = leitor["Natureza"].ToString();
                        local.Natureza.Nome = leitor["NaturezaNome"].ToString();
                        local.SeqMV = leitor["SeqNota"].ToString();
                        local.MVSerie = leitor["NotaSerie"].ToString();
                        local.MVNumero = decimal.Parse(leitor["NotaNumero"].ToString());
                        local.Situacao = leitor["Situacao"].ToString();
                        local.SituacaoNome = leitor["SituacaoNome"].ToString();
                        local.Motivo = leitor["Motivo"].ToString();
                        local.MotivoNome = leitor["MotivoNome"].ToString();
                        local.Posicao = leitor["Posicao"].ToString();
                        local.PosicaoNome = leitor["PosicaoNome"].ToString();
                        // DattaVenc and Valor hold the values fixed at insert and are loaded into
                        // the *Original fields. DattaProposta and VrProposto are the working due
                        // date and amount, loaded into DataVenc and Valor. Parametrizar maps them
                        // back the same way.
                        local.DataVencOriginal = DateTime.Parse(leitor["DattaVenc"].ToString());
                        local.DataVenc = DateTime.Parse(leitor["DattaProposta"].ToString());
                        // For an unpaid title this sets DataPag to 1900-01-01, not to a default
                        // DateTime.
                        local.DataPag = DateTime.Parse(leitor["DattaPag"].ToString());
                        local.ValorOriginal = decimal.Parse(leitor["Valor"].ToString());
                        local.Valor = decimal.Parse(leitor["VrProposto"].ToString());
                        local.VrPago = decimal.Parse(leitor["VrPago"].ToString());
                        local.VrCancelado = decimal.Parse(leitor["VrCancelado"].ToString());
                        local.VrDesconto = decimal.Parse(leitor["VrDesconto"].ToString());
                        local.VrAcrescimo = decimal.Parse(leitor["VrAcrescimo"].ToString());
                        local.VrVariacao = decimal.Parse(leitor["VrVariacao"].ToString());
                        local.Comissao = decimal.Parse(leitor["Comissao"].ToString());
                        local.NumExterno = leitor["NumExterno"].ToString();
                        local.Documento = leitor["Documento"].ToString();
                        local.DescIncondicional = decimal.Parse(leitor["DescIncond"].ToString());
                        local.TaxaPermanencia = decimal.Parse(leitor["TaxaPermanencia"].ToString());
                        local.DiasPermanencia = decimal.Parse(leitor["DiasPermanencia"].ToString());
                        local.TaxaAdminist = decimal.Parse(leitor["TaxaAdminist"].ToString());
                        local.FlagEmitido = leitor["FlagEmitido"].ToString();
                        local.Tic = leitor["Tic"].ToString();
                        local.Bordero = leitor["Bordero"].ToString();
                        local.Transacao = leitor["Transacao"].ToString();
                        local.TransacaoReneg = leitor["TransacaoReneg"].ToString();
                        local.Padrao = leitor["Padrao"].ToString();
                        local.Texto = leitor["Texto"].ToString();
                        // Autorizacao is loaded here but is not among the columns Alterar updates.
                        // After insert it keeps the value first written.
                        local.Autorizacao = leitor["Autorizacao"].ToString();
                        local.FormaReajuste = leitor["FormaReajuste"].ToString();
                        local.FormaReajusteNome = leitor["FormaReajusteNome"].ToString();
                        // Edicao and Operador are selected but not copied into local. Each write
                        // stamps both afresh.
                        local.DataEmissao = DateTime.Parse(leitor["DattaEmissao"].ToString());
                        local.Indice = leitor["Indice"].ToString();
                        local.VrIndexado = decimal.Parse(leitor["VrIndexado"].ToString());
                        local.VrDespesas = decimal.Parse(leitor["VrDespesas"].ToString());
                        local.FlagIntegracao = leitor["FlagIntegracao"].ToString();
                        // When the stored CCusto is null, the code loaded here is the fallback
                        // maximum. A later Alterar on this object writes that fallback code into
                        // the row, so after read and save the title holds an actual cost centre.
                        local.CCusto.Codigo = leitor["CCusto"].ToString();
                        local.CCusto.Nome = leitor["CCustoNome"].ToString();
                        // The column is aliased percMulta. The reader's name lookup falls back to
                        // a case-insensitive match, so the PercMulta index still finds it.
                        local.PercMulta = decimal.Parse(leitor["PercMulta"].ToString());
                        local.CodigoBarra = leitor["CodigoBarra"].ToString();
                        local.Bandeira = leitor["Bandeira"].ToString(); 
                    }
                    
                    // When nothing matched, local keeps exactly the values the caller passed in.
                    // No field is reset.
                    if (!leu)
                    {
                        // A missing title is reported through the return message, not by an
                        // exception. Callers must check for a non-empty string.
                        mensagem = "Não existe conta a receber " + local.Numero.ToString();
                    }
                }
                catch (Exception excecao)
                {
                    // Any failure here, a parse error included, surfaces as a new Exception. It
                    // carries this prefix and only the original message text.
                    throw new Exception("CReceberDAL - Falha na leitura de C Receber. \n" + excecao.Message);
                }
                finally
                {
                    // The using block also disposes the connection. The explicit Close calls here
                    // only make the release happen before the return.
                    if (leitor != null)
                    {
                        leitor.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Consistir duplicidades no banco de dados
        /// </summary>
        public static string Consistir(String filial, decimal numero, String parcela)
        {
            // The convention is reversed from a plain check. "" means a row with this
            // Filial/Numero/Parcela exists, and a message means none does. Incluir uses "" as
            // "number taken", while Alterar, Excluir and Recebimento use it as "title exists".
            string mensagem = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    // SQL Server ignores trailing spaces when comparing strings with =. An
                    // untrimmed, padded Filial or Parcela from the caller still matches the
                    // trimmed value that Parametrizar stored.
                    comando.CommandText = "select count(*) from CReceber where Filial = @Filial and Numero = @Numero and Parcela = @Parcela ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Filial", filial));
                    comando.Parameters.Add(new SqlParameter("@Numero", numero));
                    comando.Parameters.Add(new SqlParameter("@Parcela", parcela));                    

                    // count(*) comes back as int, so the direct cast holds.
                    int contador = (int)comando.ExecuteScalar();
                    // Only zero is reported. A count of two or more still returns "", the same as
                    // exactly one.
                    if (contador == 0)
                    {
                        mensagem = "Não existe o c receber com este número. ";
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("CReceberDAL - Falha na consistência via número de C Receber. \n" + excecao.Message);
                }
                finally
                {
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return mensagem;
            }
        }


        /// <summary>
        /// Consistir duplicidades no banco de dados
        /// </summary>
        public static string Consistir(String seq)
        {
            // Same reversed convention as the key-based overload. "" means a row with this Seq
            // exists.
            string mensagem = "";
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    // Seq is compared as passed, with no Trim.
                    comando.CommandText = "select count(*) from CReceber where Seq = @Seq ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Seq", seq));

                    int contador = (int)comando.ExecuteScalar();
                    if (contador == 0)
                    {
                        mensagem = "Não existe o título a receber com este seq ";
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("CReceberDAL - Falha na consistência via seq  de C Receber. \n" + excecao.Message);
                }
                finally
                {
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return mensagem;
            }
        }

        /// <summary>
        /// Consistir pagamentos aplicados
        /// </summary>
        public static IList<AdiantamentoTitulo> LerAplicados(Selecao selecao, IList<AdiantamentoTitulo> adiantamentos)
        {
            // The caller's list is emptied first and then refilled. Anything it held is discarded,
            // and the same instance is returned.
            adiantamentos.Clear();
            
            SqlDataReader leitor = null;
                        
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string texto = "";
                    texto += " select distinct  ";
                    // Distinct works on all four selected columns together. Two applications with
                    // the same Seq, transaction, amount and nature collapse into one entry.
                    texto += "   AdiantamentosClientesCar.SeqCReceber as Seq, ";
                    texto += "   AdiantamentosClientesCar.Transacao, ";
                    texto += "   AdiantamentosClientesCar.VrAplicado as Valor, ";
                    // A null advance nature is replaced by the first code in Naturezas, so
                    // CodNatureza is never empty for a returned row.
                    texto += "   coalesce(AdiantamentosClientes.Natureza, (select top 1 Codigo from Naturezas)) as Natureza ";
                    // The advance header is left-joined so that an application row with no header
                    // still appears. CReceber is joined by the comma and the Seq condition in the
                    // where clause.
                    texto += "   from AdiantamentosClientesCar left join AdiantamentosClientes on AdiantamentosClientes.Codigo = AdiantamentosClientesCar.Codigo, CReceber ";
                    // Only settled titles ('L') are considered. A title reopened by Estorno drops
                    // out of this list.
                    texto += "   where CReceber.Situacao = 'L' ";
                    texto += "     and Creceber.Seq = AdiantamentosClientesCar.SeqCReceber ";

                    // Both bounds are formatted as yyyyMMdd and compared against DattaPag
                    // converted to Date, so the whole of both end days is included. For example, 2
                    // to 4 of a month covers every payment time on the 2nd, 3rd and 4th. The
                    // format has no separators, so the comparison does not depend on the server's
                    // date settings.
                    string di = selecao.DataInf.ToString("yyyyMMdd");
                    // Between with the bounds reversed matches nothing. For example, DataInf on
                    // the 10th and DataSup on the 5th returns an empty list, not an error.
                    string df = selecao.DataSup.ToString("yyyyMMdd");
                    texto += "    and convert(Date, CReceber.DattaPag) between '" + di + "' and '" + df + "' ";
                                                            
                    texto += " order by AdiantamentosClientesCar.SeqCReceber, AdiantamentosClientesCar.Transacao ";
                    
                    // The command has no parameters. The only outside values are the two dates,
                    // formatted as digits before they are placed in the text.
                    comando.CommandText = texto;


                    leitor = comando.ExecuteReader();
                    while (leitor.Read())
                    {
                        AdiantamentoTitulo transacao = new AdiantamentoTitulo();
                        transacao.SeqTitulo = leitor["Seq"].ToString();
                        transacao.SeqTransacao = leitor["Transacao"].ToString();
                        // A null VrAplicado reads as an empty string, which decimal.Parse rejects.
                        // The whole read then fails with the wrapped message.
                        transacao.ValorAplicado = decimal.Parse(leitor["Valor"].ToString());
                        transacao.CodNatureza = leitor["Natureza"].ToString();
                        // Every row is tagged with the fixed fact code AAC for the consumer of the
                        // list.
                        transacao.Fato = "AAC";
                        adiantamentos.Add(transacao);
                    }
                }
                catch (Exception excecao)
                {
                    throw new Exception("CReceberDAL - Falha na leitura de c receber aplicados. \n" + excecao.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }

                    if (conexao != null)
                    {
                        conexao.Close();
                    }

                }
                return adiantamentos;
            }
        }

  
        /// <summary>
        /// Incluir um objeto
        /// </summary>
        public static string Incluir(Titulo titulo)
        {
            // Incluir first checks every field through Consistir(Titulo) and throws if anything
            // failed. Only then does it look for a free number, reserve a Seq and insert, all
            // inside one transaction.
            string mensagem = "";
            mensagem = Consistir(titulo);

            if (!mensagem.Equals(""))
            {
                // The exception carries the combined message, so the caller sees every failed
                // check at once, one per line.
                throw new Exception("CReceberDAL - Erros detectados na inclusão de c receber.\n" + mensagem);
            }

            // The number is moved forward in steps of 1,000,000 until Filial/Numero/Parcela is
            // free. Consistir returns "" while the key is taken. For example, if 1234 is taken,
            // the insert tries 1001234, then 2001234. The caller's titulo.Numero is changed in
            // place.
            bool incluiu = true;
            while (incluiu)
            {
                // This check runs before the transaction opens. Two concurrent inserts can
                // therefore both find the same number free.
                if (Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
                {
                    // Each pass asks again with the new number. With 1234 and 1001234 both taken,
                    // the third check runs on 2001234.
                    titulo.Numero = titulo.Numero + 1000000;
                }
                else
                {
                    incluiu = false;
                }
            }
 
            // Every scope in this class uses ReadCommitted. A nested Required scope with a
            // different isolation level would throw when it tries to join, so these options must
            // stay in step. After 60 seconds the transaction is aborted.
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {

                        SqlDataReader leitor = null;

                        try
                        {
                            // Seq is cleared so that the guard below can tell whether the select
                            // produced any row.
                            titulo.Seq = "";
                            // The next Seq is derived from the highest existing Seq that sorts
                            // below '0z', with '000000000001' when the table is empty.
                            // Util.Aproximar turns it into the value that is inserted.
                            comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from CReceber with (updlock, holdlock) where CReceber.Seq < '0z' ";
                            // Opening the connection inside the scope enlists it in the ambient
                            // transaction. If Complete is never reached, the insert below is
                            // rolled back.
                            comando.Connection.Open();
                            // The updlock and holdlock hints keep the range read here locked until
                            // the transaction ends. A second Incluir reaching this select waits
                            // rather than reading the same maximum Seq.
                            leitor = comando.ExecuteReader();

                            while (leitor.Read())
                            {
                                titulo.Seq = leitor["Seq"].ToString();
                            }
                            // The reader must be closed before ExecuteNonQuery runs on this same
                            // connection, because a connection can serve only one open reader at a
                            // time.
                            leitor.Close();

                            // coalesce already returns a value when the table is empty. This guard
                            // covers a reader that yields no row at all.
                            if (titulo.Seq.Equals(""))
                            {
                                titulo.Seq = "000000000001";
                            }

                            // Util.Aproximar receives the highest existing Seq, or the
                            // '000000000001' default, and its result is the Seq written to the row
                            // and left on titulo.
                            titulo.Seq = Util.Aproximar(titulo.Seq);

                            // On insert the proposed value and due date also become the original
                            // ones. Alterar never rewrites Valor or DattaVenc, so these stay as
                            // first recorded.
                            titulo.ValorOriginal = titulo.Valor;
                            // In Ler, DataVenc maps to DattaProposta and DataVencOriginal to
                            // DattaVenc. On insert both columns therefore receive the same date.
                            titulo.DataVencOriginal = titulo.DataVenc;
                            
                            // The round-trip through ToShortDateString drops the time of day, so
                            // only the date part is stored.
                            titulo.DataEmissao = DateTime.Parse(titulo.DataEmissao.ToShortDateString());
                            titulo.DataVenc = DateTime.Parse(titulo.DataVenc.ToShortDateString());
                            titulo.DataVencOriginal = DateTime.Parse(titulo.DataVencOriginal.ToShortDateString());

                            string texto = "";
                            // Every column is written here. Alterar later leaves Empresa, Filial,
                            // Numero, Parcela, Cliente, DattaVenc, Valor, Autorizacao,
                            // FlagIntegracao and Bandeira as inserted.
                            texto += " insert into CReceber ( ";
                            texto += " Seq,  ";
                            texto += " Empresa,  ";
                            texto += " Filial,  ";
                            texto += " Numero,  ";
                            texto += " Parcela,  ";
                            texto += " Cliente,  ";
                            texto += " Portador,  ";
                            texto += " Vendedor,  ";
                            texto += " Equipe,  ";
                            texto += " Especie,  ";
                            texto += " Natureza,  ";
                            texto += " SeqNota, ";
                            texto += " Situacao,  ";
                            texto += " Motivo,  ";
                            texto += " Posicao,  ";
                            texto += " DattaVenc,  ";
                            texto += " DattaPag, ";
                            texto += " Valor,  ";
                            texto += " VrPago, ";
                            texto += " VrCancelado,  ";
                            texto += " VrDesconto,  ";
                            texto += " VrAcrescimo, ";
                            texto += " VrVariacao,  ";
                            texto += " Comissao, ";
                            texto += " NumExterno,  ";
                            texto += " Documento,  ";
                            texto += " DescIncond,  ";
                            texto += " TaxaPermanencia,  ";
                            texto += " DiasPermanencia,  ";
                            texto += " TaxaAdminist,  ";
                            texto += " FlagEmitido,  ";
                            texto += " Tic,  ";
                            texto += " Bordero,  ";
                            texto += " Transacao,  ";
                            texto += " TransacaoReneg,  ";
                            texto += " Padrao,  ";
                            texto += " Texto,  ";
                            texto += " Autorizacao,  ";
                            texto += " Edicao,  ";
                            texto += " Operador,  ";
                            texto += " DattaEmissao,  ";
                            texto += " FormaReajuste,  ";
                            texto += " Indice,  ";
                            texto += " VrIndexado,  ";
                            texto += " DattaProposta,  ";
                            texto += " VrProposto,  ";
                            texto += " VrDespesas,  ";                            
                            texto += " FlagIntegracao, ";
                            texto += " CCusto, ";
                            texto += " PercMulta,  ";
                            texto += " CodigoBarra, ";
                            texto += " Bandeira  ";
                            texto += " ) Values ( ";
                            texto += " @Seq, ";
                            // The company column is always written as '001'.
                            texto += " '001', ";
                            texto += " @Filial,  ";
                            texto += " @Numero,  ";
                            texto += " @Parcela,  ";
                            texto += " @Cliente,  ";
                            texto += " @Portador,  ";
                            texto += " @Vendedor,  ";
                            texto += " @Equipe,  ";
                            texto += " @Especie,  ";
                            texto += " @Natureza,  ";
                            texto += " @SeqNota, ";
                            texto += " @Situacao,  ";
                            texto += " @Motivo,  ";
                            texto += " @Posicao,  ";
                            texto += " @DattaVenc,  ";
                            texto += " @DattaPag, ";
                            texto += " @Valor,  ";
                            texto += " @VrPago, ";
                            texto += " @VrCancelado,  ";
                            texto += " @VrDesconto,  ";
                            texto += " @VrAcrescimo, ";
                            texto += " @VrVariacao,  ";
                            texto += " @Comissao, ";
                            texto += " @NumExterno,  ";
                            texto += " @Documento,  ";
                            texto += " @DescIncond,  ";
                            texto += " @TaxaPermanencia,  ";
                            texto += " @DiasPermanencia,  ";
                            texto += " @TaxaAdminist,  ";
                            texto += " @FlagEmitido,  ";
                            texto += " @Tic,  ";
                            texto += " @Bordero,  ";
                            texto += " @Transacao,  ";
                            texto += " @TransacaoReneg,  ";
                            texto += " @Padrao,  ";
                            texto += " @Texto,  ";
                            texto += " @Autorizacao,  ";
                            // Edicao is stamped with the local clock as yyyyMMddHHmmssff, a
                            // 16-character text such as 2024031514302512 (14:30:25.12). It is
                            // built into the SQL text, not passed as a parameter.
                            texto += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            texto += " @Operador, ";
                            texto += " @DattaEmissao,  ";
                            texto += " @FormaReajuste,  ";
                            texto += " @Indice,  ";
                            texto += " @VrIndexado,  ";
                            texto += " @DattaProposta,  ";
                            texto += " @VrProposto,  ";
                            texto += " @VrDespesas,  ";                            
                            texto += " @FlagIntegracao, ";
                            texto += " @CCusto, ";
                            texto += " @PercMulta,  ";
                            texto += " @CodigoBarra, ";
                            texto += " @Bandeira ";
                            texto += " ) ";
                            
                            // The text is complete before Parametrizar runs, and the parameter
                            // names below must match the @names used in it.
                            comando.CommandText = texto;
                            // Besides binding the parameters, Parametrizar overwrites
                            // titulo.Equipe.Codigo with the seller's team, so the caller's object
                            // changes here too.
                            Parametrizar(comando, titulo);
                            // Parametrizar does not add @Operador, so each caller adds it itself.
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            // A constraint violation or duplicate Seq throws here. The catch wraps
                            // it, and disposing the scope without Complete rolls everything back.
                            comando.ExecuteNonQuery();
                            

                            // The insert log is keyed by Numero, whereas Alterar and Excluir log
                            // by Seq.
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CReceber", titulo.Numero.ToString(), "INCL", titulo.Numero.ToString());

                            // A title created already settled records its full value as paid,
                            // posts it to the configured cash account and goes through
                            // Recebimento. That call reopens its own scope with Required, so it
                            // joins this transaction. A failure there rolls back the insert as
                            // well.
                            if (titulo.Situacao == "L") 
                            {
                                // The insert has already stored whatever VrPago the caller set.
                                // Recebimento then posts the full value and updates the row. For a
                                // title of 250.00, a DEP entry of 250.00 is written, and Alterar
                                // sets VrPago to 250.00 and Motivo to 'P'.
                                titulo.VrPago = titulo.Valor;
                                // DataPag must already be set by the caller. Recebimento uses it
                                // as the cash entry date, and Parametrizar has already stored it
                                // because the status is not 'A'.
                                titulo.Caixa.Codigo = Iniciante.ContaCaixa;
                                Recebimento(titulo);
                            }
                            
                            // Without Complete, disposing the scope rolls back the insert and the
                            // log entry.
                            scope1.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // On failure, the caller's titulo still holds the moved Numero and the
                            // new Seq assigned above, although the row was rolled back.
                            throw new Exception("CReceberDAL - Falha na inclusão. \n" + excecao.Message);
                        }
                        // The only non-exception result is "". All failures surface as exceptions.
                        return "";
                    }
                }
            }
        }


        /// <summary>
        /// Alterar um objeto
        /// </summary>
        public static string Alterar(Titulo titulo)
        {
            // Alterar runs the same full validation as Incluir, then requires the title to exist
            // by its natural key, and finally updates the row whose Seq matches.
            string mensagem = "";

            mensagem = Consistir(titulo);

            if (!mensagem.Equals(""))
            {
                throw new Exception("CReceberDAL - Erros detectados.\n" + mensagem);
            }
            
            // Existence is checked through the natural key, but the update below targets Seq. Both
            // must point at the same row.
            if (!Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
            {
                // The message has no field detail. It is raised when Consistir's count for
                // Filial/Numero/Parcela is zero.
                throw new Exception("CReceberDAL - Não existe o título a receber.");
            }

            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        // Open runs outside the try, so a connection failure escapes unwrapped.
                        // Disposing the scope still rolls back an enclosing transaction.
                        conexao.Open();
                        try
                        {
                            // The time of day is dropped, as on insert.
                            titulo.DataEmissao = DateTime.Parse(titulo.DataEmissao.ToShortDateString());
                            titulo.DataVenc = DateTime.Parse(titulo.DataVenc.ToShortDateString());
                            titulo.DataVencOriginal = DateTime.Parse(titulo.DataVencOriginal.ToShortDateString());


                            string texto = "";
                            // Branch, number, instalment, client, original due date and original
                            // value are not in this list, so an update cannot change them.
                            // Parametrizar still binds them, and SQL Server ignores the unused
                            // ones.
                            texto += " update CReceber set ";
                            texto += " Portador = @Portador,  ";
                            texto += " Vendedor = @Vendedor,  ";
                            texto += " Equipe = @Equipe,  ";
                            texto += " Especie = @Especie,  ";
                            texto += " Natureza = @Natureza,  ";
                            texto += " SeqNota = @SeqNota, ";
                            texto += " Situacao = @Situacao,  ";
                            texto += " Motivo = @Motivo,  ";
                            texto += " Posicao = @Posicao,  ";
                            texto += " DattaPag = @DattaPag, ";
                            texto += " VrPago = @VrPago, ";
                            texto += " VrCancelado = @VrCancelado,  ";
                            texto += " VrDesconto = @VrDesconto,  ";
                            texto += " VrAcrescimo = @VrAcrescimo, ";
                            texto += " VrVariacao = @VrVariacao,  ";
                            texto += " Comissao = @Comissao, ";
                            texto += " NumExterno = @NumExterno,  ";
                            texto += " Documento = @Documento,  ";
                            texto += " DescIncond = @DescIncond,  ";
                            texto += " TaxaPermanencia = @TaxaPermanencia,  ";
                            texto += " DiasPermanencia = @DiasPermanencia,  ";
                            texto += " TaxaAdminist = @TaxaAdminist,  ";
                            texto += " FlagEmitido = @FlagEmitido,  ";
                            texto += " Tic = @Tic,  ";
                            texto += " Bordero = @Bordero,  ";
                            texto += " Transacao = @Transacao,  ";
                            texto += " TransacaoReneg = @TransacaoReneg,  ";
                            texto += " Padrao = @Padrao,  ";
                            texto += " Texto = @Texto,  ";
                            texto += " DattaEmissao = @DattaEmissao,  ";
                            texto += " FormaReajuste = @FormaReajuste,  ";
                            texto += " Indice = @Indice,  ";
                            texto += " VrIndexado = @VrIndexado,  ";
                            texto += " DattaProposta = @DattaProposta,  ";
                            texto += " VrProposto = @VrProposto,  ";
                            texto += " VrDespesas = @VrDespesas,  ";
                            texto += " CCusto = @CCusto, ";
                            texto += " PercMulta = @PercMulta,  ";
                            texto += " CodigoBarra = @CodigoBarra, ";
                            // Edicao is re-stamped on every change with the same 16-digit local
                            // timestamp format as the insert.
                            texto += "  Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            texto += "  Operador = @Operador ";
                            // When Seq matches no row, the update affects nothing and no error is
                            // raised.
                            texto += " where Seq = @Seq ";

                            comando.CommandText = texto;
                            // Parametrizar reads the seller again and rewrites Equipe, so a
                            // title's team follows its seller on every update.
                            Parametrizar(comando, titulo);
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                            comando.ExecuteNonQuery();

                            // The log entry is written within the same transaction, after the
                            // update.
                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CReceber", titulo.Seq, "ALTE", titulo.Seq);                            
                                                        
                            // When Alterar runs inside Recebimento, Complete here is only a vote.
                            // Nothing is committed until the outermost scope completes, and if
                            // that scope does not complete, this update is rolled back too.
                            scope1.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("CReceberDAL - Falha na alteração de c receber. \n" + excecao.Message);
                        }
                        // Always "" on success. Recebimento treats any other value as failure.
                        return mensagem;
                    }
                }
            }
        }


        /// <summary>
        /// Excluir um objeto
        /// </summary>
        public static string Excluir(Titulo local)
        {
            // Excluir needs both keys on local: Filial/Numero/Parcela for the existence check and
            // Seq for the delete. Both must identify the same row, which Ler guarantees when it
            // was used to load local.
            string mensagem = "";

            // The check does not look at Situacao, so an open or settled title passes alike.
            if (!Consistir(local.Filial.Codigo, local.Numero, local.Parcela).Equals(""))
            {
                throw new Exception("CReceberDAL - Não existe o c receber.");
            }

            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            // The delete and its log entry commit together or not at all.
            using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            // If Seq matches no row, nothing is deleted, yet the log entry is
                            // still written and the scope completes.
                            comando.CommandText = " delete from CReceber where Seq = @Seq ";
                            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));

                            comando.ExecuteNonQuery();

                            Persistencia.Cadastro.LogDAL.Incluir(Comum.CodOperador, "CReceber", local.Seq, "EXCL", local.Seq); 

                            scope1.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("CReceberDAL - Falha na exclusão de c receber. \n" + excecao.Message);
                        }
                        // On success this is always "", since mensagem is never reassigned.
                        return mensagem;
                    }
                }
            }
        }
   

        /// <summary>
        /// Baixa o título
        /// </summary>
        public static string Recebimento(Titulo titulo)
        {
            // Receipt: a DEP cash entry for titulo.VrPago, followed by the title becoming 'L' with
            // reason 'P'.
            return Recebimento(titulo, "REC");
        }


        /// <summary>
        /// Estorna o título
        /// </summary>
        public static string Estorno(Titulo titulo)
        {
            // Reversal: a SAQ cash entry for the amount previously paid, followed by the title
            // reopening as 'A' with its payment amounts zeroed.
            return Recebimento(titulo, "EST");
        }


        /// <summary>
        /// Executa o recebimento ou o estorno do título
        /// </summary>
        public static string Recebimento(Titulo titulo, string operacao)
        {
            // Validation runs against the title as the caller passed it. For a reversal, the
            // status checked is still the settled one.
            string mensagem = Consistir(titulo);
            if (!mensagem.Equals(""))
            {
                throw new Exception(mensagem);
            }

            if (!Consistir(titulo.Filial.Codigo, titulo.Numero, titulo.Parcela).Equals(""))
            {
                throw new Exception("Não existe o título a receber.");
            }

            // The operation is checked only after the database checks. An invalid code still costs
            // two rounds of validation queries.
            if (!operacao.Equals("REC") && !operacao.Equals("EST"))
            {
                throw new Exception("Operação inválido. Diferente de REC para recebimento ou EST para estorno.");
            }

            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            // Opened with Required, this scope joins the caller's transaction when called from
            // Incluir and starts its own otherwise.
            using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {

                            // CRIAR UM LANCAMENTO DE CAIXA
                            CaixaLancamento lancamento = new CaixaLancamento();

                            // The cash entry takes its date from DataPag and its account from
                            // titulo.Caixa. Callers must fill both before calling.
                            lancamento.Data = titulo.DataPag;
                            lancamento.Caixa.Codigo = titulo.Caixa.Codigo;

                            // The cash entry takes its kind and nature from the title, not from
                            // the cash account.
                            lancamento.CodEspecie = titulo.Especie.Codigo;
                            lancamento.CodNatureza = titulo.Natureza.Codigo;

                            // Ler fills the cash account object in place. Its returned message is
                            // not looked at.
                            CaixaDAL.Ler(lancamento.Caixa);

                            // The amount is taken before the EST branch zeroes VrPago. The
                            // withdrawal therefore carries the amount previously paid, e.g. a
                            // 150.00 receipt is reversed by a 150.00 withdrawal.
                            lancamento.Valor = titulo.VrPago;
                            // The entry is linked to the title by Seq, so titulo.Seq must already
                            // be set, as after Ler or Incluir.
                            lancamento.SeqCReceber = titulo.Seq;
                            // Parcela is appended untrimmed. For Filial "01", Numero 1234 and
                            // Parcela "A", the text is "Recebimento 01/1234/A". Both branches
                            // below set the text again.
                            lancamento.Historico = "Recebimento " + titulo.Filial.Codigo.Trim() + "/" + titulo.Numero.ToString().Trim() + "/" + titulo.Parcela;

                            // The status changes below are made on the caller's object before
                            // anything is written. If a later step throws, the database is rolled
                            // back but titulo keeps the new status and amounts.
                            if (operacao.Equals("REC"))
                            {
                                lancamento.Fato = "DEP";
                                lancamento.Historico = "Recebimento " + titulo.Filial.Codigo.Trim() + "/" + titulo.Numero.ToString().Trim() + "/" + titulo.Parcela;
                                titulo.Situacao = "L";
                                // 'L' and 'P' are the codes that Ler names "Liquidado" and "Pago".
                                titulo.Motivo = "P";                                
                            }
                            else
                            {
                                lancamento.Fato = "SAQ";
                                lancamento.Historico = "Estorno de Recebimento " + titulo.Filial.Codigo.Trim() + "/" + titulo.Numero.ToString().Trim() + "/" + titulo.Parcela;
                                // Reopening to 'A' makes Parametrizar send DattaPag as null. The
                                // payment date is cleared in the database as well.
                                titulo.Situacao = "A";
                                titulo.Motivo = "A";
                                // Zeroed only after lancamento.Valor was taken above. Alterar then
                                // writes these zeros to VrPago, VrAcrescimo and VrDesconto.
                                titulo.VrPago = decimal.Zero;
                                titulo.VrAcrescimo = decimal.Zero;
                                titulo.VrDesconto = decimal.Zero;

                            }

                            // An entry is considered written only when the call returns "".
                            // Anything else aborts before the title is touched.
                            mensagem = CaixaLancamentoDAL.Incluir(lancamento);
                            // The cash entry must be accepted before the title is touched. Its
                            // failure message is replaced here by a generic one.
                            if (!mensagem.Equals(""))
                            {
                                throw new Exception("CReceberDAL - Falha na gravação de lançamento no recebimento de c receber.");
                            }

                            // Alterar opens a Required scope and joins this one. The cash entry
                            // and the title update commit together.
                            mensagem = Alterar(titulo);
                            // Alterar validates the title again with its new status and amounts. A
                            // validation failure arrives as an exception and is caught below.
                            if (!mensagem.Equals(""))
                            {
                                throw new Exception("CReceberDAL - Falha na atualização no recebimento de c receber.");
                            }
                            
                            scope1.Complete();
                        }
                        catch (Exception excecao)
                        {
                            // Messages from nested calls accumulate one prefix per level. A failed
                            // update inside a receipt reads "CReceberDAL - Falha no recebimento de
                            // c receber." followed by Alterar's own "Falha na alteração" text.
                            throw new Exception("CReceberDAL - Falha no recebimento de c receber. \n" + excecao.Message);
                        }
                        return mensagem;
                    }
                }
            }
        }


        /// <summary>
        /// Recebimento
        /// </summary>
        public static string Recebimento(CaixaLancamento lan)
        {
            // Only the cash entry is validated up front. Each title is validated later, when
            // Alterar runs on it inside the loop.
            string mensagem = CaixaLancamentoDAL.Consistir(lan);
            if (!mensagem.Equals(""))
            {
                throw new Exception(mensagem);
            }

              TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = IsolationLevel.ReadCommitted;
            to.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, to))
            {
                using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            // The entry is inserted first. A failure on any title afterwards rolls
                            // back the entry and every title already updated in this loop.
                            mensagem = CaixaLancamentoDAL.Incluir(lan);
                            if (!mensagem.Equals(""))
                            {
                                throw new Exception(mensagem);
                            }

                            // lan.Titulos must not be null. An empty list posts only the cash
                            // entry.
                            foreach(Titulo titulo in lan.Titulos)
                            {
                                // ATUALIZAR O TÍTULO
                                if (lan.Fato.Equals("DEP"))
                                {
                                    titulo.Situacao = "L";
                                }

                                // A Fato other than DEP or SAQ leaves each status unchanged, but
                                // the titles are still saved through Alterar.
                                if (lan.Fato.Equals("SAQ"))
                                {
                                    titulo.Situacao = "A";
                                }

                                // Each title here is written through Alterar, inside
                                // this same transaction.
                                mensagem = Alterar(titulo);
                                if (!mensagem.Equals(""))
                                {
                                    throw new Exception(mensagem);
                                }
                            }
                            
                            scope1.Complete();
                        }
                        catch (Exception excecao)
                        {
                            throw new Exception("CPagarDAL - Falha no pagamento via lançamento de caixa de c pagar. \n" + excecao.Message);
                        }
                        return mensagem;
                    }
                }
            }
        }


        /// <summary>
        /// Consistir uma classe
        /// </summary>
        public static string Consistir(Titulo local)
        {
            // Each validator returns "" or one line ending in a newline, and the lines are
            // concatenated in the order called. ConsistirPadrao, ConsistirBordero,
            // ConsistirTransacao, ConsistirTicInterno, ConsistirSeqMV and ConsistirCaixa are not
            // part of this sequence, so those fields are not checked here.
            string mensagem = "";

            try
            {
                // The branch code is passed untrimmed, exactly as held on the title.
                mensagem += ConsistirFilial(local.Filial.Codigo);
                mensagem += ConsistirNumero(local.Numero.ToString());
                mensagem += ConsistirParcela(local.Parcela);
                // The date checked is the working due date loaded from DattaProposta. The original
                // due date is not checked.
                mensagem += ConsistirDataVenc(local.DataVenc.ToString());
                // The value checked is the working value loaded from VrProposto. ValorOriginal is
                // not checked.
                mensagem += ConsistirValor(local.Valor.ToString());
                // The client, account, nature, seller, kind and cost-centre checks each query the
                // database through their own DAL.
                mensagem += ConsistirClifor(local.CodClifor);
                mensagem += ConsistirCarteira(local.CodCarteira);
                mensagem += ConsistirNatureza(local.Natureza.Codigo);
                mensagem += ConsistirVendedor(local.CodVendedor);
                mensagem += ConsistirEspecie(local.Especie.Codigo);
                mensagem += ConsistirCCusto(local.CCusto.Codigo);
                mensagem += ConsistirPosicao(local.Posicao);
                mensagem += ConsistirTaxaPermanencia(local.TaxaPermanencia.ToString());
                mensagem += ConsistirDiasPermanencia(local.DiasPermanencia.ToString());
                mensagem += ConsistirTaxaAdministrativa(local.TaxaAdminist.ToString());
                mensagem += ConsistirDescontoIncond(local.DescIncondicional.ToString());
                mensagem += ConsistirVarFinanceira(local.VrVariacao.ToString());
                mensagem += ConsistirComissao(local.Comissao.ToString());
                mensagem += ConsistirMultaAtraso(local.PercMulta.ToString());
                mensagem += ConsistirDataEmissao(local.DataEmissao.ToString());
                mensagem += ConsistirDocumento(local.Documento);
                mensagem += ConsistirTexto(local.Texto);
                mensagem += ConsistirNumExterno(local.NumExterno);
                mensagem += ConsistirCodigoBarra(local.CodigoBarra);
                mensagem += ConsistirTic(local.Tic);

                // The heading is added only when at least one check failed, so "" still means
                // valid.
                if (!mensagem.Equals(""))
                    mensagem = "CReceberDAL - Consistência geral do financeiro\n" + mensagem; 
            }
            catch (Exception excecao)
            {
                // Failures come mainly from the database-backed lookups above. The field checks
                // themselves report through text, not exceptions.
                throw new Exception("CReceberDAL - Falha na consistência de c receber. \n" + excecao.Message);
            }
            return mensagem;
        }


        /// <summary>
        /// FilialDAL.Consistir follows the same "" means "exists" convention, so any text marks the
        /// branch as invalid.
        /// </summary>
        public static string ConsistirFilial(string x)
        {
            string mensagem = "";
            if (!FilialDAL.Consistir(x).Equals(""))
            {
                mensagem = "Filial inválida. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirNumero(string x)
        {
            // Only whether Util's reply is empty counts. Its own text is dropped and replaced by
            // this field-specific line, and the other validators below follow the same pattern.
            string mensagem = "";
            // The number arrives as the text produced by decimal.ToString in Consistir(Titulo).
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999999).Equals(""))
                mensagem = "Número inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirParcela(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 3).Equals(""))
                mensagem = "Parcela inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirDataVenc(string x)
        {
            string mensagem = "";
            // The due date arrives as DateTime.ToString text under the current culture, so Util
            // must parse it under the same culture.
            if (!Util.ConsistirData(x, 7200, 7200).Equals(""))
                mensagem = "Data de vencimento inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirValor(string x)
        {
            string mensagem = "";
            // The lower bound of 0.01 makes a zero or negative value invalid.
            if (!Util.ConsistirNum(x, 2, (decimal)0.01, 999999999).Equals(""))
                mensagem = "Valor inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirClifor(string x)
        {
            string mensagem = "";
            // Any non-empty reply from CliforDAL.Consistir marks the client invalid. The line
            // echoes the code as given.
            if (!CliforDAL.Consistir(x).Equals(""))
            {
                mensagem = "Clifor inválido. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirCarteira(string x)
        {
            string mensagem = "";
            // The title's Portador code is checked through the carteira lookup.
            if (!CarteiraDAL.Consistir(x).Equals(""))
            {
                mensagem = "Carteira inválida. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirNatureza(string x)
        {
            string mensagem = "";
            if (!NaturezaDAL.Consistir(x).Equals(""))
            {
                mensagem = "Natureza inválida. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirVendedor(string x)
        {
            string mensagem = "";
            // Seller validity also matters for Parametrizar, which reads this seller to set the
            // title's team.
            if (!VendedorDAL.Consistir(x).Equals(""))
            {
                mensagem = "Vendedor inválido. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirEspecie(string x)
        {
            string mensagem = "";
            if (!EspecieDAL.Consistir(x).Equals(""))
            {
                mensagem = "Espécie inválida. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirCCusto(string x)
        {
            string mensagem = "";
            // A CCusto loaded by Ler from the maximum-code fallback exists in CCustos, so it
            // passes this check.
            if (!CCustoDAL.Consistir(x).Equals(""))
            {
                mensagem = "C de Custo inválido. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirPosicao(string x)
        {
            string mensagem = "";
            // The accepted codes come from Titulo.PosicoesValidas, not from the five codes that
            // Ler names.
            if (!Util.ConsistirFaixa(x, Titulo.PosicoesValidas).Equals(""))
                mensagem = "Posição inválida.  " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTaxaPermanencia(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirNum(x, 4, 0, 9999999).Equals(""))
                mensagem = "Taxa de permanência inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirDiasPermanencia(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirNum(x, 0, 0, 999).Equals(""))
                mensagem = "Dias de permanência inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTaxaAdministrativa(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirNum(x, 2, 0, 999).Equals(""))
                mensagem = "Taxa administrativa inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirDescontoIncond(string x)
        {
            string mensagem = "";
            // The unconditional discount is capped at 100.
            if (!Util.ConsistirNum(x, 2, 0, 100).Equals(""))
                mensagem = "Desconto incondicional inválid0. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirVarFinanceira(string x)
        {
            string mensagem = "";
            // Financial variation is the one amount allowed to be negative.
            if (!Util.ConsistirNum(x, 2, (decimal)-9999999.0, 9999999).Equals(""))
                mensagem = "Variação financeira inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirMultaAtraso(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirNum(x, 2, 0, 999).Equals(""))
                mensagem = "Multa por atraso inválida. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTexto(string x)
        {
            string mensagem = "";
            // Unlike most validators here, the message echoes the trimmed text.
            if (!Util.ConsistirAlfaBranco(x, 60).Equals(""))
                mensagem = "Texto inválido. " + x.Trim() + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirDataEmissao(string x)
        {
            string mensagem = "";
            // A blank date skips the range check. A DateTime converted to text is never blank, so
            // in practice the check always runs.
            if (!x.Trim().Equals(""))
            {
                // Emission and due dates are checked with different arguments to
                // Util.ConsistirData, so the two ranges need not match.
                if (!Util.ConsistirData(x, 72000, 1).Equals(""))
                    mensagem = "Data de emissão inválida. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirDocumento(string x)
        {
            string mensagem = "";
            // The message echoes the document trimmed, as ConsistirTexto does.
            if (!Util.ConsistirAlfaBranco(x, 18).Equals(""))
                mensagem = "Documento inválido. " + x.Trim() + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTic(string x)
        {
            string mensagem = ""; 
            if (!Util.ConsistirAlfaBranco(x, 2).Equals(""))
                mensagem = "Tic inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTicInterno(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                mensagem = "Tic interno inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirTransacao(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 12).Equals(""))
                mensagem = "Transação inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        /// <summary>
        /// Only X or Y are accepted, matching the 'X' default that Ler applies to Padrao.
        /// </summary>
        public static string ConsistirPadrao(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirFaixa(x, "X|Y").Equals(""))
                mensagem = "Padrão inválido.  " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirComissao(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirNum(x, 2, 0, 9999999).Equals(""))
                mensagem = "Valor da comissão inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirBordero(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 18).Equals(""))
                mensagem = "Borderô inválido. " + x + Environment.NewLine;

            return mensagem;

        }


        public static string ConsistirSeqMV(string x)
        {
            string mensagem = "";
            // A blank SeqMV is valid because the title is not tied to any movement. Parametrizar
            // sends it as null.
            if(!x.Trim().Equals(""))
            {
                // Validity is decided by MVDAL.Consistir: any non-empty reply marks the reference
                // invalid.
                if (!Persistencia.Cadastro.MVDAL.Consistir(x).Equals(""))
                    mensagem = "Seq da movimentação inválido. " + x + Environment.NewLine;
            }
            return mensagem;
        }


        public static string ConsistirCodigoBarra(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 60).Equals(""))
                mensagem = "Código de barra inválido. " + x + Environment.NewLine;
            return mensagem;
        }


        public static string ConsistirNumExterno(string x)
        {
            string mensagem = "";
            if (!Util.ConsistirAlfaBranco(x, 18).Equals(""))
                mensagem = "Número externo inválido. " + x + Environment.NewLine;

            return mensagem;
        }


        public static string ConsistirCaixa(String x)
        {
            string mensagem = "";

            // CaixaDAL.Ler returns "" when the account is found, so any text marks the account as
            // invalid.
            if (!CaixaDAL.Ler(x).Equals(""))
            {
                mensagem = "Caixa inválido. " + x + Environment.NewLine;
            }

            return mensagem;
        }


        /// <summary>
        /// Devolve o código posterior ao maior
        /// </summary>
        public static decimal GetProximo(String codFilial)
        {
            // The next number is one above the highest below 1,000,000 for the branch. Numbers
            // that Incluir moved up in 1,000,000 steps are at or above this bound, so they do not
            // advance the sequence.
            decimal codigo = 0;

            SqlDataReader leitor = null;

            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();

                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string texto = "";
                    texto += " select coalesce(max(Numero), 0) ";
                    texto += "   from CReceber ";
                    texto += "  where Filial = @Filial ";
                    // For example, with numbers 1, 2, 57 and 1000057 on file for the branch, the
                    // maximum seen is 57 and 58 is returned.
                    texto += "    and Numero < 1000000 ";
                    comando.CommandText = texto;
                    // The branch code is trimmed, as Parametrizar stores it.
                    comando.Parameters.Add(new SqlParameter("@Filial", codFilial.Trim()));

                    // When the branch has no number below 1,000,000, coalesce yields 0, so the
                    // first number returned is 1.
                    codigo = (decimal)comando.ExecuteScalar();
                    // No lock or transaction is held. Two callers can receive the same number, and
                    // Incluir's loop then moves the second one up by 1,000,000, e.g. 58 becomes
                    // 1000058.
                    codigo++;
                }
                catch (Exception excecao)
                {
                    throw new Exception("CReceberDAL - Falha na busca de próximo número. \n" + excecao.Message);
                }
                finally
                {
                    if (leitor != null)
                    {
                        leitor.Close();
                    }

                    if (conexao != null)
                    {
                        conexao.Close();
                    }

                }
                // The number is only proposed. Nothing is reserved until Incluir inserts it.
                return codigo;
            }
        }


        /// <summary>
        /// Parametriza o comando para uso de objeto
        /// </summary>
        private static void Parametrizar(SqlCommand comando, Titulo local)
        {
            // Equipe is always replaced by the seller's team as read from VendedorDAL. Any team
            // set on the title by the caller is overwritten.
            Vendedor vendedor = new Vendedor();
            vendedor.Codigo = local.CodVendedor;
            // The seller is read on every insert and update. The team stored is whatever CodEquipe
            // VendedorDAL.Ler leaves on the object.
            VendedorDAL.Ler(vendedor);
            local.Equipe.Codigo = vendedor.CodEquipe;
           
            // Every string field bound below is trimmed, so none of them may be null. A null field
            // raises NullReferenceException before any SQL runs.
            comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
            comando.Parameters.Add(new SqlParameter("@Filial", local.Filial.Codigo.Trim()));
            // After Incluir's search loop this is the moved number, not necessarily the one the
            // caller first set.
            comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));           
            comando.Parameters.Add(new SqlParameter("@Cliente", local.CodClifor.Trim()));            
            comando.Parameters.Add(new SqlParameter("@Portador", local.CodCarteira.Trim()));
            comando.Parameters.Add(new SqlParameter("@Vendedor", local.CodVendedor.Trim()));
            comando.Parameters.Add(new SqlParameter("@Equipe", local.Equipe.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Especie", local.Especie.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Natureza", local.Natureza.Codigo.Trim()));

            // A pending title ('A') stores a null payment date. Any other status stores DataPag as
            // given.
            if (local.Situacao.Trim().Equals("A"))
            {
                comando.Parameters.Add(new SqlParameter("@DattaPag", DBNull.Value));
            }
            else
            {
                // DataPag is bound as a DateTime, which SqlParameter maps to SQL datetime. A
                // default DateTime lies outside that type's range, so a non-open title must carry
                // a real payment date.
                comando.Parameters.Add(new SqlParameter("@DattaPag", local.DataPag));
            }

            comando.Parameters.Add(new SqlParameter("@Situacao", local.Situacao.Trim()));
            comando.Parameters.Add(new SqlParameter("@Motivo", local.Motivo.Trim()));
            comando.Parameters.Add(new SqlParameter("@Posicao", local.Posicao.Trim()));
            // DattaVenc and Valor receive the original fields, while DattaProposta and VrProposto
            // receive the working DataVenc and Valor. This mirrors the mapping in Ler.
            comando.Parameters.Add(new SqlParameter("@DattaVenc", local.DataVencOriginal));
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
            comando.Parameters.Add(new SqlParameter("@Autorizacao", local.Autorizacao.Trim()));
            // The write methods strip the time of day before calling here, so only the date part
            // is stored.
            comando.Parameters.Add(new SqlParameter("@DattaEmissao", local.DataEmissao));
            comando.Parameters.Add(new SqlParameter("@FormaReajuste", local.FormaReajuste.Trim()));
            comando.Parameters.Add(new SqlParameter("@Indice", local.Indice.Trim()));
            comando.Parameters.Add(new SqlParameter("@VrIndexado", local.VrIndexado));
            comando.Parameters.Add(new SqlParameter("@DattaProposta", local.DataVenc));
            comando.Parameters.Add(new SqlParameter("@VrProposto", local.Valor));
            comando.Parameters.Add(new SqlParameter("@VrDespesas", local.VrDespesas));
            // The cost centre is stored trimmed, matching the trimmed codes compared by the
            // lookups.
            comando.Parameters.Add(new SqlParameter("@CCusto", local.CCusto.Codigo.Trim()));
            comando.Parameters.Add(new SqlParameter("@FlagIntegracao", local.FlagIntegracao.Trim()));
            comando.Parameters.Add(new SqlParameter("@PercMulta", local.PercMulta));
            comando.Parameters.Add(new SqlParameter("@CodigoBarra", local.CodigoBarra.Trim()));
            // Bandeira is always written as empty, whatever the title holds.
            comando.Parameters.Add(new SqlParameter("@Bandeira", ""));

            
            // An empty movement reference is stored as null, not as a blank string.
            if (local.SeqMV.Trim().Equals(""))
            {
                comando.Parameters.Add(new SqlParameter("@SeqNota", DBNull.Value));
            }
            else 
            {
                comando.Parameters.Add(new SqlParameter("@SeqNota", local.SeqMV.Trim()));
            }
        }
        #endregion
    }
}
