/*
 * Reads, checks, inserts, updates and deletes rows of the CReceber table. Each row is one
 * instalment keyed by Filial, Numero and Parcela, and is also identified by Seq. Ler joins the row
 * to its lookup tables and copies every column into a Modelo.Cadastro.Financeiro, and Ver and
 * VerSeq wrap it as existence checks. Incluir and Alterar first run Consistir, which joins the
 * messages of the field validators, then write inside a TransactionScope through the shared
 * Parametrizar step; Alterar can also post a cash entry through CaixaLancamentoDAL. An empty
 * string means success, any other text is a message for the user, and database failures are thrown
 * as exceptions.
 */
using System;
using System.Data.SqlClient;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Static members open their own connection on each call. Instance members use the estaTela
    /// name in their error texts. The Get methods near the end return fixed settings: a query over
    /// CaixaContas, two sizes, a permission name and a title.
    /// </summary>
    public class CReceberDAL
    {
        // --------------------------------------------------
        // Nome da classe
        private string estaTela = typeof(CReceberDAL).Name;

        // --------------------------------------------------
        // Leitura de 1 registro com condições fixas. A informação entra e sai pelo mesmo local.
        public static string Ler(Modelo.Cadastro.Financeiro local)
        {
            // Ler returns an empty string when the row is found and "Não Existe" when it is not.
            // The record's fields are filled in place, so the caller reads the data from the same
            // object it passed in. On any error the method throws instead of returning a status.
            string Retorno = "";
            // Declared outside the try so the finally block can close it even when ExecuteReader
            // fails before assigning it.
            SqlDataReader resultado = null;
  
            // The connection string comes from Modelo.Cadastro.Parametro.Conexao, shared by every
            // method here.
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand consulta = conexao.CreateCommand();
                consulta.Connection = conexao;              
                // The lookup tables are matched through conditions in the where clause, which
                // behave as inner joins. If any of Filial, Cliente, Portador, Vendedor, Equipe,
                // Especie or Natureza has no matching row, nothing comes back and the method
                // reports "Não Existe" although the CReceber row exists. Only MV is left-joined,
                // so a null SeqNota still returns the row, with a blank series and number 0. A
                // null CCusto is replaced by the highest CCustos code, so that center's name is
                // shown.
                try
                {
                    //Comando
                    consulta.CommandText = 
                     @"   select top 1    CReceber.Seq, 
    CReceber.Filial, 
    Filiais.Nome as FilialNome, 
    CReceber.Numero, 
    CReceber.Parcela, 
    CReceber.Cliente, 
    Clientes.Nome as CliforNome, 
    CReceber.Portador, 
    Portadores.Nome as CarteiraNome, 
    CReceber.Vendedor, 
    Vendedores.Nome as VendedorNome, 
    CReceber.Equipe, 
    Equipes.Nome as EquipeNome, 
    CReceber.Especie, 
    Especies.Nome as EspecieNome, 
    CReceber.Natureza, 
    Naturezas.Nome as NaturezaNome, 
    coalesce(CReceber.SeqNota,  ' ') as SeqNota,
    coalesce(MV.Serie,  ' ') as NotaSerie,
    coalesce(MV.Numero,  0) as NotaNumero,
    CReceber.Situacao, 
    case 
      when CReceber.Situacao = 'A' then 'Aberto' 
      when CReceber.Situacao = 'L' then 'Liquidado' 
      else 'A'
   end as SituacaoNome,
    CReceber.Motivo, 
    case 
      when CReceber.Motivo = 'A' then 'Aberto' 
      when CReceber.Motivo = 'P' then 'Pago' 
      when CReceber.Motivo = 'R' then 'Renegociado' 
      when CReceber.Motivo = 'C' then 'Cancelado' 
      when CReceber.Motivo = 'D' then 'Aplicado' 
      else 'Aberto'
   end as MotivoNome,
    CReceber.Posicao, 
    case 
      when CReceber.Posicao = 'P' then 'Cart Própria' 
      when CReceber.Posicao = 'E' then 'Execução' 
      when CReceber.Posicao = 'V' then 'Vinculada' 
      when CReceber.Posicao = 'C' then 'Cobrança' 
      when CReceber.Posicao = 'D' then 'Desconto' 
      else 'Cat Própria'
   end as PosicaoNome,
    CReceber.DattaVenc, 
    coalesce(CReceber.DattaPag, '1900-01-01') as DattaPag,
    CReceber.Valor, 
    coalesce(CReceber.VrPago, 0) as VrPago,
    coalesce(CReceber.VrCancelado, 0) as VrCancelado, 
    coalesce(CReceber.VrDesconto, 0) as VrDesconto,
    coalesce(CReceber.VrAcrescimo, 0) as VrAcrescimo,
    coalesce(CReceber.VrVariacao, 0) as VrVariacao,
    coalesce(CReceber.Comissao, 0) as Comissao,
    CReceber.NumExterno, 
    CReceber.Documento, 
    CReceber.DescIncond, 
    CReceber.TaxaPermanencia, 
    CReceber.DiasPermanencia, 
    CReceber.TaxaAdminist, 
    CReceber.FlagEmitido, 
    CReceber.Tic, 
    CReceber.Bordero, 
    CReceber.Transacao, 
    CReceber.TransacaoReneg, 
    CReceber.Padrao, 
    CReceber.Texto, 
    CReceber.Autorizacao, 
    CReceber.Edicao, 
    CReceber.Operador, 
    CReceber.DattaEmissao, 
    CReceber.FormaReajuste, 
    case 
      when CReceber.FormaReajuste = 'NN' then 'Não Reajustável' 
      when CReceber.FormaReajuste = 'SF' then 'No Faturamento' 
      when CReceber.FormaReajuste = 'SP' then 'No Pagamento' 
      else 'Não Reajustável'
   end as FormaReajusteNome,
    CReceber.Indice, 
    CReceber.VrIndexado, 
    CReceber.DattaProposta, 
    CReceber.VrProposto, 
    CReceber.VrDespesas, 
    coalesce(CReceber.FlagIntegracao, ' ') as FlagIntegracao, 
    coalesce(CReceber.CCusto, (select max(Codigo) from CCustos)) as CCusto, 
    coalesce(CCustos.Nome, ' ') as CCustoNome, 
    CReceber.PercMulta, 
    CReceber.CodigoBarra,
    CReceber.Bandeira  from Filiais, Clientes, Portadores, Vendedores, Equipes, Especies, Naturezas, CCustos, CReceber     left join MV on MV.Seq = CReceber.SeqNota   where CReceber.Filial  = @Filial
    and CReceber.Numero  = @Numero
    and CReceber.Parcela = @Parcela
    and Filiais.Codigo = CReceber.Filial
    and Clientes.Codigo = CReceber.Cliente
    and Portadores.Codigo = CReceber.Portador
    and Vendedores.Codigo = CReceber.Vendedor
    and Equipes.Codigo = CReceber.Equipe
    and Especies.Codigo = CReceber.Especie
    and Naturezas.Codigo = CReceber.Natureza
    and CCustos.Codigo = coalesce(CReceber.CCusto, (select max(Codigo) from CCustos)) ";
                    // Filial and Parcela are trimmed before binding. A null CodFilial or Parcela
                    // therefore throws here, and the general catch rethrows it as a "Falha na
                    // leitura" exception. Numero is bound as a decimal.
                    consulta.Parameters.Add(new SqlParameter("@Filial", local.CodFilial.Trim()));
                    consulta.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                    consulta.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));
                    //Execução
                    resultado = consulta.ExecuteReader();
                    //Leitura
                    local.Numero = -1; // Indicando que não existe. Numero não pode ser nulo pois é chave de índice
                    // Numero was set to -1 just above as a not-found marker. Because of top 1 this
                    // loop runs at most once, and a found row replaces the marker with the stored
                    // Numero, which the check after the loop expects to be zero or more.
                    while (resultado.Read())
                    {
                        local.Seq = resultado["Seq"].ToString();
                        local.CodFilial = resultado["Filial"].ToString();
                        local.FilialNome = resultado["FilialNome"].ToString();
                        local.Numero = decimal.Parse(resultado["Numero"].ToString());
                        local.Parcela = resultado["Parcela"].ToString();
                        local.CodClifor = resultado["Cliente"].ToString();
                        local.CliforNome = resultado["CliforNome"].ToString();
                        local.CodCarteira = resultado["Portador"].ToString();
                        local.CarteiraNome = resultado["CarteiraNome"].ToString();
                        local.CodVendedor = resultado["Vendedor"].ToString();
                        local.VendedorNome = resultado["VendedorNome"].ToString();
                        local.CodEquipe = resultado["Equipe"].ToString();
                        local.EquipeNome = resultado["EquipeNome"].ToString();
                        local.CodEspecie = resultado["Especie"].ToString();
                        local.EspecieNome = resultado["EspecieNome"].ToString();
                        local.CodNatureza = resultado["Natureza"].ToString();
                        local.NaturezaNome = resultado["NaturezaNome"].ToString();
                        // A null SeqNota arrives as a single space because of the coalesce.
                        // Parametrizar trims it to empty and writes null again, so a read followed
                        // by a save keeps the column null.
                        local.SeqMV = resultado["SeqNota"].ToString();
                        local.MVSerie = resultado["NotaSerie"].ToString();
                        // NotaNumero is 0 when no MV row matches, because of the coalesce in the
                        // query.
                        local.MVNumero = decimal.Parse(resultado["NotaNumero"].ToString());
                        local.Situacao = resultado["Situacao"].ToString();
                        local.SituacaoNome = resultado["SituacaoNome"].ToString();
                        local.Motivo = resultado["Motivo"].ToString();
                        local.MotivoNome = resultado["MotivoNome"].ToString();
                        local.Posicao = resultado["Posicao"].ToString();
                        local.PosicaoNome = resultado["PosicaoNome"].ToString();
                        // The stored DattaVenc goes to DataVencOriginal, while the DataVenc the
                        // user edits comes from DattaProposta. Parametrizar maps them back in the
                        // same crossed way.
                        local.DataVencOriginal = DateTime.Parse(resultado["DattaVenc"].ToString());
                        local.DataVenc = DateTime.Parse(resultado["DattaProposta"].ToString());
                        // A null DattaPag reads as the fixed fallback date in the query. When
                        // Situacao is "A", Parametrizar writes the column back as null.
                        local.DataPag = DateTime.Parse(resultado["DattaPag"].ToString());
                        // Same crossing as the dates: the Valor column is the original amount, and
                        // local.Valor is read from VrProposto.
                        local.ValorOriginal = decimal.Parse(resultado["Valor"].ToString());
                        local.Valor = decimal.Parse(resultado["VrProposto"].ToString());
                        local.VrPago = decimal.Parse(resultado["VrPago"].ToString());
                        local.VrCancelado = decimal.Parse(resultado["VrCancelado"].ToString());
                        local.VrDesconto = decimal.Parse(resultado["VrDesconto"].ToString());
                        local.VrAcrescimo = decimal.Parse(resultado["VrAcrescimo"].ToString());
                        local.VrVariacao = decimal.Parse(resultado["VrVariacao"].ToString());
                        local.Comissao = decimal.Parse(resultado["Comissao"].ToString());
                        local.NumExterno = resultado["NumExterno"].ToString();
                        local.Documento = resultado["Documento"].ToString();
                        // Columns with no coalesce, such as this one, the other numeric fields
                        // without one and the dates, are parsed directly. A null gives an empty
                        // string from ToString, Parse throws, and the general catch rethrows it as
                        // "Falha na leitura".
                        local.DescIncondicional = decimal.Parse(resultado["DescIncond"].ToString());
                        local.TaxaPermanencia = decimal.Parse(resultado["TaxaPermanencia"].ToString());
                        local.DiasPermanencia = decimal.Parse(resultado["DiasPermanencia"].ToString());
                        local.TaxaAdminist = decimal.Parse(resultado["TaxaAdminist"].ToString());
                        local.FlagEmitido = resultado["FlagEmitido"].ToString();
                        local.Tic = resultado["Tic"].ToString();
                        local.Bordero = resultado["Bordero"].ToString();
                        local.Transacao = resultado["Transacao"].ToString();
                        local.TransacaoReneg = resultado["TransacaoReneg"].ToString();
                        local.Padrao = resultado["Padrao"].ToString();
                        local.Texto = resultado["Texto"].ToString();
                        local.Autorizacao = resultado["Autorizacao"].ToString();
                        local.FormaReajuste = resultado["FormaReajuste"].ToString();
                        local.FormaReajusteNome = resultado["FormaReajusteNome"].ToString();
                        local.DataEmissao = DateTime.Parse(resultado["DattaEmissao"].ToString());
                        local.Indice = resultado["Indice"].ToString();
                        local.VrIndexado = decimal.Parse(resultado["VrIndexado"].ToString());
                        local.VrDespesas = decimal.Parse(resultado["VrDespesas"].ToString());
                        local.FlagIntegracao = resultado["FlagIntegracao"].ToString();
                        // When the stored CCusto is null this holds the highest CCustos code. A
                        // later save through Alterar writes that code into the row.
                        local.CodCCusto = resultado["CCusto"].ToString();
                        local.CCustoNome = resultado["CCustoNome"].ToString();
                        local.PercMulta = decimal.Parse(resultado["PercMulta"].ToString());
                        local.CodigoBarra = resultado["CodigoBarra"].ToString();
                        // Bandeira is read here, but Parametrizar always binds it as an empty
                        // string.
                        local.Bandeira = resultado["Bandeira"].ToString();
                    }
                    if (local.Numero < 0)
                    {
                        // Reached only when the loop did not run, so the -1 marker is still in
                        // place.
                        Retorno = "Não Existe"; // Numero não existe
                    }
                }
                catch (SqlException erro)
                {
                    Retorno = "Falha";
                    // The message carries the SQL Server error number. The class name is written
                    // as a literal because Ler is static and cannot read the instance field
                    // estaTela.
                    throw new Exception("CReceberDAL\n Ler \n Falha na query. \n\n" +
                                        erro.Number.ToString() + " " + erro.Message);
                }
                catch (Exception erro)
                {
                    Retorno = "Falha";
                    // Catches every other failure, including the parse errors from the field
                    // copies above.
                    throw new Exception("CReceberDAL\n Ler \n Falha na leitura. \n\n" +
                                         erro.Message);
                }
                finally
                {
                    // Runs on success and on failure. The reader is closed before the connection,
                    // and the using block disposes the connection again afterwards.
                    if (resultado != null) { resultado.Close(); }
                    if (conexao != null) { conexao.Close(); }
                }
                // Reached only without an exception, holding "" for a found row or "Não Existe"
                // otherwise.
                return Retorno;
            }
        }//-------------------------------------------------

        /// <summary>
        /// Ver os principais elementos, por condição fixa e retorna
        /// </summary>
        public static string Ver(string filial, decimal numero, string parcela)
        {
            // A throwaway Financeiro carries only the three key fields. The loaded data is
            // dropped, and only the status reaches the caller: "" when the row exists and "Não
            // Existe" when it does not. Incluir, Alterar and Excluir use it this way.
            Modelo.Cadastro.Financeiro local = new Modelo.Cadastro.Financeiro();
            local.CodFilial = filial;
            local.Numero = numero;
            local.Parcela = parcela;
            return Ler(local);
        }

        // --------------------------------------------------
        // Ler seq
        public static string VerSeq(string seq)
        {
            // Ler filters by Filial, Numero and Parcela, so these are first read from the row with this Seq.
            Modelo.Cadastro.Financeiro local = new Modelo.Cadastro.Financeiro();
            // Ler overwrites this Seq with the value from the row it finds.
            local.Seq = seq;
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand consulta = conexao.CreateCommand())
            {
                // This key lookup uses its own connection, which the using blocks close before Ler
                // opens another one.
                consulta.CommandText = @" select Filial, Numero, Parcela from CReceber where Seq = @Seq ";
                consulta.Parameters.Add(new SqlParameter("@Seq", seq));
                conexao.Open();
                using (SqlDataReader resultado = consulta.ExecuteReader())
                {
                    // An unknown Seq returns "Não Existe" directly, the same text Ler uses, so
                    // callers can handle both cases alike.
                    if (!resultado.Read()) { return "Não Existe"; }
                    local.CodFilial = resultado["Filial"].ToString();
                    local.Numero = decimal.Parse(resultado["Numero"].ToString());
                    local.Parcela = resultado["Parcela"].ToString();
                }
            }
            // Ler applies its own inner joins, so a Seq whose row lacks a lookup entry also ends
            // as "Não Existe".
            return Ler(local);
        }

        //realiza a inclusão de um registro
        public string Incluir(Modelo.Cadastro.Financeiro local)
        {
            // Atributo de retorno
            string Retorno = Consistir(local);
            // Any validation text stops the insert before the database is touched. The next check
            // treats an empty result from Ver, meaning the key was found, as a duplicate and
            // returns "Já existe.".
            if (!Retorno.Equals("")) { return Retorno; }
            // Veriica se já existe
            if (Ver(local.CodFilial, local.Numero, local.Parcela).Equals("")) { return "Já existe."; }
            // Definição da transação
            System.Transactions.TransactionOptions Opcoes = new System.Transactions.TransactionOptions()
            { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60)};
            
            // Uses ReadCommitted with a 60-second timeout. If the scope is disposed without
            // reaching Complete, as when an exception is thrown below, work done on connections
            // enlisted in it is rolled back and its locks are released.
            using (System.Transactions.TransactionScope Transacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, Opcoes))
            {
                // The connection is opened inside the scope. With SqlClient's default enlistment,
                // the Seq read and the insert share the scope's transaction.
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        //Abre o resultado para poder usar
                        SqlDataReader resultado = null;
                        try
                        {
                            //Pré-leitura para obter o próximo número de chave
                            string proximo = "";
                            // This finds the highest Seq below '0z'. Values at or above '0z' are
                            // left out of the count, so the next key is derived only from keys
                            // that sort lower. The updlock and holdlock hints make a second insert
                            // wait until this transaction ends, so two cannot read the same maximum.
                            comando.CommandText = @"
 select coalesce(MAX(Seq), '000000000001') as Seq from CReceber with (updlock, holdlock) where CReceber.Seq < '0z' ";
                            //Execução
                            comando.Connection.Open();
                            // An aggregate always returns one row, so the loop reads exactly once.
                            // With no keys below '0z', the coalesce returns '000000000001'.
                            resultado = comando.ExecuteReader();
                            while (resultado.Read())
                            {
                                proximo = resultado["Seq"].ToString();
                            }
                            // The reader must be closed before the insert runs on the same
                            // connection. A SqlConnection allows one open reader at a time unless
                            // multiple active result sets are enabled.
                            resultado.Close();
                            if (proximo.Equals("")) { proximo = "000000000001"; }
                            // The maximum found is passed to Servico.Util.Aproximar, and its
                            // result becomes the new row's Seq. The failure message below also
                            // reports this Seq.
                            proximo = Servico.Util.Aproximar(proximo);
                            local.Seq = proximo;
                            // Valores originais
                            local.ValorOriginal = local.Valor;
                            // Copying Valor and DataVenc into the original fields makes the Valor
                            // and DattaVenc columns equal VrProposto and DattaProposta at insert.
                            // Alterar never updates Valor or DattaVenc, so these originals stay as
                            // inserted while the proposed values can change later.
                            local.DataVencOriginal = local.DataVenc;
                            //Comando
                            comando.CommandText = @"
 insert into CReceber (
  Seq,
  Empresa,
  Filial,
  Numero,
  Parcela,
  Cliente,
  Portador,
  Vendedor,
  Equipe,
  Especie,
  Natureza,
  SeqNota,
  Situacao, 
  Motivo, 
  Posicao,
  DattaVenc,
  DattaPag,
  Valor,
  VrPago,
  VrCancelado, 
  VrDesconto, 
  VrAcrescimo,
  VrVariacao,
  Comissao,
  NumExterno,
  Documento,
  DescIncond,
  TaxaPermanencia,
  DiasPermanencia,
  TaxaAdminist,
  FlagEmitido,
  Tic,
  Bordero,
  Transacao,
  TransacaoReneg,
  Padrao,
  Texto,
  Autorizacao,
  Edicao,
  Operador,
  DattaEmissao,
  FormaReajuste,
  Indice,
  VrIndexado,
  DattaProposta,
  VrProposto,
  VrDespesas,
  FlagIntegracao,
  CCusto,
  PercMulta, 
  CodigoBarra," + " Bandeira " + @")
 Values (
  @Seq,
  '001',
  @Filial, 
  @Numero, 
  @Parcela, 
  @Cliente, 
  @Portador, 
  @Vendedor, 
  @Equipe, 
  @Especie, 
  @Natureza, 
  @SeqNota,
  @Situacao, 
  @Motivo, 
  @Posicao, 
  @DattaVenc, 
  @DattaPag,
  @Valor, 
  @VrPago,
  @VrCancelado, 
  @VrDesconto, 
  @VrAcrescimo,
  @VrVariacao, 
  @Comissao,
  @NumExterno, 
  @Documento, 
  @DescIncond, 
  @TaxaPermanencia, 
  @DiasPermanencia, 
  @TaxaAdminist,
  @FlagEmitido, 
  @Tic, 
  @Bordero, 
  @Transacao, 
  @TransacaoReneg, 
  @Padrao, 
  @Texto, 
  @Autorizacao,
  @Edicao, @Operador,
  @DattaEmissao, 
  @FormaReajuste, 
  @Indice, 
  @VrIndexado, 
  @DattaProposta, 
  @VrProposto, 
  @VrDespesas,
  @FlagIntegracao,
  @CCusto,
  @PercMulta, 
  @CodigoBarra, " + @"
  @Bandeira " + " ) ";
                            // Parametrizar binds every column except Edicao and Operador, which
                            // are added next. Before binding, it replaces CodEquipe with the
                            // vendor's team. Empresa is fixed to '001' in the insert text.
                            Parametrizar(comando, local);
                            // Edicao is a 16-character stamp of the current local time. It has a
                            // four-digit year, then two digits each for month, day, hour, minute,
                            // second and hundredths of a second.
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Concatenating with "" turns CodOperador into a string, and a null
                            // operator code into an empty string.
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            //Execução
                            comando.ExecuteNonQuery();
                            //Log
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CReceber", local.Numero.ToString(), "INCL", local.Numero.ToString());
                            //Fim
                            Transacao.Complete();
                        }
                        catch (Exception erro)
                        {
                            Retorno = "Falha";
                            // The message shows local.Seq. If the failure came before the new Seq
                            // was assigned, this is the value the caller passed in.
                            throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. Seq: " +
                                                local.Seq + "\n Mensagem: " + erro.Message);
                        }

                        // Success returns an empty string, the same convention used by Consistir
                        // and Ver.
                        return "";
                    }
                }
            }
        }//---------------------------------------------

        //realiza a alteração de um registro
        public string Alterar(Modelo.Cadastro.Financeiro local)
        {
            // Atributo de retorno
            string Retorno = Consistir(local);
            // As in Incluir, validation messages stop the change. The next check requires Ver to
            // find the key, otherwise "Não existe." is returned. The update itself matches
            // local.Seq, not the key checked, so the caller must supply the Seq of that key, for
            // example one loaded by Ler.
            if (!Retorno.Equals("")) { return Retorno; }
            // Veriica se existe
            if (!Ver(local.CodFilial, local.Numero, local.Parcela).Equals("")) { return "Não existe."; }
            // Definição da transação
            System.Transactions.TransactionOptions Opcoes = new System.Transactions.TransactionOptions()
            { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };

            // Uses the same scope options as Incluir. Returning early from inside the scope, as
            // when the cash entry fails, skips Complete, so enlisted work is rolled back.
            using (System.Transactions.TransactionScope Transacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, Opcoes))
            // Conexão
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
               {
                    // Caso seja o recebimento, registrar no Caixa
                    if(local.Operacao.Equals("REC") || local.Operacao.Equals("EST"))
                    {
                        // For "REC" and "EST" a cash entry is built and saved before the CReceber
                        // update. Any other Operacao value is a plain edit.
                        Modelo.Cadastro.CaixaLancamento caixa = new Modelo.Cadastro.CaixaLancamento();
                        // em caso de pagamento
                        if (local.Operacao.Equals("REC"))
                        {
                            // A receipt is a deposit dated with the payment date for the amount
                            // paid. The instalment becomes liquidated ("L") and paid ("P").
                            caixa.Fato = "DEP";
                            caixa.Data = local.DataPag;
                            caixa.CodConta = local.CodCaixa;
                            caixa.Valor = local.VrPago;
                            caixa.SeqCReceber = local.Seq;
                            // Example: Filial "01", Numero 123 and Parcela "A" give "Recebimento
                            // 01/123/A". Filial and Numero are trimmed, but Parcela is used as it
                            // stands.
                            caixa.Historico = "Recebimento " + local.CodFilial.Trim() + "/" + local.Numero.ToString().Trim() + "/" + local.Parcela;
                            // Liquidando o registro
                            local.Situacao = "L";
                            local.Motivo = "P";
                        }
                        else
                        {
                            // A reversal is a withdrawal dated now, posted to the same account
                            // field.
                            caixa.Fato = "SAQ";
                            caixa.Data = DateTime.Now;
                            caixa.CodConta = local.CodCaixa;
                            // Reads VrPago before the lines below set it to zero. Moving the reset
                            // above this line would post a withdrawal of zero.
                            caixa.Valor = local.VrPago;
                            caixa.Historico = "Estorno de Recebimento " + local.CodFilial.Trim() + "/" + local.Numero.ToString().Trim() + "/" + local.Parcela;                            
                            caixa.SeqCReceber = local.Seq;
                            // Voltando o registro
                            local.Situacao = "A";
                            // Reopens the instalment. Because Situacao is now "A", Parametrizar
                            // writes DattaPag as null, and the paid, surcharge and discount
                            // amounts are cleared to zero.
                            local.Motivo = "A";
                            local.VrPago = 0;
                            local.VrAcrescimo = 0;
                            local.VrDesconto = 0;
                        }
                        //--------------------------------------------------------------------------
                        CaixaLancamentoDAL objeto = new CaixaLancamentoDAL();
                        // CaixaLancamentoDAL.Incluir follows the same empty-string convention. Its
                        // message is returned as it is, and the CReceber update is not run.
                        Retorno = objeto.Incluir(caixa);
                        if (!Retorno.Equals("")) { return Retorno; }
                    }
                    else // Padrão
                    {
                        // This becomes the operation code in the log entry. Receipts and reversals
                        // are logged as "REC" and "EST".
                        local.Operacao = "ALTE";
                    }
                    //Comando
                    comando.CommandText = @"
 update CReceber set 
  Portador = @Portador, 
  Vendedor = @Vendedor, 
  Equipe = @Equipe, 
  Especie = @Especie, 
  Natureza = @Natureza, 
  SeqNota = @SeqNota,
  Situacao = @Situacao, 
  Motivo = @Motivo, 
  Posicao = @Posicao,
  DattaPag = @DattaPag,
  VrPago = @VrPago,
  VrCancelado = @VrCancelado, 
  VrDesconto = @VrDesconto, 
  VrAcrescimo = @VrAcrescimo,
  VrVariacao = @VrVariacao, 
  Comissao = @Comissao,
  NumExterno = @NumExterno, 
  Documento = @Documento, 
  DescIncond = @DescIncond, 
  TaxaPermanencia = @TaxaPermanencia, 
  DiasPermanencia = @DiasPermanencia, 
  TaxaAdminist = @TaxaAdminist,
  FlagEmitido = @FlagEmitido, 
  Tic = @Tic, 
  Bordero = @Bordero, 
  Transacao = @Transacao, 
  TransacaoReneg = @TransacaoReneg, 
  Padrao = @Padrao, 
  Texto = @Texto, 
  DattaEmissao = @DattaEmissao, 
  FormaReajuste = @FormaReajuste, 
  Indice = @Indice, 
  VrIndexado = @VrIndexado, 
  DattaProposta = @DattaProposta, 
  VrProposto = @VrProposto, 
  VrDespesas = @VrDespesas,
  CCusto = @CCusto, 
  PercMulta = @PercMulta, 
  CodigoBarra = @CodigoBarra,
  Edicao = @Edicao,
  Operador = @Operador
 where Seq = @Seq ";
                    // Parametrizar also binds parameters that this update does not name, such as
                    // Filial, Numero, Parcela, Cliente, Valor, DattaVenc, Autorizacao,
                    // FlagIntegracao and Bandeira. Those columns keep their values, so the key,
                    // original amount and original due date are unchanged by edits.
                    Parametrizar(comando, local);
                    // Edicao and Operador are refreshed on every change, in the same format as
                    // Incluir.
                    comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                    comando.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                    //Execução
                    comando.ExecuteNonQuery();
                    //Log
                    LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CReceber", local.Seq, local.Operacao, local.Seq);
                    //Fim
                    Transacao.Complete();
                }
                catch (Exception erro)
                {
                    Retorno = "Falha";
                    // The message contains the inner error text. Any work enlisted in the scope is
                    // rolled back because Complete was not reached.
                    throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + erro.Message);
                }
                // Reached after a successful update. Retorno still holds the empty result of
                // Consistir, or of the cash entry for "REC" and "EST".
                return Retorno;
            }
        }//-------------------------------------------------------------------
        
        //realiza a exclusão de um registro
        public string Excluir(Modelo.Cadastro.Financeiro local)
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!Ver(local.CodFilial, local.Numero, local.Parcela).Equals("")) { return "Não existe."; }
            // Definição da transação
            System.Transactions.TransactionOptions Opcoes = new System.Transactions.TransactionOptions()
            { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(60) };
            //Abre a transação
            using (System.Transactions.TransactionScope Transacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, Opcoes))
            // Conexão
            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                // Excluir runs no Consistir and only requires Ver to find Filial, Numero and
                // Parcela. The delete matches local.Seq alone, so the caller must pass the Seq
                // belonging to that key.
                conexao.Open();
                try
                {
                    //Comando
                    comando.CommandText = @"
 delete from CReceber where Seq = @Seq ";
                    // Only the row with this Seq is removed. The log entry then records the Seq
                    // under the code "EXCL".
                    comando.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    //Execução
                    comando.ExecuteNonQuery();
                    //Log
                    LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "CReceber", local.Seq, "EXCL", local.Seq);
                    //Fim
                    Transacao.Complete();
                }
                catch (Exception erro)
                {
                    Retorno = "Falha";
                    // The exception keeps the inner message, and the scope is rolled back because
                    // Complete was not reached.
                    throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + erro.Message);
                }
                // An empty result means the row was deleted and the log entry was written.
                return Retorno;
            }
        }//-------------------------------------

        // Consiste o registro no momento que o usuário digita
        public string Consistir(Modelo.Cadastro.Financeiro local)
        {
            // Atributo de retorno
            string Retorno = "";
            // Every validator runs even after one fails, and their messages are joined with no
            // separator beyond their own text, so all problems are reported at once. Example:
            // filial "99" not found plus a failing Parcela give "Filial inválida. 99Parcela
            // inválida. ". An empty result means every check passed.
            Retorno += ConsistirFilial(local.CodFilial);
            // Numeric and date fields are passed as their ToString text, so the validators see the
            // current culture's formatting.
            Retorno += ConsistirNumero(local.Numero.ToString());
            Retorno += ConsistirParcela(local.Parcela);
            // DataVenc and Valor are the editable due date and amount, which Parametrizar writes
            // to DattaProposta and VrProposto.
            Retorno += ConsistirDataVenc(local.DataVenc.ToString());
            Retorno += ConsistirValor(local.Valor.ToString());
            // CodEquipe has no check here. Parametrizar replaces it with the vendor's team before
            // writing.
            Retorno += ConsistirClifor(local.CodClifor);
            Retorno += ConsistirCarteira(local.CodCarteira);
            Retorno += ConsistirNatureza(local.CodNatureza);
            Retorno += ConsistirVendedor(local.CodVendedor);
            Retorno += ConsistirEspecie(local.CodEspecie);
            Retorno += ConsistirCCusto(local.CodCCusto);
            Retorno += ConsistirPosicao(local.Posicao);
            Retorno += ConsistirTaxaPermanencia(local.TaxaPermanencia.ToString());
            Retorno += ConsistirDiasPermanencia(local.DiasPermanencia.ToString());
            Retorno += ConsistirTaxaAdministrativa(local.TaxaAdminist.ToString());
            Retorno += ConsistirDescontoIncond(local.DescIncondicional.ToString());
            Retorno += ConsistirVarFinanceira(local.VrVariacao.ToString());
            Retorno += ConsistirComissao(local.Comissao.ToString());
            Retorno += ConsistirMultaAtraso(local.PercMulta.ToString());
            // A blank emission date is accepted by ConsistirDataEmissao without checking a date.
            Retorno += ConsistirDataEmissao(local.DataEmissao.ToString());
            Retorno += ConsistirDocumento(local.Documento);
            Retorno += ConsistirTexto(local.Texto);
            Retorno += ConsistirCodigoBarra(local.CodigoBarra);                
            // The caller treats any non-empty result as a refusal and shows it as it is.
            return Retorno;
        }//------------------------------------------

        // Metodos de consistencia
        public string ConsistirFilial(string x) 
        {                        
            string Retorno = "";
            // Relies on FilialDAL.Ler returning an empty string when the code is found. Any other
            // result is replaced by this message with the code appended. The lookup validators
            // below follow the same pattern.
            if (!FilialDAL.Ler(x).Equals("")) { Retorno = "Filial inválida. " + x; }
            return Retorno;
        }//------------------------------------------


        /// <summary>
        /// The helper's own message is thrown away. Only whether it is empty matters, and a fixed
        /// message takes its place. Every Servico.Util check in this class works this way.
        /// </summary>
        public string ConsistirNumero(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals("")) Retorno = "Número inválido. ";
            return Retorno;
        }

        /// <summary>
        /// Parcela is checked with ConsistirAlfaBranco and the limit 3.
        /// </summary>
        public string ConsistirParcela(string x)
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) Retorno = "Parcela inválida. ";
            return Retorno;
        }

        public string ConsistirDataVenc(string x)
        {
            string Retorno = ""; 
            // The due date is checked with the arguments 7200 and 7200. The emission date check
            // further down passes different ones.
            if (!Servico.Util.ConsistirData(x, 7200, 7200).Equals("")) Retorno = "Data de vencimento inválida. ";
            return Retorno;
        }

        public string ConsistirValor(string x) 
        {
            string Retorno = ""; 
            // Unlike the other numeric checks, the third argument here is 0.01 rather than 0.
            if (!Servico.Util.ConsistirNum(x, 2, (decimal)0.01, 999999999).Equals("")) Retorno = "Valor inválido. ";
            return Retorno;
        }


        public string ConsistirClifor(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!CliforDAL.Consistir(x).Equals("")) { Retorno = "Clifor inválido. " + x; }
            return Retorno;
        }


        public string ConsistirCarteira(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!CarteiraDAL.Consistir(x).Equals("")) { Retorno = "Carteira inválida. " + x; }
            return Retorno;
        }

        public string ConsistirNatureza(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!NaturezaDAL.Consistir(x).Equals("")) { Retorno = "Natureza inválida. " + x; }
            return Retorno;
        }

        public string ConsistirVendedor(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!VendedorDAL.Ver(x).Equals("")) { Retorno = "Vendedor inválido. " + x; }
            return Retorno;
        }

        public string ConsistirEspecie(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!EspecieDAL.Consistir(x).Equals("")) { Retorno = "Espécie inválida. " + x; }
            return Retorno;            
        }

        public string ConsistirCCusto(string x) 
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!CCustoDAL.Ler(x).Equals("")) { Retorno = "C de Custo inválido. " + x; }
            return Retorno;
        }
        
        public string ConsistirPosicao(string x)
        {
            string Retorno = "";
            // The allowed list D|E|V|C|P is the set of Posicao codes that Ler's query turns into
            // names.
            if (!Servico.Util.ConsistirFaixa(x, "D|E|V|C|P").Equals("")) Retorno = "Posição inválida.  " + x;
            return Retorno;
        }

        public string ConsistirTaxaPermanencia(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) Retorno = "Taxa de permanência inválida. ";
            return Retorno;
        }

        public string ConsistirDiasPermanencia(string x) 
        {
            string Retorno = ""; 
            // Days of permanence are checked as a whole number: the second argument is 0 here,
            // while the money and rate checks pass 2.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999).Equals("")) Retorno = "Dias de permanência inválida. ";
            return Retorno;
        }

        public string ConsistirTaxaAdministrativa(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) Retorno = "Taxa administrativa inválida. ";
            return Retorno;
        }

        public string ConsistirDescontoIncond(string x) 
        {
            string Retorno = ""; 
            // The discount check passes 100 as its last argument, the smallest among the numeric
            // checks.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 100).Equals("")) Retorno = "Desconto incondicional inválid0. ";
            return Retorno;
        }

        public string ConsistirVarFinanceira(string x) 
        {
            string Retorno = ""; 
            // Checks the VrVariacao value passed in by Consistir, with the same arguments as the
            // permanence rate.
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) Retorno = "Taxa de permanência inválida. ";
            return Retorno;
        }

        public string ConsistirMultaAtraso(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999).Equals("")) Retorno = "Multa por atraso inválida. ";
            return Retorno;
        }

        public string ConsistirTexto(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) Retorno = "Texto inválido. ";
            return Retorno;
        }

        public string ConsistirDataEmissao(string x) 
        {
            string Retorno = ""; 
            if (!x.Trim().Equals(""))
            {
                // A blank value passes without calling ConsistirData. Otherwise the arguments
                // 72000 and 1 are used.
                if (!Servico.Util.ConsistirData(x, 72000, 1).Equals("")) Retorno = "Data de emissão inválida. ";
            }
            return Retorno;
        }

        public string ConsistirDocumento(string x) 
        {
            string Retorno = ""; 
            // Documento is limited with 18, the same figure used for Bordero.
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) Retorno = "Documento inválido. ";
            return Retorno;
        }

        public string ConsistirTic(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 2).Equals("")) Retorno = "Tic inválido. ";
            return Retorno;
        }

        public string ConsistirTicInterno(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 6).Equals("")) Retorno = "Tic interno inválido. ";
            return Retorno;
        }

        public string ConsistirTransacao(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) Retorno = "Transação inválido. ";
            return Retorno;
        }

        public string ConsistirPadrao(string x)
        {
            string Retorno = "";
            // Padrao must be one of X or Y in the pipe-separated list given to ConsistirFaixa.
            if (!Servico.Util.ConsistirFaixa(x, "X|Y").Equals("")) Retorno = "Padrão inválido.  " + x;
            return Retorno;
        }

        public string ConsistirComissao(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirNum(x, 2, 0, 9999999).Equals("")) Retorno = "Valor da comissão inválido. ";
            return Retorno;
        }

        public string ConsistirBordero(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 18).Equals("")) Retorno = "Borderô inválido. ";
            return Retorno;
        }

        public string ConsistirSeqMV(string x) 
        {
            string Retorno = "";
            // A blank value passes. This matches Parametrizar, which writes a blank SeqMV as a
            // null SeqNota.
            if (!x.Trim().Equals(""))
            {
                if (!Servico.Util.ConsistirAlfaBranco(x, 12).Equals("")) Retorno = "Seq da movomentação inválido. ";
            }
            return Retorno;
        }

        public string ConsistirCodigoBarra(string x) 
        {
            string Retorno = ""; 
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) Retorno = "Código de barra inválido. ";
            return Retorno;
        }

        public string ConsistirCaixa(string x)
        {
            // Atributo de retorno
            string Retorno = "";
            // Verifica se Existe
            if (!CaixaDAL.Ler(x).Equals("")) { Retorno = "Caixa inválido. " + x; }
            return Retorno;
        }//------------------------------

        public string GetQuery() 
        {
            // Lists Codigo and Nome of every CaixaContas row, with no filter or ordering.
            return @" select Codigo, Nome from CaixaContas ";
        }//------------------------------

        public int GetLargura()
        {
            // A fixed width value returned to callers.
            return 230;
        }//------------------------------

        public int GetAltura()
        {
            // A fixed height value returned to callers.
            return 300;
        }//------------------------------

        public string GetTelaPermissao()
        {
            // A fixed permission name returned to callers.
            return "fmCReceber";
        }//------------------------------

        public string GetNome()
        {
            // The display title for this data, "Contas a Receber".
            return "Contas a Receber";
        }//------------------------------

        // Tarefas do método Alterar e Incluir
        private void Parametrizar(SqlCommand comando, Modelo.Cadastro.Financeiro local)
        {
            // Obtem o codigo da Equipe
            Modelo.Cadastro.Vendedor localVendedor = new Modelo.Cadastro.Vendedor();
            // Runs before any parameter is bound. It loads the vendor through VendedorDAL.Ler and
            // copies the CodEquipe held by that object into local, so the Equipe written follows
            // the vendor and the caller's record is changed. Every string field below is trimmed,
            // so each must be non-null or the call throws inside the caller's try.
            localVendedor.Codigo = local.CodVendedor;
            VendedorDAL.Ler(localVendedor);
            local.CodEquipe = localVendedor.CodEquipe;

            // Parametrização do SQL
                comando.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                // Both Incluir and Alterar add Edicao and Operador themselves after this method
                // returns.
                comando.Parameters.Add(new SqlParameter("@Filial", local.CodFilial.Trim()));
                comando.Parameters.Add(new SqlParameter("@Numero", local.Numero));
                comando.Parameters.Add(new SqlParameter("@Parcela", local.Parcela.Trim()));
                comando.Parameters.Add(new SqlParameter("@Cliente", local.CodClifor.Trim()));
                comando.Parameters.Add(new SqlParameter("@Portador", local.CodCarteira.Trim()));
                comando.Parameters.Add(new SqlParameter("@Vendedor", local.CodVendedor.Trim()));
                comando.Parameters.Add(new SqlParameter("@Equipe", local.CodEquipe.Trim()));
                comando.Parameters.Add(new SqlParameter("@Especie", local.CodEspecie.Trim()));
                comando.Parameters.Add(new SqlParameter("@Natureza", local.CodNatureza.Trim()));
                comando.Parameters.Add(new SqlParameter("@Situacao", local.Situacao.Trim()));
                comando.Parameters.Add(new SqlParameter("@Motivo", local.Motivo.Trim()));
                comando.Parameters.Add(new SqlParameter("@Posicao", local.Posicao.Trim()));
                // @DattaVenc and @Valor take the original fields, while @DattaProposta and
                // @VrProposto take the editable ones. This mirrors how Ler reads them, so a read
                // followed by a save keeps each value in its own column.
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
                comando.Parameters.Add(new SqlParameter("@DattaEmissao", local.DataEmissao));
                comando.Parameters.Add(new SqlParameter("@FormaReajuste", local.FormaReajuste.Trim()));
                comando.Parameters.Add(new SqlParameter("@Indice", local.Indice.Trim()));
                comando.Parameters.Add(new SqlParameter("@VrIndexado", local.VrIndexado));
                comando.Parameters.Add(new SqlParameter("@DattaProposta", local.DataVenc));
                comando.Parameters.Add(new SqlParameter("@VrProposto", local.Valor));
                comando.Parameters.Add(new SqlParameter("@VrDespesas", local.VrDespesas));
                comando.Parameters.Add(new SqlParameter("@CCusto", local.CodCCusto.Trim()));
                comando.Parameters.Add(new SqlParameter("@FlagIntegracao", local.FlagIntegracao.Trim()));
                comando.Parameters.Add(new SqlParameter("@PercMulta", local.PercMulta));
                comando.Parameters.Add(new SqlParameter("@CodigoBarra", local.CodigoBarra.Trim()));
                // Bandeira is always written as an empty string on insert.
                comando.Parameters.Add(new SqlParameter("@Bandeira", ""));
                // Only Situacao "A" writes DattaPag as null. Any other code writes DataPag, which
                // after Ler on an unpaid row still holds the query's fallback date.
                if (local.Situacao.Trim().Equals("A"))
                {
                    comando.Parameters.Add(new SqlParameter("@DattaPag", System.DBNull.Value));
                }
                else 
                {
                    comando.Parameters.Add(new SqlParameter("@DattaPag", local.DataPag));
                }
                // A blank or single-space SeqMV becomes a null SeqNota. Otherwise the trimmed
                // value links the row to MV.
                if (local.SeqMV.Trim().Equals("")) 
                {
                    comando.Parameters.Add(new SqlParameter("@SeqNota", System.DBNull.Value));
                }
                else
                {
                    comando.Parameters.Add(new SqlParameter("@SeqNota", local.SeqMV.Trim()));
                }
                
        }//--------------------------------------------------

    }
}
