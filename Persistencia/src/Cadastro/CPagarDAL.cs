/*
 * Moves accounts-payable instalments between the CPagar table in SQL Server and a
 * Modelo.Cadastro.Financeiro object. Ler fills the object from one row found by branch, number and
 * instalment code, and returns an empty string when it finds one. Ver and VerSeq wrap Ler, and
 * Incluir, Alterar and Excluir use that empty-string result as their existence test. Incluir and
 * Alterar first run Consistir, whose per-field checks return text to concatenate, then bind values
 * through Parametrizar inside a TransactionScope and write a LogDAL entry before completing the
 * scope. Each row keeps two due dates and two amounts: DattaVenc and Valor hold the originals,
 * while DattaProposta and VrProposto hold the current ones.
 */
using System;
using System.Linq;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// The read side is static and opens its own connection on each call. The write and validation
    /// side is instance-based and reads estaTela for its error text. A new CPagarDAL carries no
    /// other state, so any instance behaves like any other.
    /// </summary>
    public class CPagarDAL 
    {

        /// <summary>
        /// Looks up the row by the trimmed CodFilial, Numero and trimmed Parcela of local, and
        /// overwrites every mapped property of that same object from the row. Returns "" when a row
        /// was read and "Não Existe" when none matched. Any failure inside the try is rethrown as a
        /// new Exception with a CPagarDAL/Ler prefix instead of being returned as text.
        /// </summary>
        public static String Ler(Modelo.Cadastro.Financeiro local)
        {
            // Empty means found; Ver, and through it Incluir, Alterar and Excluir, compare the
            // result against "".
            String mensagem = "";
            // Declared outside the try so the finally block can close it even when ExecuteReader
            // or a parse step throws.
            System.Data.SqlClient.SqlDataReader registro = null;
            using (System.Data.SqlClient.SqlConnection conexao = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                // Opened before the try, so a failure to connect reaches the caller as the
                // original exception, without the CPagarDAL prefix that the catch blocks add.
                conexao.Open();
                System.Data.SqlClient.SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Every lookup table is left-joined, so an instalment whose branch, supplier,
                    // wallet, buyer, kind, nature, cost centre or linked note has no matching row
                    // is still returned.
                    comando.CommandText = " " +
                        " select top 1 " +
                        "   CPagar.Seq, " +
                        "   CPagar.Filial, " +
                        "   Filiais.Nome as FilialNome, " +
                        "   CPagar.Numero, " +
                        "   CPagar.Parcela, " +
                        "   CPagar.Fornecedor, " +
                        "   Clientes.Nome as CliforNome, " +
                        "   CPagar.Portador, " +
                        "   Portadores.Nome as CarteiraNome, " +
                        "   CPagar.Comprador as Vendedor, " +
                        "   Vendedores.Nome as VendedorNome, " +
                        "   CPagar.Especie, " +
                        "   Especies.Nome as EspecieNome, " +
                        "   CPagar.Natureza, " +
                        "   Naturezas.Nome as NaturezaNome, " +
                        "   coalesce(CPagar.SeqNota,  ' ') as SeqNota, " +
                        "   coalesce(MV.Serie,  ' ') as NotaSerie, " +
                        "   coalesce(MV.Numero,  0) as NotaNumero, " +
                        "   CPagar.Situacao, " +
                        "   case " +
                        "     when CPagar.Situacao = 'A' then 'Aberto' " +
                        "     when CPagar.Situacao = 'L' then 'Liquidado' " +
                        "     else 'A' " +
                        "   end as SituacaoNome, " +
                        "   CPagar.Motivo, " +
                        "   case " +
                        "     when CPagar.Motivo = 'A' then 'Aberto' " +
                        "     when CPagar.Motivo = 'P' then 'Pago' " +
                        "     when CPagar.Motivo = 'R' then 'Renegociado' " +
                        "     when CPagar.Motivo = 'C' then 'Cancelado' " +
                        "     when CPagar.Motivo = 'D' then 'Aplicado' " +
                        "     else 'Aberto' " +
                        "   end as MotivoNome, " +
                        "   CPagar.Posicao, " +
                        "   case " +
                        "     when CPagar.Posicao = 'P' then 'Cart Própria' " +
                        "     when CPagar.Posicao = 'E' then 'Execução' " +
                        "     when CPagar.Posicao = 'V' then 'Vinculada' " +
                        "     when CPagar.Posicao = 'C' then 'Cobrança' " +
                        "     when CPagar.Posicao = 'D' then 'Desconto' " +
                        "     else 'Cat Própria' " +
                        "   end as PosicaoNome, " +
                        "   CPagar.DattaVenc, " +
                        "   coalesce(CPagar.DattaPag, '1900-01-01') as DattaPag, " +
                        "   CPagar.Valor, " +
                        "   coalesce(CPagar.VrPago, 0) as VrPago, " +
                        "   coalesce(CPagar.VrCancelado, 0) as VrCancelado, " +
                        "   coalesce(CPagar.VrDesconto, 0) as VrDesconto, " +
                        "   coalesce(CPagar.VrAcrescimo, 0) as VrAcrescimo, " +
                        "   coalesce(CPagar.VrVariacao, 0) as VrVariacao, " +
                        "   coalesce(CPagar.Comissao, 0) as Comissao, " +
                        "   CPagar.NumExterno, " +
                        "   CPagar.Documento, " +
                        "   CPagar.DescIncond, " +
                        "   CPagar.TaxaPermanencia, " +
                        "   CPagar.DiasPermanencia, " +
                        "   CPagar.TaxaAdminist, " +
                        "   CPagar.FlagEmitido, " +
                        "   CPagar.Tic, " +
                        "   CPagar.Bordero, " +
                        "   CPagar.Transacao, " +
                        "   CPagar.TransacaoReneg, " +
                        "   CPagar.Padrao, " +
                        "   CPagar.Texto, " +
                        "   CPagar.Liberacao, " +
                        "   case " +
                        "     when CPagar.Liberacao = 'L' then 'Liberado' " +
                        "     when CPagar.Liberacao = 'F' then 'Não Liberado' " +
                        "     else 'Não Liberado' " +
                        "   end as LiberacaoNome, " +
                        "   CPagar.LiberacaoOperador, " +
                        "   CPagar.Edicao, " +
                        "   CPagar.Operador, " +
                        "   CPagar.DattaEmissao, " +
                        "   CPagar.FormaReajuste, " +
                        "   case " +
                        "     when CPagar.FormaReajuste = 'NN' then 'Não Reajustável' " +
                        "     when CPagar.FormaReajuste = 'SF' then 'No Faturamento' " +
                        "     when CPagar.FormaReajuste = 'SP' then 'No Pagamento' " +
                        "     else 'Não Reajustável' " +
                        "   end as FormaReajusteNome, " +
                        "   CPagar.Indice, " +
                        "   CPagar.VrIndexado, " +
                        "   CPagar.DattaProposta, " +
                        "   CPagar.VrProposto, " +
                        "   CPagar.VrDespesas, " +
                        "   coalesce(CPagar.CCusto, (select max(Codigo) from CCustos)) as CCusto, " +
                        "   coalesce(CCustos.Nome, ' ') as CCustoNome, " +
                        "   CPagar.PercMulta, " +
                        "   CPagar.CodigoBarra " +
                        "   from CPagar " +
                        "   left join Filiais on Filiais.Codigo = CPagar.Filial " +
                        "   left join Clientes on Clientes.Codigo = CPagar.Fornecedor " +
                        "   left join Portadores on Portadores.Codigo = CPagar.Portador " +
                        "   left join Vendedores on Vendedores.Codigo = CPagar.Comprador " +
                        "   left join Especies on Especies.Codigo = CPagar.Especie " +
                        "   left join Naturezas on Naturezas.Codigo = CPagar.Natureza " +
                        "   left join CCustos on CCustos.Codigo = CPagar.CCusto " +
                        "   left join MV on MV.Seq = CPagar.SeqNota " +
                        "   where CPagar.Filial  = @Filial " +
                        "     and CPagar.Numero  = @Numero " +
                        "     and CPagar.Parcela = @Parcela ";

                    // Only branch and instalment are trimmed. A null CodFilial or Parcela makes
                    // Trim throw here, and the general catch below reports that as a reading
                    // failure.
                    comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", local.CodFilial.Trim()));
                    comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Numero", local.Numero));
                    comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Parcela", local.Parcela.Trim()));

                    registro = comando.ExecuteReader();
                    // Numero doubles as the found flag. It is set to -1 before reading and
                    // replaced only when a row arrives, so the test after the loop can tell an
                    // empty result from a hit. A stored Numero below zero would also be reported
                    // as missing.
                    local.Numero = -1;

                    // The query uses top 1, so the loop body runs at most once.
                    while (registro.Read())
                    {
                        local.Seq = registro["Seq"].ToString();
                        local.CodFilial = registro["Filial"].ToString();
                        local.FilialNome = registro["FilialNome"].ToString();
                        // Values go through ToString and back through Decimal.Parse or
                        // DateTime.Parse. A NULL column turns into an empty string, which these
                        // parsers reject. So a NULL in any numeric or date column the query does
                        // not wrap in coalesce, such as DescIncond, TaxaPermanencia, VrIndexado,
                        // DattaEmissao or DattaProposta, becomes a "Falha na leitura" exception.
                        local.Numero = Decimal.Parse(registro["Numero"].ToString());
                        local.Parcela = registro["Parcela"].ToString();
                        local.CodClifor = registro["Fornecedor"].ToString();
                        local.CliforNome = registro["CliforNome"].ToString();
                        local.CodCarteira = registro["Portador"].ToString();
                        local.CarteiraNome = registro["CarteiraNome"].ToString();
                        local.CodVendedor = registro["Vendedor"].ToString();
                        local.VendedorNome = registro["VendedorNome"].ToString();
                        local.CodEspecie = registro["Especie"].ToString();
                        local.EspecieNome = registro["EspecieNome"].ToString();
                        local.CodNatureza = registro["Natureza"].ToString();
                        local.NaturezaNome = registro["NaturezaNome"].ToString();
                        // The query turns a missing note into a single space. Parametrizar trims
                        // SeqMV and writes NULL for a blank value, so reading and then saving an
                        // unlinked row keeps SeqNota NULL.
                        local.SeqMV = registro["SeqNota"].ToString();
                        local.MVSerie = registro["NotaSerie"].ToString();
                        // Falls back to 0, and the series to a blank, whenever no MV row joins,
                        // either because SeqNota is NULL or because it matches no MV row.
                        local.MVNumero = Decimal.Parse(registro["NotaNumero"].ToString());
                        // Alterar sets Situacao to 'L' when it records a payment and back to 'A'
                        // on a reversal; the query labels those Liquidado and Aberto.
                        local.Situacao = registro["Situacao"].ToString();
                        local.SituacaoNome = registro["SituacaoNome"].ToString();
                        // Alterar itself assigns only 'P' on payment and 'A' on reversal. The
                        // codes R, C and D reach the table only when the caller sets them.
                        local.Motivo = registro["Motivo"].ToString();
                        local.MotivoNome = registro["MotivoNome"].ToString();
                        local.Posicao = registro["Posicao"].ToString();
                        local.PosicaoNome = registro["PosicaoNome"].ToString();
                        // The property names swap meaning here: DattaVenc, the original due date,
                        // goes to DataVencOriginal, while DattaProposta fills DataVenc.
                        // Parametrizar maps them back the same way, so a read followed by Alterar
                        // keeps both dates.
                        local.DataVencOriginal = DateTime.Parse(registro["DattaVenc"].ToString());
                        local.DataVenc = DateTime.Parse(registro["DattaProposta"].ToString());
                        // Unpaid rows hold a NULL DattaPag, which the query replaces with
                        // 1900-01-01 so this parse succeeds. Callers therefore see that date
                        // rather than an empty value.
                        local.DataPag = DateTime.Parse(registro["DattaPag"].ToString());
                        // Same split as the dates: Valor is the original amount, and VrProposto is
                        // the current one exposed as the model's Valor.
                        local.ValorOriginal = Decimal.Parse(registro["Valor"].ToString());
                        local.Valor = Decimal.Parse(registro["VrProposto"].ToString());
                        local.VrPago = Decimal.Parse(registro["VrPago"].ToString());
                        local.VrCancelado = Decimal.Parse(registro["VrCancelado"].ToString());
                        local.VrDesconto = Decimal.Parse(registro["VrDesconto"].ToString());
                        local.VrAcrescimo = Decimal.Parse(registro["VrAcrescimo"].ToString());
                        local.VrVariacao = Decimal.Parse(registro["VrVariacao"].ToString());
                        local.Comissao = Decimal.Parse(registro["Comissao"].ToString());
                        local.NumExterno = registro["NumExterno"].ToString();
                        local.Documento = registro["Documento"].ToString();
                        // Not coalesced in the query, so this parse and the next three need
                        // non-NULL columns.
                        local.DescIncondicional = Decimal.Parse(registro["DescIncond"].ToString());
                        local.TaxaPermanencia = Decimal.Parse(registro["TaxaPermanencia"].ToString());
                        local.DiasPermanencia = Decimal.Parse(registro["DiasPermanencia"].ToString());
                        local.TaxaAdminist = Decimal.Parse(registro["TaxaAdminist"].ToString());
                        local.FlagEmitido = registro["FlagEmitido"].ToString();
                        local.Tic = registro["Tic"].ToString();
                        local.Bordero = registro["Bordero"].ToString();
                        local.Transacao = registro["Transacao"].ToString();
                        local.TransacaoReneg = registro["TransacaoReneg"].ToString();
                        local.Padrao = registro["Padrao"].ToString();
                        local.Texto = registro["Texto"].ToString();
                        local.Liberacao = registro["Liberacao"].ToString();
                        local.LiberacaoNome = registro["LiberacaoNome"].ToString();
                        local.FormaReajuste = registro["FormaReajuste"].ToString();
                        local.FormaReajusteNome = registro["FormaReajusteNome"].ToString();
                        local.LiberacaoOperador = registro["LiberacaoOperador"].ToString();
                        // DattaEmissao is not coalesced either, so a NULL issue date makes the
                        // whole read fail.
                        local.DataEmissao = DateTime.Parse(registro["DattaEmissao"].ToString());
                        local.Indice = registro["Indice"].ToString();
                        local.VrIndexado = Decimal.Parse(registro["VrIndexado"].ToString());
                        local.VrDespesas = Decimal.Parse(registro["VrDespesas"].ToString());
                        // The query coalesces a NULL CCusto to the highest cost-centre code.
                        local.CodCCusto = registro["CCusto"].ToString();
                        // The name comes from the join on the stored CCusto. When CCusto is NULL,
                        // the code above is the highest existing code while this name is a single
                        // space.
                        local.CCustoNome = registro["CCustoNome"].ToString();
                        local.PercMulta = Decimal.Parse(registro["PercMulta"].ToString());
                        local.CodigoBarra = registro["CodigoBarra"].ToString();
                    }
                    // Still -1 only when the loop read no row, or when the row's own number was
                    // negative.
                    if (local.Numero < 0)
                    {
                        mensagem = "Não Existe";
                    }

                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    // A SqlException gets its server error number in the text. Because the new
                    // exception is thrown from a catch block, the general catch below does not
                    // catch it again.
                    mensagem = "Falha";
                    throw new Exception("CPagarDAL\n Ler \n Falha na query. \n\n" + e.Number.ToString() + " " + e.Message);
                }
                catch (Exception e)
                {
                    // Catches everything else raised in the try, including parse failures and a
                    // NullReferenceException from a null key property.
                    mensagem = "Falha";
                    throw new Exception("CPagarDAL\n Ler \n Falha na leitura. \n\n" + e.Message);
                }
                finally
                {
                    // Runs on success and on both rethrow paths. The using block then disposes the
                    // connection again; closing an already closed SqlConnection is allowed.
                    if (registro != null) { registro.Close(); }
                    if (conexao != null) { conexao.Close(); }
                }
                // Reached only when no exception escaped, so the value is either "" or "Não
                // Existe".
                return mensagem;
            }
        }

        /// <summary>
        /// Existence test by key. The filled Financeiro is discarded and only Ler's message is
        /// returned, so "" means the instalment exists; exceptions from Ler pass straight through.
        /// </summary>
        public static String Ver(String filial, Decimal numero, String parcela)
        {
            // A fresh object keeps Ler from overwriting anything the caller holds.
            Modelo.Cadastro.Financeiro local = new Modelo.Cadastro.Financeiro();

            local.CodFilial     = filial;
            local.Numero        = numero;
            local.Parcela       = parcela;

            return Ler(local);
        }

        /// <summary>
        /// Ler filters by branch, number and instalment code, so those are first looked up by
        /// Seq before calling Ler.
        /// </summary>
        public static String VerSeq(String seq)
        {
            // Seq is set here, but Ler overwrites it with the Seq of the row it reads.
            Modelo.Cadastro.Financeiro local = new Modelo.Cadastro.Financeiro();

            local.Seq = seq;

            using (System.Data.SqlClient.SqlConnection conexao = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                System.Data.SqlClient.SqlCommand comando = conexao.CreateCommand();
                // Only the key columns are fetched, because Ler reads the full row again by key.
                comando.CommandText = " select top 1 CPagar.Filial, CPagar.Numero, CPagar.Parcela from CPagar where CPagar.Seq = @Seq ";
                comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Seq", seq));
                // The reader and this connection are disposed when the using blocks end, before
                // Ler opens a connection of its own.
                using (System.Data.SqlClient.SqlDataReader registro = comando.ExecuteReader())
                {
                    // Returns the same text Ler uses for a miss, so callers can treat both
                    // outcomes alike. Unlike Ler, errors raised in this method are not wrapped.
                    if (!registro.Read())
                    {
                        return "Não Existe";
                    }
                    local.CodFilial = registro["Filial"].ToString();
                    local.Numero = Decimal.Parse(registro["Numero"].ToString());
                    local.Parcela = registro["Parcela"].ToString();
                }
            }

            // Ler fills local and returns its message, but local itself is not handed back, so
            // VerSeq, like Ver, only reports whether the row can be read.
            return Ler(local);
        }

        /// <summary>
        /// Adds a new instalment. A validation failure comes back as text, an existing key returns
        /// "Já existe.", success returns "", and a database failure throws. It also assigns
        /// local.Seq and sets ValorOriginal and DataVencOriginal on the caller's object.
        /// </summary>
        public String Incluir(Modelo.Cadastro.Financeiro local)
        {
            // Consistir concatenates the messages of all fields, so a non-empty result may list
            // several problems at once.
            String mensagem = Consistir(local);
            if (!mensagem.Equals(""))
            {
                return mensagem;
            }              
                 
            // Ver returns "" when the key is found, which here means a duplicate. This check runs
            // on its own connection before the transaction starts.
            if (Ver(local.CodFilial, local.Numero, local.Parcela).Equals(""))
            {
                return "Já existe.";
            }   
             
            // Read committed with a 60-second limit. If the scope is disposed without Complete,
            // for example after an exception, the work enlisted in it is rolled back.
            System.Transactions.TransactionOptions trOpcoes = new System.Transactions.TransactionOptions();
            trOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trOpcoes.Timeout = TimeSpan.FromSeconds(60);

            // Required joins an ambient transaction when the caller already has one, so the insert
            // and the log then commit or roll back with the caller's work.
            using (System.Transactions.TransactionScope trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trOpcoes))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (System.Data.SqlClient.SqlCommand comando = conexao.CreateCommand())
                    {
                        System.Data.SqlClient.SqlDataReader registro = null;
                        try
                        {
                            String Seq = "";

                            // updlock and holdlock keep the lock on the scanned range until the
                            // transaction ends, so a concurrent Incluir waits here instead of
                            // reading the same maximum. Only Seq values that sort below '0z' take
                            // part, and an empty table yields '000000000001'.
                            comando.CommandText = " select coalesce (MAX(Seq), '000000000001') as Seq from CPagar with (updlock, holdlock) where CPagar.Seq < '0z' ";
                            // Opened inside the scope so the connection can enlist in the ambient
                            // transaction.
                            comando.Connection.Open();
                            registro = comando.ExecuteReader();
                            // The aggregate returns one row, so the single value read is the
                            // maximum.
                            while (registro.Read())
                            {
                                Seq = registro["Seq"].ToString();
                            }
                            // The reader has to be closed before the same command and connection
                            // run the insert.
                            registro.Close();
                            // Guard for an empty string; the coalesce in the query already covers
                            // NULL.
                            if (Seq.Equals(""))
                            {
                                Seq = "000000000001";
                            }
                              
                            // The value returned by Servico.Util.Aproximar becomes the row's Seq.
                            // It is also stored on local so the caller and the error text below
                            // can see it.
                            Seq = Servico.Util.Aproximar(Seq);
                            local.Seq = Seq;
                            // A new instalment starts with its original and current amount and due
                            // date equal. Parametrizar writes the originals to Valor and DattaVenc
                            // and the current values to VrProposto and DattaProposta.
                            local.ValorOriginal = local.Valor;
                            local.DataVencOriginal = local.DataVenc;
                            // Empresa is fixed at '001'. Edicao is a yyyyMMddHHmmssff timestamp
                            // (16 digits, down to hundredths of a second) placed straight into the
                            // SQL without quotes. Every other value is a parameter.
                            comando.CommandText = " insert into CPagar " +
                            " ( " +
                            "  Seq, " +
                            "  Empresa, " +
                            "  Filial, " +
                            "  Numero, " +
                            "  Parcela, " +
                            "  Fornecedor, " +
                            "  Portador, " +
                            "  Comprador, " +
                            "  Especie, " +
                            "  Natureza, " +
                            "  SeqNota, " +
                            "  Situacao, " +
                            "  Motivo, " +
                            "  Posicao, " +
                            "  DattaVenc, " +
                            "  DattaPag, " +
                            "  Valor, " +
                            "  VrPago, " +
                            "  VrCancelado, " +
                            "  VrDesconto, " +
                            "  VrAcrescimo, " +
                            "  VrVariacao, " +
                            "  Comissao, " +
                            "  NumExterno, " +
                            "  Documento, " +
                            "  DescIncond, " +
                            "  TaxaPermanencia, " +
                            "  DiasPermanencia, " +
                            "  TaxaAdminist, " +
                            "  FlagEmitido, " +
                            "  Tic, " +
                            "  Bordero, " +
                            "  Transacao, " +
                            "  TransacaoReneg, " +
                            "  Padrao, " +
                            "  Texto, " +
                            "  Liberacao, " +
                            "  LiberacaoOperador, " +
                            "  Edicao, " +
                            "  Operador, " +
                            "  DattaEmissao, " +
                            "  FormaReajuste, " +
                            "  Indice, " +
                            "  VrIndexado, " +
                            "  DattaProposta, " +
                            "  VrProposto, " +
                            "  VrDespesas, " +
                            "  CCusto, " +
                            "  PercMulta, " +
                            "  CodigoBarra " +
                            " ) " +
                            " Values " +
                            " ( " +
                            "  @Seq, " +
                            "  '001', " +
                            "  @Filial, " +
                            "  @Numero, " +
                            "  @Parcela, " +
                            "  @Fornecedor, " +
                            "  @Portador, " +
                            "  @Comprador, " +
                            "  @Especie, " +
                            "  @Natureza, " +
                            "  @SeqNota, " +
                            "  @Situacao, " +
                            "  @Motivo, " +
                            "  @Posicao, " +
                            "  @DattaVenc, " +
                            "  @DattaPag, " +
                            "  @Valor, " +
                            "  @VrPago, " +
                            "  @VrCancelado, " +
                            "  @VrDesconto, " +
                            "  @VrAcrescimo, " +
                            "  @VrVariacao, " +
                            "  @Comissao, " +
                            "  @NumExterno, " +
                            "  @Documento, " +
                            "  @DescIncond, " +
                            "  @TaxaPermanencia, " +
                            "  @DiasPermanencia, " +
                            "  @TaxaAdminist, " +
                            "  @FlagEmitido, " +
                            "  @Tic, " +
                            "  @Bordero, " +
                            "  @Transacao, " +
                            "  @TransacaoReneg, " +
                            "  @Padrao, " +
                            "  @Texto, " +
                            "  @Liberacao, " +
                            "  @LiberacaoOperador, " +
                            "  " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ", " +
                            "  @Operador, " +
                            "  @DattaEmissao, " +
                            "  @FormaReajuste, " +
                            "  @Indice, " +
                            "  @VrIndexado, " +
                            "  @DattaProposta, " +
                            "  @VrProposto, " +
                            "  @VrDespesas, " +
                            "  @CCusto, " +
                            "  @PercMulta, " +
                            "  @CodigoBarra " +
                            " ) ";

                            // Parametrizar binds every column except @Operador, which comes from
                            // the session operator in Modelo.Cadastro.Comum, so it is added
                            // separately.
                            Parametrizar(comando, local);
                            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            // The log key here is the instalment number, whereas Alterar and
                            // Excluir log the Seq.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CPagar", local.Numero.ToString(), "INCL", local.Numero.ToString());

                            // Reached only if both the insert and the log write succeeded.
                            trans.Complete();
                        }
                        catch (System.Exception e)
                        {
                          // Any failure, including a duplicate-key error from the database, is
                          // rethrown with the class name and the Seq being inserted.
                          mensagem = "Falha";
                          throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. Seq: " + local.Seq + "\n Mensagem: " + e.Message);
                        }
                    } 
                }               
            }
            // Success is reported as empty text, the same convention Ler and the Consistir methods
            // use.
            return "";
        }

        /// <summary>
        /// Updates an instalment by Seq and, depending on local.Operacao, first writes a cash
        /// movement. "PAG" records a payment and "EST" reverses one; any other value is treated as
        /// a plain edit and relabelled "ALTE". A validation failure or a missing key comes back as
        /// text, and a database failure throws.
        /// </summary>
        public String Alterar(Modelo.Cadastro.Financeiro local)
        {
            String mensagem = Consistir(local);
            if (!mensagem.Equals(""))
            {
                return mensagem;
            }

            // Here a non-empty Ver result means the key is absent. The check uses the key, but the
            // update below matches on local.Seq, so the caller must carry the Seq that Ler or
            // Incluir set.
            if (!Ver(local.CodFilial, local.Numero, local.Parcela).Equals(""))
            {
                return "Não existe.";
            }

            System.Transactions.TransactionOptions trOpcoes = new System.Transactions.TransactionOptions();
            trOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trOpcoes.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trOpcoes))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (System.Data.SqlClient.SqlCommand comando = conexao.CreateCommand())
                    {
                        // Opened inside the scope and before the cash movement is written, so the
                        // connection is already enlisted when the update runs.
                        conexao.Open();
                        
                        // A null Operacao throws here, outside the try, so the error reaches the
                        // caller unwrapped.
                        if (local.Operacao.Equals("PAG") || local.Operacao.Equals("EST"))
                        {
                            Modelo.Cadastro.CaixaLancamento modeloLanc = new Modelo.Cadastro.CaixaLancamento();
                            // Payment writes a "SAQ" movement on CodCaixa for VrPago, dated
                            // DataPag. The history text joins the trimmed branch, the number and
                            // the untrimmed instalment: branch "01", number 123 and instalment "A"
                            // give "Pagamento 01/123/A".
                            if (local.Operacao.Equals("PAG"))
                            {
                                modeloLanc.Fato = "SAQ";
                                modeloLanc.Data = local.DataPag;
                                modeloLanc.CodConta = local.CodCaixa;
                                modeloLanc.Valor = local.VrPago;
                                modeloLanc.SeqCReceber = local.Seq;
                                modeloLanc.Historico = "Pagamento " + local.CodFilial.Trim() + "/" + local.Numero.ToString().Trim() + "/" + local.Parcela;
                                // Marks the instalment as settled and paid before the update
                                // writes it.
                                local.Situacao = "L";
                                local.Motivo = "P";
                            }
                            else 
                            {
                                // Reversal writes a "DEP" movement dated now for the amount still
                                // in VrPago. That is why modeloLanc.Valor is taken before VrPago
                                // is cleared a few lines below.
                                modeloLanc.Fato = "DEP";
                                modeloLanc.Data = DateTime.Now;
                                modeloLanc.CodConta = local.CodCaixa;
                                modeloLanc.Valor = local.VrPago ;
                                modeloLanc.Historico = "Estorno de Pagamento " + local.CodFilial.Trim() + "/" + local.Numero.ToString().Trim() + "/" + local.Parcela;
                                modeloLanc.SeqCReceber = local.Seq;
                                // The instalment returns to open with its paid, surcharge and
                                // discount amounts set to zero. DataPag keeps its value and is
                                // written back unchanged.
                                local.Situacao = "A";
                                local.Motivo = "A";
                                local.VrPago = 0;
                                local.VrAcrescimo = 0;
                                local.VrDesconto = 0;
                            }
                            // The cash movement is written before the update. A non-empty message
                            // returns at once without calling Complete, so the scope is disposed
                            // uncompleted and nothing enlisted in it is committed.
                            Persistencia.Cadastro.CaixaLancamentoDAL DALLanc = new Persistencia.Cadastro.CaixaLancamentoDAL();
                            mensagem = DALLanc.Incluir(modeloLanc);
                            if (!mensagem.Equals(""))
                            {
                                return mensagem;
                            }
                        }
                        else 
                        {  //Rotina de alteração 
                            // The log entry records this relabelled value for a plain edit.
                            local.Operacao = "ALTE";
                        }

                        try
                        {
                            // The update does not touch Filial, Numero, Parcela, Fornecedor,
                            // DattaVenc or Valor, so the key, the supplier and the original due
                            // date and amount keep their stored values. The parameters
                            // Parametrizar binds for those columns are simply not referenced.
                            // Edicao gets a quoted yyyyMMddHHmmssff timestamp.
                            comando.CommandText = 
                                    " update CPagar set " +
                                    "  Portador = @Portador, " +
                                    "  Comprador = @Comprador, " +
                                    "  Especie = @Especie, " +
                                    "  Natureza = @Natureza, " +
                                    "  SeqNota = @SeqNota, " +
                                    "  Situacao = @Situacao, " +
                                    "  Motivo = @Motivo, " +
                                    "  Posicao = @Posicao, " +
                                    "  DattaPag = @DattaPag, " +
                                    "  VrPago = @VrPago, " +
                                    "  VrCancelado = @VrCancelado, " +
                                    "  VrDesconto = @VrDesconto, " +
                                    "  VrAcrescimo = @VrAcrescimo, " +
                                    "  VrVariacao = @VrVariacao, " +
                                    "  Comissao = @Comissao, " +
                                    "  NumExterno = @NumExterno, " +
                                    "  Documento = @Documento, " +
                                    "  DescIncond = @DescIncond, " +
                                    "  TaxaPermanencia = @TaxaPermanencia, " +
                                    "  DiasPermanencia = @DiasPermanencia, " +
                                    "  TaxaAdminist = @TaxaAdminist, " +
                                    "  FlagEmitido = @FlagEmitido, " +
                                    "  Tic = @Tic, " +
                                    "  Bordero = @Bordero, " +
                                    "  Transacao = @Transacao, " +
                                    "  TransacaoReneg = @TransacaoReneg, " +
                                    "  Padrao = @Padrao, " +
                                    "  Texto = @Texto, " +
                                    "  Liberacao = @Liberacao, " +
                                    "  LiberacaoOperador = @LiberacaoOperador, " +
                                    "  DattaEmissao = @DattaEmissao, " +
                                    "  FormaReajuste = @FormaReajuste, " +
                                    "  Indice = @Indice, " +
                                    "  VrIndexado = @VrIndexado, " +
                                    "  DattaProposta = @DattaProposta, " +
                                    "  VrProposto = @VrProposto, " +
                                    "  VrDespesas = @VrDespesas, " +
                                    "  CCusto = @CCusto, " +
                                    "  PercMulta = @PercMulta, " +
                                    "  CodigoBarra = @CodigoBarra, " +
                                    "  Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', " +
                                    "  Operador = @Operador " +
                                    " where Seq = @Seq ";

                            // Uses the same binding as Incluir, so the Situacao, Motivo and
                            // amounts set in the branch above are what get written.
                            Parametrizar(comando, local);
                            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operador", Modelo.Cadastro.Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            // Logged under the Seq with the operation code PAG, EST or ALTE.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CPagar", local.Seq, local.Operacao, local.Seq);

                            // Completes the scope only after both the update and the log write
                            // succeeded.
                            trans.Complete();
                        }
                        catch (System.Exception e)
                        {
                          mensagem = "Falha";
                          throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + e.Message);
                        }  
                        // Still "" at this point, since every non-empty message was returned
                        // earlier.
                        return mensagem;
                    }
                }               
            }
        }

        /// <summary>
        /// Deletes by local.Seq after confirming that the key exists; no field validation runs.
        /// Returns "Não existe." for a missing key and "" on success, and throws on a database
        /// failure.
        /// </summary>
        public String Excluir(Modelo.Cadastro.Financeiro local)
        {
            String mensagem = "";

            // The existence check uses branch, number and instalment while the delete uses Seq, so
            // both must describe the same row.
            if (!Ver(local.CodFilial, local.Numero, local.Parcela).Equals(""))
            {
                return "Não existe.";
            }

            System.Transactions.TransactionOptions trOpcoes = new System.Transactions.TransactionOptions();
            trOpcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trOpcoes.Timeout = TimeSpan.FromSeconds(60);

            using (System.Transactions.TransactionScope trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, trOpcoes))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new System.Data.SqlClient.SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (System.Data.SqlClient.SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            // A Seq that matches no row does not raise an error here, because the
                            // row count from ExecuteNonQuery is not checked.
                            comando.CommandText = " delete from CPagar where Seq = @Seq ";
                            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Seq", local.Seq));
                            comando.ExecuteNonQuery();

                            // Logged as "EXCL" with the Seq before the scope is completed.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CPagar", local.Seq, "EXCL", local.Seq);
                            trans.Complete();
                        }
                        catch (System.Exception e)
                        {
                            mensagem = "Falha";
                            throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + e.Message);
                        }
                        return mensagem;
                    }
                }               
            }
        }

        /// <summary>
        /// Runs every listed check and concatenates their messages, so "" means all checks passed
        /// and a non-empty string can hold several messages back to back. For example, an unknown
        /// branch "99" plus an invalid amount give "Filial inválida. 99Valor inválido. ". Numbers
        /// and dates are passed as their ToString text, so the checks see current-culture
        /// formatting.
        /// </summary>
        public String Consistir(Modelo.Cadastro.Financeiro local)
        {
            String mensagem = "";            
            mensagem = mensagem + ConsistirFilial(local.CodFilial);
            mensagem = mensagem + ConsistirNumero(local.Numero.ToString());
            mensagem = mensagem + ConsistirParcela(local.Parcela);
            // DataVenc is the current (proposed) due date; DataVencOriginal is not validated.
            mensagem = mensagem + ConsistirDataVenc(local.DataVenc.ToString());
            mensagem = mensagem + ConsistirValor(local.Valor.ToString());
            mensagem = mensagem + ConsistirClifor(local.CodClifor);
            mensagem = mensagem + ConsistirCarteira(local.CodCarteira);
            mensagem = mensagem + ConsistirNatureza(local.CodNatureza);
            mensagem = mensagem + ConsistirVendedor(local.CodVendedor);
            mensagem = mensagem + ConsistirEspecie(local.CodEspecie);
            // Checks the code through CCustoDAL.Ler, so a blank code passes only if that lookup
            // accepts it.
            mensagem = mensagem + ConsistirCCusto(local.CodCCusto);
            mensagem = mensagem + ConsistirPosicao(local.Posicao);
            mensagem = mensagem + ConsistirTaxaPermanencia(local.TaxaPermanencia.ToString());
            mensagem = mensagem + ConsistirDiasPermanencia(local.DiasPermanencia.ToString());
            mensagem = mensagem + ConsistirTaxaAdministrativa(local.TaxaAdminist.ToString());
            mensagem = mensagem + ConsistirDescontoIncond(local.DescIncondicional.ToString());
            mensagem = mensagem + ConsistirVarFinanceira(local.VrVariacao.ToString());
            mensagem = mensagem + ConsistirComissao(local.Comissao.ToString());
            mensagem = mensagem + ConsistirMultaAtraso(local.PercMulta.ToString());
            mensagem = mensagem + ConsistirDataEmissao(local.DataEmissao.ToString());
            mensagem = mensagem + ConsistirDocumento(local.Documento);
            mensagem = mensagem + ConsistirTexto(local.Texto);
            mensagem = mensagem + ConsistirCodigoBarra(local.CodigoBarra);            
            return mensagem;
        }

        /// <summary>
        /// FilialDAL.Ler follows the same convention as this class, returning "" for a valid code.
        /// The rejected code is appended to the message without a trailing space.
        /// </summary>
        public String ConsistirFilial(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.FilialDAL.Ler(x).Equals(""))
            {
                mensagem = "Filial inválida. " + x;
            }
            return mensagem;
        }

        /// <summary>
        /// x is the ToString of a decimal, so a fractional or negative number reaches ConsistirNum
        /// as text.
        /// </summary>
        public String ConsistirNumero(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals("")) mensagem = "Número inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Any non-empty reply from ConsistirAlfaBranco becomes one fixed message; the detail of
        /// that reply is dropped.
        /// </summary>
        public String ConsistirParcela(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) mensagem = "Parcela inválida. ";
            return mensagem;
        }

        /// <summary>
        /// Receives the DateTime text built by Consistir. As in the other checks, only whether
        /// ConsistirData returns text matters.
        /// </summary>
        public String ConsistirDataVenc(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirData(x, 7200,7200).Equals("")) mensagem = "Data de vencimento inválida. ";
            return mensagem;
        }

        /// <summary>
        /// Receives Valor, the current amount, not ValorOriginal.
        /// </summary>
        public String ConsistirValor(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0.01m, 999999999).Equals("")) mensagem = "Valor inválido. ";
            return mensagem;
        }
        
        /// <summary>
        /// Validates the supplier code, which Parametrizar stores in the Fornecedor column.
        /// </summary>
        public String ConsistirClifor(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.CliforDAL.Consistir(x).Equals(""))
            {
                mensagem = "Clifor inválido. " + x;
            }
            return mensagem;
        }

        /// <summary>
        /// The carteira code is the value written to the Portador column.
        /// </summary>
        public String ConsistirCarteira(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.CarteiraDAL.Consistir(x).Equals(""))
            {
                mensagem = "Carteira inválida. " + x;
            }
            return mensagem;
        }

        public String ConsistirNatureza(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.NaturezaDAL.Consistir(x).Equals(""))
            {
                mensagem = "Natureza inválida. " + x;
            }
            return mensagem;
        }

        /// <summary>
        /// Uses VendedorDAL.Ver, and Ler joins Vendedores on the Comprador column, so buyers come
        /// from the same table as sellers.
        /// </summary>
        public String ConsistirVendedor(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.VendedorDAL.Ver(x).Equals(""))
            {
                mensagem = "Vendedor / Comprador inválido. " + x;
            }
            return mensagem;
        }

        public String ConsistirEspecie(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.EspecieDAL.Consistir(x).Equals(""))
            {
                mensagem = "Espécie inválida. " + x;
            }
            return mensagem;
        }

        public String ConsistirCCusto(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.CCustoDAL.Ler(x).Equals(""))
            {
                mensagem = "C de Custo inválido. " + x;
            }
            return mensagem;
        }
        /// <summary>
        /// The accepted codes match the five positions labelled by Ler's query: P, E, V, C and D.
        /// </summary>
        public String ConsistirPosicao(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirFaixa(x, "D|E|V|C|P").Equals("")) mensagem = "Posição inválida.  " + x;
            return mensagem;
        }

        public String ConsistirTaxaPermanencia(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) mensagem = "Taxa de permanência inválida. ";
            return mensagem;
        }

        /// <summary>
        /// DiasPermanencia is a decimal in the model, so a value with a fraction arrives here as
        /// its ToString text.
        /// </summary>
        public String ConsistirDiasPermanencia(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999).Equals("")) mensagem = "Dias de permanência inválida. ";
            return mensagem;
        }

        public String ConsistirTaxaAdministrativa(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) mensagem = "Taxa administrativa inválida. ";
            return mensagem;
        }

        public String ConsistirDescontoIncond(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 100).Equals("")) mensagem = "Desconto incondicional inválid0. ";
            return mensagem;
        }

        /// <summary>
        /// Validates VrVariacao with the same ConsistirNum arguments as TaxaPermanencia and
        /// Comissao.
        /// </summary>
        public String ConsistirVarFinanceira(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) mensagem = "Taxa de permanência inválida. ";
            return mensagem;
        }

        /// <summary>
        /// Validates PercMulta, which Parametrizar writes unchanged to the column of the same name.
        /// </summary>
        public String ConsistirMultaAtraso(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) mensagem = "Multa por atraso inválida. ";
            return mensagem;
        }

        /// <summary>
        /// Texto is trimmed only later, in Parametrizar, so the text checked here still includes
        /// any surrounding spaces.
        /// </summary>
        public String ConsistirTexto(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) mensagem = "Texto inválido. ";
            return mensagem;
        }

        /// <summary>
        /// A blank string skips the date check entirely, so an empty issue date passes.
        /// </summary>
        public String ConsistirDataEmissao(String x)
        {
            String mensagem = "";
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirData(x, 72000, 1).Equals("")) mensagem = "Data de emissão inválida. ";
            }
            return mensagem;
        }

        /// <summary>
        /// Documento is checked before trimming, so surrounding spaces count toward the check.
        /// </summary>
        public String ConsistirDocumento(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) mensagem = "Documento inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Consistir does not call this method; callers that want the check invoke it directly.
        /// </summary>
        public String ConsistirTic(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 2).Equals("")) mensagem = "Tic inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Consistir does not call this one either.
        /// </summary>
        public String ConsistirTicInterno(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals("")) mensagem = "Tic interno inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Transacao is checked only when a caller invokes this method; Parametrizar writes the
        /// field either way.
        /// </summary>
        public String ConsistirTransacao(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) mensagem = "Transação inválido. ";
            return mensagem;
        }
        /// <summary>
        /// Accepts only the values in ConsistirFaixa's pipe-separated list, "X" or "Y".
        /// </summary>
        public String ConsistirPadrao(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirFaixa(x, "X|Y").Equals("")) mensagem = "Padrão inválido.  " + x;
            return mensagem;
        }
       
        /// <summary>
        /// Validates the Comissao amount; Ler reads a NULL Comissao as 0.
        /// </summary>
        public String ConsistirComissao(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) mensagem = "Valor da comissão inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Bordero is written by Parametrizar whether or not this check ran.
        /// </summary>
        public String ConsistirBordero(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) mensagem = "Borderô inválido. ";
            return mensagem;
        }

        /// <summary>
        /// A blank value is allowed, matching Parametrizar, which stores a blank SeqMV as NULL.
        /// </summary>
        public String ConsistirSeqMV(String x)
        {
            String mensagem = "";
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) mensagem = "Seq da movimentação inválido. ";
            }
            return mensagem;
        }

        /// <summary>
        /// CodigoBarra is checked before trimming, like Texto and Documento.
        /// </summary>
        public String ConsistirCodigoBarra(String x)
        {
            String mensagem = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) mensagem = "Código de barra inválido. ";
            return mensagem;
        }

        /// <summary>
        /// Checks a cash account through CaixaDAL.Ler. Alterar passes CodCaixa to the cash movement
        /// directly.
        /// </summary>
        public String ConsistirCaixa(String x)
        {
            String mensagem = "";
            if (!Persistencia.Cadastro.CaixaDAL.Ler(x).Equals(""))
            {
                mensagem = "Caixa inválido. " + x;
            }
            return mensagem;
        }
        /// <summary>
        /// Returns fixed SQL that lists Codigo and Nome for every CaixaContas row, with no filter
        /// or ordering.
        /// </summary>
        public String GetQuery()
        {
            return " select Codigo, Nome from CaixaContas ";
        }
       
        /// <summary>
        /// Returns the constant 230 regardless of state; GetAltura likewise returns 300.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }
        public int GetAltura()
        {
            return 300;
        }
        /// <summary>
        /// Returns the fixed identifier "fmCPagar".
        /// </summary>
        public String GetTelaPermissao()
        {
            return "fmCPagar";
        }
        /// <summary>
        /// Returns the fixed display name for this kind of record.
        /// </summary>
        public String GetNome()
        {
            return "Contas a Pagar";
        }
        
        private void Parametrizar(System.Data.SqlClient.SqlCommand comando, Modelo.Cadastro.Financeiro local)
        {
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Seq", local.Seq.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", local.CodFilial.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Numero", local.Numero));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Parcela", local.Parcela.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fornecedor", local.CodClifor.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Portador", local.CodCarteira.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comprador", local.CodVendedor.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Especie", local.CodEspecie.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Natureza", local.CodNatureza.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Situacao", local.Situacao.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Motivo", local.Motivo.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Posicao", local.Posicao.Trim()));
            // Original and current values are swapped relative to the property names:
            // DataVencOriginal and ValorOriginal go to DattaVenc and Valor, while DataVenc and
            // Valor go to DattaProposta and VrProposto, mirroring Ler.
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DattaVenc", local.DataVencOriginal));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DattaPag", local.DataPag));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Valor", local.ValorOriginal));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrPago", local.VrPago));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrCancelado", local.VrCancelado));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrDesconto", local.VrDesconto));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrAcrescimo", local.VrAcrescimo));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrVariacao", local.VrVariacao));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comissao", local.Comissao));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumExterno", local.NumExterno.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Documento", local.Documento.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DescIncond", local.DescIncondicional));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxaPermanencia", local.TaxaPermanencia));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DiasPermanencia", local.DiasPermanencia));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxaAdminist", local.TaxaAdminist));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FlagEmitido", local.FlagEmitido.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tic", local.Tic.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Bordero", local.Bordero.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Transacao", local.Transacao.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TransacaoReneg", local.TransacaoReneg.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Padrao", local.Padrao.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Texto", local.Texto.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Liberacao", local.Liberacao.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LiberacaoOperador", local.LiberacaoOperador.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DattaEmissao", local.DataEmissao));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FormaReajuste", local.FormaReajuste.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Indice", local.Indice.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrIndexado", local.VrIndexado));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DattaProposta", local.DataVenc));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrProposto", local.Valor));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VrDespesas", local.VrDespesas));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CCusto", local.CodCCusto.Trim()));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PercMulta", local.PercMulta));
            comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CodigoBarra", local.CodigoBarra.Trim()));

            // Ler returns a single space for an unlinked note, so trimming here turns it back into
            // NULL instead of storing a space in SeqNota.
            if (local.SeqMV.Trim().Equals(""))
            {
                comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SeqNota", DBNull.Value));
            }
            else
            {
                comando.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SeqNota", local.SeqMV.Trim()));
            }
        }

        /// <summary>
        /// Holds "CPagarDAL". The instance methods prefix their error text with it, while Ler
        /// writes the name literally because static code cannot read an instance field.
        /// </summary>
        private String estaTela = typeof(CPagarDAL).Name;
    }
}
