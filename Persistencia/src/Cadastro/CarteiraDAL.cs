/*
 * Reads, validates, inserts, updates and deletes rows of the Portadores table on behalf of a
 * Carteira object, and supplies the query text, combo data and fixed settings used to pick one.
 * Ler fills a Carteira supplied by the caller, in place, from the row whose Codigo matches. The
 * write methods first run Consistir(Carteira), which joins the messages of the per-field
 * Consistir* checks, and then use Consistir(string) to test whether the code exists before
 * touching the table. Each insert, update and delete runs inside a ReadCommitted TransactionScope
 * with a 60-second timeout and writes a log entry through LogDAL.Incluir before completing the
 * scope. Failures surface as plain Exceptions whose message starts with CarteiraDAL and carries
 * the inner message.
 */
using System;
using System.Data.SqlClient;
using Modelo.Cadastro;
using System.Transactions;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Every database method opens its own SqlConnection from Parametro.Conexao, so calls share no
    /// connection state beyond any ambient TransactionScope. All members are static except
    /// GetLargura and GetAltura.
    /// </summary>
    public class CarteiraDAL
    {

        /// <summary>
        /// LÊ dados na base e passa para um objeto classe. 
        /// </summary>
        public static string Ler(Carteira carteira)
        {
            // Stays empty when the row is found; otherwise it becomes the not-found message. That
            // message is the only signal of a miss, because Ler does not throw for it.
            string retorno;
            retorno = "";

            // Declared outside the try so the finally block can close the reader, and can still
            // test it when ExecuteReader failed and left it null.
            SqlDataReader registro = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    string sql;
                    sql = "";
                    sql = sql + " select top 1 ";
                    sql = sql + " Codigo, ";
                    sql = sql + " Nome, ";
                    sql = sql + " NomeReduzido, ";
                    sql = sql + " CNPJ, ";
                    sql = sql + " InscEst, ";
                    sql = sql + " TipoDoc, ";
                    sql = sql + " Doc,  ";
                    sql = sql + " Endereco, ";
                    sql = sql + " Bairro, ";
                    sql = sql + " Cidade, ";
                    sql = sql + " CEP, ";
                    sql = sql + " Estado,  ";
                    sql = sql + " Pais, ";
                    sql = sql + " Pessoa, ";
                    // The CASE expressions turn one-letter codes into display labels: Pessoa 'F'
                    // reads Física and anything else reads Jurídica; Estatus 'A' reads Ativo and
                    // anything else reads Inativo.
                    sql = sql + " case";
                    sql = sql + "   when Pessoa = 'F' then 'Física'";
                    sql = sql + " else  'Jurídica' ";
                    sql = sql + " end as PessoaNome, ";
                    sql = sql + " Estatus as Status, ";
                    sql = sql + " case";
                    sql = sql + "   when Estatus = 'A' then 'Ativo'";
                    sql = sql + "   else 'Inativo' ";
                    sql = sql + " end as StatusNome, ";
                    sql = sql + " Tipo, ";
                    // Each listed Tipo letter maps to a label. Any other letter, including the 'S'
                    // that ConsistirTipo accepts, falls to the else branch and reads 'SPC'.
                    sql = sql + " case";
                    sql = sql + "   when Tipo = 'C' then 'Carteira Própria' ";
                    sql = sql + "   when Tipo = 'T' then 'Tesouraria' ";
                    sql = sql + "   when Tipo = 'B' then 'Banco' ";
                    sql = sql + "   when Tipo = 'R' then 'Cobrador' ";
                    sql = sql + "   when Tipo = 'X' then 'Caixa' ";
                    sql = sql + "   when Tipo = 'A' then 'Advogado' ";
                    sql = sql + "   else 'SPC' ";
                    sql = sql + " end as TipoNome, ";
                    sql = sql + " Telefone, Celular, Fax, EMail, Limite, Taxa, Prazo, ModeloDefault, CodigoMunicipio ";
                    sql = sql + "   from Portadores ";
                    // The code is bound as a parameter rather than concatenated into the text, and
                    // top 1 means the loop below runs at most once.
                    sql = sql + "  where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    // carteira.Codigo is the search key on the way in and is overwritten with the
                    // stored value on the way out, so the same object serves as both query and
                    // result.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", carteira.Codigo));
                    registro = cmd.ExecuteReader();
                    // eof becomes true once a row is read, so a false value after the loop means
                    // no match. Its meaning is "found", not "end of file".
                    bool eof;
                    eof = false;
                    while (registro.Read())
                    {
                        eof = true;
                        carteira.Codigo = registro["Codigo"].ToString();
                        carteira.Nome = registro["Nome"].ToString();
                        carteira.NomeReduzido = registro["NomeReduzido"].ToString();
                        carteira.CNPJ = registro["CNPJ"].ToString();
                        carteira.InscEst = registro["InscEst"].ToString();
                        carteira.TipoDoc = registro["TipoDoc"].ToString();
                        carteira.Doc = registro["Doc"].ToString();
                        // Address and contact columns go into the nested Endereco object. It must
                        // already exist on the Carteira, or these assignments throw
                        // NullReferenceException.
                        carteira.Endereco.Logradouro = registro["Endereco"].ToString();
                        carteira.Endereco.Bairro = registro["Bairro"].ToString();
                        carteira.Endereco.Cidade = registro["Cidade"].ToString();
                        carteira.Endereco.CEP = registro["CEP"].ToString();
                        carteira.Endereco.Estado = registro["Estado"].ToString();
                        carteira.Endereco.Pais = registro["Pais"].ToString();
                        carteira.Pessoa = registro["Pessoa"].ToString();
                        carteira.PessoaNome = registro["PessoaNome"].ToString();
                        carteira.Status = registro["Status"].ToString();
                        carteira.StatusNome = registro["StatusNome"].ToString();
                        carteira.Tipo = registro["Tipo"].ToString();
                        carteira.TipoNome = registro["TipoNome"].ToString();
                        carteira.Endereco.Telefone = registro["Telefone"].ToString();
                        carteira.Endereco.Celular = registro["Celular"].ToString();
                        carteira.Endereco.Fax = registro["Fax"].ToString();
                        carteira.Endereco.EMail = registro["EMail"].ToString();
                        // A NULL column reads as DBNull, whose ToString is empty, and
                        // decimal.Parse rejects that with a FormatException. Because that is not a
                        // SqlException, it leaves Ler without the CarteiraDAL wrapper. Parsing
                        // follows the current culture's decimal separator.
                        carteira.Limite = decimal.Parse(registro["Limite"].ToString());
                        carteira.Taxa = decimal.Parse(registro["Taxa"].ToString());
                        carteira.Prazo = decimal.Parse(registro["Prazo"].ToString());
                        carteira.CodModelo = registro["ModeloDefault"].ToString();
                        carteira.Endereco.CodMunicipio = registro["CodigoMunicipio"].ToString();
                    }
                    // Example: asking for code 'X9' when no such row exists leaves eof false, and
                    // Ler returns 'Não existe a carteira X9'.
                    if (!eof)
                    {
                        retorno = "Não existe a carteira " + carteira.Codigo;
                    };
                }
                catch (SqlException er)
                {
                    // Only SqlException is wrapped here. Other exceptions, such as the
                    // FormatException from the parses above, propagate as they are.
                    throw new Exception("CarteiraDAL - Falha na leitura de carteira. \n" + er.Message);
                }
                finally
                {
                    // The reader is closed before the connection. The connection is closed here
                    // and disposed again when the using block ends.
                    if (registro != null) registro.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string Consistir(string codigo)
        {
            // Returns an empty string when at least one row has the given code, and a message
            // otherwise. Callers test for existence by comparing with empty: Incluir wants the
            // message, while Alterar and Excluir want the empty string.
            string retorno;
            retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // count(*) comes back as an int, so the direct cast of ExecuteScalar's result
                    // holds. A count of 2 or more is treated the same as 1.
                    cmd.CommandText = "select count(*) from Portadores where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    int intRetorno;
                    intRetorno = (int)cmd.ExecuteScalar();
                    if (intRetorno == 0)
                    {
                        retorno = "Não existe a carteira.";
                    }
                }
                catch (Exception er)
                {
                    // Catches every exception type raised by the query, not only SqlException. A
                    // failure in cn.Open happens before the try and escapes unwrapped.
                    throw new Exception("CarteiraDAL - Falha na consistência de carteira. \n" + er.Message);
                }
                finally
                {
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Inclui dados da classe em um registro da base
        /// </summary>
        public static string Incluir(Carteira carteira)
        {
            // Field validation runs first and outside any transaction, so a Carteira that fails it
            // never opens a scope. The returned text holds every failing field's message joined
            // together.
            string strRetorno
                = Consistir(carteira);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CarteiraDAL - Erros detectados.\n" + strRetorno);
            }
            // Consistir(string) returns empty when the code is already stored. Here that means a
            // duplicate, and the insert is aborted.
            if (Consistir(carteira.Codigo).Equals(""))
            {
                throw new Exception("CarteiraDAL - Já existe a carteira.");
            }

            // ReadCommitted with a 60-second timeout. If the scope is disposed without Complete,
            // for example because an exception was thrown, the insert is rolled back.
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = IsolationLevel.ReadCommitted;
            tso.Timeout = TimeSpan.FromSeconds(60);

            // TransactionScopeOption.Required joins an ambient transaction if the caller already
            // has one, so an outer scope then decides the final commit.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, tso))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // The connection is opened inside the scope so that it enlists in the
                        // transaction.
                        cn.Open();
                        try
                        {
                            string sql;
                            sql = "";
                            sql = sql + " insert into Portadores ( ";
                            sql = sql + " Empresa, ";
                            sql = sql + " Codigo, ";
                            sql = sql + " Nome,  ";
                            sql = sql + " NomeReduzido, ";
                            sql = sql + " CNPJ,  ";
                            sql = sql + " InscEst, ";
                            sql = sql + " TipoDoc, ";
                            sql = sql + " Doc,  ";
                            sql = sql + " Endereco, ";
                            sql = sql + " Bairro, ";
                            sql = sql + " Cidade, ";
                            sql = sql + " CEP, ";
                            sql = sql + " Estado, ";
                            sql = sql + " Pais, ";
                            sql = sql + " Pessoa, ";
                            sql = sql + " Estatus, ";
                            sql = sql + " Tipo, ";
                            sql = sql + " Telefone, ";
                            sql = sql + " Celular, ";
                            sql = sql + " Fax, ";
                            sql = sql + " EMail, ";
                            sql = sql + " Limite, ";
                            sql = sql + " Taxa, ";
                            sql = sql + " Prazo,  ";
                            sql = sql + " Edicao,  ";
                            sql = sql + " Operador, ";
                            sql = sql + " ModeloDefault, ";
                            sql = sql + " CodigoMunicipio ";
                            sql = sql + " ) Values ( ";
                            // Empresa is always written as the literal '001'; it is not taken from
                            // the Carteira.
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
                            sql = sql + " @Pessoa, ";
                            sql = sql + " @Estatus, ";
                            sql = sql + " @Tipo,  ";
                            sql = sql + " @Telefone, ";
                            sql = sql + " @Celular, ";
                            sql = sql + " @Fax, ";
                            sql = sql + " @EMail, ";
                            sql = sql + " @Limite, ";
                            sql = sql + " @Taxa, ";
                            sql = sql + " @Prazo, ";
                            // Edicao is a 16-character local-time stamp in yyyyMMddHHmmssff
                            // format: a four-digit year, then two digits per part, ending in
                            // hundredths of a second. It is built into the SQL text rather than
                            // bound as a parameter.
                            sql = sql + " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql = sql + " @Operador, ";
                            sql = sql + " @ModeloDefault,  ";
                            sql = sql + " @CodigoMunicipio ";
                            sql = sql + " ) ";
                            cmd.CommandText = sql;
                            // SQL Server matches parameters by name, so their order here, such as
                            // @Fax before @Celular, does not have to follow the column list.
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", carteira.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", carteira.Nome));
                            cmd.Parameters.Add(new SqlParameter("@NomeReduzido", carteira.NomeReduzido));
                            cmd.Parameters.Add(new SqlParameter("@CNPJ", carteira.CNPJ));
                            cmd.Parameters.Add(new SqlParameter("@InscEst", carteira.InscEst));
                            cmd.Parameters.Add(new SqlParameter("@TipoDoc", carteira.TipoDoc));
                            cmd.Parameters.Add(new SqlParameter("@Doc", carteira.Doc));
                            cmd.Parameters.Add(new SqlParameter("@Endereco", carteira.Endereco.Logradouro));
                            cmd.Parameters.Add(new SqlParameter("@Bairro", carteira.Endereco.Bairro));
                            cmd.Parameters.Add(new SqlParameter("@Cidade", carteira.Endereco.Cidade));
                            cmd.Parameters.Add(new SqlParameter("@CEP", carteira.Endereco.CEP));
                            cmd.Parameters.Add(new SqlParameter("@Estado", carteira.Endereco.Estado));
                            cmd.Parameters.Add(new SqlParameter("@Pais", carteira.Endereco.Pais));
                            cmd.Parameters.Add(new SqlParameter("@Pessoa", carteira.Pessoa));
                            cmd.Parameters.Add(new SqlParameter("@Estatus", carteira.Status));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", carteira.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Telefone", carteira.Endereco.Telefone));
                            cmd.Parameters.Add(new SqlParameter("@Fax", carteira.Endereco.Fax));
                            cmd.Parameters.Add(new SqlParameter("@Celular", carteira.Endereco.Celular));
                            cmd.Parameters.Add(new SqlParameter("@EMail", carteira.Endereco.EMail));
                            cmd.Parameters.Add(new SqlParameter("@Limite", carteira.Limite));
                            cmd.Parameters.Add(new SqlParameter("@Taxa", carteira.Taxa));
                            cmd.Parameters.Add(new SqlParameter("@Prazo", carteira.Prazo));
                            // A null operator code is replaced with an empty string before it is
                            // bound.
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.Parameters.Add(new SqlParameter("@ModeloDefault", carteira.CodModelo));
                            cmd.Parameters.Add(new SqlParameter("@CodigoMunicipio", carteira.Endereco.CodMunicipio));
                            int intRetorno;
                            intRetorno = cmd.ExecuteNonQuery();
                            // Gravar log
                            LogDAL.Incluir(Comum.CodOperador, "Carteira", carteira.Codigo, "INCL", carteira.Codigo);
                            // Complete only marks the scope for commit; the commit itself happens
                            // when the using block disposes the scope.
                            ts.Complete();
                        }
                        catch (Exception er)
                        {
                            // Every failure, including one from LogDAL, is rethrown with the
                            // CarteiraDAL prefix. Because Complete has not run, the scope rolls
                            // back on the way out.
                            throw new Exception("CarteiraDAL - Falha na inclusão de carteira. \n" + er.Message);
                        }
                        // Success is reported by an empty string; failures never return, they
                        // throw.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Altera o registro com os dados da classe
        /// </summary>
        public static string Alterar(Carteira carteira)
        {
            // Same validation gate as Incluir: any field message aborts the update before a
            // transaction starts.
            string strRetorno
                = Consistir(carteira);
            if (!strRetorno.Equals(""))
            {
                throw new Exception("CarteiraDAL - Erros detectados.\n" + strRetorno);
            }
            // Here a non-empty result means the code is absent, so an update of a carteira that is
            // not stored is refused with an exception.
            if (!Consistir(carteira.Codigo).Equals(""))
            {
                throw new Exception("CarteiraDAL - Não existe a carteira.");
            }

            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = IsolationLevel.ReadCommitted;
            tso.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, tso))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql;
                            sql = "";
                            // Codigo is not in the set list because it is the key in the where
                            // clause. Every stored field can change except the code itself and
                            // Empresa.
                            sql = sql + " update Portadores set ";
                            sql = sql + " Nome = @Nome, ";
                            sql = sql + " NomeReduzido = @NomeReduzido, ";
                            sql = sql + " CNPJ = @CNPJ, ";
                            sql = sql + " InscEst = @InscEst, ";
                            sql = sql + " TipoDoc = @TipoDoc, ";
                            sql = sql + " Doc = @Doc, ";
                            sql = sql + " Endereco = @Endereco, ";
                            sql = sql + " Bairro = @Bairro, ";
                            sql = sql + " Cidade = @Cidade, ";
                            sql = sql + " CEP = @CEP, ";
                            sql = sql + " Estado = @Estado, ";
                            sql = sql + " Pais = @Pais, ";
                            sql = sql + " Pessoa = @Pessoa, ";
                            sql = sql + " Estatus = @Estatus, ";
                            sql = sql + " Tipo = @Tipo, ";
                            sql = sql + " Telefone = @Telefone, ";
                            sql = sql + " Fax = @Fax, ";
                            sql = sql + " Celular = @Celular, ";
                            sql = sql + " EMail = @EMail, ";
                            sql = sql + " Limite = @Limite, ";
                            sql = sql + " Taxa = @Taxa, ";
                            sql = sql + " Prazo = @Prazo, ";
                            sql = sql + " ModeloDefault = @ModeloDefault, ";
                            // The Edicao stamp is refreshed on every update, in the same
                            // yyyyMMddHHmmssff local-time format as Incluir.
                            sql = sql + " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            sql = sql + " Operador = @Operador, ";
                            sql = sql + " CodigoMunicipio = @CodigoMunicipio ";
                            sql = sql + " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            cmd.Connection = cn;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@Codigo", carteira.Codigo));
                            cmd.Parameters.Add(new SqlParameter("@Nome", carteira.Nome));
                            cmd.Parameters.Add(new SqlParameter("@NomeReduzido", carteira.NomeReduzido));
                            cmd.Parameters.Add(new SqlParameter("@CNPJ", carteira.CNPJ));
                            cmd.Parameters.Add(new SqlParameter("@InscEst", carteira.InscEst));
                            cmd.Parameters.Add(new SqlParameter("@TipoDoc", carteira.TipoDoc));
                            cmd.Parameters.Add(new SqlParameter("@Doc", carteira.Doc));
                            cmd.Parameters.Add(new SqlParameter("@Endereco", carteira.Endereco.Logradouro));
                            cmd.Parameters.Add(new SqlParameter("@Bairro", carteira.Endereco.Bairro));
                            cmd.Parameters.Add(new SqlParameter("@Cidade", carteira.Endereco.Cidade));
                            cmd.Parameters.Add(new SqlParameter("@CEP", carteira.Endereco.CEP));
                            cmd.Parameters.Add(new SqlParameter("@Estado", carteira.Endereco.Estado));
                            cmd.Parameters.Add(new SqlParameter("@Pais", carteira.Endereco.Pais));
                            cmd.Parameters.Add(new SqlParameter("@Pessoa", carteira.Pessoa));
                            cmd.Parameters.Add(new SqlParameter("@Estatus", carteira.Status));
                            cmd.Parameters.Add(new SqlParameter("@Tipo", carteira.Tipo));
                            cmd.Parameters.Add(new SqlParameter("@Telefone", carteira.Endereco.Telefone));
                            cmd.Parameters.Add(new SqlParameter("@Fax", carteira.Endereco.Fax));
                            cmd.Parameters.Add(new SqlParameter("@Celular", carteira.Endereco.Celular));
                            cmd.Parameters.Add(new SqlParameter("@EMail", carteira.Endereco.EMail));
                            cmd.Parameters.Add(new SqlParameter("@Limite", carteira.Limite));
                            cmd.Parameters.Add(new SqlParameter("@Taxa", carteira.Taxa));
                            cmd.Parameters.Add(new SqlParameter("@Prazo", carteira.Prazo));
                            cmd.Parameters.Add(new SqlParameter("@ModeloDefault", carteira.CodModelo));
                            cmd.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador ?? ""));
                            cmd.Parameters.Add(new SqlParameter("@CodigoMunicipio", carteira.Endereco.CodMunicipio));
                            int intRetorno;
                            intRetorno = cmd.ExecuteNonQuery();
                            // Gravar log
                            LogDAL.Incluir(Comum.CodOperador, "Carteira", carteira.Codigo, "ALTE", carteira.Codigo);
                            ts.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("CarteiraDAL - Falha na alteração de carteira. \n" + er.Message);
                        }
                        // strRetorno is always empty at this point, because any non-empty value
                        // threw above.
                        return strRetorno;
                    }
                }
            }
        }

        /// <summary>
        /// Exclui o registro 
        /// </summary>
        public static string Excluir(string codCarteira)
        {
            string retorno;
            retorno = "";
            // Deleting requires the code to exist, with the same empty-means-found rule as
            // Alterar.
            if (!Consistir(codCarteira).Equals(""))
            {
                throw new Exception("CarteiraDAL - Não existe a carteira.");
            };
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = IsolationLevel.ReadCommitted;
            tso.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope ts
                = new TransactionScope(TransactionScopeOption.Required, tso))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // Only the Portadores row whose Codigo matches is removed.
                            cmd.CommandText = " delete from Portadores where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", codCarteira));
                            int intRetorno;
                            intRetorno = cmd.ExecuteNonQuery();
                            // Gravar log
                            LogDAL.Incluir(Comum.CodOperador, "Carteira", codCarteira, "EXCL", codCarteira);
                            ts.Complete();
                        }
                        catch (Exception er)
                        {
                            retorno = "Falha";
                            throw new Exception("CarteiraDAL - Falha na exclusão de carteira. \n" + er.Message);
                        }
                        // Reached only on success, when retorno is still empty.
                        return retorno;
                    }
                }
            }
        }

        #region Consistências

        /// <summary>
        /// Consistir
        /// </summary>
        public static string Consistir(Carteira local)
        {
            // Messages are appended in a fixed order, from code through model, and an empty result
            // means every field passed. The write methods only test the result for emptiness, and
            // show its text in their exception.
            string retorno;
            retorno = "";
            try
            {
                // A null Codigo makes ConsistirCodigo call Trim on null. That
                // NullReferenceException, like one from a null Endereco, is caught below and
                // rewrapped.
                retorno = retorno + CarteiraDAL.ConsistirCodigo(local.Codigo);
                retorno = retorno + CarteiraDAL.ConsistirNome(local.Nome);
                retorno = retorno + CarteiraDAL.ConsistirNomeReduzido(local.NomeReduzido);
                retorno = retorno + CarteiraDAL.ConsistirPessoa(local.Pessoa);
                retorno = retorno + CarteiraDAL.ConsistirStatus(local.Status);
                retorno = retorno + CarteiraDAL.ConsistirTipo(local.Tipo);
                // Decimal fields are turned into text with the current culture before the numeric
                // checks, which receive them as strings.
                retorno = retorno + CarteiraDAL.ConsistirLimite(local.Limite.ToString());
                retorno = retorno + CarteiraDAL.ConsistirPrazo(local.Prazo.ToString());
                retorno = retorno + CarteiraDAL.ConsistirTaxa(local.Taxa.ToString());
                // The state inscription is checked against Endereco.Estado, so the same state
                // value feeds both this check and ConsistirEstado.
                retorno = retorno + CarteiraDAL.ConsistirInscricao(local.InscEst, local.Endereco.Estado);
                retorno = retorno + CarteiraDAL.ConsistirTipoDoc(local.TipoDoc);
                retorno = retorno + CarteiraDAL.ConsistirDoc(local.Doc);
                retorno = retorno + CarteiraDAL.ConsistirEndereco(local.Endereco.Logradouro);
                retorno = retorno + CarteiraDAL.ConsistirBairro(local.Endereco.Bairro);
                retorno = retorno + CarteiraDAL.ConsistirCidade(local.Endereco.Cidade);
                retorno = retorno + CarteiraDAL.ConsistirCEP(local.Endereco.CEP);
                retorno = retorno + CarteiraDAL.ConsistirEstado(local.Endereco.Estado);
                retorno = retorno + CarteiraDAL.ConsistirMunicipio(local.Endereco.CodMunicipio);
                retorno = retorno + CarteiraDAL.ConsistirTelefone(local.Endereco.Telefone);
                retorno = retorno + CarteiraDAL.ConsistirCelular(local.Endereco.Celular);
                retorno = retorno + CarteiraDAL.ConsistirFax(local.Endereco.Fax);
                retorno = retorno + CarteiraDAL.ConsistirEMail(local.Endereco.EMail);
                retorno = retorno + CarteiraDAL.ConsistirModelo(local.CodModelo);
            }
            catch (Exception er)
            {
                throw new Exception("CarteiraDAL - Falha na consistência de carteira. \n" + er.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno;
            retorno = "";
            // The trimmed code must be one to six characters, each a digit or an uppercase letter
            // A to Z. '00A12' passes, 'ab12' fails on case and '1234567' fails on length. The
            // message shows the untrimmed input and ends with a newline.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo.Trim(), "(^[0-9A-Z]{1,6}$)"))
            {
                retorno = "Código inválido.. " + codigo + Environment.NewLine;
            };
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirNome(string x)
        {
            // Forty is the length limit handed to Servico.Util.ConsistirAlfa, whose message is
            // returned unchanged.
            return Servico.Util.ConsistirAlfa(x, 40);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirNomeReduzido(string x)
        {
            // Fifteen is the limit passed for the short name.
            return Servico.Util.ConsistirAlfa(x, 15);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirPessoa(string x)
        {
            string retorno;
            retorno = "";
            // The value first goes through LimparCaracteres, and the result replaces x before
            // matching.
            x = Servico.Util.LimparCaracteres(x);
            // Regex.IsMatch looks for either letter anywhere in the string: 'F' and 'J' pass,
            // while an empty value fails with 'Erro pessoa.'.
            if (!System.Text.RegularExpressions.Regex.IsMatch(x.ToString(), "F|J")) retorno = "Erro pessoa.";
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirStatus(string x)
        {
            string retorno;
            retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            // Same scheme as ConsistirPessoa, using the letters A and I, the first of which is the
            // one Ler labels Ativo.
            if (!System.Text.RegularExpressions.Regex.IsMatch(x.ToString(), "A|I")) retorno = "Erro status.";
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirTipo(string x)
        {
            string retorno;
            retorno = "";
            x = Servico.Util.LimparCaracteres(x);
            // The accepted letters are the six named in the Tipo CASE of Ler and GetQuery, plus S,
            // which those queries show as SPC through their else branch.
            if (!System.Text.RegularExpressions.Regex.IsMatch(x.ToString(), "C|T|B|R|X|A|S"))
            {
                retorno = "Erro tipo.";
            }
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirCNPJ(string x)
        {
            string retorno;
            retorno = "";
            // Returns 'Erro CNPJ.' when Servico.Util.IsCnpj rejects the value, and empty
            // otherwise.
            if (!Servico.Util.IsCnpj(x))
            {
                retorno = "Erro CNPJ.";
            };
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirInscricao(string x, string estado)
        {
            string retorno;
            retorno = "";
            // The result depends on the state code as well as the number, so changing
            // Endereco.Estado can change it.
            if (!Servico.Util.IsInscricao(x, estado))
            {
                retorno = "Erro Inscrição.";
            };
            return retorno;
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirEMail(string x)
        {
            // The e-mail goes through ConsistirAlfa with 30 as the limit.
            return Servico.Util.ConsistirAlfa(x, 30);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirTipoDoc(string x)
        {
            // TipoDoc goes through ConsistirAlfa with limit 3. Doc and the address and contact
            // fields below go through ConsistirAlfaBranco instead, each with its own limit.
            return Servico.Util.ConsistirAlfa(x, 3);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirDoc(string x)
        {
            // Fourteen is the limit passed for Doc.
            return Servico.Util.ConsistirAlfaBranco(x, 14);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirEndereco(string x)
        {
            // Limit 30 for the street line, which is stored in the Endereco column.
            return Servico.Util.ConsistirAlfaBranco(x, 30);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirBairro(string x)
        {
            // Limit 15 for Bairro.
            return Servico.Util.ConsistirAlfaBranco(x, 15);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirCidade(string x)
        {
            // Limit 20 for Cidade.
            return Servico.Util.ConsistirAlfaBranco(x, 20);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirCEP(string x)
        {
            // Limit 10 for CEP, which is checked as text rather than as a number.
            return Servico.Util.ConsistirAlfaBranco(x, 10);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirEstado(string x)
        {
            // Returns empty when Servico.Util.IsEstado accepts the state code, and 'Erro sigla
            // estado.' otherwise.
            if (Servico.Util.IsEstado(x)) return ""; else return "Erro sigla estado.";
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirMunicipio(string x)
        {
            // Limit 7 for the municipality code, which is stored in CodigoMunicipio.
            return Servico.Util.ConsistirAlfaBranco(x, 7);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirTelefone(string x)
        {
            // Telephone, mobile and fax all pass the same limit of 12.
            return Servico.Util.ConsistirAlfaBranco(x, 12);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirCelular(string x)
        {
            return Servico.Util.ConsistirAlfaBranco(x, 12);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirFax(string x)
        {
            return Servico.Util.ConsistirAlfaBranco(x, 12);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirModelo(string x)
        {
            // Limit 6 for the default model code, the same width that ConsistirCodigo allows for a
            // carteira code.
            return Servico.Util.ConsistirAlfaBranco(x, 6);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirLimite(string x)
        {
            // Limite passes 2, 0 and 999999999 to ConsistirNum. The same three-number pattern
            // below gives 4, 0 and 9999 for Taxa, and 0, 0 and 9999 for Prazo.
            return Servico.Util.ConsistirNum(x, 2, 0, 999999999);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirTaxa(string x)
        {
            // Taxa passes 4, 0 and 9999 to ConsistirNum.
            return Servico.Util.ConsistirNum(x, 4, 0, 9999);
        }

        /// <summary>
        /// Consistir
        /// </summary>
        public static string ConsistirPrazo(string x)
        {
            // Prazo passes 0, 0 and 9999, the same last two values as Taxa.
            return Servico.Util.ConsistirNum(x, 0, 0, 9999);
        }

        #endregion
        #region Métodos de Combo

        /// <summary>
        /// Método de Combo
        /// </summary>
        public static System.Data.DataSet GetCombo()
        {
            // A new DataSet is filled by PesquisaDAL.Pesquisar with Nome and Codigo from every
            // row, ordered by code, and is returned to the caller.
            System.Data.DataSet retorno = new System.Data.DataSet();
            PesquisaDAL.Pesquisar(" select    Nome as Nome,    Codigo as Codigo  from Portadores  order by Codigo ", retorno);
            return retorno;
        }

        #endregion
        #region Métodos do Apanhador

        /// <summary>
        /// Método do Apanhador
        /// </summary>
        public static string GetQuery()
        {
            // Uses the same column set and CASE labels as Ler but has no where or order by clause,
            // so it selects every row of Portadores with no set order.
            return " select Codigo, Nome, NomeReduzido,  Pessoa,  case   when Pessoa = 'F' then 'Física' else  'Jurídica'  end as PessoaNome,  Estatus as Status,  case   when Estatus = 'A' then 'Ativo'   else 'Inativo'  end as StatusNome,  Tipo,  case   when Tipo = 'C' then 'Carteira Própria'    when Tipo = 'T' then 'Tesouraria'    when Tipo = 'B' then 'Banco'    when Tipo = 'R' then 'Cobrador'    when Tipo = 'X' then 'Caixa'    when Tipo = 'A' then 'Advogado'    else 'SPC'  end as TipoNome,  CNPJ, InscEst, TipoDoc, Doc,   Endereco, Bairro, Cidade, CEP, Estado, Pais,  Telefone, Celular, Fax, EMail, Limite, Taxa, Prazo, ModeloDefault, CodigoMunicipio    from Portadores ";
        }

        #endregion
        #region Métodos do Assistente

        /// <summary>
        /// Método do Assistente
        /// </summary>
        public int GetLargura()
        {
            // Unlike the members around it, this method and GetAltura are instance methods and
            // need a CarteiraDAL object; both return a fixed 600.
            return 600;
        }

        /// <summary>
        /// Método do Assistente
        /// </summary>
        public int GetAltura()
        {
            return 600;
        }

        /// <summary>
        /// Método do Assistente
        /// </summary>
        public static string GetTelaPermissao()
        {
            // Returns the fixed string 'fmPortadores'.
            return "fmPortadores";
        }

        /// <summary>
        /// Método do Assistente
        /// </summary>
        public static string GetNome()
        {
            // Returns the fixed label 'Carteira', the same entity name this class passes to
            // LogDAL.Incluir.
            return "Carteira";
        }

        #endregion
    }
}
