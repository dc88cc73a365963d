/*
 * Looks up fiscal and commercial rules for one operation held in a Modelo.Cadastro.Intra and
 * writes the results back into that same object. Each Intra overload runs a parameterised query
 * against a filter table (FiltrosCFOP, FiltrosCST, FiltrosCPG or FiltrosPrecos), where a row
 * matches when Fato equals the operation's and every other supplied value lies inside an inclusive
 * pair of columns. Rows are taken in order of the table's Ordem, then Codigo. Each returns "" when
 * a rule matched and "Não Existe" when none did, and rethrows failures inside the query step as a
 * plain Exception naming the method. The Intra is shared state: Cst, CPG and Preco rewrite its
 * Fato before querying, and CPG and Preco filter on the CodCFOP that Cfop stores, so their results
 * depend on whether Cfop has already run on that Intra.
 */
using System;
using System.Data.SqlClient;

namespace Servico
{
  public static class Integra
  {
    public static string Cfop(Modelo.Cadastro.MVX mvx, int item)
    {
      return "";
    }

    /// <summary>
    /// Finds the CFOP rule for the operation and stores its rule code in intra.CodRegra and its
    /// CFOP in intra.CodCFOP. Unlike Cst, CPG and Preco, it uses intra.Fato as given, without
    /// remapping it. When nothing matches, CodRegra becomes "" and CodCFOP keeps whatever value it
    /// held before the call.
    /// </summary>
    public static string Cfop( Modelo.Cadastro.Intra intra )
    {
      string erro = "";

      // top 1 with the ORDER BY at the end means the first matching filter by Ordem, with ties
      // going to the lower Codigo, is the one applied. A filter row matches only if each supplied
      // value lies inside its I..S pair, both ends included.
      string sqlTxt = " select top 1 " +
                      "        FiltrosCFOP.Codigo, " +
                      "        FiltrosCFOP.CFOP " +
                      " from FiltrosCFOP " +
                      " where FiltrosCFOP.Fato = @Fato " +
                      "   and @Agente between FiltrosCFOP.AgenteI and FiltrosCFOP.AgenteS " +
                      "   and @TipoAgente between FiltrosCFOP.TipoAgenteI and FiltrosCFOP.TipoAgenteS " +
                      "   and @TipoNota between FiltrosCFOP.NatOperacaoI and FiltrosCFOP.NatOperacaoS " +
                      "   and @GrupoImpostoAgente between FiltrosCFOP.GrImpAgenteI and FiltrosCFOP.GrImpAgenteS " +
                      "   and @Filial between FiltrosCFOP.FilialI and FiltrosCFOP.FilialS " +
                      "   and @RegiaoFiscalOrigem between FiltrosCFOP.RegiaoFiscalOrigemI and FiltrosCFOP.RegiaoFiscalOrigemS " +
                      "   and @RegiaoFiscalDestino between FiltrosCFOP.RegiaoFiscalDestinoI and FiltrosCFOP.RegiaoFiscalDestinoS " +
                      "   and @Transacao between FiltrosCFOP.FormaNegociacaoI and FiltrosCFOP.FormaNegociacaoS " +
                      "   and @Natureza between FiltrosCFOP.NaturezaI and FiltrosCFOP.NaturezaS ";

      // Product criteria are added only when a product code is present. An operation without a
      // product is therefore matched on agent, note, branch and region criteria alone, and the
      // product ranges of the filters are ignored. CodProduto must not be null here, because
      // Equals is called on it before the try block.
      if( !intra.CodProduto.Equals( "" ) )
      {
        sqlTxt = sqlTxt +
          "   and @NCM between FiltrosCFOP.NBMI and FiltrosCFOP.NBMS " +
          "   and @NCMReduzida between FiltrosCFOP.NBMReduzidaI and FiltrosCFOP.NBMReduzidaS " +
          "   and @Grupo between FiltrosCFOP.GrupoI and FiltrosCFOP.GrupoS " +
          "   and @Produto between FiltrosCFOP.ProdutoI and FiltrosCFOP.ProdutoS " +
          "   and @GrupoImpostoProduto between FiltrosCFOP.GrImpProdI and FiltrosCFOP.GrImpProdS " +
          "   and @Cest between FiltrosCFOP.CestI and FiltrosCFOP.CestS ";
      }

      sqlTxt = sqlTxt +
        " order by FiltrosCFOP.Ordem, FiltrosCFOP.Codigo ";

      SqlDataReader dr = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        // Open runs outside the try, so a failure to connect reaches the caller as the original
        // exception rather than the wrapped one built in the catch blocks below.
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;

        try
        {
          cmd.CommandText = sqlTxt;
          cmd.Parameters.Add(new SqlParameter("@Fato", intra.Fato));
          cmd.Parameters.Add(new SqlParameter("@Agente", intra.CodAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoAgente", intra.TipoAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoNota", intra.TipoNota));
          cmd.Parameters.Add(new SqlParameter("@GrupoImpostoAgente", intra.CodGrupoImpostoAgente));
          cmd.Parameters.Add(new SqlParameter("@Filial", intra.CodFilial));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", intra.CodRegiaoFiscalOrigem));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", intra.CodRegiaoFiscalDestino));
          cmd.Parameters.Add(new SqlParameter("@Transacao", intra.CodTransacao));
          cmd.Parameters.Add(new SqlParameter("@Natureza", intra.CodNatureza));
          // This test must stay the same as the one that extends the SQL above. If the query names
          // @NCM and the others but they are not added, SQL Server rejects the command for
          // undeclared variables, and that ends in the "Falha na query" exception.
          if( !intra.CodProduto.Equals( "" ) )
          {
            cmd.Parameters.Add(new SqlParameter("@NCM", intra.CodNCM));
            cmd.Parameters.Add(new SqlParameter("@NCMReduzida", intra.CodNCMReduzida));
            cmd.Parameters.Add(new SqlParameter("@Grupo", intra.CodGrupo));
            cmd.Parameters.Add(new SqlParameter("@Produto", intra.CodProduto));
            cmd.Parameters.Add(new SqlParameter("@GrupoImpostoProduto", intra.CodGrupoImpostoProduto));
            cmd.Parameters.Add(new SqlParameter("@Cest", intra.CodCest));
          }

          dr = cmd.ExecuteReader();

          // Cleared before reading so that a code left by an earlier lookup on the same Intra is
          // not taken as a match for this one.
          intra.CodRegra = "";
          // Because of top 1, this loop runs at most once.
          while (dr.Read())
          {
            intra.CodRegra     = dr["Codigo"].ToString();
            intra.CodCFOP      = dr["CFOP"].ToString();
          }

          // An empty rule code is the only signal of no match, and the method still returns
          // normally with "Não Existe" rather than throwing.
          if( intra.CodRegra.Equals( "" ) )
          { 
            erro = "Não Existe";
          }
        }

        catch (SqlException ex)
        {
          erro = "Falha";
          // Anything that fails inside the try is rethrown as a plain Exception whose message
          // names the method, the stage and, for SqlException, the server error number. Callers
          // therefore see Exception rather than SqlException, and the original is not attached as
          // the inner exception.
          throw new System.Exception("Integra.Cfop\n Ler \n Falha na query. \n\n" + ex.Number.ToString() + " " + ex.Message);
        }

        catch (Exception ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.Cfop\n Ler \n Falha na leitura. \n\n" + ex.Message);
        }

        finally
        {
          // Runs on success, on the no-match path and after the rethrow above, so the reader and
          // the connection are closed in every case. The using block disposes the connection again
          // afterwards.
          if( dr != null )
          {
            dr.Close();
          }

          if (cn != null)
          {
            cn.Close();
          }
        }
      }

      return erro;
    }

    public static string Cst(Modelo.Cadastro.MVX mvx, int item)
    {
      return "";
    }

    /// <summary>
    /// Collects one CST code per tax into intra.CodCSTIPI, CodCSTICMS, CodCSTISS, CodCSTPIS,
    /// CodCSTCOFINS and CodCSTII. Unlike Cfop, it always filters on product, NCM and group, whether
    /// or not a product code is set.
    /// </summary>
    public static string Cst(Modelo.Cadastro.Intra intra)
    {
      string erro = "";

      // Remaps five Fato codes in place before querying: EC to SC, SF to EF, ET to ST, EI to SI
      // and SP to EP. The change stays on the caller's Intra, so a later call on the same object,
      // Cfop included, sees the remapped code. No target here is the source of a later line, so
      // one pass settles every code.
      if (intra.Fato.Equals("EC")) intra.Fato = "SC";
      if (intra.Fato.Equals("SF")) intra.Fato = "EF";
      if (intra.Fato.Equals("ET")) intra.Fato = "ST";
      if (intra.Fato.Equals("EI")) intra.Fato = "SI";
      if (intra.Fato.Equals("SP")) intra.Fato = "EP";

      // There is no top 1. Every matching filter row comes back, sorted by Ordem then Codigo, and
      // the loop below reads them all, so different rows can supply the CST for different taxes.
      string sqlTxt =
        " select " +
        "   FiltrosCST.Codigo, " +
        "   FiltrosCST.CST, " +
        "   FiltrosCST.Imposto " +
        " from FiltrosCST " +
        " where FiltrosCST.Fato = @Fato " +
        "   and @Agente between FiltrosCST.AgenteI and FiltrosCST.AgenteS " +
        "   and @TipoNota between FiltrosCST.NatOperacaoI and FiltrosCST.NatOperacaoS " +
        "   and @GrupoImpostoAgente between FiltrosCST.GrImpAgenteI and FiltrosCST.GrImpAgenteS " +
        "   and @GrupoImpostoProduto between FiltrosCST.GrImpProdI and FiltrosCST.GrImpProdS " +
        "   and @NCM between FiltrosCST.NBMI and FiltrosCST.NBMS " +
        "   and @Destinacao between FiltrosCST.DestinacaoI and FiltrosCST.DestinacaoS " +
        "   and @Operador between FiltrosCST.OperadorI and FiltrosCST.OperadorS " +
        "   and @Filial between FiltrosCST.FilialI and FiltrosCST.FilialS " +
        "   and @RegiaoFiscalOrigem between FiltrosCST.RegiaoFiscalOrigemI and FiltrosCST.RegiaoFiscalOrigemS " +
        "   and @RegiaoFiscalDestino between FiltrosCST.RegiaoFiscalDestinoI and FiltrosCST.RegiaoFiscalDestinoS " +
        "   and @Transacao between FiltrosCST.FormaNegociacaoI and FiltrosCST.FormaNegociacaoS " +
        "   and @LocalFaturamento between FiltrosCST.LocalFatI and FiltrosCST.LocalFatS " +
        "   and @Grupo between FiltrosCST.GrupoI and FiltrosCST.GrupoS " +
        "   and @Produto between FiltrosCST.ProdutoI and FiltrosCST.ProdutoS " +
        "   and @Natureza between FiltrosCST.NaturezaI and FiltrosCST.NaturezaS " +
        " order by FiltrosCST.Ordem, FiltrosCST.Codigo ";

      SqlDataReader dr = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;

        try
        {
          cmd.CommandText = sqlTxt;
          cmd.Parameters.Add(new SqlParameter("@Fato", intra.Fato));
          cmd.Parameters.Add(new SqlParameter("@Agente", intra.CodAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoNota", intra.TipoNota));
          cmd.Parameters.Add(new SqlParameter("@GrupoImpostoAgente", intra.CodGrupoImpostoAgente));
          cmd.Parameters.Add(new SqlParameter("@GrupoImpostoProduto", intra.CodGrupoImpostoProduto));
          cmd.Parameters.Add(new SqlParameter("@NCM", intra.CodNCM));
          cmd.Parameters.Add(new SqlParameter("@Destinacao", intra.Destinacao));
          cmd.Parameters.Add(new SqlParameter("@Operador", intra.CodOperador));
          cmd.Parameters.Add(new SqlParameter("@Filial", intra.CodFilial));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", intra.CodRegiaoFiscalOrigem));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", intra.CodRegiaoFiscalDestino));
          cmd.Parameters.Add(new SqlParameter("@Transacao", intra.CodTransacao));
          cmd.Parameters.Add(new SqlParameter("@LocalFaturamento", intra.CodLocalFaturamento));
          cmd.Parameters.Add(new SqlParameter("@Grupo", intra.CodGrupo));
          cmd.Parameters.Add(new SqlParameter("@Produto", intra.CodProduto));
          cmd.Parameters.Add(new SqlParameter("@Natureza", intra.CodNatureza));

          dr = cmd.ExecuteReader();

          intra.CodRegra = "";
          // Later rows overwrite earlier ones. For example, if a filter with Ordem 1 gives ICMS
          // CST 00 and one with Ordem 5 gives ICMS CST 20, CodCSTICMS ends as 20. CodRegra,
          // Imposto and CodCST always end with the values of the last row read.
          while (dr.Read())
          {
            intra.CodRegra = dr["Codigo"].ToString();
            intra.Imposto = dr["Imposto"].ToString();
            intra.CodCST = dr["CST"].ToString();

            // Only these six Imposto values reach a per-tax field, and "COF" is the one that fills
            // CodCSTCOFINS. A row with any other Imposto still changes CodRegra, Imposto and
            // CodCST. A tax that no row mentions keeps whatever CST the Intra already held.
            if (intra.Imposto.Equals("IPI")) intra.CodCSTIPI = intra.CodCST;
            if (intra.Imposto.Equals("ICMS")) intra.CodCSTICMS = intra.CodCST;
            if (intra.Imposto.Equals("ISS")) intra.CodCSTISS = intra.CodCST;
            if (intra.Imposto.Equals("PIS")) intra.CodCSTPIS = intra.CodCST;
            if (intra.Imposto.Equals("COF")) intra.CodCSTCOFINS = intra.CodCST;
            if (intra.Imposto.Equals("II")) intra.CodCSTII = intra.CodCST;
          }

          // CodRegra holds the last row's code, so it is empty only when no filter row matched.
          if (intra.CodRegra.Equals(""))
          {
            erro = "Não Existe";
          }
        }

        catch (SqlException ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.Cst\n Ler \n Falha na query. \n\n" + ex.Number.ToString() + " " + ex.Message);
        }

        catch (Exception ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.Cst\n Ler \n Falha na leitura. \n\n" + ex.Message);
        }

        finally
        {
          if (dr != null)
          {
            dr.Close();
          }

          if (cn != null)
          {
            cn.Close();
          }
        }
      }

      return erro;
    }

    public static string CPG(Modelo.Cadastro.MVX mvx, int item)
    {
      return "";
    }

    /// <summary>
    /// Selects the payment terms allowed for the operation and adds them, with their instalments
    /// and due dates, to intra.CPGSelecionadas. Only the terms of the first matching filter rule
    /// are taken. The list is appended to and not cleared here, so terms already in it remain.
    /// </summary>
    public static string CPG(Modelo.Cadastro.Intra intra)
    {
      string erro = "";

      // This mapping mutates the caller's Fato in the same way as in Cst; the query filters on it.
      if (intra.Fato.Equals("EC")) intra.Fato = "SC";
      if (intra.Fato.Equals("SF")) intra.Fato = "EF";
      if (intra.Fato.Equals("ET")) intra.Fato = "ST";
      if (intra.Fato.Equals("EI")) intra.Fato = "SI";
      if (intra.Fato.Equals("SP")) intra.Fato = "EP";

      // Each filter links to its terms through FiltrosCPGCPG, and each term is left-joined to its
      // instalments. A term therefore returns one row per instalment, or one row with null
      // instalment columns when it has none. The case expressions turn those nulls into '' for
      // Parcela and Indice, 'EM' for FormaContagem, 0 for Dias and PercMulta, and '1900-01-01' for
      // DattaFixa. TipoNome reads C as Crediário, L as Livre de Débito and any other type as
      // Parcelada.
      string sqlTxt =
        " select FiltrosCPG.Codigo as CodRegra, " +
        "     CPG.Codigo, " +
        "     CPG.Nome, " +
        "     CPG.Tipo, " +
        "     CPG.Estatus, " +
        "     CPG.XComissao, " +
        "     CPG.PercEntrada, " +
        "     CPG.NumPrestacoes, " +
        "     case CPG.Tipo when 'C' then 'Crediário' when 'L' then 'Livre de Débito' else 'Parcelada' end as TipoNome, " +
        "     CPG.DiaVencPrest as DiaVencPrestacao, coalesce(CPG.TaxaCredito, 0) as TaxaCredito, CPG.ValorMinimo, " +
        "     CPG.Estatus as Status, case CPG.Estatus when 'I' then 'Inativa' else 'Ativa' end as StatusNome, " +
        "     case " +
        "       when CPGParc.Parcela is null then '' " +
        "       else CPGParc.Parcela " +
        "     end as Parcela, " +
        "     case " +
        "       when CPGParc.FormaContagem is null then 'EM' " +
        "       else CPGParc.FormaContagem " +
        "     end as FormaContagem, " +
        "     case " +
        "       when CPGParc.FormaContagem = 'EM' then 'Dias da Emissão' " +
        "       else CPGParc.FormaContagem " +
        "     end as FormaContagemNome, " +
        "     case " +
        "       when CPGParc.Dias is null then 0 " +
        "       else CPGParc.Dias " +
        "     end as Dias, " +
        "     CPGParc.Taxa, " +
        "     CPGParc.Variacao, " +
        "     case " +
        "       when CPGParc.DattaFixa is null then '1900-01-01' " +
        "       else CPGParc.DattaFixa " +
        "     end as DattaFixa, " +
        "     case " +
        "       when CPGParc.PercMulta is null then 0 " +
        "       else CPGParc.PercMulta " +
        "       end as PercMulta, " +
        "     CPGParc.FlagPaga, " +
        "     CPGParc.Natureza, " +
        "     CPGParc.Portador as Carteira, " +
        "     CPGParc.Especie, " +
        "     CPGParc.XComissao, " +
        "     CPGParc.DescIncond, " +
        "     CPGParc.TaxaPermanencia, " +
        "     CPGParc.DiasPermanencia, " +
        "     CPGParc.TaxaAdminist, " +
        "     CPGParc.FormaReajuste, " +
        "     case " +
        "       when CPGParc.Indice is null then '' " +
        "       else CPGParc.Indice " +
        "     end as Indice, " +
        "     CPGParc.PercMulta " +
        "    from FiltrosCPG, FiltrosCPGCPG, CPG " +
        "         left join CPGParc " +
        "                on CPGParc.Codigo = CPG.Codigo " +
        "   where FiltrosCPG.Fato = @Fato " +
        "     and FiltrosCPGCPG.Codigo = FiltrosCPG.Codigo and CPG.Codigo = FiltrosCPGCPG.CPG " +
        "     and @Agente between FiltrosCPG.AgenteI and FiltrosCPG.AgenteS " +
        "   and @TipoAgente between FiltrosCPG.TipoAgenteI and FiltrosCPG.TipoAgenteS " +
        "   and @TipoNota between FiltrosCPG.NatOperacaoI and FiltrosCPG.NatOperacaoS " +
        "   and @CategoriaCredito between FiltrosCPG.CatCredI and FiltrosCPG.CatCredS " +
        "   and @CFOP between FiltrosCPG.CFOPI and FiltrosCPG.CFOPS " +
        "   and @Operador between FiltrosCPG.OperadorI and FiltrosCPG.OperadorS " +
        "   and @Destinacao between FiltrosCPG.DestinacaoI and FiltrosCPG.DestinacaoS " +
        "   and @Filial between FiltrosCPG.FilialI and FiltrosCPG.FilialS " +
        "   and @RegiaoFiscalOrigem between FiltrosCPG.RegiaoFiscalOrigemI and FiltrosCPG.RegiaoFiscalOrigemS " +
        "   and @RegiaoFiscalDestino between FiltrosCPG.RegiaoFiscalDestinoI and FiltrosCPG.RegiaoFiscalDestinoS " +
        "   and @Transacao between FiltrosCPG.FormaNegociacaoI and FiltrosCPG.FormaNegociacaoS " +
        "   and @Territorio between FiltrosCPG.RegiaoVendasI and FiltrosCPG.RegiaoVendasS " +
        "   and @LocalFaturamento between FiltrosCPG.LocalFatI and FiltrosCPG.LocalFatS " +
        "   and @Valor between FiltrosCPG.ValorI and FiltrosCPG.ValorS " +
        "   and @Natureza between FiltrosCPG.NaturezaI and FiltrosCPG.NaturezaS " +
        " order by FiltrosCPG.Ordem, FiltrosCPG.Codigo ";

      SqlDataReader dr = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;

        try
        {
          cmd.CommandText = sqlTxt;
          cmd.Parameters.Add(new SqlParameter("@Fato", intra.Fato));
          cmd.Parameters.Add(new SqlParameter("@Agente", intra.CodAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoAgente", intra.TipoAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoNota", intra.TipoNota));
          cmd.Parameters.Add(new SqlParameter("@CategoriaCredito", intra.CodCategoriaCredito));
          // @CFOP comes from intra.CodCFOP, which Cfop fills, so the terms chosen depend on
          // whether Cfop has already run on this Intra.
          cmd.Parameters.Add(new SqlParameter("@CFOP", intra.CodCFOP));
          cmd.Parameters.Add(new SqlParameter("@Operador", intra.CodOperador));
          cmd.Parameters.Add(new SqlParameter("@Destinacao", intra.Destinacao));
          cmd.Parameters.Add(new SqlParameter("@Filial", intra.CodFilial));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", intra.CodRegiaoFiscalOrigem));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", intra.CodRegiaoFiscalDestino));
          cmd.Parameters.Add(new SqlParameter("@Transacao", intra.CodTransacao));
          cmd.Parameters.Add(new SqlParameter("@Territorio", intra.CodTerritorio));
          cmd.Parameters.Add(new SqlParameter("@LocalFaturamento", intra.CodLocalFaturamento));
          // intra.Valor is a filter criterion here and, further down, the total that each
          // instalment's Taxa percentage is applied to.
          cmd.Parameters.Add(new SqlParameter("@Valor", intra.Valor));
          cmd.Parameters.Add(new SqlParameter("@Natureza", intra.CodNatureza));

          dr = cmd.ExecuteReader();

          // This first object is only a placeholder. Since codCPGAnt starts empty, it is replaced
          // and added to the list as soon as the first row is read.
          Modelo.Cadastro.CPG regCPG = new Modelo.Cadastro.CPG();

          intra.CodRegra = "";
          // codRegraAnt remembers the first rule seen and codCPGAnt the previous row's term, which
          // lets the loop detect where a rule or a term ends in one forward pass.
          string codRegraAtu = "";
          string codRegraAnt = "";
          string codCPGAtu = "";
          string codCPGAnt = "";

          while (dr.Read())
          {
            codRegraAtu = dr["CodRegra"].ToString();
            // Rows are sorted by filter Ordem and Codigo, so the first change of rule code marks
            // the end of the best rule's rows. The loop stops there and lower-priority rules are
            // never read; for example, rows for rules 7, 7, 7, 12 yield the three rows of rule 7
            // only.
            if (!codRegraAnt.Equals("") &&
                 (!codRegraAnt.Equals(codRegraAtu)))
            {
              break;
            }

            codRegraAnt = codRegraAtu;

            intra.CodRegra     = dr["CodRegra"].ToString();
            codCPGAtu = dr["Codigo"].ToString();

            // Several rows belong to the same payment term, one per instalment. A new term is
            // added to CPGSelecionadas when the term code changes.
            if (!codCPGAnt.Equals(codCPGAtu))
            {
              regCPG = new Modelo.Cadastro.CPG();
              intra.CPGSelecionadas.Add(regCPG);
            }

            codCPGAnt = codCPGAtu;

            // The term's own fields are rewritten from every row of that term, but the join
            // repeats them on each instalment row, so their values do not change.
            regCPG.Codigo = dr["Codigo"].ToString();
            regCPG.Nome                  = dr["Nome"].ToString();
            regCPG.Tipo                  = dr["Tipo"].ToString();
            regCPG.TipoNome              = dr["TipoNome"].ToString();
            // These values go through ToString and decimal.Parse. A null in a column without a
            // default in the query becomes an empty string and makes Parse throw, which surfaces
            // as the "Falha na leitura" exception.
            regCPG.PercEntrada           = decimal.Parse(dr["PercEntrada"].ToString());
            regCPG.NumPrestacoes         = decimal.Parse(dr["NumPrestacoes"].ToString());
            regCPG.DiaVencPrestacao      = decimal.Parse(dr["DiaVencPrestacao"].ToString());
            regCPG.TaxaCredito           = decimal.Parse(dr["TaxaCredito"].ToString());
            regCPG.XComissao             = decimal.Parse(dr["XComissao"].ToString());
            regCPG.ValorMinimo           = decimal.Parse(dr["ValorMinimo"].ToString());
            regCPG.Status                = dr["Status"].ToString();
            regCPG.StatusNome            = dr["StatusNome"].ToString();

            // Instalments are kept only for terms of type P. For any other type, the instalment
            // columns of the row are passed over.
            if (regCPG.Tipo.Equals("P"))
            {
              Modelo.Cadastro.CPGParcela regCPGParc = new Modelo.Cadastro.CPGParcela();

              regCPGParc.Parcela = dr["Parcela"].ToString();
              // The query turns a missing CPGParc row into an empty Parcela, so a term without
              // instalments adds none.
              if (!regCPGParc.Parcela.Trim().Equals(""))
              {
                regCPGParc.FormaContagem       = dr["FormaContagem"].ToString();
                regCPGParc.FormaContagemNome   = dr["FormaContagemNome"].ToString();
                regCPGParc.Dias                = decimal.Parse(dr["Dias"].ToString());
                regCPGParc.Taxa                = decimal.Parse(dr["Taxa"].ToString());
                regCPGParc.Variacao            = decimal.Parse(dr["Variacao"].ToString());
                // A null fixed date arrives from the query as 1900-01-01, so Parse succeeds. The
                // date is used only when FormaContagem is DF.
                regCPGParc.DataFixa            = DateTime.Parse(dr["DattaFixa"].ToString());
                regCPGParc.FlagPaga            = dr["FlagPaga"].ToString();
                regCPGParc.Natureza.Codigo     = dr["Natureza"].ToString();
                regCPGParc.Carteira.Codigo     = dr["Carteira"].ToString();
                regCPGParc.Especie.Codigo      = dr["Especie"].ToString();
                regCPGParc.XComissao           = decimal.Parse(dr["XComissao"].ToString());
                regCPGParc.DescIncond          = decimal.Parse(dr["DescIncond"].ToString());
                regCPGParc.TaxaPermanencia     = decimal.Parse(dr["TaxaPermanencia"].ToString());
                regCPGParc.DiasPermanencia     = decimal.Parse(dr["DiasPermanencia"].ToString());
                regCPGParc.TaxaAdminist        = decimal.Parse(dr["TaxaAdminist"].ToString());
                regCPGParc.FormaReajuste       = dr["FormaReajuste"].ToString();
                regCPGParc.Indice              = dr["Indice"].ToString();
                regCPGParc.PercMulta           = decimal.Parse(dr["PercMulta"].ToString());

                // Each instalment row becomes one entry, so Parcelas follows the order in which
                // the server returned the rows.
                regCPG.Parcelas.Add(regCPGParc);
              }
            }
          }

          // Due dates and amounts are filled in a second pass, once every row has been read. Only
          // type P terms have instalments to process.
          foreach (Modelo.Cadastro.CPG cpg in intra.CPGSelecionadas)
          if (cpg.Tipo.Equals("P"))
          {
            foreach (Modelo.Cadastro.CPGParcela regCPGParc in cpg.Parcelas)
            {
              // Due dates count from the operation's (issue) date; "DF" replaces it below.
              regCPGParc.Data = intra.Data;
              // DF takes the instalment's fixed date as the due date, and the test further down
              // adds no Dias to it.
              if (regCPGParc.FormaContagem.Equals("DF"))
              {
                regCPGParc.Data = regCPGParc.DataFixa;
              }
              // FM moves to the first day of the month after the issue date. For example, on 31
              // January, AddMonths gives 28 or 29 February, since the day is clamped to the
              // month's length, and AddDays(1 - 28) then gives 1 February.
              if (regCPGParc.FormaContagem.Equals("FM"))
              {
                regCPGParc.Data = regCPGParc.Data.AddMonths(1);
                regCPGParc.Data = regCPGParc.Data.AddDays(1 - regCPGParc.Data.Day);

              }
              // FQ moves to the start of the next fortnight: days 1 to 14 go to day 15 of the same
              // month, and days 15 onward go to day 1 of the next month. For example, day 10
              // becomes day 15, while day 15 becomes the 1st of the next month.
              if (regCPGParc.FormaContagem.Equals("FQ"))
              {
                if (regCPGParc.Data.Day > 14)
                {
                  regCPGParc.Data = regCPGParc.Data.AddMonths(1);
                  regCPGParc.Data = regCPGParc.Data.AddDays(1 - regCPGParc.Data.Day);
                }
                else
                {
                  regCPGParc.Data = regCPGParc.Data.AddDays(15 - regCPGParc.Data.Day);
                }
              }
              // IM moves back to day 1 of the issue month. For example, 20 March with Dias 30
              // becomes 1 March and then 31 March.
              if (regCPGParc.FormaContagem.Equals("IM"))
              {
                regCPGParc.Data = regCPGParc.Data.AddDays(1 - regCPGParc.Data.Day);
              }
              // For these forms, Dias days are added after the adjustment above. For example, with
              // FQ, day 20 and Dias 10, the date becomes day 11 of the next month. The cast drops
              // any fractional part of Dias.
              if (regCPGParc.FormaContagem.Equals("FM") ||
                  regCPGParc.FormaContagem.Equals("FQ") ||
                  regCPGParc.FormaContagem.Equals("EM") ||
                  regCPGParc.FormaContagem.Equals("IM"))
              {
                // Any other FormaContagem, DF included, skips this step, so an unrecognised code
                // leaves the due date equal to the issue date.
                regCPGParc.Data = regCPGParc.Data.AddDays((int)regCPGParc.Dias);
              }

              // Taxa is the instalment's share of the total as a percentage: a Valor of 1000 with
              // Taxa 25 gives 250. The amount is not rounded.
              regCPGParc.Valor = intra.Valor * regCPGParc.Taxa / 100;
            }
          }

          // CodRegra is empty only when the first Read found no row, and the instalment pass above
          // had nothing to process in that case.
          if (intra.CodRegra.Equals(""))
          {
            erro = "Não Existe";
          }
        }

        catch (SqlException ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.CPG\n Ler \n Falha na query. \n\n" + ex.Number.ToString() + " " + ex.Message);
        }

        catch (Exception ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.CPG\n Ler \n Falha na leitura. \n\n" + ex.Message);
        }

        finally
        {
          if (dr != null)
          {
            dr.Close();
          }

          if (cn != null)
          {
            cn.Close();
          }
        }
      }

      return erro;
    }

    public static string Preco(Modelo.Cadastro.MVX mvx, int item)
    {
      return "";
    }

    /// <summary>
    /// Sets intra.Preco, PrecoMinimo and PrecoMaximo for the product. For the Fato codes tested
    /// below, a price from the customer's own price table is tried first and, if found, is used as
    /// is. Otherwise, the best matching FiltrosPrecos rule either copies the prices from its table
    /// or derives them from a base value the rule chooses.
    /// </summary>
    public static string Preco(Modelo.Cadastro.Intra intra)
    {
      string erro = "";
      // These locals receive the rule's values. Their starting values, including two decimal
      // places for rounding, are what the calculation below uses when no rule row is read.
      string codPrecoBase = "";
      decimal xCorrecao = 0;
      decimal xMinimo = 0;
      decimal xMaximo = 0;
      int xDecimais = 2;
      decimal precoTab = 0;
      decimal precoMinimoTab = 0;
      decimal precoMaximoTab = 0;
      string tabPrecos = "";

      // Same in-place remap as in Cst and CPG. It must run before the Fato test below and before
      // @Fato is bound.
      if (intra.Fato.Equals("EC")) intra.Fato = "SC";
      if (intra.Fato.Equals("SF")) intra.Fato = "EF";
      if (intra.Fato.Equals("ET")) intra.Fato = "ST";
      if (intra.Fato.Equals("EI")) intra.Fato = "SI";
      if (intra.Fato.Equals("SP")) intra.Fato = "EP";

      string sqlTxt0 = "";
      if (intra.Fato.Equals("EC") ||
          intra.Fato.Equals("SC") ||
          intra.Fato.Equals("EF") ||
          intra.Fato.Equals("SF"))
      {
        sqlTxt0 =
          "    select TabPrecosProdutos.Tabela as Tabela, " +
          "           TabPrecosProdutos.Preco as PrecoTab, " +
          "           TabPrecosProdutos.PrecoMinimo as PrecoMinimoTab, " +
          "           TabPrecosProdutos.PrecoMaximo as PrecoMaximoTab " +
          "      from TabPrecosClientes, TabPrecosProdutos, Alternativos " +
          "     where TabPrecosClientes.Cliente  = @Agente " +
          "       and Alternativos.Codigo     = @Produto " +
          "       and TabPrecosProdutos.Tabela     = TabPrecosClientes.Tabela " +
          "       and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";
      }
      // In the main rule query, top 1 with the ORDER BY picks the first matching filter by Ordem,
      // then Codigo. The left joins attach the rule's table price for this product when one
      // exists; with no matching table row, the three table prices come back as -1.
      string sqlTxt1 =
        " select " +
        " top 1 " +
        " FiltrosPrecos.Codigo, " +
        " FiltrosPrecos.PrecoBase, " +
        " FiltrosPrecos.XCorrecao, " +
        " FiltrosPrecos.XMinimo, " +
        " FiltrosPrecos.XMaximo, " +
        " FiltrosPrecos.Decimais, " +
        " FiltrosPrecos.TabPrecos, " +
        " case " +
        "   when TabPrecosProdutos.Preco is null then -1 " +
        "   else TabPrecosProdutos.Preco " +
        " end as PrecoTab, " +
        " case " +
        "   when TabPrecosProdutos.PrecoMinimo is null then -1 " +
        "   else TabPrecosProdutos.PrecoMinimo " +
        " end as PrecoMinimoTab, " +
        " case " +
        "   when TabPrecosProdutos.PrecoMaximo is null then -1 " +
        "   else TabPrecosProdutos.PrecoMaximo " +
        " end as PrecoMaximoTab " +
        " from FiltrosPrecos " +
        "    left join Alternativos " +
        "           on Alternativos.Codigo          = @Produto " +
        "    left join TabPrecosProdutos " +
        "           on TabPrecosProdutos.Tabela     = FiltrosPrecos.TabPrecos " +
        "          and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto " +
        "where FiltrosPrecos.Fato = @Fato " +
        "  and @Agente              between FiltrosPrecos.AgenteI              and FiltrosPrecos.AgenteS " +
        "  and @TipoNota            between FiltrosPrecos.NatOperacaoI         and FiltrosPrecos.NatOperacaoS " +
        "  and @GrupoPrecoAgente    between FiltrosPrecos.GrPrecoAgenteI       and FiltrosPrecos.GrPrecoAgenteS " +
        "  and @GrupoPrecoProduto   between FiltrosPrecos.GrupoPrecoI          and FiltrosPrecos.GrupoPrecoS " +
        "  and @Quantidade          between FiltrosPrecos.QuantidadeI          and FiltrosPrecos.QuantidadeS " +
        "  and @NCM                 between FiltrosPrecos.NBMI                 and FiltrosPrecos.NBMS " +
        "  and @CFOP                between FiltrosPrecos.CFOPI                and FiltrosPrecos.CFOPS " +
        "  and @Operador            between FiltrosPrecos.OperadorI            and FiltrosPrecos.OperadorS " +
        "  and @Vendedor            between FiltrosPrecos.VendedorI            and FiltrosPrecos.VendedorS " +
        "  and @Destinacao          between FiltrosPrecos.DestinacaoI          and FiltrosPrecos.DestinacaoS " +
        "  and @Filial              between FiltrosPrecos.FilialI              and FiltrosPrecos.FilialS " +
        "  and @CCusto              between FiltrosPrecos.CCustoI              and FiltrosPrecos.CCustoS " +
        "  and @Territorio          between FiltrosPrecos.TerritorioI          and FiltrosPrecos.TerritorioS " +
        "  and @RegiaoFiscalOrigem  between FiltrosPrecos.RegiaoFiscalOrigemI  and FiltrosPrecos.RegiaoFiscalOrigemS " +
        "  and @RegiaoFiscalDestino between FiltrosPrecos.RegiaoFiscalDestinoI and FiltrosPrecos.RegiaoFiscalDestinoS " +
        "  and @Transacao           between FiltrosPrecos.FormaNegociacaoI     and FiltrosPrecos.FormaNegociacaoS " +
        "  and @LocalFaturamento    between FiltrosPrecos.LocalFatI            and FiltrosPrecos.LocalFatS " +
        "  and @Grupo               between FiltrosPrecos.GrupoI               and FiltrosPrecos.GrupoS " +
        "  and @Data                between FiltrosPrecos.DattaI               and FiltrosPrecos.DattaS " +
        "  and @Produto             between FiltrosPrecos.ProdutoI             and FiltrosPrecos.ProdutoS " +
        "  and @Natureza            between FiltrosPrecos.NaturezaI            and FiltrosPrecos.NaturezaS " +
        "order by FiltrosPrecos.Ordem, FiltrosPrecos.Codigo ";

      SqlDataReader dr = null;
      using (SqlConnection cn = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
      {
        cn.Open();
        SqlCommand cmd = cn.CreateCommand();
        cmd.Connection = cn;

        try
        {
          // For these Fato codes, the customer-specific tables are queried first, matching the
          // agent's tables in TabPrecosClientes to the product's SeqProduto found through
          // Alternativos.
          if (intra.Fato.Equals("EC") ||
              intra.Fato.Equals("SC") ||
              intra.Fato.Equals("EF") ||
              intra.Fato.Equals("SF"))
          {
            sqlTxt0 =
              "    select TabPrecosProdutos.Tabela as Tabela, " +
              "           TabPrecosProdutos.Preco as PrecoTab, " +
              "           TabPrecosProdutos.PrecoMinimo as PrecoMinimoTab, " +
              "           TabPrecosProdutos.PrecoMaximo as PrecoMaximoTab " +
              "      from TabPrecosClientes, TabPrecosProdutos, Alternativos " +
              "     where TabPrecosClientes.Cliente  = @Agente " +
              "       and Alternativos.Codigo     = @Produto " +
              "       and TabPrecosProdutos.Tabela     = TabPrecosClientes.Tabela " +
              "       and TabPrecosProdutos.SeqProduto = Alternativos.SeqProduto ";

            cmd.CommandText = sqlTxt0;
            cmd.Parameters.Add(new SqlParameter("@Agente", intra.CodAgente));
            cmd.Parameters.Add(new SqlParameter("@Produto", intra.CodProduto));
            dr = cmd.ExecuteReader();

            intra.CodRegra = "";
            while (dr.Read())
            {
              intra.CodTabela = dr["Tabela"].ToString();
              tabPrecos = dr["Tabela"].ToString();
              intra.Preco = decimal.Parse(dr["PrecoTab"].ToString());
              intra.PrecoMinimo = decimal.Parse(dr["PrecoMinimoTab"].ToString());
              intra.PrecoMaximo = decimal.Parse(dr["PrecoMaximoTab"].ToString());
              precoTab = decimal.Parse(dr["PrecoTab"].ToString());
              precoMinimoTab = decimal.Parse(dr["PrecoMinimoTab"].ToString());
              precoMaximoTab = decimal.Parse(dr["PrecoMaximoTab"].ToString());
              // The first row read ends the method with an empty result, and the finally block
              // still closes the reader and the connection. This query has no ORDER BY, so when
              // the customer has several tables holding the product, the server's row order
              // decides which one is used. On this path, CodRegra stays "", CodTabela is set, and
              // no factors, discount limit or rounding are applied.
              return "";
            }
            if (!intra.CodRegra.Equals("")) return "";

            // Closing the reader and clearing the parameters lets the same command run the rule
            // query next, with only that query's own parameters bound.
            dr.Close();
            cmd.Parameters.Clear();
          }

          cmd.CommandText = sqlTxt1;
          cmd.Parameters.Add(new SqlParameter("@Fato", intra.Fato));
          cmd.Parameters.Add(new SqlParameter("@Agente", intra.CodAgente));
          cmd.Parameters.Add(new SqlParameter("@TipoNota", intra.TipoNota));
          cmd.Parameters.Add(new SqlParameter("@GrupoPrecoAgente", intra.CodGrupoPrecoAgente));
          cmd.Parameters.Add(new SqlParameter("@GrupoPrecoProduto", intra.CodGrupoPrecoProduto));
          cmd.Parameters.Add(new SqlParameter("@Quantidade", intra.Quantidade));
          cmd.Parameters.Add(new SqlParameter("@NCM", intra.CodNCM));
          cmd.Parameters.Add(new SqlParameter("@CFOP", intra.CodCFOP));
          cmd.Parameters.Add(new SqlParameter("@Operador", intra.CodOperador));
          cmd.Parameters.Add(new SqlParameter("@Vendedor", intra.CodVendedor));
          cmd.Parameters.Add(new SqlParameter("@Destinacao", intra.Destinacao));
          cmd.Parameters.Add(new SqlParameter("@Filial", intra.CodFilial));
          cmd.Parameters.Add(new SqlParameter("@CCusto", intra.CodCCusto));
          cmd.Parameters.Add(new SqlParameter("@Territorio", intra.CodTerritorio));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalOrigem", intra.CodRegiaoFiscalOrigem));
          cmd.Parameters.Add(new SqlParameter("@RegiaoFiscalDestino", intra.CodRegiaoFiscalDestino));
          cmd.Parameters.Add(new SqlParameter("@Transacao", intra.CodTransacao));
          cmd.Parameters.Add(new SqlParameter("@LocalFaturamento", intra.CodLocalFaturamento));
          cmd.Parameters.Add(new SqlParameter("@Grupo", intra.CodGrupo));
          cmd.Parameters.Add(new SqlParameter("@Data", intra.Data));
          cmd.Parameters.Add(new SqlParameter("@Produto", intra.CodProduto));
          cmd.Parameters.Add(new SqlParameter("@Natureza", intra.CodNatureza));
          dr = cmd.ExecuteReader();

          intra.CodRegra = "";
          // top 1 limits this loop to one pass at most. When no rule matches, every local keeps
          // its starting value.
          while (dr.Read())
          {
            intra.CodRegra = dr["Codigo"].ToString();
            codPrecoBase   = dr["PrecoBase"].ToString();
            xCorrecao      = decimal.Parse(dr["XCorrecao"].ToString());
            xMinimo        = decimal.Parse(dr["XMinimo"].ToString());
            xMaximo        = decimal.Parse(dr["XMaximo"].ToString());
            xDecimais      = int.Parse(dr["Decimais"].ToString());
            tabPrecos      = dr["TabPrecos"].ToString();
            precoTab       = decimal.Parse(dr["PrecoTab"].ToString());
            precoMinimoTab = decimal.Parse(dr["PrecoMinimoTab"].ToString());
            precoMaximoTab = decimal.Parse(dr["PrecoMaximoTab"].ToString());
          }

          // A table-based rule takes the three prices from its table as they are; the factors,
          // the discount limit and the rounding below are not applied.
          if (codPrecoBase.Equals("TAB"))
          {
            // If the rule's table has no price for this product, the three prices are set to -1,
            // the query's default for a missing table row, and the result is still "".
            intra.Preco = precoTab;
            intra.PrecoMinimo = precoMinimoTab;
            intra.PrecoMaximo = precoMaximoTab;
            erro = "";
            return erro;
          }
          // PrecoBase is chosen by the rule's code. A code not listed here, or no rule at all,
          // leaves whatever PrecoBase the Intra already carried.
          if (codPrecoBase.Equals("PVD1")) intra.PrecoBase = intra.PrecoVenda1;
          if (codPrecoBase.Equals("PVD2")) intra.PrecoBase = intra.PrecoVenda2;
          if (codPrecoBase.Equals("PVD3")) intra.PrecoBase = intra.PrecoVenda3;
          if (codPrecoBase.Equals("PVD4")) intra.PrecoBase = intra.PrecoVenda4;
          if (codPrecoBase.Equals("CST")) intra.PrecoBase = intra.Custo;
          if (codPrecoBase.Equals("CMD")) intra.PrecoBase = intra.CustoMedio;
          if (codPrecoBase.Equals("CVD")) intra.PrecoBase = intra.CustoVenda;
          if (codPrecoBase.Equals("PENT")) intra.PrecoBase = intra.PrecoEntrada;

          // The rule's factors scale the base. For example, a base of 100 with XCorrecao 1.1,
          // XMinimo 0.9 and XMaximo 1.2 gives Preco 110, PrecoMinimo 90 and PrecoMaximo 120 before
          // the adjustments below.
          intra.Preco = intra.PrecoBase * xCorrecao;
          intra.PrecoMinimo = intra.PrecoBase * xMinimo;
          intra.PrecoMaximo = intra.PrecoBase * xMaximo;
          // LimiteDesconto is applied as a fraction of the minimum: with 0.05, a minimum of 90
          // drops by 4.5 to 85.5.
          intra.PrecoMinimo = intra.PrecoMinimo - (intra.PrecoMinimo * Modelo.Cadastro.Parametro.LimiteDesconto);
          // Only Preco is rounded, to the rule's Decimais. decimal.Round without a mode rounds
          // midpoints to even, so 2.345 at two places becomes 2.34 and 2.355 becomes 2.36.
          intra.Preco = decimal.Round(intra.Preco, xDecimais);
          // When no rule matched, the factors are still 0, so all three prices have already been
          // set to 0 before "Não Existe" is returned.
          if (intra.CodRegra.Equals(""))
          {
            return "Não Existe";
          }
        }

        catch (SqlException ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.Preco\n Ler \n Falha na query. \n\n" + ex.Number.ToString() + " " + ex.Message);
        }

        catch (Exception ex)
        {
          erro = "Falha";
          throw new System.Exception("Integra.Preco\n Ler \n Falha na leitura. \n\n" + ex.Message);
        }

        finally
        {
          if (dr != null)
          {
            dr.Close();
          }

          if (cn != null)
          {
            cn.Close();
          }
        }
      }

      // Reached with "" after a successful rule calculation; the customer-table, rule-table and
      // no-match cases all return earlier.
      return erro;
    }
  }
}
