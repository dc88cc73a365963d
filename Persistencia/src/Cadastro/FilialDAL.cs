/*
 * Reads, validates, inserts, updates and deletes branch rows in the Filiais table, each static
 * method opening and closing its own SQL Server connection. Ler fills a Filial in place, splitting
 * the columns between the Filial and its Endereco object and converting the numeric and date
 * columns. Writes run Consistir(Filial) over every field, then Consistir(string) to test whether
 * the code is on file, and only then execute inside a TransactionScope together with a
 * LogDAL.Incluir call. Parametros binds the same named values for insert and update. Expected
 * outcomes are returned as message strings; database and conversion errors are rethrown with a
 * "FilialDAL - " prefix.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for branches (table Filiais). Every method opens its own connection from
    /// Parametro.Conexao; an empty string means success.
    /// </summary>
    public class FilialDAL
    {
        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Ler(Filial local)
        {
            // Empty when a branch row is found; otherwise it holds a not-found message and the
            // object keeps only the fields it already had.
            string retorno = "";
            // Declared before the try so the finally block can close it even when a conversion in
            // the loop throws.
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                // Opening happens outside the try, so a connection failure escapes unwrapped,
                // without the "FilialDAL - " text.
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo, ";
                    // Columns keep their table names except Estatus, which is aliased Status and
                    // read under that alias below.
                    sql += " Nome, CNPJ, InscEst, Territorio, RegiaoFiscal, Endereco, Numero, Complemento, ";
                    sql += " Bairro, Cidade, CEP, Estado, Pais, Contato, Telefone, Fax, EMail, ";
                    sql += " Estatus as Status, PlanoOficial, RazaoFiscal, CNAE, InscMunicipal, ";
                    sql += " CodigoMunicipio, NomeResponsavel, CodigoResponsavel, CPFResponsavel, NIRE, ";
                    sql += " XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao, RegimeTributario, ";
                    sql += " ContribuinteIPI, ContribuinteST ";
                    sql += " from Filiais ";
                    sql += " where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    // Only the code is bound; it travels as parameter data, not as part of the SQL
                    // text.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    bool achou = false;
                    // With top 1 the body runs at most once, and achou records whether a row came
                    // back.
                    while (dr.Read())
                    {
                        achou = true;
                        // The caller's object is filled directly; the return value only says
                        // whether the branch was found.
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        local.CNPJ = dr["CNPJ"].ToString();
                        local.InscricaoEstadual = dr["InscEst"].ToString();
                        local.CodTerritorio = dr["Territorio"].ToString();
                        local.CodRegiaoFiscal = dr["RegiaoFiscal"].ToString();
                        local.Endereco.Logradouro = dr["Endereco"].ToString();
                        // Numero is held as a decimal on the address; a NULL becomes an empty
                        // string, decimal.Parse throws, and the catch reports a read failure.
                        local.Endereco.Numero = decimal.Parse(dr["Numero"].ToString());
                        local.Endereco.Complemento = dr["Complemento"].ToString();
                        local.Endereco.Bairro = dr["Bairro"].ToString();
                        local.Endereco.Cidade = dr["Cidade"].ToString();
                        local.Endereco.CEP = dr["CEP"].ToString();
                        local.Estado = dr["Estado"].ToString();
                        local.Endereco.Pais = dr["Pais"].ToString();
                        // Contato, Telefone, Fax and EMail are kept on the Endereco object, while
                        // Estado stays on the Filial itself.
                        local.Endereco.Contato = dr["Contato"].ToString();
                        local.Endereco.Telefone = dr["Telefone"].ToString();
                        local.Endereco.Fax = dr["Fax"].ToString();
                        local.Endereco.EMail = dr["EMail"].ToString();
                        local.Status = dr["Status"].ToString();
                        local.CodPlanoOficial = dr["PlanoOficial"].ToString();
                        local.RazaoFiscal = dr["RazaoFiscal"].ToString();
                        local.CNAE = dr["CNAE"].ToString();
                        local.InscMunicipal = dr["InscMunicipal"].ToString();
                        local.CodigoMunicipio = dr["CodigoMunicipio"].ToString();
                        local.NomeResponsavel = dr["NomeResponsavel"].ToString();
                        local.CodigoResponsavel = dr["CodigoResponsavel"].ToString();
                        local.CPFResponsavel = dr["CPFResponsavel"].ToString();
                        local.NIRE = dr["NIRE"].ToString();
                        // XComissao, XCustoVenda and PercRepasseSimples go through the same
                        // ToString and decimal.Parse pair, so a NULL in any of them makes the
                        // whole read fail.
                        local.XComissao = decimal.Parse(dr["XComissao"].ToString());
                        local.XCustoVenda = decimal.Parse(dr["XCustoVenda"].ToString());
                        local.PercRepasseSimples = decimal.Parse(dr["PercRepasseSimples"].ToString());
                        // Convert.ToDateTime on a DBNull value throws InvalidCastException, so a
                        // branch with no DattaConstituicao cannot be read; a stored date converts
                        // directly, without string parsing.
                        local.DataConstituicao = Convert.ToDateTime(dr["DattaConstituicao"]);
                        local.RegimeTributario = dr["RegimeTributario"].ToString();
                        local.ContribuinteIPI = dr["ContribuinteIPI"].ToString();
                        local.ContribuinteST = dr["ContribuinteST"].ToString();
                    }
                    // A missing code leaves every field untouched and returns this message with
                    // the code appended.
                    if (!achou)
                    {
                        retorno = "Não existe a filial " + local.Codigo;
                    }
                }
                catch (Exception er)
                {
                    // Only the inner Message is kept in the text of the new exception.
                    throw new Exception("FilialDAL - Falha na leitura de filial. \n" + er.Message);
                }
                finally
                {
                    // The reader is closed before its connection; the using block disposes the
                    // connection again afterwards.
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Existence check that reads the whole row and discards it; CCustoDAL.ConsistirFilial
        /// relies on this overload, so a branch with an unconvertible column throws there too.
        /// </summary>
        public static string Ler(string codigo)
        {
            Filial local = new Filial();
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
                    // count(*) includes every row with the code, so duplicates still count as
                    // existing.
                    cmd.CommandText = "select count(*) from Filiais where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) comes back as int, which makes the unboxing cast valid.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        // Callers read this in reverse: empty means the branch exists.
                        retorno = "Não existe a filial.";
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("FilialDAL - Falha na consistência de filial. \n" + er.Message);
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
        public static string Incluir(Filial local)
        {
            // Field validation first; several checks call other DAL classes (territory, fiscal
            // region, municipality), and any message returned stops the insert.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // "" from Consistir(string) means the code is already taken.
            if (Consistir(local.Codigo).Equals(""))
            {
                return "Já existe a filial.";
            }
            TransactionOptions opcoes = new TransactionOptions();
            // ReadCommitted with a 60-second timeout; Required joins a transaction the caller may
            // already have open, and then the caller's scope decides the commit.
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // Opened inside the scope so the connection enlists in the ambient
                        // transaction.
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into Filiais ( ";
                            sql += " Empresa, Codigo, ";
                            sql += " Nome, CNPJ, InscEst, Territorio, RegiaoFiscal, Endereco, Numero, Complemento, ";
                            sql += " Bairro, Cidade, CEP, Estado, Pais, Contato, Telefone, Fax, EMail, Estatus, ";
                            sql += " PlanoOficial, RazaoFiscal, CNAE, InscMunicipal, CodigoMunicipio, NomeResponsavel, ";
                            sql += " CodigoResponsavel, CPFResponsavel, NIRE, XComissao, XCustoVenda, ";
                            sql += " PercRepasseSimples, DattaConstituicao, RegimeTributario, ContribuinteIPI, ";
                            sql += " ContribuinteST ";
                            sql += " , Edicao, Operador ";
                            sql += " ) Values ( ";
                            // Empresa is fixed to '001' for every new branch; Alterar never
                            // changes it.
                            sql += " '001', @Codigo, ";
                            sql += " @Nome, @CNPJ, @InscEst, @Territorio, @RegiaoFiscal, @Endereco, @Numero, ";
                            sql += " @Complemento, @Bairro, @Cidade, @CEP, @Estado, @Pais, @Contato, @Telefone, @Fax, ";
                            sql += " @EMail, @Estatus, @PlanoOficial, @RazaoFiscal, @CNAE, @InscMunicipal, ";
                            sql += " @CodigoMunicipio, @NomeResponsavel, @CodigoResponsavel, @CPFResponsavel, @NIRE, ";
                            sql += " @XComissao, @XCustoVenda, @PercRepasseSimples, @DattaConstituicao, ";
                            sql += " @RegimeTributario, @ContribuinteIPI, @ContribuinteST ";
                            sql += " , @Edicao, @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            // Parametros fills every value the insert names, with @Edicao and
                            // @Operador computed at call time rather than read from the object.
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // Logged as INCL before Complete: if the log call throws, the scope is
                            // disposed uncompleted and the insert is rolled back.
                            LogDAL.Incluir(Comum.CodOperador, "Filial", local.Codigo, "INCL", local.Codigo);
                            // Marks success only; the actual commit happens when the scope is
                            // disposed after the return.
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("FilialDAL - Falha na inclusão de filial. \n" + er.Message);
                        }
                        // Reached only when nothing threw.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Alterar(Filial local)
        {
            // Same field validation as Incluir; its messages are returned unchanged and no update
            // runs.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // Here the code must already exist, the opposite of the test in Incluir.
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe a filial.";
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
                            sql += " update Filiais set ";
                            sql += " Nome = @Nome, CNPJ = @CNPJ, InscEst = @InscEst, Territorio = @Territorio, ";
                            sql += " RegiaoFiscal = @RegiaoFiscal, Endereco = @Endereco, Numero = @Numero, ";
                            sql += " Complemento = @Complemento, Bairro = @Bairro, Cidade = @Cidade, CEP = @CEP, ";
                            sql += " Estado = @Estado, Pais = @Pais, Contato = @Contato, Telefone = @Telefone, ";
                            sql += " Fax = @Fax, EMail = @EMail, Estatus = @Estatus, PlanoOficial = @PlanoOficial, ";
                            sql += " RazaoFiscal = @RazaoFiscal, CNAE = @CNAE, InscMunicipal = @InscMunicipal, ";
                            sql += " CodigoMunicipio = @CodigoMunicipio, NomeResponsavel = @NomeResponsavel, ";
                            sql += " CodigoResponsavel = @CodigoResponsavel, CPFResponsavel = @CPFResponsavel, ";
                            sql += " NIRE = @NIRE, XComissao = @XComissao, XCustoVenda = @XCustoVenda, ";
                            sql += " PercRepasseSimples = @PercRepasseSimples, DattaConstituicao = @DattaConstituicao, ";
                            sql += " RegimeTributario = @RegimeTributario, ContribuinteIPI = @ContribuinteIPI, ";
                            sql += " ContribuinteST = @ContribuinteST ";
                            sql += " , Edicao = @Edicao, Operador = @Operador ";
                            // Codigo is used only to find the row, so a branch's code never
                            // changes through an update.
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // Logged as ALTE inside the scope, so a failing log call rolls the
                            // update back.
                            LogDAL.Incluir(Comum.CodOperador, "Filial", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("FilialDAL - Falha na alteração de filial. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        private static void Parametros(SqlCommand cmd, Filial local)
        {
            // Cleared so a command that already holds parameters does not end up with the same
            // names twice.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            cmd.Parameters.Add(new SqlParameter("@CNPJ", local.CNPJ));
            cmd.Parameters.Add(new SqlParameter("@InscEst", local.InscricaoEstadual));
            cmd.Parameters.Add(new SqlParameter("@Territorio", local.CodTerritorio));
            cmd.Parameters.Add(new SqlParameter("@RegiaoFiscal", local.CodRegiaoFiscal));
            cmd.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
            // Numero is bound as the decimal held on the address, not as text.
            cmd.Parameters.Add(new SqlParameter("@Numero", local.Endereco.Numero));
            cmd.Parameters.Add(new SqlParameter("@Complemento", local.Endereco.Complemento));
            cmd.Parameters.Add(new SqlParameter("@Bairro", local.Endereco.Bairro));
            cmd.Parameters.Add(new SqlParameter("@Cidade", local.Endereco.Cidade));
            cmd.Parameters.Add(new SqlParameter("@CEP", local.Endereco.CEP));
            cmd.Parameters.Add(new SqlParameter("@Estado", local.Estado));
            cmd.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
            cmd.Parameters.Add(new SqlParameter("@Contato", local.Endereco.Contato));
            cmd.Parameters.Add(new SqlParameter("@Telefone", local.Endereco.Telefone));
            cmd.Parameters.Add(new SqlParameter("@Fax", local.Endereco.Fax));
            cmd.Parameters.Add(new SqlParameter("@EMail", local.Endereco.EMail));
            cmd.Parameters.Add(new SqlParameter("@Estatus", local.Status));
            cmd.Parameters.Add(new SqlParameter("@PlanoOficial", local.CodPlanoOficial));
            cmd.Parameters.Add(new SqlParameter("@RazaoFiscal", local.RazaoFiscal));
            cmd.Parameters.Add(new SqlParameter("@CNAE", local.CNAE));
            cmd.Parameters.Add(new SqlParameter("@InscMunicipal", local.InscMunicipal));
            cmd.Parameters.Add(new SqlParameter("@CodigoMunicipio", local.CodigoMunicipio));
            cmd.Parameters.Add(new SqlParameter("@NomeResponsavel", local.NomeResponsavel));
            cmd.Parameters.Add(new SqlParameter("@CodigoResponsavel", local.CodigoResponsavel));
            cmd.Parameters.Add(new SqlParameter("@CPFResponsavel", local.CPFResponsavel));
            cmd.Parameters.Add(new SqlParameter("@NIRE", local.NIRE));
            cmd.Parameters.Add(new SqlParameter("@XComissao", local.XComissao));
            cmd.Parameters.Add(new SqlParameter("@XCustoVenda", local.XCustoVenda));
            cmd.Parameters.Add(new SqlParameter("@PercRepasseSimples", local.PercRepasseSimples));
            // The date is bound as a DateTime value, not formatted as text.
            cmd.Parameters.Add(new SqlParameter("@DattaConstituicao", local.DataConstituicao));
            cmd.Parameters.Add(new SqlParameter("@RegimeTributario", local.RegimeTributario));
            cmd.Parameters.Add(new SqlParameter("@ContribuinteIPI", local.ContribuinteIPI));
            cmd.Parameters.Add(new SqlParameter("@ContribuinteST", local.ContribuinteST));
            // Edit stamp from the local clock: 16 characters of year, month, day, 24-hour time,
            // seconds and hundredths, so string order follows time order.
            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
            // Concatenating with "" turns CodOperador into text and gives "" when it is null.
            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
        }

        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Excluir(Filial local)
        {
            // Only the code is checked before a delete; no field validation runs.
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe a filial.";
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
                            cmd.CommandText = " delete from Filiais where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // Logged as EXCL inside the scope, so a failing log call undoes the
                            // delete.
                            LogDAL.Incluir(Comum.CodOperador, "Filial", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // The message includes the trimmed code of the branch that could not
                            // be deleted.
                            throw new Exception("FilialDAL - Falha na exclusão de filial " + local.Codigo.Trim() + ". \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        #region Consistências

        /// <summary>
        /// Every check runs even after earlier ones fail, and their messages, each ending in a
        /// newline, are joined; an empty result means the whole branch passed.
        /// </summary>
        public static string Consistir(Filial local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirCNPJ(local.CNPJ);
            // The state registration is checked together with the branch's Estado, so its validity
            // depends on both values.
            retorno += ConsistirInscricao(local.InscricaoEstadual, local.Estado);
            retorno += ConsistirTerritorio(local.CodTerritorio);
            retorno += ConsistirRegiaoFiscal(local.CodRegiaoFiscal);
            retorno += ConsistirEndereco(local.Endereco.Logradouro);
            // Numeric and date fields are converted to text with the current culture before their
            // checks see them.
            retorno += ConsistirNumero(local.Endereco.Numero.ToString());
            retorno += ConsistirEnderecoComplemento(local.Endereco.Complemento);
            retorno += ConsistirBairro(local.Endereco.Bairro);
            retorno += ConsistirCidade(local.Endereco.Cidade);
            retorno += ConsistirCEP(local.Endereco.CEP);
            retorno += ConsistirEstado(local.Estado);
            retorno += ConsistirContato(local.Endereco.Contato);
            retorno += ConsistirTelefone(local.Endereco.Telefone);
            retorno += ConsistirFax(local.Endereco.Fax);
            retorno += ConsistirEMail(local.Endereco.EMail);
            retorno += ConsistirStatus(local.Status);
            retorno += ConsistirPlanoOficial(local.CodPlanoOficial);
            retorno += ConsistirRazaoFiscal(local.RazaoFiscal);
            retorno += ConsistirCNAE(local.CNAE);
            retorno += ConsistirInscMunicipal(local.InscMunicipal);
            retorno += ConsistirCodigoMunicipio(local.CodigoMunicipio);
            retorno += ConsistirNomeResponsavel(local.NomeResponsavel);
            retorno += ConsistirCodigoResponsavel(local.CodigoResponsavel);
            retorno += ConsistirCPFResponsavel(local.CPFResponsavel);
            retorno += ConsistirNIRE(local.NIRE);
            retorno += ConsistirXComissao(local.XComissao.ToString());
            retorno += ConsistirXCustoVenda(local.XCustoVenda.ToString());
            retorno += ConsistirPercRepasseSimples(local.PercRepasseSimples.ToString());
            // DataConstituicao goes to ConsistirData as the DateTime's current-culture text.
            retorno += ConsistirDataConstituicao(local.DataConstituicao.ToString());
            retorno += ConsistirRegimeTributario(local.RegimeTributario);
            retorno += ConsistirContribuinteIPI(local.ContribuinteIPI);
            retorno += ConsistirContribuinteST(local.ContribuinteST);
            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // 1 to 6 characters, digits or upper-case letters.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                // For example "F01" passes, while "f01", "" or "FILIAL1" fail and return this
                // message with the code appended.
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Any non-empty text from a Servico.Util string check counts as failure, and it is
            // replaced by this field's own message.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCNPJ(string x)
        {
            string retorno = "";
            // IsCnpj returns a bool, so the raw input is used directly in the message.
            if (!Servico.Util.IsCnpj(x)) retorno = "CNPJ inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirInscricao(string x, string estado)
        {
            string retorno = "";
            // Only the registration text appears in the message, not the state it was checked
            // against.
            if (!Servico.Util.IsInscricao(x, estado)) retorno = "Inscrição inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTerritorio(string x)
        {
            string retorno = "";
            // Valid only if TerritorioDAL.Ler returns an empty string for the code.
            if (!TerritorioDAL.Ler(x).Equals("")) retorno = "Território inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirRegiaoFiscal(string x)
        {
            string retorno = "";
            // Valid only if RegiaoFiscalDAL.Ler returns an empty string for the code.
            if (!RegiaoFiscalDAL.Ler(x).Equals("")) retorno = "Região fiscal inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEndereco(string x)
        {
            string retorno = "";
            // Here the address line goes through ConsistirAlfa, while CCustoDAL checks its address
            // line with ConsistirAlfaBranco.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) retorno = "Endereço inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNumero(string x)
        {
            string retorno = "";
            // Receives the decimal Numero as text from Consistir(Filial).
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals("")) retorno = "Número do endereço inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEnderecoComplemento(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 22).Equals("")) retorno = "Complemento de endereço inválido. " + x + Environment.NewLine;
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
            // Cidade and CEP are checked with ConsistirAlfa here, whereas CCustoDAL uses
            // ConsistirAlfaBranco for the same columns.
            if (!Servico.Util.ConsistirAlfa(x, 35).Equals("")) retorno = "Cidade inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCEP(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 10).Equals("")) retorno = "CEP inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEstado(string x)
        {
            string retorno = "";
            // IsEstado returns a bool, so no string comparison is needed.
            if (!Servico.Util.IsEstado(x)) retorno = "Estado inválido. " + x + Environment.NewLine;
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

        public static string ConsistirEMail(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) retorno = "EMail inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            // Allowed values are A and I.
            if (!Servico.Util.ConsistirFaixa(x, "A|I").Equals("")) retorno = "Status inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPlanoOficial(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "Plano oficial inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirRazaoFiscal(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals("")) retorno = "Razão fiscal inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCNAE(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "CNAE inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirInscMunicipal(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 14).Equals("")) retorno = "Inscrição municipal inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The municipality code may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirMunicipio(string x)
        {
            string retorno = "";
            // Trim throws on a null code, so blank means empty or only spaces; a blank code skips
            // the MunicipioDAL lookup.
            if (x.Trim().Equals("")) return retorno;
            if (!MunicipioDAL.Ler(x).Equals("")) retorno = "Código de município inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCodigoMunicipio(string x)
        {
            // Delegates unchanged, so a blank municipality code passes and any other code must be
            // on file through MunicipioDAL.Ler.
            return ConsistirMunicipio(x);
        }

        public static string ConsistirNomeResponsavel(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 40).Equals("")) retorno = "Nome do responsável inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCodigoResponsavel(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "Código do responsável inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The responsible person's CPF may be left blank; one given must be valid.
        /// </summary>
        public static string ConsistirCPFResponsavel(string x)
        {
            string retorno = "";
            // A blank or space-only CPF skips IsCpf; a null value throws at Trim.
            if (x.Trim().Equals("")) return retorno;
            if (!Servico.Util.IsCpf(x)) retorno = "CPF do responsável inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNIRE(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 11).Equals("")) retorno = "NIRE inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirXComissao(string x)
        {
            string retorno = "";
            // XComissao and XCustoVenda are checked with the same ConsistirNum arguments.
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) retorno = "XComissão inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirXCustoVenda(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) retorno = "XCustoVenda inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPercRepasseSimples(string x)
        {
            string retorno = "";
            // Same call as the two checks above except for its last argument, 100 instead of 9999.
            if (!Servico.Util.ConsistirNum(x, 4, 0, 100).Equals("")) retorno = "Percentual de repasse do Simples inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDataConstituicao(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirData(x, 400000, 1).Equals("")) retorno = "Data de constituição inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirRegimeTributario(string x)
        {
            string retorno = "";
            // The allowed list is taken from Agente.RegimesTributarioValidos, not from Filial.
            if (!Servico.Util.ConsistirFaixa(x, Agente.RegimesTributarioValidos).Equals("")) retorno = "Regime tributário inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirContribuinteIPI(string x)
        {
            string retorno = "";
            // The allowed IPI values come from Filial.ContribuintesIPIValidos.
            if (!Servico.Util.ConsistirFaixa(x, Filial.ContribuintesIPIValidos).Equals("")) retorno = "Contribuinte de IPI inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirContribuinteST(string x)
        {
            string retorno = "";
            // The allowed ST values come from Filial.ContribuintesSTValidos.
            if (!Servico.Util.ConsistirFaixa(x, Filial.ContribuintesSTValidos).Equals("")) retorno = "Contribuinte de ST inválido. " + x + Environment.NewLine;
            return retorno;
        }

        #endregion
        #region Métodos do Apanhador

        /// <summary>
        /// The members in this region are instance methods returning fixed values; this query is
        /// the wider listing, with Estatus aliased Status.
        /// </summary>
        public string GetQuery()
        {
            return " select Codigo, Nome, CNPJ, InscEst, Cidade, Estado, Estatus as Status from Filiais order by Codigo ";
        }

        public string GetQueryF1()
        {
            // Narrower listing with only code, name and CNPJ, also ordered by code.
            return " select Codigo, Nome, CNPJ from Filiais order by Codigo ";
        }

        public int GetAltura()
        {
            return 600;
        }

        public string GetTelaPermissao()
        {
            return "fmFiliais";
        }

        public string GetNome()
        {
            return "Filiais";
        }

        #endregion
    }
}
