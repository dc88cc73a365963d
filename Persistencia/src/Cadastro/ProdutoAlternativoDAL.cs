/*
 * Reads, validates, inserts, updates and deletes rows of the Alternativos table. Each row is tied
 * to a product row in Produtos through SeqProduto, and every command runs against the connection
 * string in Parametro.Conexao. Ler(ProdutoAlternativo) fills a model object from a joined query
 * whose CASE expressions normalise the type, proportion and price-base codes and add display
 * names, while Ler(string) is a count-only existence check. Incluir and Alterar run Consistir
 * first, then the existence check, then write the row and a LogDAL entry inside one
 * TransactionScope; Excluir skips validation. Status travels as strings: an empty string means
 * found or valid, while "Não Existe" or accumulated messages mean the opposite.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Transactions;
using Servico;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Holds static data-access and validation members, plus two instance getters that return fixed
    /// numbers. No field keeps state between calls, so each call opens and closes its own
    /// connection.
    /// </summary>
    public class ProdutoAlternativoDAL
    {
        /// <summary>
        /// Fills the passed object in place from the row whose Codigo matches local.Codigo. It
        /// returns an empty string when a row is found, or "Não Existe" when none comes back. Only
        /// Codigo needs to be set on entry, because every other property read from the query is
        /// overwritten. Any database or parse error is rethrown as a plain Exception with the inner
        /// message appended to a fixed prefix.
        /// </summary>
        public static string Ler(Modelo.Cadastro.ProdutoAlternativo local)
        {
            string resultado = "";
            string cmdSql = "";
            SqlDataReader registro = null;

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                using (SqlCommand cmd = conexao.CreateCommand())
                {
                    cmd.Connection = conexao;
                    // top 1 caps the result at one row, so the while loop below runs at most once.
                    cmdSql = cmdSql + " select top 1 ";
                    cmdSql = cmdSql + " Alternativos.Codigo, ";
                    cmdSql = cmdSql + " Alternativos.SeqProduto,  ";
                    cmdSql = cmdSql + " Alternativos.Nome,  ";
                    cmdSql = cmdSql + " Alternativos.Unidade,  ";
                    // Tipo keeps a stored PRC, BAR, GRD or EMB. Any other value falls back on
                    // Grade1, so Tipo '' with Grade1 'P' reads as GRD, and Tipo 'XYZ' with Grade1
                    // '' reads as EMB. A NULL Grade1 also reaches the else branch, because NULL <>
                    // '' is not true.
                    cmdSql = cmdSql + " case ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'PRC' then 'PRC' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'BAR' then 'BAR' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'GRD' then 'GRD' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'EMB' then 'EMB' ";
                    cmdSql = cmdSql + "   when Alternativos.Grade1 <> '' then 'GRD' ";
                    cmdSql = cmdSql + " else 'EMB' ";
                    cmdSql = cmdSql + " end as Tipo, ";
                    // The display name follows the same branches as the Tipo case above, so the
                    // returned code and its name always agree.
                    cmdSql = cmdSql + " case ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'PRC' then 'Principal' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'BAR' then 'Barras' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'GRD' then 'Grade' ";
                    cmdSql = cmdSql + "   when Alternativos.Tipo = 'EMB' then 'Outra Embalagem' ";
                    cmdSql = cmdSql + "   when Alternativos.Grade1 <> '' then 'Grade' ";
                    cmdSql = cmdSql + " else 'Outra Embalagem' ";
                    cmdSql = cmdSql + " end as TipoNome, ";
                    // The raw TipoProporcao is returned unchanged, while its display name defaults
                    // to Fixa for anything other than V.
                    cmdSql = cmdSql + " Alternativos.TipoProporcao,  ";
                    cmdSql = cmdSql + " case ";
                    cmdSql = cmdSql + "   when Alternativos.TipoProporcao = 'F' then 'Fixa' ";
                    cmdSql = cmdSql + "   when Alternativos.TipoProporcao = 'V' then 'Variável' ";
                    cmdSql = cmdSql + " else 'Fixa' ";
                    cmdSql = cmdSql + " end as TipoProporcaoNome, ";
                    cmdSql = cmdSql + " Alternativos.Proporcao,  ";
                    // Any price base outside the seven known codes is replaced by PV1. These are
                    // the same seven codes that ConsistirPrecoBase lists.
                    cmdSql = cmdSql + " case ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase not in ('PV1', 'PV2', 'PV3', 'PV4', 'PENT', 'CST', 'CMD') then 'PV1' ";
                    cmdSql = cmdSql + " else Alternativos.PrecoBase ";
                    cmdSql = cmdSql + " end as PrecoBase, ";
                    cmdSql = cmdSql + " case ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'PV1'  then 'Preço de Venda 1' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'PV2'  then 'Preço de Venda 2' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'PV3'  then 'Preço de Venda 3' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'PV4'  then 'Preço de Venda 4' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'PENT' then 'Preço de Entrada' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'CST'  then 'Custo' ";
                    cmdSql = cmdSql + "   when Alternativos.PrecoBase = 'CMD'  then 'Custo Médio' ";
                    cmdSql = cmdSql + " else 'Preço Venda 1' ";
                    cmdSql = cmdSql + " end as PrecoBaseNome, ";
                    cmdSql = cmdSql + " Alternativos.ProporcaoPreco,  ";
                    // Grade1 is exposed under the alias Grade; the model carries only this first
                    // grade column, and Incluir writes empty strings into Grade2 and Grade3.
                    cmdSql = cmdSql + " Alternativos.Grade1 as Grade,  ";
                    cmdSql = cmdSql + " Alternativos.VaiParaPDV,  ";
                    cmdSql = cmdSql + " Alternativos.VaiParaPalm,  ";
                    cmdSql = cmdSql + " Alternativos.GTIN,  ";
                    cmdSql = cmdSql + " Alternativos.VaiParaECommerce,  ";
                    cmdSql = cmdSql + " Produtos.Codigo as ProdutoCodigo,  ";
                    cmdSql = cmdSql + " Produtos.Nome as ProdutoNome  ";
                    // The join is made in the where clause, so it acts as an inner join. An
                    // alternative whose SeqProduto has no matching Produtos.Seq returns no row and
                    // is reported as "Não Existe", even though it exists in Alternativos.
                    cmdSql = cmdSql + "   from Alternativos, Produtos ";
                    cmdSql = cmdSql + "  where Alternativos.Codigo     = @Codigo ";
                    cmdSql = cmdSql + "    and Produtos.Seq            = Alternativos.SeqProduto ";

                    try
                    {
                        cmd.CommandText = cmdSql;
                        cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));

                        registro = cmd.ExecuteReader();

                        bool ok = false;
                        while (registro.Read())
                        {
                            ok = true;

                            // Columns are read by their aliases, so renaming an alias in the
                            // select above must be matched here.
                            local.Codigo = registro["Codigo"].ToString();
                            local.SeqProduto = registro["SeqProduto"].ToString();
                            local.ProdutoNome = registro["ProdutoNome"].ToString();
                            local.CodProduto = registro["ProdutoCodigo"].ToString();
                            local.Nome = registro["Nome"].ToString();
                            // Unidade, Tipo, PrecoBase and Grade are trimmed of surrounding spaces
                            // before later checks such as ConsistirTipo see them; the other text
                            // values are kept as read.
                            local.Unidade = registro["Unidade"].ToString().Trim();
                            local.Tipo = registro["Tipo"].ToString().Trim();
                            local.TipoNome = registro["TipoNome"].ToString();
                            local.TipoProporcao = registro["TipoProporcao"].ToString();
                            local.TipoProporcaoNome = registro["TipoProporcaoNome"].ToString();
                            // A NULL column becomes an empty string through ToString, which
                            // decimal.Parse rejects. The resulting FormatException leaves through
                            // the catch below with its message wrapped. Parsing uses the current
                            // culture.
                            local.Proporcao = decimal.Parse(registro["Proporcao"].ToString());
                            local.PrecoBase = registro["PrecoBase"].ToString().Trim();
                            local.PrecoBaseNome = registro["PrecoBaseNome"].ToString();
                            local.ProporcaoPreco = decimal.Parse(registro["ProporcaoPreco"].ToString());
                            local.VaiParaPDV = registro["VaiParaPDV"].ToString();
                            local.VaiParaPalm = registro["VaiParaPalm"].ToString();
                            local.GTIN = registro["GTIN"].ToString();
                            local.VaiParaECommerce = registro["VaiParaECommerce"].ToString();
                            local.Grade = registro["Grade"].ToString().Trim();

                            // le produto principal para servir de referencia
                            Produto produto = new Produto();
                            produto.Seq = local.SeqProduto;
                            ProdutoDAL.Ler(produto);
                        }
                        // ok stays false only when the query returned no row.
                        if ((!ok))
                        {
                            resultado = "Não Existe";
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("AlternativoDAL - Falha na leitura de alternativo. \n" + ex.Message);
                    }
                    finally
                    {
                        // Closes the reader before the connection, and this also runs when an
                        // exception is being wrapped; the using blocks dispose both afterwards.
                        if (registro != null) registro.Close();
                        if (conexao != null) conexao.Close();
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Checks by code alone whether the row exists, returning an empty string when at least one
        /// row has this Codigo and "Não Existe" when the count is zero. Unlike the other Ler it
        /// does not join Produtos, so a row with a missing product still counts as existing here.
        /// Incluir, Alterar and Excluir all branch on this result.
        /// </summary>
        public static string Ler(string codigo)
        {
            string resultado = "";
            SqlDataReader registro = null;

            using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
            {
                conexao.Open();
                using (SqlCommand cmd = conexao.CreateCommand())
                {
                    cmd.Connection = conexao;

                    try
                    {
                        cmd.CommandText = "select count(*) from Alternativos where Codigo = @Codigo ";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@Codigo", codigo));

                        // SQL Server returns COUNT(*) as an int, so the direct cast holds. A count
                        // of 2 or more is treated the same as 1.
                        int i = (int)cmd.ExecuteScalar();
                        if ((i == 0))
                        {
                            resultado = "Não Existe";
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception("AlternativoDAL - Falha na leitura rápida de alternativo. \n" + ex.Message);
                    }
                    finally
                    {
                        if (registro != null) registro.Close();
                        if (conexao != null) conexao.Close();
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Validates the model, checks that the code is not yet taken, then inserts the row and a
        /// log entry in one transaction. It returns an empty string on success. Validation errors,
        /// a duplicate code and database errors all surface as exceptions instead.
        /// </summary>
        public static string Incluir(Modelo.Cadastro.ProdutoAlternativo local)
        {
            string resultado = "";
            string cmdSql = "";

            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoAlternativoDAL - Erros detectados. \n" + erros);
            }
            // An empty result from Ler means the code already exists, so that is the case rejected
            // here.
            if (Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoAlternativoDAL - Já existe o alternativo.");
            }

            // Uses ReadCommitted isolation with a 60-second limit; Alterar and Excluir build the
            // same options again.
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();

                        cmdSql = cmdSql + " insert into Alternativos ";
                        cmdSql = cmdSql + " (Empresa,  ";
                        cmdSql = cmdSql + " Codigo, ";
                        cmdSql = cmdSql + " SeqProduto,  ";
                        cmdSql = cmdSql + " Nome,  ";
                        cmdSql = cmdSql + " Unidade,  ";
                        cmdSql = cmdSql + " Tipo,  ";
                        cmdSql = cmdSql + " TipoProporcao,  ";
                        cmdSql = cmdSql + " Proporcao,  ";
                        cmdSql = cmdSql + " Edicao, ";
                        cmdSql = cmdSql + " Operador, ";
                        cmdSql = cmdSql + " PrecoBase,  ";
                        cmdSql = cmdSql + " ProporcaoPreco,  ";
                        cmdSql = cmdSql + " Grade1,  ";
                        cmdSql = cmdSql + " Grade2,  ";
                        cmdSql = cmdSql + " Grade3,  ";
                        cmdSql = cmdSql + " VaiParaPDV,  ";
                        cmdSql = cmdSql + " VaiParaPalm,  ";
                        cmdSql = cmdSql + " GTIN,  ";
                        cmdSql = cmdSql + " VaiParaECommerce)  ";
                        // Empresa is written as the fixed value '001', and Grade2 and Grade3 below
                        // as empty strings, so only Grade1 takes a value from the model.
                        cmdSql = cmdSql + " Values ('001', ";
                        cmdSql = cmdSql + " @Codigo, ";
                        cmdSql = cmdSql + " @SeqProduto,  ";
                        cmdSql = cmdSql + " @Nome,  ";
                        cmdSql = cmdSql + " @Unidade,  ";
                        cmdSql = cmdSql + " @Tipo,  ";
                        cmdSql = cmdSql + " @TipoProporcao,  ";
                        cmdSql = cmdSql + " @Proporcao,  ";
                        cmdSql = cmdSql + " @Edicao,";
                        cmdSql = cmdSql + " @Operador, ";
                        cmdSql = cmdSql + " @PrecoBase,  ";
                        cmdSql = cmdSql + " @ProporcaoPreco,  ";
                        cmdSql = cmdSql + " @Grade,  ";
                        cmdSql = cmdSql + " '',  ";
                        cmdSql = cmdSql + " '',  ";
                        cmdSql = cmdSql + " @VaiParaPDV,  ";
                        cmdSql = cmdSql + " @VaiParaPalm,  ";
                        cmdSql = cmdSql + " @GTIN,  ";
                        cmdSql = cmdSql + " @VaiParaECommerce  ";
                        cmdSql = cmdSql + ") ";

                        try
                        {
                            cmd.CommandText = cmdSql;
                            // Parametrizar supplies the fourteen model values. @Edicao and
                            // @Operador are added here because they come from the clock and the
                            // current operator, not from the model.
                            Parametrizar(cmd, local);
                            // Edicao is a 16-character local timestamp, all zero-padded:
                            // four-digit year, then month, day, 24-hour hour, minute, second and
                            // two digits of hundredths. Because of this fixed layout, the stamps
                            // sort in time order when compared as text.
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            // Concatenating with an empty string turns CodOperador into text, and
                            // a null value into an empty string.
                            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            cmd.ExecuteNonQuery();

                            // The log call comes before Complete. If it fails, control goes to the
                            // catch without completing the scope, and disposing the scope then
                            // rolls back the enlisted insert. "Alternativo" is the same label
                            // GetNome returns, and INCL marks an insert.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Alternativo", local.Codigo, "INCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AlternativoDAL - Falha na inclusão de alternativo. \n" + ex.Message);
                        }
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Updates the row with the given code after the same validation as Incluir, but requires
        /// the code to exist already. It returns erros, which is always empty by then, because any
        /// validation message throws above.
        /// </summary>
        public static string Alterar(Modelo.Cadastro.ProdutoAlternativo local)
        {
            string cmdSql = "";

            string erros = Consistir(local);
            if (!erros.Equals(""))
            {
                throw new Exception("ProdutoAlternativoDAL - Erros detectados. \n" + erros);
            }
            // A non-empty result ("Não Existe") means there is no row to update.
            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoAlternativoDAL - Não existe o alternativo.");
            }

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();

                        // SeqProduto and Empresa are not in the SET list, so an update never moves
                        // an alternative to another product.
                        cmdSql = cmdSql + " update Alternativos set ";
                        cmdSql = cmdSql + " Nome = @Nome, ";
                        cmdSql = cmdSql + " Unidade = @Unidade,  ";
                        cmdSql = cmdSql + " Tipo = @Tipo,  ";
                        cmdSql = cmdSql + " TipoProporcao = @TipoProporcao,  ";
                        cmdSql = cmdSql + " Proporcao = @Proporcao,  ";
                        cmdSql = cmdSql + " PrecoBase = @PrecoBase,  ";
                        cmdSql = cmdSql + " ProporcaoPreco = @ProporcaoPreco,  ";
                        cmdSql = cmdSql + " Grade1 = @Grade,  ";
                        cmdSql = cmdSql + " VaiParaPDV = @VaiParaPDV,  ";
                        cmdSql = cmdSql + " VaiParaPalm  = @VaiParaPalm, ";
                        cmdSql = cmdSql + " GTIN  = @GTIN, ";
                        cmdSql = cmdSql + " VaiParaECommerce  = @VaiParaECommerce, ";
                        cmdSql = cmdSql + " Edicao = @Edicao, ";
                        cmdSql = cmdSql + " Operador = @Operador ";
                        cmdSql = cmdSql + " where Codigo = @Codigo ";

                        try
                        {
                            cmd.CommandText = cmdSql;
                            Parametrizar(cmd, local);
                            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Modelo.Cadastro.Comum.CodOperador));
                            cmd.ExecuteNonQuery();

                            // ALTE is the action code for updates, alongside INCL for inserts and
                            // EXCL for deletes; as in Incluir, a failed log write leaves the scope
                            // uncompleted.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Alternativo", local.Codigo, "ALTE", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AlternativoDAL - Falha na alteração de alternativo. \n" + ex.Message);
                        }
                    }
                }
            }

            return erros;
        }

        /// <summary>
        /// Deletes by code after confirming that the code exists. No validation runs, so only
        /// local.Codigo matters. It returns an empty string on success.
        /// </summary>
        public static string Excluir(Modelo.Cadastro.ProdutoAlternativo local)
        {
            string resultado = "";

            if (!Ler(local.Codigo).Equals(""))
            {
                throw new Exception("ProdutoAlternativoDAL - Não existe o alternativo.");
            }

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = TimeSpan.FromSeconds(60);

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, txOptions))
            {
                using (SqlConnection conexao = new SqlConnection(Modelo.Cadastro.Parametro.Conexao))
                {
                    using (SqlCommand cmd = conexao.CreateCommand())
                    {
                        conexao.Open();

                        try
                        {
                            cmd.CommandText = " delete from Alternativos where Codigo = @Codigo ";
                            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
                            cmd.ExecuteNonQuery();

                            // The log write sits before Complete, so if it fails the scope is left
                            // uncompleted and the delete is rolled back with it.
                            LogDAL.Incluir(Modelo.Cadastro.Comum.CodOperador, "Alternativo", local.Codigo, "EXCL", local.Codigo);
                            trans.Complete();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("AlternativoDAL - Falha na exclusão de alternativo. \n" + ex.Message);
                        }
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Runs every field check and concatenates their messages, each ending in a newline. An
        /// empty result means all fields passed, and a non-empty one lists every failure at once
        /// rather than stopping at the first. A check that throws, such as Regex.IsMatch on a null
        /// code or Trim on a null Tipo, is wrapped into a single exception.
        /// </summary>
        public static string Consistir(Modelo.Cadastro.ProdutoAlternativo local)
        {
            string msg = "";

            try
            {
                msg = msg + ConsistirCodigo(local.Codigo);
                // Validation looks at CodProduto, whereas Incluir stores SeqProduto; Ler fills
                // both from the same joined row.
                msg = msg + ConsistirProduto(local.CodProduto);
                msg = msg + ConsistirNome(local.Nome);
                msg = msg + ConsistirUnidade(local.Unidade);
                msg = msg + ConsistirTipo(local.Tipo);
                msg = msg + ConsistirTipoProporcao(local.TipoProporcao);
                // Both decimals are turned into text with the current culture before ConsistirNum
                // checks them.
                msg = msg + ConsistirProporcao(local.Proporcao.ToString());
                msg = msg + ConsistirPrecoBase(local.PrecoBase);
                msg = msg + ConsistirProporcaoPreco(local.ProporcaoPreco.ToString());
                msg = msg + ConsistirGrade(local.Grade);
                msg = msg + ConsistirVaiParaPDV(local.VaiParaPDV);
                msg = msg + ConsistirVaiParaPalm(local.VaiParaPalm);
                msg = msg + ConsistirGTIN(local.GTIN);
                msg = msg + ConsistirVaiParaECommerce(local.VaiParaECommerce);
            }
            catch (Exception ex)
            {
                throw new Exception("AlternativoDAL - Falha na consistência de alternativo. \n" + ex.Message);
            }

            return msg;
        }

        /// <summary>
        /// Accepts one to sixteen characters drawn only from digits and upper-case A–Z, with
        /// nothing else around them. "ABC123" passes, while "abc", "AB-1", an empty string and a
        /// 17-character code each yield a message.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string msg = "";

            if (!(Regex.IsMatch(codigo, "(^[0-9A-Z]{1,16}$)")))
                msg = "Código inválido. " + codigo + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirProduto(string x)
        {
            string msg = "";

            // The message shows the code after LimparCaracteres, not the value the caller passed.
            x = Servico.Util.LimparCaracteres(x);
            if (!ProdutoDAL.Consistir(x).Equals(""))
            {
                msg = "Produto inválido. " + x + System.Environment.NewLine;
            }

            return msg;
        }

        public static string ConsistirNome(string x)
        {
            string msg = "";

            // As with every Util check here, only whether the returned string is empty matters;
            // its text is not passed on.
            if (!Util.ConsistirAlfa(x, 40).Equals("")) msg = "Nome inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirUnidade(string x)
        {
            string msg = "";

            x = Servico.Util.LimparCaracteres(x);
            // The cleaned code is also trimmed before UnidadeDAL checks it, but the message shows
            // it untrimmed.
            if (!UnidadeDAL.Consistir(x.Trim()).Equals(""))
            {
                msg = "Unidade inválida. " + x + System.Environment.NewLine;
            }

            return msg;
        }

        public static string ConsistirTipo(string x)
        {
            string msg = "";

            // The accepted codes are the four that Ler's CASE can return, so a Tipo read back
            // through Ler is always one of them.
            if (!Util.ConsistirFaixa(x.Trim(), "PRC|BAR|EMB|GRD").Equals(""))
                msg = "Tipo de código inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirTipoProporcao(string x)
        {
            string msg = "";

            // F and V are the two values whose names Ler's CASE decodes; the comparison sees the
            // trimmed text.
            if (!Util.ConsistirFaixa(x.Trim(), "F|V").Equals(""))
                msg = "Tipo de proporção inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirProporcao(string x)
        {
            string msg = "";

            // ConsistirProporcaoPreco below uses the same arguments.
            if (!Util.ConsistirNum(x, 4, 0, 999999).Equals(""))
                msg = "Proporção inválida. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirPrecoBase(string x)
        {
            string msg = "";

            if (!Util.ConsistirFaixa(x.Trim(), "PV1|PV2|PV3|PV4|PENT|CMD|CST").Equals(""))
                msg = "Preço Base inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirProporcaoPreco(string x)
        {
            string msg = "";

            // Unlike the other checks, this message does not include the rejected value.
            if (!Util.ConsistirNum(x, 4, 0, 999999).Equals(""))
                msg = "Proporção preço inválida. " + System.Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Always returns an empty string, so any Grade, including null, passes Consistir.
        /// </summary>
        public static string ConsistirGrade(string x)
        {
            string msg = "";

            return msg;
        }

        public static string ConsistirVaiParaPDV(string x)
        {
            string msg = "";

            // These S or N flags are passed without trimming, unlike Tipo, TipoProporcao and
            // PrecoBase. Palm and ECommerce use the same pattern.
            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                msg = "Vai Para PDV inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirVaiParaPalm(string x)
        {
            string msg = "";

            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                msg = "Vai Para Palm inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirGTIN(string x)
        {
            string msg = "";

            if (!Util.ConsistirAlfa(x, 14).Equals(""))
                msg = "GTIN inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        public static string ConsistirVaiParaECommerce(string x)
        {
            string msg = "";

            if (!Util.ConsistirFaixa(x, "S|N").Equals(""))
                msg = "Vai Para ECommerce inválido. " + x + System.Environment.NewLine;

            return msg;
        }

        /// <summary>
        /// Builds the base select for listing alternatives, with each row's principal product code
        /// and name under the aliases CódigoPrincipal and NomePrincipal. Rows with Tipo PRC are
        /// left out, and so is a NULL Tipo, because NULL &lt;&gt; 'PRC' is not true. The text ends
        /// inside a where clause, so further conditions starting with "and" can be appended.
        /// </summary>
        public static string GetQuery()
        {
            return " select "
            + " Alternativos.Codigo, "
            + " Alternativos.Nome, "
            + " Alternativos.Tipo, "
            + " Produtos.Codigo as CódigoPrincipal, "
            + " Produtos.Nome as NomePrincipal "
            + " from Alternativos, Produtos "
            + " where Alternativos.Tipo <> 'PRC' "
            + " and Produtos.Seq = Alternativos.SeqProduto ";
        }

        /// <summary>
        /// These are instance methods returning fixed values, unlike the static getters around
        /// them, so calling them needs an object of this class.
        /// </summary>
        public int GetLargura()
        {
            return 230;
        }

        public int GetAltura()
        {
            return 300;
        }

        public static string GetTelaPermissao()
        {
            return "fmAlternativos";
        }

        /// <summary>
        /// Returns the same entity label that Incluir, Alterar and Excluir pass to LogDAL.Incluir.
        /// </summary>
        public static string GetNome()
        {
            return "Alternativo";
        }

        private static void Parametrizar(SqlCommand comando, Modelo.Cadastro.ProdutoAlternativo local)
        {
            comando.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            comando.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
            comando.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            comando.Parameters.Add(new SqlParameter("@Unidade", local.Unidade));
            comando.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            comando.Parameters.Add(new SqlParameter("@TipoProporcao", local.TipoProporcao));
            comando.Parameters.Add(new SqlParameter("@Proporcao", local.Proporcao));
            comando.Parameters.Add(new SqlParameter("@PrecoBase", local.PrecoBase));
            comando.Parameters.Add(new SqlParameter("@ProporcaoPreco", local.ProporcaoPreco));
            comando.Parameters.Add(new SqlParameter("@Grade", local.Grade));
            comando.Parameters.Add(new SqlParameter("@VaiParaPDV", local.VaiParaPDV));
            comando.Parameters.Add(new SqlParameter("@VaiParaPalm", local.VaiParaPalm));
            comando.Parameters.Add(new SqlParameter("@GTIN", local.GTIN));
            comando.Parameters.Add(new SqlParameter("@VaiParaECommerce", local.VaiParaECommerce));
        }
    }
}
