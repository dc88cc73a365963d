/*
 * Reads, checks, inserts, updates and deletes route records in the Rotas table, and lists them for
 * a combo, a typed list and record navigation. Each write follows a fixed order: Consistir(Rota)
 * checks every field, Consistir(string) checks whether the code exists, then the SQL statement and
 * a LogDAL audit entry run inside one TransactionScope. Every method that opens a connection
 * creates it from Parametro.Conexao, and most database methods wrap failures in an Exception
 * prefixed with RotaDAL that keeps only the inner message. The Consistir methods return an empty
 * string when the value passes and a message line when it fails, so callers test for emptiness
 * rather than for a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo;
using Modelo.Comercial;
using Modelo.Cadastro;
using Servico;
using Persistencia.Cadastro;
using System.Transactions;

namespace Persistencia.Comercial
{
    /// <summary>
    /// Data access for delivery routes in the Rotas table. It follows the same pattern as contract
    /// types, with more fields.
    /// </summary>
    public class RotaDAL
    {

        /// <summary>
        /// Function para ler a rota. retornando a leitura.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Ler(Rota rota)
        {
            // Ler fills the Rota passed in and returns an empty string on success, or a message
            // naming the code when no row matches, so the result is a status and not the data.
            string ms = "";

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    string SQL = "";
                    SQL += " select ";
                    SQL += " Rotas.Codigo, ";
                    SQL += " coalesce(Rotas.Nome, '') as Nome, ";
                    // A null Tipo comes back as 'E', so a route read here and then passed to
                    // Alterar carries 'E' rather than an empty type.
                    SQL += " coalesce(Rotas.Tipo, 'E') as Tipo, ";
                    SQL += " coalesce(Rotas.Inicio, '') as Inicio, ";
                    // A null Fim reads back as 'z', the same upper bound that code validation
                    // uses.
                    SQL += " coalesce(Rotas.Fim, 'z') as Fim, ";
                    SQL += " coalesce(Rotas.Observacao, '') as Observacao ";
                    SQL += "   from Rotas ";
                    SQL += "  where Rotas.Codigo = @Codigo ";

                    cmd.CommandText = SQL;
                    // The code is sent exactly as the caller holds it. Unlike on insert, it is
                    // neither trimmed nor upper-cased here.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", rota.Codigo));

                    rd = cmd.ExecuteReader();
                    // Without this flag a missing code would leave the route unchanged and look
                    // like a successful read.
                    bool tag = false;
                    while (rd.Read())
                    {
                        tag = true;
                        // ler

                        rota.Codigo = rd["Codigo"].ToString().Trim();
                        // The trimmed values overwrite the caller's fields, so after a successful
                        // read the object holds the stored values.
                        rota.Nome = rd["Nome"].ToString().Trim();
                        rota.Tipo = rd["Tipo"].ToString().Trim();
                        rota.Inicio = rd["Inicio"].ToString().Trim();
                        rota.Fim = rd["Fim"].ToString().Trim();
                        rota.Observacao = rd["Observacao"].ToString().Trim();
                    }
                    if (tag == false)
                    {
                        ms = "Não existe a rota. " + rota.Codigo;
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("RotaDAL - Falha na leitura de rota.\n" + ex.Message);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return ms;
            }
        }


        /// <summary>
        /// Function para Consistir a rota se já existe.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Consistir(string rota)
        {
            // Unlike the Rota overload, this Consistir checks existence, not format. It returns an
            // empty string when at least one row has the code and a message when none does, which
            // is why Incluir and Alterar read its result in opposite ways.
            string ms = "";

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    cmd.CommandText = "select count(*) from Rotas where Codigo = @Codigo ";
                    cmd.Parameters.Clear();
                    // The code is trimmed but not upper-cased, so whether a lower-case code finds
                    // an upper-cased stored code depends on the column's collation. A null code
                    // throws on Trim inside the try and reaches the caller as the wrapped
                    // consistency failure.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", rota.Trim()));
                    int amount = (int)cmd.ExecuteScalar();
                    if (amount == 0)
                    {
                        ms = "Não existe a rota.";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("RotaDAL - Falha na consistência de rota. \n" + ex.Message);
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return ms;
            }
        }


        /// <summary>
        /// Função para incluir a rota.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Incluir(Rota rota)
        {
            // Field validation comes first, so a malformed code is reported as a format error
            // before any database lookup. The Rota overload is picked here because the argument is
            // a Rota.
            string erros = Consistir(rota);
            if (!erros.Equals(""))
            {
                throw new Exception("RotaDAL - Erros detectados.\n" + erros);
            }

            // An empty result means the code already exists.
            if (Consistir(rota.Codigo).Equals(""))
            {
                throw new Exception("RotaDAL - Já existe a rota.");
            }

            // The existence check above ran on its own connection before this scope opens, so it
            // is not part of the transaction.
            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    // The connection is opened inside the scope, so with the default Enlist
                    // setting it joins the ambient transaction that Complete commits.
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL;
                        SQL = "";
                        SQL += " insert into Rotas ( ";
                        SQL += " Empresa, ";
                        SQL += " Codigo, ";
                        SQL += " Nome, ";
                        SQL += " Tipo, ";
                        SQL += " Inicio, ";
                        SQL += " Fim, ";
                        SQL += " Observacao, ";
                        SQL += " Edicao, ";
                        SQL += " Operador  ";
                        SQL += " ) Values ( ";
                        // The company column is fixed at '001'.
                        SQL += " '001', ";
                        SQL += " @Codigo, ";
                        SQL += " @Nome, ";
                        SQL += " @Tipo, ";
                        SQL += " @Inicio, ";
                        SQL += " @Fim, ";
                        SQL += " @Observacao, ";
                        // Edicao is a 16-digit local timestamp, down to hundredths of a second.
                        SQL += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        SQL += " @Operador ";
                        SQL += " ) ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        // The code is stored trimmed and upper-cased. Every other field is only
                        // trimmed, so a null field would throw here; validation runs before this
                        // point.
                        cmd.Parameters.Add(new SqlParameter("@Codigo", rota.Codigo.Trim().ToUpper()));
                        cmd.Parameters.Add(new SqlParameter("@Nome", rota.Nome.Trim()));
                        // Tipo, like the other fields, is only trimmed and not upper-cased, so it
                        // is stored in whatever case passed ConsistirTipo.
                        cmd.Parameters.Add(new SqlParameter("@Tipo", rota.Tipo.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Inicio", rota.Inicio.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Fim", rota.Fim.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Observacao", rota.Observacao.Trim()));
                        // A null operator code is sent as DBNull, because a parameter whose Value
                        // is null is treated as not supplied and the command would fail.
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                        cmd.ExecuteNonQuery();

                        // The audit entry records rota.Codigo as the caller holds it, while the
                        // row stores the trimmed, upper-cased code, so the two can differ in case
                        // and padding.
                        LogDAL.Incluir(Comum.CodOperador, "Rotas", rota.Codigo, "INCL", rota.Codigo);

                        // Completing the scope commits the route and its audit entry together. An
                        // exception before this rolls both back.
                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("RotaDAL - Falha na inclusão de rota. \n" + ex.Message);
                    }

                    // This is reached only after Complete. Success is an empty string, the same
                    // convention the Consistir methods use.
                    return "";
                }
            }

        }


        /// <summary>
        /// Função para alterar o rota.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Alterar(Rota rota)
        {
            // This is the same two-stage check as Incluir, except that here the existence test
            // must find the code.
            string erros = Consistir(rota);
            if (!erros.Equals(""))
            {
                throw new Exception("RotaDAL - Erros detectados.\n" + erros);
            }

            // A non-empty result from the existence check means the route was not found.
            if (!Consistir(rota.Codigo).Equals(""))
            {
                throw new Exception("RotaDAL - Não existe a rota.");
            }

            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL;
                        SQL = "";
                        // Every column except Codigo and Empresa is overwritten, so the caller
                        // must fill all fields and not only the changed ones. A blank Inicio, Fim
                        // or Observacao replaces the stored value.
                        SQL += " update Rotas  set ";
                        SQL += " Nome = @Nome, ";
                        SQL += " Tipo = @Tipo, ";
                        SQL += " Inicio = @Inicio, ";
                        SQL += " Fim = @Fim, ";
                        SQL += " Observacao = @Observacao, ";
                        SQL += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        SQL += " Operador = @Operador ";
                        SQL += " where Codigo = @Codigo ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        // The WHERE clause matches the upper-cased code, whereas the existence
                        // check above used the trimmed code as typed.
                        cmd.Parameters.Add(new SqlParameter("@Codigo", rota.Codigo.Trim().ToUpper()));
                        cmd.Parameters.Add(new SqlParameter("@Nome", rota.Nome.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Tipo", rota.Tipo.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Inicio", rota.Inicio.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Fim", rota.Fim.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Observacao", rota.Observacao.Trim()));
                        cmd.Parameters.Add(new SqlParameter("@Operador", (object)Comum.CodOperador ?? DBNull.Value));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        // 'ALTE' marks the diary entry as a change. GetProximo later reads the
                        // newest Rotas entry whatever its action code.
                        LogDAL.Incluir(Comum.CodOperador, "Rotas", rota.Codigo, "ALTE", rota.Codigo);

                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("RotaDAL - Falha na alteração de rota. \n" + ex.Message);
                    }

                    // This is always empty, because validation errors have already thrown.
                    return erros;
                }

            }

        }


        /// <summary>
        /// Função para excluir o rota.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Excluir(Rota rota)
        {
            // ms never changes, so Excluir returns an empty string on success and throws on every
            // failure.
            string ms = "";

            // Deletion checks only that the code exists. No field validation runs, so a Rota that
            // carries just a Codigo is enough.
            if (!Consistir(rota.Codigo).Equals(""))
            {
                throw new Exception("RotaDAL - Não existe a rota.");
            }

            TransactionOptions objOptions = new TransactionOptions();
            objOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            objOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, objOptions))
            {
                using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();

                    try
                    {
                        //==========================================================================
                        string SQL = "";
                        SQL += " delete from Rotas ";
                        SQL += " where Codigo = @Codigo ";

                        cmd.CommandText = SQL;
                        cmd.Parameters.Clear();
                        // The delete matches the trimmed code without upper-casing it, unlike the
                        // insert and the update.
                        cmd.Parameters.Add(new SqlParameter("@Codigo", rota.Codigo.Trim()));
                        cmd.ExecuteNonQuery();

                        LogDAL.Incluir(Comum.CodOperador, "Rotas", rota.Codigo, "EXCL", rota.Codigo);

                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("RotaDAL - Falha na exclusão de rota. \n" + ex.Message);
                    }

                    return ms;
                }
            }

        }


        /// <summary>
        /// Função para consistir o rota.
        /// </summary>
        /// <param name="rota"></param>
        /// <returns></returns>
        public static string Consistir(Rota rota)
        {
            // Each failing field appends its own line, so one call reports all problems together
            // instead of stopping at the first one.
            string ms = "";
            try
            {
                ms += ConsistirCodigo(rota.Codigo);
                ms += ConsistirNome(rota.Nome);
                ms += ConsistirTipo(rota.Tipo);
                ms += ConsistirInicio(rota.Inicio);
                ms += ConsistirFim(rota.Fim);
                ms += ConsistirObservacao(rota.Observacao);
            }
            catch (Exception ex)
            {
                // A Consistir method that throws, instead of returning a message, is wrapped here,
                // and the wrapped message does not say which field was being checked.
                throw new Exception("RotaDAL - Falha na consistência de rota. \n" + ex.Message);
            }

            return ms;
        }


        /// <summary>
        /// Função para consistir o codigo.
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public static string ConsistirCodigo(string codigo)
        {
            string ms = "";
            // The checks run on the value returned by Util.LimparCaracteres, and the message
            // echoes that value, not the caller's input.
            codigo = Util.LimparCaracteres(codigo);
            // A code passes this test when it has 1 to 6 characters after cleaning and is not a
            // single space. A 7-character code fails here.
            if (codigo.Equals("")
                || codigo.Equals(" ")
                || codigo.Length > 6
                || codigo.Length < 1)
            {
                ms = "Código inválido. " + codigo + Environment.NewLine;
            }
            else if (codigo.CompareTo("z") > 0)
            {
                ms = "Código inválido. " + codigo + Environment.NewLine;
            }
            return ms;
        }


        /// <summary>
        /// Função para consistir o Nome.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirNome(string x)
        {
            // A route name allows up to 30 characters, compared with 20 for a contract type name.
            string ms = Util.ConsistirAlfa(x, 30);
            // Whatever Util.ConsistirAlfa reports is replaced with this message, which carries the
            // original, uncleaned input.
            if (!ms.Equals(""))
                ms = "Nome inválido. " + x + Environment.NewLine;
            return ms;
        }


        /// <summary>
        /// Função para consistir o Tipo.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirTipo(string x)
        {
            // The type must be one of the values in Rota.TiposValidos. Ler supplies 'E' when the
            // column is null.
            string ms = Util.ConsistirFaixa(x, Rota.TiposValidos);
            // The helper's own complaint is replaced in the same way, so callers always see 'Tipo
            // inválido.' followed by the value given.
            if (!ms.Equals(""))
                ms = "Tipo inválido. " + x + Environment.NewLine;
            return ms;
        }


        /// <summary>
        /// Função para consistir o Inicio.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirInicio(string x)
        {
            // The start, end and note fields go through Util.ConsistirAlfaBranco. By its name it
            // accepts blanks, unlike the name check, and the limits are 30, 30 and 120 characters.
            string ms = Util.ConsistirAlfaBranco(x, 30);
            if (!ms.Equals(""))
                ms = "Início inválido. " + x + Environment.NewLine;
            return ms;
        }


        /// <summary>
        /// Função para consistir o Fim.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirFim(string x)
        {
            string ms = Util.ConsistirAlfaBranco(x, 30);
            if (!ms.Equals(""))
                ms = "Fim inválido. " + x + Environment.NewLine;
            return ms;
        }


        /// <summary>
        /// Função para consistir a observacao.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static string ConsistirObservacao(string x)
        {
            string ms = Util.ConsistirAlfaBranco(x, 120);
            if (!ms.Equals(""))
                ms = "Observação inválida. " + x + Environment.NewLine;
            return ms;
        }


        /// <summary>
        /// Função para atualizar o combo.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetCombo()
        {
            DataSet ds = new DataSet();

            //==========================================================================
            string SQL = "";
            SQL += " select ";
            SQL += "   Nome as Nome, ";
            SQL += "   Codigo as Codigo ";
            SQL += " from Rotas ";
            SQL += " order by Codigo ";

            // PesquisaDAL.Pesquisar fills ds from this query. The aliases Nome and Codigo are the
            // column names the result carries, and rows come in code order.
            PesquisaDAL.Pesquisar(SQL, ds);

            return ds;

        }


        /// <summary>
        /// Função para obter a lista de rotas.
        /// </summary>
        /// <returns></returns>
        public static IList<Rota> GetTable()
        {
            // An empty table yields an empty list, never null.
            IList<Rota> lista = new List<Rota>();

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {
                    //==========================================================================
                    string SQL = "";
                    SQL += " select  ";
                    SQL += " Codigo,  ";
                    SQL += " Nome,  ";
                    SQL += " Tipo,  ";
                    SQL += " Inicio, ";
                    SQL += " Fim,  ";
                    SQL += " Observacao  ";
                    SQL += " from Rotas ";
                    SQL += " order by Codigo ";

                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();

                    while (rd.Read())
                    {
                        Rota rota = new Rota();

                        // Unlike Ler, this query applies no coalesce or Trim. A null column
                        // becomes an empty string through DBNull.ToString, so a null Tipo is ""
                        // here but 'E' from Ler, and a null Fim is "" rather than 'z'.
                        rota.Codigo = rd["Codigo"].ToString();
                        rota.Nome = rd["Nome"].ToString();
                        rota.Tipo = rd["Tipo"].ToString();
                        rota.Inicio = rd["Inicio"].ToString();
                        rota.Fim = rd["Fim"].ToString();
                        rota.Observacao = rd["Observacao"].ToString();

                        lista.Add(rota);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("RotaDAL - Falha na coleta de Rotas. \n" + ex.Message);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return lista;
            }
        }


        /// <summary>
        /// Função para obter o último código, o último registrado no diário e o próximo código.
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public static string[] GetProximo(string codigo)
        {
            // The three slots start as null: slot 0 holds the highest code, slot 1 the Registro of
            // the newest diary entry for Rotas, and slot 2 the first code after the one given.
            string[] posicao = new string[3];

            string SQL = "";

            SqlDataReader rd = null;

            using (SqlConnection cnn = new SqlConnection(Parametro.Conexao))
            {
                cnn.Open();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;

                try
                {

                    //==========================================================================
                    SQL = " select coalesce(max(Rotas.Codigo), '') as Codigo from Rotas ";
                    // coalesce makes slot 0 an empty string, rather than null, when the table has
                    // no rows.
                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        posicao[0] = rd["Codigo"].ToString();
                    }
                    // The reader must be closed before the command is reused for the next query on
                    // the same connection.
                    rd.Close();

                    //==========================================================================
                    SQL = " select Diario2.Registro ";
                    SQL += " from Diario2 ";
                    SQL += " where Diario2.Numero in  ";
                    // The diary lookup depends on LogDAL writing 'Rotas' as the Tela value,
                    // matching the table name passed at each write.
                    SQL += " (select max(Diario2.Numero) from Diario2 where Diario2.Tela = 'Rotas') ";

                    cmd.CommandText = SQL;
                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        // When the diary has no Rotas entry the loop never runs, and slot 1 stays
                        // null.
                        posicao[1] = rd["Registro"].ToString();
                    }
                    rd.Close();

                    //==========================================================================
                    SQL = " select top 1 Rotas.Codigo from Rotas where Rotas.Codigo > @Codigo order by Rotas.Codigo ";

                    // Codes compare as strings. With codes A01, B02 and C03, passing 'B02' sets
                    // slot 2 to 'C03', passing 'C03' leaves it null, and passing an empty string
                    // returns 'A01'.
                    cmd.CommandText = SQL;
                    cmd.Parameters.Clear();
                    // A null codigo throws on Trim inside the try and reaches the caller as the
                    // wrapped failure message.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", codigo.Trim()));

                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        posicao[2] = rd["Codigo"].ToString();
                    }
                    rd.Close();

                }
                catch (Exception ex)
                {
                    throw new Exception("RotaDAL - Falha na leitura da rota seguinte. \n" + ex.Message);
                }
                finally
                {
                    // Closing again here covers an exception thrown while a reader is still open.
                    // Close on a reader that is already closed has no effect.
                    if (rd != null) rd.Close();
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }

                return posicao;
            }
        }


    }
}
