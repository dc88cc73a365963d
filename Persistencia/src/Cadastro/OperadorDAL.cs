/*
 * Maintains the Operadores table: it loads one operator or all of them, checks whether a code
 * exists, validates each field, and inserts, updates or deletes rows inside a ReadCommitted
 * TransactionScope with an audit entry from LogDAL. An empty string means found or valid, and any
 * other text is a message. The overloads split the checks: Consistir(string) asks the database
 * whether a code exists, while Consistir(Operador) runs the field validators, one of which also
 * queries the group table. Incluir, Alterar and Excluir throw for validation and existence
 * failures. The combo methods build query text and hand it to PesquisaDAL to fill a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using Modelo.Cadastro;
using Servico;
using System.Transactions;

namespace Persistencia.Cadastro
{
    public class OperadorDAL
    {
        /// <summary>
        /// Fills the given Operador from the row with its Codigo and returns an empty string, or
        /// returns a 'Não existe' message when no row matches. ValidadeSenha is parsed as a date
        /// and Hierarquia and PercDescontoAdicional as decimals, so a null in any of them makes
        /// parsing throw, which is rethrown as a read failure.
        /// </summary>
        public static string Ler(Operador operador)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = "";
                    sql += " select top 1 ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Grupo, ";
                    sql += " LocalFat, ";
                    sql += " Senha, ";
                    sql += " ValidadeSenha, ";
                    sql += " Liberacao, ";
                    sql += " Funcao, ";
                    sql += " Hierarquia, ";
                    sql += " EMail, ";
                    sql += " PercDescontoAdicional ";
                    sql += " from Operadores ";
                    sql += " where Codigo = @Codigo ";
                    comando.CommandText = sql;
                    comando.Parameters.Add(new SqlParameter("@Codigo", operador.Codigo));
                    reader = comando.ExecuteReader();
                    bool encontrou = false;
                    while (reader.Read())
                    {
                        encontrou = true;
                        operador.Codigo = reader["Codigo"].ToString();
                        operador.Nome = reader["Nome"].ToString();
                        operador.CodGrupo = reader["Grupo"].ToString();
                        operador.CodLocalFat = reader["LocalFat"].ToString();
                        // Only the password is trimmed of surrounding spaces; the other text
                        // fields keep the value exactly as read.
                        operador.Senha = reader["Senha"].ToString().Trim();
                        operador.DataValidadeSenha = DateTime.Parse(reader["ValidadeSenha"].ToString());
                        operador.Liberacao = reader["Liberacao"].ToString();
                        operador.Funcao = reader["Funcao"].ToString();
                        operador.Hierarquia = decimal.Parse(reader["Hierarquia"].ToString());
                        operador.EMail = reader["EMail"].ToString();
                        operador.PercDescontoAdicional = decimal.Parse(reader["PercDescontoAdicional"].ToString());
                    }
                    if (encontrou == false)
                    {
                        retorno = "Não existe operador " + operador.Codigo;
                        // On a miss the object gets a fixed placeholder password and Liberacao
                        // 'B', one of the two values ConsistirLiberacao accepts. The object
                        // therefore no longer carries whatever password and release value it held
                        // before the call.
                        operador.Senha = "&¨*(";
                        operador.Liberacao = "B";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("OperadorDAL - Falha na leitura de operador. \n" + ex.Message);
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
                return retorno;
            }
        }

        /// <summary>
        /// Existence check by code that returns an empty string when a row exists and 'Não existe o
        /// operador. ' when the count is zero. Unlike the NCM check, the code is sent exactly as
        /// passed, without trimming.
        /// </summary>
        public static string Consistir(string codigo)
        {
            string retorno = "";
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    comando.CommandText = "select count(*) from Operadores where Codigo = @Codigo ";
                    comando.Parameters.Clear();
                    comando.Parameters.Add(new SqlParameter("@Codigo", codigo));
                    // count(*) returns an int, so the direct cast holds.
                    int achou = (int)comando.ExecuteScalar();
                    if (achou == 0)
                    {
                        retorno = "Não existe o operador. ";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("OperadorDAL - Falha na consistência rápida de operador. \n" + ex.Message);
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
                return retorno;
            }
        }

        /// <summary>
        /// Throws with the collected field messages or a duplicate notice before touching the
        /// table. On success it inserts, logs with action 'INCL' and returns an empty string. By
        /// overload, Consistir(local) resolves to the field validator and Consistir(local.Codigo)
        /// to the existence check.
        /// </summary>
        public static string Incluir(Operador local)
        {
            string msg = "";
            msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("OperadorDAL - Erros detectados. \n" + msg);
            }

            // An empty existence result means the code is already taken.
            if (Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorDAL - Já existe o operador.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            comando.CommandText
                                = " insert into Operadores " +
                                " (Codigo, Nome, Grupo, LocalFat, Senha, ValidadeSenha, Liberacao, Edicao, Operador,  " +
                                " Funcao, Hierarquia, EMail, PercDescontoAdicional ) " +
                                " Values (@Codigo, @Nome, @Grupo, @LocalFat, @Senha, @ValidadeSenha, @Liberacao, " +
                                "@Edicao, @Operador, " +
                                " @Funcao, @Hierarquia, @EMail, @PercDescontoAdicional)";

                            Parametrizar(comando, local);
                            // Edicao and Operador are not part of the Operador object, so they are
                            // added after Parametrizar. Both must be present because the insert
                            // names them.
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Operador", local.Codigo, "INCL", local.Codigo);

                            // Complete runs only after the insert and the log call succeed. An
                            // exception leaves the scope uncompleted, so disposing it rolls the
                            // insert back.
                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("OperadorDAL - Falha na inclusão de operador. \n" + ex.Message);
                        }
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Updates every column except Codigo, which is the where key, after the same validation.
        /// Unlike NCMDAL.Alterar, validation messages and a missing row are thrown rather than
        /// returned, so callers must catch them to show them. Returns an empty string on success.
        /// </summary>
        public static string Alterar(Operador local)
        {
            string msg = "";
            msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new Exception("OperadorDAL - Erros detectados. \n" + msg);
            }

            // A non-empty result means no operator has this code.
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorDAL - Não existe o operador.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            comando.CommandText
                                = " update Operadores set " +
                                " Nome = @Nome, " +
                                " Grupo = @Grupo, " +
                                " LocalFat = @LocalFat, " +
                                " Senha = @Senha, " +
                                " ValidadeSenha = @ValidadeSenha, " +
                                " Liberacao = @Liberacao, " +
                                " Funcao = @Funcao, " +
                                " Hierarquia = @Hierarquia, " +
                                " EMail = @EMail, " +
                                " PercDescontoAdicional = @PercDescontoAdicional, " +
                                " Edicao = @Edicao, " +
                                " Operador = @Operador " +
                                " where Codigo = @Codigo ";

                            comando.Connection = conexao;

                            Parametrizar(comando, local);
                            comando.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            comando.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Operador", local.Codigo, "ALTE", local.Codigo);

                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("OperadorDAL - Falha na alteração de operador. \n" + ex.Message);
                        }
                    }
                    return msg;
                }
            }
        }

        /// <summary>
        /// Deletes by code only, with no field validation, so an object with just Codigo set is
        /// enough. A missing code throws before the transaction starts.
        /// </summary>
        public static string Excluir(Operador local)
        {
            string msg = "";
            if (!Consistir(local.Codigo).Equals(""))
            {
                throw new Exception("OperadorDAL - Não existe o operador.");
            }

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope tr = new TransactionScope(TransactionScopeOption.Required, options))
            {
                using (System.Data.SqlClient.SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand comando = conexao.CreateCommand())
                    {
                        conexao.Open();
                        try
                        {
                            comando.CommandText = " delete from Operadores where Codigo = @Codigo ";

                            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                            comando.ExecuteNonQuery();

                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Operador", local.Codigo, "EXCL", local.Codigo);

                            tr.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("OperadorDAL - Falha na exclusão de operador. \n" + ex.Message);
                        }
                    }
                    return msg;
                }
            }
        }

        /// <summary>
        /// Runs all field validators and concatenates their newline-terminated messages; an empty
        /// result means every check passed. ConsistirGrupo queries the database, so validation
        /// alone already needs a working connection.
        /// </summary>
        public static string Consistir(Operador local)
        {
            string msg = "";
            msg += OperadorDAL.ConsistirCodigo(local.Codigo);
            msg += OperadorDAL.ConsistirNome(local.Nome);
            msg += OperadorDAL.ConsistirGrupo(local.CodGrupo);
            msg += OperadorDAL.ConsistirSenha(local.Senha);
            msg += OperadorDAL.ConsistirValidade(local.DataValidadeSenha.ToString());
            msg += OperadorDAL.ConsistirLiberacao(local.Liberacao);
            msg += OperadorDAL.ConsistirFuncao(local.Funcao);
            msg += OperadorDAL.ConsistirHierarquia(local.Hierarquia.ToString());
            msg += OperadorDAL.ConsistirEMail(local.EMail);
            msg += OperadorDAL.ConsistirPercDescontoAdicional(local.PercDescontoAdicional.ToString());
            return msg;
        }

        /// <summary>
        /// Codes are 1 to 4 digits or uppercase letters: 'A1' and '0042' pass, 'a1' fails on
        /// lowercase and 'ABCDE' fails on length. A null code makes Regex.IsMatch throw.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            if (!Regex.IsMatch(codigo, "(^[0-9A-Z]{1,4}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }


        public static string ConsistirNome(string x)
        {
            string retorno = "";
            // The name is checked as given, without the LimparCaracteres cleaning that the group,
            // billing-location and password checks apply, and 12 is passed to ConsistirAlfa.
            if (!Servico.Util.ConsistirAlfa(x, 12).Equals(""))
                retorno = "Nome inválido" + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGrupo(string grupo)
        {
            string retorno = "";
            grupo = Servico.Util.LimparCaracteres(grupo);
            // OperadorGrupoDAL.Ler is read with the empty-means-found convention, so any text it
            // returns is reported as a group error.
            if (!OperadorGrupoDAL.Ler(grupo).Equals(""))
            {
                retorno = "Erro grupo." + grupo + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Checks the billing location against LocalFaturamentoDAL.Ler for the given filial,
        /// treating any returned text as invalid. It needs the filial as a separate argument.
        /// </summary>
        public static string ConsistirLocalFat(string filial, string localFat)
        {
            string retorno = "";
            localFat = Servico.Util.LimparCaracteres(localFat);
            if (!LocalFaturamentoDAL.Ler(filial, localFat).Equals(""))
            {
                retorno = "Local de faturamento inválido. " + localFat + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirSenha(string senha)
        {
            string retorno = "";
            senha = Servico.Util.LimparCaracteres(senha);
            // After cleaning, the password must be 4 to 8 characters long: 'abc' fails, 'abcd' and
            // 'abcd1234' pass, and 'abcdefghi' fails. The cleaning affects only this check;
            // Parametrizar stores local.Senha as the object holds it.
            if ((senha.Equals("") || senha.Equals(" ") || senha.Length > 8)
                || (senha.Length < 4))
            {
                retorno = "Senha inválida. " + senha + Environment.NewLine;
            }
            return retorno;
        }

        public static string ConsistirValidade(string x)
        {
            string retorno = "";
            // Util.ConsistirData is called with 0 and 720, and any non-empty result becomes one
            // message that echoes the date text.
            if (!Servico.Util.ConsistirData(x, 0, 720).Equals(""))
                retorno = "Data de validade da senha inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirLiberacao(string x)
        {
            string retorno = "";
            // Util.ConsistirFaixa checks the value against the alternatives given as 'G|B'.
            if (!Servico.Util.ConsistirFaixa(x, "G|B").Equals(""))
                retorno = "Liberação inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFuncao(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 40).Equals(""))
                retorno = "Função inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirHierarquia(string x)
        {
            string retorno = "";
            // Hierarquia goes through Util.ConsistirNum with arguments 0, 0 and 99, while
            // PercDescontoAdicional below uses 2, 0 and 100.
            if (!Servico.Util.ConsistirNum(x, 0, 0M, 99M).Equals(""))
                retorno = "Hierarquia inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEMail(string x)
        {
            string retorno = "";
            // E-mail is the only field checked with ConsistirAlfaBranco instead of ConsistirAlfa.
            if (!Servico.Util.ConsistirAlfaBranco(x, 100).Equals(""))
                retorno = "eMail inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPercDescontoAdicional(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 2, 0M, 100M).Equals(""))
                retorno = "Perc Desconto adicional inválido. " + x + Environment.NewLine;
            return retorno;
        }

        private static void Parametrizar(SqlCommand comando, Operador local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@Grupo", local.CodGrupo));
            comando.Parameters.Add(new SqlParameter("@LocalFat", local.CodLocalFat));
            comando.Parameters.Add(new SqlParameter("@Senha", local.Senha));
            comando.Parameters.Add(new SqlParameter("@ValidadeSenha", local.DataValidadeSenha));
            comando.Parameters.Add(new SqlParameter("@Liberacao", local.Liberacao));
            comando.Parameters.Add(new SqlParameter("@Funcao", local.Funcao));
            comando.Parameters.Add(new SqlParameter("@Hierarquia", local.Hierarquia));
            comando.Parameters.Add(new SqlParameter("@EMail", local.EMail));
            comando.Parameters.Add(new SqlParameter("@PercDescontoAdicional", local.PercDescontoAdicional));
        }

        /// <summary>
        /// Loads every row of Operadores, in no set order, into a new list with one Operador per
        /// row; an empty table gives an empty list. Field conversions match Ler(Operador), so a
        /// null date or number in any row makes the whole call throw.
        /// </summary>
        public static IList<Operador> GetTable()
        {
            IList<Operador> retorno = new List<Operador>();
            SqlDataReader reader = null;
            using (SqlConnection conexao = new SqlConnection(Parametro.Conexao))
            {
                conexao.Open();
                SqlCommand comando = conexao.CreateCommand();
                comando.Connection = conexao;
                try
                {
                    string sql = "";
                    sql += " select ";
                    sql += " Codigo, ";
                    sql += " Nome, ";
                    sql += " Grupo, ";
                    sql += " LocalFat, ";
                    sql += " Senha, ";
                    sql += " ValidadeSenha, ";
                    sql += " Liberacao, ";
                    sql += " Funcao, ";
                    sql += " Hierarquia, ";
                    sql += " EMail, ";
                    sql += " PercDescontoAdicional ";
                    sql += " from Operadores ";
                    comando.CommandText = sql;
                    reader = comando.ExecuteReader();
                    
                    while (reader.Read())
                    {
                        Operador operador = new Operador();
                        operador.Codigo = reader["Codigo"].ToString();
                        operador.Nome = reader["Nome"].ToString();
                        operador.CodGrupo = reader["Grupo"].ToString();
                        operador.CodLocalFat = reader["LocalFat"].ToString();
                        operador.Senha = reader["Senha"].ToString().Trim();
                        operador.DataValidadeSenha = DateTime.Parse(reader["ValidadeSenha"].ToString());
                        operador.Liberacao = reader["Liberacao"].ToString();
                        operador.Funcao = reader["Funcao"].ToString();
                        operador.Hierarquia = decimal.Parse(reader["Hierarquia"].ToString());
                        operador.EMail = reader["EMail"].ToString();
                        operador.PercDescontoAdicional = decimal.Parse(reader["PercDescontoAdicional"].ToString());
                        retorno.Add(operador);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("OperadorDAL - Falha na coleta de operadores. \n" + ex.Message);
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
                return retorno;
            }
        }

        #region Quadro de Apoio
        /// <summary>
        /// Fills a DataSet with the Nome and Codigo of every operator, ordered by code, by running
        /// the query through PesquisaDAL.Pesquisar.
        /// </summary>
        public static DataSet GetCombo()
        {
            DataSet retorno = new DataSet();
            string sql = "";
            sql += "select ";
            sql += "  Operadores.Nome as Nome, ";
            sql += "  Operadores.Codigo as Codigo ";
            sql += "from Operadores ";
            sql += "order by Codigo ";
            PesquisaDAL.Pesquisar(sql, retorno);
            return retorno;
        }

        /// <summary>
        /// Returns the same list plus one extra row, 'Nenhum Exclusivo', with an empty code, added
        /// by union all. order by 2 sorts the combined rows by Codigo, so the empty code comes
        /// first: with operators 'A1' and 'B2' the rows are '', 'A1', 'B2'. The extra row is
        /// selected with top 1 from Operadores, so an empty table returns no rows at all.
        /// </summary>
        public static DataSet GetComboExclusivo()
        {
            DataSet retorno = new DataSet();
            string sql = "";
            sql += "select ";
            sql += "  Operadores.Nome as Nome, ";
            sql += "  Operadores.Codigo as Codigo ";
            sql += "from Operadores ";
            sql += "union all ";
            sql += "select top 1";
            sql += " 'Nenhum Exclusivo' as Nome, ";
            sql += " '' as Codigo ";
            sql += "from Operadores ";
            sql += "order by 2 ";
            PesquisaDAL.Pesquisar(sql, retorno);
            return retorno;
        }

        #endregion
    }
}
