/*
 * Loads one order from SQL Server into the passed Pedido, filling its header, the party tables,
 * installments, deductions, expenses, items and each item's taxes, lots and pieces. Ler opens one
 * connection and reuses one SqlCommand. The header query runs first because it fixes pedido.Seq,
 * and every later query filters on that value through @Seq. Item-level rows are read after the
 * items and attached by matching SeqItem against each item's Seq, while related records are
 * completed through other DAL classes' Ler methods. The result is an empty string on success or a
 * message when no header row exists, and any other failure is thrown as a wrapped exception.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public partial class PedidoDAL
    {
        /// <summary>
        /// Fills pedido in place and returns a status string. The caller either sets Seq, or leaves
        /// Seq as "" and sets Filial.Codigo, Codigo and Fato; both paths continue with the Seq read
        /// from the database. Sub-objects such as Filial, Transacao, CPG, Transportadora, CFOP,
        /// Natureza, Agente and Vendedor are assigned through without null checks, so they must
        /// already exist on pedido before the call.
        /// </summary>
        public static string Ler(Modelo.Cadastro.Pedido pedido)
        {
            // Stays "" on every path that reaches the final return; only the not-found branch
            // returns other text.
            String sRetorno = "";
            // Declared outside the try blocks so the finally can close whichever reader was opened
            // last, including one left open when a section throws midway through its loop.
            SqlDataReader objReader = null;
            // One connection serves every query below. The explicit Close in the finally runs
            // first, and the using block then disposes the connection even when Ler throws.
            using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                cn.Open();
                // A single command object is reused by every section: each one replaces
                // CommandText and clears Parameters before adding its own, so no section depends
                // on what the previous one left behind.
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;
                // Outer try: each inner section wraps its own failure with a section-specific
                // message, and the outer catch wraps that again, so a caller sees two prefixed
                // lines ahead of the underlying message.
                try
                {
                    String SQL = "";
                    try
                    {
                        SQL = "";
                        SQL += "  select top 1   ";  //sempre só haverá 1 registro, já que será feita a pesquisa pela chave
                        SQL += "  Pedidos.Seq,   ";
                        SQL += "  Pedidos.Empresa,   ";
                        SQL += "  Pedidos.Fato,   ";
                        // Each case expression returns a display name next to its coded column.
                        // Codes not listed come back unchanged, so for an unlisted Fato code
                        // FatoNome simply equals Fato; Tipo, Estatus, Destinacao and CiFob follow
                        // the same rule.
                        SQL += "  case   ";
                        SQL += "    when Pedidos.Fato = 'SC' then 'Saída'   ";
                        SQL += "    when Pedidos.Fato = 'SI' then 'Interno'   ";
                        SQL += "    when Pedidos.Fato = 'ST' then 'Transferência'   ";
                        SQL += "    when Pedidos.Fato = 'EF' then 'Entrada'   ";
                        SQL += "    else Pedidos.Fato   ";
                        SQL += "  end as FatoNome,   ";

                        SQL += "  Pedidos.Filial,   ";
                        SQL += "  Pedidos.Codigo,   ";
                        SQL += "  Pedidos.Tipo,   ";
                        SQL += "  case   ";
                        SQL += "    when Pedidos.Tipo = 'N' then 'Normal'   ";
                        SQL += "    when Pedidos.Tipo = 'C' then 'Coleta'   ";
                        SQL += "    when Pedidos.Tipo = 'B' then 'BackOrder'   ";
                        SQL += "    else Pedidos.Tipo   ";
                        SQL += "  end as TipoNome,   ";

                        SQL += "  Pedidos.FormaNegociacao,   ";
                        SQL += "  Pedidos.Datta,   ";
                        SQL += "  Pedidos.DattaPrevEntrega,   ";
                        // Nullable dates are coalesced to 1900-01-01 because a DBNull turns into
                        // an empty string through ToString, and DateTime.Parse would throw on it.
                        // Callers therefore see 1900-01-01 where the column was null. Datta and
                        // DattaPrevEntrega are not coalesced, so a null in either fails the header
                        // section.
                        SQL += "  coalesce(Pedidos.DattaUltEntrega, '1900-01-01') as DattaUltEntrega,   ";
                        SQL += "  Pedidos.Estatus,   ";
                        SQL += "  case   ";
                        SQL += "    when Pedidos.Estatus = 'N' then 'Normal'   ";
                        SQL += "    when Pedidos.Estatus = 'C' then 'Cancelado'   ";
                        SQL += "    else Pedidos.Estatus   ";
                        SQL += "  end as EstatusNome,   ";
                        SQL += "  Pedidos.PercEntrega,   ";
                        // For string columns, coalescing to '' yields the same text that
                        // DBNull.ToString would give, so CPG.Codigo and CodMunicipioPrestServ end
                        // up empty rather than failing when the column is null.
                        SQL += "  coalesce (Pedidos.CPG, '') as CPG,   ";
                        // A null Transportadora is replaced inside the query by the Codigo of
                        // whatever row top 1 returns from Transp. This fills
                        // pedido.Transportadora.Codigo even when the order has none, provided
                        // Transp has rows; if it is empty, the value stays null and reads as "".
                        SQL += "  coalesce(Pedidos.Transportadora, (select top 1 Codigo from Transp)) as Transportadora,  ";
                        SQL += "  Pedidos.Texto,   ";
                        SQL += "  Pedidos.Valor,   ";
                        SQL += "  Pedidos.Liberacao,   ";
                        SQL += "  Pedidos.LiberacaoOperador,   ";
                        SQL += "  coalesce(Pedidos.LiberacaoDatta, '1900-01-01') as LiberacaoDatta,   ";
                        SQL += "  Pedidos.CFOP,   ";
                        SQL += "  Pedidos.CFOPDescricao,   ";
                        SQL += "  Pedidos.Destinacao,   ";
                        SQL += "  case   ";
                        SQL += "    when Pedidos.Destinacao = 'C' then 'Consumo'   ";
                        SQL += "    when Pedidos.Destinacao = 'R' then 'Revenda'   ";
                        SQL += "    when Pedidos.Destinacao = 'I' then 'Industrialização'   ";
                        SQL += "    when Pedidos.Destinacao = 'A' then 'Ativo'   ";
                        SQL += "    else Pedidos.Destinacao   ";
                        SQL += "  end as DestinacaoNome,   ";
                        SQL += "  Pedidos.Natureza,   ";
                        SQL += "  Pedidos.DescontoValor,   ";
                        SQL += "  Pedidos.DescontoPerc,   ";
                        SQL += "  Pedidos.DescontoCalc,   ";
                        SQL += "  Pedidos.Deducoes,   ";
                        SQL += "  Pedidos.DespesaDentro,   ";
                        SQL += "  Pedidos.DespesaFora,   ";
                        SQL += "  Pedidos.Razao,   ";
                        SQL += "  Pedidos.RazaoPositiva,   ";
                        SQL += "  Pedidos.RazaoNegativa,   ";
                        SQL += "  Pedidos.IPI,   ";
                        SQL += "  Pedidos.ICMS,   ";
                        SQL += "  Pedidos.ICMR,   ";
                        SQL += "  Pedidos.ISS,   ";
                        SQL += "  Pedidos.Padrao,   ";
                        SQL += "  Pedidos.NumeroExterno,   ";
                        SQL += "  Pedidos.Tic,   ";
                        SQL += "  Pedidos.Edicao,   ";
                        SQL += "  Pedidos.Operador,   ";
                        SQL += "  Pedidos.HorarioEntrega,   ";
                        SQL += "  coalesce(Pedidos.CodMunicPrestServ, '') as CodMunicPrestServ,   ";
                        SQL += "  Pedidos.SubstitutoTributario,   ";
                        SQL += "  Pedidos.Observacao,   ";
                        SQL += "  Pedidos.Posicao,   ";
                        SQL += "  Pedidos.Qualidade,   ";
                        SQL += "  Pedidos.DespesaComercial,   ";
                        SQL += "  Pedidos.CCusto,   ";
                        SQL += "  Pedidos.Origem,   ";
                        SQL += "  Pedidos.CiFob,   ";
                        SQL += "  case   ";
                        SQL += "    when Pedidos.CiFob = 'C' then 'CIF'   ";
                        SQL += "    when Pedidos.CiFob = 'F' then 'FOB'   ";
                        SQL += "    else Pedidos.CiFob   ";
                        SQL += "  end as CiFobNome   ";

                        SQL += " from Pedidos  ";
                        // Choice of key: an empty Seq means the caller identifies the order by
                        // Filial, Codigo and Fato; any other Seq is used alone. For example, Seq
                        // "" with Filial "01", Codigo "123" and Fato "SC" builds the three-column
                        // where clause and ignores @Seq.
                        if (pedido.Seq.Equals(""))
                        {
                            SQL += " where Pedidos.Filial = @Filial  ";
                            SQL += "   and Pedidos.Codigo = @Codigo  ";
                            SQL += "   and Pedidos.Fato   = @Fato  ";
                        }
                        else
                        {
                            SQL += " where Pedidos.Seq = @Seq  ";
                        }                        

                        cm.CommandText = SQL;
                        // Clearing keeps the parameter list to exactly what this query adds; the
                        // same step repeats before every later query on this shared command.
                        cm.Parameters.Clear();
                        // All four parameters are added on either path, although the where clause
                        // references only the ones it needs. SQL Server accepts declared
                        // parameters that the command text does not use.
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));
                        cm.Parameters.Add(new SqlParameter("@Filial", pedido.Filial.Codigo));
                        cm.Parameters.Add(new SqlParameter("@Codigo", pedido.Codigo));
                        cm.Parameters.Add(new SqlParameter("@Fato", pedido.Fato));                        

                        objReader = cm.ExecuteReader();

                        // Set inside the loop so that, once the reader is closed, an empty result
                        // can be told apart from a found row.
                        bool existeNoBanco = false;
                        while (objReader.Read())
                        {
                            existeNoBanco = true;

                            // Seq is overwritten from the row, so a lookup by Filial/Codigo/Fato
                            // ends with the real Seq, which every child query below binds as @Seq.
                            // Trim removes surrounding spaces so later Equals checks, such as Fato
                            // against "SI" or "EF", compare the bare code.
                            pedido.Seq = objReader["Seq"].ToString().Trim();
                            pedido.Fato = objReader["Fato"].ToString().Trim();
                            pedido.FatoNome = objReader["FatoNome"].ToString().Trim();

                            pedido.Filial.Codigo = objReader["Filial"].ToString().Trim();
                            pedido.Codigo = objReader["Codigo"].ToString().Trim();
                            pedido.TipoPedido = objReader["Tipo"].ToString().Trim();
                            // Column names and model names differ in several places here
                            // (FormaNegociacao to Transacao.Codigo, Datta to DataPedido, Estatus
                            // to Status, Observacao to TextoObserv, CCusto to CodCCusto), so map
                            // each field by the reader key rather than by the property name.
                            pedido.Transacao.Codigo = objReader["FormaNegociacao"].ToString().Trim();

                            pedido.DataPedido = DateTime.Parse(objReader["Datta"].ToString());
                            pedido.DataPrevEntrega = DateTime.Parse(objReader["DattaPrevEntrega"].ToString());
                            pedido.DataUltEntrega = DateTime.Parse(objReader["DattaUltEntrega"].ToString());
                            pedido.Status = objReader["Estatus"].ToString().Trim();
                            pedido.StatusNome = objReader["EstatusNome"].ToString().Trim();
                            // Numeric columns go through ToString and then Decimal.Parse, both
                            // using the current culture, so the text round-trips. A null numeric
                            // column gives "" and Decimal.Parse throws a FormatException, which
                            // the header catch wraps.
                            pedido.PercEntrega = Decimal.Parse(objReader["PercEntrega"].ToString());
                            pedido.CPG.Codigo = objReader["CPG"].ToString().Trim();
                            pedido.Transportadora.Codigo = objReader["Transportadora"].ToString().Trim();
                            pedido.Texto = objReader["Texto"].ToString().Trim();
                            pedido.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            pedido.Liberacao = objReader["Liberacao"].ToString().Trim();
                            pedido.LiberacaoOperador = objReader["LiberacaoOperador"].ToString().Trim();
                            pedido.LiberacaoData = DateTime.Parse(objReader["LiberacaoDatta"].ToString());
                            pedido.CFOP.Codigo = objReader["CFOP"].ToString().Trim();
                            pedido.CFOP.Descricao = objReader["CFOPDescricao"].ToString().Trim();
                            pedido.Destinacao = objReader["Destinacao"].ToString().Trim();
                            pedido.DestinacaoNome = objReader["DestinacaoNome"].ToString().Trim();
                            pedido.Natureza.Codigo = objReader["Natureza"].ToString().Trim();
                            pedido.VrDesconto = Decimal.Parse(objReader["DescontoValor"].ToString());
                            pedido.PercDesconto = Decimal.Parse(objReader["DescontoPerc"].ToString());
                            pedido.DescontoCalc = Decimal.Parse(objReader["DescontoCalc"].ToString());
                            pedido.VrDeducoes = Decimal.Parse(objReader["Deducoes"].ToString());
                            pedido.VrDespesaDentro = Decimal.Parse(objReader["DespesaDentro"].ToString());
                            pedido.VrDespesaFora = Decimal.Parse(objReader["DespesaFora"].ToString());
                            pedido.Razao = Decimal.Parse(objReader["Razao"].ToString());
                            pedido.RazaoPositiva = Decimal.Parse(objReader["RazaoPositiva"].ToString());
                            pedido.RazaoNegativa = Decimal.Parse(objReader["RazaoNegativa"].ToString());
                            pedido.IPI = Decimal.Parse(objReader["IPI"].ToString());
                            pedido.ICMS = Decimal.Parse(objReader["ICMS"].ToString());
                            pedido.ICMR = Decimal.Parse(objReader["ICMR"].ToString());
                            pedido.ISS = Decimal.Parse(objReader["ISS"].ToString());
                            pedido.Padrao = objReader["Padrao"].ToString().Trim();
                            pedido.NumeroExterno = objReader["NumeroExterno"].ToString().Trim();
                            pedido.Tic = objReader["Tic"].ToString().Trim();
                            pedido.HorarioEntrega = objReader["HorarioEntrega"].ToString().Trim();
                            pedido.CodMunicipioPrestServ = objReader["CodMunicPrestServ"].ToString().Trim();
                            pedido.SubstitutoTributario = objReader["SubstitutoTributario"].ToString().Trim();
                            pedido.TextoObserv = objReader["Observacao"].ToString().Trim();
                            pedido.Posicao = objReader["Posicao"].ToString().Trim();
                            pedido.Qualidade = Decimal.Parse(objReader["Qualidade"].ToString());
                            pedido.DespesaComercial = Decimal.Parse(objReader["DespesaComercial"].ToString());
                            pedido.CodCCusto = objReader["CCusto"].ToString().Trim();
                            pedido.Origem = objReader["Origem"].ToString().Trim();
                            // The key "Cifob" differs in case from the alias CiFob.
                            // SqlDataReader's name lookup falls back to a case-insensitive match,
                            // which is what finds it; the same fallback serves "SeqGF",
                            // "RRImposto" and "PercRedbase" further down.
                            pedido.CifFob = objReader["Cifob"].ToString().Trim();
                        }
                        // The reader is closed before the command runs again on this connection,
                        // because an open SqlDataReader blocks further commands on it unless
                        // multiple active result sets are enabled. Every section below closes its
                        // reader for the same reason.
                        objReader.Close();
                        // When there is no header row, Ler stops here and returns a message built
                        // from Codigo, Seq and Fato, leaving pedido as passed in; the finally
                        // still closes the connection. No exception is raised, so callers must
                        // check for a non-empty return.
                        if (existeNoBanco == false) return "Não existe pedido " + pedido.Codigo + " " + pedido.Seq + pedido.Fato;

                        // These related reads receive only the sub-object whose Codigo was just
                        // set, never cn or cm, so they run apart from this connection. An
                        // exception from any of them lands in the header catch and is reported as
                        // a header failure.
                        FilialDAL.Ler(pedido.Filial);
                        TransacaoDAL.Ler(pedido.Transacao);
                        CPGDAL.Ler(pedido.CPG);

                        NaturezaDAL.Ler(pedido.Natureza);
                        CFOPDAL.Ler(pedido.CFOP);
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de cabeçalho de pedido. \n" + exErro.Message);
                    }

                    // Party lookups: PedidosFornec, PedidosClientes, PedidosTransf,
                    // PedidosInternos and PedidosProducao all write pedido.Agente.Codigo, so
                    // Agente ends up holding a supplier, customer, branch or cost center depending
                    // on which tables have rows. They run in this order, so a later table with
                    // rows overwrites an earlier one, and within each loop the last row read wins.
                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  PedidosFornec.Fornecedor,    ";
                        SQL += "  PedidosFornec.Comprador    ";

                        SQL += "  from PedidosFornec ";
                        SQL += "  where PedidosFornec.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // Fornecedor goes to Agente and Comprador to Vendedor, the same two
                            // properties the customer section fills with Cliente and Vendedor.
                            pedido.Agente.Codigo = objReader["Fornecedor"].ToString().Trim();
                            pedido.Vendedor.Codigo = objReader["Comprador"].ToString().Trim();
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de fornecedor de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  PedidosClientes.Cliente,    ";
                        SQL += "  PedidosClientes.Vendedor,    ";

                        SQL += "  coalesce (PedidosClientes.Equipe, '') as Equipe, ";
                        SQL += "  coalesce (PedidosClientes.CodEnderecoEntrega, '') as CodEnderecoEntrega ";

                        SQL += "  from PedidosClientes ";
                        SQL += "  where PedidosClientes.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // If an order has rows in both PedidosFornec and PedidosClientes,
                            // these customer values replace the supplier values set just above.
                            pedido.Agente.Codigo = objReader["Cliente"].ToString().Trim();
                            pedido.Vendedor.Codigo = objReader["Vendedor"].ToString().Trim();
                            // Only this section sets CodEnderecoEntrega. For an order with no
                            // PedidosClientes row, it keeps whatever value pedido already held.
                            pedido.CodEnderecoEntrega = objReader["CodEnderecoEntrega"].ToString().Trim();
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de cliente de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  PedidosTransf.Filial   ";

                        SQL += "  from PedidosTransf ";
                        SQL += "  where PedidosTransf.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // For transfers, the Filial code from PedidosTransf becomes Agente;
                            // Vendedor is left untouched here.
                            pedido.Agente.Codigo = objReader["Filial"].ToString().Trim();
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de transferência de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  PedidosInternos.CCusto ";
                        SQL += "  from PedidosInternos ";
                        SQL += "  where PedidosInternos.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // Only orders whose Fato is "SI" take the cost center from
                            // PedidosInternos; rows for any other Fato are read and discarded.
                            if (pedido.Fato.Equals("SI"))
                            {
                                pedido.Agente.Codigo = objReader["CCusto"].ToString().Trim();
                                pedido.CodCCusto = objReader["CCusto"].ToString().Trim();
                            }
                        }
                        objReader.Close();

                        SQL = "";
                        SQL += "  select ";
                        SQL += "  PedidosProducao.CCusto, ";
                        SQL += "  coalesce(PedidosProducao.SeqGF, '') as SeqGf ";
                        SQL += "  from PedidosProducao ";
                        SQL += "  where PedidosProducao.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // Production rows are applied whatever the Fato, replacing the Agente
                            // and CodCCusto set by earlier sections. SeqFase receives SeqGF, or ""
                            // when it is null. Both queries share one catch, so a failure in
                            // either is reported as the internal-order message.
                            pedido.SeqFase = objReader["SeqGF"].ToString().Trim();
                            pedido.Agente.Codigo = objReader["CCusto"].ToString().Trim();
                            pedido.CodCCusto = objReader["CCusto"].ToString().Trim();
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de interno de pedido. \n" + exErro.Message);
                    }

                    // Parcelas is emptied before reading so that repeated Ler calls on the same
                    // object don't stack installments. Deducoes, Despesas and Itens are cleared
                    // the same way below.
                    pedido.Parcelas.Clear();
                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  Parcela, ";
                        SQL += "  Valor, ";
                        SQL += "  DattaVenc, ";
                        SQL += "  Natureza,    ";
                        SQL += "  Portador, ";
                        SQL += "  Especie, ";
                        SQL += "  DescIncond, ";
                        SQL += "  FlagPaga, ";
                        SQL += "  XComissao, ";
                        SQL += "  TaxaPermanencia, ";
                        SQL += "  DiasPermanencia, ";
                        SQL += "  TaxaAdminist, ";
                        SQL += "  VrVariacao, ";
                        SQL += "  FormaReajuste, ";
                        SQL += "  coalesce(Indice, '') as Indice, ";
                        SQL += "  coalesce(VrIndexado, 0) as VrIndexado, ";
                        SQL += "  coalesce(VrDespesas, 0) as VrDespesas, ";
                        SQL += "  coalesce(PercMulta, 0) as PercMulta ";

                        SQL += "  from PedidosParc ";
                        SQL += "  where PedidosParc.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        // Running total of installment values, used afterwards as the denominator
                        // of each installment's Taxa.
                        decimal dtVrNota = 0;
                        while (objReader.Read())
                        {
                            // A new MVParcela per row. Taxa is not read from the table; it is
                            // derived after the loop from this row's share of the total.
                            Modelo.Cadastro.MVParcela objParcela = new Modelo.Cadastro.MVParcela();
                            objParcela.Parcela = objReader["Parcela"].ToString().Trim();
                            objParcela.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            objParcela.DataVenc = DateTime.Parse(objReader["DattaVenc"].ToString());
                            objParcela.CodNatureza = objReader["Natureza"].ToString().Trim();
                            objParcela.CodCarteira = objReader["Portador"].ToString().Trim();
                            objParcela.CodEspecie = objReader["Especie"].ToString().Trim();
                            objParcela.DescIncond = Decimal.Parse(objReader["DescIncond"].ToString());
                            objParcela.Situacao = objReader["FlagPaga"].ToString().Trim();
                            objParcela.XComissao = Decimal.Parse(objReader["XComissao"].ToString());
                            objParcela.TaxaPermanencia = Decimal.Parse(objReader["TaxaPermanencia"].ToString());
                            objParcela.DiasPermanencia = Decimal.Parse(objReader["DiasPermanencia"].ToString());
                            objParcela.TaxaAdminist = Decimal.Parse(objReader["TaxaAdminist"].ToString());
                            objParcela.VrVariacao = Decimal.Parse(objReader["VrVariacao"].ToString());
                            objParcela.FormaReajuste = objReader["FormaReajuste"].ToString().Trim();
                            objParcela.Indice = objReader["Indice"].ToString().Trim();
                            objParcela.VrIndexado = Decimal.Parse(objReader["VrIndexado"].ToString());
                            objParcela.VrDespesas = Decimal.Parse(objReader["VrDespesas"].ToString());
                            objParcela.PercMulta = Decimal.Parse(objReader["PercMulta"].ToString());
                            pedido.Parcelas.Add(objParcela);
                            dtVrNota += objParcela.Valor;
                        }
                        objReader.Close();
                        // Taxa is computed only when the total is positive, which also guarantees
                        // that Parcelas[0] exists for the correction below. With no installments,
                        // or a zero or negative total, each Taxa keeps whatever a new MVParcela
                        // holds.
                        if (dtVrNota > 0)
                        {
                            Decimal dtSomaTaxa = 0;
                            foreach (Modelo.Cadastro.MVParcela objParcela in pedido.Parcelas)
                            {
                                // Each Taxa is the installment's share of the total as a
                                // percentage, truncated rather than rounded to four decimals by
                                // multiplying by 10000, truncating and dividing back. Example:
                                // three installments of 100 give 100/300*100 = 33.3333…, times
                                // 10000 = 333333.33…, truncated to 333333, so each Taxa is 33.3333
                                // and the sum is 99.9999.
                                objParcela.Taxa = Decimal.Truncate((objParcela.Valor / dtVrNota) * 100 * 10000) / 10000;
                                dtSomaTaxa = dtSomaTaxa + objParcela.Taxa;
                            }
                            // The leftover from truncation is pushed into the first installment so
                            // the shares add up to exactly 100. Continuing the example, the sum
                            // 99.9999 is below 100, so the second branch adds 0.0001 and the first
                            // Taxa becomes 33.3334 while the others stay 33.3333.
                            if (dtSomaTaxa > 100) pedido.Parcelas[0].Taxa = pedido.Parcelas[0].Taxa - (dtSomaTaxa - 100);
                            if (dtSomaTaxa < 100) pedido.Parcelas[0].Taxa = pedido.Parcelas[0].Taxa + (100 - dtSomaTaxa);
                        }
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de parcelas de pedido. \n" + exErro.Message);
                    }

                    // Deductions and expenses are copied row by row into flat lists on pedido. No
                    // totals are recomputed from them; the header's Deducoes, DespesaDentro and
                    // DespesaFora values stay as read from Pedidos.
                    try
                    {
                        pedido.Deducoes.Clear();
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  Tipo,    ";
                        SQL += "  Operacao,    ";
                        SQL += "  Valor,    ";
                        SQL += "  Base,    ";
                        SQL += "  Aliquota    ";
                        SQL += "  from PedidosDeducoes ";
                        SQL += "  where PedidosDeducoes.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            Modelo.Cadastro.MVDeducao objDeducao = new Modelo.Cadastro.MVDeducao();
                            objDeducao.Tipo = objReader["Tipo"].ToString().Trim();
                            objDeducao.Operacao = objReader["Operacao"].ToString().Trim();
                            objDeducao.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            objDeducao.VrBase = Decimal.Parse(objReader["Base"].ToString()); ;
                            objDeducao.Aliquota = Decimal.Parse(objReader["Aliquota"].ToString());
                            pedido.Deducoes.Add(objDeducao);
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de dedução de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        pedido.Despesas.Clear();
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  Codigo,    ";
                        SQL += "  Valor,    ";
                        SQL += "  FlagDentroFora,    ";
                        SQL += "  Texto,    ";
                        SQL += "  Fornecedor,    ";
                        SQL += "  FlagComercial   ";
                        SQL += "  from PedidosDespesas ";
                        SQL += "  where PedidosDespesas.SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            Modelo.Cadastro.MVDespesa objDespesa = new Modelo.Cadastro.MVDespesa();
                            objDespesa.Codigo = objReader["Codigo"].ToString().Trim();
                            objDespesa.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            objDespesa.FlagDentroFora = objReader["FlagDentroFora"].ToString().Trim();
                            objDespesa.Texto = objReader["Texto"].ToString().Trim();
                            objDespesa.CodFornecedor = objReader["Fornecedor"].ToString().Trim();
                            objDespesa.FlagComercial = objReader["FlagComercial"].ToString().Trim();
                            pedido.Despesas.Add(objDespesa);
                        }
                        objReader.Close();

                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de despesa de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        // Items are cleared and reloaded before taxes, lots and pieces, because
                        // those sections attach rows only to items already present in
                        // pedido.Itens.
                        pedido.Itens.Clear();
                        SQL = "";
                        SQL += "  select  ";
                        SQL += "  Seq,  ";
                        SQL += "  SeqPedido,  ";
                        SQL += "  Item,  ";
                        SQL += "  SeqProduto,  ";
                        SQL += "  Alternativo,  ";
                        SQL += "  Nome,  ";
                        SQL += "  Unidade,  ";
                        SQL += "  Proporcao,  ";
                        SQL += "  DattaPrevEntrega,  ";
                        SQL += "  coalesce(DattaUltEntrega, '1900-01-01') as DattaUltEntrega, ";
                        SQL += "  Estatus,  ";
                        SQL += "  QPedida, ";
                        SQL += "  QExpedida, ";
                        SQL += "  QFaturada, ";
                        SQL += "  QCancelada, ";
                        SQL += "  MotivoCancelamento, ";
                        SQL += "  PrecoUnit,  ";
                        SQL += "  PrecoUnitTab,  ";
                        SQL += "  PrecoUnitTabMin,  ";
                        SQL += "  PrecoUnitTabMax,  ";
                        SQL += "  CST,  ";
                        SQL += "  Bonificacao,  ";
                        SQL += "  Texto,  ";
                        SQL += "  Valor,  ";
                        SQL += "  Liberacao,  ";
                        SQL += "  LiberacaoOperador,  ";
                        SQL += "  coalesce(LiberacaoDatta, '1900-01-01') as LiberacaoDatta, ";
                        SQL += "  CFOP,  ";
                        SQL += "  Destinacao,  ";
                        SQL += "  Propriedade,  ";
                        SQL += "  DescontoValor,  ";
                        SQL += "  DescontoPerc,  ";
                        SQL += "  DescontoCalc,  ";
                        SQL += "  DescontoCred,  ";
                        SQL += "  IPI,  ";
                        SQL += "  ICMS,  ";
                        SQL += "  ICMR,  ";
                        SQL += "  ISS,  ";
                        SQL += "  Ordem,  ";
                        SQL += "  Vendedor,  ";
                        SQL += "  Empresa,  ";
                        SQL += "  Edicao,  ";
                        SQL += "  Operador,  ";
                        SQL += "  NomeExtra,  ";
                        SQL += "  coalesce(RRImposto, '') as RRimposto, ";
                        SQL += "  Custo,  ";
                        SQL += "  CustoVenda,  ";
                        SQL += "  CustoMedio,  ";
                        SQL += "  Qualidade,  ";
                        SQL += "  Tipo,  ";
                        SQL += "  CodigoExternoProduto,  ";
                        SQL += "  Cest,  ";
                        SQL += "  coalesce(SeqGF, '') as SeqGF  ";
                        SQL += " from PedidosItens ";
                        SQL += " where SeqPedido = @Seq ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            // A fresh PedidoItem per row. Its Impostos, Lotes and Pecas lists are
                            // filled by the sections after this loop, matched on this item's Seq.
                            Modelo.Cadastro.PedidoItem objItem = new Modelo.Cadastro.PedidoItem();
                            objItem.Seq = objReader["Seq"].ToString().Trim();
                            objItem.Item = Decimal.Parse(objReader["Item"].ToString());
                            // Produto.Seq is blanked and Produto.Codigo is taken from the
                            // Alternativo column before ProdutoDAL.Ler, so the product is passed
                            // in by code with an empty Seq.
                            objItem.Produto.Seq = "";
                            objItem.Produto.Codigo = objReader["Alternativo"].ToString().Trim();
                            objItem.Nome = objReader["Nome"].ToString().Trim();
                            objItem.Unidade = objReader["Unidade"].ToString().Trim();
                            objItem.Proporcao = Decimal.Parse(objReader["Proporcao"].ToString());
                            objItem.DataPrevEntrega = DateTime.Parse(objReader["DattaPrevEntrega"].ToString());
                            objItem.DataUltEntrega = DateTime.Parse(objReader["DattaUltEntrega"].ToString());
                            objItem.Status = objReader["Estatus"].ToString().Trim();
                            objItem.QPedida = Decimal.Parse(objReader["QPedida"].ToString());
                            objItem.QExpedida = Decimal.Parse(objReader["QExpedida"].ToString());
                            objItem.QFaturada = Decimal.Parse(objReader["QFaturada"].ToString());
                            objItem.QCancelada = Decimal.Parse(objReader["QCancelada"].ToString());
                            objItem.CodMotivoCancelamento = objReader["MotivoCancelamento"].ToString().Trim();
                            objItem.VrUnit = Decimal.Parse(objReader["PrecoUnit"].ToString());
                            objItem.PrecoUnitTab = Decimal.Parse(objReader["PrecoUnitTab"].ToString());
                            objItem.PrecoUnitTabMin = Decimal.Parse(objReader["PrecoUnitTabMin"].ToString());
                            objItem.PrecoUnitTabMax = Decimal.Parse(objReader["PrecoUnitTabMax"].ToString());
                            objItem.CSTICMS = objReader["CST"].ToString().Trim();
                            objItem.Bonificacao = objReader["Bonificacao"].ToString().Trim();
                            objItem.Texto = objReader["Texto"].ToString().Trim();
                            objItem.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            objItem.Liberacao = objReader["Liberacao"].ToString().Trim();
                            objItem.LiberacaoOperador = objReader["LiberacaoOperador"].ToString().Trim();
                            objItem.LiberacaoData = DateTime.Parse(objReader["LiberacaoDatta"].ToString());
                            objItem.CFOP.Codigo = objReader["CFOP"].ToString().Trim();
                            objItem.Destinacao = objReader["Destinacao"].ToString().Trim();
                            objItem.Propriedade = objReader["Propriedade"].ToString().Trim();
                            objItem.VrDesconto = Decimal.Parse(objReader["DescontoValor"].ToString());
                            objItem.PercDesconto = Decimal.Parse(objReader["DescontoPerc"].ToString());
                            objItem.VrDescontoCalc = Decimal.Parse(objReader["DescontoCalc"].ToString());
                            objItem.VrDescontoCred = Decimal.Parse(objReader["DescontoCred"].ToString());
                            objItem.IPI = Decimal.Parse(objReader["IPI"].ToString());
                            objItem.ICMS = Decimal.Parse(objReader["ICMS"].ToString());
                            objItem.ICMR = Decimal.Parse(objReader["ICMR"].ToString());
                            objItem.ISS = Decimal.Parse(objReader["ISS"].ToString());
                            objItem.Ordem = Decimal.Parse(objReader["Ordem"].ToString());
                            objItem.CodVendedor = objReader["Vendedor"].ToString().Trim();
                            objItem.NomeExtra = objReader["NomeExtra"].ToString().Trim();
                            objItem.RRImposto = objReader["RRImposto"].ToString().Trim();
                            objItem.Custo = Decimal.Parse(objReader["Custo"].ToString());
                            objItem.CustoVenda = Decimal.Parse(objReader["CustoVenda"].ToString());
                            objItem.CustoMedio = Decimal.Parse(objReader["CustoMedio"].ToString());
                            objItem.Qualidade = Decimal.Parse(objReader["Qualidade"].ToString());
                            objItem.CodExternoProduto = objReader["CodigoExternoProduto"].ToString().Trim();
                            objItem.Cest = objReader["Cest"].ToString().Trim();
                            objItem.SeqGuia = objReader["SeqGF"].ToString().Trim();

                            // ProdutoDAL.Ler and CFOPDAL.Ler run once per item while objReader is
                            // still open. They receive only model objects, not cn, so they work
                            // outside this connection. Saldo and the CST codes below are copied
                            // from the product this call fills.
                            ProdutoDAL.Ler(objItem.Produto);

                            objItem.Saldo = objItem.Produto.Saldo;
                            // Exit (Saida) CST codes are the default, and for Fato "EF" or "ET"
                            // they are replaced by the entry codes. For example, an item on an
                            // "SC" order keeps CodCSTSaidaPIS, while the same item on an "EF"
                            // order gets CodCSTEntradaPIS.
                            objItem.CSTIPI = objItem.Produto.CodCSTSaidaIPI;
                            objItem.CSTPIS = objItem.Produto.CodCSTSaidaPIS;
                            objItem.CSTCOFINS = objItem.Produto.CodCSTSaidaCOFINS;

                            if (pedido.Fato.Equals("EF") || pedido.Fato.Equals("ET"))
                            {
                                objItem.CSTIPI = objItem.Produto.CodCSTEntradaIPI;
                                objItem.CSTPIS = objItem.Produto.CodCSTEntradaPIS;
                                objItem.CSTCOFINS = objItem.Produto.CodCSTEntradaCOFINS;
                            }

                            // Completes the item's own CFOP from the code read above, separately
                            // from the header CFOP loaded earlier.
                            CFOPDAL.Ler(objItem.CFOP);
                            pedido.Itens.Add(objItem);
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de item de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        SQL = "";
                        SQL += "  select  ";
                        SQL += "  Seq,    ";
                        SQL += "  SeqItem, ";
                        SQL += "  Imposto,    ";
                        SQL += "  CFOP,    ";
                        SQL += "  VrBase,    ";
                        SQL += "  Valor,    ";
                        SQL += "  Aliquota,    ";
                        SQL += "  PercRedBase,    ";
                        SQL += "  PercAgregado,    ";
                        SQL += "  TotalECF,    ";
                        SQL += "  QuadroNF,    ";
                        SQL += "  FlagSomaNota,    ";
                        SQL += "  FlagCredDeb,    ";
                        SQL += "  FlagSomaRed,    ";
                        SQL += "  VrRedbase,    ";
                        SQL += "  VrAgregado,    ";
                        SQL += "  VrRedImposto,    ";
                        SQL += "  Empresa,    ";
                        SQL += "  EsquemaLF,    ";
                        SQL += "  PercAproveitamento,    ";
                        SQL += "  Edicao,    ";
                        SQL += "  Operador,    ";
                        SQL += "  CST,    ";
                        SQL += "  FlagDifal,    ";
                        SQL += "  AliquotaDifal,    ";
                        SQL += "  BaseDifal,    ";
                        SQL += "  ValorDifal,    ";
                        SQL += "  AliquotaPartilhaDifal,    ";
                        SQL += "  ValorPartilhaDifal,    ";
                        SQL += "  AliquotaFCP,    ";
                        SQL += "  ValorFCP,    ";
                        SQL += "  CodEnquadramentoIPI,    ";
                        SQL += "  MotivoDesoneraICMS,    ";
                        SQL += "  AliquotaSimples    ";
                        SQL += "  from PedidosImpostos ";
                        // All taxes of all items of the order come from one query, with the
                        // subquery on PedidosItens limiting them to this order's items rather than
                        // querying item by item.
                        SQL += "  where PedidosImpostos.SeqItem in (select Seq from PedidosItens where SeqPedido = @Seq) ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            Modelo.Cadastro.MVImposto objImposto = new Modelo.Cadastro.MVImposto();
                            objImposto.Seq = objReader["Seq"].ToString().Trim();
                            objImposto.SeqItem = objReader["SeqItem"].ToString().Trim();
                            objImposto.TipoImposto = objReader["Imposto"].ToString().Trim();
                            objImposto.CodCFOP = objReader["CFOP"].ToString().Trim();
                            objImposto.VrBase = Decimal.Parse(objReader["VrBase"].ToString());
                            objImposto.Valor = Decimal.Parse(objReader["Valor"].ToString());
                            objImposto.Aliquota = Decimal.Parse(objReader["Aliquota"].ToString());
                            objImposto.PercRedBase = Decimal.Parse(objReader["PercRedbase"].ToString());
                            objImposto.PercAgregado = Decimal.Parse(objReader["PercAgregado"].ToString());
                            objImposto.TotalECF = objReader["TotalECF"].ToString().Trim();
                            objImposto.QuadroNF = Decimal.Parse(objReader["QuadroNF"].ToString());
                            objImposto.FlagSomaNota = objReader["FlagSomaNota"].ToString().Trim();
                            objImposto.FlagCredDeb = objReader["FlagCredDeb"].ToString().Trim();
                            objImposto.FlagSomaRed = objReader["FlagSomaRed"].ToString().Trim();
                            objImposto.VrRedBase = Decimal.Parse(objReader["VrRedBase"].ToString());
                            objImposto.VrAgregado = Decimal.Parse(objReader["VrAgregado"].ToString());
                            objImposto.VrRedImposto = Decimal.Parse(objReader["VrRedImposto"].ToString());
                            objImposto.CodEsquemaLF = objReader["EsquemaLF"].ToString().Trim();
                            objImposto.PercAproveitamento = Decimal.Parse(objReader["PercAproveitamento"].ToString());
                            objImposto.CST = objReader["CST"].ToString().Trim();
                            objImposto.FlagDifal = objReader["FlagDifal"].ToString().Trim();
                            objImposto.AliquotaDifal = Decimal.Parse(objReader["AliquotaDifal"].ToString());
                            objImposto.BaseDifal = Decimal.Parse(objReader["BaseDifal"].ToString());
                            objImposto.VrDifal = Decimal.Parse(objReader["ValorDifal"].ToString());
                            objImposto.AliquotaPartilhaDifal = Decimal.Parse(objReader["AliquotaPartilhaDifal"].ToString());
                            objImposto.VrPartilhaDifal = Decimal.Parse(objReader["ValorPartilhaDifal"].ToString());
                            objImposto.VrFCP = Decimal.Parse(objReader["ValorFCP"].ToString());
                            objImposto.CodEnquadramentoIPI = objReader["CodEnquadramentoIPI"].ToString().Trim();
                            objImposto.MotivoDesoneraICMS = objReader["MotivoDesoneraICMS"].ToString().Trim();
                            objImposto.AliquotaSimples = Decimal.Parse(objReader["AliquotaSimples"].ToString());

                            // Each tax row is attached to every item whose Seq equals its SeqItem;
                            // a row matching no loaded item is dropped. This is a linear scan per
                            // row, so the work grows with the number of taxes times the number of
                            // items.
                            for (int i = 0; i < pedido.Itens.Count; i++)
                            {
                                if (pedido.Itens[i].Seq.Equals(objImposto.SeqItem)) pedido.Itens[i].Impostos.Add(objImposto);
                            }

                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de imposto de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        // Lots follow the same pattern as taxes: one query for the whole order
                        // through the PedidosItens subquery, then matching on SeqItem.
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  SeqItem, ";
                        SQL += "  Lote, ";
                        SQL += "  SeqProduto, ";
                        SQL += "  Quantidade ";
                        SQL += "  from PedidosLotes ";
                        SQL += "  where PedidosLotes.SeqItem in (select Seq from PedidosItens where SeqPedido = @Seq) ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            Modelo.Cadastro.MVLote objLote = new Modelo.Cadastro.MVLote();
                            objLote.SeqItem = objReader["SeqItem"].ToString().Trim();
                            objLote.CodLote = objReader["Lote"].ToString().Trim();
                            objLote.Quantidade = Decimal.Parse(objReader["Quantidade"].ToString());

                            // Lots are attached to items by the same Seq scan used for taxes, so a
                            // lot row whose SeqItem matches no loaded item is dropped.
                            for (int i = 0; i < pedido.Itens.Count; i++)
                            {
                                if (pedido.Itens[i].Seq.Equals(objLote.SeqItem)) pedido.Itens[i].Lotes.Add(objLote);
                            }
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de lote de pedido. \n" + exErro.Message);
                    }

                    try
                    {
                        SQL = "";
                        SQL += "  select ";
                        SQL += "  SeqPedidoItem, ";
                        // Largura, Altura and Comprimento are aliased to Medida1, Medida2 and
                        // Medida3, and QPecas to Quantidade, matching the MVPeca properties filled
                        // below.
                        SQL += "  Largura as Medida1, ";
                        SQL += "  Altura as Medida2, ";
                        SQL += "  Comprimento as Medida3, ";
                        SQL += "  QPecas as Quantidade ";
                        SQL += "  from PedidosPecas ";
                        SQL += "  where PedidosPecas.SeqPedidoItem in (select Seq from PedidosItens where SeqPedido = @Seq) ";

                        cm.CommandText = SQL;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", pedido.Seq));

                        objReader = cm.ExecuteReader();
                        while (objReader.Read())
                        {
                            Modelo.Cadastro.MVPeca objPeca = new Modelo.Cadastro.MVPeca();
                            objPeca.SeqItem = objReader["SeqPedidoItem"].ToString().Trim();
                            objPeca.Medida1 = Decimal.Parse(objReader["Medida1"].ToString());
                            objPeca.Medida2 = Decimal.Parse(objReader["Medida2"].ToString());
                            objPeca.Medida3 = Decimal.Parse(objReader["Medida3"].ToString());
                            objPeca.Quantidade = Decimal.Parse(objReader["Quantidade"].ToString());

                            // Pieces are keyed by SeqPedidoItem and matched against item Seq in
                            // the same way as taxes and lots.
                            for (int i = 0; i < pedido.Itens.Count; i++)
                            {
                                if (pedido.Itens[i].Seq.Equals(objPeca.SeqItem)) pedido.Itens[i].Pecas.Add(objPeca);
                            }
                        }
                        objReader.Close();
                    }
                    catch (Exception exErro)
                    {
                        throw new Exception("PedidoDAL - Falha na leitura de peça de pedido. \n" + exErro.Message);
                    }

                }
                catch (Exception exErro)
                {
                    // Every inner message arrives here already prefixed, so the final text stacks
                    // this general line over the section line over the original message, for
                    // example the general failure line, then the item failure line, then a
                    // FormatException text. The new exception carries only the message text.
                    throw new Exception("PedidoDAL - Falha na leitura de pedido. \n" + exErro.Message);
                }
                finally
                {
                    // Runs on success, on the not-found return and on any throw. Calling Close on
                    // an already closed reader is allowed, so the reader each section closed can
                    // safely be closed again here.
                    if (objReader != null)
                        objReader.Close();
                    // cn.Close here and the Dispose at the end of the using both release the
                    // connection; calling both is allowed.
                    if (cn != null)
                    {
                        cn.Close();
                    }                        
                }
                // Reached only after every section succeeds, returning the empty sRetorno.
                return sRetorno;
            }            
        }
    }
}
