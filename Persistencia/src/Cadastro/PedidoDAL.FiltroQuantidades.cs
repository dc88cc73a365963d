/*
 * Provides the data-access side of orders. It binds one order item's fields to SQL parameters,
 * works out the next order code for a branch and fato, and builds a WHERE fragment from a Selecao
 * filter. It also sums open or requested quantities for one product code. Each query method opens
 * its own connection from Parametro.Conexao and closes it in finally. Each wraps any failure in a
 * new Exception whose text is a fixed prefix plus the original message. No state is shared between
 * calls apart from that connection string.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;

using Modelo;
using Modelo.Cadastro;

using Persistencia;

namespace Persistencia.Cadastro
	{		
    public partial class PedidoDAL
    {
        #region Parametizar

        /// <summary>
        /// Fills comando with every column of one item, taking the order key from ped and product
        /// data from item.Produto. Clearing first lets the caller reuse one SqlCommand across many
        /// items without stale or duplicate parameters. item.Produto, item.Produto.Alternativo and
        /// item.CFOP are dereferenced directly, so all three must be non-null. The last four
        /// parameters turn sentinel values into database NULL instead of storing them.
        /// </summary>
        private static void ParametrizarItem(SqlCommand comando, Pedido ped, PedidoItem item)
        {
            comando.Parameters.Clear();
            comando.Parameters.Add(new SqlParameter("@Seq", item.Seq));
            comando.Parameters.Add(new SqlParameter("@SeqPedido", ped.Seq));
            comando.Parameters.Add(new SqlParameter("@Item", item.Item));
            comando.Parameters.Add(new SqlParameter("@SeqProduto", item.Produto.Seq));
            comando.Parameters.Add(new SqlParameter("@Alternativo", item.Produto.Codigo));
            comando.Parameters.Add(new SqlParameter("@Nome", item.Produto.Nome));
            comando.Parameters.Add(new SqlParameter("@Unidade", item.Produto.Unidade));
            comando.Parameters.Add(new SqlParameter("@Proporcao", item.Produto.Alternativo.Proporcao));
            comando.Parameters.Add(new SqlParameter("@DattaPrevEntrega", item.DataPrevEntrega));
            comando.Parameters.Add(new SqlParameter("@Estatus", item.Status));
            comando.Parameters.Add(new SqlParameter("@QPedida", item.QPedida));
            comando.Parameters.Add(new SqlParameter("@QExpedida", item.QExpedida));
            comando.Parameters.Add(new SqlParameter("@QFaturada", item.QFaturada));
            comando.Parameters.Add(new SqlParameter("@QCancelada", item.QCancelada));
            comando.Parameters.Add(new SqlParameter("@MotivoCancelamento", item.CodMotivoCancelamento));
            comando.Parameters.Add(new SqlParameter("@PrecoUnit", item.VrUnit));
            comando.Parameters.Add(new SqlParameter("@PrecoUnitTab", item.PrecoUnitTab));
            comando.Parameters.Add(new SqlParameter("@PrecoUnitTabMin", item.PrecoUnitTabMin));
            comando.Parameters.Add(new SqlParameter("@PrecoUnitTabMax", item.PrecoUnitTabMax));
            comando.Parameters.Add(new SqlParameter("@CST", item.CSTICMS));
            comando.Parameters.Add(new SqlParameter("@Bonificacao", item.Bonificacao));
            comando.Parameters.Add(new SqlParameter("@Texto", item.Texto));
            comando.Parameters.Add(new SqlParameter("@Valor", item.Valor));
            comando.Parameters.Add(new SqlParameter("@Liberacao", item.Liberacao));
            comando.Parameters.Add(new SqlParameter("@LiberacaoOperador", item.LiberacaoOperador));
            comando.Parameters.Add(new SqlParameter("@LiberacaoDatta", item.LiberacaoData));
            comando.Parameters.Add(new SqlParameter("@CFOP", item.CFOP.Codigo));
            comando.Parameters.Add(new SqlParameter("@Destinacao", item.Destinacao));
            comando.Parameters.Add(new SqlParameter("@Propriedade", item.Propriedade));
            comando.Parameters.Add(new SqlParameter("@DescontoValor", item.VrDesconto));
            comando.Parameters.Add(new SqlParameter("@DescontoPerc", item.PercDesconto));
            comando.Parameters.Add(new SqlParameter("@DescontoCalc", item.VrDescontoCalc));
            comando.Parameters.Add(new SqlParameter("@DescontoCred", item.VrDescontoCred));
            comando.Parameters.Add(new SqlParameter("@IPI", item.IPI));
            comando.Parameters.Add(new SqlParameter("@ICMS", item.ICMS));
            comando.Parameters.Add(new SqlParameter("@ICMR", item.ICMR));
            comando.Parameters.Add(new SqlParameter("@ISS", item.ISS));
            comando.Parameters.Add(new SqlParameter("@Ordem", item.Ordem));
            comando.Parameters.Add(new SqlParameter("@NomeExtra", item.Produto.NomeExtra));
            comando.Parameters.Add(new SqlParameter("@Custo", item.Produto.Custo));
            comando.Parameters.Add(new SqlParameter("@CustoVenda", item.Produto.CustoVenda));
            comando.Parameters.Add(new SqlParameter("@CustoMedio", item.Produto.CustoMedio));
            comando.Parameters.Add(new SqlParameter("@Qualidade", item.Qualidade));
            comando.Parameters.Add(new SqlParameter("@Tipo", item.TipoPedido));
            comando.Parameters.Add(new SqlParameter("@CodigoExterno", item.CodExternoProduto));
            comando.Parameters.Add(new SqlParameter("@Cest", item.Cest));

            // The date 01/01/1900 marks "no last delivery" and is stored as NULL. Day and month
            // are both 01, so how the current culture orders those parts does not change the
            // parsed value.
            if ( item.DataUltEntrega.Equals(Convert.ToDateTime("01/01/1900")) )
                comando.Parameters.Add(new SqlParameter("@DattaUltEntrega", System.DBNull.Value));
            else
                comando.Parameters.Add(new SqlParameter("@DattaUltEntrega", item.DataUltEntrega));
            // An empty or all-blank seller code is stored as NULL rather than as a blank string.
            // Trim is called on the value, so CodVendedor, RRImposto and SeqGuia must not be null.
            if (item.CodVendedor.Trim().Equals(""))
                comando.Parameters.Add(new SqlParameter("@Vendedor", System.DBNull.Value));
            else
                comando.Parameters.Add(new SqlParameter("@Vendedor", item.CodVendedor));
            if (item.RRImposto.Trim().Equals(""))
                comando.Parameters.Add(new SqlParameter("@RRImpostos", System.DBNull.Value));
            else
                comando.Parameters.Add(new SqlParameter("@RRImpostos", item.RRImposto));
            if (item.SeqGuia.Trim().Equals(""))
                comando.Parameters.Add(new SqlParameter("@SeqGF", System.DBNull.Value));
            else
                comando.Parameters.Add(new SqlParameter("@SeqGF", item.SeqGuia));
        }

        #endregion

        /// <summary>
        /// Returns the order code to use, chosen by the value of codigo. For "" it starts from the
        /// code of the highest-Seq normal order of this filial and fato. For "OS" it does the same,
        /// limited to codes in the OS. range. Both results go through Servico.Util.Aproximar. Any
        /// other codigo is returned unchanged, without querying.
        /// </summary>
        public static String GetProximo(String fato, String filial, String codigo)
            {     
                String strSQL = "";
                SqlDataReader rsSQL = null;
                using (SqlConnection cnn = new SqlConnection(global::Modelo.Cadastro.Parametro.Conexao))
                {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();
                    cmd.Connection = cnn;
                    try
                    {
                        // The inner MAX yields '' when no order matches. The outer select then
                        // finds no row with that Seq, so codigo stays "" and falls back to
                        // "000001".
                        if ( codigo.Equals("") )
                        {
                            strSQL += " select coalesce(Pedidos.Codigo, '') as Codigo ";
                            strSQL += "   from Pedidos ";
                            strSQL += "  where Pedidos.Seq = ( ";
                            strSQL += "        select coalesce(MAX(Seq), '') ";
                            strSQL += "          from Pedidos ";
                            strSQL += "         where Pedidos.Filial = @Filial ";
                            strSQL += "           and Pedidos.Fato   = @Fato ";
                            strSQL += "           and Pedidos.Seq    < '0z' " ; // Somente pedidos normal de venda
                            strSQL += "        ) ";
  
                            cmd.CommandText = strSQL;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Filial", filial));
                            cmd.Parameters.Add(new SqlParameter("@Fato", fato));
                            rsSQL = cmd.ExecuteReader();                  
                            // At most one row is expected, because the outer filter is a single
                            // Seq. If more rows came back, the last one read would win.
                            while (rsSQL.Read())
                            {
                              codigo = rsSQL["Codigo"].ToString();
                            }
                            rsSQL.Close();
                            if ( codigo.Equals("") )
                                codigo = "000001";
                            codigo = global::Servico.Util.Aproximar(codigo);
                        }

                        // This test runs after the first branch, so it sees the codigo that branch
                        // may have replaced. For "OS" input the first branch is skipped and strSQL
                        // is still empty here.
                        if ( codigo.Equals("OS") )
                        {
                            strSQL += " select coalesce(Pedidos.Codigo, '') as Codigo ";
                            strSQL += "   from Pedidos ";
                            strSQL += "  where Pedidos.Seq = ( ";
                            strSQL += "        select coalesce(MAX(Seq), '') ";
                            strSQL += "          from Pedidos ";
                            strSQL += "         where Pedidos.Filial = @Filial ";
                            strSQL += "           and Pedidos.Fato   = @Fato ";
                            // The range 'OS.' to 'OS.z' is a string comparison, so only codes that
                            // start with "OS." and sort before "OS.z" under the database collation
                            // are considered.
                            strSQL += "           and Pedidos.Codigo between 'OS.' and 'OS.z' ";
                            strSQL += "           and Pedidos.Seq    < '0z' " ; // Somente pedidos normal de venda
                            strSQL += "        ) ";
  
                            cmd.CommandText = strSQL;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Filial", filial));
                            cmd.Parameters.Add(new SqlParameter("@Fato", fato));
                            rsSQL = cmd.ExecuteReader();
                            while (rsSQL.Read())
                            {
                                codigo = rsSQL["Codigo"].ToString();
                            }
                            rsSQL.Close();
                            // If no OS-coded order exists, codigo is still "OS", and numbering
                            // starts from "OS.00001".
                            if ( codigo.Equals("OS") )
                                codigo = "OS.00001";
                            codigo = global::Servico.Util.Aproximar(codigo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The new exception carries only the original message, not the original
                        // exception, so its stack trace and type are not kept.
                        throw new Exception("PedidoDAL - Falha na busca de próximo código \n" + ex.Message);
                    }
                    finally
                    {
                        // The reader and the connection are closed here even on failure. The using
                        // block also disposes the connection after return.
                        if (rsSQL != null)
                            rsSQL.Close();
                        if (cnn != null)
                            cnn.Close();
                    }
                    return codigo;
                }
            }

        /// <summary>
        /// Trims surrounding blanks and doubles each single quote so the value can sit inside a
        /// '...' SQL literal. For example, " O'B " becomes "O''B".
        /// </summary>
        private static String LiteralSQL(String valor)
        {
            return valor.Trim().Replace("'", "''");
        }
                
        /// <summary>
        /// Builds extra SQL conditions from selecao, each starting with " and ". The result must be
        /// appended after an existing WHERE condition, and it returns "" when every filter is at
        /// its default. Some clauses name PedidosItens, so the query they are added to must include
        /// that table. For example, CodFilialInf "01" with CodFilialSup "z" adds " and (
        /// Pedidos.Filial between '01' and 'z') ".
        /// </summary>
        public static String MontaWhere(Selecao selecao)
        {
            String strWhere = "";

            // Each pair of flags (S and E with the same suffix) adds one Pedidos.Fato equality,
            // joined by "or". The group is wrapped in parentheses so the "or" does not escape the
            // surrounding "and" chain.
            if ( selecao.FatoSC || selecao.FatoSF || selecao.FatoSI || selecao.FatoST  || selecao.FatoEC || selecao.FatoEF || selecao.FatoET || selecao.FatoEI )
            {
                String strFatoAux = "";
                if ( selecao.FatoSC || selecao.FatoEC) strFatoAux +=                "  Pedidos.Fato = 'SC' " ;
                if ( selecao.FatoSF || selecao.FatoEF) { if ( strFatoAux != "") strFatoAux += " or "; strFatoAux += "  Pedidos.Fato = 'EF' "; }
                if ( selecao.FatoSI || selecao.FatoEI) { if ( strFatoAux != "") strFatoAux += " or "; strFatoAux += "  Pedidos.Fato = 'SI' "; }
                if ( selecao.FatoST || selecao.FatoET) { if ( strFatoAux != "") strFatoAux += " or "; strFatoAux += "  Pedidos.Fato = 'ST' "; }

                strWhere += " and ( " + strFatoAux + " ) " ;
            }         
                
            // A range is treated as "no filter" only when the lower bound is "" and the upper is
            // "z". Changing either bound adds a between clause using both bounds.
            if (!selecao.CodFilialInf.Equals("") || !selecao.CodFilialSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Filial between '" + LiteralSQL(selecao.CodFilialInf) + "' and '" + LiteralSQL(selecao.CodFilialSup) + "') ";
            }

            if (!selecao.TipoPedidoInf.Equals("") || !selecao.TipoPedidoSup.Equals("z"))
            {
                // Unlike the other ranges, this one only doubles quotes and does not trim the
                // bounds.
                strWhere += " and ( Pedidos.Tipo between '" + selecao.TipoPedidoInf.ToString().Replace("'", "''") + "' and '" + selecao.TipoPedidoSup.ToString().Replace("'", "''") + "') ";
            }

            if (!selecao.CodigoInf.Equals("") || !selecao.CodigoSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Codigo between '" + LiteralSQL(selecao.CodigoInf) + "' and '" + LiteralSQL(selecao.CodigoSup) + "') ";
            }

            if (!selecao.CodNaturezaInf.Equals("") || !selecao.CodNaturezaSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Natureza between '" + LiteralSQL(selecao.CodNaturezaInf) + "' and '" + LiteralSQL(selecao.CodNaturezaSup) + "') ";
            }

            if (!selecao.StatusInf.Equals("") || !selecao.StatusSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Estatus between '" + LiteralSQL(selecao.StatusInf) + "' and '" + LiteralSQL(selecao.StatusSup) + "') ";
            }

            if (!selecao.StatusItemInf.Equals("") || !selecao.StatusItemSup.Equals("z"))
            {
                strWhere += " and ( PedidosItens.Estatus between '" + LiteralSQL(selecao.StatusItemInf) + "' and '" + LiteralSQL(selecao.StatusItemSup) + "') ";
            }

            if (!selecao.OSInf.Equals("") || !selecao.OSSup.Equals("z"))
            {
                // The OS filter selects items whose SeqGF points to a PcpGF row linked to a PcpOS
                // row whose Codigo lies in the range.
                strWhere +=                            " and ( PedidosItens.SeqGF in ";
                strWhere +=                            "       (select PcpGF.Seq from PcpGF, PcpOS ";
                strWhere +=                            "         where PcpOS.Codigo between '" + LiteralSQL(selecao.OSInf) + "' and '" + LiteralSQL(selecao.OSSup) + "' ";
                strWhere +=                            "           and PcpGf.SeqOS = PcpOS.Seq) ) ";
            }

            if (!selecao.DestinacaoInf.Equals("") || !selecao.DestinacaoSup.Equals("z"))
            {
                strWhere += " and ( PedidosItens.Destinacao between '" + LiteralSQL(selecao.DestinacaoInf) + "' and '" + LiteralSQL(selecao.DestinacaoSup) + "') ";
            }
            
            if (!selecao.ProdutoInf.Equals("") || !selecao.ProdutoSup.Equals("z"))
            {
                strWhere += " and ( PedidosItens.Alternativo between '" + LiteralSQL(selecao.ProdutoInf) + "' and '" + LiteralSQL(selecao.ProdutoSup) + "') ";
            }

            // A date range counts as default when Inf is within one day of now minus a year and
            // Sup is within one day of now plus a year. TimeSpan.Days truncates toward zero, so a
            // 7-hour difference gives 0 and is still treated as default. The bounds are written as
            // yyyyMMdd text, for example 20240315.
            if ((selecao.DataPedidoInf - DateTime.Now.AddYears(-1)).Days != 0 || (selecao.DataPedidoSup - DateTime.Now.AddYears( 1)).Days != 0) 
            {
                String strDataInf = selecao.DataPedidoInf.ToString("yyyyMMdd");
                String strDataSup = selecao.DataPedidoSup.ToString("yyyyMMdd");
                strWhere += " and ( Pedidos.Datta between '" + strDataInf + "' and '" + strDataSup + "') ";
            }

            if ((selecao.DataPrevEntregaInf - DateTime.Now.AddYears(-1)).Days != 0 || (selecao.DataPrevEntregaSup - DateTime.Now.AddYears( 1)).Days != 0) 
            {
                String strDataInf = selecao.DataPrevEntregaInf.ToString("yyyyMMdd");
                String strDataSup = selecao.DataPrevEntregaSup.ToString("yyyyMMdd");
                strWhere += " and ( Pedidos.DattaPrevEntrega between '" + strDataInf + "' and '" + strDataSup + "') ";
            }

            // The same default-window test is applied to the last-delivery range, filtering on
            // Pedidos.DattaUltEntrega.
            if ((selecao.DataUltEntregaInf - DateTime.Now.AddYears(-1)).Days != 0 || (selecao.DataUltEntregaSup - DateTime.Now.AddYears(1)).Days != 0)
            {
                String strDataInf = selecao.DataUltEntregaInf.ToString("yyyyMMdd");
                String strDataSup = selecao.DataUltEntregaSup.ToString("yyyyMMdd");
                strWhere += " and ( Pedidos.DattaUltEntrega between '" + strDataInf + "' and '" + strDataSup + "') ";
            }

            if (!selecao.LiberacaoInf.Equals("") || !selecao.LiberacaoSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Liberacao between '" + LiteralSQL(selecao.LiberacaoInf) + "' and '" + LiteralSQL(selecao.LiberacaoSup) + "') ";
            }

            if (!selecao.EdicaoInf.Equals("") || !selecao.EdicaoSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.Edicao between '" + LiteralSQL(selecao.EdicaoInf) + "' and '" + LiteralSQL(selecao.EdicaoSup) + "') ";
            }

            if (!selecao.NumeroExternoInf.Equals("") || !selecao.NumeroExternoSup.Equals("z"))
            {
                strWhere += " and ( Pedidos.NumeroExterno between '" + LiteralSQL(selecao.NumeroExternoInf) + "' and '" + LiteralSQL(selecao.NumeroExternoSup) + "') ";
            }
            // The caller receives only the conditions. It is responsible for the SELECT, the FROM
            // list with any needed joins, and a leading WHERE condition.
            return strWhere;
        }

        /// <summary>
        /// Returns the open quantity of one product code on active sales orders (fato SC, SP or SI)
        /// that are not of type 'C'. Item lines of type 'Coleta' are left out. The code is matched
        /// through Alternativos to the product's SeqProduto.
        /// </summary>
        public static Decimal GetASair(String codigo)
        {
            Decimal quantidade = 0;
            using (SqlConnection cnn = new SqlConnection(global::Modelo.Cadastro.Parametro.Conexao))
                {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();
                    cmd.Connection = cnn;
                    try
                    {
                        String strSQL = "";
                        // Each matching line contributes QPedida minus QExpedida minus QCancelada.
                        // For example, 10 ordered, 3 shipped and 2 cancelled adds 5. The QPedida
                        // test below keeps only lines with a positive remainder.
                        strSQL += " select coalesce(SUM(QPedida - QExpedida - QCancelada), 0) ";
                        strSQL += "    from PedidosItens, Pedidos, Alternativos ";
                        strSQL += "   where Alternativos.Codigo = @Codigo ";
                        strSQL += "     and PedidosItens.SeqProduto = Alternativos.SeqProduto ";
                        strSQL += "     and Pedidos.Seq = PedidosItens.SeqPedido ";
                        strSQL += "     and Pedidos.Estatus         = 'A' ";
                        strSQL += "     and Pedidos.Tipo            <> 'C' ";
                        strSQL += "     and Pedidos.Fato            in ('SC', 'SP', 'SI') ";
                        strSQL += "     and PedidosItens.QPedida    > (QExpedida + QCancelada) ";
                        strSQL += "     and PedidosItens.Tipo       <> 'Coleta' " ;

                        cmd.CommandText = strSQL;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                        // coalesce turns the empty-set SUM into 0, so the scalar cast to Decimal
                        // does not meet a DBNull when nothing matches.
                        quantidade = (Decimal)cmd.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("PedidoDAL - Falha na busca de quantidade a entregar por produto \n" + ex.Message);
                    }
                    finally
                    {
                        if (cnn != null)
                            cnn.Close();
                    }
            }
            return quantidade;
        }
        
        /// <summary>
        /// Same calculation as GetASair, but restricted to item lines whose Tipo is 'BackOrder'.
        /// Those lines are a subset of what GetASair counts.
        /// </summary>
        public static Decimal GetBackOrder(String codigo)
        {
            Decimal quantidade = 0;
            using (SqlConnection cnn = new SqlConnection(global::Modelo.Cadastro.Parametro.Conexao))
            {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();
                    cmd.Connection = cnn;
                    try
                    {
                        String strSQL = "";
                        strSQL += " select coalesce(SUM(QPedida - QExpedida - QCancelada), 0) ";
                        strSQL += "    from PedidosItens, Pedidos, Alternativos ";
                        strSQL += "   where Alternativos.Codigo = @Codigo ";
                        strSQL += "     and PedidosItens.SeqProduto = Alternativos.SeqProduto ";
                        strSQL += "     and Pedidos.Seq = PedidosItens.SeqPedido ";
                        strSQL += "     and Pedidos.Estatus         = 'A' ";
                        strSQL += "     and Pedidos.Tipo            <> 'C' ";
                        strSQL += "     and Pedidos.Fato            in ('SC', 'SP', 'SI') ";
                        strSQL += "     and PedidosItens.QPedida    > (QExpedida + QCancelada) ";
                        strSQL += "     and PedidosItens.Tipo       = 'BackOrder' " ;

                        cmd.CommandText = strSQL;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                        // The result is 0 when the code has no open BackOrder lines, because of
                        // the coalesce in the query.
                        quantidade = (Decimal)cmd.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("PedidoDAL - Falha na busca de quantidade a entregar em BackOrder por produto \n" + ex.Message);
                    }
                    finally
                    {
                        if (cnn != null)
                            cnn.Close();
                    }
            }
            return quantidade;
        }
        
        /// <summary>
        /// Returns the open quantity of one product code on active incoming orders with fato 'EF',
        /// excluding 'Coleta' lines. It uses the same per-line remainder as GetASair.
        /// </summary>
        public static Decimal GetAChegar(String codigo)
        {
            Decimal quantidade = 0;
            using (SqlConnection cnn = new SqlConnection(global::Modelo.Cadastro.Parametro.Conexao))
            {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();
                    cmd.Connection = cnn;
                    try
                    {
                        String strSQL = "";
                        strSQL += " select coalesce(SUM(QPedida - QExpedida - QCancelada), 0) ";
                        strSQL += "    from PedidosItens, Pedidos, Alternativos ";
                        strSQL += "   where Alternativos.Codigo = @Codigo ";
                        strSQL += "     and PedidosItens.SeqProduto = Alternativos.SeqProduto ";
                        strSQL += "     and Pedidos.Seq = PedidosItens.SeqPedido ";
                        strSQL += "     and Pedidos.Estatus         = 'A' ";
                        strSQL += "     and Pedidos.Tipo            <> 'C' ";
                        strSQL += "     and Pedidos.Fato            = 'EF' ";
                        strSQL += "     and PedidosItens.QPedida    > (QExpedida + QCancelada) ";
                        strSQL += "     and PedidosItens.Tipo       <> 'Coleta' " ;

                        cmd.CommandText = strSQL;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                        quantidade = (Decimal)cmd.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        // The message prefix names the query that failed; only the original
                        // message text follows it.
                        throw new Exception("PedidoDAL - Falha na busca de quantidade a chegar por produto \n" + ex.Message);
                    }
                    finally
                    {
                        if (cnn != null)
                            cnn.Close();
                    }
            }
            return quantidade;
        }
        
        /// <summary>
        /// Sums the quantities of released collection requests (Liberacao 'S') for one product
        /// code. Only requests not yet tied to an order item (SeqPedidoItem null) and not tied to
        /// an MV item (SeqMVItem null) are counted.
        /// </summary>
        public static Decimal GetSolicitada(String codigo)
        {
            Decimal quantidade = 0;
            using (SqlConnection cnn = new SqlConnection(global::Modelo.Cadastro.Parametro.Conexao))
            {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();
                    cmd.Connection = cnn;
                    try
                    {
                        String strSQL = "";
                        strSQL += " select coalesce(SUM(Quantidade), 0) ";
                        strSQL += "    from Alternativos, ColetasSolicitacoes ";
                        strSQL += "   where Alternativos.Codigo = @Codigo ";
                        strSQL += "     and ColetasSolicitacoes.SeqProduto = Alternativos.SeqProduto ";
                        strSQL += "     and ColetasSolicitacoes.SeqPedidoItem is null ";
                        strSQL += "     and ColetasSolicitacoes.SeqMVItem is null ";
                        strSQL += "     and ColetasSolicitacoes.Liberacao =  'S' " ;

                        cmd.CommandText = strSQL;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                        // The query returns 0 rather than NULL when no request matches, so the
                        // cast to Decimal succeeds.
                        quantidade = (Decimal)cmd.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("PedidoDAL - Falha na busca de quantidade solicitada por produto \n" + ex.Message);
                    }
                    finally
                    {
                        // The connection is closed in finally whether the query succeeded or
                        // threw; the using block then disposes it.
                        if (cnn != null)
                            cnn.Close();
                    }
            }
            return quantidade;
        }
    }
}
