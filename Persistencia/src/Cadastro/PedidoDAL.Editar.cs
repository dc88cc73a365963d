/*
 * Saves a sales order and all its dependent rows to SQL Server in one transaction, either
 * inserting a new order ("INCL") or rewriting an existing one ("ALTE"). Editar first validates
 * through Consistir, then opens a TransactionScope with one connection and one command. It writes
 * the header, then walks fixed sections in order: client, internal, transfer, deductions,
 * expenses, item updates, item inserts and installments. On alteration most child tables are
 * emptied for the order's Seq and refilled from the in-memory pedido, while items are updated or
 * inserted one by one. Every failure is rethrown as a wrapped Exception, so the scope is not
 * completed and all writes roll back.
 */
using System;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Servico;
using System.Transactions;
using Modelo;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        /// <summary>
        /// Writes pedido according to pedido.Operacao and returns "" on success; it never returns a
        /// non-empty string, because validation errors and database failures are all thrown. It
        /// changes pedido along the way: on inclusion it assigns Codigo and Seq, gives new items
        /// their Seq and Item, and trims times and decimals on many fields, so the caller's object
        /// holds the stored values afterwards. Itens, Deducoes, Despesas and Parcelas are iterated
        /// unconditionally, so they must be non-null even when empty, and pedido.Filial is read for
        /// the log on both paths.
        /// </summary>
        public static string Editar(Modelo.Cadastro.Pedido pedido)
        {
            // Holds the text returned by Consistir; an empty string means the order passed
            // validation and the save may go on.
            string strRetorno = "";

            // This outer try catches everything below, including the validation exception, and
            // adds one more "Falha na edição" prefix. A caller therefore sees a chain of messages
            // such as edição, then inclusão de pedido, then the failing section; only the message
            // text is carried forward, not the inner exception objects.
            try
            {
                // Validation runs before any connection is opened, so a rejected order costs no
                // database work and leaves nothing to roll back.
                strRetorno = Consistir(pedido);
                if (!strRetorno.Equals(""))
                {
                    // The validation text travels to the caller inside this exception's message,
                    // wrapped once more by the outer catch, rather than through the string return
                    // value.
                    throw new Exception("PedidoDAL - Erros detectados. \n" + strRetorno);
                }

                // ReadCommitted with a 60-second limit; if the whole save, including every item
                // and installment, takes longer, the transaction is aborted and none of its writes
                // are kept.
                TransactionOptions txOptions = new TransactionOptions();
                txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                txOptions.Timeout = TimeSpan.FromSeconds(60);

                // Required joins an ambient transaction if the caller already has one, otherwise
                // it starts a new one. Leaving this using block on any exception disposes the
                // scope without completion, which rolls back every delete, insert and update made
                // below.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // One connection and one command serve every section; CommandText is replaced
                    // before each statement and Parameters is cleared wherever the next statement
                    // needs a different set of names, so no stale parameter reaches it.
                    using (SqlConnection oConexao = new SqlConnection(Parametro.Conexao))
                    using (SqlCommand cmd = oConexao.CreateCommand())
                    {
                        // Opening the connection inside the TransactionScope enlists it in the
                        // ambient transaction, so the locks taken by the MAX(Seq) reads below are
                        // held until the scope ends.
                        oConexao.Open();
                        // A single reader variable is reused for the Seq and promoter queries, and
                        // each reader is closed right after its rows are read, since SqlClient
                        // refuses another command on a connection with an open reader unless
                        // multiple active result sets are enabled.
                        SqlDataReader rdr = null;

                        try
                        {
                            // Shared text buffer; each section resets it to "" and appends its
                            // statement piece by piece.
                            string strSQL = "";
                            // Counter used only by the inclusion pass to number new items that
                            // arrive with Item 0; it is set to 0 right before that pass.
                            int NL;

                            //inclusão
                            if (pedido.Operacao.Equals("INCL"))
                            {
                                // Any failure while creating the header, including the Seq lookup,
                                // is rethrown with the "cabeçalho" prefix and then wrapped again
                                // by the enclosing catches.
                                try
                                {
                                    // GetProximo supplies the order's Codigo from Fato and the
                                    // branch code; it is a separate value from Seq, which is
                                    // assigned just below and is what every child row references.
                                    pedido.Codigo = GetProximo(pedido.Fato, pedido.Filial.Codigo, "");
                                    // Cleared so the check after the query can tell whether a row
                                    // was actually read.
                                    pedido.Seq = "";

                                    // Reads the largest existing Seq that sorts below '0z' in
                                    // string comparison, or '000000000001' when there is none.
                                    // updlock with holdlock keeps that range locked until the
                                    // transaction ends, so a second save running the same query
                                    // waits instead of reading the same maximum and producing the
                                    // same key.
                                    cmd.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqPedido from Pedidos with (updlock, holdlock) where Pedidos.Seq < '0z' ";
                                    rdr = cmd.ExecuteReader();
                                    // The aggregate yields a single row, so after this loop Seq
                                    // holds either that maximum or the coalesce default.
                                    while (rdr.Read())
                                    { pedido.Seq = rdr["SeqPedido"].ToString(); }
                                    rdr.Close();
                                    if (pedido.Seq.Equals(""))
                                    { pedido.Seq = "000000000001"; }
                                    // Util.Aproximar turns the value read into the Seq stored for
                                    // the new order; the item inclusion pass uses the same call
                                    // for item keys.
                                    pedido.Seq = Util.Aproximar(pedido.Seq);

                                    // Round-tripping through ToShortDateString and Parse keeps
                                    // only the calendar date, with the time at midnight; both
                                    // steps use the current culture, so the string parses back.
                                    // Inclusion trims LiberacaoData as well, which the alteration
                                    // path does not.
                                    pedido.DataPedido = DateTime.Parse(pedido.DataPedido.ToShortDateString());
                                    pedido.DataPrevEntrega = DateTime.Parse(pedido.DataPrevEntrega.ToShortDateString());
                                    pedido.LiberacaoData = DateTime.Parse(pedido.LiberacaoData.ToShortDateString());

                                    // Cuts Valor to two decimal places without rounding: 10.999
                                    // becomes 1099.9, truncated to 1099, then 10.99. Truncation
                                    // moves toward zero, so -10.999 becomes -10.99.
                                    pedido.Valor = decimal.Truncate((pedido.Valor * 100)) / 100;

                                    strSQL = "";
                                    // The column list and the values list are positional and must
                                    // stay in the same order when fields are added; Empresa is the
                                    // literal '001', DattaUltEntrega starts as null and Edicao is
                                    // a literal timestamp, so those three have no parameters.
                                    strSQL = strSQL + " insert into Pedidos ( ";
                                    strSQL = strSQL + " Pedidos.Seq, ";
                                    strSQL = strSQL + " Pedidos.Empresa, ";
                                    strSQL = strSQL + " Pedidos.Fato, ";
                                    strSQL = strSQL + " Pedidos.Filial, ";
                                    strSQL = strSQL + " Pedidos.Codigo, ";
                                    strSQL = strSQL + " Pedidos.Tipo, ";
                                    strSQL = strSQL + " Pedidos.FormaNegociacao, ";
                                    strSQL = strSQL + " Pedidos.Datta, ";
                                    strSQL = strSQL + " Pedidos.DattaPrevEntrega, ";
                                    strSQL = strSQL + " Pedidos.DattaUltEntrega, ";
                                    strSQL = strSQL + " Pedidos.Estatus, ";
                                    strSQL = strSQL + " Pedidos.PercEntrega, ";
                                    strSQL = strSQL + " Pedidos.CPG, ";
                                    strSQL = strSQL + " Pedidos.Transportadora, ";
                                    strSQL = strSQL + " Pedidos.Texto, ";
                                    strSQL = strSQL + " Pedidos.Valor, ";
                                    strSQL = strSQL + " Pedidos.Liberacao, ";
                                    strSQL = strSQL + " Pedidos.LiberacaoOperador, ";
                                    strSQL = strSQL + " Pedidos.LiberacaoDatta, ";
                                    strSQL = strSQL + " Pedidos.CFOP, ";
                                    strSQL = strSQL + " Pedidos.CFOPDescricao, ";
                                    strSQL = strSQL + " Pedidos.Destinacao, ";
                                    strSQL = strSQL + " Pedidos.Natureza, ";
                                    strSQL = strSQL + " Pedidos.DescontoValor, ";
                                    strSQL = strSQL + " Pedidos.DescontoPerc, ";
                                    strSQL = strSQL + " Pedidos.DescontoCalc, ";
                                    strSQL = strSQL + " Pedidos.Deducoes, ";
                                    strSQL = strSQL + " Pedidos.DespesaDentro, ";
                                    strSQL = strSQL + " Pedidos.DespesaFora, ";
                                    strSQL = strSQL + " Pedidos.Razao, ";
                                    strSQL = strSQL + " Pedidos.RazaoPositiva, ";
                                    strSQL = strSQL + " Pedidos.RazaoNegativa, ";
                                    strSQL = strSQL + " Pedidos.IPI, ";
                                    strSQL = strSQL + " Pedidos.ICMS, ";
                                    strSQL = strSQL + " Pedidos.ICMR, ";
                                    strSQL = strSQL + " Pedidos.ISS, ";
                                    strSQL = strSQL + " Pedidos.Padrao, ";
                                    strSQL = strSQL + " Pedidos.NumeroExterno, ";
                                    strSQL = strSQL + " Pedidos.Tic, ";
                                    strSQL = strSQL + " Pedidos.Edicao, ";
                                    strSQL = strSQL + " Pedidos.Operador, ";
                                    strSQL = strSQL + " Pedidos.HorarioEntrega, ";
                                    strSQL = strSQL + " Pedidos.CodMunicPrestServ, ";
                                    strSQL = strSQL + " Pedidos.SubstitutoTributario, ";
                                    strSQL = strSQL + " Pedidos.Observacao, ";
                                    strSQL = strSQL + " Pedidos.Posicao, ";
                                    strSQL = strSQL + " Pedidos.Qualidade, ";
                                    strSQL = strSQL + " Pedidos.DespesaComercial, ";
                                    strSQL = strSQL + " Pedidos.CCusto, ";
                                    strSQL = strSQL + " Pedidos.Origem, ";
                                    strSQL = strSQL + " Pedidos.Cifob ";
                                    strSQL = strSQL + " ) values ( ";
                                    strSQL = strSQL + " @Seq, ";
                                    strSQL = strSQL + " '001', ";
                                    strSQL = strSQL + " @Fato, ";
                                    strSQL = strSQL + " @Filial, ";
                                    strSQL = strSQL + " @Codigo, ";
                                    strSQL = strSQL + " @Tipo, ";
                                    strSQL = strSQL + " @FormaNegociacao, ";
                                    strSQL = strSQL + " @Datta, ";
                                    strSQL = strSQL + " @DattaPrevEntrega, ";
                                    strSQL = strSQL + " null, ";
                                    strSQL = strSQL + " @Estatus, ";
                                    strSQL = strSQL + " @PercEntrega, ";
                                    strSQL = strSQL + " @CPG, ";
                                    strSQL = strSQL + " @Transportadora, ";
                                    strSQL = strSQL + " @Texto, ";
                                    strSQL = strSQL + " @Valor, ";
                                    strSQL = strSQL + " @Liberacao, ";
                                    strSQL = strSQL + " @LiberacaoOperador, ";
                                    strSQL = strSQL + " @LiberacaoDatta, ";
                                    strSQL = strSQL + " @CFOP, ";
                                    strSQL = strSQL + " @CFOPDescricao, ";
                                    strSQL = strSQL + " @Destinacao, ";
                                    strSQL = strSQL + " @Natureza, ";
                                    strSQL = strSQL + " @DescontoValor, ";
                                    strSQL = strSQL + " @DescontoPerc, ";
                                    strSQL = strSQL + " @DescontoCalc, ";
                                    strSQL = strSQL + " @Deducoes, ";
                                    strSQL = strSQL + " @DespesaDentro, ";
                                    strSQL = strSQL + " @DespesaFora, ";
                                    strSQL = strSQL + " @Razao, ";
                                    strSQL = strSQL + " @RazaoPositiva, ";
                                    strSQL = strSQL + " @RazaoNegativa, ";
                                    strSQL = strSQL + " @IPI, ";
                                    strSQL = strSQL + " @ICMS, ";
                                    strSQL = strSQL + " @ICMR, ";
                                    strSQL = strSQL + " @ISS, ";
                                    strSQL = strSQL + " @Padrao, ";
                                    strSQL = strSQL + " @NumeroExterno, ";
                                    strSQL = strSQL + " @Tic, ";
                                    // The timestamp is formatted "yyyyMMddHHmmssff", sixteen
                                    // digits from year down to hundredths of a second, and spliced
                                    // into the SQL as a quoted literal. Each statement in this
                                    // method formats DateTime.Now again, so header, children and
                                    // items can carry slightly different Edicao values.
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";
                                    strSQL = strSQL + " @HorarioEntrega, ";
                                    strSQL = strSQL + " @CodMunicPrestServ, ";
                                    strSQL = strSQL + " @SubstitutoTributario, ";

                                    strSQL = strSQL + " @Observacao, ";
                                    strSQL = strSQL + " @Posicao, ";
                                    strSQL = strSQL + " @Qualidade, ";
                                    strSQL = strSQL + " @DespesaComercial, ";
                                    strSQL = strSQL + " @CCusto, ";
                                    strSQL = strSQL + " @Origem, ";
                                    strSQL = strSQL + " @Cifob ";
                                    strSQL = strSQL + " ) ";

                                    // Only @CodOperador is added here; every other @ name in the
                                    // statement has to be supplied by Parametrizar, or
                                    // ExecuteNonQuery fails for the missing parameter.
                                    cmd.CommandText = strSQL;
                                    Parametrizar(cmd, pedido);
                                    // Coalescing to "" matters because a SqlParameter whose value
                                    // is null is not sent at all, and the statement would then
                                    // fail for a missing @CodOperador; every @CodOperador in this
                                    // method follows the same rule.
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception eCab)
                                { throw new Exception("PedidoDAL - Falha na inclusão de cabeçalho de pedido. \n" + eCab.Message); }
                            }

                            //alteração
                            if (pedido.Operacao.Equals("ALTE"))
                            {
                                // The alteration path keeps the existing Seq and Codigo from
                                // pedido and rewrites every header column except Seq, Empresa,
                                // Fato, Filial and Codigo, which stay as first inserted.
                                try
                                {
                                    // Only the order date and the expected-delivery date lose
                                    // their time on this path; LiberacaoData is sent as it is, and
                                    // Valor is not truncated here either.
                                    pedido.DataPedido = DateTime.Parse(pedido.DataPedido.ToShortDateString());
                                    pedido.DataPrevEntrega = DateTime.Parse(pedido.DataPrevEntrega.ToShortDateString());

                                    strSQL = "";
                                    // Unlike the insert, which always stores null, DattaUltEntrega
                                    // is written from its parameter, so whatever pedido carries
                                    // replaces the stored value.
                                    strSQL = strSQL + " update Pedidos set ";
                                    strSQL = strSQL + " Pedidos.Tipo = @Tipo, ";
                                    strSQL = strSQL + " Pedidos.FormaNegociacao = @FormaNegociacao, ";
                                    strSQL = strSQL + " Pedidos.Datta = @Datta, ";
                                    strSQL = strSQL + " Pedidos.DattaPrevEntrega = @DattaPrevEntrega, ";
                                    strSQL = strSQL + " Pedidos.DattaUltEntrega = @DattaUltEntrega, ";
                                    strSQL = strSQL + " Pedidos.Estatus = @Estatus, ";
                                    strSQL = strSQL + " Pedidos.PercEntrega = @PercEntrega, ";
                                    strSQL = strSQL + " Pedidos.CPG = @CPG, ";
                                    strSQL = strSQL + " Pedidos.Transportadora = @Transportadora, ";
                                    strSQL = strSQL + " Pedidos.Texto = @Texto, ";
                                    strSQL = strSQL + " Pedidos.Valor = @Valor, ";
                                    strSQL = strSQL + " Pedidos.Liberacao = @Liberacao, ";
                                    strSQL = strSQL + " Pedidos.LiberacaoOperador = @LiberacaoOperador, ";
                                    strSQL = strSQL + " Pedidos.LiberacaoDatta = @LiberacaoDatta, ";
                                    strSQL = strSQL + " Pedidos.CFOP = @CFOP, ";
                                    strSQL = strSQL + " Pedidos.CFOPDescricao = @CFOPDescricao, ";
                                    strSQL = strSQL + " Pedidos.Destinacao = @Destinacao, ";
                                    strSQL = strSQL + " Pedidos.Natureza = @Natureza, ";
                                    strSQL = strSQL + " Pedidos.DescontoValor = @DescontoValor, ";
                                    strSQL = strSQL + " Pedidos.DescontoPerc = @DescontoPerc, ";
                                    strSQL = strSQL + " Pedidos.DescontoCalc = @DescontoCalc, ";
                                    strSQL = strSQL + " Pedidos.Deducoes = @Deducoes, ";
                                    strSQL = strSQL + " Pedidos.DespesaDentro = @DespesaDentro, ";
                                    strSQL = strSQL + " Pedidos.DespesaFora = @DespesaFora, ";
                                    strSQL = strSQL + " Pedidos.Razao = @Razao, ";
                                    strSQL = strSQL + " Pedidos.RazaoPositiva = @RazaoPositiva, ";
                                    strSQL = strSQL + " Pedidos.RazaoNegativa = @RazaoNegativa, ";
                                    strSQL = strSQL + " Pedidos.IPI = @IPI, ";
                                    strSQL = strSQL + " Pedidos.ICMS = @ICMS, ";
                                    strSQL = strSQL + " Pedidos.ICMR = @ICMR, ";
                                    strSQL = strSQL + " Pedidos.ISS = @ISS, ";
                                    strSQL = strSQL + " Pedidos.Padrao = @Padrao, ";
                                    strSQL = strSQL + " Pedidos.NumeroExterno = @NumeroExterno, ";
                                    strSQL = strSQL + " Pedidos.Tic = @Tic, ";
                                    // Edicao and Operador are refreshed on every alteration, so
                                    // they reflect the latest save rather than the original
                                    // inclusion.
                                    strSQL = strSQL + " Pedidos.Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " Pedidos.Operador = @CodOperador, ";
                                    strSQL = strSQL + " Pedidos.HorarioEntrega = @HorarioEntrega, ";
                                    strSQL = strSQL + " Pedidos.CodMunicPrestServ = @CodMunicPrestServ, ";
                                    strSQL = strSQL + " Pedidos.SubstitutoTributario = @SubstitutoTributario, ";

                                    strSQL = strSQL + " Pedidos.Observacao = @Observacao, ";
                                    strSQL = strSQL + " Pedidos.Posicao = @Posicao, ";
                                    strSQL = strSQL + " Pedidos.Qualidade = @Qualidade, ";
                                    strSQL = strSQL + " Pedidos.DespesaComercial = @DespesaComercial, ";
                                    strSQL = strSQL + " Pedidos.CCusto = @CCusto, ";
                                    strSQL = strSQL + " Pedidos.Origem = @Origem, ";
                                    strSQL = strSQL + " Pedidos.Cifob = @Cifob ";
                                    // The whole update hinges on pedido.Seq; if it matches no row,
                                    // ExecuteNonQuery affects nothing and raises no error, while
                                    // the child sections below still write rows under that Seq.
                                    strSQL = strSQL + " where Pedidos.Seq = @Seq ";

                                    cmd.CommandText = strSQL;
                                    // The same Parametrizar as the insert; it must also supply
                                    // @Seq, which here selects the row in the where clause instead
                                    // of being inserted.
                                    Parametrizar(cmd, pedido);
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception eCab)
                                { throw new Exception("PedidoDAL - Falha na alteração de cabeçalho de pedido. \n" + eCab.Message); }
                            }

                            //Cliente
                            try
                            {
                                // The child sections run for both operations; on alteration they
                                // first empty the order's existing rows so the lists in pedido
                                // become the complete new contents.
                                strSQL = "";
                                if (pedido.Operacao.Equals("ALTE"))
                                {
                                    // Rows for this Seq are removed from the client, production,
                                    // internal and transfer tables regardless of Fato; only the
                                    // section matching the current Fato refills one of them
                                    // afterwards.
                                    cmd.CommandText = " delete from PedidosClientes where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = " delete from PedidosProducao where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();

                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = " delete from PedidosInternos where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = " delete from PedidosTransf where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();                                    
                                }
                                // A client row is written only for these four Fato codes; any
                                // other code leaves PedidosClientes without a row for the order.
                                if (pedido.Fato.Equals("SC") || pedido.Fato.Equals("EC") || pedido.Fato.Equals("EF") || pedido.Fato.Equals("SF"))
                                {
                                    strSQL = "";
                                    // Selects PromotorClientes rows for the order's client, joined
                                    // to Clientes on Codigo and filtered on DattaInicial and
                                    // DattaFinal against @DataEmissao as written; @DataEmissao is
                                    // pedido.DataPedido already trimmed to a date on either path.
                                    strSQL = strSQL + "  select ";
                                    strSQL = strSQL + "    coalesce (PromotorClientes.Promotor, '') as Promotor ";
                                    strSQL = strSQL + "   from PromotorClientes, Clientes ";
                                    strSQL = strSQL + "  where PromotorClientes.Cliente = Clientes.Codigo ";
                                    strSQL = strSQL + "    and PromotorClientes.DattaInicial >= @DataEmissao ";
                                    strSQL = strSQL + "    and PromotorClientes.DattaFinal   <= @DataEmissao ";
                                    strSQL = strSQL + "    and Clientes.Codigo  = @CodCliente ";
                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    // The client code comes from pedido.Agente, which this section
                                    // therefore requires to be set.
                                    cmd.Parameters.Add(new SqlParameter("@CodCliente", pedido.Agente.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@DataEmissao", pedido.DataPedido));
                                    rdr = cmd.ExecuteReader();
                                    // Reset first so that no matching row leaves an empty promoter
                                    // code; with several matches the last row read wins.
                                    pedido.Agente.CodPromotor = "";
                                    while (rdr.Read())
                                    {
                                        pedido.Agente.CodPromotor = rdr["Promotor"].ToString();
                                    }
                                    rdr.Close();

                                    strSQL = "";
                                    // The eight name and address columns from ClienteGenerico to
                                    // Telefone are filled with '' literals, so this row carries
                                    // only the client, seller, team, operator and delivery-address
                                    // references.
                                    strSQL = strSQL + " insert  into PedidosClientes ( ";
                                    strSQL = strSQL + " PedidosClientes.SeqPedido, ";
                                    strSQL = strSQL + " PedidosClientes.Cliente, ";
                                    strSQL = strSQL + " PedidosClientes.Vendedor, ";
                                    strSQL = strSQL + " PedidosClientes.Equipe, ";
                                    strSQL = strSQL + " PedidosClientes.Empresa, ";
                                    strSQL = strSQL + " PedidosClientes.Edicao, ";
                                    strSQL = strSQL + " PedidosClientes.Operador, ";
                                    strSQL = strSQL + " PedidosClientes.ClienteGenerico, ";
                                    strSQL = strSQL + " PedidosClientes.Nome, ";
                                    strSQL = strSQL + " PedidosClientes.Endereco, ";
                                    strSQL = strSQL + " PedidosClientes.Bairro, ";
                                    strSQL = strSQL + " PedidosClientes.Cidade, ";
                                    strSQL = strSQL + " PedidosClientes.CEP, ";
                                    strSQL = strSQL + " PedidosClientes.Estado, ";
                                    strSQL = strSQL + " PedidosClientes.Telefone, ";
                                    strSQL = strSQL + " PedidosClientes.CodEnderecoEntrega ";
                                    strSQL = strSQL + " ) values (  ";
                                    strSQL = strSQL + " @SeqPedido, ";
                                    strSQL = strSQL + " @Cliente, ";
                                    strSQL = strSQL + " @Vendedor, ";
                                    strSQL = strSQL + " @Equipe, ";
                                    strSQL = strSQL + " '001', ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " '', ";
                                    strSQL = strSQL + " @CodEndEntrega ";
                                    strSQL = strSQL + " ) ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@Cliente", pedido.Agente.Codigo));                                    
                                    // Vendedor and Equipe both come from pedido.Vendedor, which
                                    // must be set for these four Fato codes.
                                    cmd.Parameters.Add(new SqlParameter("@Vendedor", pedido.Vendedor.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@Equipe", pedido.Vendedor.CodEquipe));
                                    cmd.Parameters.Add(new SqlParameter("@Promotor", pedido.Agente.CodPromotor));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                    // A blank or whitespace-only delivery-address code is stored
                                    // as NULL rather than an empty string; any other value is sent
                                    // unchanged.
                                    if (pedido.CodEnderecoEntrega.Trim().Equals(""))
                                    { cmd.Parameters.Add(new SqlParameter("@CodEndEntrega", DBNull.Value)); }
                                    else
                                    { cmd.Parameters.Add(new SqlParameter("@CodEndEntrega", pedido.CodEnderecoEntrega)); }
                                    cmd.ExecuteNonQuery();
                                }                                
                            }
                            catch (Exception eCli)
                            { throw new Exception("PedidoDAL - Falha na inclusão de cliente de pedido. \n" + eCli.Message); }

                            //Internos
                            try
                            {
                                // Orders with Fato EI or SI write up to two rows: a production
                                // link only when SeqFase is filled, and always an internal row.
                                strSQL = "";
                                if (pedido.Fato.Equals("EI") || pedido.Fato.Equals("SI"))
                                {
                                    // An empty SeqFase means no PedidosProducao row. The
                                    // production row takes its CCusto from pedido.Agente.Codigo,
                                    // while the internal row below takes it from pedido.CodCCusto.
                                    if (!pedido.SeqFase.Equals(""))
                                    {
                                        strSQL = strSQL + "   insert  into PedidosProducao ( ";
                                        strSQL = strSQL + " SeqPedido,   ";
                                        strSQL = strSQL + " CCusto,   ";
                                        strSQL = strSQL + " SeqGF,   ";
                                        strSQL = strSQL + " Empresa,  ";
                                        strSQL = strSQL + " Edicao,   ";
                                        strSQL = strSQL + " Operador  ";
                                        strSQL = strSQL + " ) values ( ";
                                        strSQL = strSQL + " @SeqPedido,   ";
                                        strSQL = strSQL + " @CCusto,   ";
                                        strSQL = strSQL + " @SeqGF,   ";
                                        strSQL = strSQL + " '001',  ";
                                        strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                        strSQL = strSQL + " @CodOperador ";
                                        strSQL = strSQL + " )   ";

                                        cmd.CommandText = strSQL;
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                        cmd.Parameters.Add(new SqlParameter("@CCusto", pedido.Agente.Codigo));
                                        cmd.Parameters.Add(new SqlParameter("@SeqGF", pedido.SeqFase));
                                        cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                        cmd.ExecuteNonQuery();
                                    }

                                    strSQL = "";
                                    // The internal row links the order to a cost centre and,
                                    // optionally, another order through SeqPedidoSC, plus
                                    // TipoProducao sent as it is.
                                    strSQL = strSQL + "   insert  into PedidosInternos  ( ";
                                    strSQL = strSQL + " SeqPedido,   ";
                                    strSQL = strSQL + " CCusto,   ";
                                    strSQL = strSQL + " Empresa,  ";
                                    strSQL = strSQL + " Edicao,   ";
                                    strSQL = strSQL + " Operador,  ";
                                    strSQL = strSQL + " SeqPedidoSC,  ";
                                    strSQL = strSQL + " TipoProducao  ";
                                    strSQL = strSQL + " ) values ( ";
                                    strSQL = strSQL + " @SeqPedido,   ";
                                    strSQL = strSQL + " @CCusto,   ";
                                    strSQL = strSQL + " '001',  ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";
                                    strSQL = strSQL + " @SeqPedidoSC,  ";                                    
                                    strSQL = strSQL + " @TipoProducao  ";
                                    strSQL = strSQL + " )   ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@CCusto", pedido.CodCCusto));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));

                                    // A blank SeqPedidoSC is stored as NULL; any other value goes
                                    // in unchanged.
                                    if (pedido.SeqPedidoSC.Trim().Equals(""))
                                    { cmd.Parameters.Add(new SqlParameter("@SeqPedidoSC", DBNull.Value)); }
                                    else
                                    { cmd.Parameters.Add(new SqlParameter("@SeqPedidoSC", pedido.SeqPedidoSC)); }

                                    cmd.Parameters.Add(new SqlParameter("@TipoProducao", pedido.TipoProducao));
                                    cmd.ExecuteNonQuery(); 
                                }
                            }
                            catch (Exception eInt)
                            { throw new Exception("PedidoDAL - Falha na inclusão de interno de pedido. \n" + eInt.Message); }

                            //Transferencia
                            try
                            {
                                strSQL = "";
                                // Orders with Fato ET or ST get one PedidosTransf row, whose
                                // Filial column takes pedido.Agente.Codigo rather than
                                // pedido.Filial.
                                if (pedido.Fato.Equals("ET") || pedido.Fato.Equals("ST"))
                                {
                                    strSQL = strSQL + " insert into PedidosTransf ( ";
                                    strSQL = strSQL + " SeqPedido,   ";
                                    strSQL = strSQL + " Filial,   ";
                                    strSQL = strSQL + " Empresa,  ";
                                    strSQL = strSQL + " Edicao,   ";
                                    strSQL = strSQL + " Operador  ";
                                    strSQL = strSQL + " ) values ( ";
                                    strSQL = strSQL + " @SeqPedido,   ";
                                    strSQL = strSQL + " @Filial,   ";
                                    strSQL = strSQL + " '001',  ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador ";
                                    strSQL = strSQL + " ) ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@Filial", pedido.Agente.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                    cmd.ExecuteNonQuery();                                    
                                }
                            }
                            catch (Exception eTra)
                            { throw new Exception("PedidoDAL - Falha na inclusão de transferência de pedido. \n" + eTra.Message); }

                            //Deducoes
                            try
                            {
                                // On alteration both PedidosDeducoes and PedidosDespesas are
                                // emptied here, before the deductions are inserted; the expenses
                                // section below has no delete of its own and depends on this one
                                // having run first.
                                if (pedido.Operacao.Equals("ALTE"))
                                {
                                    cmd.CommandText = " delete from PedidosDeducoes where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = " delete from PedidosDespesas where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();
                                }

                                strSQL = "";
                                // One row per deduction in list order, so an empty list leaves the
                                // order with no deductions after an alteration.
                                foreach (Modelo.Cadastro.MVDeducao mvDeducao in pedido.Deducoes)
                                {
                                    strSQL = "";
                                    strSQL = strSQL + " insert into PedidosDeducoes ( ";
                                    strSQL = strSQL + " SeqPedido,  ";
                                    strSQL = strSQL + " Tipo,  ";
                                    strSQL = strSQL + " Valor,  ";
                                    strSQL = strSQL + " Operacao,  ";
                                    strSQL = strSQL + " Edicao,  ";
                                    strSQL = strSQL + " Operador, ";

                                    strSQL = strSQL + " Base, ";
                                    strSQL = strSQL + " Aliquota, ";
                                    strSQL = strSQL + " TipoReceita ";
                                    
                                    strSQL = strSQL + " ) values ( ";
                                    strSQL = strSQL + " @SeqNota,  ";
                                    strSQL = strSQL + " @Tipo,  ";
                                    strSQL = strSQL + " @Valor,  ";
                                    strSQL = strSQL + " @Operacao,  ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";

                                    strSQL = strSQL + " @Base, ";
                                    strSQL = strSQL + " @Aliquota, ";
                                    strSQL = strSQL + " @TipoReceita ";
                                    
                                    strSQL = strSQL + " ) ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    // The key parameter is named @SeqNota but carries pedido.Seq;
                                    // the same name is used in the expenses insert.
                                    cmd.Parameters.Add(new SqlParameter("@SeqNota", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@Tipo", mvDeducao.Tipo));
                                    cmd.Parameters.Add(new SqlParameter("@Valor", mvDeducao.Valor));
                                    cmd.Parameters.Add(new SqlParameter("@Operacao", mvDeducao.Operacao));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));

                                    cmd.Parameters.Add(new SqlParameter("@Base", mvDeducao.VrBase));
                                    cmd.Parameters.Add(new SqlParameter("@Aliquota", mvDeducao.Aliquota));
                                    cmd.Parameters.Add(new SqlParameter("@TipoReceita", mvDeducao.TipoReceita));
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch (Exception eDeducao)
                            { throw new Exception("PedidoDAL - Falha na inclusão de dedução de pedido. \n" + eDeducao.Message); }

                            //Despesas
                            try
                            {
                                strSQL = "";
                                // One row per expense with Empresa fixed to '001'; values are
                                // stored as given, with no rounding or truncation in this section.
                                foreach (Modelo.Cadastro.MVDespesa mvDespesa in pedido.Despesas)
                                {
                                    strSQL = "";
                                    strSQL = strSQL + "  insert  into PedidosDespesas ( ";
                                    strSQL = strSQL + "  SeqPedido,  ";
                                    strSQL = strSQL + "  Empresa,  ";
                                    strSQL = strSQL + "  Codigo,  ";
                                    strSQL = strSQL + "  Valor,  ";
                                    strSQL = strSQL + "  FlagDentroFora,  ";
                                    strSQL = strSQL + "  Texto,  ";
                                    strSQL = strSQL + "  Fornecedor,  ";
                                    strSQL = strSQL + "  Edicao,  ";
                                    strSQL = strSQL + "  Operador,  ";
                                    strSQL = strSQL + "  FlagComercial  ";
                                    strSQL = strSQL + "  ) values (  ";
                                    strSQL = strSQL + "  @SeqNota,  ";
                                    strSQL = strSQL + "  '001',  ";
                                    strSQL = strSQL + "  @Codigo,  ";
                                    strSQL = strSQL + "  @Valor,  ";
                                    strSQL = strSQL + "  @FlagDentroFora,  ";
                                    strSQL = strSQL + "  @Texto,  ";
                                    strSQL = strSQL + "  @Fornecedor,   ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";
                                    strSQL = strSQL + "  @FlagComercial  ";
                                    strSQL = strSQL + " ) ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqNota", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@Codigo", mvDespesa.Codigo));
                                    cmd.Parameters.Add(new SqlParameter("@Valor", mvDespesa.Valor));
                                    cmd.Parameters.Add(new SqlParameter("@FlagDentroFora", mvDespesa.FlagDentroFora));
                                    cmd.Parameters.Add(new SqlParameter("@Texto", mvDespesa.Texto));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                    // An expense without a supplier, meaning a blank or
                                    // whitespace-only CodFornecedor, stores NULL in Fornecedor.
                                    if (mvDespesa.CodFornecedor.Trim().Equals(""))
                                    { cmd.Parameters.Add(new SqlParameter("@Fornecedor", DBNull.Value)); }
                                    else
                                    { cmd.Parameters.Add(new SqlParameter("@Fornecedor", mvDespesa.CodFornecedor)); }
                                    cmd.Parameters.Add(new SqlParameter("@FlagComercial", mvDespesa.FlagComercial));                                    
                                    cmd.ExecuteNonQuery();
                                }                                
                            }
                            catch (Exception eDespesa)
                            { throw new Exception("PedidoDAL - Falha na inclusão de despesa de pedido. \n" + eDespesa.Message); }

                            //Itens de alteração
                            foreach (Modelo.Cadastro.PedidoItem mvItem in pedido.Itens)
                            {
                                // First pass: items that already carry a Seq exist in PedidosItens
                                // and are updated by that key. No item rows are deleted in this
                                // method, so an item missing from pedido.Itens keeps its stored
                                // row.
                                if (!mvItem.Seq.Equals(""))
                                {
                                    try
                                    {
                                        // This pass uses Math.Round, which for decimals rounds
                                        // halves to the even neighbour, while the inclusion pass
                                        // truncates. With Valor 12.355, times 100 gives 1235.5,
                                        // rounded to 1236, so 12.36 is stored; inclusion would
                                        // store 12.35. Unit prices, quantities and discount
                                        // percent keep eight places, costs and Qualidade four,
                                        // values, taxes and discount values two.
                                        mvItem.VrUnit = Math.Round((mvItem.VrUnit * 100000000)) / 100000000;
                                        mvItem.Valor = Math.Round((mvItem.Valor * 100)) / 100;

                                        mvItem.Custo = Math.Round((mvItem.Custo * 10000)) / 10000;
                                        mvItem.CustoVenda = Math.Round((mvItem.CustoVenda * 10000)) / 10000;
                                        mvItem.CustoMedio = Math.Round((mvItem.CustoMedio * 10000)) / 10000;
                                        mvItem.Qualidade = Math.Round((mvItem.Qualidade * 10000)) / 10000;

                                        mvItem.IPI = Math.Round((mvItem.IPI * 100)) / 100;
                                        mvItem.ICMS = Math.Round((mvItem.ICMS * 100)) / 100;
                                        mvItem.ICMR = Math.Round((mvItem.ICMR * 100)) / 100;
                                        mvItem.ISS = Math.Round((mvItem.ISS * 100)) / 100;

                                        mvItem.VrDesconto = Math.Round((mvItem.VrDesconto * 100)) / 100;
                                        mvItem.PercDesconto = Math.Round((mvItem.PercDesconto * 100000000)) / 100000000;
                                        mvItem.VrDescontoCalc = Math.Round((mvItem.VrDescontoCalc * 100)) / 100;
                                        mvItem.VrDescontoCred = Math.Round((mvItem.VrDescontoCred * 100)) / 100;

                                        mvItem.QPedida = Math.Round((mvItem.QPedida * 100000000)) / 100000000;
                                        mvItem.QExpedida = Math.Round((mvItem.QExpedida * 100000000)) / 100000000;;
                                        mvItem.QFaturada = Math.Round((mvItem.QFaturada * 100000000)) / 100000000;;
                                        mvItem.QCancelada = Math.Round((mvItem.QCancelada * 100000000)) / 100000000;;

                                        mvItem.PrecoUnitTab = Math.Round((mvItem.PrecoUnitTab * 100000000)) / 100000000;
                                        mvItem.PrecoUnitTabMin = Math.Round((mvItem.PrecoUnitTabMin * 100000000)) / 100000000;
                                        mvItem.PrecoUnitTabMax = Math.Round((mvItem.PrecoUnitTabMax * 100000000)) / 100000000;
                                        // Ordem becomes a whole number: 2.5 is stored as 2 both
                                        // here and in the inclusion pass, while 3.5 becomes 4 here
                                        // and 3 there.
                                        mvItem.Ordem = Math.Round(mvItem.Ordem);

                                        // Only the expected-delivery date loses its time on
                                        // update; VrUnitCalc and LiberacaoData are left as they
                                        // are, unlike the inclusion pass.
                                        mvItem.DataPrevEntrega = DateTime.Parse(mvItem.DataPrevEntrega.ToShortDateString());

                                        strSQL = "";
                                        // Every item column except Seq, SeqPedido and Empresa is
                                        // rewritten, including Item and SeqProduto, and
                                        // DattaUltEntrega is taken from its parameter, whereas the
                                        // insert stores null.
                                        strSQL = strSQL + " update PedidosItens set ";
                                        strSQL = strSQL + " PedidosItens.Item = @Item, ";
                                        strSQL = strSQL + " PedidosItens.SeqProduto = @SeqProduto, ";
                                        strSQL = strSQL + " PedidosItens.Alternativo = @Alternativo, ";
                                        strSQL = strSQL + " PedidosItens.Nome = @Nome, ";
                                        strSQL = strSQL + " PedidosItens.Unidade = @Unidade, ";
                                        strSQL = strSQL + " PedidosItens.Proporcao = @Proporcao, ";
                                        strSQL = strSQL + " PedidosItens.DattaPrevEntrega = @DattaPrevEntrega, ";
                                        strSQL = strSQL + " PedidosItens.DattaUltEntrega = @DattaUltEntrega, ";
                                        strSQL = strSQL + " PedidosItens.Estatus = @Estatus, ";
                                        strSQL = strSQL + " PedidosItens.QPedida = @QPedida, ";
                                        strSQL = strSQL + " PedidosItens.QExpedida = @QExpedida, ";
                                        strSQL = strSQL + " PedidosItens.QFaturada = @QFaturada, ";
                                        strSQL = strSQL + " PedidosItens.QCancelada = @QCancelada, ";
                                        strSQL = strSQL + " PedidosItens.MotivoCancelamento = @MotivoCancelamento, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnit = @PrecoUnit, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTab = @PrecoUnitTab, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTabMin = @PrecoUnitTabMin, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTabMax = @PrecoUnitTabMax, ";
                                        strSQL = strSQL + " PedidosItens.CST = @CST, ";
                                        strSQL = strSQL + " PedidosItens.Bonificacao = @Bonificacao, ";
                                        strSQL = strSQL + " PedidosItens.Texto = @Texto, ";
                                        strSQL = strSQL + " PedidosItens.Valor = @Valor, ";
                                        strSQL = strSQL + " PedidosItens.Liberacao = @Liberacao, ";
                                        strSQL = strSQL + " PedidosItens.LiberacaoOperador = @LiberacaoOperador, ";
                                        strSQL = strSQL + " PedidosItens.LiberacaoDatta = @LiberacaoDatta, ";
                                        strSQL = strSQL + " PedidosItens.CFOP = @CFOP, ";
                                        strSQL = strSQL + " PedidosItens.Destinacao = @Destinacao, ";
                                        strSQL = strSQL + " PedidosItens.Propriedade = @Propriedade, ";
                                        strSQL = strSQL + " PedidosItens.DescontoValor = @DescontoValor, ";
                                        strSQL = strSQL + " PedidosItens.DescontoPerc = @DescontoPerc, ";
                                        strSQL = strSQL + " PedidosItens.DescontoCalc = @DescontoCalc, ";
                                        strSQL = strSQL + " PedidosItens.DescontoCred = @DescontoCred, ";
                                        strSQL = strSQL + " PedidosItens.IPI = @IPI, ";
                                        strSQL = strSQL + " PedidosItens.ICMS = @ICMS, ";
                                        strSQL = strSQL + " PedidosItens.ICMR = @ICMR, ";
                                        strSQL = strSQL + " PedidosItens.ISS = @ISS, ";
                                        strSQL = strSQL + " PedidosItens.Ordem = @Ordem, ";
                                        strSQL = strSQL + " PedidosItens.Vendedor = @Vendedor, ";
                                        // Each item gets its own Edicao timestamp, formatted at
                                        // the moment its statement is built.
                                        strSQL = strSQL + " PedidosItens.Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                        strSQL = strSQL + " PedidosItens.Operador = @CodOperador, ";

                                        strSQL = strSQL + " PedidosItens.NomeExtra = @NomeExtra, ";
                                        strSQL = strSQL + " PedidosItens.RRImposto = @RRImpostos, ";

                                        strSQL = strSQL + " PedidosItens.Custo = @Custo, ";
                                        strSQL = strSQL + " PedidosItens.CustoVenda = @CustoVenda, ";
                                        strSQL = strSQL + " PedidosItens.CustoMedio = @CustoMedio, ";
                                        strSQL = strSQL + " PedidosItens.Qualidade = @Qualidade, ";
                                        strSQL = strSQL + " PedidosItens.Tipo = @Tipo, ";
                                        strSQL = strSQL + " PedidosItens.CodigoExternoProduto = @CodigoExterno, ";
                                        strSQL = strSQL + " PedidosItens.Cest = @Cest, ";
                                        strSQL = strSQL + " PedidosItens.SeqGF = @SeqGF ";

                                        strSQL = strSQL + " where PedidosItens.Seq = @Seq  ";

                                        cmd.CommandText = strSQL;
                                        // ParametrizarItem must supply every @ name except
                                        // @CodOperador, added next; in both item statements the
                                        // parameter @RRImpostos feeds the column RRImposto.
                                        ParametrizarItem(cmd, pedido, mvItem);
                                        cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception eItens)
                                    { throw new Exception("PedidoDAL - Falha na alteração de item. " + mvItem.Item.ToString() + "\n" + eItens.Message); }
                                }
                            }

                            //Itens de inclusao
                            NL = 0;
                            // Second pass over the same list for items without a Seq. NL counts
                            // only new items that arrive with Item 0, so new items with Item 0, 5
                            // and 0 are stored as 1, 5 and 2, and items that already have a number
                            // keep it.
                            foreach (Modelo.Cadastro.PedidoItem mvItem in pedido.Itens)
                            {
                                if (mvItem.Seq.Equals(""))
                                {
                                    try
                                    {
                                        // Preset to the starting key so the item never reaches
                                        // Util.Aproximar with an empty Seq.
                                        mvItem.Seq = "000000000001";
                                        // Unlike the header query, this MAX spans all of
                                        // PedidosItens with no range filter. It runs again for
                                        // each new item, and since the previous insert used the
                                        // same connection and transaction, that row is already
                                        // part of the maximum the next item reads; the lock hints
                                        // make other saves wait instead of reading the same
                                        // maximum.
                                        cmd.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqItem from PedidosItens with (updlock, holdlock) ";
                                        rdr = cmd.ExecuteReader();
                                        while (rdr.Read())
                                        { mvItem.Seq = rdr["SeqItem"].ToString(); }
                                        rdr.Close();
                                        if (mvItem.Seq.Equals(""))
                                        { mvItem.Seq = "000000000001"; }
                                        // The new item's key is Util.Aproximar applied to that
                                        // maximum, the same step used for the order's Seq.
                                        mvItem.Seq = Util.Aproximar(mvItem.Seq);

                                        if (mvItem.Item == 0)
                                        { NL = NL + 1; mvItem.Item = NL; }

                                        // This pass truncates toward zero instead of rounding: a
                                        // VrUnit of 1.234567899 times 100000000 is 123456789.9,
                                        // truncated to 123456789, so 1.23456789 is stored.
                                        // VrUnitCalc is cut here as well, though the update pass
                                        // leaves it untouched.
                                        mvItem.VrUnit = decimal.Truncate((mvItem.VrUnit * 100000000)) / 100000000;
                                        mvItem.VrUnitCalc = decimal.Truncate((mvItem.VrUnitCalc * 100000000)) / 100000000;
                                        mvItem.Valor = decimal.Truncate((mvItem.Valor * 100)) / 100;

                                        mvItem.Custo = decimal.Truncate((mvItem.Custo * 10000)) / 10000;
                                        mvItem.CustoVenda = decimal.Truncate((mvItem.CustoVenda * 10000)) / 10000;
                                        mvItem.CustoMedio = decimal.Truncate((mvItem.CustoMedio * 10000)) / 10000;
                                        mvItem.Qualidade = decimal.Truncate((mvItem.Qualidade * 10000)) / 10000;

                                        mvItem.IPI = decimal.Truncate((mvItem.IPI * 100)) / 100;
                                        mvItem.ICMS = decimal.Truncate((mvItem.ICMS * 100)) / 100;
                                        mvItem.ICMR = decimal.Truncate((mvItem.ICMR * 100)) / 100;
                                        mvItem.ISS = decimal.Truncate((mvItem.ISS * 100)) / 100;

                                        mvItem.VrDesconto = decimal.Truncate((mvItem.VrDesconto * 100)) / 100;
                                        mvItem.PercDesconto = decimal.Truncate((mvItem.PercDesconto * 100000000)) / 100000000;
                                        mvItem.VrDescontoCalc = decimal.Truncate((mvItem.VrDescontoCalc * 100)) / 100;
                                        mvItem.VrDescontoCred = decimal.Truncate((mvItem.VrDescontoCred * 100)) / 100;

                                        mvItem.QPedida = decimal.Truncate((mvItem.QPedida * 100000000)) / 100000000;
                                        mvItem.QExpedida = decimal.Truncate((mvItem.QExpedida * 100000000)) / 100000000;
                                        mvItem.QFaturada = decimal.Truncate((mvItem.QFaturada * 100000000)) / 100000000;
                                        mvItem.QCancelada = decimal.Truncate((mvItem.QCancelada * 100000000)) / 100000000;

                                        mvItem.PrecoUnitTab = decimal.Truncate((mvItem.PrecoUnitTab * 100000000)) / 100000000;
                                        mvItem.PrecoUnitTabMin = decimal.Truncate((mvItem.PrecoUnitTabMin * 100000000)) / 100000000; ;
                                        mvItem.PrecoUnitTabMax = decimal.Truncate((mvItem.PrecoUnitTabMax * 100000000)) / 100000000; ;
                                        mvItem.Ordem = decimal.Truncate(mvItem.Ordem);

                                        // On insert both the expected-delivery and the release
                                        // dates keep only their calendar day.
                                        mvItem.DataPrevEntrega = DateTime.Parse(mvItem.DataPrevEntrega.ToShortDateString());
                                        mvItem.LiberacaoData = DateTime.Parse(mvItem.LiberacaoData.ToShortDateString());

                                        strSQL = "";
                                        // Positional lists again: DattaUltEntrega starts as null,
                                        // Empresa is '001' and Edicao is a literal timestamp, so
                                        // columns and values must be kept in step when fields are
                                        // added.
                                        strSQL = strSQL + " insert into PedidosItens  ( ";
                                        strSQL = strSQL + " PedidosItens.Seq, ";
                                        strSQL = strSQL + " PedidosItens.SeqPedido, ";
                                        strSQL = strSQL + " PedidosItens.Item, ";
                                        strSQL = strSQL + " PedidosItens.SeqProduto, ";
                                        strSQL = strSQL + " PedidosItens.Alternativo, ";
                                        strSQL = strSQL + " PedidosItens.Nome, ";
                                        strSQL = strSQL + " PedidosItens.Unidade, ";
                                        strSQL = strSQL + " PedidosItens.Proporcao, ";
                                        strSQL = strSQL + " PedidosItens.DattaPrevEntrega, ";
                                        strSQL = strSQL + " PedidosItens.DattaUltEntrega, ";
                                        strSQL = strSQL + " PedidosItens.Estatus, ";
                                        strSQL = strSQL + " PedidosItens.QPedida, ";
                                        strSQL = strSQL + " PedidosItens.QExpedida, ";
                                        strSQL = strSQL + " PedidosItens.QFaturada, ";
                                        strSQL = strSQL + " PedidosItens.QCancelada, ";
                                        strSQL = strSQL + " PedidosItens.MotivoCancelamento, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnit, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTab, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTabMin, ";
                                        strSQL = strSQL + " PedidosItens.PrecoUnitTabMax, ";
                                        strSQL = strSQL + " PedidosItens.CST, ";
                                        strSQL = strSQL + " PedidosItens.Bonificacao, ";
                                        strSQL = strSQL + " PedidosItens.Texto, ";
                                        strSQL = strSQL + " PedidosItens.Valor, ";
                                        strSQL = strSQL + " PedidosItens.Liberacao, ";
                                        strSQL = strSQL + " PedidosItens.LiberacaoOperador, ";
                                        strSQL = strSQL + " PedidosItens.LiberacaoDatta, ";
                                        strSQL = strSQL + " PedidosItens.CFOP, ";
                                        strSQL = strSQL + " PedidosItens.Destinacao, ";
                                        strSQL = strSQL + " PedidosItens.Propriedade, ";
                                        strSQL = strSQL + " PedidosItens.DescontoValor, ";
                                        strSQL = strSQL + " PedidosItens.DescontoPerc, ";
                                        strSQL = strSQL + " PedidosItens.DescontoCalc, ";
                                        strSQL = strSQL + " PedidosItens.DescontoCred, ";
                                        strSQL = strSQL + " PedidosItens.IPI, ";
                                        strSQL = strSQL + " PedidosItens.ICMS, ";
                                        strSQL = strSQL + " PedidosItens.ICMR, ";
                                        strSQL = strSQL + " PedidosItens.ISS, ";
                                        strSQL = strSQL + " PedidosItens.Ordem, ";
                                        strSQL = strSQL + " PedidosItens.Vendedor, ";
                                        strSQL = strSQL + " PedidosItens.Empresa, ";
                                        strSQL = strSQL + " PedidosItens.Edicao, ";
                                        strSQL = strSQL + " PedidosItens.Operador, ";

                                        strSQL = strSQL + " PedidosItens.NomeExtra, ";
                                        strSQL = strSQL + " PedidosItens.RRImposto, ";

                                        strSQL = strSQL + " PedidosItens.Custo, ";
                                        strSQL = strSQL + " PedidosItens.CustoVenda, ";
                                        strSQL = strSQL + " PedidosItens.CustoMedio, ";
                                        strSQL = strSQL + " PedidosItens.Qualidade, ";
                                        strSQL = strSQL + " PedidosItens.Tipo, ";
                                        strSQL = strSQL + " PedidosItens.CodigoExternoProduto, ";
                                        strSQL = strSQL + " PedidosItens.Cest, ";
                                        strSQL = strSQL + " PedidosItens.SeqGF ";

                                        strSQL = strSQL + " ) values ( ";
                                        strSQL = strSQL + " @Seq, ";
                                        strSQL = strSQL + " @SeqPedido, ";
                                        strSQL = strSQL + " @Item, ";
                                        strSQL = strSQL + " @SeqProduto, ";
                                        strSQL = strSQL + " @Alternativo, ";
                                        strSQL = strSQL + " @Nome, ";
                                        strSQL = strSQL + " @Unidade, ";
                                        strSQL = strSQL + " @Proporcao, ";
                                        strSQL = strSQL + " @DattaPrevEntrega, ";
                                        strSQL = strSQL + " null, ";
                                        strSQL = strSQL + " @Estatus, ";
                                        strSQL = strSQL + " @QPedida, ";
                                        strSQL = strSQL + " @QExpedida, ";
                                        strSQL = strSQL + " @QFaturada, ";
                                        strSQL = strSQL + " @QCancelada, ";
                                        strSQL = strSQL + " @MotivoCancelamento, ";
                                        strSQL = strSQL + " @PrecoUnit, ";
                                        strSQL = strSQL + " @PrecoUnitTab, ";
                                        strSQL = strSQL + " @PrecoUnitTabMin, ";
                                        strSQL = strSQL + " @PrecoUnitTabMax, ";
                                        strSQL = strSQL + " @CST, ";
                                        strSQL = strSQL + " @Bonificacao, ";
                                        strSQL = strSQL + " @Texto, ";
                                        strSQL = strSQL + " @Valor, ";
                                        strSQL = strSQL + " @Liberacao, ";
                                        strSQL = strSQL + " @LiberacaoOperador, ";
                                        strSQL = strSQL + " @LiberacaoDatta, ";
                                        strSQL = strSQL + " @CFOP, ";
                                        strSQL = strSQL + " @Destinacao, ";
                                        strSQL = strSQL + " @Propriedade, ";
                                        strSQL = strSQL + " @DescontoValor, ";
                                        strSQL = strSQL + " @DescontoPerc, ";
                                        strSQL = strSQL + " @DescontoCalc, ";
                                        strSQL = strSQL + " @DescontoCred, ";
                                        strSQL = strSQL + " @IPI, ";
                                        strSQL = strSQL + " @ICMS, ";
                                        strSQL = strSQL + " @ICMR, ";
                                        strSQL = strSQL + " @ISS, ";
                                        strSQL = strSQL + " @Ordem, ";
                                        strSQL = strSQL + " @Vendedor, ";
                                        strSQL = strSQL + " '001', ";
                                        strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                        strSQL = strSQL + " @CodOperador, ";

                                        strSQL = strSQL + " @NomeExtra, ";
                                        strSQL = strSQL + " @RRImpostos, ";

                                        strSQL = strSQL + " @Custo, ";
                                        strSQL = strSQL + " @CustoVenda, ";
                                        strSQL = strSQL + " @CustoMedio, ";
                                        strSQL = strSQL + " @Qualidade, ";
                                        strSQL = strSQL + " @Tipo, ";
                                        strSQL = strSQL + " @CodigoExterno, ";
                                        strSQL = strSQL + " @Cest, ";
                                        strSQL = strSQL + " @SeqGF ";

                                        strSQL = strSQL + " )  ";

                                        cmd.CommandText = strSQL;
                                        // ParametrizarItem is called after Seq, Item and the
                                        // truncated values are assigned to mvItem, so it binds the
                                        // final values; @CodOperador is added separately, as in
                                        // the update.
                                        ParametrizarItem(cmd, pedido, mvItem);
                                        cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception eItem)
                                    { throw new Exception("PedidoDAL - Falha na inclusão de item. " + mvItem.Item.ToString() + "\n" + eItem.Message); }
                                }
                            }

                            //Parcelas
                            try
                            {
                                // On alteration all installments are deleted and the list in
                                // pedido is inserted again, so an empty Parcelas list leaves the
                                // order with none.
                                if (pedido.Operacao.Equals("ALTE"))
                                {
                                    cmd.CommandText = " delete from PedidosParc where SeqPedido = @SeqPedido ";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.ExecuteNonQuery();
                                }

                                foreach (Modelo.Cadastro.MVParcela mvParcela in pedido.Parcelas)
                                {
                                    // The due date keeps only its calendar day, and the trimmed
                                    // value is written back to the installment object before being
                                    // sent.
                                    mvParcela.DataVenc = DateTime.Parse(mvParcela.DataVenc.ToShortDateString());

                                    strSQL = "";
                                    strSQL = strSQL + " insert into PedidosParc ( ";
                                    strSQL = strSQL + " PedidosParc.SeqPedido, ";
                                    strSQL = strSQL + " PedidosParc.Parcela, ";
                                    strSQL = strSQL + " PedidosParc.Valor, ";
                                    strSQL = strSQL + " PedidosParc.DattaVenc, ";
                                    strSQL = strSQL + " PedidosParc.Natureza, ";
                                    strSQL = strSQL + " PedidosParc.Portador, ";
                                    strSQL = strSQL + " PedidosParc.Especie, ";
                                    strSQL = strSQL + " PedidosParc.DescIncond, ";
                                    strSQL = strSQL + " PedidosParc.FlagPaga, ";
                                    strSQL = strSQL + " PedidosParc.XComissao, ";
                                    strSQL = strSQL + " PedidosParc.TaxaPermanencia, ";
                                    strSQL = strSQL + " PedidosParc.DiasPermanencia, ";
                                    strSQL = strSQL + " PedidosParc.TaxaAdminist, ";
                                    strSQL = strSQL + " PedidosParc.VrVariacao, ";
                                    strSQL = strSQL + " PedidosParc.Empresa, ";
                                    strSQL = strSQL + " PedidosParc.Edicao, ";
                                    strSQL = strSQL + " PedidosParc.Operador, ";

                                    strSQL = strSQL + " PedidosParc.FormaReajuste, ";
                                    strSQL = strSQL + " PedidosParc.Indice, ";
                                    strSQL = strSQL + " PedidosParc.VrIndexado, ";
                                    strSQL = strSQL + " PedidosParc.VrDespesas, ";
                                    strSQL = strSQL + " PedidosParc.PercMulta ";
                                    
                                    strSQL = strSQL + " ) values ( ";
                                    strSQL = strSQL + " @SeqPedido, ";
                                    strSQL = strSQL + " @Parcela, ";
                                    strSQL = strSQL + " @Valor, ";
                                    strSQL = strSQL + " @DattaVenc, ";
                                    strSQL = strSQL + " @Natureza, ";
                                    strSQL = strSQL + " @Portador, ";
                                    strSQL = strSQL + " @Especie, ";
                                    strSQL = strSQL + " @DescIncond, ";
                                    strSQL = strSQL + " @FlagPaga, ";
                                    strSQL = strSQL + " @XComissao, ";
                                    strSQL = strSQL + " @TaxaPermanencia, ";
                                    strSQL = strSQL + " @DiasPermanencia, ";
                                    strSQL = strSQL + " @TaxaAdminist, ";
                                    strSQL = strSQL + " @VrVariacao, ";
                                    strSQL = strSQL + " '001', ";
                                    strSQL = strSQL + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    strSQL = strSQL + " @CodOperador, ";

                                    strSQL = strSQL + " @FormaReajuste, ";
                                    strSQL = strSQL + " @Indice, ";
                                    strSQL = strSQL + " @VrIndexado, ";
                                    strSQL = strSQL + " @VrDespesas, ";
                                    strSQL = strSQL + " @PercMulta ";
                                    
                                    strSQL = strSQL + " ) ";

                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    
                                    // Parameters are added in a different order from the columns,
                                    // which does not matter because SqlClient binds them by name;
                                    // @Portador takes CodCarteira and @FlagPaga takes Situacao.
                                    cmd.Parameters.Add(new SqlParameter("@SeqPedido", pedido.Seq));
                                    cmd.Parameters.Add(new SqlParameter("@Parcela", mvParcela.Parcela));
                                    cmd.Parameters.Add(new SqlParameter("@Valor", mvParcela.Valor));
                                    cmd.Parameters.Add(new SqlParameter("@DattaVenc", mvParcela.DataVenc));
                                    cmd.Parameters.Add(new SqlParameter("@Natureza", mvParcela.CodNatureza));
                                    cmd.Parameters.Add(new SqlParameter("@Portador", mvParcela.CodCarteira));
                                    cmd.Parameters.Add(new SqlParameter("@Especie", mvParcela.CodEspecie));
                                    cmd.Parameters.Add(new SqlParameter("@DescIncond", mvParcela.DescIncond));
                                    cmd.Parameters.Add(new SqlParameter("@FlagPaga", mvParcela.Situacao));
                                    cmd.Parameters.Add(new SqlParameter("@XComissao", mvParcela.XComissao));
                                    cmd.Parameters.Add(new SqlParameter("@TaxaPermanencia", mvParcela.TaxaPermanencia));
                                    cmd.Parameters.Add(new SqlParameter("@DiasPermanencia", mvParcela.DiasPermanencia));
                                    cmd.Parameters.Add(new SqlParameter("@TaxaAdminist", mvParcela.TaxaAdminist));
                                    cmd.Parameters.Add(new SqlParameter("@VrVariacao", mvParcela.VrVariacao));
                                    cmd.Parameters.Add(new SqlParameter("@CodOperador", Modelo.Cadastro.Comum.CodOperador ?? ""));

                                    cmd.Parameters.Add(new SqlParameter("@FormaReajuste", mvParcela.FormaReajuste));
                                    cmd.Parameters.Add(new SqlParameter("@VrIndexado", mvParcela.VrIndexado));
                                    cmd.Parameters.Add(new SqlParameter("@VrDespesas", mvParcela.VrDespesas));
                                    cmd.Parameters.Add(new SqlParameter("@PercMulta", mvParcela.PercMulta));

                                    // A blank or whitespace-only index code is stored as NULL; any
                                    // other value goes in unchanged.
                                    if (mvParcela.Indice.Trim().Equals(""))
                                    { cmd.Parameters.Add(new SqlParameter("@Indice", DBNull.Value)); }
                                    else
                                    { cmd.Parameters.Add(new SqlParameter("@Indice", mvParcela.Indice)); }

                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch (Exception eParc)
                            { throw new Exception("PedidoDAL Falha na inclusão de parcela de pedido. \n" + eParc.Message); }

                            // The log entry is written inside the same try, after every section,
                            // so a failure here is wrapped like any other and ts.Complete is
                            // skipped. Its text joins trimmed Fato, trimmed branch code and Codigo
                            // with single spaces.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "PedidoDAL", pedido.Seq, "INCL", pedido.Fato.Trim() + " " + pedido.Filial.Codigo.Trim() + " " + pedido.Codigo.ToString());

                            // Marks the scope for commit; the commit itself happens when the
                            // TransactionScope is disposed at the end of its using block, after
                            // the command and connection are disposed.
                            ts.Complete();
                        }
                        catch (Exception eGeral)
                        {
                            // Wraps any section's already-prefixed exception once more; because
                            // ts.Complete was not reached, disposing the scope rolls back
                            // everything written so far.
                            throw new Exception("PedidoDAL - Falha na inclusão de pedido \n" + eGeral.Message);
                        }

                        // Reached only after Complete; this empty string is the method's single
                        // success result.
                        return "";
                    }
                }                
            }
            catch (Exception eG)
            {
                // Final wrapper for every error, including validation failures from Consistir and
                // transaction errors raised while the scope is disposed, such as an abort after
                // the 60-second limit.
                throw new Exception("PedidoDAL - Falha na edição de pedido. \n" + eG.Message);
            }
        }
    }
}
