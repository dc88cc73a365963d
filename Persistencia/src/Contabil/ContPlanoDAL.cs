/*
 * Reads, validates, inserts, updates and deletes plans of accounts in the Planos table, and lists
 * them for a combo box or a grid. Each method opens its own connection, and writes run in a
 * TransactionScope with a LogDAL entry before Complete. Ler returns "" when the plan exists and
 * "Não Existe" otherwise. Unlike the account class, Incluir, Alterar and Excluir return validation
 * and existence problems as text and throw only on database errors. ContContaDAL.ConsistirPlano
 * relies on Ler to reject accounts whose plan is missing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Transactions;
using Servico;
using Modelo.Cadastro;
using Modelo.Contabil;
using Persistencia.Cadastro;

namespace Persistencia.Contabil
{
    /// <summary>
    /// Classe de persistência da entidade Plano, módulo Contabil
    /// </summary>
    public class ContPlanoDAL
    {

        /// <summary>
        /// Realiza a leitura da plano
        /// </summary>
        public static String Ler(ContPlano local)
        {
            // Empty means found; "Não Existe" means missing.
            String xRetorno = "";

            SqlDataReader xDados = null;

            using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
            {
                xConexao.Open();

                SqlCommand xComando = xConexao.CreateCommand();
                xComando.Connection = xConexao;

                try
                {

                    // No Trim is applied, either to the code bound here or to the values read
                    // back, unlike the account lookup.
                    xComando.CommandText = " select top 1 Codigo, Nome, Tipo, MesCorte, PrimeiroMes " +
                                           "   from Planos" +
                                           "   where Codigo = @Codigo ";
                    xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                    xDados = xComando.ExecuteReader();

                    // Only Codigo and Nome are cleared, so Tipo, MesCorte and PrimeiroMes keep the
                    // caller's values when no row is found.
                    local.Codigo = "";
                    local.Nome = "";

                    while (xDados.Read())
                    {
                        local.Codigo = xDados["Codigo"].ToString();
                        local.Nome = xDados["Nome"].ToString();
                        local.Tipo = xDados["Tipo"].ToString();
                        // Decimal.Parse works on the text form, so a null or non-numeric column
                        // throws and the catch keeps only its message.
                        local.MesCorte = Decimal.Parse(xDados["MesCorte"].ToString());
                        local.PrimeiroMes = Decimal.Parse(xDados["PrimeiroMes"].ToString());
                    }

                    if (local.Codigo.Equals(""))
                    {
                        xRetorno = "Não Existe";
                    }

                }
                catch (Exception xErro)
                {
                    throw new Exception("ContPlanoDAL - Falha na leitura de plano. \n" + xErro.Message);
                }
                finally
                {
                    if (xDados != null)
                        xDados.Close();
                    if (xConexao != null)
                        xConexao.Close();
                }

                return xRetorno;
            }
        }


        /// <summary>
        /// Realiza a leitura da plano
        /// </summary>
        public static String Ler(String x)
        {
            String xRetorno = "";

            // The loaded fields are discarded, and only the existence text is returned.
            ContPlano xPlano = new ContPlano();
            xPlano.Codigo = x;

            xRetorno = Ler(xPlano);

            return xRetorno;
        }






        /// <summary>
        /// Realiza a inclusão da plano
        /// </summary>
        public static String Incluir(ContPlano local)
        {

            // Consistência
            String xRetorno = Consistir(local);
            // Validation messages are returned, not thrown, so callers must check for a non-empty
            // result.
            if (!xRetorno.Equals(""))
            {
                return xRetorno;
            }

            // Consistência de existência anterior
            if (Ler(local.Codigo).Equals(""))
            {
                // Ler returning "" means the plan already exists, so a duplicate is reported
                // without writing anything.
                return "Já existe.";
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                // The connection opened inside the scope enlists in its transaction, and leaving
                // without Complete undoes the insert.
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        try
                        {

                            // Only Codigo, Nome and the operator come from the caller. Empresa,
                            // Tipo, MesCorte and PrimeiroMes are fixed literals, and Edicao is the
                            // 16-digit local timestamp inlined unquoted.
                            xComando.CommandText = " insert into Planos " +
                                                  " (Empresa, Codigo, Nome, Tipo, MesCorte, PrimeiroMes, Edicao, Operador) " +
                                                  " Values ('001', @Codigo, @Nome, 'C', '01', '201801', " + DateTime.Now.ToString("yyyyMMddHHmmssff") + ",@Operador)";
                            xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            xComando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            // A null operator is sent as DBNull, since a null SqlParameter value
                            // counts as not supplied.
                            xComando.Parameters.Add(new SqlParameter("@Operador", (Object)Comum.CodOperador ?? DBNull.Value));
                            xComando.ExecuteNonQuery();

                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Plano de Contas", local.Codigo, "INCL", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();

                        }
                        catch (Exception xErro)
                        {
                            // Logging runs before Complete inside this try, so a logging failure
                            // also lands here, and the insert is rolled back when the scope is
                            // disposed.
                            throw new Exception("ContPalnoDAL - Falha na inclusão de plano. \n" + xErro.Message);
                        }

                        return "";
                    }
                }
            }
        }





        /// <summary>
        /// Realiza a alteração da plano
        /// </summary>
        public static String Alterar(ContPlano local)
        {

            // Consistência
            String xRetorno = Consistir(local);
            if (!xRetorno.Equals(""))
            {
                return xRetorno;
            }

            // Consistência de existência anterior
            if (!Ler(local.Codigo).Equals(""))
            {
                // A missing plan is also returned as text rather than thrown.
                return "Não existe.";
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        try
                        {
                            // Only Nome, Edicao (a quoted 16-digit timestamp) and Operador change.
                            // The plan code is the key and is never updated here.
                            xComando.CommandText = " update Planos set " +
                                                  " Nome = @Nome, " +
                                                  " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', " +
                                                  " Operador = @Operador " +
                                                  " where Codigo = @Codigo ";
                            xComando.Connection = xConexao;
                            xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            xComando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
                            xComando.Parameters.Add(new SqlParameter("@Operador", (Object)Comum.CodOperador ?? DBNull.Value));
                            // A code that matches no row updates nothing and raises nothing; the
                            // method still logs, commits and returns the empty validation text.
                            xComando.ExecuteNonQuery();

                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Plano de Contas", local.Codigo, "ALTE", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();
                        }
                        catch (Exception xErro)
                        {
                            throw new Exception("ContPlanoDAL - Falha na alteração de plano. \n" + xErro.Message);
                        }

                        // Retorna mensagem
                        return xRetorno;
                    }
                }
            }
        }





        /// <summary>
        /// Realiza a exclusão da plano
        /// </summary>
        public static String Excluir(ContPlano local)
        {
            String xRetorno = "";

            // Consistência de existência anterior
            if (!Ler(local.Codigo).Equals(""))
            {
                // Excluir runs no Consistir; only existence is checked.
                return "Não existe.";
            }

            // Definição da transação do TransactionScope
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Início da transação
            using (TransactionScope xScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand xComando = xConexao.CreateCommand())
                    {

                        // Abrir comando na conexão
                        xConexao.Open();

                        try
                        {
                            // Only the Planos row is deleted. This method issues no statement
                            // against Contas or SaldosCont for accounts that belong to the plan.
                            xComando.CommandText = " delete from Planos where Codigo = @Codigo ";
                            xComando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            xComando.ExecuteNonQuery();

                            // Atualiza o log
                            LogDAL.Incluir(Comum.CodOperador, "Plano de Contas", local.Codigo, "EXCL", local.Codigo);

                            // Término da transação e commit do que foi alterado no banco de dados
                            xScope.Complete();

                        }
                        catch (Exception xErro)
                        {
                            throw new Exception("ContPlanoDAL - Falha na exclusão de plano - " + xErro.Message);
                        }

                        return xRetorno;
                    }
                }
            }
        }




        /// <summary>
        /// Realiza a Consistencia geral dos campos
        /// </summary>
        public static String Consistir(ContPlano local)
        {
            String xCriticas = "";
            // Only code and name are checked here. The Tipo, MesCorte and PrimeiroMes checks are
            // separate methods, and Incluir writes fixed values for those columns.
            xCriticas += ConsistirCodigo(local.Codigo);
            xCriticas += ConsistirNome(local.Nome);
            return xCriticas;
        }


        /// <summary>
        /// Realiza a consistência do campo Codigo
        /// </summary>
        public static String ConsistirCodigo(String codigo)
        {

            String xRetorno = "";

            // Same rule as the account code check but limited to 1 to 6 characters after
            // Util.LimparCaracteres. Codes that sort after "z" under the current culture also
            // fail.
            codigo = Util.LimparCaracteres(codigo);
            if ((codigo.Equals("") || codigo.Equals(" ") || codigo.Length > 6 || codigo.Length < 1)
                || codigo.CompareTo("z") > 0)
            {
                xRetorno = "Código inválido. " + codigo + Environment.NewLine;
                return xRetorno;
            }

            return xRetorno;
        }


        /// <summary>
        /// Realiza a consistencia do campo Nome
        /// </summary>
        public static String ConsistirNome(String x)
        {
            String xRetorno = "";
            // The name limit of 30 is passed to Util.ConsistirAlfa, and a non-empty result from it
            // means invalid.
            if (!Util.ConsistirAlfa(x, 30).Equals(""))
                xRetorno = "Nome inválido. " + x + Environment.NewLine;
            return xRetorno;
        }


        /// <summary>
        /// Realiza a consistencia do campo MesCorte
        /// </summary>
        public static String ConsistirMesCorte(String x)
        {
            String xRetorno = "";
            // Util.ConsistirNum receives 1 and 12 as its last two arguments for the cut-off month.
            if (!Util.ConsistirNum(x, 0, 1, 12).Equals(""))
                xRetorno = "Mês de corte inválido. " + x + Environment.NewLine;
            return xRetorno;
        }

        /// <summary>
        /// Realiza a consistencia do campo Tipo
        /// </summary>
        public static String ConsistirTipo(String x)
        {
            String xRetorno = "";
            // The accepted plan types "C" and "T" are passed pipe-separated to
            // Util.ConsistirFaixa; Incluir itself always writes "C".
            if (!Util.ConsistirFaixa(x, "C|T").Equals(""))
                xRetorno = "Tipo de plano inválido.  " + x + Environment.NewLine;
            return xRetorno;
        }





        /// <summary>
        /// Realiza a consistencia do campo PrimeiroMes
        /// </summary>
        public static String ConsistirPrimeiroMes(String x)
        {
            String xRetorno = "";
            // 1980 and 2040 are the last two arguments to Util.ConsistirNum. The message is
            // returned directly and begins with a space.
            if (!Util.ConsistirNum(x, 0, 1980, 2040).Equals(""))
                return " Ano de início inválido. " + x + Environment.NewLine;
            return xRetorno;
        }







        #region Controle do objeto

        /// <summary>
        /// Retorna um DataSet com os dados solicitados para a combo
        /// </summary>
        public static DataSet GetCombo()
        {
            // Tabela de resultado
            DataSet xTabela = new DataSet();

            // PesquisaDAL.Pesquisar fills the DataSet from this query, whose columns are Nome and
            // Codigo, ordered by code.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        " Planos.Nome as Nome, " +
                                                        " Planos.Codigo as Codigo " +
                                                        " from Planos " +
                                                        " order by Planos.Codigo ", xTabela);

            // Retornar os dados
            return xTabela;
        }








        /// <summary>
        /// Retorna uma coleção com dados solicitados para o grid
        /// </summary>
        public static IList<ContPlano> GetTable()
        {

            // Buscar os dados
            IList<ContPlano> xListaResultado = new List<ContPlano>();

            // Only Codigo and Nome are loaded into each ContPlano, so other fields keep their
            // defaults. With no plans, an empty list is returned.
            SqlDataReader xDados = null;

            using (SqlConnection xConexao = new SqlConnection(Parametro.Conexao))
            {
                xConexao.Open();

                SqlCommand xComando = xConexao.CreateCommand();
                xComando.Connection = xConexao;

                try
                {
                    // Processar a matriz
                    String xSql = "";
                    xSql += " select  ";
                    xSql += " Codigo,  ";
                    xSql += " Nome  ";
                    xSql += " from Planos ";
                    xSql += " order by Codigo ";

                    // Buscar os dados
                    xComando.CommandText = xSql;
                    xDados = xComando.ExecuteReader();

                    while (xDados.Read())
                    {
                        ContPlano xPlano = new ContPlano();

                        xPlano.Codigo = xDados["Codigo"].ToString();
                        xPlano.Nome = xDados["Nome"].ToString();

                        xListaResultado.Add(xPlano);
                    }

                }
                catch (Exception xErro)
                {
                    throw new Exception("ContPlanoDAL - Falha na coleta de ContPlanos. \n" + xErro.Message);
                }
                finally
                {
                    if (xDados != null)
                        xDados.Close();
                    if (xConexao != null)
                        xConexao.Close();
                }

                // Retorna o resultado
                return xListaResultado;
            }
        } // Fim de GetTable




        #endregion

        /// <summary>
        /// These are instance methods, unlike the static data methods above. GetTelaPermissao
        /// returns the fixed text "!", where the account class returns a screen name.
        /// </summary>
        public string GetQuery() { return " select Codigo, Nome from Planos "; }
        public int GetLargura() { return 230; }
        public int GetAltura() { return 300; }
        public string GetTelaPermissao() { return "!"; }
        public string GetNome() { return "Planos de Contas"; }
    }
}
