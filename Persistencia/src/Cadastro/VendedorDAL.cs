/*
 * Validates, reads, inserts, updates and deletes salesperson rows, and supplies fixed query text
 * for a lookup list. Insert and update first run the field checks of Consistir(Vendedor). Insert,
 * update and delete each run an existence check through Consistir(string), then open a
 * TransactionScope in which the SQL statement and the LogDAL.Incluir audit entry run before
 * Complete is called. Ler fills the caller's Vendedor in place, turning the one-letter codes for
 * type, person kind and status into display names inside the query. The field checks join one
 * message per failing field, so callers receive every problem at once.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for salespeople (table Vendedores). Every method opens its own connection from
    /// Parametro.Conexao; an empty string means success.
    /// </summary>
    public class VendedorDAL
    {
        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Ler(Vendedor local)
        {
            // Loads the row whose Codigo equals local.Codigo into that same object, overwriting
            // its fields. Returns "" when the row is found, or a not-found message naming the
            // code. Errors are rethrown as a new Exception whose text is a fixed prefix plus the
            // original message.
            string retorno = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    string sql = "";
                    // top 1 limits the read loop below to at most one pass, even if Codigo
                    // appeared more than once in the table.
                    sql += " select top 1 ";
                    sql += " Codigo, Nome, NomeReduzido, CNPJ, InscEst, TipoDoc, Doc, Tipo, ";
                    // Any Tipo other than the five listed letters comes back as 'Comprador', 'C'
                    // included; these six letters are the ones ConsistirTipo accepts.
                    sql += " case ";
                    sql += "   when Tipo = 'I' then 'Interno' ";
                    sql += "   when Tipo = 'E' then 'Externo' ";
                    sql += "   when Tipo = 'G' then 'Gerente' ";
                    sql += "   when Tipo = 'R' then 'Representante' ";
                    sql += "   when Tipo = 'P' then 'Promotor' ";
                    sql += "   else 'Comprador' ";
                    sql += " end as TipoNome, ";
                    sql += " Endereco, Bairro, Cidade, CEP, Estado, Pais, Territorio, Equipe, Filial, Pessoa, ";
                    sql += " case when Pessoa = 'F' then 'Física' else 'Jurídica' end as PessoaNome, ";
                    // The column is Estatus in the table but is read back as Status, the same
                    // alias GetQuery uses.
                    sql += " Estatus as Status, ";
                    sql += " case when Estatus = 'A' then 'Ativo' else 'Inativo' end as StatusNome, ";
                    sql += " Telefone, Celular, Fax, EMail, XComissao, OpVinculado ";
                    sql += " from Vendedores ";
                    sql += " where Codigo = @Codigo ";
                    cmd.CommandText = sql;
                    // The code is sent as a parameter value rather than spliced into the SQL text.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    dr = cmd.ExecuteReader();
                    // achou tells an empty result apart from a found row, because the loop leaves
                    // local untouched when no row is read.
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;
                        local.Codigo = dr["Codigo"].ToString();
                        local.Nome = dr["Nome"].ToString();
                        local.NomeReduzido = dr["NomeReduzido"].ToString();
                        local.CNPJ = dr["CNPJ"].ToString();
                        local.InscEst = dr["InscEst"].ToString();
                        local.TipoDoc = dr["TipoDoc"].ToString();
                        local.Doc = dr["Doc"].ToString();
                        local.Tipo = dr["Tipo"].ToString();
                        local.TipoNome = dr["TipoNome"].ToString();
                        local.Endereco.Logradouro = dr["Endereco"].ToString();
                        local.Endereco.Bairro = dr["Bairro"].ToString();
                        local.Endereco.Cidade = dr["Cidade"].ToString();
                        local.Endereco.CEP = dr["CEP"].ToString();
                        local.Endereco.Estado = dr["Estado"].ToString();
                        local.Endereco.Pais = dr["Pais"].ToString();
                        local.CodTerritorio = dr["Territorio"].ToString();
                        local.CodEquipe = dr["Equipe"].ToString();
                        local.CodFilial = dr["Filial"].ToString();
                        local.Pessoa = dr["Pessoa"].ToString();
                        local.PessoaNome = dr["PessoaNome"].ToString();
                        local.Status = dr["Status"].ToString();
                        local.StatusNome = dr["StatusNome"].ToString();
                        local.Telefone = dr["Telefone"].ToString();
                        local.Celular = dr["Celular"].ToString();
                        local.Fax = dr["Fax"].ToString();
                        local.EMail = dr["EMail"].ToString();
                        // The value passes through its string form to decimal.Parse, which uses
                        // the current culture. A null column reads as an empty string, which makes
                        // Parse throw, and that surfaces through the catch below as a read
                        // failure.
                        local.XComissao = decimal.Parse(dr["XComissao"].ToString());
                        local.CodOpVinculado = dr["OpVinculado"].ToString();
                    }
                    if (!achou)
                    {
                        retorno = "Não existe o vendedor " + local.Codigo;
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("VendedorDAL - Falha na leitura de vendedor. \n" + er.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the using block would also
                    // dispose the connection on exit.
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        public static string Ver(string codigo)
        {
            // Only Codigo is set, and the fields Ler loads into this temporary object are dropped,
            // so callers get just the found or not-found message.
            Vendedor local = new Vendedor();
            local.Codigo = codigo;
            return Ler(local);
        }

        /// <summary>
        /// //CONSISTIR////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Consistir(string codigo)
        {
            // Checks existence only: the result is "" when at least one row has this code and "Não
            // existe o vendedor." when the count is zero. Incluir reads the result one way and
            // Alterar and Excluir the other way.
            string retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = "select count(*) from Vendedores where Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) yields an int, so the direct cast holds; it is 0 for an unknown
                    // code.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        retorno = "Não existe o vendedor.";
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("VendedorDAL - Falha na consistência de vendedor. \n" + er.Message);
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
        public static string Incluir(Vendedor local)
        {
            // Field validation runs first and returns all its messages together; the
            // duplicate-code check runs only once every field passes.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // "" from Consistir(string) means the code is already taken.
            if (Consistir(local.Codigo).Equals(""))
            {
                return "Já existe o vendedor.";
            }
            // Required joins an ambient transaction if one exists and otherwise starts one;
            // ReadCommitted with a 60-second limit applies to a new one.
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // Opening the connection inside the scope enlists it, so the insert is
                        // rolled back unless Complete is reached.
                        cn.Open();
                        try
                        {
                            string sql = "";
                            sql += " insert into Vendedores ( ";
                            sql += " Empresa, Codigo, Nome, NomeReduzido, CNPJ, InscEst, TipoDoc, Doc, Tipo, ";
                            sql += " Endereco, Bairro, Cidade, CEP, Estado, Pais, Territorio, Equipe, Filial, Pessoa, Estatus, ";
                            sql += " Telefone, Celular, Fax, EMail, XComissao, OpVinculado, Edicao, Operador ";
                            sql += " ) Values ( ";
                            sql += " '001', @Codigo, @Nome, @NomeReduzido, @CNPJ, @InscEst, @TipoDoc, @Doc, @Tipo, ";
                            sql += " @Endereco, @Bairro, @Cidade, @CEP, @Estado, @Pais, @Territorio, @Equipe, @Filial, @Pessoa, @Estatus, ";
                            sql += " @Telefone, @Celular, @Fax, @EMail, @XComissao, @OpVinculado, @Edicao, @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // The audit entry is written before Complete, so if logging throws,
                            // the scope is disposed uncompleted and the insert does not persist.
                            LogDAL.Incluir(Comum.CodOperador, "Vendedor", local.Codigo, "INCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // Only the inner message text is carried on; the scope is still
                            // disposed without Complete on the way out.
                            throw new Exception("VendedorDAL - Falha na inclusão de vendedor. \n" + er.Message);
                        }
                        // Reached only when no exception was thrown, that is, after Complete.
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Alterar(Vendedor local)
        {
            // Same sequence as Incluir, but here the code must already exist; a non-empty
            // existence result means the row is missing.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe o vendedor.";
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
                            sql += " update Vendedores set ";
                            sql += " Nome = @Nome, NomeReduzido = @NomeReduzido, CNPJ = @CNPJ, InscEst = @InscEst, ";
                            sql += " TipoDoc = @TipoDoc, Doc = @Doc, Tipo = @Tipo, Endereco = @Endereco, Bairro = @Bairro, ";
                            sql += " Cidade = @Cidade, CEP = @CEP, Estado = @Estado, Pais = @Pais, Territorio = @Territorio, ";
                            sql += " Equipe = @Equipe, Filial = @Filial, Pessoa = @Pessoa, Estatus = @Estatus, ";
                            sql += " Telefone = @Telefone, Celular = @Celular, Fax = @Fax, EMail = @EMail, ";
                            sql += " XComissao = @XComissao, OpVinculado = @OpVinculado, Edicao = @Edicao, Operador = @Operador ";
                            // Codigo appears only in the where clause, so an update never changes
                            // a salesperson's code, and Empresa is left as it was.
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // As in Incluir, the audit call comes before Complete, so a logging
                            // failure undoes the update.
                            LogDAL.Incluir(Comum.CodOperador, "Vendedor", local.Codigo, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("VendedorDAL - Falha na alteração de vendedor. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        private static void Parametros(SqlCommand cmd, Vendedor local)
        {
            // Clearing first lets the same helper serve both insert and update without leftover
            // parameters. The insert uses every parameter, while the update uses @Codigo only in
            // its where clause.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            cmd.Parameters.Add(new SqlParameter("@NomeReduzido", local.NomeReduzido));
            cmd.Parameters.Add(new SqlParameter("@CNPJ", local.CNPJ));
            cmd.Parameters.Add(new SqlParameter("@InscEst", local.InscEst));
            cmd.Parameters.Add(new SqlParameter("@TipoDoc", local.TipoDoc));
            cmd.Parameters.Add(new SqlParameter("@Doc", local.Doc));
            cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            cmd.Parameters.Add(new SqlParameter("@Endereco", local.Endereco.Logradouro));
            cmd.Parameters.Add(new SqlParameter("@Bairro", local.Endereco.Bairro));
            cmd.Parameters.Add(new SqlParameter("@Cidade", local.Endereco.Cidade));
            cmd.Parameters.Add(new SqlParameter("@CEP", local.Endereco.CEP));
            cmd.Parameters.Add(new SqlParameter("@Estado", local.Endereco.Estado));
            cmd.Parameters.Add(new SqlParameter("@Pais", local.Endereco.Pais));
            cmd.Parameters.Add(new SqlParameter("@Territorio", local.CodTerritorio));
            cmd.Parameters.Add(new SqlParameter("@Equipe", local.CodEquipe));
            cmd.Parameters.Add(new SqlParameter("@Filial", local.CodFilial));
            cmd.Parameters.Add(new SqlParameter("@Pessoa", local.Pessoa));
            cmd.Parameters.Add(new SqlParameter("@Estatus", local.Status));
            cmd.Parameters.Add(new SqlParameter("@Telefone", local.Telefone));
            cmd.Parameters.Add(new SqlParameter("@Celular", local.Celular));
            cmd.Parameters.Add(new SqlParameter("@Fax", local.Fax));
            cmd.Parameters.Add(new SqlParameter("@EMail", local.EMail));
            cmd.Parameters.Add(new SqlParameter("@XComissao", local.XComissao));
            cmd.Parameters.Add(new SqlParameter("@OpVinculado", local.CodOpVinculado));
            // Edicao is the current local time as 16 digits: four for the year, two each for
            // month, day, hour, minute and second, and two for hundredths of a second.
            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
            // Concatenating with "" turns the operator code into a string, and a null becomes "".
            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
        }

        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// </summary>
        public static string Excluir(Vendedor local)
        {
            // Deletion checks only that the code exists. No field validation runs, since only
            // Codigo is used.
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe o vendedor.";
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
                            cmd.CommandText = " delete from Vendedores where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();
                            // The audit entry is written inside the scope before Complete, as in
                            // the other writes.
                            LogDAL.Incluir(Comum.CodOperador, "Vendedor", local.Codigo, "EXCL", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // The code is trimmed only for the message; the delete used it as
                            // given.
                            throw new Exception("VendedorDAL - Falha na exclusão de vendedor " + local.Codigo.Trim() + ". \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        #region Consistências

        public static string Consistir(Vendedor local)
        {
            // Each checker returns "" or one message ending in a newline, so the result lists each
            // failing field on its own line in this order, and "" means all passed. The territory,
            // branch, team and linked-operator checks each call another DAL, so this method also
            // queries the database.
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirNomeReduzido(local.NomeReduzido);
            retorno += ConsistirCNPJ(local.CNPJ);
            // The state registration is judged together with the address state, which is checked
            // on its own further down, so an invalid state can yield two messages.
            retorno += ConsistirInscricao(local.InscEst, local.Endereco.Estado);
            retorno += ConsistirTipoDoc(local.TipoDoc);
            retorno += ConsistirDoc(local.Doc);
            retorno += ConsistirEndereco(local.Endereco.Logradouro);
            retorno += ConsistirBairro(local.Endereco.Bairro);
            retorno += ConsistirCidade(local.Endereco.Cidade);
            retorno += ConsistirCEP(local.Endereco.CEP);
            retorno += ConsistirEstado(local.Endereco.Estado);
            retorno += ConsistirTerritorio(local.CodTerritorio);
            retorno += ConsistirPessoa(local.Pessoa);
            retorno += ConsistirStatus(local.Status);
            retorno += ConsistirFilial(local.CodFilial);
            retorno += ConsistirEquipe(local.CodEquipe);
            retorno += ConsistirTipo(local.Tipo);
            retorno += ConsistirTelefone(local.Telefone);
            retorno += ConsistirCelular(local.Celular);
            retorno += ConsistirFax(local.Fax);
            retorno += ConsistirEMail(local.EMail);
            retorno += ConsistirOpVinculado(local.CodOpVinculado);
            return retorno;
        }

        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // 1 to 6 characters, digits or upper-case letters.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,6}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // Unlike the other text fields, the name goes through ConsistirAlfa rather than
            // ConsistirAlfaBranco, with 40 as its limit argument.
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals("")) retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNomeReduzido(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Nome reduzido inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// May be left blank; otherwise a valid CNPJ or CPF.
        /// </summary>
        public static string ConsistirCNPJ(string x)
        {
            string retorno = "";
            // A blank or whitespace-only value passes with no further check; a null would make
            // Trim throw.
            if (x.Trim().Equals("")) return retorno;
            // Either document kind is accepted in this one field, so a value fails only when both
            // validators reject it.
            if (!Servico.Util.IsCnpj(x) && !Servico.Util.IsCpf(x)) retorno = "CNPJ/CPF inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// May be left blank; otherwise judged against the state.
        /// </summary>
        public static string ConsistirInscricao(string x, string estado)
        {
            string retorno = "";
            // A blank value passes; otherwise IsInscricao is given the address state alongside the
            // number.
            if (x.Trim().Equals("")) return retorno;
            if (!Servico.Util.IsInscricao(x, estado)) retorno = "Inscrição inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipoDoc(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) retorno = "Tipo de documento inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDoc(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 14).Equals("")) retorno = "Documento inválido. " + x + Environment.NewLine;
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
            // Unlike the lookups below, the state goes through a Util check rather than a DAL
            // read.
            if (!Servico.Util.IsEstado(x)) retorno = "Estado inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTerritorio(string x)
        {
            string retorno = "";
            // Any non-empty result from TerritorioDAL.Ler counts as a rejection, and the territory
            // message here replaces whatever text Ler returned.
            if (!TerritorioDAL.Ler(x).Equals("")) retorno = "Território inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPessoa(string x)
        {
            string retorno = "";
            // Allowed values are given pipe-separated. Ler shows 'F' as Física and any other value
            // as Jurídica.
            if (!Servico.Util.ConsistirFaixa(x, "F|J").Equals("")) retorno = "Pessoa inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            // Ler shows 'A' as Ativo and any other value as Inativo.
            if (!Servico.Util.ConsistirFaixa(x, "A|I").Equals("")) retorno = "Status inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFilial(string x)
        {
            string retorno = "";
            // Follows the same pattern as the territory check: a non-empty FilialDAL.Ler result
            // means rejection.
            if (!FilialDAL.Ler(x).Equals("")) retorno = "Filial inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEquipe(string x)
        {
            string retorno = "";
            // Team uses EquipeDAL.Consistir rather than a Ler call; any non-empty result rejects
            // it.
            if (!EquipeDAL.Consistir(x).Equals("")) retorno = "Equipe inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            // These are the six letters Ler's case expression handles, with 'C' falling to its
            // else branch.
            if (!Servico.Util.ConsistirFaixa(x, "I|E|G|R|P|C").Equals("")) retorno = "Tipo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTelefone(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Telefone inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCelular(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 15).Equals("")) retorno = "Celular inválido. " + x + Environment.NewLine;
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

        /// <summary>
        /// The linked operator may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirOpVinculado(string x)
        {
            string retorno = "";
            // A blank value means no linked operator; only a filled code is sent to
            // OperadorDAL.Consistir.
            if (x.Trim().Equals("")) return retorno;
            if (!OperadorDAL.Consistir(x).Equals("")) retorno = "Operador vinculado inválido. " + x + Environment.NewLine;
            return retorno;
        }

        #endregion
        #region Métodos do Apanhador

        public string GetQuery()
        {
            // Unlike the static data methods above, the methods below are instance methods. This
            // list query returns every salesperson ordered by code, with Estatus aliased as
            // Status, as in Ler.
            return " select Codigo, Nome, NomeReduzido, Tipo, Filial, Equipe, Territorio, Estatus as Status from Vendedores order by Codigo ";
        }

        public string GetQueryF1()
        {
            // A shorter column set, also ordered by code.
            return " select Codigo, Nome, NomeReduzido from Vendedores order by Codigo ";
        }

        public int GetAltura()
        {
            return 600;
        }

        public string GetTelaPermissao()
        {
            return "fmVendedores";
        }

        public string GetNome()
        {
            return "Vendedores";
        }

        #endregion
    }
}
