/*
 * Writes one note (the MV object) and all its dependent rows to SQL Server as a single unit of
 * work, after Consistir has accepted it. The note's fields are first normalised by truncating
 * decimals and stripping times from dates. Then a header row goes into MV, followed by MVClientes,
 * MVInternos or MVTransf depending on Fato, then deductions, expenses, items with their lots and
 * taxes, and finally the instalments, which go to the payables or receivables DALs. Every
 * statement runs on one connection and one reused SqlCommand, all inside one TransactionScope.
 * Keys are taken with locked MAX(Seq) reads and written back onto the passed objects. The scope is
 * completed only when no DAL reported error text, so any failure or returned error leaves nothing
 * committed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Servico;
using System.Transactions;
using Modelo.Financeiro;
using System.Linq;

namespace Persistencia.Cadastro {
   public partial class MVDAL {
      /// <summary>
      /// Returns the accumulated error text. An empty string means the note and everything
      /// dependent on it were committed. A non-empty string means a DAL called near the end
      /// reported problems, and the transaction was left uncompleted, so it rolls back. Validation
      /// errors and any failure while writing are thrown as Exception instead of being returned.
      /// The passed nota is changed in place (Numero, Seq, truncated values, promoter, item and tax
      /// keys), and those changes stay on the object even when the transaction rolls back.
      /// </summary>
      public static String Incluir(MV nota) {
         // Validation runs before any connection or transaction exists. A non-empty result goes
         // straight to the else branch at the end, which throws with this text.
         String Erros = Consistir(nota);
         if (Erros.Equals("")) {
            // ReadCommitted with a 60-second limit applies to the whole insertion, including the
            // instalment and update DALs. If the work exceeds the limit, the transaction is
            // aborted and nothing is kept.
            TransactionOptions TransOpcoes = new TransactionOptions();
            TransOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOpcoes.Timeout = TimeSpan.FromSeconds(60);
            // With Required, the method joins an ambient transaction if the caller already has
            // one; otherwise it starts a new one. Complete is called only near the end. Leaving
            // this block any other way, by exception or with non-empty Erros, disposes the scope
            // uncompleted and rolls back every row inserted below.
            using (TransactionScope TS = new TransactionScope(TransactionScopeOption.Required, TransOpcoes)) {
               // The connection is opened inside the scope, so with the usual connection settings
               // it enlists in that transaction. That is what lets the locks taken by the MAX(Seq)
               // reads last until commit or rollback.
               using (SqlConnection Conexao = new SqlConnection(Parametro.Conexao)) {
                  // One command object is reused for every statement in the method. Each reuse
                  // replaces CommandText and clears Parameters, because many parameter names
                  // (@Seq, @Valor, @SeqNota, @Operador) recur with different values.
                  using (SqlCommand Comando = Conexao.CreateCommand()) {
                     Conexao.Open();
                     // A single reader variable is shared by every query. Each reader is closed
                     // before the command runs again, because the connection cannot run another
                     // command while a reader is still open on it.
                     SqlDataReader Reader = null;
                     String Sql = "";

                     // The outer try wraps sections that each have their own try. Those inner
                     // handlers rethrow as a plain Exception carrying a section-specific message,
                     // and the outer catch at the end prefixes that message once more.
                     try {
                        // Header section. A Numero of zero is first passed to ProximoNumero. The
                        // monetary, percentage and measure fields are then cut down in place
                        // before being bound, so the values stored match the values later shown in
                        // the error text and used by the instalment and update DALs.
                        try {
                           // Gravar cabeçalho da Nota
                           if (nota.Numero == 0) ProximoNumero(nota);
                           // Drops any fractional part of the note number without rounding, so
                           // 1234.9 becomes 1234.
                           nota.Numero = decimal.Truncate(nota.Numero);
                           // Keeps two decimals by truncating toward zero, not rounding. For
                           // example, 12.349 times 100 is 1234.9, which truncates to 1234, giving
                           // 12.34. A negative value such as -12.349 becomes -12.34. A value so
                           // large that multiplying it overflows decimal throws, and the catch
                           // below reports it as a header failure.
                           nota.Valor = decimal.Truncate(nota.Valor * 100) / 100;
                           nota.VrMercadoria = decimal.Truncate(nota.VrMercadoria * 100) / 100;
                           nota.VrServico = decimal.Truncate(nota.VrServico * 100) / 100;
                           nota.Comissao = decimal.Truncate(nota.Comissao * 100) / 100;
                           // Percentages and ratios keep eight decimals under the same truncation.
                           // For example, 0.123456789 times 100000000 is 12345678.9, which
                           // truncates to 12345678, giving 0.12345678.
                           nota.ComissaoPerc = decimal.Truncate(nota.ComissaoPerc * 100000000) / 100000000;
                           nota.ComissaoBase = decimal.Truncate(nota.ComissaoBase * 100) / 100;
                           nota.VrDesconto = decimal.Truncate(nota.VrDesconto * 100) / 100;
                           nota.PercDesconto = decimal.Truncate(nota.PercDesconto * 100000000) / 100000000;
                           nota.DescontoCalc = decimal.Truncate(nota.DescontoCalc * 100) / 100;
                           nota.VrDeducoes = decimal.Truncate(nota.VrDeducoes * 100) / 100;
                           nota.VrDespesaDentro = decimal.Truncate(nota.VrDespesaDentro * 100) / 100;
                           nota.VrDespesaFora = decimal.Truncate(nota.VrDespesaFora * 100) / 100;
                           nota.Razao = decimal.Truncate(nota.Razao * 100000000) / 100000000;
                           nota.RazaoPositiva = decimal.Truncate(nota.RazaoPositiva * 100000000) / 100000000;
                           nota.RazaoNegativa = decimal.Truncate(nota.RazaoNegativa * 100000000) / 100000000;
                           nota.DespesaComercial = decimal.Truncate(nota.DespesaComercial * 100) / 100;
                           nota.ImpostoPresumido = decimal.Truncate(nota.ImpostoPresumido * 100) / 100;
                           // Quality, weights and volume keep four decimals, so 1.23456 becomes
                           // 1.2345.
                           nota.Qualidade = decimal.Truncate(nota.Qualidade * 10000) / 10000;
                           nota.PesoLiquido = decimal.Truncate(nota.PesoLiquido * 10000) / 10000;
                           nota.PesoBruto = decimal.Truncate(nota.PesoBruto * 10000) / 10000;
                           nota.Volume = decimal.Truncate(nota.Volume * 10000) / 10000;
                           nota.IPI = decimal.Truncate(nota.IPI * 100) / 100;
                           nota.ICMS = decimal.Truncate(nota.ICMS * 100) / 100;
                           nota.ICMR = decimal.Truncate(nota.ICMR * 100) / 100;
                           nota.ISS = decimal.Truncate(nota.ISS * 100) / 100;
                           // Turning the date into a short date string and parsing it back drops
                           // the time of day. Both conversions use the current culture, so a value
                           // at 14:35 becomes midnight of the same day. DataDigitacao is not
                           // treated this way and is bound with its time.
                           nota.DataChegada = DateTime.Parse(nota.DataChegada.ToShortDateString());
                           nota.DataEmissao = DateTime.Parse(nota.DataEmissao.ToShortDateString());
                           nota.DataSaida = DateTime.Parse(nota.DataSaida.ToShortDateString());

                           // Reads the highest header key while holding update and range locks
                           // until the transaction ends. Another Incluir running the same query
                           // must wait, so two notes cannot read the same maximum. Only keys that
                           // compare below '0z' as strings are considered. An empty table yields
                           // '000000000001' through coalesce.
                           Comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqMV from MV with (updlock, holdlock) " +
                                                 "  where MV.Seq < '0z' ";
                           // An aggregate without GROUP BY returns exactly one row, so the loop
                           // assigns nota.Seq once.
                           Reader = Comando.ExecuteReader();
                           while (Reader.Read()) {
                              nota.Seq = Reader["SeqMV"].ToString();
                           }
                           Reader.Close();
                           // A blank result falls back to the same starting key that coalesce
                           // would give.
                           if (nota.Seq.Equals("")) nota.Seq = "000000000001";
                           // The value returned by Util.Aproximar becomes the note's key. It is
                           // bound trimmed in the header and untrimmed as SeqNota in every child
                           // table below.
                           nota.Seq = Util.Aproximar(nota.Seq);

                           // The column list and the VALUES list are matched by position, while
                           // the parameters further down are matched by name. Adding or removing a
                           // column therefore needs a change in both lists, in the same place,
                           // plus a matching Parameters.Add.
                           Sql += " insert into MV ( ";
                           Sql += "  Seq,   ";
                           Sql += "  Empresa,   ";
                           Sql += "  Fato,   ";
                           Sql += "  Filial,   ";
                           Sql += "  Serie,   ";
                           Sql += "  Numero,   ";
                           Sql += "  FormaNegociacao,   ";
                           Sql += "  DattaEmissao,   ";
                           Sql += "  DattaSaida,   ";
                           Sql += "  DattaChegada,   ";
                           Sql += "  DattaDigitacao,   ";
                           Sql += "  Estatus,   ";
                           Sql += "  CPG,   ";
                           Sql += "  Texto,   ";
                           Sql += "  Valor,   ";
                           Sql += "  VrMercadoria,   ";
                           Sql += "  VrServico,   ";
                           Sql += "  CFOP,   ";
                           Sql += "  CFOPDescricao,   ";
                           Sql += "  Destinacao,   ";
                           Sql += "  TipoNota,   ";
                           Sql += "  LocalFat,   ";
                           Sql += "  CiFob,   ";
                           Sql += "  ComissaoVr,   ";
                           Sql += "  ComissaoPerc,   ";
                           Sql += "  FlagEmissao,   ";
                           Sql += "  DescontoValor,   ";
                           Sql += "  DescontoPerc,   ";
                           Sql += "  DescontoCalc,   ";
                           Sql += "  Deducoes,   ";
                           Sql += "  DespesaDentro,   ";
                           Sql += "  DespesaFora,   ";
                           Sql += "  Razao,   ";
                           Sql += "  RazaoPositiva,   ";
                           Sql += "  RazaoNegativa,   ";
                           Sql += "  Tic,   ";
                           Sql += "  Padrao,   ";
                           Sql += "  Transacao,   ";
                           Sql += "  Natureza,   ";
                           Sql += "  TextoObserv,   ";
                           Sql += "  TextoFiscal,   ";
                           Sql += "  ECF,   ";
                           Sql += "  Edicao,   ";
                           Sql += "  Operador,   ";
                           Sql += "  Subserie,   ";
                           Sql += "  EspecieNota,   ";
                           Sql += "  CodMunicPrestServ,   ";
                           Sql += "  SubstitutoTributario,   ";
                           Sql += "  ProtocoloNFE,   ";
                           Sql += "  AutorizacaoNFE,   ";
                           Sql += "  CodObsFiscal,   ";
                           Sql += "  CodInfCompl,   ";
                           Sql += "  FlagIntegracao,   ";
                           Sql += "  NotaReferencia,   ";
                           Sql += "  NFEFinalidade,   ";
                           Sql += "  NFEFormaEmissao,   ";
                           Sql += "  NFEResultado,   ";
                           Sql += "  NFEMotivo,   ";
                           Sql += "  ContigenciaDattaHora,   ";
                           Sql += "  ContigenciaJustificativa,   ";
                           Sql += "  DespesaComercial,   ";
                           Sql += "  ImpostoPresumido,   ";
                           Sql += "  EstatusMotivo,   ";
                           Sql += "  CCusto,   ";
                           Sql += "  Motivo,   ";
                           Sql += "  Presencial,   ";
                           Sql += "  NumeroDE,   ";
                           Sql += "  Qualidade,   ";
                           Sql += "  ComissaoBase ";
                           Sql += " ) Values ( ";
                           Sql += "  @Seq, ";
                           // Empresa is always written as the literal '001', as in every other
                           // insert in this method.
                           Sql += " '001', ";
                           Sql += "  @Fato,   ";
                           Sql += "  @Filial,   ";
                           Sql += "  @Serie,   ";
                           Sql += "  @Numero,   ";
                           Sql += "  @FormaNegociacao,   ";
                           Sql += "  @DattaEmissao,   ";
                           Sql += "  @DattaSaida,   ";
                           Sql += "  @DattaChegada,   ";
                           Sql += "  @DattaDigitacao,   ";
                           Sql += "  @Estatus,   ";
                           Sql += "  @CPG,   ";
                           Sql += "  @Texto,   ";
                           Sql += "  @Valor,   ";
                           Sql += "  @VrMercadoria,   ";
                           Sql += "  @VrServico,   ";
                           Sql += "  @CFOP,   ";
                           Sql += "  @CFOPDescricao,   ";
                           Sql += "  @Destinacao,   ";
                           Sql += "  @TipoNota,   ";
                           Sql += "  @LocalFat,   ";
                           Sql += "  @CiFob,   ";
                           Sql += "  @ComissaoVr,   ";
                           Sql += "  @ComissaoPerc,   ";
                           Sql += "  @FlagEmissao,   ";
                           Sql += "  @DescontoValor,   ";
                           Sql += "  @DescontoPerc,   ";
                           Sql += "  @DescontoCalc,   ";
                           Sql += "  @Deducoes,   ";
                           Sql += "  @DespesaDentro,   ";
                           Sql += "  @DespesaFora,   ";
                           Sql += "  @Razao,   ";
                           Sql += "  @RazaoPositiva,   ";
                           Sql += "  @RazaoNegativa,   ";
                           Sql += "  @Tic,   ";
                           Sql += "  @Padrao,   ";
                           Sql += "  @Transacao,   ";
                           Sql += "  @Natureza,   ";
                           Sql += "  @TextoObserv,   ";
                           Sql += "  @TextoFiscal,   ";
                           Sql += "  @ECF,   ";
                           // Edicao is built from the clock and embedded as a literal rather than
                           // a parameter. It has sixteen digits: a four-digit year followed by two
                           // digits each for month, day, hour, minute, second and hundredths. Each
                           // insert in this method builds its own stamp, so rows of the same note
                           // can carry slightly different values.
                           Sql += "  '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                           Sql += "  @Operador, ";
                           Sql += "  @Subserie,   ";
                           Sql += "  @EspecieNota,   ";
                           Sql += "  @CodMunicPrestServ,   ";
                           Sql += "  @SubstitutoTributario,   ";
                           Sql += "  @ProtocoloNFE,   ";
                           Sql += "  @AutorizacaoNFE,   ";
                           Sql += "  @CodObsFiscal,   ";
                           Sql += "  @CodInfCompl,   ";
                           Sql += "  @FlagIntegracao,   ";
                           Sql += "  @NotaReferencia,   ";
                           Sql += "  @NFEFinalidade,   ";
                           Sql += "  @NFEFormaEmissao,   ";
                           Sql += "  @NFEResultado,   ";
                           Sql += "  @NFEMotivo,   ";
                           Sql += "  @ContigenciaDattaHora,   ";
                           Sql += "  @ContigenciaJustificativa,   ";
                           Sql += "  @DespesaComercial,   ";
                           Sql += "  @ImpostoPresumido,   ";
                           Sql += "  @EstatusMotivo,   ";
                           Sql += "  @CCusto,   ";
                           Sql += "  @Motivo,   ";
                           Sql += "  @Presencial,   ";
                           Sql += "  @NumeroDE,   ";
                           Sql += "  @Qualidade,   ";
                           Sql += "  @ComissaoBase ";
                           Sql += ")";
                           Comando.CommandText = Sql;
                           // Clearing removes the parameters left from the Seq query. Parameters
                           // are resolved by name, so the order of the Add calls below does not
                           // matter.
                           Comando.Parameters.Clear();
                           // The operator code comes from the shared Comum.CodOperador, and every
                           // row written by this method is stamped with the same operator.
                           Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                           // Only here is the key bound trimmed. The child inserts bind nota.Seq
                           // as it is.
                           Comando.Parameters.Add(new SqlParameter("@Seq", nota.Seq.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Fato", nota.Fato.Trim()));
                           // Nested objects such as Filial, Serie, Transacao, CPG, CFOP and
                           // Natureza, and every string that is trimmed, must be non-null. Calling
                           // Trim on a null string throws NullReferenceException, which the header
                           // catch reports with the numeric values.
                           Comando.Parameters.Add(new SqlParameter("@Filial", nota.Filial.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Serie", nota.Serie.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Numero", nota.Numero));
                           // The FormaNegociacao column receives the code of nota.Transacao, while
                           // the Transacao column receives nota.SeqSessao (bound further down).
                           Comando.Parameters.Add(new SqlParameter("@FormaNegociacao", nota.Transacao.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@DattaEmissao", nota.DataEmissao));
                           Comando.Parameters.Add(new SqlParameter("@DattaSaida", nota.DataSaida));
                           Comando.Parameters.Add(new SqlParameter("@DattaChegada", nota.DataChegada));
                           Comando.Parameters.Add(new SqlParameter("@DattaDigitacao", nota.DataDigitacao));
                           Comando.Parameters.Add(new SqlParameter("@Estatus", nota.Status.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@CPG", nota.CPG.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Texto", nota.CodTexto.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Valor", nota.Valor));
                           Comando.Parameters.Add(new SqlParameter("@VrMercadoria", nota.VrMercadoria));
                           Comando.Parameters.Add(new SqlParameter("@VrServico", nota.VrServico));
                           Comando.Parameters.Add(new SqlParameter("@CFOP", nota.CFOP.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@CFOPDescricao", nota.CFOP.Nome.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Destinacao", nota.Destinacao.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@TipoNota", nota.TipoNota.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@LocalFat", nota.CodLocalFat.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@CiFob", nota.CifFob.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@ComissaoVr", nota.Comissao));
                           Comando.Parameters.Add(new SqlParameter("@ComissaoPerc", nota.ComissaoPerc));
                           Comando.Parameters.Add(new SqlParameter("@FlagEmissao", nota.TipoEmissao.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@DescontoValor", nota.VrDesconto));
                           Comando.Parameters.Add(new SqlParameter("@DescontoPerc", nota.PercDesconto));
                           Comando.Parameters.Add(new SqlParameter("@DescontoCalc", nota.DescontoCalc));
                           Comando.Parameters.Add(new SqlParameter("@Deducoes", nota.VrDeducoes));
                           Comando.Parameters.Add(new SqlParameter("@DespesaDentro", nota.VrDespesaDentro));
                           Comando.Parameters.Add(new SqlParameter("@DespesaFora", nota.VrDespesaFora));
                           Comando.Parameters.Add(new SqlParameter("@Razao", nota.Razao));
                           Comando.Parameters.Add(new SqlParameter("@RazaoPositiva", nota.RazaoPositiva));
                           Comando.Parameters.Add(new SqlParameter("@RazaoNegativa", nota.RazaoNegativa));
                           Comando.Parameters.Add(new SqlParameter("@Tic", nota.Tic.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Padrao", nota.Padrao.Trim()));
                           // The Transacao column is filled from SeqSessao, not from
                           // nota.Transacao.
                           Comando.Parameters.Add(new SqlParameter("@Transacao", nota.SeqSessao.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Natureza", nota.Natureza.Codigo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@TextoObserv", nota.TextoObserv.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@TextoFiscal", nota.TextoFiscal.Trim()));
                           // Optional codes that are empty or whitespace after trimming are sent
                           // as DBNull, so the column holds NULL rather than an empty string. The
                           // same rule is applied below to CodMunicPrestServ, CodObsFiscal,
                           // CodInfCompl, NotaReferencia, CCusto and NumeroDE.
                           if (nota.ECF.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@ECF", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@ECF", nota.ECF.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@Subserie", nota.SubSerie.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@EspecieNota", nota.EspecieNota.Trim()));
                           if (nota.CodMunicipioPrestServ.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@CodMunicPrestServ", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@CodMunicPrestServ", nota.CodMunicipioPrestServ.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@SubstitutoTributario", nota.SubstitutoTributario.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@ProtocoloNFE", nota.ProtocoloNFe.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@AutorizacaoNFE", nota.AutorizacaoNFE.Trim()));
                           if (nota.CodObsFiscal.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@CodObsFiscal", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@CodObsFiscal", nota.CodObsFiscal.Trim()));
                           }
                           if (nota.CodInfCompl.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@CodInfCompl", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@CodInfCompl", nota.CodInfCompl.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@FlagIntegracao", nota.FlagIntegracao.Trim()));
                           if (nota.SeqNotaReferencia.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@NotaReferencia", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@NotaReferencia", nota.SeqNotaReferencia.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@NFEFinalidade", nota.NFeFinalidade.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@NFEFormaEmissao", nota.NFeFormaEmissao));
                           Comando.Parameters.Add(new SqlParameter("@NFEResultado", nota.NFeResultado.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@NFEMotivo", nota.NFeMotivo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@ContigenciaDattaHora", nota.ContigenciaDataHora));
                           Comando.Parameters.Add(new SqlParameter("@ContigenciaJustificativa", nota.ContingenciaJustificativa.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@DespesaComercial", nota.DespesaComercial));
                           Comando.Parameters.Add(new SqlParameter("@ImpostoPresumido", nota.ImpostoPresumido));
                           Comando.Parameters.Add(new SqlParameter("@EstatusMotivo", nota.StatusMotivo.Trim()));
                           if (nota.CodCCusto.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@CCusto", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@CCusto", nota.CodCCusto.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@Motivo", nota.Motivo.Trim()));
                           Comando.Parameters.Add(new SqlParameter("@Presencial", nota.Presencial.Trim()));
                           if (nota.NumeroDE.Trim().Equals("")) {
                              Comando.Parameters.Add(new SqlParameter("@NumeroDE", DBNull.Value));
                           } else {
                              Comando.Parameters.Add(new SqlParameter("@NumeroDE", nota.NumeroDE.Trim()));
                           }
                           Comando.Parameters.Add(new SqlParameter("@Qualidade", nota.Qualidade));
                           Comando.Parameters.Add(new SqlParameter("@ComissaoBase", nota.ComissaoBase));
                           // Inserts exactly one header row. A failure here or in any binding
                           // above goes to the catch, where the note is reported with its
                           // truncated numbers.
                           Comando.ExecuteNonQuery();
                        } catch (Exception Ex) {
                           // Reuses Sql as a text buffer for a diagnostic list of the header's
                           // numeric values, one per line. Only the original message text is kept,
                           // so the outer SqlException handler never sees an error number for a
                           // header failure.
                           Sql = "";
                           Sql = Sql + "\nNumero " + nota.Numero.ToString();
                           Sql = Sql + "\nValor " + nota.Valor.ToString();
                           Sql = Sql + "\nMercadoria " + nota.VrMercadoria.ToString();
                           Sql = Sql + "\nServiço " + nota.VrServico.ToString();
                           Sql = Sql + "\nComissão " + nota.Comissao.ToString();
                           Sql = Sql + "\nPerc Comissão " + nota.ComissaoPerc.ToString();
                           Sql = Sql + "\nBase Comissão " + nota.ComissaoBase.ToString();
                           Sql = Sql + "\nVr Desconto " + nota.VrDesconto.ToString();
                           Sql = Sql + "\nPerc Desconto " + nota.PercDesconto.ToString();
                           Sql = Sql + "\nDesc Calc " + nota.DescontoCalc.ToString();
                           Sql = Sql + "\nDeduções " + nota.VrDeducoes.ToString();
                           Sql = Sql + "\nDesp Dentro " + nota.VrDespesaDentro.ToString();
                           Sql = Sql + "\nDesp Fora " + nota.VrDespesaFora.ToString();
                           Sql = Sql + "\nRazão " + nota.Razao.ToString();
                           Sql = Sql + "\nRazão + " + nota.RazaoPositiva.ToString();
                           Sql = Sql + "\nRazão - " + nota.RazaoNegativa.ToString();
                           Sql = Sql + "\nDesp Comercial " + nota.DespesaComercial.ToString();
                           Sql = Sql + "\nImp Presumido " + nota.ImpostoPresumido.ToString();
                           Sql = Sql + "\nQualidade " + nota.Qualidade.ToString();
                           // The new exception reaches the outer catch(Exception), which prefixes
                           // it again. The scope is never completed, so nothing is kept.
                           throw new Exception("MVDAL - Falha na gravação de cabeçalho de nota \n" + Ex.Message + Sql);
                        }

                        // Client section. It runs only for Fato values SC, EC, EF and SF. The
                        // comparisons are exact and case-sensitive on the untrimmed Fato, so a
                        // value with trailing spaces matches none of them even though the header
                        // stored it trimmed.
                        try {
                           // Clientes da nota
                           Sql = "";
                           if (nota.Fato.Equals("SC") || nota.Fato.Equals("EC") ||
                              nota.Fato.Equals("EF") || nota.Fato.Equals("SF")) {
                              // Looks up promoter assignments for the note's client whose interval
                              // includes the emission date, with both ends inclusive. Because the
                              // date was stripped of its time above, a same-day boundary matches.
                              Sql += "  select ";
                              Sql += "  coalesce (PromotorClientes.Promotor, '') as Promotor ";
                              Sql += "   from PromotorClientes, Clientes ";
                              Sql += "  where PromotorClientes.Cliente = Clientes.Codigo ";
                              Sql += "    and PromotorClientes.DattaInicial <= @DataEmissao ";
                              Sql += "    and PromotorClientes.DattaFinal   >= @DataEmissao ";
                              Sql += "    and Clientes.Codigo  = @CodCliente ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@CodCliente", nota.Agente.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@DataEmissao", nota.DataEmissao));
                              Reader = Comando.ExecuteReader();
                              // The promoter starts as Iniciante.Vendedor. With no matching row,
                              // that default is kept. Each row read overwrites it, so when several
                              // intervals overlap, the last row returned wins. A NULL promoter
                              // comes back as an empty string through coalesce and replaces the
                              // default.
                              nota.Agente.CodPromotor = Iniciante.Vendedor;
                              while (Reader.Read()) {
                                 nota.Agente.CodPromotor = Reader["Promotor"].ToString();
                              }
                              Reader.Close();

                              // Writes one MVClientes row linking the note to its client, seller,
                              // team and promoter. ClienteGenerico is fixed to 'N', and the seven
                              // columns from Nome to Telefone are written as empty strings.
                              Sql = "";
                              Sql += " insert  ";
                              Sql += "    into MVClientes ";
                              Sql += "         (SeqNota,  ";
                              Sql += "          Cliente,  ";
                              Sql += "          Vendedor,  ";
                              Sql += "          Equipe, ";
                              Sql += "          Empresa, ";
                              Sql += "          Edicao,  ";
                              Sql += "          Operador, ";
                              Sql += "          ClienteGenerico, ";
                              Sql += "          Nome, ";
                              Sql += "          Endereco, ";
                              Sql += "          Bairro, ";
                              Sql += "          Cidade, ";
                              Sql += "          CEP, ";
                              Sql += "          Estado, ";
                              Sql += "          Telefone, ";
                              Sql += "          Promotor ";
                              Sql += "         ) ";
                              Sql += "  values (@SeqNota,  ";
                              Sql += "          @Cliente,  ";
                              Sql += "          @Vendedor,  ";
                              Sql += "          @Equipe, ";
                              Sql += "          '001', ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                              Sql += " @Operador, ";
                              Sql += "          'N', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          '', ";
                              Sql += "          @Promotor  ";
                              Sql += "         ) ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              // The note key is bound untrimmed here, unlike the header's @Seq.
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Cliente", nota.Agente.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@Vendedor", nota.Agente.Vendedor.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@Equipe", nota.Agente.CodEquipe));
                              Comando.Parameters.Add(new SqlParameter("@Promotor", nota.Agente.CodPromotor));
                              Comando.ExecuteNonQuery();
                           }
                        } catch (Exception Ex) {
                           // A failure in the promoter lookup or the client insert is reported
                           // under this one message.
                           throw new Exception("MVDAL - Falha na gravação de clifor de nota \n" +
                              Ex.Message);
                        }

                        try {
                           // Internos da nota (CC por cfop)
                           Sql = "";
                           // Internal section, only for Fato EI or SI. Its CCusto column takes
                           // nota.Agente.Codigo, not nota.CodCCusto.
                           if (nota.Fato.Equals("EI") || nota.Fato.Equals("SI")) {
                              Sql += "    insert  ";
                              Sql += "      into MVInternos  ";
                              Sql += "           (SeqNota,   ";
                              Sql += "            CCusto,   ";
                              Sql += "            Empresa,  ";
                              Sql += "            Edicao,   ";
                              Sql += "            Operador,  ";
                              Sql += "            SeqMVCompra,  ";
                              Sql += "            SeqGF,  ";
                              Sql += "            SeqMVProducao  ";
                              Sql += "           )   ";
                              Sql += "    values (@SeqNota,   ";
                              Sql += "            @CCusto,   ";
                              Sql += "            '001',  ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                              Sql += " @Operador, ";
                              Sql += "            @SeqMVCompra,  ";
                              // The SeqGF column is filled from the @SeqFase parameter, which
                              // carries nota.SeqFase.
                              Sql += "            @SeqFase,  ";
                              Sql += "            @SeqMVProducao  ";
                              Sql += "           )   ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@CCusto", nota.Agente.Codigo));
                              // Blank links are sent as NULL. A non-blank value is bound
                              // untrimmed, with any surrounding spaces kept.
                              if (nota.SeqMVCompra.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@SeqMVCompra", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@SeqMVCompra", nota.SeqMVCompra));
                              }
                              if (nota.SeqFase.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@SeqFase", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@SeqFase", nota.SeqFase));
                              }
                              if (nota.SeqMVProducao.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@SeqMVProducao", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@SeqMVProducao", nota.SeqMVProducao));
                              }
                              Comando.ExecuteNonQuery();
                           }
                        } catch (Exception Ex) {
                           // Any failure of the internal insert is reported with only its message,
                           // under this section's prefix.
                           throw new Exception("MVDAL - Falha na gravação de interno de nota \n" +
                              Ex.Message);
                        }

                        try {
                           // Transferências da nota
                           Sql = "";
                           // Transfer section, only for Fato ET or ST. Its Filial column takes
                           // nota.Agente.Codigo, so for these notes the agent code names the other
                           // branch.
                           if (nota.Fato.Equals("ET") || nota.Fato.Equals("ST")) {
                              Sql += "  insert  ";
                              Sql += "    into MVTransf  ";
                              Sql += "        (SeqNota,   ";
                              Sql += "         Filial,   ";
                              Sql += "         Empresa,  ";
                              Sql += "         Edicao,   ";
                              Sql += "         Operador)  ";
                              Sql += " values (@SeqNota,   ";
                              Sql += "         @Filial,   ";
                              Sql += "        '001',  ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                              Sql += " @Operador) ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Filial", nota.Agente.Codigo));
                              Comando.ExecuteNonQuery();
                           }
                        } catch (Exception Ex) {
                           // A transfer insert failure is wrapped the same way as the other
                           // sections, keeping only the message text.
                           throw new Exception("MVDAL -  Falha na gravação de transferência de nota \n" +
                              Ex.Message);
                        }

                        try {
                           // Deduções da nota
                           foreach (MVDeducao Deducao in nota.Deducoes) {
                              // Writes one MVDeducoes row per deduction. An empty list writes
                              // nothing. Unlike most tables here, no Empresa value is written.
                              Sql = "";
                              Sql += "  insert ";
                              Sql += "   into MVDeducoes ";
                              Sql += "        (SeqNota,  ";
                              Sql += "         Tipo,  ";
                              Sql += "         Valor,  ";
                              Sql += "         Operacao,  ";
                              Sql += "         Edicao,  ";
                              Sql += "         Operador, ";
                              Sql += "         Base, ";
                              Sql += "         Aliquota ";
                              Sql += "         ) ";
                              Sql += " values (@SeqNota,  ";
                              Sql += "         @Tipo,  ";
                              Sql += "         @Valor,  ";
                              Sql += "         @Operacao,  ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                              Sql += " @Operador, ";
                              Sql += "         @Base, ";
                              Sql += "         @Aliquota ";
                              Sql += "         ) ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Valor", Deducao.Valor));
                              Comando.Parameters.Add(new SqlParameter("@Operacao", Deducao.Operacao));
                              Comando.Parameters.Add(new SqlParameter("@Base", Deducao.VrBase));
                              Comando.Parameters.Add(new SqlParameter("@Aliquota", Deducao.Aliquota));
                              // A blank deduction type is stored as NULL. Otherwise the type is
                              // stored trimmed.
                              if (Deducao.Tipo.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@Tipo", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@Tipo", Deducao.Tipo.Trim()));
                              }
                              Comando.ExecuteNonQuery();
                           }
                        } catch (Exception Ex) {
                           // The first deduction that fails stops the loop. Rows already inserted
                           // for earlier deductions are undone with the rest when the scope rolls
                           // back.
                           throw new Exception("MVDAL - Falha na gravação de dedução de nota \n" +
                              Ex.Message);
                        }

                        try {
                           // Despesas da nota
                           foreach (MVDespesa Despesa in nota.Despesas) {
                              // Writes one MVDespesas row per expense, each stamped with Empresa
                              // '001'. An empty list writes nothing.
                              Sql = "";
                              Sql = Sql + " insert  ";
                              Sql += " into MVDespesas  ";
                              Sql += " (SeqNota,  ";
                              Sql += "  Empresa,  ";
                              Sql += "  Codigo,  ";
                              Sql += "  Valor,  ";
                              Sql += "  FlagDentroFora,  ";
                              Sql += "  Texto,  ";
                              Sql += "  Fornecedor,  ";
                              Sql += "  Edicao,  ";
                              Sql += "  Operador,  ";
                              Sql += "  FlagComercial)  ";
                              Sql += "values  ";
                              Sql += " (@SeqNota,  ";
                              Sql += "  '001',  ";
                              Sql += "  @Codigo,  ";
                              Sql += "  @Valor,  ";
                              Sql += "  @FlagDentroFora,  ";
                              Sql += "  @Texto,  ";
                              Sql += "  @Fornecedor,   ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                              Sql += " @Operador, ";
                              Sql += "  @FlagComercial  ";
                              Sql += "  ) ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Codigo", Despesa.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@Valor", Despesa.Valor));
                              Comando.Parameters.Add(new SqlParameter("@FlagDentroFora", Despesa.FlagDentroFora));
                              Comando.Parameters.Add(new SqlParameter("@Texto", Despesa.Texto));
                              // An expense without a supplier stores NULL. A non-blank supplier
                              // code is bound untrimmed.
                              if (Despesa.CodFornecedor.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@Fornecedor", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@Fornecedor", Despesa.CodFornecedor));
                              }
                              Comando.Parameters.Add(new SqlParameter("@FlagComercial", Despesa.FlagComercial));
                              Comando.ExecuteNonQuery();
                           }
                        } catch (Exception Ex) {
                           // Any failure of an expense insert is reported with only its message,
                           // under this section's prefix.
                           throw new Exception("MVDAL - Falha na gravação de despesa de nota \n" +
                              Ex.Message);
                        }

                        // Counts item positions from 1. It advances for every item, including
                        // items that already carry their own number, and it is the number shown in
                        // item, lot and tax error messages.
                        int Item = 0;
                        foreach (NotaItem NotaI in nota.Itens) {
                           try {
                              // Gravar Itens da nota
                              Item++;
                              // Only an item number of zero is replaced by the position. For
                              // example, items numbered 0, 5 and 0 end up as 1, 5 and 3.
                              if (NotaI.Item == 0) NotaI.Item = Item;
                              String SeqItem = "000000000001";
                              // Takes the highest item key under the same locks as the header key.
                              // The read runs in this transaction, so for the second and later
                              // items it sees the rows just inserted. Unlike the header query, no
                              // '0z' filter is applied.
                              Comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqItem from MVItens with (updlock, holdlock) ";
                              Reader = Comando.ExecuteReader();
                              while (Reader.Read()) {
                                 SeqItem = Reader["SeqItem"].ToString();
                              }
                              Reader.Close();
                              if (SeqItem.Equals("")) SeqItem = "000000000001";
                              SeqItem = Util.Aproximar(SeqItem);
                              // The key is written back onto the item object and reused as SeqItem
                              // for its lots and taxes, so it must be set before those loops run.
                              NotaI.Seq = SeqItem;
                              Sql = "";
                              Sql += " insert ";
                              Sql += " into MVItens ";
                              Sql += " ( ";
                              Sql += " Seq,  ";
                              Sql += " SeqNota,   ";
                              Sql += " Item,   ";
                              Sql += " SeqProduto,  ";
                              Sql += " Alternativo,   ";
                              Sql += " Nome,   ";
                              Sql += " Unidade,   ";
                              Sql += " Proporcao,   ";
                              Sql += " Quantidade,   ";
                              Sql += " PrecoUnit,   ";
                              Sql += " Valor,  ";
                              Sql += " CST,  ";
                              Sql += " Bonificacao,  ";
                              Sql += " SeqPedidoItem,   ";
                              Sql += " Grupo,  ";
                              Sql += " Peso,   ";
                              Sql += " Volume,   ";
                              Sql += " CFOP,  ";
                              Sql += " Destinacao,  ";
                              Sql += " Propriedade,  ";
                              Sql += " DescontoValor,   ";
                              Sql += " DescontoPerc,   ";
                              Sql += " DescontoCalc,   ";
                              Sql += " CustoMedioAnterior,  ";
                              Sql += " CustoMedioAtual,   ";
                              Sql += " Custo,   ";
                              Sql += " CustoVenda,  ";
                              Sql += " Vendedor,   ";
                              Sql += " PrecoUnitTabela,  ";
                              Sql += " Empresa,  ";
                              Sql += " Filial,  ";
                              Sql += " Edicao,   ";
                              Sql += " Operador,  ";
                              Sql += " NomeExtra,  ";
                              Sql += " Texto,  ";
                              Sql += " CustoMedioImportado,   ";
                              Sql += " CustoUnitImp,  ";
                              Sql += " ImpostoPresumido,  ";
                              Sql += " Cest,  ";
                              Sql += " Qualidade  ";
                              Sql += " )  ";
                              Sql += " values ( ";
                              Sql += " @Seq,  ";
                              Sql += " @SeqNota,   ";
                              Sql += " @Item,   ";
                              Sql += " @SeqProduto,  ";
                              Sql += " @Alternativo,   ";
                              Sql += " @Nome,   ";
                              Sql += " @Unidade,   ";
                              Sql += " @Proporcao,   ";
                              Sql += " @Quantidade,   ";
                              Sql += " @PrecoUnit,   ";
                              Sql += " @Valor,  ";
                              Sql += " @CST,  ";
                              Sql += " @Bonificacao,  ";
                              Sql += " @SeqPedidoItem,   ";
                              Sql += " @Grupo,  ";
                              Sql += " @Peso,   ";
                              Sql += " @Volume,   ";
                              Sql += " @CFOP,  ";
                              Sql += " @Destinacao,  ";
                              Sql += " @Propriedade,  ";
                              Sql += " @DescontoValor,   ";
                              Sql += " @DescontoPerc,   ";
                              Sql += " @DescontoCalc,   ";
                              Sql += " @CustoMedioAnterior,  ";
                              Sql += " @CustoMedioAtual,   ";
                              Sql += " @Custo,   ";
                              Sql += " @CustoVenda,  ";
                              Sql += " @Vendedor,   ";
                              Sql += " @PrecoUnitTabela,  ";
                              Sql += " '001',  ";
                              Sql += " @Filial,  ";
                              Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                              Sql += " @Operador, ";
                              Sql += " @NomeExtra,  ";
                              Sql += " @Texto,  ";
                              Sql += " @CustoMedioImportado,   ";
                              Sql += " @CustoUnitImp,  ";
                              Sql += " @ImpostoPresumido,  ";
                              Sql += " @Cest,  ";
                              Sql += " @Qualidade  ";
                              Sql += " )  ";
                              Comando.CommandText = Sql;
                              Comando.Parameters.Clear();
                              Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                              Comando.Parameters.Add(new SqlParameter("@Seq", SeqItem));
                              Comando.Parameters.Add(new SqlParameter("@SeqNota", nota.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Item", NotaI.Item));
                              // The product is referenced twice: by its Seq in SeqProduto and by
                              // its Codigo in the Alternativo column.
                              Comando.Parameters.Add(new SqlParameter("@SeqProduto", NotaI.Produto.Seq));
                              Comando.Parameters.Add(new SqlParameter("@Alternativo", NotaI.Produto.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@Nome", NotaI.Nome));
                              Comando.Parameters.Add(new SqlParameter("@Unidade", NotaI.Unidade));
                              Comando.Parameters.Add(new SqlParameter("@Proporcao", NotaI.Proporcao));
                              Comando.Parameters.Add(new SqlParameter("@Quantidade", NotaI.Quantidade));
                              Comando.Parameters.Add(new SqlParameter("@PrecoUnit", NotaI.VrUnit));
                              Comando.Parameters.Add(new SqlParameter("@Valor", NotaI.Valor));
                              Comando.Parameters.Add(new SqlParameter("@CST", NotaI.CSTICMS));
                              Comando.Parameters.Add(new SqlParameter("@Bonificacao", NotaI.Bonificacao));
                              // A blank order-item link is stored as NULL. A non-blank value is
                              // bound untrimmed.
                              if (NotaI.SeqPedidoItem.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@SeqPedidoItem", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@SeqPedidoItem", NotaI.SeqPedidoItem));
                              }
                              Comando.Parameters.Add(new SqlParameter("@Grupo", NotaI.Grupo));
                              // The item's Peso column receives its net weight.
                              Comando.Parameters.Add(new SqlParameter("@Peso", NotaI.PesoLiquido));
                              Comando.Parameters.Add(new SqlParameter("@Volume", NotaI.Volume));
                              Comando.Parameters.Add(new SqlParameter("@CFOP", NotaI.CFOP.Codigo));
                              Comando.Parameters.Add(new SqlParameter("@Destinacao", NotaI.Destinacao));
                              Comando.Parameters.Add(new SqlParameter("@Propriedade", NotaI.Propriedade));
                              Comando.Parameters.Add(new SqlParameter("@DescontoValor", NotaI.VrDesconto));
                              Comando.Parameters.Add(new SqlParameter("@DescontoPerc", NotaI.PercDesconto));
                              Comando.Parameters.Add(new SqlParameter("@DescontoCalc", NotaI.VrDescontoCalc));
                              Comando.Parameters.Add(new SqlParameter("@CustoMedioAnterior", NotaI.CustoMedioAnterior));
                              Comando.Parameters.Add(new SqlParameter("@CustoMedioAtual", NotaI.CustoMedioAtual));
                              Comando.Parameters.Add(new SqlParameter("@Custo", NotaI.Custo));
                              Comando.Parameters.Add(new SqlParameter("@CustoVenda", NotaI.CustoVenda));
                              // An item without its own seller code stores NULL in Vendedor. It
                              // does not fall back to the note's seller.
                              if (NotaI.CodVendedor.Trim().Equals("")) {
                                 Comando.Parameters.Add(new SqlParameter("@Vendedor", DBNull.Value));
                              } else {
                                 Comando.Parameters.Add(new SqlParameter("@Vendedor", NotaI.CodVendedor));
                              }
                              Comando.Parameters.Add(new SqlParameter("@PrecoUnitTabela", NotaI.PrecoUnitTab));
                              Comando.Parameters.Add(new SqlParameter("@Filial", NotaI.CodFilial));
                              Comando.Parameters.Add(new SqlParameter("@NomeExtra", NotaI.NomeExtra));
                              Comando.Parameters.Add(new SqlParameter("@Texto", NotaI.Texto));
                              Comando.Parameters.Add(new SqlParameter("@CustoMedioImportado", NotaI.CustoMedioImp));
                              Comando.Parameters.Add(new SqlParameter("@CustoUnitImp", NotaI.CustoUnitImp));
                              Comando.Parameters.Add(new SqlParameter("@ImpostoPresumido", NotaI.ImpostoPresumido));
                              Comando.Parameters.Add(new SqlParameter("@Cest", NotaI.Cest));
                              Comando.Parameters.Add(new SqlParameter("@Qualidade", NotaI.Qualidade));
                              // Inserts the item row. Its lots and taxes follow only after this
                              // succeeds, because they reference SeqItem.
                              Comando.ExecuteNonQuery();

                              // Lots are written only when nota.TipoEmissao is not exactly "S".
                              // The test sits inside the loop, so with "S" every lot is skipped
                              // one by one and no MVLote row is written for any item.
                              foreach (MVLote LoteMV in NotaI.Lotes) {
                                 try {
                                    // Gravar lotes da nota
                                    if (nota.TipoEmissao.Equals("S")) continue;
                                    Sql = "";
                                    Sql += " insert into MVLote ( ";
                                    Sql += " SeqItem, ";
                                    Sql += " Lote, ";
                                    Sql += " SeqProduto, ";
                                    Sql += " Quantidade, ";
                                    Sql += " Empresa, ";
                                    Sql += " Edicao, ";
                                    Sql += " Operador, ";
                                    Sql += " VaiParaNFe ";
                                    Sql += " ) values ( ";
                                    Sql += " @SeqItem, ";
                                    Sql += " @Lote, ";
                                    Sql += " @SeqProduto, ";
                                    Sql += " @Quantidade, ";
                                    Sql += " '001', ";
                                    Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    Sql += " @Operador, ";
                                    Sql += " @VaiParaNFe  ";
                                    Sql += " )  ";
                                    Comando.CommandText = Sql;
                                    Comando.Parameters.Clear();
                                    Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                    // Each lot row points to the item through the SeqItem just
                                    // inserted, and it repeats the item's product Seq.
                                    Comando.Parameters.Add(new SqlParameter("@SeqItem", SeqItem));
                                    Comando.Parameters.Add(new SqlParameter("@Lote", LoteMV.CodLote));
                                    Comando.Parameters.Add(new SqlParameter("@SeqProduto", NotaI.Produto.Seq));
                                    Comando.Parameters.Add(new SqlParameter("@Quantidade", LoteMV.Quantidade));
                                    Comando.Parameters.Add(new SqlParameter("@VaiParaNFe", LoteMV.VaiParaNFe));
                                    Comando.ExecuteNonQuery();
                                 } catch (Exception Ex) {
                                    // The message carries the position counter and the lot code.
                                    // The item catch then prefixes it again, producing nested text
                                    // such as the item failure message followed by the lot failure
                                    // message.
                                    throw new Exception("MVDAL - Falha na gravação de lote " + Item.ToString() + "/" + LoteMV.CodLote + " de nota \n" + Ex.Message);
                                 }
                              }

                              // Each tax of the item receives its own MVImpostos key, read under
                              // the same locks and in the same transaction as the item keys.
                              foreach (MVImposto MVImp in NotaI.Impostos) {
                                 try {
                                    // Gravar impostos do item
                                    String SeqImposto = "000000000001";
                                    Comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as SeqImposto from MVImpostos with (updlock, holdlock) ";
                                    Reader = Comando.ExecuteReader();
                                    while (Reader.Read()) {
                                       SeqImposto = Reader["SeqImposto"].ToString();
                                    }
                                    Reader.Close();
                                    // A blank maximum falls back to the initial key before
                                    // Util.Aproximar is applied, as with the header and item keys.
                                    if (SeqImposto.Equals("")) SeqImposto = "000000000001";
                                    SeqImposto = Util.Aproximar(SeqImposto);

                                    // Both keys are stored on the tax object before the insert. If
                                    // anything later fails, the object keeps these keys even
                                    // though the rows are rolled back.
                                    MVImp.SeqItem = SeqItem;
                                    MVImp.Seq = SeqImposto;

                                    Sql = "";
                                    // The literals '001' for Empresa and the Edicao stamp occupy
                                    // the eighteenth and twenty-first positions in the VALUES
                                    // list. Any column added to this statement must keep the two
                                    // lists aligned around them.
                                    Sql += "Insert Into Dbo.Mvimpostos";
                                    Sql += "(Seq";
                                    Sql += ", Seqitem";
                                    Sql += ", Imposto";
                                    Sql += ", Cfop";
                                    Sql += ", Vrbase";
                                    Sql += ", Valor";
                                    Sql += ", Aliquota";
                                    Sql += ", Percredbase";
                                    Sql += ", Percagregado";
                                    Sql += ", Totalecf";
                                    Sql += ", Quadronf";
                                    Sql += ", Flagsomanota";
                                    Sql += ", Flagcreddeb";
                                    Sql += ", Flagsomared";
                                    Sql += ", Vrredbase";
                                    Sql += ", Vragregado";
                                    Sql += ", Vrredimposto";
                                    Sql += ", Empresa";
                                    Sql += ", Esquemalf";
                                    Sql += ", Percaproveitamento";
                                    Sql += ", Edicao";
                                    Sql += ", Operador";
                                    Sql += ", Filtro";
                                    Sql += ", Modalidadebc";
                                    Sql += ", Cst";
                                    Sql += ", Stflagdevido";
                                    Sql += ", Flagdifal";
                                    Sql += ", Aliquotadifal";
                                    Sql += ", Basedifal";
                                    Sql += ", Valordifal";
                                    Sql += ", Aliquotapartilhadifal";
                                    Sql += ", Valorpartilhadifal";
                                    Sql += ", Aliquotafcp";
                                    Sql += ", Valorfcp";
                                    Sql += ", Codenquadramentoipi";
                                    Sql += ", Motivodesoneraicms";
                                    Sql += ", Aliquotasimples";
                                    Sql += ", Basefcp)";
                                    Sql += " Values ";
                                    Sql += "(@Seq,";
                                    Sql += "@Seqitem,";
                                    Sql += "@Imposto,";
                                    Sql += "@Cfop,";
                                    Sql += "@Vrbase,";
                                    Sql += "@Valor,";
                                    Sql += "@Aliquota,";
                                    Sql += "@Percredbase,";
                                    Sql += "@Percagregado,";
                                    Sql += "@Totalecf,";
                                    Sql += "@Quadronf,";
                                    Sql += "@Flagsomanota,";
                                    Sql += "@Flagcreddeb,";
                                    Sql += "@Flagsomared,";
                                    Sql += "@Vrredbase,";
                                    Sql += "@Vragregado,";
                                    Sql += "@Vrredimposto,";
                                    Sql += " '001',  ";
                                    Sql += "@Esquemalf,";
                                    Sql += "@Percaproveitamento,";
                                    Sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                    Sql += " @Operador, ";
                                    Sql += "@Filtro,";
                                    Sql += "@Modalidadebc,";
                                    Sql += "@Cst,";
                                    Sql += "@Stflagdevido,";
                                    Sql += "@Flagdifal,";
                                    Sql += "@Aliquotadifal,";
                                    Sql += "@Basedifal,";
                                    Sql += "@Valordifal,";
                                    Sql += "@Aliquotapartilhadifal,";
                                    Sql += "@Valorpartilhadifal,";
                                    Sql += "@Aliquotafcp,";
                                    Sql += "@Valorfcp,";
                                    Sql += "@Codenquadramentoipi,";
                                    Sql += "@Motivodesoneraicms,";
                                    Sql += "@Aliquotasimples,";
                                    Sql += "@Basefcp)";
                                    Comando.CommandText = Sql;
                                    Comando.Parameters.Clear();
                                    Comando.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                    // The key bound here is the one just assigned to MVImp.Seq.
                                    // The item key comes from the enclosing loop, not from MVImp.
                                    Comando.Parameters.Add(new SqlParameter("@Seq", SeqImposto));
                                    Comando.Parameters.Add(new SqlParameter("@SeqItem", SeqItem));
                                    Comando.Parameters.Add(new SqlParameter("@Imposto", MVImp.TipoImposto));
                                    Comando.Parameters.Add(new SqlParameter("@Cfop", MVImp.CodCFOP));
                                    Comando.Parameters.Add(new SqlParameter("@Vrbase", MVImp.VrBase));
                                    Comando.Parameters.Add(new SqlParameter("@Valor", MVImp.Valor));
                                    Comando.Parameters.Add(new SqlParameter("@Aliquota", MVImp.Aliquota));
                                    Comando.Parameters.Add(new SqlParameter("@Percredbase", MVImp.PercRedBase));
                                    Comando.Parameters.Add(new SqlParameter("@Percagregado", MVImp.PercAgregado));
                                    Comando.Parameters.Add(new SqlParameter("@Totalecf", MVImp.TotalECF));
                                    Comando.Parameters.Add(new SqlParameter("@Quadronf", MVImp.QuadroNF));
                                    Comando.Parameters.Add(new SqlParameter("@Flagsomanota", MVImp.FlagSomaNota));
                                    Comando.Parameters.Add(new SqlParameter("@Flagcreddeb", MVImp.FlagCredDeb));
                                    Comando.Parameters.Add(new SqlParameter("@Flagsomared", MVImp.FlagSomaRed));
                                    Comando.Parameters.Add(new SqlParameter("@Vrredbase", MVImp.VrRedBase));
                                    Comando.Parameters.Add(new SqlParameter("@Vragregado", MVImp.VrAgregado));
                                    Comando.Parameters.Add(new SqlParameter("@Vrredimposto", MVImp.VrRedImposto));
                                    Comando.Parameters.Add(new SqlParameter("@Esquemalf", MVImp.CodEsquemaLF));
                                    Comando.Parameters.Add(new SqlParameter("@Percaproveitamento", MVImp.PercAproveitamento));
                                    Comando.Parameters.Add(new SqlParameter("@Filtro", MVImp.CodFiltro));
                                    Comando.Parameters.Add(new SqlParameter("@Modalidadebc", MVImp.ModalidadeBC));
                                    Comando.Parameters.Add(new SqlParameter("@Cst", MVImp.CST));
                                    Comando.Parameters.Add(new SqlParameter("@Stflagdevido", MVImp.STFlagDevido));
                                    Comando.Parameters.Add(new SqlParameter("@Flagdifal", MVImp.FlagDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Aliquotadifal", MVImp.AliquotaDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Basedifal", MVImp.BaseDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Valordifal", MVImp.VrDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Aliquotapartilhadifal", MVImp.AliquotaPartilhaDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Valorpartilhadifal", MVImp.VrPartilhaDifal));
                                    Comando.Parameters.Add(new SqlParameter("@Aliquotafcp", MVImp.AliquotaFCP));
                                    Comando.Parameters.Add(new SqlParameter("@Valorfcp", MVImp.VrFCP));
                                    Comando.Parameters.Add(new SqlParameter("@Codenquadramentoipi", MVImp.CodEnquadramentoIPI));
                                    Comando.Parameters.Add(new SqlParameter("@Motivodesoneraicms", MVImp.MotivoDesoneraICMS));
                                    Comando.Parameters.Add(new SqlParameter("@Aliquotasimples", MVImp.AliquotaSimples));
                                    Comando.Parameters.Add(new SqlParameter("@Basefcp", MVImp.BaseFCP));
                                    Comando.ExecuteNonQuery();
                                 } catch (Exception Ex) {
                                    // The tax is identified in the message by the position counter
                                    // and its TipoImposto. The item catch wraps this message once
                                    // more.
                                    throw new Exception("MVDAL - Falha na gravação de imposto " + Item.ToString() + "/" + MVImp.TipoImposto + " de nota \n" + Ex.Message);
                                 }
                              }

                           } catch (Exception ex) {
                              // Catches item, lot and tax failures alike. A lot or tax error
                              // therefore surfaces with both messages chained, and the first
                              // failing item stops the loop.
                              throw new Exception("MVDAL - Falha na gravação de item " + Item.ToString() + " de nota \n" + ex.Message);
                           }
                        }

                        // Gravar parcelas no MV e no contas a Pagar/Receber
                        foreach (MVParcela MVParc in nota.Parcelas) {
                           // Builds one financial title per instalment from the note's branch,
                           // number, agent, seller, team, cost center and key, combined with the
                           // instalment's own values and due date.
                           try {
                              // Primeiro o lado do título
                              Titulo Parcela = new Modelo.Financeiro.Titulo();
                              Parcela.Filial.Codigo = nota.Filial.Codigo;
                              Parcela.Numero = nota.Numero;
                              Parcela.Parcela = MVParc.Parcela;
                              // Every title starts with situation "A" and reason "A". An
                              // instalment whose Situacao is exactly "L" is instead created with
                              // situation "L" and reason "P".
                              Parcela.Situacao = "A";
                              Parcela.Motivo = "A";
                              if (MVParc.Situacao.Equals("L")) {
                                  Parcela.Situacao = "L";
                                  Parcela.Motivo   = "P";
                              }
                              Parcela.CodClifor = nota.Agente.Codigo;
                              Parcela.CodVendedor = nota.Agente.Vendedor.Codigo;
                              Parcela.Equipe.Codigo = nota.Agente.CodEquipe;
                              Parcela.SeqMV = nota.Seq;
                              Parcela.CCusto.Codigo = nota.CodCCusto;
                              // The original value and original due date start equal to the
                              // current ones.
                              Parcela.Valor = MVParc.Valor;
                              Parcela.ValorOriginal = MVParc.Valor;
                              Parcela.DataVenc = MVParc.DataVenc;
                              Parcela.DataVencOriginal = MVParc.DataVenc;
                              Parcela.Natureza.Codigo = MVParc.CodNatureza;
                              Parcela.CodCarteira = MVParc.CodCarteira;
                              Parcela.Especie.Codigo = MVParc.CodEspecie;
                              Parcela.DescIncondicional = MVParc.DescIncond;
                              // Commission is the instalment's factor times its value, without the
                              // truncation applied to the header. For example, 0.02 times 150.00
                              // gives 3.00.
                              Parcela.Comissao = MVParc.XComissao * MVParc.Valor;
                              Parcela.TaxaPermanencia = MVParc.TaxaPermanencia;
                              Parcela.DiasPermanencia = MVParc.DiasPermanencia;
                              Parcela.TaxaAdminist = MVParc.TaxaAdminist;
                              Parcela.VrVariacao = MVParc.VrVariacao;
                              Parcela.FormaReajuste = MVParc.FormaReajuste;
                              Parcela.Indice = MVParc.Indice;
                              Parcela.VrIndexado = MVParc.VrIndexado;
                              Parcela.VrDespesas = MVParc.VrDespesas;
                              Parcela.PercMulta = MVParc.PercMulta;

                              // Fato EF or EC creates a payable title, and SF or SC creates a
                              // receivable. Any other Fato builds the title but records nothing.
                              // Text returned by either DAL is appended to Erros, which later
                              // blocks the commit.
                              if (nota.Fato.Equals("EF") || nota.Fato.Equals("EC")) {
                                 Erros += Financeiro.CPagarDAL.Incluir(Parcela);
                              }
                              if (nota.Fato.Equals("SF") || nota.Fato.Equals("SC")) {
                                 Erros += Financeiro.CReceberDAL.Incluir(Parcela);
                              }
                           } catch (Exception ex) {
                              // A thrown failure stops the remaining instalments and is reported
                              // with the instalment's Parcela value.
                              throw new Exception("MVDAL - Falha na gravação de parcela " + MVParc.Parcela + " de nota \n" + ex.Message);
                           }
                        }

                        // The product and order updates receive the whole note, with every key
                        // assigned above, and their returned text is added to Erros. The Clifor
                        // update runs between them, but its result is not kept.
                        Erros += ProdutoDAL.Atualizar(nota);
                        CliforDAL.Atualizar(nota);
                        Erros += PedidoDAL.Atualizar(nota);

                        // This is the commit gate. Any text gathered from the instalment, product
                        // or order DALs skips both the log entry and Complete, so the scope rolls
                        // back when disposed and the method returns that text.
                        if (Erros.Equals("")) {
                           // Records an "INCL" entry for table MV under the note key, described as
                           // Fato, branch, series and number separated by spaces. For example, SF,
                           // 01, 1 and 1234 give "SF 01 1 1234".
                           LogDAL.Incluir(Comum.CodOperador,
                             "MV", nota.Seq, "INCL",
                             nota.Fato.Trim() + " " +
                             nota.Filial.Codigo.Trim() + " " +
                             nota.Serie.Codigo.Trim() + " " +
                             nota.Numero.ToString());

                           // Complete only marks the scope as ready to commit. The commit itself
                           // happens when TS is disposed on leaving the using block, after the
                           // return value is fixed. A failure at that point is raised outside
                           // these catch blocks.
                           TS.Complete();
                        }
                     } catch (SqlException ex) {
                        throw new Exception("MVDAL - Falha " + ex.Number.ToString() + " de SQL na gravação de nota \n" + ex.Message);
                     } catch (Exception ex) {
                        // Adds the outermost prefix. A failed item's lot, for instance, ends up as
                        // three chained messages: this one, the item one and the lot one.
                        throw new Exception("MVDAL - Falha na inclusão de nota. \n" + ex.Message);
                     }
                     // Reached only when no exception occurred. The returned text is either empty
                     // (committed) or the DAL-reported errors (rolled back).
                     return Erros;
                  }
               }
            }
         } else {
            // Validation failures are thrown before any connection or transaction is opened, so
            // nothing is written and the note is not changed.
            throw new Exception("MVDAL - Erros detectados na inclusão de nota.\n" + Erros);
         }
      }
   }
}
