/*
 * Reads, validates and writes customer and supplier records in Clientes, with their extra
 * addresses in ClientesEnderecos and their notes in ClientesAnotacoes, using ADO.NET on SQL
 * Server; each public method opens its own connection from Parametro.Conexao. Incluir and Alterar
 * first run Consistir(Clifor), which joins many field checks and lookups into one
 * newline-separated message. They then write the main row, EditarEnderecos and EditarAnotacoes
 * inside one TransactionScope, so all parts commit or roll back together. The existence checks
 * return an empty string when the row exists and a message when it does not. Atualizar reads a
 * record, adjusts its purchase counters from a sales note and saves it through Alterar.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;
using System.Data;
using System.Transactions;

using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every method is static except the five small getters at the end, which need an instance. The
    /// class keeps no shared state, so each call opens and closes its own SqlConnection, and
    /// methods can be called in any order.
    /// </summary>
    public class CliforDAL
    {
        /// <summary>
        /// Lê um cliente específico.
        /// </summary>
        /// <param name="clifor">Classe do cliente a ser carregada com os dados</param>
        /// <returns>Retorna vazio para a execução correta ou o erro.</returns>
        public static string Ler(Clifor clifor)
        {
            // Stays empty on success. Inside the loop it is replaced by the salesperson lookup
            // result, and on a miss by the not-found message, so callers must test for an empty
            // string, not only for an exception, to know the record loaded completely.
            string resultado = "";

            // Declared outside the try so the finally block can close it; it stays null if the
            // command fails before ExecuteReader returns.
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                // Open sits before the try, so a failure to connect reaches the caller as the raw
                // SqlException, without the 'Falha na leitura' prefix used for the other failures
                // here.
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    String sql = "";
                    // top 1 limits the result to a single row even if several rows shared a code,
                    // so the read loop below runs at most once.
                    sql = sql + "  select top 1 ";
                    sql = sql + "  Clientes.Codigo, ";
                    sql = sql + "  Clientes.Nome, ";
                    sql = sql + "  Clientes.NomeReduzido, ";
                    sql = sql + "  Clientes.CNPJ, ";
                    sql = sql + "  Clientes.InscEst, ";
                    sql = sql + "  Clientes.TipoDoc, ";
                    sql = sql + "  Clientes.Doc, ";
                    sql = sql + "  Clientes.Endereco, ";
                    sql = sql + "  Clientes.Bairro, ";
                    sql = sql + "  Clientes.Cidade, ";
                    sql = sql + "  Clientes.CEP, ";
                    sql = sql + "  Clientes.Estado, ";
                    sql = sql + "  Clientes.Pais, ";
                    sql = sql + "  Clientes.RegiaoVendas, ";
                    sql = sql + "  Clientes.RegiaoFiscal, ";
                    sql = sql + "  Clientes.GrupoImpostos, ";
                    sql = sql + "  Clientes.GrupoPrecos, ";
                    sql = sql + "  Clientes.CategCredito, ";
                    sql = sql + "  Clientes.Vendedor, ";
                    sql = sql + "  Clientes.Portador, ";
                    sql = sql + "  Clientes.Holding, ";
                    // A record whose Holding is its own code shows its own Nome. Otherwise the
                    // subquery fetches the holding's name, which is NULL when that code has no
                    // row. When Holding itself is NULL neither comparison is true, and the else
                    // gives a single space that the Trim in the loop turns into an empty string.
                    sql = sql + "  case";
                    sql = sql + "    when Holding = Clientes.Codigo then Clientes.Nome ";
                    sql = sql + "    when Holding <> Clientes.Codigo then (select HClientes.Nome from Clientes HClientes where HClientes.Codigo = Clientes.Holding) ";
                    sql = sql + "    else ' ' ";
                    sql = sql + "  end as CentralizadoraNome, ";
                    // Renda, Compras and DiasAtraso are forced to 0 because the loop parses them
                    // with Decimal.Parse, which would throw on the empty string that a DBNull
                    // turns into.
                    sql = sql + "  coalesce(Clientes.Renda, 0) as Renda, ";
                    sql = sql + "  coalesce(Clientes.Compras, 0) as Compras, ";
                    sql = sql + "  coalesce(Clientes.DiasAtraso, 0) as DiasAtraso, ";
                    // Date columns get a fixed fallback for the same reason: DateTime.Parse of an
                    // empty string would throw. A record with no purchase therefore reads back
                    // with that fixed day in UltimaCompra rather than failing.
                    sql = sql + "  coalesce(Clientes.UltimaCompra, '1900-01-01') as UltimaCompra, ";
                    // MorAtraso has no coalesce, so a NULL here makes the Decimal.Parse in the
                    // loop throw and the whole read fail with the wrapped message. The same holds
                    // for XComissao, XCusto, EnderecoNumero and Qualidade.
                    sql = sql + "  Clientes.MorAtraso, ";
                    sql = sql + "  Clientes.Pessoa, ";
                    // Pessoa 'F' maps to 'Física', and every other value, including NULL, maps to
                    // 'Jurídica'. Estatus below works the same way, with 'A' as the only active
                    // code.
                    sql = sql + "  case";
                    sql = sql + "    when Clientes.Pessoa = 'F' then 'Física'";
                    sql = sql + "  else  'Jurídica' ";
                    sql = sql + "  end as PessoaNome, ";
                    sql = sql + "  Clientes.Estatus, ";
                    sql = sql + "  case";
                    sql = sql + "   when Clientes.Estatus = 'A' then 'Ativo'";
                    sql = sql + "   else 'Inativo' ";
                    sql = sql + "  end as StatusNome, ";
                    sql = sql + "  Clientes.Tipo, ";
                    sql = sql + "  Clientes.Sexo, ";
                    // Sexo has two explicit codes; anything else, including NULL, shows as
                    // 'Jurídico'.
                    sql = sql + "  case";
                    sql = sql + "    when Clientes.Sexo = 'M' then 'Masculino' ";
                    sql = sql + "    when Clientes.Sexo = 'F' then 'Feminino' ";
                    sql = sql + "    else 'Jurídico' ";
                    sql = sql + "  end as SexoNome, ";
                    sql = sql + "  Clientes.Contato, ";
                    sql = sql + "  Clientes.Telefone, ";
                    sql = sql + "  Clientes.Celular, ";
                    sql = sql + "  Clientes.Fax, ";
                    sql = sql + "  Clientes.EMail, ";
                    sql = sql + "  coalesce(Clientes.Datta, '1900-01-01') as Datta, ";
                    sql = sql + "  coalesce(Clientes.DattaInclusao, '1900-01-01') as DattaInclusao, ";
                    sql = sql + "  coalesce(Clientes.DattaNascimento, '1900-01-01') as DattaNascimento, ";
                    sql = sql + "  Clientes.XComissao, ";
                    sql = sql + "  Clientes.Texto, ";
                    sql = sql + "  Clientes.Arquivo, ";
                    sql = sql + "  Clientes.Filiacao, ";
                    sql = sql + "  Clientes.Edicao, ";
                    sql = sql + "  Clientes.Operador, ";
                    sql = sql + "  Clientes.Ficha, ";
                    sql = sql + "  Clientes.XCusto, ";
                    sql = sql + "  Clientes.Bairro35, ";
                    sql = sql + "  Clientes.Cidade35, ";
                    sql = sql + "  Clientes.PontoReferencia, ";
                    sql = sql + "  Clientes.Distrito, ";
                    sql = sql + "  Clientes.HorarioEntrega, ";
                    sql = sql + "  Clientes.CodigoMunicipio, ";
                    // Municipios is left-joined below, so a CodigoMunicipio with no matching row
                    // still returns the client, with NomeMunicipio as a space that Trim turns into
                    // an empty string.
                    sql = sql + "  coalesce(Municipios.Nome, ' ') as NomeMunicipio, ";
                    sql = sql + "  Clientes.EnderecoNumero, ";
                    sql = sql + "  Clientes.EnderecoComplemento, ";
                    sql = sql + "  Clientes.InscMunicipal, ";
                    sql = sql + "  Clientes.HabilitacaoSituacao, ";
                    // Only 'S' reads as 'Sim'; any other value, including NULL, reads as 'Não'.
                    sql = sql + "  case";
                    sql = sql + "    when Clientes.HabilitacaoSituacao = 'S' then 'Sim' ";
                    sql = sql + "    else 'Não' ";
                    sql = sql + "   end as HabilitacaoSituacaoNome, ";
                    sql = sql + "  coalesce(Clientes.HabilitacaoDatta, '1900-01-01') as HabilitacaoDatta, ";
                    sql = sql + "  Clientes.HabilitacaoCodigo, ";
                    sql = sql + "  Clientes.EMailNFe, ";
                    sql = sql + "  Clientes.EMail60, ";
                    sql = sql + "  Clientes.EMailFinanceiro, ";
                    sql = sql + "  Clientes.TipoContribuinte, ";
                    // TipoContribuinte codes '1', '2' and '3' get names. ConsistirInscricao treats
                    // '1' as the only code that requires a real state registration.
                    sql = sql + "  case";
                    sql = sql + "    when Clientes.TipoContribuinte = '1' then 'Contribuinte' ";
                    sql = sql + "    when Clientes.TipoContribuinte = '2' then 'Isento' ";
                    sql = sql + "    when Clientes.TipoContribuinte = '3' then 'Não Contribuinte' ";
                    sql = sql + "  else ' ' ";
                    sql = sql + "  end as TipoContribuinteNome, ";
                    sql = sql + "  Clientes.Qualidade, ";
                    sql = sql + "  Clientes.Essencia, ";
                    // Essencia 'A' and any unknown value both read as 'Ambos'; the unknown case
                    // carries a trailing space that the Trim in the loop removes.
                    sql = sql + "  case";
                    sql = sql + "   when Clientes.Essencia = 'C' then 'Cliente' ";
                    sql = sql + "   when Clientes.Essencia = 'F' then 'Fornecedor' ";
                    sql = sql + "   when Clientes.Essencia = 'A' then 'Ambos' ";
                    sql = sql + "   else 'Ambos ' ";
                    sql = sql + "  end as EssenciaNome, ";
                    sql = sql + "  Clientes.CContabil ";
                    sql = sql + "   from Clientes ";
                    sql = sql + "        left join Municipios ";
                    sql = sql + "               on Municipios.Codigo = Clientes.CodigoMunicipio ";
                    // The code is sent as a parameter rather than concatenated, so quotes in
                    // Codigo need no escaping here, unlike in the extract queries further down.
                    sql = sql + "  where Clientes.Codigo = @Codigo ";

                    comando.CommandText = sql;

                    // The caller fills clifor.Codigo before the call. The same object is then
                    // overwritten field by field with the stored values.
                    comando.Parameters.Add(new SqlParameter("@Codigo", clifor.Codigo));

                    reader = comando.ExecuteReader();

                    Boolean Achou = false;
                    // Achou records whether a row arrived, so the not-found case can be told apart
                    // from a successful read after the loop.
                    while (reader.Read())
                    {
                        Achou = true;

                        // Every text column is trimmed, so padded values come back without
                        // trailing blanks. The address and note lists are not touched here; they
                        // need LerEnderecos and LerAnotacoes.
                        clifor.Codigo = reader["Codigo"].ToString().Trim();
                        clifor.Nome = reader["Nome"].ToString().Trim();
                        clifor.NomeReduzido = reader["NomeReduzido"].ToString().Trim();
                        clifor.CNPJ = reader["CNPJ"].ToString().Trim();
                        clifor.InscricaoEstadual = reader["InscEst"].ToString().Trim();
                        clifor.TipoDocumento = reader["TipoDoc"].ToString().Trim();
                        clifor.Documento = reader["Doc"].ToString().Trim();
                        // clifor.Endereco and clifor.Vendedor are written through, not created, so
                        // the Clifor passed in must already hold both objects.
                        clifor.Endereco.Logradouro = reader["Endereco"].ToString().Trim();
                        clifor.Endereco.Bairro = reader["Bairro"].ToString().Trim();
                        clifor.Endereco.Cidade = reader["Cidade"].ToString().Trim();
                        clifor.Endereco.CEP = reader["CEP"].ToString().Trim();
                        clifor.Endereco.Estado = reader["Estado"].ToString().Trim();
                        clifor.Endereco.Pais = reader["Pais"].ToString().Trim();
                        clifor.CodTerritorio = reader["RegiaoVendas"].ToString().Trim();
                        // This second assignment replaces the Cidade column read earlier with the
                        // name joined from Municipios. After Ler the city therefore follows
                        // CodigoMunicipio, and it is empty when no municipality matches.
                        clifor.Endereco.Cidade = reader["NomeMunicipio"].ToString().Trim();
                        clifor.CodRegiaoFiscal = reader["RegiaoFiscal"].ToString().Trim();
                        clifor.CodGrupoImposto = reader["GrupoImpostos"].ToString().Trim();
                        clifor.CodGrupoPreco = reader["GrupoPrecos"].ToString().Trim();
                        clifor.CodCategoriaCredito = reader["CategCredito"].ToString().Trim();
                        clifor.Vendedor.Codigo = reader["Vendedor"].ToString().Trim();
                        clifor.CodCarteira = reader["Portador"].ToString().Trim();
                        clifor.CodCentralizadora = reader["Holding"].ToString().Trim();
                        clifor.CentralizadoraNome = reader["CentralizadoraNome"].ToString().Trim();
                        // These parses work on the text form of each value; the round trip holds
                        // because ToString and Parse both use the current culture.
                        clifor.Renda = Decimal.Parse(reader["Renda"].ToString());
                        clifor.Compras = Decimal.Parse(reader["Compras"].ToString());
                        clifor.DiasAtraso = Decimal.Parse(reader["DiasAtraso"].ToString());
                        clifor.UltimaCompra = DateTime.Parse(reader["UltimaCompra"].ToString());
                        clifor.MorAtraso = Decimal.Parse(reader["MorAtraso"].ToString());
                        clifor.Pessoa = reader["Pessoa"].ToString().Trim();
                        clifor.PessoaNome = reader["PessoaNome"].ToString().Trim();
                        clifor.Status = reader["Estatus"].ToString().Trim();
                        clifor.StatusNome = reader["StatusNome"].ToString().Trim();
                        clifor.CodTipo = reader["Tipo"].ToString().Trim();
                        clifor.Sexo = reader["Sexo"].ToString().Trim();
                        clifor.SexoNome = reader["SexoNome"].ToString().Trim();
                        clifor.Endereco.Contato = reader["Contato"].ToString().Trim();
                        clifor.Endereco.Telefone = reader["Telefone"].ToString().Trim();
                        clifor.Endereco.Celular = reader["Celular"].ToString().Trim();
                        clifor.Endereco.Fax = reader["Fax"].ToString().Trim();
                        clifor.Endereco.EMail = reader["EMail"].ToString().Trim().Trim();
                        clifor.Data = DateTime.Parse(reader["Datta"].ToString());
                        clifor.DataInclusao = DateTime.Parse(reader["DattaInclusao"].ToString());
                        clifor.DataNascimento = DateTime.Parse(reader["DattaNascimento"].ToString());
                        
                        clifor.XComissao = Decimal.Parse(reader["XComissao"].ToString());
                        clifor.Texto = reader["Texto"].ToString().Trim();
                        clifor.Arquivo = reader["Arquivo"].ToString().Trim();
                        clifor.Filiacao = reader["Filiacao"].ToString().Trim();
                        clifor.Ficha = reader["Ficha"].ToString().Trim();
                        clifor.XCusto = Decimal.Parse(reader["XCusto"].ToString());
                        clifor.Endereco.PontoReferencia = reader["PontoReferencia"].ToString().Trim();
                        clifor.Endereco.Distrito = reader["Distrito"].ToString().Trim();
                        clifor.Endereco.HorarioEntrega = reader["HorarioEntrega"].ToString().Trim();
                        clifor.Endereco.CodMunicipio = reader["CodigoMunicipio"].ToString().Trim();
                        clifor.Endereco.Numero = Decimal.Parse(reader["EnderecoNumero"].ToString());
                        clifor.Endereco.Complemento = reader["EnderecoComplemento"].ToString().Trim();
                        clifor.InscMunicipal = reader["InscMunicipal"].ToString().Trim();
                        clifor.HabilitacaoSituacao = reader["HabilitacaoSituacao"].ToString().Trim();
                        clifor.HabilitacaoSituacaoNome = reader["HabilitacaoSituacaoNome"].ToString().Trim();
                        clifor.HabilitacaoData = DateTime.Parse(reader["HabilitacaoDatta"].ToString());
                        clifor.HabilitacaoCodigo = reader["HabilitacaoCodigo"].ToString().Trim();
                        clifor.EMailNFe = reader["EMailNFe"].ToString().Trim();
                        clifor.EMailFinanceiro = reader["EMailFinanceiro"].ToString().Trim();
                        clifor.TipoContribuinte = reader["TipoContribuinte"].ToString().Trim();
                        clifor.Qualidade = Decimal.Parse(reader["Qualidade"].ToString());
                        clifor.Essencia = reader["Essencia"].ToString().Trim();
                        clifor.EssenciaNome = reader["EssenciaNome"].ToString().Trim();
                        clifor.CContabil = reader["CContabil"].ToString().Trim();

                        // A blank state registration is set to 'ISENTO' on read. That is the only
                        // value ConsistirInscricao accepts when TipoContribuinte is not '1'.
                        if (clifor.InscricaoEstadual.Trim().Equals("")) clifor.InscricaoEstadual = "ISENTO";

                        // The salesperson is loaded through VendedorDAL.Ler into the same Vendedor
                        // object, and its return value becomes Ler's result. A non-empty value
                        // from it makes Ler report failure to callers such as Atualizar, even
                        // though the Clifor fields are already filled.
                        resultado = VendedorDAL.Ler(clifor.Vendedor);

                    }
                    if (!Achou)
                    {
                        // Returning from inside the try still runs the finally block, so the
                        // reader and connection are closed on the not-found path too.
                        resultado = "Não existe clifor " + clifor.Codigo;
                        return resultado;
                    }

                }

                catch (Exception ex)
                {
                    // Any failure, including a parse error on one column, is rethrown as a new
                    // Exception that carries only the inner message text; the original exception
                    // is not attached as InnerException.
                    throw new Exception("CliforDAL - Falha na leitura de clifor. \n" + ex.Message);
                }
                finally
                {
                    // The using block would dispose the connection anyway; these explicit closes
                    // make sure the reader is closed before its connection.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return resultado;
            }
        }   // fim do método ler 


        /// <summary>
        /// Pesquisa a existência de cliente-forncedor.
        /// </summary>
        /// <param name="codigo">Código a ser pesquisado tabela</param>
        /// <returns>String de erros de consistência</returns>
        public static string Consistir(string codigo)
        {
            // The result reads the opposite way from a boolean: an empty string means the code
            // exists, and a message means it does not. Incluir, Alterar, Excluir and
            // ConsistirCentralizadora all depend on that convention.
            string retorno = "";

            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                try
                {
                    // Here Open sits inside the try, so connection failures come back wrapped,
                    // unlike in Ler.
                    con.Open();

                    String s;

                    SqlCommand com = con.CreateCommand();
                    com.Connection = con;

                    // count(*) always returns exactly one row, so the ExecuteScalar result is
                    // never null. A code present twice counts 2 and is still reported as existing.
                    s = "select count(*) from Clientes where Codigo = @Codigo ";

                    com.CommandText = s;
                    com.Parameters.Clear();
                    com.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    int contador = (int)com.ExecuteScalar();

                    if (contador == 0)
                    {
                        retorno = "Não existe o cliente / formecedor. ";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na consistência da existência de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Lê o clifor pelo cnpj.
        /// </summary>
        public static string LerPorCNPJ(string cnpj)
        {
            // Returns the Codigo of one client with this CNPJ, or an empty string when none has
            // it. The value is not trimmed, so Consistir(Clifor) trims both sides before
            // comparing.
            string retorno = "";
            
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    String sql = "";
                    // top 1 without an order by lets SQL Server return any matching row when
                    // several share the CNPJ. Consistir(Clifor) uses the result only when
                    // LerCNPJDuplo reports exactly one match.
                    sql = sql + "  select top 1 ";
                    sql = sql + "  Codigo ";
                    sql = sql + "   from Clientes ";
                    sql = sql + "  where CNPJ = @CNPJ ";

                    comando.CommandText = sql;

                    comando.Parameters.Add(new SqlParameter("@CNPJ", cnpj));

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        retorno = reader["Codigo"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL   -  Falha na leitura por CNPJ\n" + ex.Message);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (conexao != null) conexao.Close();
                }
                return retorno;
            }
        }   // fim do método LerPorCNPJ



        /// <summary>
        /// Pesquisa a existência de cnpj duplo.
        /// </summary>
        /// <param name="cnpj"></param>
        /// <returns>Quantidade de registros com o CNPJ</returns>
        public static Int32 LerCNPJDuplo(string cnpj)
        {
            // Counts every row with this CNPJ, including the record being edited, so for an
            // existing client a count of 1 may be that client itself. Consistir(Clifor) settles
            // that by asking LerPorCNPJ whose code it is.
            Int32 contador = 0;

            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                try
                {
                    con.Open();

                    String s;

                    SqlCommand com = con.CreateCommand();
                    com.Connection = con;

                    s = "select count(*) from Clientes where CNPJ = @CNPJ ";

                    com.CommandText = s;
                    com.Parameters.Clear();
                    com.Parameters.Add(new SqlParameter("@CNPJ", cnpj));

                    // An empty CNPJ is counted like any other value, so when several records have
                    // a blank CNPJ the count is above 1.
                    contador = (int)com.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura de múltiplos CNPJ. \n" + ex.Message);
                }
                finally
                {
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return contador;
            }
        }
        /// <summary>
        /// Lê os endereços adicionais do clifor.
        /// </summary>
        /// <param name="clifor">Classe do clifor a receber os endereços</param>
        /// <returns>Retorna vazio para a execução correta ou o erro.</returns>
        public static string LerEnderecos(Clifor clifor)
        {
            // Always returns an empty string; problems surface only as exceptions.
            string resultado = "";

            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // The list is cleared first, so calling this twice does not duplicate entries;
                    // any unsaved edits in clifor.Enderecos are lost. Atualizar relies on this
                    // call to load addresses before Alterar, because EditarEnderecos rewrites the
                    // table from this list.
                    clifor.Enderecos.Clear();

                    String sql = "";
                    sql = sql + "  select ";
                    sql = sql + "  Codigo, ";
                    sql = sql + "  Nome, ";
                    sql = sql + "  Tipo, ";
                    sql = sql + "  Classe, ";
                    sql = sql + "  Endereco, ";
                    sql = sql + "  EnderecoNumero, ";
                    sql = sql + "  EnderecoComplemento, ";
                    sql = sql + "  Bairro, ";
                    sql = sql + "  Cidade, ";
                    sql = sql + "  CEP, ";
                    sql = sql + "  Estado, ";
                    sql = sql + "  Contato, ";
                    sql = sql + "  Telefone, ";
                    sql = sql + "  Celular, ";
                    sql = sql + "  EMail ";
                    sql = sql + "   from ClientesEnderecos ";
                    sql = sql + "  where Cliente = @Codigo ";

                    comando.CommandText = sql;

                    comando.Parameters.Add(new SqlParameter("@Codigo", clifor.Codigo));

                    reader = comando.ExecuteReader();

                    // Unlike Ler, these text values are not trimmed, and the query has no order
                    // by, so rows arrive in no guaranteed order. Only EnderecoNumero is parsed,
                    // and it throws if that column is NULL.
                    while (reader.Read())
                    {
                        Endereco endereco = new Endereco();
                        endereco.Codigo = reader["Codigo"].ToString();
                        endereco.Nome = reader["Nome"].ToString();
                        endereco.Tipo = reader["Tipo"].ToString();
                        endereco.Classe = reader["Classe"].ToString();
                        endereco.Logradouro = reader["Endereco"].ToString();
                        endereco.Numero = Decimal.Parse(reader["EnderecoNumero"].ToString());
                        endereco.Complemento = reader["EnderecoComplemento"].ToString();
                        endereco.Bairro = reader["Bairro"].ToString();
                        endereco.Cidade = reader["Cidade"].ToString();
                        endereco.CEP = reader["CEP"].ToString();
                        endereco.Estado = reader["Estado"].ToString();
                        endereco.Contato = reader["Contato"].ToString();
                        endereco.Telefone = reader["Telefone"].ToString();
                        endereco.Celular = reader["Celular"].ToString();
                        endereco.EMail = reader["EMail"].ToString();

                        clifor.Enderecos.Add(endereco);
                    }

                }

                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura de endereços de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return resultado;
            }
        }   // fim do método ler 

        /// <summary>
        /// Lê as anotações do clifor.
        /// </summary>
        /// <param name="clifor">Classe do clifor a receber as anotações</param>
        /// <returns>Retorna vazio para a execução correta ou o erro.</returns>
        public static string LerAnotacoes(Clifor clifor)
        {
            string resultado = "";

            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // Cleared first for the same reason as in LerEnderecos. Notes come back in no
                    // guaranteed order because the query has no order by.
                    clifor.Anotacoes.Clear();

                    String sql = "";
                    sql = sql + "  select ";
                    sql = sql + "  Numero, ";
                    sql = sql + "  Datta, ";
                    sql = sql + "  Observacao ";
                    sql = sql + "   from ClientesAnotacoes ";
                    sql = sql + "  where Clifor = @Codigo ";

                    comando.CommandText = sql;

                    comando.Parameters.Add(new SqlParameter("@Codigo", clifor.Codigo));

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        CliforAnotacao anotacao = new CliforAnotacao();

                        // Numero and Datta are parsed from text, so a NULL in either throws and
                        // aborts the whole list with the wrapped message.
                        anotacao.Numero = Decimal.Parse(reader["Numero"].ToString());
                        anotacao.Data = DateTime.Parse(reader["Datta"].ToString());
                        anotacao.Observacao = reader["Observacao"].ToString();

                        clifor.Anotacoes.Add(anotacao);
                    }

                }

                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura de anotações de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return resultado;
            }
        }   // fim do método ler 

        /// <summary>
        /// Lê uma anotação específica.
        /// </summary>
        public static String LerAnotacao(String clifor, decimal numero)
        {
            // Only tests existence: returns an empty string when note Numero exists for this
            // clifor and 'Não Existe' otherwise. EditarAnotacoes uses it to choose between update
            // and insert.
            String resultado = "";

            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                try
                {
                    con.Open();

                    String s;

                    SqlCommand com = con.CreateCommand();
                    com.Connection = con;

                    s = "select count(*) from ClientesAnotacoes where Clifor = @Codigo and Numero = @Numero; ";

                    com.CommandText = s;
                    com.Parameters.Clear();
                    com.Parameters.Add(new SqlParameter("@Codigo", clifor));
                    com.Parameters.Add(new SqlParameter("@Numero", numero));

                    int contador = (int)com.ExecuteScalar();

                    if (contador == 0)
                    {
                        resultado = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura rápida de anotações de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return resultado;
            }
        }
        /// <summary>
        /// Lê um endereco específica.
        /// </summary>
        public static String LerEndereco(String clifor, String codigo)
        {
            // Same existence convention as LerAnotacao, keyed by client code and address code: an
            // empty string when the pair exists, 'Não Existe' otherwise.
            String resultado = "";

            using (SqlConnection con = new SqlConnection(Parametro.Conexao))
            {
                try
                {
                    con.Open();

                    String s;

                    SqlCommand com = con.CreateCommand();
                    com.Connection = con;

                    s = "select count(*) from ClientesEnderecos where Cliente = @Clifor and Codigo = @Codigo; ";

                    com.CommandText = s;
                    com.Parameters.Clear();
                    com.Parameters.Add(new SqlParameter("@Clifor", clifor));
                    com.Parameters.Add(new SqlParameter("@Codigo", codigo));

                    int contador = (int)com.ExecuteScalar();

                    if (contador == 0)
                    {
                        resultado = "Não Existe";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura rápida de endereço de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                return resultado;
            }
        }
        

        /// <summary>
        /// Leitura do extrato de financeiro de cliente e fornecedor.
        /// </summary>
        public static DataSet LerExtratoFinanceiro(String clifor, DateTime desde)
        {
            // Builds one statement that lists receivables and payables for the same code from the
            // given emission day on, and loads them into a DataSet through PesquisaDAL.Pesquisar.
            // Both halves of the union must keep the same column count and order, because union
            // all matches columns by position.
            DataSet dados = new DataSet();

            try
            {
                String sql = "";
                // RP tags the origin of each row, since after the union receivable and payable
                // rows have the same shape.
                sql = sql + " select 'Rec' as RP, ";
                sql = sql + "       CReceber.Seq, ";
                sql = sql + "       CReceber.Empresa, ";
                sql = sql + "       CReceber.Filial, ";
                sql = sql + "       CReceber.Numero, ";
                sql = sql + "       CReceber.Parcela, ";
                sql = sql + "       coalesce(CReceber.Especie, '') as Especie, ";
                sql = sql + "       case ";
                sql = sql + "           when CReceber.Situacao = 'A' then 'Aberto' ";
                sql = sql + "           else 'Fechado' ";
                sql = sql + "       end as Situacao, ";
                sql = sql + "       coalesce(CReceber.Motivo, '') as Motivo, ";
                sql = sql + "       coalesce(CReceber.Posicao, '') as Posicao, ";
                sql = sql + "       coalesce(CReceber.VrProposto, 0) as VrProposto, ";
                // Style 103 in convert gives dd/mm/yyyy text, so these dates arrive as strings
                // rather than DateTime values, and a NULL date becomes an empty string.
                sql = sql + "       coalesce(convert (char(10), CReceber.DattaVenc, 103), '') as DattaVenc, ";
                sql = sql + "       coalesce(convert (char(10), CReceber.DattaProposta, 103), '') as DattaProposta, ";
                sql = sql + "       coalesce(convert (char(10), CReceber.DattaEmissao, 103), '') as DattaEmissao, ";
                sql = sql + "       coalesce(convert (char(10), CReceber.DattaPag, 103), '') as DattaPag, ";
                sql = sql + "       coalesce(CReceber.Portador, '') as Portador, ";
                sql = sql + "       coalesce(CReceber.Natureza, '') as Natureza, ";
                sql = sql + "       coalesce(CReceber.Vendedor, '') as Vendedor, ";
                sql = sql + "       case ";
                // Receivable delay. For an open item it is the days from the proposed date to
                // today, for example proposed 10 days ago gives 10. For a paid item it is
                // DattaPag minus DattaProposta, for example paid 3 days after the proposed date
                // gives 3. Results of zero or less give 0.
                sql = sql + "         when CReceber.DattaPag is null and datediff(DAY, CReceber.DattaProposta, getdate()) > 0 then datediff(DAY, CReceber.DattaProposta, getdate()) ";
                sql = sql + "         when CReceber.DattaPag is not null and datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) > 0 then datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) ";
                sql = sql + "         else 0 ";
                sql = sql + "         end as Atraso, "; 
                sql = sql + "       coalesce(CReceber.Texto, '') as Texto, ";
                sql = sql + "       coalesce(CatCredito.Limite, '') as Limite";
                // The comma joins act as inner joins. A receivable whose client has no Clientes
                // row, or whose CategCredito matches no CatCredito row, is left out of the
                // extract.
                sql = sql + "  from CReceber, Clientes, CatCredito ";
                // The code is placed in the text as a literal with its single quotes doubled, so
                // O'K becomes 'O''K'. It is also trimmed, while the parameterised reads elsewhere
                // send the code as given.
                sql = sql + " where CReceber.Cliente      = '" + clifor.Trim().Replace("'", "''") + "' ";
                // desde is formatted as yyyyMMdd, a form SQL Server reads the same way under any
                // language setting. Converting DattaEmissao to Date drops its time of day, so
                // items issued on the start day itself are included.
                sql = sql + "   and (convert(Date, CReceber.DattaEmissao) >= '" + desde.ToString("yyyyMMdd") + "') ";
                sql = sql + "   and Clientes.Codigo = CReceber.Cliente ";
                sql = sql + "   and CatCredito.Codigo = Clientes.CategCredito ";
                sql = sql + " union all ";
                sql = sql + " select 'Pag' as RP, ";
                sql = sql + "       CPagar.Seq, ";
                sql = sql + "       CPagar.Empresa, ";
                sql = sql + "       CPagar.Filial, ";
                sql = sql + "       CPagar.Numero, ";
                sql = sql + "       CPagar.Parcela, ";
                sql = sql + "       coalesce(CPagar.Especie, '') as Especie, ";
                sql = sql + "       case ";
                sql = sql + "           when CPagar.Situacao = 'A' then 'Aberto' ";
                sql = sql + "           else 'Fechado' ";
                sql = sql + "       end as Situacao, ";
                sql = sql + "       coalesce(CPagar.Motivo, '') as Motivo, ";
                sql = sql + "       coalesce(CPagar.Posicao, '') as Posicao, ";
                sql = sql + "       coalesce(CPagar.VrProposto, 0) as VrProposto, ";
                sql = sql + "       coalesce(convert (char(10), CPagar.DattaVenc, 103), '') as DattaVenc, ";
                sql = sql + "       coalesce(convert (char(10), CPagar.DattaProposta, 103), '') as DattaProposta, ";
                sql = sql + "       coalesce(convert (char(10), CPagar.DattaEmissao, 103), '') as DattaEmissao, ";
                sql = sql + "       coalesce(convert (char(10), CPagar.DattaPag, 103), '') as DattaPag, ";
                sql = sql + "       coalesce(CPagar.Portador, '') as Portador, ";
                sql = sql + "       coalesce(CPagar.Natureza, '') as Natureza, ";
                // Payables put Comprador in the Vendedor column, so both halves share column
                // names; the union takes its names from the first select.
                sql = sql + "       coalesce(CPagar.Comprador, '') as Vendedor, ";
                sql = sql + "       case ";
                // Payable delay counts the same way for paid items: DattaPag minus DattaProposta,
                // for example paid 5 days after the proposed date gives 5. Open items count from
                // the proposed date to today, as for receivables.
                sql = sql + "         when CPagar.DattaPag is null and datediff(DAY, CPagar.DattaProposta, getdate()) > 0 then datediff(DAY, CPagar.DattaProposta, getdate()) ";
                sql = sql + "         when CPagar.DattaPag is not null and datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) > 0 then datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) ";
                sql = sql + "         else 0 ";
                sql = sql + "         end as Atraso, "; 
                sql = sql + "       coalesce(CPagar.Texto, '') as Texto, ";
                sql = sql + "       coalesce(CatCredito.Limite, '') as Limite ";
                sql = sql + "  from CPagar, Clientes, CatCredito ";
                sql = sql + " where CPagar.Fornecedor   = '" + clifor.Trim().Replace("'", "''") + "' ";
                sql = sql + "   and (convert(Date, CPagar.DattaEmissao) >= '" + desde.ToString("yyyyMMdd") + "') ";
                sql = sql + "   and Clientes.Codigo = CPagar.Fornecedor ";
                sql = sql + "   and CatCredito.Codigo = Clientes.CategCredito ";
                // The numbers refer to positions in the select list: 4 is Filial, 6 is Parcela and
                // 7 is Especie. Adding or removing a column before these positions changes the
                // sort without any error.
                sql = sql + " order by 4, 6, 7 ";

                dados.Clear();

                PesquisaDAL.Pesquisar(sql, dados);

            }
            catch (Exception ex)
            {
                throw new Exception("CliforDAL - Falha na leitura de extrato financeiro." + ex.Message);
            }
            return dados;
        } // fim do ler tabela

        /// <summary>
        /// Leitura de extrato de Movimentação.
        /// </summary>
        public static DataSet LerExtratoMovimentacao(String clifor, DateTime desde)
        {
            // Lists every item of the notes in MV issued to this client since desde, with the note
            // header, linked order, carrier and receivable title attached to each item line.
            DataSet dados = new DataSet();

            try
            {
                String sql = "";
                // distinct removes repeated rows only when every selected column matches. A note
                // with two CReceber titles still yields each item twice, once per Titulo.
                sql = sql + " select distinct ";
                sql = sql + "       MV.Serie, ";
                sql = sql + "       MV.Numero, ";
                sql = sql + "       MV.Fato,  ";
                sql = sql + "       MV.DattaEmissao,  ";
                sql = sql + "       convert(char(10), MV.DattaEmissao, 103) as DattaEmissaoEditada, ";
                sql = sql + "       MV.Filial, ";
                // Shows CPG.Nome when the CPG table has the code, and the raw MV.CPG value
                // otherwise.
                sql = sql + "       coalesce((select CPG.Nome from CPG where CPG.Codigo = MV.CPG), MV.CPG) as CPG, ";
                sql = sql + "       MVClientes.Vendedor, ";
                sql = sql + "       MVItens.Seq, ";
                sql = sql + "       MVItens.Item, ";
                sql = sql + "       MVItens.Alternativo, ";
                sql = sql + "       MVItens.Nome, ";
                // Quantity and unit price are converted to four decimals, which rounds them in SQL
                // Server, so shown values can differ from stored ones past the fourth place.
                sql = sql + "       convert(decimal(12,4), MVItens.Quantidade) as Quantidade, ";
                sql = sql + "       convert(decimal(12,4), MVItens.PrecoUnit) as PrecoUnit, ";
                sql = sql + "       MVItens.Valor, ";
                sql = sql + "       MVItens.SeqPedidoItem, ";
                sql = sql + "       case ";
                sql = sql + "           when MV.Estatus = 'N' then ' ' ";
                sql = sql + "           else 'Cancel.' ";
                sql = sql + "       end as Status, ";
                sql = sql + "       case ";
                // Destinacao 'I' and 'C' have names; every other value, including NULL, shows as
                // 'Revenda'.
                sql = sql + "           when MV.Destinacao = 'I' then 'Indust. ' ";
                sql = sql + "           when MV.Destinacao = 'C' then 'Consumo. ' ";
                sql = sql + "           else 'Revenda' ";
                sql = sql + "       end as Destinacao, ";
                sql = sql + "       case ";
                sql = sql + "           when MV.TipoNota = 'S' then 'Simb. ' ";
                sql = sql + "           when MV.TipoNota = 'R' then 'Remessa' ";
                sql = sql + "           else ' ' ";
                sql = sql + "       end as TipoNota, ";
                sql = sql + "       coalesce(MVTransp.Nome, ' ') as Transportadora, ";
                sql = sql + "       coalesce(convert(char(10), MVTransp.DattaPrevEntrega, 103), ' ') as PrevEnt, "; 
                sql = sql + "       coalesce(Pedidos.Codigo, ' ') as Pedido, ";
                sql = sql + "       coalesce(CReceber.Numero, 0) as Titulo ";
                // The parentheses only group the joins. Every join after MVItens is a left join,
                // so an item row is kept even without an order, client, carrier or title row,
                // until the where clause filters it.
                sql = sql + "  from ((((MV ";
                sql = sql + "       inner join MVItens ";
                sql = sql + "          on MVItens.SeqNota = MV.Seq ";
                sql = sql + "          ) ";
                sql = sql + "       left join PedidosItens on MVItens.SeqPedidoItem = PedidosItens.seq ";
                sql = sql + "       left join Pedidos on PedidosItens.SeqPedido = Pedidos.seq ";
                sql = sql + "       left join MVClientes on MVClientes.SeqNota = MV.Seq) ";
                sql = sql + "       left join MVTransp on MVTransp.SeqNota = MV.Seq) ";
                sql = sql + "       left join CReceber on CReceber.SeqNota = MV.Seq) ";
                // The date filter works as in the financial extract: a yyyyMMdd literal, with a
                // Date conversion that ignores the time of day.
                sql = sql + " where (convert(Date, MV.DattaEmissao) >= '" + desde.ToString("yyyyMMdd") + "') ";
                // Filtering on MVClientes.Cliente in the where clause drops notes that have no
                // MVClientes row, so that left join acts as an inner join for this result.
                sql = sql + "   and MVClientes.Cliente = '" + clifor.Trim().Replace("'", "''") + "' ";
                sql = sql + "   and MV.Estatus = 'N' ";
                // Newest notes come first, and the items of a note stay in Seq order.
                sql = sql + " order by  MV.DattaEmissao DESC, MVItens.Seq ASC ";

                dados.Clear();

                PesquisaDAL.Pesquisar(sql, dados);

            }
            catch (Exception ex)
            {
                throw new Exception("CliforDAL - Falha na leitura de extrato de movimentação." + ex.Message);
            }
            return dados;
        } // fim do ler tabela


        /// <summary>
        /// Inclui registro na tabela.
        /// </summary>
        /// <param name="clifor">Classe do Cliente.</param>
        /// <returns>Brancos ou diferentes para o caso de erro.</returns>
        public static string Incluir(Clifor clifor)
        {
            // Field validation runs before any connection or transaction is opened. All messages
            // are gathered into msg, so the exception text lists every problem at once.
            string msg = Consistir(clifor);
            if (!msg.Equals(""))
            {
                throw new Exception("CliforDAL - Erro nos dados de entrada de cliente.\n" + msg);
            }

            // Consistir(string) returns an empty string when the code exists, so here an empty
            // result means a duplicate and the insert is refused.
            if (Consistir(clifor.Codigo).Equals(""))
            {
                throw new Exception("CliforDAL - Já existe cliente com este código." + clifor.Codigo);
            }

            // EditarEnderecos and EditarAnotacoes use the same options with Required, so their
            // scopes join this one instead of starting their own. One failure anywhere then rolls
            // back the main row, addresses and notes together. The isolation levels must match,
            // because a nested Required scope that asks for a different level than the ambient
            // transaction throws.
            TransactionOptions topts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, topts))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                // The connection is opened after the TransactionScope exists, which is what
                // enlists it in the ambient transaction. Opened earlier, the insert would run
                // outside the scope.
                conexao.Open();
                try
                {
                    String sql = "";
                    sql = sql + " insert into Clientes ";
                    sql = sql + " (Empresa, ";
                    sql = sql + " Codigo, ";
                    sql = sql + " Nome, ";
                    sql = sql + " NomeReduzido, ";
                    sql = sql + " CNPJ, ";
                    sql = sql + " InscEst, ";
                    sql = sql + " TipoDoc, ";
                    sql = sql + " Doc, ";
                    sql = sql + " Endereco, ";
                    sql = sql + " Bairro, ";
                    sql = sql + " Cidade, ";
                    sql = sql + " CEP, ";
                    sql = sql + " Estado, ";
                    sql = sql + " Pais, ";
                    sql = sql + " RegiaoVendas, ";
                    sql = sql + " RegiaoFiscal, ";
                    sql = sql + " GrupoImpostos, ";
                    sql = sql + " GrupoPrecos, ";
                    sql = sql + " CategCredito, ";
                    sql = sql + " Vendedor, ";
                    sql = sql + " Portador, ";
                    sql = sql + " Holding, ";
                    sql = sql + " Renda, ";
                    sql = sql + " Compras, ";
                    sql = sql + " DiasAtraso, ";
                    sql = sql + " UltimaCompra, ";
                    sql = sql + " MorAtraso, ";
                    sql = sql + " Pessoa, ";
                    sql = sql + " Estatus, ";
                    sql = sql + " Tipo, ";
                    sql = sql + " Sexo, ";
                    sql = sql + " Contato, ";
                    sql = sql + " Telefone, ";
                    sql = sql + " Celular, ";
                    sql = sql + " Fax, ";
                    sql = sql + " EMail, ";
                    sql = sql + " Datta, ";
                    sql = sql + " DattaInclusao, ";
                    sql = sql + " DattaNascimento, ";
                    sql = sql + " XComissao, ";
                    sql = sql + " Texto, ";
                    sql = sql + " Arquivo, ";
                    sql = sql + " Filiacao, ";
                    sql = sql + " Edicao, ";
                    sql = sql + " Operador, ";
                    sql = sql + " Ficha, ";
                    sql = sql + " XCusto, ";
                    sql = sql + " Bairro35, ";
                    sql = sql + " Cidade35, ";
                    sql = sql + " PontoReferencia, ";
                    sql = sql + " Distrito, ";
                    sql = sql + " HorarioEntrega, ";
                    sql = sql + " CodigoMunicipio, ";
                    sql = sql + " EnderecoNumero, ";
                    sql = sql + " EnderecoComplemento, ";
                    sql = sql + " InscMunicipal, ";
                    sql = sql + " HabilitacaoSituacao, ";
                    sql = sql + " HabilitacaoDatta, ";
                    sql = sql + " HabilitacaoCodigo, ";
                    sql = sql + " EMailNFe, ";
                    sql = sql + " EMail60, ";
                    sql = sql + " EMailFinanceiro, ";
                    sql = sql + " TipoContribuinte, ";
                    sql = sql + " Qualidade, ";
                    sql = sql + " Essencia, ";
                    sql = sql + " CContabil ";
                    sql = sql + " ) Values ( ";
                    // Empresa is always written as the literal '001'; EditarEnderecos and
                    // EditarAnotacoes write the same value on their rows.
                    sql = sql + " '001', ";
                    sql = sql + " @Codigo, ";
                    sql = sql + " @Nome, ";
                    sql = sql + " @NomeReduzido, ";
                    sql = sql + " @CNPJ, ";
                    sql = sql + " @InscEst, ";
                    sql = sql + " @TipoDoc, ";
                    sql = sql + " @Doc, ";
                    sql = sql + " @Endereco, ";
                    sql = sql + " @Bairro, ";
                    sql = sql + " @Cidade, ";
                    sql = sql + " @CEP, ";
                    sql = sql + " @Estado, ";
                    sql = sql + " @Pais, ";
                    sql = sql + " @CodTerritorio, ";
                    sql = sql + " @CodRegiaoFiscal, ";
                    sql = sql + " @CodGrupoImpostos, ";
                    sql = sql + " @CodGrupoPrecos, ";
                    sql = sql + " @CodCategoriaCredito, ";
                    sql = sql + " @CodVendedor, ";
                    sql = sql + " @CodCarteira, ";
                    sql = sql + " @CodCentralizadora, ";
                    sql = sql + " @Renda, ";
                    sql = sql + " @Compras, ";
                    sql = sql + " @DiasAtraso, ";
                    sql = sql + " @UltimaCompra, ";
                    sql = sql + " @MorAtraso, ";
                    sql = sql + " @Pessoa, ";
                    sql = sql + " @Status, ";
                    sql = sql + " @Tipo, ";
                    sql = sql + " @Sexo, ";
                    sql = sql + " @Contato, ";
                    sql = sql + " @Telefone, ";
                    sql = sql + " @Celular, ";
                    sql = sql + " @Fax, ";
                    sql = sql + " @EMail, ";
                    sql = sql + " @Data, ";
                    // DattaInclusao takes the database server's clock rather than the client's,
                    // and only this insert sets it; Alterar never changes it.
                    sql = sql + " getDate(), ";
                    sql = sql + " @DataNascimento, ";
                    sql = sql + " @XComissao, ";
                    sql = sql + " @Texto, ";
                    sql = sql + " @Arquivo, ";
                    sql = sql + " @Filiacao, ";
                    // Edicao is a 16-digit text stamp from the client clock, down to hundredths of
                    // a second, built into the SQL rather than passed as a parameter. It holds
                    // only digits, so it needs no quote escaping.
                    sql = sql + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    sql = sql + " @Operador, ";
                    sql = sql + " @Ficha, ";
                    sql = sql + " @XCusto, ";
                    // Bairro35 and Cidade35 reuse the @Bairro and @Cidade parameters, and EMail60
                    // below reuses @EMail, so those columns always get the same values as the main
                    // fields.
                    sql = sql + " @Bairro, ";
                    sql = sql + " @Cidade, ";
                    sql = sql + " @PontoReferencia, ";
                    sql = sql + " @Distrito, ";
                    sql = sql + " @HorarioEntrega, ";
                    sql = sql + " @CodigoMunicipio, ";
                    sql = sql + " @EnderecoNumero, ";
                    sql = sql + " @EnderecoComplemento, ";
                    sql = sql + " @InscMunicipal, ";
                    sql = sql + " @HabilitacaoSituacao, ";
                    sql = sql + " @HabilitacaoData, ";
                    sql = sql + " @HabilitacaoCodigo, ";
                    sql = sql + " @EMailNFe, ";
                    sql = sql + " @EMail, ";
                    sql = sql + " @EMailFinanceiro, ";
                    sql = sql + " @TipoContribuinte, ";
                    sql = sql + " @Qualidade, ";
                    sql = sql + " @Essencia, ";
                    sql = sql + " @CContabil ) ";

                    comando.CommandText = sql;

                    // Parametrizar adds one parameter for every placeholder used by this insert
                    // and by Alterar's update. SqlClient binds them by name, so their order need
                    // not match the column list.
                    Parametrizar(comando, clifor);

                    comando.ExecuteNonQuery();

                    // The INCL log entry is written before addresses and notes. If either of those
                    // fails afterwards, Complete is never reached and the scope rolls back.
                    LogDAL.Incluir(Comum.CodOperador, "Clifor", clifor.Codigo, "INCL", clifor.Codigo);

                    // Addresses and notes are saved after the main row, so they refer to a code
                    // already inserted into Clientes within this transaction.
                    EditarEnderecos(clifor);
                    EditarAnotacoes(clifor);

                    // Complete only marks the scope for commit; the commit happens when the using
                    // block disposes it. An exception before this line leaves the scope
                    // incomplete, and disposal rolls everything back.
                    trans.Complete();

                }
                catch (Exception ex)
                {
                    // The rethrow happens inside the using blocks, so the scope is disposed
                    // without Complete and the transaction rolls back before the caller sees the
                    // message.
                    throw new Exception("CliforDAL - Falha na inclusão de clifor. \n" + ex.Message);
                }
                // Always an empty string on success; failures reach the caller only as exceptions.
                return "";
            }   // transação
        }   // Fim do incluir

        /// <summary>
        /// Altera um registro na tabela do banco de dados.
        /// </summary>
        /// <param name="clifor">Classe com o Cliente.</param>
        /// <returns>Brancos ou diferentes para o caso de erro.</returns>
        public static string Alterar(Clifor clifor)
        {
            // Same validation as Incluir. The CNPJ uniqueness rule in it lets this client's own
            // row hold the CNPJ.
            string msg = Consistir(clifor);
            if (!msg.Equals(""))
            {
                throw new Exception("CliforDAL - Erro nos dados de entrada de cliente.\n" + msg);
            }
            // Here a non-empty result means the code was not found, the opposite test from
            // Incluir.
            if (!Consistir(clifor.Codigo).Equals(""))
            {
                throw new Exception("CliforDAL - Não existe o cliente " + clifor.Codigo);
            }

            TransactionOptions topts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, topts))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    String sql = "";
                    // Codigo, Empresa, DattaInclusao and EMail60 are not in the set list, so they
                    // keep the values written at insertion.
                    sql = sql + " update Clientes set ";
                    sql = sql + " Nome = @Nome, ";
                    sql = sql + " NomeReduzido = @NomeReduzido, ";
                    sql = sql + " CNPJ = @CNPJ, ";
                    sql = sql + " InscEst = @InscEst, ";
                    sql = sql + " TipoDoc = @TipoDoc, ";
                    sql = sql + " Doc = @Doc, ";
                    sql = sql + " Endereco = @Endereco, ";
                    sql = sql + " EnderecoNumero = @EnderecoNumero, ";
                    sql = sql + " EnderecoComplemento = @EnderecoComplemento, ";
                    sql = sql + " Bairro = @Bairro, ";
                    sql = sql + " Cidade = @Cidade, ";
                    sql = sql + " CEP = @CEP, ";
                    sql = sql + " Estado = @Estado, ";
                    sql = sql + " Pais = @Pais, ";
                    sql = sql + " RegiaoVendas = @CodTerritorio, ";
                    sql = sql + " RegiaoFiscal = @CodRegiaoFiscal, ";
                    sql = sql + " GrupoImpostos = @CodGrupoImpostos, ";
                    sql = sql + " GrupoPrecos = @CodGrupoPrecos, ";
                    sql = sql + " CategCredito = @CodCategoriaCredito, ";
                    sql = sql + " Vendedor = @CodVendedor, ";
                    sql = sql + " Portador = @CodCarteira, ";
                    sql = sql + " Holding = @CodCentralizadora, ";
                    sql = sql + " Renda = @Renda, ";
                    sql = sql + " Compras = @Compras, ";
                    sql = sql + " DiasAtraso = @DiasAtraso, ";
                    sql = sql + " UltimaCompra = @UltimaCompra, ";
                    sql = sql + " MorAtraso = @MorAtraso, ";
                    sql = sql + " Pessoa = @Pessoa, ";
                    sql = sql + " Estatus = @Status, ";
                    sql = sql + " Tipo = @Tipo, ";
                    sql = sql + " Sexo = @Sexo, ";
                    sql = sql + " Contato = @Contato, ";
                    sql = sql + " Telefone = @Telefone, ";
                    sql = sql + " Celular = @Celular, ";
                    sql = sql + " Fax = @Fax, ";
                    sql = sql + " EMail = @EMail, ";
                    sql = sql + " Datta = @Data, ";
                    sql = sql + " DattaNascimento = @DataNascimento, ";
                    sql = sql + " XComissao = @XComissao, ";
                    sql = sql + " Texto = @Texto, ";
                    sql = sql + " Arquivo = @Arquivo, ";
                    sql = sql + " Filiacao = @Filiacao, ";
                    // Edicao is restamped on every save, even when no field changed. This happens
                    // in Atualizar for notes that change no counter.
                    sql = sql + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                    sql = sql + " Operador = @Operador, ";
                    sql = sql + " Ficha = @Ficha, ";
                    sql = sql + " XCusto = @XCusto, ";
                    sql = sql + " Bairro35 = @Bairro, ";
                    sql = sql + " Cidade35 = @Cidade, ";
                    sql = sql + " PontoReferencia = @PontoReferencia, ";
                    sql = sql + " Distrito = @Distrito, ";
                    sql = sql + " HorarioEntrega = @HorarioEntrega, ";
                    sql = sql + " CodigoMunicipio = @CodigoMunicipio, ";
                    sql = sql + " InscMunicipal = @InscMunicipal, ";
                    sql = sql + " HabilitacaoSituacao = @HabilitacaoSituacao, ";
                    sql = sql + " HabilitacaoDatta = @HabilitacaoData, ";
                    sql = sql + " HabilitacaoCodigo = @HabilitacaoCodigo, ";
                    sql = sql + " EMailNFe = @EMailNFe, ";
                    sql = sql + " EMailFinanceiro = @EMailFinanceiro, ";
                    sql = sql + " TipoContribuinte = @TipoContribuinte, ";
                    sql = sql + " Qualidade = @Qualidade, ";
                    sql = sql + " Essencia = @Essencia, ";
                    sql = sql + " CContabil = @CContabil ";
                    // If the code does not exist, the update touches no rows and raises no error,
                    // which is why existence is checked beforehand.
                    sql = sql + " where Codigo = @Codigo ";

                    comando.CommandText = sql;
                    comando.Connection = conexao;

                    Parametrizar(comando, clifor);

                    comando.ExecuteNonQuery();

                    LogDAL.Incluir(Comum.CodOperador, "Clifor", clifor.Codigo, "ALTE", clifor.Codigo);

                    // EditarEnderecos deletes and rewrites every address from clifor.Enderecos, so
                    // a Clifor loaded without LerEnderecos would lose its stored addresses here.
                    EditarEnderecos(clifor);
                    EditarAnotacoes(clifor);

                    trans.Complete();
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na alteração de clifor. \n" + ex.Message);
                }
                // msg is always empty here, because a non-empty msg threw above.
                return msg;
            }   // transação
        }

        /// <summary>
        /// Exclui registros na tabela.
        /// </summary>
        /// <param name="local">Clifor a ser excluído.</param>
        /// <returns>Brancos ou diferentes para o caso de erro.</returns>
        public static string Excluir(Clifor local)
        {
            string msg = "";

            // Deletion needs only the code and skips field validation, so a record with invalid
            // stored data can still be removed.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("CliforDAL - Não existe o clifor.");
            }

            TransactionOptions topts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, topts))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    // Notes and addresses are deleted first and the client row last, all on one
                    // command whose parameters are cleared and added again each time. Inside the
                    // transaction, the three deletes commit together.
                    comando.CommandText = " delete from ClientesAnotacoes where Clifor = @Codigo ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    comando.ExecuteNonQuery();

                    comando.CommandText = " delete from ClientesEnderecos where Cliente = @Codigo ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    comando.ExecuteNonQuery();

                    comando.CommandText = " delete from Clientes where Codigo = @Codigo ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    comando.ExecuteNonQuery();

                    // The EXCL log entry is written only after all three deletes have succeeded.
                    LogDAL.Incluir(Comum.CodOperador, "Clifor", local.Codigo, "EXCL", local.Codigo);

                    trans.Complete();
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na exclusão de clifor. \n" + ex.Message);
                }
                return msg;
            }   // transação
        } // fim do Excluir

        /// <summary>
        /// Regrava os endereços adicionais do clifor.
        /// </summary>
        /// <param name="clifor">Clifor com a lista de endereços.</param>
        /// <returns>Brancos para execução correta.</returns>
        public static string EditarEnderecos(Clifor clifor)
        {
            // Called on its own, this opens a new transaction. Called from Incluir or Alterar, its
            // Required scope joins theirs: its Complete only votes for commit, and the outer scope
            // decides.
            TransactionOptions topts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, topts))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    String sql = "";
                    // All stored addresses are deleted and the list is inserted again, so
                    // clifor.Enderecos is the full set. An empty list removes every address, and
                    // an address dropped from the list disappears from the table.
                    sql = sql + " delete from ClientesEnderecos where Cliente = @Cliente ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Cliente", clifor.Codigo));

                    comando.ExecuteNonQuery();

                    foreach (Endereco endereco in clifor.Enderecos)
                    {

                        // The insert text is rebuilt for each address because the Edicao stamp is
                        // placed into it, so rows inserted in one call can carry slightly
                        // different stamps.
                        sql = "";
                        sql = sql + " insert into ClientesEnderecos ( ";
                        sql = sql + " Empresa, ";
                        sql = sql + " Cliente, ";
                        sql = sql + " Codigo, ";
                        sql = sql + " Nome, ";
                        sql = sql + " Tipo, ";
                        sql = sql + " Classe, ";
                        sql = sql + " Endereco, ";
                        sql = sql + " EnderecoNumero, ";
                        sql = sql + " EnderecoComplemento, ";
                        sql = sql + " Bairro, ";
                        sql = sql + " Cidade, ";
                        sql = sql + " CEP, ";
                        sql = sql + " Estado, ";
                        sql = sql + " Contato, ";
                        sql = sql + " Telefone, ";
                        sql = sql + " Celular, ";
                        sql = sql + " EMail, ";
                        sql = sql + " Edicao, ";
                        sql = sql + " Operador ";
                        sql = sql + " ) values ( ";
                        sql = sql + " '001', ";
                        sql = sql + " @Cliente, ";
                        sql = sql + " @Codigo, ";
                        sql = sql + " @Nome, ";
                        sql = sql + " @Tipo, ";
                        sql = sql + " @Classe, ";
                        sql = sql + " @Endereco, ";
                        sql = sql + " @EnderecoNumero, ";
                        sql = sql + " @EnderecoComplemento, ";
                        sql = sql + " @Bairro, ";
                        sql = sql + " @Cidade, ";
                        sql = sql + " @CEP, ";
                        sql = sql + " @Estado, ";
                        sql = sql + " @Contato, ";
                        sql = sql + " @Telefone, ";
                        sql = sql + " @Celular, ";
                        sql = sql + " @EMail, ";
                        sql = sql + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sql = sql + " @Operador ";
                        sql = sql + " ) ";

                        comando.CommandText = sql;

                        // The same command object serves the delete and every insert, so its
                        // parameters are rebuilt on each pass to match the current address.
                        comando.Parameters.Clear();
                        comando.Parameters.Add(new SqlParameter("@Cliente", clifor.Codigo));
                        comando.Parameters.Add(new SqlParameter("@Codigo", endereco.Codigo));
                        comando.Parameters.Add(new SqlParameter("@Nome", endereco.Nome));
                        comando.Parameters.Add(new SqlParameter("@Tipo", endereco.Tipo));
                        comando.Parameters.Add(new SqlParameter("@Classe", endereco.Classe));
                        comando.Parameters.Add(new SqlParameter("@Endereco", endereco.Logradouro));
                        comando.Parameters.Add(new SqlParameter("@EnderecoNumero", endereco.Numero));
                        comando.Parameters.Add(new SqlParameter("@EnderecoComplemento", endereco.Complemento));
                        comando.Parameters.Add(new SqlParameter("@Bairro", endereco.Bairro));
                        comando.Parameters.Add(new SqlParameter("@Cidade", endereco.Cidade));
                        comando.Parameters.Add(new SqlParameter("@CEP", endereco.CEP));
                        comando.Parameters.Add(new SqlParameter("@Estado", endereco.Estado));
                        comando.Parameters.Add(new SqlParameter("@Contato", endereco.Contato));
                        comando.Parameters.Add(new SqlParameter("@Telefone", endereco.Telefone));
                        comando.Parameters.Add(new SqlParameter("@Celular", endereco.Celular));
                        comando.Parameters.Add(new SqlParameter("@EMail", endereco.EMail));
                        // The current operator code is turned into a string by joining it to an
                        // empty string.
                        comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
                        comando.ExecuteNonQuery();

                    }

                    trans.Complete();
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na edição de endereços de clifor. \n" + ex.Message);
                }
                return "";
            }   // transação
        } // fim do Editar

        /// <summary>
        /// Grava as anotações do clifor, alterando as existentes e incluindo as novas.
        /// </summary>
        /// <param name="clifor">Clifor com a lista de anotações.</param>
        /// <returns>Brancos para execução correta.</returns>
        public static string EditarAnotacoes(Clifor clifor)
        {
            // Unlike EditarEnderecos, this never deletes. Notes missing from clifor.Anotacoes stay
            // in the table; existing ones are updated and the rest inserted.
            TransactionOptions topts = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, topts))
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            using (SqlCommand comando = conexao.CreateCommand())
            {
                conexao.Open();
                try
                {
                    String sql = "";

                    foreach (CliforAnotacao anotacao in clifor.Anotacoes)
                    {
                        // LerAnotacao opens its own connection for each note, so every existence
                        // test is a separate round trip. Its empty result means the note number
                        // already exists for this clifor.
                        string jaTem = LerAnotacao(clifor.Codigo, anotacao.Numero);

                        // A Numero already stored for this clifor is updated in place; any other
                        // note, including one whose Numero is 0, goes to the insert branch.
                        if (jaTem.Equals(""))
                        {
                            sql = "";
                            sql = sql + " update ClientesAnotacoes set ";
                            sql = sql + " Datta = @Data, ";
                            sql = sql + " Observacao = @Observacao ";
                            sql = sql + " where Clifor = @Clifor ";
                            sql = sql + "   and Numero = @Numero ";

                            comando.CommandText = sql;

                            comando.Parameters.Clear();
                            comando.Parameters.Add(new SqlParameter("@Clifor", clifor.Codigo));
                            comando.Parameters.Add(new SqlParameter("@Numero", anotacao.Numero));
                            comando.Parameters.Add(new SqlParameter("@Data", anotacao.Data));
                            comando.Parameters.Add(new SqlParameter("@Observacao", anotacao.Observacao));

                            comando.ExecuteNonQuery();
                        }
                        else
                        {
                            // The insert supplies no Numero value, and this method leaves
                            // anotacao.Numero unchanged on the in-memory note.
                            sql = "";
                            sql = sql + " insert into ClientesAnotacoes ( ";
                            sql = sql + " Datta, ";
                            sql = sql + " Clifor, ";
                            sql = sql + " Observacao, ";
                            sql = sql + " Empresa ";
                            sql = sql + " ) values ( ";
                            sql = sql + " @Data, ";
                            sql = sql + " @Clifor, ";
                            sql = sql + " @Observacao, ";
                            sql = sql + " '001' ";
                            sql = sql + " ) ";

                            comando.CommandText = sql;

                            comando.Parameters.Clear();
                            comando.Parameters.Add(new SqlParameter("@Clifor", clifor.Codigo));
                            comando.Parameters.Add(new SqlParameter("@Data", anotacao.Data));
                            comando.Parameters.Add(new SqlParameter("@Observacao", anotacao.Observacao));

                            comando.ExecuteNonQuery();
                        }
                    }
                    trans.Complete();
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na edição de anotações de clifor. \n" + ex.Message);
                }
                return "";
            }   // transação
        } // fim do Editar

        
        /// <summary>
        /// Consistência de campos antes da gravação.
        /// </summary>
        /// <param name="cliente">Registro a ser consistido.</param>
        /// <returns>Brancos com OK ou vários erros, um por linha.</returns>
        public static string Consistir(Clifor cliente)
        {
            // Each check returns an empty string or one message line ending in
            // Environment.NewLine, and all are appended, so the result lists every failing field
            // in the order checked. An empty result means the record passed. Several checks query
            // other tables, so one call reaches the database many times.
            String resultado = "";

            try
            {
                resultado += ConsistirCodigo(cliente.Codigo);

                resultado += ConsistirNome(cliente.Nome);

                resultado += ConsistirNomeReduzido(cliente.NomeReduzido);

                resultado += ConsistirCNPJ(cliente.CNPJ, cliente.Pessoa);

                // The state registration is checked against the address state and the contributor
                // type; ConsistirInscricao decides which of its rules' messages is kept.
                resultado += ConsistirInscricao(cliente.InscricaoEstadual, cliente.Endereco.Estado, cliente.TipoContribuinte);

                resultado += ConsistirTipoDoc(cliente.TipoDocumento);

                resultado += ConsistirDoc(cliente.Documento);

                resultado += ConsistirEndereco(cliente.Endereco.Logradouro);

                resultado += ConsistirBairro(cliente.Endereco.Bairro);

                resultado += ConsistirCidade(cliente.Endereco.Cidade);

                resultado += ConsistirCEP(cliente.Endereco.CEP);

                resultado += ConsistirEstado(cliente.Endereco.Estado);

                resultado += ConsistirTerritorio(cliente.CodTerritorio);

                resultado += ConsistirRegiaoFiscal(cliente.CodRegiaoFiscal);

                resultado += ConsistirGrupoImpostos(cliente.CodGrupoImposto);

                resultado += ConsistirGrupoPrecos(cliente.CodGrupoPreco);

                resultado += ConsistirCategoriaCredito(cliente.CodCategoriaCredito);

                resultado += ConsistirVendedor(cliente.Vendedor.Codigo);

                resultado += ConsistirCarteira(cliente.CodCarteira);

                // The holding code is checked only when it differs from the client's own code. A
                // client can be its own holding, and during Incluir its own code does not exist
                // yet.
                resultado += ConsistirCentralizadora(cliente.Codigo, cliente.CodCentralizadora);

                // Numeric and date properties are passed as their ToString text in the current
                // culture, so the Servico.Util helpers receive culture-formatted values.
                resultado += ConsistirRenda(cliente.Renda.ToString());

                resultado += ConsistirCompras(cliente.Compras.ToString());

                resultado += ConsistirDiasAtraso(cliente.DiasAtraso.ToString());

                resultado += ConsistirUltimaCompra(cliente.UltimaCompra.ToString());

                resultado += ConsistirMorAtraso(cliente.MorAtraso.ToString());

                resultado += ConsistirPessoa(cliente.Pessoa);

                resultado += ConsistirStatus(cliente.Status);

                resultado += ConsistirTipo(cliente.CodTipo);

                resultado += ConsistirSexo(cliente.Sexo);

                resultado += ConsistirContato(cliente.Endereco.Contato);

                resultado += ConsistirTelefone(cliente.Endereco.Telefone);

                resultado += ConsistirCelular(cliente.Endereco.Celular);

                resultado += ConsistirFax(cliente.Endereco.Fax);

                resultado += ConsistirEMail(cliente.Endereco.EMail);

                resultado += ConsistirData(cliente.Data.ToString());

                resultado += ConsistirDataNascimento(cliente.DataNascimento.ToString());

                resultado += ConsistirXComissao(cliente.XComissao.ToString());

                resultado += ConsistirTexto(cliente.Texto);

                resultado += ConsistirArquivo(cliente.Arquivo);

                resultado += ConsistirFiliacao(cliente.Filiacao);

                resultado += ConsistirFicha(cliente.Ficha);

                resultado += ConsistirXCusto(cliente.XCusto.ToString());

                resultado += ConsistirPontoReferencia(cliente.Endereco.PontoReferencia);

                resultado += ConsistirDistrito(cliente.Endereco.Distrito);

                resultado += ConsistirHorarioEntrega(cliente.Endereco.HorarioEntrega);

                resultado += ConsistirCodigoMunicipio(cliente.Endereco.CodMunicipio);

                resultado += ConsistirEnderecoNumero(cliente.Endereco.Numero.ToString());

                resultado += ConsistirEnderecoComplemento(cliente.Endereco.Complemento);

                resultado += ConsistirInscMunicipal(cliente.InscMunicipal);

                resultado += ConsistirHabilitacaoSituacao(cliente.HabilitacaoSituacao);

                resultado += ConsistirHabilitacaoData(cliente.HabilitacaoData.ToString());

                resultado += ConsistirHabilitacaoCodigo(cliente.HabilitacaoCodigo);

                resultado += ConsistirEMailNFe(cliente.EMailNFe);

                resultado += ConsistirEMailFinanceiro(cliente.EMailFinanceiro);

                resultado += ConsistirTipoContribuinte(cliente.TipoContribuinte);

                resultado += ConsistirQualidade(cliente.Qualidade.ToString());

                resultado += ConsistirEssencia(cliente.Essencia);

                resultado += ConsistirCContabil(cliente.CContabil);

                // With Parametro.CNPJDuplo set to 'N', two rules apply. A CNPJ stored more than
                // once is rejected outright. A CNPJ stored exactly once is rejected when that row
                // has another code: saving A00002 with a CNPJ held only by A00001 fails, while
                // saving A00001 again passes because LerPorCNPJ returns its own code. During
                // Incluir a single stored match always belongs to another client.
                if (Parametro.CNPJDuplo.Equals("N")) resultado += ConsistirCNPJDuplo(cliente.CNPJ);
                if (Parametro.CNPJDuplo.Equals("N") && LerCNPJDuplo(cliente.CNPJ) == 1 && !LerPorCNPJ(cliente.CNPJ).Trim().Equals(cliente.Codigo.Trim()))
                    resultado += "CPF / CNPJ em duplicidade." + cliente.CNPJ + Environment.NewLine;

                try
                {
                    // Each extra address gets the same checks as the main address, plus checks on
                    // its own code, name, type and class.
                    foreach (Endereco endereco in cliente.Enderecos)
                    {
                        resultado += ConsistirEnderecoCodigo(endereco.Codigo);
                        resultado += ConsistirEnderecoNome(endereco.Nome);
                        resultado += ConsistirEnderecoTipo(endereco.Tipo);
                        resultado += ConsistirEnderecoClasse(endereco.Classe);
                        resultado += ConsistirEndereco(endereco.Logradouro);
                        resultado += ConsistirEnderecoNumero(endereco.Numero.ToString());
                        resultado += ConsistirEnderecoComplemento(endereco.Complemento);
                        resultado += ConsistirBairro(endereco.Bairro);
                        resultado += ConsistirCidade(endereco.Cidade);
                        resultado += ConsistirEstado(endereco.Estado);
                        resultado += ConsistirCEP(endereco.CEP);
                        resultado += ConsistirContato(endereco.Contato);
                        resultado += ConsistirTelefone(endereco.Telefone);
                        resultado += ConsistirCelular(endereco.Celular);
                        resultado += ConsistirEMailEndereco(endereco.EMail);

                        // The inner loop counts every address with this code, including the
                        // current one, so a count above 1 means a duplicate. With codes E1, E1 and
                        // E2, both E1 entries count 2, and the message is appended twice, once per
                        // occurrence.
                        Int32 existentes = 0;
                        foreach (Endereco existente in cliente.Enderecos)
                        {
                            // Codes are compared after Trim, so 'E1' and 'E1 ' count as the same
                            // address.
                            if (endereco.Codigo.Trim().Equals(existente.Codigo.Trim()))
                            {
                                existentes = existentes + 1;
                            }
                        }
                        if (existentes > 1)
                            resultado = resultado + "Código de endereço em duplicidade. " + endereco.Codigo + Environment.NewLine;
                    }
                }
                catch (Exception ex)
                {
                    // This catch wraps once, and the outer catch at the end wraps again, so an
                    // address failure reaches the caller with both prefixes.
                    throw new Exception("CliforDAL - Falha na consistência de endereço" + ex.Message);
                }

                try
                {
                    foreach (CliforAnotacao anotacao in cliente.Anotacoes)
                    {
                        // Note numbers and dates are validated from their text forms, like the
                        // main record's numeric fields.
                        resultado += ConsistirAnotacaoNumero(anotacao.Numero.ToString());
                        resultado += ConsistirAnotacaoData(anotacao.Data.ToString());
                        resultado += ConsistirAnotacaoObservacao(anotacao.Observacao);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na consistência de anotações" + ex.Message);
                }
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception("CliforDAL - Falha na consistência geral" + ex.Message);
            }
        }

        public static String ConsistirCodigo(String codigo)
        {
            String resultado = "";
            // Codes must be one to six characters, each an uppercase letter or a digit: 'A1B2'
            // passes, while 'a1', '' and '1234567' fail. A null code makes Regex.IsMatch throw
            // ArgumentNullException, which Consistir(Clifor) wraps.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                resultado = "Código inválido. " + codigo + Environment.NewLine;
            }

            return resultado;
        }

        public static String ConsistirNome(String x)
        {
            String resultado = "";
            // Servico.Util.ConsistirAlfa returns an empty string when the value passes. Any text
            // it returns is discarded and replaced by this field's own message, and the validators
            // below follow the same pattern.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) resultado = "Nome inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirNomeReduzido(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 15).Equals("")) resultado = "Nome reduzido inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCNPJ(String x, String pessoa)
        {
            String resultado = "";

            // Only Pessoa 'J' triggers the CNPJ check. Every other value, including 'F' and an
            // invalid code, is checked as a CPF, since the same CNPJ property holds either
            // document.
            if (pessoa.Equals("J"))
            {
                if (!Servico.Util.IsCnpj(x))
                {
                    resultado = "CNPJ inválido." + x + Environment.NewLine;
                }
            }
            else
            {
                if (!Servico.Util.IsCpf(x))
                {
                    resultado = "CPF inválido." + x + Environment.NewLine;
                }
            }
            return resultado;
        }

        public static String ConsistirCNPJDuplo(String x)
        {
            String resultado = "";

            // Counts stored rows, so it only catches a CNPJ already held by two or more records. A
            // CNPJ held once elsewhere is caught by the extra rule in Consistir(Clifor).
            Int32 existentes = LerCNPJDuplo(x);
            if (existentes > 1)
            {
                resultado = "CPF / CNPJ em duplicidade." + x + Environment.NewLine;
            }
            return resultado;
        }

        public static String ConsistirInscricao(String x, String estado, String tipoContribuinte)
        {
            String resultado = "";

            // The three tests assign rather than append, so only the last failing test's message
            // is kept. TipoContribuinte '2' with inscription '123' fails the final test and
            // reports that a non-contributor must be ISENTO, whatever IsInscricao said.
            // TipoContribuinte '1' with 'ISENTO' or an empty value reports that a contributor must
            // give one.
            if (!Servico.Util.IsInscricao(x, estado))
            {
                resultado = "Inscrição inválida. " + x + Environment.NewLine;
            }

            if (tipoContribuinte.Equals("1"))
            {
                if (x.Equals("ISENTO") || x.Equals(""))
                {
                    resultado = "Inscrição inválida. Deve ser informada para contribuinte." + x + Environment.NewLine;
                }
            }

            // Any TipoContribuinte other than '1', including '2', '3' and an unknown code,
            // requires exactly 'ISENTO', compared case-sensitively.
            if (!tipoContribuinte.Equals("1"))
            {
                if (!x.Equals("ISENTO"))
                {
                    resultado = "Inscrição inválida. Não contribuinte deve ser ISENTO." + x + Environment.NewLine;
                }
            }

            return resultado;
        }

        public static String ConsistirTipoDoc(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) resultado = "Tipo documento inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirDoc(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 40).Equals("")) resultado = "Documento inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEndereco(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) resultado = "Endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoNumero(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals("")) resultado = "Número do endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoComplemento(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 22).Equals("")) resultado = "Complemento de endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirBairro(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 35).Equals("")) resultado = "Bairro inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCidade(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 35).Equals("")) resultado = "Cidade inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCEP(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 10).Equals("")) resultado = "CEP inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirEstado(String x)
        {
            String resultado = "";
            // IsEstado returns a boolean, so a false result leads straight to this message.
            if (!Servico.Util.IsEstado(x)) resultado = "Estado inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirTerritorio(String x)
        {
            String resultado = "";
            // The lookup's return is reused as the output. A non-empty return from
            // TerritorioDAL.Ler counts as not found and is replaced with this message; an empty
            // return passes through unchanged. The region, tax group, price group, credit
            // category, type, municipality and address type checks have the same shape.
            resultado = TerritorioDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Território Inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirRegiaoFiscal(String x)
        {
            String resultado = "";
            resultado = RegiaoFiscalDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Região Fiscal Inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirGrupoImpostos(String x)
        {
            String resultado = "";
            resultado = GrupoImpostoDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Grupo para Impostos Inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirGrupoPrecos(String x)
        {
            String resultado = "";
            resultado = GrupoPrecoDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Grupo para Preços Inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirCategoriaCredito(String x)
        {
            String resultado = "";
            resultado = CategoriaCreditoDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Categoria de Crédito inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirVendedor(String x)
        {
            String resultado = "";
            // VendedorDAL.Consistir is used rather than Ler, so only existence is tested, and no
            // salesperson data is loaded.
            resultado = VendedorDAL.Consistir(x);
            if (!resultado.Equals("")) resultado = "Vendedor inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCarteira(String x)
        {
            String resultado = "";
            resultado = CarteiraDAL.Consistir(x);
            if (!resultado.Equals("")) resultado = "Carteira inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCentralizadora(String codigo, String centralizadora)
        {
            String resultado = "";

            // Codes are compared after Trim, so a holding stored with trailing blanks still counts
            // as the client itself.
            if (!codigo.Trim().Equals(centralizadora.Trim()))
            {
                // This calls the string overload of Consistir, the existence test on Clientes, not
                // the full record validation.
                resultado = Consistir(centralizadora.Trim());
                if (!resultado.Equals("")) resultado = "Centralizadora inválida. " + centralizadora + Environment.NewLine;
            }

            return resultado;

        }

        public static String ConsistirXCusto(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) resultado = "XCusto inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirRenda(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999999999).Equals("")) resultado = "Renda inválida. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirCompras(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals("")) resultado = "Número de compras inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirDiasAtraso(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals("")) resultado = "Dias de atraso inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirUltimaCompra(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals("")) resultado = "Data inválida. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirMorAtraso(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 999999).Equals("")) resultado = "Maior atraso inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirPessoa(String x)
        {
            string resultado = "";
            // ConsistirFaixa checks the value against the allowed set in Clifor.PessoasValidas.
            // The same helper with Agente.StatussValidos, Clifor.SexosValidos and the other sets
            // handles the remaining coded fields.
            if (!Servico.Util.ConsistirFaixa(x, Clifor.PessoasValidas).Equals("")) resultado = "Pessoa inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirStatus(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirFaixa(x, Agente.StatussValidos).Equals("")) resultado = "Status inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirTipo(String x)
        {
            string resultado = "";
            resultado = CliforTipoDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Tipo inválido." + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirSexo(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirFaixa(x, Clifor.SexosValidos).Equals("")) resultado = "Sexo inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirContato(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 24).Equals("")) resultado = "Contato inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirTelefone(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 16).Equals("")) resultado = "Telefone inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirCelular(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 16).Equals("")) resultado = "Celular inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirFax(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 16).Equals("")) resultado = "Fax inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirEMail(String x)
        {
            String resultado = "";
            // An empty e-mail is accepted without checking. A null value is not equal to the empty
            // string, so it is passed on to ConsistirEmail.
            if (x != "")
                if (!Servico.Util.ConsistirEmail(x)) resultado = "EMail inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirEMailEndereco(String x)
        {
            String resultado = "";
            if (x != "")
                if (!Servico.Util.ConsistirEmail(x)) resultado = "EMail do endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirData(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 7200, 720).Equals("")) resultado = "Data inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirDataNascimento(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 400000, 1).Equals("")) resultado = "Data de nascimento ou fundação inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirDataInclusao(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 10000, 1).Equals("")) resultado = "Data de inclusão inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirXComissao(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) resultado = "XComissão inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirTexto(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 180).Equals("")) resultado = "Texto inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirArquivo(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 36).Equals("")) resultado = "Arquivo inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirFiliacao(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 33).Equals("")) resultado = "Filiação inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirFicha(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 250).Equals("")) resultado = "Ficha inválida. " + x + Environment.NewLine;

            return resultado;
        }
        
        public static String ConsistirPontoReferencia(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) resultado = "Ponto de Referência inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirDistrito(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) resultado = "Distrito inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirHorarioEntrega(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) resultado = "Horário de Entrega inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCodigoMunicipio(String x)
        {
            String resultado = "";
            resultado = MunicipioDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Código de Município inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirInscMunicipal(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 14).Equals("")) resultado = "Inscrição municipal inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirHabilitacaoSituacao(String x)
        {
            String resultado = "";
            // The allowed set is written inline as 'S|N' rather than taken from a model constant,
            // so adding a code means changing this string.
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")) resultado = "Situação da Habilitação inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirHabilitacaoData(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 7200, 1).Equals("")) resultado = "Data de Habilitação inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirHabilitacaoCodigo(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 30).Equals("")) resultado = "Código de Habilitação inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirEMailNFe(String x)
        {
            String resultado = "";
            if (x != "")
                if (!Servico.Util.ConsistirEmail(x)) resultado = "EMail NFe inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEMailFinanceiro(String x)
        {
            String resultado = "";
            if (x != "")
                if (!Servico.Util.ConsistirEmail(x)) resultado = "EMail Financeiro inválido. " + x + Environment.NewLine;

            return resultado;
        }
        public static String ConsistirTipoContribuinte(String x)
        {
            String resultado = "";
            // ConsistirInscricao treats '1' as the contributor code on its own, so these two
            // checks must stay consistent if the codes change.
            if (!Servico.Util.ConsistirFaixa(x, Agente.TiposContribuintesValidos).Equals(""))
                resultado = "Tipo de contribuinte inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirQualidade(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) resultado = "Qualidade inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEssencia(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirFaixa(x, Clifor.EssenciasValidas).Equals("")) resultado = "Essência inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirCContabil(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 6).Equals("")) resultado = "Código contábil inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoCodigo(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 6).Equals("")) resultado = "Código do endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoNome(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) resultado = "Nome do endereço inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoTipo(String x)
        {
            String resultado = "";
            // EnderecoTipoDAL.Ler follows the same convention as the other lookups: an empty
            // return means the type was found.
            resultado = EnderecoTipoDAL.Ler(x);
            if (!resultado.Equals("")) resultado = "Tipo de endereco inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirEnderecoClasse(String x)
        {
            String resultado = "";
            // Endereco.ClassesValidas limits the class. GetComboEndereco lists only addresses of
            // class 'E'.
            if (!Servico.Util.ConsistirFaixa(x, Endereco.ClassesValidas).Equals(""))
                resultado = "Classe de endereço inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirAnotacaoNumero(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 9999999).Equals("")) resultado = "Número de anotação inválido. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirAnotacaoData(String x)
        {
            string resultado = "";
            if (!Servico.Util.ConsistirData(x, 10000, 10000).Equals("")) resultado = "Data da anotação inválida. " + x + Environment.NewLine;

            return resultado;
        }

        public static String ConsistirAnotacaoObservacao(String x)
        {
            String resultado = "";
            if (!Servico.Util.ConsistirAlfa(x, 6000).Equals("")) resultado = "Observação de anotação inválida. " + x + Environment.NewLine;

            return resultado;
        }

        /// <summary>
        /// Updates a client's purchase counters after a note is saved or removed. Notes with
        /// TipoNota 'R' are ignored, and a client that cannot be read, or whose salesperson lookup
        /// returns a message, is skipped without error.
        /// </summary>
        public static void Atualizar(MV nota)
        {
            int sinal = 1;

            if (nota.TipoNota.Equals("R")) return;

            Clifor clifor = new Clifor();
            clifor.Codigo = nota.Agente.Codigo;

            string msg = Ler(clifor);
            if (!msg.Equals("")) return;
            // Addresses must be loaded because Alterar calls EditarEnderecos, which rewrites
            // ClientesEnderecos from the in-memory list; without this call every stored address
            // would be deleted. Notes need no loading, since EditarAnotacoes never deletes.
            LerEnderecos(clifor);

            // Only Fato 'SC' and 'EF' reach the save; for any other Fato the record is not saved
            // at all.
            if (nota.Fato.Equals("SC") || nota.Fato.Equals("EF"))
            {

                // An inclusion adds one purchase and sets UltimaCompra to the note's emission
                // date, so Compras 7 becomes 8. An exclusion or cancellation subtracts one, so 8
                // goes back to 7, and the earlier UltimaCompra is not restored.
                if (nota.Operacao.Equals("INCL"))
                {
                    sinal = 1;
                    clifor.UltimaCompra = nota.DataEmissao;
                    clifor.Compras = clifor.Compras + sinal;
                }

                if (nota.Operacao.Equals("EXCL") || nota.Operacao.Equals("CANC"))
                {
                    sinal = -1;
                    clifor.Compras = clifor.Compras + sinal;
                }

                // Alterar runs the full validation, so a client with any invalid stored field
                // makes this throw, and the counter change is not saved. Other Operacao values
                // still go through Alterar, which restamps Edicao.
                Alterar(clifor);
            }
        }

        /// <summary>
        /// Fills clifor.Atraso, Debito, DebitoAtraso and LimiteCredito from the client's open
        /// receivables and credit category; the return value is always an empty string.
        /// </summary>
        public static String AnaliseCredito(Clifor clifor)
        {
            string resultado = "";

            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    string sql = "";

                    sql = sql + " select ";
                    // Atraso is the day count from the oldest open proposed date to now. With no
                    // open titles, coalesce uses today and the result is 0; an oldest open title
                    // proposed 12 days ago gives 12.
                    sql = sql + " (select datediff(day, (select convert(Date, coalesce(min(CReceber.DattaProposta), getdate())) ";
                    sql = sql + "                          from CReceber  ";
                    sql = sql + "                         where CReceber.Cliente = @Cliente ";
                    sql = sql + "                           and CReceber.Situacao = 'A' ";
                    sql = sql + " 					 ), getdate()) ";
                    sql = sql + " ) as Atraso, ";
                    sql = sql + " (select convert(Date, coalesce(min(CReceber.DattaProposta), getdate())) ";
                    sql = sql + "    from CReceber  ";
                    sql = sql + " where CReceber.Cliente = @Cliente ";
                    sql = sql + "   and CReceber.Situacao = 'A' ";
                    sql = sql + " ) as PrimeiraData, ";
                    sql = sql + " (select coalesce(sum(CReceber.VrProposto), 0)   ";
                    sql = sql + "    from CReceber, Especies  ";
                    sql = sql + "   where CReceber.Cliente = @Cliente ";
                    sql = sql + "     and CReceber.Situacao = 'A' ";
                    sql = sql + "     and Especies.Codigo = CReceber.Especie ";
                    // Titles whose Especies.Tipo is '$', 'R' or 'B' are left out of both debt
                    // sums. Titles whose Especie has no Especies row drop out through the join.
                    sql = sql + "     and Especies.Tipo not in('$', 'R', 'B') ";
                    sql = sql + " ) as DebitoAberto, ";
                    sql = sql + " (select coalesce(sum(CReceber.VrProposto), 0)   ";
                    sql = sql + "    from CReceber, Especies  ";
                    sql = sql + "   where CReceber.Cliente = @Cliente ";
                    sql = sql + "     and CReceber.Situacao = 'A' ";
                    // DebitoAtraso adds the condition that DattaVenc is before now, so it is the
                    // part of DebitoAberto already past due. Open titles of 300 and 200, with only
                    // the 200 overdue, give 500 and 200.
                    sql = sql + "     and CReceber.DattaVenc < getdate() ";
                    sql = sql + "     and Especies.Codigo = CReceber.Especie ";
                    sql = sql + "     and Especies.Tipo not in('$', 'R', 'B') ";
                    sql = sql + " ) as DebitoAtraso, ";
                    // If the client has no row, or its CategCredito matches no CatCredito row,
                    // this subquery yields NULL. Decimal.Parse of the resulting empty string then
                    // throws the wrapped analysis error.
                    sql = sql + " ( select top 1 coalesce(CatCredito.Limite, 0)  ";
                    sql = sql + "              from Clientes, CatCredito  ";
                    sql = sql + "             where Clientes.Codigo = @Cliente  ";
                    sql = sql + "               and CatCredito.Codigo = Clientes.CategCredito ";
                    sql = sql + " ) as Limite ";


                    comando.CommandText = sql;

                    comando.Parameters.Add(new SqlParameter("@Cliente", clifor.Codigo));

                    reader = comando.ExecuteReader();

                    // The outer select has no from clause, so it returns exactly one row, and the
                    // loop runs once.
                    while (reader.Read())
                    {
                        clifor.Atraso = Decimal.Parse(reader["Atraso"].ToString());
                        clifor.Debito = Decimal.Parse(reader["DebitoAberto"].ToString());
                        clifor.DebitoAtraso = Decimal.Parse(reader["DebitoAtraso"].ToString());
                        clifor.LimiteCredito = Decimal.Parse(reader["Limite"].ToString());
                    }

                }

                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na leitura para análise de crédito de clifor. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return resultado;
            }
        }   // fim do método ler 

        /// <summary>
        /// Lê o maior código, o último registro editado e o código seguinte.
        /// </summary>
        /// <param name="codigo">Código do clifor atual</param>
        /// <returns>Vetor com código do último e o próximo, para navegação em detalhe de cadastro</returns>
        public static string[] GetProximo(string codigo)
        {
            // Slot 0 holds the highest Clientes code, slot 1 the Registro of the newest Diario2
            // entry for screen 'Clifor', and slot 2 the first code after the given one. A slot
            // stays null when its query returns no row.
            string[] resultado = new string[3];
            string sql = "";

            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;

                try
                {
                    // max returns one row even on an empty table, so in that case slot 0 is the
                    // empty string rather than null.
                    sql = " select coalesce(max(Clientes.Codigo), '') as Codigo from Clientes ";

                    comando.CommandText = sql;

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        resultado[0] = reader["Codigo"].ToString();
                    }
                    // Each reader is closed before the next ExecuteReader, because a connection
                    // without MARS allows only one open reader at a time.
                    reader.Close();

                    sql = " select Diario2.Registro ";
                    sql = sql + " from Diario2 ";
                    sql = sql + " where Diario2.Numero in  ";
                    // in with a max subquery selects every Diario2 row with the highest Numero for
                    // this screen; if there are several, the loop keeps the last one read.
                    sql = sql + " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'Clifor') ";

                    comando.CommandText = sql;

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        resultado[1] =  reader["Registro"].ToString();
                    }
                    reader.Close();

                    // The comparison follows the column's collation order. With codes 000010,
                    // 000020 and 000030, passing 000010 gives 000020, and passing 000030 leaves
                    // slot 2 null.
                    sql = " select top 1 Clientes.Codigo from Clientes where Clientes.Codigo > @Codigo order by Clientes.Codigo ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    // The given code is trimmed before the comparison.
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        resultado[2] = reader["Codigo"].ToString();
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("ClienteDAL - Falha na leitura da cliente seguinte. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return resultado;
            }
        }   // fim do Ler Proximo

        /// <summary>
        /// Parametriza os comandos de inclusão e alteração.
        /// </summary>
        /// <param name="comando">Comando do C.sharp</param>
        /// <param name="local">Classe com os dados a serem transferidos para o banco</param>
        private static void Parametrizar(SqlCommand comando, Clifor local)
        {
            // The insert in Incluir and the update in Alterar share this one parameter set, so a
            // new column needs its placeholder in both statements and its parameter here. A null
            // property gives a parameter with no value, which SQL Server rejects as not supplied,
            // so text fields need at least an empty string.
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@NomeReduzido", local.NomeReduzido));
            comando.Parameters.Add(new SqlParameter("@CNPJ", local.CNPJ));
            comando.Parameters.Add(new SqlParameter("@InscEst", local.InscricaoEstadual));
            comando.Parameters.Add(new SqlParameter("@TipoDoc", local.TipoDocumento));
            comando.Parameters.Add(new SqlParameter("@Doc", local.Documento));
            comando.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
            comando.Parameters.Add(new SqlParameter("@EnderecoNumero", local.Endereco.Numero));
            comando.Parameters.Add(new SqlParameter("@EnderecoComplemento", local.Endereco.Complemento));
            comando.Parameters.Add(new SqlParameter("@Bairro", local.Endereco.Bairro));
            comando.Parameters.Add(new SqlParameter("@Cidade", local.Endereco.Cidade));
            comando.Parameters.Add(new SqlParameter("@CEP", local.Endereco.CEP));
            comando.Parameters.Add(new SqlParameter("@Estado", local.Endereco.Estado));
            comando.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
            comando.Parameters.Add(new SqlParameter("@CodTerritorio", local.CodTerritorio));
            comando.Parameters.Add(new SqlParameter("@CodRegiaoFiscal", local.CodRegiaoFiscal));
            // The order here differs from the statements, which does no harm because parameters
            // are matched by name.
            comando.Parameters.Add(new SqlParameter("@CodGrupoPrecos", local.CodGrupoPreco));
            comando.Parameters.Add(new SqlParameter("@CodGrupoImpostos", local.CodGrupoImposto));
            comando.Parameters.Add(new SqlParameter("@CodCategoriaCredito", local.CodCategoriaCredito));
            comando.Parameters.Add(new SqlParameter("@CodVendedor", local.Vendedor.Codigo));
            comando.Parameters.Add(new SqlParameter("@CodCarteira", local.CodCarteira));
            comando.Parameters.Add(new SqlParameter("@CodCentralizadora", local.CodCentralizadora));
            comando.Parameters.Add(new SqlParameter("@Renda", local.Renda));
            comando.Parameters.Add(new SqlParameter("@Compras", local.Compras));
            comando.Parameters.Add(new SqlParameter("@DiasAtraso", local.DiasAtraso));
            comando.Parameters.Add(new SqlParameter("@UltimaCompra", local.UltimaCompra));
            comando.Parameters.Add(new SqlParameter("@MorAtraso", local.MorAtraso));
            comando.Parameters.Add(new SqlParameter("@Pessoa", local.Pessoa));
            comando.Parameters.Add(new SqlParameter("@Status", local.Status));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.CodTipo));
            comando.Parameters.Add(new SqlParameter("@Sexo", local.Sexo));
            comando.Parameters.Add(new SqlParameter("@Contato", local.Endereco.Contato));
            comando.Parameters.Add(new SqlParameter("@Telefone", local.Endereco.Telefone));
            comando.Parameters.Add(new SqlParameter("@Celular", local.Endereco.Celular));
            comando.Parameters.Add(new SqlParameter("@Fax", local.Endereco.Fax));
            comando.Parameters.Add(new SqlParameter("@EMail", local.Endereco.EMail));
            comando.Parameters.Add(new SqlParameter("@Data", local.Data));
            comando.Parameters.Add(new SqlParameter("@DataNascimento", local.DataNascimento));
            comando.Parameters.Add(new SqlParameter("@XComissao", local.XComissao));
            comando.Parameters.Add(new SqlParameter("@Texto", local.Texto));
            comando.Parameters.Add(new SqlParameter("@Arquivo", local.Arquivo));
            comando.Parameters.Add(new SqlParameter("@Filiacao", local.Filiacao));
            comando.Parameters.Add(new SqlParameter("@Ficha", local.Ficha));
            comando.Parameters.Add(new SqlParameter("@XCusto", local.XCusto));
            comando.Parameters.Add(new SqlParameter("@PontoReferencia", local.Endereco.PontoReferencia));
            comando.Parameters.Add(new SqlParameter("@Distrito", local.Endereco.Distrito));
            comando.Parameters.Add(new SqlParameter("@HorarioEntrega", local.Endereco.HorarioEntrega));
            comando.Parameters.Add(new SqlParameter("@CodigoMunicipio", local.Endereco.CodMunicipio));
            comando.Parameters.Add(new SqlParameter("@InscMunicipal", local.InscMunicipal));
            comando.Parameters.Add(new SqlParameter("@HabilitacaoSituacao", local.HabilitacaoSituacao));
            comando.Parameters.Add(new SqlParameter("@HabilitacaoData", local.HabilitacaoData));
            comando.Parameters.Add(new SqlParameter("@HabilitacaoCodigo", local.HabilitacaoCodigo));
            comando.Parameters.Add(new SqlParameter("@EMailNFe", local.EMailNFe));
            comando.Parameters.Add(new SqlParameter("@EMailFinanceiro", local.EMailFinanceiro));
            comando.Parameters.Add(new SqlParameter("@TipoContribuinte", local.TipoContribuinte));
            comando.Parameters.Add(new SqlParameter("@Qualidade", local.Qualidade));
            comando.Parameters.Add(new SqlParameter("@Essencia", local.Essencia));
            comando.Parameters.Add(new SqlParameter("@CContabil", local.CContabil));
            // @Operador comes from the current operator code in Comum.CodOperador, not from any
            // Clifor property.
            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
        }  // fim do Parametrizar

        /// <summary>
        /// Reads the same columns as LerEnderecos, but returns a new list instead of filling a
        /// Clifor, ordered by address code, with values left untrimmed.
        /// </summary>
        public static IList<Endereco> GetTableEnderecos(String codigo)
        {
            IList<Endereco> lista = new List<Endereco>();
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    String sql = "";
                    sql = sql + " select  ";
                    sql = sql + " Codigo,  ";
                    sql = sql + " Nome,  ";
                    sql = sql + " Tipo,  ";
                    sql = sql + " Classe,  ";
                    sql = sql + " Endereco,  ";
                    sql = sql + " EnderecoNumero,  ";
                    sql = sql + " EnderecoComplemento,  ";
                    sql = sql + " Bairro,  ";
                    sql = sql + " Cidade,  ";
                    sql = sql + " CEP,  ";
                    sql = sql + " Estado,  ";
                    sql = sql + " Contato,  ";
                    sql = sql + " Telefone,  ";
                    sql = sql + " Celular,  ";
                    sql = sql + " EMail  ";
                    sql = sql + " from ClientesEnderecos ";
                    sql = sql + " where Cliente = @Cliente ";
                    sql = sql + " order by Codigo ";

                    comando.CommandText = sql;
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Cliente", codigo));

                    reader = comando.ExecuteReader();

                    while (reader.Read())
                    {
                        Endereco local = new Endereco();

                        local.Codigo = reader["Codigo"].ToString();

                        local.Nome = reader["Nome"].ToString();

                        local.Tipo = reader["Tipo"].ToString();

                        local.Classe = reader["Classe"].ToString();

                        local.Logradouro = reader["Endereco"].ToString();

                        local.Complemento = reader["EnderecoComplemento"].ToString();

                        // A NULL EnderecoNumero makes this Parse throw, and the whole list fails
                        // with the wrapped message.
                        local.Numero = Decimal.Parse(reader["EnderecoNumero"].ToString());

                        local.Bairro = reader["Bairro"].ToString();

                        local.Cidade = reader["Cidade"].ToString();

                        local.CEP = reader["CEP"].ToString();

                        local.Estado = reader["Estado"].ToString();

                        local.Contato = reader["Contato"].ToString();

                        local.Telefone = reader["Telefone"].ToString();

                        local.Celular = reader["Celular"].ToString();

                        local.EMail = reader["EMail"].ToString();

                        lista.Add(local);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("CliforDAL - Falha na coleta de Endereços. \n" + ex.Message);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (conexao != null)
                    {
                        conexao.Close();
                    }
                }
                return lista;
            }
        }

        /// <summary>
        /// Builds rows for a selection list: every class 'E' address of the client, plus one fixed
        /// 'Endereço Principal' row with an empty code, all sorted by Nome.
        /// </summary>
        public static DataSet GetComboEndereco(string clifor)
        {
            DataSet dados = new DataSet();

            String sql = "";
            sql = sql + " select ";
            sql = sql + "   Nome as Nome, ";
            sql = sql + "   Codigo as Codigo ";
            sql = sql + " from ClientesEnderecos ";
            sql = sql + " where Cliente = '" + clifor.Trim().Replace("'", "''") + "' ";
            sql = sql + "   and Classe = 'E' ";
            sql = sql + " union all ";
            sql = sql + " select ";
            // This select has no from clause, so it always adds exactly one row. Its empty Codigo
            // tells callers it is the main address, not a ClientesEnderecos entry. The client code
            // above is embedded with its quotes doubled, as in the extracts.
            sql = sql + "   'Endereço Principal' as Nome, ";
            sql = sql + "   '' as Codigo ";
            sql = sql + " order by 1 ";

            PesquisaDAL.Pesquisar(sql, dados);

            return dados;
        } // fim do GetComboEndereco

        /// <summary>
        /// These instance members return the listing query and fixed display values. The query has
        /// no where or order by, so it lists every Clientes row in no guaranteed order.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Clientes "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Clientes e Fornecedores"; }
    }
}
