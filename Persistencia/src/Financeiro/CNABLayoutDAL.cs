/*
 * Loads, validates and writes CNAB layouts. Each layout is stored as one CNABLayoutes header row,
 * plus field definitions in CNABLayoutesDef and bank-to-internal occurrence mappings in
 * CNABOcorrencias, all keyed by the layout code. Ler(CNABLayout) fills a layout object and both of
 * its lists from the three tables, while the string overloads only count rows to test existence.
 * Incluir and Alterar call Consistir, test existence through Ler(string), write the header row and
 * then call Editar, which deletes the code's child rows and reinserts them from the object's lists
 * in the same ambient transaction. Excluir removes the child rows and the header together, and the
 * insert, update and delete paths record Comum.CodOperador and log through LogDAL.Incluir.
 */
using Modelo.Cadastro;
using Modelo.Financeiro;
using Persistencia.Cadastro;
using Servico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Financeiro
{
    /// <summary>
    /// Holds no fields. Every method opens its own SqlConnection from Parametro.Conexao, and no
    /// state is shared between calls apart from the static values read from Parametro and Comum.
    /// </summary>
    public class CNABLayoutDAL
    {
        /// <summary>
        /// Loads the layout whose code is in local.Codigo into local itself, replacing its header
        /// fields and creating fresh Definicoes and Ocorrencias lists. Returns an empty string when
        /// the header row exists and a not-found message otherwise. On not-found the object keeps
        /// its code and its other members are left as they were. Any database or parse failure is
        /// rethrown as a new Exception with the class prefix and the original message.
        /// </summary>
        public static string Ler(CNABLayout local)
        {
            string mensagem = "";
            // Declared outside the try so that finally can close whichever reader is current,
            // since the variable is reassigned for each of the three queries.
            SqlDataReader rs = null;
            using (SqlConnection connection = new SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.Connection = connection;
                try
                {
                    string sql = "";

                    sql = "";
                    // Every numeric column is wrapped in coalesce(..., 0) and each text column in
                    // coalesce(..., ' '), so ToString below never sees DBNull, whose empty string
                    // decimal.Parse would reject. A null start or size therefore reads back as 0
                    // and a null name as a single space. Tipo is not wrapped and comes back as an
                    // empty string when null.
                    sql += " select top 1 ";
                    sql += " CNABLayoutes.Codigo, ";
                    sql += " coalesce(CNABLayoutes.Nome, ' ') as Nome,";
                    sql += " coalesce(CNABLayoutes.Observacao, ' ') as Observacao, ";
                    sql += " coalesce(CNABLayoutes.NossoNumeroInicio, 0) as NossoNumeroInicio, ";
                    sql += " coalesce(CNABLayoutes.NossoNumeroTamanho, 0) as NossoNumeroTamanho, ";
                    sql += " coalesce(CNABLayoutes.OcorrenciaInicio, 0) as OcorrenciaInicio, ";
                    sql += " coalesce(CNABLayoutes.OcorrenciaTamanho, 0) as OcorrenciaTamanho, ";
                    sql += " coalesce(CNABLayoutes.MotivoInicio, 0) as MotivoInicio, ";
                    sql += " coalesce(CNABLayoutes.MotivoTamanho, 0) as MotivoTamanho, ";
                    sql += " coalesce(CNABLayoutes.DattaPagInicio, 0) as DattaPagInicio, ";
                    sql += " coalesce(CNABLayoutes.DattaPagTamanho, 0) as DattaPagTamanho, ";
                    sql += " coalesce(CNABLayoutes.VrPagoInicio, 0) as VrPagoInicio, ";
                    sql += " coalesce(CNABLayoutes.VrPagoTamanho, 0) as VrPagoTamanho, ";
                    sql += " coalesce(CNABLayoutes.VrDescontoInicio, 0) as VrDescontoInicio, ";
                    sql += " coalesce(CNABLayoutes.VrDescontoTamanho, 0) as VrDescontoTamanho, ";
                    sql += " coalesce(CNABLayoutes.VrAbatimentoInicio, 0) as VrAbatimentoInicio, ";
                    sql += " coalesce(CNABLayoutes.VrAbatimentoTamanho, 0) as VrAbatimentoTamanho, ";
                    sql += " coalesce(CNABLayoutes.VrAcrescimoInicio, 0) as VrAcrescimoInicio, ";
                    sql += " coalesce(CNABLayoutes.VrAcrescimoTamanho, 0) as VrAcrescimoTamanho, ";
                    sql += " coalesce(CNABLayoutes.NumeroExternoInicio, 0) as NumeroExternoInicio, ";
                    sql += " coalesce(CNABLayoutes.NumeroExternoTamanho, 0) as NumeroExternoTamanho, ";
                    // The start position of the collection fee lives in column VrTarifaCob and is
                    // surfaced under this alias. Incluir and Alterar write the VrTarifaCobInicio
                    // property into that same column, so the round trip lines up.
                    sql += " coalesce(CNABLayoutes.VrTarifaCob, 0) as VrtarifaCobInicio, ";
                    sql += " coalesce(CNABLayoutes.VrTarifaCobTamanho, 0) as VrTarifaCobTamanho, ";
                    sql += " CNABLayoutes.Tipo ";
                    sql += "from CNABLayoutes ";
                    sql += "where CNABLayoutes.Codigo = @Codigo ";

                    command.CommandText = sql;
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    rs = command.ExecuteReader();

                    // Set only inside the loop, so it stays false when no header row matches, and
                    // it then drives the not-found message below.
                    bool primeira = false;

                    // top 1 limits this to at most one header row. Inside the loop, rs is closed
                    // and replaced first by the definitions reader and then by the occurrences
                    // reader. When control returns here, rs is the exhausted occurrences reader,
                    // so Read returns false and the loop ends without a second pass.
                    while (rs.Read())
                    {
                        primeira = true;

                        local.Codigo = rs["Codigo"].ToString();
                        local.Nome = rs["Nome"].ToString();
                        local.Observacao = rs["Observacao"].ToString();
                        // Each value goes through ToString and decimal.Parse under the current
                        // culture. Thanks to the coalesce in the query, an empty string cannot
                        // reach these Parse calls.
                        local.NossoNumeroInicio = decimal.Parse(rs["NossoNumeroInicio"].ToString());
                        local.NossoNumeroTamanho = decimal.Parse(rs["NossoNumeroTamanho"].ToString());
                        local.OcorrenciaInicio = decimal.Parse(rs["OcorrenciaInicio"].ToString());
                        local.OcorrenciaTamanho = decimal.Parse(rs["OcorrenciaTamanho"].ToString());
                        local.MotivoInicio = decimal.Parse(rs["MotivoInicio"].ToString());
                        local.MotivoTamanho = decimal.Parse(rs["MotivoTamanho"].ToString());
                        local.DataPagamentoInicio = decimal.Parse(rs["DattaPagInicio"].ToString());
                        local.DataPagamentoTamanho = decimal.Parse(rs["DattaPagTamanho"].ToString());
                        local.VrPagoInicio = decimal.Parse(rs["VrPagoInicio"].ToString());
                        local.VrPagoTamanho = decimal.Parse(rs["VrPagoTamanho"].ToString());
                        local.VrDescontoInicio = decimal.Parse(rs["VrDescontoInicio"].ToString());
                        local.VrDescontoTamanho = decimal.Parse(rs["VrDescontoTamanho"].ToString());
                        local.VrAbatimentoInicio = decimal.Parse(rs["VrAbatimentoInicio"].ToString());
                        local.VrAbatimentoTamanho = decimal.Parse(rs["VrAbatimentoTamanho"].ToString());
                        local.VrAcrescimoInicio = decimal.Parse(rs["VrAcrescimoInicio"].ToString());
                        local.VrAcrescimoTamanho = decimal.Parse(rs["VrAcrescimoTamanho"].ToString());
                        local.NumeroExternoInicio = decimal.Parse(rs["NumeroExternoInicio"].ToString());
                        local.NumeroExternoTamanho = decimal.Parse(rs["NumeroExternoTamanho"].ToString());
                        local.VrTarifaCobInicio = decimal.Parse(rs["VrTarifaCobInicio"].ToString());
                        local.VrTarifaCobTamanho = decimal.Parse(rs["VrTarifaCobTamanho"].ToString());
                        // This value is what ConsistirDeslocamentoRef later compares with "250" to
                        // choose the record length limit.
                        local.Tipo = rs["Tipo"].ToString();

                        // Definitions are ordered by TipoNumerico and then Campo (order by 1, 4).
                        // The case expression maps H to '0', D to '5' and T to '9', so fields H1,
                        // H2, D1 and T1 come back as H1, H2, D1, T1 instead of the plain letter
                        // order D1, H1, H2, T1. Types outside those three keep their own letter
                        // and sort by it.
                        sql = "";
                        sql += " select ";
                        sql += " case ";
                        sql += " when CNABLayoutesDef.Tipo = 'H' then '0' ";
                        sql += " when CNABLayoutesDef.Tipo = 'D' then '5' ";
                        sql += " when CNABLayoutesDef.Tipo = 'T' then '9' ";
                        sql += " else CNABLayoutesDef.Tipo  ";
                        sql += " end as TipoNumerico, ";
                        sql += " CNABLayoutesDef.Codigo, ";
                        sql += " CNABLayoutesDef.Tipo,";
                        sql += " CNABLayoutesDef.Campo, ";
                        // The column is PosInicial but it is read under the alias PosicaoInicial.
                        // Editar writes PosInicial from the same property.
                        sql += " coalesce(CNABLayoutesDef.PosInicial, 0) as PosicaoInicial, ";
                        sql += " coalesce(CNABLayoutesDef.Tamanho, 0) as Tamanho, ";
                        sql += " coalesce(CNABLayoutesDef.Decimais, 0) as Decimais, ";
                        sql += " coalesce(CNABLayoutesDef.Descricao, ' ') as Descricao, ";
                        sql += " coalesce(CNABLayoutesDef.Mascara, ' ') as Mascara, ";
                        sql += " coalesce(CNABLayoutesDef.Constante, ' ') as Constante, ";
                        sql += " coalesce(CNABLayoutesDef.Rotina, ' ') as Rotina, ";
                        // A null AlfaNum defaults to 'A' instead of the single space used for the
                        // other text columns.
                        sql += " coalesce(CNABLayoutesDef.AlfaNum, 'A') as AlfaNum, ";
                        sql += " coalesce(CNABLayoutesDef.ValorInf, 0) as ValorInf, ";
                        sql += " coalesce(CNABLayoutesDef.ValorSup, 0) as ValorSup, ";
                        sql += " coalesce(CNABLayoutesDef.Dominio, ' ') as Dominio ";
                        sql += "from CNABLayoutesDef ";
                        sql += "where CNABLayoutesDef.Codigo = @Codigo ";
                        sql += " order by 1, 4 ";

                        // The previous reader must be closed before ExecuteReader runs again on
                        // the same command and connection, because a connection without multiple
                        // active result sets allows only one open reader. The header values have
                        // already been copied into local at this point.
                        if (rs != null) rs.Close();
                        command.CommandText = sql;
                        command.Parameters.Clear();
                        // local.Codigo now holds the code just read from the header row, which
                        // matches the code that was searched.
                        command.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        rs = command.ExecuteReader();

                        // A new list replaces whatever Definicoes held, so loading the same object
                        // twice does not duplicate entries.
                        local.Definicoes = new List<CNABLayoutDef>();

                        while (rs.Read())
                        {
                            CNABLayoutDef d = new CNABLayoutDef();

                            d.Codigo = rs["Codigo"].ToString();
                            d.Tipo = rs["Tipo"].ToString();
                            // Campo has no coalesce, so a null field number gives an empty string
                            // here and decimal.Parse throws, which surfaces as the wrapped read
                            // failure.
                            d.Campo = decimal.Parse(rs["Campo"].ToString());
                            d.PosicaoInicial = decimal.Parse(rs["PosicaoInicial"].ToString());
                            d.Tamanho = decimal.Parse(rs["Tamanho"].ToString());
                            d.Decimais = decimal.Parse(rs["Decimais"].ToString());
                            d.Descricao = rs["Descricao"].ToString();
                            d.Mascara = rs["Mascara"].ToString();
                            d.Constante = rs["Constante"].ToString();
                            d.Rotina = rs["Rotina"].ToString();
                            d.FlagAlfaNum = rs["AlfaNum"].ToString();
                            d.ValorInf = decimal.Parse(rs["ValorInf"].ToString());
                            d.ValorSup = decimal.Parse(rs["ValorSup"].ToString());
                            d.Dominio = rs["Dominio"].ToString();

                            local.Definicoes.Add(d);
                        }

                        // Occurrence mappings are matched on CodigoLayout instead of Codigo and
                        // are sorted by the bank's occurrence code. The reader is swapped the same
                        // way as for the definitions.
                        sql = "";
                        sql += " select ";
                        sql += " CNABOcorrencias.CodigoLayout, ";
                        sql += " CNABOcorrencias.OcorrenciaBanco,";
                        sql += " coalesce(CNABOcorrencias.OcorrenciaInterna, ' ') as OcorrenciaInterna, ";
                        sql += " coalesce(CNABOcorrencias.Descricao, ' ') as Descricao ";
                        sql += "from CNABOcorrencias ";
                        sql += "where CNABOcorrencias.CodigoLayout = @Codigo ";
                        sql += " order by OcorrenciaBanco ";

                        if (rs != null) rs.Close();
                        command.CommandText = sql;
                        command.Parameters.Clear();
                        command.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                        rs = command.ExecuteReader();

                        // Replaced, not appended, in the same way as Definicoes.
                        local.Ocorrencias = new List<CNABLayoutOcorr>();

                        while (rs.Read())
                        {
                            CNABLayoutOcorr o = new CNABLayoutOcorr();

                            o.Codigo = rs["CodigoLayout"].ToString();
                            // These three values are trimmed, unlike the definition fields, so
                            // padding or the single-space default from coalesce becomes an empty
                            // string.
                            o.OcorrenciaBanco = rs["OcorrenciaBanco"].ToString().Trim();
                            o.OcorrenciaInterna = rs["OcorrenciaInterna"].ToString().Trim();
                            o.Descricao = rs["Descricao"].ToString().Trim();

                            local.Ocorrencias.Add(o);
                        }

                    }

                    // primeira is false here only when no header row matched. The message is
                    // returned, not thrown, so callers must test for a non-empty result.
                    if (!primeira)
                    {
                        mensagem = "Não Existe o layout CNAB ";
                    }
                }
                catch (Exception ex)
                {
                    // The original exception is not attached as InnerException. Only its Message
                    // survives, after the class prefix.
                    throw new Exception("CNABLayoutDAL - Falha na leitura de layout. \n" + ex.Message);
                }
                finally
                {
                    // Closes the last reader and the connection on every path, including after the
                    // rethrow. The using block then disposes the connection as well.
                    if (rs != null) rs.Close();
                    if (connection != null) connection.Close();
                }

                return mensagem;
            }
        }

        /// <summary>
        /// Tests whether a layout header exists by counting the CNABLayoutes rows with this code.
        /// Returns an empty string when the count is above 0 and a not-found message when it is 0.
        /// Incluir treats an empty result as "already exists"; Alterar and Excluir treat a
        /// non-empty result as "missing".
        /// </summary>
        public static string Ler(string codigo)
        {
            string mensagem = "";
            using (SqlConnection connection = new SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.Connection = connection;

                try
                {
                    // count(*) yields a single int, so the cast of ExecuteScalar's object result
                    // holds. codigo is passed untrimmed, unlike in the three-argument overload.
                    command.CommandText = "select count(*) from CNABLayoutes where Codigo = @Codigo ";

                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    int rows = (int)command.ExecuteScalar();
                    if (rows == 0)
                    {
                        mensagem = "Não existe o layout CNAB ";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("CNABLayoutDAL - Falha na leitura rápida de layout de CNAB. \n" + e.Message);
                }
                finally
                {
                    if (connection != null) connection.Close();
                }

                return mensagem;
            }
        }

        /// <summary>
        /// Tests whether one field definition exists, identified by layout code, record type and
        /// field number. campo arrives as text and must pass Util.ConsistirNum before any
        /// connection is opened. If it fails, 'Campo inválido' is returned without touching the
        /// database.
        /// </summary>
        public static string Ler(string codigo,
                                             string tipo,
                                             string campo)
        {
            string mensagem = "";

            mensagem += Util.ConsistirNum(campo, 0);

            // Only whether the accumulated text is empty matters, because its content is replaced
            // by a fixed message.
            if (!mensagem.Equals("")) return "Campo inválido";

            using (SqlConnection connection = new SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.Connection = connection;

                try
                {
                    command.CommandText = "select count(*) from CNABLayoutesDef where Codigo = @Codigo and Tipo = @Tipo and Campo = @Campo ";

                    command.Parameters.Clear();
                    // Code and type are trimmed before binding, so " 001 " and "001" match the
                    // same row. A null codigo or tipo throws inside the try and is rethrown as a
                    // read failure.
                    command.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));
                    command.Parameters.Add(new SqlParameter("@Tipo", tipo.Trim()));
                    // decimal.Parse runs only on strings that Util.ConsistirNum accepted above.
                    command.Parameters.Add(new SqlParameter("@Campo", decimal.Parse(campo)));

                    int rows = (int)command.ExecuteScalar();
                    if (rows == 0)
                    {
                        mensagem = "Não existe o campo no layout CNAB ";
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("CNABLayoutDAL - Falha na leitura rápida de campo de layout de CNAB. \n" + e.Message);
                }
                finally
                {
                    if (connection != null) connection.Close();
                }

                return mensagem;
            }
        }

        /// <summary>
        /// Creates a layout. It runs Consistir, refuses a code that Ler(string) reports as
        /// existing, then inserts the header row and hands the child rows to Editar, all under one
        /// TransactionScope. Returns an empty string on success or the message that stopped it;
        /// database failures are thrown.
        /// </summary>
        public string Incluir(CNABLayout layout)
        {
            // Any non-empty text Consistir returns is handed back unchanged, and nothing is
            // written.
            string mensagem = Consistir(layout);

            if (!mensagem.Equals(""))
            {
                return mensagem;
            }

            // Ler(string) returns an empty string when the code is found, so an empty result here
            // means the layout already exists. This check runs on its own connection before the
            // transaction opens.
            if (Ler(layout.Codigo).Equals(""))
            {
                return "Já existe layout .";
            }

            // Uses ReadCommitted with a 60-second timeout. If the scope is disposed without
            // Complete, including when the timeout expires first, the work is rolled back.
            TransactionOptions transactionOptions1 = new TransactionOptions();
            transactionOptions1.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions1.Timeout = TimeSpan.FromSeconds(60);

            // Required joins the caller's ambient transaction when there is one, in which case the
            // caller's scope decides the final commit.
            using (TransactionScope transactionScope1 = new TransactionScope(TransactionScopeOption.Required, transactionOptions1))
            {
                using (SqlConnection connection1 = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand1 = connection1.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it enlists in the
                        // ambient transaction.
                        connection1.Open();

                        try
                        {
                            string sql = "";

                            sql += "  insert into CNABLayoutes ( ";
                            sql += "  Codigo, ";
                            sql += "  Nome, ";
                            sql += "  Observacao, ";
                            sql += "  NossoNumeroInicio, ";
                            sql += "  NossoNumeroTamanho, ";
                            sql += "  OcorrenciaInicio, ";
                            sql += "  OcorrenciaTamanho, ";
                            sql += "  MotivoInicio, ";
                            sql += "  MotivoTamanho, ";
                            sql += "  DattaPagInicio, ";
                            sql += "  DattaPagTamanho, ";
                            sql += "  VrPagoInicio, ";
                            sql += "  VrPagoTamanho, ";
                            sql += "  VrDescontoInicio, ";
                            sql += "  VrDescontoTamanho, ";
                            sql += "  VrAbatimentoInicio, ";
                            sql += "  VrAbatimentoTamanho, ";
                            sql += "  VrAcrescimoInicio, ";
                            sql += "  VrAcrescimoTamanho, ";
                            sql += "  NumeroExternoInicio, ";
                            sql += "  NumeroExternoTamanho, ";
                            sql += "  Edicao, ";
                            sql += "  Operador, ";
                            sql += "  VrTarifaCob, ";
                            sql += "  VrTarifaCobTamanho, ";
                            sql += "  Tipo ";
                            sql += "  ) Values ( ";
                            sql += " @Codigo, ";
                            sql += " @Nome, ";
                            sql += " @Observacao, ";
                            sql += " @NossoNumeroInicio, ";
                            sql += " @NossoNumeroTamanho, ";
                            sql += " @OcorrenciaInicio, ";
                            sql += " @OcorrenciaTamanho, ";
                            sql += " @MotivoInicio, ";
                            sql += " @MotivoTamanho, ";
                            sql += " @DattaPagInicio, ";
                            sql += " @DattaPagTamanho, ";
                            sql += " @VrPagoInicio, ";
                            sql += " @VrPagoTamanho, ";
                            sql += " @VrDescontoInicio, ";
                            sql += " @VrDescontoTamanho, ";
                            sql += " @VrAbatimentoInicio, ";
                            sql += " @VrAbatimentoTamanho, ";
                            sql += " @VrAcrescimoInicio, ";
                            sql += " @VrAcrescimoTamanho, ";
                            sql += " @NumeroExternoInicio, ";
                            sql += " @NumeroExternoTamanho, ";
                            // Edicao is not a parameter. The current local time is formatted as a
                            // 16-digit stamp, from year down to hundredths of a second, and
                            // concatenated into the SQL text. Because the format yields only
                            // digits, the quoted literal stays well formed.
                            sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += " @Operador, ";
                            sql += " @VrTarifaCob, ";
                            sql += " @VrTarifaCobTamanho, ";
                            sql += " @Tipo ";
                            sql += " ) ";

                            sqlCommand1.CommandText = sql;
                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Nome", layout.Nome));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Observacao", layout.Observacao));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NossoNumeroInicio", layout.NossoNumeroInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NossoNumeroTamanho", layout.NossoNumeroTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaInicio", layout.OcorrenciaInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaTamanho", layout.OcorrenciaTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@MotivoInicio", layout.MotivoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@MotivoTamanho", layout.MotivoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@DattaPagInicio", layout.DataPagamentoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@DattaPagTamanho", layout.DataPagamentoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrPagoInicio", layout.VrPagoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrPagoTamanho", layout.VrPagoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrDescontoInicio", layout.VrDescontoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrDescontoTamanho", layout.VrDescontoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAbatimentoInicio", layout.VrAbatimentoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAbatimentoTamanho", layout.VrAbatimentoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAcrescimoInicio", layout.VrAcrescimoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAcrescimoTamanho", layout.VrAcrescimoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NumeroExternoInicio", layout.NumeroExternoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NumeroExternoTamanho", layout.NumeroExternoTamanho));
                            // The operator comes from the shared Comum state, not from the layout
                            // object.
                            sqlCommand1.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            // The VrTarifaCob column receives the start-position property, which
                            // matches the alias Ler reads it back under.
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrTarifaCob", layout.VrTarifaCobInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrTarifaCobTamanho", layout.VrTarifaCobTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Tipo", layout.Tipo));
                            sqlCommand1.ExecuteNonQuery();

                            // Editar opens its own Required scope and connection. That scope joins
                            // this one, so its deletes and inserts of definitions and occurrences
                            // commit or roll back together with this header insert.
                            Editar(layout);

                            // Logged before Complete, so an exception from the log call also
                            // prevents the commit.
                            LogDAL.Incluir(Comum.CodOperador, "CNABLayout", layout.Codigo, "INCL", layout.Codigo);

                            // Reached only when every statement above succeeded. Without it,
                            // disposing the scope rolls the insert back.
                            transactionScope1.Complete();
                        }
                        catch (Exception ex)
                        {
                            // The exception leaves the using blocks before Complete is called, so
                            // the scope is disposed incomplete and all the work is rolled back.
                            // The caller sees only the prefixed message.
                            throw new Exception("CNABLayoutDAL - Falha na inclusão de contrato CNAB. \n" + ex.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates an existing layout with the same flow as Incluir: Consistir, existence check,
        /// header update, then Editar to replace every definition and occurrence of the code.
        /// </summary>
        public string Alterar(CNABLayout layout)
        {
            string mensagem = "";

            mensagem = Consistir(layout);

            if (!mensagem.Equals(""))
            {
                return mensagem;
            }

            // A non-empty result from Ler(string) means no header row has this code, so there is
            // nothing to update.
            if (!Ler(layout.Codigo).Equals(""))
            {
                return "Não existe o layout CNAB.";
            }

            TransactionOptions transactionOptions1 = new TransactionOptions();
            transactionOptions1.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions1.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transactionScope1 = new TransactionScope(TransactionScopeOption.Required, transactionOptions1))
            {
                using (SqlConnection connection1 = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand1 = connection1.CreateCommand())
                    {
                        connection1.Open();

                        try
                        {
                            string sql = "";

                            // Codigo appears both in the SET list and in the WHERE clause with the
                            // same parameter, so the row's key is set to the value it already has.
                            // A layout code cannot be renamed through this method.
                            sql += " update CNABLayoutes set ";
                            sql += " Codigo = @Codigo, ";
                            sql += " Nome = @Nome, ";
                            sql += " Observacao = @Observacao, ";
                            sql += " NossoNumeroInicio = @NossoNumeroInicio, ";
                            sql += " NossoNumeroTamanho = @NossoNumeroTamanho, ";
                            sql += " OcorrenciaInicio = @OcorrenciaInicio, ";
                            sql += " OcorrenciaTamanho = @OcorrenciaTamanho, ";
                            sql += " MotivoInicio = @MotivoInicio, ";
                            sql += " MotivoTamanho = @MotivoTamanho, ";
                            sql += " DattaPagInicio = @DattaPagInicio, ";
                            sql += " DattaPagTamanho = @DattaPagTamanho, ";
                            sql += " VrPagoInicio = @VrPagoInicio, ";
                            sql += " VrPagoTamanho = @VrPagoTamanho, ";
                            sql += " VrDescontoInicio = @VrDescontoInicio, ";
                            sql += " VrDescontoTamanho = @VrDescontoTamanho, ";
                            sql += " VrAbatimentoInicio = @VrAbatimentoInicio, ";
                            sql += " VrAbatimentoTamanho = @VrAbatimentoTamanho, ";
                            sql += " VrAcrescimoInicio = @VrAcrescimoInicio, ";
                            sql += " VrAcrescimoTamanho = @VrAcrescimoTamanho, ";
                            sql += " NumeroExternoInicio = @NumeroExternoInicio, ";
                            sql += " NumeroExternoTamanho = @NumeroExternoTamanho, ";
                            sql += " VrTarifaCob = @VrTarifaCob, ";
                            sql += " VrTarifaCobTamanho = @VrTarifaCobTamanho, ";
                            sql += " Tipo = @Tipo, ";
                            // Edicao gets a fresh stamp on every update, built the same way as in
                            // Incluir.
                            sql += "  Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql += "  Operador = @Operador ";
                            sql += " where Codigo = @Codigo ";

                            sqlCommand1.CommandText = sql;
                            // CreateCommand already tied the command to connection1, so this
                            // assignment leaves the connection unchanged.
                            sqlCommand1.Connection = connection1;

                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Nome", layout.Nome));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Observacao", layout.Observacao));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NossoNumeroInicio", layout.NossoNumeroInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NossoNumeroTamanho", layout.NossoNumeroTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaInicio", layout.OcorrenciaInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaTamanho", layout.OcorrenciaTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@MotivoInicio", layout.MotivoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@MotivoTamanho", layout.MotivoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@DattaPagInicio", layout.DataPagamentoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@DattaPagTamanho", layout.DataPagamentoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrPagoInicio", layout.VrPagoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrPagoTamanho", layout.VrPagoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrDescontoInicio", layout.VrDescontoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrDescontoTamanho", layout.VrDescontoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAbatimentoInicio", layout.VrAbatimentoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAbatimentoTamanho", layout.VrAbatimentoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAcrescimoInicio", layout.VrAcrescimoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrAcrescimoTamanho", layout.VrAcrescimoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NumeroExternoInicio", layout.NumeroExternoInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@NumeroExternoTamanho", layout.NumeroExternoTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrTarifaCob", layout.VrTarifaCobInicio));
                            sqlCommand1.Parameters.Add(new SqlParameter("@VrTarifaCobTamanho", layout.VrTarifaCobTamanho));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Tipo", layout.Tipo));
                            sqlCommand1.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            sqlCommand1.ExecuteNonQuery();

                            // Child rows are rebuilt from layout.Definicoes and
                            // layout.Ocorrencias. Any definition or occurrence missing from the
                            // object is therefore deleted from the database.
                            Editar(layout);

                            LogDAL.Incluir(Comum.CodOperador, "CNABLayout", layout.Codigo, "ALTE", layout.Codigo);

                            transactionScope1.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CNABLayoutDAL - Falha na alteração de layout CNAB. \n" + ex.Message);
                        }
                        // mensagem is still the empty string left by the Consistir check.
                        return mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a layout and all of its definitions and occurrences in one transaction.
        /// Consistir is not called, and only the code is used. Returns a not-found message when
        /// Ler(string) finds no header row.
        /// </summary>
        public string Excluir(CNABLayout layout)
        {
            string mensagem = "";

            if (!Ler(layout.Codigo).Equals(""))
            {
                return "Não existe o contrato CNAB para excluir.";
            }

            TransactionOptions transactionOptions1 = new TransactionOptions();
            transactionOptions1.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions1.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transactionScope1 = new TransactionScope(TransactionScopeOption.Required, transactionOptions1))
            {
                using (SqlConnection connection1 = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand1 = connection1.CreateCommand())
                    {
                        connection1.Open();

                        try
                        {
                            // The child tables are cleared first and the header row last, all
                            // through one command whose parameters are reset before each
                            // statement. If any statement fails, the scope is not completed and
                            // none of the deletes persist.
                            sqlCommand1.CommandText = " delete from CNABOcorrencias where CodigoLayout = @Codigo ";
                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.ExecuteNonQuery();

                            sqlCommand1.CommandText = " delete from CNABLayoutesDef where Codigo = @Codigo ";
                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.ExecuteNonQuery();

                            sqlCommand1.CommandText = " delete from CNABLayoutes where Codigo = @Codigo ";
                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.ExecuteNonQuery();

                            // The log entry is written after the three deletes and before
                            // Complete, so a logging failure also undoes them.
                            LogDAL.Incluir(Comum.CodOperador, "CNABLayout", layout.Codigo, "EXCL", layout.Codigo);

                            transactionScope1.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CNABLayoutDAL - Falha na exclusão de layout CNAB. \n" + ex.Message);
                        }
                        return mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all child rows of layout.Codigo. It deletes every occurrence and definition row
        /// for the code, then inserts one CNABLayoutesDef row per item in Definicoes and one
        /// CNABOcorrencias row per item in Ocorrencias. It neither touches nor checks the header
        /// table, and it runs no validation. Called alone it runs in its own transaction; called
        /// from Incluir or Alterar, its Required scope joins theirs.
        /// </summary>
        public string Editar(CNABLayout layout)
        {
            string mensagem = "";

            TransactionOptions transactionOptions1 = new TransactionOptions();
            transactionOptions1.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions1.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope transactionScope1 = new TransactionScope(TransactionScopeOption.Required, transactionOptions1))
            {
                using (SqlConnection connection1 = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand sqlCommand1 = connection1.CreateCommand())
                    {
                        connection1.Open();

                        try
                        {
                            // Deleting before inserting makes this a full replacement. With an
                            // empty list, the code ends up with no rows in that table.
                            sqlCommand1.CommandText = " delete from CNABOcorrencias where CodigoLayout = @Codigo ";

                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.ExecuteNonQuery();


                            sqlCommand1.CommandText = " delete from CNABLayoutesDef where Codigo = @Codigo ";

                            sqlCommand1.Parameters.Clear();
                            sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                            sqlCommand1.ExecuteNonQuery();


                            // A null Definicoes or Ocorrencias list throws inside the try. The
                            // exception is wrapped below and the scope is left incomplete, so the
                            // deletes above are rolled back too.
                            foreach (CNABLayoutDef d in layout.Definicoes)
                            {

                                string sql = "";

                                sql += "  insert into CNABLayoutesDef ( ";
                                sql += "  Codigo, ";
                                sql += "  Tipo, ";
                                sql += "  Campo, ";
                                sql += "  PosInicial, ";
                                sql += "  Tamanho, ";
                                sql += "  Decimais, ";
                                sql += "  Descricao, ";
                                sql += "  Mascara, ";
                                sql += "  Constante, ";
                                sql += "  Rotina, ";
                                sql += "  AlfaNum, ";
                                sql += "  ValorInf, ";
                                sql += "  ValorSup, ";
                                sql += "  Dominio, ";
                                sql += "  Edicao, ";
                                sql += "  Operador ";
                                sql += "  ) Values ( ";
                                sql += " @Codigo, ";
                                sql += " @Tipo, ";
                                sql += " @Campo, ";
                                sql += " @PosInicial, ";
                                sql += " @Tamanho, ";
                                sql += " @Decimais, ";
                                sql += " @Descricao, ";
                                sql += " @Mascara, ";
                                sql += " @Constante, ";
                                sql += " @Rotina, ";
                                sql += " @AlfaNum, ";
                                sql += " @ValorInf, ";
                                sql += " @ValorSup, ";
                                sql += " @Dominio, ";
                                // The stamp is recomputed for each row, so rows inserted in one
                                // call can carry different Edicao values.
                                sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                sql += " @Operador ";
                                sql += " ) ";

                                sqlCommand1.CommandText = sql;
                                // Parameters are cleared on each pass because the same command
                                // object is reused for every insert.
                                sqlCommand1.Parameters.Clear();
                                // Every row takes its code from the layout, not from d.Codigo, so
                                // definitions copied from another layout are saved under this one.
                                sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Tipo", d.Tipo));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Campo", d.Campo));
                                sqlCommand1.Parameters.Add(new SqlParameter("@PosInicial", d.PosicaoInicial));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Tamanho", d.Tamanho));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Decimais", d.Decimais));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Descricao", d.Descricao));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Mascara", d.Mascara));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Constante", d.Constante));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Rotina", d.Rotina));
                                sqlCommand1.Parameters.Add(new SqlParameter("@AlfaNum", d.FlagAlfaNum));
                                sqlCommand1.Parameters.Add(new SqlParameter("@ValorInf", d.ValorInf));
                                sqlCommand1.Parameters.Add(new SqlParameter("@ValorSup", d.ValorSup));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Dominio", d.Dominio));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                sqlCommand1.ExecuteNonQuery();
                            }

                            foreach (CNABLayoutOcorr o in layout.Ocorrencias)
                            {
                                string sql = "";

                                sql += "  insert into CNABOcorrencias ( ";
                                sql += "  CodigoLayout, ";
                                sql += "  OcorrenciaBanco, ";
                                sql += "  OcorrenciaInterna, ";
                                sql += "  Descricao, ";
                                sql += "  Edicao, ";
                                sql += "  Operador ";
                                sql += "  ) Values ( ";
                                sql += " @Codigo, ";
                                sql += " @OcorrenciaBanco, ";
                                sql += " @OcorrenciaInterna, ";
                                sql += " @Descricao, ";
                                sql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                sql += " @Operador ";
                                sql += " ) ";

                                sqlCommand1.CommandText = sql;
                                sqlCommand1.Parameters.Clear();
                                sqlCommand1.Parameters.Add(new SqlParameter("@Codigo", layout.Codigo));
                                // OcorrenciaBanco and OcorrenciaInterna are stored exactly as
                                // given; Ler trims them when reading back.
                                sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaBanco", o.OcorrenciaBanco));
                                sqlCommand1.Parameters.Add(new SqlParameter("@OcorrenciaInterna", o.OcorrenciaInterna));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Descricao", o.Descricao));
                                sqlCommand1.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                sqlCommand1.ExecuteNonQuery();
                            }
                            // Completing this scope only votes to commit. When it joined an outer
                            // scope, the outer Complete and disposal decide the outcome.
                            transactionScope1.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CNABLayoutDAL - Falha na edição de layout CNAB. \n" + ex.Message);
                        }
                        return mensagem;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every field check for the header, for each definition and for each occurrence,
        /// concatenating their messages. Each helper returns an empty string or one message ending
        /// in Environment.NewLine, so the accumulated text lists one problem per line.
        /// </summary>
        public string Consistir(CNABLayout local)
        {
            string texto = "";

            texto += ConsistirCodigo(local.Codigo);
            texto += ConsistirNome(local.Nome);
            texto += ConsistirObservacao(local.Observacao);
            // Numeric properties are converted with ToString under the current culture before the
            // string-based checks. A value such as 1.5 therefore reaches Util.ConsistirNum as
            // "1.5" or "1,5", depending on that culture.
            texto += ConsistirInicio(local.NossoNumeroInicio.ToString());
            texto += ConsistirTamanho(local.NossoNumeroTamanho.ToString());
            texto += ConsistirInicio(local.OcorrenciaInicio.ToString());
            texto += ConsistirTamanho(local.OcorrenciaTamanho.ToString());
            texto += ConsistirInicio(local.MotivoInicio.ToString());
            texto += ConsistirTamanho(local.MotivoTamanho.ToString());
            texto += ConsistirInicio(local.DataPagamentoInicio.ToString());
            texto += ConsistirTamanho(local.DataPagamentoTamanho.ToString());
            texto += ConsistirInicio(local.VrPagoInicio.ToString());
            texto += ConsistirTamanho(local.VrPagoTamanho.ToString());
            texto += ConsistirInicio(local.VrDescontoInicio.ToString());
            texto += ConsistirTamanho(local.VrDescontoTamanho.ToString());
            texto += ConsistirInicio(local.VrAbatimentoInicio.ToString());
            texto += ConsistirTamanho(local.VrAbatimentoTamanho.ToString());
            texto += ConsistirInicio(local.VrAcrescimoInicio.ToString());
            texto += ConsistirTamanho(local.VrAcrescimoTamanho.ToString());
            texto += ConsistirInicio(local.NumeroExternoInicio.ToString());
            texto += ConsistirTamanho(local.NumeroExternoTamanho.ToString());
            texto += ConsistirInicio(local.VrTarifaCobInicio.ToString());
            texto += ConsistirTamanho(local.VrTarifaCobTamanho.ToString());
            // The layout Tipo is checked once here, and the same value is later passed to
            // ConsistirDeslocamentoRef for each definition.
            texto += ConsistirTipo(local.Tipo);

            // Each definition gets the same sequence of checks. A null Definicoes list throws
            // here, outside any try.
            foreach (CNABLayoutDef d in local.Definicoes)
            {
                texto += ConsistirTipoRef(d.Tipo);
                texto += ConsistirCampoRef(d.Campo.ToString());
                texto += ConsistirPosicaoInicialRef(d.PosicaoInicial.ToString());
                texto += ConsistirTamanhoRef(d.Tamanho.ToString());
                texto += ConsistirDecimaisRef(d.Decimais.ToString());
                texto += ConsistirDescricaoRef(d.Descricao);
                texto += ConsistirMascaraRef(d.Mascara);
                texto += ConsistirConstanteRef(d.Constante);
                texto += ConsistirRotinaRef(d.Rotina);
                texto += ConsistirFlagAlfaNumRef(d.FlagAlfaNum);
                texto += ConsistirValorInfRef(d.ValorInf.ToString());
                texto += ConsistirValorSupRef(d.ValorSup.ToString());
                texto += ConsistirDominioRef(d.Dominio);

                // The offset check runs only while texto is still empty, meaning the header and
                // every definition up to and including this one passed. For example, if the second
                // of five definitions has a bad Tamanho, texto is non-empty from then on, and
                // definitions three to five never get the offset check.
                if (texto.Equals("")) texto += ConsistirDeslocamentoRef(d.PosicaoInicial, d.Tamanho, local.Tipo);
            }

            // Occurrence checks run after all definitions, in list order.
            foreach (CNABLayoutOcorr o in local.Ocorrencias)
            {
                texto += ConsistirOcorrenciaBanco(o.OcorrenciaBanco);
                texto += ConsistirOcorrenciaInterna(o.OcorrenciaInterna);
                texto += ConsistirOcorrenciaDescricao(o.Descricao);
            }

            return "";
        }

        /// <summary>
        /// Cleans the code through Util.LimparCaracteres, then rejects it when it is empty, a
        /// single space, longer than 6 characters, or sorts after "z" under the current culture's
        /// comparison. For example, "ABC" passes, "ABCDEFG" fails on length, and "zz" fails because
        /// it compares greater than "z".
        /// </summary>
        public string ConsistirCodigo(string codigo)
        {
            string mensagem = "";

            codigo = Util.LimparCaracteres(codigo);
            if (!(!codigo.Equals("") &&
                     !codigo.Equals(" ") &&
                     codigo.Length <= 6 &&
                     codigo.Length >= 1) ||
                     codigo.CompareTo("z") > 0)
            {
                // The message quotes the cleaned code, not the value the caller passed.
                mensagem = "Código inválido. " +
                            codigo +
                            Environment.NewLine;
            }

            return mensagem;
        }

        /// <summary>
        /// Keeps only whether Util.ConsistirAlfaBranco(x, 40) returned text. Any such text is
        /// replaced by a fixed message that quotes the name.
        /// </summary>
        public string ConsistirNome(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirAlfaBranco(x, 40).Equals("")) mensagem =
                "Nome inválido. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Follows the same pattern as ConsistirNome but passes 250 to Util.ConsistirAlfaBranco.
        /// The helper's own text is overwritten, not kept.
        /// </summary>
        public string ConsistirObservacao(string x)
        {
            string mensagem = Util.ConsistirAlfaBranco(x, 250);
            if (!mensagem.Equals("")) mensagem =
                "Observação inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Checks each header start-position field by passing 0, 0M and 400M to Util.ConsistirNum.
        /// ConsistirTamanho passes 0, 1 and 250 instead, so the same checker gets different
        /// arguments for start positions and sizes.
        /// </summary>
        public string ConsistirInicio(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 0M, 400M).Equals(""))
            {
                mensagem = "Início de coluna inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Used for every header size field, each paired in Consistir with the start field checked
        /// just before it.
        /// </summary>
        public string ConsistirTamanho(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 1, 250).Equals(""))
            {
                mensagem = "Tamanho de coluna inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Valid values come from CNABLayout.TiposValidos through Util.ConsistirFaixa, and only
        /// whether that result is empty matters.
        /// </summary>
        public string ConsistirTipo(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirFaixa(x, CNABLayout.TiposValidos).Equals(""))
            {
                mensagem = "Tipo de layout inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Performs the same check against CNABLayoutDef.TiposValidos, applied to each definition's
        /// record type.
        /// </summary>
        public string ConsistirTipoRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirFaixa(x, CNABLayoutDef.TiposValidos).Equals(""))
            {
                mensagem = "Tipo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Field numbers go through Util.ConsistirNum with 0, 1 and 100.
        /// </summary>
        public string ConsistirCampoRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 1, 100).Equals(""))
            {
                mensagem = "Número do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Definition start positions use 1 and 401 as the last two arguments, while
        /// ConsistirInicio uses 0M and 400M for header starts.
        /// </summary>
        public string ConsistirPosicaoInicialRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 1, 401).Equals(""))
            {
                mensagem = "Posição inicial do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Definition sizes use 1 and 400, a larger last argument than the 250 that
        /// ConsistirTamanho uses for header sizes.
        /// </summary>
        public string ConsistirTamanhoRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 1, 400).Equals(""))
            {
                mensagem = "Tamanho do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Computes the last column a definition occupies as posicao + tamanho - 1. It checks that
        /// value with Util.ConsistirNum against 1 and a limit chosen from the layout type: 401 by
        /// default, or 251 when tipo is exactly "250". For example, posicao 391 and tamanho 10 give
        /// 400, checked against 401; with tipo "250" the same field is checked against 251.
        /// </summary>
        public string ConsistirDeslocamentoRef(decimal posicao, decimal tamanho, string tipo)
        {
            string mensagem = "";

            int max = 401;
            // String.Equals is ordinal and exact here, so "250 " with a trailing space, or any
            // other value, falls back to 401. A null layout Tipo throws on this call.
            if (tipo.Equals("250")) max = 251;

            // The arithmetic is in decimal, so any fraction from the inputs is kept in the text.
            // For example, 10.5 and 2 give 11.5, which is checked as is.
            string y = (posicao + tamanho - 1).ToString();

            if (!Util.ConsistirNum(y, 0, 1, max).Equals(""))
            {
                mensagem = "Deslocamento ultrapassa tamanho do registro. " +
                    y +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Decimal places go through Util.ConsistirNum with 0, 0 and 8.
        /// </summary>
        public string ConsistirDecimaisRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 0, 0, 8).Equals(""))
            {
                mensagem = "Número de casas decimais do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// The description goes through Util.ConsistirAlfa with 50, not ConsistirAlfaBranco as used
        /// for mask, constant and domain.
        /// </summary>
        public string ConsistirDescricaoRef(string x)
        {
            string mensagem = Util.ConsistirAlfa(x, 50);

            if (!mensagem.Equals("")) mensagem =
                "Descrição do campo de referência inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Mask and constant share the same check, Util.ConsistirAlfaBranco with 50. Values loaded
        /// by Ler arrive here as a single space when the column was null.
        /// </summary>
        public string ConsistirMascaraRef(string x)
        {
            string mensagem = Util.ConsistirAlfaBranco(x, 50);

            if (!mensagem.Equals("")) mensagem =
                "Máscara do campo de referência inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        public string ConsistirConstanteRef(string x)
        {
            string mensagem = Util.ConsistirAlfaBranco(x, 50);

            if (!mensagem.Equals("")) mensagem =
                "Constante do campo de referência inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Routine names are checked against CNABLayoutDef.RotinasValidas. Ler turns a null routine
        /// into a single space, so a layout loaded and revalidated passes only if
        /// Util.ConsistirFaixa accepts that value.
        /// </summary>
        public string ConsistirRotinaRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirFaixa(x, CNABLayoutDef.RotinasValidas).Equals(""))
            {
                mensagem = "Rotina de referência inválida. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Checked against CNABLayoutDef.FlagsAlfaNumValidos. A null column reads back as 'A' from
        /// Ler.
        /// </summary>
        public string ConsistirFlagAlfaNumRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirFaixa(x, CNABLayoutDef.FlagsAlfaNumValidos).Equals(""))
            {
                mensagem = "Flag alfanumérico de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Passes 2 as the second argument where the integer checks pass 0, with 0 and 9999999 as
        /// the last two arguments.
        /// </summary>
        public string ConsistirValorInfRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 2, 0, 9999999).Equals(""))
            {
                mensagem = "Menor valor do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Uses the same arguments as ConsistirValorInfRef, applied to the upper value.
        /// </summary>
        public string ConsistirValorSupRef(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirNum(x, 2, 0, 9999999).Equals(""))
            {
                mensagem = "Maior valor do campo de referência inválido. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Domain text goes through Util.ConsistirAlfaBranco with 100.
        /// </summary>
        public string ConsistirDominioRef(string x)
        {
            string mensagem = Util.ConsistirAlfaBranco(x, 100);

            if (!mensagem.Equals("")) mensagem =
                "Domínio do campo de referência inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Bank occurrence codes go through Util.ConsistirAlfa with 6. This is the value Ler sorts
        /// occurrences by.
        /// </summary>
        public string ConsistirOcorrenciaBanco(string x)
        {
            string mensagem = Util.ConsistirAlfa(x, 6);

            if (!mensagem.Equals("")) mensagem =
                "Ocorrência do banco inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        /// <summary>
        /// Internal occurrences are checked against CNABLayoutOcorr.OcorrenciasInternasValidas.
        /// </summary>
        public string ConsistirOcorrenciaInterna(string x)
        {
            string mensagem = "";

            if (!Util.ConsistirFaixa(x, CNABLayoutOcorr.OcorrenciasInternasValidas).Equals(""))
            {
                mensagem = "Ocorrência interna inválida. " +
                    x +
                    Environment.NewLine;
            }
            return mensagem;
        }

        /// <summary>
        /// Occurrence descriptions use Util.ConsistirAlfa with 50, the same check as definition
        /// descriptions.
        /// </summary>
        public string ConsistirOcorrenciaDescricao(string x)
        {
            string mensagem = Util.ConsistirAlfa(x, 50);

            if (!mensagem.Equals("")) mensagem =
                "Descrição de ocorrência inválida. " +
                x +
                Environment.NewLine;

            return mensagem;
        }

        public static IList<CNABLayout> GetTable()
        {
            IList<CNABLayout> lista =
                new List<CNABLayout>();

            SqlDataReader rs = null;
            using (SqlConnection connection = new SqlConnection(Parametro.Conexao))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.Connection = connection;

                try
                {
                    string sql = "";

                    sql += " select ";
                    sql += "      CaixaContas.Seq, ";
                    sql += "      CaixaContas.Codigo, ";
                    sql += "      CaixaContas.Nome, ";
                    sql += "      CaixaContas.Tradutor, ";
                    sql += "      CaixaContas.Tipo, ";
                    sql += "      case ";
                    sql += "        when CaixaContas.Tipo = 'T' then 'Tesouraria' ";
                    sql += "        when CaixaContas.Tipo = 'B' then 'Bancária' ";
                    sql += "        when CaixaContas.Tipo = 'C' then 'Caixa' ";
                    sql += "        when CaixaContas.Tipo = 'I' then 'Investimento' ";
                    sql += "        when CaixaContas.Tipo = 'P' then 'Poupança' ";
                    sql += "        else 'Caixa' ";
                    sql += "      end as TipoNome, ";
                    sql += "      CaixaContas.Saldo, ";
                    sql += "      CaixaContas.SaldoBloqueado, ";
                    sql += "      coalesce(CaixaContas.LimiteCredito, 0) as LimiteCredito, ";
                    sql += "      CaixaContas.PercJurosMes, ";
                    sql += "      CaixaContas.Grupo, ";
                    sql += "      Grupos.Nome as GrupoNome, ";
                    sql += "      CaixaContas.LinhasExtrato, ";
                    sql += "      CaixaContas.Edicao, ";
                    sql += "      CaixaContas.Operador, ";
                    sql += "      CaixaContas.Filial, ";
                    sql += "      coalesce(CaixaContas.OperadorExclusivo, '') as OperadorExclusivo ";
                    sql += "from CaixaContas, Grupos ";
                    sql += "where Grupos.Grupo = CaixaContas.Grupo ";
                    sql += " order by Codigo ";

                    command.CommandText = sql;

                    rs = command.ExecuteReader();

                    while (rs.Read())
                    {
                        CNABLayout local = new CNABLayout();

                        lista.Add(local);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CaixaDAL - Falha na coleta de Caixas. \n" + ex.Message);
                }
                finally
                {
                    if (rs != null) rs.Close();
                    if (connection != null) connection.Close();
                }

                return lista;
            }
        }

        /// <summary>
        /// Builds the data for a layout picker: every layout's Nome and Codigo plus one extra row
        /// named 'Indefinido' with an empty code. PesquisaDAL.Pesquisar receives the SQL and a new
        /// DataSet, which is returned.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            string sql = "";

            sql += " select ";
            sql += " Nome as Nome, ";
            sql += " Codigo as Codigo ";
            sql += " from CNABLayoutes ";
            // union all keeps every row, and the placeholder is added even when CNABLayoutes is
            // empty, so the result always has at least one row.
            sql += " union all ";
            sql += " select ";
            sql += " 'Indefinido' as Nome, ";
            sql += " '' as Codigo ";
            // order by 2 sorts by Codigo and applies to the whole union, not only to the second
            // select. Nome is not wrapped in coalesce here, so a layout with a null name appears
            // with a null display value.
            sql += " order by 2 ";

            PesquisaDAL.Pesquisar(sql, ds);

            return ds;
        }
    }
}
