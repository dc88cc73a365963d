/*
 * Loads one note (the MV object passed in) and all its child records from SQL Server into that
 * same object, replacing what its collections held. Ler runs a fixed sequence of queries over one
 * connection and one SqlCommand: the header, then parcels, client or transfer branch or cost
 * centre, deductions, expenses and items. It then reads taxes, lots, grades, pieces and series,
 * attaching each row to an item by matching item Seq. The code closes each reader before the
 * shared command runs the next query. Every section wraps its failure in a new Exception with a
 * Portuguese message, and the outer handler wraps that again.
 */
using System;
using System.Data.SqlClient;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    public partial class MVDAL
    {
        /// <summary>
        /// Fills mv in place and returns a message string. When no header row matches, it returns
        /// 'Não existe nota ' plus the Seq; otherwise it returns whatever TransacaoDAL.Ler
        /// returned, because each later helper result replaces the previous one. mv and its nested
        /// objects (Filial, Serie, Itens, Deducoes, Despesas, Parcelas, Agente and the rest) must
        /// be non-null, since they are dereferenced without checks. A failure surfaces as an
        /// Exception whose message chains the section message and the inner message; the inner
        /// exception object itself is not attached.
        /// </summary>
        public static string Ler(MV mv)
        {
            // Holds the latest helper message; starts empty and is also appended to the
            // series-section error message.
            string retorno = "";
            string txtcmdsql = "";
            // Declared outside the try blocks so the finally block can close whichever reader is
            // current; each section reassigns it.
            SqlDataReader drmv = null;

            // The using block disposes the connection even when an exception or the early 'not
            // found' return leaves the method.
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                // One command object serves every query below. Each section replaces CommandText
                // and clears Parameters before adding its own, so no parameter from the prior
                // query is left on the command.
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                // Anything thrown inside this try is rewrapped by the catch at the end. Callers
                // therefore see two prefixes, e.g. 'MVDAL - Falha na leitura de nota' followed by
                // 'MVDAL - Falha na leitura de item de nota' and then the original message.
                try
                {
                    //nota
                    try
                    {
                        txtcmdsql = "";
                        txtcmdsql += " select top 1 ";
                        // The text from GetQuery sits between 'select top 1' and the where clause
                        // appended below. Its columns must use the alias mv and supply every
                        // column name read from drmv in the loop.
                        txtcmdsql += GetQuery();
                        // An empty Seq selects lookup by Filial, Serie, Numero and Fato; any other
                        // Seq looks up directly by Seq. A null Seq throws here, and the catch
                        // below wraps that exception.
                        if (mv.Seq.Equals(""))
                        {
                            txtcmdsql += " where mv.Filial = @Filial ";
                            txtcmdsql += "   and mv.Serie  = @Serie  ";
                            txtcmdsql += "   and mv.Numero = @Numero ";
                            txtcmdsql += "   and mv.Fato   = @Fato ";
                        }
                        else
                        {
                            // On this path Filial, Serie, Numero and Fato are still bound below,
                            // but this where clause does not reference them.
                            txtcmdsql += " where mv.Seq = @Seq ";
                        }
                        cm.CommandText = txtcmdsql;
                        // All five parameters are bound whichever branch built the text; the query
                        // only uses the ones named in its where clause.
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));
                        // Filial.Codigo and Serie.Codigo are read even when Seq is set, so Filial
                        // and Serie must be non-null in both cases.
                        cm.Parameters.Add(new SqlParameter("@Filial", mv.Filial.Codigo));
                        cm.Parameters.Add(new SqlParameter("@Serie", mv.Serie.Codigo));
                        cm.Parameters.Add(new SqlParameter("@Numero", mv.Numero));
                        cm.Parameters.Add(new SqlParameter("@Fato", mv.Fato));

                        // Reader for the header; top 1 returns at most one row, so the while loop
                        // below runs zero times or once.
                        drmv = cm.ExecuteReader();

                        // Stays false when no row matches; that triggers the early 'not found'
                        // return after the reader is closed.
                        bool encontrou = false;
                        // The collections are emptied before the read so a reused mv never keeps
                        // children from an earlier note. Their own sections clear them again
                        // before filling.
                        mv.Itens.Clear();
                        mv.Deducoes.Clear();
                        mv.Despesas.Clear();
                        while (drmv.Read())
                        {
                            encontrou = true;

                            // Seq is overwritten with the stored value. After a lookup by Filial,
                            // Serie, Numero and Fato, mv.Seq therefore holds the key that every
                            // child query below binds as @Seq.
                            mv.Seq = drmv["Seq"].ToString();
                            mv.Fato = drmv["Fato"].ToString().Trim();
                            mv.FatoNome = drmv["FatoNome"].ToString();
                            // Code fields are trimmed, so padding from fixed-width columns is
                            // dropped before later lookups and comparisons; name fields are kept
                            // as read.
                            mv.Filial.Codigo = drmv["Filial"].ToString().Trim();
                            mv.Serie.Codigo = drmv["Serie"].ToString().Trim();
                            // Numeric and date columns go through ToString and Parse in the
                            // current culture. A NULL column gives an empty string, Parse throws
                            // FormatException, and this section's catch wraps it. Example: Numero
                            // 1523 becomes the decimal 1523.
                            mv.Numero = decimal.Parse(drmv["Numero"].ToString());

                            mv.Transacao.Codigo = drmv["FormaNegociacao"].ToString().Trim();
                            // The database spells the date columns with Datta; the properties use
                            // Data.
                            mv.DataEmissao = DateTime.Parse(drmv["DattaEmissao"].ToString());
                            mv.DataSaida = DateTime.Parse(drmv["DattaSaida"].ToString());
                            mv.DataChegada = DateTime.Parse(drmv["DattaChegada"].ToString());
                            mv.DataDigitacao = DateTime.Parse(drmv["DattaDigitacao"].ToString());
                            mv.Status = drmv["Estatus"].ToString().Trim();
                            mv.StatusNome = drmv["EstatusNome"].ToString();
                            mv.CPG.Codigo = drmv["CPG"].ToString().Trim();
                            mv.CodTexto = drmv["Texto"].ToString();
                            // Valor, VrMercadoria and VrServico must each be a non-NULL number, or
                            // the header read fails.
                            mv.Valor = decimal.Parse(drmv["Valor"].ToString());
                            mv.VrMercadoria = decimal.Parse(drmv["VrMercadoria"].ToString());
                            mv.VrServico = decimal.Parse(drmv["VrServico"].ToString());
                            mv.CFOP.Codigo = drmv["CFOP"].ToString().Trim();
                            mv.CFOP.Descricao = drmv["CFOPDescricao"].ToString();
                            mv.Destinacao = drmv["Destinacao"].ToString().Trim();
                            mv.DestinacaoNome = drmv["DestinacaoNome"].ToString();
                            mv.TipoNota = drmv["TipoNota"].ToString().Trim();
                            mv.TipoNotaNome = drmv["TipoNotaNome"].ToString();
                            mv.CodLocalFat = drmv["LocalFat"].ToString().Trim();
                            mv.CifFob = drmv["CiFob"].ToString().Trim();
                            mv.CifFobNome = drmv["CiFobNome"].ToString();
                            mv.Comissao = decimal.Parse(drmv["ComissaoVr"].ToString());
                            mv.ComissaoPerc = decimal.Parse(drmv["ComissaoPerc"].ToString());
                            mv.ComissaoBase = decimal.Parse(drmv["ComissaoBase"].ToString());
                            mv.TipoEmissao = drmv["FlagEmissao"].ToString().Trim();
                            mv.TipoEmissaoNome = drmv["FlagEmissaoNome"].ToString();
                            mv.VrDesconto = decimal.Parse(drmv["DescontoValor"].ToString());
                            mv.PercDesconto = decimal.Parse(drmv["DescontoPerc"].ToString());
                            mv.DescontoCalc = decimal.Parse(drmv["DescontoCalc"].ToString());
                            mv.VrDeducoes = decimal.Parse(drmv["Deducoes"].ToString());
                            mv.VrDespesaDentro = decimal.Parse(drmv["DespesaDentro"].ToString());
                            mv.VrDespesaFora = decimal.Parse(drmv["DespesaFora"].ToString());
                            mv.Razao = decimal.Parse(drmv["Razao"].ToString());
                            mv.RazaoPositiva = decimal.Parse(drmv["RazaoPositiva"].ToString());
                            mv.RazaoNegativa = decimal.Parse(drmv["RazaoNegativa"].ToString());
                            mv.Tic = drmv["Tic"].ToString();
                            mv.Padrao = drmv["Padrao"].ToString();
                            // SeqSessao comes from the column Transacao; mv.Transacao.Codigo above
                            // comes from FormaNegociacao instead.
                            mv.SeqSessao = drmv["Transacao"].ToString().Trim();
                            mv.Natureza.Codigo = drmv["Natureza"].ToString().Trim();
                            mv.TextoObserv = drmv["TextoObserv"].ToString();
                            mv.TextoFiscal = drmv["TextoFiscal"].ToString();
                            mv.ECF = drmv["ECF"].ToString();
                            mv.SubSerie = drmv["SubSerie"].ToString();
                            mv.EspecieNota = drmv["EspecieNota"].ToString();                            
                            mv.CodMunicipioPrestServ = drmv["CodMunicPrestServ"].ToString();
                            mv.SubstitutoTributario = drmv["SubstitutoTributario"].ToString();
                            mv.ProtocoloNFe = drmv["ProtoColoNFE"].ToString();
                            mv.AutorizacaoNFE = drmv["AutorizacaoNFE"].ToString();
                            mv.CodObsFiscal = drmv["CodObsFiscal"].ToString();
                            mv.FlagIntegracao = drmv["FlagIntegracao"].ToString();
                            mv.SeqNotaReferencia = drmv["NotaReferencia"].ToString();                            
                            mv.NFeFinalidade = drmv["NFEFinalidade"].ToString();
                            mv.NFeFormaEmissao= drmv["NFEFormaEmissao"].ToString();
                            mv.NFeMotivo= drmv["NFEMotivo"].ToString();                          
                            // ContigenciaDataHora is kept as a string and not parsed, so a NULL
                            // value becomes an empty string rather than an error.
                            mv.ContigenciaDataHora= drmv["ContigenciaDattaHora"].ToString();
                            mv.ContingenciaJustificativa= drmv["ContigenciaJustificativa"].ToString();
                            mv.DespesaComercial= decimal.Parse(drmv["DespesaComercial"].ToString());
                            mv.ImpostoPresumido= decimal.Parse(drmv["ImpostoPresumido"].ToString());

                            // From here on the columns are trimmed codes plus one parsed decimal;
                            // the same NULL rule applies to Qualidade.
                            mv.StatusMotivo= drmv["EstatusMotivo"].ToString().Trim() ;
                            mv.CodCCusto = drmv["CCusto"].ToString().Trim() ;
                            mv.Presencial = drmv["Presencial"].ToString().Trim() ;
                            mv.NumeroDE = drmv["NUmeroDE"].ToString();
                            mv.Qualidade = decimal.Parse(drmv["Qualidade"].ToString());
                        }
                        // Closed before the lookups and before the command is reused for the next
                        // query.
                        drmv.Close();

                        if (!encontrou)
                        {
                            // Returning inside the try still runs the finally block, which closes
                            // the reader and connection; this return does not go through any
                            // catch. For a lookup by Filial, Serie, Numero and Fato, mv.Seq here
                            // is still the empty value the caller supplied.
                            return "Não existe nota " + mv.Seq;
                        }
                        // Each lookup fills the nested object from its code. The results of the
                        // first two assignments are replaced, so only the TransacaoDAL.Ler message
                        // stays in retorno.
                        retorno = FilialDAL.Ler(mv.Filial);
                        retorno = CFOPDAL.Ler(mv.CFOP);
                        retorno = TransacaoDAL.Ler(mv.Transacao);
                    }
                    catch (Exception e1)
                    {
                        // Header failures are wrapped with this message, including parse errors
                        // and failures raised by the three lookups.
                        throw new Exception("MVDAL - Falha na leitura de nota \n" + e1.Message);
                    }

                    //parcelas
                    try
                    {
                        // Parcels come from both CReceber and CPagar through union all, so a note
                        // with rows in both tables gets all of them. No order by is given, so the
                        // list order is whatever the server returns.
                        mv.Parcelas.Clear();
                        txtcmdsql = "";
                        txtcmdsql += "select ";
                        txtcmdsql += "Parcela, ";
                        txtcmdsql += "Especie, ";
                        txtcmdsql += "Natureza, ";
                        txtcmdsql += "Portador, ";
                        txtcmdsql += "DattaProposta as DataVenc, ";
                        txtcmdsql += "VrProposto as Valor, ";
                        txtcmdsql += "Situacao, ";
                        // Situacao 'A' is shown as 'Liquidado'; any other value, including NULL,
                        // as 'Aberto'.
                        txtcmdsql += "case ";
                        txtcmdsql += "  when Situacao = 'A' then 'Liquidado' ";
                        txtcmdsql += "  else 'Aberto' ";
                        txtcmdsql += "end as SituacaoNome, ";
                        txtcmdsql += "Motivo, ";
                        // Motivo codes P, R, D and C become Pago, Reneg, Aplic and Canc; anything
                        // else reads 'Aberto'.
                        txtcmdsql += "case ";
                        txtcmdsql += "  when Motivo = 'P' then 'Pago' ";
                        txtcmdsql += "  when Motivo = 'R' then 'Reneg' ";
                        txtcmdsql += "  when Motivo = 'D' then 'Aplic' ";
                        txtcmdsql += "  when Motivo = 'C' then 'Canc' ";
                        txtcmdsql += "  else 'Aberto' ";
                        txtcmdsql += "end as MotivoNome ";
                        txtcmdsql += "from CReceber where SeqNota = @SeqCar ";
                        // Both halves must list the same columns in the same order for union all
                        // to line them up.
                        txtcmdsql += " union all ";
                        txtcmdsql += "select ";
                        txtcmdsql += "Parcela, ";
                        txtcmdsql += "Especie, ";
                        txtcmdsql += "Natureza, ";
                        txtcmdsql += "Portador, ";
                        txtcmdsql += "DattaProposta as DataVenc, ";
                        txtcmdsql += "VrProposto as Valor, ";
                        txtcmdsql += "Situacao, ";
                        txtcmdsql += "case ";
                        txtcmdsql += "  when Situacao = 'A' then 'Liquidado' ";
                        txtcmdsql += "  else 'Aberto' ";
                        txtcmdsql += "end as SituacaoNome, ";
                        txtcmdsql += "Motivo, ";
                        txtcmdsql += "case ";
                        txtcmdsql += "  when Motivo = 'P' then 'Pago' ";
                        txtcmdsql += "  when Motivo = 'R' then 'Reneg' ";
                        txtcmdsql += "  when Motivo = 'D' then 'Aplic' ";
                        txtcmdsql += "  when Motivo = 'C' then 'Canc' ";
                        txtcmdsql += "  else 'Aberto' ";
                        txtcmdsql += "end as MotivoNome ";
                        txtcmdsql += "from CPagar where SeqNota = @SeqCap ";
                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        // Two parameter names carry the same Seq, one for each half of the union.
                        cm.Parameters.Add(new SqlParameter("@SeqCar", mv.Seq));
                        cm.Parameters.Add(new SqlParameter("@SeqCap", mv.Seq));
                        // A note with no parcels leaves Parcelas empty, which is not treated as an
                        // error.
                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVParcela mvp = new MVParcela();
                            mvp.Parcela = drmv["Parcela"].ToString();
                            mvp.CodEspecie = drmv["Especie"].ToString();
                            mvp.CodNatureza = drmv["Natureza"].ToString();
                            mvp.CodCarteira = drmv["Portador"].ToString();
                            // DataVenc and Valor are the aliased DattaProposta and VrProposto
                            // columns. A NULL in either makes Parse throw and aborts the whole
                            // read.
                            mvp.DataVenc = DateTime.Parse(drmv["DataVenc"].ToString());
                            mvp.Valor = decimal.Parse(drmv["Valor"].ToString());
                            mvp.Situacao = drmv["Situacao"].ToString();
                            mvp.SituacaoNome = drmv["SituacaoNome"].ToString();
                            mvp.Motivo = drmv["Motivo"].ToString();
                            mvp.MotivoNome = drmv["MotivoNome"].ToString();
                            mv.Parcelas.Add(mvp);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        // Any parcel failure is wrapped with this message, then again by the outer
                        // catch.
                        throw new Exception("MVDAL - Falha na leitura de parcela de nota \n" + e1.Message);
                    }

                    //cliente
                    try
                    {
                        // Reads the client and salesperson codes linked to the note and loads each
                        // one through its DAL.
                        txtcmdsql = "";
                        txtcmdsql += " select ";
                        txtcmdsql += " MVClientes.Cliente,    ";
                        txtcmdsql += " MVClientes.Vendedor,    ";
                        txtcmdsql += " MVClientes.Equipe,    ";
                        // coalesce turns a missing Promotor into an empty string.
                        txtcmdsql += " coalesce (MVClientes.Promotor, '') as Promotor  ";
                        txtcmdsql += " from MVClientes, Clientes ";
                        txtcmdsql += " where MVClientes.SeqNota = @Seq ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            // If several rows come back, each pass overwrites Agente and Vendedor,
                            // so the last row's values remain.
                            mv.Agente.Codigo = drmv["Cliente"].ToString();
                            mv.Vendedor.Codigo = drmv["Vendedor"].ToString().Trim();
                            // The cast needs mv.Agente to be a Clifor at run time; otherwise the
                            // InvalidCastException is wrapped by this section's catch.
                            CliforDAL.Ler((Clifor)mv.Agente);
                            VendedorDAL.Ler(mv.Vendedor);
                        }
                        drmv.Close();

                        // When the note has a MVTransf row, Agente is reused to hold that branch
                        // code, replacing any client code set above.
                        txtcmdsql = "";
                        txtcmdsql += " select ";
                        txtcmdsql += " MVTransf.Filial    ";
                        txtcmdsql += " from MVTransf ";
                        txtcmdsql += " where MVTransf.SeqNota = @Seq ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        // With no MVTransf row, Agente keeps whatever the client query set.
                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            mv.Agente.Codigo = drmv["Filial"].ToString();
                            // This cast needs mv.Agente to be a Filial at run time, under the same
                            // rule as the Clifor cast above.
                            FilialDAL.Ler((Filial)mv.Agente);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de parcela de nota \n" + e1.Message);
                    }
                    // interno
                    try
                    {
                        // Reads the linked cost centre plus the related purchase, phase and
                        // production sequences.
                        txtcmdsql = "";
                        txtcmdsql += " select ";
                        txtcmdsql += " MVInternos.CCusto,    ";
                        // coalesce keeps these three as empty strings rather than NULL when no
                        // link exists; SeqGF is aliased to SeqFase to match the property.
                        txtcmdsql += " coalesce (MVInternos.SeqMvCompra, '') as SeqMVCompra,    ";
                        txtcmdsql += " coalesce (MVInternos.SeqGF, '') as SeqFase,    ";
                        txtcmdsql += " coalesce (MVInternos.SeqMvProducao, '') as SeqMVProducao   ";
                        txtcmdsql += " from MVInternos ";
                        txtcmdsql += " where MVInternos.SeqNota = @Seq ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        // With no MVInternos row, these three fields and Agente are left
                        // untouched.
                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            mv.SeqMVCompra = drmv["SeqMVCompra"].ToString();
                            mv.SeqFase = drmv["SeqFase"].ToString();
                            mv.SeqMVProducao = drmv["SeqMVProducao"].ToString();
                            // Agente is reused once more, now for the cost centre code; the cast
                            // below needs it to be a CCusto at run time.
                            mv.Agente.Codigo = drmv["CCusto"].ToString();
                            CCustoDAL.Ler((CCusto)mv.Agente);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de interno de nota \n" + e1.Message);
                    }
                    //deducao
                    try
                    {
                        // Deductions are rebuilt from MVDeducoes; a note with none leaves the list
                        // empty.
                        mv.Deducoes.Clear();
                        txtcmdsql = "";
                        txtcmdsql += " select ";
                        txtcmdsql += " Tipo,    ";
                        txtcmdsql += " Operacao,    ";
                        // Operacao 'N' reads 'Não Subtrai' and '-' reads 'Subtrai'; any other
                        // value is shown as itself.
                        txtcmdsql += " case ";
                        txtcmdsql += " when Operacao = 'N' then 'Não Subtrai' ";
                        txtcmdsql += " when Operacao = '-' then 'Subtrai' ";
                        txtcmdsql += " else Operacao ";
                        txtcmdsql += " end as OperacaoNome, ";
                        txtcmdsql += " Valor,    ";
                        txtcmdsql += " Base,    ";
                        txtcmdsql += " Aliquota    ";
                        txtcmdsql += " from MVDeducoes ";
                        txtcmdsql += " where MVDeducoes.SeqNota = @Seq ";


                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVDeducao mvd = new MVDeducao();
                            mvd.Tipo = drmv["Tipo"].ToString().Trim();
                            mvd.Operacao = drmv["Operacao"].ToString().Trim();
                            mvd.OperacaoNome = drmv["OperacaoNome"].ToString().Trim();
                            // Valor, Base and Aliquota must be non-NULL numbers; otherwise Parse
                            // throws and the section fails.
                            mvd.Valor = decimal.Parse(drmv["Valor"].ToString());
                            mvd.VrBase = decimal.Parse(drmv["Base"].ToString());
                            mvd.Aliquota = decimal.Parse(drmv["Aliquota"].ToString());
                            mv.Deducoes.Add(mvd);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de dedução de nota \n" + e1.Message);
                    }

                    //despesa
                    try
                    {
                        // Expenses are rebuilt from MVDespesas in the same way.
                        mv.Despesas.Clear();
                        txtcmdsql = "";
                        txtcmdsql += " select ";
                        txtcmdsql += " Codigo,    ";
                        txtcmdsql += " Valor,    ";
                        txtcmdsql += " FlagDentroFora,    ";
                        // FlagDentroFora 'N' maps to 'Fora' and 'S' to 'Dentro'; other values pass
                        // through unchanged.
                        txtcmdsql += " case ";
                        txtcmdsql += " when FlagDentroFora = 'N' then 'Fora' ";
                        txtcmdsql += " when FlagDentroFora = 'S' then 'Dentro' ";
                        txtcmdsql += " else FlagDentroFora ";
                        txtcmdsql += " end as FlagDentroForaNome, ";
                        txtcmdsql += " Texto,    ";
                        txtcmdsql += " Fornecedor,    ";
                        txtcmdsql += " FlagComercial   ";
                        txtcmdsql += " from MVDespesas ";
                        txtcmdsql += " where MVDespesas.SeqNota = @Seq ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVDespesa mvdp = new MVDespesa();
                            mvdp.Codigo = drmv["Codigo"].ToString();
                            mvdp.Valor = decimal.Parse(drmv["Valor"].ToString());
                            mvdp.FlagDentroFora = drmv["FlagDentroFora"].ToString().Trim();
                            mvdp.FlagDentroForaNome = drmv["FlagDentroForaNome"].ToString().Trim();
                            mvdp.Texto = drmv["Texto"].ToString();
                            mvdp.CodFornecedor = drmv["Fornecedor"].ToString().Trim();
                            mvdp.FlagComercial = drmv["FlagComercial"].ToString().Trim();
                            mv.Despesas.Add(mvdp);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de despesa de nota \n" + e1.Message);
                    }
                    //item
                    try
                    {
                        // Items must be fully loaded before the sections below, which search
                        // mv.Itens to attach their rows.
                        mv.Itens.Clear();
                        txtcmdsql = "";
                        txtcmdsql += " select  ";
                        txtcmdsql += " MVItens.Seq,  ";
                        txtcmdsql += " MVItens.SeqNota,  ";
                        txtcmdsql += " MVItens.Item,  ";
                        txtcmdsql += " MVItens.SeqProduto,  ";
                        txtcmdsql += " MVItens.Alternativo,  ";
                        txtcmdsql += " MVItens.Nome,  ";
                        txtcmdsql += " MVItens.Unidade,  ";
                        txtcmdsql += " MVItens.Proporcao,  ";
                        txtcmdsql += " MVItens.Quantidade, ";
                        txtcmdsql += " MVItens.PrecoUnit,  ";
                        txtcmdsql += " MVItens.Valor,  ";
                        txtcmdsql += " MVItens.CST,  ";
                        txtcmdsql += " MVItens.Bonificacao,  ";
                        txtcmdsql += " MVItens.SeqPedidoItem,  ";
                        // This subquery fetches the linked order line's Item number from
                        // PedidosItens. coalesce yields 0 when the item has no linked order line,
                        // so the Parse below sees '0' rather than an empty string.
                        txtcmdsql += " coalesce((select PedidosItens.Item from PedidosItens where PedidosItens.Seq = MVItens.SeqPedidoItem), 0) as PedidoItem, ";
                        txtcmdsql += " MVItens.Grupo,  ";
                        txtcmdsql += " MVItens.Peso,  ";
                        txtcmdsql += " MVItens.Volume,  ";
                        txtcmdsql += " MVItens.CFOP,  ";
                        txtcmdsql += " MVItens.Destinacao,  ";
                        txtcmdsql += " MVItens.Propriedade,  ";
                        txtcmdsql += " MVItens.DescontoValor,  ";
                        txtcmdsql += " MVItens.DescontoPerc,  ";
                        txtcmdsql += " MVItens.DescontoCalc,  ";
                        txtcmdsql += " MVItens.CustoMedioAnterior,  ";
                        txtcmdsql += " MVItens.CustoMedioAtual,  ";
                        txtcmdsql += " MVItens.Custo,  ";
                        txtcmdsql += " MVItens.CustoVenda,  ";
                        txtcmdsql += " MVItens.Vendedor,  ";
                        txtcmdsql += " MVItens.PrecoUnitTabela,  ";
                        txtcmdsql += " MVItens.Empresa,  ";
                        txtcmdsql += " MVItens.Filial,  ";
                        txtcmdsql += " MVItens.Edicao,  ";
                        txtcmdsql += " MVItens.Operador,  ";
                        txtcmdsql += " MVItens.NomeExtra,  ";
                        txtcmdsql += " MVItens.Texto,  ";
                        txtcmdsql += " MVItens.CustoMedioImportado,  ";
                        txtcmdsql += " MVItens.CustoUnitImp,  ";
                        txtcmdsql += " MVItens.ImpostoPresumido,  ";
                        txtcmdsql += " MVItens.Cest,  ";
                        txtcmdsql += " MVItens.Qualidade,  ";
                        // SeqGF is returned as SeqGuia, as an empty string when NULL.
                        txtcmdsql += " coalesce(MVItens.SeqGF, '') as SeqGuia ";
                        txtcmdsql += "from MVItens ";
                        txtcmdsql += "where SeqNota = @Seq ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        // Item order follows what the server returns; no order by is given.
                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            // One NotaItem per MVItens row. Its Seq is the key that taxes, lots,
                            // grades, pieces and series use to attach later.
                            NotaItem notaitem = new NotaItem();
                            notaitem.Seq = drmv["Seq"].ToString().Trim();
                            notaitem.Item = decimal.Parse(drmv["Item"].ToString());
                            notaitem.Produto.Seq = drmv["SeqProduto"].ToString().Trim();
                            notaitem.Produto.Codigo = drmv["Alternativo"].ToString().Trim();
                            notaitem.Nome = drmv["Nome"].ToString();
                            notaitem.Unidade = drmv["Unidade"].ToString().Trim();
                            notaitem.Proporcao = decimal.Parse(drmv["Proporcao"].ToString());
                            notaitem.Quantidade = decimal.Parse(drmv["Quantidade"].ToString());
                            notaitem.VrUnit = decimal.Parse(drmv["PrecoUnit"].ToString());
                            notaitem.Valor = decimal.Parse(drmv["Valor"].ToString());
                            notaitem.CSTICMS = drmv["CST"].ToString().Trim();
                            notaitem.Bonificacao = drmv["Bonificacao"].ToString().Trim();
                            notaitem.SeqPedidoItem = drmv["SeqPedidoItem"].ToString().Trim();
                            // PedidoItem can be parsed safely even without a linked order line,
                            // because the coalesce above supplies 0.
                            notaitem.PedidoItemAtendido = decimal.Parse(drmv["PedidoItem"].ToString().Trim());
                            notaitem.Grupo = drmv["Grupo"].ToString().Trim();
                            notaitem.PesoLiquido = decimal.Parse(drmv["Peso"].ToString());
                            // PesoLiquido and PesoBruto are both set from the single Peso column.
                            notaitem.PesoBruto = decimal.Parse(drmv["Peso"].ToString());
                            notaitem.Volume = decimal.Parse(drmv["Volume"].ToString());
                            notaitem.CFOP.Codigo = drmv["CFOP"].ToString().Trim();
                            notaitem.Destinacao = drmv["Destinacao"].ToString().Trim();
                            notaitem.Propriedade = drmv["Propriedade"].ToString().Trim();
                            notaitem.VrDesconto = decimal.Parse(drmv["DescontoValor"].ToString());
                            notaitem.PercDesconto = decimal.Parse(drmv["DescontoPerc"].ToString());
                            notaitem.VrDescontoCalc = decimal.Parse(drmv["DescontoCalc"].ToString());
                            notaitem.CustoMedioAnterior = decimal.Parse(drmv["CustoMedioAnterior"].ToString());
                            notaitem.CustoMedioAtual = decimal.Parse(drmv["CustoMedioAtual"].ToString());
                            notaitem.Custo = decimal.Parse(drmv["Custo"].ToString());
                            notaitem.CustoVenda = decimal.Parse(drmv["CustoVenda"].ToString());
                            notaitem.CodVendedor = drmv["Vendedor"].ToString().Trim();
                            notaitem.PrecoUnitTab = decimal.Parse(drmv["PrecoUnitTabela"].ToString());
                            notaitem.CodFilial = drmv["Filial"].ToString().Trim();
                            notaitem.NomeExtra = drmv["NomeExtra"].ToString();
                            notaitem.Texto = drmv["Texto"].ToString();
                            notaitem.CustoMedioImp = decimal.Parse(drmv["CustoMedioImportado"].ToString());
                            notaitem.CustoUnitImp = decimal.Parse(drmv["CustoUnitImp"].ToString());
                            notaitem.ImpostoPresumido = decimal.Parse(drmv["ImpostoPresumido"].ToString());
                            notaitem.Cest = drmv["Cest"].ToString().Trim();
                            notaitem.Qualidade = decimal.Parse(drmv["Qualidade"].ToString());
                            notaitem.SeqGuia = drmv["SeqGuia"].ToString();

                            // The real quantity is quantity times proportion; e.g. Quantidade 3
                            // with Proporcao 12 gives 36.
                            notaitem.QuantidadeReal = notaitem.Quantidade * notaitem.Proporcao;
                            // Produto.Seq is emptied after being read, leaving only Produto.Codigo
                            // (from Alternativo) set when ProdutoDAL.Ler is called.
                            notaitem.Produto.Seq = "";
                            // Each item triggers its own product and CFOP lookups while this
                            // reader is open, so a note with 50 items makes 100 extra DAL calls.
                            ProdutoDAL.Ler(notaitem.Produto);
                            CFOPDAL.Ler(notaitem.CFOP);
                            mv.Itens.Add(notaitem);
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de item de nota \n" + e1.Message);
                    }

                    // imposto
                    try
                    {
                        // Tax rows are read for all items of the note at once and then distributed
                        // to the matching items.
                        txtcmdsql = "";
                        txtcmdsql += "  select Seq,    ";
                        txtcmdsql += "  SeqItem,    ";
                        txtcmdsql += "  Imposto,    ";
                        txtcmdsql += "  CFOP,    ";
                        txtcmdsql += "  VrBase,    ";
                        txtcmdsql += "  Valor,    ";
                        txtcmdsql += "  Aliquota,    ";
                        txtcmdsql += "  PercRedBase,    ";
                        txtcmdsql += "  PercAgregado,    ";
                        txtcmdsql += "  TotalECF,    ";
                        txtcmdsql += "  QuadroNF,    ";
                        txtcmdsql += "  FlagSomaNota,    ";
                        // FlagSomaNota codes N, +, -, & and # map to the labels shown; any other
                        // code gives an empty name.
                        txtcmdsql += "  case    ";
                        txtcmdsql += "    when FlagSomaNota = 'N' then 'Não'    ";
                        txtcmdsql += "    when FlagSomaNota = '+' then '+ Nota'    ";
                        txtcmdsql += "    when FlagSomaNota = '-' then '- Nota'    ";
                        txtcmdsql += "    when FlagSomaNota = '&' then '+ Item'    ";
                        txtcmdsql += "    when FlagSomaNota = '#' then '- Item'    ";
                        txtcmdsql += "  else ''    ";
                        txtcmdsql += "  end as FlagSomaNotaNome,  ";
                        txtcmdsql += "  FlagCredDeb,    ";
                        // FlagCredDeb 'C' reads 'Crédito' and 'D' reads 'Débito'; 'N' and any
                        // other value give an empty name.
                        txtcmdsql += "  case    ";
                        txtcmdsql += "    when FlagCredDeb = 'N' then ''    ";
                        txtcmdsql += "    when FlagCredDeb = 'C' then 'Crédito'    ";
                        txtcmdsql += "    when FlagCredDeb = 'D' then 'Débito'    ";
                        txtcmdsql += "  else ''    ";
                        txtcmdsql += "  end as FlagCredDebNome,  ";
                        txtcmdsql += "  FlagSomaRed,    ";
                        txtcmdsql += "  VrRedbase,    ";
                        txtcmdsql += "  VrAgregado,    ";
                        txtcmdsql += "  VrRedImposto,    ";
                        txtcmdsql += "  Empresa,    ";
                        txtcmdsql += "  EsquemaLF,    ";
                        txtcmdsql += "  PercAproveitamento,    ";
                        txtcmdsql += "  Edicao,    ";
                        txtcmdsql += "  Operador,    ";
                        txtcmdsql += "  Filtro,    ";
                        txtcmdsql += "  ModalidadeBC,    ";
                        txtcmdsql += "  CST,    ";
                        txtcmdsql += "  STFlagDevido,    ";
                        txtcmdsql += "  FlagDifal,    ";
                        txtcmdsql += "  AliquotaDifal,    ";
                        txtcmdsql += "  BaseDifal,    ";
                        txtcmdsql += "  ValorDifal,    ";
                        txtcmdsql += "  AliquotaPartilhaDifal,    ";
                        txtcmdsql += "  ValorPartilhaDifal,    ";
                        txtcmdsql += "  AliquotaFCP,    ";
                        txtcmdsql += "  ValorFCP,    ";
                        txtcmdsql += "  CodEnquadramentoIPI,    ";
                        txtcmdsql += "  MotivoDesoneraICMS,    ";
                        txtcmdsql += "  AliquotaSimples    ";
                        txtcmdsql += "  from MVImpostos ";
                        // The subquery on MVItens limits the rows to items of this note, so one
                        // query covers every item.
                        txtcmdsql += "  where MVImpostos.SeqItem in (select Seq from MVItens where SeqNota = @Seq) ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVImposto mvi = new MVImposto();
                            mvi.Seq = drmv["Seq"].ToString().Trim();
                            // SeqItem is kept as read, without Trim, and is later compared with
                            // each item's trimmed Seq.
                            mvi.SeqItem = drmv["SeqItem"].ToString();
                            mvi.TipoImposto = drmv["Imposto"].ToString().Trim();
                            mvi.CodCFOP = drmv["CFOP"].ToString().Trim();
                            mvi.VrBase = decimal.Parse(drmv["VrBase"].ToString());
                            mvi.Valor = decimal.Parse(drmv["Valor"].ToString());
                            mvi.Aliquota = decimal.Parse(drmv["Aliquota"].ToString());
                            mvi.PercRedBase = decimal.Parse(drmv["PercRedbase"].ToString());
                            mvi.PercAgregado = decimal.Parse(drmv["PercAgregado"].ToString());
                            mvi.TotalECF = drmv["TotalECF"].ToString().Trim();
                            mvi.QuadroNF = decimal.Parse(drmv["QuadroNF"].ToString());
                            mvi.FlagSomaNota = drmv["FlagSomaNota"].ToString().Trim();
                            mvi.FlagCredDeb = drmv["FlagCredDeb"].ToString().Trim();
                            mvi.FlagSomaRed = drmv["FlagSomaRed"].ToString().Trim();
                            mvi.VrRedBase = decimal.Parse(drmv["VrRedBase"].ToString());
                            mvi.VrAgregado = decimal.Parse(drmv["VrAgregado"].ToString());
                            mvi.VrRedImposto = decimal.Parse(drmv["VrRedImposto"].ToString());
                            mvi.CodEsquemaLF = drmv["EsquemaLF"].ToString().Trim();
                            mvi.PercAproveitamento = decimal.Parse(drmv["PercAproveitamento"].ToString());
                            mvi.CodFiltro = drmv["Filtro"].ToString().Trim();
                            mvi.ModalidadeBC = drmv["ModalidadeBC"].ToString().Trim();
                            mvi.CST = drmv["CST"].ToString().Trim();
                            mvi.STFlagDevido = drmv["STFlagDevido"].ToString().Trim();                            
                            mvi.FlagDifal = drmv["FlagDifal"].ToString().Trim();
                            mvi.AliquotaDifal = decimal.Parse(drmv["AliquotaDifal"].ToString());
                            mvi.BaseDifal = decimal.Parse(drmv["BaseDifal"].ToString());
                            mvi.VrDifal = decimal.Parse(drmv["ValorDifal"].ToString());
                            mvi.AliquotaPartilhaDifal = decimal.Parse(drmv["AliquotaPartilhaDifal"].ToString());
                            mvi.VrPartilhaDifal = decimal.Parse(drmv["ValorPartilhaDifal"].ToString());
                            mvi.VrFCP = decimal.Parse(drmv["ValorFCP"].ToString());
                            mvi.CodEnquadramentoIPI = drmv["CodEnquadramentoIPI"].ToString().Trim();
                            mvi.MotivoDesoneraICMS = drmv["MotivoDesoneraICMS"].ToString().Trim();
                            mvi.AliquotaSimples = decimal.Parse(drmv["AliquotaSimples"].ToString());
                            
                            // A linear scan attaches the tax to every item whose Seq equals
                            // SeqItem exactly; a row matching no item is dropped. With 10 items
                            // and 30 tax rows, this makes 300 comparisons.
                            for (int imp = 0; imp < mv.Itens.Count; imp++)
                            {
                                if (mv.Itens[imp].Seq.Equals(mvi.SeqItem))
                                    mv.Itens[imp].Impostos.Add(mvi);
                            }
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        // Tax failures, including a NULL in any parsed numeric column, are wrapped
                        // with this message.
                        throw new Exception("MVDAL - Falha na leitura de imposto de nota \n" + e1.Message);
                    }

                    //lote
                    try
                    {
                        // Lots for all items of the note are read at once and attached the same
                        // way as taxes.
                        txtcmdsql = "";
                        txtcmdsql += "  select ";
                        txtcmdsql += "  MVLote.SeqItem, ";
                        txtcmdsql += "  MVLote.Lote, ";
                        txtcmdsql += "  MVLote.SeqProduto, ";
                        txtcmdsql += "  MVLote.Quantidade, ";
                        txtcmdsql += "  MVLote.VaiParaNFe   ";
                        txtcmdsql += "  from MVLote ";
                        txtcmdsql += "  where MVLote.SeqItem in (select Seq from MVItens where SeqNota = @Seq) ";


                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVLote mvl = new MVLote();
                            mvl.SeqItem = drmv["SeqItem"].ToString().Trim();
                            mvl.CodLote = drmv["Lote"].ToString().Trim();
                            mvl.Quantidade = decimal.Parse(drmv["Quantidade"].ToString());
                            mvl.VaiParaNFe = drmv["VaiParaNFe"].ToString().Trim();

                            // Same rule as for taxes: exact Seq match, added to every matching
                            // item, dropped when none match.
                            for (int lot = 0; lot < mv.Itens.Count; lot++)
                            {
                                if (mv.Itens[lot].Seq.Equals(mvl.SeqItem))
                                    mv.Itens[lot].Lotes.Add(mvl);
                            }
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de lote de nota \n" + e1.Message);
                    }

                    //grade
                    try
                    {
                        // Grade quantities for all items of the note are read at once and attached
                        // by item Seq.
                        txtcmdsql = "";
                        txtcmdsql += "  select ";
                        txtcmdsql += "  MVGrade.SeqItem,    ";
                        txtcmdsql += "  MVGrade.Grade,    ";
                        txtcmdsql += "  MVGrade.Quantidade    ";
                        txtcmdsql += "  from MVGrade ";
                        txtcmdsql += "  where MVGrade.SeqItem in (select Seq from MVItens where SeqNota = @Seq) ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVGrade mvg = new MVGrade();
                            mvg.SeqItem = drmv["SeqItem"].ToString().Trim();
                            mvg.CodGrade = drmv["Grade"].ToString().Trim();
                            mvg.Quantidade = decimal.Parse(drmv["Quantidade"].ToString());

                            // A grade row whose SeqItem matches no loaded item is not kept.
                            for (int grd = 0; grd < mv.Itens.Count; grd++)
                            {
                                if (mv.Itens[grd].Seq.Equals(mvg.SeqItem))
                                    mv.Itens[grd].Grades.Add(mvg);
                            }
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de grade de nota \n" + e1.Message);
                    }

                    //peca
                    try
                    {
                        // Pieces carry three measurements and a quantity per row, all parsed as
                        // decimals, and attach by item Seq.
                        txtcmdsql = "";
                        txtcmdsql += "  select ";
                        txtcmdsql += "  MVPecas.SeqItem,    ";
                        txtcmdsql += "  MVPecas.Medida1,    ";
                        txtcmdsql += "  MVPecas.Medida2,    ";
                        txtcmdsql += "  MVPecas.Medida3,    ";
                        txtcmdsql += "  MVPecas.Quantidade  ";
                        txtcmdsql += "  from MVPecas ";
                        txtcmdsql += "  where MVPecas.SeqItem in (select Seq from MVItens where SeqNota = @Seq) ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVPeca mvp = new MVPeca();
                            mvp.SeqItem = drmv["SeqItem"].ToString().Trim();
                            mvp.Medida1 = decimal.Parse(drmv["Medida1"].ToString());
                            mvp.Medida2 = decimal.Parse(drmv["Medida2"].ToString());
                            mvp.Medida3 = decimal.Parse(drmv["Medida3"].ToString());
                            mvp.Quantidade = decimal.Parse(drmv["Quantidade"].ToString());

                            // Same exact-match attach rule as for lots and grades.
                            for (int pec = 0; pec < mv.Itens.Count; pec++)
                            {
                                if (mv.Itens[pec].Seq.Equals(mvp.SeqItem))
                                    mv.Itens[pec].Pecas.Add(mvp);
                            }
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new Exception("MVDAL - Falha na leitura de peça de nota \n" + e1.Message);
                    }

                    //serie
                    try
                    {
                        // MVSerie rows for all items of the note are read at once and attached by
                        // item Seq.
                        txtcmdsql = "";
                        txtcmdsql += "  select ";
                        txtcmdsql += "  MVSerie.SeqItem,    ";
                        txtcmdsql += "  MVSerie.Serie    ";
                        txtcmdsql += "  from MVSerie ";
                        txtcmdsql += "  where MVSerie.SeqItem in (select Seq from MVItens where SeqNota = @Seq) ";

                        cm.CommandText = txtcmdsql;
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Seq", mv.Seq));

                        drmv = cm.ExecuteReader();
                        while (drmv.Read())
                        {
                            MVSerie mvs = new MVSerie();
                            string codSeqItem = drmv["SeqItem"].ToString().Trim();
                            string codSerie = drmv["Serie"].ToString().Trim();

                            // Only the Serie code string is stored in the item's Series list.
                            for (int serIt = 0; serIt < mv.Itens.Count; serIt++)
                            {
                                if (mv.Itens[serIt].Seq.Equals(codSeqItem))
                                    mv.Itens[serIt].Series.Add(codSerie);
                            }
                        }
                        drmv.Close();
                    }
                    catch (Exception e1)
                    {
                        // This message also appends retorno, the lookup message kept from the
                        // header section.
                        throw new Exception("MVDAL Falha na leitura de série de nota \n" + e1.Message +"\nn" + retorno);
                    }
                }
                catch (Exception e1)
                {
                    // Rewraps any section's exception with the general note-read prefix.
                    throw new Exception("MVDAL - Falha na leitura de nota \n" + e1.Message);
                }
                finally
                {
                    // Closing an already closed reader has no effect, so this is harmless after
                    // the sections closed theirs. It matters when a section threw with its reader
                    // still open.
                    if (drmv != null) drmv.Close();
                    if (cn != null)
                    {
                        // Closes the connection explicitly; the using block then disposes the same
                        // connection.
                        cn.Close();
                    }
                }
                // Reached only when every section succeeded; returns the message kept from
                // TransacaoDAL.Ler.
                return retorno;
            }
        }
    }
}
