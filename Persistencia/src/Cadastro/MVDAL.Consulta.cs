/*
 * Builds the column list for reading MV rows and works out the next document number for an MV
 * record. GetQuery returns SQL text that starts at the first column and ends at "from MV". It has
 * no SELECT keyword and no WHERE clause, so callers must put "select" in front and may add their
 * own filters after it. Its CASE expressions turn the short codes into display names and pick a
 * fallback value for unknown codes. ProximoNumero runs a locking MAX query inside a
 * TransactionScope and writes the result back into the MV object it is given.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    #region MVDAL

    public partial class MVDAL
    {

        public static string GetQuery()
        {
            // Each fragment ends in trailing spaces, so the pieces join without merging words.
            // Only the last column, ComissaoBase, has no comma, because the FROM clause comes
            // right after it.
            string _textox = "";

            _textox += "  Seq,   ";
            _textox += "  Empresa,   ";
            _textox += "  Fato,   ";
            // Maps the two-letter Fato code to a name. Any code not listed here, including null,
            // gives an empty string.
            _textox += "  case   ";
            _textox += "    when Fato = 'SC' then 'Saída Cliente'   ";
            _textox += "    when Fato = 'SF' then 'Saída Fornecedor'   ";
            _textox += "    when Fato = 'SI' then 'Saída Interna'   ";
            _textox += "    when Fato = 'ST' then 'Saída Transferência'   ";
            _textox += "    when Fato = 'EC' then 'Entrada Cliente'   ";
            _textox += "    when Fato = 'EF' then 'Entrada Fornecedor'   ";
            _textox += "    when Fato = 'EI' then 'Entrada Interna'   ";
            _textox += "    when Fato = 'ET' then 'Entrada Transferência'   ";
            _textox += "    else ''   ";
            _textox += "  end as FatoNome,   ";
            // FatoES groups the eight known codes into exits (S) and entries (E). An unknown or
            // null Fato falls to the else branch and also counts as 'S'.
            _textox += "  case   ";
            _textox += "    when Fato = 'SC' or Fato = 'SF' or Fato = 'SI' or Fato = 'ST' then 'S'   ";
            _textox += "    when Fato = 'EC' or Fato = 'EF' or Fato = 'EI' or Fato = 'ET' then 'E'   ";
            _textox += "    else 'S'   ";
            _textox += "  end as FatoES,   ";
            _textox += "  Filial,   ";
            _textox += "  Serie,   ";
            _textox += "  Numero,   ";
            _textox += "  FormaNegociacao,   ";
            _textox += "  DattaEmissao,   ";
            _textox += "  DattaSaida,   ";
            // A null date comes back as 1900-01-01, so readers of this query never get DBNull in
            // these two columns.
            _textox += "  coalesce (DattaChegada, '1900-01-01') as DattaChegada, ";
            _textox += "  coalesce (DattaDigitacao, '1900-01-01') as DattaDigitacao, ";
            _textox += "  Estatus,   ";
            // Only 'C' reads as Cancelada. Every other value, including null, is shown as Normal.
            _textox += "  case   ";
            _textox += "    when Estatus = 'N' then 'Normal'   ";
            _textox += "    when Estatus = 'C' then 'Cancelada'   ";
            _textox += "    else 'Normal'   ";
            _textox += "  end as EstatusNome,   ";
            // These coalesce calls turn null text columns into empty strings, so the reader gets a
            // string and not DBNull.
            _textox += "  coalesce (CPG, '') as CPG,   ";
            _textox += "  Texto,   ";
            _textox += "  Valor,   ";
            _textox += "  VrMercadoria,   ";
            _textox += "  VrServico,   ";
            _textox += "  CFOP,   ";
            _textox += "  CFOPDescricao,   ";
            _textox += "  Destinacao,   ";
            // An unknown or null Destinacao is shown as Revenda, not as an empty string.
            _textox += "  case   ";
            _textox += "    when Destinacao = 'C' then 'Consumo'   ";
            _textox += "    when Destinacao = 'R' then 'Revenda'   ";
            _textox += "    when Destinacao = 'I' then 'Industrialização'   ";
            _textox += "    when Destinacao = 'A' then 'Ativo'   ";
            _textox += "    else 'Revenda'   ";
            _textox += "  end as DestinacaoNome,   ";
            _textox += "  TipoNota,   ";
            _textox += "  case   ";
            _textox += "    when TipoNota = 'N' then 'Normal'          ";
            _textox += "    when TipoNota = 'R' then 'Remessa'   ";
            _textox += "    when TipoNota = 'S' then 'Simbólica'   ";
            _textox += "    else 'Normal'   ";
            _textox += "  end as TipoNotaNome,   ";
            _textox += "  LocalFat,   ";
            _textox += "  CiFob,   ";
            // Any CiFob value other than 'C' is shown as FOB.
            _textox += "  case   ";
            _textox += "    when CiFob = 'C' then 'CIF'   ";
            _textox += "    when CiFob = 'F' then 'FOB'   ";
            _textox += "    else 'FOB'   ";
            _textox += "  end as CiFobNome,   ";
            _textox += "  ComissaoVr,   ";
            _textox += "  ComissaoPerc,   ";
            _textox += "  FlagEmissao,   ";
            // Any value other than 'T' is shown as Própria. ProximoNumero numbers only rows whose
            // stored FlagEmissao is exactly 'P'.
            _textox += "  case   ";
            _textox += "    when FlagEmissao = 'P' then 'Própria'   ";
            _textox += "    when FlagEmissao = 'T' then 'Terceiros'   ";
            _textox += "    else 'Própria'   ";
            _textox += "  end as FlagEmissaoNome,   ";
            _textox += "  DescontoValor,   ";
            _textox += "  DescontoPerc,   ";
            _textox += "  DescontoCalc,   ";
            _textox += "  Deducoes,   ";
            _textox += "  DespesaDentro,   ";
            _textox += "  DespesaFora,   ";
            _textox += "  Razao,   ";
            _textox += "  RazaoPositiva,   ";
            _textox += "  RazaoNegativa,   ";
            _textox += "  Tic,   ";
            _textox += "  Padrao,   ";
            _textox += "  Transacao,   ";
            _textox += "  Natureza,   ";
            _textox += "  TextoObserv,   ";
            _textox += "  TextoFiscal,   ";
            _textox += "  coalesce (ECF, '') as ECF,   ";
            _textox += "  Edicao,   ";
            _textox += "  Operador,   ";
            _textox += "  Subserie,   ";
            _textox += "  EspecieNota,   ";
            _textox += "  coalesce (CodMunicPrestServ, '') as CodMunicPrestServ,   ";
            _textox += " SubstitutoTributario,   ";
            _textox += " ProtocoloNFE,   ";
            _textox += " AutorizacaoNFE,   ";
            _textox += " coalesce (CodObsFiscal, '') as CodObsFiscal,   ";
            _textox += " coalesce (CodInfCompl, '') as CodInfCompl,   ";
            _textox += " FlagIntegracao,   ";
            _textox += " coalesce (NotaReferencia, '') as NotaReferencia,   ";
            _textox += " NFEFinalidade,   ";
            _textox += " NFEFormaEmissao,   ";
            _textox += " NFEResultado,   ";
            _textox += " NFEMotivo,   ";
            _textox += " ContigenciaDattaHora,   ";
            _textox += " ContigenciaJustificativa,   ";
            _textox += " DespesaComercial,   ";
            _textox += " ImpostoPresumido,   ";
            _textox += " EstatusMotivo,   ";
            _textox += " coalesce (CCusto, '') as CCusto,   ";
            _textox += " Motivo,   ";
            _textox += " Presencial,   ";
            _textox += " coalesce (NumeroDE, '') as NumeroDE,   ";
            _textox += " Qualidade,   ";
            _textox += " ComissaoBase ";



            _textox += " from MV  ";
            return _textox;
        }

        /// <summary>
        /// Sets mvx.Numero to the highest Numero already stored for own-issued ('P') rows of the
        /// same Filial and Serie, plus one. For example, if the stored maximum is 41, the new
        /// number is 42. If there are no matching rows, coalesce gives 0 and the number becomes 1.
        /// </summary>
        public static void ProximoNumero(MV mvx)
        {
            // Read-committed only sees committed rows. The updlock/holdlock hints keep the
            // matching range locked until the enclosing transaction ends.
            TransactionOptions ToptionsX = new TransactionOptions();
            ToptionsX.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // If the transaction is still open after 60 seconds, it is aborted, and the error is
            // rethrown through the catch below.
            ToptionsX.Timeout = TimeSpan.FromSeconds(60.0);
            // Required joins an ambient transaction if the caller has one. In that case the range
            // locks last until the caller's transaction ends, which lets the caller insert the row
            // under the same number before anyone else can read the maximum.
            using (TransactionScope scopeX = new TransactionScope(TransactionScopeOption.Required, ToptionsX))
            {
                using (SqlConnection oConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = oConexao.CreateCommand())
                    {
                        // The connection is opened inside the scope, so it enlists in the scope's
                        // transaction and the lock hints apply to it.
                        oConexao.Open();

                        SqlDataReader dr = null;

                        string _textoSQL = "";

                        try
                        {
                            // These six codes share one number sequence. For example, if the same
                            // Filial and Serie already hold EF 10 and SC 12, the next SC gets 13.
                            // Any other Fato, such as SI or EI, is numbered only against rows with
                            // that same Fato. A null Fato throws here, and the catch below rewraps
                            // the error.
                            if (mvx.Fato.Equals("SC") || mvx.Fato.Equals("EC") || mvx.Fato.Equals("EF") || mvx.Fato.Equals("SF") || mvx.Fato.Equals("ET") || mvx.Fato.Equals("ST"))
                            {
                                _textoSQL += " select coalesce((max(MV.Numero)), 0) as Numero ";
                                _textoSQL += " from MV with (updlock, holdlock) ";
                                _textoSQL += " where MV.Fato in ('SC', 'EC', 'EF', 'SF', 'ET', 'ST') ";
                                _textoSQL += "   and MV.Filial = @Filial ";
                                _textoSQL += "   and MV.Serie = @Serie ";
                                _textoSQL += "   and MV.FlagEmissao = 'P' ";
                            }
                            else
                            {
                                _textoSQL += " select coalesce((max(MV.Numero)), 0) as Numero ";
                                _textoSQL += " from MV with (updlock, holdlock) ";
                                _textoSQL += " where MV.Fato = @Fato ";
                                _textoSQL += "   and MV.Filial = @Filial ";
                                _textoSQL += "   and MV.Serie = @Serie ";
                                _textoSQL += "   and MV.FlagEmissao = 'P' ";
                            }

                            cmd.CommandText = _textoSQL;
                            cmd.Parameters.Clear();

                            // @Fato is added in both branches. The shared-sequence query does not
                            // refer to it.
                            cmd.Parameters.Add(new SqlParameter("@Fato", mvx.Fato));

                            cmd.Parameters.Add(new SqlParameter("@Filial", mvx.Filial.Codigo));

                            cmd.Parameters.Add(new SqlParameter("@Serie", mvx.Serie.Codigo));

                            // A MAX aggregate with no GROUP BY returns exactly one row, so the
                            // loop body runs once.
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                mvx.Numero = decimal.Parse(dr["Numero"].ToString());
                                mvx.Numero++;
                            }
                            dr.Close();

                            // Complete is reached only if every step succeeded. After an exception
                            // the scope is disposed without it, and the transaction rolls back.
                            scopeX.Complete();
                        }
                        catch (Exception ex)
                        {
                            // Only the original message is carried into the new exception, after a
                            // fixed prefix and a line break.
                            throw new Exception("MVDAL Falha na procura de próximo número de nota \n" + ex.Message);
                        }
                    }
                }
            }
        }
    }

    #endregion
}
