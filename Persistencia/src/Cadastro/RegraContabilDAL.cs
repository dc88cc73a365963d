/*
 * Reads, validates and writes accounting rules kept in FiltrosCont, one header row per rule code,
 * with their masks in FiltrosContMasc rows that share that code. Ler fills a RegraContabil from a
 * left join of the two tables and also serves as the existence test behind Ver. Incluir, Alterar
 * and Excluir call Ver first. They then run their statements inside a ReadCommitted
 * TransactionScope with a 60-second timeout and log the action through LogDAL before completing
 * it. Incluir and Alterar validate with Consistir, where an empty string means valid, and bind
 * values through the two Parametrizar overloads. GetQuery and GetQueryF1 only hand out SQL text
 * for callers to run.
 */
using System;
using Modelo.Cadastro;
using System.Data.SqlClient;
using System.Transactions;

namespace Persistencia.Cadastro
{
	/// <summary>
	/// Most methods return "" on success and a message otherwise, while database errors are
	/// rethrown as a new Exception whose text names the method.
	/// </summary>
	public class RegraContabilDAL
	{
        /// <summary>
        /// Holds the class name, "RegraContabilDAL", which prefixes the exception messages of the
        /// instance methods. Ler is static and cannot read this field, so it writes its own literal
        /// prefix.
        /// </summary>
        private string estaTela = typeof(RegraContabilDAL).Name;

        /// <summary>
        /// Loads the rule whose code is in local.Codigo into that same object, replacing its header
        /// fields and its mask list. Returns "" when found or "Não Existe" when no row matches; on
        /// a miss local.Codigo is left as "", so the caller's code is gone from the object. The
        /// left join yields one row per mask, or a single row with empty mask columns when the rule
        /// has none, and header fields are taken from the first row.
        /// </summary>
        public static string Ler(Modelo.Cadastro.RegraContabil local) {

            string retorno = "";
            string sql = "";
            SqlDataReader dr = null;

            // The finally below closes the reader before the connection; the using then disposes
            // the connection as well.
            using (SqlConnection conn = new SqlConnection(Parametro.Conexao))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.Connection = conn;

                try
                {
                    sql += " select ";
                    sql += " FiltrosCont.Codigo,";
                    sql += " FiltrosCont.Fato,";
                    sql += " FiltrosCont.Ordem,";
                    sql += " FiltrosCont.Nome, ";
                    sql += " FiltrosCont.AgenteI, FiltrosCont.AgenteS, ";
                    sql += " FiltrosCont.NatOperacaoI as TipoNotaI, FiltrosCont.NatOperacaoS as TipoNotaS, ";
                    sql += " FiltrosCont.NaturezaI, FiltrosCont.NaturezaS, ";
                    sql += " FiltrosCont.EspecieI, FiltrosCont.EspecieS, ";
                    sql += " FiltrosCont.OSI, FiltrosCont.OSS, ";
                    sql += " FiltrosCont.GFI, FiltrosCont.GFS, ";
                    sql += " FiltrosCont.PortadorI, FiltrosCont.PortadorS, ";
                    sql += " FiltrosCont.ContaCaixaI, FiltrosCont.ContaCaixaS, ";
                    sql += " FiltrosCont.CPGI, FiltrosCont.CPGS, ";
                    sql += " FiltrosCont.CFOPI, FiltrosCont.CFOPS, ";
                    sql += " FiltrosCont.OperadorI, FiltrosCont.OperadorS, ";
                    sql += " FiltrosCont.DestinacaoI, FiltrosCont.DestinacaoS, ";
                    sql += " FiltrosCont.FilialI, FiltrosCont.FilialS, ";
                    sql += " FiltrosCont.RegiaoFiscalOrigemI, FiltrosCont.RegiaoFiscalOrigemS, ";
                    sql += " FiltrosCont.RegiaoFiscalDestinoI, FiltrosCont.RegiaoFiscalDestinoS, ";
                    sql += " FiltrosCont.FormaNegociacaoI, FiltrosCont.FormaNegociacaoS, ";
                    sql += " FiltrosCont.PadraoI, FiltrosCont.PadraoS, ";
                    sql += " FiltrosCont.LocalFatI, FiltrosCont.LocalFatS, ";
                    sql += " FiltrosCont.GrupoI, FiltrosCont.GrupoS, ";
                    sql += " FiltrosCont.Edicao, ";
                    sql += " FiltrosCont.SubgrupoI, FiltrosCont.SubgrupoS, ";
                    // Mask columns come from the left join and are null for a rule without masks.
                    // Coalesce turns them into "", which lets the CodigoMascara test below tell a
                    // real mask row from the empty one. Some coalesced columns carry no alias and
                    // are not read by name.
                    sql += " coalesce(FiltrosContMasc.Codigo, '') as CodigoMascara, ";
                    sql += " coalesce(FiltrosContMasc.Mascara, '') as Mascara, ";
                    sql += " coalesce(FiltrosContMasc.Campo, '') as Campo, ";
                    sql += " coalesce(FiltrosContMasc.DebTipo, ''), ";
                    sql += " coalesce(FiltrosContMasc.DebConta, '') as DebConta, ";
                    sql += " coalesce(FiltrosContMasc.DebAgente, '') as DebAgente, ";
                    sql += " coalesce(FiltrosContMasc.DebPlano, '') as DebPlano, ";
                    sql += " coalesce(FiltrosContMasc.DebRateio, ''), ";
                    sql += " coalesce(FiltrosContMasc.CredTipo, ''), ";
                    sql += " coalesce(FiltrosContMasc.CredConta, '') as CredConta, ";
                    sql += " coalesce(FiltrosContMasc.CredAgente, '') as CredAgente, ";
                    sql += " coalesce(FiltrosContMasc.CredPlano, ''), ";
                    sql += " coalesce(FiltrosContMasc.CredRateio, ''), ";
                    sql += " coalesce(FiltrosContMasc.Texto, '') as TextoCod, ";
                    // Each scalar subquery looks up an account by the Seq stored in the mask and
                    // returns its Codigo or Nome60, or "" when no account has that Seq.
                    sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.DebConta), '') as DebContaCod, ";
                    sql += " coalesce((select Nome60 from Contas where Contas.Seq    = FiltrosContMasc.DebConta), '') as DebContaNome, ";
                    sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.CredConta), '') as CredContaCod, ";
                    sql += " coalesce((select Nome60 from Contas where Contas.Seq    = FiltrosContMasc.CredConta), '') as CredContaNome, ";
                    sql += " coalesce((select Texto  from Textos where Textos.Codigo  = FiltrosContMasc.Texto), ''), ";
                    sql += " coalesce(FiltrosContMasc.DebPreConta, ''), ";
                    sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.DebPreConta), '') as DebPreContaCod, ";
                    sql += " coalesce(FiltrosContMasc.CredPreConta, ''), ";
                    sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.CredPreConta), '') as CredPreContaCod";
                    sql += " from FiltrosCont ";
                    sql += "  left join FiltrosContMasc ";
                    sql += "         on FiltrosContMasc.Codigo  = FiltrosCont.Codigo ";
                    sql += "  where FiltrosCont.Codigo  = @Codigo ";
                    // Since a single rule is selected, this order in effect sorts the masks by
                    // Mascara and then Campo, which is the order they are added to local.Mascaras.
                    sql += "  order by FiltrosCont.Fato, FiltrosCont.Ordem, FiltrosContMasc.Mascara, FiltrosContMasc.Campo ";

                    comm.CommandText = sql;
                    // The parameter holds the string it was given, so reassigning local.Codigo
                    // below does not change what is queried.
                    comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                    // ExecuteReader runs before any field of local is touched, so a failing query
                    // leaves the object as it was.
                    dr = comm.ExecuteReader();
                    // Clearing the code turns it into a first-row flag: it stays "" until the
                    // first row is read, and if no row comes back it stays "" and leads to "Não
                    // Existe". Clearing Mascaras keeps masks from an earlier load from surviving.
                    local.Codigo = "";
                    local.Mascaras.Clear();
                    while(dr.Read())
                    {
                        // primeira vez
                        if (local.Codigo.Equals("")) {
                            // Example: rule "R1" with two masks returns two rows; the first row
                            // fills these header fields and the second row skips this block.
                            local.Codigo = dr["Codigo"].ToString();
                            local.Fato = dr["Fato"].ToString();
                            local.Ordem = dr["Ordem"].ToString();
                            local.Nome = dr["Nome"].ToString();
                            local.AgenteI = dr["AgenteI"].ToString();
                            local.AgenteS = dr["AgenteS"].ToString();
                            local.TipoNotaI = dr["TipoNotaI"].ToString();
                            local.TipoNotaS = dr["TipoNotaS"].ToString();
                            local.NaturezaI = dr["NaturezaI"].ToString();
                            local.NaturezaS = dr["NaturezaS"].ToString();
                            local.EspecieI = dr["EspecieI"].ToString();
                            local.EspecieS = dr["EspecieS"].ToString();
                            // CarteiraI/S are read from the Portador columns, TransacaoI/S from
                            // FormaNegociacao and LocalFaturamentoI/S from LocalFat; Parametrizar
                            // binds the same properties back to those columns.
                            local.CarteiraI = dr["PortadorI"].ToString();
                            local.CarteiraS = dr["PortadorS"].ToString();
                            local.ContaCaixaI = dr["ContaCaixaI"].ToString();
                            local.ContaCaixaS = dr["ContaCaixaS"].ToString();
                            local.CPGI = dr["CPGI"].ToString();
                            local.CPGS = dr["CPGS"].ToString();
                            local.CFOPI = dr["CFOPI"].ToString();
                            local.CFOPS = dr["CFOPS"].ToString();
                            local.OperadorI = dr["OperadorI"].ToString();
                            local.OperadorS = dr["OperadorS"].ToString();
                            local.DestinacaoI = dr["DestinacaoI"].ToString();
                            local.DestinacaoS = dr["DestinacaoS"].ToString();
                            local.LocalFaturamentoI = dr["LocalFatI"].ToString();
                            local.LocalFaturamentoS = dr["LocalFatS"].ToString();
                            local.FilialI = dr["FilialI"].ToString();
                            local.FilialS = dr["FilialS"].ToString();
                            local.RegiaoFiscalOrigemI = dr["RegiaoFiscalOrigemI"].ToString();
                            local.RegiaoFiscalOrigemS = dr["RegiaoFiscalOrigemS"].ToString();
                            local.RegiaoFiscalDestinoI = dr["RegiaoFiscalDestinoI"].ToString();
                            local.RegiaoFiscalDestinoS = dr["RegiaoFiscalDestinoS"].ToString();
                            local.TransacaoI = dr["FormaNegociacaoI"].ToString();
                            local.TransacaoS = dr["FormaNegociacaoS"].ToString();
                            local.GrupoI = dr["GrupoI"].ToString();
                            local.GrupoS = dr["GrupoS"].ToString();
                        }

                        // lendo as máscaras
                        if (dr["Codigo"].ToString().Equals(dr["CodigoMascara"].ToString())) {
                            RegraContabilMascara mascara = new RegraContabilMascara();
                            mascara.CodRegra = dr["Codigo"].ToString();
                            mascara.CodMascara = dr["Mascara"].ToString();
                            // The plan is read only from DebPlano; Parametrizar writes the one
                            // plan of a mask into both DebPlano and CredPlano.
                            mascara.CodPlano = dr["DebPlano"].ToString();
                            mascara.TipoValor = dr["Campo"].ToString();
                            mascara.VinculoContaDebito = dr["DebAgente"].ToString();
                            // SeqContaDebito keeps the account Seq as stored, while CodContaDebito
                            // and NomeContaDebito come from the Contas subqueries. ConsistirConta
                            // validates by the code value, while Parametrizar stores the Seq.
                            mascara.SeqContaDebito = dr["DebConta"].ToString();
                            mascara.CodContaDebito = dr["DebContaCod"].ToString();
                            mascara.NomeContaDebito = dr["DebContaNome"].ToString();
                            mascara.VinculoContaCredito = dr["CredAgente"].ToString();
                            mascara.SeqContaCredito = dr["CredConta"].ToString();
                            mascara.CodContaCredito = dr["CredContaCod"].ToString();
                            mascara.NomeContaCredito = dr["CredContaNome"].ToString();
                            mascara.CodTexto = dr["TextoCod"].ToString();
                            local.Mascaras.Add(mascara);
                        }
                    }

                    // No row was read, so the code was never refilled and the rule does not exist.
                    if (local.Codigo.Equals("")) {
                        retorno = "Não Existe";
                    }
                }
                catch (SqlException ex)
                {
                    retorno = "Falha";
                    // SQL errors add the server error number to the message. This catch must stay
                    // ahead of the general one, as C# requires the more specific type first.
                    throw new Exception("RegraContabil\n Ler \n Falha na query. \n\n" + ex.Number.ToString()+ " "+ex.Message);
                }
                catch (Exception ex)
                {
                    retorno = "Falha";
                    throw new Exception("RegraContabil\n Ler \n Falha na leitura. \n\n" + ex.Message);
                }
                finally
                {
                    // dr is still null if the query failed before ExecuteReader returned, hence
                    // the check.
                    if (dr != null)
                    {
                        dr.Close();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }

                return retorno;
            }
        }

        /// <summary>
        /// Existence test used by Incluir, Alterar and Excluir. It returns "" when the code exists
        /// and "Não Existe" otherwise, so an empty answer means found. It works on a fresh object,
        /// so the caller's instance is not overwritten.
        /// </summary>
        public static string Ver(string codigo) {
            string retorno = "";

            Modelo.Cadastro.RegraContabil local = new Modelo.Cadastro.RegraContabil();
            local.Codigo = codigo;

            retorno = Ler(local);
            return retorno;
        }

        /// <summary>
        /// Inserts a new rule and its masks in one transaction and writes an "INCL" log entry.
        /// Returns the validation messages when Consistir fails, "Já existe." when the code is
        /// already present, and "" on success. Database errors are rethrown with the class and
        /// method name.
        /// </summary>
        public string Incluir(Modelo.Cadastro.RegraContabil local)
        {
            // mensagem de retorno
            string retorno = "";

            // consistencias, resposta NAO VAZIA é notícia RUIM:
            retorno = Consistir(local);
            // Any non-empty text from Consistir is the concatenated list of failures and is
            // returned as is.
            if (!retorno.Equals("")) return retorno;

            // verificar se existe antes de gravar:
            if (Ver(local.Codigo).Equals("")) {
                // Ver returns "" when the code was found, so an empty answer here means a
                // duplicate.
                return "Já existe.";
            }

            // The three writers share these options: ReadCommitted isolation and a 60-second
            // timeout, after which the transaction is aborted.
            TransactionOptions t_opcoes = new TransactionOptions {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Required joins an ambient transaction if the caller already has one and otherwise
            // starts a new one. Without scope.Complete, the writes are rolled back when the scope
            // is disposed, including when the catch rethrows.
            using (TransactionScope scope = 
                     new TransactionScope(TransactionScopeOption.Required,t_opcoes)) {

                // The connection is created and opened inside the scope so that it can enlist in
                // the scope's transaction.
                using (SqlConnection conn = new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand comm = conn.CreateCommand()) {
                        conn.Open();

                        try
                        {
                            retorno = "";
                            // The SQL text is built in retorno, which is not returned; success
                            // returns "" at the end.
                            retorno += " insert into FiltrosCont ";
                            retorno += "       (Empresa, ";
                            retorno += "        Codigo, ";
                            retorno += "        Fato, ";
                            retorno += "        Ordem, ";
                            retorno += "        Nome, ";
                            retorno += "        AgenteI, AgenteS,  ";
                            retorno += "        NatOperacaoI, NatOperacaoS, ";
                            retorno += "        NaturezaI, NaturezaS, ";
                            retorno += "        EspecieI, EspecieS, ";
                            retorno += "        OSI, OSS, ";
                            retorno += "        GFI, GFS, ";
                            retorno += "        PortadorI, PortadorS, ";
                            retorno += "        ContaCaixaI, ContaCaixaS, ";
                            retorno += "        CPGI, CPGS, ";
                            retorno += "        CFOPI, CFOPS, ";
                            retorno += "        OperadorI, OperadorS,  ";
                            retorno += "        DestinacaoI, DestinacaoS, ";
                            retorno += "        FilialI, FilialS, ";
                            retorno += "        RegiaoFiscalOrigemI, RegiaoFiscalOrigemS, ";
                            retorno += "        RegiaoFiscalDestinoI, RegiaoFiscalDestinoS, ";
                            retorno += "        FormaNegociacaoI, FormaNegociacaoS, ";
                            retorno += "        PadraoI, PadraoS, ";
                            retorno += "        LocalFatI, LocalFatS, ";
                            retorno += "        GrupoI, GrupoS, ";
                            retorno += "        Edicao, ";
                            retorno += "        Operador,";
                            retorno += "        SubgrupoI, ";
                            retorno += "        SubgrupoS) ";
                            retorno += "   values       ";
                            // Empresa is written as '001' for every rule and mask row inserted by
                            // this class.
                            retorno += "      ('001', ";
                            retorno += "       @codigo, ";
                            retorno += "       @fato, ";
                            retorno += "       @ordem, ";
                            retorno += "       @nome, ";
                            retorno += "       @agentei, @agentes, ";
                            retorno += "       @tiponotai, @tiponotas, ";
                            retorno += "       @naturezai, @naturezas, ";
                            retorno += "       @especiei, @especies, ";
                            // OS and GF have no parameter in Parametrizar, so their ranges get the
                            // fixed ' ' to 'zz'. Padrao gets 'X'/'Y' and Subgrupo ' ' to 'zz'
                            // further down.
                            retorno += "       ' ', 'zz', ";
                            retorno += "       ' ', 'zz', ";
                            retorno += "       @portadori, @portadors, ";
                            retorno += "       @contacaixai, @contacaixas, ";
                            retorno += "       @cpgi, @cpgs, ";
                            retorno += "       @cfopi, @cfops, ";
                            retorno += "       @operadori, @operadors, ";
                            retorno += "       @destinacaoi, @destinacaos, ";
                            retorno += "       @filiali, @filials, ";
                            retorno += "       @regiaofiscalorigemi, @regiaofiscalorigems, ";
                            retorno += "       @regiaofiscaldestinoi, @regiaofiscaldestinos, ";
                            retorno += "       @formanegociacaoi, @formanegociacaos, ";
                            retorno += "       'X', 'Y', ";
                            retorno += "       @localfati, @localfats, ";
                            retorno += "       @grupoi, @grupos, ";
                            // Edicao is the local time formatted as sixteen digits,
                            // yyyyMMddHHmmssff: year, month, day, hour, minute, second and
                            // hundredths. Each mask insert computes it again, so rows of one save
                            // can differ in the last digits.
                            retorno += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                            retorno += "       @operador, ";
                            retorno += "       ' ', 'zz') ";

                            // colocar a query no sqlcommand
                            comm.CommandText = retorno;

                            // PARAMETROS
                            comm.Parameters.Clear();
                            // Parametrizar binds the header values under the lower-case names used
                            // above. @operador is added separately, from Comum.CodOperador.
                            Parametrizar(comm, local);
                            comm.Parameters.Add(new SqlParameter("@operador", Comum.CodOperador));

                            comm.ExecuteNonQuery();

                            // Each mask is written with its own CodRegra as Codigo, not with
                            // local.Codigo, and Ler brings back only masks whose Codigo equals the
                            // rule code. Parameters are cleared per mask because the same command
                            // object is reused.
                            foreach (RegraContabilMascara mascara in local.Mascaras)
                            {
                                retorno = "";
                                retorno += " insert into FiltrosContMasc  ";
                                retorno += " (Empresa, ";
                                retorno += "  Codigo, ";
                                retorno += "  Mascara, ";
                                retorno += "  Campo, ";
                                retorno += "  DebTipo, ";
                                retorno += "  DebConta, ";
                                retorno += "  DebAgente, ";
                                retorno += "  DebPlano, ";
                                retorno += "  DebRateio, ";
                                retorno += "  CredTipo, ";
                                retorno += "  CredConta, ";
                                retorno += "  CredAgente, ";
                                retorno += "  CredPlano, ";
                                retorno += "  CredRateio, ";
                                retorno += "  Texto, ";
                                retorno += "  Edicao, ";
                                retorno += "  Operador, ";
                                retorno += "  DebPreConta, ";
                                retorno += "  CredPreConta) ";
                                retorno += "  values ( ";
                                retorno += "  '001', ";
                                retorno += "  @codigo, ";
                                retorno += "  @mascara, ";
                                retorno += "  @campo, ";
                                retorno += "  @debtipo, ";
                                retorno += "  @debconta, ";
                                retorno += "  @debagente, ";
                                retorno += "  @debplano, ";
                                retorno += "  @debrateio, ";
                                retorno += "  @credtipo, ";
                                retorno += "  @credconta, ";
                                retorno += "  @credagente, ";
                                retorno += "  @credplano, ";
                                retorno += "  @credrateio, ";
                                retorno += "  @texto, ";
                                retorno += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                retorno += "  @operador, ";
                                retorno += "  @debpreconta, ";
                                retorno += "  @credpreconta ";
                                retorno += "  ) ";

                                // colocar a query no sqlcommand
                                comm.CommandText = retorno;
                                comm.Parameters.Clear();
                                Parametrizar(comm, mascara);
                                comm.Parameters.Add(new SqlParameter("@operador", Comum.CodOperador));
                                comm.ExecuteNonQuery();
                            }

                            // The log entry is written before Complete, so a failure here also
                            // throws and leaves the scope uncompleted.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "RegraContabil", local.Codigo, "INCL", local.Codigo);

                            // Marks the transaction for commit. The commit itself happens when the
                            // scope is disposed at the end of its using block.
                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            // Rethrows with the class name, the method and the inner message.
                            // Leaving the using blocks without Complete rolls the insert back.
                            throw new Exception(estaTela + "\n Incluir \n Falha na inclusão. \n\n" + ex.Message);
                        }

                        // Reached only after Complete. The scope commits as the using blocks
                        // unwind.
                        return "";
                    }
                }
            }
        }

        // fato, ordem, nome, filtros i e s, 
        public string Alterar(Modelo.Cadastro.RegraContabil local)
        {
            // mensagem de retorno
            string retorno = "";
            string dbug = "";

            // consistencias, resposta NAO VAZIA é notícia RUIM:
            retorno = Consistir(local);
            // Alterar rewrites the header of an existing rule and replaces its masks. It runs
            // Consistir, then Ver, and then, in one transaction, the update, the mask delete, the
            // mask reinserts and an "ALTE" log entry. It returns messages as Incluir does, and
            // "Não existe." for a missing code.
            if (!retorno.Equals("")) return retorno;

            // verificar se existe antes de gravar:
            if (!Ver(local.Codigo).Equals(""))
            {
                // A non-empty answer from Ver means the code was not found.
                return "Não existe.";
            }

            TransactionOptions t_opcoes = new TransactionOptions {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = 
                     new TransactionScope(TransactionScopeOption.Required,t_opcoes)) {

                using (SqlConnection conn = 
                         new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand comm = conn.CreateCommand()) {
                        conn.Open();
                        try
                        {
                            retorno = "";
                            retorno += " update FiltrosCont set ";
                            retorno += "        Fato = @fato, ";
                            retorno += "        Ordem = @ordem, ";
                            retorno += "        Nome = @nome, ";
                            retorno += "        AgenteI = @agentei, AgenteS = @agentes,  ";
                            retorno += "        NatOperacaoI = @tiponotai, NatOperacaoS = @tiponotas, ";
                            retorno += "        NaturezaI = @naturezai, NaturezaS = @naturezas, ";
                            retorno += "        EspecieI = @especiei, EspecieS = @especies, ";
                            retorno += "        PortadorI = @portadori, PortadorS = @portadors, ";
                            retorno += "        ContaCaixaI = @contacaixai, ContaCaixaS = @contacaixas, ";
                            retorno += "        CPGI = @cpgi, CPGS = @cpgs, ";
                            retorno += "        CFOPI = @cfopi, CFOPS = @cfops, ";
                            retorno += "        OperadorI = @operadori, OperadorS = @operadors,  ";
                            retorno += "        DestinacaoI = @destinacaoi, DestinacaoS = @destinacaos, ";
                            retorno += "        FilialI = @filiali, FilialS = @filials, ";
                            retorno += "        RegiaoFiscalOrigemI = @regiaofiscalorigemi, RegiaoFiscalOrigemS = @regiaofiscalorigems, ";
                            retorno += "        RegiaoFiscalDestinoI = @regiaofiscaldestinoi, RegiaoFiscalDestinoS = @regiaofiscaldestinos, ";
                            retorno += "        FormaNegociacaoI = @formanegociacaoi, FormaNegociacaoS = @formanegociacaos, ";
                            // PadraoI and PadraoS are reset to the same fixed 'X' and 'Y' that
                            // Incluir writes. OS, GF and Subgrupo are not touched by this update.
                            retorno += "        PadraoI = 'X', PadraoS = 'Y', ";
                            retorno += "        LocalFatI = @localfati, LocalFatS = @localfats, ";
                            retorno += "        GrupoI = @grupoi, GrupoS = @grupos, ";
                            // Edicao takes the current time as sixteen digits, in the same format
                            // Incluir uses.
                            retorno += "        Edicao = " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ", ";
                            retorno += "        Operador = @operador ";
                            retorno += " where Codigo = @Codigo ";

                            comm.CommandText = retorno;
                            comm.Parameters.Clear();
                            Parametrizar(comm, local);
                            comm.Parameters.Add(new SqlParameter("@operador", Modelo.Cadastro.Comum.CodOperador));

                            comm.ExecuteNonQuery();

                            comm.Parameters.Clear();
                            // The masks are deleted instead of updated in place because a stored
                            // row is known only by the rule code, plan and value type, which the
                            // grid may change. Reinserting the whole list is the only way to remove
                            // masks that are no longer in the list.
                            comm.CommandText = " delete from FiltrosContMasc " +
                                               " where FiltrosContMasc.Codigo = @Codex ";
                            // After the clear, the delete binds only the rule code, under its own
                            // name @Codex.
                            comm.Parameters.Add(new SqlParameter("@Codex", local.Codigo));
                            comm.ExecuteNonQuery();

                            comm.Parameters.Clear();
                            // Reinserts the masks in list order. An empty list leaves the rule
                            // with no masks after the delete above.
                            foreach (RegraContabilMascara mascara in local.Mascaras)
                            {
                                retorno = "";
                                retorno += " insert into FiltrosContMasc  ";
                                retorno += " (Empresa, ";
                                retorno += "  Codigo, ";
                                retorno += "  Mascara, ";
                                retorno += "  Campo, ";
                                retorno += "  DebTipo, ";
                                retorno += "  DebConta, ";
                                retorno += "  DebAgente, ";
                                retorno += "  DebPlano, ";
                                retorno += "  DebRateio, ";
                                retorno += "  CredTipo, ";
                                retorno += "  CredConta, ";
                                retorno += "  CredAgente, ";
                                retorno += "  CredPlano, ";
                                retorno += "  CredRateio, ";
                                retorno += "  Texto, ";
                                retorno += "  Edicao, ";
                                retorno += "  Operador, ";
                                retorno += "  DebPreConta, ";
                                retorno += "  CredPreConta) ";
                                retorno += "  values ( ";
                                retorno += "  '001', ";
                                retorno += "  @codigo, ";
                                retorno += "  @mascara, ";
                                retorno += "  @campo, ";
                                retorno += "  @debtipo, ";
                                retorno += "  @debconta, ";
                                retorno += "  @debagente, ";
                                retorno += "  @debplano, ";
                                retorno += "  @debrateio, ";
                                retorno += "  @credtipo, ";
                                retorno += "  @credconta, ";
                                retorno += "  @credagente, ";
                                retorno += "  @credplano, ";
                                retorno += "  @credrateio, ";
                                retorno += "  @texto, ";
                                retorno += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                                retorno += "  @operador, ";
                                retorno += "  @debpreconta, ";
                                retorno += "  @credpreconta ";
                                retorno += "  ) ";

                                // colocar a query no sqlcommand
                                comm.CommandText = retorno;
                                comm.Parameters.Clear();
                                Parametrizar(comm, mascara);
                                comm.Parameters.Add(new SqlParameter("@operador", Comum.CodOperador));
                                comm.ExecuteNonQuery();
                            }

                            // Logged as "ALTE" before Complete, like the insert log, so a logging
                            // failure also rolls back the update.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "RegraContabil", local.Codigo, "ALTE", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            // The message also carries the text of the last command set on comm,
                            // which shows whether the update, the delete or a mask insert failed.
                            throw new Exception(estaTela + "\n Alterar \n Falha na alteração. \n\n" + ex.Message + "\n" + dbug + "\n" + comm.CommandText.ToString());
                        }

                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an existing rule and its masks in one transaction and logs "EXCL". Returns "Não
        /// existe." when Ver finds no rule and "" on success. It does not run Consistir.
        /// </summary>
        public string Excluir(Modelo.Cadastro.RegraContabil local)
		{
			// mensagem de retorno
			string retorno = "";

			// verificar se existe antes de excluir:
			if (!Ver(local.Codigo).Equals(""))
			{
				// As in Alterar, a non-empty answer from Ver means the code was not found.
				return "Não existe.";
			}

            TransactionOptions t_opcoes = new TransactionOptions {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            using (TransactionScope scope = 
                     new TransactionScope(TransactionScopeOption.Required,t_opcoes)) {
                using (SqlConnection conn = 
                         new SqlConnection(Parametro.Conexao)) {
                    using (SqlCommand comm = conn.CreateCommand()) {
                        conn.Open();

                        try
                        {
                            // Masks are deleted first and the header second, both filtered by the
                            // same @Codigo. The parameter added here stays in the collection and
                            // serves the second statement unchanged.
                            comm.CommandText = " delete from FiltrosContMasc where Codigo = @Codigo ";
                            comm.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            comm.ExecuteNonQuery();

                            comm.CommandText = " delete from FiltrosCont where Codigo = @Codigo ";
                            comm.ExecuteNonQuery();

                            // Logged as "EXCL" before Complete, so a logging failure also undoes
                            // both deletes.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "RegraContabil", local.Codigo, "EXCL", local.Codigo);

                            scope.Complete();
                        }
                        catch (Exception ex)
                        {
                            retorno = "Falha";
                            throw new Exception(estaTela + "\n Excluir \n Falha na exclusão. \n\n" + ex.Message);
                        }

                        // retorno is still "" here, because the catch always rethrows.
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every check and concatenates their messages, so the result lists all failures at
        /// once and is "" only when everything passes. ConsistirCodigo's result is assigned rather
        /// than appended, which works because it runs first.
        /// </summary>
        public string Consistir(Modelo.Cadastro.RegraContabil local)
        {
            string retorno = "";

            // TEM UM CODIGO
            // DA O CODIGO
            retorno = ConsistirCodigo(local.Codigo);
            // DA O FATO
            retorno += ConsistirFato(local.Fato);
            // DA A ORDEM
            retorno += ConsistirOrdem(local.Ordem);
            // Tem nome, texto até 45 chars.
            retorno += ConsistirNome(local.Nome);

            // An empty Mascaras list adds nothing, so a rule with no masks passes on its header
            // checks alone.
            foreach(Modelo.Cadastro.RegraContabilMascara mascara in local.Mascaras) {
                // validou cada mascara:
                retorno += ConsistirMascara(mascara);
            }

            // ok?
            return retorno;
        }

        /// <summary>
        /// Checks one mask in this order: code, plan, value type, then the link and account on the
        /// debit side, the same on the credit side, and finally the text code. Messages are
        /// concatenated as in Consistir.
        /// </summary>
        public string ConsistirMascara(Modelo.Cadastro.RegraContabilMascara mascara) {
            string retorno = "";

            retorno += ConsistirCodMascara(mascara.CodMascara);
            retorno += ConsistirPlano(mascara.CodPlano);
            retorno += ConsistirTipoValor(mascara.TipoValor);
            retorno += ConsistirVinculo(mascara.VinculoContaDebito);
            // The link value is passed as ConsistirConta's tipo. Among the links ConsistirVinculo
            // accepts, "CONTA" is the one that triggers an account lookup, which uses the plan and
            // the account code rather than the Seq.
            retorno += ConsistirConta(mascara.VinculoContaDebito, mascara.CodPlano, mascara.CodContaDebito);
            retorno += ConsistirVinculo(mascara.VinculoContaCredito);
            retorno += ConsistirConta(mascara.VinculoContaCredito, mascara.CodPlano, mascara.CodContaCredito);
            retorno += ConsistirTexto(mascara.CodTexto);

            return retorno;
        }

        /// <summary>
        /// Returns "Erro Código " plus the cleaned code when the code is empty, a single space,
        /// longer than 6 characters, or sorts after "z". Examples: "ABC123" passes, "ABCDEFG" fails
        /// on length, and "zz" fails because it compares greater than "z".
        /// </summary>
        public string ConsistirCodigo(string codigo)
        {
            string retorno = "";

            // The checks and the message use the value returned by Util.LimparCaracteres, not the
            // raw input.
            codigo = Servico.Util.LimparCaracteres(codigo);

            // CompareTo is a culture-sensitive string comparison, so the upper bound follows the
            // current culture's sort order, not character codes.
            if (
                codigo.Equals("") ||
                codigo.Equals(" ") ||
                (codigo.Length > 6) ||
                (codigo.Length < 1) ||
                (codigo.CompareTo("z") > 0)
                )
            {
                retorno = "Erro Código " + codigo;
            }

            return retorno;
        }

        public string ConsistirFato(string x)
        {
            // The allowed facts go to Util.ConsistirFaixa as a pipe-separated list. Any non-empty
            // answer is replaced by " Fato inválido " plus the value, so the helper's own message
            // never reaches the caller.
            string retorno = Servico.Util.ConsistirFaixa(x, 
            "SC|EC|SF|EF|SI|EI|ST|ET|SAQ|DEP|REC|PAG|PAT|PATB|AAC|AAF");
            if (!retorno.Equals("")) retorno = " Fato inválido " + x;
            return retorno;
        }

        public string ConsistirOrdem(string x)
        {
            // Checked by Util.ConsistirAlfaBranco with a limit of 6; a non-empty result becomes
            // "Ordem " plus the value.
            string retorno = Servico.Util.ConsistirAlfaBranco(x, 6);
            if (!retorno.Equals("")) retorno = "Ordem " + x;
            return retorno;
        }

        public string ConsistirNome(string x)
        {
            // Limit of 45 passed to Util.ConsistirAlfa; its message is replaced by "Nome " plus
            // the value.
            string retorno = Servico.Util.ConsistirAlfa(x, 45);
            if (!retorno.Equals("")) retorno = "Nome " + x;
            return retorno;
        }

        public string ConsistirCodMascara(string x) {
            // Same helper as the name check, with a limit of 6.
            string retorno = Servico.Util.ConsistirAlfa(x, 6);
            if (!retorno.Equals("")) retorno = "Código da Máscara " + x;
            return retorno;
        }

        public string ConsistirPlano(string x) {
            // ContPlanoDAL.Ler is used as a lookup by plan code, and a non-empty answer is taken
            // to mean the plan is invalid.
            string retorno = Contabil.ContPlanoDAL.Ler(x);
            if (!retorno.Equals("")) retorno = " Plano inválido. " + x;
            return retorno;
        }

        public string ConsistirTipoValor(string x) {
            // Passed to Util.ConsistirFaixa in the same pipe-separated form as the fact list.
            // Entries include a space and a dot, as in "PREV EMP" and "DEPR.ACU", and must be
            // typed exactly.
            string retorno = Servico.Util.ConsistirFaixa(x, 
            "VALOR|NOTA|MERCAD|SERVICO|ICMS|ICMR|IPI|ISS|II|COF|PIS|ACRESC|DESCONTO|CUSTO|CUSTOMED|COMISSAO|PREV EMP|DEDPREV|DEDIR|DEDSEST|DEDCOFIN|DEDAPESP|DEDPIS|DEDCSLL|DEDOUTRO|DEDISS|DEDPCC|DEDINC|RECEBIDO|PAGO|CANCELADO|DESCFIN|ACRESFIN|DEPR.ACU");
            if (!retorno.Equals("")) retorno = " Campo tipo de valor inválido " + x;
            return retorno;
        }

        public string ConsistirVinculo(string x) {
            string retorno = "";
            // Allowed link values for both the debit and the credit side of a mask.
            retorno = Servico.Util.ConsistirFaixa(x, 
            "CONTA|CLIENTE|PORTADOR|FORNEC|VENDEDOR|FILIAL|CCUSTO|NATUREZA|CCAIXA|OPERADOR|PRODUTO|ESPECIE|BEM");
            if (!retorno.Equals("")) retorno = " Vínculo inválido " + x;
            return retorno;
        }

        /// <summary>
        /// Looks up the account by plan and code only when tipo is "C" (or the link "CONTA" the
        /// masks store) or "P". For "C" the account must be analytic (Tipo "A"), and for "P" it
        /// must not be "A". Any other tipo skips the lookup and returns "".
        /// </summary>
        public string ConsistirConta(string tipo, string plano, string conta) {
            string retorno = "";

            Modelo.Contabil.ContConta local = new Modelo.Contabil.ContConta();
            local.CodPlano = plano;
            local.Codigo = conta;

            if (tipo.Equals("C") || tipo.Equals("CONTA")) {
                retorno = Contabil.ContContaDAL.Ler(local);
                if (!retorno.Equals("")) {
                    retorno = " Conta inválida " + conta;
                } else {
                    // After a successful lookup, ContContaDAL.Ler has filled local.Tipo, which
                    // decides between analytic and synthetic.
                    if (!local.Tipo.Equals("A")) {
                        retorno = " Conta inválida - deve ser analítica. " + conta;
                    }
                }
            }

            if (tipo.Equals("P")) {
                retorno = Contabil.ContContaDAL.Ler(local);
                if (!retorno.Equals("")) {
                    retorno = " Conta inválida " + conta;
                } else {
                    if (local.Tipo.Equals("A")) {
                        retorno = " Conta inválida - deve ser sintética. " + conta;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Valid when TextoDAL.Consistir returns "" for the code.
        /// </summary>
        public string ConsistirTexto(string x) {
            string retorno = TextoDAL.Consistir(x);
            if (!retorno.Equals("")) retorno = " Código de texto inválido. " + x;
            return retorno;
        }

        /// <summary>
        /// Returns, without running it, the same join as Ler for all rules at once. Each row is one
        /// mask, or a single row with empty mask columns for a rule without masks. Fewer mask
        /// columns carry aliases than in Ler, so readers must use the aliased names or positions.
        /// </summary>
        public string GetQuery()
        {
            string sql = " select ";
            sql += " FiltrosCont.Codigo,";
            sql += " FiltrosCont.Fato,";
            sql += " FiltrosCont.Ordem,";
            sql += " FiltrosCont.Nome, ";
            sql += " FiltrosCont.AgenteI, FiltrosCont.AgenteS, ";
            sql += " FiltrosCont.NatOperacaoI as TipoNotaI, FiltrosCont.NatOperacaoS as TipoNotaS, ";
            sql += " FiltrosCont.NaturezaI, FiltrosCont.NaturezaS, ";
            sql += " FiltrosCont.EspecieI, FiltrosCont.EspecieS, ";
            sql += " FiltrosCont.OSI, FiltrosCont.OSS, ";
            sql += " FiltrosCont.GFI, FiltrosCont.GFS, ";
            sql += " FiltrosCont.PortadorI, FiltrosCont.PortadorS, ";
            sql += " FiltrosCont.ContaCaixaI, FiltrosCont.ContaCaixaS, ";
            sql += " FiltrosCont.CPGI, FiltrosCont.CPGS, ";
            sql += " FiltrosCont.CFOPI, FiltrosCont.CFOPS, ";
            sql += " FiltrosCont.OperadorI, FiltrosCont.OperadorS, ";
            sql += " FiltrosCont.DestinacaoI, FiltrosCont.DestinacaoS, ";
            sql += " FiltrosCont.FilialI, FiltrosCont.FilialS, ";
            sql += " FiltrosCont.RegiaoFiscalOrigemI, FiltrosCont.RegiaoFiscalOrigemS, ";
            sql += " FiltrosCont.RegiaoFiscalDestinoI, FiltrosCont.RegiaoFiscalDestinoS, ";
            sql += " FiltrosCont.FormaNegociacaoI, FiltrosCont.FormaNegociacaoS, ";
            sql += " FiltrosCont.PadraoI, FiltrosCont.PadraoS, ";
            sql += " FiltrosCont.LocalFatI, FiltrosCont.LocalFatS, ";
            sql += " FiltrosCont.GrupoI, FiltrosCont.GrupoS, ";
            sql += " FiltrosCont.Edicao, ";
            sql += " FiltrosCont.SubgrupoI, FiltrosCont.SubgrupoS, ";
            sql += " coalesce(FiltrosContMasc.Codigo, '') as CodigoMascara, ";
            sql += " coalesce(FiltrosContMasc.Mascara, ''), ";
            sql += " coalesce(FiltrosContMasc.Campo, ''), ";
            sql += " coalesce(FiltrosContMasc.DebTipo, ''), ";
            sql += " coalesce(FiltrosContMasc.DebConta, ''), ";
            sql += " coalesce(FiltrosContMasc.DebAgente, ''), ";
            sql += " coalesce(FiltrosContMasc.DebPlano, ''), ";
            sql += " coalesce(FiltrosContMasc.DebRateio, ''), ";
            sql += " coalesce(FiltrosContMasc.CredTipo, ''), ";
            sql += " coalesce(FiltrosContMasc.CredConta, ''), ";
            sql += " coalesce(FiltrosContMasc.CredAgente, ''), ";
            sql += " coalesce(FiltrosContMasc.CredPlano, ''), ";
            sql += " coalesce(FiltrosContMasc.CredRateio, ''), ";
            sql += " coalesce(FiltrosContMasc.Texto, '') as TextoCod, ";
            sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.DebConta), '') as DebContaCod, ";
            sql += " coalesce((select Nome60 from Contas where Contas.Seq    = FiltrosContMasc.DebConta), '') as DebContaNome, ";
            sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.CredConta), '') as CredContaCod, ";
            sql += " coalesce((select Nome60 from Contas where Contas.Seq    = FiltrosContMasc.CredConta), '') as CredContaNome, ";
            sql += " coalesce((select Texto  from Textos where Textos.Codigo  = FiltrosContMasc.Texto), ''), ";
            sql += " coalesce(FiltrosContMasc.DebPreConta, ''), ";
            sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.DebPreConta), '') as DebPreContaCod, ";
            sql += " coalesce(FiltrosContMasc.CredPreConta, ''), ";
            sql += " coalesce((select Codigo from Contas where Contas.Seq    = FiltrosContMasc.CredPreConta), '') as CredPreContaCod";
            sql += " from FiltrosCont ";
            sql += "  left join FiltrosContMasc ";
            sql += "         on FiltrosContMasc.Codigo  = FiltrosCont.Codigo ";
            // Takes every rule whose code sorts after the empty string, which in practice means
            // every non-empty code.
            sql += "  where FiltrosCont.Codigo  > '' ";
            sql += "  order by FiltrosCont.Fato, FiltrosCont.Ordem, FiltrosContMasc.Mascara, FiltrosContMasc.Campo ";

            return sql;
        }

        /// <summary>
        /// Header-only listing of code, name, fact and order, one row per rule, sorted by code.
        /// </summary>
        public string GetQueryF1() {
                return " select  FiltrosCont.Codigo,  FiltrosCont.Nome,  FiltrosCont.Fato,  FiltrosCont.Ordem  from FiltrosCont   order by FiltrosCont.Codigo ";
        }

        /// <summary>
        /// Returns the constant 600, as GetAltura does.
        /// </summary>
        public int GetLargura() {
            return 600;
        }
        public int GetAltura() {
            return 600;
        }
        /// <summary>
        /// Returns the fixed string "fmRegraContabil".
        /// </summary>
        public string GetTelaPermissao() {
            return "fmRegraContabil";
        }
        public string GetNome() {
            return "Regra Contábil";
        }

        /// <summary>
        /// Binds the rule header values under the lower-case names used by the insert and update
        /// statements. OS, GF, Padrao and Subgrupo have no parameter, because those statements
        /// write fixed values there or leave them alone.
        /// </summary>
        public void Parametrizar(SqlCommand comando, Modelo.Cadastro.RegraContabil local) {
            comando.Parameters.Add(new SqlParameter("@codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@fato", local.Fato));
            comando.Parameters.Add(new SqlParameter("@ordem", local.Ordem));
            comando.Parameters.Add(new SqlParameter("@nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@agentei", local.AgenteI));
            comando.Parameters.Add(new SqlParameter("@agentes", local.AgenteS));
            comando.Parameters.Add(new SqlParameter("@tiponotai", local.TipoNotaI));
            comando.Parameters.Add(new SqlParameter("@tiponotas", local.TipoNotaS));
            comando.Parameters.Add(new SqlParameter("@naturezai", local.NaturezaI));
            comando.Parameters.Add(new SqlParameter("@naturezas", local.NaturezaS));
            comando.Parameters.Add(new SqlParameter("@especiei", local.EspecieI));
            comando.Parameters.Add(new SqlParameter("@especies", local.EspecieS));
            // CarteiraI/S map to the Portador columns, TransacaoI/S below map to FormaNegociacao,
            // and LocalFaturamentoI/S map to LocalFat. These match the columns Ler reads them
            // from.
            comando.Parameters.Add(new SqlParameter("@portadori", local.CarteiraI));
            comando.Parameters.Add(new SqlParameter("@portadors", local.CarteiraS));
            comando.Parameters.Add(new SqlParameter("@contacaixai", local.ContaCaixaI));
            comando.Parameters.Add(new SqlParameter("@contacaixas", local.ContaCaixaS));
            comando.Parameters.Add(new SqlParameter("@cpgi", local.CPGI));
            comando.Parameters.Add(new SqlParameter("@cpgs", local.CPGS));
            comando.Parameters.Add(new SqlParameter("@cfopi", local.CFOPI));
            comando.Parameters.Add(new SqlParameter("@cfops", local.CFOPS));
            comando.Parameters.Add(new SqlParameter("@operadori", local.OperadorI));
            comando.Parameters.Add(new SqlParameter("@operadors", local.OperadorS));
            comando.Parameters.Add(new SqlParameter("@destinacaoi", local.DestinacaoI));
            comando.Parameters.Add(new SqlParameter("@destinacaos", local.DestinacaoS));
            comando.Parameters.Add(new SqlParameter("@filiali", local.FilialI));
            comando.Parameters.Add(new SqlParameter("@filials", local.FilialS));
            comando.Parameters.Add(new SqlParameter("@regiaofiscalorigemi", local.RegiaoFiscalOrigemI));
            comando.Parameters.Add(new SqlParameter("@regiaofiscalorigems", local.RegiaoFiscalOrigemS));
            comando.Parameters.Add(new SqlParameter("@regiaofiscaldestinoi", local.RegiaoFiscalDestinoI));
            comando.Parameters.Add(new SqlParameter("@regiaofiscaldestinos", local.RegiaoFiscalDestinoS));
            comando.Parameters.Add(new SqlParameter("@formanegociacaoi", local.TransacaoI));
            comando.Parameters.Add(new SqlParameter("@formanegociacaos", local.TransacaoS));
            comando.Parameters.Add(new SqlParameter("@localfati", local.LocalFaturamentoI));
            comando.Parameters.Add(new SqlParameter("@localfats", local.LocalFaturamentoS));
            comando.Parameters.Add(new SqlParameter("@grupoi", local.GrupoI));
            comando.Parameters.Add(new SqlParameter("@grupos", local.GrupoS));
        }

        public void Parametrizar(SqlCommand comando, Modelo.Cadastro.RegraContabilMascara mascara)
        {
            comando.Parameters.Add(new SqlParameter("@codigo", mascara.CodRegra));
            comando.Parameters.Add(new SqlParameter("@mascara", mascara.CodMascara));
            comando.Parameters.Add(new SqlParameter("@campo", mascara.TipoValor));
            // The link goes into both DebTipo and DebAgente; Ler reads it back from DebAgente. The
            // credit side does the same with CredTipo and CredAgente.
            comando.Parameters.Add(new SqlParameter("@debtipo", mascara.VinculoContaDebito));
            comando.Parameters.Add(new SqlParameter("@debconta", mascara.SeqContaDebito));
            comando.Parameters.Add(new SqlParameter("@debagente", mascara.VinculoContaDebito));
            // The mask's single plan is written to both sides; Ler reads it from DebPlano.
            comando.Parameters.Add(new SqlParameter("@debplano", mascara.CodPlano));
            // Both rateio columns are bound to an empty string.
            comando.Parameters.Add(new SqlParameter("@debrateio", ""));
            comando.Parameters.Add(new SqlParameter("@credtipo", mascara.VinculoContaCredito));
            comando.Parameters.Add(new SqlParameter("@credconta", mascara.SeqContaCredito));
            comando.Parameters.Add(new SqlParameter("@credagente", mascara.VinculoContaCredito));
            comando.Parameters.Add(new SqlParameter("@credplano", mascara.CodPlano));
            comando.Parameters.Add(new SqlParameter("@credrateio", ""));
            comando.Parameters.Add(new SqlParameter("@texto", mascara.CodTexto));
            // The account Seq is also written to the PreConta columns, so for rows written here
            // DebPreConta equals DebConta and CredPreConta equals CredConta.
            comando.Parameters.Add(new SqlParameter("@debpreconta", mascara.SeqContaDebito));
            comando.Parameters.Add(new SqlParameter("@credpreconta", mascara.SeqContaCredito));
        }
    }
}
