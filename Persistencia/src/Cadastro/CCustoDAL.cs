/*
 * Reads, validates, inserts, updates and deletes cost-centre rows in the CCustos table, each
 * static method opening and closing its own SQL Server connection. Writes follow a fixed order:
 * Consistir(CCusto) checks every field and returns the joined messages, Consistir(string) tests
 * whether the code is on file, and only then a TransactionScope wraps the statement together with
 * a LogDAL.Incluir call. Parametros fills the same named parameters for both insert and update
 * from the CCusto object. Expected outcomes come back as message strings, while database and
 * conversion errors are rethrown as an Exception whose text starts with "CCustoDAL - ".
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for cost centres (table CCustos). Every method opens its own connection from
    /// Parametro.Conexao; an empty string means success.
    /// </summary>
    public class CCustoDAL
    {
        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Ler(CCusto local)
        {
            // Stays empty when a row is found; otherwise it holds a not-found message and the
            // object keeps only its Codigo plus whatever it held before the call.
            string retorno = "";
            // Declared outside the try so the finally block can close the reader whether the query
            // or a field conversion fails.
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                // The connection is opened before the try, so a failure to open propagates as the
                // original exception without the "CCustoDAL - " prefix.
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo, Nome, NomeReduzido, Grupo, Endereco, Bairro, Cidade, CEP, Estado, Pais, ";
                    sql += " Estatus as Status, ";
                    // StatusNome is computed by the query, so the object gets a display text
                    // without a second lookup; any Estatus other than 'A', NULL included, reads as
                    // Inativo.
                    sql += " case when Estatus = 'A' then 'Ativo' else 'Inativo' end as StatusNome, ";
                    sql += " Filial, Tipo, ";
                    // Same idea for TipoNome: a Tipo of 'P', 'A' or 'S' gets its own label, and
                    // any other value, NULL included, falls to the else branch and reads as
                    // Terceiros.
                    sql += " case ";
                    sql += "   when Tipo = 'P' then 'Produtivo' ";
                    sql += "   when Tipo = 'A' then 'Administrativo' ";
                    sql += "   when Tipo = 'S' then 'Segregador' ";
                    sql += "   else 'Terceiros' ";
                    sql += " end as TipoNome, ";
                    sql += " Responsavel, Contato, Telefone, Fax, Limite, Fornecedor, GrupoExclusivo ";
                    sql += " from CCustos ";
                    sql += " where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    // The code is bound as a parameter, so its characters travel as data rather
                    // than as part of the SQL text.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    bool achou = false;
                    // With top 1 the body runs at most once; achou records whether it ran, which
                    // is how a missing code is told apart from a found one.
                    while (dr.Read())
                    {
                        achou = true;
                        // Results are written into the caller's object, which is the real output;
                        // the returned string only reports found or not found.
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        local.NomeReduzido = dr["NomeReduzido"].ToString();
                        local.CodGrupo = dr["Grupo"].ToString();
                        local.Endereco.Logradouro = dr["Endereco"].ToString();
                        local.Endereco.Bairro = dr["Bairro"].ToString();
                        local.Endereco.Cidade = dr["Cidade"].ToString();
                        local.Endereco.CEP = dr["CEP"].ToString();
                        local.Estado = dr["Estado"].ToString();
                        local.Endereco.Pais = dr["Pais"].ToString();
                        local.Status = dr["Status"].ToString();
                        local.StatusNome = dr["StatusNome"].ToString();
                        local.CodFilial = dr["Filial"].ToString();
                        local.Tipo = dr["Tipo"].ToString();
                        local.TipoNome = dr["TipoNome"].ToString();
                        local.Responsavel = dr["Responsavel"].ToString();
                        local.Contato = dr["Contato"].ToString();
                        local.Telefone = dr["Telefone"].ToString();
                        local.Fax = dr["Fax"].ToString();
                        // A NULL Limite becomes an empty string and decimal.Parse throws, which
                        // the catch below rewraps as a read failure. ToString and Parse both use
                        // the current culture, so a stored value round-trips as long as that
                        // culture does not change between the two calls.
                        local.Limite = decimal.Parse(dr["Limite"].ToString());
                        local.CodFornecedor = dr["Fornecedor"].ToString();
                        local.CodGrupoExclusivo = dr["GrupoExclusivo"].ToString();
                    }
                    if (!achou)
                    {
                        retorno = "Não existe o centro de custo " + local.Codigo;
                    }
                }
                catch (Exception er)
                {
                    // Only the inner Message is carried into the new exception's text, so callers
                    // see one exception type for SQL and conversion errors alike.
                    throw new Exception("CCustoDAL - Falha na leitura de centro de custo. \n" + er.Message);
                }
                finally
                {
                    // The reader is closed before its connection; the using block then disposes
                    // the connection once more on the way out.
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check by code that reads the whole row: the temporary CCusto is discarded, so
        /// only the status string reaches the caller. Unlike Consistir(string), a row whose Limite
        /// cannot be parsed throws here instead of counting as present.
        /// </summary>
        public static string Ler(string codigo)
        {
            CCusto local = new CCusto();
            local.Codigo = codigo;
            return Ler(local);
        }

        /// <summary>
        /// //CONSISTIR////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(string codigo)
        {
            string retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // count(*) counts every row with the code, so duplicate codes still count as
                    // existing.
                    cmd.CommandText = "select count(*) from CCustos where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // SQL Server returns count(*) as int, which is why the direct unboxing cast
                    // works.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        // Callers read this in reverse: an empty result means the code exists, and
                        // this message means it does not.
                        retorno = "Não existe o centro de custo.";
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("CCustoDAL - Falha na consistência de centro de custo. \n" + er.Message);
                }
                finally
                {
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// //INCLUIR/////////////////////////////////////////////////////////////
        /// </summary>
        public static string Incluir(CCusto local)
        {
            // Field validation runs first, and several of its checks call other DAL classes; any
            // messages it returns stop the insert and are handed back unchanged.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // "" from Consistir(string) means the code is already taken.
            if (Consistir(local.Codigo).Equals(""))
            {
                return "Já existe o centro de custo.";
            }
            // ReadCommitted with a 60-second timeout. TransactionScopeOption.Required joins an
            // ambient transaction when the caller already has one, and in that case the caller's
            // scope decides whether the work commits.
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // Opening the connection inside the scope enlists it in the ambient
                        // transaction, so the insert commits or rolls back with the scope.
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into CCustos ( ";
                            sql += " Empresa, Codigo, Nome, NomeReduzido, Grupo, Endereco, Bairro, Cidade, CEP, Estado, Pais, ";
                            sql += " Estatus, Filial, Tipo, Responsavel, Contato, Telefone, Fax, Limite, Fornecedor, GrupoExclusivo, ";
                            sql += " Edicao, Operador ";
                            sql += " ) Values ( ";
                            // Every row inserted here gets Empresa '001'; Alterar never changes
                            // Empresa afterwards.
                            sql += " '001', @Codigo, @Nome, @NomeReduzido, @Grupo, @Endereco, @Bairro, @Cidade, @CEP, @Estado, @Pais, ";
                            sql += " @Estatus, @Filial, @Tipo, @Responsavel, @Contato, @Telefone, @Fax, @Limite, @Fornecedor, @GrupoExclusivo, ";
                            sql += " @Edicao, @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            // Parametros supplies every named value the statement references,
                            // including @Edicao and @Operador, which are not taken from the
                            // object.
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // The audit call comes before Complete: if it throws, the catch
                            // rethrows, the scope is disposed without completion and the insert is
                            // rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "CCusto", local.Codigo, "INCL", local.Codigo);
                            // Complete only marks the scope as successful; the commit happens when
                            // the using block disposes the scope after the return below.
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("CCustoDAL - Falha na inclusão de centro de custo. \n" + er.Message);
                        }
                        // Reached only on success; every failure leaves through the throw above.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Alterar(CCusto local)
        {
            // Same validation as Incluir; its messages are returned unchanged and no update runs.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // Mirror of the Incluir test: here the code must already be on file.
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe o centro de custo.";
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " update CCustos set ";
                            sql += " Nome = @Nome, NomeReduzido = @NomeReduzido, Grupo = @Grupo, Endereco = @Endereco, ";
                            sql += " Bairro = @Bairro, Cidade = @Cidade, CEP = @CEP, Estado = @Estado, Pais = @Pais, ";
                            sql += " Estatus = @Estatus, Filial = @Filial, Tipo = @Tipo, Responsavel = @Responsavel, ";
                            sql += " Contato = @Contato, Telefone = @Telefone, Fax = @Fax, Limite = @Limite, ";
                            sql += " Fornecedor = @Fornecedor, GrupoExclusivo = @GrupoExclusivo, ";
                            sql += " Edicao = @Edicao, Operador = @Operador ";
                            // Codigo appears only in the where clause, so an update never changes
                            // a cost centre's code.
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // Logged as ALTE before Complete, so a failing log call rolls the
                            // update back.
                            LogDAL.Incluir(Comum.CodOperador, "CCusto", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("CCustoDAL - Falha na alteração de centro de custo. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        private static void Parametros(SqlCommand cmd, CCusto local)
        {
            // Cleared first so that calling this on a command that already holds parameters does
            // not add the same names twice.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            cmd.Parameters.Add(new SqlParameter("@NomeReduzido", local.NomeReduzido));
            cmd.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
            cmd.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
            cmd.Parameters.Add(new SqlParameter("@Bairro", local.Endereco.Bairro));
            cmd.Parameters.Add(new SqlParameter("@Cidade", local.Endereco.Cidade));
            cmd.Parameters.Add(new SqlParameter("@CEP", local.Endereco.CEP));
            cmd.Parameters.Add(new SqlParameter("@Estado", local.Estado));
            cmd.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
            cmd.Parameters.Add(new SqlParameter("@Estatus", local.Status));
            cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
            cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            cmd.Parameters.Add(new SqlParameter("@Responsavel", local.Responsavel));
            cmd.Parameters.Add(new SqlParameter("@Contato", local.Contato));
            cmd.Parameters.Add(new SqlParameter("@Telefone", local.Telefone));
            cmd.Parameters.Add(new SqlParameter("@Fax", local.Fax));
            cmd.Parameters.Add(new SqlParameter("@Limite", local.Limite));
            cmd.Parameters.Add(new SqlParameter("@Fornecedor", local.CodFornecedor));
            cmd.Parameters.Add(new SqlParameter("@GrupoExclusivo", local.CodGrupoExclusivo));
            // Edit stamp from the local clock: 16 characters giving year, month, day, 24-hour
            // hour, minutes, seconds and hundredths, so string order follows time order.
            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
            // Concatenating with "" turns CodOperador into text and gives "" when it is null.
            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
        }

        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Excluir(CCusto local)
        {
            // A delete checks only that the code exists; no field validation runs first.
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe o centro de custo.";
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            cmd.CommandText = " delete from CCustos where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // Logged as EXCL inside the scope; a failing log call undoes the
                            // delete.
                            LogDAL.Incluir(Comum.CodOperador, "CCusto", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // The message names the trimmed code of the cost centre that failed to
                            // be deleted.
                            throw new Exception("CCustoDAL - Falha na exclusão de centro de custo " + local.Codigo.Trim() + ". \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        #region Consistências

        /// <summary>
        /// Every check runs even after one fails, and their messages, each ending in a newline, are
        /// joined, so the caller gets one line per bad field; an empty result means all fields
        /// passed.
        /// </summary>
        public static string Consistir(CCusto local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirNomeReduzido(local.NomeReduzido);
            retorno += ConsistirGrupo(local.CodGrupo);
            retorno += ConsistirEndereco(local.Endereco.Logradouro);
            retorno += ConsistirBairro(local.Endereco.Bairro);
            retorno += ConsistirCidade(local.Endereco.Cidade);
            retorno += ConsistirCEP(local.Endereco.CEP);
            retorno += ConsistirEstado(local.Estado);
            retorno += ConsistirStatus(local.Status);
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirResponsavel(local.Responsavel);
            retorno += ConsistirContato(local.Contato);
            retorno += ConsistirTelefone(local.Telefone);
            retorno += ConsistirFax(local.Fax);
            // Limite is checked as text produced by decimal.ToString under the current culture.
            retorno += ConsistirLimite(local.Limite.ToString());
            retorno += ConsistirFornecedor(local.CodFornecedor);
            retorno += ConsistirGrupoExclusivo(local.CodGrupoExclusivo);
            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // 1 to 6 characters, digits or upper-case letters.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                // For example "CC01" passes, while "cc01", "" or "ABC1234" fail and return this
                // message with the code appended.
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Any non-empty text from a Servico.Util string check counts as failure; that text is
            // dropped and replaced by this field's own message.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNomeReduzido(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 15).Equals("")) retorno = "Nome reduzido inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGrupo(string x)
        {
            string retorno = "";
            // A group is valid only if CCustoGrupoDAL.Ler returns an empty string for it; any
            // other result marks it invalid.
            if (!CCustoGrupoDAL.Ler(x).Equals("")) retorno = "Grupo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEndereco(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 40).Equals("")) retorno = "Endereço inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirBairro(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 35).Equals("")) retorno = "Bairro inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCidade(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 35).Equals("")) retorno = "Cidade inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCEP(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "CEP inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEstado(string x)
        {
            string retorno = "";
            // IsEstado returns a bool, so no string comparison is needed here.
            if (!Servico.Util.IsEstado(x)) retorno = "Estado inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            // Allowed values are A and I, the same codes the Ler query labels Ativo and Inativo.
            if (!Servico.Util.ConsistirFaixa(x, "A|I").Equals("")) retorno = "Status inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFilial(string x)
        {
            string retorno = "";
            // Existence is proven through FilialDAL.Ler, which reads the full branch row, so a
            // branch row that fails to convert throws here instead of being reported as invalid.
            if (!FilialDAL.Ler(x).Equals("")) retorno = "Filial inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            // The allowed list comes from CCusto.TiposValidos; Ler gives labels to P, A and S and
            // calls anything else Terceiros.
            if (!Servico.Util.ConsistirFaixa(x, CCusto.TiposValidos).Equals("")) retorno = "Tipo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirResponsavel(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 30).Equals("")) retorno = "Responsável inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirContato(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 30).Equals("")) retorno = "Contato inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTelefone(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Telefone inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFax(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Fax inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirLimite(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0, 999999999).Equals("")) retorno = "Limite inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The supplier may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirFornecedor(string x)
        {
            string retorno = "";
            // Trim throws on a null code, so blank here means empty or only spaces; a blank
            // supplier skips the CliforDAL lookup entirely.
            if (x.Trim().Equals("")) return retorno;
            if (!CliforDAL.Consistir(x).Equals("")) retorno = "Fornecedor inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The exclusive operator group may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirGrupoExclusivo(string x)
        {
            string retorno = "";
            // A code made only of spaces also counts as blank and skips the OperadorGrupoDAL
            // lookup.
            if (x.Trim().Equals("")) return retorno;
            if (!OperadorGrupoDAL.Ler(x).Equals("")) retorno = "Grupo exclusivo de operadores inválido. " + x + Environment.NewLine;
            return retorno;
        }

        #endregion
        #region Métodos do Apanhador

        /// <summary>
        /// The members in this region are instance methods that return fixed values, unlike the
        /// static data methods above; this query lists every cost centre ordered by code.
        /// </summary>
        public string GetQueryF1()
        {
            return " select CCustos.Codigo, CCustos.Nome, CCustos.NomeReduzido, CCustos.Tipo, CCustos.Filial from CCustos order by CCustos.Codigo ";
        }

        public int GetAltura()
        {
            return 600;
        }

        public string GetTelaPermissao()
        {
            return "fmCCustos";
        }

        public string GetNome()
        {
            return "Centros de Custo";
        }

        #endregion
    }
}
